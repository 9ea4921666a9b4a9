/*
 * Declares storage operations for ParticipantResponse entities: save, delete, fetch all or by
 * Guid, and a LINQ-queryable collection.
 */
namespace Survey.Core.Domain
{
    using System;
    using System.Linq;
    using Survey.Core.Domain.Model;
    

    public interface IParticipantResponseRepository : IKeyedRepository<ParticipantResponse>
    {
        #region Persistence Methods
        /// <summary>
        /// This overload takes an array, so a batch of responses can be saved in one call.
        /// </summary>
        void Save(ParticipantResponse[] entity);
        void Save(ParticipantResponse entity);
        void Delete(ParticipantResponse entity);
        ParticipantResponse[] GetAll();
        ParticipantResponse GetById(Guid id);        
        #endregion

        IQueryable<ParticipantResponse> GetIQueryableCollection();
    }
}
