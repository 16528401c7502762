/*
 * Declares the abstract shape of a mutable, indexed collection of ColorRange values that also
 * carries a native interop handle and raises collection events. Every member except the
 * non-generic enumerator is abstract. A derived class therefore supplies the storage, the event
 * raising and the tie to the native object, while this type fixes what list, read-only list and
 * event-aware callers can rely on.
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
  /// The class implements both the Cognex.Rbbt and the System.Collections.Generic read-only and
  /// mutable collection interfaces, so one instance can be passed to code written against either
  /// family.
  /// </summary>
  public abstract class CollectionOfColorRangePtr : ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<ColorRange>, IReadOnlyList<ColorRange>, IEnumerable<ColorRange>, IEnumerable, System.Collections.Generic.IReadOnlyCollection<ColorRange>, Cognex.Rbbt.ICollection<ColorRange>, IList<ColorRange>, System.Collections.Generic.ICollection<ColorRange>, ICollectionEvents<ColorRange>
  {
    public const long SfItem = 1;
    public const long SfCount = 2;

    /// <summary>
    /// Re-declaring the base handle as abstract forces each derived collection to report its own
    /// native handle.
    /// </summary>
    public abstract override IInteropHandle Handle { get; }

    public abstract override event EventHandler<ChangedEventArgs> Changed;

    public abstract event EventHandler<EventArgs> Clearing;

    public abstract event EventHandler<EventArgs> Cleared;

    public abstract event EventHandler<CollectionInsertEventArgs<ColorRange>> InsertingItem;

    public abstract event EventHandler<CollectionInsertEventArgs<ColorRange>> InsertedItem;

    public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;

    public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;

    public abstract event EventHandler<CollectionRemoveEventArgs<ColorRange>> RemovingItem;

    public abstract event EventHandler<CollectionRemoveEventArgs<ColorRange>> RemovedItem;

    public abstract event EventHandler<CollectionReplaceEventArgs<ColorRange>> ReplacingItem;

    public abstract event EventHandler<CollectionReplaceEventArgs<ColorRange>> ReplacedItem;

    public abstract ColorRange this[int index] { get; set; }

    public abstract int Count { get; }

    public abstract bool IsReadOnly { get; }

    public abstract long Capacity { get; }

    public abstract ColorRange GetItem(int index);

    public abstract void Add(ColorRange value);

    public abstract void Clear();

    public abstract bool Contains(ColorRange item);

    public abstract void CopyTo(ColorRange[] array, int arrayIndex);

    public abstract IEnumerator<ColorRange> GetEnumerator();

    public abstract int IndexOf(ColorRange item);

    public abstract void Insert(int index, ColorRange value);

    public abstract void setItem(int index, ColorRange value);

    public abstract void Move(int fromIndex, int toIndex);

    public abstract bool Remove(ColorRange value);

    public abstract void RemoveAt(int index);

    public abstract void Reserve(long index);

    public abstract override int ChangedEventSuspended { get; }

    public abstract override void ResumeAndRaiseChangedEvent();

    public abstract override void SuspendChangedEvent();

    public abstract override TypeMeta GetTypeMeta();

    public abstract override string ToString();

    /// <summary>
    /// The non-generic enumerator forwards to the abstract generic GetEnumerator, so a foreach
    /// through either interface uses the same derived implementation.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
  }
}
