namespace Survey.Core.Domain
{
    using System;
    using System.Linq;
    using Survey.Core.Domain.Model;

    /// <summary>
    /// Represents a repository used to interact
    /// with ResponseType instances in the database.
    /// </summary>
    public interface IResponseTypeRepository : IKeyedRepository<ResponseType>
    {
        #region Persistence Methods
        void Save(ResponseType entity);
        void Delete(ResponseType entity);
        ResponseType[] GetAll();
        ResponseType GetById(Guid id);
        /// <summary>
        /// The query runs only when enumerated, so callers can add filters before any data is read.
        /// </summary>
        IQueryable<ResponseType> GetIQueryableCollection();
        #endregion
    }
}
