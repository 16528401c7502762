using System;
using System.Linq.Expressions;

namespace Cognex.Reflection
{
    /// <summary>
    /// Joins property expressions: m =&gt; m.Range joined with r =&gt; r.Value gives m =&gt; m.Range.Value.
    /// </summary>
    public static class ExpressionExtensions
    {
        public static Expression<Func<TSource, TResult>> To<TSource, TMiddle, TResult>(
            this Expression<Func<TSource, TMiddle>> first, Expression<Func<TMiddle, TResult>> second)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }
            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            // The second lambda's parameter is replaced by the first lambda's body.
            Expression body = new ParameterReplacer(second.Parameters[0], first.Body).Visit(second.Body);
            return Expression.Lambda<Func<TSource, TResult>>(body, first.Parameters);
        }

        private sealed class ParameterReplacer : ExpressionVisitor
        {
            private readonly ParameterExpression mParameter;
            private readonly Expression mReplacement;

            public ParameterReplacer(ParameterExpression parameter, Expression replacement)
            {
                mParameter = parameter;
                mReplacement = replacement;
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                return node == mParameter ? mReplacement : base.VisitParameter(node);
            }
        }
    }
}
