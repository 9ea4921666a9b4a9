/*
 * Persisted jurisdiction record identified by a guid and a code, with the time and user of its
 * last change.
 */
namespace Survey.Core.Domain.Model
{
    using System;
    using Tarantino.Core.Commons.Model;

    public class Jurisdiction : PersistentObject
    {
        #region Properties

        public virtual Guid Id { get; set; }
        public virtual string Code { get; set; }
        public virtual DateTime ModifiedDate { get; set; }
        public virtual string ModifiedBy { get; set; }
        #endregion

    }
}
