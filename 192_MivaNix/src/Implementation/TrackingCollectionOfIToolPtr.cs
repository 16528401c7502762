/*
 * Declares an abstract list of ITool objects that can also be read as a dictionary keyed by
 * string. As in the plain collections, positional access, mutation and the paired before/after
 * change events are abstract, with one extra TrackedItemNameChanging event. The dictionary view
 * rests on a few abstract primitives: Count, Key(index), TryGetByIndex and the string indexer. The
 * key-value enumerator walks indexes through TryGetByIndex. The nested KeysCollection and
 * ValuesCollection adapters are created on first use and cached per instance. They read through
 * the parent by index and throw NotSupportedException on every mutating call.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Cognex.Rbbt;
namespace MivaNix.Implementation {
  using MivaNix;
  public abstract class TrackingCollectionOfIToolPtr: ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyCollection<ITool>, IReadOnlyList<ITool>, System.Collections.Generic.IEnumerable<ITool>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyCollection<ITool>, Cognex.Rbbt.ICollection<ITool>, System.Collections.Generic.IList<ITool>, System.Collections.Generic.ICollection<ITool>, ICollectionEvents<ITool>, Cognex.Rbbt.IReadOnlyDictionary<string, ITool>, System.Collections.Generic.IReadOnlyDictionary<string, ITool>, System.Collections.Generic.IEnumerable<KeyValuePair<string, ITool>>, System.Collections.Generic.IReadOnlyCollection<KeyValuePair<string, ITool>> {
    public const long SfItem = 1;
    public const long SfCount = 2;

    /// <summary>
    /// Cached adapter instances, null until Keys or Values is first read; each then holds this
    /// collection as its parent for the instance's lifetime.
    /// </summary>
    private KeysCollection _keys;
    private ValuesCollection _values;

    public abstract override Cognex.Rbbt.Interop.IInteropHandle Handle { get; }

    public abstract override event System.EventHandler<ChangedEventArgs> Changed;
    public abstract event System.EventHandler<System.EventArgs> Clearing;
    public abstract event System.EventHandler<System.EventArgs> Cleared;
    public abstract event System.EventHandler<CollectionInsertEventArgs<ITool>> InsertingItem;
    public abstract event System.EventHandler<CollectionInsertEventArgs<ITool>> InsertedItem;
    public abstract event System.EventHandler<CollectionMoveEventArgs> MovingItem;
    public abstract event System.EventHandler<CollectionMoveEventArgs> MovedItem;
    public abstract event System.EventHandler<CollectionRemoveEventArgs<ITool>> RemovingItem;
    public abstract event System.EventHandler<CollectionRemoveEventArgs<ITool>> RemovedItem;
    public abstract event System.EventHandler<CollectionReplaceEventArgs<ITool>> ReplacingItem;
    public abstract event System.EventHandler<CollectionReplaceEventArgs<ITool>> ReplacedItem;
    /// <summary>
    /// Unlike the other events, this one uses CancelChangingStringEventArgs, so its args type
    /// supports a cancel flag.
    /// </summary>
    public abstract event System.EventHandler<CancelChangingStringEventArgs> TrackedItemNameChanging;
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

    public abstract bool ContainsKey(string key);
    public abstract string Key(int index);
    public abstract ITool GetItemByKey(string key);
    public abstract bool TryGetValue(string key, out ITool value);
    /// <summary>
    /// The key-value enumerator relies on this method; a false return makes that index be skipped
    /// rather than ending the enumeration.
    /// </summary>
    public abstract bool TryGetByIndex(int index, out string key, out ITool value);
    public abstract ITool GetItem(int index);
    public abstract void Add(ITool value);
    public abstract void Clear();
    public abstract bool Contains(ITool item);
    public abstract int IndexOf(ITool item);
    public abstract void Insert(int index, ITool value);
    public abstract void setItem(int index, ITool value);
    public abstract void Move(int fromIndex, int toIndex);
    public abstract bool Remove(ITool value);
    public abstract void RemoveAt(int index);
    /// <summary>
    /// Overloads Remove(ITool); because both parameter types accept null, Remove(null) needs a cast
    /// to compile.
    /// </summary>
    public abstract bool Remove(string nameOrID);
    public abstract void Reserve(long index);
    public abstract override void ResumeAndRaiseChangedEvent();
    public abstract override void SuspendChangedEvent();
    public abstract override MivaNix.Meta.TypeMeta GetTypeMeta();
    public abstract override string ToString();
    public abstract void CopyTo(ITool[] array, int arrayIndex);
    public abstract System.Collections.Generic.IEnumerator<ITool> GetEnumerator();
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      => this.GetEnumerator();
    public abstract ITool this[int index] { get; set; }
    public abstract ITool this[string key] { get; }
    /// <summary>
    /// Built once with ??, so repeated reads of Keys return the same adapter, and it reflects later
    /// changes because it reads the parent each time.
    /// </summary>
    public System.Collections.Generic.ICollection<string> Keys
      => _keys ?? (_keys = new KeysCollection(this));
    /// <summary>
    /// The read-only dictionary's IEnumerable Keys and Values forward to the ICollection
    /// properties, so both views share the cached adapter.
    /// </summary>
    System.Collections.Generic.IEnumerable<string> System.Collections.Generic.IReadOnlyDictionary<string, ITool>.Keys
      => this.Keys;
    public System.Collections.Generic.ICollection<ITool> Values
      => _values ?? (_values = new ValuesCollection(this));
    System.Collections.Generic.IEnumerable<ITool> System.Collections.Generic.IReadOnlyDictionary<string, ITool>.Values
      => this.Values;
    public abstract bool Contains(System.Collections.Generic.KeyValuePair<string, ITool> item);
    public abstract void CopyTo(System.Collections.Generic.KeyValuePair<string, ITool>[] array, int arrayIndex);
    /// <summary>
    /// Count is read once before the loop, so items added during enumeration are not visited. An
    /// index where TryGetByIndex fails is skipped: with Count 3 and index 1 failing, only two pairs
    /// are yielded.
    /// </summary>
    System.Collections.Generic.IEnumerator<KeyValuePair<string, ITool>> System.Collections.Generic.IEnumerable<KeyValuePair<string, ITool>>.GetEnumerator() {
      int count = this.Count;
      for (int i = 0; i < count; ++i) {
        string key;
        ITool value;
        if (this.TryGetByIndex(i, out key, out value))
          yield return new KeyValuePair<string, ITool>(key, value);
      }
    }

    #region Adapters

    /// <summary>
    /// Live, read-only view of the parent's keys in index order; it holds no copy and throws
    /// NotSupportedException from Add, Clear and Remove.
    /// </summary>
    class KeysCollection: System.Collections.Generic.ICollection<string> {
      private readonly Cognex.Rbbt.IReadOnlyDictionary<string, ITool> _parent;

      public KeysCollection(Cognex.Rbbt.IReadOnlyDictionary<string, ITool> parent) {
        this._parent = parent;
      }

      /// <summary>
      /// Yields Key(i) for i from 0 up to the Count read at the start.
      /// </summary>
      public IEnumerator<string> GetEnumerator() {
        int count = this.Count;
        for (int i = 0; i < count; ++i)
          yield return _parent.Key(i);
      }

      IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();

      public void Add(string item) =>
        throw new System.NotSupportedException("Keys are read-only");

      public void Clear() =>
        throw new System.NotSupportedException("Keys are read-only");

      /// <summary>
      /// The cast picks the parent's ContainsKey, so lookup goes through the dictionary rather than
      /// scanning the keys.
      /// </summary>
      public bool Contains(string item) => ((System.Collections.Generic.IReadOnlyDictionary<string, ITool>)_parent).ContainsKey(item);

      public void CopyTo(string[] array, int arrayIndex) {
        if (array == null)
          throw new System.ArgumentNullException("array is null");
        if (arrayIndex < 0 || arrayIndex > array.Length)
          throw new System.ArgumentOutOfRangeException("arrayIndex is out of range");
        // Example: a 5-slot array with arrayIndex 3 leaves 2 slots, so copying 3 keys throws
        // before any element is written.
        if (array.Length - arrayIndex < Count) // overflow-safe
          throw new System.ArgumentException("Array is too small");
        int count = this.Count;
        for (int i = 0; i < count; ++i)
          array[arrayIndex++] = _parent.Key(i);
      }

      public bool Remove(string item) =>
        throw new System.NotSupportedException("Keys are read-only");

      /// <summary>
      /// The cast selects the Count the parent exposes for its key-value pairs, which the keys
      /// adapter reports as its own size.
      /// </summary>
      public int Count => ((System.Collections.Generic.IReadOnlyCollection<KeyValuePair<string, ITool>>)_parent).Count;

      public bool IsReadOnly => true;
    }

    /// <summary>
    /// Read-only view of the parent's tools in index order; every mutator throws
    /// NotSupportedException.
    /// </summary>
    class ValuesCollection: System.Collections.Generic.ICollection<ITool> {
      private readonly Cognex.Rbbt.IReadOnlyDictionary<string, ITool> _parent;

      public ValuesCollection(Cognex.Rbbt.IReadOnlyDictionary<string, ITool> parent) {
        this._parent = parent;
      }

      /// <summary>
      /// Each value is fetched in two steps: the key at index i, then the parent's string indexer
      /// with that key.
      /// </summary>
      public IEnumerator<ITool> GetEnumerator() {
        int count = this.Count;
        for (int i = 0; i < count; ++i)
          yield return ((System.Collections.Generic.IReadOnlyDictionary<string, ITool>)_parent)[_parent.Key(i)];
      }

      IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();

      public void Add(ITool item) =>
        throw new System.NotSupportedException("Values are read-only");

      public void Clear() =>
        throw new System.NotSupportedException("Values are read-only");

      /// <summary>
      /// Linear scan using ==, which for the interface type ITool compares references, so an equal
      /// but distinct object is not found.
      /// </summary>
      public bool Contains(ITool item) {
        foreach (ITool value in this)
          if (value == item)
            return true;
        return false;
      }

      /// <summary>
      /// Values are first gathered into a list, then Array.CopyTo on its array supplies the null,
      /// range and size argument checks.
      /// </summary>
      public void CopyTo(ITool[] array, int arrayIndex) {
        var items = new List<ITool>();
        foreach (ITool value in this)
          items.Add(value);
        items.ToArray().CopyTo(array, arrayIndex);
      }

      public bool Remove(ITool item) =>
        throw new System.NotSupportedException("Values are read-only");

      /// <summary>
      /// Reports the parent's key-value Count, the same size the keys adapter returns.
      /// </summary>
      public int Count => ((System.Collections.Generic.IReadOnlyCollection<KeyValuePair<string, ITool>>)_parent).Count;

      public bool IsReadOnly => true;
    }
    #endregion
  }
}
