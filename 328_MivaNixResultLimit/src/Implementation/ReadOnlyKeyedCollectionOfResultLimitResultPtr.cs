/*
 * Declares an abstract read-only collection of ResultLimitResult items that can be read by
 * position and by string key, backed by an interop handle. Subclasses supply the count, the key at
 * each index and the lookups, and the concrete code here builds the standard dictionary views from
 * those members. The Keys and Values views are created lazily and hold only the parent. They
 * re-read the parent on every call, so they show its current contents and reject every edit with
 * NotSupportedException. Pair enumeration walks positions 0 to Count-1 through TryGetByIndex.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.ResultLimit.Implementation
{
    public abstract class ReadOnlyKeyedCollectionOfResultLimitResultPtr :
        Cognex.Rbbt.IReadOnlyCollection<ResultLimitResult>,
        Cognex.Rbbt.IReadOnlyDictionary<string, ResultLimitResult>,
        System.Collections.Generic.IReadOnlyDictionary<string, ResultLimitResult>,
        IReadOnlyList<ResultLimitResult>
    {
        public abstract IInteropHandle Handle { get; }

        #region IReadOnlyCollection<ResultLimitResult>
        
        public abstract int Count { get; }

        public abstract bool ContainsKey(string key);

        /// <summary>
        /// Key(i) is how the Keys and Values views below turn a position from 0 to Count-1 into a
        /// key.
        /// </summary>
        public abstract string Key(int index);

        public abstract ResultLimitResult GetItemByKey(string key);

        public abstract bool TryGetValue(string key, out ResultLimitResult value);

        /// <summary>
        /// Returns the key and value at one position together; the pair enumerator below skips any
        /// index where this returns false.
        /// </summary>
        public abstract bool TryGetByIndex(int index, out string key, out ResultLimitResult value);

        public abstract ResultLimitResult GetItem(int index);
        
        public abstract void CopyTo(ResultLimitResult[] array, int arrayIndex);
        
        public abstract IEnumerator<ResultLimitResult> GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

        public abstract ResultLimitResult this[int index] { get; }

        public abstract ResultLimitResult this[string key] { get; }

        #endregion IReadOnlyCollection<ResultLimitResult>

        #region IReadOnlyDictionary<string, ResultLimitResult>

        /// <summary>
        /// Cached Keys view, null until Keys is first read.
        /// </summary>
        private KeysCollection _keys;

        /// <summary>
        /// A live, read-only view: it stores only the parent and asks it for the count and for each
        /// key on every call, so it never holds a copy of the keys.
        /// </summary>
        private class KeysCollection :
            System.Collections.Generic.ICollection<string>
        {
            private readonly Cognex.Rbbt.IReadOnlyDictionary<string, ResultLimitResult> _parent;

            public KeysCollection(Cognex.Rbbt.IReadOnlyDictionary<string, ResultLimitResult> parent)
            {
                this._parent = parent;
            }

            public IEnumerator<string> GetEnumerator()
            {
                // The count is read once, so the loop covers the positions that existed when
                // enumeration began. The cast reads Count through the standard collection of
                // key/value pairs that the parent implements.
                int count = ((System.Collections.Generic.IReadOnlyCollection<KeyValuePair<string, ResultLimitResult>>)this._parent).Count;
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
                // Membership is answered by a key lookup in the parent, not by scanning the keys.
                return ((System.Collections.Generic.IReadOnlyDictionary<string, ResultLimitResult>)this._parent).ContainsKey(item);
            }

            public void CopyTo(string[] array, int arrayIndex)
            {
                if (array == null)
                    throw new System.ArgumentNullException("array is null");
                // Casting to uint turns a negative index into a huge value (-1 becomes
                // 4294967295), so this one comparison rejects both negative indexes and indexes
                // past the end. An arrayIndex equal to Length passes.
                if ((uint)arrayIndex > (uint)array.Length)
                    throw new System.ArgumentOutOfRangeException("arrayIndex is out of range");
                // Example: with Length 5, arrayIndex 3 and 3 keys, 5 - 3 = 2 is less than 3, so it
                // throws before anything is written.
                if (array.Length - arrayIndex < this.Count)
                    throw new System.ArgumentException("Array is too small");
                // Keys are written in position order, starting at arrayIndex.
                int count = ((System.Collections.Generic.IReadOnlyCollection<KeyValuePair<string, ResultLimitResult>>)this._parent).Count;
                for (int i = 0; i < count; ++i)
                    array[arrayIndex++] = this._parent.Key(i);
            }

            public bool Remove(string item)
            {
                throw new System.NotSupportedException("Keys are read-only");
            }

            public int Count { get { return ((System.Collections.Generic.IReadOnlyCollection<KeyValuePair<string, ResultLimitResult>>)this._parent).Count; } }

            public bool IsReadOnly { get { return true; } }
        }

        /// <summary>
        /// The standard interface's Keys returns the same cached view as the public property.
        /// </summary>
        IEnumerable<string> System.Collections.Generic.IReadOnlyDictionary<string, ResultLimitResult>.Keys
        {
            get { return this.Keys; }
        }

        public System.Collections.Generic.ICollection<string> Keys
        {
            get
            {
                // The view is built on the first read and the same instance is returned on every
                // later read.
                return this._keys ?? (this._keys = new KeysCollection(this));
            }
        }

        /// <summary>
        /// Cached Values view, null until Values is first read.
        /// </summary>
        private ValuesCollection _values;

        private class ValuesCollection :
            System.Collections.Generic.ICollection<ResultLimitResult>
        {
            private readonly Cognex.Rbbt.IReadOnlyDictionary<string, ResultLimitResult> _parent;

            public ValuesCollection(Cognex.Rbbt.IReadOnlyDictionary<string, ResultLimitResult> parent)
            {
                this._parent = parent;
            }

            public IEnumerator<ResultLimitResult> GetEnumerator()
            {
                int count = ((System.Collections.Generic.IReadOnlyCollection<KeyValuePair<string, ResultLimitResult>>)this._parent).Count;
                for (int i = 0; i < count; ++i)
                    yield return ((System.Collections.Generic.IReadOnlyDictionary<string, ResultLimitResult>)this._parent)[(this._parent.Key(i))];
            }

            IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

            public void Add(ResultLimitResult item)
            {
                throw new System.NotSupportedException("Values are read-only");
            }

            public void Clear()
            {
                throw new System.NotSupportedException("Values are read-only");
            }

            public bool Contains(ResultLimitResult item)
            {
                // Linear scan of the view comparing with ==, which returns false when the parent
                // is empty.
                foreach (var i in this)
                {
                    if (i == item)
                        return true;
                }
                return false;
            }

            public void CopyTo(ResultLimitResult[] array, int arrayIndex)
            {
                // ToArray first enumerates the whole view into a new array. The checks on array
                // and arrayIndex then come from Array.CopyTo.
                this.ToArray().CopyTo(array, arrayIndex);
            }

            public bool Remove(ResultLimitResult item)
            {
                throw new System.NotSupportedException("Values are read-only");
            }

            public int Count { get { return ((System.Collections.Generic.IReadOnlyCollection<KeyValuePair<string, ResultLimitResult>>)this._parent).Count; } }

            public bool IsReadOnly { get { return true; } }
        }

        IEnumerable<ResultLimitResult> System.Collections.Generic.IReadOnlyDictionary<string, ResultLimitResult>.Values
        {
            get { return this.Values; }
        }

        public System.Collections.Generic.ICollection<ResultLimitResult> Values
        {
            get
            {
                // The Values view is lazily built in the same way as the Keys view.
                return this._values ?? (this._values = new ValuesCollection(this));
            }
        }

        IEnumerator<KeyValuePair<string, ResultLimitResult>> IEnumerable<KeyValuePair<string, ResultLimitResult>>.GetEnumerator()
        {
            // The count is taken once, and a position whose TryGetByIndex returns false yields
            // nothing, so fewer than Count pairs can come out.
            int count = this.Count;
            for (int i = 0; i < count; ++i)
            {
                string key;
                ResultLimitResult value;
                if (this.TryGetByIndex(i, out key, out value))
                    yield return new KeyValuePair<string, ResultLimitResult>(key, value);
            }
        }

        /// <summary>
        /// Pair membership and pair copying are left to the subclass, unlike the key and value
        /// views above.
        /// </summary>
        public abstract bool Contains(KeyValuePair<string, ResultLimitResult> item);

        public abstract void CopyTo(KeyValuePair<string, ResultLimitResult>[] array, int arrayIndex);
        
        #endregion IReadOnlyDictionary<string, ResultLimitResult>
    }
}
