/*
 * Three-state answer type whose Yes, No and Unknown items each carry a nullable bool, with factory
 * methods that map a bool or a null back to the matching shared instance.
 */
namespace Survey.Core.Domain.Model.Enumerations
{
    public class YesNo : OrderedEnumeration
    {
        bool? _booleanValue;

        #region Enumerated Types

        /// <summary>
        /// Stored values run Unknown 0, Yes 1, No 2, while display order lists Yes first (0), No
        /// second (1) and Unknown last (2).
        /// </summary>
        public static readonly YesNo Unknown = new YesNo(0, "Unknown", 2, null);
        public static readonly YesNo Yes = new YesNo(1, "Yes", 0, true);
        public static readonly YesNo No = new YesNo(2, "No", 1, false);

        #endregion

        #region Properties

        /// <summary>
        /// Unknown holds null, so only Yes reports true here.
        /// </summary>
        public bool IsTrue
        {
            get { return BooleanValue == true; }
        }

        public bool? BooleanValue
        {
            get { return _booleanValue; }
            private set { _booleanValue = value; }
        }
        #endregion

        public YesNo() : base() { }

        public YesNo(int value, string displayName, int displayOrder, bool? booleanValue) : base(value, displayName, displayOrder)
        {
            BooleanValue = booleanValue;
        }

        /// <summary>
        /// Null maps to Unknown; any other value is handed to the bool overload.
        /// </summary>
        public static YesNo FromValue(bool? value)
        {
            if (value == null)
                return YesNo.Unknown;
            return FromValue(value.Value);
        }

        public static YesNo FromValue(bool value)
        {
            if (value == true)
                return YesNo.Yes;
            return YesNo.No;
        }
    }
}
