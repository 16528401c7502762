/*
 * Builds and maintains the hosted controls for the cells shown in the grid, stored in a
 * TelvarenHashArray that is read by location hash code or by position. Each Update merges the
 * display cells against the stored controls. A control whose location and cell type still match is
 * reused with the fresh cell. Controls for locations that no longer qualify are removed from the
 * controller, and new ones come from AddGridControl. The merge relies on the controls being in
 * location hash code order, matching the order of the cells. After any change, each control's
 * count of empty columns to its right is recomputed for DisplayGridControls.
 */
using System;
using System.Collections;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Explorer.Diagnostics;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
namespace Cognex.InSight.Controls.Display.Internal
{
	internal sealed class DisplayGridControlsArray : DynamicValueComputed, IEnumerable
	{
		private readonly SolmetorInSightDisplay mDisplay;
		private readonly DisplayActiveRange mActiveRange;
		private readonly DisplayGrid mGrid;
		private readonly DisplayCells mCells;
		private readonly DisplayVisibleRange mVisibleRange;
		private readonly DisplayActiveCellTags mActiveCellTags;
		/// <summary>
		/// A negative row means no explicit range, so IncludedRange falls back to the visible
		/// range; the int.MinValue start keeps that fallback until a range is set.
		/// </summary>
		private SolmetorCellRange mIncludedRange = new SolmetorCellRange(int.MinValue, int.MinValue, 0, 0);
		internal TelvarenHashArray mControls = new TelvarenHashArray();
		public GridControl this[SolmetorCellLocation location]
		{
			get
			{
				Validate();
				// Lookup is by the location's hash code, not by position.
				return (GridControl)mControls.GetItem(location.GetHashCode());
			}
		}
		public GridControl this[int index]
		{
			get
			{
				Validate();
				return (GridControl)mControls[index];
			}
		}
		public int Count
		{
			get
			{
				Validate();
				return mControls.Count;
			}
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			Validate();
			return ((IEnumerable)mControls).GetEnumerator();
		}
		/// <summary>
		/// A range with a non-negative row pins the controls to it, and one with a negative row
		/// returns to the visible range. The setter runs Update at once.
		/// </summary>
		public SolmetorCellRange IncludedRange
		{
			get
			{
				if (mIncludedRange.Row >= 0)
				{
					return mIncludedRange;
				}
				return mVisibleRange.Value;
			}
			set
			{
				mIncludedRange = value;
				Update();
			}
		}
		public DisplayGridControlsArray(SolmetorInSightDisplay display, DisplayActiveRange activeRange, DisplayGrid grid, DisplayCells cells, DisplayVisibleRange visibleRange, DisplayActiveCellTags activeCellTags) : base(new DynamicValue[]
		{
			activeRange,
			grid,
			cells,
			visibleRange,
			activeCellTags
		})
		{
			mDisplay = display;
			mActiveRange = activeRange;
			mGrid = grid;
			mCells = cells;
			mVisibleRange = visibleRange;
			mActiveCellTags = activeCellTags;
			// Build the controls immediately so they exist before any input changes.
			Update();
		}
		protected override void Update()
		{
			SolmetorInSightDisplayController.TraceVerbose("UpdateGridControls");
            using (SolmetorTrace.Draw.Display.TraceBlock("DisplayUpdateControls"))
            {
                // No cells: every hosted control is dropped, and OnChanged is raised only if there
                // were any.
                if (mCells.Value == null)
                    {
                        if (mControls.Count > 0)
                        {
                            mDisplay.Controller.RemoveAllHostControls();
                            mControls.Clear();
                            OnChanged();
                        }

                        return;
                    }

                    // flag records whether the list changed; num is a cursor into mControls, the
                    // merge position for the current cell.
                    bool flag = false;
                    int num = -1;
                    for (int i = 0; i < mCells.Value.Count; i++)
                    {
                        SolmetorCell solmetorCell = mCells.Value[i];
                        if (solmetorCell.Location.Sheet.Index == IncludedRange.Sheet.Index)
                        {
                            // A cell gets a control only if it is inside the included range, is
                            // not empty, and its row and column do not have zero size.
                            if (IncludedRange.Contains(solmetorCell.Location) && !(solmetorCell is SolmetorCellEmpty) && mGrid.RowHeight(solmetorCell.Location.Row) != 0 && mGrid.ColumnWidth(solmetorCell.Location.Column) != 0)
                            {
                                int hashCode = solmetorCell.Location.GetHashCode();
                                bool reused = false;
                                // Advance the cursor to this cell's slot. A control at the same
                                // location with the same cell type is reused; one with another
                                // type is removed and replaced below. A control whose hash is at
                                // or past this cell's ends the scan, so the new one goes before
                                // it. A smaller hash belongs to a location that no longer
                                // qualifies, so it is removed and num steps back to reread the
                                // slot.
                                while (true)
                                {
                                    num++;
                                    if (num >= mControls.Count)
                                    {
                                        break;
                                    }
                                    GridControl gridControl = (GridControl)mControls[num];
                                    if (gridControl.Location == solmetorCell.Location)
                                    {
                                        if (gridControl.Cell.GetType() == solmetorCell.GetType())
                                        {
                                            gridControl.Cell = solmetorCell;
                                            reused = true;
                                        }
                                        else
                                        {
                                            RemoveAt(num);
                                        }

                                        break;
                                    }

                                    if (gridControl.Location.GetHashCode() >= hashCode)
                                    {
                                        break;
                                    }

                                    RemoveAt(num);
                                    flag = true;
                                    num--;
                                }

                                if (!reused)
                                {
                                    int countBefore = mControls.Count;
                                    AddGridControl(solmetorCell, i);
                                    // Cell types with no control class add nothing; stepping num
                                    // back keeps the cursor from passing the control still waiting
                                    // at that slot.
                                    if (mControls.Count == countBefore)
                                    {
                                        num--;
                                    }
                                    flag = true;
                                }
                            }
                            else if (solmetorCell.Location.Row > IncludedRange.LastRow)
                            {
                                // Rows past the included range end the scan, which depends on the
                                // cells being ordered by row.
                                break;
                            }
                        }
                    }

                    // Controls beyond the cursor matched no cell in this pass.
                    for (int num2 = mControls.Count - 1; num2 > num; num2--)
                    {
                        RemoveAt(num2);
                        flag = true;
                    }

                    // Empty-column counts depend on neighbours, so all are recomputed after any
                    // add or remove; reusing a control alone raises no OnChanged.
                    if (flag)
                    {
                        foreach (GridControl item in mControls)
                        {
                            SetSubsequentEmptyColumns(item);
                        }

                        OnChanged();
                    }
            }
        }

