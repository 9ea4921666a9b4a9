/*
 * Starts the Registration unit. Its static constructor runs before the class is first used and
 * passes eight types to RunClassConstructor in order. These are seven base units, with SysUtils
 * left out, plus About. It then calls InitializeUnit, whose body is empty.
 */
using System;
using System.Windows.Forms;

using System.Runtime.CompilerServices;


namespace Registration.Units
{
	public sealed class Registration
	{

		private static class __BDS_2009_Support__
		{
			private static frmRegistration frmRegistration;
		}

		static Registration()
		{
			// About is last, so the base units are handed over before it.
			foreach (Type unit in new Type[] {
				typeof(global::Borland.Delphi.Units.System),
				typeof(global::Garvezo.WindowsCE.Units.ClassHelpers),
				typeof(global::Garvezo.WindowsCE.Units.ClassHelpersEx),
				typeof(global::Garvezo.WindowsCE.Units.Forms),
				typeof(global::Data.Units.Data),
				typeof(global::Locale.Units.Locale),
				typeof(global::Tools.Units.Tools),
				typeof(global::About.Units.About) })
				global::Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(unit.TypeHandle);
			InitializeUnit();
		}

		public static void InitializeUnit()
		{
		}
	}
}
