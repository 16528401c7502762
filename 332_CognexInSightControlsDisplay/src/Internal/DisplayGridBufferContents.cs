/*
 * Paints the grid area of the display into the image buffer owned by the grid background. That
 * covers each cell's control with its comment, EasyTag, OPC and privilege flags, purple outlines
 * of dialog ranges, reference-range outlines with resize handles, a two-pixel bevelled border and
 * a lock icon. Draw is the full pass, and Update calls it when the grid is shown and the
 * background isn't degenerate. The Value getter instead paints only the controls not yet marked
 * Drawn. Draw, DrawCells, DrawDialogRanges and DrawReferenceRanges each save buffer.Clip, narrow
 * it and restore it before returning, and GridControl.Drawn is the shared state that lets
 * incremental passes skip cells already painted.
 */
using System;
using System.Drawing;
using System.Reflection;

using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Cell;

using Trace = System.Diagnostics.Trace;
using System.Globalization;
using Cognex.Explorer.Diagnostics;

namespace Cognex.InSight.Controls.Display.Internal
{
	// Encapsulates the contents of a grid area in an image buffer.
	//-----------------------------------------------------------------------------
	internal sealed class DisplayGridBufferContents : DynamicValueComputed
	{
		//---------------------------------------------------------------------------
		public DisplayGridBufferContents(
			DisplaySheet sheet,
			DisplayGridBufferBackground gridBufferBackground,
			DisplayGridDimensions gridDimensions,
			DisplayCellDimensions cellDimensions,
			DisplayUserAccess userAccess,
			DisplaySelectionProtection selectionProtection,
			DisplayJobProtection jobProtection,
			DisplayHeaderSize headerSize,
			DisplayColors colors,
			DisplayFormulaTextBoxVisible formulaTextBoxVisible,
			DisplayStateStack stateStack,
			DisplayGridControls gridControls,
			DisplayCurrentCell currentCell,
			DisplayCurrentCellExpression currentCellExpression,
			DisplayReferenceRanges referenceRanges,
			DisplayCellsRectangle cellsRectangle,
			DisplayActiveRange activeRange,
			DisplayDefaultFormat defaultFormat,
			DisplayShowCustomViewNow showCustomViewNow,
			DisplayShowGridNow showGridNow,
			DisplayShowEntireSheet showEntireSheet,
			DisplayDialogCells dialogCells,
			DisplayDrawnCellsRectangle drawnCellsRectangle)
			: base(new DynamicValue[] {
			sheet,
			gridBufferBackground,
			gridDimensions,
			cellDimensions,
			userAccess,
			selectionProtection,
			jobProtection,
			headerSize,
			colors,
			formulaTextBoxVisible,
			stateStack,
			gridControls,
			currentCell,
			currentCellExpression,
			referenceRanges,
			cellsRectangle,
			activeRange,
			defaultFormat,
			showCustomViewNow,
			showGridNow,
			showEntireSheet,
			dialogCells,
			drawnCellsRectangle,
		} )
		{
			// Every dependency passed to the base class is also kept in a field so drawing can
			// read its current value.
			mSheet = sheet;
			mGridBufferBackground = gridBufferBackground;
			mGridDimensions = gridDimensions;
			mCellDimensions = cellDimensions;
			mUserAccess = userAccess;
			mSelectionProtection = selectionProtection;
			mJobProtection = jobProtection;
			mHeaderSize = headerSize;
			mColors = colors;
			mFormulaTextBoxVisible = formulaTextBoxVisible;
			mStateStack = stateStack;
			mGridControls = gridControls;
			mCurrentCell = currentCell;
			mCurrentCellExpression = currentCellExpression;
			mReferenceRanges = referenceRanges;
			mCellsRectangle = cellsRectangle;
			mActiveRange = activeRange;
			mDefaultFormat = defaultFormat;
			mShowCustomViewNow = showCustomViewNow;
			mShowGridNow = showGridNow;
			mShowEntireSheet = showEntireSheet;
			mDialogCells = dialogCells;
			mDrawnCellsRectangle = drawnCellsRectangle;
		}

