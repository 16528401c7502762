/*
 * Sets out an abstract contract for an ordered collection of IRegion items that a subclass exposes
 * through an IInteropHandle. It combines list operations such as indexing, IndexOf, Insert, Move
 * and RemoveAt with before-and-after notification events. It also has a Changed event that can be
 * suspended. The class holds no state of its own, and only the explicit non-generic enumerator is
 * implemented.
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
    public abstract class CollectionOfIRegionPtr : ChangedEventShareableBase, IReadOnlyCollection<IRegion>, ICollection<IRegion>, System.Collections.Generic.IList<IRegion>, ICollectionEvents<IRegion>
    {
        /// <summary>
        /// SfItem (1) and SfCount (2) are declared with the same two values in each of these
        /// collection classes. Code reading them through any of the types sees the same numbers.
        /// </summary>
        public const long SfItem = 1;
        public const long SfCount = 2;

        public abstract IRegion this[int index] { get; set; }

        public abstract override IInteropHandle Handle { get; }

        public abstract override event EventHandler<ChangedEventArgs> Changed;

        public abstract event EventHandler<EventArgs> Clearing;

        public abstract event EventHandler<EventArgs> Cleared;

        public abstract event EventHandler<CollectionInsertEventArgs<IRegion>> InsertingItem;

        public abstract event EventHandler<CollectionInsertEventArgs<IRegion>> InsertedItem;

        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;

        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;

        public abstract event EventHandler<CollectionRemoveEventArgs<IRegion>> RemovingItem;

        public abstract event EventHandler<CollectionRemoveEventArgs<IRegion>> RemovedItem;

        public abstract event EventHandler<CollectionReplaceEventArgs<IRegion>> ReplacingItem;

        public abstract event EventHandler<CollectionReplaceEventArgs<IRegion>> ReplacedItem;

        public abstract int Count { get; }

        public abstract bool IsReadOnly { get; }

        public abstract long Capacity { get; }

        public abstract override int ChangedEventSuspended { get; }

        public abstract IRegion GetItem(int index);

        public abstract void Add(IRegion value);

        public abstract void Clear();

        public abstract bool Contains(IRegion item);

        public abstract int IndexOf(IRegion item);

        public abstract void Insert(int index, IRegion value);

        public abstract void setItem(int index, IRegion value);

        /// <summary>
        /// Move takes two int positions. Its effect on the items in between, and whether equal
        /// indices still raise MovingItem and MovedItem, is decided by the subclass.
        /// </summary>
        public abstract void Move(int fromIndex, int toIndex);

        public abstract bool Remove(IRegion value);

        public abstract void RemoveAt(int index);

        /// <summary>
        /// The parameter of Reserve is named index, yet it has the same long type as Capacity
        /// rather than the int used by the positional members.
        /// </summary>
        public abstract void Reserve(long index);

        public abstract override void ResumeAndRaiseChangedEvent();

        public abstract override void SuspendChangedEvent();

        public abstract override TypeMeta GetTypeMeta();

        public abstract override string ToString();

        public abstract void CopyTo(IRegion[] array, int arrayIndex);

        public abstract System.Collections.Generic.IEnumerator<IRegion> GetEnumerator();

        /// <summary>
        /// Because the implementation is explicit, it is reached only through an IEnumerable
        /// reference. It returns the abstract generic enumerator, so a subclass needs to write just
        /// that one.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
