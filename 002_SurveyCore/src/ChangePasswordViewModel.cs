/*
 * Changes the stored password. The GUI binds the three text fields, and ChangePasswordCommand
 * first checks the old password against the stored hash, then that the two new entries are equal,
 * and only then stores the new password. Each outcome is written to Message, whose change
 * notification shows it. Checking and storing go through PasswordViewModel's static Matches and
 * Store, which work on one password file.
 */
using System;
using System.Windows.Input;

namespace Survey.Core
{
    ///změna uloženého hesla: staré heslo musí souhlasit a obě nová hesla se shodovat
    public class ChangePasswordViewModel : BaseViewModel
    {
        private string _oldPass;
        private string _newPass;
        private string _newPassAgain;
        private string _message;

        public string OldPass
        {
            get => _oldPass;
            set
            {
                if (string.Equals(_oldPass, value, StringComparison.Ordinal)) return;
                _oldPass = value;
                OnPropertyChanged(nameof(OldPass));
            }
        }

        public string NewPass
        {
            get => _newPass;
            set
            {
                if (string.Equals(_newPass, value, StringComparison.Ordinal)) return;
                _newPass = value;
                OnPropertyChanged(nameof(NewPass));
            }
        }

        public string NewPassAgain
        {
            get => _newPassAgain;
            set
            {
                if (string.Equals(_newPassAgain, value, StringComparison.Ordinal)) return;
                _newPassAgain = value;
                OnPropertyChanged(nameof(NewPassAgain));
            }
        }

        ///výsledek poslední změny hesla pro GUI
        public string Message
        {
            get => _message;
            set
            {
                // Repeating the same outcome raises no notification, because the text does not
                // change.
                if (string.Equals(_message, value, StringComparison.Ordinal)) return;
                _message = value;
                OnPropertyChanged(nameof(Message));
            }
        }

        public ICommand ChangePasswordCommand { get; }

        public ChangePasswordViewModel()
        {
            ChangePasswordCommand = new RelayCommand(ChangePassword);
        }

        private void ChangePassword()
        {
            // Before any password has been stored, only a null or empty old password passes this
            // check.
            if (!PasswordViewModel.Matches(OldPass))
            {
                Message = "Staré heslo není správné.";
            }
            else if (!string.Equals(NewPass, NewPassAgain, StringComparison.Ordinal))
            {
                Message = "Nová hesla se neshodují.";
            }
            else
            {
                // Store makes a fresh salt each time, so the file changes even when the new
                // password equals the old one.
                PasswordViewModel.Store(NewPass);
                Message = "Heslo bylo změněno.";
            }
        }
    }
}
