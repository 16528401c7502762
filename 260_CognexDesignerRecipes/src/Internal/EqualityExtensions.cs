using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Utils
{
    /// <summary>
    /// Distinct and Except where equality is given as a function of two items (the recipe group's
    /// ingredients, the table editor's columns, the recipe searcher's configurations).
    /// </summary>
    public static class EqualityExtensions
    {
        /// <summary>The items of the sequence, each but the first of a set of equal items left out.</summary>
        public static IEnumerable<T> Distinct<T>(this IEnumerable<T> source, Func<T, T, bool> equal)
        {
            var kept = new List<T>();
            foreach (var item in source)
            {
                if (!kept.Any(k => equal(k, item)))
                {
                    kept.Add(item);
                }
            }
            return kept;
        }

        /// <summary>The items of the first sequence that equal no item of the second.</summary>
        public static IEnumerable<T> Except<T, TOther>(this IEnumerable<T> first, IEnumerable<TOther> second, Func<T, TOther, bool> equal)
        {
            var others = second.ToList();
            return first.Where(item => !others.Any(other => equal(item, other))).ToList();
        }
    }
}
