using System;

namespace Cognex.Rbbt
{
    /// <summary>
    /// The events that a collection raises before and after each change of its contents.
    /// </summary>
    /// <typeparam name="T">The type of elements in the collection.</typeparam>
    public interface ICollectionEvents<T>
    {
        event EventHandler<EventArgs> Clearing;
        event EventHandler<EventArgs> Cleared;
        event EventHandler<CollectionInsertEventArgs<T>> InsertingItem;
        event EventHandler<CollectionInsertEventArgs<T>> InsertedItem;
        event EventHandler<CollectionMoveEventArgs> MovingItem;
        event EventHandler<CollectionMoveEventArgs> MovedItem;
        event EventHandler<CollectionRemoveEventArgs<T>> RemovingItem;
        event EventHandler<CollectionRemoveEventArgs<T>> RemovedItem;
        event EventHandler<CollectionReplaceEventArgs<T>> ReplacingItem;
        event EventHandler<CollectionReplaceEventArgs<T>> ReplacedItem;
    }

    /// <summary>
    /// A read-only collection whose elements can also be reached by index.
    /// </summary>
    /// <typeparam name="T">The type of elements in the collection.</typeparam>
    public interface IReadOnlyCollection<T> : System.Collections.Generic.IReadOnlyList<T>
    {
    }

    /// <summary>
    /// A dictionary which also raises events when its contents are modified.
    /// </summary>
    /// <typeparam name="TKey"> The type of keys in the dictionary. </typeparam>
    /// <typeparam name="TValue"> The type of values in the dictionary. </typeparam>
    public interface IDictionary<TKey, TValue> : System.Collections.Generic.IDictionary<TKey, TValue>, IDictionaryEvents<TKey, TValue>
    {
    }
}
