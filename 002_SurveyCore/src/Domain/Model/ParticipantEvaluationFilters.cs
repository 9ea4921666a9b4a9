/*
 * Extension method that narrows a ParticipantEvaluation query to rows with the given Id.
 */
using System;
using System.Linq;

namespace Survey.Core.Domain.Model
{
	public static class ParticipantEvaluationFilters
	{
		public static IQueryable<ParticipantEvaluation> WithId(this IQueryable<ParticipantEvaluation> query, Guid id)
		{
			return query.Where(result => result.Id == id);
		}
	}
}
