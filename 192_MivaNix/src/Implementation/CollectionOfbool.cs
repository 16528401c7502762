/*
 * Declares the abstract base for a list of bool values that works as both a library collection and
 * a BCL IList and IReadOnlyList. It adds before-and-after events around clear, insert, move,
 * remove and replace. Every method, property and event except the non-generic enumerator is
 * abstract, so a concrete subclass tied to the native handle supplies all behaviour. The
 * change-suspension members and Changed override ChangedEventShareableBase and must be implemented
 * as well.
 */
using System;
using System.Collections.Generic;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.Implementation
{
    using EventArgs = System.EventArgs;
    public abstract class CollectionOfbool:ChangedEventShareableBase,Cognex.Rbbt.IReadOnlyCollection<bool>,System.Collections.Generic.IReadOnlyList<bool>,Cognex.Rbbt.ICollection<bool>,System.Collections.Generic.IList<bool>,Cognex.Rbbt.ICollectionEvents<bool>
    {
        public abstract override IInteropHandle Handle { get; }
        public abstract override event EventHandler<ChangedEventArgs> Changed;
        public abstract event EventHandler<EventArgs> Clearing;
        public abstract event EventHandler<EventArgs> Cleared;
        /// <summary>
        /// Insert, remove and replace events carry the bool affected; the move pair carries only
        /// CollectionMoveEventArgs.
        /// </summary>
        public abstract event EventHandler<CollectionInsertEventArgs<bool>> InsertingItem;
        public abstract event EventHandler<CollectionInsertEventArgs<bool>> InsertedItem;
        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;
        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;
        public abstract event EventHandler<CollectionRemoveEventArgs<bool>> RemovingItem;
        public abstract event EventHandler<CollectionRemoveEventArgs<bool>> RemovedItem;
        public abstract event EventHandler<CollectionReplaceEventArgs<bool>> ReplacingItem;
        public abstract event EventHandler<CollectionReplaceEventArgs<bool>> ReplacedItem;

        public const long SfItem = 1;
        public const long SfCount = 2;

        public abstract int Count { get; }
        public abstract bool IsReadOnly { get; }
        /// <summary>
        /// Capacity and Reserve are long-based, unlike the int Count and indices.
        /// </summary>
        public abstract long Capacity { get; }
        public abstract bool GetItem(int index);
        public abstract void Add(bool value);
        public abstract void Clear();
        public abstract bool Contains(bool item);
        public abstract int IndexOf(bool item);
        public abstract void Insert(int index, bool value);
        public abstract void setItem(int index, bool value);
        public abstract void Move(int fromIndex, int toIndex);
        /// <summary>
        /// Remove takes a value rather than an index; RemoveAt is the positional form.
        /// </summary>
        public abstract bool Remove(bool value);
        public abstract void RemoveAt(int index);
        public abstract void Reserve(long index);
        public abstract override int ChangedEventSuspended { get; }

        public abstract override void ResumeAndRaiseChangedEvent();

        public abstract override void SuspendChangedEvent();

        public abstract override TypeMeta GetTypeMeta();

        public abstract override string ToString();
        public abstract void CopyTo(bool[] array, int arrayIndex);
        public abstract IEnumerator<bool> GetEnumerator();
        /// <summary>
        /// The non-generic GetEnumerator reuses the generic enumerator, so both views of the list
        /// iterate identically.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public abstract bool this[int index]
        {
            get; set;
        }
    }

}
