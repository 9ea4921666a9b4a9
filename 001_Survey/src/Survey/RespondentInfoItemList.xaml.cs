/*
 * Code-behind for a user control whose constructor only loads its XAML content, with no logic of
 * its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Survey
{
    /// <summary>
    /// Interaction logic for RespondentInfoItemList.xaml
    /// </summary>
    public partial class RespondentInfoItemList : UserControl
    {
        public RespondentInfoItemList()
        {
            InitializeComponent();
        }
    }
}
