/*
 * Declares the storage contract for ParticipantEvaluation entities: save, delete, fetch all or by
 * Guid, and a queryable collection for composing LINQ filters.
 */
namespace Survey.Core.Domain
{
    using System;
    using System.Linq;
    using Survey.Core.Domain.Model;

    public interface IParticipantEvaluationRepository : IKeyedRepository<ParticipantEvaluation>
    {
        #region Persistence Methods
        void Save(ParticipantEvaluation entity);
        void Delete(ParticipantEvaluation entity);
        ParticipantEvaluation[] GetAll();
        ParticipantEvaluation GetById(Guid id);
        #endregion

        IQueryable<ParticipantEvaluation> GetIQueryableCollection();
    }
}
