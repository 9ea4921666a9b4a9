/*
 * Read-only repository that turns rows of the Users table in a SqlDataContext into Model.User
 * objects and answers lookups by filtering that projection. The alias at the top makes the bare
 * name User mean the data row, so the domain class is written Model.User. Each lookup builds on
 * GetIQueryableCollection, and the context can be passed in to share it with other repositories.
 */
using System;
using System.Linq;
using Survey.Core.Domain.Model;
using Survey.Core.Repository;
using User=Survey.Core.Repository.User;

namespace Survey.Core.Domain
{
    public class UserRepository : IUserRepository
    {
        private SqlDataContext _context = new SqlDataContext();

        public UserRepository(){}

        /// <summary>
        /// Shares a context that the caller already holds instead of creating a new one.
        /// </summary>
        public UserRepository(SqlDataContext context)
        {
            _context = context;
        }

        public IQueryable<Model.User> GetIQueryableCollection()
        {
            var responseRepository = new ResponseRepository(_context);

            // Each user gets a new Jurisdiction filled only from the row's JurisdictionCode and
            // JurisdictionId. All other jurisdiction fields stay unset.
            var result = from entity in _context.Users
                select new Model.User
                           {
                               // The password hash and salt are copied as stored, and
                               // PasswordMatches compares against them.
                               EmailAddress = entity.Email,
                               FullName = entity.FullName,
                               Username = entity.UserName,
                               PasswordHash = entity.Password,
                               PasswordSalt = entity.PasswordSalt,
                               Id = entity.UserId,
                               Jurisdiction = new Jurisdiction
                                                  {
                                                      Code = entity.JurisdictionCode,
                                                      Id = entity.JurisdictionId
                                                  }
                           };
            return result;
        }

        public void Save(Model.User model)
        {
            throw new NotImplementedException();
        }

        public void Delete(Model.User model)
        {
            throw new NotImplementedException();
        }

        public Model.User[] GetAll()
        {
            // ToArray runs the query and loads every user into memory.
            var items = GetIQueryableCollection().ToArray();
            return items;
        }

        public Model.User GetById(Guid id)
        {
            return GetIQueryableCollection().Where(x => x.Id == id).FirstOrDefault();
        }

        public Model.User GetByKey(string key)
        {
            // A user's key is the username, so this returns the same user as GetByUserName, or
            // null when no user has that name.
            return GetIQueryableCollection().Where(x => x.Username == key).FirstOrDefault();
        }

        public Model.User GetByUserName(string username)
        {
            return GetIQueryableCollection().Where(x => x.Username == username).FirstOrDefault();
        }

        public Model.User[] GetAllForJurisdiction(Jurisdiction jurisdiction)
        {
            throw new NotImplementedException();
        }

        public SqlDataContext GetDataContext()
        {
            return _context;
        }

        /// <summary>
        /// Copies only UserName and FullName onto the row and returns the same row object it was
        /// given.
        /// </summary>
        private static User Sync(User entity, Model.User model)
        {
            entity.UserName = model.Username;
            entity.FullName = model.FullName;
            return entity;
        }
    }
}
