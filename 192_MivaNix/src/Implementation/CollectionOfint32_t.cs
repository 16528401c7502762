/*
 * Declares an abstract list of int values with change events, following the same pattern as the
 * object collections beside it. Here the elements are value types, so none of the lookup or
 * removal calls deals with a null element. A subclass provides storage, the handle, the events and
 * the Changed suspension.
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
    public abstract class CollectionOfint32_t : ChangedEventShareableBase, IReadOnlyCollection<int>, ICollection<int>, System.Collections.Generic.IList<int>, ICollectionEvents<int>
    {
        public const long SfItem = 1;
        public const long SfCount = 2;

        /// <summary>
        /// Both the index and the element are int here, so the compiler cannot catch an index
        /// passed where a value was meant.
        /// </summary>
        public abstract int this[int index] { get; set; }

        public abstract override IInteropHandle Handle { get; }

        public abstract override event EventHandler<ChangedEventArgs> Changed;

        public abstract event EventHandler<EventArgs> Clearing;

        public abstract event EventHandler<EventArgs> Cleared;

        public abstract event EventHandler<CollectionInsertEventArgs<int>> InsertingItem;

        public abstract event EventHandler<CollectionInsertEventArgs<int>> InsertedItem;

        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;

        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;

        public abstract event EventHandler<CollectionRemoveEventArgs<int>> RemovingItem;

        public abstract event EventHandler<CollectionRemoveEventArgs<int>> RemovedItem;

        public abstract event EventHandler<CollectionReplaceEventArgs<int>> ReplacingItem;

        public abstract event EventHandler<CollectionReplaceEventArgs<int>> ReplacedItem;

        public abstract int Count { get; }

        public abstract bool IsReadOnly { get; }

        public abstract long Capacity { get; }

        public abstract override int ChangedEventSuspended { get; }

        public abstract int GetItem(int index);

        public abstract void Add(int value);

        public abstract void Clear();

        public abstract bool Contains(int item);

        public abstract int IndexOf(int item);

        /// <summary>
        /// Insert takes the index first and the value second, and both are int. Swapping them still
        /// compiles: Insert(0, 9) and Insert(9, 0) are both accepted.
        /// </summary>
        public abstract void Insert(int index, int value);

        public abstract void setItem(int index, int value);

        public abstract void Move(int fromIndex, int toIndex);

        /// <summary>
        /// By their parameter names, Remove takes an element value and RemoveAt a position, and
        /// both are int here. On a list holding 5, 0, 7, Remove(0) names the value 0, while
        /// RemoveAt(0) names the first slot, which holds 5.
        /// </summary>
        public abstract bool Remove(int value);

        public abstract void RemoveAt(int index);

        public abstract void Reserve(long index);

        public abstract override void ResumeAndRaiseChangedEvent();

        public abstract override void SuspendChangedEvent();

        public abstract override TypeMeta GetTypeMeta();

        public abstract override string ToString();

        public abstract void CopyTo(int[] array, int arrayIndex);

        public abstract System.Collections.Generic.IEnumerator<int> GetEnumerator();

        /// <summary>
        /// Non-generic enumeration yields object, so each int read through this path is boxed. A
        /// foreach over the class type uses the public generic GetEnumerator and avoids that.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
