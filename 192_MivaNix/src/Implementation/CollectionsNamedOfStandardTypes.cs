/*
 * Declares two abstract list-like collections, one of strings and one of untyped object values,
 * that join the list, read-only list and collection-event interfaces with change notification from
 * ChangedEventShareableBase. Every property, method and event is abstract except the non-generic
 * enumerator, which forwards to the generic one. A derived class therefore supplies all storage,
 * indexing, event raising and the interop handle. Clear, insert, move, remove and replace each
 * have a before and after event pair. The base's handle, changed event and suspension members are
 * re-declared abstract, so each derived class must implement them.
 */
using System;
using System.Collections.Generic;
using MivaNix.Meta;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.Implementation
{
    /// <summary>
    /// Cognex.Rbbt and System.Collections.Generic are both imported, so the Cognex.Rbbt collection
    /// interfaces are named in full. One abstract member such as Count can satisfy every listed
    /// interface that declares a member of the same signature.
    /// </summary>
    public abstract class CollectionOfstring : ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<string>, IReadOnlyList<string>, Cognex.Rbbt.ICollection<string>, IList<string>, ICollectionEvents<string>
    {
        /// <summary>
        /// Being const, SfItem and SfCount are compiled into the code that reads them as 1 and 2.
        /// The object-item class below declares the same pair.
        /// </summary>
        public const long SfItem = 1;
        public const long SfCount = 2;
        /// <summary>
        /// abstract override re-abstracts the base member, so even where ChangedEventShareableBase
        /// gives Handle or the suspension members below a body, a concrete subclass has to write
        /// its own.
        /// </summary>
        public abstract override IInteropHandle Handle { get; }
        public abstract override event System.EventHandler<ChangedEventArgs> Changed;
        public abstract int Count { get; }
        public abstract bool IsReadOnly { get; }
        /// <summary>
        /// Capacity and Reserve use long while Count and every index are int, so comparing Count
        /// with Capacity widens Count to long.
        /// </summary>
        public abstract long Capacity { get; }
        public abstract string GetItem(int index);
        public abstract void Add(string value);
        public abstract void Clear();
        public abstract bool Contains(string item);
        public abstract void CopyTo(string[] array, int arrayIndex);
        public abstract IEnumerator<string> GetEnumerator();
        /// <summary>
        /// This is the only method with a body: it returns the abstract generic enumerator, so a
        /// foreach over the non-generic IEnumerable walks the same sequence the derived class
        /// produces.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public abstract string this[int index] { get; set; }
        public abstract int IndexOf(string item);
        public abstract void Insert(int index, string value);
        /// <summary>
        /// setItem, GetItem and the indexer are separate abstract members with no link in this
        /// class. The list interfaces bind to the indexer, so whether setItem agrees with it is up
        /// to the derived class.
        /// </summary>
        public abstract void setItem(int index, string value);
        public abstract event System.EventHandler<System.EventArgs> Clearing;
        public abstract event System.EventHandler<System.EventArgs> Cleared;
        public abstract event System.EventHandler<CollectionInsertEventArgs<string>> InsertingItem;
        public abstract event System.EventHandler<CollectionInsertEventArgs<string>> InsertedItem;
        public abstract event System.EventHandler<CollectionMoveEventArgs> MovingItem;
        public abstract event System.EventHandler<CollectionMoveEventArgs> MovedItem;
        public abstract event System.EventHandler<CollectionRemoveEventArgs<string>> RemovingItem;
        public abstract event System.EventHandler<CollectionRemoveEventArgs<string>> RemovedItem;
        public abstract event System.EventHandler<CollectionReplaceEventArgs<string>> ReplacingItem;
        public abstract event System.EventHandler<CollectionReplaceEventArgs<string>> ReplacedItem;
        public abstract void Move(int fromIndex, int toIndex);
        public abstract bool Remove(string value);
        public abstract void RemoveAt(int index);
        public abstract void Reserve(long index);
        public abstract override int ChangedEventSuspended { get; }
        public abstract override void ResumeAndRaiseChangedEvent();
        public abstract override void SuspendChangedEvent();
        public abstract override TypeMeta GetTypeMeta();
        public abstract override string ToString();
    }
    /// <summary>
    /// Same member set with object items, so any value, null included, fits the parameter types.
    /// Whether a value is accepted is decided by the derived class.
    /// </summary>
    public abstract class CollectionOfvariant : ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<object>, IReadOnlyList<object>, Cognex.Rbbt.ICollection<object>, IList<object>, ICollectionEvents<object>
    {
        public const long SfItem = 1;
        public const long SfCount = 2;
        public abstract override IInteropHandle Handle { get; }
        public abstract override event System.EventHandler<ChangedEventArgs> Changed;
        public abstract int Count { get; }
        public abstract bool IsReadOnly { get; }
        public abstract long Capacity { get; }
        public abstract object GetItem(int index);
        public abstract void Add(object value);
        public abstract void Clear();
        public abstract bool Contains(object item);
        public abstract void CopyTo(object[] array, int arrayIndex);
        public abstract IEnumerator<object> GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public abstract object this[int index] { get; set; }
        public abstract int IndexOf(object item);
        public abstract void Insert(int index, object value);
        public abstract void setItem(int index, object value);
        public abstract event System.EventHandler<System.EventArgs> Clearing;
        public abstract event System.EventHandler<System.EventArgs> Cleared;
        public abstract event System.EventHandler<CollectionInsertEventArgs<object>> InsertingItem;
        public abstract event System.EventHandler<CollectionInsertEventArgs<object>> InsertedItem;
        public abstract event System.EventHandler<CollectionMoveEventArgs> MovingItem;
        public abstract event System.EventHandler<CollectionMoveEventArgs> MovedItem;
        public abstract event System.EventHandler<CollectionRemoveEventArgs<object>> RemovingItem;
        public abstract event System.EventHandler<CollectionRemoveEventArgs<object>> RemovedItem;
        public abstract event System.EventHandler<CollectionReplaceEventArgs<object>> ReplacingItem;
        public abstract event System.EventHandler<CollectionReplaceEventArgs<object>> ReplacedItem;
        public abstract void Move(int fromIndex, int toIndex);
        public abstract bool Remove(object value);
        public abstract void RemoveAt(int index);
        public abstract void Reserve(long index);
        public abstract override int ChangedEventSuspended { get; }
        public abstract override void ResumeAndRaiseChangedEvent();
        public abstract override void SuspendChangedEvent();
        public abstract override TypeMeta GetTypeMeta();
        public abstract override string ToString();
    }
}
