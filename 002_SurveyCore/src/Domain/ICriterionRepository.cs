/*
 * Data access contract for Criterion entities: save, delete, lookup by id or key, the list for one
 * Evaluation, a composable query, and the underlying data context.
 */
using Survey.Core.Domain.Model;
using System.Linq;
using System;

namespace Survey.Core.Domain
{
    public interface ICriterionRepository : IKeyedRepository<Criterion>
    {
        void Save(Criterion entity);
        void Delete(Criterion entity);
        Criterion[] GetAll();
        Criterion[] GetAllForEvaluation(Evaluation evaluation);
        Criterion GetById(Guid id);
        IQueryable<Criterion> GetIQueryableCollection();
        Repository.SqlDataContext GetDataContext();
    }

    
}
