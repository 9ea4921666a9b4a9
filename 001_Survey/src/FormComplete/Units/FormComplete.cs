/*
 * Runs class-level setup for this unit. Its static constructor passes the type handles of the
 * units it depends on to TRuntimeHelpersHelper.RunClassConstructor, and a private nested class
 * keeps one static frmComplete slot.
 */
using Borland.Delphi;

namespace FormComplete.Units
{
    public sealed class FormComplete
    {
        static FormComplete()
        {
            // The calls run in the order written, so each dependency's class constructor is
            // requested in this order, with System first.
            TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            TRuntimeHelpersHelper.RunClassConstructor(typeof(Garvezo.WindowsCE.Units.ClassHelpers).TypeHandle);
            TRuntimeHelpersHelper.RunClassConstructor(typeof(Garvezo.WindowsCE.Units.ClassHelpersEx).TypeHandle);
            TRuntimeHelpersHelper.RunClassConstructor(typeof(Garvezo.WindowsCE.Units.Forms).TypeHandle);
            TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            TRuntimeHelpersHelper.RunClassConstructor(typeof(Data.Units.Data).TypeHandle);
            TRuntimeHelpersHelper.RunClassConstructor(typeof(Locale.Units.Locale).TypeHandle);
            TRuntimeHelpersHelper.RunClassConstructor(typeof(Tools.Units.Tools).TypeHandle);
        }

        private static class UnitVariables
        {
            private static frmComplete frmComplete;
        }
    }
}
