using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Cognex.Designer.VisionPro.Internal.Helpers
{
    public static class PropertyChangedEventArgsExtensions
    {
        /// <summary>
        /// Checks if the property name equals to the changed event args property name.
        /// </summary>
        /// <param name="changedEventArgs">The changed event arguments.</param>
        /// <param name="exp">The exp.</param>
        /// <returns>
        ///   <c>true</c> if [is same property name] [the specified changed event arguments]; otherwise, <c>false</c>.
        /// </returns>
        public static bool PropertyNameEquals(this PropertyChangedEventArgs changedEventArgs,
            Expression<Func<object>> exp)
        {
            // A Func<object> lambda over a value-type property is wrapped in a Convert node, so
            // the member is unwrapped from it. Other expression shapes throw.
            var body = exp.Body as MemberExpression ?? ((UnaryExpression)exp.Body).Operand as MemberExpression;
            // A null PropertyName is compared as empty, so it never matches. Only names are
            // compared, not declaring types.
            return object.Equals(body.Member.Name, changedEventArgs.PropertyName ?? string.Empty);
        }
    }
}
