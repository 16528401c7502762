/*
 * Computes which non-hidden rows and columns fit on screen. It starts at the scroll position with
 * a zero size and converts the display rectangle to sheet units. It then counts the rows whose top
 * lies above the rectangle's bottom and the columns whose left edge lies before its right. The
 * custom view measures against the grid's border bounds, and the normal view against the cells
 * rectangle.
 */
using System.Drawing;
using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal {
	sealed class DisplayVisibleRangeNonHidden : DynamicValueComputed {
		readonly DisplayScrollPosition mScrollPosition;
		readonly DisplaySheet mSheet;
		readonly DisplayGrid mGrid;
		readonly DisplayCellsRectangle mCellsRectangle;
		readonly DisplayGridDimensions mGridDimensions;
		readonly DisplayShowCustomViewNow mShowCustomViewNow;
		SolmetorCellRange mValue;

		public DisplayVisibleRangeNonHidden(DisplayScrollPosition scrollPosition, DisplaySheet sheet, DisplayGrid grid, DisplayCellsRectangle cellsRectangle, DisplayGridDimensions gridDimensions, DisplayShowCustomViewNow showCustomViewNow)
			: base(new DynamicValue[] { scrollPosition, sheet, grid, cellsRectangle, gridDimensions, showCustomViewNow }) {
			mScrollPosition = scrollPosition;
			mSheet = sheet;
			mGrid = grid;
			mCellsRectangle = cellsRectangle;
			mGridDimensions = gridDimensions;
			mShowCustomViewNow = showCustomViewNow;
		}

		public SolmetorCellRange Value {
			get {
				Validate();
				return mValue;
			}
		}

		protected override void Update() {
			// The zero size stays when the sheet has no non-hidden rows or columns.
			SolmetorCellRange visibleRangeNonHidden = new SolmetorCellRange(mScrollPosition.Value, new Size(0, 0));
			if (mSheet.NonHiddenRows.Length > 0 && mSheet.NonHiddenColumns.Length > 0) {
				// convert grid rect to sheet units
				Rectangle cellsRectBorderBounds;
				if (mShowCustomViewNow.Value) {
					cellsRectBorderBounds = mGrid.GridToSheet(mGridDimensions.BorderBounds);
				} else {
					cellsRectBorderBounds = mGrid.GridToSheet(mCellsRectangle.Value);
				}

				// determine vertical extent of NonHiddenRange of visible cells, assuming contiguity of non-hidden rows
				for (int r = mScrollPosition.Value.Row; r < mSheet.NonHiddenRows.Length; r++)
					if (mSheet.GetNonHiddenRow(r).Top < cellsRectBorderBounds.Bottom)
						visibleRangeNonHidden.Rows++;
					else
						break;
				// determine horizontal extent of NonHiddenRange of visible cells, assuming contiguity of non-hidden columns
				for (int c = mScrollPosition.Value.Column; c < mSheet.NonHiddenColumns.Length; c++)
					if (mSheet.GetNonHiddenColumn(c).Left < cellsRectBorderBounds.Right)
						visibleRangeNonHidden.Columns++;
					else
						break;
			}

			// OnChanged is raised only when the computed range differs from the stored one.
			if (mValue != visibleRangeNonHidden) {
				mValue = visibleRangeNonHidden;
				OnChanged();
			}
		}

	}
}
