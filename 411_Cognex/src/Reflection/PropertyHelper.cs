/*
 * Resolves a lambda such as x => x.Name to the PropertyInfo it reads. It strips one Convert node
 * and throws ArgumentException for any body that is not a member access to a property.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;


namespace Cognex.Reflection
{
    using System.Linq.Expressions;
    using System.Reflection;


    public static class PropertyHelper
    {
        public static PropertyInfo GetPropertyInfo<TSource, TType>(Expression<Func<TSource, TType>> propertyLambda)
        {
            if (propertyLambda == null)
            {
                throw new ArgumentNullException("propertyLambda");
            }

            Expression body = propertyLambda.Body;

            // Handle uboxing conversion operations
            if (body.NodeType == ExpressionType.Convert)
            {
                // For a value-type property read through Func<T, object>, the compiler wraps the
                // access in Convert; for example, x => x.Count becomes Convert(x.Count), and this
                // unwraps it.
                body = ((UnaryExpression)body).Operand;
            }

            // A method call, constant or any other non-member body fails this cast and gets the
            // method message.
            var pe = body as MemberExpression;
            if (pe == null)
            {
                throw new ArgumentException(
                    string.Format("Expression '{0}' refers to a method, not a property.", propertyLambda));
            }

            // Field access is also a MemberExpression, so this second check is needed. Only the
            // outermost member counts, so x => x.A.B gives B's property.
            var property = pe.Member as PropertyInfo;

            if (property == null)
            {
                throw new ArgumentException(
                    string.Format("Expression '{0}' refers to a field, not a property.", propertyLambda));
            }

            return property;
        }
    }
}
