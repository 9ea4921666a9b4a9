using System.Windows;
using System.Windows.Controls;

namespace Survey
{
    /// <summary>
    /// User control that represents the end of survey section
    /// MVVM Pattern
    /// </summary>
    public partial class EndOfSurvey : UserControl
    {
        public EndOfSurvey()
        {
            // Only loads the XAML; the end of survey section adds no logic here.
            InitializeComponent();
        }
    }
}
