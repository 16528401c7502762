using System;
using System.Collections.Generic;

namespace Cognex.Filmstrip.Helpers
{
    /// <summary>
    /// Provides methods for use with Enumerables (any collection, even arrays).
    /// 
    /// NOTE: These may duplicate some of the extension methods available for .Net 4.x, but it seems best to
    /// define them in the same manner here, rather than rely on a versioned .Net framework library.
    /// </summary>
    public static class EnumerableHelpers
    {
        /// <summary>
        /// Execute <paramref name="action"/> once for each element in the sequence.
        /// </summary>
        /// <param name="sequence">Collection of class <typeparamref name="T"/> elements.</param>
        /// <param name="action">Delegate (lambda) that is executed once with each element.</param>
        /// <typeparam name="T">The type of the value for each enumerable element.</typeparam>
        public static void ForEach<T>(this IEnumerable<T> sequence, Action<T> action)
        {
            foreach (var element in sequence)
            {
                action(element);
            }
        }

        /// <summary>
        /// The index starts at 0 and counts elements in enumeration order.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> sequence, Action<int, T> action)
        {
            int i = 0;
            foreach (var element in sequence)
            {
                action(i++, element);
            }
        }

        /// <summary>
        /// Array.ForEach throws ArgumentNullException for a null array or action.
        /// </summary>
        public static void ForEach<T>(this T[] array, Action<T> action)
        {
            Array.ForEach(array, action);
        }

        /// <summary>
        /// The cast selects the IEnumerable overload; without it the call would resolve back to
        /// this method.
        /// </summary>
        public static void ForEach<T>(this T[] array, Action<int, T> action)
        {
            ((IEnumerable<T>) array).ForEach(action);
        }

        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> range)
        {
            foreach (var item in range)
            {
                collection.Add(item);
            }
        }

        /// <summary>
        /// Keeps the range's order: inserting a, b at index 2 puts a at 2 and b at 3. The list
        /// shifts with each insert.
        /// </summary>
        public static void AddRange<T>(this IList<T> collection, int startIndex, IEnumerable<T> range)
        {
            foreach (var item in range)
            {
                collection.Insert(startIndex++, item);
            }
        }
        /// <summary>
        /// Wraps one item as a one-element sequence; nothing runs until it is enumerated.
        /// </summary>
        public static IEnumerable<T> Yield<T>(this T item)
        {
            yield return item;
        }
    }
}
