/*
 * Shows an ITelvarenTable as a grid of child views, one per table item, placed in cells by a
 * TelvarenDynamicTableLayout, with scroll bars that appear only when the layout reports they are
 * needed. When the content or its Changed event fires, UpdateViews reconciles the existing
 * children with the table's items: it reuses matching views, adds new ones and drops stale ones,
 * and tags each view with its table location. The layout, the scroll bar handlers and ScrollTo
 * share the first visible location. UpdateSubViewBounds turns each location tag into cell bounds,
 * optionally spanning empty neighbour columns. InternalDraw paints range backgrounds, then the
 * views clipped to their cells, and can replace deferred placeholders with real views as they come
 * into view.
 */
namespace Cognex.Telvaren.View.Implementation
{
    using System;
    using System.Collections.Generic;
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.ComponentModel.Implementation;
    using Cognex.Telvaren.Data;
    using Cognex.Telvaren.Data.Implementation;
    using Cognex.Telvaren.Diagnostics;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Geometry;
    using Cognex.Telvaren.Geometry.Implementation;

    /// <summary>
    /// Summary description for TelvarenTableView.
    /// </summary>
    public class TelvarenTableView : TelvarenSelectionView
    {
        /// <summary>
        /// Top-left table location shown in the viewport. It is handed to the layout, which reads
        /// it to compute visible cells. The scroll bar handlers and UpdateViews write it, and
        /// UpdateScrollBarVisibility and ScrollBy read it back.
        /// </summary>
        private readonly TelvarenDynamicValue<TelvarenTableLocation> _firstLocation = new TelvarenDynamicValue<TelvarenTableLocation>("FirstLocation");
        /// <summary>
        /// Thickness of both scroll bars. The layout takes it into account, UpdateSubViewBounds
        /// uses it to place the bars, and InternalGetPreferredSize adds it when a bar will be
        /// needed.
        /// </summary>
        private readonly TelvarenDynamicValue<int> _scrollBarWidth = new TelvarenDynamicValue<int>("ScrollBarWidth", 50);
        private readonly TelvarenDynamicValue<bool> _allowScrollBars = new TelvarenDynamicValue<bool>("AllowScrollBars", true);
        private readonly TelvarenDynamicValue<float> _widthScale = new TelvarenDynamicValue<float>("WidthScale", 1.0f);
        private readonly TelvarenDynamicValue<float> _heightScale = new TelvarenDynamicValue<float>("HeightScale", 1.0f);
        private TelvarenScrollBarView _hScroll;
        private TelvarenScrollBarView _vScroll;
        /// <summary>
        /// Set while UpdateScrollBarVisibility adjusts the bars. The ValueChanged handlers then
        /// ignore the Value writes it makes, so those writes do not loop back into _firstLocation
        /// and OnClientBoundsChanged.
        /// </summary>
        private bool _updatingScrollBars;
        /// <summary>
        /// Set for the duration of UpdateViews. While it is set, scroll bar updates and table
        /// Changed notifications are ignored, so rebuilding the children does not re-enter itself.
        /// </summary>
        private bool _updatingTable;

        private bool _showGrid;
        /// <summary>
        /// Layout that turns content, client bounds, first location and bar width into row and
        /// column spacing, visible range and cell bounds. Its events drive invalidation and scroll
        /// bar updates.
        /// </summary>
        private readonly TelvarenDynamicTableLayout _tableLayout;
        /// <summary>
        /// When true, non-null items get a lightweight PlaceHolderView at first, and InternalDraw
        /// builds the real view only once the item's location falls in the visible range.
        /// </summary>
        private readonly bool _delayViewCreation;
        private bool _allowColumnSpanning;
        /// <summary>
        /// The current content cast to ITelvarenTable, or null when the content is empty. It is
        /// kept so that the Changed handler can be detached when the content is replaced or the
        /// view disposed.
        /// </summary>
        private ITelvarenTable _table;

        /// <summary>
        /// The ViewportChanged event is raised when the table layout changes.
        /// </summary>
        public event EventHandler ViewportChanged;

        /// <summary>
        /// Constructor with name.
        /// </summary>
        /// <param name="name">Instance name.</param>
        /// <param name="delayViewCreation">True to create item views only when they become visible.</param>
        public TelvarenTableView(ITelvarenNamedItem name, bool delayViewCreation):
            base(name)
        {
            _delayViewCreation = delayViewCreation;
            // The layout receives the dynamic values themselves, not snapshots. Later changes to
            // content, client bounds, first location, bar width, content scale or AllowScrollBars
            // therefore reach it without further calls from this class.
            _tableLayout = new TelvarenDynamicTableLayout(ContentProperty,
                DynamicClientBounds, _firstLocation, _scrollBarWidth,
                ContentScaleProperty, _allowScrollBars);
            // Layout invalidation repaints the view. A layout value change re-evaluates the scroll
            // bars and raises ViewportChanged (see TableLayout_ValueChanged).
            _tableLayout.Invalidated += OnInvalidated;
            _tableLayout.ValueChanged += TableLayout_ValueChanged;
            BackBrush = TelvarenBrushes.LightYellow;
        }
        /// <summary>
        /// Constructor with name.
        /// </summary>
        /// <param name="name">Instance name.</param>
        public TelvarenTableView(ITelvarenNamedItem name) : this(name, false)
        {
        }

        #region Scroll bar events

        /// <summary>
        /// A user moving the horizontal bar changes only the first column and keeps the current
        /// first row. The client bounds change notification then lets the children be repositioned
        /// for the new viewport.
        /// </summary>
        private void HScroll_ValueChanged(object sender, EventArgs e)
        {
            if (!_updatingScrollBars)
            {
                _firstLocation.Value = new TelvarenTableLocation(
                    _hScroll.Value, _firstLocation.Value.Row);
                OnClientBoundsChanged();
            }
        }

