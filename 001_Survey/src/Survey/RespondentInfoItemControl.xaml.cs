using System.Windows;
using System.Windows.Controls;

namespace Survey
{
    /// <summary>
    /// User control that represents a respondent info item
    /// MVVM Pattern
    /// </summary>
    public partial class RespondentInfoItemControl : UserControl
    {
        public RespondentInfoItemControl()
        {
            // Only loads the XAML; this code-behind holds no respondent info logic.
            InitializeComponent();
        }
    }
}
