/*
 * An optional-value type. Maybe<T> pairs a value with a has-value flag. The static Maybe class
 * lets callers write Maybe.Some(x) and let T be inferred.
 */
namespace Cognex
{
    public static class Maybe
    {
        public static Maybe<T> Some<T>(T value)
        {
            return Maybe<T>.Some(value);
        }

        public static Maybe<T> None<T>()
        {
            return Maybe<T>.None();
        }
    }

    public struct Maybe<T>
    {
        private readonly T mValue;
        /// <summary>
        /// Because this flag defaults to false, default(Maybe&lt;T&gt;) behaves like None().
        /// </summary>
        private readonly bool mHasValue;

        private Maybe(T value, bool hasValue)
        {
            this.mValue = value;
            this.mHasValue = hasValue;
        }

        /// <summary>
        /// Reading Value on an empty Maybe throws; GetValueOrDefault returns default(T) there
        /// instead.
        /// </summary>
        public T Value
        {
            get
            {
                if (!this.HasValue)
                {
                    throw new System.Exception("Maybe does not contain a value.");
                }

                return this.mValue;
            }
        }

        public bool HasValue
        {
            get
            {
                return this.mHasValue;
            }
        }

        public T GetValueOrDefault()
        {
            if (!this.HasValue)
            {
                return default(T);
            }

            return this.mValue;
        }

        public static Maybe<T> Some(T value)
        {
            return new Maybe<T>(value, true);
        }

        public static Maybe<T> None()
        {
            return new Maybe<T>(default(T), false);
        }

        /// <summary>
        /// Defining operator true and false lets a Maybe be tested directly, as in "if (maybe)",
        /// which succeeds only when a value is present.
        /// </summary>
        public static bool operator true(Maybe<T> maybe)
        {
            return maybe.mHasValue;
        }

        public static bool operator false(Maybe<T> maybe)
        {
            return !maybe.mHasValue;
        }

        /// <summary>
        /// Any T converts implicitly to Some, including a null reference, which still counts as
        /// having a value.
        /// </summary>
        public static implicit operator Maybe<T>(T value)
        {
            return Maybe<T>.Some(value);
        }
    }
}
