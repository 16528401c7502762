using System.Drawing;
using Cognex.Extensions;
using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Converts between and grid, sheet and cell coordinates.
    /// </summary>
    internal sealed class DisplayCellDimensions : DynamicValueComputed
    {
        private readonly DisplayHeaderSize mHeaderSize;
        private readonly DisplayGridDimensions mGridDimensions;
        private readonly DisplayGrid mGrid;
        private readonly DisplaySheet mSheet;
        private readonly DisplayActiveRange mActiveRange;
        private readonly DisplayCellsRectangle mCellsRectangle;

        public DisplayCellDimensions(DisplayHeaderSize headerSize, DisplayGridDimensions gridDimensions, DisplayGrid grid, DisplaySheet sheet, DisplayActiveRange activeRange, DisplayCellsRectangle cellsRectangle)
            : base(headerSize, gridDimensions, grid, sheet, activeRange, cellsRectangle)
        {
            mHeaderSize = headerSize;
            mGridDimensions = gridDimensions;
            mGrid = grid;
            mSheet = sheet;
            mActiveRange = activeRange;
            mCellsRectangle = cellsRectangle;
        }

        /// <summary>
        /// Converts a grid Y coordinate to a cell row.  Grid coordinates are coordinates used by the GTK
        /// control to position graphics and such.  Identical to GridToSheet() in the dialog's
        /// DisplayCanvas.
        /// </summary>
        /// <param name="gridY">An face coordinate to convert.</param>
        /// <returns>
        /// A cell row.  Returns int.MinValue if <c>gridY</c> is to the left or above the header and margin.
        /// Returns -1 if <c>gridY</c> lies in the header.  Returns int.MaxValue if <c>gridY</c> lies
        /// off the bottom edge of the grid control.
        /// </returns>
        public int GridToCellRow(int gridY)
        {
            // Points inside the left or top border come before the header and report int.MinValue,
            // so callers can tell "outside" from "header" (-1).
            if (gridY < SolmetorInSightDisplayController.BorderWidth)
                return int.MinValue;

            // The header band runs from BorderWidth up to BorderWidth plus the scaled header
            // height; any point in it returns -1.
            if (gridY < SolmetorInSightDisplayController.BorderWidth + mHeaderSize.ScaledSize.Height)
                return -1;

            // The far border counts as off the grid. For example, with a grid 500 high and a
            // border of 2, every gridY of 498 or more returns int.MaxValue.
            if (gridY >= mGridDimensions.GridBounds.Height - SolmetorInSightDisplayController.BorderWidth)
                return int.MaxValue;

            // Only points inside the cell area reach this step, which maps grid to sheet and then
            // to a row.
            int row = mGrid.SheetYToCellRow(mGrid.GridYToSheetY(gridY));
            return row;
        }

        /// <summary>
        /// Converts a grid X coordinate to a cell column.  Grid coordinates are coordinates used by the GTK
        /// control to position graphics and such.  Identical to GridToSheet() in the dialog's
        /// DisplayCanvas.
        /// </summary>
        /// <param name="gridX">A face coordinate to convert.</param>
        /// <returns>
        /// A cell column.  Returns int.MinValue if <c>gridX</c> is to the left or above the header and margin.
        /// Returns -1 if <c>gridX</c> lies in the header.  Returns int.MaxValue if <c>gridX</c> lies
        /// off the right edge of the grid control.
        /// </returns>
        public int GridToCellColumn(int gridX)
        {
            // The same banding as GridToCellRow, applied to the X axis with the header width.
            if (gridX < SolmetorInSightDisplayController.BorderWidth)
                return int.MinValue;

            if (gridX < SolmetorInSightDisplayController.BorderWidth + mHeaderSize.ScaledSize.Width)
                return -1;

            if (gridX >= mGridDimensions.GridBounds.Width - SolmetorInSightDisplayController.BorderWidth)
                return int.MaxValue;

            // Only points inside the cell area reach this step, which maps grid to sheet and then
            // to a column.
            int col = mGrid.SheetXToCellColumn(mGrid.GridXToSheetX(gridX));
            return col;
        }

        /// <summary>
        /// Converts a grid coordinate to the cell it intersects.  Grid coordinates are coordinates used
        /// by the GTK control to position graphics and such.  Identical to GridToCell() in the dialog's
        /// DisplayCanvas.
        /// </summary>
        /// <param name="x">An X-coordinate</param>
        /// <param name="y">A Y-coordinate</param>
        /// <returns>
        /// The cell location where (x,y) intersects.  Each component will return its respective
        /// value from the GridToCellRow() and GridToCellColumn() functions.
        /// </returns>
        public SolmetorCellLocation GridToCell(int x, int y)
        {
            // This overload leaves the sheet unset, unlike the Point overload that follows.
            return new SolmetorCellLocation(GridToCellRow(y), GridToCellColumn(x));
        }

        /// <summary>
        /// Converts a grid coordinate to the cell it intersects.  Grid coordinates are coordinates used
        /// by the GTK control to position graphics and such.  Identical to GridToCell() in the dialog's
        /// DisplayCanvas.
        /// </summary>
        /// <param name="pt">A grid coordinate to convert.</param>
        /// <returns>
        /// The cell location where <c>pt</c> intersects.  Each component will return its respective
        /// value from the GridToCellRow() and GridToCellColumn() functions.  The sheet will be
        /// set to the currently displayed sheet.
        /// </returns>
        public SolmetorCellLocation GridToCell(Point pt)
        {
            return new SolmetorCellLocation(mActiveRange.Value.Sheet, GridToCellRow(pt.Y), GridToCellColumn(pt.X));
        }

        /// <summary>
        /// Converts a grid coordinate to the cell it intersects.  If the point is closer to the upper
        /// left corner, this will choose the row or column below and/or to the right.  The point
        /// must be within the grid margins or formula bar.  Identical to GridUpperLeftToCell()
        /// in the dialog's DisplayCanvas.
        /// </summary>
        /// <param name="pt">A grid coordinate to convert.</param>
        /// <returns>The cell location where <c>pt</c> intersects.  The sheet will be
        /// set to the currently displayed sheet.</returns>
        public SolmetorCellLocation GridUpperLeftToCell(Point pt)
        {
            // The range is widened by one row and one column so GetNearest can return the slot
            // just past the last row or column, which is where a point beyond the final cell
            // lands.
            SolmetorCellRange extendedRange = mActiveRange.Value;
            extendedRange.Rows++;
            extendedRange.Columns++;
            SolmetorCellLocation location = extendedRange.GetNearest(GridToCell(pt));
            // A column past the last active one has no column info to look up, so it is left as it
            // is.
            if (location.Column <= mActiveRange.Value.LastColumn)
            {
                DisplayGridColumn colInfo = mSheet.GetColumn(location.Column);
                // A point in the right half of a column moves to the next column. For example,
                // with Left at 100 and Width at 40, an X of 121 or more selects the following
                // column.
                if (pt.X > mGrid.SheetToGridX(colInfo.Left) + (colInfo.Width / 2))
                    location.Column += 1;
            }
            // A row past the last active one has no row info to look up, so it is left as it is.
            if (location.Row <= mActiveRange.Value.LastRow)
            {
                DisplayGridRow rowInfo = mSheet.GetRow(location.Row);
                // A point in the lower half of a row moves to the next row. The halving uses
                // integer division, so with a Height of 15 the split falls at Top plus 7.
                if (pt.Y > mGrid.SheetToGridY(rowInfo.Top) + (rowInfo.Height / 2))
                    location.Row += 1;
            }
            return location;
        }

        /// <summary>
        /// Converts a cell location to grid coordinates, clipped to the visible rectangle.
        /// Identical to CellToGrid() in the dialog's DisplayCanvas.
        /// </summary>
        /// <param name="location">The cell location to convert.</param>
        /// <returns>
        /// The grid bounding rectangle of the cell.  Returns an empty rectangle if the active range
        /// is empty or the cell cannot be viewed through this grid control.  This also happens to be the
        /// bounding area of mouse movements when resizing rows and columns.
        /// </returns>
        public Rectangle CellToGrid(SolmetorCellLocation location)
        {
            return CellToGrid(location, true);
        }

        /// <summary>
        /// Converts a cell location to grid coordinates.  Identical to CellToGrid() in
        /// the dialog's DisplayCanvas.
        /// </summary>
        /// <param name="location">The cell location to convert.</param>
        /// <param name="clip">
        /// If true, clip the returned rectangle to the area addressed by the view.  If false,
        /// the entire rectangle is returned as-is even if it lies outside the view.
        /// </param>
        /// <returns>
        /// The grid bounding rectangle of the cell.  Returns an empty rectangle if the active range
        /// is empty, or the cell cannot be viewed through this grid control and <c>clip</c> is true.
        /// </returns>
        public Rectangle CellToGrid(SolmetorCellLocation location, bool clip)
        {
            // With nothing active there is no grid mapping, so an empty rectangle is returned
            // before any coordinates are computed.
            if (mActiveRange.Value.IsEmpty)
                return new Rectangle();

            Rectangle sheetRect = mGrid.CellToSheet(location);
            Rectangle gridRect = mGrid.SheetToGrid(sheetRect);
            if (clip)
            {
                Rectangle viewRect = new Rectangle();
                Rectangle cellRect = mCellsRectangle.Value;

                // A negative row is a header row, so its rectangle is clipped to the header band
                // instead of the cell area.
                if (location.Row < 0)
                {
                    // Clip the bounds to the header
                    viewRect.Y = SolmetorInSightDisplayController.BorderWidth;
                    viewRect.Height = mHeaderSize.ScaledSize.Height;
                }
                else
                {
                    viewRect.Y = cellRect.Y;
                    viewRect.Height = cellRect.Height;
                }

                // A negative column is a header column, so its rectangle is clipped to the header
                // band instead of the cell area.
                if (location.Column < 0)
                {
                    // Clip the bounds to th header
                    viewRect.X = SolmetorInSightDisplayController.BorderWidth;
                    viewRect.Width = mHeaderSize.ScaledSize.Width;
                }
                else
                {
                    viewRect.X = cellRect.X;
                    viewRect.Width = cellRect.Width;
                }
                // Intersect leaves a zero-sized rectangle when the cell lies outside the view.
                gridRect.Intersect(viewRect);
            }
            // A zero-sized result is normalised to an empty Rectangle at the origin, so callers
            // can test it with IsEmpty.
            if (gridRect.Width == 0 || gridRect.Height == 0)
                gridRect = new Rectangle();
            return gridRect;
        }

        /// <summary>
        /// Converts a cell range rectangle to grid coordinates.  Identical to CellToGrid() in
        /// the dialog's DisplayCanvas.
        /// </summary>
        /// <param name="range">The cells to convert.</param>
        /// <returns>
        /// The grid bounding rectangle of the cell range.  Returns an empty rectangle if <c>range</c>
        /// is empty or cannot be viewed through this grid control.
        /// </returns>
        public Rectangle CellToGrid(SolmetorCellRange range)
        {
            if (range.IsEmpty)
                return System.Drawing.Rectangle.Empty;
            // Clipping is turned off here so that corners outside the view still give the full
            // span of the range.
            Rectangle upperLeft = CellToGrid(range.Location, false);
            Rectangle bottomRight = CellToGrid(range.LastLocation, false);
            // The union of the two corner cells covers every cell in the range, because row and
            // column positions increase toward the bottom right.
            return Rectangle.Union(upperLeft, bottomRight);
        }

        protected override void Update()
        {
            // This value has no cached state of its own; the step only passes dependency changes
            // on to listeners.
            OnChanged();
        }
    }
}