        private void VScroll_ValueChanged(object sender, EventArgs e)
        {
            // Logs every vertical bar change at verbose level, including those ignored because the
            // bars are being updated.
            TelvarenTrace.TraceVerbose(string.Format("VScroll_ValueChanged {0}", _vScroll.Value));
            if (!_updatingScrollBars)
            {
                // Keeps the current first column and replaces only the row with the bar's value.
                _firstLocation.Value = new TelvarenTableLocation(
                    _firstLocation.Value.Column, _vScroll.Value);
                OnClientBoundsChanged();
            }
        }

        /// <summary>
        /// Runs whenever the layout recomputes. The scroll bars are shown, hidden or re-ranged
        /// first, so handlers of ViewportChanged see the bars matching the new layout.
        /// </summary>
        private void TableLayout_ValueChanged(object sender, EventArgs e)
        {
            UpdateScrollBarVisibility();
            if (ViewportChanged != null)
            {
                ViewportChanged(this, EventArgs.Empty);
            }
        }

        #endregion // Scroll bar events
        #region Scroll Bar Behavior

        /// <summary>
        /// Both visibility properties come straight from the layout's need for scrolling, not from
        /// whether a bar object exists yet. Callers must not assume _vScroll or _hScroll is
        /// non-null just because these return true.
        /// </summary>
        private bool VerticalScrollVisible
        {
            get { return _tableLayout.VerticalScrollNeeded; }
        }

        private bool HorizontalScrollVisible
        {
            get { return _tableLayout.HorizontalScrollNeeded; }
        }

        /// <summary>
        /// Update the visibility of the scroll bars and deal with the
        /// side effects of their creation and removal.
        /// </summary>
        private void UpdateScrollBarVisibility()
        {
            // Does nothing while UpdateViews is running (it calls this once it finishes), when
            // there is no table, or when already inside this method. Without a table there is no
            // range to map the bars to.
            if (!_updatingTable && _table != null && !_updatingScrollBars)
            {
                // From here until the flag is cleared, Value assignments on the bars do not feed
                // back into _firstLocation.
                _updatingScrollBars = true;
                if (VerticalScrollVisible)
                {
                    if (_vScroll == null)
                    {
                        _vScroll = new TelvarenScrollBarView(null, false);
                        _vScroll.ValueChanged += VScroll_ValueChanged;
                        AddView(_vScroll);
                    }
                    // Range and value are only set once the rows have a non-zero total size.
                    // Before the layout has measured anything, the bar keeps its previous
                    // settings.
                    if (_tableLayout.RowSpacing.TotalSize > 0)
                    {
                        // The bar's range runs over the table's row indices rather than pixels.
                        // For example, rows 0 to 9 give Minimum 0 and Maximum 9, and
                        // ActualItemSizes tells the bar how tall each row is.
                        _vScroll.Minimum = _table.TableRange.Location.Row;
                        _vScroll.Maximum = _table.TableRange.LastLocation.Row;
                        _vScroll.ActualItemSizes = TableLayout.RowSpacing.ItemSizes;
                        // Clamps the first row into the bar's range. With Minimum 0, Maximum 9 and
                        // a first row of 12, the value becomes 9.
                        _vScroll.Value = Math.Max(_vScroll.Minimum, Math.Min(
                            _vScroll.Maximum, _firstLocation.Value.Row));
                    }
                }
                else if (_vScroll != null)
                {
                    // Unhook before removing, so the discarded bar no longer drives
                    // _firstLocation, then drop the reference so a later need creates a fresh bar.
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
                    // Same as the vertical case, but over table columns and column widths.
                    if (_tableLayout.ColumnSpacing.TotalSize > 0)
                    {
                        _hScroll.Minimum = _table.TableRange.Location.Column;
                        _hScroll.Maximum = _table.TableRange.LastLocation.Column;
                        _hScroll.ActualItemSizes = _tableLayout.ColumnSpacing.ItemSizes;
                        // Clamps the first column into the horizontal bar's range, just as rows
                        // are clamped above.
                        _hScroll.Value = Math.Max(_hScroll.Minimum, Math.Min(
                            _hScroll.Maximum, _firstLocation.Value.Column));
                    }
                }
                else if (_hScroll != null)
                {
                    _hScroll.ValueChanged -= HScroll_ValueChanged;
                    RemoveView(_hScroll);
                    _hScroll = null;
                }
                // The flag is cleared before notifying, so value changes after this point are
                // treated as user scrolling again.
                _updatingScrollBars = false;
                // Adding or removing a bar changes the area left for cells, so the children are
                // repositioned even if only the ranges changed.
                OnClientBoundsChanged();
            }
        }

        #endregion // Scroll Bar Behavior

        /// <summary>
        /// Exposes the layout so callers can read spacing, visible range and cell bounds. The
        /// scroll bars also read row sizes through this property.
        /// </summary>
        public TelvarenDynamicTableLayout TableLayout
        {
            get { return _tableLayout; }
        }

        /// <summary>
        /// Determines whether or not a specified value is a valid content value.
        /// </summary>
        /// <param name="value">Value to check.</param>
        /// <returns>True if the specified value is a valid content value.</returns>
        protected override bool ValidateContent(object value)
        {
            // Only null or an ITelvarenTable is accepted as Content. Any other object is reported
            // as invalid.
            return value == null || value is ITelvarenTable;
        }

        /// <summary>
        /// Show the grid.
        /// </summary>
        public bool ShowGrid
        {
            get { return _showGrid; }
            set
            {
                // Repaints only when the value actually changes. Setting the same value again does
                // nothing.
                if (_showGrid != value)
                {
                    _showGrid = value;
                    OnInvalidated();
                }
            }
        }

        /// <summary>
        /// Allow scroll bars to show.
        /// </summary>
        public bool AllowScrollBars
        {
            get { return _allowScrollBars.Value; }
            set { _allowScrollBars.Value = value; }
        }

        /// <summary>
        /// Width parameter for the items in the table view.
        /// </summary>
        public float WidthScale
        {
            get { return _widthScale.Value; }
            set { _widthScale.Value = value; }
        }

