/*
 * Persistent model that holds an evaluation type's code, bias and correlation, plus who last
 * modified it and when. Each property reads and writes its own backing field.
 */
using System;
using Tarantino.Core.Commons.Model;

namespace Survey.Core.Domain.Model
{
    public class EvaluationType : PersistentObject
    {
        string  _code;
        decimal _correlation;
        decimal _bias;
        DateTime _modifiedDate;
        string _modifiedBy;

        public virtual string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public virtual decimal Bias
        {
            get { return _bias; }
            set { _bias = value; }
        }

        public virtual decimal Correlation
        {
            get { return _correlation; }
            set { _correlation = value; }
        }

        /// <summary>
        /// DateTime is a value type, so an instance whose date was never set reports
        /// DateTime.MinValue.
        /// </summary>
        public virtual DateTime ModifiedDate
        {
            get
            {
                return _modifiedDate;
            }
            set
            {
                _modifiedDate = value;
            }
        }

        public virtual string ModifiedBy
        {
            get
            {
                return _modifiedBy;
            }
            set
            {
                _modifiedBy = value;
            }
        }
    }
}
