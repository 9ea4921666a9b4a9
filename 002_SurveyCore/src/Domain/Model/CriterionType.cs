/*
 * A persistent criterion category that holds a code, a description, the id of an evaluation type,
 * and who last modified it and when.
 */
using System;
using Tarantino.Core.Commons.Model;

namespace Survey.Core.Domain.Model
{
    public class CriterionType : PersistentObject
    {
        public virtual string Code { get; set; }
        public virtual string Description { get; set; }
        public virtual Guid EvaluationTypeId { get; set; }
        public virtual DateTime ModifiedDate { get; set; }
        public virtual string ModifiedBy { get; set; }
    }
}
