/*
 * Declares the abstract base for a list of IGraphicParentChild references that fits both the
 * library's collection interfaces and the BCL IList and IReadOnlyList. It adds paired
 * before-and-after events for clear, insert, move, remove and replace. Apart from the non-generic
 * enumerator, every method, property and event is abstract, so storage and native access come
 * entirely from a concrete subclass. Changed, ChangedEventSuspended, SuspendChangedEvent and
 * ResumeAndRaiseChangedEvent override ChangedEventShareableBase members and must also be provided
 * there.
 */
using System;
using System.Collections.Generic;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;


namespace MivaNix.Implementation
{
    using EventArgs = System.EventArgs;
    public abstract class CollectionOfIGraphicParentChildPtr:ChangedEventShareableBase,Cognex.Rbbt.IReadOnlyCollection<IGraphicParentChild>,System.Collections.Generic.IReadOnlyList<IGraphicParentChild>,Cognex.Rbbt.ICollection<IGraphicParentChild>,System.Collections.Generic.IList<IGraphicParentChild>,Cognex.Rbbt.ICollectionEvents<IGraphicParentChild>
    {
        public abstract override IInteropHandle Handle { get; }
        public abstract override event EventHandler<ChangedEventArgs> Changed;
        public abstract event EventHandler<EventArgs> Clearing;
        public abstract event EventHandler<EventArgs> Cleared;
        public abstract event EventHandler<CollectionInsertEventArgs<IGraphicParentChild>> InsertingItem;
        public abstract event EventHandler<CollectionInsertEventArgs<IGraphicParentChild>> InsertedItem;
        /// <summary>
        /// The move events carry CollectionMoveEventArgs without an item type, unlike the insert,
        /// remove and replace pairs, which carry the affected IGraphicParentChild.
        /// </summary>
        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;
        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;
        public abstract event EventHandler<CollectionRemoveEventArgs<IGraphicParentChild>> RemovingItem;
        public abstract event EventHandler<CollectionRemoveEventArgs<IGraphicParentChild>> RemovedItem;
        public abstract event EventHandler<CollectionReplaceEventArgs<IGraphicParentChild>> ReplacingItem;
        public abstract event EventHandler<CollectionReplaceEventArgs<IGraphicParentChild>> ReplacedItem;

        public const long SfItem = 1;
        public const long SfCount = 2;

        public abstract int Count { get; }
        public abstract bool IsReadOnly { get; }
        /// <summary>
        /// Capacity and Reserve work in long while Count and every index are int.
        /// </summary>
        public abstract long Capacity { get; }
        public abstract IGraphicParentChild GetItem(int index);
        public abstract void Add(IGraphicParentChild value);
        public abstract void Clear();
        public abstract bool Contains(IGraphicParentChild item);
        public abstract int IndexOf(IGraphicParentChild item);
        public abstract void Insert(int index, IGraphicParentChild value);
        /// <summary>
        /// setItem, GetItem and the indexer are independent abstract members, so a subclass has to
        /// make them agree.
        /// </summary>
        public abstract void setItem(int index, IGraphicParentChild value);
        public abstract void Move(int fromIndex, int toIndex);
        public abstract bool Remove(IGraphicParentChild value);
        public abstract void RemoveAt(int index);
        public abstract void Reserve(long index);
        public abstract override int ChangedEventSuspended { get; }

        public abstract override void ResumeAndRaiseChangedEvent();

        public abstract override void SuspendChangedEvent();

        public abstract override TypeMeta GetTypeMeta();

        public abstract override string ToString();
        public abstract void CopyTo(IGraphicParentChild[] array, int arrayIndex);
        public abstract IEnumerator<IGraphicParentChild> GetEnumerator();
        /// <summary>
        /// The explicit non-generic GetEnumerator simply returns the generic enumerator, keeping a
        /// single implementation of iteration.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public abstract IGraphicParentChild this[int index]
        {
            get; set;
        }
    }
}
