/*
 * Declares storage operations for Response entities, plus access to a LINQ queryable and the
 * underlying SqlDataContext.
 */
namespace Survey.Core.Domain
{
    using System;
    using System.Linq;
    using Survey.Core.Domain.Model;
    using Survey.Core.Repository;

    public interface IResponseRepository : IKeyedRepository<Response>
    {
        #region Persistence Methods
        void Save(Response entity);
        void Delete(Response entity);
        Response[] GetAll();
        Response GetById(Guid id);

        IQueryable<Response> GetIQueryableCollection();

        /// <summary>
        /// Hands callers the SqlDataContext itself rather than a query or entity.
        /// </summary>
        SqlDataContext GetDataContext();
        #endregion
    }
}