		internal void InvalidateAll()
		{
			// With no stored controls, the next Update can reuse none and creates each control
			// anew.
			mControls.Clear();
			Invalidate(true);
		}
		private void SetSubsequentEmptyColumns(GridControl ctl)
		{
			// By default the control may extend to the last column of the active range. The first
			// later non-empty cell on the same sheet and row cuts that short. Example: control in
			// column 2, active range ending at column 10, next non-empty cell in column 5 gives 2
			// (columns 3 and 4); with no further cell on the row it stays 8.
			ctl.SubsequentEmptyColumns = mActiveRange.Value.LastColumn - ctl.Column;
			int num = mCells.Value.IndexOf(ctl.Location);
			while (num + 1 < mCells.Value.Count)
			{
				SolmetorCell solmetorCell = mCells.Value[++num];
				if (solmetorCell is SolmetorCellEmpty)
				{
					continue;
				}
				if (solmetorCell.Location.Sheet.Index != ctl.Sheet)
				{
					break;
				}
				if (solmetorCell.Location.Row != ctl.Row)
				{
					break;
				}
				ctl.SubsequentEmptyColumns = solmetorCell.Location.Column - ctl.Column - 1;
				break;
			}
		}
		private void RemoveAt(int index)
		{
			// The controller removes the hosted control for this location before the entry leaves
			// the list.
			GridControl gridControl = (GridControl)mControls[index];
			((ISolmetorDisplayContext)mDisplay.Controller).RemoveControl(gridControl.Location, null);
			mControls.RemoveAt(index);
		}
		/// <summary>
		/// Picks the control class from the cell type. Order matters where types nest:
		/// SolmetorCellAuthorize is checked inside the SolmetorCellString branch. Cell types with no branch
		/// get no control.
		/// </summary>
		private void AddGridControl(SolmetorCell cell, int cellIndex)
		{
			// Tag and format come from the active cell tags the same way DisplayGridControls
			// refreshes them.
			SolmetorCellTag tag = mActiveCellTags.Value[cell.Location];
			SolmetorCellFormat format = SolmetorCellFormat.FromTag(tag);
			GridControl value;
			if (cell is SolmetorCellFloat)
			{
				value = new GridFloat((ISolmetorDisplayContext)mDisplay.Controller, (SolmetorCellFloat)cell, tag, format);
			}
			else if (cell is SolmetorCellInt)
			{
				value = new GridFloat((ISolmetorDisplayContext)mDisplay.Controller, (SolmetorCellInt)cell, tag, format);
			}
			else if (cell is SolmetorCellString)
			{
				SolmetorCellString validatorCell = (SolmetorCellString)cell;
				if (cell is SolmetorCellAuthorize)
				{
					value = new GridAuthorizeButton(mDisplay.Controller, validatorCell, tag, format);
				}
				else
				{
					value = new GridString(mDisplay.Controller, validatorCell, tag, format);
				}
			}
			else if (cell is SolmetorCellButton)
			{
				value = new GridButton(mDisplay.Controller, (SolmetorCellButton)cell, tag, format);
			}
			else if (cell is SolmetorCellEditGraphic)
			{
				value = new GridEditGraphicButton(mDisplay.Controller, (SolmetorCellEditGraphic)cell, tag, format);
			}
			else if (cell is SolmetorCellDialog)
			{
				value = new GridDialogButton(mDisplay.Controller, (SolmetorCellDialog)cell, tag, format);
			}
			else if (cell is SolmetorCellLink)
			{
				value = new GridLinkButton(mDisplay.Controller, (SolmetorCellLink)cell, tag, format);
			}
			else if (cell is SolmetorCellSelect)
			{
				value = new GridSelectButton(mDisplay.Controller, (SolmetorCellSelect)cell, tag, format);
			}
			else if (cell is SolmetorCellWizard)
			{
				value = new GridWizardButton(mDisplay.Controller, (SolmetorCellWizard)cell, tag, format);
			}
			else if (cell is SolmetorCellListBox)
			{
				value = new GridListBox(mDisplay.Controller, (SolmetorCellListBox)cell, tag, format);
			}
			else if (cell is SolmetorCellColorLabel)
			{
				value = new GridColorLabel(mDisplay.Controller, (SolmetorCellColorLabel)cell, tag, format);
			}
			else if (cell is SolmetorCellStatus || cell is SolmetorCellStatusLight)
			{
				value = new GridStatus(mDisplay.Controller, cell, tag, format);
			}
			else if (cell is SolmetorCellMultiStatus)
			{
				value = new GridMultiStatus(mDisplay.Controller, (SolmetorCellMultiStatus)cell, tag, format);
			}
			else if (cell is SolmetorCellCheckBox)
			{
				value = new GridCheckBox(mDisplay.Controller, (SolmetorCellCheckBox)cell, tag, format);
			}
			else if (cell is SolmetorCellEditString)
			{
				value = new GridTextBox(mDisplay.Controller, (SolmetorCellEditString)cell, tag, format);
			}
			else if (cell is SolmetorCellEditInt)
			{
				value = new GridNumberBox((ISolmetorDisplayContext)mDisplay.Controller, (SolmetorCellEditInt)cell, tag, format);
			}
			else if (cell is SolmetorCellEditFloat)
			{
				value = new GridNumberBox((ISolmetorDisplayContext)mDisplay.Controller, (SolmetorCellEditFloat)cell, tag, format);
			}
			else if (cell is SolmetorCellChart)
			{
				value = new GridChart(mDisplay.Controller, (SolmetorCellChart)cell, tag, format);

			}
			else if (cell is SolmetorCellOcrMaxAutoTune)
			{
				value = new GridOcrMaxAutoTuneButton(mDisplay.Controller, (SolmetorCellOcrMaxAutoTune)cell, tag, format);
			}
			else
			{
				return;
			}
			mControls.StoreItem(value);
		}
	}
}
