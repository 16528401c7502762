/*
 * Handles mouse button, wheel and drag-and-drop input for a display that shows a cell grid over an
 * image. OnMouseDown tests a long chain of cases in order: restoring a minimized dialog, stopping
 * live acquisition, magnify and image-drag modes, graphics editing, privilege and grid-bounds
 * checks, the cell click event, double-click actions, reference range handles, divider resizing,
 * and finally selection. The gesture it starts is recorded in mMouseState, and OnMouseUp reads
 * that state to finish magnification, end an image drag, or commit a row height or column width
 * through the undo handler. OnMouseWheel maps the modifier keys to zoom commands or scrolling.
 * Drag-over and drop share HandleDragDrop, where the drop flag separates asking for an effect from
 * doing the work, and HandleFileDrop picks its action by file extension.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Cognex.Explorer.Framework;
    using Cognex.InSight;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Controls.Display.Resources;
    using Cognex.InSight.Controls.Internal;
    using Cognex.InSight.Internal;

    internal partial class SolmetorInSightDisplayController : ISolmetorDisplayContext, IDisposable, IInteractiveGraphicsDisplay
    {
        /// <summary>
        /// Works through the cases one at a time, and the first that applies returns. The returned
        /// flag comes from whichever exit is taken, and a SolmetorCommunicationException gives
        /// false. Most exits that start a gesture leave a MouseStates value in mMouseState for
        /// OnMouseUp to finish.
        /// </summary>
        public bool OnMouseDown(MouseEventArgs e)
        {
            try
            {
                var mouseLocation = new Point(e.X, e.Y);
                // Stored so later code such as IsZoomOut can read the button. OnMouseUp overwrites
                // it with its own event before reading it.
                mLastMouseEventArgs = e;
                // Capturing the mouse keeps move and up events coming to the display while a
                // gesture is in progress. OnMouseUp releases the capture.
                mDisplay.Capture = true;

                // If a dialog window is minimized, restore it on a left click.
                if (!ShiftKey && !ControlKey && (e.Button == MouseButtons.Left))
                {
                    // A left click with no Shift or Control only brings a minimized state dialog
                    // back. The click is then used up and does nothing else.
                    var dialog = this.StateDialog;
                    if (dialog != null && dialog.WindowState == FormWindowState.Minimized)
                    {
                        dialog.WindowState = FormWindowState.Normal;
                        return false;
                    }
                }

                // If the image is live, just stop it.
                if ((this.IsLiveAcquisition) && !ShiftKey && !ControlKey)
                {
                    // Any click without Shift or Control while live acquisition runs only stops
                    // it. The flag set next makes the following mouse down skip a second click, so
                    // a double-click that stops live does not also start an edit.
                    Edit.LiveAcquire.Activated = false;
                    mLiveCancelledWithClick = true;
                    return false;
                }

                // The flag is cleared on the next mouse down in every case. Only a multi-click
                // event (Clicks > 1) is dropped here, and a single click goes on normally.
                if (mLiveCancelledWithClick)
                {
                    mLiveCancelledWithClick = false;
                    if (e.Clicks > 1) return false;
                }

                TraceVerbose("OnMouseDown");
                using (TraceIndent())
                {
                    // Start magnifying a rectangle.
                    if (MouseMagnifyActive)
                    {
                        // Only the click centre is recorded here. OnMouseUp later zooms around
                        // mMouseMagnifyCenter, using either a zoom step or the dragged rectangle.
                        mMouseState.Value = MouseStates.MouseDraggingMagnifyRectangle;
                        mMouseMagnifyCenter = new Point(e.X, e.Y);
                        UpdateCursorFeedback();
                        return false;
                    }

                    // Start dragging the image.
                    if (MouseDragImageActive)
                    {
                        // The start point and the image offset at that moment are saved so
                        // movement can be measured against them. OnMouseUp only resets the state.
                        mMouseState.Value = MouseStates.MouseDraggingImage;
                        mMouseDragImageInitialClientPt = mouseLocation;
                        mMouseDragImageInitialOffset = mImageOffset.Value;
                        UpdateCursorFeedback();
                        return false;
                    }

                    // Get the grid control from the click position.
                    Point mouseCell = mGridDimensions.ClientToGrid(mouseLocation);
                    GridControl control = FindControl(mouseCell);

                    // In graphics editing the click goes on even without privilege. Every other
                    // state is stopped here when privilege is missing.
                    bool hasPrivilege = this.HasControlPrivilege(control);

                    // Not valid for display.
                    if (State != SolmetorDisplayState.EditingGraphics && !hasPrivilege) return false;

                    // Wait for a result here.
                    if (State == SolmetorDisplayState.Waiting || mJobLoadInProgress.Value) return true;

                    // Handle graphics editing clicks.
                    if (State == SolmetorDisplayState.EditingGraphics)
                    {
                        // A StateInfo handler, when set, gets the click instead of the interactive
                        // graphics. It receives the cursor point in sensor coordinates. If that
                        // point is null, the click is ignored but true is still returned.
                        if (StateInfo.OnMouseDown != null)
                        {
                            Point? cell = this.CursorSensorPoint;

                            if (cell.HasValue)
                            {
                                StateInfo.OnMouseDown(this, new SolmetorEditEventArgs(SolmetorCellLocation.Invalid, cell.Value, true));
                            }
                        }
                        else
                        {
                            // Without a custom handler the raw event goes to the interactive
                            // graphics, and the graphic status display is then refreshed.
                            mDisplay.InteractiveGraphics.OnMouseDown(e);

                            UpdateGraphicStatus(null, null);
                        }

                        return true;
                    }

                    // This check is needed again because graphics editing let a click through
                    // without privilege. Every path below needs the privilege.
                    if (!hasPrivilege) return false;

                    // Check if the mouse click is inside the grid.
                    Rectangle boundaryBounds = (new Rectangle(Point.Empty, mGridDimensions.GridBounds.Size));
                    if ((!mShowGridNow.Value) || (!boundaryBounds.Contains(mouseCell))) return true;

                    // mMouseControl may be null when no control lies under the pointer.
                    // mClickedControl is cleared again in OnMouseUp.
                    mMouseControl = control;
                    mClickedControl = mMouseControl;

                    // Handle a control+click on a dialog.
                    if (mShowEntireSheet.Value && ControlKey)
                    {
                        GridDialogButton button = mMouseControl as GridDialogButton;

                        if (button != null)
                        {
                            SolmetorCellRange range = ((SolmetorCellDialog)button.Cell).DialogRange;
                            ScrollPosition = range.Location;
                            CurrentCell = range.Location;
                            return true;
                        }

                        SolmetorCellDialog dialog = GetDialogContainingMouse();

                        if (dialog != null)
                        {
                            CurrentCell = dialog.Location;
                            EnsureCellIsVisible(CurrentCell);
                            return true;
                        }
                    }

                    // Outside reference-range and cell-value editing, a click anywhere on a
                    // control maps to the control's own Location. In those two states, or when no
                    // control was hit, the exact cell under the pointer is used.
                    if ((mMouseControl != null) && (State != SolmetorDisplayState.EditingReferenceRanges) &&
                        (State != SolmetorDisplayState.EditingCellValue))
                    {
                        mClickedLocation = mMouseControl.Location;
                    }
                    else
                    {
                        mClickedLocation = mCellDimensions.GridToCell(mouseCell);
                    }

                    // Listeners get the CellClickEvent with the cell at the clicked location. If a
                    // listener sets Handled, the method stops with false before any double-click,
                    // range or selection handling.
                    if (mCells.Value != null)
                    {
                        SolmetorCellClickEventArgs eventArgs = new SolmetorCellClickEventArgs(e, mClickedLocation, mCells.Value[mClickedLocation]);
                        mDisplay.OnEvent(SolmetorInSightDisplay.CellClickEvent, eventArgs);

                        if (eventArgs.Handled) return false;
                    }

                    // Header clicks give negative row or column values and still go on. Only
                    // locations marked invalid stop here.
                    if (!mClickedLocation.IsValid) return true;

                    // Edit double-clicked cells.
                    if (e.Clicks > 1)
                    {
                        // In the editing states a double-click accepts pending changes when that
                        // command is enabled. It returns false only if a state dialog is still
                        // open, and otherwise goes on to the range and selection checks.
                        switch (State)
                        {
                            case SolmetorDisplayState.EditingCellExpression:
                            case SolmetorDisplayState.EditingGraphics:
                            case SolmetorDisplayState.EditingReferenceRanges:
                            case SolmetorDisplayState.EditingCellValue:
                                {
                                    if (mDisplay.Edit.AcceptChanges.Enabled) AcceptChanges();
                                    if (StateDialog != null) return false;
                                    break;
                                }

                            default:
                                {
                                    // A double-click on a row divider auto-fits rows. If the
                                    // selection holds that row and spans the full active column
                                    // count, the whole selection is fitted. Otherwise only that
                                    // row, across the active columns, is fitted. Example: divider
                                    // at row 5 with rows 3–7 fully selected fits rows 3–7. The
                                    // method returns true even when SetRowHeight is disabled, so a
                                    // divider double-click never selects.
                                    int row = HitTestRowDivider(mouseLocation);
                                    if (row != -1)
                                    {
                                        if (mDisplay.Edit.SetRowHeight.Enabled)
                                        {
                                            if (mSelectedRange.Value.ContainsRow(row) && (mSelectedRange.Value.Columns == mActiveRange.Value.Columns))
                                            {
                                                AutoFitRowsAndColumns(mSelectedRange.Value, true, false, false);
                                            }
                                            else
                                            {
                                                AutoFitRowsAndColumns(new SolmetorCellRange(mActiveRange.Value.Sheet, row, mActiveRange.Value.Column, 1, mActiveRange.Value.Columns), true, false, false);
                                            }
                                        }
                                        return true;
                                    }

                                    // Column dividers follow the same rule with rows and columns
                                    // swapped. The selection is fitted only when it holds the
                                    // column and spans every active row.
                                    int column = HitTestColumnDivider(mouseLocation);
                                    if (column != -1)
                                    {
                                        if (mDisplay.Edit.SetColumnWidth.Enabled)
                                        {
                                            if (mSelectedRange.Value.ContainsColumn(column) && (mSelectedRange.Value.Rows == mActiveRange.Value.Rows))
                                            {
                                                AutoFitRowsAndColumns(mSelectedRange.Value, false, true, false);
                                            }
                                            else
                                            {
                                                AutoFitRowsAndColumns(new SolmetorCellRange(mActiveRange.Value.Sheet, mActiveRange.Value.Row, column, mActiveRange.Value.Rows, 1), false, true, false);
                                            }
                                        }

                                        return true;
                                    }

                                    // A double-click on the current cell opens expression editing.
                                    // Number boxes, buttons and check boxes whose cell shows no
                                    // error are passed over, so the control itself gets the click
                                    // further down.
                                    if (mDisplay.Edit.EditCellExpression.Enabled && (mClickedLocation == this.CurrentCell))
                                    {
                                        // expressions for labeled controls are edited in the controls
                                        if (((mMouseControl is GridNumberBox) ||
                                            (mMouseControl is GridButtonBase) ||
                                            (mMouseControl is GridCheckBox)) && !mMouseControl.Cell.Error)
                                            break;

                                        mDisplay.Edit.EditCellExpression.Execute();
                                        return false;
                                    }

                                    break;
                                }
                        }
                    }

                    // Check for reference range handles.
                    this.MouseReferenceRangeNumber = this.HitTestReferenceRange(mouseLocation, out mMouseReferenceRangeHandle);

                    if ((e.Button == MouseButtons.Left) && (this.MouseReferenceRangeNumber != -1))
                    {
                        SolmetorReferenceRange referenceRange = mReferenceRanges.GetReferenceRange(this.MouseReferenceRangeNumber);
                        // The move offset is the range origin minus the range cell nearest the
                        // pointer, so a drag keeps the grab point fixed. Example: a range at row
                        // 2, column 3 grabbed at row 4, column 5 gives an offset of (-2, -2).
                        var nearest = referenceRange.Range.GetNearest(mCellDimensions.GridToCell(mouseCell));
                        mMouseReferenceRangeMoveOffset = new SolmetorCellLocation(referenceRange.Range.Row - nearest.Row, referenceRange.Range.Column - nearest.Column);

                        // For a resize, the anchor is the corner opposite the grabbed handle.
                        // Top-left anchors the last location, top-right anchors the bottom-left
                        // cell, bottom-left anchors the top-right cell, and bottom-right anchors
                        // the range origin. Any other handle starts a move instead.
                        switch (mMouseReferenceRangeHandle)
                        {
                            case ReferenceRangeHandles.ResizeLeftTop:
                                mMouseReferenceRangeResizeAnchor = referenceRange.Range.LastLocation;
                                mMouseState.Value = MouseStates.MouseResizingReferenceRange;
                                break;

                            case ReferenceRangeHandles.ResizeRightTop:
                                mMouseReferenceRangeResizeAnchor = new SolmetorCellLocation(referenceRange.Range.LastRow, referenceRange.Range.Column);
                                mMouseState.Value = MouseStates.MouseResizingReferenceRange;
                                break;

                            case ReferenceRangeHandles.ResizeLeftBottom:
                                mMouseReferenceRangeResizeAnchor = new SolmetorCellLocation(referenceRange.Range.Row, referenceRange.Range.LastColumn);
                                mMouseState.Value = MouseStates.MouseResizingReferenceRange;
                                break;

                            case ReferenceRangeHandles.ResizeRightBottom:
                                mMouseReferenceRangeResizeAnchor = referenceRange.Range.Location;
                                mMouseState.Value = MouseStates.MouseResizingReferenceRange;
                                break;

                            default:
                                mMouseState.Value = MouseStates.MouseDraggingReferenceRange;
                                break;
                        }

                        return false;
                    }
                    else if ((mMouseControl is GridDialogButton) && IsMouseControlEnabled &&
                        (State == SolmetorDisplayState.EditingReferenceRanges))
                    {
                        mMouseControl.OnMouseDown(mouseCell);
                        return false;
                    }

                    // Check for an image reference range for single left click init.
                    if ((e.Button == MouseButtons.Left) && (mActiveRange.Value.Contains(mClickedLocation)))
                    {
                        // A single left click inside the active range can place a reference range
                        // that is not yet set. GetMouseDownMoveRangeIndex picks which range, or
                        // returns -1.
                        int index = GetMouseDownMoveRangeIndex();

                        if (index >= 0)
                        {
                            bool didShift = false;

                            // Shift with a range that is already placed skips placement. The click
                            // then falls through to selection, where Shift extends it.
                            if (ShiftKey && ReferenceRanges[index].Range.Location.IsValid)
                                didShift = true;

                            if (didShift == false)
                            {
                                SolmetorReferenceRange referenceRange = ReferenceRanges[index];
                                SolmetorCellRange presetRange;

                                MouseStates mouseState;
                                // A resizable range starts as a single cell at the click, anchored
                                // there and grown from its bottom-right handle. A fixed-size range
                                // keeps its size, is placed with its origin at the click, and is
                                // dragged by its centre.
                                if (referenceRange.AllowResize)
                                {
                                    presetRange = new SolmetorCellRange(mClickedLocation);
                                    mMouseReferenceRangeHandle = ReferenceRangeHandles.ResizeRightBottom;
                                    mMouseReferenceRangeResizeAnchor = mClickedLocation;
                                    mouseState = MouseStates.MouseResizingReferenceRange;
                                }
                                else
                                {
                                    presetRange = new SolmetorCellRange(mClickedLocation, referenceRange.Range.Size);
                                    mMouseReferenceRangeHandle = ReferenceRangeHandles.MoveCenter;
                                    mouseState = MouseStates.MouseDraggingReferenceRange;
                                }

                                // Shift when placing an unset range marks all four corners
                                // absolute.
                                if ((referenceRange.Range.Location.IsValid == false) && ShiftKey)
                                    referenceRange.AbsoluteRow = referenceRange.AbsoluteColumn = referenceRange.AbsoluteLastRow = referenceRange.AbsoluteLastColumn = true;

                                mMouseReferenceRangeMoveOffset = new SolmetorCellLocation();

                                // The preset is applied only if it fits inside the active range.
                                // The drag or resize state is set either way. Example: a fixed 2×3
                                // range clicked on the last active row would overflow, so its
                                // Range is left unchanged.
                                if (mActiveRange.Value.Contains(presetRange))
                                {
                                    mReferenceRangeCurrentCell = presetRange.Location;
                                    referenceRange.Range = presetRange;
                                }

                                this.MouseReferenceRangeNumber = index;
                                mMouseState.Value = mouseState;
                                return true;
                            }
                        }
                    }
                    
                    // Resizing a row or column needs HasConfigPermission.
                    if (this.HasConfigJobPermission && e.Button == MouseButtons.Left)
                    {
                        // Check for column dividers.
                        if (mDisplay.Edit.SetColumnWidth.Enabled)
                        {
                            int divider = HitTestColumnDivider(mouseLocation);
                            if (divider != -1)
                            {
                                mGridScrolling.SuspendUpdate = true;
                                mMouseState.Value = MouseStates.MouseResizingColumn;
                                mMouseResizeColumnNumber = divider;
                                return false;
                            }
                        }

                        // Check for row dividers.
                        if (mDisplay.Edit.SetRowHeight.Enabled)
                        {
                            int divider = HitTestRowDivider(mouseLocation);
                            if (divider != -1)
                            {
                                mGridScrolling.SuspendUpdate = true;
                                mMouseState.Value = MouseStates.MouseResizingRow;
                                mMouseResizeRowNumber = divider;
                                return false;
                            }
                        }
                    }

                    // Select rows, columns and cells.
                    if (State != SolmetorDisplayState.Normal &&
                        State != SolmetorDisplayState.EditingReferenceRanges &&
                        State != SolmetorDisplayState.EditingCellValue) return false;

                    // Deternime the enablement of grab select row and column
                    bool selectColumnEnabled = mDisplay.Edit.SelectColumn.Enabled;
                    bool selectRowEnabled = mDisplay.Edit.SelectRow.Enabled;
                    bool selectRowColumnEnabled = selectRowEnabled && selectColumnEnabled;

                    // A right click leaves the selection alone when it falls inside the selected
                    // range. It also does so when it hits an already-selected column header (row
                    // -1), an already-selected row header (column -1), or the corner while the
                    // whole active range is selected.
                    if (e.Button == MouseButtons.Right)
                    {
                        // Keep the current selection if the click falls inside it.
                        if (SelectedRange.Contains(mClickedLocation))
                        {
                            return true;
                        }

                        // Keep the selection if the clicked column or row is already selected.
                        if (selectColumnEnabled && (mClickedLocation.Row == -1))
                        {
                            if (SelectedRange.Contains(new SolmetorCellRange(mActiveRange.Value.Row, mClickedLocation.Column, mActiveRange.Value.Rows, 1)))
                            {
                                return true;
                            }
                        }

                        if (selectRowEnabled && (mClickedLocation.Column == -1))
                        {
                            if (SelectedRange.Contains(new SolmetorCellRange(mClickedLocation.Row, mActiveRange.Value.Column, 1, mActiveRange.Value.Columns)))
                            {
                                return true;
                            }
                        }

                        if (selectRowColumnEnabled && (mClickedLocation.Row == -1) && (mClickedLocation.Column == -1))
                        {
                            if (SelectedRange == mActiveRange.Value)
                            {
                                return true;
                            }
                        }
                    }

                    // Both coordinates negative (the corner) selects the sheet, a negative row
                    // selects a column, a negative column selects a row, and anything else selects
                    // a cell. Shift extends the selection. The matching drag state lets later
                    // movement grow it.
                    if ((mClickedLocation.Row < 0) && (mClickedLocation.Column < 0) && selectRowColumnEnabled)
                    {
                        SelectSheet();
                        mMouseState.Value = MouseStates.MouseDraggingSheet;
                    }
                    else if ((mClickedLocation.Row < 0) && selectColumnEnabled)
                    {
                        SelectColumn(mClickedLocation.Column, ShiftKey);
                        mMouseState.Value = MouseStates.MouseDraggingColumn;
                    }
                    else if ((mClickedLocation.Column < 0) && selectRowEnabled)
                    {
                        SelectRow(mClickedLocation.Row, ShiftKey);
                        mMouseState.Value = MouseStates.MouseDraggingRow;
                    }
                    else
                    {
                        SelectCell(mClickedLocation, ShiftKey, false);
                        mMouseState.Value = MouseStates.MouseClickedOnCell;
                    }

                    // When not read-only, every other grid control gets OnMouseDown first, so
                    // controls such as dialogs can react to clicks outside themselves. The clicked
                    // control gets the call last.
                    if (e.Button == MouseButtons.Left && this.HasControlPrivilege(control))
                    {
                        // Call OnMouseDown on all the grids (for things like dialogs).
                        if (!ReadOnly)
                        {
                            foreach (GridControl gridControl in mGridControls)
                            {
                                if (gridControl != mMouseControl)
                                {
                                    gridControl.OnMouseDown(mouseCell);
                                }
                            }
                        }

                        if (IsMouseControlEnabled)
                        {
                            // Finally call OnMouseDown on the control that we got the mouse click on, (if it exists).
                            mMouseControl.OnMouseDown(mouseCell);

                            // this call might reset the MouseState so we need to be able to handle that
                            return mMouseState.Value == MouseStates.MouseNormal;
                        }
                    }
                }

                return true;
            }
            catch (SolmetorCommunicationException)
            {
                // A lost connection to the sensor ends the click quietly with false.
                return false;
            }
        }

        /// <summary>
        /// Returns -1 while the insert-function dialog is open. While editing reference ranges with
        /// exactly one range, it returns 0 even if that range is already placed. Otherwise it
        /// returns the first range whose location is invalid, e.g. [placed, unset, unset] gives 1,
        /// and -1 if every range is placed or there are none.
        /// </summary>
        private int GetMouseDownMoveRangeIndex()
        {
            if (StateDialog is InsertFunctionDialog)
                return -1;

            if (ReferenceRanges != null)
            {
                if (State == SolmetorDisplayState.EditingReferenceRanges && ReferenceRanges.Length == 1)
                    return 0;

                for (int index = 0; index < ReferenceRanges.Length; ++index)
                {
                    if (!ReferenceRanges[index].Range.Location.IsValid)
                        return index;
                }
            }

            return -1;
        }

        /// <summary>
        /// A zoom-in or zoom-out brush decides the direction by itself. With any other brush, a
        /// right-button event means zoom out. On mouse up this is the released button, because
        /// OnMouseUp stores its event first.
        /// </summary>
        private bool IsZoomOut()
        {
            if (mMouseBrush == SolmetorDisplayMouseBrush.ZoomIn)
                return false;
            if (mMouseBrush == SolmetorDisplayMouseBrush.ZoomOut)
                return true;
            if (mLastMouseEventArgs.Button == MouseButtons.Right)
                return true;
            return false;
        }

        /// <summary>
        /// Releases the capture taken in OnMouseDown and finishes the gesture recorded in
        /// mMouseState. Magnify and image-drag gestures end before the waiting and privilege
        /// checks. A lost connection is ignored.
        /// </summary>
        public void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                mLastMouseEventArgs = e;
                mDisplay.Capture = false;
                mClickedControl = null;
                TraceVerbose("OnMouseUp");

                // Finish magnification.
                if (mMouseState.Value == MouseStates.MouseDraggingMagnifyRectangle)
                {
                    // A click with no dragged rectangle zooms one step in or out around the click.
                    // A dragged rectangle uses mMouseMagnifyScale and is then cleared. In both
                    // cases the centre is turned from client to sensor coordinates first.
                    mImageZoomMode.Value = SolmetorDisplayZoom.None;
                    if (mMouseMagnifyRectangle.Value.IsEmpty)
                    {
                        double scale = IsZoomOut() ? mEdit.GetZoomOutScale() : mEdit.GetZoomInScale();
                        ZoomToPoint(ClientToSensor(mMouseMagnifyCenter), scale);
                    }
                    else
                    {
                        ZoomToPoint(ClientToSensor(mMouseMagnifyCenter), mMouseMagnifyScale);
                        mMouseMagnifyRectangle.Value = Rectangle.Empty;
                    }
                    mMouseState.Value = MouseStates.MouseNormal;
                    UpdateCursorFeedback();
                    return;
                }

                if (mMouseState.Value == MouseStates.MouseDraggingImage)
                {
                    mMouseState.Value = MouseStates.MouseNormal;
                    UpdateCursorFeedback();
                    return;
                }

                // While the display waits or loads a job, it returns here, before the mouse-state
                // reset further down.
                if (State == SolmetorDisplayState.Waiting || mJobLoadInProgress.Value) return;

                if (State == SolmetorDisplayState.EditingGraphics)
                {
                    // In graphics editing the raw event goes to the interactive graphics and
                    // nothing else runs.
                    mDisplay.InteractiveGraphics.OnMouseUp(e);
                    return;
                }

                if (!mShowGridNow.Value) return;

                var mouseCell = mGridDimensions.ClientToGrid(new Point(e.X, e.Y));
                GridControl control = FindControl(mouseCell);

                if (!this.HasControlPrivilege(control)) return;

                using (TraceIndent())
                {
                    // Stopping the scroll timer here means no automatic scrolling goes on after
                    // the button is released.
                    mScrollTimer.Enabled = false;

                    switch (mMouseState.Value)
                    {
                        case MouseStates.MouseResizingRow:
                            // Commits the dragged row height as one undo step for that single row.
                            // The height is read at the row's offset within the active range.
                            // Example: row 7 with the active range starting at row 2 reads
                            // RowHeights[5]. When not connected, only the scroll pause and the row
                            // number are reset.
                            if ((mMouseResizeRowNumber >= 0) && (mJobInfo.Value != null))
                            {
                                if (Connected)
                                {
                                    // mActiveRange.Value is being used in constructing the range instead
                                    // of mSelectedRange.Value so that when changing rows for a resize of
                                    // one specific row, that one row will be undone and not the entire
                                    // selection
                                    InSight.GetInternalIsp().UndoHandler.DoRowHeights(
                                        mActiveRange.Value,
                                        mMouseResizeRowNumber,
                                        mMouseResizeRowNumber,
                                        mRowColumnSizes.RowHeights[mMouseResizeRowNumber - mActiveRange.Value.Row]);
                                }

                                mGridScrolling.SuspendUpdate = false;
                                mMouseResizeRowNumber = -1;
                            }

                            break;

                        case MouseStates.MouseResizingColumn:
                            // Same commit for a column width, with the width indexed relative to
                            // the active range's first column.
                            if ((mMouseResizeColumnNumber >= 0) && (mJobInfo.Value != null))
                            {
                                if (Connected)
                                {
                                    // mActiveRange.Value is being used in constructing the range instead
                                    // of mSelectedRange.Value so that when changing columns for a resize of
                                    // one specific column, that one column will be undone and not the entire
                                    // selection
                                    InSight.GetInternalIsp().UndoHandler.DoColumnWidths(
                                        mActiveRange.Value,
                                        mMouseResizeColumnNumber,
                                        mMouseResizeColumnNumber,
                                        mRowColumnSizes.ColumnWidths[mMouseResizeColumnNumber - mActiveRange.Value.Column]);
                                }

                                mGridScrolling.SuspendUpdate = false;
                                mMouseResizeColumnNumber = -1;
                            }

                            break;
                    }

                    // Every path that reaches this point returns to the normal mouse state,
                    // whatever gesture was in progress.
                    mMouseState.Value = MouseStates.MouseNormal;

                    if (e.Button == MouseButtons.Left)
                    {
                        // Call OnMouseUp on all the grids (for things like dialogs)
                        IEnumerator enumerator = ((IEnumerable)mGridControls).GetEnumerator();
                        while (true)
                        {
                            try
                            {
                                if (!enumerator.MoveNext())
                                {
                                    break;
                                }
                            }
                            catch (InvalidOperationException)
                            {
                                break;
                            }

                            GridControl gridControl = (GridControl)enumerator.Current;
                            if (gridControl != null)
                            {
                                gridControl.OnMouseUp(mouseCell);
                            }
                        }
                    }

                    // Force the cells to update.
                    mDisplay.Invalidate();
                }
            }
            catch (SolmetorCommunicationException)
            {
                // Transport must have gone away.
            }
        }

        /// <summary>
        /// The raw delta is divided by the standard 120 units per wheel notch, e.g. 240 gives 2 and
        /// -120 gives -1. Modifiers must match exactly, so Shift and Control held together do
        /// nothing.
        /// </summary>
        public void OnMouseWheel(MouseEventArgs e)
        {
            try
            {
                int clicks = e.Delta / 120;

                // With Shift or Control, each wheel event runs a single image or grid zoom
                // command. The sign of clicks picks in or out, and its size is not used.
                if (Control.ModifierKeys == Keys.Shift)
                {
                    if (clicks > 0)
                    {
                        mDisplay.Edit.ZoomImageIn.Execute();
                    }
                    else
                    {
                        mDisplay.Edit.ZoomImageOut.Execute();
                    }
                }
                else if (Control.ModifierKeys == Keys.Control)
                {
                    if (clicks > 0)
                    {
                        mDisplay.Edit.ZoomGridIn.Execute();
                    }
                    else
                    {
                        mDisplay.Edit.ZoomGridOut.Execute();
                    }
                }
                else if (Control.ModifierKeys == Keys.None)
                {
                    if (mDisplay.ScrollMode == SolmetorDisplayScrollMode.Grid)
                    {
                        if (State == SolmetorDisplayState.Waiting || mJobLoadInProgress.Value) return;
                        // In grid scroll mode, the control at the current cell gets the wheel
                        // first. If it reports the wheel as handled, the grid does not scroll.
                        // Otherwise a positive count moves ScrollRow up by that many rows.
                        GridControl control = mGridControls[this.CurrentCell];

                        if (control != null && this.HasControlPrivilege(control) &&
                            control.OnMouseWheel(clicks)) return;

                        ScrollRow -= clicks;
                    }
                    else if (mDisplay.ScrollMode == SolmetorDisplayScrollMode.Image)
                    {
                        // In image mode each notch moves the image vertically by 10 divided by
                        // ImageScale. Example: ImageScale 2 shifts the offset by 5 per notch.
                        ImageOffset = new PointF(ImageOffset.X, ImageOffset.Y - (clicks * (float)(10 / ImageScale)));
                    }
                }
            }
            catch (SolmetorCommunicationException)
            {
            }
        }

        /// <summary>
        /// Only sources that allow copying get an effect. HandleDragDrop runs with drop false, so
        /// it only reports what a drop would do. When copy is not allowed, e.Effect is left
        /// unchanged.
        /// </summary>
        internal void OnDragOver(DragEventArgs e)
        {
            try
            {
                if ((e.AllowedEffect & DragDropEffects.Copy) != 0)
                {
                    e.Effect = HandleDragDrop(e, false);
                }
            }
            catch (SolmetorCommunicationException)
            {
                // already disconnected from sensor
            }
        }

        /// <summary>
        /// Runs the same checks as drag-over, this time doing the action. An IOException while
        /// loading is shown to the user in an error message box over the display's form.
        /// </summary>
        internal void OnDragDrop(DragEventArgs e)
        {
            try
            {
                HandleDragDrop(e, true);
            }
            catch (SolmetorCommunicationException)
            {
                // already disconnected from sensor
            }
            catch (IOException ex)
            {
                SolmetorMessageBox.Show(mDisplay.FindForm(), ex.Message, InSightDisplay.GeneralStringError, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
        }

        /// <summary>
        /// Formats are tested in a fixed order: files, then text when InsertFunction is enabled,
        /// then three custom argument formats named by string. The first match decides, and with no
        /// match the effect is None.
        /// </summary>
        private DragDropEffects HandleDragDrop(DragEventArgs e, bool drop)
        {
            DragDropEffects effect = DragDropEffects.None;

            if (e.Data.HasFiles())
            {
                // We've got one or more files from outside to load.
                effect = HandleFileDrop(e, drop);
            }
            else if (mDisplay.Edit.InsertFunction.Enabled && e.Data.GetDataPresent(DataFormats.Text))
            {
                // Insert function from text
                effect = HandleTextDrop(e, drop);
            }
            else if (e.Data.GetDataPresent("Cognex.InSight.Controls.Display.Internal.PropertySheetEditArgument"))
            {
                // A property sheet edit argument.
                effect = HandleArgDrop(e, drop, "Cognex.InSight.Controls.Display.Internal.PropertySheetEditArgument");
            }
            else if (e.Data.GetDataPresent("Cognex.InSight.Controls.Display.Internal.PropertySheetGraphicArgument"))
            {
                // A property sheet graphics argument.
                effect = HandleArgDrop(e, drop, "Cognex.InSight.Controls.Display.Internal.PropertySheetGraphicArgument");
            }
            else if (e.Data.GetDataPresent("Cognex.InSight.Controls.Display.Internal.PropertySheetExternalRegionArgument"))
            {
                // A property sheet region argument.
                effect = HandleArgDrop(e, drop, "Cognex.InSight.Controls.Display.Internal.PropertySheetExternalRegionArgument");
            }

            return effect;
        }

        /// <summary>
        /// Only the first file's name chooses the action, and the first file is also the one
        /// loaded. Copy is returned as soon as the checks pass, even when drop is false, which lets
        /// drag-over show the copy cursor.
        /// </summary>
        private DragDropEffects HandleFileDrop(DragEventArgs e, bool drop)
        {
            DragDropEffects result = DragDropEffects.None;

            var data = new SolmetorFileDataObject(e.Data);
            if (!data.HasFiles)
            {
                return result;
            }

            if (mJobLoadInProgress.Value)
            {
                return result;
            }

            var haveEdit = HasEditJobPermission;

            string name = data.GetFileName(0);
            // Job files open only when OpenJob is enabled, this display has no parent display, and
            // no job load is in progress.
            if (name.EndsWith(".JOB", StringComparison.OrdinalIgnoreCase) && mDisplay.Edit.OpenJob.Enabled && mParentDisplay == null && mJobLoadInProgress.Value == false)
            {
                result = DragDropEffects.Copy;
                if (drop)
                {
                    HandleJobFileDrop(data);
                }
            }
            else if ((name.EndsWith(".BMP", StringComparison.OrdinalIgnoreCase) ||
                name.EndsWith(".JPG", StringComparison.OrdinalIgnoreCase) ||
                name.EndsWith(".JPEG", StringComparison.OrdinalIgnoreCase)) &&
                mDisplay.Edit.OpenImage.Enabled &&
                mParentDisplay == null)
            {
                result = DragDropEffects.Copy;
                if (drop) HandleImageDrop(data.FirstOrDefault());
            }
            else if ((name.EndsWith(".CXD", StringComparison.OrdinalIgnoreCase) &&
                (!mSoftOnLine.Value) && (!mPlayActive.Value) && mStateStack.Normal) &&
                haveEdit && mShowGridNow.Value && !mJobProtection.IsProtected && (!mJobLoadInProgress.Value))
            {
                // The drop point arrives in screen coordinates and is turned into client
                // coordinates before it is mapped to a cell.
                Point mousePoint = mDisplay.PointToClient(new Point(e.X, e.Y));
                SolmetorCellLocation currentCell = mCellDimensions.GridToCell(mousePoint);
                SolmetorCellFormat cellFormat = GetCellFormat(currentCell);

                // The target must not be cell A1, must not lie in a header (negative row or
                // column), and must be valid. A locked cell is accepted only when JobIsProtected
                // is false.
                if (((currentCell.Row != 0) || (currentCell.Column != 0)) &&
                     ((currentCell.Row >= 0) && (currentCell.Column >= 0) && currentCell.IsValid) &&
                     ((!cellFormat.Locked) || (!JobIsProtected)))
                {
                    result = DragDropEffects.Copy;
                    if (drop)
                    {
                        HandleSnippetDrop(currentCell, data.FirstOrDefault());
                    }
                }
            }
            else if ((name.EndsWith(".WAV", StringComparison.OrdinalIgnoreCase) &&
                (!mSoftOnLine.Value) && (!mPlayActive.Value) && mStateStack.Normal) &&
                haveEdit && mShowGridNow.Value && !mJobProtection.IsProtected)
            {
                // WAV files follow the same state, permission and target-cell rules as the CXD
                // branch before going to HandleWavDrop.
                Point mousePoint = mDisplay.PointToClient(new Point(e.X, e.Y));
                SolmetorCellLocation currentCell = mCellDimensions.GridToCell(mousePoint);
                SolmetorCellFormat cellFormat = GetCellFormat(currentCell);
                if (((currentCell.Row != 0) || (currentCell.Column != 0)) &&
                     ((currentCell.Row >= 0) && (currentCell.Column >= 0) && currentCell.IsValid) &&
                     ((!cellFormat.Locked) || (!JobIsProtected)))
                {
                    result = DragDropEffects.Copy;
                    if (drop)
                    {
                        HandleWavDrop(currentCell, data.FirstOrDefault());
                    }
                }
            }
            else if ((name.EndsWith(".MP3", StringComparison.OrdinalIgnoreCase) ||
                name.EndsWith(".AVI", StringComparison.OrdinalIgnoreCase) ||
                name.EndsWith(".MPG", StringComparison.OrdinalIgnoreCase) ||
                name.EndsWith(".MPEG", StringComparison.OrdinalIgnoreCase) ||
                name.EndsWith(".GIF", StringComparison.OrdinalIgnoreCase) ||
                name.EndsWith(".WMV", StringComparison.OrdinalIgnoreCase)) &&
                (!mSoftOnLine.Value) && (!mPlayActive.Value) && mStateStack.Normal &&
                haveEdit && mShowGridNow.Value && !mJobProtection.IsProtected)
            {
                // Media files use the same target rules plus one more: the cell at the target must
                // already hold a SolmetorCellButton. Any other cell gives the effect None.
                Point mousePoint = mDisplay.PointToClient(new Point(e.X, e.Y));
                SolmetorCellLocation currentCell = mCellDimensions.GridToCell(mousePoint);
                SolmetorCellFormat cellFormat = GetCellFormat(currentCell);

                // Not allowed at A1 (row 0 & column 0).
                if (((currentCell.Row != 0) || (currentCell.Column != 0)) &&
                     ((currentCell.Row >= 0) && (currentCell.Column >= 0) && currentCell.IsValid) &&
                     ((!cellFormat.Locked) || (!JobIsProtected)) &&
                     mCells.Value[currentCell] is SolmetorCellButton)
                {
                    result = DragDropEffects.Copy;
                    if (drop)
                    {
                        HandleMmfDrop(currentCell, data.FirstOrDefault());
                    }
                }
            }

            return result;
        }
    }
}
