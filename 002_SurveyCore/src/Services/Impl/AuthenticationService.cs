/*
 * Checks a login password by hashing it with the user's stored salt through the injected
 * cryptographer.
 */
using System;
using Survey.Core.Domain.Model;
using Survey.Core.Common;

namespace Survey.Core.Services.Impl
{
    public class AuthenticationService : IAuthenticationService
    {
        private readonly ICryptographer _cryptographer;

        public AuthenticationService(ICryptographer cryptographer)
        {
            _cryptographer = cryptographer;
        }


        public bool PasswordMatches(User user, string password)
        {
            // The hash is compared with the stored one using ordinal, case-sensitive string
            // equality, so both must come out in the same encoding.
            string saltedPassword = _cryptographer.GetPasswordHash(password, user.PasswordSalt);

            return (saltedPassword.Equals(user.PasswordHash));
        }
    }
}
