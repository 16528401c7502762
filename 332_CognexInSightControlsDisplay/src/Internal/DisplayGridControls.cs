/*
 * Keeps the state and layout of each hosted grid control in step with the current cell, the
 * selection, the cell tags and the grid geometry. Update recomputes everything from those inputs,
 * and the accessors call Validate before reading. Each pass walks the controls of
 * DisplayGridControlsArray in order. A chart takes the full width of its row and absorbs or
 * collapses the other controls on that row, while any other control may spread over the empty
 * columns to its right. Color changes arrive through an event and only refresh colors.
 */
using System;
using System.Collections;
using System.Drawing;
using Cognex.Explorer.Diagnostics;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
namespace Cognex.InSight.Controls.Display.Internal
{
	[SkipConstructorVerification]
	internal sealed class DisplayGridControls : DynamicValueComputed, IEnumerable
	{
		private readonly SolmetorInSightDisplay mDisplay;

		internal DisplayGridControlsArray mGridControlsArray;

		private DisplayActiveRange mActiveRange;

		private readonly DisplayGrid mGrid;

		private readonly DisplayCurrentCell mCurrentCell;

		private readonly DisplaySelectedRange mSelectedRange;

		private readonly DisplayActiveCellTags mActiveCellTags;

		private readonly DisplayCellsRectangle mCellsRectangle;

		private readonly DisplayColors mColors;

		private readonly DisplayShowGridNow mShowGridNow;

		public GridControl this[SolmetorCellLocation location]
		{
			get
			{
				Validate();
				return mGridControlsArray[location];
			}
		}
		public int Count
		{
			get
			{
				Validate();
				return mGridControlsArray.Count;
			}
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			Validate();
			return ((IEnumerable)mGridControlsArray).GetEnumerator();
		}
		/// <summary>
		/// The colors object is left out of the dependency list, so a color change does not rerun
		/// layout; mColors_Changed handles it instead.
		/// </summary>
		public DisplayGridControls(SolmetorInSightDisplay display, DisplayGridControlsArray gridControlsArray, DisplayActiveRange activeRange, DisplayGrid grid, DisplayCurrentCell currentCell, DisplaySelectedRange selectedRange, DisplayActiveCellTags activeCellTags, DisplayCellsRectangle cellsRectangle, DisplayColors colors, DisplayShowGridNow showGridNow) : base(new DynamicValue[]
		{
			gridControlsArray,
			activeRange,
			grid,
			currentCell,
			selectedRange,
			activeCellTags,
			cellsRectangle,
			showGridNow
		})
		{
			mDisplay = display;
			mGridControlsArray = gridControlsArray;
			mActiveRange = activeRange;
			mGrid = grid;
			mCurrentCell = currentCell;
			mSelectedRange = selectedRange;
			mActiveCellTags = activeCellTags;
			mCellsRectangle = cellsRectangle;
			mShowGridNow = showGridNow;
			mColors = colors;
			mColors.Changed += mColors_Changed;
		}
		protected override void Update()
		{
			// With the grid hidden nothing is laid out and OnChanged is not raised.
			if (!mShowGridNow.Value)
			{
				return;
			}
			using (SolmetorTrace.Draw.Display.TraceBlock("DisplayUpdateControlBounds"))
			{
				SolmetorInSightDisplayController.TraceVerbose("UpdateGridControlsBounds");
				for (int i = 0; i < mGridControlsArray.Count; i++)
				{
					GridControl gridControl = mGridControlsArray[i];
					gridControl.Current = (mCurrentCell.Value == gridControl.Location);
					gridControl.Selected = mSelectedRange.Value.Contains(gridControl.Location);
					SolmetorCellTag tag = mActiveCellTags.Value[gridControl.Location];
					SolmetorCellFormat format = SolmetorCellFormat.FromTag(tag);
					gridControl.SetTagAndFormat(tag, format);
					if (gridControl is GridChart)
					{
						GridChart gridChart = (GridChart)gridControl;
						// The chart spans the cells rectangle from left to right, and its own row
						// from that row's top to one unit above the next row; it gets the column
						// count of the included range.
						gridChart.SetBoundsAndColumns(Rectangle.FromLTRB(mCellsRectangle.Value.Left,mGrid.RowGridLocations[gridControl.Row],mCellsRectangle.Value.Right,mGrid.RowGridLocations[gridControl.Row + 1] - 1), mGridControlsArray.IncludedRange.Columns);
						gridChart.ClearSubCharts();
						// Earlier controls on the same row were already handled this pass; they
						// get zero columns so the chart covers them.
						for (int num = i - 1; num >= 0; num--)
						{
							GridControl gridControl2 = mGridControlsArray[num];
							if (gridControl2.Row != gridControl.Row)
							{
								break;
							}
							gridControl2.MaxColumns = 0;
							gridControl2.ValidateBoundsAndColumns(notifyChildrenOnly: true);
						}
						// Later controls on the same row are consumed here: charts become
						// sub-charts with empty bounds, and others get zero columns. Advancing i
						// makes the outer loop skip them, so their current, selected and tag state
						// is not refreshed.
						while (i < mGridControlsArray.Count - 1)
						{
							GridControl gridControl3 = mGridControlsArray[i + 1];
							if (gridControl3.Row != gridControl.Row)
							{
								break;
							}
							if (gridControl3 is GridChart)
							{
								gridControl3.SetBoundsAndColumns(Rectangle.Empty, 0);
								gridChart.AddSubChart((GridChart)gridControl3);
							}
							else
							{
								gridControl3.MaxColumns = 0;
								gridControl3.ValidateBoundsAndColumns(notifyChildrenOnly: true);
							}
							i++;
						}
						continue;
					}
					int num2 = gridControl.SubsequentEmptyColumns + 1;
					// A control may spill into its empty columns to the right, but not into a
					// selection that starts further along its row. Example: column 2 with 5 empty
					// columns gives 6; a selection on that row starting at column 4 caps it at 4 -
					// 2 = 2. A selection starting left of the control gives a negative difference,
					// which Max raises to 1.
					if (!mSelectedRange.Value.Contains(gridControl.Location) && mSelectedRange.Value.ContainsRow(gridControl.Row) && mSelectedRange.Value.LastColumn > gridControl.Column)
					{
						num2 = Math.Min(num2, Math.Max(1, mSelectedRange.Value.Column - gridControl.Column));
					}
					gridControl.MaxColumns = num2;
					gridControl.ValidateBoundsAndColumns(notifyChildrenOnly: true);
				}
			}
			OnChanged();
		}
		private void mColors_Changed(object sender, EventArgs e)
		{
			// Validate first so the colors go to the current set of controls.
			Validate();
			foreach (GridControl item in mGridControlsArray)
			{
				item.UpdateBackColor();
				item.UpdateForeColor();
			}
		}
	}
}
