/*
 * Provides the abstract base for a string-to-string dictionary that fits both the library's
 * dictionary interfaces and the BCL IDictionary and IReadOnlyDictionary. Subclasses supply storage
 * access, mutation, events and change-event suspension. This class builds the BCL-facing parts on
 * the index-based members Count, Key and TryGetByIndex. Enumeration walks indices from zero up to
 * the count read at its start. The Keys and Values properties return lazily created views that
 * read through the dictionary on every call instead of copying it, and equality and hashing follow
 * the native handle's address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.Implementation
{
    using EventArgs = System.EventArgs;
    public abstract class DictionaryOfstring:ChangedEventShareableBase,Cognex.Rbbt.IReadOnlyDictionary<string,string>,System.Collections.Generic.IReadOnlyDictionary<string,string>,Cognex.Rbbt.IDictionary<string,string>,System.Collections.Generic.IDictionary<string,string>,Cognex.Rbbt.IDictionaryEvents<string,string>
    {
        public abstract override IInteropHandle Handle { get; }
        public abstract override event EventHandler<ChangedEventArgs> Changed;
        public abstract event EventHandler<EventArgs> Clearing;
        public abstract event EventHandler<EventArgs> Cleared;
        /// <summary>
        /// Only insert, remove and replace events are declared, each as a before-and-after pair
        /// keyed by string.
        /// </summary>
        public abstract event EventHandler<DictionaryInsertEventArgs<string,string>> InsertingItem;
        public abstract event EventHandler<DictionaryInsertEventArgs<string,string>> InsertedItem;
        public abstract event EventHandler<DictionaryRemoveEventArgs<string,string>> RemovingItem;
        public abstract event EventHandler<DictionaryRemoveEventArgs<string,string>> RemovedItem;
        public abstract event EventHandler<DictionaryReplaceEventArgs<string,string>> ReplacingItem;
        public abstract event EventHandler<DictionaryReplaceEventArgs<string,string>> ReplacedItem;

        public abstract int Count { get; }
        public abstract bool IsReadOnly { get; }
#region IRestrictedReadableDictionary
        public abstract bool ContainsKey(string key);
        /// <summary>
        /// The enumerator and the Keys view walk indices 0 to Count-1 through these members, so a
        /// subclass must give each entry a stable position while it is being read.
        /// </summary>
        public abstract string Key(int index);
        public abstract string GetItemByKey(string key);
#endregion
#region IReadableDictionary
        public abstract bool TryGetValue(string key, out string value);
        public abstract bool TryGetByIndex(int index, out string key, out string value);
#endregion

#region IRestrictedDictionary
        public abstract void Clear();
        public abstract bool Remove(string key);
        public abstract void Add(string key, string value);
        public abstract void setItem(string key,string value);
#endregion
        public abstract override int ChangedEventSuspended { get; }

        public abstract override void ResumeAndRaiseChangedEvent();

        public abstract override void SuspendChangedEvent();

        public abstract override TypeMeta GetTypeMeta();

        public abstract override string ToString();

        public override int GetHashCode()
        {
            // Throws ObjectDisposedException when Handle is null, so Equals also throws when
            // either operand is disposed.
            if (Handle == null) throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality holds only for another DictionaryOfstring whose native handle has the same
        /// address.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as DictionaryOfstring;
            // The as-cast gives null both for null input and for other types, and both return
            // false before any handle is touched.
            if (ReferenceEquals(other, null)) return false;
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(DictionaryOfstring a, DictionaryOfstring b)
        {
            // Two nulls are equal; a null right side with a non-null left reaches Equals and gives
            // false.
            if (ReferenceEquals(a, null)) 
                return ReferenceEquals(b, null);
            return a.Equals(b);
        }

        public static bool operator !=(DictionaryOfstring a, DictionaryOfstring b)
        {
            return !(a == b);
        }

#region Implementation of IDictionary<string,string>

        public abstract string this[string key] { get; set; }

        /// <summary>
        /// Created on first access and then reused, so Keys returns the same view object every
        /// time.
        /// </summary>
        private KeysCollection _keys;

        public System.Collections.Generic.ICollection<string> Keys
        {
            get { return _keys ?? (_keys = new KeysCollection(this)); }
        }

        /// <summary>
        /// The read-only interface's Keys hands out the same cached view as the mutable property.
        /// </summary>
        IEnumerable<string> System.Collections.Generic.IReadOnlyDictionary<string, string>.Keys
        {
            get { return Keys; }
        }

        private ValuesCollection _values;

        public System.Collections.Generic.ICollection<string> Values
        {
            get { return _values ?? (_values = new ValuesCollection(this)); }
        }

        IEnumerable<string> System.Collections.Generic.IReadOnlyDictionary<string, string>.Values
        {
            get { return Values; }
        }

        IEnumerator<KeyValuePair<string, string>> IEnumerable<KeyValuePair<string, string>>.GetEnumerator()
        {
            // Count is read once, so entries added during enumeration are not visited, and
            // positions where TryGetByIndex reports false are skipped rather than ending the loop.
            // With a count of 3 and index 1 failing, the entries at 0 and 2 are yielded.
            var count = Count;
            for(var index=0;index<count;index++)
            {
                string key;
                string value;
                if (TryGetByIndex(index, out key, out value))
                {
                    yield return new KeyValuePair<string, string>(key, value);
                }
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Forwards to the explicit generic enumerator, the only one this class defines.
            return ((IEnumerable<KeyValuePair<string, string>>) this).GetEnumerator();
        }

        public abstract bool Contains(KeyValuePair<string, string> item);
        public abstract void CopyTo(KeyValuePair<string, string>[] array, int arrayIndex);
        public abstract void Add(KeyValuePair<string, string> value);
        public abstract bool Remove(KeyValuePair<string, string> value);

#endregion

        /// <summary>
        /// A read-only view that keeps just the parent and reads its count and keys on each call,
        /// so it reflects later changes.
        /// </summary>
        private class KeysCollection : System.Collections.Generic.ICollection<string>
        {
            private readonly Cognex.Rbbt.IReadOnlyDictionary<string, string> _parent;

            public KeysCollection(Cognex.Rbbt.IReadOnlyDictionary<string,string> parent)
            {
                _parent = parent;
            }

            #region Implementation of IEnumerable

            public IEnumerator<string> GetEnumerator()
            {
                var count = _parent.Count;
                for (var index = 0; index < count; index++)
                {
                    yield return _parent.Key(index);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            #endregion

            #region Implementation of ICollection<string>

            /// <summary>
            /// Every mutating member throws NotSupportedException; keys change only through the
            /// parent dictionary.
            /// </summary>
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
                // Uses ContainsKey directly instead of scanning the keys.
                return _parent.ContainsKey(item);
            }

            public void CopyTo(string[] array, int arrayIndex)
            {
                // All checks run before anything is written, and arrayIndex may equal array.Length
                // only when nothing is copied. With an array of length 5, arrayIndex 3 and a count
                // of 3, only 2 slots remain, so ArgumentException is thrown.
                if(array==null) throw new System.ArgumentNullException("array is null");
                if (arrayIndex < 0 || arrayIndex > array.Length) throw new System.ArgumentOutOfRangeException("arrayIndex is out of range");
                if (array.Length - arrayIndex < Count) throw new System.ArgumentException("Array is too small");
                var count = _parent.Count;
                for (var index = 0; index < count; index++)
                {
                    array[arrayIndex++] = _parent.Key(index);
                }
            }

            public bool Remove(string item)
            {
                throw new System.NotSupportedException("Keys are read-only");
            }
#endregion
            #region Implementation of ICollection<string>

            public int Count
            {
                get { return _parent.Count; }
            }

            public bool IsReadOnly
            {
                get { return true; }
            }

            #endregion
        }

        /// <summary>
        /// Like the keys view, it keeps only the parent and reads through it on every call.
        /// </summary>
        private class ValuesCollection: System.Collections.Generic.ICollection<string>
        {
            private readonly Cognex.Rbbt.IReadOnlyDictionary<string, string> _parent;

            public ValuesCollection(Cognex.Rbbt.IReadOnlyDictionary<string, string> parent)
            {
                _parent = parent;
            }

            #region Implementation of IEnumerable

            public IEnumerator<string> GetEnumerator()
            {
                var count = _parent.Count;
                for (var index = 0; index < count; index++)
                {
                    // Each value takes two lookups, the key at the index and then the parent's
                    // indexer on that key.
                    yield return _parent[_parent.Key(index)];
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            #endregion

            #region Implementation of ICollection<string>

            public void Add(string item)
            {
                throw new System.NotSupportedException("Values are read-only");
            }

            public void Clear()
            {
                throw new System.NotSupportedException("Values are read-only");
            }

            public bool Contains(string item)
            {
                // Linear scan with string ==, which compares contents ordinally and matches a null
                // item to a null value.
                foreach (var value in this)
                {
                    if (value == item) 
                        return true;
                }
                return false;
            }

            public void CopyTo(string[] array, int arrayIndex)
            {
                // Builds a temporary array with LINQ's ToArray and copies it, so all values are
                // read first and the argument checks are those of Array.CopyTo.
                this.ToArray().CopyTo(array, arrayIndex);
            }

            public bool Remove(string item)
            {
                throw new System.NotSupportedException("Values are read-only");
            }

            #endregion

            #region Implementation of ICollection<string>

            public int Count
            {
                // Both views report the parent's Count, since every entry has one key and one
                // value.
                get { return _parent.Count; }
            }

            public bool IsReadOnly
            {
                get { return true; }
            }

            #endregion
        }
    }
}
