/*
 * Declares an abstract list of Rectangle values with change notifications. The two constants and
 * the untyped enumerator are concrete; every other member is abstract. A subclass owns the interop
 * handle, the storage and every mutating operation. It also owns the before/after events raised
 * around clear, insert, move, remove and replace. The handle, Changed, ChangedEventSuspended and
 * suspend/resume members override ChangedEventShareableBase. Untyped enumeration is sent to the
 * typed GetEnumerator so there is one iteration path.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Cognex.Rbbt;
namespace MivaNix.Implementation {
  using MivaNix;
  public abstract class CollectionOfRectanglePtr: ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<Rectangle>, IReadOnlyList<Rectangle>, System.Collections.Generic.IEnumerable<Rectangle>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyCollection<Rectangle>, Cognex.Rbbt.ICollection<Rectangle>, System.Collections.Generic.IList<Rectangle>, System.Collections.Generic.ICollection<Rectangle>, ICollectionEvents<Rectangle> {
    public const long SfItem = 1;
    public const long SfCount = 2;

    public abstract override Cognex.Rbbt.Interop.IInteropHandle Handle { get; }

    public abstract override event System.EventHandler<ChangedEventArgs> Changed;
    public abstract event System.EventHandler<System.EventArgs> Clearing;
    public abstract event System.EventHandler<System.EventArgs> Cleared;
    /// <summary>
    /// Events are declared in before/after pairs per operation; this type raises none of them
    /// itself, so their timing relative to the change is defined by the subclass.
    /// </summary>
    public abstract event System.EventHandler<CollectionInsertEventArgs<Rectangle>> InsertingItem;
    public abstract event System.EventHandler<CollectionInsertEventArgs<Rectangle>> InsertedItem;
    public abstract event System.EventHandler<CollectionMoveEventArgs> MovingItem;
    public abstract event System.EventHandler<CollectionMoveEventArgs> MovedItem;
    public abstract event System.EventHandler<CollectionRemoveEventArgs<Rectangle>> RemovingItem;
    public abstract event System.EventHandler<CollectionRemoveEventArgs<Rectangle>> RemovedItem;
    public abstract event System.EventHandler<CollectionReplaceEventArgs<Rectangle>> ReplacingItem;
    public abstract event System.EventHandler<CollectionReplaceEventArgs<Rectangle>> ReplacedItem;
    public abstract int Count {
      get;
    }
    public abstract bool IsReadOnly {
      get;
    }
    public abstract long Capacity {
      get;
    }

    public abstract override int ChangedEventSuspended {
      get;
    }

    /// <summary>
    /// The positional accessors GetItem and setItem duplicate the indexer's get and set as separate
    /// abstract members, and both must be implemented to agree.
    /// </summary>
    public abstract Rectangle GetItem(int index);
    public abstract void Add(Rectangle value);
    public abstract void Clear();
    public abstract bool Contains(Rectangle item);
    public abstract int IndexOf(Rectangle item);
    public abstract void Insert(int index, Rectangle value);
    public abstract void setItem(int index, Rectangle value);
    public abstract void Move(int fromIndex, int toIndex);
    public abstract bool Remove(Rectangle value);
    public abstract void RemoveAt(int index);
    public abstract void Reserve(long index);
    /// <summary>
    /// Change-event suspension is declared only as abstract overrides here; its counting and the
    /// raise on resume live in the subclass, with ChangedEventSuspended reported as an int.
    /// </summary>
    public abstract override void ResumeAndRaiseChangedEvent();
    public abstract override void SuspendChangedEvent();
    public abstract override MivaNix.Meta.TypeMeta GetTypeMeta();
    public abstract override string ToString();
    public abstract void CopyTo(Rectangle[] array, int arrayIndex);
    public abstract System.Collections.Generic.IEnumerator<Rectangle> GetEnumerator();
    /// <summary>
    /// The non-generic GetEnumerator is implemented explicitly and simply returns the typed
    /// enumerator, so only one enumerator has to be written.
    /// </summary>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      => this.GetEnumerator();
    public abstract Rectangle this[int index] { get; set; }
    #region Adapters

    #endregion
  }
}