		//---------------------------------------------------------------------------
		public ISolmetorImageBuffer Value
		{
			get
			{
				// The controls are validated first, so the collection that DrawCells iterates is
				// brought up to date before any painting.
				mGridControls.Validate();

				// When this value is already valid, only controls whose Drawn flag is clear are
				// painted over the existing background. Otherwise Validate is called. The
				// background buffer is returned either way.
				if (IsValid)
				{
					using (SolmetorTrace.Draw.Display.TraceBlock("DisplayGrid"))
					{
						ISolmetorImageBuffer contents = mGridBufferBackground.Value;
						// The buffer's default font is set to the scaled default format before
						// cells are drawn; DrawCells changes it per control and restores this same
						// font afterwards.
						contents.DefaultFont = mDefaultFormat.Value.ScaledFont;

						using (SolmetorTrace.Draw.Display.TraceBlock("DisplayGridControls"))
						{
							DrawCells(contents, false);
						}
					}
				}
				else
				{
					Validate();
				}
				return mGridBufferBackground.Value;
			}
		}

		//---------------------------------------------------------------------------
		public bool IsDegenerate
		{
			get
			{
				return mGridBufferBackground.IsDegenerate;
			}
		}

		//---------------------------------------------------------------------------
		protected override void Update()
		{
			// A hidden grid or a degenerate background means Draw is skipped, so nothing is
			// painted and OnChanged isn't raised.
			if ( mShowGridNow.Value && !mGridBufferBackground.IsDegenerate )
			{
				Draw(mGridBufferBackground.Value, false);
			}
		}

		//---------------------------------------------------------------------------
		public void Draw(ISolmetorImageBuffer buffer, bool fullRepaint)
		{
			// The caller's clip is kept and intersected with the grid's own size anchored at the
			// origin, so nothing is painted past the grid even if the caller's clip is larger; the
			// caller's clip is put back at the end.
			SolmetorClippingRegion previousClip = buffer.Clip;
			buffer.Clip = SolmetorClippingRegion.Intersect(
				previousClip, new Rectangle(Point.Empty, mGridDimensions.GridBounds.Size));

			using (SolmetorTrace.Draw.Display.TraceBlock("DisplayGrid"))
			{
				// A full repaint first redraws the background itself, so cells are painted over a
				// fresh background; cells are then redrawn regardless of their Drawn flags.
				if ( fullRepaint )
                {
                    mGridBufferBackground.Draw(buffer, true);
                }

				buffer.DefaultFont = mDefaultFormat.Value.ScaledFont;

				using (SolmetorTrace.Draw.Display.TraceBlock("DisplayGridControls"))
				{
					DrawCells(buffer, true);

					// Dialog ranges are outlined only when the entire sheet is shown.
					if ( mShowEntireSheet.Value )
					{
						DrawDialogRanges(buffer);
					}
				}

				using (SolmetorTrace.Draw.Display.TraceBlock("DisplayGridLines"))
				{
					// Reference ranges and the border are drawn after the cells, so they are
					// painted on top of them.
					DrawReferenceRanges(buffer);

					DrawBorder(buffer);
				}

				// if there are locked cells in the selection display the locked icon
				// this has to be before the clip is restored because we're drawing outside the grid border
				if ( mSelectionProtection.ContainsLockedCells && mUserAccess.HasModifyPermission("IS.EDITJOB") )
				{
					// Both icons are loaded together on first use into static fields shared by
					// every instance, so checking one for null covers both.
					if ( mLockIconProtected == null )
					{
						mLockIconProtected = SolmetorImageBuffer.FromResource(Assembly.GetExecutingAssembly(),
							"Cognex.InSight.Controls.Display.SelectionLockedProtected.bmp");
						mLockIconUnprotected = SolmetorImageBuffer.FromResource(Assembly.GetExecutingAssembly(),
							"Cognex.InSight.Controls.Display.SelectionLockedUnprotected.bmp");
					}

					ISolmetorImageBuffer lockIcon = mJobProtection.IsProtected ? mLockIconProtected : mLockIconUnprotected;
					// The icon is square and is never taller than its bitmap or than the header
					// height minus 5. It sits 3 pixels in from the header's right edge and 4
					// pixels down. Example: a 40×20 header and a 16-pixel bitmap give size min(16,
					// 15) = 15 at x = 40 − 3 − 15 = 22.
					int lockIconSize = Math.Min(lockIcon.Size.Height, mHeaderSize.ScaledSize.Height - 5);
					Rectangle lockIconDest = new Rectangle(
						mHeaderSize.ScaledSize.Width - 3 - lockIconSize, 4, lockIconSize, lockIconSize) ;
					// The whole bitmap is scaled into the square destination, with white passed as
					// the transparent color.
					buffer.DrawImageTransparent(lockIcon, lockIconDest,
						new Rectangle(Point.Empty, lockIcon.Size), Color.White);
				}

				buffer.Clip = previousClip;
			}

			// Listeners are notified after every Draw, whether Update or an outside caller
			// requested it.
			OnChanged();
		}
		//---------------------------------------------------------------------------
		private void DrawOpcFlag(ISolmetorImageBuffer buffer, int x, int y, SolmetorCellLocation location)
		{
            // Blue is routed through GetDrawColor, so the flag takes the cell's selection tint and
            // is grayed in monochrome mode.
            Color color = mColors.GetDrawColor(location, Color.Blue);

			// Draw 4px lines
			for ( int light = 4; light > 0; light--)
			{
				buffer.DrawLine(color, x - light, y, x, y);
				y--;
			}
			// Draw 1 pixel at the end
			buffer.SetPixel(x, y, color);
		} // End DrawOPCFlag

