using System;
using System.Collections.Generic;

namespace Cognex.Designer.Utils
{
    /// <summary>
    /// Helpers over any sequence or collection, called by the designer's parts.
    /// </summary>
    public static class EnumerableHelpers
    {
        /// <summary>Runs <paramref name="action"/> once for each element, in enumeration order.</summary>
        public static void ForEach<T>(this IEnumerable<T> sequence, Action<T> action)
        {
            foreach (var element in sequence)
            {
                action(element);
            }
        }

        /// <summary>Runs <paramref name="action"/> with each element and its index, counting from 0 in enumeration order.</summary>
        public static void ForEach<T>(this IEnumerable<T> sequence, Action<int, T> action)
        {
            int i = 0;
            foreach (var element in sequence)
            {
                action(i++, element);
            }
        }

        /// <summary>Adds every item of <paramref name="range"/> to <paramref name="collection"/>, in order.</summary>
        public static void AddRange<T>(ICollection<T> collection, IEnumerable<T> range)
        {
            foreach (var item in range)
            {
                collection.Add(item);
            }
        }

        /// <summary>Inserts the items of <paramref name="range"/> in their order, the first at <paramref name="startIndex"/>.</summary>
        public static void AddRange<T>(this IList<T> collection, int startIndex, IEnumerable<T> range)
        {
            foreach (var item in range)
            {
                collection.Insert(startIndex++, item);
            }
        }
    }
}
