/*
 * Declares an abstract, change-notifying list of PelRect values. Every member except the two
 * constants and the non-generic enumerator is abstract, so a subclass supplies the storage, the
 * interop handle and all mutation. It also raises the paired before/after events for clear,
 * insert, move, remove and replace. The handle, Changed event and suspend/resume members are
 * overrides of members declared by ChangedEventShareableBase. The one concrete method routes
 * untyped enumeration into the typed GetEnumerator.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Cognex.Rbbt;
namespace MivaNix.Implementation {
  using MivaNix;
  public abstract class CollectionOfPelRectPtr: ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<PelRect>, IReadOnlyList<PelRect>, System.Collections.Generic.IEnumerable<PelRect>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyCollection<PelRect>, Cognex.Rbbt.ICollection<PelRect>, System.Collections.Generic.IList<PelRect>, System.Collections.Generic.ICollection<PelRect>, ICollectionEvents<PelRect> {
    public const long SfItem = 1;
    public const long SfCount = 2;

    public abstract override Cognex.Rbbt.Interop.IInteropHandle Handle { get; }

    public abstract override event System.EventHandler<ChangedEventArgs> Changed;
    public abstract event System.EventHandler<System.EventArgs> Clearing;
    public abstract event System.EventHandler<System.EventArgs> Cleared;
    /// <summary>
    /// Each kind of change has an event named in the progressive form and one named in the past
    /// tense; when and in what order they fire is decided by the subclass.
    /// </summary>
    public abstract event System.EventHandler<CollectionInsertEventArgs<PelRect>> InsertingItem;
    public abstract event System.EventHandler<CollectionInsertEventArgs<PelRect>> InsertedItem;
    public abstract event System.EventHandler<CollectionMoveEventArgs> MovingItem;
    public abstract event System.EventHandler<CollectionMoveEventArgs> MovedItem;
    public abstract event System.EventHandler<CollectionRemoveEventArgs<PelRect>> RemovingItem;
    public abstract event System.EventHandler<CollectionRemoveEventArgs<PelRect>> RemovedItem;
    public abstract event System.EventHandler<CollectionReplaceEventArgs<PelRect>> ReplacingItem;
    public abstract event System.EventHandler<CollectionReplaceEventArgs<PelRect>> ReplacedItem;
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
    /// GetItem/setItem and the int indexer are abstract independently of each other, so a subclass
    /// must make both paths read and write the same element.
    /// </summary>
    public abstract PelRect GetItem(int index);
    public abstract void Add(PelRect value);
    public abstract void Clear();
    public abstract bool Contains(PelRect item);
    public abstract int IndexOf(PelRect item);
    public abstract void Insert(int index, PelRect value);
    public abstract void setItem(int index, PelRect value);
    public abstract void Move(int fromIndex, int toIndex);
    public abstract bool Remove(PelRect value);
    public abstract void RemoveAt(int index);
    public abstract void Reserve(long index);
    /// <summary>
    /// Suspending and resuming Changed is entirely up to the subclass; ChangedEventSuspended
    /// exposes that state as an int rather than a bool.
    /// </summary>
    public abstract override void ResumeAndRaiseChangedEvent();
    public abstract override void SuspendChangedEvent();
    public abstract override MivaNix.Meta.TypeMeta GetTypeMeta();
    public abstract override string ToString();
    public abstract void CopyTo(PelRect[] array, int arrayIndex);
    public abstract System.Collections.Generic.IEnumerator<PelRect> GetEnumerator();
    /// <summary>
    /// The explicit non-generic implementation forwards to the abstract typed enumerator, so a
    /// subclass writes iteration once and untyped and typed foreach see the same sequence.
    /// </summary>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      => this.GetEnumerator();
    public abstract PelRect this[int index] { get; set; }
    #region Adapters

    #endregion
  }
}
