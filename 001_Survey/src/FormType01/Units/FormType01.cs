/*
 * Starts the FormType01 unit and holds its shared record ids and an options counter. The static
 * constructor allocates RecId, runs RunClassConstructor over eight dependency types, and then
 * calls InitializeUnit, whose body is empty.
 */
using System;
using System.Windows.Forms;

using System.Runtime.CompilerServices;

namespace FormType01.Units
{
	public sealed class FormType01
	{

		private static class __BDS_2009_Support__
		{
			private static frmType01 frmType01;
		}

		/// <summary>
		/// Holds ten slots, indexes 0 to 9, each null until something stores a value.
		/// </summary>
		internal static string[] RecId;
		/// <summary>
		/// Starts at 0, since nothing here assigns it.
		/// </summary>
		internal static int OptionsChecked;

		static FormType01()
		{
			// Allocated before the foreach, so the array already exists when the listed units are
			// handed over.
			RecId = new string[10];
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
