/*
 * Wraps one LINQ grouping and exposes its key and its elements, ordered by a list of property
 * names that are looked up by reflection. The constructor checks every name against TValue's
 * public properties first, so a misspelled name fails at construction rather than during sorting.
 * Each read of SortedCollection builds a new deferred ordering over the stored grouping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.IDE.Controls
{
    public class SortedCollectionView<TKey, TValue>
    {
        private readonly IEnumerable<TValue> elements;

        private readonly string[] sortKeys;

        public SortedCollectionView(IGrouping<TKey, TValue> grouping, params string[] sortKeys)
        {
            foreach (var key in sortKeys)
            {
                // throw exception, because missing a property name in the sortKeys
                // cannot be a runtime exception, since names are hard coded and this is a developer error
                if (!typeof(TValue).GetProperties().Any(property => property.Name.Equals(key)))
                {
                    throw new ArgumentException(String.Format("Class '{0}' has no property '{1}'", typeof(TValue).Name, key));
                }
            }

            this.Key = grouping.Key;
            this.elements = grouping;

            this.sortKeys = sortKeys;
        }

        public TKey Key
        {
            get;
            private set;
        }

        public IEnumerable<TValue> SortedCollection
        {
            get
            {
                if (this.sortKeys.Any())
                {
                    // The first key drives OrderBy and each later key is chained with ThenBy. With
                    // keys "Name" and "Index", elements are sorted by Name and ties are broken by
                    // Index.
                    IOrderedEnumerable<TValue> orderedEnumerable = this.elements.OrderBy(this.SelectPropertyValueForSorting);

                    return this.sortKeys.Skip(1).Aggregate(orderedEnumerable, (current, key) => current.ThenBy(p => p.GetType().GetProperty(key).GetValue(p)));
                }
                else
                {
                    // With no sort keys, the grouping's own order is returned unchanged.
                    return this.elements;
                }
            }
        }

        private object SelectPropertyValueForSorting(TValue element)
        {
            return element.GetType().GetProperty(this.sortKeys[0]).GetValue(element);
        }
    }
}
