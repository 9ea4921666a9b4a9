using System;
using System.Linq;

namespace Survey.Core.Domain.Model
{
    /// <summary>
    /// Extension methods for accessing and filtering a ResponseType object.
    /// </summary>
    public static class ResponseTypeFilters
    {
        /// <summary>
        /// Extension method to filter for a ResponseType ID.
        /// </summary>
        /// <param name="query">ResponseType query</param>
        /// <param name="id">ResponseType ID</param>
        public static IQueryable<ResponseType> WithId(this IQueryable<ResponseType> query, Guid id)
        {
            // This only composes the filter. Nothing runs until the query is enumerated, and no
            // match gives an empty sequence, not null.
            return query.Where(result => result.Id == id);
        }
    }
}
