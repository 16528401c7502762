/*
 * Declares the abstract base for a list of double values that serves both the library's collection
 * interfaces and the BCL IList and IReadOnlyList. Each kind of change has a declared
 * before-and-after event pair. Storage, native access and event raising all belong to a concrete
 * subclass, since every method, property and event except the non-generic enumerator is abstract.
 * Changed and the suspension members override ChangedEventShareableBase, so the subclass covers
 * those too.
 */
using System;
using System.Collections.Generic;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.Implementation
{
    using EventArgs = System.EventArgs;
    public abstract class CollectionOfdouble:ChangedEventShareableBase,Cognex.Rbbt.IReadOnlyCollection<double>,System.Collections.Generic.IReadOnlyList<double>,Cognex.Rbbt.ICollection<double>,System.Collections.Generic.IList<double>,Cognex.Rbbt.ICollectionEvents<double>
    {
        public abstract override IInteropHandle Handle { get; }
        public abstract override event EventHandler<ChangedEventArgs> Changed;
        public abstract event EventHandler<EventArgs> Clearing;
        public abstract event EventHandler<EventArgs> Cleared;
        public abstract event EventHandler<CollectionInsertEventArgs<double>> InsertingItem;
        public abstract event EventHandler<CollectionInsertEventArgs<double>> InsertedItem;
        /// <summary>
        /// The move pair uses CollectionMoveEventArgs without a value type; the other pairs carry
        /// the double involved.
        /// </summary>
        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;
        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;
        public abstract event EventHandler<CollectionRemoveEventArgs<double>> RemovingItem;
        public abstract event EventHandler<CollectionRemoveEventArgs<double>> RemovedItem;
        public abstract event EventHandler<CollectionReplaceEventArgs<double>> ReplacingItem;
        public abstract event EventHandler<CollectionReplaceEventArgs<double>> ReplacedItem;

        public const long SfItem = 1;
        public const long SfCount = 2;

        public abstract int Count { get; }
        public abstract bool IsReadOnly { get; }
        /// <summary>
        /// Capacity and Reserve are long while Count and indices are int.
        /// </summary>
        public abstract long Capacity { get; }
        public abstract double GetItem(int index);
        public abstract void Add(double value);
        public abstract void Clear();
        public abstract bool Contains(double item);
        /// <summary>
        /// How Contains, IndexOf and Remove compare doubles is left to the subclass.
        /// </summary>
        public abstract int IndexOf(double item);
        public abstract void Insert(int index, double value);
        public abstract void setItem(int index, double value);
        public abstract void Move(int fromIndex, int toIndex);
        public abstract bool Remove(double value);
        public abstract void RemoveAt(int index);
        public abstract void Reserve(long index);
        public abstract override int ChangedEventSuspended { get; }

        public abstract override void ResumeAndRaiseChangedEvent();

        public abstract override void SuspendChangedEvent();

        public abstract override TypeMeta GetTypeMeta();

        public abstract override string ToString();
        public abstract void CopyTo(double[] array, int arrayIndex);
        public abstract IEnumerator<double> GetEnumerator();
        /// <summary>
        /// The non-generic enumerator returns the generic one, so both paths yield the same values.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public abstract double this[int index]
        {
            get; set;
        }
    }

}
