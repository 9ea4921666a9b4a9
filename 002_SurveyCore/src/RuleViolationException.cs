/*
 * A serializable exception that carries the list of rule violations behind a failed validation,
 * along with its message.
 */
using System;
using System.Collections.Generic;

namespace Survey.Core {
	[Serializable]
	public class RuleViolationException : Exception {
		#region accessors
		public List<RuleViolation> RuleValidationIssues { get; private set; }
		#endregion

		#region ctor
		public RuleViolationException(string message, List<RuleViolation> rules) : base(message) {
			RuleValidationIssues = rules;
		}
		#endregion
	}
}
