/*
 * Repository contract for Jurisdiction entities, with save, delete, a full list, id and key
 * lookup, and a queryable collection.
 */
using System;
using System.Linq;
using Survey.Core.Domain.Model;

namespace Survey.Core.Domain
{
    public interface IJurisdictionRepository : IKeyedRepository<Jurisdiction>
    {
        void Save(Jurisdiction entity);
        void Delete(Jurisdiction entity);
        Jurisdiction[] GetAll();
        Jurisdiction GetById(Guid id);
        IQueryable<Jurisdiction> GetIQueryableCollection();
    }
}
