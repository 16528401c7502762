/*
 * Decides whether two collections hold equal elements in the same order, either as a bool or
 * wrapped as a BasicDifference that is null when they are equal. Each check returns early on the
 * same reference, a null side, or differing counts, and only then pairs elements by position using
 * a default or supplied element predicate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.InSight.Job.Comparison.Common
{
    public static class CollectionComparator
    {
        public static BasicDifference<T> Compare<T, E>(T collectionA, T collectionB) where T : ICollection<E>
        {
            return Compare<T, E>(collectionA, collectionB, (elA, elB) => Equals(elA, elB));
        }

        /// <summary>
        /// A null elementComparator is passed on to AreEqual, which replaces it with object.Equals.
        /// </summary>
        public static BasicDifference<T> Compare<T, E>(T collectionA, T collectionB, Func<E, E, bool> elementComparator = null) where T : ICollection<E>
        {
            return BasicComparators.Compare(collectionA, collectionB, (elA, elB) => AreEqual(elA, elB, elementComparator));
        }

        public static bool AreEqual<T, E>(T collectionA, T collectionB, Func<E, E, bool> elementComparator = null)
            where T : ICollection<E>
        {
            if (ReferenceEquals(collectionA, collectionB)) return true;
            // This line only runs when the two are not both null, because ReferenceEquals has
            // already returned true for two nulls.
            if (collectionA == null || collectionB == null) return false;
            if (collectionA.Count != collectionB.Count) return false;

            if (elementComparator == null) elementComparator = (a, b) => Equals(a, b);

            // Zip pairs elements in enumeration order, so [1, 2] and [2, 1] are unequal, and All
            // stops at the first false pair.
            return collectionA.Zip(collectionB, (a, b) => elementComparator(a, b)).All(x => x);
        }

        public static bool AreEqual<T>(T collectionA, T collectionB, Func<object, object, bool> elementComparator = null)
            where T : ICollection
        {
            if (ReferenceEquals(collectionA, collectionB)) return true;
            if (collectionA == null || collectionB == null) return false;
            if (collectionA.Count != collectionB.Count) return false;

            if (elementComparator == null) elementComparator = (a, b) => Equals(a, b);

            // Cast keeps null elements, so [null, 1] and [1, null] are compared position by position
            // and are unequal.
            return collectionA.Cast<object>().Zip(collectionB.Cast<object>(), (a, b) => elementComparator(a, b)).All(x => x);
        }
    }
}
