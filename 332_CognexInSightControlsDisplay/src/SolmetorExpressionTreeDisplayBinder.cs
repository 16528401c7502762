using System;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Controls.Display
{
	/// <summary>
	/// Represents a class which can bind a display to a tree view to update a spreadsheet display
	/// with data from a tree view.
	/// </summary>
	public class SolmetorExpressionTreeDisplayBinder : IDisposable
	{
		/// <summary>
		/// The display and tree are held but never disposed here; the binder only attaches and
		/// detaches handlers, so the caller owns both controls.
		/// </summary>
		private readonly SolmetorInSightDisplay mDisplay;
		private readonly SolmetorExpressionTreeView mTree;
		/// <summary>
		/// Guards against re-entry: setting the tree's range can raise display SelectedRangeChanged
		/// again, and this flag stops that loop.
		/// </summary>
		private bool mUpdating;

		/// <summary>
		/// Initializes a new instance of the <see cref="SolmetorExpressionTreeDisplayBinder"/> class.
		/// </summary>
		/// <param name="display">The SolmetorInSightDisplay needed to bind to the spreadsheet.</param>
		/// <param name="tree">The SolmetorExpressionTreeView needed to bind to the spreadsheet.</param>
		public SolmetorExpressionTreeDisplayBinder(SolmetorInSightDisplay display, SolmetorExpressionTreeView tree)
		{
			mDisplay = display;
			mTree = tree;
			// Every handler attached here must be detached in Dispose, or the controls keep this
			// binder alive and keep driving each other.
			mDisplay.InSightChanged += _display_InSightChanged;
			mDisplay.SelectedRangeChanged += display_SelectedRangeChanged;
			mDisplay.MouseMove += _display_MouseMove;
			mDisplay.MouseLeave += _display_MouseLeave;
			mTree.ItemClick += tree_ItemClick;
			mTree.MouseCellLocationChanged += _tree_MouseCellLocationChanged;
			mTree.PinnedChanged += tree_PinnedChanged;
		}

		/// <summary>
		/// Removes all event handlers.
		/// </summary>
		public void Dispose()
		{
			mDisplay.InSightChanged -= _display_InSightChanged;
			mDisplay.SelectedRangeChanged -= display_SelectedRangeChanged;
			mDisplay.MouseMove -= _display_MouseMove;
			mDisplay.MouseLeave -= _display_MouseLeave;
			mTree.ItemClick -= tree_ItemClick;
			mTree.MouseCellLocationChanged -= _tree_MouseCellLocationChanged;
			mTree.PinnedChanged -= tree_PinnedChanged;
		}

		/// <summary>
		/// Event handler for any new spreadsheet.
		/// </summary>
		/// <param name="sender">The object triggering the change of SolmetorInSight.</param>
		/// <param name="e">The event containing the new SolmetorInSight.</param>
		private void _display_InSightChanged(object sender, EventArgs e)
		{
			// The range is copied right after the new InSight, so the tree starts in step with the
			// display's current selection.
			mTree.InSight = mDisplay.InSight;
			mTree.SelectedRange = mDisplay.SelectedRange;
		}

		/// <summary>
		/// Event handler for the mouse leaving the spreadsheet control.
		/// </summary>
		/// <param name="sender">The object triggering the mouse leave.</param>
		/// <param name="e">The event describing the mouse leave event.</param>
		private void _display_MouseLeave(object sender, EventArgs e)
		{
			// An invalid location clears the tree highlight once the mouse is outside the display.
			mTree.HighlightLocation = SolmetorCellLocation.Invalid;
		}

		/// <summary>
		/// Event handler for movements inside the spreadsheet control.
		/// </summary>
		/// <param name="sender">The object triggering the mouse move.</param>
		/// <param name="e">The event describing the mouse move event.</param>
		private void _display_MouseMove(object sender, MouseEventArgs e)
		{
			SolmetorCellLocation cell = mDisplay.GetCellAtPoint(e.X, e.Y); // See what cell is under the mouse.
			mTree.HighlightLocation = cell; // Highlight that location.
		}

		/// <summary>
		/// Event handler for mouse movements inside the tree control.
		/// </summary>
		/// <param name="sender">The object triggering the mouse move.</param>
		/// <param name="e">The event describing the mouse move event.</param>
		private void _tree_MouseCellLocationChanged(object sender, EventArgs e)
		{
			if (mTree.MouseCellLocation.IsValid) // If it's a valid spot to highlight.
				mDisplay.HighlightRanges = new SolmetorReferenceRange[] // Highlight the cell the mouse is on.
					{new SolmetorReferenceRange(new SolmetorCellRange(mTree.MouseCellLocation), System.Drawing.Color.Orange, false, false, false, false, false)};
			else
				mDisplay.HighlightRanges = new SolmetorReferenceRange[] {}; // Nothing to highlight, highlight nothing.
		}

		/// <summary>
		/// Finds the cell of the dialog whose range contains the given location.
		/// </summary>
		/// <param name="inSight">The InSight containing the dialog.</param>
		/// <param name="cellLocation">The location to look for within a dialog.</param>
		/// <returns>The location of the dialog cell, or an invalid location if none is found.</returns>
		private static SolmetorCellLocation GetDialogCell(SolmetorInSight inSight, SolmetorCellLocation cellLocation)
		{
			// The first dialog whose range contains the location wins; overlapping dialog ranges
			// resolve by the order of Results.Cells.
			foreach (SolmetorCell resultsCell in inSight.Results.Cells)
			{
				SolmetorCellDialog dialogCell = resultsCell as SolmetorCellDialog;

				// This is a dialog cell whose range contains the location.
				if ((dialogCell != null) && dialogCell.DialogRange.Contains(cellLocation))
				{
					// Return that location.
					return dialogCell.Location;
				}
			}
			// Nothing suitable found.
			return SolmetorCellLocation.Invalid;
		}

		/// <summary>
		/// Event handler for a click in a tree cell.
		/// </summary>
		/// <param name="sender">The object triggering the tree click.</param>
		/// <param name="e">The event describing the tree click event.</param>
		private void tree_ItemClick(object sender, SolmetorExpressionTreeItemEventArgs e)
		{
			// Any exception from the lookup or from moving the selection is swallowed, so a failed
			// click leaves the display unchanged.
			try
			{
				SolmetorCellLocation location = e.CellLocation;

				// A blank has not been clicked on.
				if (location.IsValid)
				{
					// Check to see if the click range is in the visible display range.
					if (!mDisplay.ActiveRange.Contains(location))
					{
						// If not, find what cell in a dialog.
						SolmetorCellLocation dialogLocation = GetDialogCell(mDisplay.InSight, location);
						// If it found a dialog cell location.
						if (dialogLocation.IsValid)
						{
							// Use the dialog cell's location instead.
							location = dialogLocation;
						}
					}

					// Tested again after the dialog lookup: a cell outside the active range that
					// no dialog covers is ignored rather than selected.
					if (mDisplay.ActiveRange.Contains(location))
					{
						// Current cell, selection and scrolling are all set to the same location
						// so the click both selects the cell and brings it into view.
						mDisplay.CurrentCell = location;
						mDisplay.SelectedRange = new SolmetorCellRange(location);
						mDisplay.EnsureCellIsVisible(location);
					}
				}
			}
			catch (Exception)
			{}
		}

		/// <summary>
		/// Event handler for the pinning of the tree.
		/// </summary>
		/// <param name="sender">The object triggering the pinning state change.</param>
		/// <param name="e">The event describing the pinning state change.</param>
		private void tree_PinnedChanged(object sender, EventArgs e)
		{
			// Tree is not pinned.
			if (!mTree.Pinned)
				// Set the range to the display's selected range.
				mTree.SelectedRange = mDisplay.SelectedRange;
		}

		/// <summary>
		/// Event handler for any changes in the selected range on the display.
		/// </summary>
		/// <param name="sender">The object triggering the range change.</param>
		/// <param name="e">The object describing the range change.</param>
		private void display_SelectedRangeChanged(object sender, EventArgs e)
		{
			// It is not currently updating and the tree is not pinned.
			if (!mUpdating && !mTree.Pinned)
			{
				// Flag as updating.
				mUpdating = true;
				// The finally clears the flag even when the tree rejects the range, so later
				// selection changes are not blocked for good.
				try
				{
					// Update the selected range.
					mTree.SelectedRange = mDisplay.SelectedRange;
				}
				catch (Exception)
				{}
				finally
				{
					// Flag as no longer updating.
					mUpdating = false;
				}
			}
		}
	}
}
