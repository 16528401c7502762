using System;
using System.ComponentModel;
using System.Drawing;

using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Controls.Diagnostics;

using SDMouseButtons = System.Windows.Forms.MouseButtons;
using SDMouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// TelvarenListBox implements an interpretable text list. A TelvarenListBox may be single 
    /// or multiple selection.
    /// </summary>
    public class TelvarenListBox : TelvarenControl
    {
        private readonly TelvarenTableView _view;
        private readonly TelvarenListTable<object> _items;

        private bool _singleSelect;
        private bool _multipleSelect;

        private int _updateCount;
        private bool _invalidated;

        private int _lastMouseDownTickCount;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Creates a new instance of TelvarenListBox
        /// </summary>
        public TelvarenListBox()
        {
            _view = new TelvarenTableView(new TelvarenNamedItem("ListView", "ListView", null));
            _view.Invalidated += this.View_Invalidated;

            _items = new TelvarenListTable<object>();
            _items.Changed += this.List_Changed;

            // The view shows the item table and is owned by this control, so its invalidations
            // repaint the list box.
            _view.Content = _items;
            _view.Container = this;

            Border = new TelvarenBorder(TelvarenBorderShape.Square, TelvarenBorderEffect.Shadow, 2, 6, 4, true);

            this.InitializeComponent();
        }

        /// <summary>
        /// Disposes the list.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
         	if (disposing)
			{
				// Handlers are removed before the view is disposed so neither a late change nor a
				// late invalidation reaches a disposed control.
				_view.Invalidated -= this.View_Invalidated;
                _items.Changed -= this.List_Changed;
                if (_view != null)
                {
				    _view.Dispose();
                }

                if (this.components != null)
                {
                    this.components.Dispose();
                }
			}

			base.Dispose(disposing);
		}

        /// <summary>
        /// Gets the item table in the view
        /// </summary>
        public TelvarenListTable<object> Items
        {
            get
            {
                return _items;
            }
        }

        /// <summary>
        /// Gets or sets the control foreground color.
        /// </summary>
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                OnFormatChanged();
            }
        }

        /// <summary>
        /// Gets or sets the control background color.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                OnFormatChanged();
            }
        }

        /// <summary>
        /// Gets or sets the control font.
        /// </summary>
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                OnFormatChanged();
            }
        }

        /// <summary>
        /// Gets or sets the fixed height of rows in the list.
        /// </summary>
        /// <remarks>Lists always have a fixed row height.</remarks>
        public float RowHeight
        {
            get
            {
                // The null check on _items lets this be read safely even though the field is set
                // in the constructor.
                if (_items == null)
                {
                    return 0;
                }
                else
                {
                    return _items.FormattedRowHeight;
                }
            }
            set
            {
                if (_items != null && _items.FormattedRowHeight != value)
                {
                    _items.FormattedRowHeight = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the ListBox has grid lines.
        /// </summary>
        public bool ShowGrid
        {
            get
            {
                if (_view == null)
                {
                    return false;
                }

                return _view.ShowGrid;
            }
            set
            {
                if (_view != null && _view.ShowGrid != value)
                {
                    _view.ShowGrid = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the allow selection.
        /// </summary>
        /// <value>The allow selection.</value>
        public bool AllowSelection
        {
            get
            {
                if (_view == null)
                {
                    return false;
                }

                return _view.AllowSelection;
            }
            set
            {
                if (_view != null && _view.AllowSelection != value)
                {
                    _view.AllowSelection = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets if the list model is single selection.
        /// </summary>
        public bool SingleSelection
        {
            get
            {
                return _singleSelect;
            }

            set
            {
                _singleSelect = value;
            }
        }

        /// <summary>
        /// Gets or sets if the list model is multiple selection.
        /// </summary>
        public bool MultipleSelection
        {
            get
            {
                return _multipleSelect;
            }

            set
            {
                _multipleSelect = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the scroll bar.
        /// </summary>
        public int ScrollBarWidth
        {
            get
            {
                if (_view == null)
                {
                    // 50 is returned only when no view exists.
                    return 50;
                }

                return _view.ScrollBarWidth;
            }
            set
            {
                if (_view != null)
                {
                    _view.ScrollBarWidth = value;
                }
            }
        }

        /// <summary>
        /// Returns the selected items
        /// </summary>
        /// <returns></returns>
        public object[] SelectedItems
        {
            get
            {
                return _view.SelectedContents;
            }
        }

        /// <summary>
        /// Returns the selected row numbers
        /// </summary>
        /// <returns></returns>
        public int[] SelectedRows
        {
            get
            {
                return _view.SelectedIndices;
            }
        }

        /// <summary>
        /// Gets the item located at the first visible row in the control.
        /// </summary>
        /// <value>The first visible item.</value>
        public object FirstVisibleItem
        {
            get
            {
                int row = _view.FirstLocation.Row;
                // An empty list or a scroll position outside the items gives null rather than
                // throwing.
                if (row < 0 || row >= _items.Count)
                {
                   return null;
                }

                return _items[row];
            }
        }

        /// <summary>
        /// Gets the topmost visible item in a TelvarenListBox
        /// </summary>
        /// <value>The first visible row.</value>
        public int FirstVisibleRow
        {
            get
            {
                return _view.FirstLocation.Row;
            }
        }

        /// <summary>
        /// Gets the number of visible rows.
        /// </summary>
        /// <value>The max visible rows.</value>
        public int MaxVisibleRows
        {
            get
            {
                float rowHeight = RowHeight;
                // A zero or negative row height is returned as is, so the division below never
                // divides by zero.
                if (rowHeight <= 0)
                {
                    return (int)rowHeight;
                }

                float visibleSurfaceHeight = (float)Height;

                // Ceiling counts a partly shown row; for example a height of 250 with rows of 40
                // gives 7.
                return (int)Math.Ceiling(visibleSurfaceHeight / rowHeight);
            }
        }

        private void View_Invalidated(object sender, TelvarenInvalidatedEventArgs e)
        {
            Invalidate();
        }

        private void List_Changed(object sender, EventArgs e)
        {
            try
            {
                // Updates are batched so the width change and invalidations below produce one
                // repaint when EndUpdate runs.
                BeginUpdate();

                // Track whether we need to show the scroll bar...
                int borderSize = Border.TotalSize;
                // The client area excludes the border on both sides; for example 250 high with a
                // border total of 12 leaves 226.
                int clientHeight = Height - 2 * borderSize;
                int clientWidth = Width - 2 * borderSize;
                int tableWidth = clientWidth;

                // When all rows fit, the list scrolls back to the first row and the table uses the
                // full width; otherwise the width loses the scroll bar's width.
                if (RowHeight * _items.Count <= clientHeight)
                {
                    MakeRowVisible(0, false);
                }
                else
                {
                    tableWidth -= _view.ScrollBarWidth;
                }

                // The view bounds are reset only when the table width changes, which OnResize
                // forces by setting FormattedWidth to -1.
                if (tableWidth != _items.FormattedWidth)
                {
                    _items.FormattedWidth = tableWidth;
                    _view.ClientBounds = new TelvarenRectangleF(borderSize, borderSize, clientWidth, clientHeight);
                }

                Invalidate();
            }
            catch (Exception ex)
            {
                // Exceptions are logged rather than thrown to the caller of the change;
                // EndUpdate still runs so the update count is restored.
                TelvarenApplication.LogCriticalException("List_Changed", ex);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Monitor for selection changes.
        /// </summary>
        public event EventHandler SelectionChanged
        {
            add
            {
                _view.SelectionChanged += value;
            }
            remove
            {
                _view.SelectionChanged -= value;
            }
        }

        /// <summary>
        /// Monitor for double-mouse down events.
        /// </summary>
        public event EventHandler DoubleMouseDown
        {
            add {
                _view.DoubleMouseDown += value;
            }
            remove {
                _view.DoubleMouseDown -= value;
            }
        }

        /// <summary>
        /// Add to this event to receive notifications whenever the ListBox forces a scroll.
        /// </summary>
        public event EventHandler ViewportChanged
        {
            add
            {
                _view.ViewportChanged += value;
            }
            remove
            {
                _view.ViewportChanged -= value;
            }
        }

        /// <summary>
        /// Clears all the items from the list
        /// </summary>
        /// <returns></returns>
        public void Clear()
        {
            // Selections are cleared before the items are removed so no selected view outlives its
            // item.
            if (SelectedRows.Length > 0)
            {
                ClearAllSelections();
            }

            Items.Clear();
        }

        /// <summary>
        /// Clears the selection from all the items in the list.
        /// </summary>
        public void ClearAllSelections()
        {
            foreach (ITelvarenView view in _view.SelectedViews)
            {
                view.Selected = false;
            }
        }

        /// <summary>
        /// Adds an item showing the specified text to the list.
        /// </summary>
        public void AddTextItem(string str)
        {
            TelvarenListItemView obj = new TelvarenListItemView(null);
            obj.Text = str;
            Items.Add(obj);
        }

        /// <summary>
        /// Gets the string of the specified item index.
        /// </summary>
        public string GetItemText(int index)
        {
            try
            {
                object o = Items[index];
                // Plain items fall back to ToString; a bad index or null item yields an empty
                // string instead of throwing.
                return o is TelvarenListItemView ? (o as TelvarenListItemView).Text : o.ToString();
            }
            catch
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Gets the row number containing the item
        /// </summary>
        /// <returns></returns>
        public int RowContaining(object item)
        {
            // Rows count only selectable views, matching ViewForRow, so the two stay consistent;
            // non-selectable views have no row number.
            ITelvarenView[] views = _view.GetViews();

            int count = views.Length;
            int selectableCount = 0;
            for (int i = 0; i < count; i++)
            {
                if (views[i].AllowSelection)
                {
                    // Comparison here uses Equals, as ViewForItem does.
                    if (Equals(views[i].Content, item))
                    {
                        return selectableCount;
                    }
                    selectableCount++;
                }
            }

            return -1;
        }

        /// <summary>
        /// Selects the item specified.
        /// </summary>
        /// <param name="item">Item to select</param>
        /// <param name="bSelect">True to select the item or false to deselect the item.</param>
        public void SelectItem(object item, bool bSelect)
        {
            ITelvarenView view = ViewForItem(item);
            if (view != null)
            {
                // In single selection, selecting clears the others first; deselecting never
                // touches other rows.
                if (bSelect && SingleSelection)
                {
                    ClearAllSelections();
                }
                view.Selected = bSelect;
            }
        }

        /// <summary>
        /// Selects the item in the specified row.
        /// </summary>
        public void SelectItemInRow(int row, bool bSelect)
        {
            ITelvarenView view = ViewForRow(row);
            if (view != null)
            {
                if (bSelect && SingleSelection)
                {
                    ClearAllSelections();
                }
                view.Selected = bSelect;
            }
        }

        /// <summary>
        /// Enables/Disables the specified item
        /// </summary>
        /// <param name="item">Item to enable</param>
        /// <param name="bEnabled">True to enable the item or false to disable the item.</param>
        public void EnableItem(object item, bool bEnabled)
        {
            ITelvarenView view = ViewForItem(item);
            if (view != null)
            {
                view.Enabled = bEnabled;
            }
        }

        /// <summary>
        /// Enables/Disables the item in the specified row.
        /// </summary>
        public void EnableItemInRow(int row, bool bEnabled)
        {
            ITelvarenView view = ViewForRow(row);
            if (view != null)
            {
                view.Enabled = bEnabled;
            }
        }

        /// <summary>
        /// Brings the specified row to the top of the ListBox
        /// </summary>
        /// <param name="row"></param>
        public void MakeRowVisible(int row, bool bToTop)
        {
            if (this.IsDisposed)
            {
                return;
            }

            try
            {
                // The row is clamped into range; with an empty list it becomes 0.
                int rowCount = Math.Max(0, Math.Min(row, Items.Count - 1));

                // At least one row is treated as visible, so a control shorter than a row still
                // scrolls to show it.
                int visibleCount = Math.Max(1, Height / Math.Max(1, (int)RowHeight));
                int topRow = _view.FirstLocation.Row;
                int bottomRow = topRow + visibleCount - 1;

                // With bToTop the row is always scrolled to the top; otherwise scrolling happens
                // only when the row is outside the visible range.
                if (rowCount < topRow || bToTop)
                {
                    // Scroll up...
                    _view.ScrollTo(0, rowCount);
                }
                else if (rowCount > bottomRow)
                {
                    // Scroll down...
                    _view.ScrollTo(0, rowCount - visibleCount + 1);
                }
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Makes an item (if one matches) visible by scrolling if necessary.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="bToTop"></param>
        public void MakeItemVisible(object item, bool bToTop)
        {
            int row = RowContaining(item);
            if (row >= 0)
            {
                MakeRowVisible(row, bToTop);
            }
        }

        /// <summary>
        /// Disable the updates to items and invalidation.
        /// </summary>
        /// <remarks>The paint operations may only resume after calling EndUpdate.</remarks>
        public override void BeginUpdate()
        {
            _updateCount++;

            _items.BeginUpdate();
        }

        /// <summary>
        /// Enable the updates to items and invalidation. 
        /// </summary>
        public override void EndUpdate()
        {
            _items.EndUpdate();

            // Nested BeginUpdate calls must be balanced; the count is clamped at zero, and a
            // repaint held back during the update happens only when the outermost call ends.
            if (--_updateCount <= 0)
            {
                _updateCount = 0;
                if (_invalidated)
                {
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Request that the control be repainted if permitted.
        /// </summary>
        /// <remarks>While in the process of being updated, invalidations are pended
        /// until updating is enabled again.
        /// </remarks>
        public new void Invalidate()
        {
            if (_updateCount <= 0)
            {
                _invalidated = false;

                base.Invalidate();
            }
            else
            {
                _invalidated = true;
            }
        }

        /// <summary>
        /// Invalidates this control and recalculates the table width (formattedWidth).
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            BeginUpdate();
            // -1 never equals a real width, so List_Changed always recalculates the width and view
            // bounds after a resize.
            _items.FormattedWidth = -1; // Force recalculation...
            List_Changed(this, EventArgs.Empty);
            base.OnResize(e);
            EndUpdate();
        }

        /// <summary>
        /// Draws the control to the specified surface.
        /// </summary>
        /// <param name="surface">The surface where the control should be drawn.</param>
        protected override void OnPaint(ITelvarenSurface surface)
        {
            using (TelvarenControlPerformanceCounters.TelvarenListBoxPaint.Timing())
            {
                TelvarenRectangleF surfaceRect = TelvarenClientRect;

                DrawIndent(surface, surfaceRect);
                surfaceRect.Shrink(Border.IndentSize);
                DrawControlBody(surface, surfaceRect, TelvarenBackBrush);

                _view.Draw(surface);
            }
        }

        protected override void PaintControlBackground(TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface)
        {
            base.PaintControlBackground(bounds, sourceOffset, surface);
        }

        #region Input Handlers

        protected override void InternalMouseDown(SDMouseEventArgs e)
        {
            int clickCount = 1;
            
            if (DoubleClickEnabled)
            {
                int time = Environment.TickCount;
                // Two presses within 500 ms count as a double click; the stored time is reset so a
                // third press starts a new pair.
                if ((uint)(time - _lastMouseDownTickCount) < 500)
                {
                    clickCount = 2;
                    _lastMouseDownTickCount = 0;
                }
                else
                {
                    clickCount = 1;
                    _lastMouseDownTickCount = time;
                }
            }

            MouseModifiers = TelvarenControl.ModifierKeys;

            // Single selection strips the Control modifier so a tap replaces the selection;
            // multiple selection adds it so each tap toggles a row.
            if (SingleSelection)
            {
                MouseModifiers &= ~TelvarenModifierKeys.Control;
            }
            else if (MultipleSelection)
            {
                MouseModifiers |= TelvarenModifierKeys.Control;
            }

            _view.OnMouseDown(new TelvarenVector2F(e.X, e.Y), e.Button, clickCount, MouseModifiers);

            base.InternalMouseDown(e);
        }

        protected override void InternalMouseUp(SDMouseEventArgs e)
        {
            _view.OnMouseUp(new TelvarenVector2F(e.X, e.Y), e.Button, MouseModifiers);

            base.InternalMouseUp(e);

            // The modifiers are kept from down through up so move and up events match the press,
            // then reset.
            MouseModifiers = TelvarenModifierKeys.None;
        }

        protected override void InternalMouseMove(SDMouseEventArgs e)
        {
            _view.OnMouseMove(new TelvarenVector2F(e.X, e.Y), e.Button, MouseModifiers);

            base.InternalMouseMove(e);
        }

        #endregion

        /// <summary>
        /// Returns the view containing an item
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        protected ITelvarenView ViewForItem(object item)
        {
            ITelvarenView[] views = _view.GetViews();

            foreach (ITelvarenView view in views)
            {
                if (view.Content != null && view.Content.Equals(item))
                {
                    return view;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the view of a specified row (row starts at 0 for selectable items)
        /// </summary>
        /// <param name="targetRow"></param>
        /// <returns></returns>
        internal ITelvarenView ViewForRow(int targetRow)
        {
            ITelvarenView[] views = _view.GetViews();

            int count = views.Length;
            int selectableCount = 0;
            for (int i = 0; i < count; i++)
            {
                if (views[i].AllowSelection)
                {
                    // targetRow counts only selectable views, starting at 0.
                    if (selectableCount == targetRow)
                    {
                        return views[i];
                    }
                    selectableCount++;
                }
            }

            return null;
        }

        #region Private Methods

        private void OnFormatChanged()
        {
            try
            {
                BeginUpdate();

                TelvarenColor foreColor = new TelvarenColor(ForeColor.ToArgb());
                TelvarenColor backColor = new TelvarenColor(BackColor.ToArgb());
                // The disabled text colour is the background shifted away from its own brightness
                // so it stays faintly visible.
                TelvarenColor colHeadBack = (backColor.Brightness > 128) ? backColor.Darken(3) : backColor.Brighten(3);
                TelvarenColor colHeadFore = backColor;

                // A transparent background would make the selected text invisible, so a colour
                // derived from the foreground is used instead.
                if (colHeadFore.A == 0) // Transparent? Set the heading foreground color to something legible..
                {
                    colHeadFore = (foreColor.Brightness > 127) ? foreColor.Darken(2) : foreColor.Brighten(2);
                }

                _view.Background = backColor;
                _view.DrawingFormat = new TelvarenDrawingFormat(new TelvarenStringFormat(TelvarenHorizontalAlignment.Left, TelvarenVerticalAlignment.Center, TelvarenStringFormatFlags.None), TelvarenFont.Get(TelvarenFontFamily.Default, Font.Size, Font.Style), foreColor, backColor);
                _view.SelectedDrawingFormat = new TelvarenDrawingFormat(new TelvarenStringFormat(TelvarenHorizontalAlignment.Left, TelvarenVerticalAlignment.Center, TelvarenStringFormatFlags.None), TelvarenFont.Get(TelvarenFontFamily.Default, Font.Size, Font.Style), colHeadFore, foreColor);
                _view.DisabledDrawingFormat = new TelvarenDrawingFormat(new TelvarenStringFormat(TelvarenHorizontalAlignment.Left, TelvarenVerticalAlignment.Center, TelvarenStringFormatFlags.None), TelvarenFont.Get(TelvarenFontFamily.Default, Font.Size, Font.Style), colHeadBack, backColor);

                Invalidate();

                EndUpdate();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("OnFormatChanged", ex);
            }
        }

        /// <summary>
        /// Gets the accessibility provider for this object.
        /// </summary>
        public override System.Windows.Automation.Provider.IRawElementProviderFragment Provider
        {
            get
            {
                return _provider ?? (_provider = CreateProvider("Cognex.Telvaren.Controls.UIA.TelvarenListBoxProvider"));
            }
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TelvarenListBox
            // 
            this.Name = "TelvarenListBox";
            this.Size = new Size(200, 250);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
