/*
 * Defines an abstract base for an ordered collection of Record items that can also be addressed by
 * string key; a subclass supplies storage and change events over an interop handle. On top of the
 * subclass's index-based members, the base builds dictionary views. Keys walks Key(i) for each
 * index, Values looks each key back up through the string indexer, and pair enumeration calls
 * TryGetByIndex. The two view objects are created lazily on first access and cached in fields.
 * They read the parent live on every call rather than holding a copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.Implementation
{
    using EventArgs = System.EventArgs;
    public abstract class KeyedCollectionOfRecordPtr : ChangedEventShareableBase,
        Cognex.Rbbt.IReadOnlyCollection<Record>,
        System.Collections.Generic.IReadOnlyList<Record>,
        System.Collections.Generic.IEnumerable<Record>,
        System.Collections.IEnumerable,
        System.Collections.Generic.IReadOnlyCollection<Record>,
        Cognex.Rbbt.ICollection<Record>,
        System.Collections.Generic.IList<Record>,
        System.Collections.Generic.ICollection<Record>,
        Cognex.Rbbt.ICollectionEvents<Record>,
        Cognex.Rbbt.IReadOnlyDictionary<string, Record>,
        System.Collections.Generic.IReadOnlyDictionary<string, Record>,
        System.Collections.Generic.IEnumerable<KeyValuePair<string, Record>>,
        System.Collections.Generic.IReadOnlyCollection<KeyValuePair<string, Record>>
    {
        /// <summary>
        /// Single-bit flags (1 and 2), so they can be combined into one long mask.
        /// </summary>
        public const long SfItem   = 0x0000000000000001;
        public const long SfCount  = 0x0000000000000002;

        /// <summary>
        /// Cached view objects; each stays null until Keys or Values is first read.
        /// </summary>
        private KeysCollection _keys;
        private ValuesCollection _values;

        public abstract override IInteropHandle Handle { get; }

        public abstract override event EventHandler<ChangedEventArgs> Changed;
        public abstract event EventHandler<EventArgs> Clearing;
        public abstract event EventHandler<EventArgs> Cleared;
        public abstract event EventHandler<CollectionInsertEventArgs<Record>> InsertingItem;
        public abstract event EventHandler<CollectionInsertEventArgs<Record>> InsertedItem;
        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;
        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;
        public abstract event EventHandler<CollectionRemoveEventArgs<Record>> RemovingItem;
        public abstract event EventHandler<CollectionRemoveEventArgs<Record>> RemovedItem;
        public abstract event EventHandler<CollectionReplaceEventArgs<Record>> ReplacingItem;
        public abstract event EventHandler<CollectionReplaceEventArgs<Record>> ReplacedItem;

        public abstract int Count { get; }

        public abstract bool IsReadOnly { get; }

        public abstract long Capacity { get; }

        public abstract override int ChangedEventSuspended { get; }

        public abstract bool ContainsKey(string key);

        public abstract string Key(int index);

        public abstract Record GetItemByKey(string key);

        public abstract bool TryGetValue(string key, out Record value);

        public abstract bool TryGetByIndex(int index, out string key, out Record value);

        public abstract Record GetItem(int index);

        public abstract void Add(Record value);

        public abstract void Clear();

        public abstract bool Contains(Record item);

        public abstract int IndexOf(Record item);

        public abstract void Insert(int index, Record value);

        public abstract void setItem(int index, Record value);

        public abstract void Move(int fromIndex, int toIndex);

        public abstract bool Remove(Record value);

        public abstract void RemoveAt(int index);

        public abstract void Reserve(long index);

        public abstract override void ResumeAndRaiseChangedEvent();

        public abstract override void SuspendChangedEvent();

        public abstract override TypeMeta GetTypeMeta();

        public abstract override string ToString();

        public abstract void CopyTo(Record[] array, int arrayIndex);

        public abstract IEnumerator<Record> GetEnumerator();

        public abstract Record this[int index] { get; set; }

        public abstract Record this[string key] { get; }

        public abstract bool Contains(KeyValuePair<string, Record> item);

        public abstract void CopyTo(KeyValuePair<string, Record>[] array, int arrayIndex);

        /// <summary>
        /// Forwards to the Record enumerator, so untyped enumeration yields Record values, not
        /// key/value pairs.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #region Keys

        public System.Collections.Generic.ICollection<string> Keys
        {
            // Builds the view on first access and returns the same instance afterwards. The view
            // holds only a reference to this collection, so it reflects later changes without
            // being rebuilt.
            get { return _keys ?? (_keys = new KeysCollection(this)); }
        }

        /// <summary>
        /// The read-only dictionary interface asks for IEnumerable&lt;string&gt;, so this explicit
        /// member hands back the same cached ICollection view.
        /// </summary>
        IEnumerable<string> System.Collections.Generic.IReadOnlyDictionary<string, Record>.Keys
        {
            get { return Keys; }
        }

        /// <summary>
        /// Read-only ICollection over the parent's keys in index order; every mutating member
        /// throws NotSupportedException.
        /// </summary>
        private class KeysCollection : System.Collections.Generic.ICollection<string>
        {
            private readonly Cognex.Rbbt.IReadOnlyDictionary<string, Record> _parent;
            public KeysCollection(Cognex.Rbbt.IReadOnlyDictionary<string, Record> parent)
            {
                _parent = parent;
            }

            public IEnumerator<string> GetEnumerator()
            {
                // Count is read once before the loop, so a change in the parent's size during
                // enumeration is not seen by this loop. The cast picks the pair-collection Count,
                // which the outer class implements.
                int count = ((System.Collections.Generic.IReadOnlyCollection<KeyValuePair<string, Record>>)_parent).Count;
                for (int i = 0; i < count; i++)
                    yield return _parent.Key(i);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(string item)
            {
                throw new System.NotSupportedException("Keys are read-only");
            }

            public void Clear()
            {
                throw new System.NotSupportedException("Keys are read-only");
            }

            /// <summary>
            /// Delegates to the parent's key lookup instead of scanning the keys one by one.
            /// </summary>
            public bool Contains(string item)
            {
                return ((System.Collections.Generic.IReadOnlyDictionary<string, Record>)_parent).ContainsKey(item);
            }

            public void CopyTo(string[] array, int arrayIndex)
            {
                if (array == null)
                    throw new System.ArgumentNullException("array is null");
                // arrayIndex may equal array.Length; that passes the next check only when there
                // are no keys to copy.
                if (arrayIndex < 0 || arrayIndex > array.Length)
                    throw new System.ArgumentOutOfRangeException("arrayIndex is out of range");
                // The room check runs before any write. For example, with a 5-element array,
                // arrayIndex 3 and 3 keys, 5 - 3 = 2 < 3, so it throws and the array is left
                // untouched.
                if (array.Length - arrayIndex < Count)
                    throw new System.ArgumentException("Array is too small");

                int count = ((System.Collections.Generic.IReadOnlyCollection<KeyValuePair<string, Record>>)_parent).Count;
                for (int i = 0; i < count; i++)
                    array[arrayIndex++] = _parent.Key(i);
            }

            public bool Remove(string item)
            {
                throw new System.NotSupportedException("Keys are read-only");
            }

            public int Count
            {
                get { return ((System.Collections.Generic.IReadOnlyCollection<KeyValuePair<string, Record>>)_parent).Count; }
            }

            public bool IsReadOnly
            {
                get { return true; }
            }
        }

        #endregion

        #region Values

        public System.Collections.Generic.ICollection<Record> Values
        {
            get { return _values ?? (_values = new ValuesCollection(this)); }
        }

        IEnumerable<Record> System.Collections.Generic.IReadOnlyDictionary<string, Record>.Values
        {
            get { return Values; }
        }

        /// <summary>
        /// Read-only view over the values in index order; every mutating member throws
        /// NotSupportedException.
        /// </summary>
        private class ValuesCollection : System.Collections.Generic.ICollection<Record>
        {
            private readonly Cognex.Rbbt.IReadOnlyDictionary<string, Record> _parent;
            public ValuesCollection(Cognex.Rbbt.IReadOnlyDictionary<string, Record> parent)
            {
                _parent = parent;
            }

            public IEnumerator<Record> GetEnumerator()
            {
                int count = ((System.Collections.Generic.IReadOnlyCollection<KeyValuePair<string, Record>>)_parent).Count;
                // Each value is fetched in two steps: the key at index i, then a lookup by that
                // key. What comes out is therefore whatever the key indexer returns for that key.
                for (int i = 0; i < count; i++)
                    yield return ((System.Collections.Generic.IReadOnlyDictionary<string, Record>)_parent)[_parent.Key(i)];
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(Record item)
            {
                throw new System.NotSupportedException("Values are read-only");
            }

            public void Clear()
            {
                throw new System.NotSupportedException("Values are read-only");
            }

            /// <summary>
            /// Linear scan using ==, so a match depends on how Record's == operator compares. For a
            /// class without its own == overload, that means the same instance.
            /// </summary>
            public bool Contains(Record item)
            {
                foreach (var value in this)
                    if (value == item)
                        return true;
                return false;
            }

            public void CopyTo(Record[] array, int arrayIndex)
            {
                // Materializes all values with LINQ ToArray and lets Array.CopyTo do the null,
                // range and size checks, instead of checking by hand as the key view does.
                this.ToArray().CopyTo(array, arrayIndex);
            }

            public bool Remove(Record item)
            {
                throw new System.NotSupportedException("Values are read-only");
            }

            public int Count
            {
                get { return ((System.Collections.Generic.IReadOnlyCollection<KeyValuePair<string, Record>>)_parent).Count; }
            }

            public bool IsReadOnly
            {
                get { return true; }
            }
        }

        #endregion

        /// <summary>
        /// Enumerates pairs by index, with Count read once up front. Any index for which
        /// TryGetByIndex returns false is skipped, so fewer pairs than Count can come out.
        /// </summary>
        IEnumerator<KeyValuePair<string, Record>> IEnumerable<KeyValuePair<string, Record>>.GetEnumerator()
        {
            int count = Count;
            for (int i = 0; i < count; i++)
            {
                string key;
                Record value;
                if (TryGetByIndex(i, out key, out value))
                    yield return new KeyValuePair<string, Record>(key, value);
            }
        }

        /// <summary>
        /// The constructor is protected; a concrete subclass supplies the handle and every abstract
        /// member.
        /// </summary>
        protected KeyedCollectionOfRecordPtr()
        {
        }
    }
}
