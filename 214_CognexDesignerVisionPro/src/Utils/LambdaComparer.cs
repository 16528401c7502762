using System;
using System.Collections.Generic;

namespace Cognex.Designer.Utils
{
    /// <summary>
    /// An equality comparer from a lambda (the tool block terminal handlers of parts 214 and 280 match terminals with it).
    /// Every item hashes alike, so Intersect and Except ask the lambda for each pair.
    /// </summary>
    public class LambdaComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> equals;

        public LambdaComparer(Func<T, T, bool> equals)
        {
            this.equals = equals;
        }

        public bool Equals(T x, T y)
        {
            return this.equals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return 0;
        }
    }
}
