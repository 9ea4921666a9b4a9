/*
 * Holds a packed record of locale settings and a helper attached to Thread whose CurrentCulture
 * returns CultureInfo.CurrentCulture. The record's static constructor runs the SysUtils unit's
 * class constructor, which ties that unit's setup to the first use of the type.
 */
using Borland.Delphi;
using Borland.Vcl.Units;
using Borland.Vcl;
using System;
using System.Threading;
using System.Timers;
using System.Resources;
using System.Globalization;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Borland.Delphi.Units;

namespace Borland.Vcl
{
	/// <summary>
	/// Pack=1 lays out the three Int32 fields and two Boolean fields with no padding between them.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct TSysLocale
	{
		public System.Int32 DefaultLCID;
		public System.Int32 PriLangID;
		public System.Int32 SubLangID;
		public Boolean FarEast;
		public Boolean MiddleEast;
		
		static TSysLocale()
		{
			TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
		}		
		
	} // TSysLocale
} // Borland.Vcl

namespace Borland.Vcl
{
	[ComVisible(false), CLSCompliant(false)]
	[TClassHelper(typeof(System.Threading.Thread))]
	[TUnitName("Borland.Vcl.CFUtils")]
	public class TThreadHelper
		: TClassHelperBase
	{
		[TMethod(38u)]
		public static CultureInfo CurrentCulture()
		{
			CultureInfo Result = System.Globalization.CultureInfo.CurrentCulture;
			return Result;
		}
	} // TThreadHelper
} // namespace Borland.Vcl