        /// <summary>
        /// Height parameter for the items in the table view.
        /// </summary>
        public float HeightScale
        {
            get { return _heightScale.Value; }
            set { _heightScale.Value = value; }
        }

        /// <summary>
        /// If true, allow column spanning if another column is empty.
        /// </summary>
        public bool AllowColumnSpanning
        {
            get { return _allowColumnSpanning; }
            set
            {
                // Unlike ShowGrid, every assignment repaints, even when the value is unchanged.
                // Spanning is evaluated later, in UpdateSubViewBounds.
                _allowColumnSpanning = value;
                OnInvalidated();
            }
        }

        /// <summary>
        /// The width of the horizontal and vertical TelvarenScrollBarView instances
        /// in device independent pixels. Default value is 50.
        /// </summary>
        public int ScrollBarWidth
        {
            get { return _scrollBarWidth.Value; }
            set { _scrollBarWidth.Value = value; }
        }

        /// <summary>
        /// Gets the top location of the table in the display area.
        /// </summary>
        public TelvarenTableLocation FirstLocation
        {
            // Read-only here. It changes through scrolling and is clamped into the table range by
            // UpdateViews.
            get { return _firstLocation.Value; }
        }

        /// <summary>
        /// Gets the bottom location of the table in the display area.
        /// </summary>
        public TelvarenTableLocation LastLocation
        {
            // Taken from the layout's visible range, so it reflects the last layout pass rather
            // than the table itself.
            get { return _tableLayout.VisibleRange.LastLocation; }
        }

        /// <summary>
        /// Perform actions associated with a change to the Content property.
        /// </summary>
        protected override void OnContentChanged()
        {
            // Detach from the previous table before replacing it, so its later changes no longer
            // rebuild this view.
            if (_table != null)
            {
                _table.Changed -= Table_Changed;
            }
            _table = Content as ITelvarenTable;
            if (_table != null)
            {
                _table.Changed += Table_Changed;
            }
            // All children, including any scroll bars, are discarded, so the bar references are
            // cleared to match. With no children left, UpdateViews creates a view for every item
            // from scratch.
            ClearViews();
            _hScroll = null;
            _vScroll = null;
            UpdateViews();
        }

        /// <summary>
        /// Perform actions associated with a change to the Scale property.
        /// </summary>
        protected override void OnScaleChanged()
        {
            // A scale change rebuilds all item views as a content change does, before the base
            // class handles the new scale.
            OnContentChanged();
            base.OnScaleChanged();
        }

        /// <summary>
        /// Get the preferred size of the table at the specified scale.
        /// </summary>
        /// <param name="scale">Rendering scale.</param>
        /// <returns>Preferred size.</returns>
        protected override TelvarenVector2F
            ComputePreferredSize(float scale)
        {
            // The layout's totals are measured at the current Scale, so they are rescaled by the
            // ratio of the requested scale to it. For example, a column total of 300 at Scale 2,
            // asked for at scale 1, gives 150.
            if (Scale > 0)
            {
                return new TelvarenVector2F(
                    Math.Max(0, _tableLayout.ColumnSpacing.TotalSize * scale / Scale),
                    Math.Max(0, _tableLayout.RowSpacing.TotalSize * scale / Scale));
            }
            // With no positive current scale to divide by, the totals are multiplied directly by
            // the requested scale. Negative totals are clamped to zero in both branches.
            return new TelvarenVector2F(
                Math.Max(0, _tableLayout.ColumnSpacing.TotalSize * scale),
                Math.Max(0, _tableLayout.RowSpacing.TotalSize * scale));
        }

        /// <summary>
        /// "Bridge" for the simple private implementation of GetPreferredSize(float).
        /// </summary>
        /// <param name="scale">The rendering scale.</param>
        /// <param name="boundingSize">Bounding size.</param>
        /// <returns>Preferred size.</returns>
        protected override TelvarenVector2F InternalGetPreferredSize(float scale,
            TelvarenVector2F boundingSize)
        {
            // Starts from the base preferred size, clipped to any positive bounding dimension. A
            // bounding dimension of zero or less means that axis is unbounded.
            TelvarenVector2F width = base.InternalGetPreferredSize(scale, boundingSize);

            // Bound the dimensions.
            if (width.X > boundingSize.X && boundingSize.X > 0)
            {
                width.X = boundingSize.X;
            }
            if (width.Y > boundingSize.Y && boundingSize.Y > 0)
            {
                width.Y = boundingSize.Y;
            }
            // Compares the full content size with the available size to decide whether a scroll
            // bar must be reserved. A bar is reserved only when there is more than one column or
            // row to scroll through.
            TelvarenVector2F size = ComputePreferredSize(scale);
            TelvarenVector2F height = width;
            if (width.X > 0 && size.X > width.X &&
                _tableLayout.ColumnSpacing.Items.Count > 1)
            {
                // Content wider than the available width needs a horizontal bar, so the height
                // grows by ScrollBarWidth up to the bound. For example, base 200x100, bound
                // 200x150, content 400x80, three columns and bar width 50 give height min(150,
                // 150) = 150.
                height.Y = boundingSize.Y > 0 ?
                    Math.Min(height.Y + ScrollBarWidth, boundingSize.Y) :
                    height.Y + ScrollBarWidth;
            }
            if (width.Y > 0 && size.Y > width.Y &&
                _tableLayout.RowSpacing.Items.Count > 1)
            {
                // Content taller than the available height needs a vertical bar, so the width
                // grows by ScrollBarWidth, capped by a positive bounding width.
                height.X = boundingSize.X > 0 ?
                    Math.Min(height.X + ScrollBarWidth, boundingSize.X) :
                    height.X + ScrollBarWidth;
            }
            // If the padded size already fits the whole content, no bar will show, so the exact
            // content size is returned instead of the padded one. In the example above, 200 is
            // less than 400, so (200, 150) is returned.
            if (height.X >= size.X && height.Y >= size.Y)
            {
                height = size;
            }
            return height;
        }

