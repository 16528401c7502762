/*
 * Defines an abstract list contract for IGraphic items. Items can be read and written through the
 * indexer and also through GetItem and setItem. Add, Insert, Move and removal sit alongside -ing
 * and -ed event pairs for clear, insert, move, remove and replace. A suspendable Changed
 * notification comes from ChangedEventShareableBase. Subclasses own all behaviour; the only body
 * here forwards non-generic enumeration.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

#pragma warning disable 1591

namespace MivaNix.Implementation
{
    using EventArgs = System.EventArgs;
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public abstract class CollectionOfIGraphicPtr : ChangedEventShareableBase, IReadOnlyCollection<IGraphic>, ICollection<IGraphic>, System.Collections.Generic.IList<IGraphic>, ICollectionEvents<IGraphic>
    {
        public const long SfItem = 1;
        public const long SfCount = 2;

        public abstract IGraphic this[int index] { get; set; }

        /// <summary>
        /// Declared abstract override, which re-abstracts the base member. Each concrete subclass
        /// must then supply its own handle, even if ChangedEventShareableBase implements one.
        /// </summary>
        public abstract override IInteropHandle Handle { get; }

        public abstract override event EventHandler<ChangedEventArgs> Changed;

        public abstract event EventHandler<EventArgs> Clearing;

        public abstract event EventHandler<EventArgs> Cleared;

        public abstract event EventHandler<CollectionInsertEventArgs<IGraphic>> InsertingItem;

        public abstract event EventHandler<CollectionInsertEventArgs<IGraphic>> InsertedItem;

        /// <summary>
        /// The move events use a non-generic args type, unlike the insert, remove and replace
        /// events, so their args type does not carry the element type.
        /// </summary>
        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;

        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;

        public abstract event EventHandler<CollectionRemoveEventArgs<IGraphic>> RemovingItem;

        public abstract event EventHandler<CollectionRemoveEventArgs<IGraphic>> RemovedItem;

        public abstract event EventHandler<CollectionReplaceEventArgs<IGraphic>> ReplacingItem;

        public abstract event EventHandler<CollectionReplaceEventArgs<IGraphic>> ReplacedItem;

        public abstract int Count { get; }

        public abstract bool IsReadOnly { get; }

        public abstract long Capacity { get; }

        public abstract override int ChangedEventSuspended { get; }

        public abstract IGraphic GetItem(int index);

        public abstract void Add(IGraphic value);

        public abstract void Clear();

        public abstract bool Contains(IGraphic item);

        public abstract int IndexOf(IGraphic item);

        public abstract void Insert(int index, IGraphic value);

        public abstract void setItem(int index, IGraphic value);

        public abstract void Move(int fromIndex, int toIndex);

        public abstract bool Remove(IGraphic value);

        public abstract void RemoveAt(int index);

        public abstract void Reserve(long index);

        public abstract override void ResumeAndRaiseChangedEvent();

        public abstract override void SuspendChangedEvent();

        public abstract override TypeMeta GetTypeMeta();

        /// <summary>
        /// ToString is made abstract here, so every concrete subclass must override it instead of
        /// inheriting the one from object.
        /// </summary>
        public abstract override string ToString();

        public abstract void CopyTo(IGraphic[] array, int arrayIndex);

        public abstract System.Collections.Generic.IEnumerator<IGraphic> GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
