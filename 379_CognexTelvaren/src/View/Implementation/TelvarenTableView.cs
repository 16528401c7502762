/*
 * Shows the cells of an ITelvarenTable as a grid of child views, with scroll bars that appear only
 * when the content overflows. Content changes call UpdateViews, which rebuilds the child list in
 * table order, reusing the views it can and tagging each child with its table location. The shared
 * TelvarenDynamicTableLayout turns those locations, the first visible location and the client
 * bounds into cell rectangles, which UpdateSubViewBounds applies to the children. Scrolling writes
 * the first visible location, and the layout reports back through its ValueChanged event.
 * Placeholder children are turned into real views only when a draw finds them in the visible
 * range.
 */
using System;
using System.Collections.Generic;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.View;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.ComponentModel.Implementation;

namespace Cognex.Telvaren.View.Implementation
{
	public class TelvarenTableView : TelvarenSelectionView
	{
		#region Fields

		TelvarenScrollBarView _hScroll;
		TelvarenScrollBarView _vScroll;

		/// <summary>
		/// Set while UpdateScrollBarVisibility changes scroll bar values, so the scroll handlers do
		/// not write the same position back into the first location.
		/// </summary>
		bool _updatingScrollBars;
		/// <summary>
		/// Set while UpdateViews rebuilds the children, so table change events and scroll bar
		/// updates made during the rebuild are ignored.
		/// </summary>
		bool _updatingTable;

		private bool _showGrid;
		/// <summary>
		/// Top-left cell of the viewport, shared with the table layout; the scroll bar values
		/// mirror its Column and Row.
		/// </summary>
		private readonly TelvarenDynamicValue<TelvarenTableLocation> _firstLocation = new TelvarenDynamicValue<TelvarenTableLocation>("FirstLocation");
		private readonly TelvarenDynamicValue<int> _scrollBarWidth = new TelvarenDynamicValue<int>("ScrollBarWidth", 50);
		private readonly TelvarenDynamicValue<bool> _allowScrollBars = new TelvarenDynamicValue<bool>("AllowScrollBars", true);
		private readonly TelvarenDynamicValue<float> _widthScale = new TelvarenDynamicValue<float>("WidthScale", 1.0f);
		private readonly TelvarenDynamicValue<float> _heightScale = new TelvarenDynamicValue<float>("HeightScale", 1.0f);
		private readonly TelvarenDynamicTableLayout _tableLayout;
		private bool _allowColumnSpanning;
		private ITelvarenTable _table;
		private readonly bool _delayViewCreation;

		#endregion

		#region Constructors

		public TelvarenTableView(ITelvarenNamedItem name, bool delayViewCreation)
			: base(name)
		{
			_delayViewCreation = delayViewCreation;
			// The layout reads these dynamic values directly, so later changes to content, bounds,
			// first location, scroll bar width, scale or the scroll bar switch reach it without
			// further calls here.
			_tableLayout = new TelvarenDynamicTableLayout(
				ContentProperty, 
				DynamicClientBounds, 
				_firstLocation, 
				_scrollBarWidth, 
				ContentScaleProperty, 
				_allowScrollBars);
			_tableLayout.Invalidated += OnInvalidated;
			// Layout changes can show or hide scroll bars and move the viewport, so they refresh
			// the bars and raise ViewportChanged.
			_tableLayout.ValueChanged += TableLayout_ValueChanged;
			BackBrush = TelvarenBrushes.LightYellow;
		}

