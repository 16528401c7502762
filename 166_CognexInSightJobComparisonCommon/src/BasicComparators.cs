/*
 * Reports whether two values differ: null means equal, otherwise a BasicDifference holding both
 * inputs, judged by a given predicate, object.Equals, or ordinal case-insensitive string equality.
 */
using System;

namespace Cognex.InSight.Job.Comparison.Common
{
    public static class BasicComparators
    {
        public static BasicDifference<T> Compare<T>(T valueA, T valueB, Func<T, T, bool> comparator)
        {
            if (comparator == null) throw new ArgumentNullException(nameof(comparator));

            return !comparator(valueA, valueB) ? new BasicDifference<T>(valueA, valueB) : null;
        }

        public static BasicDifference<T> Compare<T>(T valueA, T valueB)
        {
            // Two nulls count as equal, and one null against a value counts as different.
            return Compare(valueA, valueB, (a, b) => Equals(a, b));
        }

        public static BasicDifference<string> CaseInsensitiveCompare(string stringA, string stringB)
        {
            return Compare(stringA, stringB, (a, b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase));
        }
    }
}
