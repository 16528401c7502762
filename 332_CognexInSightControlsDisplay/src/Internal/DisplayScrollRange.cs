/*
 * Computes the grid's scroll range: a cell range from row and column 0 whose counts are the number
 * of scroll positions needed for the last rows and columns to come fully into view. It starts with
 * all non-hidden rows and columns, removes from the end as many as fit in the visible area, then
 * adds one back. The area is the grid's border bounds in custom view and the cells rectangle
 * otherwise. OnChanged is raised only when the computed range differs from the stored one.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace Cognex.InSight.Controls.Display.Internal
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    internal sealed class DisplayScrollRange : DynamicValueComputed
    {
        private readonly DisplaySheet mSheet;
        private readonly DisplayCellsRectangle mCellsRectangle;
        private readonly DisplayGridDimensions mGridDimensions;
        private readonly DisplayShowCustomViewNow mShowCustomViewNow;

        private SolmetorCellRange mValue;

        public DisplayScrollRange(DisplaySheet sheet,
            DisplayCellsRectangle cellsRectangle, DisplayGridDimensions gridDimensions, DisplayShowCustomViewNow showCustomViewNow)
            : base(sheet, cellsRectangle, gridDimensions, showCustomViewNow)
        {
            this.mSheet = sheet;
            this.mCellsRectangle = cellsRectangle;
            this.mGridDimensions = gridDimensions;
            this.mShowCustomViewNow = showCustomViewNow;
        }

        public SolmetorCellRange Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

        protected override void Update()
        {
            SolmetorCellRange cellRange;

            // With no visible rows or columns the range is Empty and no fitting is done.
            if (mSheet.NonHiddenRows.Length == 0 || mSheet.NonHiddenColumns.Length == 0)
            {
                cellRange = SolmetorCellRange.Empty;
            }
            else
            {
                cellRange = new SolmetorCellRange(
                    mSheet.SheetDef,
                    0, 0,
                    mSheet.NonHiddenRows.Length,
                    mSheet.NonHiddenColumns.Length
                    );

                Rectangle remainingArea;
                if (mShowCustomViewNow.Value)
                {
                    remainingArea = mGridDimensions.BorderBounds;
                }
                else
                {
                    remainingArea = mCellsRectangle.Value;
                }

                // Walks back from the last row while each one fits in the remaining height,
                // dropping one scroll position per row that fits; the first row that does not fit
                // stops the walk.
                for (int row = cellRange.LastRow; row >= 0; --row)
                {
                    DisplayGridRow gridRow = mSheet.NonHiddenRows[row];
                    if (remainingArea.Height < gridRow.Height)
                        break;
                    remainingArea.Height -= gridRow.Height;
                    --cellRange.Rows;
                }

                for (int column = cellRange.LastColumn; column >= 0; --column)
                {
                    DisplayGridColumn gridColumn = mSheet.NonHiddenColumns[column];
                    if (remainingArea.Width < gridColumn.Width)
                        break;
                    remainingArea.Width -= gridColumn.Width;
                    --cellRange.Columns;
                }

                // sheet should always fully display at least one row/column and contain cells

                cellRange.Rows = Math.Min(cellRange.Rows + 1, mSheet.NonHiddenRows.Length);
                // Example for rows, and columns work the same way: 10 rows of 20 pixels in 65
                // pixels of height. The last three fit and leave 5, so Rows becomes 7, then 8 with
                // one added back. If every row fits, Rows reaches 0 and becomes 1. If none fits,
                // it stays 10 and the cap keeps it at 10.
                cellRange.Columns = Math.Min(cellRange.Columns + 1, mSheet.NonHiddenColumns.Length);
            }

            if (mValue != cellRange)
            {
                mValue = cellRange;
                OnChanged();
            }
        }
    }
}
