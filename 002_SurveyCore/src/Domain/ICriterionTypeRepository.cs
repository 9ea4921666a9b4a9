/*
 * Data access contract for CriterionType entities: save, delete, fetch all or one by id or key,
 * and a queryable collection for further filtering.
 */
using Survey.Core.Domain.Model;
using System.Linq;
using System;

namespace Survey.Core.Domain
{
    public interface ICriterionTypeRepository : IKeyedRepository<CriterionType>
    {
        void Save(CriterionType entity);
        void Delete(CriterionType entity);
        CriterionType[] GetAll();
        CriterionType GetById(Guid id);
        IQueryable<CriterionType> GetIQueryableCollection();
    }

    
}
