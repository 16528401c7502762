using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using Cognex.Telvaren.Core;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Controls {
    /// <summary>
    /// TelvarenGridControl provides a grid interface for user to make multiple selection.
    /// </summary>
    public class TelvarenGridControl : TelvarenControl {
        /// <summary>
        /// The collection of columns' name.
        /// </summary>
        private readonly List<string> columns = new List<string>();
        /// <summary>
        /// The collection of GridRow, each GridRow contains a collection GridCell.
        /// </summary>
        private readonly List<TelvarenGridRow> rows = new List<TelvarenGridRow>();
        /// <summary>
        /// Cache the upper left cell bounds (the rectangle at the cross point of Row Header & Column Header) to speed up rendering.
        /// </summary>
        private TelvarenRectangleF upperLeftCellBounds = TelvarenRectangleF.Empty;
        /// <summary>
        /// Cache the lower right cell bounds (the rectangle at the right-bottom corner of client rect) to speed up rendering.
        /// </summary>
        private TelvarenRectangleF lowerRightCellBounds = TelvarenRectangleF.Empty;
        /// <summary>
        /// The scroll bar width.
        /// </summary>
        private const float ScrollBarWidth = 50.0f;
        private TelvarenScrollBarView hScroll;
        private TelvarenScrollBarView vScroll;
        private readonly TelvarenAggregateView view;
        private IContainer components;
        /// <summary>
        /// Gets the cell width of this control.
        /// </summary>
        [Browsable(false)]
        public int CellWidth { get { return cellWidth; } }
        private int cellWidth = 60;
        /// <summary>
        /// Gets the cell height of this control.
        /// </summary>
        [Browsable(false)]
        public int CellHeight { get { return cellHeight; } }
        private int cellHeight = 60;
        /// <summary>
        /// Gets or sets whether or not to show grid lines.
        /// </summary>
        [Category("Appearance")]
        [Description("Whether or not to show grid lines.")]
        public bool ShowGridLines
        {
            get 
            { 
                return showGridLines; 
            }
            set 
            { 
                showGridLines = value;
                Invalidate();
            }
        }
        private bool showGridLines = true;
        /// <summary>
        /// Gets or sets the back color of the headers.
        /// </summary>
        [Category("Appearance")]
        [Description("Back color of the headers.")]
        public Color HeaderBackColor
        {
            get 
            { 
                return headerBackColor; 
            }
            set 
            { 
                headerBackColor = value;
            }
        }
        
        private Color headerBackColor = TelvarenColors.BlueGray;
        /// <summary>
        /// Gets or sets the back color of each cell that isn't selected. This is ignored if PullBackColotFromCell is true.
        /// </summary>
        [Category("Appearance")]
        [Description("Back color of each cell that isn't selected. This is ignored if PullBackColorFromCell is true.")]
        public Color CellBackColor
        {
            get 
            {
                return cellBackColor; 
            }
            set 
            { 
                cellBackColor = value;
            }
        }
        private Color cellBackColor = Color.LightGray;
        /// <summary>
        /// Gets or sets the back color of the selected cell. This is ignored if PullBackColorFromCell is true.
        /// </summary>
        [Category("Appearance")]
        [Description("Back color of the selected cell. This is ignored if PullBackColorFromCell is true.")]
        public Color SelectionColor 
        {
            get 
            { 
                return selectionColor; 
            }
            set 
            {
                selectionColor = value;
            }
        }
        
        private Color selectionColor = Color.LightYellow;
        /// <summary>
        /// Gets or sets whether or not the back color of each cell should come from the cell itself.
        /// </summary>
        [Category("Behavior")]
        [Description("If true, the back color of each cell will come from the cell itself.")]
        public bool PullBackColorFromCell
        {
            get 
            { 
                return pullBackColorFromCell; 
            }
            set 
            {
                pullBackColorFromCell = value;
            }
        }
        private bool pullBackColorFromCell = false;
        /// <summary>
        /// Gets the cell that is currently selected.
        /// </summary>
        [Browsable(false)]
        public TelvarenGridCell SelectedCell 
        {
            get 
            {
                return selectedCell;
            }
            private set 
            {
                if (selectedCell != value) {
                    selectedCell = value;
                    FireSelectedCellChanged();
                }
            }
        }
        TelvarenGridCell selectedCell = null;
        private float HScrollValue {
            get {
                return hScroll != null ? hScroll.Value : 0;
            }
        }
        private float VScrollValue {
            get {
                return vScroll != null ? vScroll.Value : 0;
            }
        }
        /// <summary>
        /// Initializes a new instance of the TelvarenGridControl class.
        /// </summary>
        public TelvarenGridControl() {
            InitializeComponent();
            view = new TelvarenAggregateView(null);
            view.Background = (TelvarenColor)Color.Transparent;
        }
        /// <summary>
        /// Initialize a new TelvarenGrid control with the specific columns and rows.
        /// </summary>
        /// <param name="columns">The collection of columns' name.</param>
        /// <param name="rows">The collection of GridRow, each GridRow contains a collection GridCell.</param>
        /// <param name="cellSize">The initial size of cell.</param>
        public void InitializeGrid(IEnumerable<string> columns, IEnumerable<TelvarenGridRow> rows, Size cellSize) {
            this.columns.Clear();
            this.columns.AddRange(columns);
            foreach (TelvarenGridRow gridRow in this.rows) {
                foreach (TelvarenGridCell cell in gridRow.Cells) {
                    cell.OnColorChanged -= OnCellColorChanged;
                }
            }
            SelectedCell = null;
            this.rows.Clear();
            foreach (TelvarenGridRow gridRow in rows) {
                this.rows.Add(gridRow);
                foreach (TelvarenGridCell cell in gridRow.Cells) {
                    cell.OnColorChanged += OnCellColorChanged;
                }
            }
            this.cellWidth = cellSize.Width;
            this.cellHeight = cellSize.Height;
            upperLeftCellBounds = new TelvarenRectangleF(0, 0, CellWidth, CellHeight);
            ComputeColSizes();
            ComputeRowSizes();
            UpdateScrollBars();
        }
        void OnCellColorChanged(object sender, EventArgs e) {
            if (PullBackColorFromCell) {
                Invalidate();
            }
        }
        private void FireSelectedCellChanged() {
            try {
                if (SelectedCellChanged != null) {
                    SelectedCellChanged(this, EventArgs.Empty);
                }
            }
            catch (Exception ex) {
                TelvarenApplication.LogCriticalException("FireSelectedCellChanged", ex);
            }
        }
        /// <summary>
        /// Occurs when the state of the SelectedCell has changed.
        /// </summary>
        public event EventHandler SelectedCellChanged;
        private void UpdateScrollBars() {
            BeginUpdate();
            // Remove the old scrollbars if necessary.
            if (vScroll != null) {
                view.Components.Remove(vScroll);
                vScroll = null;
            }
            // Add a new VScroll as necessary
            if (IsVerticalScrollNeeded()) {
                vScroll = new TelvarenScrollBarView(null, false);
                vScroll.Minimum = 0;
                vScroll.Maximum = rows.Count;
                vScroll.ActualItemSizes = actualRowSizes;
                vScroll.Value = Math.Max(vScroll.Minimum, Math.Min(vScroll.Maximum, 0));
                this.view.AddView(vScroll);
            }
            
            // Remove the old scrollbars if necessary.
            if (hScroll != null) {
                view.Components.Remove(hScroll);
                hScroll = null;
            }
            // Add a new HScroll as necessary
            if (IsHorizontalScrollNeeded()) {
                hScroll = new TelvarenScrollBarView(null, true);
                hScroll.Minimum = 0;
                hScroll.Maximum = columns.Count;
                hScroll.ActualItemSizes = actualColSizes;
                hScroll.Value = Math.Max(hScroll.Minimum, Math.Min(hScroll.Maximum, 0));
                this.view.AddView(hScroll);
            }

            UpdateViewBounds();
            EndUpdate();
        }

        private void UpdateViewBounds() {
            view.ClientBounds = TelvarenClientRect;
            if (hScroll != null) {
                hScroll.ClientBounds = new TelvarenRectangleF(view.ClientBounds.X,
                    view.ClientBounds.LastY - ScrollBarWidth,
                    view.ClientBounds.SizeX - (vScroll != null ? ScrollBarWidth : 0),
                    ScrollBarWidth);
            }
            if (vScroll != null) {
                vScroll.ClientBounds = new TelvarenRectangleF(view.ClientBounds.LastX - ScrollBarWidth,
                    view.ClientBounds.Y,
                    ScrollBarWidth,
                    view.ClientBounds.SizeY - (hScroll != null ? ScrollBarWidth : 0));
            }

            if (hScroll != null && vScroll != null)
                lowerRightCellBounds = TelvarenRectangleF.FromStartEnd(vScroll.ClientBounds.X, hScroll.ClientBounds.Y, vScroll.ClientBounds.LastX, hScroll.ClientBounds.LastY);
            else
                lowerRightCellBounds = TelvarenRectangleF.Empty;
        }

        bool IsVerticalScrollNeeded() {
            double availHeight = ClientRectangle.Height - (hScroll != null ? ScrollBarWidth : 0);
            int possibleRows = Math.Max(0, (int)(Math.Floor(availHeight / CellHeight) - 1));
            return (possibleRows < rows.Count);
        }

        bool IsHorizontalScrollNeeded() {
            double availWidth = ClientRectangle.Width - (vScroll != null ? ScrollBarWidth : 0);
            int possibleCols = Math.Max(0, (int)(Math.Floor(availWidth / CellWidth) - 1));
            return (possibleCols < columns.Count);
        }

        int[] actualRowSizes;
        void ComputeRowSizes() {
            List<int> actualRowSizes = new List<int>(rows.Count + 1);
            for (int i = 0; i < rows.Count + 1; i++)
                actualRowSizes.Add(CellHeight);
            this.actualRowSizes = actualRowSizes.ToArray();
        }

        int[] actualColSizes;
        void ComputeColSizes() {
            List<int> actualColSizes = new List<int>(columns.Count + 1);
            for (int i = 0; i < columns.Count + 1; i++)
                actualColSizes.Add(CellWidth);
            this.actualColSizes = actualColSizes.ToArray();           
        }

        void SelectCell(TelvarenVector2F mousePt) {
            BeginUpdate();
            TelvarenGridCell newSelection = null;
            bool foundSelected = false;
            float top = CellHeight;
            foreach (TelvarenGridRow gridRow in rows) {
                float left = CellWidth;
                foreach (TelvarenGridCell cell in gridRow.Cells) {
                    TelvarenRectangleF rect = new TelvarenRectangleF(left + HScrollValue * (-CellWidth),
                                                            top + VScrollValue * (-CellHeight),
                                                           CellWidth, CellHeight);
                    cell.IsSelected = rect.Contains(mousePt) && !foundSelected && mousePt.X >= CellWidth && mousePt.Y >= CellHeight;
                    if (cell.IsSelected) {
                        newSelection = cell;
                    }
                    foundSelected = foundSelected || cell.IsSelected;
                    left = left + CellWidth;
                }
                top = top + CellHeight;
            }
            EndUpdate();
            SelectedCell = newSelection;
        }

        void DrawCell(ITelvarenSurface surface, TelvarenRectangleF rect, string text, bool threeD, TelvarenColor bgColor, ITelvarenBrush fgBrush) {
            if (threeD) {
                TelvarenDrawing.Draw3DSquareRectangle(surface, rect, 4, bgColor, true, true, false, true);
            }
            else {
                ITelvarenBrush backBrush = TelvarenBrush.Get(bgColor);
                surface.FillRectangle(backBrush, rect);
            }
            if (ShowGridLines) {
                surface.DrawRectangle(TelvarenPens.Black, rect);
            }
            DrawControlText(surface, text, rect, false, fgBrush, TelvarenBackBrush);
        }

        protected override void OnResize(EventArgs e) {
            UpdateScrollBars();
            base.OnResize(e);
        }

        protected override void OnPaint(ITelvarenSurface surface) {
            DrawControlBody(surface, TelvarenClientRect, TelvarenBrush.Get(BackColor));           
            // Handle the area of scroll bar when scrolls appear.
            TelvarenRectangleF clientRect = TelvarenClientRect;
            if (vScroll != null) {
                clientRect.SizeX -= vScroll.ClientBounds.SizeX * 0.5f;
            }
            if (hScroll != null) {
                clientRect.SizeY -= hScroll.ClientBounds.SizeY * 0.5f;
            }

            float top = CellHeight;
            foreach (TelvarenGridRow gridRow in rows) {
                float left = CellWidth;
                int cX = 0;
                foreach (TelvarenGridCell cell in gridRow.Cells) {
                    TelvarenRectangleF rect = new TelvarenRectangleF(left + HScrollValue * (-CellWidth),
                                                            top + VScrollValue * (-CellHeight),
                                                           CellWidth, CellHeight);
                    if (clientRect.Contains(rect)) {
                        TelvarenColor color = (TelvarenColor)(cell.IsSelected ? SelectionColor : CellBackColor);
                        color = PullBackColorFromCell ? cell.Color : color;
                        DrawCell(surface, rect, cell.Text, false, color, TelvarenForeBrush);
                    }
                    ++cX;
                    if (cX >= columns.Count) {
                        break;
                    }
                    left = left + CellWidth;
                }

                #region Reach here if there are a fewer number of cells than columns
                if (cX < columns.Count) {
                    int extra = columns.Count - cX;
                    for (int index = 0; index < extra; ++index) {
                        TelvarenRectangleF rect = new TelvarenRectangleF(left + HScrollValue * (-CellWidth),
                                                                top + VScrollValue * (-CellHeight),
                                                               CellWidth, CellHeight);
                        if (clientRect.Contains(rect)) {
                            DrawCell(surface, rect, "", false, (TelvarenColor)(CellBackColor), TelvarenForeBrush);
                        }
                        left = left + CellWidth;
                    }
                }
                #endregion

                TelvarenRectangleF rowHeaderRect = new TelvarenRectangleF(0, top + VScrollValue * (-CellHeight), CellWidth, CellHeight);
                if (clientRect.Contains(rowHeaderRect)) {
                    DrawCell(surface, rowHeaderRect, gridRow.RowHeaderText, true, (TelvarenColor)this.HeaderBackColor, TelvarenBrushes.LightGoldenrodYellow);
                }
                top = top + CellHeight;
            }

            TelvarenRectangleF topLeft = new TelvarenRectangleF(HScrollValue * (-CellWidth),
                                                        0,
                                                       CellWidth, CellHeight);
            foreach (string col in columns) {
                topLeft.X += CellWidth;
                if (clientRect.Contains(topLeft)) {
                    DrawCell(surface, topLeft, col, true, (TelvarenColor)HeaderBackColor, TelvarenBrushes.LightGoldenrodYellow);
                }
            }

            DrawCell(surface, upperLeftCellBounds, string.Empty, true, (TelvarenColor)HeaderBackColor, TelvarenForeBrush);
            DrawCell(surface, lowerRightCellBounds, string.Empty, false, (TelvarenColor)this.BackColor, TelvarenForeBrush);
            // Let all the scroll bar views paint.
            view.Draw(surface);
        }

        protected override void InternalMouseDown(MouseEventArgs e) {
            int clicks = 1;
#if !UNIFIED_CORE
            clicks = e.Clicks;
#endif
            if (!view.OnMouseDown(new TelvarenVector2F(e.X, e.Y), (TelvarenMouseButtons)e.Button, clicks, MouseModifiers)) {
                SelectCell(new TelvarenVector2F(e.X, e.Y));
            }
            base.InternalMouseDown(e);
            Invalidate();
        }
        protected override void InternalMouseUp(MouseEventArgs e) {
            view.OnMouseUp(new TelvarenVector2F(e.X, e.Y), (TelvarenMouseButtons)e.Button, MouseModifiers);

            base.InternalMouseUp(e);
            Invalidate();
        }
        protected override void InternalMouseMove(MouseEventArgs e) {
            view.OnMouseMove(new TelvarenVector2F(e.X, e.Y), (TelvarenMouseButtons)e.Button, MouseModifiers);
            base.InternalMouseMove(e);
            Invalidate();
        }

        /// <summary>
        /// Gets UIA provider instance for this control.
        /// </summary>
        public override IRawElementProviderFragment Provider {
            get {
                return _provider ?? (_provider = CreateProvider("Cognex.Telvaren.Controls.UIA.TelvarenGridControlProvider"));
            }
        }

        internal TelvarenScrollBarView VScrollBar {
            get { return vScroll; }
        }

        internal TelvarenScrollBarView HScrollBar {
            get { return hScroll; }
        }

        internal List<string> Columns {
            get {
                return columns;
            }
        }

        internal List<TelvarenGridRow> Rows {
            get {
                return rows;
            }
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            if (disposing) {
                foreach (TelvarenGridRow gridRow in rows) {
                    foreach (TelvarenGridCell cell in gridRow.Cells) {
                        cell.OnColorChanged -= OnCellColorChanged;
                    }
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new Container();
            Text = "TelvarenGridControl";
        }

    }
}
