using System;
using System.Collections;
using System.Collections.Generic;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System.Diagnostics.CodeAnalysis;

namespace MivaNix.ImageProcessing.Implementation
{
    /// <summary>
    /// Represents the MivaNix.ImageProcessing.Implementation.CollectionOfIMaskCreatorAreaPtr class.
    /// </summary>
    public abstract class CollectionOfIMaskCreatorAreaPtr : ChangedEventShareableBase, global::Cognex.Rbbt.IReadOnlyCollection<global::MivaNix.ImageProcessing.IMaskCreatorArea>, System.Collections.Generic.IReadOnlyList<global::MivaNix.ImageProcessing.IMaskCreatorArea>, System.Collections.Generic.IEnumerable<global::MivaNix.ImageProcessing.IMaskCreatorArea>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyCollection<global::MivaNix.ImageProcessing.IMaskCreatorArea>, global::Cognex.Rbbt.ICollection<global::MivaNix.ImageProcessing.IMaskCreatorArea>, System.Collections.Generic.IList<global::MivaNix.ImageProcessing.IMaskCreatorArea>, System.Collections.Generic.ICollection<global::MivaNix.ImageProcessing.IMaskCreatorArea>, ICollectionEvents<global::MivaNix.ImageProcessing.IMaskCreatorArea>
    {
        /// <summary>
        /// Sparse flag indicates that the value property has changed.
        /// </summary>
        public const long SfItem = 0x0000000001;
        /// <summary>
        /// Sparse flag indicates that the Count property has changed.
        /// </summary>
        public const long SfCount = 0x0000000002;
        /// <summary>
        /// Gets Cognex interop handle.
        /// </summary>
        /// <value>
        /// The Interop handle.
        /// </value>
        public abstract override global::Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            // Subclasses supply the native handle; this base class holds no state of its own
            // beyond the two constants.
            get;
        }
        /// <summary>
        /// Occurs when an object has been changed.
        /// </summary>
        /// <remarks>
        /// This member overrides <see cref="Cognex.Rbbt.ChangedEventShareableBase.Changed" />.
        /// </remarks>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract override event EventHandler<ChangedEventArgs> Changed;
        /// <summary>
        /// Occurs when an object is about to be cleared.
        /// </summary>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract event EventHandler<System.EventArgs> Clearing;
        /// <summary>
        /// Occurs when an object has been cleared.
        /// </summary>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract event EventHandler<System.EventArgs> Cleared;
        /// <summary>
        /// Occurs when an item is inserted.
        /// </summary>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract event EventHandler<CollectionInsertEventArgs<IMaskCreatorArea>> InsertingItem;
        /// <summary>
        /// Occurs when an item has been inserted.
        /// </summary>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract event EventHandler<CollectionInsertEventArgs<IMaskCreatorArea>> InsertedItem;
        /// <summary>
        /// Occurs when an item is moved.
        /// </summary>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;
        /// <summary>
        /// Occurs when an item has been moved.
        /// </summary>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;
        /// <summary>
        /// Occurs when an item is about to be removed.
        /// </summary>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract event EventHandler<CollectionRemoveEventArgs<IMaskCreatorArea>> RemovingItem;
        /// <summary>
        /// Occurs when an item has been removed.
        /// </summary>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract event EventHandler<CollectionRemoveEventArgs<IMaskCreatorArea>> RemovedItem;
        /// <summary>
        /// Occurs when an item is about to be replaced.
        /// </summary>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract event EventHandler<CollectionReplaceEventArgs<IMaskCreatorArea>> ReplacingItem;
        /// <summary>
        /// Occurs when an item has been replaced.
        /// </summary>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract event EventHandler<CollectionReplaceEventArgs<IMaskCreatorArea>> ReplacedItem;
        /// <summary>
        /// Number of items stored in the collection.
        /// </summary>
        /// <value>
        /// Int32 value indicating Count.
        /// </value>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract int Count
        {
            // This is an int to satisfy the IList and IReadOnlyCollection contracts, while
            // Capacity is a long.
            get;
        }
        /// <summary>
        /// Indicates whether the collection is readonly.
        /// </summary>
        /// <remarks>
        /// View constructs always return readonly collections.
        /// </remarks>
        /// <value>
        /// bool such that:
        /// <list type="">
        /// <item>true - the collection is read-only</item>
        /// <item>false - the collection is not read-only</item>
        /// </list>
        /// </value>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract bool IsReadOnly
        {
            get;
        }
        /// <summary>
        /// Maximum number of items that may be stored in the collection.
        /// </summary>
        /// <value>
        /// 64-bit signed integer indicating total number of items the collection may hold before
        /// the capacity must be adjusted explicitly using the Collection.Reserve.
        /// </value>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract long Capacity
        {
            // Capacity is the allocated room, not the item count, and is always at least Count.
            // Reserve is the only member shown here that changes it explicitly.
            get;
        }
        /// <summary>
        /// Gets a value indicating whether the changed event is suspended.
        /// </summary>
        /// <value>
        /// <para>True if changed event is suspended, false otherwise.</para>
        /// </value>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract override int ChangedEventSuspended
        {
            // Although the summary describes a boolean, this is an int, so it may be a nesting
            // count; a nonzero value means Changed is currently held back.
            get;
        }
        /// <summary>
        /// Gets item at a specific index.
        /// </summary>
        /// <param name="index">
        /// Zero based index of the item to return.
        /// </param>
        /// <returns>
        /// Item at the index.
        /// </returns>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract global::MivaNix.ImageProcessing.IMaskCreatorArea GetItem(int index);
        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        /// <param name="value">
        /// MivaNix.ImageProcessing.IMaskCreatorArea object to add as a new item.
        /// </param>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract void Add(global::MivaNix.ImageProcessing.IMaskCreatorArea value);
        /// <summary>
        /// Clears the collection of any items.
        /// </summary>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract void Clear();
        /// <summary>
        /// Determines whether the value is contained in the collection.
        /// </summary>
        /// <param name="item">
        /// Item to check.
        /// </param>
        /// <returns>
        /// <c>true</c> if the item is found in collection; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract bool Contains(global::MivaNix.ImageProcessing.IMaskCreatorArea item);
        /// <summary>
        /// Gets index of the item if it is contained in the collection.
        /// </summary>
        /// <param name="item">
        /// MivaNix.ImageProcessing.IMaskCreatorArea item to locate.
        /// </param>
        /// <returns>
        /// Zero-based index of the item or -1 if item is not found.
        /// </returns>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract int IndexOf(global::MivaNix.ImageProcessing.IMaskCreatorArea item);
        /// <summary>
        /// Inserts an item to the collection at the specified index.
        /// </summary>
        /// <param name="index">
        /// Zero based index at which the new item will be inserted.
        /// </param>
        /// <param name="value">
        /// MivaNix.ImageProcessing.IMaskCreatorArea object to insert.
        /// </param>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract void Insert(int index, global::MivaNix.ImageProcessing.IMaskCreatorArea value);
        /// <summary>
        /// Replace the item at the specified index.
        /// </summary>
        /// <param name="index">
        /// Zero based index of the item to replace.
        /// </param>
        /// <param name="value">
        /// New MivaNix.ImageProcessing.IMaskCreatorArea value.
        /// </param>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract void setItem(int index, global::MivaNix.ImageProcessing.IMaskCreatorArea value);
        /// <summary>
        /// Moves the item at the specified index to another index.
        /// </summary>
        /// <param name="fromIndex">
        /// The original item index.
        /// </param>
        /// <param name="toIndex">
        /// The new item index.
        /// </param>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract void Move(int fromIndex, int toIndex);
        /// <summary>
        /// Removes the first occurrence of the specified MivaNix.ImageProcessing.IMaskCreatorArea object from the collection.
        /// </summary>
        /// <param name="value">
        /// The value to remove from the collection.
        /// </param>
        /// <returns>
        /// <c>true</c> if removed from the collection; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract bool Remove(global::MivaNix.ImageProcessing.IMaskCreatorArea value);
        /// <summary>
        /// Removes item at specified index from the collection.
        /// </summary>
        /// <param name="index">
        /// Zero-based index of the object to remove.
        /// </param>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract void RemoveAt(int index);
        /// <summary>
        /// Attempts to change the collection capacity to a specified number of items.
        /// </summary>
        /// <remarks>
        /// Passing 0 for index will trim your collection to actual number of stored items.
        /// Do not call this method before performing large number of insert operations since each
        /// internal capacity change may require allocating a large block of memory (and even then
        /// after too many operations the collection may experience internal fragmentation that
        /// will prevent capacity from changing).
        /// Call this function if you know your collection will be deleted soon (if you're using
        /// MivaNix.ImageProcessing.Implementation.CollectionOfIMaskCreatorAreaPtr as a stack, for example), passing 0 will force freeing of the memory.
        /// There is no guarantee it will succeed - the collection may still reject the request if
        /// it's opened elsewhere in the system.
        /// </remarks>
        /// <param name="index">
        /// Requested index of a free item in the collection.
        /// </param>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract void Reserve(long index);
        /// <summary>
        /// Resumes change event notification.
        /// </summary>
        /// <remarks>
        /// This member overrides <see cref="Cognex.Rbbt.ChangedEventShareableBase.ResumeAndRaiseChangedEvent" />.
        /// </remarks>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract override void ResumeAndRaiseChangedEvent();
        /// <summary>
        /// Suspends change event notification.
        /// </summary>
        /// <remarks>
        /// This member overrides <see cref="Cognex.Rbbt.ChangedEventShareableBase.SuspendChangedEvent" />.
        /// </remarks>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract override void SuspendChangedEvent();
        /// <summary>
        /// Gets MivaNix.Meta.TypeMeta object that describes metadata for a MivaNix.ImageProcessing.Implementation.CollectionOfIMaskCreatorAreaPtr object.
        /// </summary>
        /// <remarks>
        /// Type meta provides information about the operations
        /// that can be performed on the object, such as ability to
        /// persist, get description of the object, such as
        /// interesting properties and values, or the documentation
        /// for the object, including property and method documentation.
        /// </remarks>
        /// <returns>
        /// The metadata for this MivaNix.ImageProcessing.Implementation.CollectionOfIMaskCreatorAreaPtr.
        /// </returns>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract override global::MivaNix.Meta.TypeMeta GetTypeMeta();
        /// <summary>
        /// Returns a string that represents the current MivaNix.ImageProcessing.Implementation.CollectionOfIMaskCreatorAreaPtr.
        /// </summary>
        /// <returns>
        /// A string that represents the current MivaNix.ImageProcessing.Implementation.CollectionOfIMaskCreatorAreaPtr.
        /// </returns>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract override string ToString();
        /// <summary>
        /// Copies the items of the collection to an array.
        /// </summary>
        /// <param name="array">
        /// Array object.
        /// </param>
        /// <param name="arrayIndex">
        /// Array index.
        /// </param>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract void CopyTo(global::MivaNix.ImageProcessing.IMaskCreatorArea[] array, int arrayIndex);
        /// <summary>
        /// Returns an enumerator over the items of the collection.
        /// </summary>
        /// <returns>
        /// System.Collections.Generic.IEnumerator.
        /// </returns>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract System.Collections.Generic.IEnumerator<global::MivaNix.ImageProcessing.IMaskCreatorArea> GetEnumerator();
        /// <summary>
        /// Property that gets/sets items at specific index in the collection using the indexer syntax.
        /// </summary>
        /// <example>
        /// collection[1] = "foo bar";
        /// Console.WriteLine(collection[1]);
        /// </example>
        /// <param name="index">
        /// The index of the item to get/set.
        /// </param>
        /// <exception cref="Cognex.Rbbt.Exceptions.CognexException">
        /// </exception>
        public abstract global::MivaNix.ImageProcessing.IMaskCreatorArea this[int index]
        {
            get;
            // The setter serves the same purpose as setItem; each subclass must keep the two
            // consistent so the Replacing and Replaced events fire either way.
            set;
        }
        /// <summary>
        /// The non-generic enumerator sends calls to the generic one, so subclasses implement
        /// enumeration only once.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
