/*
 * Brings a collection in line with a sequence of new values, editing it in place: existing items
 * that match no new value are removed, and new values that match no existing item are converted to
 * items and added. The single-type overload matches by default equality and adds each value as it
 * is. The other overloads take a match predicate, a factory and an optional filter. Each returns
 * true when at least one item was removed or added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Extensions
{
    public static class CollectionHelper
    {
        public static bool Update<T>(this ICollection<T> collection, IEnumerable<T> newValues)
        {
            var comparer = EqualityComparer<T>.Default;
            return Update<T, T>(collection, newValues, (x, y) => comparer.Equals(x, y), x => x, null);
        }

        public static bool Update<T, K>(this ICollection<T> collection, IEnumerable<K> newValues, Func<T, K, bool> comparer, Func<K, T> factory, Func<T, bool> filter = null)
        {
            bool changed = false;
            // A null filter admits every item. Items the filter excludes are never removed, and
            // they never count as a match, so a new value equal only to an excluded item is still
            // added.
            var filteredCollection = collection.Where(x => filter?.Invoke(x) ?? true);
            // Both lists are built with ToList before any Remove or Add, so the lazy queries
            // finish reading the collection before it changes. Example: collection {1,2} and new
            // values {2,3} give remove {1} and add {3}, and the method returns true.
            var itemsToRemove = filteredCollection.Where(x => !newValues.Any(y => comparer(x, y))).ToList();
            var valuesToAdd = newValues.Where(x => !filteredCollection.Any(y => comparer(y, x))).ToList();

            foreach (var item in itemsToRemove)
            {
                collection.Remove(item);
                changed = true;
            }

            foreach (var value in valuesToAdd)
            {
                collection.Add(factory(value));
                changed = true;
            }

            return changed;
        }

        public static async Task<bool> UpdateAsync<T, K>(this ICollection<T> collection, IEnumerable<K> newValues, Func<T, K, bool> comparer, Func<K, Task<T>> asyncFactory, Func<T, bool> filter = null)
        {
            bool changed = false;
            var filteredCollection = collection.Where(x => filter?.Invoke(x) ?? true);
            var itemsToRemove = filteredCollection.Where(x => !newValues.Any(y => comparer(x, y))).ToList();
            var valuesToAdd = newValues.Where(x => !filteredCollection.Any(y => comparer(y, x))).ToList();

            foreach (var item in itemsToRemove)
            {
                collection.Remove(item);
                changed = true;
            }

            foreach (var value in valuesToAdd)
            {
                var target = collection;
                // Each factory call is awaited in turn, so new items are added one at a time in
                // the order of newValues.
                var newItem = await asyncFactory(value);
                target.Add(newItem);
                changed = true;
            }

            return changed;
        }
    }
}
