/*
 * Static helpers: a network check that records the host name and IP, conversions between numbers
 * and digit strings whose base is the length of the digit alphabet, a modulo-11 check digit,
 * padding and character filtering, and date-part extraction that formats a TDateTime and slices
 * fixed positions. Copy gives 1-based, clamped substrings for the string routines. CheckFinite
 * turns infinite or NaN intermediate results into an OverflowException, so an empty base string
 * fails instead of producing a value.
 */
using Borland.Delphi;
using System;

namespace Tools.Units
{
    public sealed class Tools
    {
        /// <summary>
        /// DayOf, MonthOf, YearOf, HourOf and MinuteOf format with this pattern and read fixed
        /// positions of the result, so changing its layout breaks them.
        /// </summary>
        public static readonly String myLongTimeFormat = "dd/mm/yyyy hh:nn:ss";
        /// <summary>
        /// Each IsNetConnected call overwrites both fields; strHostIP becomes the first resolved
        /// address or an empty string.
        /// </summary>
        public static String strHostName;
        public static String strHostIP;

        static Tools()
        {
            TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            TRuntimeHelpersHelper.RunClassConstructor(typeof(Garvezo.WindowsCE.Units.ClassHelpers).TypeHandle);
            TRuntimeHelpersHelper.RunClassConstructor(typeof(Garvezo.WindowsCE.Units.ClassHelpersEx).TypeHandle);
            TRuntimeHelpersHelper.RunClassConstructor(typeof(Garvezo.WindowsCE.Units.Forms).TypeHandle);
            TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
        }

        /// <summary>
        /// Verifica se há conexão realizada através da obtenção do nome e endereço
        /// de IP para a máquina onde o software está sendo executado. A conexão é determinada
        /// pela validação do IP que quando num cenário OFFLINE retorna string vazia ou o IP 127.0.0.1  
        /// </summary>
        /// <returns>
        /// <c>true</c> Conexão OK
        /// <c>false</c> Não Há conexão
        /// </returns>
        public static bool IsNetConnected()
        {
            bool RetVal;
            System.Net.IPHostEntry Ip;

            strHostName = System.Net.Dns.GetHostName();
            Ip = System.Net.Dns.GetHostByName(strHostName);
            strHostIP = Ip.AddressList.Length > 0 ? Ip.AddressList[0].ToString() : "";
            RetVal = strHostIP != "" && strHostIP != "127.0.0.1";
            return RetVal;
        }

        /// <summary>
        /// Writes pDecimal in base pBase.Length, using pBase's characters as the digits 0, 1, 2 and
        /// so on, and prepends the least significant digit first. Example: 10 with "01" yields
        /// remainders 0, 1, 0, 1 and gives "1010". Zero or negative input gives "". An empty pBase
        /// with positive input divides by zero and throws OverflowException.
        /// </summary>
        public static String DecimalToBase([Borland.Delphi.Extended]double pDecimal, String pBase)
        {
            String RetVal;
            double Value = pDecimal;
            int _base;
            String result = "";
            int i;

            _base = pBase == null ? 0 : pBase.Length;
            while (Value > 0)
            {
                // The 0.005 offsets absorb floating-point error. For example, Value 5 in base 2
                // gives Frac(2.5)*2 = 1, so index 2 is used, and Int(2.5+0.005) leaves 2.
                i = (int)(Borland.Delphi.Units.System.Frac(CheckFinite(Value / _base)) * _base + 0.005) + 1;
                result = pBase[i - 1].ToString() + result;
                Value = Borland.Delphi.Units.System.Int(CheckFinite(Value / _base + 0.005));
            }
            RetVal = result;
            return RetVal;
        }

