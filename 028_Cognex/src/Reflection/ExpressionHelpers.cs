/*
 * Reads property metadata and display text from lambda expression trees. GetPropertyInfo accepts
 * only one property read directly on the lambda parameter. GetPropertyChain walks nested accesses
 * such as x => x.A.B back to the parameter and returns every property, root first.
 * PrettyPrintExpression shortens an expression's ToString text. The nested Exceptions class builds
 * the ArgumentException messages the chain walk throws.
 */
namespace Cognex.Reflection
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Reflection;

    public static class ExpressionHelpers
    {
        public static PropertyInfo GetPropertyInfo<TSource, TType>(Expression<Func<TSource, TType>> propertyLambda)
        {
            if (propertyLambda == null)
            {
                throw new ArgumentNullException("propertyLambda");
            }

            Expression expression = propertyLambda.Body;
            // The body must be a member access, so a method call such as x => x.GetName() is
            // rejected here.
            var memberExpression = expression as MemberExpression;
            if (memberExpression == null)
            {
                throw new ArgumentException(
                    string.Format("Expression '{0}' refers to a method, not a property.", propertyLambda.ToString()));
            }

            // Only direct reads are allowed. x => x.Name passes, but x => x.Address.City fails,
            // because City hangs off another member rather than off the parameter.
            if (memberExpression.Expression.NodeType != ExpressionType.Parameter)
            {
                throw new ArgumentException(
                    string.Format("Expression '{0}' must refer to the parameter passed in", memberExpression.Expression));
            }

            // A field access is also a MemberExpression, but its Member is a FieldInfo, so this
            // cast yields null.
            var propertyInfo = memberExpression.Member as PropertyInfo;
            if (propertyInfo == null)
            {
                throw new ArgumentException(
                    string.Format("Expression '{0}' refers to a field, not a property.", propertyLambda.ToString()));
            }

            return propertyInfo;
        }

        public static PropertyInfo[] GetPropertyChain<TSource, TType>(Expression<Func<TSource, TType>> propertyLambdaChain)
        {
            if (propertyLambdaChain == null)
            {
                throw new ArgumentNullException("propertyLambdaChain");
            }

            Expression curExpression = propertyLambdaChain.Body;
            var infoChain = new List<PropertyInfo>();

            // The walk goes from the outermost access inward. For x => x.Address.City it collects
            // City, then Address, and stops at x. A Convert node, such as the boxing in a lambda
            // typed to return object, is not a MemberExpression and is rejected.
            while (!(curExpression is ParameterExpression))
            {
                var curMemberExpression = curExpression as MemberExpression;
                if (curMemberExpression == null)
                {
                    throw Exceptions.NotPropertyAccessExpression(curExpression);
                }

                var pInfo = curMemberExpression.Member as PropertyInfo;
                if (pInfo == null)
                {
                    throw Exceptions.IsAFieldReference(curExpression);
                }

                infoChain.Add(pInfo);
                curExpression = curMemberExpression.Expression;
            }

            // For the example above, the reversed result is [Address, City].
            infoChain.Reverse(); // Because we expose this information in Most Derived -> Least Derived
            return infoChain.ToArray();
        }

        public static string PrettyPrintExpression(Expression expression)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            string result = expression.ToString();
            // The text of a parameterless lambda starts with "() => ", which is exactly the 6
            // characters removed here.
            if (result.StartsWith("() => "))
            {
                result = result.Substring(6);
            }

            // Only one outer pair of parentheses is removed, so "(x > 3)" becomes "x > 3".
            if (result.StartsWith("(") && result.EndsWith(")"))
            {
                result = result.Substring(1, result.Length - 2);
            }

            if (result.StartsWith("Not("))
            {
                // Substring(3) keeps the opening parenthesis, so "Not(flag)" becomes "!(flag)".
                result = "!" + result.Substring(3);
            }

            // Captured variables print as "value(SomeType).count". Each pass removes one
            // "value(...)." prefix up to the first ")." after it. For example,
            // "value(SomeType).limit > 3" becomes "limit > 3".
            while (result.Contains("value("))
            {
                int varStart = result.IndexOf("value(", StringComparison.Ordinal);
                int varEnd = result.IndexOf(").", varStart, StringComparison.Ordinal);
                string varActual = result.Substring(varStart, varEnd - varStart + 2);
                result = result.Replace(varActual, "");
            }

            return result;
        }

        /// <summary>
        /// These build exceptions without throwing them, so the caller's "throw" keeps the throw
        /// point visible in GetPropertyChain.
        /// </summary>
        private static class Exceptions
        {
            public static System.ArgumentException IsAFieldReference(Expression expression)
            {
                return new System.ArgumentException(string.Format("Expression '{0}' has a non-property reference.", expression));
            }

            public static System.ArgumentException NotPropertyAccessExpression(Expression expression)
            {
                return new System.ArgumentException(string.Format("Expression '{0}' does not refer to property access.", expression));
            }
        }
    }
}
