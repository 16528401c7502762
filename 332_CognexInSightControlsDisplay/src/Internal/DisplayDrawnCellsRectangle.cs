/*
 * Computes and caches the area covered by the current sheet's non-hidden cells, in grid
 * coordinates and clipped to the cells rectangle. The value stays Empty when the sheet has no
 * non-hidden column or no non-hidden row. Changed is raised only when the area differs from the
 * cached one.
 */
using Cognex.InSight;
using System.Drawing;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Computed area of the display covered by the non-hidden cells of the sheet,
	/// clipped to the cells rectangle.
	/// </summary>
	sealed class DisplayDrawnCellsRectangle : DynamicValueComputed
	{
		private readonly DisplayGrid mGrid;
		private readonly DisplaySheet mSheet;
		private readonly DisplayCellsRectangle mCellsRectangle;

		private Rectangle mValue;

		public DisplayDrawnCellsRectangle( DisplayGrid grid, DisplaySheet sheet, DisplayCellsRectangle cellsRectangle )
			: base( grid, sheet, cellsRectangle )
		{
			mGrid = grid;
			mSheet = sheet;
			mCellsRectangle = cellsRectangle;
		}

		public Rectangle Value
		{
			get
			{
				Validate( );
				return mValue;
			}
		}

		protected override void Update( )
		{
			Rectangle rclt = Rectangle.Empty;

			// Both lists must be non-empty, because the first and last entries of each are read
			// below.
			if( mSheet.NonHiddenColumns.Length > 0 && mSheet.NonHiddenRows.Length > 0 )
			{
				// Built from the first non-hidden column's Left and row's Top, with the last
				// non-hidden column's Right and row's Bottom passed as the width and height
				// arguments.
				Rectangle sheetRclt = new Rectangle( mSheet.GetNonHiddenColumn( 0 ).Left, mSheet.GetNonHiddenRow( 0 ).Top,
					mSheet.GetNonHiddenColumn( mSheet.NonHiddenColumns.Length - 1 ).Right, mSheet.GetNonHiddenRow( mSheet.NonHiddenRows.Length - 1 ).Bottom );

				// The sheet rectangle is converted to grid coordinates, then clipped, and becomes
				// Empty if it misses the cells rectangle.
				rclt = mGrid.SheetToGrid( sheetRclt );
				rclt.Intersect( mCellsRectangle.Value );
			}

			if( mValue != rclt )
			{
				mValue = rclt;
				OnChanged( );
			}
		}
	}
}
