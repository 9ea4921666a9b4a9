/*
 * Maps ParticipantEvaluation rows from the LINQ to SQL context into domain model objects and
 * writes models back to the database. Reads go through one deferred projection, which GetById,
 * GetByKey and GetAll then filter or materialize using the repository's own context. Save opens a
 * fresh context for each call, then loads or creates the row and copies fields onto it through
 * Sync. It submits the change and copies the stored id and review dates back onto the caller's
 * model.
 */
using System;
using System.Linq;
using Survey.Core.IRepository;
using Survey.Core.Repository;

namespace Survey.Core.Domain
{
    public class ParticipantEvaluationRepository : IParticipantEvaluationRepository
    {
        #region Fields

        /// <summary>
        /// Only the read methods use this; the injecting constructor replaces this default
        /// instance.
        /// </summary>
        private SqlDataContext _context = new SqlDataContext();

        #endregion
        #region Constructor

        public ParticipantEvaluationRepository()
        {
        }

        public ParticipantEvaluationRepository(SqlDataContext context)
        {
            _context = context;
        }

        #endregion

        #region IParticipantEvaluationRepository Members

        /// <summary>
        /// Returns an unexecuted query, so later Where or FirstOrDefault calls join it before it
        /// runs. The nested Evaluation and Jurisdiction carry only Id and Code, read through the
        /// row's navigation properties.
        /// </summary>
        public IQueryable<Model.ParticipantEvaluation> GetIQueryableCollection()
        {
            return _context
                .ParticipantEvaluations
                .Select(entity =>
                new Model.ParticipantEvaluation()
                {
                    CaseId = entity.CaseId,
                    CaseOpeningDate = entity.CaseOpeningDate,
                    ClientId = entity.ClientId,
                    Evaluation = new Model.Evaluation() { Id = entity.EvaluationId, Code = entity.Evaluation.Code },
                    EvaluatorId = entity.EvaluatorId,
                    IsSample = entity.IsStateSample,
                    Jurisdiction = new Model.Jurisdiction() { Id = entity.JurisdictionId, Code = entity.Jurisdiction.Code },
                    ModifiedBy = entity.ModifiedBy,
                    ModifiedDate = entity.ModifiedDate,
                    Id = entity.Id,
                    ParticipantId = entity.ParticipantId,
                    ParticipantName = entity.ParticipantName,
                    ReviewPeriodEnd = entity.ReviewPeriodEnd,
                    ReviewPeriodStart = entity.ReviewPeriodStart,
                    SupervisorName = entity.SupervisorName
                });
        }

        public Model.ParticipantEvaluation GetById(Guid id)
        {
            // FirstOrDefault gives null when no row has this id.
            return GetIQueryableCollection().Where(x => x.Id == id).FirstOrDefault();
        }

        public Model.ParticipantEvaluation GetByKey(string key)
        {
            // Compares the key with the case id's text form; gives null when nothing matches and
            // the first match when several rows share a case id.
            return GetIQueryableCollection().Where(x => x.CaseId.ToString() == key).FirstOrDefault();
        }

        public void Save(Model.ParticipantEvaluation model)
        {
            if (model != null)
            {
                using (SqlDataContext context = new SqlDataContext())
                {
                    ParticipantEvaluation entity;
                    try
                    {
                        // A model id with no stored row, including an empty id, yields a new
                        // entity; more than one match makes SingleOrDefault throw.
                        entity = context.ParticipantEvaluations.Where(e => e.Id == model.Id).SingleOrDefault() ?? new ParticipantEvaluation();
                    }
                    catch (Exception) { throw; }

                    entity = Sync(entity, model);
                    // Sync never copies Id, so only an entity created above still has the empty
                    // Guid and is queued for insert; a loaded row is updated through change
                    // tracking.
                    if (entity.Id == Guid.Empty) context.ParticipantEvaluations.InsertOnSubmit(entity);

                    try
                    {
                        context.SubmitChanges();
                        // Copying back lets the caller see the resulting id and any review dates
                        // that Sync defaulted.
                        model.Id = entity.Id;
                        model.ReviewPeriodEnd = entity.ReviewPeriodEnd;
                        model.ReviewPeriodStart = entity.ReviewPeriodStart;
                    }
                    catch (Exception) { throw; }
                }
            }
        }

        public Survey.Core.Domain.Model.ParticipantEvaluation[] GetAll()
        {
            return GetIQueryableCollection().ToArray();
        }

        /// <summary>
        /// Copies every model field except Id onto the entity; a null Evaluation or Jurisdiction on
        /// the model throws NullReferenceException. ModifiedDate is always set to the current local
        /// time, not taken from the model.
        /// </summary>
        private static ParticipantEvaluation Sync(ParticipantEvaluation entity, Model.ParticipantEvaluation model)
        {
            entity.CaseId = model.CaseId;
            entity.CaseOpeningDate = model.CaseOpeningDate;
            entity.ClientId = model.ClientId;
            entity.EvaluationId = model.Evaluation.Id;
            entity.EvaluatorId = model.EvaluatorId;
            entity.IsStateSample = model.IsSample;
            entity.JurisdictionId = model.Jurisdiction.Id;
            entity.ModifiedBy = model.ModifiedBy;
            entity.ModifiedDate = DateTime.Now;
            entity.ParticipantId = model.ParticipantId;
            entity.ParticipantName = model.ParticipantName;
            // An unset DateTime equals DateTime.MinValue, so a model with no review dates saved at
            // 10:00 gets both dates set to 10:00.
            entity.ReviewPeriodEnd = model.ReviewPeriodEnd == DateTime.MinValue ? DateTime.Now : model.ReviewPeriodEnd;
            entity.ReviewPeriodStart = model.ReviewPeriodStart == DateTime.MinValue ? DateTime.Now : model.ReviewPeriodStart;
            entity.SupervisorName = model.SupervisorName;
            return entity;
        }
        #endregion
    }
}
