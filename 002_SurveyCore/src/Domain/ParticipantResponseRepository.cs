/*
 * Moves participant responses between the LINQ to SQL data context and the domain model. Reads
 * project table rows into model objects with a slim criterion and response attached. Writes go
 * through Sync, which copies model fields onto a table entity. A single save opens its own
 * context, looks the row up by id and inserts it when absent. The array save batches new rows into
 * one submit and sends existing ones back through the single save.
 */
namespace Survey.Core.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Model = Survey.Core.Domain.Model;
    using Repository = Survey.Core.Repository;

    public class ParticipantResponseRepository : IParticipantResponseRepository
    {
        /// <summary>
        /// Created with the instance unless the second constructor replaces it; reads use this
        /// context, while both Save methods open their own.
        /// </summary>
        Repository.SqlDataContext _context = new Repository.SqlDataContext();

        public ParticipantResponseRepository()
        { }

        public ParticipantResponseRepository(Repository.SqlDataContext context)
        {
            _context = context;
        }
        #region IParticipantResponseRepository Members

        /// <summary>
        /// Deferred projection: nothing runs until the query is enumerated, so callers can add
        /// filters that are translated into the same SQL. The nested Criterion carries only Id and
        /// Code, and the Response takes its Id from the row's ResponseId.
        /// </summary>
        public IQueryable<Model.ParticipantResponse> GetIQueryableCollection()
        {
            return _context.ParticipantResponses.Select(entity => new Model.ParticipantResponse
            {
                Id = entity.Id,
                CriterionId = entity.CriteriaId,
                ParticipantEvaluationId = entity.ParticipantEvaluationId,
                ResponseId = entity.ResponseId,
                BooleanResponse = entity.BooleanResponse,
                DecimalResponse = entity.DecimalResponse,
                IntegerResponse = entity.IntegerResponse,
                Explanation = entity.Explanation,
                Points = entity.Points,
                ResponseTypeId = entity.ResponseTypeId,
                TextualResponse = entity.TextualResponse,
                ModifiedDate = entity.ModifiedDate,
                ModifiedBy = entity.ModifiedBy,
                Criterion = new Model.Criterion
                                {
                                    Id = entity.Criterion.Id,
                                    Code = entity.Criterion.Code
                                },
                Response = new Model.Response
                               {
                                   Id = entity.ResponseId,                                   
                                   Code = entity.Response.Code,
                                   Points = entity.Response.Points
                               }
            });
        }

        /// <summary>
        /// Returns null when no row has the id.
        /// </summary>
        public Model.ParticipantResponse GetById(Guid id)
        {
            return GetIQueryableCollection().Where(x => x.Id == id).FirstOrDefault();
        }

        public Model.ParticipantResponse GetByKey(string key)
        {
            // The key is matched against the textual response, and the first match, or null, is
            // returned.
            return GetIQueryableCollection().Where(x => x.TextualResponse == key.ToString()).FirstOrDefault();
        }

        public void Save(Model.ParticipantResponse model)
        {
            if (model != null)
            {
                using (Repository.SqlDataContext context = new Repository.SqlDataContext())
                {
                    Repository.ParticipantResponse entity;
                    try
                    {
                        // SingleOrDefault gives null when no row has this id, and the coalesce
                        // then supplies a blank entity; it throws if more than one row matches.
                        entity = context.ParticipantResponses.Where(e => e.Id == model.Id).SingleOrDefault() ??
                                 new Repository.ParticipantResponse();
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                    entity = Sync(entity, model);

                    // Sync never assigns Id, so the entity keeps the id it had after the lookup;
                    // an empty id is taken as a new row and queued for insert.
                    if (entity.Id == Guid.Empty)
                        context.ParticipantResponses.InsertOnSubmit(entity);

                    try
                    {
                        context.SubmitChanges();
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Each existing row is saved and committed on its own through the single Save, in a
        /// separate context, before any new row is written. New rows are collected and inserted
        /// together at the end.
        /// </summary>
        public void Save(Model.ParticipantResponse[] model)
        {
            if (model != null)
            {
                using (Repository.SqlDataContext context = new Repository.SqlDataContext())
                {
                    Repository.ParticipantResponse repositoryEntity;
                    List<Repository.ParticipantResponse> newItems = new List<Repository.ParticipantResponse>();
                    foreach (Model.ParticipantResponse item in model)
                    {
                        try
                        {
                            repositoryEntity = context.ParticipantResponses.Where(e => e.Id == item.Id).SingleOrDefault() ??
                                     new Repository.ParticipantResponse();
                        }
                        catch (Exception)
                        {
                            throw;
                        }

                        // The existence check uses this method's context, but the update itself
                        // happens inside the single Save's own context.
                        if (repositoryEntity.Id != Guid.Empty)
                        {
                            Save(item);
                        }
                        else
                        {
                            newItems.Add(Sync(repositoryEntity, item));
                        }
                    }

                    // The batch submit runs only when at least one new row was collected. For
                    // example, two existing items and one new one give two single saves, then one
                    // insert.
                    if (newItems.Count() > 0)
                    {
                        context.ParticipantResponses.InsertAllOnSubmit(newItems);
                        try
                        {
                            context.SubmitChanges();
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                }
            }
        }

        public void Delete(Model.ParticipantResponse entity)
        {
            throw new NotImplementedException();
        }

        public Model.ParticipantResponse[] GetAll()
        {
            return GetIQueryableCollection().ToArray();
        }

        #endregion

        /// <summary>
        /// Copies every writable field except Id from the model onto the entity and returns the
        /// same entity, so it serves both updates and inserts.
        /// </summary>
        static Repository.ParticipantResponse Sync(Repository.ParticipantResponse entity, Model.ParticipantResponse model)
        {
            entity.BooleanResponse = model.BooleanResponse;
            entity.CriteriaId = model.CriterionId;
            entity.CriterionCode = model.CriterionCode;
            entity.DecimalResponse = model.DecimalResponse;
            entity.Explanation = model.Explanation;
            entity.IntegerResponse = model.IntegerResponse;
            entity.ModifiedBy = model.ModifiedBy;
            // Stamped with local time on every sync; any ModifiedDate set on the model is ignored.
            entity.ModifiedDate = DateTime.Now;
            entity.ParticipantEvaluationId = model.ParticipantEvaluationId;
            entity.Points = model.Points;
            entity.ResponseId = model.ResponseId;
            entity.ResponseTypeId = model.ResponseTypeId;
            entity.TextualResponse = model.TextualResponse;

            return entity;
        }
    }
}
