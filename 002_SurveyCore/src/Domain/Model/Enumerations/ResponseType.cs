/*
 * Defines four fixed response kinds as shared static instances of an Enumeration subclass, each
 * pairing an integer value with a display name.
 */
using Tarantino.Core.Commons.Model;
using Tarantino.Core.Commons.Model.Enumerations;
using Tarantino.Core.Commons.Abstraction;
using Tarantino.Core.Commons;

namespace Survey.Core.Domain.Model.Enumerations
{
    public class ResponseType : Enumeration
    {
        public static ResponseType RadioButton = new ResponseType(1, "RadioButton");
        public static ResponseType Checkbox = new ResponseType(2, "Checkbox");
        public static ResponseType Textbox = new ResponseType(3, "Textbox");
        /// <summary>
        /// The display name contains a space, so it differs from the field name.
        /// </summary>
        public static ResponseType TextArea = new ResponseType(4, "Text Area");

        /// <summary>
        /// Builds an instance without passing a value or display name to the base.
        /// </summary>
        public ResponseType()
        {
        }

        public ResponseType(int value, string displayName)
            : base(value, displayName)
        {

        }
    }
}