		//---------------------------------------------------------------------------
		private void DrawCells(ISolmetorImageBuffer buffer, bool forceRedraw)
		{
			SolmetorInSightDisplayController.TraceVerbose("DrawCells");

			SolmetorCellLocation currentCell;
			// While the formula text box is visible, the control at the current cell is left out
			// of this pass; otherwise the comparison is made against SolmetorCellLocation.Invalid.
			if ( mFormulaTextBoxVisible.Value )
			{
				currentCell = mCurrentCell.Value;
			}
			else
			{
				currentCell = SolmetorCellLocation.Invalid;
			}

			SolmetorClippingRegion previousClip = buffer.Clip;

			Rectangle clipBounds;
			// Without a clip, the bounds cover the whole positive coordinate range.
			if ( buffer.Clip != null)
			{
				clipBounds = buffer.Clip.GetBounds();
			}
			else
			{
				clipBounds = new Rectangle( 0, 0, Int32.MaxValue, Int32.MaxValue);
			}

			int drawn = 0;
			foreach ( GridControl control in mGridControls )
			{
				// A control is painted if it hasn't been drawn yet or the pass is forced; the
				// non-short-circuit | evaluates both sides.
				if ( (control.Drawn == false | forceRedraw) && !(currentCell == control.Location))
				{
					// Controls entirely outside the clip bounds are skipped and keep their Drawn
					// flag, so a later pass can still paint them.
					if (control.OuterBounds.IntersectsWith(clipBounds))
					{
						buffer.DefaultFont = control.Format.ScaledFont;
						// Each control draws inside the intersection of its own clip and the
						// caller's clip.
						SolmetorClippingRegion combinedClip = SolmetorClippingRegion.Intersect(control.Clip, previousClip);
						buffer.Clip = combinedClip;
						using (SolmetorTrace.Draw.Display.TraceBlock("DisplayGridControlsDrawing"))
						{
							control.Draw(buffer);
						}
						if ( control.Comment != null )
						{
							// The combined clip is set again before each flag, so every flag is
							// drawn within it whatever the previous drawing call left in
							// buffer.Clip.
							buffer.Clip = combinedClip;
							// Flags sit on the cell's corners: comment at top-right, EasyTag at
							// bottom-left, OPC at bottom-right and custom privilege at top-left.
							mGridBufferBackground.DrawCommentFlag(buffer,
								control.Bounds.Right - 1, control.Bounds.Top, control.Location, control.Comment);
						}
						// EasyTag flags need a license as well as a tag; OPC flags need the
						// visible permission checked below and are hidden in custom view.
						if ( SolmetorLicense.IsLicensed() && control.EasyTag != null)
						{
							buffer.Clip = combinedClip;
							mGridBufferBackground.DrawEasyTagFlag(buffer,
								control.Bounds.Left, control.Bounds.Bottom - 1, control.Location,
								control.EasyTag);
						}
						if (mUserAccess.HasVisiblePermission("ISE.OPS") && !mShowCustomViewNow.Value && control.OpcTag != null)
						{
							DrawOpcFlag(buffer, control.Bounds.Right - 1, control.Bounds.Bottom - 1, control.Location);
						}
						if ( control.UserDefinedPrivilegeTag != null)
						{
							buffer.Clip = combinedClip;
							mGridBufferBackground.DrawCustomPrivilegeFlag(buffer,
								control.Bounds.Left, control.Bounds.Top, control.Location);
						}
						// The clip is cleared before the combined region is disposed, so the
						// buffer doesn't keep a reference to the disposed region; the caller's
						// clip is restored after the loop.
						buffer.Clip = null;
						combinedClip.Dispose();
						// Marking the control drawn lets the next non-forced pass skip it; drawn
						// counts the controls painted in this pass for the trace.
						control.Drawn = true;
						drawn++;
					} // End If
				} // End If
			} // End ForEach
			// The per-control fonts and clips are undone here, leaving the buffer with the default
			// font and the caller's clip.
			buffer.DefaultFont = mDefaultFormat.Value.ScaledFont;

			buffer.Clip = previousClip;
			// The summary line is written only when verbose tracing is on and at least one control
			// was drawn.
			if ( SolmetorInSightDisplayController.mTrace.TraceVerbose && drawn > 0)
			{
				Trace.Indent();
				SolmetorInSightDisplayController.TraceVerbose("Drew " + drawn.ToString(CultureInfo.CurrentCulture) + " controls out of " +
					mGridControls.Count.ToString(CultureInfo.CurrentCulture) + " total");
				Trace.Unindent();
			}
		}

