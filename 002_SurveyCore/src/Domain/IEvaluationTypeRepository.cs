/*
 * The same repository shape for EvaluationType: save, delete, list all, fetch by id or key, and
 * expose a queryable collection.
 */
using System;
using System.Linq;
using Survey.Core.Domain.Model;

namespace Survey.Core.Domain
{
    public interface IEvaluationTypeRepository : IKeyedRepository<EvaluationType>
    {
        void Save(EvaluationType entity);
        void Delete(EvaluationType entity);
        EvaluationType[] GetAll();
        EvaluationType GetById(Guid id);
        IQueryable<EvaluationType> GetIQueryableCollection();
    }
    
}
