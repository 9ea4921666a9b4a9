using System;
using Tarantino.Core.Commons.Model;

namespace Survey.Core.Domain.Model
{
	/// <summary>
	/// Shared Code and audit fields; unlike other domain types here, not virtual.
	/// </summary>
	public class BaseClass : PersistentObject
	{
		public string Code { get; set; }
		public DateTime ModifiedDate { get; set; }
		public string ModifiedBy { get; set; }
	}
	
	/// <summary>
	/// Represents a sibling branch of evaluation that relates directly 
	/// to a specific criterion/instrument
	/// </summary>
	public class EvaluationCriterionBranch : BaseClass
	{
	}
}	
