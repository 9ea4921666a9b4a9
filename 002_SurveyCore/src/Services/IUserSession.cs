/*
 * Tracks the logged-in User: log in, log out, get current user.
 */
namespace Survey.Core.Services
{
    using Survey.Core.Domain.Model;

    public interface IUserSession
    {
        User GetCurrentUser();
        void LogIn(User user);
        void LogOut();
    }
}
