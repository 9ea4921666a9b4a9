/*
 * Serves as the program entry point. Because the static constructor runs before Main's body, it
 * first passes twenty unit types to RunClassConstructor in list order. These cover the base units,
 * the main, control and ten form units, FormComplete, Closing, Registration, About and Locale.
 * Main then creates the main form and hands control to the Windows Forms message loop until that
 * form closes.
 */
using System;
using System.Windows.Forms;

namespace Survey.Units
{
    public sealed class Survey
    {
        static Survey()
        {
            // Locale sits last here, after every form unit, while System, Data and Tools lead the
            // list.
            foreach (Type unit in new Type[] {
                typeof(global::Borland.Delphi.Units.System),
                typeof(global::Data.Units.Data),
                typeof(global::Tools.Units.Tools),
                typeof(global::MainForm.Units.MainForm),
                typeof(global::ControlForm.Units.ControlForm),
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
                typeof(global::FormComplete.Units.FormComplete),
                typeof(global::Closing.Units.Closing),
                typeof(global::Registration.Units.Registration),
                typeof(global::About.Units.About),
                typeof(global::Locale.Units.Locale) })
                global::Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(unit.TypeHandle);
        }

        public static void Main()
        {
            // Application.Run shows the form and keeps processing messages until that form closes;
            // Main then returns and the program ends.
            Application.Run(new global::MainForm.frmMain());
        }
    }
}
