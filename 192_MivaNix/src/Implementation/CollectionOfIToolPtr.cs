/*
 * Describes an abstract, indexable collection of ITool objects that reports every structural
 * change through paired events and a suspendable Changed event. Callers use it like a list: they
 * add, insert, move, remove, replace and enumerate. The subclass decides when each event fires
 * relative to the change and how suspension affects Changed. Only the non-generic enumerator is
 * implemented here.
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
    /// The CA1506 suppression applies only to this class and only to the analysis step. It does not
    /// change compiled behaviour.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public abstract class CollectionOfIToolPtr : ChangedEventShareableBase, IReadOnlyCollection<ITool>, ICollection<ITool>, System.Collections.Generic.IList<ITool>, ICollectionEvents<ITool>
    {
        public const long SfItem = 1;
        public const long SfCount = 2;

        /// <summary>
        /// The indexer and GetItem/setItem all address items by int position. None of them has a
        /// body here, so range checks and the exception for a bad index come from the subclass.
        /// </summary>
        public abstract ITool this[int index] { get; set; }

        public abstract override IInteropHandle Handle { get; }

        public abstract override event EventHandler<ChangedEventArgs> Changed;

        public abstract event EventHandler<EventArgs> Clearing;

        public abstract event EventHandler<EventArgs> Cleared;

        public abstract event EventHandler<CollectionInsertEventArgs<ITool>> InsertingItem;

        public abstract event EventHandler<CollectionInsertEventArgs<ITool>> InsertedItem;

        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;

        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;

        public abstract event EventHandler<CollectionRemoveEventArgs<ITool>> RemovingItem;

        public abstract event EventHandler<CollectionRemoveEventArgs<ITool>> RemovedItem;

        public abstract event EventHandler<CollectionReplaceEventArgs<ITool>> ReplacingItem;

        public abstract event EventHandler<CollectionReplaceEventArgs<ITool>> ReplacedItem;

        public abstract int Count { get; }

        public abstract bool IsReadOnly { get; }

        public abstract long Capacity { get; }

        public abstract override int ChangedEventSuspended { get; }

        public abstract ITool GetItem(int index);

        /// <summary>
        /// Add and Insert have no event of their own. Whether they raise InsertingItem and
        /// InsertedItem depends on the subclass.
        /// </summary>
        public abstract void Add(ITool value);

        public abstract void Clear();

        public abstract bool Contains(ITool item);

        public abstract int IndexOf(ITool item);

        public abstract void Insert(int index, ITool value);

        public abstract void setItem(int index, ITool value);

        public abstract void Move(int fromIndex, int toIndex);

        public abstract bool Remove(ITool value);

        public abstract void RemoveAt(int index);

        public abstract void Reserve(long index);

        public abstract override void ResumeAndRaiseChangedEvent();

        /// <summary>
        /// SuspendChangedEvent and ResumeAndRaiseChangedEvent are both abstract overrides. Each
        /// subclass therefore decides how the calls pair up and when Changed is finally raised.
        /// </summary>
        public abstract override void SuspendChangedEvent();

        public abstract override TypeMeta GetTypeMeta();

        public abstract override string ToString();

        public abstract void CopyTo(ITool[] array, int arrayIndex);

        public abstract System.Collections.Generic.IEnumerator<ITool> GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
