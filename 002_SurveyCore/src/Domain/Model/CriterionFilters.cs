/*
 * Chainable LINQ filters that narrow a Criterion query by its own id, by its criterion type, or by
 * the evaluation it belongs to, each returning a new query.
 */
namespace Survey.Core.Domain.Model
{
    using System;
    using System.Linq;

    public static class CriterionFilters
    {
        public static IQueryable<Criterion> WithId(this IQueryable<Criterion> query, Guid id)
        {
            return query.Where(result => result.Id == id);  
        }

        public static IQueryable<Criterion> WithCriterionType(this IQueryable<Criterion> query, Guid id)
        {
            // An empty guid means "no type filter", so the query passes through unchanged.
            if (!id.Equals(Guid.Empty))
            {
                return query.Where(result => result.CriterionTypeId == id);
            }

            return query;
        }

        public static IQueryable<Criterion> WithEvaluation(this IQueryable<Criterion> query, Evaluation evaluation)
        {
            return query.Where(result => result.EvaluationGuid == evaluation.Id);
        }
    }
}
