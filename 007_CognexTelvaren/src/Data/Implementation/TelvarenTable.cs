using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;

namespace Cognex.Telvaren.Data.Implementation
{
    /// <summary>
    /// A .NET Generic List of formattable item.
    /// </summary>
    /// <typeparam name="ItemType">Type of items in the table.</typeparam>
    [ComVisible(false)]
    public class TelvarenTable<ItemType> : TelvarenChangedEvent, ITelvarenEditableTable<ItemType>, IList<ItemType>
    {
        /// <summary>
        /// Kept sorted in ascending order of each location's hash code. IndexOfLocation's binary
        /// search and Synchronize both depend on that order, so every insert must go where the
        /// search points. Two locations with equal hash codes count as the same location.
        /// </summary>
        private readonly List<TelvarenTableItem> _items = new List<TelvarenTableItem>();
        private ITelvarenTableFormatting _formatting;

        /// <summary>
        /// Pairs a stored value with its location and a dirty flag. The value is held as object, so
        /// every read casts it back to ItemType.
        /// </summary>
        private class TelvarenTableItem
        {
            private TelvarenTableLocation _location;
            private object _value;
            private bool _dirty;

            public TelvarenTableItem(TelvarenTableLocation location, object value)
            {
                _location = location;
                _value = value;
            }

            public TelvarenTableLocation Location
            {
                get
                {
                    return _location;
                }
                internal set
                {
                    _location = value;
                }
            }

            public object Value
            {
                get
                {
                    return _value;
                }
                set
                {
                    _value = value;
                }
            }

            public bool Dirty
            {
                get
                {
                    return _dirty;
                }
                set
                {
                    _dirty = value;
                }
            }

            /// <summary>
            /// Hashes by location alone, so Synchronize compares items in the same order that
            /// LocationComparer sorts them.
            /// </summary>
            public override int GetHashCode()
            {
                return _location.GetHashCode();
            }
        }

        private class LocationComparer : IComparer<TelvarenTableItem>
        {
            public static LocationComparer Only = new LocationComparer();

            /// <summary>
            /// Compares with &lt; and &gt; rather than subtracting, so hash codes far apart, e.g.
            /// int.MaxValue and -1, cannot overflow into the wrong sign.
            /// </summary>
            public int Compare(TelvarenTableItem x, TelvarenTableItem y)
            {
                int xKey = x.Location.GetHashCode();
                int yKey = y.Location.GetHashCode();
                if (xKey > yKey)
                {
                    return 1;
                }
                if (xKey < yKey)
                {
                    return -1;
                }
                return 0;
            }
        }
        private TelvarenTableRange _tableRange = new TelvarenTableRange();

        /// <summary>
        /// Construct an empty table.
        /// </summary>
        public TelvarenTable()
        {
            // A table whose range is never set spans from (0, 0) to the largest possible location.
            _tableRange = new TelvarenTableRange(new TelvarenTableLocation(0, 0),
                                            new TelvarenTableLocation(int.MaxValue, int.MaxValue));
        }

        #region Synchronization
        /// <summary>
        /// Synchronize the items in this collection to another.
        /// </summary>
        /// <param name="parentTable"> Table to synchronize to.</param>
        /// <returns>true if this table needed any changes.</returns>
        protected bool Synchronize(TelvarenTable<ItemType> parentTable)
        {
            // Read once, before the walk. The parent's items are in hash order, so the first one
            // whose hash passes this value ends the walk: no later item can lie inside the range.
            int lastHash = TableRange.LastLocation.GetHashCode();
            // Copies are inserted as new TelvarenTableItem objects, so this table never shares item
            // objects or dirty flags with the parent. _items is changed directly, so no Changed
            // notice is raised here; the returned flag is the only report.
            return TelvarenListSynchronizer<TelvarenTableItem, TelvarenTableItem>.Synchronize(_items,
                parentTable._items,
                item => _tableRange.Contains(item.Location),
                item => item.GetHashCode() > lastHash,

                (destination, source) => destination.GetHashCode()
                                       .CompareTo(source.GetHashCode()),

                (destination, source, destinationIndex, sourceIndex) =>
                    {
                        // object.Equals handles null values on either side. When the values
                        // already agree, a dirty parent item still reports a change, so a change
                        // marked only by the flag is passed on.
                        if (!object.Equals(destination.Value, source.Value))
                        {
                            destination.Value = source.Value;
                            return true;
                        }
                        return source.Dirty;
                    },
                (index, item) => _items.Insert(index,
                                               new TelvarenTableItem(item.Location, item.Value)),
                _items.RemoveAt);
        }
        #endregion

