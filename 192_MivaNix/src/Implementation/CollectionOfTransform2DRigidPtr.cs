/*
 * Declares an abstract, change-notifying list of Transform2DRigid values. Apart from the two
 * constants and the untyped enumerator, every member is abstract. A subclass supplies the interop
 * handle, the element storage and the add, insert, move, remove, replace and clear operations. It
 * also raises the before and after events paired with each of those operations. Handle, Changed,
 * ChangedEventSuspended and the suspend/resume calls override members declared in
 * ChangedEventShareableBase. The single concrete method hands untyped enumeration to the typed
 * GetEnumerator.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Cognex.Rbbt;
namespace MivaNix.Implementation {
  using MivaNix;
  public abstract class CollectionOfTransform2DRigidPtr: ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<Transform2DRigid>, IReadOnlyList<Transform2DRigid>, System.Collections.Generic.IEnumerable<Transform2DRigid>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyCollection<Transform2DRigid>, Cognex.Rbbt.ICollection<Transform2DRigid>, System.Collections.Generic.IList<Transform2DRigid>, System.Collections.Generic.ICollection<Transform2DRigid>, ICollectionEvents<Transform2DRigid> {
    public const long SfItem = 1;
    public const long SfCount = 2;

    public abstract override Cognex.Rbbt.Interop.IInteropHandle Handle { get; }

    public abstract override event System.EventHandler<ChangedEventArgs> Changed;
    public abstract event System.EventHandler<System.EventArgs> Clearing;
    public abstract event System.EventHandler<System.EventArgs> Cleared;
    public abstract event System.EventHandler<CollectionInsertEventArgs<Transform2DRigid>> InsertingItem;
    public abstract event System.EventHandler<CollectionInsertEventArgs<Transform2DRigid>> InsertedItem;
    /// <summary>
    /// Move events carry non-generic args because a move changes only positions, while insert,
    /// remove and replace args are typed to the element.
    /// </summary>
    public abstract event System.EventHandler<CollectionMoveEventArgs> MovingItem;
    public abstract event System.EventHandler<CollectionMoveEventArgs> MovedItem;
    public abstract event System.EventHandler<CollectionRemoveEventArgs<Transform2DRigid>> RemovingItem;
    public abstract event System.EventHandler<CollectionRemoveEventArgs<Transform2DRigid>> RemovedItem;
    public abstract event System.EventHandler<CollectionReplaceEventArgs<Transform2DRigid>> ReplacingItem;
    public abstract event System.EventHandler<CollectionReplaceEventArgs<Transform2DRigid>> ReplacedItem;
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
    /// GetItem is declared alongside the indexer getter and setItem alongside its setter; all four
    /// are abstract, so a subclass keeps the pairs in step.
    /// </summary>
    public abstract Transform2DRigid GetItem(int index);
    public abstract void Add(Transform2DRigid value);
    public abstract void Clear();
    public abstract bool Contains(Transform2DRigid item);
    public abstract int IndexOf(Transform2DRigid item);
    public abstract void Insert(int index, Transform2DRigid value);
    public abstract void setItem(int index, Transform2DRigid value);
    public abstract void Move(int fromIndex, int toIndex);
    public abstract bool Remove(Transform2DRigid value);
    public abstract void RemoveAt(int index);
    /// <summary>
    /// Reserve takes a long to match the long Capacity, whereas indexes and Count stay int.
    /// </summary>
    public abstract void Reserve(long index);
    /// <summary>
    /// Both halves of change-event suspension are abstract overrides; this type adds no bookkeeping
    /// of its own around them.
    /// </summary>
    public abstract override void ResumeAndRaiseChangedEvent();
    public abstract override void SuspendChangedEvent();
    public abstract override MivaNix.Meta.TypeMeta GetTypeMeta();
    public abstract override string ToString();
    public abstract void CopyTo(Transform2DRigid[] array, int arrayIndex);
    public abstract System.Collections.Generic.IEnumerator<Transform2DRigid> GetEnumerator();
    /// <summary>
    /// The explicit non-generic GetEnumerator returns the typed enumerator, so the subclass
    /// implements iteration only once.
    /// </summary>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      => this.GetEnumerator();
    public abstract Transform2DRigid this[int index] { get; set; }
    #region Adapters

    #endregion
  }
}
