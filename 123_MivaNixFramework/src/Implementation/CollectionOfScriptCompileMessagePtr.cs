// This file was generated.

namespace MivaNix.Framework.Implementation
{
    using EventArgs = System.EventArgs;
    using System;
    using System.Collections.Generic;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;

    /// <summary>
    /// Implements a collection of <see cref="ScriptCompileMessage"/> items.
    /// </summary>
    public abstract class CollectionOfScriptCompileMessagePtr : ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<ScriptCompileMessage>, Cognex.Rbbt.ICollection<ScriptCompileMessage>, ICollectionEvents<ScriptCompileMessage>
    {
        /// <summary>
        /// Flags to identify a changed callback event that is raised when setting an item.
        /// </summary>
        public const long SfItem = 0x1L;

        /// <summary>
        /// Flags to identify a changed callback event that is raised when the count of items changes.
        /// Note: Insert, Move, Remove, and Reserve all change this value.
        /// </summary>
        public const long SfCount = 0x2L;

        /// <summary>
        /// Gets the interop handle for this object.
        /// </summary>
        public abstract override IInteropHandle Handle { get; }

        /// <summary>
        /// Called when the collection has changed.
        /// </summary>
        public abstract override event EventHandler<ChangedEventArgs> Changed;

        /// <summary>
        /// Called when the collection is about to be cleared.
        /// </summary>
        public abstract event EventHandler<EventArgs> Clearing;

        /// <summary>
        /// Called when the collection has been cleared.
        /// </summary>
        public abstract event EventHandler<EventArgs> Cleared;

        /// <summary>
        /// Called when an item is about to inserted.
        /// </summary>
        public abstract event EventHandler<CollectionInsertEventArgs<ScriptCompileMessage>> InsertingItem;

        /// <summary>
        /// Called when an item has been inserted.
        /// </summary>
        public abstract event EventHandler<CollectionInsertEventArgs<ScriptCompileMessage>> InsertedItem;

        /// <summary>
        /// Called when an item is about to moved.
        /// </summary>
        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;

        /// <summary>
        /// Called when an item has been moved.
        /// </summary>
        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;

        /// <summary>
        /// Called when an item is about to removed.
        /// </summary>
        public abstract event EventHandler<CollectionRemoveEventArgs<ScriptCompileMessage>> RemovingItem;

        /// <summary>
        /// Called when an item has been removed.
        /// </summary>
        public abstract event EventHandler<CollectionRemoveEventArgs<ScriptCompileMessage>> RemovedItem;

        /// <summary>
        /// Called when an item is about to be replaced.
        /// </summary>
        public abstract event EventHandler<CollectionReplaceEventArgs<ScriptCompileMessage>> ReplacingItem;

        /// <summary>
        /// Called when an item has been replaced.
        /// </summary>
        public abstract event EventHandler<CollectionReplaceEventArgs<ScriptCompileMessage>> ReplacedItem;

        /// <summary>
        /// Gets the count of items in the collection.
        /// </summary>
        public abstract int Count { get; }

        /// <summary>
        /// Gets a value indicating whether the collection is read-only.
        /// </summary>
        public abstract bool IsReadOnly { get; }

        /// <summary>
        /// Gets the capacity of the collection.
        /// </summary>
        public abstract long Capacity { get; }

        /// <summary>
        /// Gets the value of changed event suspended.
        /// </summary>
        public abstract override int ChangedEventSuspended { get; }

        /// <summary>
        /// Gets an item (by reference) at a specific index.
        /// </summary>
        /// <param name="index">Index of the item to retrieve.</param>
        /// <returns>The object at index.</returns>
        public abstract ScriptCompileMessage GetItem(int index);

        /// <summary>
        /// Adds a value to the end of the collection.
        /// </summary>
        /// <param name="value">The value.</param>
        public abstract void Add(ScriptCompileMessage value);

        /// <summary>
        /// Clears the collection.
        /// </summary>
        public abstract void Clear();

        /// <summary>
        /// Gets a value indicating if the value is contained in the collection.
        /// </summary>
        /// <param name="item">The value.</param>
        /// <returns>True if contained in the collection, false otherwise.</returns>
        public abstract bool Contains(ScriptCompileMessage item);

        /// <summary>
        /// Gets the index of the first instance of the specified value in the collection.
        /// </summary>
        /// <param name="item">The value.</param>
        /// <returns>The integer index or -1, if it is not in the list.</returns>
        public abstract int IndexOf(ScriptCompileMessage item);

        /// <summary>
        /// Inserts an item into the collection at a specified index.
        /// </summary>
        /// <param name="index">Index into the collection, where you want to insert this new item.</param>
        /// <param name="value">Value to be stored.</param>
        public abstract void Insert(int index, ScriptCompileMessage value);

        /// <summary>
        /// Sets the item in the collection at the specified index to a specified value.
        /// </summary>
        /// <param name="index">Index into the collection at which this new value should be stored.</param>
        /// <param name="value">The value to be stored.</param>
        public abstract void setItem(int index, ScriptCompileMessage value);

        /// <summary>
        /// Moves an item within the collection.
        /// </summary>
        /// <param name="fromIndex">Index of item to move.</param>
        /// <param name="toIndex">Index of where the item will be moved to.</param>
        public abstract void Move(int fromIndex, int toIndex);

        /// <summary>
        /// Removes the specified item from the collection.
        /// </summary>
        /// <param name="value">Item of value to be removed from the collection.</param>
        /// <returns>True if the item was removed, false otherwise.</returns>
        public abstract bool Remove(ScriptCompileMessage value);

        /// <summary>
        /// Removes an item from the collection at a specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        public abstract void RemoveAt(int index);

        /// <summary>
        /// Reserves extra capacity for storing items in the collection.
        /// </summary>
        /// <param name="index">Index into the collection, to ensure at least this far.</param>
        public abstract void Reserve(long index);

        /// <summary>
        /// Resumes the changed event and then raises the changed event.
        /// </summary>
        public abstract override void ResumeAndRaiseChangedEvent();

        /// <summary>
        /// Suspends the event from firing each time an item is added to the collection.
        /// </summary>
        public abstract override void SuspendChangedEvent();

        /// <summary>
        /// Get type metadata from the native object. Use for debugging only as it involves native calling.
        /// <para>WARNING: Fully GC the object afterwards - do not use the object, because it will cause native object's destructor.</para>
        /// </summary>
        /// <returns>a type meta native object</returns>
        public abstract override MivaNix.Meta.TypeMeta GetTypeMeta();

        /// <summary>
        /// WARNING: Not thread-safe. Ensure only one thread accesses the underlying object.
        /// </summary>
        /// <returns>The text representation of the object.</returns>
        public abstract override string ToString();

        /// <summary>
        /// Copies the collection to a value array.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        public abstract void CopyTo(ScriptCompileMessage[] array, int arrayIndex);

        /// <summary>
        /// Gets an enumerator to iterate over the collection.
        /// </summary>
        /// <returns>The enumerator.</returns>
        public abstract IEnumerator<ScriptCompileMessage> GetEnumerator();

        /// <summary>
        /// Gets the object (by reference) at a specific index.
        /// </summary>
        /// <param name="index">Index of the object to retrieve.</param>
        /// <returns>The object at index.</returns>
        public abstract ScriptCompileMessage this[int index] { get; set; }

        /// <summary>
        /// Gets an enumerator to iterate over the collection.
        /// </summary>
        /// <returns>The enumerator.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator goes to the abstract generic one, so subclasses implement
            // enumeration only once.
            return GetEnumerator();
        }
    }
}
