using System.Windows;
using System.Windows.Controls;

namespace Survey
{
    /// <summary>
    /// User control that represents the list of sections
    /// MVVM pattern
    /// </summary>
    public partial class SurveyItemList : UserControl
    {
        /// <summary>
        /// constructor
        /// </summary>
        public SurveyItemList()
        {
            // Only loads the XAML; the section list adds no code-behind logic.
            InitializeComponent();
        }
    }
}
