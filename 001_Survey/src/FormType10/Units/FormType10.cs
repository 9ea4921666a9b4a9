/*
 * Starts the FormType10 unit and holds one shared time value. Its static constructor hands eight
 * dependency types to RunClassConstructor in order, then calls InitializeUnit, whose body is
 * empty.
 */
using System;
using System.Windows.Forms;

using System.Runtime.CompilerServices;

namespace FormType10.Units
{
	public sealed class FormType10
	{

		private static class __BDS_2009_Support__
		{
			private static frmType10 frmType10;
		}

		/// <summary>
		/// Internal static and left unassigned here, so it keeps its default until other code in
		/// the assembly sets it.
		/// </summary>
		internal static global::Borland.Delphi.TDateTime edtTime;

		static FormType10()
		{
			// The loop goes through the array in order, ending with Tools.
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
