/*
 * Reflection helpers that test for or fetch a custom attribute of a given type on a member or a
 * type. The ICustomAttributeProvider overloads read attributes through reflection. The Type
 * overloads go through TypeDescriptor instead, which also sees attributes that were added to a
 * type at run time.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Linq.Expressions;

namespace Survey.Core.Common
{
    public static class AttributeExtensions
    {
        /// <summary>
        /// Because inherit is passed as false, only attributes declared on the member itself count,
        /// not those on base members.
        /// </summary>
        public static bool HasCustomAttribute<T>(this ICustomAttributeProvider member)
            where T : Attribute
        {
            return member.GetCustomAttributes(typeof(T), false).Length == 1;
        }

        /// <summary>
        /// Returns the first matching attribute declared on the member itself, or null when there
        /// is none.
        /// </summary>
        public static T GetCustomAttribute<T>(this ICustomAttributeProvider member)
            where T : Attribute
        {
            return member.GetCustomAttributes(
                    typeof(T),
                    false
                ).Cast<T>().FirstOrDefault();
        }

        /// <summary>
        /// Works the same way, except that inherit lets attributes on base members be found too.
        /// </summary>
        public static T GetCustomAttribute<T>(this ICustomAttributeProvider member, bool inherit)
            where T : Attribute
        {
            return member.GetCustomAttributes(
                    typeof(T),
                    inherit
                ).Cast<T>().FirstOrDefault();
        }

        public static bool HasCustomAttribute<T>(this Type type)
        {
            return HasCustomAttribute(type, typeof (T));
        }

        public static bool HasCustomAttribute(this Type type, Type attributeType)
        {
            var result = TypeDescriptor.GetAttributes(type)[attributeType] != null;
            return result;
        }
    }
}
