/*
 * Chooses user-facing text by language. LANG returns its English argument only when the shared
 * Language field, upper-cased, equals "EN-US", and returns the Portuguese argument otherwise,
 * including when Language is null or empty. GetMessage maps message numbers onto LANG pairs.
 */
using Borland.Delphi;
using System;

namespace Locale.Units
{
    public sealed class Locale
    {
        /// <summary>
        /// Any value other than EN-US, in any letter case, selects Portuguese text.
        /// </summary>
        public static String Language;
        static Locale()
        {
            TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
        }

        public static String LANG(String PT_BR, String EN_US)
        {
            String RetVal;
            String UpperLanguage;

            if (!String.IsNullOrEmpty(Language))
            {
                UpperLanguage = Language.ToUpper();
            }
            else
            {
                UpperLanguage = "";
            }
            RetVal =
                UpperLanguage == "EN-US" ?
                    EN_US :
                    PT_BR;
            return RetVal;
        }

        public static String GetMessage(int Num)
        {
            String RetVal = null;

            // Only 1 (warning) and 2 (confirmation) are mapped; any other number returns null.
            switch (Num)
            {
                case 1:
                    RetVal = LANG("ATENÇÃO", "WARNING");
                    break;

                case 2:
                    RetVal = LANG("CONFIRMAÇÃO", "CONFIRMATION");
                    break;
            }
            return RetVal;
        }
    }
}