		public TelvarenTableView(ITelvarenNamedItem name)
			: this(name, false)
		{
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Keeps the sheet and row and takes the column from the bar, then asks for a new layout of
		/// the children.
		/// </summary>
		void HScroll_ValueChanged(object sender, EventArgs e)
		{
			if (!_updatingScrollBars)
			{
				_firstLocation.Value = new TelvarenTableLocation(_firstLocation.Value.Sheet, _hScroll.Value, _firstLocation.Value.Row);
				OnClientBoundsChanged();
			}
		}

		void VScroll_ValueChanged(object sender, EventArgs e)
		{
			TelvarenTrace.TraceVerbose(string.Format("VScroll_ValueChanged {0}", _vScroll.Value));
			if (!_updatingScrollBars)
			{
				_firstLocation.Value = new TelvarenTableLocation(_firstLocation.Value.Sheet, _firstLocation.Value.Column, _vScroll.Value);
				OnClientBoundsChanged();
			}
		}

		private void TableLayout_ValueChanged(object sender, EventArgs e)
		{
			UpdateScrollBarVisibility();
			if (ViewportChanged != null)
			{
				ViewportChanged.Invoke(this, EventArgs.Empty);
			}
		}

		private bool VerticalScrollVisible
		{
			get
			{
				return _tableLayout.VerticalScrollNeeded;
			}
		}

		private bool HorizontalScrollVisible
		{
			get
			{
				return _tableLayout.HorizontalScrollNeeded;
			}
		}

		private void UpdateScrollBarVisibility()
		{
			// Does nothing during a rebuild, without a table, or when called again from inside its
			// own bar updates.
			if (_updatingTable || _table == null || _updatingScrollBars)
			{
				return;
			}

			// Values set below fire ValueChanged, and this flag makes the handlers skip them, so
			// the bars only follow _firstLocation here.
			_updatingScrollBars = true;

			// A bar is created on first need and removed with its handler when no longer needed,
			// so the field is null exactly when the bar is not a child.
			if (VerticalScrollVisible)
			{
				if (_vScroll == null)
				{
					_vScroll = new TelvarenScrollBarView(null, false);
					_vScroll.ValueChanged += VScroll_ValueChanged;
					AddView(_vScroll);
				}
				// Range and value are set only when the layout has a nonzero size; the value is
				// clamped, so with rows 0 to 99 and a first row of 120 the bar shows 99.
				if (_tableLayout.RowSpacing.TotalSize > 0)
				{
                    _vScroll.Minimum = _table.TableRange.Location.Row;
					_vScroll.Maximum = _table.TableRange.LastLocation.Row;
					_vScroll.ActualItemSizes = TableLayout.RowSpacing.ItemSizes;
					_vScroll.Value = Math.Max(_vScroll.Minimum, Math.Min(_vScroll.Maximum, _firstLocation.Value.Row));
				}
			}
			else if (_vScroll != null)
			{
				_vScroll.ValueChanged -= VScroll_ValueChanged;
				RemoveView(_vScroll);
				_vScroll = null;
			}

			if (HorizontalScrollVisible)
			{
				if (_hScroll == null)
				{
					_hScroll = new TelvarenScrollBarView(null, true);
					_hScroll.ValueChanged += HScroll_ValueChanged;
					AddView(_hScroll);
				}
				if (_tableLayout.ColumnSpacing.TotalSize > 0)
				{
                    _hScroll.Minimum = _table.TableRange.Location.Column;
					_hScroll.Maximum = _table.TableRange.LastLocation.Column;
					_hScroll.ActualItemSizes = _tableLayout.ColumnSpacing.ItemSizes;
					_hScroll.Value = Math.Max(_hScroll.Minimum, Math.Min(_hScroll.Maximum, _firstLocation.Value.Column));
				}
			}
			else if (_hScroll != null)
			{
				_hScroll.ValueChanged -= HScroll_ValueChanged;
				RemoveView(_hScroll);
				_hScroll = null;
			}

			_updatingScrollBars = false;

			// Called after the flag is cleared, so the new bar set gets its bounds.
			OnClientBoundsChanged();
		}

		#endregion

		public TelvarenDynamicTableLayout TableLayout
		{
			get
			{
				return _tableLayout;
			}
		}

		/// <summary>
		/// Accepts only a table or null; anything else is refused as content.
		/// </summary>
		protected override bool ValidateContent(object value)
		{
			return value == null || value is ITelvarenTable;
		}

		public bool ShowGrid
		{
			get
			{
				return _showGrid;
			}
			set
			{
				if (_showGrid != value)
				{
					_showGrid = value;
					OnInvalidated();
				}
			}
		}

		public bool AllowScrollBars
		{
			get
			{
				return _allowScrollBars.Value;
			}
			set
			{
				_allowScrollBars.Value = value;
			}
		}

		public float WidthScale
		{
			get
			{
				return _widthScale.Value;
			}
			set
			{
				_widthScale.Value = value;
			}
		}

		public float HeightScale
		{
			get
			{
				return _heightScale.Value;
			}
			set
			{
				_heightScale.Value = value;
			}
		}

		/// <summary>
		/// When set, a cell whose right-hand neighbours are empty may widen into them (see
		/// UpdateSubViewBounds).
		/// </summary>
		public bool AllowColumnSpanning
		{
			get
			{
				return _allowColumnSpanning;
			}
			set
			{
				_allowColumnSpanning = value;
				OnInvalidated();
			}
		}

		public int ScrollBarWidth
		{
			get
			{
				return _scrollBarWidth.Value;
			}
			set
			{
				_scrollBarWidth.Value = value;
			}
		}

		public TelvarenTableLocation FirstLocation
		{
			get
			{
				return _firstLocation.Value;
			}
		}

		/// <summary>
		/// Comes from the layout's visible range, not from _firstLocation, so it depends on the
		/// current client size.
		/// </summary>
		public TelvarenTableLocation LastLocation
		{
			get
			{
				return _tableLayout.VisibleRange.LastLocation;
			}
		}

		/// <summary>
		/// Moves the change subscription from the old table to the new one before rebuilding.
		/// </summary>
		protected override void OnContentChanged()
		{
			if (_table != null)
			{
				_table.Changed -= Table_Changed;
			}
			_table = Content as ITelvarenTable;
			if (_table != null)
			{
				_table.Changed += Table_Changed;
			}

			// ClearViews drops every child, the scroll bars included, so the bar fields are reset
			// to null to match; UpdateScrollBarVisibility recreates them when needed.
			ClearViews();
			_hScroll = null;
			_vScroll = null;

			UpdateViews();
		}

		/// <summary>
		/// A scale change rebuilds all children through the content path before the base class
		/// handles the scale.
		/// </summary>
		protected override void OnScaleChanged()
		{
			OnContentChanged();

			base.OnScaleChanged();
		}

		/// <summary>
		/// The layout totals are in the current Scale, so they are rescaled to the requested one: a
		/// total column width of 400 at Scale 2 asked for at scale 1 gives 200. A Scale of zero or
		/// less uses the raw totals. Negative results become 0.
		/// </summary>
		protected override TelvarenVector2F ComputePreferredSize(float scale)
		{
			if (Scale > 0)
			{
				return new TelvarenVector2F(
					Math.Max(0, _tableLayout.ColumnSpacing.TotalSize * scale / Scale),
					Math.Max(0, _tableLayout.RowSpacing.TotalSize * scale / Scale));
			}
			else
			{
				return new TelvarenVector2F(
					Math.Max(0, _tableLayout.ColumnSpacing.TotalSize * scale),
					Math.Max(0, _tableLayout.RowSpacing.TotalSize * scale));
			}
		}

		/// <summary>
		/// Starts from the base size, capped by each positive bounding dimension. An overflow on
		/// one axis adds room for the scroll bar on the other axis.
		/// </summary>
		protected override TelvarenVector2F InternalGetPreferredSize(float scale, TelvarenVector2F boundingSize)
		{
			TelvarenVector2F currentSize = base.InternalGetPreferredSize(scale, boundingSize);
			if ((currentSize.X > boundingSize.X) && (boundingSize.X > 0))
			{
				currentSize.X = boundingSize.X;
			}
			if ((currentSize.Y > boundingSize.Y) && (boundingSize.Y > 0))
			{
				currentSize.Y = boundingSize.Y;
			}

			TelvarenVector2F totalSize = ComputePreferredSize(scale);
			TelvarenVector2F visibleSize = currentSize;

			// A horizontal overflow with more than one column adds ScrollBarWidth to the height
			// for the bottom bar, up to the bounding height. Example: visible 200x80, total
			// 300x80, width 50, bounding 200x100 gives 200x100.
			if ((visibleSize.X > 0) && (totalSize.X > visibleSize.X))
			{
				if (this._tableLayout.ColumnSpacing.Items.Count > 1)
				{
					visibleSize.Y = (boundingSize.Y > 0) ?
						Math.Min(visibleSize.Y + this.ScrollBarWidth, boundingSize.Y) :
						visibleSize.Y + this.ScrollBarWidth;
				}
			}

			if ((currentSize.Y > 0) && (totalSize.Y > currentSize.Y))
			{
				if (this._tableLayout.RowSpacing.Items.Count > 1)
				{
					visibleSize.X = (boundingSize.X > 0) ?
						Math.Min(visibleSize.X + this.ScrollBarWidth, boundingSize.X) :
						visibleSize.X + this.ScrollBarWidth;
				}
			}

			// When the whole table fits on both axes, the exact total is returned rather than a
			// padded size.
			if ((visibleSize.X >= totalSize.X) && (visibleSize.Y >= totalSize.Y))
			{
				visibleSize = totalSize;
			}

			return visibleSize;
		}

		/// <summary>
		/// Rebuilds the child list so it follows the table's item order, reusing existing views
		/// where it can. BeginUpdate and EndUpdate bracket the work, and EndUpdate runs even if the
		/// rebuild throws.
		/// </summary>
		private void UpdateViews()
		{
			_updatingTable = true;
			BeginUpdate();
			try
			{
				// Both spacing caches are reset before the table is read, because the items and
				// their sizes may have changed.
				_tableLayout.ColumnSpacing.Invalidate(true);
				_tableLayout.RowSpacing.Invalidate(true);

				if (_table != null)
				{
                    // Pulls the first location back inside the table range in case the table
                    // shrank.
                    this._firstLocation.Value = this._table.TableRange.GetNearest(this._firstLocation.Value);
					if (_table.Formatting != null)
					{
						SetFrameBounds(_table.Formatting.FrameBounds);
					}

					int nTelvarenTable = _table.Count;
					if (ViewCount == 0)
					{
						// if view is empty, add position info to the views
						for (int i = 0; i < nTelvarenTable; i++)
						{
							AddViewOfItem(_table.GetItem(i), i);
						}
					}
					else
					{
						// if there are already some views
						int iView = 0;
						ITelvarenView[] views = GetViews();
						int nViewsBefore = views.Length;
						int nViews;
						List<NullView> saveNullViews = null;
						// Null-cell views are taken out first, from the back so the indexes stay
						// valid, and kept aside for reuse by null items.
						for (int i = nViewsBefore - 1; i >= 0; i = i - 1)
						{
							NullView view = views[i] as NullView;
							if (view != null)
							{
								RemoveViewAt(i);
								if (saveNullViews == null)
								{
									saveNullViews = new List<TelvarenTableView.NullView>();
								}
								saveNullViews.Add(view);
							}
						}
						// Each matched or new view ends up appended to the end in item order.
						// Unmatched old views stay at the front and are cut off later.
						int nSavedNullViews = saveNullViews == null ? 0 : saveNullViews.Count;
						for (int i = 0; i < nTelvarenTable; i++)
						{
							views = GetViews();
							nViews = views.Length;
							object item = _table.GetItem(i);
							bool fOk = false;
							if (item == null)
							{
								// A null item reuses a saved NullView when one is left. Otherwise
								// it falls through to AddViewOfItem, which makes a new one; saved
								// views that are not reused are not added back.
								if (nSavedNullViews > 0)
								{
									fOk = true;
									nSavedNullViews--;
									AddView(saveNullViews[nSavedNullViews]);
									saveNullViews.RemoveAt(nSavedNullViews);
									if (nSavedNullViews == 0)
									{
										saveNullViews = null;
									}
								}
							}
							else if (nViews > 0)
							{
								// Circular search from where the previous match stopped, so items
								// in unchanged order are found at once. A view matches if it is
								// the item itself or shows it as content.
								int start_i = iView;
								do
								{
									ITelvarenView view = views[iView];
									if ((view == item) || (view.Content == item))
									{
										// Moving the match to the end puts it in item order, and
										// its tag is updated to the item's current location.
										MoveViewToEnd(iView);
										((ITelvarenTagContainer)views[iView]).SetTag(typeof(TelvarenTableView), _table.LocationOf(i));
										fOk = true;
										break;
									}
									else
									{
										iView = (iView + 1) % nViews;
									}
								}
								while (iView != start_i);
							}
							if (!fOk)
							{
								// if item not found, add an appropriate view
								AddViewOfItem(item, i);
							}
						}

						views = GetViews();
						nViews = views.Length;
						// Any views beyond the item count are stale leftovers at the front, plus
						// the scroll bars, which are moved to the end and not counted. Example:
						// old [A,B,C,hScroll] and items [B,D] give [A,C,hScroll,B,D], then
						// [A,C,B,D,hScroll], and two front removals leave [B,D,hScroll].
						int viewsToRemove = nViews - nTelvarenTable;
						if (_hScroll != null)
						{
							for (int i = 0; i < nViews; i++)
							{
								if (views[i] == _hScroll)
								{
									MoveViewToEnd(i);
									viewsToRemove--;
									views = GetViews();
									break;
								}
							}
						}
						if (_vScroll != null)
						{
							for (int i = 0; i < nViews; i++)
							{
								if (views[i] == _vScroll)
								{
									MoveViewToEnd(i);
									viewsToRemove--;
									break;
								}
							}
						}

						while (viewsToRemove-- > 0)
						{
							RemoveViewAt(0);
						}
						if (saveNullViews != null)
						{
							saveNullViews.Clear();
							saveNullViews = null;
						}
					}
				}
				// Cleared before the call below, since UpdateScrollBarVisibility does nothing
				// while it is set.
				_updatingTable = false;
				UpdateScrollBarVisibility();
				OnViewsChanged();
				OnInvalidated();
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// A null item gets a NullView, and delayed creation gets a PlaceHolderView that
		/// InternalDraw swaps out later. Otherwise the item is used as its own view when it is one,
		/// or a view is created for it. The location tag set here is how layout and drawing place
		/// the child.
		/// </summary>
		private void AddViewOfItem(object item, int index)
		{
			ITelvarenView view;
			if (item == null)
			{
				view = new NullView();
			}
			else if (_delayViewCreation)
			{
				view = new PlaceHolderView(item);
			}
			else
			{
				// Only TelvarenView instances take this table view's AllowSelection setting.
				view = (item as ITelvarenView) ?? TelvarenView.CreateNew(item);
				TelvarenView telvarenView = view as TelvarenView;
				if (telvarenView != null)
				{
					telvarenView.AllowSelection = AllowSelection;
				}
			}
			((ITelvarenTagContainer)view).SetTag(typeof(TelvarenTableView), _table.LocationOf(index));
			AddView(view);
		}

		/// <summary>
		/// Ignored during a rebuild, so changes made while UpdateViews runs do not start a second
		/// rebuild.
		/// </summary>
		private void Table_Changed(object sender, EventArgs e)
		{
			if (!_updatingTable)
			{
				UpdateViews();
			}
		}

		/// <summary>
		/// Clamps each coordinate to its bar's range and sets the bar's value. That fires the bar's
		/// handler, which moves _firstLocation and lays out again. An axis with no visible bar is
		/// left unchanged.
		/// </summary>
		public void ScrollTo(int column, int row)
		{
			if (HorizontalScrollVisible)
			{
				int x = column;
				if (x > _hScroll.Maximum)
				{
					x = _hScroll.Maximum;
				}
				if (x < _hScroll.Minimum)
				{
					x = _hScroll.Minimum;
				}
				_hScroll.Value = x;
			}

			if (VerticalScrollVisible)
			{
				int y = row;
				if (y > _vScroll.Maximum)
				{
					y = _vScroll.Maximum;
				}
				if (y < _vScroll.Minimum)
				{
					y = _vScroll.Minimum;
				}
				_vScroll.Value = y;
			}
		}

		/// <summary>
		/// Offsets from the bar's value, or from the first location when that bar does not exist.
		/// </summary>
		public void ScrollBy(int dx, int dy)
		{
			ScrollTo((_hScroll != null ? _hScroll.Value : _firstLocation.Value.Column) + dx,
				(_vScroll != null ? _vScroll.Value : _firstLocation.Value.Row) + dy);
		}

		#region ITelvarenView Members

		/// <summary>
		/// Positions one child: placeholders are skipped, the bars are docked to the bottom and
		/// right edges, and each cell view gets the rectangle of its tagged location.
		/// </summary>
		protected override void UpdateSubViewBounds(ITelvarenView view)
		{
			if (view is PlaceHolderView)
			{
				return;
			}
			else if (view == _hScroll)
			{
				// The bottom bar is shortened by the bar width when the right bar is also shown,
				// so the two do not overlap in the corner. With a 400x300 client area and width
				// 50, it is 350 wide and 50 high.
				_hScroll.ClientBounds = new TelvarenRectangleF(ClientBounds.X, ClientBounds.LastY - _scrollBarWidth.Value, 
					VerticalScrollVisible ? ClientBounds.SizeX - _scrollBarWidth.Value : ClientBounds.SizeX, _scrollBarWidth.Value);
			}
			else if (view == _vScroll)
			{
				_vScroll.ClientBounds = new TelvarenRectangleF(ClientBounds.LastX - _scrollBarWidth.Value, ClientBounds.Y,
					 _scrollBarWidth.Value, HorizontalScrollVisible ? ClientBounds.SizeY - _scrollBarWidth.Value : ClientBounds.SizeY);
			}
			else if (!view.IsDisposed && _table != null)
			{
				object tag = ((ITelvarenTagContainer)view).GetTag(typeof(TelvarenTableView));
				// Views without a location tag are left where they are.
				if (tag is TelvarenTableLocation)
				{
					TelvarenTableRange range = new TelvarenTableRange((TelvarenTableLocation)tag);
					TelvarenRectangleF telvarenRectangleF = _tableLayout.GetRangeBounds(range, false);
					if (this._allowColumnSpanning)
					{
                        // Counts the cell plus its empty right-hand neighbours, stopping at the
                        // first non-null cell or the last table column. Example: at column 3, with
                        // columns 4 and 5 empty and column 6 filled, i ends at 3.
                        int i;
                        for (i = 1; range.Location.Column + i <= this._table.TableRange.LastLocation.Column && this._table.GetItem(new TelvarenTableLocation(range.Location.Column + i, range.Location.Row)) == null; i++)
                        {
                        }
						if (i > 1)
						{
							TelvarenVector2F preferredSize = view.GetPreferredSize(Scale, ClientBounds.Size);
							if (preferredSize.X > telvarenRectangleF.SizeX)
							{
								// Widens one column at a time until the view's preferred width
								// fits, or until it has taken all i cells. In the example it tries
								// columns 3 to 4, then 3 to 5, and stops.
								for (int j = 2; ; j++)
								{
									TelvarenTableRange range2 = new TelvarenTableRange(range.Location,
										new TelvarenTableLocation(range.Location.Column + j - 1, range.Location.Row));
									TelvarenRectangleF rangeBounds2 = _tableLayout.GetRangeBounds(range2, false);
									if (j == i || preferredSize.X <= rangeBounds2.SizeX)
									{
										telvarenRectangleF.SizeX = rangeBounds2.SizeX;
										break;
									}
								}
							}
						}
					}
					TelvarenThickness margin = view.Margin;
					if (!margin.IsEmpty)
					{
						// The margin is applied inward by inflating with its negation, so the view
						// sits inside its cell.
						telvarenRectangleF = TelvarenRectangleF.Inflate(telvarenRectangleF, -margin);
					}
					view.ClientBounds = telvarenRectangleF;
				}
			}
		}

		/// <summary>
		/// Fills the background, then each range format's background clipped to the client area,
		/// using grayscale when disabled. It then draws every visible cell view, and any grid,
		/// clipped to its own bounds, draws the scroll bars, and restores the surface clip.
		/// </summary>
		protected override void InternalDraw(ITelvarenSurface surface)
		{
			bool verbose = TelvarenTrace.Switch.TraceVerbose;
			if (verbose)
			{
				TelvarenTrace.TraceWithTimestamp(">TelvarenTableView.InternalDraw");
			}

			ITelvarenDrawingFormat df = GetDrawingFormat();
			FillBackground(surface, ClientBounds);
			if (_table == null)
			{
				return;
			}

			if (_table.Formatting != null)
			{
				bool gray = !Enabled;
				foreach (TelvarenTableRangeFormat f in _table.Formatting.TableRangeFormats)
				{
					if (f.DrawingFormat != null)
					{
						if (!f.DrawingFormat.Background.IsEmpty)
						{
							TelvarenRectangleF bounds = TelvarenRectangleF.Intersect(
								_tableLayout.GetRangeBounds(f.TableRange, true), ClientBounds);
							if (!bounds.IsZeroSize)
							{
                                ITelvarenBrush brush;
                                if (gray)
                                {
                                    brush = TelvarenBrush.Get(f.DrawingFormat.Background.Grayscale);
                                }
                                else
                                {
                                    brush = TelvarenBrush.Get(f.DrawingFormat.Background);
                                }
                                if (brush != null)
                                {
                                    surface.FillRectangle(brush, bounds);
                                    // The brush comes from TelvarenBrush.Get and is disposed after
                                    // each fill.
                                    brush.Dispose();
                                }
							}
						}
					}
				}
			}

			// Grid pen colours come from the drawing format's background, or from Gray when that
			// is empty.
			TelvarenColor color = df.Background;
			if (color.IsEmpty)
			{
				color = TelvarenColors.Gray;
			}
			TelvarenRectangleF clip = surface.ClipBounds;
			TelvarenRectangleF drawBounds = TelvarenRectangleF.Intersect(clip, _tableLayout.InnerClientBounds);

			using (ITelvarenPen shadowPen = TelvarenPen.Get(color.Darken(2)))
			using (ITelvarenPen highlightPen = TelvarenPen.Get(color.Brighten(2)))
			{
				TelvarenTableRange visibleRange = _tableLayout.VisibleRange;
				// The range starts at the table's first column, so cells in columns left of the
				// visible range still pass the Contains test; drawing them is limited to their
				// overlap with drawBounds.
				visibleRange.Location.Column = _table.TableRange.Location.Column;
				ITelvarenView[] views = GetViews();
				for (int i = 0; i < views.Length; i++)
				{
					ITelvarenView view = views[i];
					if (view != _hScroll && view != _vScroll)
					{
                        TelvarenTableLocation location = (TelvarenTableLocation)((ITelvarenTagContainer)view).GetTag(typeof(TelvarenTableView));
						if (visibleRange.Contains(location))
						{
							// A visible placeholder is replaced in the child list by its real
							// view, which is given the same location tag.
							PlaceHolderView placeholderView = view as PlaceHolderView;
							if (placeholderView != null)
							{
								view = placeholderView.GetActualView();
								if (view != null)
								{
                                    ((ITelvarenTagContainer)view).SetTag(typeof(TelvarenTableView), location);
									ReplaceViewAt(i, view);
								}
							}

							TelvarenRectangleF viewClientBounds = view == null ? TelvarenRectangleF.Empty :
								TelvarenRectangleF.Intersect(view.ClientBounds, drawBounds);
							if (!viewClientBounds.IsEmpty)
							{
								surface.ClipBounds = viewClientBounds;
								view.Draw(surface);

								// The darker top and left edges and lighter right and bottom edges
								// give each cell a bevel.
								if (ShowGrid)
								{
									float l = view.ClientBounds.X;
									float r = view.ClientBounds.LastX - 1;
									float t = view.ClientBounds.Y;
									float b = view.ClientBounds.LastY - 1;

									surface.DrawLine(shadowPen, new TelvarenLineSegment(l, t, r, t));
									surface.DrawLine(shadowPen, new TelvarenLineSegment(l, t, l, b));
									surface.DrawLine(highlightPen, new TelvarenLineSegment(r, t, r, b));
									surface.DrawLine(highlightPen, new TelvarenLineSegment(l, b, r, b));
								}
							}
						}
					}
					else
					{
						// Scroll bars are clipped only to the incoming clip, not to the inner
						// table area.
						surface.ClipBounds = TelvarenRectangleF.Intersect(clip, view.ClientBounds);
						view.Draw(surface);
					}
				}
			}
			surface.ClipBounds = clip;

			if (verbose)
			{
				TelvarenTrace.TraceWithTimestamp("<TelvarenTableView.InternalDraw");
			}
		}

		/// <summary>
		/// Detaches from the table, the layout and the scroll bars, and disposes the layout this
		/// view created.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_table != null)
				{
					_table.Changed -= Table_Changed;
				}
				_tableLayout.Invalidated -= OnInvalidated;
				_tableLayout.ValueChanged -= TableLayout_ValueChanged;
				_tableLayout.Dispose();
				if (_hScroll != null)
				{
					_hScroll.ValueChanged -= HScroll_ValueChanged;
				}
				if (_vScroll != null)
				{
					_vScroll.ValueChanged -= VScroll_ValueChanged;
				}
			}
			base.Dispose(disposing);
		}

		public event EventHandler ViewportChanged;

		#endregion

		private class PlaceHolderView : TelvarenTagContainer, ITelvarenView
		{
			object _content;

			public PlaceHolderView(object content)
			{
				_content = content;
			}

			public ITelvarenView GetActualView()
			{
				// Returns the content itself when it is a view. Otherwise each call creates a new
				// view.
				return (ITelvarenView)(_content as ITelvarenView ?? TelvarenView.CreateNew(_content));
			}

			#region ITelvarenView Members

			object ITelvarenView.Content
			{
				get { return _content; }
				set { _content = value; }
			}

			TelvarenRectangleF ITelvarenView.FrameBounds
			{
				get { return TelvarenRectangleF.Empty; }
			}

			event EventHandler ITelvarenView.FrameBoundsChanged
			{
				add { }
				remove { }
			}

			TelvarenRectangleF ITelvarenView.ClientBounds
			{
				get
				{
					return TelvarenRectangleF.Empty;
				}
				set
				{
				}
			}

			TelvarenThickness ITelvarenView.Margin
			{
				get
				{
					return TelvarenThickness.Empty;
				}
				set
				{
				}
			}

            float ITelvarenView.Scale
            {
			    get
			    {
				    return 1;
			    }
			    set
			    {
			    }
            }

            event EventHandler ITelvarenView.ClientBoundsChanged
			{
				add { }
				remove { }
			}

			ITelvarenTransform2DLinear ITelvarenView.FrameToClientTransform
			{
				get
				{
					return new Cognex.Telvaren.Geometry.Implementation.TelvarenTransform2DLinear();
				}
			}

			ITelvarenTransform2DLinear ITelvarenView.ClientToFrameTransform
			{
				get
				{
					return new Cognex.Telvaren.Geometry.Implementation.TelvarenTransform2DLinear();
				}
			}

			string ITelvarenView.StatusInformation
			{
				get { return null;}
			}

			event EventHandler ITelvarenView.StatusInformationChanged
			{
				add { }
				remove { }
			}

			string ITelvarenView.ToolTip
			{
				get { return null;}
			}

			bool ITelvarenView.MouseCaptured
			{
				get
				{
					return false;
				}
				set
				{
				}
			}

			event EventHandler ITelvarenView.ToolTipChanged
			{
				add { }
				remove { }
			}

		    bool ITelvarenView.OnMouseMove(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
			{
				return false;
			}

			bool ITelvarenView.OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
			{
				return false;
			}

			bool ITelvarenView.OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
			{
				return false;
			}

			ITelvarenView ITelvarenView.HitTest(TelvarenVector2F location)
			{
				return null;
			}

			public bool OnKeystroke(TelvarenKeystroke key)
			{
				return false;
			}

			object ITelvarenComponent.Container
			{
				get
				{
					return null;
				}
				set
				{
				}
			}

			bool ITelvarenView.AllowSelection
			{
				get
				{
					return false;
				}
				set
				{
				}
			}

			bool ITelvarenView.Selected
			{
				get
				{
					return false;
				}
				set
				{
				}
			}

			event EventHandler ITelvarenView.SelectedChanged
			{
				add { }
				remove { }
			}

			bool ITelvarenView.Enabled
			{
				get
				{
					return false;
				}
				set
				{
				}
			}

			bool ITelvarenView.Visible
			{
				get
				{
					return false;
				}
				set
				{
				}
			}

            bool ITelvarenView.Secured
            {
                get
                {
                    return false;
                }
                set
                {
                }
            }

			TelvarenVector2F ITelvarenView.GetPreferredSize(float scale, TelvarenVector2F boundingSize)
			{
				return TelvarenVector2F.Empty;
			}

			#endregion

			#region ITelvarenComponent Members

			bool ITelvarenComponent.IsDisposed
			{
				get { return false; }
			}

			event EventHandler ITelvarenComponent.Disposed
			{
				add { }
				remove { }
			}

			ITelvarenComponentList ITelvarenComponent.Components
			{
				get { return TelvarenComponentList.Empty; }
			}

			#endregion

			#region ITelvarenNamedItem Members

			string ITelvarenNamedItem.DisplayName
			{
				get { return "PlaceHolderView"; }
			}

			string ITelvarenNamedItem.BrowseName
			{
				get { return "PlaceHolderView"; }
			}

			string ITelvarenNamedItem.Description
			{
				get { return null; }
			}

			#endregion

			#region ITelvarenGraphic Members

			TelvarenRectangleF ITelvarenGraphic.GetBoundingBox(ITelvarenSurface surface)
			{
				return TelvarenRectangleF.Empty;
			}

			float ITelvarenGraphic.GetDistance(ITelvarenSurface surface, TelvarenVector2F point)
			{
				return 0.0f;
			}

			void ITelvarenGraphic.Draw(ITelvarenSurface surface)
			{
			}

			void ITelvarenGraphic.Fill(ITelvarenSurface surface, ITelvarenBrush brush)
			{
			}

			void ITelvarenGraphic.Outline(ITelvarenSurface surface, ITelvarenPen pen)
			{
			}

			ITelvarenEditableGraphicHandle[] ITelvarenGraphic.GetHandles()
			{
				return new ITelvarenEditableGraphicHandle[0];
			}

			event TelvarenInvalidatedEventHandler ITelvarenGraphic.Invalidated
			{
				add { }
				remove { }
			}

			#endregion

			#region IDisposable Members

			void IDisposable.Dispose()
			{
			}

			#endregion
		}

		/// <summary>
		/// Child for a null cell, used so that every item has a view with a location tag. The table
		/// location tag is kept in its own field, and every other key goes to the base tag storage.
		/// </summary>
		private class NullView : PlaceHolderView
		{
			object _tableTag;

			public NullView()
				: base(null)
			{
			}

			public override void SetTag(object key, object value)
			{
				if (key == typeof(TelvarenTableView))
				{
					_tableTag = value;
				}
				else
				{
					base.SetTag(key, value);
				}
			}

			public override object GetTag(object key)
			{
				if (key == typeof(TelvarenTableView))
				{
					return _tableTag;
				}
				else
				{
					return base.GetTag(key);
				}
			}
		}
	}
}
