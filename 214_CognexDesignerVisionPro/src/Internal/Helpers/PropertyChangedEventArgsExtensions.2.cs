using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Cognex.Designer.VisionPro.Internal.Helpers
{
    /// <summary>
    ///     Extension object for the EventArgs.
    /// </summary>
    public static  class PropertyChangedEventArgsExtensions
    {
        /// <summary>
        /// Determines whether the property name of the <see cref="PropertyChangedEventArgs" /> is equal to the property of the expression.
        /// </summary>
        public static bool PropertyNameEquals(this PropertyChangedEventArgs changedEventArgs, Expression<Func<object>> exp)
        {
            // A property of value type is wrapped in a Convert node when boxed to object, so its
            // member is read from the unary operand.
            var memberExpression = exp.Body as MemberExpression ??
                                       ((UnaryExpression) exp.Body).Operand as MemberExpression;
            // A null property name is compared as empty and never matches a member name.
            return Equals(memberExpression.Member.Name, changedEventArgs.PropertyName ?? string.Empty);
        }
    }
}
