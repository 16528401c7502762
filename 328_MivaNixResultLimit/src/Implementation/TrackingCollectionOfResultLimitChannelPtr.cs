/*
 * Declares an abstract, editable list of ResultLimitChannel items that can also be read by string
 * key, backed by an interop handle. It has the plain channel list's ordered edits, paired before
 * and after change events and suspendable Changed notification. It adds keyed lookups, a Remove
 * overload taking a name or ID, and a TrackedItemNameChanging event. Apart from the non-generic
 * enumerator, the concrete code builds the standard read-only dictionary views: lazily created
 * Keys and Values objects that hold only the parent and re-read it on each call, plus a pair
 * enumerator over positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.ResultLimit.Implementation
{
    using EventArgs = System.EventArgs;
    public abstract class TrackingCollectionOfResultLimitChannelPtr :
        ChangedEventShareableBase,
        Cognex.Rbbt.IReadOnlyCollection<ResultLimitChannel>,
        IReadOnlyList<ResultLimitChannel>,
        Cognex.Rbbt.ICollection<ResultLimitChannel>,
        IList<ResultLimitChannel>,
        ICollectionEvents<ResultLimitChannel>,
        Cognex.Rbbt.IReadOnlyDictionary<string, ResultLimitChannel>,
        System.Collections.Generic.IReadOnlyDictionary<string, ResultLimitChannel>
    {
        public abstract override IInteropHandle Handle { get; }

        /// <summary>
        /// Each constant is a single, distinct bit, so combining them with OR loses neither.
        /// </summary>
        public const long SfItem = 0x1;
        public const long SfCount = 0x2;
        
        public abstract override event EventHandler<ChangedEventArgs> Changed;

        #region ICollectionEvents<ResultLimitChannel>

        /// <summary>
        /// Every kind of list change is declared as a before and after pair, and the subclass
        /// decides when to raise them.
        /// </summary>
        public abstract event EventHandler<EventArgs> Clearing;

        public abstract event EventHandler<EventArgs> Cleared;

        public abstract event EventHandler<CollectionInsertEventArgs<ResultLimitChannel>> InsertingItem;

        public abstract event EventHandler<CollectionInsertEventArgs<ResultLimitChannel>> InsertedItem;

        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;

        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;

        public abstract event EventHandler<CollectionRemoveEventArgs<ResultLimitChannel>> RemovingItem;

        public abstract event EventHandler<CollectionRemoveEventArgs<ResultLimitChannel>> RemovedItem;

        public abstract event EventHandler<CollectionReplaceEventArgs<ResultLimitChannel>> ReplacingItem;

        public abstract event EventHandler<CollectionReplaceEventArgs<ResultLimitChannel>> ReplacedItem;

        /// <summary>
        /// Declared beside the list change events with string change arguments; raising it is left
        /// to the subclass, as with every event here.
        /// </summary>
        public abstract event EventHandler<CancelChangingStringEventArgs> TrackedItemNameChanging;

        #endregion ICollectionEvents<ResultLimitChannel>

        #region ICollection<ResultLimitChannel>
        
        public abstract int Count { get; }

        public abstract bool IsReadOnly { get; }

        public abstract long Capacity { get; }

        public abstract bool ContainsKey(string key);

        /// <summary>
        /// The Keys and Values views depend on Key(i) to map each position from 0 to Count-1 to its
        /// key.
        /// </summary>
        public abstract string Key(int index);

        public abstract ResultLimitChannel GetItemByKey(string key);

        public abstract bool TryGetValue(string key, out ResultLimitChannel value);

        /// <summary>
        /// Gives the key and value at one position together; the pair enumerator below skips
        /// positions where this returns false.
        /// </summary>
        public abstract bool TryGetByIndex(int index, out string key, out ResultLimitChannel value);

        public abstract ResultLimitChannel GetItem(int index);
        
        public abstract void Add(ResultLimitChannel value);
        
        public abstract void Clear();
        
        public abstract bool Contains(ResultLimitChannel item);
        
        public abstract int IndexOf(ResultLimitChannel item);
        
        public abstract void Insert(int index, ResultLimitChannel value);
        
        /// <summary>
        /// setItem is a separate abstract member from the settable integer indexer, so a subclass
        /// implements both.
        /// </summary>
        public abstract void setItem(int index, ResultLimitChannel value);
        
        public abstract void Move(int fromIndex, int toIndex);
        
        public abstract bool Remove(ResultLimitChannel value);
        
        public abstract void RemoveAt(int index);
        
        /// <summary>
        /// A string argument binds to this overload rather than to Remove(ResultLimitChannel), and
        /// both overloads are abstract.
        /// </summary>
        public abstract bool Remove(string nameOrID);
        
        public abstract void Reserve(long index);

        public abstract override int ChangedEventSuspended { get; }

        public abstract override void ResumeAndRaiseChangedEvent();

        public abstract override void SuspendChangedEvent();
        
        public abstract override TypeMeta GetTypeMeta();

        public abstract override string ToString();

        public abstract void CopyTo(ResultLimitChannel[] array, int arrayIndex);

        public abstract IEnumerator<ResultLimitChannel> GetEnumerator();

        /// <summary>
        /// Forwards to the abstract generic enumerator, so subclasses write only that one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

        public abstract ResultLimitChannel this[int index] { get; set; }

        /// <summary>
        /// The string indexer is get-only while the integer indexer is settable, so edits go
        /// through positions. The Values view reads each value through the standard dictionary
        /// indexer by key.
        /// </summary>
        public abstract ResultLimitChannel this[string key] { get; }

        #endregion ICollection<ResultLimitChannel>

        #region IReadOnlyDictionary<string, ResultLimitChannel>

        IEnumerable<string> System.Collections.Generic.IReadOnlyDictionary<string, ResultLimitChannel>.Keys
        {
            // Returns the same cached view as the public Keys property.
            get { return this.Keys; }
        }

        public System.Collections.Generic.ICollection<string> Keys
        {
            get
            {
                // Built on first read and reused afterwards, so every caller sees one Keys
                // instance.
                return this._keys ?? (this._keys = new KeysCollection(this));
            }
        }

        /// <summary>
        /// Declared after the property that uses it, which C# allows for fields.
        /// </summary>
        private KeysCollection _keys;

        /// <summary>
        /// A read-only, live view that keeps only the parent and re-reads its count and keys on
        /// every call, so later changes to the list show up without rebuilding the view.
        /// </summary>
        private class KeysCollection :
            System.Collections.Generic.ICollection<string>
        {
            private readonly Cognex.Rbbt.IReadOnlyDictionary<string, ResultLimitChannel> _parent;

            public KeysCollection(Cognex.Rbbt.IReadOnlyDictionary<string, ResultLimitChannel> parent)
            {
                this._parent = parent;
            }

            public IEnumerator<string> GetEnumerator()
            {
                // The count is captured once at the start, so the loop covers the positions
                // present when enumeration began. The cast reads Count through the standard
                // key/value pair collection the parent implements.
                int count = ((System.Collections.Generic.IReadOnlyCollection<KeyValuePair<string, ResultLimitChannel>>)this._parent).Count;
                for (int i = 0; i < count; ++i)
                    yield return this._parent.Key(i);
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public void Add(string item)
            {
                throw new System.NotSupportedException("Keys are read-only");
            }

            public void Clear()
            {
                throw new System.NotSupportedException("Keys are read-only");
            }

            public bool Contains(string item)
            {
                // Answered by a key lookup in the parent instead of a scan over keys.
                return ((System.Collections.Generic.IReadOnlyDictionary<string, ResultLimitChannel>)this._parent).ContainsKey(item);
            }

            public void CopyTo(string[] array, int arrayIndex)
            {
                if (array == null)
                    throw new System.ArgumentNullException("array is null");
                // As uint, a negative index such as -2 becomes 4294967294 and fails this single
                // test. An index equal to Length still passes.
                if ((uint)arrayIndex > (uint)array.Length)
                    throw new System.ArgumentOutOfRangeException("arrayIndex is out of range");
                // Example: Length 4, arrayIndex 2 and 3 keys give 4 - 2 = 2, which is less than 3,
                // so the copy is refused before any write.
                if (array.Length - arrayIndex < this.Count)
                    throw new System.ArgumentException("Array is too small");
                int count = ((System.Collections.Generic.IReadOnlyCollection<KeyValuePair<string, ResultLimitChannel>>)this._parent).Count;
                // Keys are written in position order from arrayIndex onward.
                for (int i = 0; i < count; ++i)
                    array[arrayIndex++] = this._parent.Key(i);
            }

            public bool Remove(string item)
            {
                throw new System.NotSupportedException("Keys are read-only");
            }

            public int Count { get { return ((System.Collections.Generic.IReadOnlyCollection<KeyValuePair<string, ResultLimitChannel>>)this._parent).Count; } }

            public bool IsReadOnly { get { return true; } }
        }

        IEnumerable<ResultLimitChannel> System.Collections.Generic.IReadOnlyDictionary<string, ResultLimitChannel>.Values
        {
            get { return this.Values; }
        }

        public System.Collections.Generic.ICollection<ResultLimitChannel> Values
        {
            get
            {
                // Created once on first read and returned unchanged thereafter.
                return this._values ?? (this._values = new ValuesCollection(this));
            }
        }

        private ValuesCollection _values;

        /// <summary>
        /// A read-only, live view of the values that keeps only the parent and rejects every edit
        /// with NotSupportedException.
        /// </summary>
        private class ValuesCollection :
            System.Collections.Generic.ICollection<ResultLimitChannel>
        {
            private readonly Cognex.Rbbt.IReadOnlyDictionary<string, ResultLimitChannel> _parent;

            public ValuesCollection(Cognex.Rbbt.IReadOnlyDictionary<string, ResultLimitChannel> parent)
            {
                this._parent = parent;
            }

            public IEnumerator<ResultLimitChannel> GetEnumerator()
            {
                int count = ((System.Collections.Generic.IReadOnlyCollection<KeyValuePair<string, ResultLimitChannel>>)this._parent).Count;
                // Each value costs a key lookup: first Key(i), then the standard dictionary
                // indexer with that key.
                for (int i = 0; i < count; ++i)
                    yield return ((System.Collections.Generic.IReadOnlyDictionary<string, ResultLimitChannel>)this._parent)[(this._parent.Key(i))];
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public void Add(ResultLimitChannel item)
            {
                throw new System.NotSupportedException("Values are read-only");
            }

            public void Clear()
            {
                throw new System.NotSupportedException("Values are read-only");
            }

            public bool Contains(ResultLimitChannel item)
            {
                // Walks the whole view comparing with ==, so the cost grows with the count and an
                // empty list gives false.
                foreach (var i in this)
                {
                    if (i == item)
                        return true;
                }
                return false;
            }

            public void CopyTo(ResultLimitChannel[] array, int arrayIndex)
            {
                // Materialises the view with ToArray, then relies on Array.CopyTo for the null,
                // range and size checks on the target.
                this.ToArray().CopyTo(array, arrayIndex);
            }

            public bool Remove(ResultLimitChannel item)
            {
                throw new System.NotSupportedException("Values are read-only");
            }

            public int Count { get { return ((System.Collections.Generic.IReadOnlyCollection<KeyValuePair<string, ResultLimitChannel>>)this._parent).Count; } }

            public bool IsReadOnly { get { return true; } }
        }

        IEnumerator<KeyValuePair<string, ResultLimitChannel>> IEnumerable<KeyValuePair<string, ResultLimitChannel>>.GetEnumerator()
        {
            // Count is read once, and positions where TryGetByIndex fails are skipped, so the
            // pairs produced can number fewer than Count.
            int count = this.Count;
            for (int i = 0; i < count; ++i)
            {
                string key;
                ResultLimitChannel value;
                if (this.TryGetByIndex(i, out key, out value))
                    yield return new KeyValuePair<string, ResultLimitChannel>(key, value);
            }
        }

        /// <summary>
        /// Pair membership and pair copying are the subclass's to implement.
        /// </summary>
        public abstract bool Contains(KeyValuePair<string, ResultLimitChannel> item);

        public abstract void CopyTo(KeyValuePair<string, ResultLimitChannel>[] array, int arrayIndex);
        
        #endregion IReadOnlyDictionary<string, ResultLimitChannel>
    }
}
