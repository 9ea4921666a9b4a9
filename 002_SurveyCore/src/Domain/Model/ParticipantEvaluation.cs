using System;
using Tarantino.Core.Commons.Model;

namespace Survey.Core.Domain.Model
{
	/// <summary>
	/// Represents a participant's evaluation(s) given by an evaluator
	/// </summary>
	public class ParticipantEvaluation : PersistentObject
	{
		/// <summary>
		/// Evaluation object back reference
		/// </summary>
		public virtual Evaluation Evaluation { get; set; }

		/// <summary>
		/// Client Id whom is being evaluated
		/// </summary>
		public virtual Guid ParticipantId { get; set; }

		/// <summary>
		/// Evaluator Id
		/// </summary>
		public virtual Guid EvaluatorId { get; set; }

		/// <summary>
		/// Client full name in the format: Last, First
		/// </summary>
		public virtual string ParticipantName { get; set; }

		/// <summary>
		/// Reporting to person's full name
		/// </summary>
		public virtual string SupervisorName { get; set; }

		/// <summary>
		/// Like every member here, virtual so a generated subclass can override it.
		/// </summary>
		public virtual string ProviderId { get; set; }

		public virtual bool IsSample { get; set; }

		/// <summary>
		/// Non-nullable; an unset date reads as DateTime.MinValue rather than null.
		/// </summary>
		public virtual DateTime CaseOpeningDate { get; set; }

		/// <summary>
		/// CaseId and ClientId read 0 when unset, unlike the Guid ids above.
		/// </summary>
		public virtual int CaseId { get; set; }

		public virtual int ClientId { get; set; }

		public virtual DateTime ReviewPeriodEnd { get; set; }

		public virtual DateTime ReviewPeriodStart { get; set; }

		public virtual DateTime ModifiedDate { get; set; }

		public virtual string ModifiedBy { get; set; }

		/// <summary>
		/// A reference, so it may be null.
		/// </summary>
		public virtual Jurisdiction Jurisdiction { get; set; }
	}
}
