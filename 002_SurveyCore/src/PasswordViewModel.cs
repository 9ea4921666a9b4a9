/*
 * Checks an entered password against a salted hash kept in password.txt in the survey data folder,
 * and stores new passwords for ChangePasswordViewModel. The file holds two lines, the salt and
 * then the hash. Store writes them and Matches reads them back, both using Cryptographer.
 */
using System.IO;
using Survey.Core.Services.Impl;

namespace Survey.Core
{
    ///zadání hesla, které se ověřuje proti uloženému heslu
    public class PasswordViewModel : BaseViewModel
    {
        private string _password;

        ///zadané heslo
        public string Password
        {
            get => _password;
            set
            {
                if (string.Equals(_password, value, System.StringComparison.Ordinal)) return;
                _password = value;
                // IsPasswordCorrect is derived from Password, so it is announced too, letting
                // bindings read it again.
                OnPropertyChanged(nameof(IsPasswordCorrect));
                OnPropertyChanged(nameof(Password));
            }
        }

        ///zda zadané heslo odpovídá uloženému
        public bool IsPasswordCorrect => Matches(Password);

        ///sůl a hash uloženého hesla, dokud žádné není uložené, platí prázdné heslo
        private static string PasswordFile => Path.Combine(DataSerialization.Folder, "password.txt");

        internal static bool Matches(string password)
        {
            // With no file, both null and the empty string count as correct.
            if (!File.Exists(PasswordFile)) return string.IsNullOrEmpty(password);
            var saltAndHash = File.ReadAllLines(PasswordFile);
            // The entered password is hashed with the stored salt, and the result is compared as a
            // string to the stored hash.
            return new Cryptographer().GetPasswordHash(password, saltAndHash[0]) == saltAndHash[1];
        }

        internal static void Store(string password)
        {
            var cryptographer = new Cryptographer();
            var salt = cryptographer.CreateSalt();
            Directory.CreateDirectory(DataSerialization.Folder);
            File.WriteAllLines(PasswordFile, new[] { salt, cryptographer.GetPasswordHash(password, salt) });
        }
    }
}
