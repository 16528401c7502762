/*
 * Works out how a table fits into a client rectangle: whether horizontal and vertical scroll bars
 * are needed, the client area left after them, and which cells are visible from a given first
 * location. Two nested axis objects, one for columns and one for rows, turn the table's band sizes
 * times the grid scale into pixel offsets and sizes. The layout reads those arrays to count
 * visible items and place cells. Update compares each new result with a cached field and raises
 * OnValueChanged only when something differs, and the public getters and bounds methods call
 * Validate before reading that cached state.
 */
using System;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Data.Implementation
{
    #region using

    #endregion

    public class TelvarenDynamicTableLayout : TelvarenDynamicValueDelayComputed
    {
        #region field declarations

        private readonly ITelvarenDynamicValue            _table;
        private readonly ITelvarenDynamicValue<TelvarenRectangleF>     _clientBounds;
        private readonly ITelvarenDynamicValue<TelvarenTableLocation> _firstLocation;
        private readonly ITelvarenDynamicValue<int>       _scrollBarWidth;
        private readonly ITelvarenDynamicValue<float>     _gridScale;
        private readonly ITelvarenDynamicValue<bool>      _allowScrollBars;
        private readonly TelvarenDynamicTableAxisSpacing  _columnSpacing;
        private readonly TelvarenDynamicTableAxisSpacing  _rowSpacing;

        /// <summary>
        /// Cached results of the last Update, returned by the getters below after Validate.
        /// </summary>
        private bool                _horizontalScrollNeeded;
        private bool                _verticalScrollNeeded;
        private TelvarenTableRange       _visibleRange = TelvarenTableRange.Empty;
        private TelvarenRectangleF       _innerClientBounds;

        #endregion field declarations

        #region property declarations

        /// <summary>
        /// Resolves the dynamic table input on each access and yields null when the value is not an
        /// ITelvarenTable, which Update and GetRangeBounds treat as having no table.
        /// </summary>
        private ITelvarenTable Table
        {
            get
            {
                return (_table.GetValue() as ITelvarenTable);
            }
        }

        #endregion property declarations

        #region Constructors

        public TelvarenDynamicTableLayout(ITelvarenDynamicValue table, ITelvarenDynamicValue<TelvarenRectangleF> clientBounds, ITelvarenDynamicValue<TelvarenTableLocation> firstLocation, ITelvarenDynamicValue<int> scrollBarWidth, ITelvarenDynamicValue<float> gridScale, ITelvarenDynamicValue<bool> allowScrollBars) :
            base(
                "TableLayout",
                new ITelvarenDynamicValue[] { table, clientBounds, firstLocation, scrollBarWidth, gridScale, allowScrollBars }
            )
        {
            _table = table;
            _clientBounds = clientBounds;
            _firstLocation = firstLocation;
            _scrollBarWidth = scrollBarWidth;
            _gridScale = gridScale;
            _allowScrollBars = allowScrollBars;
            // Both axis objects read the same table and grid scale, and the flag picks rows (true)
            // or columns (false). Adding them as inputs makes the layout depend on their computed
            // spacing as well.
            _columnSpacing = new TelvarenDynamicTableAxisSpacing(false, _table, _gridScale);
            _rowSpacing = new TelvarenDynamicTableAxisSpacing(true, _table, _gridScale);

            AddInput(_columnSpacing);
            AddInput(_rowSpacing);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Decides the scroll bars in a fixed order because each bar takes scrollBarWidth from the
        /// other axis: vertical is checked against the full height, horizontal against the width
        /// left after any vertical bar, then vertical again against the reduced height if only the
        /// horizontal bar was chosen. Example with client 200x100, bar width 16, rows totalling 90
        /// and columns totalling 250: the rows fit in 100 but the columns do not fit in 200, so
        /// horizontal is set, and the rows are then checked against 84, where 90 &gt; 84 sets
        /// vertical too.
        /// </summary>
        protected override void Update()
        {
            bool isChanged = false;
            // A first row past the table's first row means the view is already scrolled, so the
            // bar is kept even if the rows would fit.
            bool requestedVerticalScroll = (_allowScrollBars.Value && Table != null && (_firstLocation.Value.Row > Table.TableRange.Location.Row || _rowSpacing.ScrollNeeded((int)_clientBounds.Value.SizeY)));
            // Horizontal starts out set only by a scrolled first column; the fit test follows once
            // the vertical decision is known.
            bool requestedHorizontalScroll = (_allowScrollBars.Value && Table != null && (_firstLocation.Value.Column > Table.TableRange.Location.Column));

            if (_allowScrollBars.Value)
            {
                if (!requestedHorizontalScroll)
                {
                    // Check whether a horizontal scroll bar is needed
                    if (requestedVerticalScroll)
                    {
                        // Based on client bounds reduced by the vertical scroll bar
                        requestedHorizontalScroll = _columnSpacing.ScrollNeeded((int)(_clientBounds.Value.SizeX - _scrollBarWidth.Value));
                    }
                    else
                    {
                        // Based on original client bounds
                        requestedHorizontalScroll = _columnSpacing.ScrollNeeded((int)(_clientBounds.Value.SizeX));
                    }
                }

                if (requestedHorizontalScroll && !requestedVerticalScroll)
                {
                    // No further pass follows, because horizontal is already set and the reduced
                    // width cannot change it.
                    requestedVerticalScroll = _rowSpacing.ScrollNeeded((int)(_clientBounds.Value.SizeY - _scrollBarWidth.Value));
                }
            }

            // With scroll bars disallowed, both flags become false.
            if (_horizontalScrollNeeded != requestedHorizontalScroll || _verticalScrollNeeded != requestedVerticalScroll)
            {
                _horizontalScrollNeeded = requestedHorizontalScroll;
                _verticalScrollNeeded = requestedVerticalScroll;
                isChanged = true;
            }

            // Each scroll bar removes its width from the opposite dimension, clamped at zero so a
            // client smaller than the bar gives a zero size rather than a negative one.
            TelvarenRectangleF innerClientBounds = new TelvarenRectangleF(_clientBounds.Value.X, _clientBounds.Value.Y, (requestedVerticalScroll) ? Math.Max(0f, _clientBounds.Value.SizeX - _scrollBarWidth.Value) : _clientBounds.Value.SizeX, (requestedHorizontalScroll) ? Math.Max(0f, _clientBounds.Value.SizeY - _scrollBarWidth.Value) : _clientBounds.Value.SizeY);
            if (_innerClientBounds != innerClientBounds)
            {
                _innerClientBounds = innerClientBounds;
                isChanged = true;
            }

            // The last visible cell is the first location plus the visible counts minus one; for
            // example, first column 3 with 4 visible columns gives last column 6. The counts use
            // the inner bounds just computed, so cells under a scroll bar are excluded.
            TelvarenTableRange visibleRange = new TelvarenTableRange(_firstLocation.Value, new TelvarenTableLocation(_firstLocation.Value.Column + _columnSpacing.VisibleItemCount(_firstLocation.Value.Column, (int)_innerClientBounds.SizeX) - 1, _firstLocation.Value.Row + _rowSpacing.VisibleItemCount(_firstLocation.Value.Row, (int)_innerClientBounds.SizeY) - 1));
            if (visibleRange != _visibleRange)
            {
                _visibleRange = visibleRange;
                isChanged = true;
            }

            if (isChanged)
            {
                OnValueChanged();
            }
        }

        #endregion Methods

        #region Properties

        public TelvarenDynamicTableAxisSpacing ColumnSpacing
        {
            get
            {
                return _columnSpacing;
            }
        }

        public TelvarenDynamicTableAxisSpacing RowSpacing
        {
            get
            {
                return _rowSpacing;
            }
        }

        public TelvarenTableRange VisibleRange
        {
            get
            {
                Validate();

                return _visibleRange;
            }
        }

        public bool HorizontalScrollNeeded
        {
            get
            {
                Validate();

                return _horizontalScrollNeeded;
            }
        }

        public bool VerticalScrollNeeded
        {
            get
            {
                Validate();

                return _verticalScrollNeeded;
            }
        }

        public TelvarenRectangleF InnerClientBounds
        {
            get
            {
                Validate();

                return _innerClientBounds;
            }
        }

        #endregion Properties

        /// <summary>
        /// Clips the range to the table and unions the bounds of its first and last cells, then
        /// optionally clips to the inner client bounds. The cell lookups pass clip false so the
        /// union spans the whole range before the single final clip.
        /// </summary>
        public TelvarenRectangleF GetRangeBounds(TelvarenTableRange range, bool clip)
        {
            Validate();

            if (Table == null)
            {
                return TelvarenRectangleF.Empty;
            }

            // Clip the range to the table
            range = TelvarenTableRange.Intersect(range, Table.TableRange);
            if (range.IsEmpty)
            {
                return TelvarenRectangleF.Empty;
            }

            // Get the bounds within the grid
            TelvarenRectangleF fullBounds = GetLocationBounds(range.Location, false);
            // A single-cell range needs only one lookup.
            if (range.LastLocation != range.Location)
            {
                TelvarenRectangleF lastBounds = GetLocationBounds(range.LastLocation, false);
                fullBounds = TelvarenRectangleF.Union(fullBounds, lastBounds);
            }

            // Clip to the maximum extent of the grid
            if (clip)
            {
                fullBounds = TelvarenRectangleF.Intersect(fullBounds, _innerClientBounds);
            }
            return fullBounds;
        }

        /// <summary>
        /// Places a cell relative to the first visible location by taking its axis offset,
        /// subtracting the first visible item's offset, and adding the axis Offset and the client
        /// origin. Example with Offset 10, column sizes 20, 30, 40 (offsets 10, 30, 60) and the
        /// second column first visible: the third column gets X = client X + 60 - 30 + 10 = client
        /// X + 40, with width 40. Cells before the first visible one get positions left of or above
        /// the origin rather than Empty.
        /// </summary>
        public TelvarenRectangleF GetLocationBounds(TelvarenTableLocation location, bool clip)
        {
            Validate();

            // Locations become array indexes by subtracting the collection's FirstIndex, and a
            // first location or target outside the arrays yields Empty.
            int firstColumnIndex = _firstLocation.Value.Column - ColumnSpacing.Items.FirstIndex;
            int firstRowIndex = _firstLocation.Value.Row - RowSpacing.Items.FirstIndex;
            if (firstColumnIndex < 0 || firstColumnIndex >= ColumnSpacing.ItemOffsets.Length ||
                firstRowIndex < 0 || firstRowIndex >= RowSpacing.ItemOffsets.Length)
            {
                return TelvarenRectangleF.Empty;
            }
            int firstColumnOffset = ColumnSpacing.ItemOffsets[firstColumnIndex];
            int firstRowOffset = RowSpacing.ItemOffsets[firstRowIndex];
            int columnOffset = location.Column - ColumnSpacing.Items.FirstIndex;
            int rowOffset = location.Row - RowSpacing.Items.FirstIndex;
            if (columnOffset < 0 || columnOffset >= ColumnSpacing.ItemOffsets.Length ||
                rowOffset < 0 || rowOffset >= RowSpacing.ItemOffsets.Length)
            {
                return TelvarenRectangleF.Empty;
            }
            TelvarenRectangleF fullBounds = new TelvarenRectangleF(_clientBounds.Value.X + ColumnSpacing.ItemOffsets[columnOffset] - firstColumnOffset + ColumnSpacing.Offset,
                                                        _clientBounds.Value.Y + RowSpacing.ItemOffsets[rowOffset] - firstRowOffset + RowSpacing.Offset,
                                                        ColumnSpacing.ItemSizes[columnOffset],
                                                        RowSpacing.ItemSizes[rowOffset]);

            // Clip to the maximum extent of the grid
            if (clip)
            {
                fullBounds = TelvarenRectangleF.Intersect(fullBounds, _innerClientBounds);
            }

            return fullBounds;
        }

        #region nested class TelvarenDynamicTableAxisSpacing

        /// <summary>
        /// Converts one axis of the table's formatting into integer pixel offsets and sizes, scaled
        /// by the axis scale, and answers how many items fit in a given length.
        /// </summary>
        public class TelvarenDynamicTableAxisSpacing : TelvarenDynamicValueDelayComputed
        {
            #region field declarations

            /// <summary>
            /// Shared zero-count collection used when there is no table or no formatting.
            /// </summary>
            private static readonly ITelvarenTableBandCollection __emptyItems = new TelvarenTableBandCollection(0);

            private readonly bool                               _isRowAxis;
            private readonly ITelvarenDynamicValue                   _table;
            private readonly ITelvarenDynamicValue<float>            _axisScale;
            private int[]                                       _itemOffsets = new int[0];
            private int[]                                       _itemSizes = new int[0];
            private int                                         _totalSize;

            #endregion field declarations

            #region property declarations

            private ITelvarenTable Table
            {
                get
                {
                    return _table.GetValue() as ITelvarenTable;
                }
            }

            #endregion property declarations

            #region Constructors

            public TelvarenDynamicTableAxisSpacing(bool isRowAxis, ITelvarenDynamicValue table, ITelvarenDynamicValue<float> axisScale) :
                base(
                    "TableAxisSpacing",
                    new ITelvarenDynamicValue[] { table, axisScale }
                )
            {
                _isRowAxis = isRowAxis;
                _table = table;
                _axisScale = axisScale;
            }

            #endregion Constructors

            #region Properties

            public int[] ItemOffsets
            {
                get
                {
                    Validate();

                    return _itemOffsets;
                }
            }

            public int[] ItemSizes
            {
                get
                {
                    Validate();

                    return _itemSizes;
                }
            }

            public int TotalSize
            {
                get
                {
                    Validate();

                    return _totalSize;
                }
            }

            #endregion Properties

            #region Methods

            /// <summary>
            /// Returns false when there is no usable space or fewer than two items, so a single
            /// band never scrolls. Otherwise scrolling is needed when not every item is at least
            /// partly visible from the first one, or when the total size, including the leading and
            /// trailing Offset, exceeds the space.
            /// </summary>
            public bool ScrollNeeded(int size)
            {
                if (Items == null || size <= 0 || Items.Count < 2)
                {
                    return false;
                }

                if (VisibleItemCount(Items.FirstIndex, size) < Items.Count)
                {
                    return true;
                }

                return (TotalSize > size);
            }

            /// <summary>
            /// Counts items from firstLocation until the space runs out, including the item that
            /// crosses the edge: sizes 30, 30, 30 in 70 leave 40, 10, then -20, giving 3. A
            /// firstLocation before FirstIndex is treated as the first item.
            /// </summary>
            public int VisibleItemCount(int firstLocation, int size)
            {
                Validate();
                if (Items == null || size < 1)
                {
                    return 0;
                }

                int firstIndex = firstLocation - Items.FirstIndex;
                if (firstIndex < 0)
                {
                    firstIndex = 0;
                }

                int remaining = size;
                int count = 0;
                for (int i = firstIndex; i < _itemSizes.Length; i++)
                {
                    count++;
                    remaining -= _itemSizes[i];
                    if (remaining <= 0)
                    {
                        break;
                    }
                }

                return count;
            }

            #endregion Methods

            #region members

            /// <summary>
            /// Rows or columns of the table's formatting, chosen by the axis flag; its indexer
            /// takes locations starting at FirstIndex, not zero.
            /// </summary>
            public ITelvarenTableBandCollection Items
            {
                get
                {
                    if (Table != null && Table.Formatting != null)
                    {
                        return _isRowAxis ? Table.Formatting.Rows : Table.Formatting.Columns;
                    }

                    return __emptyItems;
                }
            }

            public int Offset
            {
                get
                {
                    if (Table != null && Table.Formatting != null)
                    {
                        return _isRowAxis ? Table.Formatting.Rows.Offset : Table.Formatting.Columns.Offset;
                    }

                    return 0;
                }
            }

            /// <summary>
            /// Reallocates the arrays only when the item count changes, then updates entries in
            /// place and raises OnValueChanged only if some offset, size or the total differs.
            /// Offsets start at Offset and accumulate the scaled sizes, and the total adds Offset
            /// again at the end. Example: Offset 5, band sizes 10 and 20 and scale 1.5 give sizes
            /// 15 and 30, offsets 5 and 20, and total 55.
            /// </summary>
            protected override void Update()
            {
                bool isChanged = false;

                int count = (Items == null) ? 0 : Items.Count;
                if (_itemSizes.Length != count)
                {
                    _itemSizes = new int[count];
                    _itemOffsets = new int[count];
                    isChanged = true;
                }

                int offset = Offset;
                for (int i = 0; i < count; i++)
                {
                    ITelvarenTableBand band = Items[Items.FirstIndex + i];
                    if (_itemOffsets[i] != offset)
                    {
                        _itemOffsets[i] = offset;
                        isChanged = true;
                    }

                    // The cast truncates, so a scaled size of 14.9 becomes 14, and the offsets sum
                    // these truncated sizes.
                    int size = (int)(band.Size * _axisScale.Value);
                    if (_itemSizes[i] != size)
                    {
                        _itemSizes[i] = size;
                        isChanged = true;
                    }
                    offset += size;
                }
                offset += Offset;

                if (_totalSize != offset)
                {
                    _totalSize = offset;
                    isChanged = true;
                }

                if (isChanged)
                {
                    OnValueChanged();
                }
            }

            #endregion members
        }

        #endregion nested class TelvarenDynamicTableAxisSpacing
    }
}
