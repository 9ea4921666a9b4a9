using System.Windows;
using System.Windows.Controls;

namespace Survey
{
    /// <summary>
    /// User control that represents a respondent info in the answers to questions grid
    /// MVVM Pattern
    /// </summary>
    public partial class RespondentInfoItemListResult : UserControl
    {
        public RespondentInfoItemListResult()
        {
            // Only loads the XAML; the respondent info in the answers grid has no code-behind
            // logic.
            InitializeComponent();
        }
    }
}
