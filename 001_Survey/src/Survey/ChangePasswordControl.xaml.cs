/*
 * Copies the text of three password boxes into the OldPass, NewPass and NewPassAgain properties of
 * whatever object is the data context, because PasswordBox.Password is not a dependency property
 * and cannot be data-bound.
 */
using System.Windows;
using System.Windows.Controls;

namespace Survey
{
    /// <summary>
    /// User control that represents the change password
    /// MVVM Pattern
    /// </summary>
    public partial class ChangePasswordControl : UserControl
    {
        public ChangePasswordControl()
        {
            InitializeComponent();
        }

        private void PasswordBox_PasswordChanged_Old(object sender, RoutedEventArgs e)
        {
            // With no data context yet, the typed text is not stored anywhere.
            if (DataContext != null)
            {
                // The dynamic call finds OldPass only at run time, so the data context must have a
                // settable property of that name or the assignment throws.
                dynamic dataContext = this.DataContext;
                dataContext.OldPass = (sender as PasswordBox).Password;
            }
        }

        private void PasswordBox_PasswordChanged_New(object sender, RoutedEventArgs e)
        {
            if (DataContext != null)
            {
                dynamic dataContext = this.DataContext;
                dataContext.NewPass = (sender as PasswordBox).Password;
            }
        }
        private void PasswordBox_PasswordChanged_NewAgain(object sender, RoutedEventArgs e)
        {
            if (DataContext != null)
            {
                dynamic dataContext = this.DataContext;
                dataContext.NewPassAgain = (sender as PasswordBox).Password;
            }
        }
    }
}
