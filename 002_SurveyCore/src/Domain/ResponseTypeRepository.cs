/*
 * Reads ResponseTypes rows from a LINQ to SQL data context and projects them into domain
 * ResponseType objects. GetIQueryableCollection returns a deferred query, and GetAll, GetById and
 * GetByKey either run it to an array or filter it.
 */
using System;
using System.Linq;
using Tarantino.Core;
using Survey.Core.Domain.Model;
using Survey.Core.Repository;


namespace Survey.Core.Domain
{
    public class ResponseTypeRepository : IResponseTypeRepository
    {
        /// <summary>
        /// A new context is created by default; the second constructor swaps in one shared with the
        /// caller.
        /// </summary>
        private SqlDataContext _context = new SqlDataContext();

        public ResponseTypeRepository()
        {
        }

        public ResponseTypeRepository(SqlDataContext context)
        {
            this._context = context;
        }

        public IQueryable<Survey.Core.Domain.Model.ResponseType> GetIQueryableCollection()
        {
            // The projection copies Code, Description, Id and the modification fields, and it runs
            // only when the query is enumerated.
            return from entity in _context.ResponseTypes
                        select new Survey.Core.Domain.Model.ResponseType() {
                            Code = entity.Code, 
                            Description = entity.Description, 
                            ModifiedDate = entity.ModifiedDate, 
                            ModifiedBy = entity.ModifiedBy,
                            Id = entity.Id,
                        };
        }


        public void Save(Survey.Core.Domain.Model.ResponseType ResponseType)
        {
            throw new NotImplementedException();
        }

        public void Delete(Survey.Core.Domain.Model.ResponseType ResponseType)
        {
            throw new NotImplementedException();
        }

        public Survey.Core.Domain.Model.ResponseType[] GetAll()
        {
            var ResponseTypes = GetIQueryableCollection().ToArray();
            return ResponseTypes;
        }

        public Survey.Core.Domain.Model.ResponseType GetById(Guid id)
        {
            // Returns null when no row has this Id.
            return GetIQueryableCollection().Where(x => x.Id == id).FirstOrDefault();
        }

        public Survey.Core.Domain.Model.ResponseType GetByKey(string key)
        {
            // The key is compared with Code; the first match or null is returned.
            return GetIQueryableCollection().Where(x => x.Code == key).FirstOrDefault();
        }
    }
}
