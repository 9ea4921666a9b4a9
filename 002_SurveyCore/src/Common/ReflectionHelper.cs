using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Survey.Core.Common
{
    /// <summary>
    ///     Extension Class for Reflection mechanisms.
    /// </summary>
    public static class ReflectionHelper
    {
        /// <summary>
        ///     Finds a Model Method By Name.
        /// </summary>
        /// <param name="getMethods">Method Info</param>
        /// <param name="nameToSearch">The Name To Search.</param>
        public static MethodInfo FindModelMethodByName(MethodInfo[] getMethods, string nameToSearch)
        {
            // For "Name", either "GetName" or "Name" matches, case-sensitively.
            string getName = "Get" + nameToSearch;
            // The first match in array order wins. Returns null if neither name exists.
            return Array.Find(getMethods, m => String.Compare(m.Name, getName, StringComparison.Ordinal) == 0 || String.Compare(m.Name, nameToSearch, StringComparison.Ordinal) == 0);
        }

        /// <summary>
        ///     Finds a Model Property By Name.
        /// </summary>
        /// <param name="modelProperties">Model Properties.</param>
        /// <param name="nameToSearch">The Name To Search.</param>
        public static PropertyInfo FindModelPropertyByName(PropertyInfo[] modelProperties, string nameToSearch)
        {
            return Array.Find(modelProperties, prop => String.Compare(prop.Name, nameToSearch, StringComparison.Ordinal) == 0);
        }

        /// <summary>
        ///     Finds the property using a lambda expression.
        /// </summary>
        /// <param name="lambdaExpression">The lambda expression.</param>
        public static PropertyInfo FindProperty(LambdaExpression lambdaExpression)
        {
            // Steps from the lambda to its body and unwraps Convert nodes, such as the boxing in x
            // => (object)x.Points.
            Expression expression = lambdaExpression;
            var done = false;

            while (!done)
            {
                switch (expression.NodeType)
                {
                    case ExpressionType.Convert:
                        expression = ((UnaryExpression) expression).Operand;
                        break;
                    case ExpressionType.Lambda:
                        expression = lambdaExpression.Body;
                        break;
                    case ExpressionType.MemberAccess:
                        var memberExpression = (MemberExpression) expression;
                        // A field access gives null here, not a FieldInfo.
                        var property = memberExpression.Member as PropertyInfo;
                        return property;
                    default:
                        // Any other node, such as a method call, ends the walk with null.
                        done = true;
                        break;
                }
            }
            return null;
        }
    }
}

namespace Survey.Core.Common.ReflectionExtensions
{
    /// <summary>
    ///     Extension class for accessing reflection Property and Method Info.
    /// </summary>
    public static class ReflectionHelper
    {
        /// <summary>
        ///     Gets public no-argument MethodInfo.
        /// </summary>
        /// <param name="type">Type</param>
        public static MethodInfo[] GetPublicNoArgMethods(this Type type)
        {
            // This also returns inherited ToString and GetHashCode, getters like get_Points, and
            // void methods, whose ReturnType is typeof(void).
            return type.GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .Where(m => m.ReturnType != null && (m.GetParameters().Length == 0 && m.MemberType == MemberTypes.Method))
                .ToArray();
        }

        /// <summary>
        ///     Gets public "get" PropertyInfo.
        /// </summary>
        /// <param name="type">Type</param>
        public static PropertyInfo[] GetPublicGetProperties(this Type type)
        {
            // CanRead counts any getter, so a property with a public setter and a private getter
            // is still included.
            return type
                .FindMembers(MemberTypes.Property, BindingFlags.Public | BindingFlags.Instance,
                    (m, f) => ((PropertyInfo) m).CanRead, null)
                .Cast<PropertyInfo>()
                .ToArray();
        }
    }
}
