using System.Windows;
using System.Windows.Controls;

namespace Survey
{
    /// <summary>
    /// User control that represents the list of questions
    /// MVVM Pattern
    /// </summary>
    public partial class QuestionItemList : UserControl
    {
        public QuestionItemList()
        {
            // Only loads the XAML; the question list has no code-behind logic.
            InitializeComponent();
        }
    }
}
