/*
 * Declares an abstract base for a list of Vect2 values that is reached through an interop handle.
 * A subclass supplies every operation, including the change events. The only member implemented
 * here is the non-generic enumerator, which forwards to the generic one, so a subclass writes
 * enumeration once.
 */
namespace MivaNix.Implementation
{
    using EventArgs = System.EventArgs;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;

    public abstract class CollectionOfVect2Ptr : ChangedEventShareableBase,
        Cognex.Rbbt.IReadOnlyCollection<Vect2>,
        System.Collections.Generic.IReadOnlyList<Vect2>,
        System.Collections.Generic.IEnumerable<Vect2>,
        System.Collections.IEnumerable,
        System.Collections.Generic.IReadOnlyCollection<Vect2>,
        Cognex.Rbbt.ICollection<Vect2>,
        System.Collections.Generic.IList<Vect2>,
        System.Collections.Generic.ICollection<Vect2>,
        Cognex.Rbbt.ICollectionEvents<Vect2>
    {
        /// <summary>
        /// Each flag is a distinct single bit (1 and 2), so they can be OR-ed into one long mask
        /// and tested with bitwise AND without interfering.
        /// </summary>
        public const long SfItem = 0x0000000000000001;
        public const long SfCount = 0x0000000000000002;

        public abstract override IInteropHandle Handle { get; }

        public abstract override event EventHandler<ChangedEventArgs> Changed;
        public abstract event EventHandler<EventArgs> Clearing;
        public abstract event EventHandler<EventArgs> Cleared;
        public abstract event EventHandler<CollectionInsertEventArgs<Vect2>> InsertingItem;
        public abstract event EventHandler<CollectionInsertEventArgs<Vect2>> InsertedItem;
        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;
        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;
        public abstract event EventHandler<CollectionRemoveEventArgs<Vect2>> RemovingItem;
        public abstract event EventHandler<CollectionRemoveEventArgs<Vect2>> RemovedItem;
        public abstract event EventHandler<CollectionReplaceEventArgs<Vect2>> ReplacingItem;
        public abstract event EventHandler<CollectionReplaceEventArgs<Vect2>> ReplacedItem;

        public abstract int Count { get; }

        public abstract bool IsReadOnly { get; }

        /// <summary>
        /// Capacity is a long while Count is an int, so capacity is reported over a wider range
        /// than the element count.
        /// </summary>
        public abstract long Capacity { get; }

        public abstract override int ChangedEventSuspended { get; }

        public abstract Vect2 GetItem(int index);

        public abstract void Add(Vect2 value);

        public abstract void Clear();

        public abstract bool Contains(Vect2 item);

        public abstract int IndexOf(Vect2 item);

        public abstract void Insert(int index, Vect2 value);

        public abstract void setItem(int index, Vect2 value);

        public abstract void Move(int fromIndex, int toIndex);

        public abstract bool Remove(Vect2 value);

        public abstract void RemoveAt(int index);

        /// <summary>
        /// Reserve takes a long, which matches Capacity rather than the int used for Count and
        /// indexes.
        /// </summary>
        public abstract void Reserve(long index);

        public abstract override void ResumeAndRaiseChangedEvent();

        public abstract override void SuspendChangedEvent();

        public abstract override TypeMeta GetTypeMeta();

        public abstract override string ToString();

        public abstract void CopyTo(Vect2[] array, int arrayIndex);

        public abstract System.Collections.Generic.IEnumerator<Vect2> GetEnumerator();

        public abstract Vect2 this[int index] { get; set; }

        #region IReadOnlyList

        /// <summary>
        /// Explicit non-generic IEnumerable member that returns the abstract generic enumerator, so
        /// an untyped foreach sees the same sequence as a typed one.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        /// <summary>
        /// The constructor is protected, so instances exist only through a concrete subclass that
        /// provides the handle and all abstract members.
        /// </summary>
        protected CollectionOfVect2Ptr()
        {
        }
    }

    }
