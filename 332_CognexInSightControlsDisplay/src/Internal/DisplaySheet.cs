using System.Collections;
using System.Drawing;

using Cognex.InSight;


namespace Cognex.InSight.Controls.Display.Internal
{
#pragma warning disable 649
    /// <summary>
    /// The section of the spreadsheet currently visible in the Display control.
    /// </summary>
    internal sealed class DisplaySheet : DynamicValueComputed
    {
        /// <summary>
        /// Instantiates a new DisplaySheet object based on the specified ActiveRange.
        /// </summary>
        /// <param name="activeRange"></param>
        /// <param name="jobInfoRowColumnSizes"></param>
        /// <param name="gridScale"></param>
        public DisplaySheet(SolmetorInSightDisplay display, DisplayActiveRange activeRange, DisplayRowColumnSizes jobInfoRowColumnSizes, DisplayGridScale gridScale)
            : base(activeRange, jobInfoRowColumnSizes, gridScale)
        {
            // The base constructor receives the same three inputs, so a change in any of them
            // invalidates this object and the next Validate call reruns Update.
            mDisplay = display;
            mActiveRange = activeRange;
            mRowColumnSizes = jobInfoRowColumnSizes;
            mGridScale = gridScale;
        }

        /// <summary>
        /// The sheet that is currently displayed.
        /// </summary>
        public int SheetIndex
        {
            get
            {
                // Validate runs before every read so the cached arrays reflect the current active
                // range, sizes and scale.
                Validate();
                return mActiveRange.SheetIndex;
            }
        }

        /// <summary>
        /// The sheet that is currently displayed.
        /// </summary>
        public SolmetorSheetDefinition SheetDef
        {
            get
            {
                Validate();
                return mActiveRange.SheetDef;
            }
        }

        /// <summary>
        /// The active rows - those currently displayed in the control.
        /// </summary>
        public DisplayGridRow[] ActiveRows
        {
            get
            {
                Validate();
                return mActiveRows;
            }
        }
        /// <summary>
        /// The active columns - those currently displayed in the control.
        /// </summary>
        public DisplayGridColumn[] ActiveColumns
        {
            get
            {
                Validate();
                return mActiveColumns;
            }
        }

        /// <summary>
        /// The non-hidden rows - those currently displayed in the control.
        /// </summary>
        public DisplayGridRow[] NonHiddenRows
        {
            get
            {
                Validate();
                return mNonHiddenRows;
            }
        }
        /// <summary>
        /// The non-hidden columns - those currently displayed in the control.
        /// </summary>
        public DisplayGridColumn[] NonHiddenColumns
        {
            get
            {
                Validate();
                return mNonHiddenColumns;
            }
        }

        /// <summary>
        /// The sheet pixel positions of the row boundaries
        /// </summary>
        public int[] RowSheetLocations
        {
            get
            {
                Validate();
                return mRowSheetLocations;
            }
        }

        /// <summary>
        /// The sheet pixel positions of the column boundaries
        /// </summary>
        public int[] ColumnSheetLocations
        {
            get
            {
                Validate();
                return mColumnSheetLocations;
            }
        }

        /// <summary>
        /// The sheet width of each column when grid scale = 1.
        /// </summary>
        public int[] UnscaledColumnWidths
        {
            get
            {
                Validate();
                return mUnscaledColumnWidths;
            }
        }

        /// <summary>
        /// The sheet height of each row when grid scale = 1.
        /// </summary>
        public int[] UnscaledRowHeights
        {
            get
            {
                Validate();
                return mUnscaledRowHeights;
            }
        }

        /// <summary>
        /// The nth non-hidden row in the sheet.
        /// If the nth row is outside the sheet or is hidden, returns null.
        /// </summary>
        /// <param name="nonHiddenRowIndex">The nth non-hidden row in the sheet (first row = 0).</param>
        /// <returns>The nth non-hidden row in the sheet.</returns>
        public DisplayGridRow GetNonHiddenRow(int nonHiddenRowIndex)
        {
            Validate();

            if (nonHiddenRowIndex < 0 || nonHiddenRowIndex >= mNonHiddenRows.Length)
                return null;
            return mNonHiddenRows[nonHiddenRowIndex];
        }