        /// <summary>
        /// Reverses DecimalToBase. Each character's 1-based position in pBase, minus one, is its
        /// digit value, weighted by powers of the base from the right. Example: "1010" with "01"
        /// sums 0*1+1*2+0*4+1*8 = 10. A null or empty pNumero gives 0.
        /// </summary>
        [return: Extended]
        public static double BaseToDecimal(String pNumero, String pBase)
        {
            double RetVal;
            String Numero = pNumero;
            double Dec, Pont;
            int _baseLength, i;

            _baseLength = pBase == null ? 0 : pBase.Length;
            Dec = 0;
            Pont = 1;
            i = Numero == null ? 0 : Numero.Length;
            if (i > 0)
            {
                do
                {
                    Dec = CheckFinite(Dec + (Borland.Delphi.Units.System.Pos(Numero[i - 1].ToString(), pBase) - 1) * Pont);
                    i--;
                    Numero = Copy(Numero, 1, i);
                    // Pont is rounded back to a whole number after each step so that it stays an
                    // exact power of the base.
                    Pont = Borland.Delphi.Units.System.Int(CheckFinite(Pont * _baseLength + 0.005));
                }
                while (i > 0);
            }
            RetVal = Dec;
            return RetVal;
        }

        /// <summary>
        /// Weights digits 2 through 9 starting from the rightmost digit, wrapping back to 2 after
        /// 9. A remainder r of the sum gives 11 - r, or 0 when r is 0 or 1. Example: "123" sums
        /// 3*2+2*3+1*4 = 16, remainder 5, result "6". An empty string gives "0".
        /// </summary>
        public static String CalculaDAC11(String Source)
        {
            String RetVal;
            int peso, cont, soma;

            soma = 0;
            peso = 2;
            cont = Source == null ? 0 : Source.Length;
            if (cont >= 1)
            {
                do
                {
                    soma += peso * Borland.Vcl.Units.SysUtils.StrToInt(Copy(Source, cont, 1));
                    peso++;
                    if (peso == 10)
                    {
                        peso = 2;
                    }
                    cont--;
                }
                while (cont != 0);
            }
            RetVal =
                soma % 11 < 2 ? System.Convert.ToString(0) :
                System.Convert.ToString(11 - soma % 11);
            return RetVal;
        }

        /// <summary>
        /// Trims Source, prefixes repeated Filler up to Len characters, then keeps only the first
        /// Len characters, so a trimmed value longer than Len loses its right end. Example: (" 42
        /// ", 5, "0") gives "00042". A Len of 0 or less returns the trimmed text as is.
        /// </summary>
        public static String PadLeft(String Source, int Len, String Filler)
        {
            String RetVal;
            String Str = Borland.Vcl.Units.SysUtils.Trim(Source);

            if (Len > 0)
            {
                if (!String.IsNullOrEmpty(Filler))
                {
                    Str =
                        StringOf(Filler,
                            Len -
                            (Str == null ? 0 : Str.Length)) +
                        Str;
                }
                if ((Str == null ? 0 : Str.Length) > Len)
                {
                    Str = Copy(Str, 1, Len);
                }
            }
            RetVal = Str;
            return RetVal;
        }

        /// <summary>
        /// Repeats Source until Len characters are reached and cuts the last copy short: ("ab", 5)
        /// gives "ababa". An empty Source, or a Len of 0 or less, gives "".
        /// </summary>
        public static String StringOf(String Source, int Len)
        {
            String RetVal;
            String Retorno = "";

            while ((Retorno == null ? 0 : Retorno.Length) < Len && !String.IsNullOrEmpty(Source))
            {
                Retorno = Retorno + Source;
            }
            if ((Retorno == null ? 0 : Retorno.Length) > Len)
            {
                Retorno = Copy(Retorno, 1, Len);
            }
            RetVal = Retorno;
            return RetVal;
        }

        /// <summary>
        /// Drops each character not found in strValidChars, then keeps at most numLength characters
        /// when numLength is positive: ("12-34", "0123456789", 3) gives "123". Null input comes
        /// back as null.
        /// </summary>
        public static String OnlyValidChars(String strChars, String strValidChars, int numLength)
        {
            String RetVal;
            int i;
            String spcReserveds = strChars;

            i = spcReserveds == null ? 0 : spcReserveds.Length;
            if (i >= 1)
            {
                // Walking from the end means a Remove never shifts characters that are still to be
                // checked.
                do
                {
                    if (Borland.Delphi.Units.System.Pos(Copy(spcReserveds, i, 1), strValidChars) <= 0)
                    {
                        spcReserveds = spcReserveds.Remove(i - 1, 1);
                    }
                    i--;
                }
                while (i != 0);
            }
            if (numLength > 0)
            {
                if ((spcReserveds == null ? 0 : spcReserveds.Length) > numLength)
                {
                    spcReserveds = spcReserveds.Substring(0, numLength);
                }
            }
            RetVal = spcReserveds;
            return RetVal;
        }

