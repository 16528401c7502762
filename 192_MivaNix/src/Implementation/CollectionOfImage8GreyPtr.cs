/*
 * Unlike the interface-typed collections beside it, this abstract list holds the concrete
 * Image8Grey type. It still has the same shape: positional access, Move and Reserve, paired
 * before-and-after events, and Changed notification with suspend and resume. Every operation is
 * left to a subclass that backs the list with an IInteropHandle. The non-generic enumerator is the
 * only body and simply calls the generic one.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.Implementation
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// With no using for System.Collections.Generic, the unqualified ICollection and
    /// IReadOnlyCollection names resolve through the enclosing or imported namespaces. IList is
    /// fully qualified.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public abstract class CollectionOfImage8GreyPtr : ChangedEventShareableBase, IReadOnlyCollection<Image8Grey>, ICollection<Image8Grey>, System.Collections.Generic.IList<Image8Grey>, ICollectionEvents<Image8Grey>
    {
        public const long SfItem = 1;
        public const long SfCount = 2;

        /// <summary>
        /// The indexer is abstract in both directions. Reads and writes by position behave only as
        /// the subclass defines, including at Count and below zero.
        /// </summary>
        public abstract Image8Grey this[int index] { get; set; }

        public abstract override IInteropHandle Handle { get; }

        public abstract override event EventHandler<ChangedEventArgs> Changed;

        public abstract event EventHandler<EventArgs> Clearing;

        public abstract event EventHandler<EventArgs> Cleared;

        public abstract event EventHandler<CollectionInsertEventArgs<Image8Grey>> InsertingItem;

        public abstract event EventHandler<CollectionInsertEventArgs<Image8Grey>> InsertedItem;

        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;

        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;

        public abstract event EventHandler<CollectionRemoveEventArgs<Image8Grey>> RemovingItem;

        public abstract event EventHandler<CollectionRemoveEventArgs<Image8Grey>> RemovedItem;

        public abstract event EventHandler<CollectionReplaceEventArgs<Image8Grey>> ReplacingItem;

        public abstract event EventHandler<CollectionReplaceEventArgs<Image8Grey>> ReplacedItem;

        public abstract int Count { get; }

        public abstract bool IsReadOnly { get; }

        public abstract long Capacity { get; }

        public abstract override int ChangedEventSuspended { get; }

        public abstract Image8Grey GetItem(int index);

        public abstract void Add(Image8Grey value);

        public abstract void Clear();

        /// <summary>
        /// Contains, IndexOf and Remove all take an Image8Grey to look up. How two items are judged
        /// equal is up to the subclass.
        /// </summary>
        public abstract bool Contains(Image8Grey item);

        public abstract int IndexOf(Image8Grey item);

        public abstract void Insert(int index, Image8Grey value);

        public abstract void setItem(int index, Image8Grey value);

        public abstract void Move(int fromIndex, int toIndex);

        public abstract bool Remove(Image8Grey value);

        public abstract void RemoveAt(int index);

        public abstract void Reserve(long index);

        public abstract override void ResumeAndRaiseChangedEvent();

        public abstract override void SuspendChangedEvent();

        public abstract override TypeMeta GetTypeMeta();

        public abstract override string ToString();

        /// <summary>
        /// CopyTo has no body here. Checking array and arrayIndex, and handling an array too short
        /// to hold Count items, are the subclass's job.
        /// </summary>
        public abstract void CopyTo(Image8Grey[] array, int arrayIndex);

        public abstract System.Collections.Generic.IEnumerator<Image8Grey> GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