        /// <summary>
        /// The nth non-hidden column in the sheet.
        /// If the nth column is outside the sheet or is hidden, returns null.
        /// </summary>
        /// <param name="nonHiddenColumnIndex">The nth non-hidden column in the sheet (first column = 0).</param>
        /// <returns>The nth non-hidden column in the sheet.</returns>
        public DisplayGridColumn GetNonHiddenColumn(int nonHiddenColumnIndex)
        {
            Validate();

            if (nonHiddenColumnIndex < 0 || nonHiddenColumnIndex >= mNonHiddenColumns.Length)
                return null;
            return mNonHiddenColumns[nonHiddenColumnIndex];
        }

        /// <summary>
        /// The nearest active non-hidden cell to the specified cell.
        /// </summary>
        /// <param name="cellLocation">The cell to check.</param>
        /// <returns>The nearest active non-hidden cell.</returns>
        public SolmetorCellLocation GetNearestNonHiddenCell(SolmetorCellLocation cellLocation)
        {
            Validate();

            return GetNearestNonHiddenCell(cellLocation, 0, 0);
        }

        /// <summary>
        /// The nearest active non-hidden cell to the specified cell.
        /// </summary>
        /// <param name="cellLocation">The cell to check.</param>
        /// <param name="rowBias">The row to check. (-1 if the row prior to the cell's row, 0 if closest, 1 if the following row.)</param>
        /// <param name="columnBias">The column to check. (-1 if the column prior to the cell's column, 0 if closest, 1 if the following column.)</param>
        /// <returns>The nearest active non-hidden cell.</returns>
        private SolmetorCellLocation GetNearestNonHiddenCell(SolmetorCellLocation cellLocation, int rowBias, int columnBias)
        {
            // With no visible rows or columns there is nothing to snap to, so the active range's
            // top-left cell is returned unchanged.
            if (mNonHiddenRows.Length == 0 || mNonHiddenColumns.Length == 0)
            {
                return mActiveRange.Value.Location;
            }

            // force location into active range
            cellLocation = mActiveRange.Value.GetNearest(cellLocation);

            // find out if there are hidden rows
            int prevRow = -1;
            int nextRow = -1;
            // mNonHiddenRows is in ascending row order, so the first row at or past the target is
            // the next visible one and the last row before it is the previous one. If the target
            // row is itself visible, prev and next are both set to it.
            foreach (var gridRow in mNonHiddenRows)
            {
                if (gridRow.Number >= cellLocation.Row)
                {
                    nextRow = gridRow.Number;
                    if (gridRow.Number == cellLocation.Row)
                        prevRow = gridRow.Number;
                    break;
                }
                prevRow = gridRow.Number;
            }
            // For example, with rows 3 and 4 hidden and a target of 4, prev is 2 and next is 5;
            // with no bias the tie goes to next, giving 5.
            cellLocation.Row = NearestRowOrColumn(cellLocation.Row, prevRow, nextRow, rowBias);

            // find out if there are hidden columns
            int prevColumn = -1;
            int nextColumn = -1;
            foreach (var gridColumn in mNonHiddenColumns)
            {
                if (gridColumn.Number >= cellLocation.Column)
                {
                    nextColumn = gridColumn.Number;
                    if (gridColumn.Number == cellLocation.Column)
                        prevColumn = gridColumn.Number;
                    break;
                }
                prevColumn = gridColumn.Number;
            }
            cellLocation.Column = NearestRowOrColumn(cellLocation.Column, prevColumn, nextColumn, columnBias);

            return cellLocation;
        }

