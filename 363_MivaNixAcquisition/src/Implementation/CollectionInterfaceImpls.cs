/*
 * Declares two abstract collection bases for native-handle-backed lists: a mutable list of
 * AcqCustomProperty with change and per-operation events, and a read-only list of IFrameGrabber.
 * Neither base stores items or implements any operation itself; derived classes supply every
 * member. The only code here routes non-generic IEnumerable enumeration to the abstract generic
 * enumerator. The mutable base inherits from ChangedEventShareableBase and overrides its handle,
 * Changed event and changed-event suspension members, while the read-only base stands alone.
 */
namespace MivaNix.Acquisition.Implementation
{
    /// <summary>
    /// A strongly-typed collection of <see cref="AcqCustomProperty"/> objects.
    /// </summary>
    public abstract class CollectionOfAcqCustomPropertyPtr :
        ChangedEventShareableBase,
        Cognex.Rbbt.IReadOnlyCollection<AcqCustomProperty>,
        System.Collections.Generic.IReadOnlyList<AcqCustomProperty>,
        Cognex.Rbbt.ICollection<AcqCustomProperty>,
        System.Collections.Generic.IList<AcqCustomProperty>,
        Cognex.Rbbt.ICollectionEvents<AcqCustomProperty>
    {
        /// <summary>
        /// These two constants are distinct single bits, 1 and 2, so they can be combined with
        /// bitwise OR into one long mask; for example, 1 | 2 gives 3, which holds both.
        /// </summary>
        public const long SfItem = 1L;
        public const long SfCount = 2L;

        public abstract override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get;
        }

        public abstract override event System.EventHandler<ChangedEventArgs> Changed;
        public abstract event System.EventHandler<System.EventArgs> Clearing;
        public abstract event System.EventHandler<System.EventArgs> Cleared;
        public abstract event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<AcqCustomProperty>> InsertingItem;
        public abstract event System.EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<AcqCustomProperty>> InsertedItem;
        public abstract event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovingItem;
        public abstract event System.EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovedItem;
        public abstract event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<AcqCustomProperty>> RemovingItem;
        public abstract event System.EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<AcqCustomProperty>> RemovedItem;
        public abstract event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<AcqCustomProperty>> ReplacingItem;
        public abstract event System.EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<AcqCustomProperty>> ReplacedItem;

        public abstract int Count
        {
            get;
        }

        public abstract bool IsReadOnly
        {
            get;
        }

        /// <summary>
        /// Capacity and Reserve use long, while Count and every index use int.
        /// </summary>
        public abstract long Capacity
        {
            get;
        }

        public abstract override int ChangedEventSuspended
        {
            get;
        }

        public abstract AcqCustomProperty GetItem(int index);

        public abstract void Add(AcqCustomProperty value);

        public abstract void Clear();

        public abstract bool Contains(AcqCustomProperty item);

        public abstract int IndexOf(AcqCustomProperty item);

        public abstract void Insert(int index, AcqCustomProperty value);

        /// <summary>
        /// GetItem and setItem are abstract methods separate from the indexer below, and nothing
        /// here ties them to it, so a derived class must keep the two paths consistent.
        /// </summary>
        public abstract void setItem(int index, AcqCustomProperty value);

        public abstract void Move(int fromIndex, int toIndex);

        public abstract bool Remove(AcqCustomProperty value);

        public abstract void RemoveAt(int index);

        public abstract void Reserve(long index);

        public abstract override void ResumeAndRaiseChangedEvent();

        public abstract override void SuspendChangedEvent();

        public abstract override MivaNix.Meta.TypeMeta GetTypeMeta();

        public abstract override string ToString();

        public abstract void CopyTo(AcqCustomProperty[] array, int arrayIndex);

        public abstract System.Collections.Generic.IEnumerator<AcqCustomProperty> GetEnumerator();

        /// <summary>
        /// This single get/set indexer satisfies the indexer of both IList and IReadOnlyList.
        /// </summary>
        public abstract AcqCustomProperty this[int index]
        {
            get;
            set;
        }

        /// <summary>
        /// The explicit non-generic GetEnumerator forwards to the generic one, so enumerating
        /// through either interface yields the same sequence from the derived enumerator.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// A read-only collection of <see cref="IFrameGrabber"/> objects.
    /// </summary>
    public abstract class ReadOnlyCollectionOfIFrameGrabberPtr :
        Cognex.Rbbt.IReadOnlyCollection<IFrameGrabber>,
        System.Collections.Generic.IReadOnlyList<IFrameGrabber>
    {
        /// <summary>
        /// This base has no ChangedEventShareableBase parent, so Handle is declared abstract rather
        /// than as an override, and the class offers no events or mutators.
        /// </summary>
        public abstract Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get;
        }

        public abstract int Count
        {
            get;
        }

        public abstract IFrameGrabber GetItem(int index);

        public abstract void CopyTo(IFrameGrabber[] array, int arrayIndex);

        public abstract System.Collections.Generic.IEnumerator<IFrameGrabber> GetEnumerator();

        /// <summary>
        /// The indexer has only a getter, which is all that IReadOnlyList requires.
        /// </summary>
        public abstract IFrameGrabber this[int index]
        {
            get;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
