/*
 * Gives the FormType07 unit a one-time startup step. The static constructor runs before the class
 * is first used, hands eight dependency types to RunClassConstructor, and then calls
 * InitializeUnit, whose body is empty.
 */
using System;
using System.Windows.Forms;

using System.Runtime.CompilerServices;

namespace FormType07.Units
{
	public sealed class FormType07
	{

		private static class __BDS_2009_Support__
		{
			private static frmType07 frmType07;
		}

		static FormType07()
		{
			// The loop walks the array in order, so System is handled first and Tools last.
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
