using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Class that contains the design time logic for editing the CustomView
    /// settings of a measurement job.
    /// </summary>
    internal class CustomViewSettingsController
    {
        #region Private Data Members
        private SolmetorView mCustomView;
        private SolmetorView mNormalView;
        private SolmetorJobInfo mJobInfo;
        private SolmetorInSightDisplay mDisplay;
        private bool mCustomViewDisplayedAtInitTime;
        private SolmetorCellRange mInitialCellRange;
        private SolmetorCellRange mPreviousCellRange;
        private bool mOriginalDisplayGraphics, mOriginalDisplayImage, mOriginalDisplayOverlay;
        private bool mOriginalRefreshConditionally;
        private SolmetorCellLocation mReferenceLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mOriginalReferenceLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mPreviousReferenceLocation = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Rectangle bounds of custom view before edit.  Used when restoring settings if cancel pressed.
        /// </summary>
        private Rectangle mOriginalBounds;
        /// <summary>
        /// Cellrange of custom view before edit.  Used when restoring settings if cancel pressed.
        /// </summary>
        private SolmetorCellRange mOriginalActiveRange;
        /// <summary>
        /// Current cell of custom view before edit.  Used when restoring settings if cancel pressed.
        /// </summary>
        private SolmetorCellLocation mOriginalCurrentLocation;
        /// <summary>
        /// Visible cell range of custom view before edit.  Used when restoring settings if cancel pressed.
        /// </summary>
        private SolmetorCellRange mOriginalVisibleCells;
        private SolmetorCellRange mTemporaryActiveRange, mTemporaryVisibleCells;
        private SolmetorCellLocation mTemporaryCurrentLocation;
        private SolmetorReferenceRange mSelectedCellRange;
        private SolmetorReferenceRange mReferenceCell;
        private ISolmetorSheet mSheet;
        private readonly ICustomViewSettingsView mView;
        private bool mSelectingCellRange = true;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iControl">The access is to be through the instance of CustomViewSettingsControl.</param>
        public CustomViewSettingsController(ICustomViewSettingsView iControl)
        {
            mView = iControl;
        }

        /// <summary>
        /// Sets the SolmetorJobInfo to be edited.
        /// </summary>
        public SolmetorJobInfo Subject
        {
            get
            {
                return mJobInfo;
            }

            set
            {
                mJobInfo = value;
                if (mJobInfo != null)
                {
                    // A missing sheet at the display's sheet index is reported as an index error
                    // rather than leaving mSheet null for the later steps.
                    mSheet = mJobInfo.GetSheet(Display.SheetIndex);
                    if (mSheet == null)
                    {
                        throw new IndexOutOfRangeException();
                    }

                    // Enable/disable the radiobuttons based on whether the sheet supports display elements.
                    mView.DisplayElementsEnabled = mSheet.SupportsDisplayElements;

                    // Must run before the view is switched to custom view below, otherwise
                    // IsCustomView would always read true and OnOK/OnCancel would never switch
                    // back.
                    UpdateCustomViewDisplayedAtInitTime();

                    // The original flags are captured before any UI handler can write to the
                    // sheet, so OnCancel can put them back.
                    mOriginalDisplayGraphics = mSheet.CustomViewDisplayGraphics;
                    mOriginalDisplayImage = mSheet.CustomViewDisplayImage;
                    mOriginalDisplayOverlay = mSheet.CustomViewDisplayOverlay;
                    mOriginalRefreshConditionally = mJobInfo.CustomViewConditionalRefresh;
                    mOriginalReferenceLocation = mJobInfo.CustomViewConditionalRefreshLocation;

                    mView.DisplayGraphics = mSheet.CustomViewDisplayGraphics;
                    mView.DisplayImage = mSheet.CustomViewDisplayImage;
                    mView.DisplayOverlay = mSheet.CustomViewDisplayOverlay;
                    mView.RefreshConditionally = mJobInfo.CustomViewConditionalRefresh;
                    // Called directly because setting the view property may not raise the change
                    // event, and the reference controls must match the loaded flag.
                    OnRefreshConditionallyChanged(mJobInfo.CustomViewConditionalRefresh);

                    RefreshReferenceValue(mJobInfo.CustomViewConditionalRefreshLocation);

                    // Bounds, active range, current cell and visible cells are snapshotted before
                    // the switch below and before InitialCellRange is applied, so cancel restores
                    // the pre-edit state.
                    mCustomView = mSheet.CustomView;
                    mOriginalBounds = mCustomView.Bounds;
                    mOriginalActiveRange = mCustomView.ActiveRange;
                    mOriginalCurrentLocation = mCustomView.CurrentLocation;
                    mOriginalVisibleCells = mCustomView.VisibleCells;

                    mNormalView = mSheet.NormalView;

                    // Now switch to Custom View in display.  Undone by OnOK/OnCancel.
                    mView.SwitchCurrentInSightView(true);

                    // A single-cell initial range counts as "no initial range", so the existing
                    // custom view range is kept and only its dimensions are shown.
                    if (mInitialCellRange.Rows > 1 || mInitialCellRange.Columns > 1)
                    {
                        mCustomView.ActiveRange = mInitialCellRange;
                        // Row and LastRow may be in either order when the range was selected
                        // backwards; the top-left corner is taken as the minimum of each pair.
                        int row = Math.Min(mInitialCellRange.Row, mInitialCellRange.LastRow);
                        int column = Math.Min(mInitialCellRange.Column, mInitialCellRange.LastColumn);
                        mCustomView.SetCurrentAndVisibleCells(new SolmetorCellLocation(row, column), mInitialCellRange);
                        OnCellRangeChanged(mInitialCellRange);
                        SizeToFit();
                    }
                    else
                    {
                        OnCellRangeChanged(mCustomView.ActiveRange);
                        RefreshCurrentDimensions(mCustomView.Bounds.X, mCustomView.Bounds.Y, mCustomView.Bounds.Width, mCustomView.Bounds.Height);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the display to be edited.
        /// </summary>
        public SolmetorInSightDisplay Display
        {
            get
            {
                return mDisplay;
            }
            set
            {
                mDisplay = value;
            }
        }

        /// <summary>
        /// Gets or sets the initial top-left cellRange for the custom view.
        /// </summary>
        public SolmetorCellRange InitialCellRange
        {
            get
            {
                return mInitialCellRange;
            }
            set
            {
                mInitialCellRange = value;
            }
        }

        /// <summary>
        /// Track whether the custom view sheet was showing when we were handed the job info
        /// for editing.  If it wasn't, we'll switch back when we're done.
        /// </summary>
        private void UpdateCustomViewDisplayedAtInitTime()
        {
            // Leaves the flag unchanged when no sheet is set, so a null Subject does not reset it.
            if (mSheet != null)
            {
                mCustomViewDisplayedAtInitTime = mSheet.IsCustomView;
            }
        }

        /// <summary>
        /// Helper function to update the bound properties with Custom View dimensions.
        /// </summary>
        /// <param name="x">The new X value.</param>
        /// <param name="y">The new Y value.</param>
        /// <param name="width">The new width value.</param>
        /// <param name="height">The new height value.</param>
        private void RefreshCurrentDimensions(int x, int y, int width, int height)
        {
            // Origin is shown as (y , x), row coordinate first, matching the sheet's
            // row-then-column convention.
            mView.CurrentOrigin = " (" + y.ToString(CultureInfo.CurrentCulture) + " , " + x.ToString(CultureInfo.CurrentCulture) + ")";
            mView.CurrentHeight = " " + height.ToString(CultureInfo.CurrentCulture);
            mView.CurrentWidth = " " + width.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Refreshes the continue custom view on failure Reference Value UI element
        /// </summary>
        /// <param name="referenceLocation">The reference cell.</param>
        private void RefreshReferenceValue(SolmetorCellLocation referenceLocation)
        {
            if (referenceLocation != SolmetorCellLocation.Invalid)
            {
                // Invalid location shows as an empty field rather than a reference string.
                mView.ReferenceValue = referenceLocation.ToString(SheetToStringOptions.Omit, true, true);
            }
            else
            {
                mView.ReferenceValue = "";
            }
        }

        /// <summary>
        /// Sizes the custom view to fit the visible range
        /// </summary>
        private void SizeToFit()
        {
            // Display recomputes the custom view bounds; the labels are refreshed from the
            // resulting bounds, not from any requested size.
            mDisplay.SizeCustomViewToFit();
            RefreshCurrentDimensions(mCustomView.Bounds.X, mCustomView.Bounds.Y, mCustomView.Bounds.Width, mCustomView.Bounds.Height);
        }

        /// <summary>
        /// Method to be called when OK is pressed.  The control is responsible for changing
        /// any UI back to the original setting if Cancel is pressed.
        /// </summary>
        public void OnOK()
        {
            if (mJobInfo != null)
            {
                mJobInfo.CustomViewConditionalRefresh = mView.RefreshConditionally;
                // An invalid reference location leaves the job's stored location untouched rather
                // than overwriting it.
                if (mReferenceLocation.IsValid)
                {
                    mJobInfo.CustomViewConditionalRefreshLocation = mReferenceLocation;
                }

                try
                {
                    // Sheet flags may already have been changed live by the toggle handlers; this
                    // writes the view's current checkbox values together with the display's
                    // client-to-sensor transform.
                    mSheet.WriteCustomView(this.Display.ClientToSensorTransform, mView.DisplayImage, mView.DisplayGraphics, mView.DisplayOverlay);
                }
                catch (Exception)
                {
                    // Could be no Spreadsheet to write out. Don't write out sheet.
                }

                // Go back to original mode if we previously switched to customview.
                if (!mCustomViewDisplayedAtInitTime)
                {
                    mView.SwitchCurrentInSightView(false);
                }
            }
        }

        /// <summary>
        /// Method to be called when Cancel is pressed.  The control is responsible for changing
        /// any UI back to the original setting if Cancel is pressed.
        /// </summary>
        public void OnCancel()
        {
            // Each restore step runs only if the previous one succeeded, so a failed view switch
            // never applies bounds to a view that is not showing.
            bool success = true;
            if (mJobInfo != null)
            {
                // Restore settings from the start of the edit.
                mSheet.CustomViewDisplayGraphics = mOriginalDisplayGraphics;
                mSheet.CustomViewDisplayImage = mOriginalDisplayImage;
                mSheet.CustomViewDisplayOverlay = mOriginalDisplayOverlay;
                mJobInfo.CustomViewConditionalRefresh = mOriginalRefreshConditionally;
                // Reference location is restored unconditionally here, including an Invalid
                // original, unlike OnOK.
                mJobInfo.CustomViewConditionalRefreshLocation = mOriginalReferenceLocation;
            }

            if (mView != null)
            {
                try
                {
                    // Switch to the custom view.
                    mView.SwitchCurrentInSightView(true);
                }
                catch (Exception)
                {
                    success = false;
                }
            }

            // Restore settings from the start of the edit.
            if (success)
            {
                if (mCustomView != null)
                {
                    try
                    {
                        // Order matters: bounds and active range first, then current and visible
                        // cells, which must lie inside the restored active range.
                        mCustomView.Bounds = mOriginalBounds;
                        mCustomView.ActiveRange = mOriginalActiveRange;
                        mCustomView.SetCurrentAndVisibleCells(mOriginalCurrentLocation, mOriginalVisibleCells);
                    }
                    catch (Exception)
                    {
                        success = false;
                    }
                }

                // Go back to original mode if we previously switched to customview.
                if (success && !mCustomViewDisplayedAtInitTime && mView != null)
                {
                    try
                    {
                        mView.SwitchCurrentInSightView(false);
                    }
                    catch (Exception)
                    {
                        // May fail if user is moving grid, etc. Just leave it.
                    }
                }
            }
        }

        #region Control event handling
        ///<summary>
        /// Event bound to Custom View cell range temporarily changing
        /// Modifies temporary values only.
        /// </summary>
        /// <param name="selectedCells">The new cell range.</param>
        public void OnCellRangeChanged(SolmetorCellRange selectedCells)
        {
            try
            {
                // Only temporary values change here; the custom view itself is updated when the
                // cell edit is accepted.
                mTemporaryActiveRange = selectedCells;
                mTemporaryVisibleCells = selectedCells;
                // Top-left corner as the minimum of each row/column pair, e.g. a range from row 5
                // to row 2 starts at row 2.
                int row = Math.Min(mTemporaryActiveRange.Row, mTemporaryActiveRange.LastRow);
                int column = Math.Min(mTemporaryActiveRange.Column, mTemporaryActiveRange.LastColumn);
                mTemporaryCurrentLocation = new SolmetorCellLocation(row, column);

                // Update the DialogSheet
                mView.CurrentRange = selectedCells.ToString(SheetToStringOptions.Omit, false, false, false, false);
            }
            catch (System.ArgumentException)
            {
                // Un-editable.
            }
        }

        /// <summary>
        /// Event called when Reference Cell (for refresh on failure) has changed.
        /// </summary>
        /// <param name="selectedRange">The new cell range.</param>
        public void OnReferenceCellChanged(SolmetorCellRange selectedRange)
        {
            try
            {
                // When the cell is changed, update the UI
                mJobInfo.CustomViewConditionalRefreshLocation = selectedRange.Location;
                RefreshReferenceValue(selectedRange.Location);
            }
            catch (ArgumentOutOfRangeException)
            {
            }
        }

        /// <summary>
        /// Call when the 'Select' button is clicked to allow the user to select the range of cells visible in custom view
        /// Starts the selection of the range or cells
        /// Shows the range with reference range handles and highlight
        /// </summary>
        public void OnSelectCellsClick()
        {
            // Save the cell range prior to editing to allow cancellation
            mPreviousCellRange = mCustomView.ActiveRange;

            // Default the selected cell range to override a Normal View that has no dependent cells (Empty Range)
            SolmetorCellRange currentCustomViewRange = mCustomView.ActiveRange;

            // A0:Z399 is treated as the whole-sheet default; such a range is replaced by the
            // normal view's current cell so the selection starts small.
            SolmetorCellLocation topLeftCustomViewDefault = new SolmetorCellLocation("A0");
            SolmetorCellLocation bottomRightCustomViewDefault = new SolmetorCellLocation("Z399");

            // Resize the Custom view to the dependent cells range if the Custom View is set to the full view
            if (mCustomView.ActiveRange.Location.Equals(topLeftCustomViewDefault) && mCustomView.ActiveRange.LastLocation.Equals(bottomRightCustomViewDefault))
            {
                currentCustomViewRange = new SolmetorCellRange(mNormalView.CurrentLocation);
                mView.CurrentRange = currentCustomViewRange.ToString(SheetToStringOptions.Omit, false, false, false, false);
            }

            mTemporaryActiveRange = currentCustomViewRange;
            mTemporaryVisibleCells = mCustomView.VisibleCells;
            mTemporaryCurrentLocation = mCustomView.CurrentLocation;

            // Cell selection happens on the normal sheet view; EditCellReferencesCompleted
            // switches back to custom view.
            mView.SwitchCurrentInSightView(false);
            mSelectedCellRange = new SolmetorReferenceRange(currentCustomViewRange, Color.Red, true, true, true, true, true);
            mSelectedCellRange.RangeChanged += new EventHandler(mSelectedCellRange_RangeChanged);
            // Tells the shared completion handler which of the two edits (range or reference cell)
            // finished.
            mSelectingCellRange = true;
            // Controls stay disabled until EditCellReferencesCompleted re-enables them.
            mView.EntireControlEnabled = false;

            mDisplay.EditCellReferences(new SolmetorReferenceRange[] { this.mSelectedCellRange }, null, new SolmetorEditEventHandler(this.EditCellReferencesCompleted), SolmetorCellRange.Empty);
            // Last corner first, then the first corner, so the top-left ends up visible if the
            // range is larger than the display.
            mDisplay.EnsureCellIsVisible(mSelectedCellRange.Range.LastLocation);
            mDisplay.EnsureCellIsVisible(mSelectedCellRange.Range.Location);
        }

        /// <summary>
        /// Handler for the selected cell range changing
        /// </summary>
        /// <param name="sender">the selected cell range</param>
        /// <param name="e">event information indicating what is to change</param>
        private void mSelectedCellRange_RangeChanged(System.Object sender, EventArgs e)
        {
            OnCellRangeChanged(mSelectedCellRange.Range);
        }

        /// <summary>
        /// Handler for the reference cell changing
        /// </summary>
        /// <param name="sender">the reference cell</param>
        /// <param name="e">event information indicating what is to change</param>
        private void mReferenceCell_RangeChanged(System.Object sender, EventArgs e)
        {
            OnReferenceCellChanged(mReferenceCell.Range);
        }

        /// <summary>
        /// Handler for the completion of a cell reference edit.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SolmetorEditEventArgs"/> instance containing the event data.</param>
        private void EditCellReferencesCompleted(object sender, SolmetorEditEventArgs e)
        {
            bool success = true;

            // Show the normal InSight display again
            mView.SwitchCurrentInSightView(true);

            if (mSelectingCellRange)
            {
                // Rejected selection reverts only the temporary values; the custom view was never
                // changed during selection.
                if (e.Accept == false)
                {
                    OnCellRangeChanged(mPreviousCellRange);
                    success = false;
                }
                else
                {
                    // OFS-10864:  Make sure the display is up to date with the the view before resizing.
                    // calling GetCellBounds below creates this condition.
                    SolmetorJobInfo jobInfo = this.mDisplay.ResultsInternal.JobInfo;

                    // Retain the current cell range now that we're accepting the change
                    try
                    {
                        // A failure here skips the wait loop and the bounds update below.
                        mCustomView.ActiveRange = mTemporaryActiveRange;
                        mCustomView.SetCurrentAndVisibleCells(mTemporaryCurrentLocation, mTemporaryVisibleCells);
                    }
                    catch (Exception)
                    {
                        success = false;
                    }

                    if (success)
                    {
                        // OFS-10864:  The following loop is to ensure that to the DisplayableCognexSpreadsheet
                        // registers the new active range when crossing thread boundaries.  The ViewChanged event
                        // handler triggers cross thread invoke calls to SetView, so we have to wait till it is
                        // safe to call GetCellBounds below. 
                        // We wait up to 5 seconds to see when the active in the sheet matches
                        // this condition should apply to all the custom - normal views, however this is written 
                        // as a preventative measure.

                        int ctr = 5000;
                        try
                        {
                            do
                            {
                                // Pumps the message queue so the cross-thread SetView invokes can
                                // run while this UI thread waits.
                                Application.DoEvents();
                                Thread.Sleep(1);
                            }
                            while ((--ctr > 0) && (mSheet.CustomView.ActiveRange != mTemporaryActiveRange));
                        }
                        catch (Exception)
                        {
                            success = false;
                        }
                    }
                }

                if (success)
                {
                    // Bounds are first set to the cell bounds of the new range, then SizeToFit
                    // refines them; runs after the wait so GetCellBounds sees the new range.
                    mCustomView.Bounds = mDisplay.GetCellBounds(mCustomView.ActiveRange);
                    try
                    {
                        SizeToFit();
                    }
                    catch (Exception)
                    {
                        success = false;
                    }
                }

                if (mSelectedCellRange != null)
                {
                    // Unsubscribing with a new delegate instance works because delegate removal
                    // compares target and method, not identity.
                    mSelectedCellRange.RangeChanged -= new EventHandler(mSelectedCellRange_RangeChanged);
                    mSelectedCellRange = null;
                }
            }
            else
            {
                if (e.Accept == false)
                {
                    // Undoes the live writes made by OnReferenceCellChanged during the edit.
                    mJobInfo.CustomViewConditionalRefreshLocation = mPreviousReferenceLocation;
                    RefreshReferenceValue(mPreviousReferenceLocation);
                }

                if (mReferenceCell != null)
                {
                    mReferenceCell.RangeChanged -= new EventHandler(mReferenceCell_RangeChanged);
                    mReferenceCell = null;
                }
            }

            // Re-enabled on every path, including failures, so the dialog never stays locked.
            mView.EntireControlEnabled = true;
            mView.OKEnabled = true;
        }

        /// <summary>
        /// Handler for EditGraphicsCompleted event.  (Occurs when control resize is complete.)
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SolmetorEditEventArgs"/> instance containing the event data.</param>
        private void EditGraphicsCompleted(object sender, SolmetorEditEventArgs e)
        {
            if (e.Accept)
            {
                ISolmetorEditableDisplayGraphic[] graphics = (ISolmetorEditableDisplayGraphic[])e.Value;
                // The edit was started with exactly one rectangle in OnMoveResizeClick, so element
                // 0 is that outline.
                SolmetorDisplayableScreenRectangle gamb = (SolmetorDisplayableScreenRectangle)graphics[0];
                try
                {
                    mCustomView.Bounds = gamb.Rectangle;
                }
                catch (InvalidOperationException)
                {
                    // This gets thrown if the rectangle has been backed-out to a location too small.
                }
                RefreshCurrentDimensions(mCustomView.Bounds.X, mCustomView.Bounds.Y, mCustomView.Bounds.Width, mCustomView.Bounds.Height);
            }

            mView.EntireControlEnabled = true;
            mView.OKEnabled = true;
        }

        /// <summary>
        /// OnMoveResizeClick:
        /// Puts move/size graphic on display
        /// </summary>
        public void OnMoveResizeClick()
        {
            // if the custom view has a default empty mCustomView then create a new mCustomView with dimensions x, y, width, height
            Rectangle customViewBounds = new Rectangle(0, 0, 80, 40);

            // if the mCustomView currently exists, use current X, Y, width, height
            if (mCustomView.Bounds.Width != 0 && mCustomView.Bounds.Height != 0)
            {
                // The outline is enlarged by 1 in width and 2 in height over the stored bounds;
                // this adjustment is kept as is when the edit result is written back.
                customViewBounds = new Rectangle(mCustomView.Bounds.X, mCustomView.Bounds.Y, mCustomView.Bounds.Width + 1, mCustomView.Bounds.Height + 2);
            }

            SolmetorDisplayableScreenRectangle rectOutline = new SolmetorDisplayableScreenRectangle(customViewBounds);
            // Moves and resizes are limited to the display area.
            rectOutline.EditBounds = new RectangleF(0, 0, this.Display.Width, this.Display.Height);
            rectOutline.EditFlags = SolmetorEditFlags.Move | SolmetorEditFlags.Resize;
            mView.EntireControlEnabled = false;
            mDisplay.EditInternalGraphics(new SolmetorEditableDisplayGraphic[] { rectOutline }, null, null, new SolmetorEditEventHandler(this.EditGraphicsCompleted));
        }

        /// <summary>
        /// OnCenterClick:
        /// Keeps the same size, just re-centers custom view.  Leaves display in normal view.
        /// </summary>
        public void OnCenterClick()
        {
            Rectangle customRect = mCustomView.Bounds;
            Rectangle displayRect = mDisplay.Bounds;
            // Halves are truncated separately; e.g. display height 481 and view 100 gives 240 - 50
            // = 190. Clamped to 0 when the view is larger than the display.
            customRect.Y = Math.Max(0, displayRect.Size.Height / 2 - mCustomView.Bounds.Height / 2);
            customRect.X = Math.Max(0, displayRect.Size.Width / 2 - mCustomView.Bounds.Width / 2);
            mCustomView.Bounds = customRect;
            RefreshCurrentDimensions(mCustomView.Bounds.X, mCustomView.Bounds.Y, mCustomView.Bounds.Width, mCustomView.Bounds.Height);
        }

        /// <summary>
        /// Call when the 'Size To Fit' button is clicked to fit the custom view to dependent cells
        /// </summary>
        public void OnSizeToFitClick()
        {
            try
            {
                SizeToFit();
            }
            catch (Exception)
            {
                // Fine fit is incorrect in some cases, keep things running if so.
            }
        }

        /// <summary>
        /// Called when a cell reference is changed when 'Continue Custom View..' is checked
        /// </summary>
        public void OnReferenceClick()
        {
            // Save the reference being currently used
            mPreviousReferenceLocation = mJobInfo.CustomViewConditionalRefreshLocation;

            mView.SwitchCurrentInSightView(false);
            // Single-cell reference range; the first flag differs from the range selection's, and
            // mSelectingCellRange is cleared so the completion handler takes the reference branch.
            mReferenceCell = new SolmetorReferenceRange(new SolmetorCellRange(mPreviousReferenceLocation), Color.Red, false, true, true, true, true);
            mReferenceCell.RangeChanged += new EventHandler(mReferenceCell_RangeChanged);
            mSelectingCellRange = false;
            mView.EntireControlEnabled = false;
            mDisplay.EditCellReferences(new SolmetorReferenceRange[] { mReferenceCell }, null, new SolmetorEditEventHandler(this.EditCellReferencesCompleted), SolmetorCellRange.Empty);
        }

        /// <summary>
        /// Copies settings into appropriate places.
        /// </summary>
        /// <param name="refreshConditionally">true if the sensor should refresh the custom view
        /// and re-run the job if the score in the cell specified below is below a certain value;
        /// otherwise, false</param>
        public void OnRefreshConditionallyChanged(bool refreshConditionally)
        {
            mView.ReferenceEnabled = refreshConditionally;
        }

        /// <summary>
        /// Toggles whether or not the image will be sent when writing out the custom view
        /// </summary>
        /// <param name="showImage">Signifies Displayed/Hidden</param>
        public void OnShowImageChanged(bool showImage)
        {
            mSheet.CustomViewDisplayImage = showImage;
        }

        /// <summary>
        /// Toggles whether or not the cell references will be sent when writing out the custom view
        /// </summary>
        /// <param name="showOverlay">Signifies Displayed/Hidden</param>
        public void OnShowOverlayChanged(bool showOverlay)
        {
            // Turning the overlay on also forces the grid on; turning it off leaves the grid as it
            // is.
            if (showOverlay && !mDisplay.ShowGrid)
            {
                mDisplay.ShowGrid = true;
            }

            mSheet.CustomViewDisplayOverlay = showOverlay;
        }

        /// <summary>
        /// Toggles whether or not the download graphics will be sent when writing out the custom view
        /// </summary>
        /// <param name="showGraphics">Signifies Displayed/Hidden</param>
        public void OnShowGraphicsChanged(bool showGraphics)
        {
            mSheet.CustomViewDisplayGraphics = showGraphics;
        }
        #endregion
    }
}
