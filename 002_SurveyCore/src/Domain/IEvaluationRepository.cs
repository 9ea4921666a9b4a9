/*
 * Data access contract for Evaluation entities: save, delete, fetch all or one by id or key, plus
 * a queryable collection.
 */
using System;
using System.Linq;
using Survey.Core.Domain.Model;

namespace Survey.Core.Domain
{
    public interface IEvaluationRepository : IKeyedRepository<Evaluation>
    {
        void Save(Evaluation entity);
        void Delete(Evaluation entity);
        Evaluation[] GetAll();
        Evaluation GetById(Guid id);
        IQueryable<Evaluation> GetIQueryableCollection();
    }
    
}
