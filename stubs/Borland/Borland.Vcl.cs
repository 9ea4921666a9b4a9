// Stand-in for the parts of the Borland VCL for .NET runtime (Borland.Vcl.dll, Borland.VclCF)
// that the interviewer calls and that the first commit lacks: the SysUtils and StrUtils routines,
// TReplaceFlag, the MarshalAs attribute and the Windows unit. Written from the program's callers;
// compiled into Survey.exe by 001_Survey/Survey.csproj.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Borland.Delphi;

namespace Borland.Vcl
{
	/// <summary>The elements of the set TReplaceFlags.</summary>
	public enum TReplaceFlag
	{
		rfReplaceAll,
		rfIgnoreCase
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public class MarshalAsAttribute : Attribute
	{
		public int SizeConst;

		public MarshalAsAttribute(UnmanagedType AType) { }
	}
}

namespace Borland.Vcl.Units
{
	/// <summary>The Delphi SysUtils unit: the routines the program calls.</summary>
	public static class SysUtils
	{
		/// <summary>Sounds the terminal bell when there is one; never fails.</summary>
		public static void Beep()
		{
			try
			{
				Console.Beep();
			}
			catch (Exception)
			{
			}
		}

		public static string ChangeFileExt(string FileName, string Extension)
		{
			return Path.ChangeExtension(FileName, Extension);
		}

		public static string IncludeTrailingPathDelimiter(string S)
		{
			string path = S ?? "";
			if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
				path += Path.DirectorySeparatorChar;
			return path;
		}

		/// <summary>
		/// Formats ADateTime with Delphi's codes: d, dd (day), m, mm (month), yy, yyyy (year),
		/// h, hh (hour), n, nn (minute), s, ss (second). Any other character is copied as it is.
		/// </summary>
		public static void DateTimeToString(ref string Result, string Format, TDateTime ADateTime)
		{
			DateTime value = ADateTime.FValue;
			StringBuilder text = new StringBuilder();
			int i = 0;
			while (i < Format.Length)
			{
				char code = char.ToLowerInvariant(Format[i]);
				int count = 1;
				while (i + count < Format.Length && char.ToLowerInvariant(Format[i + count]) == code)
					count++;
				int part;
				switch (code)
				{
					case 'd': part = value.Day; break;
					case 'm': part = value.Month; break;
					case 'y': part = count <= 2 ? value.Year % 100 : value.Year; break;
					case 'h': part = value.Hour; break;
					case 'n': part = value.Minute; break;
					case 's': part = value.Second; break;
					default: part = -1; break;
				}
				if (part < 0)
					text.Append(Format, i, count);
				else
					text.Append(part.ToString(count == 1 ? "0" : count <= 2 ? "00" : "0000", CultureInfo.InvariantCulture));
				i += count;
			}
			Result = text.ToString();
		}

		/// <summary>
		/// Delphi's Format for %d (an integer) and %g (a number in general form: 15 significant
		/// digits, no exponent for whole numbers of up to 15 digits); %% gives a percent sign.
		/// </summary>
		public static string Format(string Format, object[] Args)
		{
			StringBuilder text = new StringBuilder();
			int arg = 0;
			for (int i = 0; i < Format.Length; i++)
			{
				if (Format[i] != '%' || i + 1 == Format.Length)
				{
					text.Append(Format[i]);
					continue;
				}
				i++;
				switch (char.ToLowerInvariant(Format[i]))
				{
					case '%':
						text.Append('%');
						break;
					case 'd':
						text.Append(Convert.ToInt64(Args[arg++], CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
						break;
					case 'g':
						text.Append(Convert.ToDouble(Args[arg++], CultureInfo.InvariantCulture).ToString("G15", CultureInfo.CurrentCulture));
						break;
					default:
						throw new FormatException("Format '" + Format + "' invalid or incompatible with argument");
				}
			}
			return text.ToString();
		}

		/// <summary>
		/// True for "True" and false for "False" in any case, and for numbers: 0 is false, any
		/// other number true. Anything else gives Default. The third argument is passed as false by
		/// every caller and changes nothing.
		/// </summary>
		public static bool StrToBoolDef(string S, bool Default, bool UseBoolStrs)
		{
			string value = Trim(S);
			double number;
			if (string.Equals(value, bool.TrueString, StringComparison.OrdinalIgnoreCase))
				return true;
			if (string.Equals(value, bool.FalseString, StringComparison.OrdinalIgnoreCase))
				return false;
			if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				return number != 0;
			return Default;
		}

		public static double StrToFloat(string S)
		{
			return double.Parse(Trim(S), NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		public static int StrToInt(string S)
		{
			return int.Parse(Trim(S), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
		}

		public static int StrToIntDef(string S, int Default)
		{
			int value;
			return int.TryParse(Trim(S), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value) ? value : Default;
		}

		/// <summary>Replaces the first OldPattern, or every one with rfReplaceAll; rfIgnoreCase ignores case.</summary>
		public static string StringReplace(string S, string OldPattern, string NewPattern, TReplaceFlags Flags)
		{
			if (string.IsNullOrEmpty(S) || string.IsNullOrEmpty(OldPattern))
				return S;
			RegexOptions options = (Flags & TReplaceFlags.rfIgnoreCase) != 0 ? RegexOptions.IgnoreCase : RegexOptions.None;
			int count = (Flags & TReplaceFlags.rfReplaceAll) != 0 ? -1 : 1;
			return new Regex(Regex.Escape(OldPattern), options).Replace(S, match => NewPattern ?? "", count);
		}

		/// <summary>Removes the spaces and control characters at both ends; null gives "".</summary>
		public static string Trim(string S)
		{
			if (S == null)
				return "";
			int first = 0, last = S.Length - 1;
			while (first <= last && S[first] <= ' ')
				first++;
			while (last >= first && S[last] <= ' ')
				last--;
			return S.Substring(first, last - first + 1);
		}

		public static bool TryEncodeDate(ushort Year, ushort Month, ushort Day, out TDateTime Date)
		{
			Date = default(TDateTime);
			if (Year < 1 || Year > 9999 || Month < 1 || Month > 12 || Day < 1 || Day > DateTime.DaysInMonth(Year, Month))
				return false;
			Date = new TDateTime(new DateTime(Year, Month, Day));
			return true;
		}

		/// <summary>A time of day on Delphi's day 0 (30 December 1899).</summary>
		public static bool TryEncodeTime(ushort Hour, ushort Min, ushort Sec, ushort MSec, out TDateTime Time)
		{
			Time = default(TDateTime);
			if (Hour > 23 || Min > 59 || Sec > 59 || MSec > 999)
				return false;
			Time = new TDateTime(new DateTime(1899, 12, 30, Hour, Min, Sec, MSec));
			return true;
		}
	}

	/// <summary>The Delphi StrUtils unit: the routines the program calls.</summary>
	public static class StrUtils
	{
		/// <summary>ACount characters from the 1-based AStart.</summary>
		public static string MidStr(string AText, int AStart, int ACount)
		{
			return Borland.Delphi.Units.System.fa(AText, AStart, ACount);
		}
	}
}

namespace Borland.VclCF.Units
{
	/// <summary>The Windows unit: the program only starts it.</summary>
	public static class Windows
	{
	}
}
