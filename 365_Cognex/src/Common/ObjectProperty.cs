/*
 * Builds a reusable getter and setter pair for a property from a lambda such as x => x.Name. Both
 * are compiled once, so later reads and writes through the indexer avoid reflection.
 */
using System;
using System.Linq.Expressions;

namespace Cognex.Common
{
    public static class ObjectProperty
    {
        public static ObjectProperty<TObject, TProperty> Create<TObject, TProperty>(Expression<Func<TObject, TProperty>> property)
        {
            Func<TObject, TProperty> getter = property.Compile();
            // The body must be a plain member access; anything else leaves this null, and the next
            // line throws NullReferenceException.
            MemberExpression memberExpression = property.Body as MemberExpression;
            String name = memberExpression.Member.Name;

            ParameterExpression objectParameter = Expression.Parameter(typeof(TObject));
            ParameterExpression valueParameter = Expression.Parameter(typeof(TProperty));
            // Only the name is kept. The setter looks up a property of that name on TObject and
            // throws ArgumentException if the member is a field or has no setter.
            MemberExpression objectProperty = Expression.Property(objectParameter, name);
            BinaryExpression assignExpression = Expression.Assign(objectProperty, valueParameter);
            Action<TObject, TProperty> setter = Expression.Lambda<Action<TObject, TProperty>>(assignExpression, new[] { objectParameter, valueParameter }).Compile();

            return new ObjectProperty<TObject, TProperty>(getter, setter);
        }
    }


    public sealed class ObjectProperty<TObject, TProperty>
    {
        private readonly Func<TObject, TProperty> mGetter;
        private readonly Action<TObject, TProperty> mSetter;

        private ObjectProperty()
        {
        }

        internal ObjectProperty(Func<TObject, TProperty> getter, Action<TObject, TProperty> setter)
        {
            mGetter = getter;
            mSetter = setter;
        }

        public TProperty this[TObject target]
        {
            get
            {
                return mGetter(target);
            }

            set
            {
                mSetter(target, value);
            }
        }
    }
}
