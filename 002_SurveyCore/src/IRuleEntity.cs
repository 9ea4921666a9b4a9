/*
 * Contract for entities that report their broken business rules and run validation.
 */
using System.Collections.Generic;

namespace Survey.Core {
	public interface IRuleEntity {
		List<RuleViolation> GetRuleViolations();
		void OnValidate();
	}
}