        #region View Management

        /// <summary>
        /// Bring the table view up to date. Transfer data objects on which
        /// the underlying table is based to child views. Remove deleted
        /// data object views and reuse child views for new entries.
        /// </summary>
        private void UpdateViews()
        {
            // Suppresses scroll bar updates and re-entrant Changed handling until the children are
            // rebuilt. BeginUpdate and EndUpdate bracket the work so the base class can batch the
            // changes.
            _updatingTable = true;

            BeginUpdate();
            try
            {
                // Forces both spacings to be measured again, since items and their sizes may have
                // changed.
                _tableLayout.ColumnSpacing.Invalidate(true);
                _tableLayout.RowSpacing.Invalidate(true);

                if (_table != null)
                {
                    // Pulls the first location back inside the table range, for example after rows
                    // were removed from the end, so the layout never starts past the data.
                    _firstLocation.Value = _table.TableRange.GetNearest(
                        _firstLocation.Value);
                    // Set the size to fit the formatter frame to support
                    // FreeFormPage controls.
                    if (_table.Formatting != null)
                    {
                        SetFrameBounds(_table.Formatting.FrameBounds);
                    }

                    // Process all the views of the child data objects.
                    int viewCount = _table.Count;
                    // With no children yet, each item simply gets a new view in table order, and
                    // its location tag is set by AddViewOfItem.
                    if (ViewCount == 0)
                    {
                        for (int i = 0; i < viewCount; i++)
                        {
                            AddViewOfItem(_table.GetItem(i), i);
                        }
                    }
                    else
                    {
                        // Start searching for a new item from the first location.
                        int first = 0;
                        // Reconciles existing children with the items. Each matched or newly added
                        // view is appended at the end, so after the loop the last viewCount
                        // children are in table order and everything before them is stale.
                        ITelvarenView[] views = GetViews();
                        int length = views.Length;
                        // First move the null view place holders to the end
                        // and count them.
                        List<NullView> nullViews = null;
                        // Walks backwards so that removing index i does not shift the entries
                        // still to be visited. The removed NullViews are kept aside to be reused
                        // for empty cells.
                        for (int i = length - 1; i >= 0; i--)
                        {
                            NullView nullView = views[i] as NullView;
                            if (nullView != null)
                            {
                                RemoveViewAt(i);
                                if (nullViews == null)
                                {
                                    nullViews = new List<NullView>();
                                }
                                nullViews.Add(nullView);
                            }
                        }
                        // Empty cells take pooled NullViews from the end of the list, which keeps
                        // the count and the list length in step.
                        int nullViewCount = nullViews == null ? 0 : nullViews.Count;
                        // Find a match for each item.
                        for (int loc = 0; loc < viewCount; loc++)
                        {
                            // Reget views because HighlightedPortView could have added one.
                            views = GetViews();
                            length = views.Length;
                            object item = _table.GetItem(loc);
                            bool foundMatch = false;
                            // A null item can only reuse a pooled NullView. If none is left, a
                            // fresh one is created below.
                            if (item == null)
                            {
                                if (nullViewCount > 0)
                                {
                                    foundMatch = true;
                                    AddView(nullViews[--nullViewCount]);
                                    nullViews.RemoveAt(nullViewCount);
                                    if (nullViewCount == 0)
                                    {
                                        nullViews = null;
                                    }
                                }
                            }
                            else if (length > 0)
                            {
                                // Searches circularly, starting after the previous match. When the
                                // table order is unchanged, each item is found at the first probe,
                                // because the previous match was moved to the end.
                                int firstTry = first;
                                do
                                {
                                    ITelvarenView view = views[first];
                                    // A child matches when it is the item itself (the item is
                                    // already a view) or when it displays the item as its Content.
                                    if (ReferenceEquals(view, item) ||
                                        ReferenceEquals(view.Content, item))
                                    {
                                        // Moving the match to the end builds the ordered tail
                                        // described above, and the view is kept rather than
                                        // recreated.
                                        MoveViewToEnd(first);
                                        // Replace the location in case the data object
                                        // was moved in the table.
                                        ((ITelvarenTagContainer)views[first]).
                                            SetTag(typeof(TelvarenTableView),
                                            _table.LocationOf(loc));
                                        foundMatch = true;
                                        break;
                                    }
                                    // Wraps around, so items that moved earlier in the table are
                                    // still found. The loop ends after one full pass with no
                                    // match.
                                    first = (first + 1) % length;
                                } while (first != firstTry);
                            }
                            if (!foundMatch)
                            {
                                // No existing view shows this item, so one is created and appended
                                // with its location tag.
                                AddViewOfItem(item, loc);
                            }
                        }
                        // Remove all previous views.
                        views = GetViews();
                        length = views.Length;
                        // Every child beyond the viewCount item views is to be removed. Scroll
                        // bars are also children, so each one found is moved to the end and
                        // excluded from the count.
                        int removeCount = length - viewCount;
                        if (_hScroll != null)
                        {
                            // For example, children [A, C, H, B, D, E] with H the horizontal bar
                            // and three items give removeCount 3. Moving H to the end gives [A, C,
                            // B, D, E, H] and removeCount 2, and removing index 0 twice leaves [B,
                            // D, E, H].
                            for (int i = 0; i < length; i++)
                            {
                                if (views[i] == _hScroll)
                                {
                                    MoveViewToEnd(i);
                                    removeCount--;
                                    // Refetches the children because H has moved. The vertical bar
                                    // search below then scans the updated order.
                                    views = GetViews();
                                    break;
                                }
                            }
                        }
                        if (_vScroll != null)
                        {
                            for (int i = 0; i < length; i++)
                            {
                                if (views[i] == _vScroll)
                                {
                                    MoveViewToEnd(i);
                                    removeCount--;
                                    break;
                                }
                            }
                        }
                        // The stale views sit at the front, so repeatedly removing index 0 drops
                        // exactly them.
                        while (removeCount-- > 0)
                        {
                            RemoveViewAt(0);
                        }
                        // Pooled NullViews that were not reused are never re-added, so clearing
                        // the list drops them.
                        if (nullViews != null)
                        {
                            nullViews.Clear();
                            nullViews = null;
                        }
                    }
                }
                // Must be cleared before UpdateScrollBarVisibility, which returns at once while
                // the flag is set.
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
        /// Create a view of an item in the table.
        /// </summary>
        /// <param name="item">The item content for which the view will be created.</param>
        /// <param name="index">The table index of the item.</param>
        private void AddViewOfItem(object item, int index)
        {
            // Chooses the child for one item: a NullView for an empty cell, a deferred
            // placeholder, the item itself when it is already a view, or a new view created for
            // it.
            ITelvarenView view;
            if (item == null)
            {
                view = new NullView();
            }
            else if (_delayViewCreation)
            {
                // The real view is built later in InternalDraw, when the location first becomes
                // visible.
                view = new PlaceHolderView(item);
            }
            else
            {
                view = item as ITelvarenView;
                if (view == null)
                {
                    // The item is not itself a view, so a view that displays it is created for it.
                    view = CreateNew(item);
                }
                TelvarenView telvarenView = view as TelvarenView;
                if (telvarenView != null)
                {
                    // Only TelvarenView children inherit this table's AllowSelection setting.
                    // Other view types keep their own setting.
                    telvarenView.AllowSelection = AllowSelection;
                }
            }
            // Every item child gets its table location as a tag under this type's key.
            // UpdateSubViewBounds and InternalDraw rely on that tag to place and filter the child.
            view.SetTag(typeof(TelvarenTableView), _table.LocationOf(index));
            AddView(view);
        }

        /// <summary>
        /// The ITelvarenTable instance changed. Update the TelvarenTableView.
        /// </summary>
        private void Table_Changed(object sender, EventArgs e)
        {
            // Ignored while UpdateViews is already running, so changes it triggers do not start a
            // nested rebuild.
            if (!_updatingTable)
            {
                UpdateViews();
            }
        }

        /// <summary>
        /// Scroll to a specified column and row.
        /// </summary>
        /// <param name="column">The column to scroll to.</param>
        /// <param name="row">The row to scroll to.</param>
        public void ScrollTo(int column, int row)
        {
            // Clamps the requested column into the horizontal bar's range before setting it. The
            // bar's ValueChanged handler then moves _firstLocation. Axes that do not need
            // scrolling are left unchanged.
            if (HorizontalScrollVisible)
            {
                int c = column;
                if (c > _hScroll.Maximum)
                {
                    c = _hScroll.Maximum;
                }
                if (c < _hScroll.Minimum)
                {
                    c = _hScroll.Minimum;
                }
                // The clamped value is assigned to the bar, which updates the first column through
                // HScroll_ValueChanged.
                _hScroll.Value = c;

            }
            if (VerticalScrollVisible)
            {
                // Same clamping for the row. For example, a request for row 15 with Maximum 9
                // scrolls to row 9.
                int r = row;
                if (r > _vScroll.Maximum)
                {
                    r = _vScroll.Maximum;
                }
                if (r < _vScroll.Minimum)
                {
                    r = _vScroll.Minimum;
                }
                _vScroll.Value = r;
            }
        }

        /// <summary>
        /// Scroll by a specified amount in columns and rows.
        /// </summary>
        /// <param name="dx">Positive for right, negative for left.</param>
        /// <param name="dy">Positive for down, negative for up.</param>
        public void ScrollBy(int dx, int dy)
        {
            // Uses each bar's position where a bar exists, otherwise the stored first location.
            // ScrollTo then clamps the sum, so ScrollBy(0, -3) from row 1 stops at the minimum
            // row.
            int column = _hScroll != null ? _hScroll.Value : _firstLocation.Value.Column;
            int row = _vScroll != null ? _vScroll.Value : _firstLocation.Value.Row;
            ScrollTo(column + dx, row + dy);
        }

        #endregion // View Management
        #region Rendering

        /// <summary>
        /// Update the bounds of an item view. If the specified view is
        /// a scroll bar, fit it appropriately. If not, use the stored
        /// table location tag stored in the child view to compute and
        /// position the client bounds.
        /// </summary>
        protected override void UpdateSubViewBounds(ITelvarenView view)
        {
            // Placeholder views have no bounds.
            if (view is PlaceHolderView)
            {
                // This also covers NullView, which derives from PlaceHolderView, so empty cells
                // never receive bounds.
                return;
            }
            if (view == _hScroll)
            {
                // The horizontal bar runs along the bottom edge. When the vertical bar is also
                // shown, it is shortened by one bar width so the two do not overlap in the corner,
                // for example 400 wide becomes 350.
                _hScroll.ClientBounds = new TelvarenRectangleF(ClientBounds.X,
                    ClientBounds.LastY - _scrollBarWidth.Value,
                    VerticalScrollVisible ?
                    ClientBounds.SizeX - _scrollBarWidth.Value :
                    ClientBounds.SizeX, _scrollBarWidth.Value);
            }
            else if (view == _vScroll)
            {
                // The vertical bar runs along the right edge and is shortened by one bar width
                // when the horizontal bar also shows.
                _vScroll.ClientBounds = new TelvarenRectangleF(
                    ClientBounds.LastX - _scrollBarWidth.Value,
                    ClientBounds.Y, _scrollBarWidth.Value,
                    HorizontalScrollVisible ?
                    ClientBounds.SizeY - _scrollBarWidth.Value :
                    ClientBounds.SizeY);
            }
            else if (!view.IsDisposed && _table != null)
            {
                // Children without a location tag are left where they are. Each item view gets one
                // from AddViewOfItem or UpdateViews.
                object tag = view.GetTag(typeof(TelvarenTableView));
                if (tag is TelvarenTableLocation)
                {
                    // Get the range that the view spans.
                    TelvarenTableRange range = new TelvarenTableRange((TelvarenTableLocation)tag);
                    // Starts from the bounds of the single cell at the view's location.
                    TelvarenRectangleF bounds = _tableLayout.GetRangeBounds(range, false);

                    // Spanning lets a view extend into the empty cells to its right, but only when
                    // it prefers more width than its own cell.
                    if (_allowColumnSpanning)
                    {
                        // If the view's preferred width is more than its table
                        // range width i.e. the item is not wide enough to fit 
                        // it's allotted space the columns after it are scanned
                        // to allow spanning multiple column cells for that row.
                        int colSpan = 1;
                        // Counts this cell plus the consecutive empty cells after it in the same
                        // row, up to the table's last column. For example, an item in column 2
                        // with columns 3 and 4 empty and 4 the last column gives colSpan 3.
                        while (range.Location.Column + colSpan <=
                            _table.TableRange.LastLocation.Column &&
                            _table.GetItem(new TelvarenTableLocation(
                            range.Location.Column + colSpan,
                            range.Location.Row)) == null)
                        {
                            ++colSpan;
                        }
                        if (colSpan > 1)
                        {
                            // The preferred size is asked only when at least one empty neighbour
                            // exists, so views without room to spread cost no measurement.
                            TelvarenVector2F desiredSize = view.GetPreferredSize(
                                Scale, ClientBounds.Size);
                            if (desiredSize.X > bounds.SizeX)
                            {
                                // Search for the range that encloses the view's
                                // preferred width. This width will probably
                                // never be less than the width of the next
                                // "jump size" found. Thus a binary search is
                                // not worthwhile for so few items.
                                for (int i = 2; ; i++)
                                {
                                    // Tries ranges of i columns starting at the view's column, so
                                    // i = 2 covers this column and the next one.
                                    TelvarenTableRange newRange = new TelvarenTableRange(
                                        range.Location, new TelvarenTableLocation(
                                        range.Location.Column + i - 1,
                                        range.Location.Row));
                                    TelvarenRectangleF newBounds =
                                        _tableLayout.GetRangeBounds(newRange, false);
                                    // Col span limit reached.
                                    if (i == colSpan ||
                                        desiredSize.X <= newBounds.SizeX)
                                    {
                                        // Stops at the first range wide enough, or at the last
                                        // empty column even if it is still too narrow. For
                                        // example, a preferred width of 120 with cells 80 wide
                                        // stops at i = 2 with a width of 160.
                                        bounds.SizeX = newBounds.SizeX;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // The margin is applied after spanning, so it shrinks the final, possibly
                    // widened bounds inward.
                    TelvarenThickness margin = view.Margin;
                    if (!margin.IsEmpty)
                    {
                        bounds = TelvarenRectangleF.Inflate(bounds, -margin);
                    }
                    view.ClientBounds = bounds;
                }
            }
        }

        /// <summary>
        /// Draw the table background, the item views and the grid.
        /// </summary>
        /// <param name="surface">The surface on which the drawing will be done.</param>
        protected override void InternalDraw(ITelvarenSurface surface)
        {
            // The switch is read once, so the entry and exit traces match even if it changes
            // during drawing.
            bool traceVerbose = TelvarenTrace.Switch.TraceVerbose;
            if (traceVerbose)
            {
                TelvarenTrace.TraceWithTimestamp(">TelvarenTableView.InternalDraw");
            }
            ITelvarenDrawingFormat drawingFormat = GetDrawingFormat();
            // The view's own background is filled before anything else, so an empty table still
            // paints its area.
            FillBackground(surface, ClientBounds);
            if (_table == null)
            {
                return;
            }
            if (_table.Formatting != null)
            {
                // A disabled view draws range backgrounds in grayscale.
                bool grayScale = !Enabled;
                foreach (TelvarenTableRangeFormat rangeFormat in
                    _table.Formatting.TableRangeFormats)
                {
                    if (rangeFormat.DrawingFormat != null)
                    {
                        TelvarenColor color = rangeFormat.DrawingFormat.Background;
                        if (!color.IsEmpty)
                        {
                            // Each formatted range with a background colour fills only its part
                            // that lies inside the client bounds. Ranges that are not on screen
                            // give a zero-size result and are skipped.
                            TelvarenRectangleF bounds = TelvarenRectangleF.Intersect(
                                _tableLayout.GetRangeBounds(
                                rangeFormat.TableRange, true), ClientBounds);
                            if (!bounds.IsZeroSize)
                            {
                                using (ITelvarenBrush brush = TelvarenBrush.Get(
                                    grayScale ?
                                    color.Grayscale : color))
                                {
                                    if (brush != null)
                                    {
                                        surface.FillRectangle(brush, bounds);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The grid colour comes from the drawing format's background, with gray as the
            // fallback when none is set.
            TelvarenColor gridColor = drawingFormat.Background;
            if (gridColor.IsEmpty)
            {
                gridColor = TelvarenColors.Gray;
            }
            // The incoming clip is saved so it can be restored after each child changes it.
            TelvarenRectangleF saveClipBounds = surface.ClipBounds;
            // Item views are clipped to the layout's inner area, so they cannot paint over the
            // scroll bars.
            TelvarenRectangleF clipBounds = TelvarenRectangleF.Intersect(
                saveClipBounds, _tableLayout.InnerClientBounds);
            // A darker top and left edge with a lighter right and bottom edge give each cell a
            // bevelled outline.
            using (ITelvarenPen darkPen = TelvarenPen.Get(gridColor.Darken(2)))
            using (ITelvarenPen lightPen = TelvarenPen.Get(gridColor.Brighten(2)))
            {
                // The visible range is widened to start at the table's first column. Views left of
                // the scroll position are therefore not filtered out, and the inner clip decides
                // what shows.
                TelvarenTableRange visibleRange = _tableLayout.VisibleRange;
                visibleRange.Location.Column = _table.TableRange.
                    Location.Column;
                ITelvarenView[] views = GetViews();
                for (int i = 0; i < views.Length; i++)
                {
                    ITelvarenView view = views[i];
                    if (view != _hScroll && view != _vScroll)
                    {
                        // Every child other than a scroll bar is cast and its tag unboxed here.
                        // The code therefore relies on each such child carrying a
                        // TelvarenTableLocation tag, which AddViewOfItem and UpdateViews set.
                        TelvarenTableLocation location = (TelvarenTableLocation)
                            ((ITelvarenTagContainer)view).GetTag(
                            typeof(TelvarenTableView));
                        if (visibleRange.Contains(location))
                        {
                            // Replace a placeholder view with its actual view.
                            PlaceHolderView ph = view as PlaceHolderView;
                            // A deferred placeholder is swapped for its real view the first time
                            // its location falls in the visible range, and the real view inherits
                            // the location tag. If no view results, the slot is left unchanged and
                            // nothing is drawn.
                            if (ph != null)
                            {
                                view = ph.GetActualView();
                                if (view != null)
                                {
                                    // Set the location tag to the new view.
                                    view.SetTag(typeof(TelvarenTableView), location);
                                    // Replace the placeholder with the actual view.
                                    ReplaceViewAt(i, view);
                                }
                            }

                            // The clip is the view's bounds intersected with the table interior. A
                            // missing view or a cell outside the interior gives an empty clip and
                            // is skipped.
                            TelvarenRectangleF itemClipBounds = (view == null) ?
                                TelvarenRectangleF.Empty :
                                TelvarenRectangleF.Intersect(view.ClientBounds,
                                clipBounds);
                            if (!itemClipBounds.IsEmpty)
                            {
                                // Clip to the table interior.
                                surface.ClipBounds = itemClipBounds;
                                // Each view draws under its own clip, so it cannot draw outside
                                // its cell.
                                view.Draw(surface);
                                if (ShowGrid)
                                {
                                    // The grid lines sit one unit inside the last edge, so they
                                    // stay inside the cell's clip.
                                    float left = view.ClientBounds.X;
                                    float right = view.ClientBounds.LastX - 1;
                                    float top = view.ClientBounds.Y;
                                    float bottom = view.
                                        ClientBounds.LastY - 1;
                                    surface.DrawLine(darkPen,
                                        new TelvarenLineSegment(left, top,
                                        right, top));
                                    surface.DrawLine(darkPen,
                                        new TelvarenLineSegment(left, top,
                                        left, bottom));
                                    surface.DrawLine(lightPen,
                                        new TelvarenLineSegment(right, top,
                                        right, bottom));
                                    surface.DrawLine(lightPen,
                                        new TelvarenLineSegment(left, bottom,
                                        right, bottom));
                                }
                            }
                        }
                    }
                    else
                    {
                        // Just let the scroll bars clip to the outer bounds.
                        surface.ClipBounds = TelvarenRectangleF.Intersect(
                            saveClipBounds, view.ClientBounds);
                        // Scroll bars are clipped only to the saved clip and their own bounds, not
                        // to the table interior.
                        view.Draw(surface);
                    }
                }
            }
            // Restore the save clip state.
            surface.ClipBounds = saveClipBounds;
            if (traceVerbose)
            {
                TelvarenTrace.TraceWithTimestamp("<TelvarenTableView.InternalDraw");
            }
        }

        #endregion // Rendering
        #region Disposal

        /// <summary>
        /// Releases resources used by this instance.
        /// </summary>
        /// <param name="disposing">True if Dispose is called explicitly.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only on explicit disposal.
            if (disposing)
            {
                // The layout events are unhooked and the layout disposed whether or not a table is
                // attached.
                if (_table != null)
                {
                    // Stops the table from calling back into this view after it is disposed.
                    _table.Changed -= Table_Changed;
                }
                _tableLayout.Invalidated -= OnInvalidated;
                _tableLayout.ValueChanged -= TableLayout_ValueChanged;
                // The layout's events are unhooked before it is disposed, so no notification from
                // it reaches this view during or after disposal.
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

        #endregion // Disposal
        #region Placeholder and Null Views

        /// <summary>
        /// Placeholder for an item whose view is created when it first
        /// becomes visible. The item can be a Content (Data) object or a TelvarenView.
        /// </summary>
        private class PlaceHolderView : TelvarenTagContainer, ITelvarenView
        {
            /// <summary>
            /// The item this placeholder stands for. It can be read and replaced through
            /// ITelvarenView.Content, and GetActualView builds from it.
            /// </summary>
            private object _content;

            /// <summary>
            /// Constructor.
            /// </summary>
            public PlaceHolderView(object content)
            {
                _content = content;
            }

            /// <summary>
            /// Convert the content into a usable view.
            /// </summary>
            /// <returns>The view representation of the content.</returns>
            public ITelvarenView GetActualView()
            {
                // Returns the item itself when it is already a view, otherwise a view created for
                // it. Each call creates a new view for a non-view item, which is why InternalDraw
                // replaces the placeholder after the first call.
                ITelvarenView view = _content as ITelvarenView;
                if (view == null)
                {
                    view = TelvarenView.CreateNew(_content);
                }
                return view;

            }

            #region ITelvarenView Members

            /// <summary>
            /// Exposing the item as Content lets UpdateViews match a placeholder to its item by
            /// reference without building the real view.
            /// </summary>
            object ITelvarenView.Content
            {
                get { return _content; }
                set { _content = value; }
            }

            TelvarenRectangleF ITelvarenView.FrameBounds
            {
                // A placeholder has no geometry, so all bounds are empty and setters are ignored.
                // UpdateSubViewBounds skips placeholders for this reason.
                get { return TelvarenRectangleF.Empty; }
            }

            event EventHandler ITelvarenView.FrameBoundsChanged
            {
                // Event accessors accept and drop handlers, because a placeholder never raises
                // events.
                add { }
                remove { }
            }

            TelvarenRectangleF ITelvarenView.ClientBounds
            {
                get
                {
                    return TelvarenRectangleF.Empty;
                }
                set { }
            }

            TelvarenThickness ITelvarenView.Margin
            {
                get
                {
                    return TelvarenThickness.Empty;
                }
                set { }
            }

            /// <summary>
            /// A fixed scale of 1 is reported and assigned scales are discarded.
            /// </summary>
            float ITelvarenView.Scale
            {
                get { return 1.0f; }
                set { }
            }

            event
                EventHandler ITelvarenView.ClientBoundsChanged
            {
                add { }
                remove { }
            }

            /// <summary>
            /// Each call returns a new TelvarenTransform2DLinear built with its parameterless
            /// constructor.
            /// </summary>
            ITelvarenTransform2DLinear ITelvarenView.FrameToClientTransform
            {
                get { return new TelvarenTransform2DLinear(); }
            }

            ITelvarenTransform2DLinear ITelvarenView.ClientToFrameTransform
            {
                get { return new TelvarenTransform2DLinear(); }
            }

            string ITelvarenView.StatusInformation
            {
                get { return null; }
            }

            event EventHandler ITelvarenView.StatusInformationChanged
            {
                add { }
                remove { }
            }

            string ITelvarenView.ToolTip
            {
                get { return null; }
            }

            event EventHandler ITelvarenView.ToolTipChanged
            {
                add { }
                remove { }
            }

            bool ITelvarenView.MouseCaptured
            {
                get { return false; }
                set { }
            }

            /// <summary>
            /// All input handlers report the event as not handled, so it passes on to other
            /// handlers.
            /// </summary>
            bool ITelvarenView.OnMouseMove(TelvarenVector2F location,
                TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
            {
                return false;
            }

            bool ITelvarenView.OnMouseDown(TelvarenVector2F location,
                TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
            {
                return false;
            }

            bool ITelvarenView.OnMouseUp(TelvarenVector2F location,
                TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
            {
                return false;
            }

            public bool OnKeystroke(TelvarenKeystroke key)
            {
                return false;
            }

            /// <summary>
            /// Hit testing never finds a placeholder.
            /// </summary>
            ITelvarenView ITelvarenView.HitTest(TelvarenVector2F location)
            {
                return null;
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
                set { }
            }

            bool ITelvarenView.Selected
            {
                get
                {
                    return false;
                }
                set { }
            }

            event EventHandler ITelvarenView.SelectedChanged
            {
                add { }
                remove { }
            }

            /// <summary>
            /// A placeholder reports itself as disabled, invisible and unselected, and the setters
            /// ignore new values.
            /// </summary>
            bool ITelvarenView.Enabled
            {
                get
                {
                    return false;
                }
                set { }
            }

            bool ITelvarenView.Visible
            {
                get
                {
                    return false;
                }
                set { }
            }

            bool ITelvarenView.Secured
            {
                get
                {
                    return false;
                }
                set { }
            }

            /// <summary>
            /// The preferred size is empty, so a placeholder never widens a spanned cell.
            /// </summary>
            TelvarenVector2F ITelvarenView.GetPreferredSize(float scale,
                TelvarenVector2F boundingSize)
            {
                return TelvarenVector2F.Empty;
            }

            #endregion ITelvarenView Members
            #region ITelvarenComponent Members

            /// <summary>
            /// A placeholder never reports as disposed, so it passes the IsDisposed check in
            /// UpdateSubViewBounds before being returned early by the placeholder check.
            /// </summary>
            bool ITelvarenComponent.IsDisposed
            {
                get { return false; }
            }

            event
                EventHandler ITelvarenComponent.Disposed
            {
                add { }
                remove { }
            }

            ITelvarenComponentList ITelvarenComponent.Components
            {
                get { return TelvarenComponentList.Empty; }
            }

            #endregion ITelvarenComponent Members
            #region ITelvarenNamedItem Members

            string ITelvarenNamedItem.DisplayName
            {
                // Both names are the fixed class name, so every placeholder shows the same name.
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

            #endregion ITelvarenNamedItem Members
            #region ITelvarenGraphic Members

            TelvarenRectangleF ITelvarenGraphic.GetBoundingBox(ITelvarenSurface surface)
            {
                return TelvarenRectangleF.Empty;
            }

            float ITelvarenGraphic.GetDistance(ITelvarenSurface surface,
                TelvarenVector2F point)
            {
                return 0f;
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
                // A new empty array is returned on each call, so the result is never null.
                return new ITelvarenEditableGraphicHandle[0];
            }

            event TelvarenInvalidatedEventHandler ITelvarenGraphic.Invalidated
            {
                add { }
                remove { }
            }

            #endregion ITelvarenGraphic Members
            #region IDisposable Members

            /// <summary>
            /// Disposal does nothing because a placeholder holds no resources.
            /// </summary>
            void IDisposable.Dispose()
            {
            }

            #endregion // IDisposable Members
        }

        /// <summary>
        /// Placeholder view for empty table cells.
        /// </summary>
        private class NullView : PlaceHolderView
        {
            /// <summary>
            /// Holds the table location tag directly in a field. All other tag keys go to the base
            /// tag store.
            /// </summary>
            private object _tableTag;

            /// <summary>
            /// Constructor.
            /// </summary>
            public NullView() : base(null)
            {
            }

            /// <summary>
            /// Modify or create metadata associated with this ITelvarenTagContainer
            /// instance.
            /// </summary>
            /// <param name="key">Key to object.</param>
            /// <param name="value">Value to set.</param>
            public override void SetTag(object key, object value)
            {
                // Only the key typeof(TelvarenTableView) is stored in the field. Every other key
                // goes through the base SetTag.
                if (key == typeof(TelvarenTableView))
                {
                    _tableTag = value;
                }
                else
                {
                    base.SetTag(key, value);
                }
            }

            /// <summary>
            /// Mirrors SetTag: the table location comes from the field, and every other key is
            /// looked up in the base store.
            /// </summary>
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

        #endregion // Placeholder and Null Views
    }
}
