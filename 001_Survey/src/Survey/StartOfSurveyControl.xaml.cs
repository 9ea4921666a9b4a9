using System.Windows;
using System.Windows.Controls;

namespace Survey
{
    /// <summary>
    /// User control that represents the start of survey section
    /// MVVM Pattern
    /// </summary>
    public partial class StartOfSurvey : UserControl
    {
        public StartOfSurvey()
        {
            // Only loads the XAML; the start of survey section adds no logic here.
            InitializeComponent();
        }
    }
}
