/*
 * Edits a brightness or contrast pass range with a range track bar tied to four cells: the
 * measured result at CellLocation, the start and end of the range, and an invert check box.
 * UpdateValue copies the cell values into the track bar and into cached fields, then redraws the
 * bar's background with a gradient and a pass/fail marker at the result. Dragging the bar raises
 * RangeChanged, which restarts the base class's 50 ms timer; when it fires, UpdateInSight rounds
 * Start and End and writes them to the cells. mStartLastValue and mEndLastValue serve both for
 * change detection and as the bounds the marker is judged against.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Cognex.InSight.Cell;
using Telerik.WinControls.UI;
using Cognex.InSight.Controls.UI;
using Cognex.Explorer.Framework.Resources;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary>
    /// Provides a UserControl to use as an editor for brightness or contrast pass ranges.
    /// </summary>
    public class SolmetorLiteBrightnessContrastResultAndPassRangeTrackBarControl : SolmetorDelayedEditControlBase
    {
        /// <summary>
        /// Initializes a new instance of a SolmetorLiteBrightnessContrastResultAndPassRangeTrackBarControl.
        /// </summary>
        public SolmetorLiteBrightnessContrastResultAndPassRangeTrackBarControl()
        {
            InitializeComponent();

            // The range track bar is built here rather than in InitializeComponent, so
            // RootTrackBar can be used only after this line.
            mTrbValue = new LiteUIRangeTrackBar(true) {Dock = System.Windows.Forms.DockStyle.Fill};

            // Each range change only restarts the delay timer, so a drag sends nothing until the
            // bar has been still for one 50 ms interval.
            mTrbValue.RangeChanged += trbValue_RangeChanged;

            // Increase the size of the thumb to be more visible on the high resolution screens.
            RootTrackBar.TrackBarElement.ThumbSize = new Size(10, 30);
            // Every tick element is hidden by RootTrackBar_TickFormatting, so this setting affects
            // tick layout but draws no visible ticks.
            RootTrackBar.TickStyle = Telerik.WinControls.Enumerations.TickStyles.TopLeft | Telerik.WinControls.Enumerations.TickStyles.BottomRight;
            RootTrackBar.TickFormatting += RootTrackBar_TickFormatting;
            // The factory-built bar is added last, after its thumb and tick setup is done.
            mTrbValue.AddToParent(this);
        }

        /// <summary>
        /// Restarts the timer rather than writing at once; the base class's tick handler stops the
        /// timer and calls UpdateInSight.
        /// </summary>
        private void trbValue_RangeChanged(object sender, EventArgs e)
        {
            DelayedUpdateInSight();
        }

        /// <summary>
        /// Hides each tick as it is formatted, leaving the background image as the only scale
        /// shown.
        /// </summary>
        private void RootTrackBar_TickFormatting(object sender, TickFormattingEventArgs e)
        {
            e.TickElement.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
        }

        /// <summary>
        /// Specifies the SolmetorCellLocation where the Start value is to be found.  Set this
        /// property to SolmetorCellLocation.Invalid to suppress the Start track bar functionality.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        virtual public SolmetorCellLocation StartCellLocation
        {
            get
            {
                return mStartCellLocation;
            }

            set
            {
                // Each location setter refreshes both enabled state and value, so setting the
                // locations one at a time passes through the default 0 to 255 range until all four
                // cells resolve.
                mStartCellLocation = value;
                UpdateEnabled();
                UpdateValue();
            }
        }


        /// <summary>
        /// Specifies the SolmetorCellLocation where the End value is to be found.  Set this
        /// property to SolmetorCellLocation.Invalid to suppress the End track bar functionality.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        virtual public SolmetorCellLocation EndCellLocation
        {
            get
            {
                return mEndCellLocation;
            }

            set
            {
                mEndCellLocation = value;
                UpdateEnabled();
                UpdateValue();
            }
        }


        /// <summary>
        /// Specifies the SolmetorCellLocation where the Invert value is to be found.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        virtual public SolmetorCellLocation InvertCellLocation
        {
            get
            {
                return mInvertCellLocation;
            }

            set
            {
                mInvertCellLocation = value;
                UpdateEnabled();
                UpdateValue();
            }
        }


        /// <summary>
        /// When overridden in a derived class, returns the preferred width of this
        /// control to help layout it in a parent.
        /// </summary>
        public override int PreferredWidth
        {
            // Width comes from the factory-supplied range bar, not from this control's own size.
            get { return mTrbValue.GetPreferredWidth(); }
        }

        /// <summary>
        /// The inner track bar gives access to the element sizes and background image that
        /// UpdateValueIndicator draws on.
        /// </summary>
        internal LiteUITrackBar RootTrackBar
        {
            get { return mTrbValue.TrackBar; }
        }

        /// <summary>
        /// Picks the two-part gray gradient used for contrast over the single black-to-white
        /// gradient used for brightness.
        /// </summary>
        public bool IsContrastTrackBar
        {
            get { return mIsContrastTrackBar; }
            set { mIsContrastTrackBar = value; }
        }

        /// <summary>
        /// Performs the delayed update of the InSight.
        /// </summary>
        public override void Commit()
        {
            // Writes at once instead of waiting for the timer; a later tick then finds the rounded
            // values equal to the last ones and writes nothing, as long as the write succeeded.
            base.Commit();
            UpdateInSight();
        }


        /// <summary>
        /// Updates the enabled status of the control based on the InSight.State.
        /// </summary>
        protected override void UpdateEnabled()
        {
            // All four locations are passed, so the bar's enabled state covers the result, start,
            // end and invert cells together.
            mTrbValue.Enabled = CanEditCell(CellLocation, StartCellLocation, EndCellLocation, InvertCellLocation);
        }


        /// <summary>
        /// Updates the value of the range track bar control.
        /// </summary>
        protected override void UpdateValue()
        {
            // Get the underlying cell values from the SolmetorCellLocation.
            SolmetorCellFloat brightnessContrastCell = GetCell<SolmetorCellFloat>(CellLocation);
            // Start and end must be editable float cells, since their MinValue and MaxValue set
            // the bar's limits.
            SolmetorCellEditFloat startCell = GetCell<SolmetorCellEditFloat>(StartCellLocation);
            SolmetorCellEditFloat endCell = GetCell<SolmetorCellEditFloat>(EndCellLocation);
            SolmetorCellCheckBox invertCell = GetCell<SolmetorCellCheckBox>(InvertCellLocation);

            // The assignments below happen while notifications from the range bar are suspended;
            // the scope ends when the block exits, even on an exception.
            using (mTrbValue.SuspendNotifications())
            {
                // The bar shows real values only when all four cells are found as the expected
                // types; otherwise the else branch resets it.
                if ((brightnessContrastCell != null) && (startCell != null) && (endCell != null) && (invertCell != null))
                {
                    if (mSuppressUpdates == false)
                    {
                        // The bar's limits come from the start cell alone; the end cell's limits
                        // are used only to check the end value.
                        mTrbValue.Minimum = startCell.MinValue;
                        mTrbValue.Maximum = startCell.MaxValue;

                        // An out-of-range start value leaves the thumb where it was, but the value
                        // is still recorded as the last value below.
                        if (startCell.MinValue <= startCell.Value && startCell.Value <= startCell.MaxValue)
                        {
                            mTrbValue.Start = startCell.Value;
                        }
                        // Recording the cell's own value makes the next UpdateInSight write only
                        // when the user's rounded value differs from what the cell holds.
                        mStartLastValue = startCell.Value;

                        if (endCell.MinValue <= endCell.Value && endCell.Value <= endCell.MaxValue)
                        {
                            mTrbValue.End = endCell.Value;
                        }
                        mEndLastValue = endCell.Value;

                        mIsInverted = invertCell.Checked;
                        mBrightnessContrastValue = brightnessContrastCell.Value;

                        // The marker must be redrawn after the cached result, range and invert
                        // flag are refreshed, because it reads only those fields.
                        UpdateValueIndicator();

                        // The first tooltip text gets the width of the range and its bounds, e.g.
                        // Start 40 and End 200 give 160, 40, 200; the result is formatted to two
                        // decimals.
                        mTrbValue.SetToolTip(string.Format(FrameworkStrings.PassRange, (mTrbValue.End - mTrbValue.Start), mTrbValue.Start, mTrbValue.End),
                            string.Format(FrameworkStrings.Result, mBrightnessContrastValue.ToString("n2")));
                    }
                }
                else
                {
                    // Falls back to a 0 to 255 range with both thumbs at zero when any cell is
                    // missing or of another type.
                    mTrbValue.Minimum = 0.0F;
                    mTrbValue.Maximum = defaultMaximum;
                    mTrbValue.Start = 0.0F;
                    mTrbValue.End = 0.0F;
                    
                    mSuppressUpdates = false;
                }
            }
        }


        /// <summary>
        /// Updates the InSight.
        /// </summary>
        protected override void UpdateInSight()
        {
            // Convert.ToInt32 rounds to the nearest whole number with ties to even, so a Start of
            // 12.5 is written as 12 and 13.5 as 14.
            float startFloat = Convert.ToInt32(mTrbValue.Start);
            float endFloat = Convert.ToInt32(mTrbValue.End);

            // Nothing is sent and base.UpdateInSight is not called when both rounded values match
            // the last ones.
            if (startFloat.Equals(mStartLastValue) == false || endFloat.Equals(mEndLastValue) == false)
            {
                if (InSight != null && InSight.State != SolmetorInSightState.NotConnected)
                {
                    if (StartCellLocation.IsValid)
                    {
                        if (EndCellLocation.IsValid)
                        {
                            // Get the underlying start cell values from the SolmetorCellLocation.
                            var startCellTest = InSight.Results.Cells[StartCellLocation];
                            var startCell = startCellTest as SolmetorCellEditFloat;

                            // Get the underlying end cell values from the SolmetorCellLocation.
                            var endCellTest = InSight.Results.Cells[EndCellLocation];
                            var endCell = endCellTest as SolmetorCellEditFloat;

                            if (startCell != null && endCell != null)
                            {
                                // Both values must lie within their own cell's limits before
                                // either is written, so the start and end cells are updated as a
                                // pair.
                                try
                                {
                                    // Update the cell values (start and end).
                                    if (startCell.MinValue <= startFloat && startFloat <= startCell.MaxValue &&
                                        endCell.MinValue <= endFloat && endFloat <= endCell.MaxValue)
                                    {
                                        // Each last value is updated right after its own write, so
                                        // if the end write fails the start still counts as sent.
                                        InSight.SetFloat(StartCellLocation, startFloat);
                                        mStartLastValue = startFloat;

                                        InSight.SetFloat(EndCellLocation, endFloat);
                                        mEndLastValue = endFloat;
                                    }
                                }
                                catch (SolmetorNetworkException)
                                {
                                    // A network failure during the write disables the bar;
                                    // UpdateEnabled is the only place shown that enables it again.
                                    mTrbValue.Enabled = false;
                                }
                            }
                        }
                    }
                }
                // Runs whenever the rounded values changed, even when the connection or cell
                // checks skipped the writes.
                base.UpdateInSight();
            }
        }

        /// <summary>
        /// Fills a bitmap of the given size with a horizontal gradient; the caller owns the bitmap
        /// and must dispose it.
        /// </summary>
        Bitmap CreateBackgroundImageWithGradient(int width, int height, Color startColor, Color endColor)
        {
            Bitmap bitmap = new Bitmap(width, height);
            Rectangle rectangle = new Rectangle(0, 0, width, height);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(rectangle, startColor, endColor, LinearGradientMode.Horizontal))
                {
                    // A sigma bell shape with focus 1.0 puts the end color at the right edge and
                    // blends from the start color along a bell curve.
                    brush.SetSigmaBellShape(1.0f);
                    graphics.FillRectangle(brush, rectangle);
                }
            }
            return bitmap;
        }

        void UpdateValueIndicator()
        {
            // Before layout the body height can be zero, and then no background is drawn.
            int trackBarHeight = RootTrackBar.TrackBarElement.BodyElement.Size.Height;

            if (trackBarHeight > 0)
            {
                Bitmap backgroundBitmap = new Bitmap(Width, Height);

                using (var graphics = Graphics.FromImage(backgroundBitmap))
                {
                    var thumbRadius = RootTrackBar.ThumbSize.Width / 2;
                    // The gradient is inset by the thumb radius on each side; with the
                    // 10-pixel-wide thumb the radius is 5, so a 30-pixel body gives a
                    // 20-pixel-high gradient.
                    var verticalImageWidth = Width - thumbRadius * 2;
                    var verticalImageHeight = trackBarHeight - thumbRadius * 2;

                    if (IsContrastTrackBar)
                    {
                        // For contrast the top half blends gray to white and the bottom half gray
                        // to black; with a 30-pixel body each half is 10 pixels, drawn at y 5 and
                        // y 15.
                        Bitmap trackImageTop = CreateBackgroundImageWithGradient(verticalImageWidth, (verticalImageHeight / 2), Color.Gray,
                            Color.White);
                        graphics.DrawImage(trackImageTop, new Point(thumbRadius, thumbRadius));
                        trackImageTop.Dispose();

                        Bitmap trackImageBottom = CreateBackgroundImageWithGradient(verticalImageWidth, (verticalImageHeight / 2), Color.Gray,
                            Color.Black);
                        graphics.DrawImage(trackImageBottom, new Point(thumbRadius, trackBarHeight / 2));
                        trackImageBottom.Dispose();
                    }
                    else
                    {
                        Bitmap trackImage = CreateBackgroundImageWithGradient(verticalImageWidth, verticalImageHeight, Color.Black,
                            Color.White);
                        graphics.DrawImage(trackImage, new Point(thumbRadius, thumbRadius));
                        trackImage.Dispose();
                    }

                    // Maps the result to a pixel position by scaling its offset from Minimum by
                    // the usable width over the value span, both inset by the thumb radius.
                    float pixelRatio = (RootTrackBar.Width - 2 * thumbRadius) / (RootTrackBar.Maximum - RootTrackBar.Minimum);
                    int valueX = thumbRadius + (int)(pixelRatio * (mBrightnessContrastValue - RootTrackBar.Minimum));
                    // The green level falls as the result rises but never below 150, e.g. a result
                    // of 50 gives 205 and 200 gives 150.
                    int greenNess = Math.Max((int)(255 - mBrightnessContrastValue), 150);
                    using (Brush brush = new SolidBrush(Color.FromArgb(0, greenNess, 0)))
                    {
                        Brush indicatorBrush;

                        // A result outside the cached start and end fails unless inverted; e.g.
                        // start 40, end 200 and result 220 uses the fail brush, and with invert
                        // set it uses green.
                        if (mBrightnessContrastValue > mEndLastValue || mBrightnessContrastValue < mStartLastValue)
                        {
                            if (mIsInverted == false)
                                indicatorBrush = LiteUIConstants.FailBrush;
                            else
                                indicatorBrush = brush;
                        }
                        else
                        {
                            if (mIsInverted == false)
                                indicatorBrush = brush;
                            else
                                indicatorBrush = LiteUIConstants.FailBrush;
                        }

                        // The top marker points down from the thumb radius to y 16, and the bottom
                        // marker, below, points up from the bottom edge by 16 pixels, so both mark
                        // the result's position.
                        Point[] trianglePoints = new[] { new Point(valueX - 4, thumbRadius), new Point(valueX + 4, thumbRadius), new Point(valueX, 16) };
                        graphics.FillPolygon(indicatorBrush, trianglePoints);
                        Point[] trianglePoints2 = new[] {new Point(valueX - 4, trackBarHeight - thumbRadius), new Point(valueX + 4, trackBarHeight - thumbRadius),
																						new Point(valueX, trackBarHeight - 16 - thumbRadius)};
                        graphics.FillPolygon(indicatorBrush, trianglePoints2);
                    }
                }
                // The previous background is disposed before being replaced, since each update
                // makes a new bitmap.
                if (RootTrackBar.TrackBarElement.BackgroundImage != null)
                {
                    RootTrackBar.TrackBarElement.BackgroundImage.Dispose();
                }
                RootTrackBar.TrackBarElement.BackgroundImage = backgroundBitmap;
            }
        }


        #region Construction and Destruction
        const int IndicatorWidth = 8;   // In Pixels.
        const int IndicatorHeight = 16; // In Pixels.
        const float defaultMinimum = 0.0f;
        const float defaultMaximum = 255.0f;
        const float defaultStart = 0.0f;
        const float defaultEnd = 0.0f;

        private T CheckSolmetorCell<T>(SolmetorCellLocation cellLocation) where T : SolmetorCell
        {
            string strName = string.Empty;

            T solmetorCell = default(T);
            if (cellLocation.IsValid)
            {
                var cell = InSight.Results.Cells[cellLocation];
                if (cell is T)
                {
                    solmetorCell = (T)cell;
                }
            }
            return solmetorCell;
        }

        /// <summary>
        /// Created once in the constructor and holds the range the user edits; UpdateValue writes
        /// to it and UpdateInSight reads from it.
        /// </summary>
        private readonly LiteUIRangeTrackBar mTrbValue;
        private double mBrightnessContrastValue;
        private bool mIsInverted;
        /// <summary>
        /// Start and end as last read from or written to the cells; they decide whether
        /// UpdateInSight writes and bound the marker's pass range.
        /// </summary>
        private float mStartLastValue;
        private float mEndLastValue;
        private bool mSuppressUpdates;
        private bool mIsContrastTrackBar;

        #region properties

        private SolmetorCellLocation mStartCellLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mEndCellLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mInvertCellLocation = SolmetorCellLocation.Invalid;

        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            // 
            // SolmetorRangeTrackBarFloatControl
            // 
            Name = "SolmetorRangeTrackBarFloatControl";
            Size = new System.Drawing.Size(150, 21);
            ResumeLayout(false);
        }

        #endregion

        System.ComponentModel.IContainer components;
    }
}
