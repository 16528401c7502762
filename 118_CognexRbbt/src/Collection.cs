using System;
using System.Collections;
using System.Collections.Generic;

namespace Cognex.Rbbt
{
    /// <summary>
    /// An interface which also raises events when its contents are modified.
    /// </summary>
    /// <typeparam name="T">The type of elements in the collection.</typeparam>
    public interface ICollection<T> : IList<T>, ICollectionEvents<T>
    {
        /// <summary>
        /// Relocates a element in the collection. This will cause events to be raised as though 
        /// the element was removed from its original location and moved to its new location.
        /// If the newIndex is the same as the oldIndex, no event will be raised.
        /// </summary>
        /// <param name="index"> The current index of the element. </param>
        /// <param name="destinationIndex"> The new index of the element. </param>
        void Move(int index, int destinationIndex);
    }


    /// <summary>
    /// An interface for dictionaries which also raises events when modified.
    /// </summary>
    /// <typeparam name="TKey"> The type of keys in the dictionary. </typeparam>
    /// <typeparam name="TValue"> The type of values in the dictionary. </typeparam>
    public interface IDictionaryEvents<TKey, TValue>
    {
        /// <summary>
        /// Ocurrs just before the contents of the dictionary are cleared. 
        /// If the operation is cancelled, no event will follow.
        /// </summary>
        event EventHandler<EventArgs> Clearing;

        /// <summary>
        /// Ocurrs after the contents of the dictionary have been cleared.
        /// </summary>
        event EventHandler<EventArgs> Cleared;

        /// <summary>
        /// Ocurrs before an element is inserted into the dictionary.
        /// If the insert operation is cancelled, no event will follow.
        /// </summary>
        event EventHandler<DictionaryInsertEventArgs<TKey, TValue>> InsertingItem;

        /// <summary>
        /// Ocurrs after an element has been inserted into the dictionary.
        /// </summary>
        event EventHandler<DictionaryInsertEventArgs<TKey, TValue>> InsertedItem;

        /// <summary>
        /// Ocurrs before an element is removed from the dictionary.
        /// If the remove operation is cancelled, no event will follow.
        /// </summary>
        event EventHandler<DictionaryRemoveEventArgs<TKey, TValue>> RemovingItem;

        /// <summary>
        /// Ocurrs after an element has been removed from the dictionary.
        /// </summary>
        event EventHandler<DictionaryRemoveEventArgs<TKey, TValue>> RemovedItem;

        /// <summary>
        /// Ocurrs before an element is repaced with a new element.
        /// If a replace operation is cancelled, no event will follow.
        /// </summary>
        event EventHandler<DictionaryReplaceEventArgs<TKey, TValue>> ReplacingItem;

        /// <summary>
        /// Ocurrs after an element has been replaced with a new element.
        /// </summary>
        event EventHandler<DictionaryReplaceEventArgs<TKey, TValue>> ReplacedItem;

    }

    /// <summary>
    /// A read-only dictionary whose keys can also be retrieved by index.
    /// </summary>
    /// <typeparam name="TKey"> Type parameter for dictionary keys. </typeparam>
    /// <typeparam name="TValue"> Type parameter for dictionary values. </typeparam>
    public interface IReadOnlyDictionary<TKey, TValue> : System.Collections.Generic.IReadOnlyDictionary<TKey, TValue>
    {
        /// <summary>
        /// Retrieves a specific key at the index of the collection.  
        /// </summary>
        /// <param name="index"> The index into the collection of the specific key to retrieve. </param>
        /// <returns> The specific key. </returns>
        TKey Key(int index);
    }

    /// <summary>
    /// An interface that represents a number of underlying items. Properites like sizes and lengths of
    /// collection do not fit into the ICollection interface so they are exposed here.
    /// </summary>
    public interface ICountable
    {
        /// <summary>
        /// The count of the number of elements in the collection.
        /// </summary>
        int Count { get; }
    }
}
