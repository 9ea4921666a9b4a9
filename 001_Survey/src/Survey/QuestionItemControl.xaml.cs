using System.Windows;
using System.Windows.Controls;

namespace Survey
{
    /// <summary>
    /// User control that represents a question
    /// MVVM Pattern
    /// </summary>
    public partial class QuestionItemControl : UserControl
    {
        /// <summary>
        /// Only loads the XAML; this code-behind holds no question logic.
        /// </summary>
        public QuestionItemControl()
        {
            InitializeComponent();
        }
    }
}
