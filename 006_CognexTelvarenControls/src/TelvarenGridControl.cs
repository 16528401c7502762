using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Cognex.Telvaren.Core;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// TelvarenGridControl listing...
    /// </summary>
    public class TelvarenGridControl : TelvarenControl
    {
        /// <summary>
        /// Thickness of each scroll bar in pixels; it is both the width of the vertical bar and the
        /// height of the horizontal one, and it is subtracted from the space left for cells.
        /// </summary>
        private const float ScrollBarWidth = 50.0f;

        private readonly List<string> columns = new List<string>();

        private readonly List<TelvarenGridRow> rows = new List<TelvarenGridRow>();

        private readonly TelvarenAggregateView _view;

        private TelvarenScrollBarView _hScroll;
        private TelvarenScrollBarView _vScroll;

        /// <summary>
        /// One entry per row plus one for the header row, every entry equal to CellHeight; handed
        /// to the vertical scroll bar as its item sizes.
        /// </summary>
        private int[] _actualRowSizes;
        /// <summary>
        /// One entry per column plus one for the header column, every entry equal to CellWidth;
        /// handed to the horizontal scroll bar as its item sizes.
        /// </summary>
        private int[] _actualColSizes;

        /// <summary>
        /// Corner cell above the row headers and left of the column headers; it stays Empty until
        /// InitializeGrid sets it to one cell at the origin.
        /// </summary>
        private Geometry.TelvarenRectangleF _upperLeftCellBounds = Geometry.TelvarenRectangleF.Empty;
        /// <summary>
        /// Square where the two scroll bars meet; Empty unless both bars exist, so that it is
        /// painted only when there is a corner to cover.
        /// </summary>
        private Geometry.TelvarenRectangleF _lowerRightCellBounds = Geometry.TelvarenRectangleF.Empty;

        private int _cellWidth = 60;
        private int _cellHeight = 60;
        private bool _showGridLines = true;
        private bool _pullBackColorFromCell;

        private Color _headerBackColor = TelvarenColors.BlueGray;
        private Color _cellBackColor = Color.LightGray;
        private Color _selectionColor = Color.LightYellow;
        private TelvarenGridCell _selectedCell;

        /// <summary>
        /// Backing delegate for SelectedCellChanged; it is called only through
        /// FireSelectedCellChanged, so a handler that throws is logged and does not abort the tap.
        /// </summary>
        private EventHandler OnSelectedCellChanged;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// This event occurs when a cell in this grid is clicked.  The newly selected
        /// cell is set to SelectedCell.
        /// </summary>
        public event EventHandler SelectedCellChanged
        {
            add { OnSelectedCellChanged += value; }
            remove { OnSelectedCellChanged -= value; }
        }

        /// <summary>
        /// Gets a value specifying the width of the cells in the calculated view.
        /// </summary>
        public int CellWidth
        {
            get { return _cellWidth; }
        }

        /// <summary>
        /// Gets a value specifying the height of the cells in the calculated view.
        /// </summary>
        public int CellHeight
        {
            get { return _cellHeight; }
        }

        /// <summary>
        /// Gets and sets a value specifying whether to show the black gridlines separating cells in the table.
        /// Default value is true.
        /// </summary>
        public bool ShowGridLines
        {
            get { return _showGridLines; }
            set
            {
                _showGridLines = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets and sets a value specifying the background color of the header labels.  
        /// Default value is TelvarenColors.BlueGray.
        /// </summary>
        public Color HeaderBackColor
        {
            get { return _headerBackColor; }
            set { _headerBackColor = value; }
        }

        /// <summary>
        /// Gets and sets a value specifying the background color of the content cels.  
        /// Default value is Color.LightGray.
        /// </summary>
        public Color CellBackColor
        {
            get { return _cellBackColor; }
            set { _cellBackColor = value; }
        }

        /// <summary>
        /// Gets and sets a value specifying the color of the selected cell content.  Default value is Color.LightYellow.
        /// To remove cell selection, set this property to the same color as CellBackColor.
        /// </summary>
        public Color SelectionColor
        {
            get { return _selectionColor; }
            set { _selectionColor = value; }
        }

        /// <summary>
        /// Gets and sets a value specifying whether to use the color specified in TelvarenGridCell.Color as the background
        /// color over CellBackColor.
        /// </summary>
        public bool PullBackColorFromCell
        {
            get { return _pullBackColorFromCell; }
            set { _pullBackColorFromCell = value; }
        }

        /// <summary>
        /// Gets a value with the selected cell in this control.  Null value returned if there
        /// is no selected cell.
        /// </summary>
        public TelvarenGridCell SelectedCell
        {
            get { return _selectedCell; }
            private set
            {
                // Reference comparison, so tapping the cell that is already selected, or tapping
                // empty space twice, raises no second change event.
                if (!ReferenceEquals(_selectedCell, value))
                {
                    _selectedCell = value;
                    FireSelectedCellChanged();
                }
            }
        }

        private float HScrollValue
        {
            // Scroll values count whole cells, not pixels; with no bar the grid sits at offset 0.
            get { return _hScroll != null ? _hScroll.Value : 0; }
        }

        private float VScrollValue
        {
            get { return _vScroll != null ? _vScroll.Value : 0; }
        }


        /// <summary>
        /// Initializes a new instance of the TelvarenGridControl class.
        /// </summary>
        public TelvarenGridControl()
        {
            InitializeComponent();
            // Holds only the scroll bars; the cells and headers are painted directly in OnPaint,
            // beneath this view.
            _view = new TelvarenAggregateView(null);
            _view.Background = Color.Transparent;
        }

        /// <summary>
        /// Replaces all content and resets the layout. The row objects are kept by reference, but
        /// the cells of each row are read only once, here, so cells added to a row later are
        /// neither watched for colour changes nor drawn unless this is called again.
        /// </summary>
        public void InitializeGrid(IEnumerable<string> columns, IEnumerable<TelvarenGridRow> rows, Size cellSize)
        {
            // The parameters hide the fields of the same names, so "this." is required to reach
            // the stored lists.
            this.columns.Clear();
            this.columns.AddRange(columns);
            // Detach from the old cells before clearing, or they would keep this control alive and
            // keep invalidating it.
            foreach (TelvarenGridRow i in this.rows)
            {
                foreach (TelvarenGridCell j in i.Cells)
                {
                    j.OnColorChanged -= OnCellColorChanged;
                }
            }
            SelectedCell = null;
            this.rows.Clear();
            foreach (TelvarenGridRow row in rows)
            {
                this.rows.Add(row);
                foreach (TelvarenGridCell cell in row.Cells)
                {
                    cell.OnColorChanged += OnCellColorChanged;
                }
            }
            // Cell sizes must be set before the size arrays and the scroll checks below are
            // computed, because both read CellWidth and CellHeight.
            _cellWidth = cellSize.Width;
            _cellHeight = cellSize.Height;

            _upperLeftCellBounds = new TelvarenRectangleF(0, 0, CellWidth, CellHeight);

            // Order matters: the size arrays are given to the scroll bars that UpdateScrollBars
            // creates.
            ComputeColSizes();
            ComputeRowSizes();
            UpdateScrollBars();
        }

        private void OnCellColorChanged(object sender, EventArgs e)
        {
            // Cell colours are painted only when PullBackColorFromCell is set, so a colour change
            // needs no repaint otherwise.
            if (PullBackColorFromCell)
            {
                Invalidate();
            }
        }

        private void FireSelectedCellChanged()
        {
            try
            {
                if (OnSelectedCellChanged != null)
                {
                    OnSelectedCellChanged(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("FireSelectedCellChanged", ex);
            }
        }

        /// <summary>
        /// The bars are rebuilt from scratch each time, which resets both scroll positions to 0.
        /// Each "needed" check subtracts the other bar's width only if that bar exists at that
        /// moment.
        /// </summary>
        private void UpdateScrollBars()
        {
            BeginUpdate();

            // Nuke the vScroll if it exists
            if (_vScroll != null)
            {
                _view.Components.Remove(_vScroll);
                _vScroll = null;
            }

            // Create a vScroll if we need it
            if (IsVerticalScrollNeeded())
            {
                _vScroll = new TelvarenScrollBarView(null, false);
                _vScroll.Minimum = 0;
                // Maximum is the count of data rows; the header row is not part of it.
                _vScroll.Maximum = rows.Count;
                _vScroll.ActualItemSizes = _actualRowSizes;
                // Clamping 0 into [Minimum, Maximum] always gives 0.
                _vScroll.Value = Math.Max(_vScroll.Minimum, Math.Min(_vScroll.Maximum, 0));
                _view.AddView(_vScroll);
            }

            // Nuke the hScroll if it exists
            if (_hScroll != null)
            {
                _view.Components.Remove(_hScroll);
                _hScroll = null;
            }

            // create the hScroll
            if (IsHorizontalScrollNeeded())
            {
                _hScroll = new TelvarenScrollBarView(null, true);
                _hScroll.Minimum = 0;
                _hScroll.Maximum = columns.Count;
                _hScroll.ActualItemSizes = _actualColSizes;
                _hScroll.Value = Math.Max(_hScroll.Minimum, Math.Min(_hScroll.Maximum, 0));
                _view.AddView(_hScroll);
            }

            UpdateViewBounds();
            EndUpdate();
        }

        private void UpdateViewBounds()
        {
            // The scroll bars are placed against the bottom and right edges. Each one is shortened
            // by ScrollBarWidth when the other bar is also present, leaving the corner square
            // free.
            _view.ClientBounds = TelvarenClientRect;
            if (_hScroll != null)
            {
                _hScroll.ClientBounds = new TelvarenRectangleF(
                    _view.ClientBounds.X,
                    _view.ClientBounds.LastY - ScrollBarWidth,
                    _view.ClientBounds.SizeX - (_vScroll != null ? ScrollBarWidth : 0.0f),
                    ScrollBarWidth);
            }
            if (_vScroll != null)
            {
                _vScroll.ClientBounds = new TelvarenRectangleF(
                    _view.ClientBounds.LastX - ScrollBarWidth,
                    _view.ClientBounds.Y,
                    ScrollBarWidth,
                    _view.ClientBounds.SizeY - (_hScroll != null ? ScrollBarWidth : 0.0f));
            }
            if (_hScroll != null && _vScroll != null)
            {
                // When both bars are present, this is the corner square spanning the vertical
                // bar's X range and the horizontal bar's Y range.
                _lowerRightCellBounds = TelvarenRectangleF.FromStartEnd(
                    _vScroll.ClientBounds.X, _hScroll.ClientBounds.Y,
                    _vScroll.ClientBounds.LastX, _hScroll.ClientBounds.LastY);
            }
            else
            {
                _lowerRightCellBounds = Geometry.TelvarenRectangleF.Empty;
            }
        }

        private bool IsVerticalScrollNeeded()
        {
            //  Subtract 1 to account for the fact that these are actually divisions with remainders,
            //  NOT necessarily full divisions.  Otherwise, values that are close to divisions by 1
            //  might not register as totally divided.  This also accounts for the notion that there
            //  will always be a 1 in smallCellCount or largeCellCount, because those cells are for
            //  the header's.
            double clientHeight = ClientRectangle.Height - (_hScroll != null ? ScrollBarWidth : 0.0f);
            // Counts the whole cells that fit, minus one for the header row. For example, a height
            // of 250 with cells of 60 gives floor(4.16) - 1 = 3 rows, so 4 data rows need a bar.
            // The result is clamped at 0 for very small heights.
            int numOfRows = Math.Max(0, (int) Math.Floor(clientHeight/CellHeight) - 1);

            return numOfRows < rows.Count;
        }

        private bool IsHorizontalScrollNeeded()
        {
            //  Subtract 1 to account for the fact that these are actually divisions with remainders,
            //  NOT necessarily full divisions.  Otherwise, values that are close to divisions by 1
            //  might not register as totally divided.  This also accounts for the notion that there
            //  will always be a 1 in smallCellCount or largeCellCount, because those cells are for
            //  the header's.
            double clientWidth = ClientRectangle.Width - (_vScroll != null ? ScrollBarWidth : 0.0f);
            // Same as the row count but across: a width of 400 with cells of 60 gives floor(6.66)
            // - 1 = 5 columns.
            int numOfColumns = Math.Max(0, (int)Math.Floor(clientWidth / CellWidth) - 1);

            return numOfColumns < columns.Count;
        }

        private void ComputeRowSizes()
        {
            // The count is one more than the number of items, because index 0 stands for the
            // header cell.
            List<int> rowSizes = new List<int>(rows.Count + 1);
            for (int i = 0; i < rows.Count + 1; ++i)
            {
                rowSizes.Add(CellHeight);
            }
            _actualRowSizes = rowSizes.ToArray();
        }

        private void ComputeColSizes()
        {
            List<int> colSizes = new List<int>(columns.Count + 1);
            for (int i = 0; i < columns.Count + 1; ++i)
            {
                colSizes.Add(CellWidth);
            }
            _actualColSizes = colSizes.ToArray();
        }

        /// <summary>
        /// Hit test in control pixels. Cells start one cell in from the top and left, past the
        /// headers, and are shifted back by the scroll value times the cell size. This walks every
        /// cell of every row, without the limit to columns.Count that painting applies.
        /// </summary>
        private void SelectCell(TelvarenVector2F mousePt)
        {
            BeginUpdate();
            TelvarenGridCell selectedCell = null;
            bool hasSelectedCell = false;
            float rowY = CellHeight;
            foreach (TelvarenGridRow row in rows)
            {
                float colX = CellWidth;
                foreach (TelvarenGridCell cell in row.Cells)
                {
                    TelvarenRectangleF rect =
                        new TelvarenRectangleF(colX + HScrollValue*-CellWidth,
                                          rowY + VScrollValue*-CellHeight,
                                          CellWidth, CellHeight);
                    // Only the first cell that contains the point is selected, and every other
                    // cell is deselected. A tap that misses every cell clears the selection and
                    // leaves SelectedCell null.
                    cell.IsSelected = rect.Contains(mousePt) && !hasSelectedCell && mousePt.X >= CellWidth && mousePt.Y >= CellHeight;
                    if (cell.IsSelected)
                    {
                        selectedCell = cell;
                    }
                    hasSelectedCell = hasSelectedCell || cell.IsSelected;
                    colX += CellWidth;
                }
                rowY += CellHeight;
            }
            EndUpdate();
            // Set after EndUpdate, so handlers of the change event see the cells' IsSelected flags
            // already updated.
            SelectedCell = selectedCell;
        }

        private void DrawCell(ITelvarenSurface surface, TelvarenRectangleF rect, string text, bool threeD, TelvarenColor bgColor, ITelvarenBrush fgBrush)
        {
            if (threeD)
            {
                TelvarenDrawing.Draw3DSquareRectangle(surface, rect, 4, bgColor, true, true, false, true);
            }
            else
            {
                ITelvarenBrush bgBrush = TelvarenBrush.Get(bgColor);
                surface.FillRectangle(bgBrush, rect);
            }
            if (ShowGridLines)
            {
                surface.DrawRectangle(TelvarenPens.Black, rect);
            }
            DrawControlText(surface, text, rect, false, fgBrush, TelvarenBackBrush);
        }

        /// <summary>
        /// Raises the <see cref="System.Windows.Forms.Control.Resize"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        /// <remarks>Always call the base class OnResize to raise the Resize event.</remarks>
        protected override void OnResize(EventArgs e)
        {
            // The bars are rebuilt before the base Resize event is raised, so handlers of that
            // event see the new layout.
            UpdateScrollBars();
            base.OnResize(e);
        }

        /// <summary>
        /// Overridden to draw visuals.
        /// </summary>
        /// <param name="surface"> The surface on which the control is being drawn.</param>
        protected override void OnPaint(ITelvarenSurface surface)
        {
            DrawControlBody(surface, TelvarenClientRect, TelvarenBrush.Get(BackColor));

            TelvarenRectangleF clip = TelvarenClientRect;
            TelvarenRectangleF viewClip = clip;
            if (_vScroll != null)
            {
                // Only half of each bar is taken off the drawable area. A cell is drawn only when
                // it lies wholly inside this area, so cells under the outer half of a bar are
                // never drawn, and cells under the inner half are painted before the bars and lie
                // under them.
                viewClip.SizeX = viewClip.SizeX - _vScroll.ClientBounds.SizeX*.5f;
            }
            if (_hScroll != null)
            {
                viewClip.SizeY = viewClip.SizeY - _hScroll.ClientBounds.SizeY*.5f;
            }

            float rowY = CellHeight;
            foreach (TelvarenGridRow row in rows)
            {
                float colX = CellWidth;
                int drawn = 0;
                foreach (TelvarenGridCell cell in row.Cells)
                {
                    TelvarenRectangleF rect =
                        new TelvarenRectangleF(colX + HScrollValue*-CellWidth,
                                          rowY + VScrollValue*-CellHeight,
                                          CellWidth, CellHeight);
                    if (viewClip.Contains(rect))
                    {
                        TelvarenColor bgColor = cell.IsSelected ? SelectionColor : CellBackColor;
                        // When PullBackColorFromCell is set, the cell's own colour wins, even over
                        // the selection colour.
                        bgColor = PullBackColorFromCell ? cell.Color : bgColor;
                        DrawCell(surface, rect, cell.Text, false, bgColor, TelvarenForeBrush);
                    }
                    ++drawn;
                    // Cells beyond the column count are not drawn.
                    if (drawn >= columns.Count) break;
                    colX += CellWidth;
                }
                //  When we have less cells than total columns, add blank ones so we don't 
                //  have to jump around.
                if (drawn < columns.Count)
                {
                    int missed = columns.Count - drawn;
                    for (int i = 0; i < missed; ++i)
                    {
                        TelvarenRectangleF rect =
                            new TelvarenRectangleF(colX + HScrollValue*-CellWidth,
                                              rowY + VScrollValue*-CellHeight,
                                              CellWidth, CellHeight);
                        if (viewClip.Contains(rect))
                        {
                            DrawCell(surface, rect, string.Empty, false, CellBackColor, TelvarenForeBrush);
                        }
                        colX += CellWidth;
                    }
                }

                // The row header is at X = 0 and does not scroll sideways; it moves only with the
                // vertical bar.
                TelvarenRectangleF headerbounds =
                    new TelvarenRectangleF(0, rowY + VScrollValue*-CellHeight, CellWidth, CellHeight);
                if (viewClip.Contains(headerbounds))
                {
                    DrawCell(surface, headerbounds, row.RowHeaderText, true, HeaderBackColor,
                             TelvarenBrushes.LightGoldenrodYellow);
                }

                rowY += CellHeight;
            }
            {
                // Column headers start one cell to the left of the first column, because X grows
                // before each header is drawn; they scroll sideways only and stay at Y = 0.
                TelvarenRectangleF columnBounds =
                    new TelvarenRectangleF(HScrollValue*-CellWidth, 0, CellWidth, CellHeight);
                foreach (string column in columns)
                {
                    columnBounds.X += CellWidth;

                    if (viewClip.Contains(columnBounds))
                    {
                        DrawCell(surface, columnBounds, column, true, HeaderBackColor, TelvarenBrushes.LightGoldenrodYellow);
                    }
                }

                // The corner cells are drawn after the headers so that they cover any header
                // scrolled beneath them. The bars are drawn last, on top of everything.
                DrawCell(surface, _upperLeftCellBounds, string.Empty, true, HeaderBackColor, TelvarenForeBrush);
                DrawCell(surface, _lowerRightCellBounds, string.Empty, false, BackColor, TelvarenForeBrush);

                _view.Draw(surface);
            }
        }

        /// <summary>
        /// This method determines if the control should contain the mouse or allow the event
        /// to bubble up (and then down the OutsideInTree).
        /// </summary>
        /// <param name="e">The mouse event object.</param>
        protected override void InternalMouseDown(MouseEventArgs e)
        {
            int clicks = 1;  // MouseEventArgs.Clicks not supported in CompactFramework
            // The scroll bars get the press first. A tap that a bar does not handle is taken as a
            // cell selection.
            if (
                !_view.OnMouseDown(new TelvarenVector2F(e.X, e.Y), e.Button, clicks, MouseModifiers))
            {
                SelectCell(new TelvarenVector2F(e.X, e.Y));
            }
            base.InternalMouseDown(e);
            Invalidate();
        }

        /// <summary>
        /// This method determines if the control should contain the mouse or allow the event
        /// to bubble up (and then down the OutsideInTree).
        /// </summary>
        /// <param name="e">The mouse event object.</param>
        protected override void InternalMouseUp(MouseEventArgs e)
        {
            _view.OnMouseUp(new TelvarenVector2F(e.X, e.Y), e.Button, MouseModifiers);
            base.InternalMouseUp(e);
            Invalidate();
        }

        /// <summary>
        /// This method determines if the control should contain the mouse or allow the event
        /// to bubble up (and then down the OutsideInTree).
        /// </summary>
        /// <param name="e">The mouse event object.</param>
        protected override void InternalMouseMove(MouseEventArgs e)
        {
            _view.OnMouseMove(new TelvarenVector2F(e.X, e.Y), e.Button, MouseModifiers);
            base.InternalMouseMove(e);
            Invalidate();
        }

        /// <summary>
        /// The TelvarenGridControl supports TelvarenFramework UI automation.
        /// </summary>
        /// <value>The TelvarenFramework UI automation provider for this control.</value>
        public override IRawElementProviderFragment Provider
        {
            get
            {
                return _provider ?? (_provider = CreateProvider("Cognex.Telvaren.Controls.UIA.TelvarenGridControlProvider"));
            }
        }

        internal TelvarenScrollBarView VScrollBar
        {
            get { return _vScroll; }
        }

        internal TelvarenScrollBarView HScrollBar
        {
            get { return _hScroll; }
        }

        internal List<string> Columns
        {
            get { return columns; }
        }

        internal List<TelvarenGridRow> Rows
        {
            get { return rows; }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                foreach (TelvarenGridRow row in rows)
                {
                    foreach (TelvarenGridCell cell in row.Cells)
                    {
                        cell.OnColorChanged -= OnCellColorChanged;
                    }
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Text = "TelvarenGridControl";
        }

        #endregion
    }
}