        #region IList<ItemType> Members

        /// <summary>
        /// Add the specified item to the table.
        /// </summary>
        /// <param name="location"> Location of new item.</param>
        /// <param name="item">New item.</param>
        /// <exception cref="ArgumentException">Thrown when an item already exists
        /// at the specified location.</exception>
        /// <remarks>This method keeps the table in proper location-sorted order.</remarks>
        public virtual void Add(TelvarenTableLocation location, ItemType item)
        {
            // A non-negative result means the location is already taken. A negative one is the
            // bitwise complement of the position that keeps the list sorted.
            int index = IndexOfLocation(location);
            if (index >= 0)
            {
                throw new ArgumentException("The table already contains an item at location " +
                                            location.ToString());
            }
            // E.g. a search result of -3 gives ~(-3) = 2, inserting before the item now at index
            // 2.
            _items.Insert(~index, new TelvarenTableItem(location, item));
            OnChanged();
        }

        /// <summary>
        /// Get or set the item at a specified location within the table.
        /// </summary>
        /// <param name="location">Location of item.</param>
        /// <returns>The expected item, or null.</returns>
        public virtual ItemType this[TelvarenTableLocation location]
        {
            get 
            {
                // A missing location yields default(ItemType), null for reference types, so it
                // cannot be told apart from a stored default value.
                int index = IndexOfLocation(location);
                if (index >= 0)
                {
                    return (ItemType)_items[index].Value;
                }
                return default(ItemType);
            }
            set
            {
                BeginUpdate();
                try
                {
                    // Remove returns false for a free location, so the setter also adds new items.
                    // Both steps run inside one update block, and EndUpdate runs even when Add
                    // throws.
                    Remove(location);
                    Add(location, value);
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Clears the collection, removing all items.
        /// </summary>
        public virtual void Clear()
        {
            _items.Clear();
            OnChanged();
        }

        /// <summary>
        /// Remove the item at a specified location from the table.
        /// </summary>
        /// <param name="location">Location of the item to remove.</param>
        /// <returns>true if the item is successfully removed; otherwise, false.
        /// This method also returns false if item was not found in the 
        /// original list.</returns>
        public virtual bool Remove(TelvarenTableLocation location)
        {
            int index = IndexOfLocation(location);
            if (index < 0)
            {
                return false;
            }
            _items.RemoveAt(index);
            OnChanged();
            return true;
        }

        /// <summary>
        /// Remove the item at the specified index.
        /// </summary>
        /// <param name="index">Zero-based index of the item to remove.</param>
        public virtual void RemoveAt(int index)
        {
            _items.RemoveAt(index);
            OnChanged();
        }

        /// <summary>
        /// Move the location of an item in the table
        /// </summary>
        /// <param name="source">Current location of the item</param>
        /// <param name="destination">Desired location of the item</param>
        /// <exception cref="ArgumentException">Thrown when there is no item
        /// at the source location or when there is already an item at the
        /// destination location.</exception>
        public virtual void MoveItem(TelvarenTableLocation source, TelvarenTableLocation destination)
        {
            // Both locations are checked before anything changes, so a move that throws leaves the
            // table as it was. Moving an item onto its own location always throws, since the
            // destination is then occupied.
            int sourceIndex = IndexOfLocation(source);
            if (sourceIndex < 0)
            {
                throw new ArgumentException("The table does not contain an item at " +
                                            source.ToString());
            }
            if (IndexOfLocation(destination) >= 0)
            {
                throw new ArgumentException("The table already contains an item at " +
                                            destination.ToString());
            }
            BeginUpdate();
            try
            {
                // Taken before RemoveAt, which shifts later items down. The value is re-added as a
                // new entry, so its dirty flag starts cleared.
                TelvarenTableItem item = _items[sourceIndex];
                RemoveAt(sourceIndex);
                Add(destination, (ItemType) item.Value);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Gets the item at a specified index within the table.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The item.</returns>
        public ItemType this[int index]
        {
            // The index is the position in location-hash order, not a row or column number.
            get
            {
                return (ItemType)_items[index].Value;
            }
        }

        /// <summary>
        /// Position is fixed by location, so inserting at an arbitrary index is not supported; the
        /// indexed setter below throws for the same reason.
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
        #endregion
        #region ICollection<ItemType> Members

        /// <summary>
        /// Gets the number of items contained in the 
        /// TelvarenTable&lt;ItemType&gt;.
        /// </summary>
        public int Count
        {
            get
            {
                return _items.Count;
            }
        }

        /// <summary>
        /// Determines whether the table contains a specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>true if the item is in the table; otherwise, false.</returns>
        public bool Contains(ItemType item)
        {
            return IndexOf(item) >= 0;
        }

        /// <summary>
        /// Remove the first occurrence of a specified item from the table.
        /// </summary>
        /// <param name="item">The item to remove.</param>
        /// <returns>true if the item is successfully removed; otherwise, false.</returns>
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
        /// An item cannot be placed without a location.
        /// </summary>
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
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the range of locations covered by this table.
        /// </summary>
        public virtual TelvarenTableRange TableRange
        {
            get 
            {
                return _tableRange; 
            }
            set 
            {
                _tableRange = value;
                OnChanged();
            }
        }

        /// <summary>
        /// Gets or sets an ITelvarenTableFormatting object which specifies how to
        /// format items in this table.
        /// </summary>
        virtual public ITelvarenTableFormatting Formatting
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
        #region ITelvarenTable<ItemType> Members

        /// <summary>
        /// Gets the item at a specified index within the table.
        /// </summary>
        /// <value>The item.</value>
        /// <param name="index">The index.</param>
        public object GetItem(int index)
        {
            return this[index];
        }

        /// <summary>
        /// Gets the item at a specified location within the table.
        /// </summary>
        /// <value>The item, or null.</value>
        /// <param name="location">Location of item.</param>
        public object GetItem(TelvarenTableLocation location)
        {
            return this[location];
        }

        /// <summary>
        /// Returns the Location of an item in the TelvarenTable&lt;ItemType&gt;.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>Item's location.</returns>
        public TelvarenTableLocation LocationOf(int index)
        {
            return _items[index].Location;
        }

        /// <summary>
        /// Finds the index of the first item corresponding to a specified location.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <returns>Index of the specified location; a negative number if location is not in
        /// the table.</returns>
        public int IndexOfLocation(TelvarenTableLocation location)
        {
            return _items.BinarySearch(new TelvarenTableItem(location, null),
                                       LocationComparer.Only);
        }

        /// <summary>
        /// Finds the index of the first occurence of an item in the TelvarenTable&lt;ItemType&gt;.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>Index of the item; -1 if item is not in the table.</returns>
        public int IndexOf(ItemType item)
        {
            // Linear scan comparing values with object.Equals. When the same value is stored at
            // several locations, the one earliest in location order is found, and Remove(ItemType)
            // and SetDirtyFlag act on that one only.
            for (int i = 0; i < this.Count; i++)
            {
                if (object.Equals(this[i], item))
                {
                    return i;
                }
            }
            return -1;
        }
        #endregion

        #region Dirty flags

        /// <summary>
        /// Sets the dirty flag of a specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="isDirty">New value of the dirty flag.</param>
        protected void SetDirtyFlag(ItemType item, bool isDirty)
        {
            int index = IndexOf(item);
            if (index >= 0)
            {
                _items[index].Dirty = isDirty;
            }
        }

        /// <summary>
        /// Clears the dirty flag of every item in the table.
        /// </summary>
        protected void ResetAllDirtyFlags()
        {
            foreach (TelvarenTableItem item in _items)
            {
                item.Dirty = false;
            }
        }
        #endregion

        #region ITelvarenTable Members

        int ITelvarenTable.IndexOf(object item)
        {
            // The is test is false for null, so a stored null value is never found through this
            // interface and -1 is returned.
            if (item is ItemType)
            {
                return this.IndexOf((ItemType) item);
            }
            return -1;
        }

        #endregion


        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new Enumerator(this);
        }
        #endregion
        #region IEnumerable<ItemType> Members

        IEnumerator<ItemType> IEnumerable<ItemType>.GetEnumerator()
        {
            return new Enumerator(this);
        }
        #endregion

        #region Enumerator

        /// <summary>
        /// Defines a class that supports nondestructive iteration over the items in an
        /// TelvarenTable&lt;ItemType&gt;.
        /// </summary>
        [ComVisible(false)]
        public class Enumerator : IEnumerator<ItemType>
        {
            /// <summary>
            /// Items are read by index on every call with no change check, so adding or removing
            /// items during enumeration shifts what is returned.
            /// </summary>
            private ITelvarenTable<ItemType> _table;
            private int _index;

            /// <summary>
            /// Constructs a new enumerator for a specified TelvarenTable&lt;ItemType&gt;.
            /// </summary>
            /// <param name="table">TelvarenTable</param>
            public Enumerator(ITelvarenTable<ItemType> table)
            {
                _table = table;
                _index = -1;
            }

            #region IEnumerator<ItemType> Members

            /// <summary>
            /// Gets the item at the current position of the enumerator.
            /// </summary>
            /// <returns>The current item in the collection.</returns>
            /// <exception cref="InvalidOperationException">
            /// MoveNext has not been called or last call returned false.</exception>
            /// <exception cref="ObjectDisposedException">
            /// the enumerator has been disposed.</exception>
            public ItemType Current
            {
                get 
                {
                    if (_table == null)
                    {
                        throw new ObjectDisposedException(GetType().FullName);
                    }
                    // Before the first MoveNext the index is -1; after MoveNext has returned false
                    // it is at least Count.
                    if (_index < 0 || _index >= ((ITelvarenTable)_table).Count)
                    {
                        throw new InvalidOperationException();
                    }
                    return _table[_index];
                }
            }

            /// <summary>
            /// Releases all resources used by this enumerator.
            /// </summary>
            /// <remarks>It is not an error to double dispose an enumerator.</remarks>
            public void Dispose()
            {
                // The cleared reference is the disposed marker that Current, MoveNext and Reset
                // check. Disposing twice just clears it again.
                _table = null;
            }
            #endregion

            #region IEnumerator Members

            object IEnumerator.Current
            {
                get { return Current; }
            }

            /// <summary>
            /// Advances the enumerator to the next item of the TelvarenTable&lt;ItemType&gt;.
            /// </summary>
            /// <returns>
            /// true if the enumerator was successfully advanced to the next element;
            /// false if the enumerator has passed the end of the collection.
            /// </returns>
            /// <exception cref="ObjectDisposedException">the enumerator has been
            /// disposed.</exception>
            public bool MoveNext()
            {
                if (_table == null)
                {
                    throw new ObjectDisposedException(GetType().FullName);
                }
                // Keeps advancing on calls past the end; Current then throws until Reset.
                ++_index;
                return _index < ((ITelvarenTable)_table).Count;
            }

            /// <summary>
            /// Sets the enumerator to its initial position, which is before the first
            /// element in the collection.
            /// </summary>
            public void Reset()
            {
                if (_table == null)
                {
                    throw new ObjectDisposedException(GetType().FullName);
                }
                _index = -1;
            }
            #endregion
        }
        #endregion
    }
}
