using System;
using System.Collections.Generic;

namespace Cognex.Explorer
{
    /// <summary>
    /// An equality comparer made of two delegates: the equality test and the hash code, which must
    /// agree (items that test equal give the same hash). Used for set operations such as Except.
    /// </summary>
    public sealed class FuncEqualityComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> mEquals;
        private readonly Func<T, int> mGetHashCode;

        public FuncEqualityComparer(Func<T, T, bool> equals, Func<T, int> getHashCode)
        {
            mEquals = equals ?? throw new ArgumentNullException(nameof(equals));
            mGetHashCode = getHashCode ?? throw new ArgumentNullException(nameof(getHashCode));
        }

        public bool Equals(T x, T y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            if (x == null || y == null)
            {
                return false;
            }
            return mEquals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return obj == null ? 0 : mGetHashCode(obj);
        }
    }
}
