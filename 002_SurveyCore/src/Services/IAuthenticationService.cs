/*
 * Decides whether a given password string matches the given User.
 */
namespace Survey.Core.Services
{
    using Survey.Core.Domain.Model;

    public interface IAuthenticationService
    {
        bool PasswordMatches(User user, string password);
    }
}