        /// <summary>
        /// Takes the two characters at 1-based position 1 of the formatted text. The other xxxOf
        /// methods take position 4 (2 characters), 7 (4 characters), 12 and 15 (2 characters each)
        /// of the same layout.
        /// </summary>
        public static ushort DayOf(Borland.Delphi.TDateTime Base)
        {
            ushort RetVal;
            String S = default(String);

            S = myLongTimeFormat;
            Borland.Vcl.Units.SysUtils.DateTimeToString(ref S, S, Base);
            RetVal = (ushort)Borland.Vcl.Units.SysUtils.StrToInt(Borland.Vcl.Units.StrUtils.MidStr(S, 1, 2));
            return RetVal;
        }

        public static ushort MonthOf(Borland.Delphi.TDateTime Base)
        {
            ushort RetVal;
            String S = default(String);

            S = myLongTimeFormat;
            Borland.Vcl.Units.SysUtils.DateTimeToString(ref S, S, Base);
            RetVal = (ushort)Borland.Vcl.Units.SysUtils.StrToInt(Borland.Vcl.Units.StrUtils.MidStr(S, 4, 2));
            return RetVal;
        }

        public static ushort YearOf(Borland.Delphi.TDateTime Base)
        {
            ushort RetVal;
            String S = default(String);

            S = myLongTimeFormat;
            Borland.Vcl.Units.SysUtils.DateTimeToString(ref S, S, Base);
            RetVal = (ushort)Borland.Vcl.Units.SysUtils.StrToInt(Borland.Vcl.Units.StrUtils.MidStr(S, 7, 4));
            return RetVal;
        }

        public static ushort HourOf(Borland.Delphi.TDateTime Base)
        {
            ushort RetVal;
            String S = default(String);

            S = myLongTimeFormat;
            Borland.Vcl.Units.SysUtils.DateTimeToString(ref S, S, Base);
            RetVal = (ushort)Borland.Vcl.Units.SysUtils.StrToInt(Borland.Vcl.Units.StrUtils.MidStr(S, 12, 2));
            return RetVal;
        }

        public static ushort MinuteOf(Borland.Delphi.TDateTime Base)
        {
            ushort RetVal;
            String S = default(String);

            S = myLongTimeFormat;
            Borland.Vcl.Units.SysUtils.DateTimeToString(ref S, S, Base);
            RetVal = (ushort)Borland.Vcl.Units.SysUtils.StrToInt(Borland.Vcl.Units.StrUtils.MidStr(S, 15, 2));
            return RetVal;
        }

        /// <summary>
        /// Gives a 1-based substring. An Index below 1 becomes 1, and Count is cut to the
        /// characters that remain. An Index past the end, a Count of 0 or less, or a null Source
        /// gives "". Example: ("abcde", 4, 10) gives "de".
        /// </summary>
        private static String Copy(String Source, int Index, int Count)
        {
            int Length = Source == null ? 0 : Source.Length;
            if (Index < 1)
            {
                Index = 1;
            }
            if (Index > Length || Count <= 0)
            {
                return "";
            }
            if (Count > Length - Index + 1)
            {
                Count = Length - Index + 1;
            }
            return Source.Substring(Index - 1, Count);
        }

        /// <summary>
        /// Infinity or NaN, such as from dividing by a zero-length base, raises OverflowException
        /// instead of being passed on.
        /// </summary>
        private static double CheckFinite(double Value)
        {
            if (double.IsInfinity(Value) || double.IsNaN(Value))
            {
                throw new OverflowException();
            }
            return Value;
        }
    }
}
