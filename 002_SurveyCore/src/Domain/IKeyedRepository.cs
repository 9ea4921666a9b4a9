/*
 * Extends the repository of persistent objects with lookup by a string key.
 */
using Tarantino.Core.Commons.Model;

namespace Survey.Core.Domain
{
    public interface IKeyedRepository<T> : IRepository<T>
        where T : PersistentObject
    {
        T GetByKey(string key);
    }
}
