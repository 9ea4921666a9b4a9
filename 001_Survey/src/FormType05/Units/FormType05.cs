/*
 * Starts the FormType05 unit and holds its shared record ids. The static constructor allocates
 * RecId, passes eight dependency types to RunClassConstructor in order, and then calls
 * InitializeUnit, whose body is empty.
 */
using System;
using System.Windows.Forms;

using System.Runtime.CompilerServices;

namespace FormType05.Units
{
	public sealed class FormType05
	{

		private static class __BDS_2009_Support__
		{
			private static frmType05 frmType05;
		}

		internal static string[] RecId;

		static FormType05()
		{
			// Five slots, indexes 0 to 4, all null at first; they are created before the
			// dependency types are handed over.
			RecId = new string[5];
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
