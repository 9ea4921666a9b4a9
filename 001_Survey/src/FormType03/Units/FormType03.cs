/*
 * Starts the FormType03 unit and holds its shared record ids. The static constructor allocates
 * RecId, passes eight dependency types to RunClassConstructor in order, and finishes by calling
 * InitializeUnit, whose body is empty.
 */
using System;
using System.Windows.Forms;

using System.Runtime.CompilerServices;

namespace FormType03.Units
{
	public sealed class FormType03
	{

		private static class __BDS_2009_Support__
		{
			private static frmType03 frmType03;
		}

		internal static string[] RecId;

		static FormType03()
		{
			// One hundred slots, indexes 0 to 99, each null until filled; they are allocated ahead
			// of the dependency loop.
			RecId = new string[100];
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
