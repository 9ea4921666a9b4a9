/*
 * Produces salts, hashes of strings, and password hashes combined with a salt.
 */
namespace Survey.Core.Services
{
    public interface ICryptographer
    {
        string CreateSalt();
        string ComputeHash(string valueToHash);
        string GetPasswordHash(string password, string salt);
    }
}
