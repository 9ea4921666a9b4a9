/*
 * Holds one response to a criterion within a participant evaluation. Nullable decimal, text,
 * integer and boolean slots can each carry the answer value, alongside points and an explanation.
 */
using System;
using Tarantino.Core.Commons.Model;

namespace Survey.Core.Domain.Model
{
    public class ParticipantResponse : PersistentObject
    {
        public virtual Guid ParticipantEvaluationId { get; set; }
        public virtual Guid CriterionId { get; set; }
        public virtual string CriterionCode { get; set; }
        public virtual Guid ResponseId { get; set; }
        public virtual int Points { get; set; }
        public virtual Guid ResponseTypeId { get; set; }
        public virtual string Explanation { get; set; }
        public virtual decimal? DecimalResponse { get; set; }
        public virtual string TextualResponse { get; set; }
        public virtual int? IntegerResponse { get; set; }
        public virtual bool? BooleanResponse { get; set; }
        public virtual DateTime ModifiedDate { get; set; }
        public virtual string ModifiedBy { get; set; }

        /// <summary>
        /// Object references that sit alongside the CriterionId and ResponseId values above.
        /// </summary>
        public virtual Criterion Criterion { get; set; }
        public virtual Response Response { get; set; }

    }
}
