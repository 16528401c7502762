/*
 * Declares the abstract contract of a mutable, indexed collection of SimpleColor values that
 * carries a native interop handle and a set of before and after collection events. A derived class
 * supplies every member except the non-generic enumerator, including capacity, reservation, moving
 * and changed-event suspension.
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
  /// The class takes both the Cognex.Rbbt and the System.Collections.Generic read-only and mutable
  /// collection interfaces, so it fits callers of either.
  /// </summary>
  public abstract class CollectionOfSimpleColorPtr : ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<SimpleColor>, IReadOnlyList<SimpleColor>, IEnumerable<SimpleColor>, IEnumerable, System.Collections.Generic.IReadOnlyCollection<SimpleColor>, Cognex.Rbbt.ICollection<SimpleColor>, IList<SimpleColor>, System.Collections.Generic.ICollection<SimpleColor>, ICollectionEvents<SimpleColor>
  {
    public const long SfItem = 1;
    public const long SfCount = 2;

    /// <summary>
    /// Overriding the base handle as abstract leaves the choice of native handle to each derived
    /// class.
    /// </summary>
    public abstract override IInteropHandle Handle { get; }

    public abstract override event EventHandler<ChangedEventArgs> Changed;

    public abstract event EventHandler<EventArgs> Clearing;

    public abstract event EventHandler<EventArgs> Cleared;

    public abstract event EventHandler<CollectionInsertEventArgs<SimpleColor>> InsertingItem;

    public abstract event EventHandler<CollectionInsertEventArgs<SimpleColor>> InsertedItem;

    public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;

    public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;

    public abstract event EventHandler<CollectionRemoveEventArgs<SimpleColor>> RemovingItem;

    public abstract event EventHandler<CollectionRemoveEventArgs<SimpleColor>> RemovedItem;

    public abstract event EventHandler<CollectionReplaceEventArgs<SimpleColor>> ReplacingItem;

    public abstract event EventHandler<CollectionReplaceEventArgs<SimpleColor>> ReplacedItem;

    public abstract SimpleColor this[int index] { get; set; }

    public abstract int Count { get; }

    public abstract bool IsReadOnly { get; }

    public abstract long Capacity { get; }

    public abstract SimpleColor GetItem(int index);

    public abstract void Add(SimpleColor value);

    public abstract void Clear();

    public abstract bool Contains(SimpleColor item);

    public abstract void CopyTo(SimpleColor[] array, int arrayIndex);

    public abstract IEnumerator<SimpleColor> GetEnumerator();

    public abstract int IndexOf(SimpleColor item);

    public abstract void Insert(int index, SimpleColor value);

    public abstract void setItem(int index, SimpleColor value);

    public abstract void Move(int fromIndex, int toIndex);

    public abstract bool Remove(SimpleColor value);

    public abstract void RemoveAt(int index);

    /// <summary>
    /// Capacity and Reserve take long values, while Count and the indexer use int.
    /// </summary>
    public abstract void Reserve(long index);

    /// <summary>
    /// The changed-event suspension members from the base are made abstract again, so a derived
    /// class must implement them.
    /// </summary>
    public abstract override int ChangedEventSuspended { get; }

    public abstract override void ResumeAndRaiseChangedEvent();

    public abstract override void SuspendChangedEvent();

    public abstract override TypeMeta GetTypeMeta();

    public abstract override string ToString();

    /// <summary>
    /// Sends non-generic enumeration to the abstract generic GetEnumerator.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
  }
}
