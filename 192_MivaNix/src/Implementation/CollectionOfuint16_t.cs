/*
 * Declares an abstract, observable list of ushort values. Every member except the two constants
 * and the untyped enumerator is abstract. A subclass therefore provides the interop handle,
 * storage, list operations and capacity handling. It also provides the paired before/after events
 * for clear, insert, move, remove and replace. The handle, the Changed event and the
 * suspend/resume members override ChangedEventShareableBase. The one concrete method connects
 * non-generic enumeration to the typed enumerator.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Cognex.Rbbt;
namespace MivaNix.Implementation {
  using MivaNix;
  public abstract class CollectionOfuint16_t: ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<ushort>, IReadOnlyList<ushort>, System.Collections.Generic.IEnumerable<ushort>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyCollection<ushort>, Cognex.Rbbt.ICollection<ushort>, System.Collections.Generic.IList<ushort>, System.Collections.Generic.ICollection<ushort>, ICollectionEvents<ushort> {
    public const long SfItem = 1;
    public const long SfCount = 2;

    public abstract override Cognex.Rbbt.Interop.IInteropHandle Handle { get; }

    public abstract override event System.EventHandler<ChangedEventArgs> Changed;
    public abstract event System.EventHandler<System.EventArgs> Clearing;
    public abstract event System.EventHandler<System.EventArgs> Cleared;
    /// <summary>
    /// Each structural change has an event before and one after; the value-type element means the
    /// args for insert, remove and replace carry ushort values.
    /// </summary>
    public abstract event System.EventHandler<CollectionInsertEventArgs<ushort>> InsertingItem;
    public abstract event System.EventHandler<CollectionInsertEventArgs<ushort>> InsertedItem;
    public abstract event System.EventHandler<CollectionMoveEventArgs> MovingItem;
    public abstract event System.EventHandler<CollectionMoveEventArgs> MovedItem;
    public abstract event System.EventHandler<CollectionRemoveEventArgs<ushort>> RemovingItem;
    public abstract event System.EventHandler<CollectionRemoveEventArgs<ushort>> RemovedItem;
    public abstract event System.EventHandler<CollectionReplaceEventArgs<ushort>> ReplacingItem;
    public abstract event System.EventHandler<CollectionReplaceEventArgs<ushort>> ReplacedItem;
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
    /// GetItem/setItem and the indexer are separate abstract ways to reach the same element and
    /// must be implemented consistently.
    /// </summary>
    public abstract ushort GetItem(int index);
    public abstract void Add(ushort value);
    public abstract void Clear();
    public abstract bool Contains(ushort item);
    public abstract int IndexOf(ushort item);
    public abstract void Insert(int index, ushort value);
    public abstract void setItem(int index, ushort value);
    public abstract void Move(int fromIndex, int toIndex);
    public abstract bool Remove(ushort value);
    public abstract void RemoveAt(int index);
    /// <summary>
    /// Reserve and Capacity use long, though Count and every index are int.
    /// </summary>
    public abstract void Reserve(long index);
    /// <summary>
    /// Suspension of Changed is entirely subclass-defined; ChangedEventSuspended exposes that state
    /// as an int.
    /// </summary>
    public abstract override void ResumeAndRaiseChangedEvent();
    public abstract override void SuspendChangedEvent();
    public abstract override MivaNix.Meta.TypeMeta GetTypeMeta();
    public abstract override string ToString();
    public abstract void CopyTo(ushort[] array, int arrayIndex);
    public abstract System.Collections.Generic.IEnumerator<ushort> GetEnumerator();
    /// <summary>
    /// The explicit non-generic enumerator forwards to the typed GetEnumerator so both enumerations
    /// share one implementation.
    /// </summary>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      => this.GetEnumerator();
    public abstract ushort this[int index] { get; set; }
    #region Adapters

    #endregion
  }
}
