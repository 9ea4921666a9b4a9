/*
 * Reads and writes survey responses between the Response table and Model.Response. Reads go
 * through GetIQueryableCollection on this instance's context and project rows into models, so
 * GetAll, GetById and GetByKey add their filters to that projection. Save instead opens its own
 * context. It loads the row or creates one, copies the model onto it with Sync, submits, and
 * writes the row's id back to the model.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Survey.Core.Domain.Model;
using Survey.Core.Repository;

namespace Survey.Core.Domain
{
    public class ResponseRepository : IResponseRepository
    {
        /// <summary>
        /// Used by the read methods and returned by GetDataContext. Save does not use it.
        /// </summary>
        SqlDataContext _context = new SqlDataContext();

        public ResponseRepository()
        {
        }

        public ResponseRepository(SqlDataContext context)
        {
            _context = context;
        }

        public IQueryable<Model.Response> GetIQueryableCollection()
        {
            var collection = _context.Responses;

            // Copies nine columns. A column added to the table must be added here and in Sync to
            // round-trip.
            Expression<Func<Repository.Response, Model.Response>> expression = entity =>
                new Model.Response
                    {
                        Code                  = entity.Code,
                        CriterionId           = entity.CriterionId,
                        Description           = entity.Description,
                        ModifiedDate          = entity.ModifiedDate,
                        ModifiedBy            = entity.ModifiedBy,
                        Id                    = entity.Id,
                        RequiresElaboration   = entity.RequiresElaboration,
                        Points                = entity.Points,
                        Tuple                 = entity.Tuple
                    };

            var query = collection.Select(expression);
            return query;
        }

        public void Save(Model.Response model)
        {
            // A null model is ignored without an error.
            if(model != null)
            {
                Repository.Response entity;

                // This context exists only for the save and is disposed when the block ends, after
                // the submit.
                using(var dbContext = new SqlDataContext())
                {
                    try
                    {
                        // SingleOrDefault throws if two rows share the Id. If nothing matches, a
                        // new entity with an empty Id is used.
                        entity = dbContext.Responses.Where(e => e.Id == model.Id).SingleOrDefault() ?? new Repository.Response();
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                    entity = Sync(entity, model);

                    // A new entity still has Guid.Empty, so it is queued for insert. A loaded
                    // entity is already tracked, and its changed fields are updated on submit. A
                    // model whose non-empty Id is not in the table also gets a new entity, which
                    // is inserted.
                    if(entity.Id == Guid.Empty) dbContext.Responses.InsertOnSubmit(entity);

                    try
                    {
                        dbContext.SubmitChanges();
                        // Runs only after a successful submit, so the caller's model ends up with
                        // the id of the row that was written.
                        model.Id = entity.Id;
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
        }

        public void Delete(Model.Response Response)
        {
            throw new NotImplementedException();
        }

        public Model.Response[] GetAll()
        {
            var query = GetIQueryableCollection().ToArray();
            return query;
        }

        public Model.Response GetById(Guid id)
        {
            var entity = GetIQueryableCollection().Where(x => x.Id == id).FirstOrDefault();
            return entity;
        }

        public Model.Response GetByKey(string key)
        {
            var entity = GetIQueryableCollection().Where(x => x.Code == key).FirstOrDefault();
            return entity;
        }

        public SqlDataContext GetDataContext()
        {
            return _context;
        }

        private static Repository.Response Sync(Repository.Response entity, Model.Response model)
        {
            entity.Code = model.Code;
            entity.CriterionId = model.CriterionId;
            entity.Description = model.Description;
            entity.ModifiedBy = model.ModifiedBy;
            // The modification time comes from the local clock at save time, and
            // model.ModifiedDate is not used.
            entity.ModifiedDate = DateTime.Now;
            entity.Points = model.Points;
            entity.RequiresElaboration = model.RequiresElaboration;
            entity.Tuple = model.Tuple;
            return entity;
        }
    }
}
