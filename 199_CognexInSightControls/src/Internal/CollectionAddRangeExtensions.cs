using System.Collections.Generic;

namespace Cognex.Extensions
{
    /// <summary>
    /// Adds a sequence to a collection item by item (SensorSelectControl fills its binding list
    /// this way).
    /// </summary>
    public static class CollectionAddRangeExtensions
    {
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
                collection.Add(item);
        }

        /// <summary>Removes each item of a sequence from a collection (the explorer's controller drops the sensors it keeps or
        /// removes from its destination list this way).</summary>
        public static void RemoveRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
                collection.Remove(item);
        }

        /// <summary>The same, as the network tree calls it to take out the menu items it put into a shared menu.</summary>
        public static void RemoveAll<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            RemoveRange(collection, items);
        }
    }
}
