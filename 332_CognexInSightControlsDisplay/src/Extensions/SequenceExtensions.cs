using System;
using System.Collections.Generic;

namespace Cognex.Extensions
{
    /// <summary>
    /// Sequence helpers the display's graphics use: position of an item, first match as a
    /// nullable, add-if-not-null, append one item, get-or-add for dictionaries, and a tree's
    /// nodes in one sequence.
    /// </summary>
    public static class SequenceExtensions
    {
        /// <summary>
        /// The position of the first element equal to item, or -1.
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> source, T item)
        {
            EqualityComparer<T> comparer = EqualityComparer<T>.Default;
            int index = 0;
            foreach (T element in source)
            {
                if (comparer.Equals(element, item))
                {
                    return index;
                }
                index++;
            }
            return -1;
        }

        /// <summary>
        /// The first element that matches, or null when none does.
        /// </summary>
        public static T? FirstOrNull<T>(this IEnumerable<T> source, Func<T, bool> predicate) where T : struct
        {
            foreach (T element in source)
            {
                if (predicate(element))
                {
                    return element;
                }
            }
            return null;
        }

        /// <summary>
        /// Adds the item if and only if it is not null.
        /// </summary>
        public static void AddIff<T>(this ICollection<T> collection, T item) where T : class
        {
            if (item != null)
            {
                collection.Add(item);
            }
        }

        /// <summary>
        /// The sequence followed by one more item.
        /// </summary>
        public static IEnumerable<T> Plus<T>(this IEnumerable<T> source, T item)
        {
            foreach (T element in source)
            {
                yield return element;
            }
            yield return item;
        }

        /// <summary>
        /// The value under key; when there is none, the one create makes, which is stored.
        /// </summary>
        public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TValue> create)
        {
            TValue value;
            if (!dictionary.TryGetValue(key, out value))
            {
                value = create();
                dictionary.Add(key, value);
            }
            return value;
        }
    
        /// <summary>
        /// Every node of a tree, each before the nodes below it (children gives a node's nodes).
        /// </summary>
        public static IEnumerable<T> Flatten<T>(this IEnumerable<T> source, Func<T, IEnumerable<T>> children)
        {
            foreach (T element in source)
            {
                yield return element;
                IEnumerable<T> below = children(element);
                if (below != null)
                {
                    foreach (T node in below.Flatten(children))
                    {
                        yield return node;
                    }
                }
            }
        }
    }
}
