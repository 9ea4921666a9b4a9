using System;
using System.Security.Cryptography;
using System.Text;

namespace Survey.Core.Services.Impl
{
    public class Cryptographer : ICryptographer
    {
        /// <summary>
        /// Creates a salt
        /// </summary>
        public string CreateSalt()
        {
            // 64 random bytes encode to an 88-character Base64 string.
            int size = 64;

            //Generate a cryptographic random number.
            using var rng = new RNGCryptoServiceProvider();
            var buff = new byte[size];
            rng.GetBytes(buff);

            // Return a Base64 string representation of the random number.
            return Convert.ToBase64String(buff);
        }

        /// <summary>
        /// Method that takes the string an creates the Hashed value of it.
        /// </summary>
        public string ComputeHash(string valueToHash)
        {
            // Create a hashing object.
            using var hashObj = SHA512.Create();

            // Convert the unencrypted text to bytes and hash it.
            var hashPass = hashObj.ComputeHash(Encoding.UTF8.GetBytes(valueToHash));

            // Convert the hashed bytes back to a string (base 64 encoded).
            return Convert.ToBase64String(hashPass);
        }

        /// <summary>
        /// Hashes the password using the specified salt
        /// </summary>
        public string GetPasswordHash(string password, string salt)
        {
            // The salt goes after the password; the same salt must be kept to reproduce this hash.
            return ComputeHash(password + salt);
        }
    }
}
