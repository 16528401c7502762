/*
 * Declares the abstract base for a list of Record items that satisfies the library's collection
 * interfaces together with the BCL IList and IReadOnlyList. It also declares before-and-after
 * event pairs for each kind of change. No storage lives here: all methods, properties and events
 * except the non-generic enumerator are abstract and must come from a concrete subclass that holds
 * the native handle. The suspension and Changed members override ChangedEventShareableBase, so
 * that contract is also the subclass's job.
 */
using System;
using System.Collections.Generic;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.Implementation
{
    using EventArgs = System.EventArgs;
    public abstract class CollectionOfRecordPtr:ChangedEventShareableBase,Cognex.Rbbt.IReadOnlyCollection<Record>,System.Collections.Generic.IReadOnlyList<Record>,Cognex.Rbbt.ICollection<Record>,System.Collections.Generic.IList<Record>,Cognex.Rbbt.ICollectionEvents<Record>
    {
        public abstract override IInteropHandle Handle { get; }
        public abstract override event EventHandler<ChangedEventArgs> Changed;
        public abstract event EventHandler<EventArgs> Clearing;
        public abstract event EventHandler<EventArgs> Cleared;
        public abstract event EventHandler<CollectionInsertEventArgs<Record>> InsertingItem;
        public abstract event EventHandler<CollectionInsertEventArgs<Record>> InsertedItem;
        /// <summary>
        /// Moves report positions through CollectionMoveEventArgs, while the other pairs carry the
        /// Record involved.
        /// </summary>
        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;
        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;
        public abstract event EventHandler<CollectionRemoveEventArgs<Record>> RemovingItem;
        public abstract event EventHandler<CollectionRemoveEventArgs<Record>> RemovedItem;
        public abstract event EventHandler<CollectionReplaceEventArgs<Record>> ReplacingItem;
        public abstract event EventHandler<CollectionReplaceEventArgs<Record>> ReplacedItem;

        public const long SfItem = 1;
        public const long SfCount = 2;

        public abstract int Count { get; }
        public abstract bool IsReadOnly { get; }
        /// <summary>
        /// Capacity is a long and Reserve takes a long, whereas Count and indices stay int.
        /// </summary>
        public abstract long Capacity { get; }
        public abstract Record GetItem(int index);
        public abstract void Add(Record value);
        public abstract void Clear();
        public abstract bool Contains(Record item);
        public abstract int IndexOf(Record item);
        public abstract void Insert(int index, Record value);
        /// <summary>
        /// Writing through setItem or through the indexer setter are separate abstract paths, so
        /// both must be implemented to behave alike.
        /// </summary>
        public abstract void setItem(int index, Record value);
        public abstract void Move(int fromIndex, int toIndex);
        public abstract bool Remove(Record value);
        public abstract void RemoveAt(int index);
        public abstract void Reserve(long index);
        public abstract override int ChangedEventSuspended { get; }

        public abstract override void ResumeAndRaiseChangedEvent();

        public abstract override void SuspendChangedEvent();

        public abstract override TypeMeta GetTypeMeta();

        public abstract override string ToString();
        public abstract void CopyTo(Record[] array, int arrayIndex);
        public abstract IEnumerator<Record> GetEnumerator();
        /// <summary>
        /// Iterating through the non-generic IEnumerable returns the same generic enumerator.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public abstract Record this[int index]
        {
            get; set;
        }
    }
}
