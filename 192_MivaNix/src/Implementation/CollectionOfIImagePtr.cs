/*
 * Lays out an abstract list of IImage values for subclasses to implement, with a Capacity and
 * Reserve pair alongside Count. The list operations, the before and after events and the Changed
 * suspension calls are all abstract. Only the non-generic GetEnumerator has a body, and it defers
 * to the generic one.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.Implementation
{
    using EventArgs = System.EventArgs;
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public abstract class CollectionOfIImagePtr : ChangedEventShareableBase, IReadOnlyCollection<IImage>, ICollection<IImage>, System.Collections.Generic.IList<IImage>, ICollectionEvents<IImage>
    {
        public const long SfItem = 1;
        public const long SfCount = 2;

        public abstract IImage this[int index] { get; set; }

        public abstract override IInteropHandle Handle { get; }

        public abstract override event EventHandler<ChangedEventArgs> Changed;

        public abstract event EventHandler<EventArgs> Clearing;

        public abstract event EventHandler<EventArgs> Cleared;

        public abstract event EventHandler<CollectionInsertEventArgs<IImage>> InsertingItem;

        public abstract event EventHandler<CollectionInsertEventArgs<IImage>> InsertedItem;

        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;

        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;

        public abstract event EventHandler<CollectionRemoveEventArgs<IImage>> RemovingItem;

        public abstract event EventHandler<CollectionRemoveEventArgs<IImage>> RemovedItem;

        public abstract event EventHandler<CollectionReplaceEventArgs<IImage>> ReplacingItem;

        public abstract event EventHandler<CollectionReplaceEventArgs<IImage>> ReplacedItem;

        /// <summary>
        /// Count is int while Capacity and Reserve use long. Code that compares Count with Capacity
        /// therefore has Count implicitly widened to long first.
        /// </summary>
        public abstract int Count { get; }

        public abstract bool IsReadOnly { get; }

        public abstract long Capacity { get; }

        /// <summary>
        /// ChangedEventSuspended is an int, not a bool. All three members are abstract here, so
        /// each subclass decides how SuspendChangedEvent and ResumeAndRaiseChangedEvent change this
        /// value and whether the calls nest.
        /// </summary>
        public abstract override int ChangedEventSuspended { get; }

        public abstract IImage GetItem(int index);

        public abstract void Add(IImage value);

        public abstract void Clear();

        public abstract bool Contains(IImage item);

        public abstract int IndexOf(IImage item);

        public abstract void Insert(int index, IImage value);

        /// <summary>
        /// setItem and the indexer setter are separate abstract members, and so are GetItem and the
        /// indexer getter. Nothing here ties each pair together, so a subclass that implements them
        /// differently gives callers different results depending on which one they use.
        /// </summary>
        public abstract void setItem(int index, IImage value);

        public abstract void Move(int fromIndex, int toIndex);

        public abstract bool Remove(IImage value);

        public abstract void RemoveAt(int index);

        public abstract void Reserve(long index);

        public abstract override void ResumeAndRaiseChangedEvent();

        public abstract override void SuspendChangedEvent();

        public abstract override TypeMeta GetTypeMeta();

        public abstract override string ToString();

        public abstract void CopyTo(IImage[] array, int arrayIndex);

        public abstract System.Collections.Generic.IEnumerator<IImage> GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
