/*
 * Declares an abstract, observable list of Transform2DLinear values. Only the two constants and
 * the non-generic enumerator have bodies; everything else is abstract. A subclass therefore
 * provides the interop handle, the element storage, the list operations and the capacity calls. It
 * also raises the paired before/after events around clear, insert, move, remove and replace. The
 * handle, the Changed event and the suspend/resume members override ChangedEventShareableBase.
 * Untyped enumeration is forwarded to the typed one so both return the same items.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Cognex.Rbbt;
namespace MivaNix.Implementation {
  using MivaNix;
  public abstract class CollectionOfTransform2DLinearPtr: ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<Transform2DLinear>, IReadOnlyList<Transform2DLinear>, System.Collections.Generic.IEnumerable<Transform2DLinear>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyCollection<Transform2DLinear>, Cognex.Rbbt.ICollection<Transform2DLinear>, System.Collections.Generic.IList<Transform2DLinear>, System.Collections.Generic.ICollection<Transform2DLinear>, ICollectionEvents<Transform2DLinear> {
    public const long SfItem = 1;
    public const long SfCount = 2;

    public abstract override Cognex.Rbbt.Interop.IInteropHandle Handle { get; }

    public abstract override event System.EventHandler<ChangedEventArgs> Changed;
    /// <summary>
    /// Clearing and Cleared use plain EventArgs, while the other pairs use args types that carry
    /// the affected item or positions.
    /// </summary>
    public abstract event System.EventHandler<System.EventArgs> Clearing;
    public abstract event System.EventHandler<System.EventArgs> Cleared;
    public abstract event System.EventHandler<CollectionInsertEventArgs<Transform2DLinear>> InsertingItem;
    public abstract event System.EventHandler<CollectionInsertEventArgs<Transform2DLinear>> InsertedItem;
    public abstract event System.EventHandler<CollectionMoveEventArgs> MovingItem;
    public abstract event System.EventHandler<CollectionMoveEventArgs> MovedItem;
    public abstract event System.EventHandler<CollectionRemoveEventArgs<Transform2DLinear>> RemovingItem;
    public abstract event System.EventHandler<CollectionRemoveEventArgs<Transform2DLinear>> RemovedItem;
    public abstract event System.EventHandler<CollectionReplaceEventArgs<Transform2DLinear>> ReplacingItem;
    public abstract event System.EventHandler<CollectionReplaceEventArgs<Transform2DLinear>> ReplacedItem;
    public abstract int Count {
      get;
    }
    public abstract bool IsReadOnly {
      get;
    }
    /// <summary>
    /// Capacity is a long and Reserve takes a long, unlike Count and the int indexes used by every
    /// other member.
    /// </summary>
    public abstract long Capacity {
      get;
    }

    public abstract override int ChangedEventSuspended {
      get;
    }

    public abstract Transform2DLinear GetItem(int index);
    public abstract void Add(Transform2DLinear value);
    public abstract void Clear();
    public abstract bool Contains(Transform2DLinear item);
    public abstract int IndexOf(Transform2DLinear item);
    public abstract void Insert(int index, Transform2DLinear value);
    /// <summary>
    /// setItem and the int indexer's setter are independent abstract members, so a subclass has to
    /// make both write to the same slot and raise the same events.
    /// </summary>
    public abstract void setItem(int index, Transform2DLinear value);
    public abstract void Move(int fromIndex, int toIndex);
    public abstract bool Remove(Transform2DLinear value);
    public abstract void RemoveAt(int index);
    public abstract void Reserve(long index);
    /// <summary>
    /// Suspend and resume of the Changed event are both abstract; the int ChangedEventSuspended
    /// property is how callers read that state.
    /// </summary>
    public abstract override void ResumeAndRaiseChangedEvent();
    public abstract override void SuspendChangedEvent();
    public abstract override MivaNix.Meta.TypeMeta GetTypeMeta();
    public abstract override string ToString();
    public abstract void CopyTo(Transform2DLinear[] array, int arrayIndex);
    public abstract System.Collections.Generic.IEnumerator<Transform2DLinear> GetEnumerator();
    /// <summary>
    /// This explicit IEnumerable implementation just returns the typed enumerator, giving one
    /// iteration path for typed and untyped callers.
    /// </summary>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      => this.GetEnumerator();
    public abstract Transform2DLinear this[int index] { get; set; }
    #region Adapters

    #endregion
  }
}
