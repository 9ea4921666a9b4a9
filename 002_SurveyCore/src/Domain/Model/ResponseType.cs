using System;
using Tarantino.Core.Commons.Model;

namespace Survey.Core.Domain.Model
{
	/// <summary>
	/// Represents the response type, which are multiple-choice answers: YES, NO, NA etc.
	/// </summary>
	public class ResponseType : PersistentObject
	{
		/// <summary>
		/// The short answer value, such as YES or NO.
		/// </summary>
		public virtual string Code { get; set; }
		public virtual string Description { get; set; }
		public virtual DateTime ModifiedDate { get; set; }
		public virtual string ModifiedBy { get; set; }
	}
}
