/*
 * Generic persistence contract for PersistentObject subclasses keyed by Guid: fetch one or all,
 * save, delete.
 */
namespace Survey.Core.Domain
{
    using System;
    using Tarantino.Core.Commons.Model;

    public interface IRepository<T> where T : PersistentObject
    {
        T GetById(Guid id);

        void Save(T entity);

        T[] GetAll();

        void Delete(T entity);        
    }
}
