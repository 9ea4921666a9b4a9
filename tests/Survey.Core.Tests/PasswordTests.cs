/*
 * Tests for the password check and the password change against a password file in
 * DataSerialization.Folder. The constructor deletes that file before each fact, and the facts
 * expect an empty password to pass while no password has been set.
 */
using System.IO;
using Survey.Core;
using Xunit;

namespace Survey.Core.Tests
{
    public class PasswordTests
    {
        private readonly string _passwordFile;

        public PasswordTests()
        {
            // Reading Home points HOME at the tests' folder.
            Assert.NotNull(TestMainViewModel.Home);
            _passwordFile = Path.Combine(DataSerialization.Folder, "password.txt");
            // Deleting the file first keeps each fact independent of the password an earlier fact
            // stored.
            File.Delete(_passwordFile);
        }

        [Fact]
        public void ChangePassword_NeedsTheOldPasswordAndTwoEqualNewOnes()
        {
            var change = new ChangePasswordViewModel { OldPass = "", NewPass = "tajne", NewPassAgain = "tajné" };
            change.ChangePasswordCommand.Execute(null);
            Assert.Equal("Nová hesla se neshodují.", change.Message);
            // The refused change stored nothing, so the empty password still passes.
            Assert.True(new PasswordViewModel { Password = "" }.IsPasswordCorrect);

            change.NewPassAgain = "tajne";
            change.ChangePasswordCommand.Execute(null);
            Assert.Equal("Heslo bylo změněno.", change.Message);
            // The new password must not appear as plain text in the file.
            Assert.DoesNotContain("tajne", File.ReadAllText(_passwordFile));

            change = new ChangePasswordViewModel { OldPass = "", NewPass = "jine", NewPassAgain = "jine" };
            change.ChangePasswordCommand.Execute(null);
            // The stored password is now the new one, so an empty old password is rejected.
            Assert.Equal("Staré heslo není správné.", change.Message);
        }

        [Fact]
        public void Password_IsCorrectOnlyWhenItMatchesTheStoredOne()
        {
            var password = new PasswordViewModel { Password = "" };
            Assert.True(password.IsPasswordCorrect);
            new ChangePasswordViewModel { OldPass = "", NewPass = "tajne", NewPassAgain = "tajne" }.ChangePasswordCommand.Execute(null);

            Assert.False(password.IsPasswordCorrect);
            password.Password = "Tajne";
            // The comparison is case-sensitive.
            Assert.False(password.IsPasswordCorrect);
            password.Password = "tajne";
            Assert.True(password.IsPasswordCorrect);
        }
    }
}
