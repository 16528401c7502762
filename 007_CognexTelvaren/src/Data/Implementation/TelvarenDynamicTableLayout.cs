/*
 * Computes how a table fits a client rectangle: whether horizontal and vertical scroll bars are
 * needed, the client area left after them, the range of cells visible from a first location, and
 * the rectangle of a cell or range. Two nested per-axis spacing objects turn the table's column or
 * row bands into scaled integer sizes and cumulative offsets. They are registered as inputs, so
 * they are validated before the layout's Update runs and their changes invalidate the layout. Each
 * public getter calls Validate, which reruns Update only after an input has changed, and
 * ValueChanged is raised only when a result actually differs.
 */
using System;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Data.Implementation
{
	public class TelvarenDynamicTableLayout : TelvarenDynamicValueDelayComputed
	{
		private readonly ITelvarenDynamicValue _table;
		private readonly ITelvarenDynamicValue<TelvarenRectangleF> _clientBounds;
		private readonly ITelvarenDynamicValue<TelvarenTableLocation> _firstLocation;
		private readonly ITelvarenDynamicValue<int> _scrollBarWidth;
		/// <summary>
		/// One scale is applied to both axes.
		/// </summary>
		private ITelvarenDynamicValue<float> _gridScale;
		private readonly ITelvarenDynamicValue<bool> _allowScrollBars;

		public TelvarenDynamicTableLayout(ITelvarenDynamicValue table, ITelvarenDynamicValue<TelvarenRectangleF> clientBounds, ITelvarenDynamicValue<TelvarenTableLocation> firstLocation, ITelvarenDynamicValue<int> scrollBarWidth, ITelvarenDynamicValue<float> gridScale, ITelvarenDynamicValue<bool> allowScrollBars)
			: base("TableLayout", table, clientBounds, firstLocation, scrollBarWidth, gridScale, allowScrollBars)
		{
			_table = table;
			_clientBounds = clientBounds;
			_firstLocation = firstLocation;
			_scrollBarWidth = scrollBarWidth;
			_gridScale = gridScale;
			_allowScrollBars = allowScrollBars;

			_columnSpacing = new TelvarenDynamicTableAxisSpacing(false, _table, _gridScale);
			_rowSpacing = new TelvarenDynamicTableAxisSpacing(true, _table, _gridScale);

			// Registering the spacings as inputs means a change in band sizes invalidates the
			// layout and gets them validated before Update.
			AddInput(_columnSpacing);
			AddInput(_rowSpacing);
		}

		private ITelvarenTable Table
		{
			get { return _table.GetValue() as ITelvarenTable; }
		}

		private readonly TelvarenDynamicTableAxisSpacing _columnSpacing;
		private readonly TelvarenDynamicTableAxisSpacing _rowSpacing;

		private TelvarenTableRange _visibleRange = TelvarenTableRange.Empty;
		private bool _horizontalScrollNeeded;
		private bool _verticalScrollNeeded;
		private TelvarenRectangleF _innerClientBounds;

		protected override void Update()
		{
			bool somethingChanged = false;

			// Vertical scrolling is needed when the first visible row is already past the table's
			// first row, or when the rows overflow the full client height.
			bool verticalScrollNeeded = _allowScrollBars.Value && Table != null &&
				(_firstLocation.Value.Row > Table.TableRange.Location.Row || _rowSpacing.ScrollNeeded((int)_clientBounds.Value.SizeY));

			// Only the scrolled-position test for columns is done here; the size test follows
			// below, once the vertical result is known.
			bool horizontalScrollNeeded = _allowScrollBars.Value && Table != null && _firstLocation.Value.Column > Table.TableRange.Location.Column;
			if (_allowScrollBars.Value)
			{
				if (!horizontalScrollNeeded)
				{
					// A vertical bar takes the scroll bar width off the width available for
					// columns.
					if (verticalScrollNeeded)
						horizontalScrollNeeded = _columnSpacing.ScrollNeeded((int)(_clientBounds.Value.SizeX - _scrollBarWidth.Value));
					else
						horizontalScrollNeeded = _columnSpacing.ScrollNeeded((int)(_clientBounds.Value.SizeX));
				}
				// Example: client 100x100, bar 10, rows total 95, columns total 105. Vertical
				// starts false, columns overflow 100 so horizontal is true, then rows are checked
				// against 90, overflow, and vertical becomes true.
				if (horizontalScrollNeeded && !verticalScrollNeeded)
					verticalScrollNeeded = _rowSpacing.ScrollNeeded((int)(_clientBounds.Value.SizeY - _scrollBarWidth.Value));
			}
			// With scroll bars disallowed, both flags become false and the inner
			// bounds use the full client area.
			if (_horizontalScrollNeeded != horizontalScrollNeeded || _verticalScrollNeeded != verticalScrollNeeded)
			{
				_horizontalScrollNeeded = horizontalScrollNeeded;
				_verticalScrollNeeded = verticalScrollNeeded;
				somethingChanged = true;
			}

			// Width loses the bar when vertical scrolling is needed and height when horizontal is
			// needed, clamped at 0 for very small client areas.
			TelvarenRectangleF innerClientBounds = new TelvarenRectangleF(_clientBounds.Value.X, _clientBounds.Value.Y,
				verticalScrollNeeded ? Math.Max(0, _clientBounds.Value.SizeX - _scrollBarWidth.Value) : _clientBounds.Value.SizeX,
				horizontalScrollNeeded ? Math.Max(0, _clientBounds.Value.SizeY - _scrollBarWidth.Value) : _clientBounds.Value.SizeY);

			if (_innerClientBounds != innerClientBounds)
			{
				_innerClientBounds = innerClientBounds;
				somethingChanged = true;
			}

			// Counts include a partly shown band; e.g. first location column 2, row 3 with 4
			// columns and 5 rows visible gives last location column 5, row 7. A count of 0 puts
			// the last index one before the first.
			TelvarenTableRange visibleRange = new TelvarenTableRange(_firstLocation.Value,
				new TelvarenTableLocation(_firstLocation.Value.Column + _columnSpacing.VisibleItemCount(_firstLocation.Value.Column, (int)_innerClientBounds.SizeX) - 1,
					_firstLocation.Value.Row + _rowSpacing.VisibleItemCount(_firstLocation.Value.Row, (int)_innerClientBounds.SizeY) - 1));

			if (visibleRange != _visibleRange)
			{
				_visibleRange = visibleRange;
				somethingChanged = true;
			}
			// All changed results are reported with a single notification.
			if (somethingChanged)
				OnValueChanged();
		}

		public TelvarenDynamicTableAxisSpacing ColumnSpacing
		{
			get { return _columnSpacing; }
		}

		public TelvarenDynamicTableAxisSpacing RowSpacing
		{
			get { return _rowSpacing; }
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

		public TelvarenRectangleF GetRangeBounds(TelvarenTableRange range, bool clip)
		{
			Validate();

			ITelvarenTable table = Table;
			if (table == null)
			{
				return TelvarenRectangleF.Empty;
			}
			// Cells outside the table are dropped before measuring.
			range = TelvarenTableRange.Intersect(range, Table.TableRange);

			if (range.IsEmpty)
			{
				return TelvarenRectangleF.Empty;
			}

			// The union of the first and last cell rectangles spans every cell between them.
			TelvarenRectangleF innerBounds = GetLocationBounds(range.Location, false);
			if (range.LastLocation != range.Location)
			{
				TelvarenRectangleF lastCellBounds = GetLocationBounds(range.LastLocation, false);
				innerBounds = TelvarenRectangleF.Union(innerBounds, lastCellBounds);
			}

			if (clip)
				innerBounds = Geometry.TelvarenRectangleF.Intersect(innerBounds, _innerClientBounds);
			return innerBounds;
		}

		public TelvarenRectangleF GetLocationBounds(TelvarenTableLocation location, bool clip)
		{
			Validate();

			// Table indices become array indices by subtracting the band collection's FirstIndex;
			// if the first visible cell has no entry, nothing can be placed and Empty is returned.
			int firstColInd = _firstLocation.Value.Column - ColumnSpacing.Items.FirstIndex;
			int firstRowInd = _firstLocation.Value.Row - RowSpacing.Items.FirstIndex;
			if (firstColInd < 0 || firstColInd >= ColumnSpacing.ItemOffsets.Length ||
				firstRowInd < 0 || firstRowInd >= RowSpacing.ItemOffsets.Length)
			{
				return TelvarenRectangleF.Empty;
			}
			int firstColOffset = ColumnSpacing.ItemOffsets[firstColInd];
			int firstRowOffset = RowSpacing.ItemOffsets[firstRowInd];

			int locColInd = location.Column - ColumnSpacing.Items.FirstIndex;
			int locRowInd = location.Row - RowSpacing.Items.FirstIndex;

			if (locColInd < 0 || locColInd >= ColumnSpacing.ItemOffsets.Length ||
				locRowInd < 0 || locRowInd >= RowSpacing.ItemOffsets.Length)
			{
				return TelvarenRectangleF.Empty;
			}
			// Example: Offset 5 and column offsets [5,55,85]; with first visible column 1 and
			// location column 2, X = client X + 85 - 55 + 5 = client X + 30 + 5.
			TelvarenRectangleF innerBounds = new TelvarenRectangleF(
				_clientBounds.Value.X + ColumnSpacing.ItemOffsets[locColInd] - firstColOffset + ColumnSpacing.Offset,
				_clientBounds.Value.Y + RowSpacing.ItemOffsets[locRowInd] - firstRowOffset + RowSpacing.Offset,
				ColumnSpacing.ItemSizes[locColInd],
				RowSpacing.ItemSizes[locRowInd]);
			if (clip)
				innerBounds = TelvarenRectangleF.Intersect(innerBounds, _innerClientBounds);

			return innerBounds;
		}

		public class TelvarenDynamicTableAxisSpacing : TelvarenDynamicValueDelayComputed
		{
			private readonly bool _isRowAxis;
			private readonly ITelvarenDynamicValue _table;
			private readonly ITelvarenDynamicValue<float> _axisScale;

			public TelvarenDynamicTableAxisSpacing(bool isRowAxis, ITelvarenDynamicValue table, ITelvarenDynamicValue<float> axisScale)
				: base("TableAxisSpacing", table, axisScale)
			{
				_isRowAxis = isRowAxis;
				_table = table;
				_axisScale = axisScale;
			}
			private ITelvarenTable Table
			{
				get { return _table.GetValue() as ITelvarenTable; }
			}

			/// <summary>
			/// Parallel arrays in which entry i describes the band at Items.FirstIndex + i.
			/// </summary>
			private int[] _itemOffsets = new int[0];
			private int[] _itemSizes = new int[0];

			/// <summary>
			/// Returns the internal array itself, so writes by callers change the cached layout.
			/// </summary>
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

			/// <summary>
			/// The Offset margin at both ends plus the sum of the scaled band sizes.
			/// </summary>
			private int _totalSize;

			public int TotalSize
			{
				get
				{
					Validate();
					return _totalSize;
				}
			}

			public bool ScrollNeeded(int size)
			{
				// An axis with fewer than two bands never asks for a scroll bar.
				if (Items == null || size <= 0 || Items.Count < 2)
					return false;
				int visibleItemCount = VisibleItemCount(Items.FirstIndex, size);
				if (visibleItemCount < Items.Count)
					return true;
				// Partly shown bands are counted as visible, so this catches overflow with every
				// band counted; e.g. sizes [30,30], Offset 0 and size 50 give a count of 2 but a
				// total of 60, so scrolling is needed.
				return TotalSize > size;
			}

			/// <summary>
			/// Example: sizes [30,30,30] and size 70 leave 40, then 10, then -20, so 3 bands are
			/// counted, the last only partly visible.
			/// </summary>
			public int VisibleItemCount(int firstLocation, int size)
			{
				Validate();
				if (Items == null || size < 1)
					return 0;
				int firstIndex = firstLocation - Items.FirstIndex;
				// A first location before the first band is treated as the first band.
				if (firstIndex < 0)
					firstIndex = 0;

				int remainingSize = size;
				int visibleItemCount = 0;
				for (int j = firstIndex; j < _itemSizes.Length; j++)
				{
					visibleItemCount++;
					remainingSize -= _itemSizes[j];
					if (remainingSize <= 0)
						break;
				}
				return visibleItemCount;
			}

			/// <summary>
			/// Shared empty collection used when there is no table or no formatting, so Items is
			/// never null.
			/// </summary>
			private static readonly ITelvarenTableBandCollection __emptyItems = new TelvarenTableBandCollection(0);
			public ITelvarenTableBandCollection Items
			{
				get
				{
					if (Table != null && Table.Formatting != null)
					{
						if (!_isRowAxis)
							return Table.Formatting.Columns;
						else
							return Table.Formatting.Rows;
					}
					else
					{
						return __emptyItems;
					}
				}
			}

			/// <summary>
			/// Margin before the first band, taken from the axis's band collection.
			/// </summary>
			public int Offset
			{
				get
				{
					if (Table != null && Table.Formatting != null)
					{
						if (!_isRowAxis)
							return Table.Formatting.Columns.Offset;
						else
							return Table.Formatting.Rows.Offset;
					}
					return 0;
				}
			}

			protected override void Update()
			{
				bool somethingChanged = false;
				int count = Items == null ? 0 : Items.Count;
				// The arrays are reallocated only when the band count changes; otherwise they are
				// updated in place and compared entry by entry.
				if (_itemSizes.Length != count)
				{
					_itemSizes = new int[count];
					_itemOffsets = new int[count];
					somethingChanged = true;
				}
				int pos = Offset;
				for (int i = 0; i < count; i++)
				{
					ITelvarenTableBand item = Items[Items.FirstIndex + i];
					if (_itemOffsets[i] != pos)
					{
						_itemOffsets[i] = pos;
						somethingChanged = true;
					}
					// The product is truncated toward zero; e.g. size 7 at scale 0.5 gives 3.
					int scaledSize = (int)(item.Size * _axisScale.Value);
					if (_itemSizes[i] != scaledSize)
					{
						_itemSizes[i] = scaledSize;
						somethingChanged = true;
					}
					pos += scaledSize;
				}
				// The same margin is added again after the last band.
				pos += Offset;
				if (_totalSize != pos)
				{
					_totalSize = pos;
					somethingChanged = true;
				}
				if (somethingChanged)
					OnValueChanged();
			}
		}
	}
}
