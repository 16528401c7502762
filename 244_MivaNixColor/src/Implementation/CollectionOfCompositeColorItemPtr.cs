/*
 * Declares the abstract contract of a mutable, indexed collection of CompositeColorItem values
 * bound to a native interop handle, with paired events for clearing, inserting, moving, removing
 * and replacing items. Only the non-generic enumerator has a body here, so ordering, storage and
 * event raising all come from a derived class.
 */
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;
using System;
using System.Collections;
using System.Collections.Generic;

namespace MivaNix.Color.Implementation
{
    using EventArgs = System.EventArgs;
  /// <summary>
  /// Implementing the Cognex.Rbbt and the System.Collections.Generic collection interfaces together
  /// lets the same object serve either API without an adapter.
  /// </summary>
  public abstract class CollectionOfCompositeColorItemPtr : ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<CompositeColorItem>, IReadOnlyList<CompositeColorItem>, IEnumerable<CompositeColorItem>, IEnumerable, System.Collections.Generic.IReadOnlyCollection<CompositeColorItem>, Cognex.Rbbt.ICollection<CompositeColorItem>, IList<CompositeColorItem>, System.Collections.Generic.ICollection<CompositeColorItem>, ICollectionEvents<CompositeColorItem>
  {
    public const long SfItem = 1;
    public const long SfCount = 2;

    /// <summary>
    /// Each derived collection must expose its own handle because the base member is overridden as
    /// abstract.
    /// </summary>
    public abstract override IInteropHandle Handle { get; }

    public abstract override event EventHandler<ChangedEventArgs> Changed;

    public abstract event EventHandler<EventArgs> Clearing;

    public abstract event EventHandler<EventArgs> Cleared;

    public abstract event EventHandler<CollectionInsertEventArgs<CompositeColorItem>> InsertingItem;

    public abstract event EventHandler<CollectionInsertEventArgs<CompositeColorItem>> InsertedItem;

    public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;

    public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;

    public abstract event EventHandler<CollectionRemoveEventArgs<CompositeColorItem>> RemovingItem;

    public abstract event EventHandler<CollectionRemoveEventArgs<CompositeColorItem>> RemovedItem;

    public abstract event EventHandler<CollectionReplaceEventArgs<CompositeColorItem>> ReplacingItem;

    public abstract event EventHandler<CollectionReplaceEventArgs<CompositeColorItem>> ReplacedItem;

    public abstract CompositeColorItem this[int index] { get; set; }

    public abstract int Count { get; }

    public abstract bool IsReadOnly { get; }

    public abstract long Capacity { get; }

    /// <summary>
    /// GetItem and the indexer are separate abstract members, so a derived class has to provide
    /// both.
    /// </summary>
    public abstract CompositeColorItem GetItem(int index);

    public abstract void Add(CompositeColorItem value);

    public abstract void Clear();

    public abstract bool Contains(CompositeColorItem item);

    public abstract void CopyTo(CompositeColorItem[] array, int arrayIndex);

    public abstract IEnumerator<CompositeColorItem> GetEnumerator();

    public abstract int IndexOf(CompositeColorItem item);

    public abstract void Insert(int index, CompositeColorItem value);

    public abstract void setItem(int index, CompositeColorItem value);

    public abstract void Move(int fromIndex, int toIndex);

    public abstract bool Remove(CompositeColorItem value);

    public abstract void RemoveAt(int index);

    public abstract void Reserve(long index);

    /// <summary>
    /// The suspend and resume members of the changed-event base are re-declared abstract, so the
    /// derived class alone decides how suspension is tracked and when the Changed event fires
    /// afterward.
    /// </summary>
    public abstract override int ChangedEventSuspended { get; }

    public abstract override void ResumeAndRaiseChangedEvent();

    public abstract override void SuspendChangedEvent();

    public abstract override TypeMeta GetTypeMeta();

    public abstract override string ToString();

    /// <summary>
    /// Routes non-generic enumeration to the generic abstract GetEnumerator, keeping one
    /// enumeration implementation.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
  }
}
