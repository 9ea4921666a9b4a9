using System.Windows;
using System.Windows.Controls;

namespace Survey
{
    /// <summary>
    /// User control that represents the list of current answers
    /// MVVM Pattern
    /// </summary>
    public partial class AnswerItemList : UserControl
    {
        public AnswerItemList()
        {
            // Only loads the XAML; the list adds nothing beyond its markup here.
            InitializeComponent();
        }
    }
}
