namespace Cognex.InSight.EZBuilderView.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Windows.Forms;
    using Telerik.WinControls.Enumerations;
    using Telerik.WinControls.UI;
    using Cognex.InSight.Cell;
    using Cognex.InSight.EZBuilderView.Tools;
    using Cognex.InSight;
    using Cognex.Common;

    /// <summary>
    /// A control for a gradient based range trackbar
    /// </summary>
    public partial class SolmetorLitePixelCountWhiteRangeTrackBarControl : SolmetorDelayedEditControlBase
    {
        private SolmetorCellLocation mStartCellLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mEndCellLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mAutoStartCellLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mAutoEndCellLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mPolarityCellLocation = SolmetorCellLocation.Invalid;

        private readonly LiteUIRangeTrackBar mTrbValue;

        /// <summary>
        /// The track bar last start value.
        /// </summary>
        private int mStartLastValue;

        /// <summary>
        /// The track bar last end value.
        /// </summary>
        private int mEndLastValue;

        private bool mSuppressUpdates;

        private int mPolarityIndex;

        private System.Drawing.Point mMouseLocationOnMouseDown;

        private bool mProcessClickForUpdatePolarity = true;

        private System.Drawing.Point mStartThumbLastLocation;
        private System.Drawing.Point mEndThumbLastLocation;

        /// <summary>
        /// Defines the minimum value of this control
        /// </summary>
        private const int mDefaultMinimum = 0;

        /// <summary>
        /// Defines the maximum value of this control
        /// </summary>
        private const int mDefaultMaximum = 255;

        /// <summary>
        /// Defines the starting value of the sidebar inside of this control
        /// </summary>
        private const int mDefaultStart = 0;

        /// <summary>
        /// Defines the ending value of the sidebar inside of this control
        /// </summary>
        private const int mDefaultEnd = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="SolmetorLitePixelCountWhiteRangeTrackBarControl"/> class.
        /// </summary>
        public SolmetorLitePixelCountWhiteRangeTrackBarControl()
            : this(isPercentageMode: true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SolmetorLitePixelCountWhiteRangeTrackBarControl" /> class.
        /// </summary>
        /// <param name="isPercentageMode">if set to <c>true</c> this is a percentage range, else it is a numeric range.</param>
        public SolmetorLitePixelCountWhiteRangeTrackBarControl(bool isPercentageMode = false)
        {
            InitializeComponent();
            mTrbValue = new LiteUIRangeTrackBar(isPercentageMode);
            mTrbValue.Dock = DockStyle.Fill;
            mTrbValue.RangeChanged += this.trbValue_RangeChanged;
            RootTrackBar.TrackBarElement.ThumbSize = new Size(10, 30);
            RootTrackBar.TickStyle = TickStyles.BottomRight;
            RootTrackBar.TickFormatting += this.RootTrackBar_TickFormatting;
            // The paint and mouse handlers below are removed again in Dispose; the tick handler
            // and RangeChanged are left attached.
            RootTrackBar.Paint += this.RootTrackBar_Paint;
            RootTrackBar.MouseMove += this.RootTrackBar_MouseMove;
            RootTrackBar.MouseLeave += this.RootTrackBar_MouseLeave;
            RootTrackBar.MouseDown += this.RootTrackBar_MouseDown;
            RootTrackBar.MouseUp += this.RootTrackBar_MouseUp;
            mTrbValue.AddToParent(this);
        }

        /// <summary>
        /// Release the resources used by the class.
        /// </summary>
        /// <param name="disposing">True if the call is from a user, false otherwise.</param>
        protected override void Dispose(bool disposing)
        {
            // The trackbar lives as long as mTrbValue, so the handlers are detached to stop mouse
            // or paint events reaching a disposed control.
            if (disposing && RootTrackBar != null)
            {
                RootTrackBar.Paint -= this.RootTrackBar_Paint;
                RootTrackBar.MouseMove -= this.RootTrackBar_MouseMove;
                RootTrackBar.MouseLeave -= this.RootTrackBar_MouseLeave;
                RootTrackBar.MouseDown -= this.RootTrackBar_MouseDown;
                RootTrackBar.MouseUp -= this.RootTrackBar_MouseUp;
            }

            // This is the same as when using System.ComponentModel.Component
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Is the userr's mouse position within the selectable range on the track bar
        /// </summary>
        /// <returns>True if the mouse is within the selectable range</returns>
        private bool IsMouseOverTheSelectableRange()
        {
            System.Drawing.Point point = this.PointToClient(Cursor.Position);
            // Half a thumb width is the margin the trackbar leaves around the track, so points in
            // that band never count.
            int offsetDimension = RootTrackBar.ThumbSize.Width / 2;
            // Assumes the trackbar has exactly one indicator, the range between the two thumbs;
            // First throws if there is none.
            TrackBarIndicatorElement indicator = ((RadTrackBar)RootTrackBar).TrackBarElement.BodyElement.IndicatorContainerElement.Children.OfType<TrackBarIndicatorElement>().First();
            System.Drawing.Point start = indicator.StartThumbElement.LocationToControl();
            System.Drawing.Point end = indicator.EndThumbElement.LocationToControl();

            // When polarity is set to black, the selectable range is from the top of the thumb to the bottom
            // When polarity is set to white, the user can selected the ranges at either end of the track bar between the end of the control and the thumbs.
            bool blackPolarityMouseOverRange = point.X > start.X + offsetDimension && point.X < end.X && point.Y > offsetDimension && point.Y < this.Height - offsetDimension;
            bool whitePolarityLeftMouseOverRange = point.X > offsetDimension && point.X < start.X && point.Y > offsetDimension && point.Y < this.Height - offsetDimension;
            bool whitePolarityRightMouseOverRange = point.X > end.X + offsetDimension && point.X < this.Width - offsetDimension && point.Y > offsetDimension && point.Y < this.Height - offsetDimension;

            if (mPolarityIndex == CountPixels.BlackPolarityIndex)
            {
                if (blackPolarityMouseOverRange)
                {
                    return true;
                }
            }
            else
            {
                if (whitePolarityLeftMouseOverRange || whitePolarityRightMouseOverRange)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the selector should be drawn on the trackbar background
        /// </summary>
        /// <returns>True if the selector is needed, false otherwise</returns>
        private bool IsSelectorNeeded()
        {
            // The selector outline is drawn only for an enabled control, so a disabled one shows
            // no hover highlight.
            return IsMouseOverTheSelectableRange() && this.Enabled;
        }

        /// <summary>
        /// Removed default visibility tick formatting from media range control, added to disable all ticks
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void RootTrackBar_TickFormatting(object sender, TickFormattingEventArgs e)
        {
            e.TickElement.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
        }

        private void trbValue_RangeChanged(object sender, System.EventArgs e)
        {
            this.DelayedUpdateInSight();
        }

        /// <summary>
        /// Updates the selector and background when the trackbar is repainted
        /// </summary>
        /// <param name="sender">The object calling the event</param>
        /// <param name="e">The arguments of the paint event</param>
        private void RootTrackBar_Paint(object sender, PaintEventArgs e)
        {
            // Thumb positions can change without any cell update, for example on relayout or
            // resize, so the background is redrawn from paint when they move.
            var indicators = ((RadTrackBar)RootTrackBar).TrackBarElement.BodyElement.IndicatorContainerElement.Children.OfType<TrackBarIndicatorElement>();
            var indicator = indicators.ElementAt(0);
            var start = indicator.StartThumbElement;
            var end = indicator.EndThumbElement;
            var startLocation = start.LocationToControl();
            var endLocation = end.LocationToControl();

            // Only need to update our background if the size or location of our indicator has changed.
            // We need to hook into the paint event because when an enum value changes the button will re-layout.
            // If the polarity and indicator locations are the same, checking if the indicator left has changed is adequate.
            // If the locations are different this indicates something else has changed such as the number of pixels.
            if (!mStartThumbLastLocation.Equals(startLocation) || !mEndThumbLastLocation.Equals(endLocation))
            {
                mStartThumbLastLocation = startLocation;
                mEndThumbLastLocation = endLocation;
                this.UpdateBackground();
            }
        }

        private void RootTrackBar_MouseMove(object sender, MouseEventArgs e)
        {
            // Once the user has moved the mouse, they don't want a polarity change if they release the mouse.
            if (!e.Location.Equals(mMouseLocationOnMouseDown))
            {
                mProcessClickForUpdatePolarity = false;
            }

            // Check if the user is not holding the mouse button, if so we update the background to show more readily if the
            // currently hovered over track bar is within the selectable range for the polarity change.
            if (e.Button == MouseButtons.None)
            {
                this.UpdateBackground();
            }
        }

        private void RootTrackBar_MouseLeave(object sender, EventArgs e)
        {
            // Redraws after the cursor leaves so the hover outline disappears.
            this.UpdateBackground();
        }

        /// <summary>
        /// Updates the state of the polarity tool variable indicating if a new polarity change should be sent to InSight on the next mouse up.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void RootTrackBar_MouseDown(object sender, MouseEventArgs e)
        {
            mMouseLocationOnMouseDown = e.Location;
            // Each press re-arms the toggle; only a press and release with no movement between
            // them changes polarity.
            mProcessClickForUpdatePolarity = true;
        }

        /// <summary>
        /// Updates the polarity based on a click and mouse up sequence that ends in the unselected regions of the trackbar.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void RootTrackBar_MouseUp(object sender, MouseEventArgs e)
        {
            // The cursor position is read at release, so a click that ends outside the selectable
            // area is ignored.
            if (mProcessClickForUpdatePolarity && this.IsMouseOverTheSelectableRange())
            {
                if (mPolarityIndex == CountPixels.BlackPolarityIndex)
                {
                    // Only sends the new index; mPolarityIndex changes when the cell is read back
                    // in UpdateValue.
                    this.UpdatePolarityToInSight(CountPixels.WhitePolarityIndex);
                }
                else
                {
                    this.UpdatePolarityToInSight(CountPixels.BlackPolarityIndex);
                }
            }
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
        /// Commits this instance.
        /// </summary>
        public override void Commit()
        {
            base.Commit();
            this.UpdateInSight();
        }

        /// <summary>
        /// Updates the enabled.
        /// </summary>
        protected override void UpdateEnabled()
        {
            // Only the start, end and polarity cells are checked; the auto start and auto end
            // locations are not used here.
            this.Enabled = this.CanEditCell(this.StartCellLocation, this.EndCellLocation, this.CellLocation);
        }

        /// <summary>
        /// Updates the value.
        /// </summary>
        protected override void UpdateValue()
        {
            base.UpdateValue();
            var minValue = mDefaultMinimum;
            var maxValue = mDefaultMaximum;
            var startValue = mDefaultStart;
            var endValue = mDefaultEnd;
            // Defaults keep the last polarity, so losing the cells changes the slider range but
            // not the shown polarity.
            var polarityValue = mPolarityIndex;

            // temp values for ease of use
            var startCell = this.GetCell<SolmetorCellEditInt>(this.StartCellLocation);
            var endCell = this.GetCell<SolmetorCellEditInt>(this.EndCellLocation);
            var polarityCell = this.GetCell<SolmetorCellListBox>(this.CellLocation);

            // we need to read the cells, but not trigger any callbacks when changing the trackbar values. This is to avoid and update loop
            // if valid, then update everything
            if (startCell != null && endCell != null && polarityCell != null)
            {
                minValue = startCell.MinValue;
                maxValue = startCell.MaxValue;
                // Both values are clamped to the start cell's limits, which act as the limits for
                // end too; e.g. an end of 300 with limits 0 to 255 shows 255.
                startValue = SolmetorMath.Clamp(startCell.Value, minValue, maxValue);
                endValue = SolmetorMath.Clamp(endCell.Value, minValue, maxValue);
                polarityValue = polarityCell.Value;
            }
            else
            {
                // reset this flag to enable the above cell value setting again should cells become available
                this.mSuppressUpdates = false;
            }

            // if we are in a state where we want to update, i.e. not in that middle of user updates do so now
            if (this.mSuppressUpdates == false)
            {
                // Notifications are suspended so setting the thumbs does not raise RangeChanged
                // and write the same values back to the camera.
                using (mTrbValue.SuspendNotifications())
                {
                    mTrbValue.Minimum = minValue;
                    mTrbValue.Maximum = maxValue;
                    mTrbValue.Start = startValue;
                    mTrbValue.End = endValue;

                    // no matter if we ever set it above, we will save the latest value for updating later.
                    mStartLastValue = startValue;

                    // no matter if we ever set it above, we will save the latest value for updating later.
                    mEndLastValue = endValue;

                    mPolarityIndex = polarityValue;

                    // whenever everything in the update changes, we should also update the background image.
                    this.UpdateBackground();
                }
            }

            this.mTrbValue.SetToolTip(
                string.Format(
                    Cognex.Explorer.Framework.Resources.FrameworkStrings.SelectedRange,
                    this.mTrbValue.End - this.mTrbValue.Start,
                    this.mTrbValue.Start,
                    this.mTrbValue.End), 
                    null);
        }

        /// <summary>
        /// Updates the in sight.
        /// </summary>
        protected override void UpdateInSight()
        {
            // get the latest start and end values for comparison with previous values
            int localStart = Convert.ToInt32(this.mTrbValue.Start);
            // Convert.ToInt32 rounds half to even, so a thumb at 10.5 is sent as 10.
            int localEnd = Convert.ToInt32(this.mTrbValue.End);

            // we only update InSight if we actually have a change.
            if (localStart != this.mStartLastValue || localEnd != this.mEndLastValue)
            {
                if (this.InSight != null && this.InSight.State != SolmetorInSightState.Offline)
                {
                    if (this.StartCellLocation.IsValid && this.EndCellLocation.IsValid)
                    {
                        SolmetorCell cell = this.InSight.Results.Cells[this.StartCellLocation];
                        SolmetorCellEditInt startCell = cell as SolmetorCellEditInt;
                        cell = this.InSight.Results.Cells[this.EndCellLocation];
                        SolmetorCellEditInt endCell = cell as SolmetorCellEditInt;
                        if (startCell != null && endCell != null)
                        {
                            try
                            {
                                // save these values so that when we update the controls from cell values, we won't update from our change above
                                if (startCell.MinValue <= localStart && localStart <= startCell.MaxValue
                                    && endCell.MinValue <= localEnd && localEnd <= endCell.MaxValue)
                                {
                                    this.InSight.SetInteger(this.StartCellLocation, localStart);
                                    this.mStartLastValue = localStart;

                                    this.InSight.SetInteger(this.EndCellLocation, localEnd);
                                    this.mEndLastValue = localEnd;
                                }
                            }
                            catch (SolmetorNetworkException ex)
                            {
                                // This operation can be triggered just before the InSight goes offline.
                                // Do nothing, but disable the control so the user doesn't try again.
                                ExceptionHelper.LogAndDebug(ex);
                                this.ForceDisabled = true;
                            }
                        }
                    }
                }

                base.UpdateInSight();
            }
        }

        /// <summary>
        /// Updates the current polarity to insight.
        /// </summary>
        /// <param name="index">The index.</param>
        private void UpdatePolarityToInSight(int index)
        {
            // As with range updates, a network failure here is logged and sets ForceDisabled.
            if (this.InSight != null && this.InSight.State != SolmetorInSightState.Offline)
            {
                if (this.CellLocation.IsValid)
                {
                    SolmetorCell cell = this.InSight.Results.Cells[this.CellLocation];
                    if (cell is SolmetorCellListBox)
                    {
                        try
                        {
                            this.InSight.SetListBoxIndex(this.CellLocation, index);
                        }
                        catch (SolmetorNetworkException ex)
                        {
                            ExceptionHelper.LogAndDebug(ex);
                            this.ForceDisabled = true;
                        }
                    }
                }
            }

            // Runs even when the camera was offline or the cell was not a list box.
            base.UpdateInSight();
        }

        /// <summary>
        /// Updates the background image.
        /// </summary>
        private void UpdateBackground()
        {
            // A blank bitmap is still installed when Minimum equals Maximum, which clears the old
            // gradient.
            Bitmap image = new Bitmap( RootTrackBar.Width, RootTrackBar.Height);

            if (mTrbValue.Maximum != mTrbValue.Minimum)
            {
                var borderWidth = RootTrackBar.ThumbSize.Width / 2;
                using (var g = Graphics.FromImage(image))
                {
                    int bodyHeight = ((RadTrackBar)RootTrackBar).TrackBarElement.BodyElement.Size.Height;

                    // Draw a black to white gradient which covers the full range and gets brighter to the right
                    var gradientRect = new Rectangle(borderWidth, borderWidth, RootTrackBar.Width - 2 * borderWidth, bodyHeight - 2 * borderWidth);

                    // If using a LinearGradientMode like ForwardDiagonal which is the other direction of the default gradient mode, you will have to adjust the onscreen selection rectangle drawing code accordingly
                    using (LinearGradientBrush brush = new LinearGradientBrush(gradientRect, Color.Black, Color.White, LinearGradientMode.Horizontal))
                    {
                        g.FillRectangle(brush, gradientRect);
                    }

                    // Overlay the onscreen selection indicator.
                    var indicator = RootTrackBar.TrackBarElement.BodyElement.IndicatorContainerElement.Children.OfType<TrackBarIndicatorElement>().First();
                    var start = indicator.StartThumbElement.LocationToControl();
                    var end = indicator.EndThumbElement.LocationToControl();

                    // When our indicator is selecting as little as 1 value, our left and right sides converge, which can make rendering the current value problematic.
                    // We need to allocate extra room in this case to ensure the selection rectangle is visible.
                    if (mTrbValue.Start == mTrbValue.End)
                    {
                        // Testing if the start thumb is visible to see if we are selecting at the end of the range. If so we need to shift the drawing over.
                        if (indicator.StartThumbElement.IsElementVisible)
                        {
                            end = start;
                        }
                        else
                        {
                            start = end;
                        }
                    }

                    // The highlight band is drawn over the lower half of the track on the parts
                    // that are not counted: outside the thumbs for black polarity, between them
                    // for white.
                    if (mPolarityIndex == CountPixels.BlackPolarityIndex)
                    {
                        // Draw an indicator which shows that non-selected portions of the selection range will not show.
                        g.FillRectangle(LiteUIConstants.PixelCountToolHighlightBrush, borderWidth, bodyHeight / 2, start.X, bodyHeight / 2 - borderWidth);
                        g.FillRectangle(LiteUIConstants.PixelCountToolHighlightBrush, end.X + borderWidth, bodyHeight / 2, image.Width - (end.X + 2 * borderWidth), bodyHeight / 2 - borderWidth);

                        if (this.IsSelectorNeeded())
                        {
                            // draws the depth of the trackbar
                            g.DrawRectangle(LiteUIConstants.PixelCountToolHighlightPen, start.X + 2 * borderWidth + 1, borderWidth + 1, end.X - 1 - (start.X + 2 * borderWidth + 1) - 1, bodyHeight - 2 * (borderWidth + 1) - 1);
                        }
                    }
                    else
                    {
                        // Draw an indicator which shows that non-selected portions of the selection range will not show.
                        g.FillRectangle(LiteUIConstants.PixelCountToolHighlightBrush, start.X + borderWidth, bodyHeight / 2, end.X - start.X, bodyHeight / 2 - borderWidth);

                        if (this.IsSelectorNeeded())
                        {
                            // draws the depth of the start part of the trackbar
                            g.DrawRectangle(LiteUIConstants.PixelCountToolHighlightPen, borderWidth + 1, borderWidth + 1, start.X - borderWidth - 2 - 1, bodyHeight - 2 * (borderWidth + 1));

                            // draws the depth of the end part of the trackbar
                            g.DrawRectangle(LiteUIConstants.PixelCountToolHighlightPen, end.X + 2 * borderWidth + 1, borderWidth + 1, image.Width - borderWidth - 1 - (end.X + 2 * borderWidth + 1) - 1, bodyHeight - 2 * (borderWidth + 1));
                        }
                    }
                }
            }

            // The old image is disposed before being replaced, since mouse moves and repaints call
            // this often and each bitmap holds GDI resources.
            if (RootTrackBar.TrackBarElement.BackgroundImage != null)
            {
                RootTrackBar.TrackBarElement.BackgroundImage.Dispose();
            }

            RootTrackBar.TrackBarElement.BackgroundImage = image;
        }
    }
}
