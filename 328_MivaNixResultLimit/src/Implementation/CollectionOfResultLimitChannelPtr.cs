/*
 * Declares the abstract shape of an editable, ordered list of ResultLimitChannel items backed by
 * an interop handle, and leaves every member except the non-generic enumerator to a subclass. It
 * exposes both the Cognex.Rbbt and the standard list and read-only list interfaces, so one object
 * serves both kinds of caller. It declares paired before and after events for clearing, inserting,
 * moving, removing and replacing items. The Changed event and the suspend/resume members inherited
 * from ChangedEventShareableBase are re-declared abstract, so the subclass owns all change
 * notification.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.ResultLimit.Implementation
{
    using EventArgs = System.EventArgs;
    public abstract class CollectionOfResultLimitChannelPtr :
        ChangedEventShareableBase,
        Cognex.Rbbt.IReadOnlyCollection<ResultLimitChannel>,
        IReadOnlyList<ResultLimitChannel>,
        Cognex.Rbbt.ICollection<ResultLimitChannel>,
        IList<ResultLimitChannel>,
        ICollectionEvents<ResultLimitChannel>
    {
        public abstract override IInteropHandle Handle { get; }

        /// <summary>
        /// SfItem and SfCount are each a single, distinct bit, so OR-ing them gives 0x3 with both
        /// set and neither hides the other.
        /// </summary>
        public const long SfItem = 0x1;
        public const long SfCount = 0x2;
        
        public abstract override event EventHandler<ChangedEventArgs> Changed;

        #region ICollectionEvents<ResultLimitChannel>

        /// <summary>
        /// Every kind of change is declared as an -ing and -ed pair, and raising both is left to
        /// the subclass.
        /// </summary>
        public abstract event EventHandler<EventArgs> Clearing;

        public abstract event EventHandler<EventArgs> Cleared;

        public abstract event EventHandler<CollectionInsertEventArgs<ResultLimitChannel>> InsertingItem;

        public abstract event EventHandler<CollectionInsertEventArgs<ResultLimitChannel>> InsertedItem;

        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;

        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;

        public abstract event EventHandler<CollectionRemoveEventArgs<ResultLimitChannel>> RemovingItem;

        public abstract event EventHandler<CollectionRemoveEventArgs<ResultLimitChannel>> RemovedItem;

        public abstract event EventHandler<CollectionReplaceEventArgs<ResultLimitChannel>> ReplacingItem;

        public abstract event EventHandler<CollectionReplaceEventArgs<ResultLimitChannel>> ReplacedItem;

        #endregion ICollectionEvents<ResultLimitChannel>

        #region ICollection<ResultLimitChannel>
        
        public abstract int Count { get; }

        public abstract bool IsReadOnly { get; }

        /// <summary>
        /// Capacity and Reserve use long, while Count and every index use int.
        /// </summary>
        public abstract long Capacity { get; }

        public abstract ResultLimitChannel GetItem(int index);
        
        public abstract void Add(ResultLimitChannel value);
        
        public abstract void Clear();
        
        public abstract bool Contains(ResultLimitChannel item);
        
        public abstract int IndexOf(ResultLimitChannel item);
        
        public abstract void Insert(int index, ResultLimitChannel value);
        
        /// <summary>
        /// setItem is a separate abstract method next to the settable indexer below, so a subclass
        /// must implement both.
        /// </summary>
        public abstract void setItem(int index, ResultLimitChannel value);
        
        public abstract void Move(int fromIndex, int toIndex);
        
        public abstract bool Remove(ResultLimitChannel value);
        
        public abstract void RemoveAt(int index);
        
        public abstract void Reserve(long index);

        public abstract override int ChangedEventSuspended { get; }

        public abstract override void ResumeAndRaiseChangedEvent();

        public abstract override void SuspendChangedEvent();
        
        public abstract override TypeMeta GetTypeMeta();

        public abstract override string ToString();

        public abstract void CopyTo(ResultLimitChannel[] array, int arrayIndex);

        public abstract IEnumerator<ResultLimitChannel> GetEnumerator();

        /// <summary>
        /// The non-generic enumerator only forwards to the abstract generic one, so a subclass
        /// writes a single enumerator.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

        public abstract ResultLimitChannel this[int index] { get; set; }

        #endregion ICollection<ResultLimitChannel>
    }
}
