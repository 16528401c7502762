using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Cognex.Common
{
    /// <summary>
    /// Routes the change of a chosen property of any number of sources to a handler of each source.
    /// </summary>
    public class MultiTargetPropertyChangedRouter
    {
        /// <summary>
        /// Calls <paramref name="handler"/> with <paramref name="source"/> whenever the source raises
        /// a change of the property <paramref name="property"/> names (or of all its properties).
        /// </summary>
        public void Register<TSource, TProperty>(TSource source, Expression<Func<TSource, TProperty>> property, Action<TSource> handler)
            where TSource : INotifyPropertyChanged
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            if (handler == null)
            {
                throw new ArgumentNullException(nameof(handler));
            }
            var member = property?.Body as MemberExpression ?? throw new ArgumentException("Expected a property access.", nameof(property));
            string name = member.Member.Name;
            source.PropertyChanged += (sender, e) =>
            {
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name)
                {
                    handler(source);
                }
            };
        }
    }
}
