/*
 * Extends the library Enumeration with a sort position kept apart from the value, so items can be
 * listed in an order other than their numeric values.
 */
namespace Survey.Core.Domain.Model.Enumerations
{
    using Tarantino.Core.Commons.Model.Enumerations;

    
    public class OrderedEnumeration : Enumeration
    {
        int _displayOrder;

        #region Properties

        public int DisplayOrder
        {
            get { return _displayOrder; }
            private set { _displayOrder = value; }
        }

        #endregion

        public OrderedEnumeration(int value, string displayName, int displayOrder) : base(value, displayName)
        {
            DisplayOrder = displayOrder;
        }

        /// <summary>
        /// Without an explicit order the value doubles as the display order, e.g. value 3 sorts at
        /// position 3.
        /// </summary>
        public OrderedEnumeration(int value, string displayName) : this(value, displayName, value)
        {

        }

        public OrderedEnumeration() { }
    }
}
