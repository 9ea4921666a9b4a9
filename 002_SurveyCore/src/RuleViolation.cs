/*
 * An immutable record of one broken rule: the property, its offending value and the message, all
 * set once through the constructor.
 */
namespace Survey.Core {
	public class RuleViolation {
		#region accessors
		public string PropertyName { get; private set; }
		public object PropertyValue { get; private set; }
		public string ErrorMessage { get; private set; }
		#endregion

		#region ctor
		public RuleViolation(string propertyName, object propertyValue, string errorMessage) {
			PropertyName = propertyName;
			PropertyValue = propertyValue;
			ErrorMessage = errorMessage;
		}
		#endregion
	}
}
