/*
 * Starts the MainForm unit. Its static constructor runs once before the class is first used. It
 * passes eleven types to RunClassConstructor in order: the eight base units, then ControlForm,
 * Registration and About. It then calls InitializeUnit, whose body is empty.
 */
using System;
using System.Windows.Forms;

using System.Runtime.CompilerServices;

namespace MainForm.Units
{
	public sealed class MainForm
	{

		private static class __BDS_2009_Support__
		{
			private static frmMain frmMain;
		}

		static MainForm()
		{
			// ControlForm, Registration and About come after the base units, and ControlForm's own
			// list reaches the form units and Closing.
			foreach (Type unit in new Type[] {
				typeof(global::Borland.Delphi.Units.System),
				typeof(global::Garvezo.WindowsCE.Units.ClassHelpers),
				typeof(global::Garvezo.WindowsCE.Units.ClassHelpersEx),
				typeof(global::Garvezo.WindowsCE.Units.Forms),
				typeof(global::Borland.Vcl.Units.SysUtils),
				typeof(global::Data.Units.Data),
				typeof(global::Locale.Units.Locale),
				typeof(global::Tools.Units.Tools),
				typeof(global::ControlForm.Units.ControlForm),
				typeof(global::Registration.Units.Registration),
				typeof(global::About.Units.About) })
				global::Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(unit.TypeHandle);
			InitializeUnit();
		}

		public static void InitializeUnit()
		{
		}
	}
}
