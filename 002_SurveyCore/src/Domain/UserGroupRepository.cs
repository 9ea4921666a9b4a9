/*
 * Read-only repository that turns UserGroups rows of a SqlDataContext into UserGroup models and
 * answers lookups by filtering that projection. Every lookup starts from GetIQueryableCollection,
 * so Where and FirstOrDefault are added to the same query before it runs. Each repository creates
 * its own context unless one is passed in, and GetDataContext hands that context back so callers
 * can share it.
 */
using System;
using System.Linq;
using Survey.Core.Domain.Model;
using Survey.Core.Repository;

namespace Survey.Core.Domain
{
    public class UserGroupRepository : IUserGroupRepository
    {
        /// <summary>
        /// Created with the repository. It is replaced when the constructor that takes a context is
        /// used.
        /// </summary>
        private SqlDataContext _context = new SqlDataContext();

        public UserGroupRepository(){}

        /// <summary>
        /// Lets several repositories work on one shared context, so their queries and changes go
        /// through the same connection state.
        /// </summary>
        public UserGroupRepository(SqlDataContext context)
        {
            _context = context;
        }

        public IQueryable<UserGroup> GetIQueryableCollection()
        {
            var responseRepository = new ResponseRepository(_context);

            // The row's Code becomes the model's Name and RoleId becomes Id. No users or
            // jurisdictions are loaded into the group.
            var result = from entity in _context.UserGroups
                select new UserGroup
                           {
                               Name = entity.Code,
                               Id = entity.RoleId
                           };
            return result;
        }

        public void Save(UserGroup model)
        {
            throw new NotImplementedException();
        }

        public void Delete(UserGroup model)
        {
            throw new NotImplementedException();
        }

        public UserGroup[] GetAll()
        {
            // ToArray runs the query and loads every group into memory.
            var items = GetIQueryableCollection().ToArray();
            return items;
        }

        public UserGroup GetById(Guid id)
        {
            // Returns null when no group has this id.
            return GetIQueryableCollection().Where(x => x.Id == id).FirstOrDefault();
        }

        public UserGroup GetByKey(string key)
        {
            // A group's key here is its Name, which is the row's Code, so GetByKey and
            // GetByUserGroupName return the same group.
            return GetIQueryableCollection().Where(x => x.Name == key).FirstOrDefault();
        }

        public UserGroup GetByUserGroupName(string UserGroupname)
        {
            return GetIQueryableCollection().Where(x => x.Name == UserGroupname).FirstOrDefault();
        }

        public UserGroup[] GetAllForJurisdiction(Jurisdiction jurisdiction)
        {
            throw new NotImplementedException();
        }

        public SqlDataContext GetDataContext()
        {
            return _context;
        }

        private static Repository.UserGroup Sync(Repository.UserGroup entity, UserGroup model)
        {
            throw new NotImplementedException();
        }

        #region IUserGroupRepository Members


        public UserGroup GetDefaultUserGroup()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
