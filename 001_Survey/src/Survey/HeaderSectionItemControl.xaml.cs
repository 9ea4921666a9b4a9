using System.Windows;
using System.Windows.Controls;

namespace Survey
{
    /// <summary>
    /// User control that represents a section
    /// MVVM Pattern
    /// </summary>
    public partial class HeaderSectionItemControl : UserControl
    {
        public HeaderSectionItemControl()
        {
            // Only loads the XAML; this section header has no code-behind logic.
            InitializeComponent();
        }
    }
}
