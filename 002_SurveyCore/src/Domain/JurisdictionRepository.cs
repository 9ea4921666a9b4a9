/*
 * Reads jurisdictions from the SqlDataContext table and turns each row into a Model.Jurisdiction.
 * All reads build on GetIQueryableCollection, so the filters in GetById and GetByKey are added to
 * the projected query before it runs.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Survey.Core.Domain.Model;
using Survey.Core.Repository;

namespace Survey.Core.Domain
{
    public class JurisdictionRepository : IJurisdictionRepository
    {
        /// <summary>
        /// The field initializer runs even when the second constructor replaces the context, so the
        /// parameterless constructor still has a working context.
        /// </summary>
        SqlDataContext _context = new SqlDataContext();

        public JurisdictionRepository()
        {
        }

        public JurisdictionRepository(SqlDataContext context)
        {
            _context = context;
        }

        public IQueryable<Model.Jurisdiction> GetIQueryableCollection()
        {
            var collection = _context.Jurisdictions;

            // An Expression rather than a delegate keeps Select on IQueryable, so the projection
            // is translated along with any later filter. Only these four columns are copied.
            Expression<Func<Repository.Jurisdiction, Model.Jurisdiction>> expression = entity =>
                new Model.Jurisdiction
                    {
                        Code                  = entity.Code,
                        ModifiedDate          = entity.ModifiedDate,
                        ModifiedBy            = entity.ModifiedBy,
                        Id                    = entity.Id
                    };

            var query = collection.Select(expression);
            return query;
        }

        public void Save(Model.Jurisdiction Jurisdiction)
        {
            throw new NotImplementedException();
        }

        public void Delete(Model.Jurisdiction Jurisdiction)
        {
            throw new NotImplementedException();
        }

        public Model.Jurisdiction[] GetAll()
        {
            var query = GetIQueryableCollection().ToArray();
            return query;
        }

        public Model.Jurisdiction GetById(Guid id)
        {
            // Gives null when no row has this Id.
            var entity = GetIQueryableCollection().Where(x => x.Id == id).FirstOrDefault();
            return entity;
        }

        public Model.Jurisdiction GetByKey(string key)
        {
            // Matches on Code. If several rows share a code, the first one returned wins, and null
            // comes back if none match.
            var entity = GetIQueryableCollection().Where(x => x.Code == key).FirstOrDefault();
            return entity;
        }
    }
}
