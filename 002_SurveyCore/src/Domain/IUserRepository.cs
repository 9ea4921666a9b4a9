/*
 * Looks up User entities by user name and exposes them as a LINQ-queryable collection.
 */
namespace Survey.Core.Domain
{
    using System.Linq;
    using Survey.Core.Domain.Model;
    

    public interface IUserRepository : IKeyedRepository<User>
    {
        User GetByUserName(string username);

        IQueryable<User> GetIQueryableCollection();
    }
}
