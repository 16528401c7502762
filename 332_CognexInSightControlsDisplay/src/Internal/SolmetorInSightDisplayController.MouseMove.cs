/*
 * Turns mouse movement over the display into feedback and edits. OnMouseMove first advances a
 * running magnify or image-drag gesture, then hands the event to the interactive graphics while
 * graphics are being edited. Otherwise it updates pixel status, cursor, auto-scroll timer, cell,
 * row and column selection, row and column resizing, reference-range dragging and the hover
 * tooltip. The ZoomGrid overloads fit a cell range into the grid bounds by setting the grid scale
 * and offset from unscaled row and column sizes, and the magnify helpers grow a rectangle around a
 * fixed centre to derive a magnify scale. The image-point helpers map client or sensor coordinates
 * back to image pixels. State such as the mouse state, the previous mouse event and the scroll
 * timer offset carries over between calls, and OnMouseLeave clears the stored event so the next
 * move always sets the tooltip.
 */
#pragma warning disable 1591

namespace Cognex.InSight.Controls.Display.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using Cognex.Telvaren.Geometry;
    using Cognex.InSight;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Controls;
    using Cognex.InSight.Controls.Display.Resources;
    using Cognex.InSight.ExplorerPlugin;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Internal;
    using Cognex.InSight.UserAccess.Internal;

    using Resources = Cognex.InSight.Controls.Display.Resources.InSightDisplay;
    using SolmetorTrace = Cognex.Explorer.Diagnostics.SolmetorTrace;
    using System.Linq;

    /// <summary>
    /// Passes calls from the SolmetorInSightDisplay class
    /// to the controllers associated with that class's
    /// associated properties.  This class manages the
    /// properties of the associated SolmetorInSightDisplay
    /// through dependent controllers.
    /// </summary>
    internal partial class SolmetorInSightDisplayController : ISolmetorDisplayContext, IDisposable, IInteractiveGraphicsDisplay
    {
        /// <summary>
        /// Computes the client-scaled transform going from the degrees measured
        /// in sensor from the point in the image which is ended up pointing 
        /// directly toward the bottom of the display.
        /// </summary>
        public double TransformClientDirection(double angle)
        {
            // Each quarter turn of the displayed image shifts the angle by a fixed amount, so 30
            // degrees becomes 210 for Rotate180 and -60 for RotateCounterclockwise90. The result
            // is not wrapped into 0 to 360, so callers can receive negative values or values above
            // 360.
            SolmetorImageOrientation rotation = this.mImageOrientation.Value;

            switch (rotation) {
                case SolmetorImageOrientation.Rotate180:
                    return angle + 180.0;
                case SolmetorImageOrientation.RotateCounterclockwise90:
                    return angle - 90.0;
                case SolmetorImageOrientation.RotateClockwise90:
                    return angle + 90.0;
                default:
                    return angle;
            }
        }

        /// <summary>
        /// Computes the client-scaled version of the sweeped transform going between
        /// two points in sensor-relative degrees.
        /// </summary>
        /// <param name="angle">angle in degrees about which to rotate</param>
        /// <returns>client angle</returns>
        public double TransformClientSweep(double angle)
        {
            // The input is returned as is for every orientation, because rotating both ends of a
            // sweep by the same amount leaves their difference unchanged.
            return angle;
        }

        /// <summary>
        /// Computes the bounds associated with the acquired sensor image.
        /// </summary>
        /// <returns>Rectangle captured on the sensor</returns>
        internal Rectangle GetAcquiredSensorBounds()
        {
            // The rectangle is in sensor coordinates: its origin is the image's start column and
            // row and its size is the acquired width and height. ActiveResults and its Image must
            // be set, because nothing here checks them for null.
            return new Rectangle(this.ActiveResults.Image.StartColumn,
                this.ActiveResults.Image.StartRow,
                this.ActiveResults.Image.AcquiredWidth,
                this.ActiveResults.Image.AcquiredHeight);
        }

        /// <summary>
        /// Computes the unscaled size of the particular cell specified - in pixels
        /// </summary>
        /// <param name="loc">Location of the cell to check on</param>
        /// <returns>Size of the cell in the grid, in pixels</returns>
        /// <remarks>
        /// Take heed of the orientation issues in determining what's being 
        /// displayed here.
        /// </remarks>
        public Size GetUnscaledCellSize(SolmetorCellLocation loc)
        {
            // rightColumn starts at the cell's own column and grows only for a control spanning
            // more than one column. For example, a control at column 2 with Columns = 3 gives
            // rightColumn 4, so the widths of columns 2, 3 and 4 are summed.
            int rightColumn = loc.Column;

            GridControl gc = this.mGridControls[loc];
            if (gc != null && gc.Columns > 1) {
                // Column spans - account for them
                rightColumn += gc.Columns - 1;
            }

            // Accumulate the size using the proportionally
            // specified height.
            Size cellSize = new Size(0, this.mSheet.UnscaledRowHeights[loc.Row]);

            // Accumulate the width based upon the initial column and span
            for (int curCol = loc.Column; curCol <= rightColumn; ++curCol) {
                cellSize.Width += this.mSheet.UnscaledColumnWidths[curCol];
            }

            return cellSize;
        }
        /// <summary>
        /// Gets the client-space cell bounds of the cell specified
        /// </summary>
        public Rectangle CellsRectangle
        {
            // Returns the value already held by mCellsRectangle and computes nothing here.
            get { return this.mCellsRectangle.Value; }
        }

        public void ZoomGrid(SolmetorDisplayZoom zoom)
        {
            // Does nothing for None or when there is no active result set. Otherwise it zooms the
            // whole active range while a custom view is shown and the range from GetNonEmptyRange
            // in every other case.
            if (zoom == SolmetorDisplayZoom.None || this.mActiveResultSet.Value == null) {
                return;
            }

            SolmetorCellRange zoomRange;
            if (this.mShowCustomViewNow.Value) {
                zoomRange = this.mActiveRange.Value;
            } else {
                zoomRange = this.GetNonEmptyRange();
            }
            this.ZoomGrid(zoomRange, zoom);
        }

        public void ZoomGrid(SolmetorCellRange range, SolmetorDisplayZoom zoom)
        {
            // The usable area is the grid bounds minus a border on each side, so 400x300 with a
            // BorderWidth of 2 becomes 396x296. If either side ends up zero or negative, the
            // method returns and leaves the scale and offset unchanged.
            Rectangle pclientGridBounds = this.mGridDimensions.GridBounds;
            pclientGridBounds.Width -= (SolmetorInSightDisplayController.BorderWidth * 2);
            pclientGridBounds.Height -= (SolmetorInSightDisplayController.BorderWidth * 2);
            if (zoom == SolmetorDisplayZoom.None || this.mActiveResultSet.Value == null || pclientGridBounds.Height <= 0 || pclientGridBounds.Width <= 0) {
                return;
            }

            // Clipping to the active range means only cells inside it can be zoomed. A range
            // entirely outside it comes back empty and stops the zoom.
            range = SolmetorCellRange.Intersect(range, this.mActiveRange.Value);
            if (range.IsEmpty) {
                return;
            }

            // A zero width or height would make the aspect ratio below divide by zero, so such
            // ranges are rejected first.
            Size gridSize = this.RangeSizeUnscaled(range);
            if (gridSize.Width == 0 || gridSize.Height == 0) {
                return;
            }

            // The header sizes are added because headers are drawn inside the same grid bounds at
            // the same scale as the cells.
            gridSize.Width += this.mHeaderSize.UnscaledSize.Width;
            gridSize.Height += this.mHeaderSize.UnscaledSize.Height;

            // fitUnzoomwise is true when the client area is relatively taller than the content.
            // Example: client 400x300 (ratio 0.75) and content 200x100 (ratio 0.5) gives true.
            // With Fit the width ratio 2 is used, so the content becomes 400x200 and fits. With
            // any other zoom the height ratio 3 is used, so the content becomes 600x300 and fills
            // the height while overflowing the width.
            bool fitUnzoomwise = ((pclientGridBounds.Height / (double)pclientGridBounds.Width) > (gridSize.Height / (double)gridSize.Width));
            if (fitUnzoomwise == (zoom == SolmetorDisplayZoom.Fit)) {
                // Fit to width, or zoom to height
                this.mGridScale.Value = pclientGridBounds.Width / (double)gridSize.Width;
            } else {
                // Fit to height, or zoom to width
                this.mGridScale.Value = pclientGridBounds.Height / (double)gridSize.Height;
            }

            // Scrolling to the clipped range's upper-left cell makes the zoomed range start at the
            // grid's corner.
            this.GridOffset = range.Location;
        }

        private Size RangeSizeUnscaled(SolmetorCellRange range)
        {
            // Sums the unscaled widths of columns Column through LastColumn and the heights of
            // rows Row through LastRow, both inclusive. It reads the sheet's row and column
            // objects rather than the arrays used by GetUnscaledCellSize, and adds no headers.
            Size size = new Size(0, 0);
            for (int c = range.Column; c <= range.LastColumn; ++c) {
                DisplayGridColumn column = this.mSheet.GetColumn(c);
                size.Width += column.WidthUnscaled;
            }
            for (int r = range.Row; r <= range.LastRow; ++r) {
                DisplayGridRow row = this.mSheet.GetRow(r);
                size.Height += row.HeightUnscaled;
            }
            return size;
        }

        private bool IsMouseControlEnabled
        {
            get
            {
                // When no control is under the mouse the result is false; otherwise it is the
                // control's own Enabled flag.
                if (this.mMouseControl == null) {
                    return false;
                }
                return this.mMouseControl.Enabled;
            }
        }

        private GridControl FindControl(Point gridPt)
        {
            // No control is reported while the grid is hidden or the display is read-only, so
            // later privilege checks and tooltips see null.
            if (!this.mShowGridNow.Value) {
                return null;
            }
            if (this.ReadOnly) {
                return null;
            }
            foreach (GridControl gcTest in this.mGridControls) {
                // Fix some rounding issues by taking the control rectangle in grid space and adding some width to it
                // to ensure we find an intersection when the mouse travels over seam between two adjacent controls
                Rectangle r = gcTest.Bounds;
                // Growing each rectangle by one pixel lets a point on a shared edge match two
                // controls. The foreach order then decides, and the earlier control in
                // mGridControls wins.
                r.Width += 1;
                r.Height += 1;
                if (r.Contains(gridPt)) {
                    return gcTest;
                }
            }
            return null;
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // The catch at the end swallows only SolmetorCommunicationException, so a lost
            // connection leaves the move half applied without raising. Any other exception still
            // reaches the caller.
            try {
                // For a null event or an empty result set, nothing changes, not even the stored
                // previous event.
                if (e == null || this.mActiveResultSet.IsEmpty) {
                    return;
                }

                // The previous event is kept so that, near the end, the tooltip is set only when
                // the position has actually changed.
                MouseEventArgs last = this.mLastMouseEventArgs;
                this.mLastMouseEventArgs = e;

                Point clientPt = new Point(e.X, e.Y);

                if (this.mMouseState.Value == MouseStates.MouseDraggingMagnifyRectangle) {
                    // If magnifying was switched off during the drag, the gesture ends. Otherwise
                    // the rectangle is resized around its fixed centre to follow the pointer.
                    if (!this.IsMouseMagnifyImage) {
                        this.EndMouseMagnify();
                    } else {
                        this.UpdateMouseMagnifyRectangle(e.X, e.Y);
                    }
                } else if (this.mMouseState.Value == MouseStates.MouseDraggingImage) {
                    if (!this.IsMouseDragImage) {
                        this.mMouseState.Value = MouseStates.MouseNormal;
                    } else {
                        // The offset is recomputed from the drag's starting point and starting
                        // offset each time, not added to, so rounding does not build up. It moves
                        // opposite to the mouse in image units: a start offset X of 100, dx = 20
                        // and a scale of 2 give 90.
                        int dx = e.X - this.mMouseDragImageInitialClientPt.X;
                        int dy = e.Y - this.mMouseDragImageInitialClientPt.Y;
                        PointF imageOffset = new PointF(this.mMouseDragImageInitialOffset.X - (dx / (float)this.mImageScale.Value),
                                                        this.mMouseDragImageInitialOffset.Y - (dy / (float)this.mImageScale.Value));
                        SolmetorTrace.Ise.CropScale.TraceMessage("OnMouseMove ImageOffset = {0}", imageOffset);
                        this.mImageOffset.Value = imageOffset;
                    }
                    // This runs in both branches, so a drag cancelled on this move still refreshes
                    // the image configuration.
                    this.UpdateImageConfiguration(ForceCropScale.NoForce);
                }

                // While graphics are being edited and no magnify, image drag or job load is in
                // progress, the interactive graphics own the mouse. The return below then skips
                // all grid and cell handling.
                if (!this.MouseMagnifyActive && !this.MouseDragImageActive &&
                    this.State == SolmetorDisplayState.EditingGraphics &&
                    !this.mJobLoadInProgress.Value) {
                    this.mDisplay.SetToolTip(null);
                    this.mDisplay.InteractiveGraphics.OnMouseMove(e);

                    // Update the status info when something is selected in the EB Connection Mode.
                    if (mDisplay.EasyBuilderConnectionMode != SolmetorEasyBuilderConnectionMode.Disabled) {
                        ISolmetorEditableDisplayGraphic focusGraphic = mDisplay.InteractiveGraphics.FocusGraphic;
                        // Pixel status is refreshed when nothing has focus, when the focus graphic
                        // is in bounds or when it has no edit flags.
                        if (focusGraphic == null || focusGraphic.IsInBounds() || focusGraphic.EditFlags == 0) {
                            UpdatePixelValueStatusInformation();
                        }
                    }

                    return;
                }

                // The tooltip is cleared only when no pixel status was shown and the pointer has
                // left the display bounds.
                bool statusSet = this.UpdatePixelValueStatusInformation();
                if (!statusSet) {
                    if (!this.mBounds.Value.Contains(clientPt)) {
                        this.mDisplay.SetToolTip(null);
                    }
                }

                this.UpdateCursorFeedback();

                // With a mouse brush selected, the cursor feedback above is the only update, and
                // selection, scrolling and tooltips are skipped.
                if (this.mMouseBrush != SolmetorDisplayMouseBrush.None) {
                    return;
                }

                if (this.MouseMagnifyActive || this.MouseDragImageActive) {
                    return;
                }

                if (!this.mShowGridNow.Value) {
                    this.mDisplay.SetToolTip(null);
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    return;
                }

                // The grid point found here is later clamped into the visible cells during drags,
                // and every cell lookup below uses that clamped value.
                Point gridPt = this.mGridDimensions.ClientToGrid(clientPt);
                GridControl mouseCtrl = this.FindControl(gridPt);
                bool hasControlPrivilege = this.HasControlPrivilege(mouseCtrl);

                Rectangle rVisibleCells = this.VisibleCellBounds;
                // scrollTimer stays false unless the pointer is outside the visible cells during a
                // cell, row, column or reference-range drag or resize with the left or right
                // button held, so every other move stops the timer.
                bool scrollTimer = false;
                if (!rVisibleCells.Contains(gridPt)) {
                    if (this.mMouseState.Value == MouseStates.MouseDraggingCell ||
                        this.mMouseState.Value == MouseStates.MouseDraggingColumn ||
                        this.mMouseState.Value == MouseStates.MouseDraggingReferenceRange ||
                        this.mMouseState.Value == MouseStates.MouseDraggingRow ||
                        this.mMouseState.Value == MouseStates.MouseResizingReferenceRange)
                    {
                        if ((e.Button & (MouseButtons.Left | MouseButtons.Right)) != 0)
                        {
                            // mouseDistance ends as the larger of the horizontal and vertical
                            // overshoot. For example, 15 pixels left and 40 pixels below gives 40.
                            int mouseDistance = 0;
                            if (gridPt.X < rVisibleCells.Left)
                            {
                                // Scrolling left starts only if the scroll position has not
                                // reached the first column of ScrollRange. The clamp below applies
                                // either way.
                                if (this.mScrollPosition.Value.Column > this.ScrollRange.Column)
                                {
                                    this.mScrollTimerOffset.X = -1;
                                    mouseDistance = rVisibleCells.Left - gridPt.X;
                                    scrollTimer = true;
                                }
                                // Clamping the point to the visible edge makes the selection and
                                // resize code below act on the border cell instead of a point
                                // outside the view.
                                gridPt.X = rVisibleCells.Left;
                            }
                            else if (gridPt.X >= rVisibleCells.Right)
                            {
                                if (this.mScrollPosition.Value.Column < this.ScrollRange.LastColumn)
                                {
                                    this.mScrollTimerOffset.X = 1;
                                    mouseDistance = gridPt.X - rVisibleCells.Right - 1;
                                    scrollTimer = true;
                                }
                                // Right is exclusive, so Right - 1 is the last grid pixel still
                                // inside the visible cells. The same holds for Bottom below.
                                gridPt.X = rVisibleCells.Right - 1;
                            }
                            else
                            {
                                // With the pointer inside horizontally, the horizontal step is
                                // zero and only vertical scrolling can happen.
                                this.mScrollTimerOffset.X = 0;
                            }

                            if (gridPt.Y < rVisibleCells.Top)
                            {
                                if (this.mScrollPosition.Value.Row > this.ScrollRange.Row)
                                {
                                    this.mScrollTimerOffset.Y = -1;
                                    mouseDistance = Math.Max(mouseDistance, rVisibleCells.Top - gridPt.Y);
                                    scrollTimer = true;
                                }
                                gridPt.Y = rVisibleCells.Top;
                            }
                            else if (gridPt.Y >= rVisibleCells.Bottom)
                            {
                                if (this.mScrollPosition.Value.Row < this.ScrollRange.LastRow)
                                {
                                    this.mScrollTimerOffset.Y = 1;
                                    mouseDistance = Math.Max(mouseDistance, gridPt.Y - rVisibleCells.Bottom - 1);
                                    scrollTimer = true;
                                }
                                gridPt.Y = rVisibleCells.Bottom - 1;
                            }
                            else
                            {
                                this.mScrollTimerOffset.Y = 0;
                            }

                            if (scrollTimer)
                            {
                                // The first ScrollDistances entry not smaller than mouseDistance
                                // selects the timer interval and multiplies each direction of -1,
                                // 0 or 1 by the step at the same index. If no entry matches, the
                                // interval is left as it was and the direction stays a single
                                // step.
                                for (int i = 0; i < SolmetorInSightDisplayController.ScrollDistances.Length; ++i)
                                {
                                    if (mouseDistance <= SolmetorInSightDisplayController.ScrollDistances[i])
                                    {
                                        this.mScrollTimer.Interval = SolmetorInSightDisplayController.ScrollIntervals[i];
                                        this.mScrollTimerOffset.X *= SolmetorInSightDisplayController.ScrollOffsets[i];
                                        this.mScrollTimerOffset.Y *= SolmetorInSightDisplayController.ScrollOffsets[i];
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // The timer is enabled or disabled on every move that reaches this point, so any
                // move that does not meet the auto-scroll conditions stops it.
                this.mScrollTimer.Enabled = scrollTimer;

                // curTmp collects the cursor chosen by the steps below and is applied only once,
                // at the end.
                Cursor curTmp = System.Windows.Forms.Cursors.Default;

                // HandleCellMouseMove can replace the cursor through the ref parameter before the
                // later checks override it.
                this.HandleCellMouseMove(gridPt, ref curTmp, e);

                // Figure out if the mouse is over a dialog and if the appropriate
                // key is down to jump to it...
                if (this.ShowEntireSheet) {
                    SolmetorCellDialog dlogContainingMouse =
                        this.GetDialogContainingMouse();
                    GridDialogButton btnMouseOver =
                        (this.mMouseControl as GridDialogButton);
                    if (dlogContainingMouse != null || btnMouseOver != null) {
                        if (this.ControlKey) {
                            curTmp = SolmetorInSightDisplayController.sCursorJumpToDialog;
                        }
                    }
                }

                string clickToEditToolTip = null;
                SolmetorCellLocation cellLoc = this.mCellDimensions.GridToCell(gridPt);

                // The locked-cells tooltip applies only when GridToCell returns (-1, -1) and the
                // selection protection reports locked cells.
                if (cellLoc == new SolmetorCellLocation(-1, -1) && this.mSelectionProtection.ContainsLockedCells) {
                    clickToEditToolTip = Resources.DisplayControllerSelectionContainsLockedCellsTooltip;
                }

                string toolTip = null;
                switch (this.mMouseState.Value) {
                    case MouseStates.MouseDraggingColumn:
                    // Dragging a column or row extends the selection (second argument true) to the
                    // column or row under the pointer.
                    if (cellLoc.IsValid && cellLoc.Column != -1) {
                        this.SelectColumn(cellLoc.Column, true);
                    }
                    break;

                    case MouseStates.MouseDraggingRow:
                    if (cellLoc.IsValid && cellLoc.Row != -1) {
                        this.SelectRow(cellLoc.Row, true);
                    }
                    break;

                    case MouseStates.MouseClickedOnCell:
                    // After a click the state holds while the pointer stays inside the clicked
                    // control, so the click can still lead to editing. Once it moves out, the
                    // state becomes a cell drag and the selection extends to the cell under the
                    // pointer.
                    if (cellLoc.IsValid && cellLoc.Row != -1 && cellLoc.Column != -1) {
                        if (mClickedControl != null) {
                            if (mClickedControl.Bounds.Contains(gridPt)) {
                                break;  // User wants to edit
                            }
                        }

                        this.mMouseState.Value = MouseStates.MouseDraggingCell;
                        this.SelectCell(cellLoc, true, false);
                    }
                    break;

                    case MouseStates.MouseDraggingCell:
                    if (cellLoc.IsValid && cellLoc.Row != -1 && cellLoc.Column != -1) {
                        this.SelectCell(cellLoc, true, false);
                    }
                    break;

                    case MouseStates.MouseResizingRow:
                    curTmp = Cursors.HSplit;
                    if (this.mMouseResizeRowNumber >= 0)
                    {
                        // The new height is measured from the row's top in sheet coordinates, so
                        // despite the delta names it is the whole height. It is converted to
                        // unscaled units, kept at least 1 and snapped by
                        // ConstrainRowHeightToUnits. Example: row top 200, pointer 260 and a grid
                        // scale of 2 give 30.
                        int j = this.mGrid.GridYToSheetY(gridPt.Y);
                        int deltaSheetHeight = j - this.mSheet.RowSheetLocations[this.mMouseResizeRowNumber];
                        int deltaUnscaledHeight = Math.Max(1, Convert.ToInt32(deltaSheetHeight / this.mGridScale.Value));
                        deltaUnscaledHeight = this.mRowColumnSizes.ConstrainRowHeightToUnits(deltaUnscaledHeight);
                        this.mRowColumnSizes.SetRowHeights(this.mMouseResizeRowNumber, new[] { deltaUnscaledHeight });
                    }
                    break;
                    case MouseStates.MouseResizingColumn:
                    curTmp = Cursors.VSplit;
                    if (this.mMouseResizeColumnNumber >= 0)
                    {
                        // Works like row resizing: column left 100, pointer 160 and a grid scale
                        // of 0.5 give an unscaled width of 120, before ConstrainColumnWidthToUnits
                        // snaps it.
                        int k = this.mGrid.GridXToSheetX(gridPt.X);
                        int deltaSheetWidth = k - this.mSheet.ColumnSheetLocations[this.mMouseResizeColumnNumber];
                        int deltaUnscaledWidth = Math.Max(1, Convert.ToInt32(deltaSheetWidth / this.mGridScale.Value));
                        deltaUnscaledWidth = this.mRowColumnSizes.ConstrainColumnWidthToUnits(deltaUnscaledWidth);
                        this.mRowColumnSizes.SetColumnWidths(this.mMouseResizeColumnNumber, new[] { deltaUnscaledWidth });
                    }
                    break;
                case MouseStates.MouseDraggingReferenceRange:
                case MouseStates.MouseResizingReferenceRange: {
                        SolmetorCellLocation gridCell = this.mCellDimensions.GridUpperLeftToCell(gridPt);
                        SolmetorReferenceRange mouseReference = this.mReferenceRanges.GetReferenceRange(this.MouseReferenceRangeNumber);
                        // If the range number no longer names a reference range, the drag is
                        // dropped and the display returns to the normal state.
                        if (mouseReference == null) {
                            this.mMouseState.Value = MouseStates.MouseNormal;
                            this.MouseReferenceRangeNumber = -1;
                        } else {
                            SolmetorCellRange newRange;
                            if (this.mMouseState.Value == MouseStates.MouseResizingReferenceRange) {
                                // The pointer cell is first moved to the nearest cell inside the
                                // active range, so the resize or move is computed from a location
                                // that exists there.
                                newRange = this.ComputeResizedRange(mouseReference,
                                                                        this.mActiveRange.Value.GetNearest(cellLoc),
                                                                        gridCell);
                            } else {
                                newRange = this.ComputeDraggedRange(mouseReference,
                                                                        this.mActiveRange.Value.GetNearest(cellLoc),
                                                                        gridCell);
                            }
                            curTmp = this.GetResizeCursor(this.mMouseReferenceRangeHandle);
                            // The new range is applied only if it differs from the current one and
                            // lies fully inside the active range. Otherwise the reference keeps
                            // its last valid range while the cursor still shows the handle.
                            if (newRange != mouseReference.Range) {
                                if (this.mActiveRange.Value.Contains(newRange)) {
                                    this.mReferenceRangeCurrentCell = newRange.Location;
                                    mouseReference.Range = newRange;
                                }
                            }
                        }
                    }
                    break;
                    case MouseStates.MouseNormal:
                    // Hit tests run in priority order: reference-range handle, then column
                    // divider, then row divider, then a pending reference insert. All of them
                    // require control privilege and a display that is not read-only.
                    if (hasControlPrivilege && !this.ReadOnly)
                    {
                        // This assignment also resets MouseReferenceRangeNumber to -1 when nothing
                        // is hit, and the out argument stores the handle that is used later for
                        // the resize cursor.
                        this.MouseReferenceRangeNumber = this.HitTestReferenceRange(clientPt, out this.mMouseReferenceRangeHandle);
                        if (this.MouseReferenceRangeNumber != -1)
                        {
                            curTmp = this.GetResizeCursor(this.mMouseReferenceRangeHandle);
                        }
                        else if (this.mDisplay.Edit.SetColumnWidth.Enabled && this.HitTestColumnDivider(clientPt) != -1)
                        {
                            curTmp = Cursors.VSplit;
                        }
                        else if (this.mDisplay.Edit.SetRowHeight.Enabled && this.HitTestRowDivider(clientPt) != -1)
                        {
                            curTmp = Cursors.HSplit;
                        }
                        else if (this.mActiveRange.Value.Contains(cellLoc))
                        {
                            // A reference range found by GetMouseDownMoveRangeIndex whose location
                            // is not yet valid means a reference is waiting to be placed. Shift
                            // chooses the absolute-reference cursor and the absolute cell text in
                            // the tooltip, and no Shift gives the relative versions.
                            int n = this.GetMouseDownMoveRangeIndex();
                            if (n >= 0)
                            {
                                SolmetorReferenceRange newRef = this.ReferenceRanges[n];
                                if (!newRef.Range.Location.IsValid)
                                {
                                    if (ShiftKey)
                                    {
                                        curTmp = SolmetorInSightDisplayController.s_curInsertAbsoluteReference;
                                    }
                                    else
                                    {
                                        curTmp = SolmetorInSightDisplayController.s_curInsertRelativeReference;
                                    }
                                    clickToEditToolTip = string.Format(Resources.DisplayControllerClickToInsertReference,
                                                        cellLoc.ToString(ShiftKey, ShiftKey));
                                }
                            }
                        }
                    }

                    // This text goes to the status information, not to the hover tooltip. It is
                    // the control cell's expression plus any OPC tag status and is skipped while a
                    // custom view is shown.
                    if (mouseCtrl != null && !mShowCustomViewNow.Value)
                    {
                        toolTip = mouseCtrl.Cell.Expression;

                        if (mouseCtrl.OpcTag != null)
                        {
                            toolTip += string.Format(Resources.DisplayControllerOpcTagStatus, mouseCtrl.OpcTag);
                        }
                    }

                    // The hover tooltip is built here only when the locked-cells or
                    // insert-reference text has not already claimed it. Its parts are joined with
                    // newlines in a fixed order: dialog, error, comment, OPC tag, tag and
                    // privilege.
                    if (clickToEditToolTip == null)
                    {
                        SolmetorCellDialog dialog = this.GetDialogContainingMouse();
                        if (dialog != null) {
                            // A symbolic tag replaces the "Dialog " prefix rather than adding to
                            // it, and the dialog location and text follow in both cases.
                            clickToEditToolTip = "Dialog ";
                            if (dialog.SymbolicTag != null) {
                                clickToEditToolTip = "[" + dialog.SymbolicTag + " ] ";
                            }
                            clickToEditToolTip += dialog.Location.ToString() + " = " + dialog.Text;
                        }

                        // The privilege information is read again on every move that reaches this
                        // point. A null custom list becomes an empty list, so the Find in
                        // UpdateCustomPrivilegeToolTip can run without a null check.
                        SolmetorUserDefinedPrivilegeProvider csdProv = new SolmetorUserDefinedPrivilegeProvider(this.InSight.GetInternalIsp());
                        SolmetorUserDefinedPrivilegeInfo csdInfo = SolmetorUserDefinedPrivilegeInfo.Read(csdProv);
                        List<SolmetorPrivilege> privileges = csdInfo.CustomPrivileges ?? new List<SolmetorPrivilege>();

                        if (mouseCtrl != null) {
                            // An empty error string means the cell has no error, and only a
                            // non-empty one adds an "#ERR: " line.
                            string errorString = mouseCtrl.Cell.ErrorString;
                            if (errorString.Length > 0) {
                                if (clickToEditToolTip == null) {
                                    clickToEditToolTip = "#ERR: " + errorString;
                                }
                                else {
                                    clickToEditToolTip += "\n" + "#ERR: " + errorString;
                                }
                            }
                            SolmetorComment cmtTag = SolmetorComment.FromTag(mouseCtrl.Tag);
                            if (cmtTag != null) {
                                if (clickToEditToolTip == null) {
                                    clickToEditToolTip = cmtTag.Text;
                                }
                                else {
                                    clickToEditToolTip += "\n" + cmtTag.Text;
                                }
                            }

                            // The OPC tag line is added only for users who have permission to edit
                            // the job.
                            if (mouseCtrl.OpcTag != null && HasEditJobPermission) {
                                var str = string.Format(Resources.OpcTagTooltip, mouseCtrl.OpcTag);
                                if (clickToEditToolTip == null) {
                                    clickToEditToolTip = str;
                                }
                                else {
                                    clickToEditToolTip += "\n" + str;
                                }
                            }

                            // The tag line is shown only when SolmetorLicense.IsLicensed reports a
                            // license.
                            if (SolmetorLicense.IsLicensed()) {
                                SolmetorEasyTag easyTag = SolmetorEasyTag.FromTag(mouseCtrl.Tag);
                                if (easyTag != null) {
                                    string easyTagText = $"EasyBuilder Tag: {easyTag.Text}";
                                    if (clickToEditToolTip == null) {
                                        clickToEditToolTip = easyTagText;
                                    } else {
                                        clickToEditToolTip += "\n" + easyTagText;
                                    }
                                }
                            }


                            // The privilege line is added only while
                            // FenvavelCustomPrivilegesEnabled is set.
                            if (SolmetorUserAccessFactory.FenvavelCustomPrivilegesEnabled) {
                                UpdateCustomPrivilegeToolTip(privileges, mouseCtrl.Tag, ref clickToEditToolTip);
                            }
                        }
                        else {
                            // check for Cell Tags
                            foreach (SolmetorCellTag ct in this.mActiveCellTags.Value) {
                                // Without a control under the pointer, only the first cell tag
                                // whose range contains the cell is used, because both paths below
                                // break out of the loop. Its comment text replaces any dialog text
                                // instead of being appended.
                                if (ct.CellRange.Contains(cellLoc)) {
                                    SolmetorComment cmtTag = SolmetorComment.FromTag(ct);
                                    if (cmtTag != null) {
                                        clickToEditToolTip = cmtTag.Text;
                                    }
                                    if (SolmetorLicense.IsLicensed()) {
                                        SolmetorEasyTag easyTag = SolmetorEasyTag.FromTag(ct);
                                        if (easyTag != null) {
                                            string easyTagText = $"EasyBuilder Tag: {easyTag.Text}";
                                            if (clickToEditToolTip == null) {
                                                clickToEditToolTip = easyTagText;
                                            }
                                            else {
                                                clickToEditToolTip += "\n" + easyTagText;
                                            }
                                        }
                                    }

                                    if (!SolmetorUserAccessFactory.FenvavelCustomPrivilegesEnabled) {
                                        break;
                                    }

                                    UpdateCustomPrivilegeToolTip(privileges, ct, ref clickToEditToolTip);
                                    break;
                                }
                            }
                        }

                    }
                    break;
                }

                // A hovered or dragged reference range overrides every tooltip built above with
                // its own text.
                if (this.MouseReferenceRangeNumber >= 0)
                {
                    SolmetorReferenceRange newRef = this.mReferenceRanges.GetReferenceRange(this.MouseReferenceRangeNumber);
                    if (newRef != null)
                    {
                        clickToEditToolTip = newRef.ToString();
                    }
                }

                // The tooltip is set on the first move after entering, when the previous event is
                // null, or when the position changed. Repeated events at the same position leave
                // the shown tooltip untouched.
                if (last != null) {
                    if (last.X != e.X || last.Y != e.Y) {
                        this.mDisplay.SetToolTip(clickToEditToolTip);
                    }
                }
                else {
                    this.mDisplay.SetToolTip(clickToEditToolTip);
                }

                // Status information is changed only when an expression was found, so earlier
                // status text stays otherwise.
                if (toolTip != null) {
                    this.SetStatusInformation(toolTip, SolmetorStatusInformationState.Info);
                }

                // The cursor is applied once here, so only the last choice made for curTmp takes
                // effect.
                this.Cursor = curTmp;
            }
            catch (SolmetorCommunicationException) {
            }
        }


        private void UpdateCustomPrivilegeToolTip(List<SolmetorPrivilege> privileges, SolmetorCellTag tag, ref string newToolTip) {
            // Does nothing when the tag carries no privilege tag or no privilege matches its UID.
            // Otherwise it adds a line with the privilege's localized name, starting a new tooltip
            // if none exists.
            SolmetorUserDefinedPrivilegeTag csdTag = SolmetorUserDefinedPrivilegeTag.FromTag(tag);
            if (csdTag != null)
            {
                var result = privileges.Find(p => CustomPrivilegeIDComparison.Equals(p.UID, csdTag.UID));
                if (result != null)
                {
                    string str = string.Format(Resources.PermissionToolTip, result.GetBestLocalizedName(null));
                    if (newToolTip == null)
                    {
                        newToolTip = str;
                    }
                    else
                    {
                        newToolTip += "\n" + str;
                    }
                }
            }
        }

        /// <summary>
        /// No work is needed on entry, because OnMouseLeave already cleared the previous event and
        /// the next move therefore sets the tooltip.
        /// </summary>
        public void OnMouseEnter()
        {
        }

        public void OnMouseLeave()
        {
            // With the stored event cleared, the next OnMouseMove sets the tooltip even if the
            // pointer comes back at the same position.
            this.mLastMouseEventArgs = null;

            // Info status is cleared on leave, and Warning status as well while the connection
            // mode is not Disabled. Any other state stays visible.
            bool clearStatus = false;
            if (mDisplay.EasyBuilderConnectionMode != SolmetorEasyBuilderConnectionMode.Disabled) {
                if (this.mStatusInformationState == SolmetorStatusInformationState.Info || this.mStatusInformationState == SolmetorStatusInformationState.Warning) {
                    clearStatus = true;
                }
            }
            else if (this.mStatusInformationState == SolmetorStatusInformationState.Info) {
                clearStatus = true;
            }

            if (clearStatus) {
                this.SetStatusInformation(null, SolmetorStatusInformationState.None);
            }
        }

        private void UpdateMouseMagnifyRectangle(int x, int y)
        {
            // The distances are clamped to at least 1 so the divisions below never divide by zero.
            int absDeltaX = Math.Max(1, Math.Abs(this.mMouseMagnifyCenter.X - x));
            int absDeltaY = Math.Max(1, Math.Abs(this.mMouseMagnifyCenter.Y - y));

            // While no rectangle exists yet, moves within 10 pixels of the centre on both axes are
            // ignored, so a plain click does not start a tiny magnify area.
            if (this.mMouseMagnifyRectangle.Value.IsEmpty && absDeltaX < 10 && absDeltaY < 10) {
                return;
            }

            Rectangle imageDrawingRectangle = this.mImageDrawingRectangle.Value;

            // The scale is how many times the drawing rectangle exceeds the area spanned by the
            // pointer, which is twice its distance from the centre, times the current image scale.
            // Taking the smaller axis keeps the whole dragged area visible. Example: a 640x480
            // drawing rectangle, dx 80, dy 40 and scale 1 give 4 and 6, so 4 is used.
            double xScale = (double)imageDrawingRectangle.Width / (absDeltaX * 2) * this.mImageScale.Value;
            double yScale = (double)imageDrawingRectangle.Height / (absDeltaY * 2) * this.mImageScale.Value;
            this.mMouseMagnifyScale = Math.Min(xScale, yScale);

            // The scale is then raised so the rectangle does not reach past the acquired image
            // edge nearest the centre. With the centre 50 pixels from the left edge of a 640-wide
            // drawing rectangle at scale 1, it becomes at least 640 / 100 = 6.4, and MaxImageScale
            // caps the final value.
            Rectangle imageRect = Rectangle.Ceiling(this.mSensorClientMap.AcquiredClientBounds);
            int minDeltaX = Math.Max(1, Math.Min(this.mMouseMagnifyCenter.X - imageRect.X, imageRect.Right - 1 - this.mMouseMagnifyCenter.X));
            int minDeltaY = Math.Max(1, Math.Min(this.mMouseMagnifyCenter.Y - imageRect.Y, imageRect.Bottom - 1 - this.mMouseMagnifyCenter.Y));

            double newXScale = this.mImageScale.Value * imageDrawingRectangle.Width / (minDeltaX * 2);
            double newYScale = this.mImageScale.Value * imageDrawingRectangle.Height / (minDeltaY * 2);
            this.mMouseMagnifyScale = Math.Max(this.mMouseMagnifyScale, newXScale);
            this.mMouseMagnifyScale = Math.Max(this.mMouseMagnifyScale, newYScale);
            this.mMouseMagnifyScale = Math.Min(this.mMouseMagnifyScale, SolmetorInSightDisplayEdit.MaxImageScale);

            // Recomputing the size from the final scale keeps the rectangle centred on the magnify
            // centre with the drawing rectangle's aspect ratio. For example, 640x480 at scale 1
            // with a magnify scale of 6.4 gives about 100x75.
            int maxRectWidth = Convert.ToInt32(imageDrawingRectangle.Width * this.mImageScale.Value / this.mMouseMagnifyScale);
            int maxRectHeight = Convert.ToInt32(imageDrawingRectangle.Height * this.mImageScale.Value / this.mMouseMagnifyScale);
            this.mMouseMagnifyRectangle.Value = new Rectangle(this.mMouseMagnifyCenter.X - maxRectWidth / 2,
                                                              this.mMouseMagnifyCenter.Y - maxRectHeight / 2,
                                                              maxRectWidth,
                                                              maxRectHeight);
        }

        private void EndMouseMagnify()
        {
            // Emptying the rectangle makes the next magnify drag apply the 10 pixel start
            // threshold again.
            this.mMouseMagnifyRectangle.Value = Rectangle.Empty;
            this.mMouseState.Value = MouseStates.MouseNormal;
        }

        private void mImage_Changed(object sender, EventArgs e)
        {
            // A new image changes the pixel under an unmoved pointer, so the pixel status is
            // recomputed without waiting for a mouse move.
            this.UpdatePixelValueStatusInformation();
        }

        private Point GetImagePointCropScale(SolmetorImage image, PointF clientPt)
        {
            double scale = this.mImageScale.Value;
            Rectangle imageDrawingRect = this.mImageDrawingRectangle.Value;
            PointF offset = this.mImageOffset.Value;
            // Only a negative offset times the scale is used; a positive product counts as zero.
            // The shift enters the image extent twice below, once for each side.
            PointF offsetClient = new PointF((float)Math.Min(0.0, offset.X * scale), (float)Math.Min(0.0, offset.Y * scale));

            float imgWidth;
            float imgHeight;

            // Factor in the scaling by using the image client dimensions
            // instead of the raw dimensions
            double xscale = 1.0;
            double yscale = 1.0;

            // For the quarter-turn orientations, the drawn width corresponds to the image height,
            // so the client extents are swapped before the client pixels per image pixel are
            // derived for each axis.
            if (this.ImageOrientation == SolmetorImageOrientation.Normal ||
                this.ImageOrientation == SolmetorImageOrientation.Rotate180) {
                imgWidth = imageDrawingRect.Width + offsetClient.X * 2;
                imgHeight = imageDrawingRect.Height + offsetClient.Y * 2;
                xscale = imgWidth / this.Results.Image.Width;
                yscale = imgHeight / this.Results.Image.Height;
            } else {
                imgWidth = imageDrawingRect.Height + offsetClient.Y * 2;
                imgHeight = imageDrawingRect.Width + offsetClient.X * 2;
                xscale = imgWidth / this.Results.Image.Width;
                yscale = imgHeight / this.Results.Image.Height;
            }

            // The point is made relative to the drawing rectangle's origin and shifted by the same
            // clamped offset.
            float x = clientPt.X - imageDrawingRect.X + offsetClient.X;
            float y = clientPt.Y - imageDrawingRect.Y + offsetClient.Y;

            // An image not at row 0 and column 0 of its location is placed beside others. Its
            // start column and row are taken through the sensor-to-client transform to find where
            // it begins in client space.
            bool hasNeighborImages = image.Location.Column > 0 || image.Location.Row > 0;
            float startColumn = 0;
            float startRow = 0;
            if (hasNeighborImages) {
                PointF pt = TelvarenVector2FUtil.ToPointF(
                    TelvarenVector2FUtil.TransformPoint(
                        this.CreateResultSetSensorToClientTransform(),
                        new TelvarenVector2F(image.StartColumn, image.StartRow)));
                startColumn = pt.X + offsetClient.X;
                startRow = pt.Y + offsetClient.Y;
            }

            // Undoes the display rotation for the point and for the image start alike. For
            // example, with Rotate180 and an imgWidth of 640, x = 100 becomes 540.
            switch (this.ImageOrientation) {
                case SolmetorImageOrientation.RotateCounterclockwise90: {
                        float tmp = x;
                        x = imgWidth - y;
                        y = tmp;
                        if (hasNeighborImages) {
                            tmp = startColumn;
                            startColumn = imgWidth - startRow;
                            startRow = tmp;
                        }
                        break;
                    }
                case SolmetorImageOrientation.Rotate180:
                    x = imgWidth - x;
                    y = imgHeight - y;
                    if (hasNeighborImages) {
                        startColumn = imgWidth - startColumn;
                        startRow = imgHeight - startRow;
                    }
                    break;
                case SolmetorImageOrientation.RotateClockwise90: {
                        float tmp = x;
                        x = y;
                        y = imgHeight - tmp;
                        if (hasNeighborImages) {
                            tmp = startColumn;
                            startColumn = startRow;
                            startRow = imgHeight - tmp;
                        }
                        break;
                    }
            }

            // Move to the spot in the image
            if (startColumn > 0.0) {
                x -= startColumn;
            }

            if (startRow > 0.0) {
                y -= startRow;
            }

            // Dividing by the client pixels per image pixel turns the client distance into image
            // pixels.
            x /= (float)xscale;
            y /= (float)yscale;

            // Adjust by 1/2 pixel again since we're 
            // indicating position within the image.
            float pixAdjust = (float)(0.5 * Math.Min(1.0, scale));
            return new Point((int)Math.Round(x - pixAdjust, MidpointRounding.AwayFromZero),
                             (int)Math.Round(y - pixAdjust, MidpointRounding.AwayFromZero));
        }

        private Point GetImagePoint(SolmetorImage image, PointF sensorPt)
        {
            // The sensor point is moved to the image's start and divided by the resolution scale.
            // Example: sensor (130, 70), start (100, 50) and resolution scale 2 give (15, 10),
            // before rounding.
            float x = (sensorPt.X - image.StartColumn) / image.ResolutionScale;
            float y = (sensorPt.Y - image.StartRow) / image.ResolutionScale;
            return Point.Round(new PointF(x, y));
        }
    }
}

#pragma warning restore 1591
