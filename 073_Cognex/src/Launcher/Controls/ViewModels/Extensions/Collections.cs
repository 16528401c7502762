using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Cognex.Launcher.Controls.ViewModels.Extensions
{
    /// <summary>Set operations over the collections of many items (written from its caller).</summary>
    public static class Collections
    {
        /// <summary>The elements that the collection of every item holds (by their Equals); none when there are no items.</summary>
        public static IEnumerable<TResult> IntersectMany<TSource, TResult>(IEnumerable<TSource> source, Func<TSource, IEnumerable<TResult>> selector)
        {
            IEnumerable<TResult> common = null;
            foreach (var item in source)
            {
                var items = selector(item) ?? Enumerable.Empty<TResult>();
                common = common == null ? items.Distinct().ToList() : common.Intersect(items).ToList();
            }
            return common ?? Enumerable.Empty<TResult>();
        }

        /// <summary>Orders the collection in place by the key (a stable order; items already in place do not move), so
        /// bound views see moves rather than a reset (written from its caller, the camera configuration view model).</summary>
        public static void Sort<T, TKey>(this ObservableCollection<T> collection, Func<T, TKey> keySelector)
        {
            var sorted = collection.OrderBy(keySelector).ToList();
            for (int i = 0; i < sorted.Count; i++)
            {
                int oldIndex = collection.IndexOf(sorted[i]);
                if (oldIndex != i)
                {
                    collection.Move(oldIndex, i);
                }
            }
        }
    }
}
