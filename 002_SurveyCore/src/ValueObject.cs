/*
 * Gives subclasses value-based equality by reflecting over all public and non-public instance
 * fields of the runtime type and of each base type up to object. Equals(object) casts to T and
 * hands off to Equals(T), which compares fields one by one and treats DateTime values as equal
 * when they fall on the same day. GetHashCode mixes the same fields and truncates dates to the day
 * as well. The == and != operators route through Equals and handle nulls.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Survey.Core
{
    public abstract class ValueObject<T> : IEquatable<T> where T : class
    {
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            // If obj is not a T the cast gives null, and Equals(T) then returns false.
            var attr = obj as T;

            return Equals(attr);
        }

        public override int GetHashCode()
        {
            IEnumerable<FieldInfo> fields = GetFields();

            // Example: two fields hashing to 3 and 5 give (17*59+3)*59+5 = 59359, and null fields
            // leave the running value unchanged.
            int hashCode = 17;

            foreach (var field in fields)
            {
                var value = field.GetValue(this);
                // Dates hash by their day only, as Equals compares them.
                if (value is DateTime) value = ((DateTime) value).Date;
                if (value != null)
                    hashCode = hashCode * 59 + value.GetHashCode();
            }
            return hashCode;
        }

        public virtual bool Equals(T other)
        {
            if (other == null) return false;

            IEnumerable<FieldInfo> fields = GetFields();
            foreach (FieldInfo field in fields)
            {
                // Fields are taken from this object's type and its base types and read from other,
                // so other must have the same fields.
                object value1 = field.GetValue(other);
                object value2 = field.GetValue(this);

                if (value1 == null)
                {
                    if (value2 != null)
                        return false;
                }
                else
                {
                    // A DateTime? field holding a value is boxed as a plain DateTime, so the casts
                    // below also work for nullable fields.
                    if(typeof (DateTime).IsAssignableFrom(field.FieldType) || typeof (DateTime?).IsAssignableFrom(field.FieldType))
                    {
                        if (value2 == null)
                            return false;

                        // Long date strings drop the time of day, so 9:00 and 17:00 on one date
                        // compare equal.
                        var date1 = ((DateTime) value1).ToLongDateString();
                        var date2 = ((DateTime) value2).ToLongDateString();

                        if(!date1.Equals(date2))
                        {
                            return false;
                        }

                        continue;
                    }
                    
                    
                    // Uses the field value's own Equals, so nested value objects compare by their
                    // own fields.
                    if (!(value1.Equals(value2)))
                        return false;
                }
            }

            return true;
        }

        private IEnumerable<FieldInfo> GetFields()
        {
            Type t = GetType();

            List<FieldInfo> fields = new List<FieldInfo>();

            // Private fields of base types are not returned by the derived type's GetFields, so
            // each level of the hierarchy is read in turn.
            while (t != typeof(Object))
            {
                fields.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
                t = t.BaseType;
            }

            return fields;
        }


        public static bool operator ==(ValueObject<T> x, ValueObject<T> y)
        {
            // Two nulls are equal, and a null left side never equals a non-null right side.
            if (Object.ReferenceEquals(x, null))
                return Object.ReferenceEquals(y, null);

            // Since y is typed as ValueObject<T> and not as T, this call resolves to
            // Equals(object), which casts y back to T.
            return x.Equals(y);
        }

        public static bool operator !=(ValueObject<T> x, ValueObject<T> y)
        {
            return !(x == y);
        }
    }
}
