/*
 * Runs a lambda against one object and returns its value as an object.
 */
using System;
using System.Linq.Expressions;

namespace Survey.Core.Common
{
    public static class ExpressionHelper
    {
        /// <summary>
        /// A null target returns null at once. Otherwise the lambda is compiled again on every
        /// call. Any exception it throws also yields null, so a null result cannot tell a failure
        /// from a real null.
        /// </summary>
        public static object Evaluate(LambdaExpression expression, object target)
        {

            if (target == null)
                return null;

            var compiledExpression = expression.Compile();
            object result = null;
            try
            {
                result = compiledExpression.DynamicInvoke(target);
            }
            catch (Exception)
            {
            }
            return result;
        }
    }
}
