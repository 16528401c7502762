/*
 * Declares an abstract list of RectangleAffine values that notifies listeners of its changes.
 * Apart from the two constants and the untyped enumerator, each member is abstract. A subclass
 * therefore provides the interop handle, the element storage, and the add, insert, move, remove,
 * replace and clear operations. It also provides the matching pairs of events raised around each
 * change. Handle, Changed, ChangedEventSuspended and the suspend/resume calls override members
 * declared by ChangedEventShareableBase, so this type plugs into that base's change-event
 * handling. The only code with a body is the bridge from IEnumerable to the typed enumerator.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Cognex.Rbbt;
namespace MivaNix.Implementation {
  using MivaNix;
  public abstract class CollectionOfRectangleAffinePtr: ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<RectangleAffine>, IReadOnlyList<RectangleAffine>, System.Collections.Generic.IEnumerable<RectangleAffine>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyCollection<RectangleAffine>, Cognex.Rbbt.ICollection<RectangleAffine>, System.Collections.Generic.IList<RectangleAffine>, System.Collections.Generic.ICollection<RectangleAffine>, ICollectionEvents<RectangleAffine> {
    public const long SfItem = 1;
    public const long SfCount = 2;

    public abstract override Cognex.Rbbt.Interop.IInteropHandle Handle { get; }

    public abstract override event System.EventHandler<ChangedEventArgs> Changed;
    public abstract event System.EventHandler<System.EventArgs> Clearing;
    public abstract event System.EventHandler<System.EventArgs> Cleared;
    /// <summary>
    /// Insert, move, remove and replace each get a before event and an after event carrying the
    /// matching args type; move args are not generic because a move carries only positions.
    /// </summary>
    public abstract event System.EventHandler<CollectionInsertEventArgs<RectangleAffine>> InsertingItem;
    public abstract event System.EventHandler<CollectionInsertEventArgs<RectangleAffine>> InsertedItem;
    public abstract event System.EventHandler<CollectionMoveEventArgs> MovingItem;
    public abstract event System.EventHandler<CollectionMoveEventArgs> MovedItem;
    public abstract event System.EventHandler<CollectionRemoveEventArgs<RectangleAffine>> RemovingItem;
    public abstract event System.EventHandler<CollectionRemoveEventArgs<RectangleAffine>> RemovedItem;
    public abstract event System.EventHandler<CollectionReplaceEventArgs<RectangleAffine>> ReplacingItem;
    public abstract event System.EventHandler<CollectionReplaceEventArgs<RectangleAffine>> ReplacedItem;
    public abstract int Count {
      get;
    }
    public abstract bool IsReadOnly {
      get;
    }
    /// <summary>
    /// Capacity and Reserve take long while Count and every index are int, so a reserved capacity
    /// can exceed what the int-based API can address.
    /// </summary>
    public abstract long Capacity {
      get;
    }

    public abstract override int ChangedEventSuspended {
      get;
    }

    public abstract RectangleAffine GetItem(int index);
    public abstract void Add(RectangleAffine value);
    public abstract void Clear();
    public abstract bool Contains(RectangleAffine item);
    public abstract int IndexOf(RectangleAffine item);
    public abstract void Insert(int index, RectangleAffine value);
    /// <summary>
    /// setItem and the indexer setter are separate abstract members; nothing here makes one call
    /// the other, so a subclass keeps them consistent.
    /// </summary>
    public abstract void setItem(int index, RectangleAffine value);
    public abstract void Move(int fromIndex, int toIndex);
    public abstract bool Remove(RectangleAffine value);
    public abstract void RemoveAt(int index);
    public abstract void Reserve(long index);
    public abstract override void ResumeAndRaiseChangedEvent();
    public abstract override void SuspendChangedEvent();
    public abstract override MivaNix.Meta.TypeMeta GetTypeMeta();
    public abstract override string ToString();
    public abstract void CopyTo(RectangleAffine[] array, int arrayIndex);
    public abstract System.Collections.Generic.IEnumerator<RectangleAffine> GetEnumerator();
    /// <summary>
    /// This forwarding body is the only shared behaviour: non-generic callers get the same
    /// enumerator the subclass returns from the typed GetEnumerator.
    /// </summary>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      => this.GetEnumerator();
    public abstract RectangleAffine this[int index] { get; set; }
    #region Adapters

    #endregion
  }
}
