using System.Windows.Forms;

namespace Garvezo.WindowsCE
{
    /// <summary>
    /// Class helpers who work in .NetCF and WinCE (normal class helper does not).
    /// </summary>
    public class TextBoxBaseHelperEx
    {
        /// <summary>
        /// Appends the specified text at the end of the TextBox.
        /// </summary>
        /// <param name="Self"></param>
        /// <param name="text">The text to append to the TextBox</param>
        public static void AppendText(TextBoxBase Self, string text)
        {
            // The selection is placed at the end of the current text.
            int textLength = Self.TextLength;
            Self.Select(textLength, textLength);
            // Replacing the empty end selection adds the text after the existing content instead
            // of reassigning Text.
            Self.SelectedText = text;
        }

        /// <summary>
        /// Clears all text from the text box control.
        /// </summary>
        public static void Clear(TextBoxBase Self)
        {
            Self.Text = null;
        }
    }
}
