/*
 * Maps LINQ to SQL Evaluation rows into domain Evaluation objects and writes domain objects back.
 * GetIQueryableCollection builds a deferred query that projects each row and attaches the query
 * for its criteria, taken from a CriterionRepository on the same context. GetAll, GetById and
 * GetByKey run or filter that query. Save opens its own data context, loads the matching row or
 * creates one, copies fields through Sync, inserts only when the Id is still empty, submits, then
 * hands the Id back to the model.
 */
namespace Survey.Core.Domain
{
    using System;
    using System.Linq;
    using Tarantino.Core;
    using Tarantino.Core.Commons.Abstraction;

    using System.Data.Linq;



    using Survey.Core.Domain.Model;
    using Survey.Core.Repository;

    

    public class EvaluationRepository : IEvaluationRepository
    {
        /// <summary>
        /// Each repository starts with its own new context; the second constructor replaces it with
        /// one supplied by the caller.
        /// </summary>
        private SqlDataContext _context = new SqlDataContext();

        public EvaluationRepository()
        {
        }

        public EvaluationRepository(SqlDataContext context)
        {
            this._context = context;
        }

        public IQueryable<Survey.Core.Domain.Model.Evaluation> GetIQueryableCollection()
        {
            // The criteria repository is built on this repository's context, so both queries come
            // from one context.
            ICriterionRepository criteriaRep = new CriterionRepository(this._context);

            return from entity in _context.Evaluations
                   let criteria = from x in criteriaRep.GetIQueryableCollection() 
                                  where x.EvaluationId == entity.Id 
                                  select x
                   select new   Survey.Core.Domain.Model.Evaluation
                   {
                       Code = entity.Code,
                       Description = entity.Description,
                       Id = entity.Id,
                       EvaluationTypeId = entity.EvaluationTypeId,
                       IsEditable = entity.IsEditable,
                       Criteria = new LazyList<Survey.Core.Domain.Model.Criterion>(criteria),
                       EvaluationType = new Survey.Core.Domain.Model.EvaluationType { Id = entity.EvaluationType.Id, Code = entity.EvaluationType.Code },
                       ModifiedDate = entity.ModifiedDate,
                       ModifiedBy = entity.ModifiedBy
                   };
        }


        public void Save(Survey.Core.Domain.Model.Evaluation model)
        {
            if (model != null)
            {
                using (var context = new SqlDataContext())
                {
                    // SingleOrDefault throws if more than one row has this Id; when none matches,
                    // a fresh entity is used instead.
                    var entity = context.Evaluations.Where(e => e.Id == model.Id).SingleOrDefault() ?? new Repository.Evaluation();

                    entity = Sync(entity, model);
                    // A model carrying Guid.Empty normally matches no row, gets a fresh entity and
                    // is inserted here; a found row is only updated.
                    if (entity.Id == Guid.Empty) context.Evaluations.InsertOnSubmit(entity);

                    context.SubmitChanges();
                    // After submission the model receives whatever Id the entity then holds, so
                    // callers can read it back.
                    model.Id = entity.Id;
                }
            }
        }

        public void Delete(Survey.Core.Domain.Model.Evaluation evaluation)
        {
            throw new NotImplementedException();
        }

        public Survey.Core.Domain.Model.Evaluation[] GetAll()
        {
            var evaluations = GetIQueryableCollection().ToArray();
            return evaluations;
        }

        public Survey.Core.Domain.Model.Evaluation GetById(Guid id)
        {
            // Returns null when no evaluation has this Id.
            return GetIQueryableCollection().Where(x => x.Id == id).FirstOrDefault();
        }

        public Survey.Core.Domain.Model.Evaluation GetByKey(string key)
        {
            // The key is matched against Code; returns null when nothing matches.
            return GetIQueryableCollection().Where(x => x.Code == key).FirstOrDefault();
        }



        /// <summary>
        /// Copies Code, Description, EvaluationTypeId and ModifiedBy from the model, and stamps
        /// ModifiedDate with the local time instead of the model's value.
        /// </summary>
        private static Repository.Evaluation Sync(Repository.Evaluation entity, Survey.Core.Domain.Model.Evaluation model)
        {
            entity.Code = model.Code;
            entity.Description = model.Description;
            entity.EvaluationTypeId = model.EvaluationTypeId;
            entity.ModifiedBy = model.ModifiedBy;
            entity.ModifiedDate = DateTime.Now;

            return entity;
        }
    }
}