		//---------------------------------------------------------------------------
		private void DrawDialogRanges(ISolmetorImageBuffer buffer)
		{
			SolmetorClippingRegion previousClip = buffer.Clip;
			// Rectangle is a struct, so Intersect narrows only this local copy. The drawn-cells
			// area is cut down to the current clip bounds when a clip exists, and then it is used
			// as the clip for the outlines.
			Rectangle drawnCellsRectangle = mDrawnCellsRectangle.Value;
			if ( buffer.Clip != null )
			{
				drawnCellsRectangle.Intersect(previousClip.GetBounds());
			}
			buffer.Clip = new SolmetorClippingRegion(drawnCellsRectangle);
			foreach ( SolmetorCellDialog dialogCell in mDialogCells.Value )
			{
				// Each dialog range is converted from cell coordinates to grid coordinates and
				// then to client coordinates before the visibility test; visible ones get a
				// 3-pixel purple outline.
				Rectangle bounds = mGridDimensions.GridToClient(mCellDimensions.CellToGrid(dialogCell.DialogRange));
				if ( drawnCellsRectangle.IntersectsWith(bounds))
				{
					buffer.DrawRectangle(Color.Purple, bounds.X, bounds.Y, bounds.Width, bounds.Height, 3);
				}
			}
			buffer.Clip = previousClip;
		}

		//---------------------------------------------------------------------------
		private void DrawReferenceRanges(ISolmetorImageBuffer buffer)
		{
			// A null array means there are no reference ranges to draw, and the clip is left
			// untouched.
			if ( mReferenceRanges.Value == null )
			{
				return;
			}
			SolmetorClippingRegion previousClip = buffer.Clip;
			buffer.Clip = SolmetorClippingRegion.Intersect(mCellsRectangle.Value, previousClip);
			// Iterating from the last index down paints index 0 last, so earlier ranges end up on
			// top where outlines overlap.
			for ( int i = mReferenceRanges.Value.Length - 1 ; i >= 0 ; i-- )
			{
				SolmetorReferenceRange referenceRange = mReferenceRanges.Value[i];
				// Only ranges that have a valid location and are contained in the active range are
				// drawn. Each one is first replaced by the nearest non-hidden range before it is
				// converted to grid coordinates.
				if ( referenceRange.Range.Location.IsValid && mActiveRange.Value.Contains(referenceRange.Range))
				{
					Rectangle bounds = mReferenceRanges.GetReferenceRangeBoundary(
						mCellDimensions.CellToGrid(mSheet.GetNearestNonHiddenRange(referenceRange.Range)));
					SolmetorInSightDisplayController.TraceVerbose("Drawing reference range " + i.ToString(CultureInfo.CurrentCulture) + " at " + bounds.ToString());
					if ( referenceRange.Highlight )
					{
						// A highlighted outline is thicker. It is shifted in by the difference
						// between the two thicknesses and shrunk by the same amount. Example: if
						// the highlight thickness were 3 and the normal thickness 2, a range at
						// (10,10,40,20) would be drawn at (11,11,39,19).
						int offset = (DisplayReferenceRanges.ReferenceRangeThicknessHighlight - DisplayReferenceRanges.ReferenceRangeThicknessNormal);
						buffer.DrawRectangle(referenceRange.Color,
							bounds.X + offset, bounds.Y + offset,
							bounds.Width - offset, bounds.Height - offset,
							DisplayReferenceRanges.ReferenceRangeThicknessHighlight);
					}
					else
					{
						buffer.DrawRectangle(referenceRange.Color,
							bounds.X, bounds.Y, bounds.Width, bounds.Height,
							DisplayReferenceRanges.ReferenceRangeThicknessNormal);
					}
					if( referenceRange.AllowResize)
					{
						// Resizable ranges get filled handles in the range's own color, computed
						// from the same non-hidden grid rectangle as the outline.
						Rectangle[] sizeHandles = mReferenceRanges.GetReferenceRangeSizeHandles(
							mCellDimensions.CellToGrid(mSheet.GetNearestNonHiddenRange(referenceRange.Range)));
						for( int j = 0; j < sizeHandles.Length; j++)
						{
							buffer.FillRectangle(referenceRange.Color, sizeHandles[j]);
						}
					}
				}
			}
			buffer.Clip = previousClip;
		}

