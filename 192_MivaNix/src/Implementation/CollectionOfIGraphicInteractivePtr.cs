/*
 * Declares an abstract, ordered list of IGraphicInteractive items that also raises
 * before-and-after events for clearing, inserting, moving, removing and replacing. It also carries
 * a Changed event whose raising can be suspended and later resumed. Every member except the
 * non-generic enumerator is abstract. A concrete subclass therefore supplies the storage, the
 * interop Handle, the type metadata and all event raising.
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
    /// The suppression only silences the class-coupling analysis rule for this class and has no
    /// effect at run time.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public abstract class CollectionOfIGraphicInteractivePtr : ChangedEventShareableBase, IReadOnlyCollection<IGraphicInteractive>, ICollection<IGraphicInteractive>, System.Collections.Generic.IList<IGraphicInteractive>, ICollectionEvents<IGraphicInteractive>
    {
        /// <summary>
        /// These are public consts, so their values are compiled into every calling assembly. After
        /// changing one, those callers must be rebuilt to see the new value.
        /// </summary>
        public const long SfItem = 1;
        public const long SfCount = 2;

        public abstract IGraphicInteractive this[int index] { get; set; }

        public abstract override IInteropHandle Handle { get; }

        public abstract override event EventHandler<ChangedEventArgs> Changed;

        public abstract event EventHandler<EventArgs> Clearing;

        public abstract event EventHandler<EventArgs> Cleared;

        public abstract event EventHandler<CollectionInsertEventArgs<IGraphicInteractive>> InsertingItem;

        public abstract event EventHandler<CollectionInsertEventArgs<IGraphicInteractive>> InsertedItem;

        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;

        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;

        public abstract event EventHandler<CollectionRemoveEventArgs<IGraphicInteractive>> RemovingItem;

        public abstract event EventHandler<CollectionRemoveEventArgs<IGraphicInteractive>> RemovedItem;

        public abstract event EventHandler<CollectionReplaceEventArgs<IGraphicInteractive>> ReplacingItem;

        public abstract event EventHandler<CollectionReplaceEventArgs<IGraphicInteractive>> ReplacedItem;

        public abstract int Count { get; }

        public abstract bool IsReadOnly { get; }

        public abstract long Capacity { get; }

        public abstract override int ChangedEventSuspended { get; }

        public abstract IGraphicInteractive GetItem(int index);

        public abstract void Add(IGraphicInteractive value);

        public abstract void Clear();

        public abstract bool Contains(IGraphicInteractive item);

        public abstract int IndexOf(IGraphicInteractive item);

        public abstract void Insert(int index, IGraphicInteractive value);

        public abstract void setItem(int index, IGraphicInteractive value);

        public abstract void Move(int fromIndex, int toIndex);

        public abstract bool Remove(IGraphicInteractive value);

        public abstract void RemoveAt(int index);

        public abstract void Reserve(long index);

        public abstract override void ResumeAndRaiseChangedEvent();

        public abstract override void SuspendChangedEvent();

        public abstract override TypeMeta GetTypeMeta();

        public abstract override string ToString();

        public abstract void CopyTo(IGraphicInteractive[] array, int arrayIndex);

        public abstract System.Collections.Generic.IEnumerator<IGraphicInteractive> GetEnumerator();

        /// <summary>
        /// Routes non-generic enumeration to the abstract generic GetEnumerator. A subclass then
        /// writes one enumerator, and both enumeration paths return the same sequence.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
