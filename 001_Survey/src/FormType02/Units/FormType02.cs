/*
 * Starts the FormType02 unit and holds its shared record ids. The static constructor allocates
 * RecId first, passes eight dependency types to RunClassConstructor in order, and then calls
 * InitializeUnit, whose body is empty.
 */
using System;
using System.Windows.Forms;

using System.Runtime.CompilerServices;

namespace FormType02.Units
{
	public sealed class FormType02
	{

		private static class __BDS_2009_Support__
		{
			private static frmType02 frmType02;
		}

		internal static string[] RecId;

		static FormType02()
		{
			// Ten slots, indexes 0 to 9, all null at first; they are allocated before the
			// dependency loop runs.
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