		//---------------------------------------------------------------------------
		private void DrawBorder(ISolmetorImageBuffer buffer)
		{
			SolmetorInSightDisplayController.TraceVerbose("DrawBorder");

			// Draws a two-pixel bevel: two lines along the top and left in the light highlight
			// color, and two along the bottom and right in the border color. Example: border
			// bounds of 100×50 give right = 99 and bottom = 49, so the outer top line runs from
			// (0,0) to (98,0) and the outer right line from (99,48) up to (99,0).
			int right = mGridDimensions.BorderBounds.Width - 1;
			int bottom = mGridDimensions.BorderBounds.Height - 1;
			buffer.DrawLine(mColors.ControlLtHighlightColor, 0, 0, right - 1, 0);
			buffer.DrawLine(mColors.ControlLtHighlightColor, 1, 1, right - 2, 1);
			buffer.DrawLine(mColors.ControlLtHighlightColor, 0, 0, 0, bottom);
			buffer.DrawLine(mColors.ControlLtHighlightColor, 1, 1, 1, bottom - 1);
			buffer.DrawLine(mColors.GridBorderColor, right, bottom, 1, bottom);
			buffer.DrawLine(mColors.GridBorderColor, right, bottom - 1, 2, bottom - 1);
			buffer.DrawLine(mColors.GridBorderColor, right, bottom - 1, right, 0);
			buffer.DrawLine(mColors.GridBorderColor, right - 1, bottom - 1, right - 1, 1);
		}

		//---------------------------------------------------------------------------
		private readonly DisplaySheet mSheet;
		private readonly DisplayGridBufferBackground mGridBufferBackground;
		private readonly DisplayGridDimensions mGridDimensions;
		private readonly DisplayCellDimensions mCellDimensions;
		private readonly DisplayUserAccess mUserAccess;
		private readonly DisplaySelectionProtection mSelectionProtection;
		private readonly DisplayJobProtection mJobProtection;
		private readonly DisplayHeaderSize mHeaderSize;
		private readonly DisplayColors mColors;
		private readonly DisplayFormulaTextBoxVisible mFormulaTextBoxVisible;
		private DisplayStateStack mStateStack;
		private readonly DisplayGridControls mGridControls;
		private readonly DisplayCurrentCell mCurrentCell;
		private DisplayCurrentCellExpression mCurrentCellExpression;
		private readonly DisplayReferenceRanges mReferenceRanges;
		private readonly DisplayCellsRectangle mCellsRectangle;
		private readonly DisplayActiveRange mActiveRange;
		private readonly DisplayDefaultFormat mDefaultFormat;
		private readonly DisplayShowCustomViewNow mShowCustomViewNow;
		private readonly DisplayShowGridNow mShowGridNow;
		private readonly DisplayShowEntireSheet mShowEntireSheet;
		private readonly DisplayDialogCells mDialogCells;
		private readonly DisplayDrawnCellsRectangle mDrawnCellsRectangle;
		// to avoid recreating these in the loop, we store them here.
		static private ISolmetorImageBuffer mLockIconProtected = null;
		static private ISolmetorImageBuffer mLockIconUnprotected = null;

		SolmetorCellLocation mReferenceLocation = SolmetorCellLocation.Invalid;
	}
}
