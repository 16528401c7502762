/*
 * Declares the abstract base for a list of DataBinding items that serves both the library's own
 * collection interfaces and the BCL IList and IReadOnlyList. It also declares before-and-after
 * events for each kind of change. It holds no storage: every method, property and event except the
 * non-generic enumerator is abstract, so a concrete subclass backed by an interop handle must
 * supply them. The change-event suspension members are abstract overrides of
 * ChangedEventShareableBase, so each subclass must implement those too.
 */
using System;
using System.Collections.Generic;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;


namespace MivaNix.Implementation
{
    using EventArgs = System.EventArgs;
    public abstract class CollectionOfDataBindingPtr:ChangedEventShareableBase,Cognex.Rbbt.IReadOnlyCollection<DataBinding>,System.Collections.Generic.IReadOnlyList<DataBinding>,Cognex.Rbbt.ICollection<DataBinding>,System.Collections.Generic.IList<DataBinding>,Cognex.Rbbt.ICollectionEvents<DataBinding>
    {
        public abstract override IInteropHandle Handle { get; }
        public abstract override event EventHandler<ChangedEventArgs> Changed;
        public abstract event EventHandler<EventArgs> Clearing;
        public abstract event EventHandler<EventArgs> Cleared;
        /// <summary>
        /// Each operation has a pair of events, one named for the step before and one for after;
        /// their ordering and any cancellation are left to the subclass.
        /// </summary>
        public abstract event EventHandler<CollectionInsertEventArgs<DataBinding>> InsertingItem;
        public abstract event EventHandler<CollectionInsertEventArgs<DataBinding>> InsertedItem;
        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;
        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;
        public abstract event EventHandler<CollectionRemoveEventArgs<DataBinding>> RemovingItem;
        public abstract event EventHandler<CollectionRemoveEventArgs<DataBinding>> RemovedItem;
        public abstract event EventHandler<CollectionReplaceEventArgs<DataBinding>> ReplacingItem;
        public abstract event EventHandler<CollectionReplaceEventArgs<DataBinding>> ReplacedItem;

        public const long SfItem = 1;
        public const long SfCount = 2;

        public abstract int Count { get; }
        public abstract bool IsReadOnly { get; }
        /// <summary>
        /// Capacity and Reserve use long while Count and indices are int, so the types allow a
        /// capacity beyond int range.
        /// </summary>
        public abstract long Capacity { get; }
        public abstract DataBinding GetItem(int index);
        public abstract void Add(DataBinding value);
        public abstract void Clear();
        public abstract bool Contains(DataBinding item);
        public abstract int IndexOf(DataBinding item);
        public abstract void Insert(int index, DataBinding value);
        /// <summary>
        /// GetItem and setItem are separate abstract members from the indexer, and nothing here
        /// routes one through the other, so a subclass must keep them consistent.
        /// </summary>
        public abstract void setItem(int index, DataBinding value);
        public abstract void Move(int fromIndex, int toIndex);
        public abstract bool Remove(DataBinding value);
        public abstract void RemoveAt(int index);
        public abstract void Reserve(long index);
        public abstract override int ChangedEventSuspended { get; }

        public abstract override void ResumeAndRaiseChangedEvent();

        public abstract override void SuspendChangedEvent();

        public abstract override TypeMeta GetTypeMeta();

        public abstract override string ToString();
        public abstract void CopyTo(DataBinding[] array, int arrayIndex);
        public abstract IEnumerator<DataBinding> GetEnumerator();
        /// <summary>
        /// The non-generic enumerator forwards to the generic one, so both enumeration paths yield
        /// the same sequence.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public abstract DataBinding this[int index]
        {
            get; set;
        }
    }
}
