using System.Windows;
using System.Windows.Controls;

namespace Survey
{
    /// <summary>
    /// Interaction logic for BaseLogicViewControl.xaml
    /// </summary>
    public partial class BaseLogicViewControl : UserControl
    {
        public BaseLogicViewControl()
        {
            // Only loads the XAML; no code-behind logic exists for this view.
            InitializeComponent();
        }
    }
}
