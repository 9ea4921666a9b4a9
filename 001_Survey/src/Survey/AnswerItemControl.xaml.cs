using System.Windows;
using System.Windows.Controls;

namespace Survey
{
    /// <summary>
    /// User control that represents an answer
    /// MVVM Pattern
    /// </summary>
    public partial class AnswerItemControl : UserControl
    {
        /// <summary>
        /// This code-behind only loads the XAML and adds no logic of its own.
        /// </summary>
        public AnswerItemControl()
        {
            InitializeComponent();
        }
    }
}
