/*
 * Reads criterion types from a SqlDataContext and hands them out as CriterionType objects.
 * GetIQueryableCollection projects each row of the context's CriterionTypes into a new
 * CriterionType, and GetAll, GetById and GetByKey all build on that one query, so their filters
 * run against the projected result.
 */
using System;
using System.Linq;
using Survey.Core.Domain.Model;
using Survey.Core.Repository;

namespace Survey.Core.Domain
{
    public class CriterionTypeRepository : ICriterionTypeRepository
    {

        SqlDataContext _context = new SqlDataContext();

        public CriterionTypeRepository()
        {
        }


        /// <summary>
        /// Replaces the context created by the field initializer with the one the caller passes in.
        /// </summary>
        public CriterionTypeRepository(SqlDataContext context)
        {
            _context = context;
        }
        public IQueryable<CriterionType> GetIQueryableCollection()
        {
            // Only these six fields are copied, so any other CriterionType property keeps its
            // default value.
            return from entity in _context.CriterionTypes
                   select new CriterionType
                   {
                       EvaluationTypeId = entity.EvaluationTypeId,
                       Code = entity.Code,
                       Description = entity.Description,
                       ModifiedDate = entity.ModifiedDate,
                       ModifiedBy = entity.ModifiedBy,
                       Id = entity.Id
                   };
        }

        public void Save(CriterionType criterionType)
        {
            throw new NotImplementedException();
        }

        public void Delete(CriterionType criterionType)
        {
            throw new NotImplementedException();
        }

        public CriterionType[] GetAll()
        {

            var result = GetIQueryableCollection().ToArray();

            return result;

        }

        public CriterionType GetById(Guid id)
        {
            // Returns null when no row has this id; if several match, the first one the query
            // yields is returned.
            return GetIQueryableCollection().Where(x => x.Id == id).FirstOrDefault();
        }

        public CriterionType GetByKey(string key)
        {
            // Looks up by Code rather than by Id, returning null when no row has that code.
            return GetIQueryableCollection().Where(x => x.Code == key).FirstOrDefault();
        }
    }
}
