/*
 * Starts the ControlForm unit and holds two shared counters. Its static constructor runs once
 * before the class is first used. It passes nineteen types to RunClassConstructor in order: the
 * eight base units, FormType01 to FormType10, and Closing. It then calls InitializeUnit, whose
 * body is empty.
 */
using System;
using System.Windows.Forms;

using System.Runtime.CompilerServices;
using Borland.Delphi;

namespace ControlForm.Units
{
	public sealed class ControlForm
	{

		private static class __BDS_2009_Support__
		{
			private static frmControl frmControl;
		}

		/// <summary>
		/// Internal static, so any code in the assembly can read or change it; it starts at 0
		/// because nothing here assigns it.
		/// </summary>
		internal static int iTarget;
		internal static int iRecs;

		static ControlForm()
		{
			// Ten form units and Closing follow the eight base units, so the base units are always
			// handled first.
			foreach (Type unit in new Type[] {
				typeof(global::Borland.Delphi.Units.System),
				typeof(global::Garvezo.WindowsCE.Units.ClassHelpers),
				typeof(global::Garvezo.WindowsCE.Units.ClassHelpersEx),
				typeof(global::Garvezo.WindowsCE.Units.Forms),
				typeof(global::Borland.Vcl.Units.SysUtils),
				typeof(global::Data.Units.Data),
				typeof(global::Locale.Units.Locale),
				typeof(global::Tools.Units.Tools),
				typeof(global::FormType01.Units.FormType01),
				typeof(global::FormType02.Units.FormType02),
				typeof(global::FormType03.Units.FormType03),
				typeof(global::FormType04.Units.FormType04),
				typeof(global::FormType05.Units.FormType05),
				typeof(global::FormType06.Units.FormType06),
				typeof(global::FormType07.Units.FormType07),
				typeof(global::FormType08.Units.FormType08),
				typeof(global::FormType09.Units.FormType09),
				typeof(global::FormType10.Units.FormType10),
				typeof(global::Closing.Units.Closing) })
				global::Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(unit.TypeHandle);
			InitializeUnit();
		}

		public static void InitializeUnit()
		{
		}
	}
}
