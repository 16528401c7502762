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
    }
}
