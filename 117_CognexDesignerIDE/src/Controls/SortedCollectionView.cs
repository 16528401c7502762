namespace Cognex.Designer.IDE.Controls;

using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Represents a collection view maintaining a key and a sorted collection.
/// </summary>
/// <typeparam name="TKey">Type of collection key.</typeparam>
/// <typeparam name="TValue">Type of collection value.</typeparam>
public class SortedCollectionView<TKey, TValue>
{
    private readonly IEnumerable<TValue> source;
    private readonly string[] sortKeys;
    private TKey key;

    /// <summary>
    /// Creates an instance of <see cref="SortedCollectionView{TKey, TValue}"/>.
    /// </summary>
    /// <param name="grouping">Grouping where source part is used.</param>
    /// <param name="sortKeys">
    /// List of <typeparamref name="TValue"/> properties names, used to sort source collection.
    /// They sorting will be made in the order, when attribute added.
    /// </param>
    public SortedCollectionView(IGrouping<TKey, TValue> grouping, params string[] sortKeys)
    {
        // Each sort key must name a public property of TValue; the check is ordinal and
        // case-sensitive, so a misspelled name throws here rather than on first enumeration. An
        // empty key list passes.
        foreach (var key in sortKeys)
        {
            if (!typeof(TValue).GetProperties().Any(p => p.Name.Equals(key)))
            {
                throw new ArgumentException(string.Format(Resources.DesignerUICategoryNotFoundError, typeof(TValue).Name, key));
            }
        }

        this.Key = grouping.Key;
        this.source = grouping;
        this.sortKeys = sortKeys;
    }

    /// <summary>
    /// Gets or sets a key.
    /// </summary>
    public TKey Key
    {
        get
        {
            return this.key;
        }

        private set
        {
            this.key = value;
        }
    }

    /// <summary>
    /// Gets sorted collection.
    /// </summary>
    public IEnumerable<TValue> SortedCollection
    {
        get
        {
            // With no sort keys the grouping is returned in its own order.
            if (this.sortKeys.Any())
            {
                // Using the first property to order.
                var orderByQuery = this.source.OrderBy(item => item.GetType().GetProperty(this.sortKeys[0]).GetValue(item));

                // Adding each other to the order.
                foreach (var key in this.sortKeys.Skip(1))
                {
                    // Each loop iteration captures its own key, so every ThenBy reads a different
                    // property. With keys ("Name", "Index"), items sort by Name and ties sort by
                    // Index.
                    orderByQuery = orderByQuery.ThenBy(p => p.GetType().GetProperty(key).GetValue(p));
                }

                // The query is deferred and is rebuilt on each get, so every enumeration sorts
                // again and uses the source's current items.
                return orderByQuery;
            }
            else
            {
                return this.source;
            }
        }
    }
}