        /// <summary>
        /// The nearest active non-hidden range to the specified range.
        /// </summary>
        /// <param name="range">The range to check.</param>
        /// <returns>The nearest active non-hidden range.</returns>
        public SolmetorCellRange GetNearestNonHiddenRange(SolmetorCellRange range)
        {
            Validate();

            // The first corner is pushed forward and the last corner pushed back, so the result
            // shrinks inward to the visible cells inside the range rather than growing outward.
            var loc1 = GetNearestNonHiddenCell(range.Location, 1, 1);
            var loc2 = GetNearestNonHiddenCell(range.LastLocation, -1, -1);
            // A -1 from NearestRowOrColumn, corners that cross, or a corner that falls outside the
            // original range all mean that no visible cell lies inside the range.
            if (loc1.Row < 0 || loc1.Column < 0 || loc2.Row < loc1.Row || loc2.Column < loc1.Column
                || !range.Contains(loc1) || !range.Contains(loc2))
            {
                return SolmetorCellRange.Empty;
            }
            var newSel = new SolmetorCellRange(loc1, loc2);
            return newSel;
        }

        /// <summary>
        /// A result of -1 means the bias asked for a side that does not exist. With no visible
        /// neighbour on either side, current is returned unchanged.
        /// </summary>
        private int NearestRowOrColumn(int current, int prev, int next, int bias)
        {
            if (prev == next) // nothing to decide
                return current;
            if (prev < 0) // no prev, next always wins
                return next < 0 ? current : ((bias < 0) ? -1 : next);
            if (next < 0) // no next, prev always wins
                return (bias > 0) ? -1 : prev;
            if (bias < 0)
                return (current == next) ? current : prev; // use previous unless it is next
            if (bias > 0)
                return (current == prev) ? current : next; // use next unless it is prev
            // The distances are compared with a strict less-than, so when the target is equally
            // far from prev and next, next wins.
            return (current - prev < next - current) ? prev : next; // use closer one if both are available
        }

        /// <summary>
        /// Retrieves the row for the specified row number.
        /// </summary>
        /// <param name="rowNumber">Row number.</param>
        /// <returns>DisplayRow object containing information about the row</returns>
        public DisplayGridRow GetRow(int rowNumber)
        {
            Validate();

            // rowNumber must lie in the active range; otherwise the index is out of bounds and the
            // array access throws.
            return mActiveRows[rowNumber - mActiveRange.Value.Row];
        }

        /// <summary>
        /// Retrieves the column for the specified column number.
        /// </summary>
        /// <param name="columnNumber">Column number.</param>
        /// <returns>DisplayColumn object containing information about the column</returns>
        public DisplayGridColumn GetColumn(int columnNumber)
        {
            Validate();

            return mActiveColumns[columnNumber - mActiveRange.Value.Column];
        }

        /// <summary>
        /// Converts the sheet rectangle of a cell, minus the top and left headers, to cell coordinates.
        /// </summary>
        /// <param name="location">The cell that is contained in the rectangle.</param>
        /// <returns>The cell containing the cell coordinates.</returns>
        /// <remarks>
        /// This method will return a rectangle with an empty Left, Right, Top, and Bottom if the Location is outside of the range of the currently visible sheet area.
        /// </remarks>
        public Rectangle CellToSheetNoHeader(SolmetorCellLocation location)
        {
            Validate();

            Rectangle rect = new Rectangle();

            // top and height:
            // find current row, and range:
            if (!mActiveRange.Value.ContainsRow(location.Row))
                return new Rectangle();
            // Top is measured from the first active row, with hidden rows adding nothing, and zoom
            // is already applied.
            DisplayGridRow currRow = GetRow(location.Row);

            // compute top of scrolled sheet:
            rect.Y = currRow.Top;
            rect.Height = currRow.Height;

            // left and width:
            // find current column, and range:
            if (!mActiveRange.Value.ContainsColumn(location.Column))
                return new Rectangle();
            DisplayGridColumn currColumn = GetColumn(location.Column);

            // compute left of sheet:
            rect.X = currColumn.Left;
            rect.Width = currColumn.Width;

            return rect;
        }

