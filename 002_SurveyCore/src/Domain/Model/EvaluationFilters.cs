/*
 * Extension methods that narrow an Evaluation query by its Id or by its EvaluationTypeId. They can
 * be chained before the query runs.
 */
using System;
using System.Linq;

namespace Survey.Core.Domain.Model
{
	public static class EvaluationFilters
	{
		public static IQueryable<Evaluation> WithId(this IQueryable<Evaluation> query, Guid id)
		{
			return query.Where(result => result.Id == id);
		}

		public static IQueryable<Evaluation> WithEvaluationType(this IQueryable<Evaluation> query, Guid id)
		{
			return query.Where(result => result.EvaluationTypeId == id);
		}
	}
}
