/*
 * Presents a flat list as a one-column table whose row number is the list index, while also
 * behaving as an ordinary IList. Every mutation, and every real change to FormattedWidth or
 * FormattedRowHeight, goes through OnChanged, which drops the cached formatting. The Formatting
 * getter rebuilds that cache on demand from the current items, so layout follows the latest
 * contents without being recomputed on each edit. Location lookups accept only column 0 and rows
 * inside the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.Data.Implementation
{
    [ComVisible(false)]
    public class TelvarenListTable<ItemType> : TelvarenChangedEvent, IList<ItemType>, ITelvarenTable<ItemType>
    {
        public TelvarenListTable()
        {
            _items = new List<ItemType>();
        }

        /// <summary>
        /// Backing store; the item at row r of the table is _items[r].
        /// </summary>
        private readonly IList<ItemType> _items;
        /// <summary>
        /// Cached layout; null means stale, and it is rebuilt on the next Formatting read.
        /// </summary>
        private ITelvarenTableFormatting _formatting;
        /// <summary>
        /// Starting column width and default row height used when the formatting is built.
        /// </summary>
        private float _formattedWidth = 100;
        private float _formattedRowHeight = 50;

        /// <summary>
        /// Discards the cached formatting before calling the base, so the next Formatting read
        /// builds a layout for the current items and sizes.
        /// </summary>
        protected override void OnChanged()
        {
            _formatting = null;
            base.OnChanged();
        }

        #region IList<ItemType> members

        public int IndexOf(ItemType item)
        {
            return _items.IndexOf(item);
        }

        public void Insert(int index, ItemType item)
        {
            _items.Insert(index, item);
            OnChanged();
        }

        public void RemoveAt(int index)
        {
            _items.RemoveAt(index);
            OnChanged();
        }

        public ItemType this[int index]
        {
            get { return _items[index]; }
            set
            {
                _items[index] = value;
                OnChanged();
            }
        }

        #endregion

        #region ICollection<ItemType> members

        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// Skips the change notification when the list is already empty.
        /// </summary>
        public void Clear()
        {
            if (_items.Count > 0)
            {
                _items.Clear();
                OnChanged();
            }
        }

        public void Add(ItemType item)
        {
            _items.Add(item);
            OnChanged();
        }

        public bool Contains(ItemType item)
        {
            return _items.Contains(item);
        }

        public void CopyTo(ItemType[] array, int arrayIndex)
        {
            _items.CopyTo(array, arrayIndex);
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Raises a change only if an item was actually found and removed.
        /// </summary>
        public bool Remove(ItemType item)
        {
            bool b = _items.Remove(item);
            if (b)
                OnChanged();
            return b;
        }

        #endregion

        #region IEnumerable<ItemType> members

        IEnumerator<ItemType> IEnumerable<ItemType>.GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        #endregion

        #region ITelvarenTable<ItemType> members

        #region ITelvarenTable<ItemType> members

        /// <summary>
        /// Anything off column 0 or outside rows 0..Count-1 yields default(ItemType) instead of
        /// throwing; for example, row 5 of a three-item list gives default.
        /// </summary>
        ItemType ITelvarenTable<ItemType>.this[TelvarenTableLocation location]
        {
            get
            {
                if (location.Column != 0 || location.Row < 0 || location.Row >= _items.Count) return default(ItemType);
                return _items[location.Row];
            }
        }

        #endregion

        #region ITelvarenTable members

        /// <summary>
        /// Spans column 0, rows 0 to Count-1; an empty list gives a last row of -1.
        /// </summary>
        TelvarenTableRange ITelvarenTable.TableRange
        {
            get { return new TelvarenTableRange(new TelvarenTableLocation(0, 0), new TelvarenTableLocation(0, Count - 1)); }
        }

        ITelvarenTableFormatting ITelvarenTable.Formatting
        {
            get
            {
                if (_formatting == null) CreateTableFormatting();
                return _formatting;
            }
        }

        public float FormattedWidth
        {
            get { return _formattedWidth; }
            set
            {
                // Exact float comparison: only a different value raises a change and so
                // invalidates the layout.
                if (_formattedWidth != value)
                {
                    _formattedWidth = value;
                    OnChanged();
                }
            }
        }

        public float FormattedRowHeight
        {
            get { return _formattedRowHeight; }
            set
            {
                if (_formattedRowHeight != value)
                {
                    _formattedRowHeight = value;
                    OnChanged();
                }
            }
        }

        /// <summary>
        /// Builds one column band of _formattedWidth and one row band per item, sized
        /// FormattedRowHeight unless the item is a TelvarenView. For a view, a non-NaN Height
        /// replaces the default, then the result is raised to MinHeight and lowered to MaxHeight.
        /// Example: default 50, Height NaN, MinHeight 60, MaxHeight 200 gives 60; Height 300 gives
        /// 200. Because the max check runs last, MaxHeight wins when it is below MinHeight.
        /// </summary>
        private void CreateTableFormatting()
        {
            var columns = new TelvarenTableBandCollection(0);
            var rows = new TelvarenTableBandCollection(0);
            columns.Add(new TelvarenTableBand(_formattedWidth, null));
            for (int i = 0; i < Count; i++)
            {
                float width = _formattedRowHeight;

                // Special case (a hack): if the item is a TelvarenView object,
                // the row height is based on the item's Height/MinHeight/MaxHeight
                var item = this[i] as Cognex.Telvaren.View.Implementation.TelvarenView;
                if (item != null)
                {
                    if (!float.IsNaN(item.Height)) width = item.Height;
                    if (width < item.MinHeight) width = item.MinHeight;
                    if (width > item.MaxHeight) width = item.MaxHeight;
                }

                rows.Add(new TelvarenTableBand(width, null));
            }
            _formatting = new TelvarenTableFormatting(columns, rows);
        }

        /// <summary>
        /// Uses the list indexer, so an out-of-range index throws rather than returning null.
        /// </summary>
        object ITelvarenTable.GetItem(int index)
        {
            return this[index];
        }

        object ITelvarenTable.GetItem(TelvarenTableLocation location)
        {
            return ((ITelvarenTable<ItemType>)this)[location];
        }

        int ITelvarenTable.IndexOf(object item)
        {
            // The cast throws when item is not an ItemType. TelvarenTable returns -1 in the same
            // case.
            return _items.IndexOf((ItemType)item);
        }

        TelvarenTableLocation ITelvarenTable.LocationOf(int index)
        {
            // Unlike IndexOfLocation, which returns -1, an invalid index throws here.
            if (index < 0 || index >= Count) throw new IndexOutOfRangeException();
            return new TelvarenTableLocation(0, index);
        }

        int ITelvarenTable.IndexOfLocation(TelvarenTableLocation location)
        {
            if (location.Row < 0 || location.Row >= _items.Count || location.Column != 0) return -1;
            return location.Row;
        }

        #endregion

        #endregion

        #region IEnumerable members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        #endregion
    }
}
