// Stand-in for the Garvezo.WindowsCE helper units that the interviewer starts and calls and that
// the first commit lacks (its class helpers for the Compact Framework are in 001_Survey/src/Garvezo).
// Compiled into Survey.exe by 001_Survey/Survey.csproj.
namespace Garvezo.WindowsCE.Units
{
	public static class ClassHelpers
	{
		/// <summary>
		/// The text given for a string property that the Compact Framework cannot read: an
		/// empty string, whatever the property.
		/// </summary>
		public static string NETCFDoesNotSupportReadingStringProperty(string APropertyName)
		{
			return "";
		}
	}

	/// <summary>The unit of the extra class helpers: the program only starts it.</summary>
	public static class ClassHelpersEx
	{
	}

	/// <summary>The forms unit: the program only starts it.</summary>
	public static class Forms
	{
	}
}
