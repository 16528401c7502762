/*
 * Converts between sheet coordinates, grid coordinates and cell locations, and caches every row
 * and column boundary in grid coordinates. The sheet-to-grid mapping adds the scaled header size
 * and the controller border width. It then subtracts the left or top of the first non-hidden
 * column or row at the current scroll position, and the reverse methods subtract the same offset.
 * Update runs that mapping over the sheet's row and column locations and raises OnChanged only
 * when either resulting array differs. RowHeight and ColumnWidth read the cached arrays, while the
 * conversion methods read the sheet and scroll position directly without calling Validate.
 */
using System.Drawing;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Gets the locations of the columns and rows in grid coordinates.
    /// This class also performs translation between spreadsheet and grid.
    /// </summary>
    internal sealed class DisplayGrid : DynamicValueComputed
    {
        private readonly DisplaySheet mSheet;
        private readonly DisplayScrollPosition mScrollPosition;
        private readonly DisplayHeaderSize mHeaderSize;
        private readonly DisplayActiveRange mActiveRange;
        /// <summary>
        /// Entries i and i+1 bound row i, as RowHeight reads them. Only Update fills this array.
        /// </summary>
        private int[] mRowGridLocations;
        private int[] mColumnGridLocations;

        public DisplayGrid(DisplaySheet sheet, DisplayScrollPosition scrollPosition, DisplayHeaderSize headerSize, DisplayActiveRange activeRange) :
            base(new DynamicValue[] { sheet, scrollPosition, headerSize, activeRange })
        {
            mSheet = sheet;
            mScrollPosition = scrollPosition;
            mHeaderSize = headerSize;
            mActiveRange = activeRange;
        }

        public int[] RowGridLocations
        {
            get
            {
                Validate();
                return mRowGridLocations;
            }
        }

        public int[] ColumnGridLocations
        {
            get
            {
                Validate();
                return mColumnGridLocations;
            }
        }

        public int RowHeight(int row)
        {
            Validate();
            // A negative row, or the last entry, which has no following boundary, gives a height
            // of 0 instead of throwing.
            if (row < 0 || row + 1 >= mRowGridLocations.Length)
            {
                return 0;
            }
            else
            {
                return mRowGridLocations[row + 1] - mRowGridLocations[row];
            }
        }

        public int ColumnWidth(int column)
        {
            Validate();
            if (column < 0 || column + 1 >= mColumnGridLocations.Length)
            {
                return 0;
            }
            else
            {
                return mColumnGridLocations[column + 1] - mColumnGridLocations[column];
            }
        }

        public int SheetToGridX(int x)
        {
            // Example with a header width of 40, a border width of 1 and a scroll column whose
            // Left is 300: sheet x 310 maps to 310 + 40 + 1 - 300 = 51. With no such column, the
            // scroll offset is left out.
            DisplayGridColumn column = mSheet.GetNonHiddenColumn(mScrollPosition.Value.Column);
            if (column != null)
            {
                return x + mHeaderSize.ScaledSize.Width + SolmetorInSightDisplayController.BorderWidth - column.Left;
            }
            return x + mHeaderSize.ScaledSize.Width + SolmetorInSightDisplayController.BorderWidth;
        }

        public int SheetToGridY(int y)
        {
            DisplayGridRow row = mSheet.GetNonHiddenRow(mScrollPosition.Value.Row);
            if (row != null)
            {
                return y + mHeaderSize.ScaledSize.Height + SolmetorInSightDisplayController.BorderWidth - row.Top;
            }
            return y + mHeaderSize.ScaledSize.Height + SolmetorInSightDisplayController.BorderWidth;
        }

        public Point SheetToGrid(Point pt)
        {
            return new Point(SheetToGridX(pt.X), SheetToGridY(pt.Y));
        }

        public Rectangle SheetToGrid(Rectangle rect)
        {
            return new Rectangle(SheetToGrid(rect.Location), rect.Size);
        }

        public int GridXToSheetX(int x)
        {
            DisplayGridColumn column = mSheet.GetNonHiddenColumn(mScrollPosition.Value.Column);
            int headerWidth = mHeaderSize.ScaledSize.Width;
            if (column != null)
            {
                // Exact inverse of SheetToGridX. With the same header of 40, border of 1 and
                // scroll Left of 300, grid x 51 returns 51 - (40 + 1 - 300) = 310.
                return x - (headerWidth + SolmetorInSightDisplayController.BorderWidth - column.Left);
            }
            return x - (headerWidth + SolmetorInSightDisplayController.BorderWidth);
        }

        public int GridYToSheetY(int y)
        {
            DisplayGridRow row = mSheet.GetNonHiddenRow(mScrollPosition.Value.Row);
            int headerHeight = mHeaderSize.ScaledSize.Height;
            if (row != null)
            {
                return y - (headerHeight + SolmetorInSightDisplayController.BorderWidth - row.Top);
            }
            return y - (headerHeight + SolmetorInSightDisplayController.BorderWidth);
        }

        public Point GridToSheet(Point pt)
        {
            return new Point(GridXToSheetX(pt.X), GridYToSheetY(pt.Y));
        }

        public Rectangle GridToSheet(Rectangle rect)
        {
            return new Rectangle(GridToSheet(rect.Location), rect.Size);
        }

        public Rectangle CellToSheet(SolmetorCellLocation location)
        {
            Rectangle sheet = new Rectangle();
            // A negative row stands for the header band. It is placed one header height above the
            // top of the row at the scroll grid offset, so it sits just above that row.
            if (location.Row < 0)
            {
                sheet.Y = mSheet.GetRow(mScrollPosition.GridOffset.Row).Top - mHeaderSize.ScaledSize.Height;
                sheet.Height = mHeaderSize.ScaledSize.Height;
            }
            else
            {
                // A row outside the active range gives an empty rectangle, even when the column
                // would be valid.
                if (!mActiveRange.Value.ContainsRow(location.Row))
                {
                    return new Rectangle();
                }
                sheet.Y = mSheet.GetRow(location.Row).Top;
                sheet.Height = mSheet.GetRow(location.Row).Height;
            }
            // A negative column likewise maps to the header band to the left of the column at the
            // scroll grid offset.
            if (location.Column < 0)
            {
                sheet.X = mSheet.GetColumn(mScrollPosition.GridOffset.Column).Left - mHeaderSize.ScaledSize.Width;
                sheet.Width = mHeaderSize.ScaledSize.Width;
            }
            else
            {
                if (!mActiveRange.Value.ContainsColumn(location.Column))
                {
                    return new Rectangle();
                }
                sheet.X = mSheet.GetColumn(location.Column).Left;
                sheet.Width = mSheet.GetColumn(location.Column).Width;
            }
            return sheet;
        }

        internal Rectangle CellToSheet(SolmetorCellRange range)
        {
            // The result runs from the top-left of the first cell to the bottom-right of the last,
            // so it covers every cell between them in sheet coordinates.
            Rectangle start = CellToSheet(range.Location);
            Rectangle end = CellToSheet(range.LastLocation);
            return new Rectangle(start.Left, start.Top, end.Right - start.Left, end.Bottom - start.Top);
        }

        public int SheetXToCellColumn(int sheetX)
        {
            // A negative x lies left of every column and returns int.MinValue. Past the last
            // non-hidden column the method returns int.MaxValue.
            if (sheetX < 0)
            {
                return int.MinValue;
            }
            // Scans in non-hidden order and returns the first column whose right edge exceeds
            // sheetX. This relies on the columns being ordered by Left, and it never returns a
            // hidden column.
            for (int i = 0; i < mSheet.NonHiddenColumns.Length; i++)
            {
                DisplayGridColumn column = mSheet.GetNonHiddenColumn(i);
                if (sheetX < (column.Left + column.Width))
                {
                    return column.Number;
                }
            }
            return int.MaxValue;
        }

        public int SheetYToCellRow(int sheetY)
        {
            if (sheetY < 0)
            {
                return int.MinValue;
            }
            // Same scan as for columns, over the non-hidden rows and using each row's bottom edge.
            for (int i = 0; i < mSheet.NonHiddenRows.Length; i++)
            {
                DisplayGridRow row = mSheet.GetNonHiddenRow(i);
                if (sheetY < (row.Top + row.Height))
                {
                    return row.Number;
                }
            }
            return int.MaxValue;
        }

        public SolmetorCellLocation SheetToCell(Point sheet)
        {
            return new SolmetorCellLocation(SheetYToCellRow(sheet.Y), SheetXToCellColumn(sheet.X));
        }

        protected override void Update()
        {
            // Both arrays are rebuilt on every call. The comparison below keeps OnChanged from
            // firing when the mapping gives the same values again.
            int[] rows = mSheet.RowSheetLocations;
            int[] gridRows = new int[rows.Length];
            for (int i = 0; i < rows.Length; i++)
            {
                gridRows[i] = SheetToGridY(rows[i]);
            }
            int[] columns = mSheet.ColumnSheetLocations;
            int[] gridColumns = new int[columns.Length];
            for (int i = 0; i < columns.Length; i++)
            {
                gridColumns[i] = SheetToGridX(columns[i]);
            }

            if (!ArrayComparer.ArraysAreEqual(mRowGridLocations, gridRows) || !ArrayComparer.ArraysAreEqual(mColumnGridLocations, gridColumns))
            {
                mRowGridLocations = gridRows;
                mColumnGridLocations = gridColumns;
                OnChanged();
            }
        }
    }
}