        /// <summary>
        /// Converts the sheet rectangle of a range, minus the top and left headers, to cell coordinates.
        /// </summary>
        /// <param name="range">The range that is contained in the rectangle.</param>
        /// <returns>The rectangle containing the cell coordinates.</returns>
        /// <remarks>
        /// This method will return a rectangle with an empty Left, Right, Top, and Bottom if the Range is outside of the range of the currently visible sheet area.
        /// </remarks>
        internal Rectangle CellToSheetNoHeader(SolmetorCellRange range)
        {
            // to support hidden rows and columns, compute each end of the rectangle individually
            Rectangle rect1 = CellToSheetNoHeader(range.Location);
            // Each corner is looked up separately so hidden rows and columns inside the range add
            // no size. If a corner lies outside the active range, its rectangle is empty and the
            // merged size is not meaningful.
            Rectangle rect2 = CellToSheetNoHeader(range.LastLocation);

            // merge the two ends
            return new Rectangle(rect1.Left, rect1.Top, rect2.Right - rect1.Left, rect2.Bottom - rect1.Top);
        }

        /// <summary>
        /// Compute the nonHidden location from a cell location that is within the ActiveRange.
        /// </summary>
        /// <param name="cellLocation">The cell location in the Sheet to convert</param>
        /// <returns>The nonHidden location, or SolmetorCellLocation.Invalid if the cellLocation isn't shown.</returns>
        public SolmetorCellLocation CellToNonHidden(SolmetorCellLocation cellLocation)
        {
            Validate();

            int row = CellToNonHiddenRow(cellLocation.Row);
            int column = CellToNonHiddenColumn(cellLocation.Column);

            if (row < 0 || column < 0)
            {
                return SolmetorCellLocation.Invalid;
            }

            return new SolmetorCellLocation(row, column);
        }

        /// <summary>
        /// Compute the range of nonHidden cells from a range of active cells.
        /// </summary>
        /// <param name="cellRange">The range of cells to convert.</param>
        /// <returns>The nonHidden cell range containing locations for all of the cellRange that are not hidden, or SolmetorCellRange.Empty if none are shown.</returns>
        public SolmetorCellRange CellToNonHidden(SolmetorCellRange cellRange)
        {
            Validate();

            var first = CellToNonHidden(cellRange.Location);
            var last = CellToNonHidden(cellRange.LastLocation);

            if (!first.IsValid || !last.IsValid)
            {
                return SolmetorCellRange.Empty;
            }

            // Size is (width, height), so columns come first. The range covers all visible indices
            // between the two corners.
            SolmetorCellRange result = new SolmetorCellRange(first, new Size(last.Column - first.Column + 1, last.Row - first.Row + 1));

            return result;
        }

        /// <summary>
        /// Compute the active cell location from a nonHidden location.
        /// </summary>
        /// <param name="nonHiddenLocation">The nonHidden cell location.</param>
        /// <returns>The active cell location, or SolmetorCellLocation.Invalid if the nonHiddenLocation is outside the ActiveRange.</returns>
        public SolmetorCellLocation NonHiddenToCell(SolmetorCellLocation nonHiddenLocation)
        {
            Validate();

            int row = NonHiddenToCellRow(nonHiddenLocation.Row);
            int column = NonHiddenToCellColumn(nonHiddenLocation.Column);

            if (row < 0 || column < 0)
            {
                SolmetorCellLocation rv = SolmetorCellLocation.Invalid;
                return rv;
            }

            SolmetorCellLocation result = new SolmetorCellLocation(row, column);

            return result;
        }

