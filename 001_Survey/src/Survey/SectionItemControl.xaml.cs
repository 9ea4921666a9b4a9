using System.Windows;
using System.Windows.Controls;
using Survey.Core;

namespace Survey
{
    /// <summary>
    /// User control that represents a section
    /// MVVM Pattern
    /// </summary>
    public partial class SectionItemControl : UserControl
    {
        public SectionItemControl()
        {
            // Only loads the XAML; this section view holds no logic of its own.
            InitializeComponent();
        }
    }
}
