/*
 * Chainable LINQ filters for CriterionType queries, by exact id or by category, which is matched
 * against EvaluationTypeId; an empty guid is filtered on, not skipped.
 */
namespace Survey.Core.Domain.Model
{
    using System;
    using System.Linq;

    public static class CriterionTypeFilters
    {
        public static IQueryable<CriterionType> WithId(this IQueryable<CriterionType> query, Guid id)
        {
            return query.Where(result => result.Id == id);
        }

        public static IQueryable<CriterionType> WithCategory(this IQueryable<CriterionType> query, Guid id)
        {
            return query.Where(result => result.EvaluationTypeId == id);
        }
    }
}
