/*
 * Persisted user account holding login, contact details, a stored password hash and salt, and a
 * link to its jurisdiction.
 */
namespace Survey.Core.Domain.Model
{
    using System;
    using Tarantino.Core.Commons.Model;

    public class User : PersistentObject
    {
        public const string ADMIN_USERNAME = "Administrator";

        #region Properties

        public virtual string Username { get; set; }
        public virtual Guid Id { get; set; }
        public virtual Jurisdiction Jurisdiction { get; set; }
        public virtual string FullName { get; set; }
        public virtual string EmailAddress { get; set; }
        public virtual string PasswordHash { get; set; }
        public virtual string PasswordSalt { get; set; }
        #endregion

        /// <summary>
        /// Admin status rests only on the username equalling the constant, compared
        /// case-sensitively by string equality.
        /// </summary>
        public virtual bool IsAdmin()
        {
            var isAdmin = Username == ADMIN_USERNAME;
            return isAdmin;
        }
    }
}
