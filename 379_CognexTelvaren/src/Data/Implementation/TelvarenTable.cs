/*
 * Stores items at sparse table locations in a list kept sorted by each location's hash code, so
 * lookups, inserts and removals by location binary-search it with LocationComparer. Removals,
 * Clear and the range and formatting setters raise OnChanged, and the compound edits (indexer set,
 * MoveItem) wrap their steps in BeginUpdate and EndUpdate. Synchronize merges a parent table's
 * items into this one through TelvarenListSynchronizer, copying values and reporting per-item
 * dirty flags. The IList-style members work on list position, which follows hash order rather than
 * insertion order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.Data.Implementation {
    [ComVisible(false)]
    public class TelvarenTable<ItemType> : TelvarenChangedEvent, ITelvarenEditableTable<ItemType> {
        #region class TelvarenTableItem

        /// <summary>
        /// Pairs a location with its value and a dirty flag; its hash is the location's hash, which
        /// is what Synchronize compares.
        /// </summary>
        private class TelvarenTableItem {
            #region constructor

            public TelvarenTableItem(TelvarenTableLocation location, object value) {
                _location = location;
                _value = value;
            }

            #endregion

            #region data members

            private TelvarenTableLocation _location;
            private object _value;
            private bool _dirty;

            #endregion


            #region Get/Set accessors

            public TelvarenTableLocation Location {
                get { return _location; }
                internal set { _location = value; }
            }

            public object Value {
                get { return _value; }
                set { _value = value; }
            }

            public bool Dirty {
                get { return _dirty; }
                set { _dirty = value; }
            }

            #endregion

            public override int GetHashCode() {
                return _location.GetHashCode();
            }
        }

        #endregion

        #region class LocationComparer

        /// <summary>
        /// Orders items by location hash alone, matching the key that BinarySearch and Add use to
        /// keep _items sorted.
        /// </summary>
        private class LocationComparer : IComparer<TelvarenTableItem> {
            /// <summary>
            /// One shared instance, since the comparer holds no state.
            /// </summary>
            public static LocationComparer Only = new LocationComparer();

            public int Compare(TelvarenTableItem x, TelvarenTableItem y) {
                int xHash = x.Location.GetHashCode();
                int yHash = y.Location.GetHashCode();

                // Comparing rather than subtracting avoids overflow: int.MaxValue minus -1 would
                // wrap to a negative result.
                if (xHash > yHash)
                    return 1;
                else if (xHash < yHash)
                    return -1;
                return 0;
            }
        }

        #endregion

        #region constructors
        public TelvarenTable() {
            // The default range starts at (0, 0) and ends at int.MaxValue in both coordinates,
            // covering every non-negative location.
            _tableRange = new TelvarenTableRange(new TelvarenTableLocation(0, 0), new TelvarenTableLocation(int.MaxValue, int.MaxValue));
        }
        #endregion

        #region synchronization

        protected bool Synchronize(TelvarenTable<ItemType> parentTable) {
            // The range and the hash of its last location are read once, before synchronizing
            // starts.
            TelvarenTableRange destinationRange = TableRange;
            int lastHash = destinationRange.LastLocation.GetHashCode();

            // Returns whatever TelvarenListSynchronizer reports. The first predicate tests that an
            // item's location lies in this table's range; the second is true for items whose hash
            // lies past that of the range's last location.
            return TelvarenListSynchronizer<TelvarenTableItem, TelvarenTableItem>.Synchronize(_items,    // destination list
                parentTable._items, // source list
                delegate (TelvarenTableItem item) { return _tableRange.Contains(item.Location); }, // predicate
                delegate (TelvarenTableItem item) { return item.GetHashCode() > lastHash; }, // predicate
                 delegate (TelvarenTableItem destination, TelvarenTableItem source)  // compare
                    {
                        // A comparison, not a subtraction, so it agrees with LocationComparer for
                        // every pair of hashes.
                        return destination.GetHashCode().CompareTo(source.GetHashCode());
                    },
                delegate (TelvarenTableItem destination, TelvarenTableItem source, int dummy1, int dummy2) // match
                    {
                        // A matched pair copies the source value when it differs and reports true;
                        // otherwise it reports the source's dirty flag, so a dirty but unchanged
                        // item still counts as a change. The destination's own dirty flag is left
                        // as it is.
                        if (!object.Equals(destination.Value, source.Value))
                        {
                            destination.Value = source.Value;
                            return true;
                        }
                        return source.Dirty;
                    },
                (int index, TelvarenTableItem item) => { // insert
                        // Copies the item so the two tables never share an TelvarenTableItem, and
                        // dirty flags stay separate.
                        _items.Insert(index, new TelvarenTableItem(item.Location, item.Value));
                    },
                (int index) => { // remove
                        _items.RemoveAt(index);
                    }
                );

        }

        #endregion

        #region ITelvarenByLocationCollection members

        /// <summary>
        /// An occupied location throws ArgumentException. For a free one, BinarySearch returns the
        /// bitwise complement of the insertion point, and ~index recovers it: with hashes [3, 7]
        /// and a new hash of 5, the search returns -2 and the item goes in at 1, keeping the list
        /// sorted. Add itself does not call OnChanged.
        /// </summary>
        public virtual void Add(TelvarenTableLocation location, ItemType item)
        {
            int index = IndexOfLocation(location);
            if (index >= 0)
                throw new ArgumentException("The table already contains an item at location " +
                    location.ToString());
            _items.Insert(~index, new TelvarenTableItem(location, item));
        }


        #endregion

        #region ITelvarenEditableTable<ItemType> members

        /// <summary>
        /// A location with no item reads as default(ItemType).
        /// </summary>
        public virtual ItemType this[TelvarenTableLocation location] {
            get {
                int index = IndexOfLocation(location);
                return index >= 0 ? (ItemType)_items[index].Value : default(ItemType);
            }
            // Remove returns false on an empty location, so setting works for both new and
            // occupied locations; BeginUpdate and EndUpdate bracket the remove and the add
            // together.
            set {
                BeginUpdate();
                try {
                    Remove(location);
                    Add(location, value);
                } finally {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Raises a change even when the table was already empty.
        /// </summary>
        public virtual void Clear()
        {
            _items.Clear();
            OnChanged();
        }

        public virtual bool Remove(TelvarenTableLocation location)
        {
            int index = IndexOfLocation(location);
            if (index < 0)
                return false;
            _items.RemoveAt(index);
            OnChanged();
            return true;
        }

        public virtual void RemoveAt(int index)
        {
            _items.RemoveAt(index);
            OnChanged();
        }

        /// <summary>
        /// Both locations are checked before anything changes, so a thrown exception leaves the
        /// table as it was. The moved entry is rebuilt by Add, so its dirty flag starts cleared.
        /// </summary>
        public virtual void MoveItem(TelvarenTableLocation source, TelvarenTableLocation destination)
        {
            int index = IndexOfLocation(source);
            if (index < 0)
                throw new ArgumentException("The table does not contain an item at " + source.ToString());
            if (IndexOfLocation(destination) >= 0)
                throw new ArgumentException("The table already contains an item at " + destination.ToString());
            BeginUpdate();
            try {
                TelvarenTableItem item = _items[index];
                RemoveAt(index);
                Add(destination, (ItemType)item.Value);
            } finally {
                EndUpdate();
            }
        }

        #endregion

        #region ITelvarenEditableTable<ItemType> specific members

        public int Count
        {
            get
            {
                return _items.Count;
            }
        }

        private TelvarenTableRange _tableRange;
        /// <summary>
        /// The setter raises a change even when the same range is assigned again.
        /// </summary>
        public virtual TelvarenTableRange TableRange
        {
            get { return _tableRange; }
            set
            {
                _tableRange = value;
                OnChanged();
            }
        }

        private ITelvarenTableFormatting _formatting;
        /// <summary>
        /// No formatting is built here: the getter returns whatever was last assigned, and null
        /// until then.
        /// </summary>
        public virtual ITelvarenTableFormatting Formatting
        {
            get
            {
                return _formatting;
            }
            set
            {
                _formatting = value;
                OnChanged();
            }
        }

        #endregion

        #region ITelvarenTable members

        public object GetItem(int index)
        {
            return this[index];
        }

        public object GetItem(TelvarenTableLocation location)
        {
            return this[location];
        }

        /// <summary>
        /// The index is a list position, so locations come back in hash order.
        /// </summary>
        public TelvarenTableLocation LocationOf(int index)
        {
            return _items[index].Location;
        }

        public int IndexOfLocation(TelvarenTableLocation location)
        {
            return _items.BinarySearch(new TelvarenTableItem(location, null), LocationComparer.Only);
        }

        /// <summary>
        /// Linear scan that compares stored values with object.Equals; it returns the first match
        /// in list order, or -1.
        /// </summary>
        public int IndexOf(ItemType item)
        {
            for (int i = 0; i < Count; i++)
            {
                if (object.Equals(this[i], item))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Marks only the first entry whose value equals item, and raises no change notification.
        /// </summary>
        protected void SetDirtyFlag(ItemType item, bool isDirty)
        {
            int index = IndexOf(item);
            if (index >= 0)
            {
                _items[index].Dirty = isDirty;
            }
        }

        protected void ResetAllDirtyFlags()
        {
            foreach (var item in _items)
            {
                item.Dirty = false;
            }
        }

        /// <summary>
        /// A null or an item of another type gives -1 instead of throwing.
        /// </summary>
        int ITelvarenTable.IndexOf(object item)
        {
            if (item is ItemType)
                return IndexOf((ItemType)item);
            return -1;
        }

        #endregion

        #region ITelvarenEnumerable<ItemType, TelvarenTableLocation> members

        /// <summary>
        /// Walks by integer index through ITelvarenTable&lt;ItemType&gt;. Changing the table while
        /// enumerating is not detected.
        /// </summary>
        [ComVisible(false)]
        public class Enumerator : IEnumerator<ItemType>, IEnumerator {
            private ITelvarenTable<ItemType> _table;
            private int _index;

            public Enumerator(ITelvarenTable<ItemType> table) {
                _table = table;
                _index = -1;
            }

            public ItemType Current {
                get {
                    if (_table == null)
                        throw new ObjectDisposedException(GetType().FullName);
                    if (_index < 0 || _index >= ((ITelvarenTable)_table).Count)
                        throw new InvalidOperationException();
                    return _table[_index];
                }
            }

            /// <summary>
            /// After Dispose, Current, MoveNext and Reset all throw ObjectDisposedException.
            /// </summary>
            public void Dispose() {
                _table = null;
            }

            object IEnumerator.Current {
                get { return Current; }
            }

            public bool MoveNext() {
                if (_table == null)
                    throw new ObjectDisposedException(GetType().FullName);
                _index++;
                // True while the advanced index is below Count; an empty table gives false on the
                // first call.
                return _index < ((ITelvarenTable)_table).Count;
            }

            public void Reset() {
                if (_table == null)
                    throw new ObjectDisposedException(GetType().FullName);
                _index = -1;
            }
        }

        #endregion

        #region IEnumerable members
        IEnumerator IEnumerable.GetEnumerator() {
            return new Enumerator(this);
        }
        #endregion

        #region IEnumerable<ItemType> members

        IEnumerator<ItemType> IEnumerable<ItemType>.GetEnumerator()
        {
            return new Enumerator(this);
        }
        #endregion

        #region IList-specific members (and missing interface)

        /// <summary>
        /// The index is a list position in hash order, not a location.
        /// </summary>
        public ItemType this[int index] { get { return (ItemType)_items[index].Value; } }

        public bool Contains(ItemType item)
        {
            return IndexOf(item) >= 0;
        }

        public bool Remove(ItemType item)
        {
            int index = IndexOf(item);
            if (index >= 0)
            {
                RemoveAt(index);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Positional insert, indexed assignment, Add and CopyTo all throw NotSupportedException;
        /// items enter only through the location-based Add.
        /// </summary>
        void IList<ItemType>.Insert(int index, ItemType item)
        {
            throw new NotSupportedException();
        }

        ItemType IList<ItemType>.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        void ICollection<ItemType>.Add(ItemType item)
        {
            throw new NotSupportedException();
        }

        void ICollection<ItemType>.CopyTo(ItemType[] array, int arrayIndex)
        {
            throw new NotSupportedException();
        }

        bool ICollection<ItemType>.IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Entries sorted ascending by location hash; every location lookup binary-searches this
        /// list.
        /// </summary>
        private readonly List<TelvarenTableItem> _items = new List<TelvarenTableItem>();
        #endregion

    }
}
