/*
 * Parses a double using the given number style and format provider, and reports success instead of
 * throwing.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Borland.Delphi
{
	[CLSCompliant(false)]
	[ComVisible(false)]
	[TClassHelper(typeof(double)), TUnitName("Borland.Delphi.System")]
	public class TDoubleHelper
	{
		[TMethod(38u)]
		public static bool TryParse(string S, NumberStyles Style, IFormatProvider Provider, out double Value)
		{
			bool result;
			try
			{
				Value = double.Parse(S, Style, Provider);
				result = true;
			}
			catch (Exception ex)
			{
				// Any parse failure yields false and a Value of 0. The unwrapped exception is
				// stored in Borland.Delphi.Units.System.eq and cleared again before returning.
				object exceptObject = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
				Borland.Delphi.Units.System.eq = exceptObject;
				Value = 0;
				result = false;
				Borland.Delphi.Units.System.eq = null;
			}
			return result;
		}
	}
}
