/*
 * Wraps an existing IDictionary and exposes it as a read-only view. Lookups, counts, enumeration
 * and copying are forwarded to the wrapped dictionary, and the indexer setter, Add, Remove and
 * Clear throw NotSupportedException. The view keeps the caller's dictionary reference rather than
 * a copy, so changes made to that dictionary elsewhere show through it.
 */
using System;
using System.Collections;

namespace Cognex.InSight.Controls.Display.Internal.Implementation
{
    public class DictionaryViewer: IDictionary
    {
        private readonly IDictionary _innerDictionary;

        /// <summary>
        /// Null is rejected here so that every forwarding member can use the inner dictionary
        /// without its own check.
        /// </summary>
        public DictionaryViewer (IDictionary innerDictionary)
        {
            if (innerDictionary == null)
                throw new ArgumentNullException ("innerDictionary");
            _innerDictionary = innerDictionary;
        }

        /// <summary>
        /// Always reports true, whatever the inner dictionary says, while IsFixedSize below is
        /// taken from the inner dictionary.
        /// </summary>
        public bool IsReadOnly
        {
            get { return true; }
        }

        public IDictionaryEnumerator GetEnumerator ()
        {
            return _innerDictionary.GetEnumerator ();
        }

        /// <summary>
        /// The getter returns whatever the inner indexer yields, including for a missing key; the
        /// setter always throws.
        /// </summary>
        public object this [object key]
        {
            get { return _innerDictionary [key]; }
            set { throw new NotSupportedException ("Cannot modify readonly IDictionary"); }
        }

        public void Remove (object key)
        {
            throw new NotSupportedException ("Cannot modify readonly IDictionary");
        }

        public bool Contains (object key)
        {
            return _innerDictionary.Contains (key);
        }

        public void Clear ()
        {
            throw new NotSupportedException ("Cannot modify readonly IDictionary");
        }

        public ICollection Values
        {
            get { return _innerDictionary.Values; }
        }

        public void Add (object key, object value)
        {
            throw new NotSupportedException ("Cannot modify readonly IDictionary");
        }

        public ICollection Keys
        {
            get { return _innerDictionary.Keys; }
        }

        public bool IsFixedSize
        {
            get { return _innerDictionary.IsFixedSize; }
        }

        public bool IsSynchronized
        {
            get { return _innerDictionary.IsSynchronized; }
        }

        public int Count
        {
            get { return _innerDictionary.Count; }
        }

        /// <summary>
        /// The entries written into the array come from the inner dictionary's CopyTo, including
        /// its bounds and type checks.
        /// </summary>
        public void CopyTo (Array array, int index)
        {
            _innerDictionary.CopyTo (array, index);
        }

        /// <summary>
        /// Locking on this SyncRoot locks the same object as locking through the inner dictionary.
        /// </summary>
        public object SyncRoot
        {
            get { return _innerDictionary.SyncRoot; }
        }

        /// <summary>
        /// The explicit non-generic enumerator comes from the inner dictionary's own IEnumerable
        /// implementation.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator ()
        {
            return ((IEnumerable)_innerDictionary).GetEnumerator ();
        }
    }
}
