/*
 * Renders the background layer of a spreadsheet-style grid into an image buffer. That layer holds
 * the cell-area fills, the header strips, the selection and current-cell highlights, the grid
 * lines with row and column headers, format-tag back colors and pictures, and small corner flags
 * for comment, easy and user-defined privilege tags. The class is a DynamicValueComputed over
 * every display input handed to its base. Update redraws the grid buffer when the grid is shown
 * and the buffer is not degenerate, and Value calls Validate before returning that buffer. Draw
 * paints in a fixed order so later layers land on top, and it ends by calling OnChanged.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Globalization;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.Explorer.Diagnostics;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Each input given to the base constructor is also kept in a field, and drawing code reads the
    /// current state of an input through its Value property, or through methods on the input such
    /// as CellToGrid and GetDrawColor.
    /// </summary>
    internal sealed class DisplayGridBufferBackground : DynamicValueComputed
    {
        #region Constructor

        /// <summary>
        /// Passes all inputs to the base constructor in the same order and stores each one in a
        /// matching field; no input is checked for null here, so a null argument only surfaces when
        /// a drawing step dereferences it.
        /// </summary>
        public DisplayGridBufferBackground(
            DisplayGridBuffer gridBuffer,
            DisplayCellsRectangle cellsRectangle,
            DisplayDrawnCellsRectangle drawnCellsRectangle,
            DisplaySheet sheet,
            DisplayGridDimensions gridDimensions,
            DisplayCellDimensions cellDimensions,
            DisplayShowGridLinesNow showGridLinesNow,
            DisplayUserAccess userAccess,
            DisplaySelectedRange selectedRange,
            DisplayActiveCellTags activeCellTags,
            DisplayVisibleRange visibleRange,
            DisplayVisibleRangeNonHidden visibleRangeNonHidden,
            DisplayColors colors,
            DisplayGridScale gridScale,
            DisplayCurrentCell currentCell,
            DisplayShowSelectionBackgroundNow showSelectionBackgroundNow,
            DisplayShowSelection showSelection,
            DisplayGridControls gridControls,
            DisplayDefaultFormat defaultFormat,
            DisplayReferenceRanges referenceRanges,
            DisplayCells cells,
            DisplayShowGridNow showGridNow,
            DisplayInSight inSight
            ) :
            base(
                gridBuffer,
                cellsRectangle,
                drawnCellsRectangle,
                sheet,
                gridDimensions,
                cellDimensions,
                showGridLinesNow,
                userAccess,
                selectedRange,
                activeCellTags,
                visibleRange,
                visibleRangeNonHidden,
                colors,
                gridScale,
                currentCell,
                showSelectionBackgroundNow,
                showSelection,
                gridControls,
                defaultFormat,
                referenceRanges,
                cells,
                showGridNow,
                inSight)
        {
            mGridBuffer = gridBuffer;
            mCellsRectangle = cellsRectangle;
            mDrawnCellsRectangle = drawnCellsRectangle;
            mSheet = sheet;
            mGridDimensions = gridDimensions;
            mCellDimensions = cellDimensions;
            mShowGridLinesNow = showGridLinesNow;
            mUserAccess = userAccess;
            mSelectedRange = selectedRange;
            mActiveCellTags = activeCellTags;
            mVisibleRange = visibleRange;
            mVisibleRangeNonHidden = visibleRangeNonHidden;
            mColors = colors;
            mGridScale = gridScale;
            mCurrentCell = currentCell;
            mShowSelectionBackgroundNow = showSelectionBackgroundNow;
            mShowSelection = showSelection;
            mGridControls = gridControls;
            mDefaultFormat = defaultFormat;
            mReferenceRanges = referenceRanges;
            mCells = cells;
            mShowGrid = showGridNow;
            mInSight = inSight;
        }

        #endregion

        #region Interface

        /// <summary>
        /// Calls the base Validate before handing out the grid buffer, so callers get the buffer
        /// only after that step has run; IsDegenerate below skips Validate and reads the buffer's
        /// own flag directly.
        /// </summary>
        public ISolmetorImageBuffer Value
        {
            get
            {
                this.Validate();
                return this.mGridBuffer.Value;
            }
        }

        public bool IsDegenerate
        {
            get
            {
                return this.mGridBuffer.IsDegenerate;
            }
        }

        /// <summary>
        /// Redraws the whole background into the grid buffer with preserveBackground false, so the
        /// transparent fill and unused-row fill are painted too. When the grid is hidden or the
        /// buffer is degenerate nothing is drawn and OnChanged is not raised from here.
        /// </summary>
        protected override void Update()
        {
            if (mShowGrid.Value && !this.mGridBuffer.IsDegenerate)
            {
                Draw(this.mGridBuffer.Value, false);
            }
        }

        /// <summary>
        /// Draws into any buffer, not only the grid buffer. With preserveBackground true the
        /// existing pixels of the cell area are kept (no transparent or unused-row fill), but
        /// headers, selection, grid lines, tag fills, pictures and flags are still painted over
        /// them. OnChanged runs only when the method reaches its end; the early return for a sheet
        /// with no non-hidden rows or columns skips it.
        /// </summary>
        public void Draw(ISolmetorImageBuffer buffer, bool preserveBackground)
        {
            using (SolmetorTrace.Draw.Display.TraceBlock("DisplayGrid"))
            {
                // Bounds used to limit selection, tag and picture drawing; with no buffer clip the
                // rectangle starts at the origin and is effectively unbounded until it is
                // intersected with the drawn cells rectangle below.
                Rectangle clip;

                // Compute clipping rectangle for background drawing
                if (buffer.Clip != null)
                    clip = buffer.Clip.GetBounds();
                else
                    clip = new Rectangle(0, 0, int.MaxValue, int.MaxValue);
                // After this intersection every tag fill, selection blend and picture overlay is
                // kept inside the drawn cells area, even if the buffer clip reaches into the
                // header strips.
                clip.Intersect(this.mDrawnCellsRectangle.Value);

                // Trace output only; it has no effect on what is drawn.
                SolmetorInSightDisplayController.TraceVerbose("DrawGridBufferBackground");

                // Set the font to be used for any text on the buffer.
                buffer.DefaultFont = this.mDefaultFormat.Value.ScaledFont;

                // Draw background
                if (!preserveBackground)
                {
                    // Clears the whole cells rectangle to the transparent color so stale cell
                    // content from an earlier draw into this buffer is removed before anything
                    // else is painted.
                    buffer.FillRectangle(this.mColors.TransparentColor,
                        this.mCellsRectangle.Value);

                    // Background fill for unused rows in active range
                    int activeRows = (this.mSheet.ActiveRows != null) ? this.mSheet.ActiveRows.Length : 0;
                    
                    // Get the number of reserved UI-editable rows
                    bool inSightValid = mInSight.Value != null && mInSight.Value.Sensor != null && mInSight.Value.Sensor.ProcessorConstants != null;
                    // When the sensor or its processor constants are not available, the reserved
                    // count falls back to the active row count, which makes numUnusedRows zero and
                    // skips the unused-row fill.
                    int reservedSpreadsheetRows = inSightValid ?
                        mInSight.Value.Sensor.ProcessorConstants.SpreadsheetRows : activeRows;

                    // Example: 400 active rows with 200 reserved gives 200 unused rows, so the
                    // range starts at row 200, spans 200 rows and covers every active column. If
                    // more rows are reserved than are active the result is negative and the check
                    // below skips the fill.
                    int numUnusedRows = activeRows - reservedSpreadsheetRows;
                    if (numUnusedRows > 0)
                    {
                        // The range is converted to grid pixels and painted with the current-cell
                        // back color, marking rows past the reserved count as different from
                        // editable rows.
                        SolmetorCellRange range = new SolmetorCellRange(reservedSpreadsheetRows, 0, numUnusedRows, this.mSheet.ActiveColumns.Length);
                        Rectangle gridRange = this.mCellDimensions.CellToGrid(range);
                        buffer.FillRectangle(mColors.BackColorCurrent, gridRange);
                    }
                }

                // Header backgrounds above and left of the cells

                buffer.FillRectangle(this.mColors.HeaderBackColor,
                    new Rectangle(0, 0, this.mCellsRectangle.Value.Right, this.mCellsRectangle.Value.Top - 1));
                // The top strip stops at Top - 1 and this left strip at Left - 1, leaving the
                // pixel next to the cells edge unfilled; DrawGridLinesAndHeaders draws its
                // boundary lines at Left - 1 and Top - 1 of the drawn cells rectangle.
                buffer.FillRectangle(this.mColors.HeaderBackColor,
                    new Rectangle(0, this.mCellsRectangle.Value.Top, this.mCellsRectangle.Value.Left - 1, this.mCellsRectangle.Value.Height));

                // Nothing past this point can be placed without at least one non-hidden row and
                // column; returning here also skips OnChanged at the end of Draw.
                if (mSheet.NonHiddenRows.Length == 0 || mSheet.NonHiddenColumns.Length == 0)
                    return;

                // Painted before grid lines and tag fills so those later layers appear over the
                // selection and current-cell background.
                if (mShowSelection.Value)
                    DrawSelectedAndCurrentCellBackground(buffer);

                // Draw Grid Lines and Headers
                if (mShowGridLinesNow.Value)
                {
                    // Header cells and grid lines come after the selection fill, so lines stay
                    // visible across selected cells.
                    DrawGridLinesAndHeaders(buffer);
                }

                // Selection background, based on selected range
                Rectangle selectionBackground = Rectangle.Empty;
                // When the selection background is off, selectionBackground stays Rectangle.Empty.
                // Then Contains is false for any non-empty tag range, and intersecting with it
                // yields nothing, so tag colors are drawn in full and never blended.
                if (mShowSelectionBackgroundNow.Value)
                {
                    // Unlike DrawSelectedAndCurrentCellBackground, this uses the selected range
                    // directly rather than its nearest non-hidden range, and it is limited to the
                    // clip computed above.
                    selectionBackground = mCellDimensions.CellToGrid(this.mSelectedRange.Value);
                    selectionBackground.Intersect(clip);
                }

                // Used for transparent picture drawing
                Color lastBackground = mColors.TransparentColor;

                // The current cell should be drawn after cell tags so it appears on top.
                Rectangle currentCellArea = mCellDimensions.CellToGrid(mCurrentCell.Value);

                // Draw Cell Tags ahead of comment flags and buttons
                foreach (SolmetorCellTag cellTag in this.mActiveCellTags.Value)
                {
                    // Format tag draws background color
                    SolmetorCellFormat formatTag = SolmetorCellFormat.FromTag(cellTag);
                    // Only format tags take part in this pass; other tag kinds are handled in the
                    // icon passes further down.
                    if (formatTag != null)
                    {
                        // Limits the tag to cells currently visible, so off-screen parts of a
                        // large tag cost nothing.
                        SolmetorCellRange range = SolmetorCellRange.Intersect(formatTag.CellRange, this.mVisibleRange.Value);
                        if (!range.IsEmpty)
                        {
                            // A back color counts only if it is set and not fully transparent by
                            // ARGB value, so both the named Transparent color and an unnamed color
                            // with the same ARGB are ignored.
                            bool hasBackColor = (formatTag.BackColor != Color.Empty &&
                                formatTag.BackColor.ToArgb() != Color.Transparent.ToArgb());
                            // A tag with neither a back color nor a picture is skipped entirely,
                            // avoiding the range and clip math below.
                            bool hasPicture = (formatTag.PictureUri != null);

                            //You only want to do the work to draw select rectangles if there's an image or backcolor override in the format tag.
                            if (hasBackColor || hasPicture)
                            {
                                // The visible range is mapped to its nearest non-hidden range
                                // before conversion so hidden rows or columns do not leave an
                                // empty or misplaced rectangle.
                                Rectangle drawRange = this.mCellDimensions.CellToGrid(
                                    this.mSheet.GetNearestNonHiddenRange(range));
                                // The rectangle is moved one pixel left and up with its size
                                // unchanged; picture cell rectangles get the same shift below.
                                drawRange.X -= 1;
                                drawRange.Y -= 1;
                                drawRange.Intersect(clip);

                                // Skips tags whose area falls entirely outside the clip after the
                                // shift.
                                if (drawRange.Width > 0 && drawRange.Height > 0)
                                {
                                    // Layering for a tagged range: the tag color first, then the
                                    // selected part in a blend of tag and selection colors, then
                                    // the current cell back in the plain tag color. Example: a
                                    // three-cell tag with only its middle cell selected and
                                    // current shows tag color on all three cells, since the blend
                                    // is covered again by the current-cell repaint.
                                    if (hasBackColor)
                                    {
                                        // Background color throughout range
                                        if (!selectionBackground.Contains(drawRange))
                                            buffer.FillRectangle(formatTag.BackColor, drawRange);

                                        // Portion of range that's selected, drawn in blend color
                                        drawRange.Intersect(selectionBackground);
                                        // drawRange now holds only the selected part of the tag
                                        // area; it is not used again after this branch.
                                        if (drawRange.Width > 0 && drawRange.Height > 0)
                                        {
                                            // BlendColors mixes the tag color with the selection
                                            // color so selected tagged cells stay distinguishable
                                            // from unselected ones.
                                            buffer.FillRectangle(DisplayColors.BlendColors(formatTag.BackColor, mColors.BackColorSelected), drawRange);

                                            // Draw the current cell on top of other cell tags.
                                            Rectangle cellFormatTagOverlapCurrent = Rectangle.Intersect(currentCellArea, drawRange);
                                            // Empty when the current cell lies outside the
                                            // selected part of this tag, in which case the blend
                                            // stays in place.
                                            if (cellFormatTagOverlapCurrent.Width > 0 && cellFormatTagOverlapCurrent.Height > 0)
                                            {
                                                // Restores the plain tag color on the current cell
                                                // so it does not look selected.
                                                buffer.FillRectangle(formatTag.BackColor, cellFormatTagOverlapCurrent);
                                            }
                                        }
                                    }

                                    // Pictures are drawn cell by cell over the visible range, not
                                    // over the nearest non-hidden range used for the color fill.
                                    if (hasPicture)
                                    {
                                        // One location object is reused and its Row and Column are
                                        // advanced by the loops below.
                                        SolmetorCellLocation location = new SolmetorCellLocation();
                                        // Draw each picture on top of background
                                        for (location.Row = range.Row; location.Row <= range.LastRow; location.Row++)
                                        {
                                            // Both bounds are inclusive: range.LastRow and
                                            // range.LastColumn are drawn.
                                            for (location.Column = range.Column;
                                                     location.Column <= range.LastColumn;
                                                     location.Column++)
                                            {
                                                // Bypass pictures if there is a floating control.  Avoid double drawing a picture.
                                                if (this.mGridControls[location] == null)
                                                {
                                                    // Shifted by the same one pixel left and up as the
                                                    // tag fill so the picture lines up with the filled
                                                    // area.
                                                    Rectangle cellRectangle = this.mCellDimensions.CellToGrid(location, false);
                                                    cellRectangle.X -= 1;
                                                    cellRectangle.Y -= 1;

                                                    // Each GetGraphics is paired with ReleaseGraphics in
                                                    // the finally block, so the buffer's graphics is
                                                    // released even when DrawPicture or a fill throws.
                                                    Graphics graphics = buffer.GetGraphics();
                                                    Rectangle pictureArea;
                                                    try
                                                    {
                                                        // DrawPicture returns the area it painted; that area
                                                        // is then limited to the cell and the clip so the
                                                        // overlays below never reach outside either.
                                                        pictureArea = formatTag.DrawPicture(graphics, cellRectangle, (float)this.mGridScale.Value);
                                                        pictureArea.Intersect(cellRectangle);
                                                        pictureArea.Intersect(clip);
                                                        // Fill the picture area with the selection blend color, if any
                                                        Color blendColor = this.mColors.GetColor(SolmetorDisplayColor.SelectionBlend, location, cellTag);
                                                        // A non-empty selection blend color for this cell
                                                        // and tag is laid over the picture at alpha 128,
                                                        // about half opacity, so the picture stays visible
                                                        // beneath it.
                                                        if (blendColor != Color.Empty)
                                                        {
                                                            using (Brush brush = new SolidBrush(Color.FromArgb(128, blendColor.R, blendColor.G, blendColor.B)))
                                                                graphics.FillRectangle(brush, pictureArea);
                                                        }

                                                        // If range has selection, fill the picture area with blend color
                                                        if (mShowSelectionBackgroundNow.Value)
                                                        {
                                                            // The current cell is excluded so it keeps its
                                                            // unblended look, matching the color fill above.
                                                            // When the blend color was also applied, the two
                                                            // half-opacity overlays stack.
                                                            if (mSelectedRange.Value.Contains(location) && location != mCurrentCell.Value)
                                                            {
                                                                Color selectedColor = this.mColors.BackColorSelected;
                                                                using (Brush brush = new SolidBrush(Color.FromArgb(128, selectedColor.R, selectedColor.G, selectedColor.B)))
                                                                    graphics.FillRectangle(brush, pictureArea);
                                                            }
                                                        }
                                                    }
                                                    finally
                                                    {
                                                        // Must run before ReplacePixels, which works on the
                                                        // buffer itself rather than through the graphics
                                                        // object.
                                                        buffer.ReleaseGraphics();
                                                    }

                                                    // Make pixels transparent
                                                    if (lastBackground == Color.FromArgb(254, 254, 254))
                                                            buffer.ReplacePixels(pictureArea, lastBackground, Color.FromArgb(255, 255, 255));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Draw Comment icons and Button icons for each tag of each type
                foreach (SolmetorCellTag cellTag in this.mActiveCellTags.Value)
                {
                    // Comment tags add a flag to each visible cell they cover, drawn at the
                    // top-right corner two pixels in from the right edge.
                    SolmetorComment comment = SolmetorComment.FromTag(cellTag);
                    if (comment != null)
                    {
                        SolmetorCellRange range = SolmetorCellRange.Intersect(cellTag.CellRange, this.mVisibleRange.Value);
                        // Cells hidden from view are not flagged because the tag range was limited
                        // to the visible range first.
                        if (!range.IsEmpty)
                        {
                            for (int row = range.Row; row <= range.LastRow; row++)
                            {
                                for (int column = range.Column; column <= range.LastColumn; column++)
                                {
                                    // Hidden rows or columns inside the visible range are not
                                    // skipped here; each cell is converted to grid pixels and
                                    // flagged.
                                    SolmetorCellLocation Location = new SolmetorCellLocation(row, column);
                                    Rectangle cellRectangle = this.mCellDimensions.CellToGrid(Location);
                                    // The flag's tip sits at the given x, and its lines extend
                                    // left from there and step downward.
                                    DrawCommentFlag(buffer, cellRectangle.Right - 2, cellRectangle.Top, Location, comment);
                                }
                            }
                        }
                    }
                }

                // Draw Easy Tag icons if the license is valid
                if(SolmetorLicense.IsLicensed())
                {
                    // Easy tags are drawn only under a valid license; without one this entire pass
                    // is skipped.
                    foreach (SolmetorCellTag cellTag in this.mActiveCellTags.Value)
                    {
                        SolmetorEasyTag easyTag = SolmetorEasyTag.FromTag(cellTag);
                        if (easyTag != null)
                        {
                            // Same visible-range limit as for comments, so each visible covered
                            // cell gets one flag.
                            SolmetorCellRange range = SolmetorCellRange.Intersect(cellTag.CellRange, this.mVisibleRange.Value);
                            if (!range.IsEmpty)
                            {
                                for (int row = range.Row; row <= range.LastRow; row++)
                                {
                                    for (int column = range.Column; column <= range.LastColumn; column++)
                                    {
                                        SolmetorCellLocation Location = new SolmetorCellLocation(row, column);
                                        Rectangle cellRectangle = this.mCellDimensions.CellToGrid(Location);
                                        // Anchored at the bottom-left corner two pixels above the
                                        // bottom edge; the flag's lines extend right and step
                                        // upward.
                                        DrawEasyTagFlag(buffer, cellRectangle.Left, cellRectangle.Bottom - 2, Location, easyTag);
                                    }   
                                }
                            }
                        }
                    }
                }

                // Draw User Defined Privilege Icons
                foreach (SolmetorCellTag cellTag in this.mActiveCellTags.Value)
                {
                    // User-defined privilege tags flag each visible covered cell at its top-left
                    // corner.
                    SolmetorUserDefinedPrivilegeTag userDefinedPrivilege = SolmetorUserDefinedPrivilegeTag.FromTag(cellTag);
                    if (userDefinedPrivilege != null)
                    {
                        SolmetorCellRange range = SolmetorCellRange.Intersect(cellTag.CellRange, this.mVisibleRange.Value);
                        if (!range.IsEmpty)
                        {
                            for (int row = range.Row; row <= range.LastRow; row++)
                            {
                                for (int column = range.Column; column <= range.LastColumn; column++)
                                {
                                    SolmetorCellLocation Location = new SolmetorCellLocation(row, column);
                                    Rectangle cellRectangle = this.mCellDimensions.CellToGrid(Location);
                                    // Unlike the other two flags this one does not depend on a tag
                                    // color; it is always drawn.
                                    DrawCustomPrivilegeFlag(buffer, cellRectangle.Left, cellRectangle.Top, Location);
                                }
                            }
                        }
                    }
                }
            }

            OnChanged();
        }

        /// <summary>
        /// Draws row headers down the left and column headers across the top, one header cell per
        /// non-hidden visible row or column, plus the grid line that runs from each header across
        /// or down the grid.
        /// </summary>
        private void DrawGridLinesAndHeaders(ISolmetorImageBuffer buffer)
        {
            using (SolmetorTrace.Draw.Display.TraceBlock("DisplayGridLines"))
            {
                // This clip is not intersected with the drawn cells rectangle; it only decides
                // which header cells get their background, border and text.
                Rectangle clip;

                // Compute clipping rectangle for background drawing
                if (buffer.Clip != null)
                    clip = buffer.Clip.GetBounds();
                else
                    clip = new Rectangle(0, 0, int.MaxValue, int.MaxValue);



                // All boundary and grid lines are measured from the drawn cells rectangle, so they
                // span the drawn area rather than the full cells rectangle.
                Rectangle gridRect = this.mDrawnCellsRectangle.Value;

                // Heading - Left vertical boundary
                buffer.DrawLine(this.mColors.HeaderLineColor,
                    gridRect.Left - 1, 0,
                    gridRect.Left - 1, gridRect.Bottom - 1);

                // Heading - Non Hidden Rows
                for (int rowOffset = this.mVisibleRangeNonHidden.Value.Row; rowOffset <= this.mVisibleRangeNonHidden.Value.LastRow; rowOffset++)
                {
                    // The loop indexes NonHiddenRows, so the visible non-hidden range is in that
                    // list's index space, while row.Number is the sheet row used for geometry,
                    // selection checks and the header text.
                    DisplayGridRow row = this.mSheet.NonHiddenRows[rowOffset];
                    // Column -1 addresses the row header cell to the left of the sheet row.
                    SolmetorCellLocation cellLocation = new SolmetorCellLocation(row.Number, -1);
                    Rectangle headerRect = this.mCellDimensions.CellToGrid(cellLocation, false);

                    // Header cells outside the clip are skipped, but the grid line after this
                    // block is drawn for every visible row regardless of the clip.
                    if (clip.IntersectsWith(headerRect))
                    {
                        // Selected
                        if (mShowSelectionBackgroundNow.Value && mShowSelection.Value &&
                            this.mSelectedRange.Value.ContainsRow(row.Number))
                        {
                            // The fill is one pixel narrower and shorter than the header cell so
                            // it does not cover the bottom and right border lines drawn next.
                            Rectangle backRect = headerRect;
                            backRect.Width -= 1;
                            backRect.Height -= 1;
                            buffer.FillRectangle(this.mColors.HeaderBackColorSelected, backRect);

                            // Bottom
                            buffer.DrawLine(this.mColors.HeaderLineColorSelected,
                                headerRect.X, headerRect.Bottom - 1,
                                headerRect.Right - 1, headerRect.Bottom - 1);
                            // Right
                            buffer.DrawLine(this.mColors.HeaderLineColorSelected,
                                headerRect.Right - 1, headerRect.Y,
                                headerRect.Right - 1, headerRect.Bottom - 2);
                        }
                        else
                        {
                            // Bottom
                            buffer.DrawLine(this.mColors.HeaderLineColor,
                                headerRect.X, headerRect.Bottom - 1,
                                headerRect.Right - 1, headerRect.Bottom - 1);
                        }

                        // Header Text
                        buffer.DrawString(row.Number.ToString(CultureInfo.CurrentCulture),
                            this.mColors.HeaderTextColor, Color.Empty,
                            new Rectangle(headerRect.X, headerRect.Y, headerRect.Width - 4, headerRect.Height - 1),
                            SolmetorTextFormat.Center | SolmetorTextFormat.VCenter);
                    }

                    // Bottom part of gridline under header.
                    buffer.DrawLine(this.mColors.GridLineColor,
                        headerRect.Right, headerRect.Bottom - 1,
                        gridRect.Right - 1, headerRect.Bottom - 1);
                }

                // Heading - Top horizontal boundary
                buffer.DrawLine(
                    this.mColors.HeaderLineColor,
                    0, gridRect.Top - 1,
                    gridRect.Right - 1, gridRect.Top - 1);

                // Heading - Non Hidden Columns
                for (int columnOffset = this.mVisibleRangeNonHidden.Value.Column; columnOffset <= this.mVisibleRangeNonHidden.Value.LastColumn; columnOffset++)
                {
                    // As with rows, the loop index is into NonHiddenColumns, and column.Number is
                    // the sheet column used for geometry and selection.
                    DisplayGridColumn column = this.mSheet.NonHiddenColumns[columnOffset];
                    // Row -1 addresses the column header cell above the sheet column.
                    SolmetorCellLocation cellLocation = new SolmetorCellLocation(-1, column.Number);
                    Rectangle headerRect = this.mCellDimensions.CellToGrid(cellLocation, false);

                    // Header cells outside the clip are skipped, but the vertical grid line below
                    // the header is always drawn for each visible column.
                    if (clip.IntersectsWith(headerRect))
                    {
                        // Selected
                        if (mShowSelectionBackgroundNow.Value && mShowSelection.Value &&
                            this.mSelectedRange.Value.ContainsColumn(column.Number))
                        {
                            // Shrunk by one pixel each way so the selected fill leaves the border
                            // lines visible.
                            Rectangle backRect = headerRect;
                            backRect.Width -= 1;
                            backRect.Height -= 1;
                            buffer.FillRectangle(this.mColors.HeaderBackColorSelected, backRect);

                            // Bottom
                            buffer.DrawLine(this.mColors.HeaderLineColorSelected,
                                headerRect.X, headerRect.Bottom - 1,
                                headerRect.Right - 1, headerRect.Bottom - 1);
                            // Right
                            buffer.DrawLine(this.mColors.HeaderLineColorSelected,
                                headerRect.Right - 1, headerRect.Y,
                                headerRect.Right - 1, headerRect.Bottom - 2);
                        }
                        else
                        {
                            // Right
                            buffer.DrawLine(this.mColors.HeaderLineColor,
                                headerRect.Right - 1, headerRect.Y,
                                headerRect.Right - 1, headerRect.Bottom - 2);
                        }

                        // Header Text
                        buffer.DrawString(column.Header,
                            this.mColors.HeaderTextColor, Color.Empty,
                            new Rectangle(headerRect.X, headerRect.Y, headerRect.Width - 1, headerRect.Height - 2),
                            SolmetorTextFormat.Center | SolmetorTextFormat.Top);
                    }

                    // Right part of gridline beside header.
                    buffer.DrawLine(this.mColors.GridLineColor,
                        headerRect.Right - 1, headerRect.Bottom,
                        headerRect.Right - 1, gridRect.Bottom - 1);
                }
            }
        }

        /// <summary>
        /// Draws a small triangle with its right edge at x: rows y..y+3 get lines of 4, 3, 2 and 1
        /// pixels ending at x, then a single pixel at x on row y+4. A fully transparent flag color
        /// draws nothing.
        /// </summary>
        public void DrawCommentFlag(ISolmetorImageBuffer buffer, int x, int y, SolmetorCellLocation location, SolmetorComment comment)
        {
            if (comment.FlagColor.A > 0)
            {
                // GetDrawColor receives the cell location as well as the flag color, so the drawn
                // color may differ per cell.
                Color color = this.mColors.GetDrawColor(location, comment.FlagColor);
                int count = 4;
                while (count > 0)
                {
                    buffer.DrawLine(color, x - count, y, x, y);
                    count--;
                    y++;
                }

                buffer.SetPixel(x, y, color);
            }
        }

        /// <summary>
        /// Mirror of the comment flag, anchored bottom-left: rows y down to y-3 get lines from x+4,
        /// x+3, x+2 and x+1 back to x, then one pixel at x on row y-4. Skipped when the flag color
        /// has zero alpha.
        /// </summary>
        public void DrawEasyTagFlag(ISolmetorImageBuffer buffer, int x, int y, SolmetorCellLocation location, SolmetorEasyTag easyTag)
        {
            if (easyTag.FlagColor.A > 0)
            {
                Color color = this.mColors.GetDrawColor(location, easyTag.FlagColor);
                int count = 4;
                while (count > 0)
                {
                    buffer.DrawLine(color, x + count, y, x, y);
                    count--;
                    y--;
                }

                buffer.SetPixel(x, y, color);
            }
        }

        /// <summary>
        /// Top-left triangle: rows y..y+3 get lines from x to x+4, x+3, x+2 and x+1, then one pixel
        /// at x on row y+4. There is no alpha check because the base color is fixed.
        /// </summary>
        public void DrawCustomPrivilegeFlag(ISolmetorImageBuffer buffer, int x, int y, SolmetorCellLocation location)
        {
            // The flag is always drawn in purple.
            Color color = this.mColors.GetDrawColor(location, Color.Purple);
            int count = 4;
            while (count > 0)
            {
                buffer.DrawLine(color, x, y, x + count, y);
                --count;
                ++y;
            }
            buffer.SetPixel(x, y, color);
        }

        /// <summary>
        /// Paints the selection back color and then the current-cell color, so the current cell
        /// stays distinct inside a selection. Both fills are limited to the cells rectangle, not
        /// the buffer clip.
        /// </summary>
        private void DrawSelectedAndCurrentCellBackground(ISolmetorImageBuffer image)
        {
            // If the user doesn't have the required permission, then skip this and don't draw the current
            // cell or selection.  The task may have special permissions that the client does not have.
            if (!this.mUserAccess.HasVisiblePermission("ISE.OPS"))
                return;

            // Reached only when the permission check passed; traces the draw without changing
            // output.
            SolmetorInSightDisplayController.TraceVerbose("DrawSelectedAndCurrentCellBackground");

            // The cells rectangle is the limit here, so this fill can cover cells outside the
            // buffer clip that the tag pass would not touch.
            Rectangle clip = this.mCellsRectangle.Value;

            // Uses the nearest non-hidden range so a selection that starts or ends on a hidden row
            // or column still maps to a drawable rectangle.
            Rectangle selectArea = this.mCellDimensions.CellToGrid(
                this.mSheet.GetNearestNonHiddenRange(this.mSelectedRange.Value));
            selectArea.Intersect(clip);

            // The current cell is converted without the hidden-range adjustment, so a current cell
            // that maps to an empty rectangle is simply not filled.
            Rectangle currentArea = this.mCellDimensions.CellToGrid(this.mCurrentCell.Value);
            currentArea.Intersect(clip);

            // The selection fill also needs the selection-background flag, while the current cell
            // below is filled whenever its area is non-empty.
            if (this.mShowSelectionBackgroundNow.Value && selectArea.Width > 0 && selectArea.Height > 0)
                image.FillRectangle(this.mColors.BackColorSelected, selectArea);

            // GetDrawColor gets the current cell's location, so the current-cell color can vary by
            // cell.
            if (currentArea.Width > 0 && currentArea.Height > 0)
                image.FillRectangle(this.mColors.GetDrawColor(this.mCurrentCell.Value,
                    this.mColors.BackColorCurrent), currentArea);
        }
        #endregion

        #region Fields

        /// <summary>
        /// Target of Update and the buffer returned by Value.
        /// </summary>
        private readonly DisplayGridBuffer mGridBuffer;
        private readonly DisplayCellsRectangle mCellsRectangle;
        private readonly DisplayDrawnCellsRectangle mDrawnCellsRectangle;
        private readonly DisplaySheet mSheet;
        private DisplayGridDimensions mGridDimensions;
        private readonly DisplayCellDimensions mCellDimensions;
        private readonly DisplayShowGridLinesNow mShowGridLinesNow;
        private readonly DisplayUserAccess mUserAccess;
        private readonly DisplaySelectedRange mSelectedRange;
        private readonly DisplayActiveCellTags mActiveCellTags;
        private readonly DisplayVisibleRange mVisibleRange;
        private readonly DisplayVisibleRangeNonHidden mVisibleRangeNonHidden;
        private readonly DisplayColors mColors;
        /// <summary>
        /// Scale factor passed to DrawPicture, converted to float.
        /// </summary>
        private readonly DisplayGridScale mGridScale;
        private readonly DisplayCurrentCell mCurrentCell;
        private readonly DisplayShowSelectionBackgroundNow mShowSelectionBackgroundNow;
        private readonly DisplayShowSelection mShowSelection;
        /// <summary>
        /// Indexed by cell location; a non-null entry means a floating control covers that cell,
        /// and its picture is then not drawn.
        /// </summary>
        private readonly DisplayGridControls mGridControls;
        private readonly DisplayDefaultFormat mDefaultFormat;
        /// <summary>
        /// Source of the processor's reserved spreadsheet row count; any null along that chain
        /// falls back to the active row count.
        /// </summary>
        private readonly DisplayInSight mInSight;
        private DisplayReferenceRanges mReferenceRanges;
        private DisplayCells mCells;
        /// <summary>
        /// Checked only in Update; a direct call to Draw paints whether or not the grid is shown.
        /// </summary>
        private readonly DisplayShowGridNow mShowGrid;

        #endregion
    }
}
