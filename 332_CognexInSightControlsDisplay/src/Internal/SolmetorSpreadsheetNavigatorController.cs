/*
 * Draws a small overview of one or more spreadsheets, one per display, placed side by side with
 * 2-pixel gutters between them. It also maps clicks and hover points back to cells. Setting
 * Displays unsubscribes from the old displays, subscribes to the new ones and raises Invalidated.
 * Draw fills in the layout fields for sheet width and pixels per row and column, and the
 * rectangle-mapping, hit-testing and NavigateTo code reads them. Those calls therefore only give
 * useful results after a Draw. The cell drawing itself is handed to a replaceable
 * SpreadsheetNavigatorView, which calls back through ISpreadsheetNavigator.
 */
using Cognex.InSight.Cell;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class SolmetorSpreadsheetNavigatorController : ISpreadsheetNavigator
    {
        SolmetorInSightDisplay _display;
        SolmetorCellCollection _cells;
        Size _size;

        /// <summary>
        /// Set by Draw: the width of each sheet column in the overview, after gutters are taken
        /// out.
        /// </summary>
        int mPixelsPerSheet;
        const int mPixelsPerGutter = 2;
        int _sheetRows;
        int _sheetTotalRows;
        float _pixelsPerColumn;
        float _pixelsPerRow;

        /// <summary>
        /// One rectangle per display, resized by the Displays setter and filled by Draw; NavigateTo
        /// reads it to center the view.
        /// </summary>
        Rectangle[] mVisibleCellsRects;

        SolmetorInSightDisplay[] mDisplays = new SolmetorInSightDisplay[0];

        private static readonly Brush __defaultBrush = new SolidBrush(Color.FromArgb(96, 96, 128));
        Brush ISpreadsheetNavigator.BlahBrush => __defaultBrush;

        public event EventHandler Invalidated;

        readonly SpreadsheetNavigatorOptions mOptions = SpreadsheetNavigatorOptions.Options;

        public SolmetorSpreadsheetNavigatorController(SolmetorInSightDisplay display)
        {
            this.Display = display;
            // The view is chosen from the saved option, so the last view selected survives a new
            // controller.
            _view = SpreadsheetNavigatorView.CreateView(mOptions.CurrentViewDisplayNameID, this);
        }

        public void Dispose()
        {
            _view.Dispose();
            // Replaces the displays with a single null entry, which unsubscribes the event
            // handlers from every previous display.
            this.Display = null;
        }

        SpreadsheetNavigatorView _view;
        internal IEnumerable<string> AvailableViews => SpreadsheetNavigatorView.ViewNames;


        internal string CurrentView => _view.Name;

        public bool SetView(string view)
        {
            bool changed = false;

            // Returns false and keeps the current view when the name is unchanged. Otherwise the
            // old view is disposed before its replacement is made, and the new name is stored in
            // the options.
            if (view != this.CurrentView)
            {
                _view.Dispose();
                _view = SpreadsheetNavigatorView.CreateView(view, this);

                mOptions.CurrentViewDisplayNameID = view;

                changed = true;
            }

            return changed;
        }

        SolmetorInSightDisplay ISpreadsheetNavigator.Display
        {
            get { return _display; }
        }

        public Size Size
        {
            get { return _size; }
            set
            {
                // Raises Invalidated only when the size actually changes.
                if (_size != value)
                {
                    _size = value;
                    OnInvalidated();
                }
            }
        }
         

        public void Draw(Graphics gr)
        {
            gr.Clear(Color.LightGray);

            if (_display == null || _display.InSightInternal == null || _display.SheetContext.Sheets == null)
            {
                return;
            }

            // Width is split evenly with integer division. For example, with width 300 and 3
            // sheets: (300 - 2*2) / 3 = 98, so the sheets start at x = 0, 100 and 200.
            int maxSheets = Math.Max(_display.SheetContext.Sheets.Length, 1);
            mPixelsPerSheet = (this.Size.Width - ((maxSheets - 1) * mPixelsPerGutter)) / maxSheets;

            SolmetorResultSet results = _display.ResultsInternal;

            bool haveExecuted = (results != null) && (results.ProcessorConstants != null);

            // LightGray when haveExecuted; DimGray when not

            Brush gutterBrush = haveExecuted ? Brushes.LightGray : Brushes.DimGray;

            // Always fill the full sheet with one color

            for (int i = 0; i < mDisplays.Length; i++)
            {
                Point point = this.GetSheetOrigin(i);
                gr.FillRectangle(gutterBrush, point.X, point.Y, mPixelsPerSheet, this.Size.Height);
            }

            // Before results exist, only the gray sheet backgrounds are drawn, and the per-cell
            // scale fields keep their earlier values.
            if (!haveExecuted)
            {
                return;
            }

            var processorConstants = _display.InSightInternal.Sensor.ProcessorConstants;
            _sheetRows = processorConstants.SpreadsheetRows;
            _sheetTotalRows = processorConstants.SpreadsheetTotalRows;

            _pixelsPerColumn = (((float)mPixelsPerSheet) / _display.ActiveRange.Columns);
            // Uses height minus 1, so the last row ends inside the control. For example, height
            // 401 with 400 total rows gives 1.0 pixel per row.
            _pixelsPerRow = (float)(this._size.Height - 1) / _sheetTotalRows;

            _view.Draw(gr);

            // Now draw the visible range

            ISpreadsheetNavigator tis = this;

            for (int i = 0; i < mDisplays.Length; i++)
            {
                SolmetorInSightDisplay display = mDisplays[i];
                if (display == null)
                {
                    continue;
                }

                int rows = _sheetRows;
                Point sheetOrigin = this.GetSheetOrigin(i);
                // The line at row _sheetRows marks where the first _sheetRows rows end.
                // DialogNudge moves rows from that one on down by 1 pixel, to leave room for it.
                Rectangle dlgTop = tis.CellToClientRect(new SolmetorCellLocation(rows, 0));

                gr.DrawLine(Pens.BlueViolet, sheetOrigin.X, dlgTop.Top + sheetOrigin.Y, sheetOrigin.X + mPixelsPerSheet, sheetOrigin.Y + dlgTop.Top);

                mVisibleCellsRects[i] = tis.CellToClientRect(display.VisibleRange);

                gr.DrawRectangle(Pens.Lime, this.mVisibleCellsRects[i]);
            }
        }

        void ISpreadsheetNavigator.Redraw()
        {
            OnInvalidated();
        }

        public IEnumerable<SolmetorInSightDisplay> Displays
        {
            get
            {
                // Returns a copy, so callers cannot change the internal array.
                return this.mDisplays.ToList();
            }

            set
            {
                // Unsubscribe from each display event
                foreach (SolmetorInSightDisplay d in mDisplays)
                {
                    if (d == null)
                    {
                        continue;
                    }

                    d.ResultsChanged -= _display_ResultsChanged;
                    d.VisibleRangeChanged -= _display_VisibleRangeChanged;
                    d.SelectedRangeChanged -= _display_SelectedRangeChanged;
                }

                // Null entries are kept, so sheet positions stay lined up with display indices,
                // but they get no event handlers.
                mDisplays = value.ToArray();
                // The first display is the primary one that supplies sheet count, results and
                // processor constants to Draw.
                _display = mDisplays.Length > 0 ? mDisplays[0] : null;
                mVisibleCellsRects = new Rectangle[mDisplays.Length];

                // New for new displays
                foreach (SolmetorInSightDisplay d in mDisplays)
                {
                    if (d == null)
                    {
                        continue;
                    }

                    d.ResultsChanged += _display_ResultsChanged;
                    d.VisibleRangeChanged += _display_VisibleRangeChanged;
                    d.SelectedRangeChanged += _display_SelectedRangeChanged;
                }

                OnInvalidated();
            }
        }

        public SolmetorInSightDisplay Display
        {
            get { return _display; }
            set { this.Displays = new SolmetorInSightDisplay[] { value }; }
        }

        public void NavigateTo(int x, int y)
        {
            if (_display != null)
            {
                var sheet = this.ClientToSheet(new Point(x, y));
                var so = GetSheetOrigin(sheet);
                // Centers the visible rectangle on the click point and clamps the result at the
                // sheet origin. For example, a click at x = 160 in sheet 1 (origin 100) with a
                // visible width of 40 gives offsetX = 40, so the client x is 140.
                var offsetX = Math.Max(0, x - so.X - (mVisibleCellsRects[sheet].Width / 2));
                var offsetY = Math.Max(0, y - so.Y - (mVisibleCellsRects[sheet].Height / 2));

                var offset = new Point(so.X + offsetX, so.Y + offsetY);

                var disp = this.GetDisplay(sheet);
                if (disp != null)
                {
                    disp.GridOffset = ClientToCell(offset);
                }
            }
        }

        internal string GetToolTipText(Point position)
        {
            var location = ClientToCell(position);
            var cell = GetCell(location.Sheet.Index);
            // Returns null when there is no cell, so no tooltip is shown.
            return (cell != null) ? $"{location.ToString()}: {cell.Expression}" : null;
        }

        private void OnInvalidated()
        {
            Invalidated?.Invoke(this, EventArgs.Empty);
        }

        private SolmetorCell GetCell(int index)
        {
            SolmetorInSightDisplay disp = this.GetDisplay(index);
            return disp?.InSightInternal?.Results?.Cells?[index];
        }

        SolmetorInSightDisplay GetDisplay(int index)
        {
            // If mDisplays is null, the lifted comparison is false, so null is returned rather
            // than an exception.
            return (0 <= index && index < mDisplays?.Length) ? mDisplays[index] : null;
        }

        void _display_VisibleRangeChanged(object sender, EventArgs e)
        {
            OnInvalidated();
        }

        void _display_ResultsChanged(object sender, EventArgs e)
        {
            // Caches the primary display's cells, whatever display raised the event.
            if (_display.ResultsInternal != null)
            {
                _cells = _display.ResultsInternal.Cells;
            }

            OnInvalidated();
        }

        void _display_SelectedRangeChanged(object sender, EventArgs e)
        {
            // Forwards the display that raised the event as the sender, not this controller.
            SelectedRangeChanged?.Invoke(sender, e);
        }

        public event EventHandler SelectedRangeChanged;

        Point GetSheetOrigin(int sheet)
        {
            return new Point(((mPixelsPerSheet + mPixelsPerGutter) * sheet), 0);
        }

        Rectangle ISpreadsheetNavigator.CellToClientRect(SolmetorCellRange range)
        {
            // Width and height are rounded up and never fall below 1 pixel. For example, 98 pixels
            // over 26 columns gives about 3.77 pixels per column, so a 2-column range is
            // ceil(7.54) = 8 pixels wide.
            Rectangle cellsRect = new Rectangle((int)(range.Column * _pixelsPerColumn),
                                                   (int)(range.Row * _pixelsPerRow) + DialogNudge(range.Location),
                                                   Math.Max(1, (int)Math.Ceiling(_pixelsPerColumn * range.Columns)),
                                                   Math.Max(1, (int)Math.Ceiling(_pixelsPerRow * range.Rows)));

            cellsRect.Offset(GetSheetOrigin(range.Sheet.Index));
            return cellsRect;
        }

        Rectangle ISpreadsheetNavigator.CellToClientRect(SolmetorCellLocation location)
        {
            Rectangle cellRect = new Rectangle((int)(location.Column * _pixelsPerColumn),
                                                  (int)(location.Row * _pixelsPerRow) + DialogNudge(location),
                                                  Math.Max(1, (int)Math.Ceiling(_pixelsPerColumn)),
                                                  Math.Max(1, (int)Math.Ceiling(_pixelsPerRow)));

            cellRect.Offset(GetSheetOrigin(location.Sheet.Index));

            return cellRect;
        }

        int ClientToSheet(Point pt)
        {
            // Divides by the sheet pitch and clamps to a valid display index. For example, with a
            // pitch of 100, x = 150 gives sheet 1, and any x past the last sheet gives the last
            // index.
            int sheet = pt.X / (mPixelsPerSheet + mPixelsPerGutter);
            sheet = Math.Max(0, sheet);
            sheet = Math.Min(sheet, mDisplays.Length - 1);

            return sheet;
        }

        SolmetorCellLocation ClientToCell(Point pt)
        {
            var sheet = ClientToSheet(pt);

            Point sheetOrigin = GetSheetOrigin(sheet);

            // The sheet name is a placeholder, because only the index comes from the point. Row
            // and column are found by dividing the offset within the sheet by the per-row and
            // per-column pixel sizes.
            return new SolmetorCellLocation(new SolmetorSheetDefinition(sheet, "<Name Unknown>"), (int)((pt.Y - sheetOrigin.Y) / (_pixelsPerRow)), (int)((pt.X - sheetOrigin.X) / (_pixelsPerColumn)));

        }

        int DialogNudge(SolmetorCellLocation location)
        {
            if (location.Row >= _sheetRows)
            {
                return 1;
            }

            return 0;
        }
    }
}
