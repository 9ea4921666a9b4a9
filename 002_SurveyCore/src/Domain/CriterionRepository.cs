/*
 * Maps LINQ to SQL Criterion rows into domain Criterion objects and writes domain changes back to
 * the database. Every read goes through GetIQueryableCollection, which builds a deferred query
 * over the shared _context and attaches each row's responses through a ResponseRepository on that
 * same context. GetAll, GetById, GetByKey and GetAllForEvaluation add a filter or ordering to that
 * query and then run it. Save and Delete open their own short-lived SqlDataContext instead, so
 * writes never go through _context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using StructureMap;
using Survey.Core.Domain.Model;
using SqlDataContext = Survey.Core.Repository.SqlDataContext;
using Tarantino.Core.Commons.Model;

namespace Survey.Core.Domain
{
    public class CriterionRepository : ICriterionRepository
    {
        /// <summary>
        /// Used as-is by the parameterless constructor; the other constructor replaces it with a
        /// caller-supplied context.
        /// </summary>
        private SqlDataContext _context = new SqlDataContext();

        public CriterionRepository() { }

        public CriterionRepository(SqlDataContext context)
        {
            _context = context;
        }

        public IQueryable<Criterion> GetIQueryableCollection()
        {
            #region representative
            // Built on the same context so the nested response query and the criterion query come
            // from one DataContext and can be composed into one query.
            IResponseRepository ResponseRep = new ResponseRepository(_context);
            #endregion

            var query = from entity in _context.Criterions
                        select new
                        {
                            entity,
                            Responses = (from x in ResponseRep.GetIQueryableCollection()
                                         where x.CriterionId == entity.Id
                                         select x)
                        };

            // CriterionType and ResponseType are rebuilt as new objects from the row's related
            // entities. The per-criterion response query is handed to LazyList rather than turned
            // into a list here.
            var result =
                from items in query
                select new Criterion()
                {
                    Code = items.entity.Code,
                    CriterionTypeId = items.entity.CriterionTypeId,
                    CriterionType = new CriterionType
                    {
                        Code = items.entity.CriterionType.Code,
                        Description = items.entity.CriterionType.Description,
                        EvaluationTypeId = items.entity.CriterionType.EvaluationTypeId
                    },
                    Description = items.entity.Description,
                    ModifiedDate = items.entity.ModifiedDate,
                    ModifiedBy = items.entity.ModifiedBy,
                    Id = items.entity.Id,
                    Elaboration = items.entity.Elaboration,
                    EvaluationId = items.entity.EvaluationId,
                    HelpLink = items.entity.HelpLink,
                    IsBranching = items.entity.IsBranching,
                    IsRequired = items.entity.IsRequired,
                    Ordinal = items.entity.Ordinal,
                    Responses = new LazyList<Response>(items.Responses),
                    ResponseTypeId = items.entity.ResponseTypeId,
                    ResponseType = new ResponseType {Id= items.entity.ResponseType.Id, Code=items.entity.ResponseType.Code, Description = items.entity.ResponseType.Description},
                    SpecialInstructions = items.entity.SpecialInstructions
                };

            // Nothing has run yet; the database is queried only when a caller enumerates or runs
            // the result.
            return result;
        }

        public void Save(Criterion model)
        {
            if (model != null)
            {
                using (var context = new SqlDataContext())
                {
                    Repository.Criterion entity = null;

                    try
                    {
                        // SingleOrDefault throws if more than one row shares the Id. If no row
                        // matches, including a model with a non-empty but unknown Id, a fresh
                        // entity is used, and Sync never sets its Id.
                        entity = (from e in context.Criterions where e.Id == model.Id select e).SingleOrDefault() ?? new Repository.Criterion();
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                    entity = Sync(entity, model);

                    // Only entities whose Id is still empty are queued for insert. An entity
                    // loaded above is already tracked by this context, so SubmitChanges writes its
                    // changes as an update.
                    if (entity.Id == Guid.Empty) context.Criterions.InsertOnSubmit(entity);

                    try
                    {
                        context.SubmitChanges();

                        // Copies the entity's Id after submission back to the model, so the caller
                        // holds the key that was stored.
                        model.Id = entity.Id;
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
        }

        public void Delete(Criterion model)
        {
            if (model != null)
            {
                using (var context = new SqlDataContext())
                {
                    Repository.Criterion entity = null;

                    try
                    {
                        // An empty Id or a missing row is silently ignored, so nothing is deleted
                        // and no error is raised.
                        if (model.Id != Guid.Empty)
                        {
                            entity = (from e in context.Criterions where e.Id == model.Id select e).SingleOrDefault();
                            if (entity != null)
                            {
                                context.Criterions.DeleteOnSubmit(entity);
                                context.SubmitChanges();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
        }

        public Criterion[] GetAll()
        {
            var inspectionOrders = GetIQueryableCollection().ToArray();
            return inspectionOrders;
        }

        public Criterion GetById(Guid id)
        {
            // Returns null when no criterion has this Id.
            var query = from x in GetIQueryableCollection() where x.Id == id select x;

            return query.FirstOrDefault();
        }

        public Criterion GetByKey(string key)
        {
            // The key is matched against Code, and the first match wins if several rows share it.
            var query = from x in GetIQueryableCollection() where x.Code == key select x;

            return query.FirstOrDefault();
        }

        public Criterion[] GetAllForEvaluation(Evaluation evaluation)
        {
            try
            {
                // Results come back sorted by Ordinal. The evaluation passed in must not be null.
                var query = (from x in GetIQueryableCollection() where x.EvaluationId == evaluation.Id orderby x.Ordinal select x).ToArray();
                return query;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns the context used for reads, not the contexts that Save and Delete open.
        /// </summary>
        public SqlDataContext GetDataContext()
        {
            return _context;
        }

        /// <summary>
        /// Copies the editable fields onto the entity. It does not copy Id or the nested type
        /// objects. ModifiedDate always takes the local clock time, ignoring the model's value. A
        /// null EvaluationId becomes its type's default value.
        /// </summary>
        private static Repository.Criterion Sync(Repository.Criterion entity, Criterion model)
        {
            entity.Code = model.Code;
            entity.Description = model.Description;
            entity.ModifiedBy = model.ModifiedBy;
            entity.ModifiedDate = DateTime.Now;
            entity.CriterionTypeId = model.CriterionTypeId;
            entity.Elaboration = model.Elaboration;
            entity.EvaluationId = model.EvaluationId.GetValueOrDefault();
            entity.HelpLink = model.HelpLink;
            entity.IsBranching = model.IsBranching;
            entity.IsRequired = model.IsRequired;
            entity.ModifiedBy = model.ModifiedBy;
            entity.Ordinal = model.Ordinal;
            entity.ResponseTypeId = model.ResponseTypeId;
            entity.SpecialInstructions = model.SpecialInstructions;


            return entity;
        }
    }
}
