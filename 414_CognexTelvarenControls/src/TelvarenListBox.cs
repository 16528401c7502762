using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Automation.Provider;

using Cognex.Telvaren.Framework;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// Implements a listbox control.
    /// </summary>
    public partial class TelvarenListBox : TelvarenControl
    {
        readonly TelvarenTableView _view;
        readonly TelvarenListTable<object> _items;
        bool _singleSelect;
        bool _multipleSelect;
        int _updateCount;
        bool _invalidated;


        /// <summary>
        /// Create a simple list box.
        /// </summary>
        public TelvarenListBox()
        {
            _view = new TelvarenTableView(new TelvarenNamedItem("ListView", "ListView", null));
            _view.Invalidated += View_Invalidated;

            _items = new TelvarenListTable<object>();

            _items.Changed += List_Changed;
            _view.Content = _items;
            _view.Container = this;

            // SET DEFAULT STATES //////////////////////////////////////////

            // override the default border for the list box
            Border = new TelvarenBorder(TelvarenBorderShape.Indent, TelvarenBorderEffect.Shaded, 2, 6, 4, true);

            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handlers are detached before the view is disposed so late events do not reach a
                // disposed control.
                _view.Invalidated -= View_Invalidated;
                _items.Changed -= List_Changed;

                if (_view != null)
                    this._view.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets the TELVAREN list that collects and sorts items for the list box.
        /// </summary>
        public TelvarenListTable<object> Items
        {
            get { return _items; }
        }

        /// <summary>
        /// Foreground color during next paint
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
        /// Background color during next paint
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
        /// The font for labels and text boxes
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
        /// Set and retrieve the height of a visible item.
        /// </summary>
        [Category("Appearance"), Description("Height of each item in the list.")]
        public float RowHeight
        {
            get { return _items == null ? 0 : _items.FormattedRowHeight; }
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
        /// Set or retrieve an indicator of whether a whether the list will be separated by lines.
        /// </summary>
        [Category("Appearance"), Description("Determines if items are separated by lines.")]
        public bool ShowGrid
        {
            get { return _view == null ? false : _view.ShowGrid; }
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
        /// Allows the selection state of the list items to be set or retrieved.
        /// </summary>
        [Category("Behavior"), Description("Determines if items can be selected in the list.")]
        public bool AllowSelection
        {
            get { return _view == null ? false : _view.AllowSelection; }
            set
            {
                if (_view != null && _view.AllowSelection != value)
                    _view.AllowSelection = value;
            }
        }

        /// <summary>
        /// When true then clicking on an item unselects any other item.
        /// </summary>
        [Category("Behavior"), Description("If true, selecting one item unselects all other items.")]
        public bool SingleSelection
        {
            get { return _singleSelect; }
            set { _singleSelect = value; }
        }

        /// <summary>
        /// When true then clicking on an item does not unselect any other item.
        /// </summary>
        [Category("Behavior"), Description("If true, selecting one item will not unselects all other items.")]
        public bool MultipleSelection
        {
            get { return _multipleSelect; }
            set { _multipleSelect = value; }
        }

        /// <summary>
        /// Determines the thickness of the vertical scroll bar within the list box.
        /// </summary>
        [Category("Appearance"), Description("Thickness of the scroll bars in pixels.")]
        public int ScrollBarWidth
        {
            get { return _view == null ? 50 : _view.ScrollBarWidth; }
            set
            {
                if (_view != null)
                    _view.ScrollBarWidth = value;
            }
        }

        /// <summary>
        /// Retrieve an array of all the contents of each selected view item.
        /// </summary>
        public object[] SelectedItems
        {
            get { return _view.SelectedContents; }
        }

        /// <summary>
        /// Retrieve an array of all the row indices for each selected view item.
        /// </summary>
        [Browsable(false)]
        public int[] SelectedRows
        {
            get { return _view.SelectedIndices; }
        }

        /// <summary>
        /// Retrieve the content of the first visible item in the list box.
        /// </summary>
        [Browsable(false)]
        public object FirstVisibleItem
        {
            get
            {
                int row = _view.FirstLocation.Row;
                if (row < 0 || row >= _items.Count)
                    return null;
                return _items[row];
            }
        }

        /// <summary>
        /// Retrieve the row of the first visible item in the list box.
        /// </summary>
        [Browsable(false)]
        public int FirstVisibleRow
        {
            get { return _view.FirstLocation.Row; }
        }

        /// <summary>
        /// Retrieve the maximum number of rows visible in the list.
        /// </summary>
        [Browsable(false)]
        public int MaxVisibleRows
        {
            get
            {
                float row = RowHeight;
                // A zero or negative row height is returned as is rather than dividing by it.
                if (row <= 0)
                    return (int)row;
                // Rounded up so a partly visible last row counts; e.g. height 250 and row height
                // 20 give 13.
                return (int)Math.Ceiling(Height / row);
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
                // Batched so the invalidations below repaint once, in EndUpdate.
                BeginUpdate();

                // LAYOUT ////////////////////////////////////////////

                int border = Border.TotalSize;
                int height = Height - 2 * border;
                int width = Width - 2 * border;
                int right = width;

                // When all rows fit, the list is scrolled back to the top and the full width is
                // used; otherwise the scroll bar width is taken from the row width.
                if (RowHeight * _items.Count <= height)
                {
                    MakeRowVisible(0, false);
                }
                else
                {
                    right -= _view.ScrollBarWidth;
                }

                // Bounds are reset only when the usable width changes; OnResize forces this by
                // setting the width to -1.
                if (right != _items.FormattedWidth)
                {
                    _items.FormattedWidth = right;
                    _view.ClientBounds = new TelvarenRectangleF(border, border, width, height);
                }

                // PAINT AND EXIT ////////////////////////////////////

                Invalidate();
            }
            catch (Exception e2)
            {
                TelvarenApplication.LogCriticalException("List_Changed", e2);
            }
            finally
            {
                // Runs on failure too, so the update count is restored.
                EndUpdate();
            }
        }

        /// <summary>
        /// Occurs when one or more items are selected and unselected.
        /// </summary>
        public event EventHandler SelectionChanged
        {
            add { _view.SelectionChanged += value; }
            remove { _view.SelectionChanged -= value; }
        }

        /// <summary>
        /// Occurs when the mouse clicks twice in the same location.
        /// </summary>
        [Category("Mouse"), Description("Occurs on second of two close mouse down events.")]
        public event EventHandler DoubleMouseDown
        {
            add { _view.DoubleMouseDown += value; }
            remove { _view.DoubleMouseDown -= value; }
        }

        /// <summary>
        /// Occurs whenever the scroll bars position indicates changing which rows are visible.
        /// </summary>
        public event EventHandler ViewportChanged
        {
            add { _view.ViewportChanged += value; }
            remove { _view.ViewportChanged -= value; }
        }


        /// <summary>
        /// Empty the contents of the list box.
        /// </summary>
        public void Clear()
        {
            // Selections are cleared before the items so no selected view outlives its content.
            if (SelectedRows.Length > 0)
                ClearAllSelections();

            Items.Clear();
        }

        /// <summary>
        /// Causes no items to be selected in the control.
        /// </summary>
        public void ClearAllSelections()
        {
            foreach (ITelvarenView v in _view.SelectedViews)
                v.Selected = false;
        }

        /// <summary>
        /// Takes any string and adds it as a text item to the list.
        /// </summary>
        /// <param name="str">Text to add.</param>
        public void AddTextItem(string str)
        {
            TelvarenListItemView v = new TelvarenListItemView(null);
            v.Text = str;
            this.Items.Add(v);
        }

        /// <summary>
        /// Retrieve the item at the given row, if the content is a TelvarenListItem.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetItemText(int index)
        {
            try
            {
                object item = Items[index];

                // Any failure, including an index out of range or a null item, yields an empty
                // string.
                return item is TelvarenListItemView ? ((TelvarenListItemView)item).Text : item.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Return the first row that contains the given item. Return -1 if none.
        /// </summary>
        /// <param name="item">The item to find.</param>
        public int RowContaining(object item)
        {
            ITelvarenView[] views = _view.GetViews();
            int count = views.Length;
            int iRow = 0;
            // Only selectable views count as rows, so the returned index follows ViewForRow and
            // not the raw view position.
            for (int r = 0; r < count; ++r)
            {
                if (views[r].AllowSelection)
                {
                    if (Equals(views[r].Content, item))
                        return iRow;
                    ++iRow;
                }
            }
            return -1;
        }

        /// <summary>
        /// Set selection state of first view with the given location.
        /// </summary>
        /// <param name="item">Item in view.</param>
        /// <param name="bSelect">New state.</param>
        public void SelectItem(object item, bool bSelect)
        {
            ITelvarenView v = ViewForItem(item);
            if (v != null)
            {
                // In single-selection mode, selecting clears others first; deselecting leaves
                // other selections alone.
                if (bSelect && SingleSelection)
                    ClearAllSelections();
                v.Selected = bSelect;
            }
        }

        /// <summary>
        /// Set selection state of all views at the given row.
        /// </summary>
        /// <param name="row">Visible row.</param>
        /// <param name="bSelect">new state.</param>
        public void SelectItemInRow(int row, bool bSelect)
        {
            ITelvarenView v = ViewForRow(row);
            if (v != null)
            {
                if (bSelect && SingleSelection)
                    ClearAllSelections();
                v.Selected = bSelect;
            }
        }

        /// <summary>
        /// Sets the enabled state of the first view with the given content.
        /// </summary>
        /// <param name="item">Item in view.</param>
        /// <param name="bEnabled">New state.</param>
        public void EnableItem(object item, bool bEnabled)
        {
            ITelvarenView v = ViewForItem(item);
            if (v != null)
            {
                v.Enabled = bEnabled;
            }
        }

        /// <summary>
        /// Sets the enabled state of all views at the given row.
        /// </summary>
        /// <param name="row">Visible row.</param>
        /// <param name="bEnabled">new state.</param>
        public void EnableItemInRow(int row, bool bEnabled)
        {
            ITelvarenView v = ViewForRow(row);
            if (v != null)
            {
                v.Enabled = bEnabled;
            }
        }

        /// <summary>
        /// Ensure that the given row is visible in the list by updating the scroll
        /// bars if necessary. Can specify that row to be at the top of the list.
        /// </summary>
        /// <param name="row">Row desired to be visible.</param>
        /// <param name="bToTop">True to make row appear at the top of the list.</param>
        public void MakeRowVisible(int row, bool bToTop)
        {
            if (IsDisposed)
                return;
            try
            {
                // Clamped to the item range; an empty list or -1 from RowContaining gives row 0.
                int target = Math.Max(0, Math.Min(row, Items.Count - 1));
                // using Height instead of MaxVisibleRows because we're calling it before layout.
                int count = Math.Max(1, Height / Math.Max(1, (int)RowHeight));
                int first = _view.FirstLocation.Row;
                int last = first + count - 1;
                if (target < first || bToTop)
                {
                    _view.ScrollTo(0, target);
                }
                else if (target > last)
                {
                    // Scrolls so the target becomes the last visible row; e.g. count 10, target 25
                    // puts row 16 at the top.
                    _view.ScrollTo(0, target - count + 1);
                }
            }
            catch (ObjectDisposedException)
            {}
        }

        /// <summary>
        /// Ensure that the first view containing the given item is visible in the list
        /// by updating the scroll bars if necessary. Can specify the that row to be
        /// at the top of the list.
        /// </summary>
        /// <param name="item">Item in target view.</param>
        /// <param name="bToTop">True to make row appear at the top of the list.</param>
        public void MakeItemVisible(object item, bool bToTop)
        {
            int row = RowContaining(item);
            if (row >= 0)
                MakeRowVisible(row, bToTop);
        }


        /// <summary>
        /// Stops this list box from visually updating until EndUpdate is called.
        /// </summary>
        public override void BeginUpdate()
        {
            _updateCount++;
            _items.BeginUpdate();
        }

        /// <summary>
        /// Causes this list box to update itself visually when it has no more pending updates.
        /// </summary>
        public override void EndUpdate()
        {
            _items.EndUpdate();
            // Nested calls are counted; only the outermost EndUpdate repaints, and the count never
            // drops below zero.
            if (--_updateCount <= 0)
            {
                _updateCount = 0;
                if (_invalidated)
                    Invalidate();
            }
        }

        /// <summary>
        /// Convenience function to check update-level before invalidating.
        /// </summary>
        public void Invalidate()
        {
            // Inside a batch the request is only recorded and replayed by the final EndUpdate.
            if (_updateCount > 0)
            {
                _invalidated = true;
                return;
            }
            _invalidated = false;
            base.Invalidate();
        }

        /// <summary>
        /// Respond to size changed to update sizes and force a repaint.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            BeginUpdate();

            // force the list to refresh the column width.
            _items.FormattedWidth = -1;
            // Runs inside the outer batch, so the repaint from the layout and from the base
            // happens once, at EndUpdate below.
            this.List_Changed(this, EventArgs.Empty);

            base.OnResize(e); // calls Invalidate()

            EndUpdate();
        }

        /// <summary>
        /// Paint the background and the rows of the list.
        /// </summary>
        protected override void OnPaint(ITelvarenSurface surface)
        {
            using (TelvarenTraceControls.GUI.TelvarenControls.TraceBlock("TelvarenListBoxPaint"))
            {
                TelvarenRectangleF rect = TelvarenClientRect;

                DrawIndent(surface, rect);

                rect.Shrink(Border.IndentSize);
                DrawControlBody(surface, rect, TelvarenBackBrush);

                _view.Draw(surface);
            }
        }

        // OVERRIDE MOUSE PROCESSING /////////////////

        protected override void PaintControlBackground(TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface)
        {
            base.PaintControlBackground(bounds, sourceOffset, surface);
        }

        protected override void InternalMouseDown(MouseEventArgs e)
        {
            // Without double-click support every press counts as a single click.
            int clicks = 1; // never more than one

            // get the existing clicks count only if users have requested double-click support. Refer to ERGO-5067 for more details.
            if (DoubleClickEnabled)
                clicks = e.Clicks;

            this.MouseModifiers = (TelvarenModifierKeys)Control.ModifierKeys;
            // Single selection strips Control so a click cannot add to the selection; multiple
            // selection forces it so every click toggles.
            if (SingleSelection)
                this.MouseModifiers &= ~TelvarenModifierKeys.Control;
            else if (MultipleSelection)
                this.MouseModifiers |= TelvarenModifierKeys.Control;

            _view.OnMouseDown(new TelvarenVector2F(e.X, e.Y), (TelvarenMouseButtons)e.Button, clicks, this.MouseModifiers);

            base.InternalMouseDown(e);
        }

        protected override void InternalMouseUp(MouseEventArgs e)
        {
            _view.OnMouseUp(new TelvarenVector2F(e.X, e.Y), (TelvarenMouseButtons)e.Button, MouseModifiers);

            base.InternalMouseUp(e);

            // The modifiers captured at mouse down are used through move and up, then reset.
            MouseModifiers = 0;
        }

        protected override void InternalMouseMove(MouseEventArgs e)
        {
            _view.OnMouseMove(new TelvarenVector2F(e.X, e.Y), (TelvarenMouseButtons)e.Button, MouseModifiers);

            base.InternalMouseMove(e);
        }

        // Find the first view whose content equals the given item.
        internal ITelvarenView ViewForItem(object item)
        {
            foreach (ITelvarenView v in _view.GetViews())
            {
                // Uses Equals, as RowContaining does.
                if (v.Content != null && v.Content.Equals(item))
                    return v;
            }
            return null;
        }

        // Find the selectable view at the given visible row.
        internal ITelvarenView ViewForRow(int targetRow)
        {
            ITelvarenView[] list = _view.GetViews();
            int count = list.Length;
            int row = 0;
            for (int i = 0; i < count; ++i)
            {
                if (list[i].AllowSelection)
                {
                    if (row == targetRow)
                        return list[i];
                    ++row;
                }
            }
            return null;
        }

        // ACTIONS ///////////////////////////////////////////////

        private void OnFormatChanged()
        {
            try
            {
                this.BeginUpdate();
                TelvarenColor fore = new TelvarenColor(this.ForeColor.ToArgb());
                TelvarenColor back = new TelvarenColor(this.BackColor.ToArgb());
                // Disabled text is a slightly shifted back colour: darker on bright backgrounds,
                // lighter on dark ones.
                TelvarenColor bright = back.Brightness > 128 ? back.Darken(3) : back.Brighten(3);
                TelvarenColor offscreen = back;
                // A fully transparent back colour cannot serve as the selected text colour, so one
                // derived from the fore colour is used instead.
                if (offscreen.A == 0)
                    offscreen = fore.Brightness > 127 ? fore.Darken(2) : fore.Brighten(2);

                _view.Background = back;
                _view.DrawingFormat = new TelvarenDrawingFormat(
                    new TelvarenStringFormat(
                        TelvarenHorizontalAlignment.Left,
                        TelvarenVerticalAlignment.Middle,
                        0),
                        TelvarenFont.Get(TelvarenFontFamily.SansSerif, this.Font.Size, (TelvarenFontStyle)this.Font.Style),
                        fore,
                        back);
                // Selected rows swap the colours: fore colour becomes the background.
                _view.SelectedDrawingFormat = new TelvarenDrawingFormat(
                    new TelvarenStringFormat(
                        TelvarenHorizontalAlignment.Left,
                        TelvarenVerticalAlignment.Middle,
                        0),
                    TelvarenFont.Get(TelvarenFontFamily.SansSerif, this.Font.Size, (TelvarenFontStyle)this.Font.Style),
                    offscreen,
                    fore );
                _view.DisabledDrawingFormat = new TelvarenDrawingFormat(
                    new TelvarenStringFormat(
                        TelvarenHorizontalAlignment.Left,
                        TelvarenVerticalAlignment.Middle,
                        0),
                    TelvarenFont.Get(TelvarenFontFamily.SansSerif, this.Font.Size, (TelvarenFontStyle)this.Font.Style),
                    bright,
                    back);
                this.Invalidate();
                this.EndUpdate();
            }
            catch (Exception e2)
            {
                TelvarenApplication.LogCriticalException("OnFormatChanged", e2);
            }
        }

        /// <summary>
        /// Gets a TELVAREN UI Automation provider for the view element.
        /// </summary>
        /// <returns>A UI Automation provider, or null.</returns>
        public override IRawElementProviderFragment Provider
        {
            get
            {
                if (_provider == null)
                {
                    _provider = CreateProvider("Cognex.Telvaren.Controls.UIA.TelvarenListBoxProvider");
                }

                return _provider;
            }
        }
    }
}