        /// <summary>
        /// Compute the range of active cells from a range of nonHidden cells.
        /// </summary>
        /// <param name="nonHiddenRange">The nonHidden cell range to convert</param>
        /// <returns>The range of cells within the ActiveRange corresponding to the nonHiddenRange, or SolmetorCellRange.Empty if none of the nonHiddenRange is in the ActiveRange.</returns>
        public SolmetorCellRange NonHiddenToCell(SolmetorCellRange nonHiddenRange)
        {
            Validate();

            int row = NonHiddenToCellRow(nonHiddenRange.Row);
            int column = NonHiddenToCellColumn(nonHiddenRange.Column);
            int lastRow = NonHiddenToCellRow(nonHiddenRange.LastRow);
            int lastColumn = NonHiddenToCellColumn(nonHiddenRange.LastColumn);

            // A corner outside the non-hidden list returns -1, and that makes the whole range
            // empty.
            if (row < 0 || column < 0 || lastRow < row || lastColumn < column)
                return SolmetorCellRange.Empty;

            return new SolmetorCellRange(mActiveRange.SheetDef, row, column, lastRow - row + 1, lastColumn - column + 1);
        }

        /// <summary>
        /// Compute the nonHidden row from an active sheet row.
        /// </summary>
        /// <param name="cellRow">The row in the ActiveRange to convert.</param>
        /// <returns>The index in the nonHidden list, or -1 if the cellRow is hidden.</returns>
        public int CellToNonHiddenRow(int cellRow)
        {
            Validate();

            // This is a linear search. The list is sorted by row number, but the loop does not
            // take advantage of that.
            for (int i = 0; i < mNonHiddenRows.Length; i++)
            {
                if (GetNonHiddenRow(i).Number == cellRow)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Compute the nonHidden column from an active sheet column.
        /// </summary>
        /// <param name="cellColumn">The column in the ActiveRange to convert.</param>
        /// <returns>The index in the nonHidden list, or -1 if the cellColumn is hidden.</returns>
        public int CellToNonHiddenColumn(int cellColumn)
        {
            Validate();

            for (int i = 0; i < mNonHiddenColumns.Length; i++)
            {
                if (GetNonHiddenColumn(i).Number == cellColumn)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Compute the active sheet row from a nonHidden row.
        /// </summary>
        /// <param name="nonHiddenRow">The row in the nonHidden list to convert.</param>
        /// <returns>The index in the sheet (of the ActiveRange), or -1 if the nonHiddenRow is outside the list.</returns>
        public int NonHiddenToCellRow(int nonHiddenRow)
        {
            Validate();

            if (nonHiddenRow >= 0 && nonHiddenRow < mNonHiddenRows.Length)
            {
                return mNonHiddenRows[nonHiddenRow].Number;
            }

            return -1;
        }

        /// <summary>
        /// Compute the active sheet column from a nonHidden column.
        /// </summary>
        /// <param name="nonHiddenColumn">The column in the nonHidden list to convert.</param>
        /// <returns>The index in the sheet (of the ActiveRange), or -1 if the nonHiddenColumn is outside the list.</returns>
        public int NonHiddenToCellColumn(int nonHiddenColumn)
        {
            Validate();

            if (nonHiddenColumn >= 0 && nonHiddenColumn < mNonHiddenColumns.Length)
            {
                return mNonHiddenColumns[nonHiddenColumn].Number;
            }

            return -1;
        }

        // Update to recompute cell sizes:
        protected override void Update()
        {
            // i is declared outside the loops because, once a loop ends, it equals LastRow+1 (or
            // LastColumn+1) and indexes the closing boundary entry.
            int i;

            // rows:
            mActiveRows = new DisplayGridRow[mActiveRange.Value.Rows];
            // The array is indexed by absolute sheet row, so entries below the active range's
            // first row stay 0. The extra slot holds the bottom edge of the last row.
            mRowSheetLocations = new int[mActiveRange.Value.LastRow + 2];
            mUnscaledRowHeights = new int[mActiveRange.Value.LastRow + 1];

            ArrayList non_hidden_rows = new ArrayList();
            int top = 0;     // top of current row in sheet
            for (i = mActiveRange.Value.Row; i <= mActiveRange.Value.LastRow; i++)
            {
                // find size of this row
                int height_unscaled = mRowColumnSizes.RowHeights[i - mActiveRange.Value.Row];

                // build row descriptor
                DisplayGridRow row = new DisplayGridRow(i, top, height_unscaled, mGridScale.Value);

                // record row in array indexed by current row's index relative to active range
                mActiveRows[i - mActiveRange.Value.Row] = row;

                // record row in array indexed by sheetdef's index
                mRowSheetLocations[i] = top;
                // A hidden row keeps its boundary at the same top as the next row and adds no
                // height.
                mUnscaledRowHeights[i] = row.HeightUnscaled;

                // update working variables
                if (!row.Hidden)
                {
                    // Row.Height is already scaled, so top accumulates scaled pixels. For example,
                    // heights of 20 and 30 at scale 1.5 give tops of 0, 30 and 75.
                    top += row.Height;
                    non_hidden_rows.Add(row);
                }
            }

            // finish off row sheetLocations array with last row bottom
            mRowSheetLocations[i] = top;

            // convert collection of non-hidden rows to an array
            mNonHiddenRows = (DisplayGridRow[])non_hidden_rows.ToArray(typeof(DisplayGridRow));

            // columns:
            mActiveColumns = new DisplayGridColumn[mActiveRange.Value.Columns];
            mColumnSheetLocations = new int[mActiveRange.Value.LastColumn + 2];
            mUnscaledColumnWidths = new int[mActiveRange.Value.LastColumn + 1];

            ArrayList non_hidden_columns = new ArrayList();
            int left = 0;    // left of current column in sheet
            for (i = mActiveRange.Value.Column; i <= mActiveRange.Value.LastColumn; i++)
            {
                // find size of this column
                int width_unscaled = mRowColumnSizes.ColumnWidths[i - mActiveRange.Value.Column];

                // build column descriptor
                DisplayGridColumn column = new DisplayGridColumn(i, left, width_unscaled, mGridScale.Value);

                // record column in array indexed by current column based on active range
                mActiveColumns[i - mActiveRange.Value.Column] = column;

                // record column in array indexed by sheetdef's index
                mColumnSheetLocations[i] = left;
                mUnscaledColumnWidths[i] = column.WidthUnscaled;

                // update working variables
                if (!column.Hidden)
                {
                    left += column.Width;
                    non_hidden_columns.Add(column);
                }
            }

            // finish off column sheetLocations array with last column right
            mColumnSheetLocations[i] = left;

            // convert collection of non-hidden columns to an array
            mNonHiddenColumns = (DisplayGridColumn[])non_hidden_columns.ToArray(typeof(DisplayGridColumn));

            // Listeners are notified only after every array has been rebuilt, so handlers never
            // see a mix of old and new rows and columns.
            OnChanged();
        }

        /// <summary>
        /// To be used only by unit tests!!!
        /// </summary>
        internal void InvalidateAll()
        {
            Invalidate(true);   // refresh children, too
        }

        // data members:
        SolmetorInSightDisplay mDisplay;
        /// <summary>
        /// Entry 0 is the first row or column of the active range, not sheet row or column 0.
        /// </summary>
        DisplayGridRow[] mActiveRows = new DisplayGridRow[0];           // 0-based by grid, not index in sheet
        DisplayGridColumn[] mActiveColumns = new DisplayGridColumn[0];       // 0-based by grid, not index in sheet
        DisplayGridRow[] mNonHiddenRows = new DisplayGridRow[0];       // 0-based by grid, not index in sheet
        DisplayGridColumn[] mNonHiddenColumns = new DisplayGridColumn[0];       // 0-based by grid, not index in sheet
        int[] mUnscaledColumnWidths = new int[0];
        int[] mUnscaledRowHeights = new int[0];
        int[] mRowSheetLocations = new int[0];          // sheet pixel positions of the row boundaries
        int[] mColumnSheetLocations = new int[0];       // sheet pixel positions of the column boundaries
        private readonly DisplayActiveRange mActiveRange;
        private readonly DisplayRowColumnSizes mRowColumnSizes;
        private readonly DisplayGridScale mGridScale;
    }
#pragma warning restore 649
}
