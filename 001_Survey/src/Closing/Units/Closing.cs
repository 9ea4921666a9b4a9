/*
 * Gives the Closing unit a one-time startup step. The static constructor runs before the class is
 * first used, hands eight dependency types to RunClassConstructor, and then calls InitializeUnit,
 * whose body is empty.
 */
using System;
using System.Windows.Forms;

using System.Runtime.CompilerServices;


namespace Closing.Units
{
	public sealed class Closing
	{

		private static class __BDS_2009_Support__
		{
			private static frmClosing frmClosing;
		}

		static Closing()
		{
			// Types are processed in array order, from System through Tools, and InitializeUnit
			// runs only after the whole list is done.
			foreach (Type unit in new Type[] {
				typeof(global::Borland.Delphi.Units.System),
				typeof(global::Garvezo.WindowsCE.Units.ClassHelpers),
				typeof(global::Garvezo.WindowsCE.Units.ClassHelpersEx),
				typeof(global::Garvezo.WindowsCE.Units.Forms),
				typeof(global::Borland.Vcl.Units.SysUtils),
				typeof(global::Data.Units.Data),
				typeof(global::Locale.Units.Locale),
				typeof(global::Tools.Units.Tools) })
				global::Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(unit.TypeHandle);
			InitializeUnit();
		}

		public static void InitializeUnit()
		{
		}
	}
}
