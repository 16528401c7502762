using System;
using System.Collections.Generic;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.Implementation
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// Abstract base for a natively backed, observable list of ToolPin; derived classes implement
    /// storage, events and change suspension.
    /// </summary>
    public abstract class CollectionOfToolPinPtr:ChangedEventShareableBase,Cognex.Rbbt.IReadOnlyCollection<ToolPin>,System.Collections.Generic.IReadOnlyList<ToolPin>,Cognex.Rbbt.ICollection<ToolPin>,System.Collections.Generic.IList<ToolPin>,Cognex.Rbbt.ICollectionEvents<ToolPin>
    {
        public abstract override IInteropHandle Handle { get; }
        public abstract override event EventHandler<ChangedEventArgs> Changed;
        public abstract event EventHandler<EventArgs> Clearing;
        public abstract event EventHandler<EventArgs> Cleared;
        public abstract event EventHandler<CollectionInsertEventArgs<ToolPin>> InsertingItem;
        public abstract event EventHandler<CollectionInsertEventArgs<ToolPin>> InsertedItem;
        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;
        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;
        public abstract event EventHandler<CollectionRemoveEventArgs<ToolPin>> RemovingItem;
        public abstract event EventHandler<CollectionRemoveEventArgs<ToolPin>> RemovedItem;
        public abstract event EventHandler<CollectionReplaceEventArgs<ToolPin>> ReplacingItem;
        public abstract event EventHandler<CollectionReplaceEventArgs<ToolPin>> ReplacedItem;

        /// <summary>
        /// The numeric values are fixed and are exposed as public constants; keep them unchanged
        /// for callers that compare against them.
        /// </summary>
        public const long SfItem = 1;
        public const long SfCount = 2;

        public abstract int Count { get; }
        public abstract bool IsReadOnly { get; }
        /// <summary>
        /// Capacity and Reserve use long while Count and indexes use int.
        /// </summary>
        public abstract long Capacity { get; }
        public abstract ToolPin GetItem(int index);
        public abstract void Add(ToolPin value);
        public abstract void Clear();
        public abstract bool Contains(ToolPin item);
        public abstract int IndexOf(ToolPin item);
        public abstract void Insert(int index, ToolPin value);
        public abstract void setItem(int index, ToolPin value);
        public abstract void Move(int fromIndex, int toIndex);
        public abstract bool Remove(ToolPin value);
        public abstract void RemoveAt(int index);
        public abstract void Reserve(long index);
        public abstract override int ChangedEventSuspended { get; }

        public abstract override void ResumeAndRaiseChangedEvent();

        public abstract override void SuspendChangedEvent();

        public abstract override TypeMeta GetTypeMeta();

        public abstract override string ToString();
        public abstract void CopyTo(ToolPin[] array, int arrayIndex);
        public abstract IEnumerator<ToolPin> GetEnumerator();
        /// <summary>
        /// The non-generic enumerator forwards to the typed one, so both walk the same sequence.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public abstract ToolPin this[int index]
        {
            get; set;
        }
    }
}
