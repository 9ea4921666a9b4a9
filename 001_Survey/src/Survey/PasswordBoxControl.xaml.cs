/*
 * Pushes the password box's text into a Password property of the data context, found at run time
 * through dynamic, because PasswordBox.Password offers no data binding.
 */
using System.Windows;
using System.Windows.Controls;

namespace Survey
{
    /// <summary>
    /// User control that represents the change password
    /// MVVM Pattern
    /// </summary>
    public partial class PasswordBoxControl : UserControl
    {
        public PasswordBoxControl()
        {
            InitializeComponent();
        }

        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (DataContext != null)
            {
                dynamic dataContext = this.DataContext;
                dataContext.Password = (sender as PasswordBox).Password;
            }
        }
    }
}
