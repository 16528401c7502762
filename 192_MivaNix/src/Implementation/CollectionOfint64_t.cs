/*
 * Provides the abstract contract for a list of long values, with paired events for each kind of
 * change and a Changed notification that can be suspended. Positions and Count stay int, while
 * elements, Capacity and the Reserve argument are long. The subclass implements storage, events
 * and suspension, and the non-generic enumerator forwards to the generic one.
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
    public abstract class CollectionOfint64_t : ChangedEventShareableBase, IReadOnlyCollection<long>, ICollection<long>, System.Collections.Generic.IList<long>, ICollectionEvents<long>
    {
        public const long SfItem = 1;
        public const long SfCount = 2;

        /// <summary>
        /// Elements are long but positions stay int. Even though Capacity and Reserve use long, no
        /// position above int.MaxValue can be addressed.
        /// </summary>
        public abstract long this[int index] { get; set; }

        public abstract override IInteropHandle Handle { get; }

        public abstract override event EventHandler<ChangedEventArgs> Changed;

        public abstract event EventHandler<EventArgs> Clearing;

        public abstract event EventHandler<EventArgs> Cleared;

        public abstract event EventHandler<CollectionInsertEventArgs<long>> InsertingItem;

        public abstract event EventHandler<CollectionInsertEventArgs<long>> InsertedItem;

        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;

        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;

        public abstract event EventHandler<CollectionRemoveEventArgs<long>> RemovingItem;

        public abstract event EventHandler<CollectionRemoveEventArgs<long>> RemovedItem;

        public abstract event EventHandler<CollectionReplaceEventArgs<long>> ReplacingItem;

        public abstract event EventHandler<CollectionReplaceEventArgs<long>> ReplacedItem;

        public abstract int Count { get; }

        public abstract bool IsReadOnly { get; }

        public abstract long Capacity { get; }

        public abstract override int ChangedEventSuspended { get; }

        public abstract long GetItem(int index);

        public abstract void Add(long value);

        public abstract void Clear();

        public abstract bool Contains(long item);

        public abstract int IndexOf(long item);

        public abstract void Insert(int index, long value);

        public abstract void setItem(int index, long value);

        public abstract void Move(int fromIndex, int toIndex);

        /// <summary>
        /// Remove(long) is the only Remove overload. A call such as Remove(3) with an int argument
        /// converts 3 to long and binds here, not to RemoveAt.
        /// </summary>
        public abstract bool Remove(long value);

        public abstract void RemoveAt(int index);

        /// <summary>
        /// Reserve takes a long, matching Capacity, so a request larger than int.MaxValue compiles
        /// even though Count can never exceed that.
        /// </summary>
        public abstract void Reserve(long index);

        public abstract override void ResumeAndRaiseChangedEvent();

        public abstract override void SuspendChangedEvent();

        public abstract override TypeMeta GetTypeMeta();

        public abstract override string ToString();

        public abstract void CopyTo(long[] array, int arrayIndex);

        public abstract System.Collections.Generic.IEnumerator<long> GetEnumerator();

        /// <summary>
        /// This path hands out each long as object, boxing it. Generic enumeration through the
        /// class type does not box.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
