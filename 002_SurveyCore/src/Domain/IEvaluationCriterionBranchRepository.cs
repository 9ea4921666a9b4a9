/*
 * Data access contract for EvaluationCriterionBranch entities: save, delete, fetch all or one by
 * id, key lookup inherited from IKeyedRepository, and a queryable collection.
 */
using System;
using System.Linq;
using Survey.Core.Domain.Model;

namespace Survey.Core.Domain
{
    public interface IEvaluationCriterionBranchRepository : IKeyedRepository<EvaluationCriterionBranch>
    {
        void Save(EvaluationCriterionBranch entity);
        void Delete(EvaluationCriterionBranch entity);
        EvaluationCriterionBranch[] GetAll();
        EvaluationCriterionBranch GetById(Guid id);
        IQueryable<EvaluationCriterionBranch> GetIQueryableCollection();
    }
}
