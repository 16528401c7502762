/*
 * Wraps an IList and exposes it as a read-only view. Reads, searches, copying and enumeration are
 * forwarded to the wrapped list, and every mutating member throws NotSupportedException. The view
 * keeps the caller's list reference, so changes made to that list elsewhere appear through it.
 */
using System;
using System.Collections;

namespace Cognex.InSight.Controls.Display.Internal.Implementation
{
    public class ListViewer: IList
    {
        private readonly IList _innerList;

        /// <summary>
        /// Null is rejected so that each forwarding member can use the inner list without checks.
        /// </summary>
        public ListViewer (IList innerList)
        {
            if (innerList == null)
                throw new ArgumentNullException ("innerList");
            _innerList = innerList;
        }

        /// <summary>
        /// Always true, even when the inner list is writable; IsFixedSize below comes from the
        /// inner list.
        /// </summary>
        public bool IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Out-of-range reads fail with whatever exception the inner list's indexer throws; writes
        /// always throw.
        /// </summary>
        public object this [int index]
        {
            get { return _innerList [index]; }
            set { throw new NotSupportedException ("Cannot modify readonly IList"); }
        }

        public void RemoveAt (int index)
        {
            throw new NotSupportedException ("Cannot modify readonly IList");
        }

        public void Insert (int index, object value)
        {
            throw new NotSupportedException ("Cannot modify readonly IList");
        }

        public void Remove (object value)
        {
            throw new NotSupportedException ("Cannot modify readonly IList");
        }

        public bool Contains (object value)
        {
            return _innerList.Contains (value);
        }

        public void Clear ()
        {
            throw new NotSupportedException ("Cannot modify readonly IList");
        }

        /// <summary>
        /// Returns the inner list's result directly, which by the IList contract is -1 when the
        /// value is absent.
        /// </summary>
        public int IndexOf (object value)
        {
            return _innerList.IndexOf (value);
        }

        /// <summary>
        /// Throws instead of adding, like the other mutators.
        /// </summary>
        public int Add (object value)
        {
            throw new NotSupportedException ("Cannot modify readonly IList");
        }

        public bool IsFixedSize
        {
            get { return _innerList.IsFixedSize; }
        }

        public bool IsSynchronized
        {
            get { return _innerList.IsSynchronized; }
        }

        public int Count
        {
            get { return _innerList.Count; }
        }

        public void CopyTo (Array array, int index)
        {
            _innerList.CopyTo (array, index);
        }

        /// <summary>
        /// Locking on this SyncRoot locks the inner list's sync object.
        /// </summary>
        public object SyncRoot
        {
            get { return _innerList.SyncRoot; }
        }

        /// <summary>
        /// Enumeration uses the inner list's enumerator, so modifying the inner list
        /// mid-enumeration behaves as that enumerator dictates.
        /// </summary>
        public IEnumerator GetEnumerator ()
        {
            return _innerList.GetEnumerator ();
        }
    }
}
