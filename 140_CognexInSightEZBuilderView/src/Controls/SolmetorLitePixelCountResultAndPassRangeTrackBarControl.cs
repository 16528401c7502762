namespace Cognex.InSight.EZBuilderView.Controls
{
    using Cognex.Common;
    using Cognex.InSight;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Display.Internal;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Telerik.WinControls.Enumerations;
    using Telerik.WinControls.UI;

    /// <summary>
    /// A User Control for a result filter with a pass range
    /// </summary>
    public partial class SolmetorLitePixelCountResultAndPassRangeTrackBarControl : SolmetorDelayedEditControlBase
    {
        private SolmetorCellLocation mStartCellLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mEndCellLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mValueCellLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mGraphicCellLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mInvertCellLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mPolarityCellLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mNumPixelsCellLocation = SolmetorCellLocation.Invalid;

        private readonly LiteUIRangeTrackBar mTrbValue;
        private int mStartLastValue;
        private int mEndLastValue;
        private bool mSuppressUpdates;

        private float mValue;
        private bool mInvert;

        // Our backing cell can have anywhere from 0 -65536 pixels. This makes for a terrible looking trackbar, so fix the max and min to some reasonable values.
        private const float mDefaultMinimum = 0f;
        private const float mDefaultMaximum = 255f;
        private const float mDefaultStart = 0f;
        private const float mDefaultEnd = 0f;

        /// <summary>
        /// Initializes a new instance of the <see cref="SolmetorLitePixelCountResultAndPassRangeTrackBarControl" /> class.
        /// </summary>
        public SolmetorLitePixelCountResultAndPassRangeTrackBarControl()
            : this(isPercentageMode: true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SolmetorLitePixelCountResultAndPassRangeTrackBarControl" /> class.
        /// </summary>
        /// <param name="isPercentageMode">true if percentage mode, false otherwise</param>
        public SolmetorLitePixelCountResultAndPassRangeTrackBarControl(bool isPercentageMode = false)
        {
            InitializeComponent();
            // The inner range trackbar is built here rather than in the designer because its
            // percentage mode is fixed at construction; RootTrackBar below is only reachable once
            // it exists.
            mTrbValue = new LiteUIRangeTrackBar(isPercentageMode);
            mTrbValue.Dock = DockStyle.Fill;
            // RangeChanged only queues a delayed write, so dragging a thumb does not send every
            // intermediate value to the camera.
            mTrbValue.RangeChanged += this.trbValue_RangeChanged;
            RootTrackBar.TrackBarElement.ThumbSize = new Size(10, 30);
            RootTrackBar.TickStyle = TickStyles.BottomRight;
            // Every tick is collapsed in the handler below, so TickStyle only affects layout, not
            // what is drawn.
            RootTrackBar.TickFormatting += this.RootTrackBar_TickFormatting;
            // Added last so the trackbar joins the control already fully configured.
            mTrbValue.AddToParent(this);
        }
        /// <summary>
        /// Gets or sets the start cell location.
        /// </summary>
        /// <value>The start cell location.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SolmetorCellLocation StartCellLocation
        {
            get
            {
                return this.mStartCellLocation;
            }

            set
            {
                this.mStartCellLocation = value;
                // Each location setter rereads every cell and recomputes Enabled, so setting the
                // locations one at a time passes through states where some cells are still missing
                // and the slider shows its defaults.
                this.UpdateValue();
                this.UpdateEnabled();
            }
        }

        /// <summary>
        /// Gets or sets the end cell location.
        /// </summary>
        /// <value>The end cell location.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SolmetorCellLocation EndCellLocation
        {
            get
            {
                return this.mEndCellLocation;
            }

            set
            {
                this.mEndCellLocation = value;
                this.UpdateValue();
                this.UpdateEnabled();
            }
        }

        /// <summary>
        /// Gets or sets the graphic cell location.
        /// </summary>
        /// <value>The graphic cell location.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SolmetorCellLocation GraphicCellLocation
        {
            get
            {
                return this.mGraphicCellLocation;
            }

            set
            {
                this.mGraphicCellLocation = value;
                this.UpdateValue();
                this.UpdateEnabled();
            }
        }

        /// <summary>
        /// Gets or sets the invert cell location.
        /// </summary>
        /// <value>The invert cell location.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SolmetorCellLocation InvertCellLocation
        {
            get
            {
                return this.mInvertCellLocation;
            }

            set
            {
                this.mInvertCellLocation = value;
                this.UpdateValue();
                this.UpdateEnabled();
            }
        }

        /// <summary>
        /// Gets or sets the num pixels cell location.
        /// </summary>
        /// <value>The num pixels cell location.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SolmetorCellLocation NumPixelsCellLocation
        {
            get
            {
                return this.mNumPixelsCellLocation;
            }

            set
            {
                this.mNumPixelsCellLocation = value;
                this.UpdateValue();
                this.UpdateEnabled();
            }
        }

        /// <summary>
        /// Gets the root track bar.
        /// </summary>
        /// <value>The root track bar.</value>
        internal LiteUITrackBar RootTrackBar
        {
            get
            {
                return mTrbValue.TrackBar;
            }
        }

        /// <summary>
        /// Gets the preferred width.
        /// </summary>
        /// <value>The preferred width.</value>
        public override int PreferredWidth
        {
            get
            {
                return mTrbValue.GetPreferredWidth();
            }
        }

        /// <summary>
        /// Commits this instance.
        /// </summary>
        public override void Commit()
        {
            base.Commit();
            // Commit writes at once instead of waiting for the delayed update, so a pending drag
            // is not lost.
            this.UpdateInSight();
        }

        #region Private and Protected Methods

        private void trbValue_RangeChanged(object sender, EventArgs e)
        {
            this.DelayedUpdateInSight();
        }

        /// <summary>
        /// Order of precedence: an explicit pixel count cell wins; otherwise the area of the first
        /// shape in the composite graphic, rounded up, e.g. an area of 1234.2 gives a maximum of
        /// 1235; otherwise defaultValue.
        /// </summary>
        private float GetNumberOfPixels(SolmetorCellFloat numPixelsCell, SolmetorCellEditComposite compositeCell, float defaultValue)
        {
            // If we got the num pixels cell, then return its value now.
            if (numPixelsCell != null)
            {
                return numPixelsCell.Value;
            }

            // If we cannot find the composite cell our calculation is not good, then just return the default value.
            if (compositeCell == null)
            {
                return defaultValue;
            }

            // If there is no graphic in the cell, then just return the default value.
            var graphicContainer = new EasyEditComposite(compositeCell.Location).GetGraphic(InSight.Results.Cells);
            if (graphicContainer == null)
            {
                return defaultValue;
            }

            // If we cannot find the ROI, then we should just use the default.
            var roi = graphicContainer.Children.FirstOrDefault();
            if (roi == null)
            {
                return defaultValue;
            }

            // Ceiling keeps a fractional area from cutting off the last pixel that could be
            // counted.
            return (float)Math.Ceiling(roi.Area);
        }

        /// <summary>
        /// Updates the enabled.
        /// </summary>
        protected override void UpdateEnabled()
        {
            // Unlike UpdateValue, this checks the main cell rather than the pixel count cell,
            // since the pixel count cell is optional.
            this.Enabled = this.CanEditCell(StartCellLocation, EndCellLocation, CellLocation, InvertCellLocation, GraphicCellLocation);
        }

        private void RootTrackBar_TickFormatting(object sender, TickFormattingEventArgs e)
        {
            // Collapses each tick as it is formatted, which hides them all whatever the pass range
            // is.
            e.TickElement.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
        }

        /// <summary>
        /// Updates the value.
        /// </summary>
        protected override void UpdateValue()
        {
            // The pixel count cell is optional; the other five must all resolve or the slider
            // falls back to its defaults.
            base.UpdateValue();

            // temp values for ease of use
            var startCell = this.GetCell<SolmetorCellEditInt>(StartCellLocation);
            var endCell = this.GetCell<SolmetorCellEditInt>(EndCellLocation);
            var valueCell = this.GetCell<SolmetorCellFloat>(CellLocation);
            var invertCell = this.GetCell<SolmetorCellCheckBox>(InvertCellLocation);
            var graphicCell = this.GetCell<SolmetorCellEditComposite>(GraphicCellLocation);
            var pixelCell = this.GetCell<SolmetorCellFloat>(NumPixelsCellLocation);

            // we need to read the cells, but not trigger any callbacks when changing the trackbar values. This is to avoid and update loop
            using (mTrbValue.SuspendNotifications())
            {
                // if valid, then update everything
                if (startCell != null && endCell != null && valueCell != null && invertCell != null && graphicCell != null)
                {
                    // if we are in a state where we want to update, i.e. not in that middle of user updates do so now
                    if (mSuppressUpdates == false)
                    {
                        // The maximum comes from the image's pixel count rather than the cell's
                        // MaxValue, so the slider spans what the tool can actually count.
                        mTrbValue.Minimum = startCell.MinValue;
                        // The current maximum is passed as the fallback, so a missing graphic
                        // keeps the previous scale instead of resetting it.
                        mTrbValue.Maximum = GetNumberOfPixels(pixelCell, graphicCell, mTrbValue.Maximum);

                        // A cell value outside its own limits leaves the thumb where it is, but
                        // the value is still recorded below so UpdateInSight compares against what
                        // the camera holds.
                        if (startCell.MinValue <= startCell.Value && startCell.Value <= startCell.MaxValue)
                        {
                            mTrbValue.Start = startCell.Value;
                        }

                        // no matter if we ever set it above, we will save the latest value for updating later.
                        mStartLastValue = startCell.Value;

                        if (endCell.MinValue <= endCell.Value && endCell.Value <= endCell.MaxValue)
                        {
                            mTrbValue.End = endCell.Value;
                        }

                        // no matter if we ever set it above, we will save the latest value for updating later.
                        mEndLastValue = endCell.Value;

                        // we don't bother with logic on the value cell becasue we want just the value as is.
                        mValue = valueCell.Value;

                        // update the invert cell
                        mInvert = invertCell.Checked;

                        // whenever everything in the update changes, we should also update the background image.
                        UpdateBackground();
                    }
                }
                else
                {
                    // We don't have any cells, so just put the slider in a default state
                    mTrbValue.Minimum = mDefaultMinimum;
                    // Start and End are both 0, giving an empty pass range at the left end.
                    mTrbValue.Maximum = mDefaultMaximum;
                    mTrbValue.Start = mDefaultStart;
                    mTrbValue.End = mDefaultEnd;

                    // reset this flag to enable the above cell value setting again should cells become available
                    this.mSuppressUpdates = false;
                }
            }
            // The tooltip is refreshed even while updates are suppressed, so it always reflects
            // the current thumbs; the first line gives width, start and end, e.g. 40 to 100 shows
            // 60.
            mTrbValue.SetToolTip(
                string.Format(
                    Cognex.Explorer.Framework.Resources.FrameworkStrings.PassRange,
                    mTrbValue.End - mTrbValue.Start,
                    mTrbValue.Start,
                    mTrbValue.End),
                    string.Format(
                    Cognex.Explorer.Framework.Resources.FrameworkStrings.Result,
                    this.mValue));
        }

        /// <summary>
        /// Updates the in sight.
        /// </summary>
        protected override void UpdateInSight()
        {
            // get the latest start and end values for comparison with previous values
            int localStart = Convert.ToInt32(mTrbValue.Start);
            // Convert.ToInt32 rounds half to even, so a thumb at 10.5 is sent as 10 and one at
            // 11.5 as 12.
            int localEnd = Convert.ToInt32(mTrbValue.End);

            // we only update InSight if we actually have a change.
            if (localStart != this.mStartLastValue || localEnd != this.mEndLastValue)
            {
                if (this.InSight != null && this.InSight.State != SolmetorInSightState.Offline)
                {
                    if (this.StartCellLocation.IsValid && this.EndCellLocation.IsValid)
                    {
                        SolmetorCell cell = this.InSight.Results.Cells[StartCellLocation];
                        SolmetorCellEditInt startCell = cell as SolmetorCellEditInt;
                        cell = this.InSight.Results.Cells[EndCellLocation];
                        SolmetorCellEditInt endCell = cell as SolmetorCellEditInt;
                        if (startCell != null && endCell != null)
                        {
                            try
                            {
                                // save these values so that when we update the controls from cell values, we won't update from our change above
                                if (startCell.MinValue <= localStart && localStart <= startCell.MaxValue
                                    && endCell.MinValue <= localEnd && localEnd <= endCell.MaxValue)
                                {
                                    this.InSight.SetInteger(StartCellLocation, localStart);
                                    this.mStartLastValue = localStart;

                                    // The last values change only after their write succeeds, so a
                                    // network failure leaves them unchanged and a later call
                                    // retries.
                                    this.InSight.SetInteger(EndCellLocation, localEnd);
                                    this.mEndLastValue = localEnd;
                                }
                            }
                            catch (SolmetorNetworkException ex)
                            {
                                // This operation can be triggered just before the InSight goes offline.
                                // Do nothing, but disable the control so the user doesn't try again.
                                ExceptionHelper.LogAndDebug(ex);
                                // ForceDisabled keeps the control disabled even if UpdateEnabled
                                // would enable it again.
                                this.ForceDisabled = true;
                            }
                        }
                    }
                }

                // Runs only when something changed, even if nothing was written because the camera
                // was offline or a value was out of range.
                base.UpdateInSight();
            }
        }

        /// <summary>
        /// Updates the background image.
        /// </summary>
        private void UpdateBackground()
        {
            // A blank bitmap is still installed when Minimum equals Maximum, which clears a stale
            // bar and avoids dividing by zero below.
            var image = new Bitmap(RootTrackBar.Width, RootTrackBar.Height);

            if (mTrbValue.Maximum != mTrbValue.Minimum)
            {
                using (var g = Graphics.FromImage(image))
                {
                    // We apply a border that creates a margin around the edge, so account for that when drawing our image.
                    int borderWidth = RootTrackBar.ThumbSize.Width / 2;
                    // Example: a 210 px wide trackbar with 10 px thumbs has a 5 px border, so 200
                    // px span the range; with a range of 0 to 1000 that is 0.2 px per pixel
                    // counted.
                    var pixelsPerUnitWidth = (RootTrackBar.Width - 2 * borderWidth) / (mTrbValue.Maximum - mTrbValue.Minimum);
                    // With that scale, a count of 350 fills a 70 px bar; a count above Maximum
                    // draws past the end of the track.
                    var pCountBarWidth = (int)(pixelsPerUnitWidth * (mValue - mTrbValue.Minimum));
                    int bodyHeight = ((RadTrackBar)RootTrackBar).TrackBarElement.BodyElement.Size.Height;

                    g.FillRectangle(LiteUIConstants.PixelCountToolHighlightBrush, borderWidth, borderWidth, pCountBarWidth, bodyHeight - 2 * borderWidth);
                    // The outline colour shows pass when the count lies inside the pass range;
                    // invert swaps pass and fail.
                    if (mTrbValue.Start <= mValue && mValue <= mTrbValue.End)
                    {
                        g.DrawRectangle(mInvert ? LiteUIConstants.FailPen : LiteUIConstants.PassPen, borderWidth, borderWidth, pCountBarWidth, bodyHeight - 2 * borderWidth);
                    }
                    else
                    {
                        g.DrawRectangle(mInvert ? LiteUIConstants.PassPen : LiteUIConstants.FailPen, borderWidth, borderWidth, pCountBarWidth, bodyHeight - 2 * borderWidth);
                    }
                }
            }

            // The old image is disposed before being replaced, since this runs on every value
            // update and each bitmap holds GDI resources.
            if (RootTrackBar.TrackBarElement.BackgroundImage != null)
            {
                RootTrackBar.TrackBarElement.BackgroundImage.Dispose();
            }

            RootTrackBar.TrackBarElement.BackgroundImage = image;
        }

        /// <summary>
        /// Returns null when the location is invalid or the cell is of another type, and reads
        /// through InSight, so InSight must be set when the location is valid.
        /// </summary>
        private T CheckSolmetorCell<T>(SolmetorCellLocation cellLocation) where T : SolmetorCell
        {
            string debugErrorMessage = string.Empty;
            T returnValue = default(T);

            if (cellLocation.IsValid)
            {
                SolmetorCell cell = this.InSight.Results.Cells[cellLocation];
                if (cell is T)
                {
                    returnValue = (T)cell;
                }
            }

            return returnValue;
        }
        #endregion

        /// <summary>
        /// Release the resources used by the class.
        /// </summary>
        /// <param name="disposing">True if the call is from a user, false otherwise.</param>
        protected override void Dispose(bool disposing)
        {
            // This is the same as when using System.ComponentModel.Component
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
