/*
 * These static BorderStyle accessors take the TextBox as Self. The getter reports None without
 * reading Self. frmAbout calls set_BorderStyle with None during layout.
 */
namespace Garvezo.WindowsCE
{
	using Borland.Delphi;
	using System;
	using System.Runtime.InteropServices;

	[CLSCompliant(false)]
	[ComVisible(false)]
	[TUnitName("Garvezo.WindowsCE.ClassHelpers")]
	[TClassHelper(typeof(System.Windows.Forms.TextBox))]
	public class TextBoxHelper : Borland.Delphi.TClassHelperBase
	{
		public static System.Windows.Forms.BorderStyle get_BorderStyle(System.Windows.Forms.TextBox Self)
		{
			System.Windows.Forms.BorderStyle Result = System.Windows.Forms.BorderStyle.None;
			return Result;
		}
		
		public static void set_BorderStyle(System.Windows.Forms.TextBox Self, [In()]System.Windows.Forms.BorderStyle value)
		{
		}
	}
}
