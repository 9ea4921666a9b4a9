namespace Survey.Core.Domain
{
    using Survey.Core.Domain.Model;

    /// <summary>
    /// Represents a repository used to interact
    /// with UserGroup instances in the database.
    /// </summary>
    public interface IUserGroupRepository : IKeyedRepository<UserGroup>
    {
        /// <summary>
        /// Returns the default group with no key lookup.
        /// </summary>
        UserGroup GetDefaultUserGroup();
    }
}
