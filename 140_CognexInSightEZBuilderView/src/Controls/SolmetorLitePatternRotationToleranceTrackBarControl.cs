/*
 * Binds a Lite track bar to one integer edit cell and shows one side of a rotation tolerance, with
 * the cell holding the tolerance magnitude. In negative mode the bar's raw position is reversed,
 * so magnitude = Maximum − Value, and the same conversion is applied in each direction: reading
 * the cell, writing it, reporting TrackBarValueChanged, the tooltip and the background.
 * UpdateValue loads the cell's range and value and records the raw position in mTrackBarLastValue.
 * A user move goes through trbValue_ValueChanged, and UpdateInSight later writes only if the raw
 * position differs from that record. The background is a thumbnail of the first image graphic in
 * GraphicCellLocation, rotated by the signed tolerance and centred over the thumb.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using Cognex.Explorer.Framework;
using Cognex.Explorer.Framework.Common;
using Cognex.InSight.Cell;
using Cognex.InSight.EZBuilderView.Properties;
using Cognex.InSight.EZBuilderView.Tools;
using Cognex.InSight.Extensions;
using Cognex.Explorer.Framework.Resources;
using Cognex.InSight.Graphic;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Localization;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary>
    /// Lite control used to set tolerance threshold for pattern tool. 
    /// </summary>
    public class SolmetorLitePatternRotationToleranceTrackBarControl : SolmetorDelayedEditControlBase
    {
        #region Constants

        /// <summary>
        /// The default range and value are used only when no integer cell is bound.
        /// </summary>
        private const float defaultMaximum = 255f;
        private const float defaultMinimum = 0f;
        private const float defaultValue = 0f;

        #endregion

        #region Private fields

        private readonly bool mIsNegative;
        private readonly LiteUIValueTrackBar mTrbValue;
        /// <summary>
        /// In the negative bar these two colours swap roles between the range element and the track
        /// line.
        /// </summary>
        private readonly Color mBackgroundColor = Color.FromArgb(135,135,135);
        private readonly Color mIndicatorColor = Color.SteelBlue;
        /// <summary>
        /// This is the height, in pixels, that the thumbnail is scaled to; the same height is given
        /// to each tick label.
        /// </summary>
        private readonly int mImageAreaHeight = 28;
        private readonly int mImageAreaTopMargin = 1;

        private SolmetorCellLocation mGraphicCellLocation = SolmetorCellLocation.Invalid;
        private Bitmap mImage;
        /// <summary>
        /// This is the raw track bar position last read from or written to the cell, not the
        /// converted magnitude.
        /// </summary>
        private int mTrackBarLastValue;
        bool mSuppressUpdates;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Public event handlers

        /// <summary>
        /// Notifies that the track bar value is changed.
        /// </summary>
        /// <param name="sender"> This parameter is not used. </param>
        /// <param name="e"> Event data that contains new value. </param>
        public event EventHandler<TrackBarValueChangedEventArgs> TrackBarValueChanged;

        #endregion

        #region Public constructor

        /// <summary>
        /// Initializes a new instance of SolmetorLitePatternRotationToleranceTrackBarControl with isNegative false.
        /// </summary>
        public SolmetorLitePatternRotationToleranceTrackBarControl()
            : this(false)
        {
        }

        /// <summary>
        /// Initializes a new instance of SolmetorLitePatternRotationToleranceTrackBarControl.
        /// </summary>
        /// <param name="isNegative"> Represents whether the angle is positive or negative. </param>
        public SolmetorLitePatternRotationToleranceTrackBarControl(bool isNegative)
        {
            InitializeComponent();

            // This must be set before SetRangeAndBackgroundColor and RootTrackBar.IsNegative read
            // it below.
            mIsNegative = isNegative;

            mTrbValue = new LiteUIValueTrackBar(true);
            mTrbValue.Dock = DockStyle.Fill;
            mTrbValue.ValueChanged += new System.EventHandler(trbValue_ValueChanged);

            // This runs after mTrbValue exists, because the colours are applied to elements of its
            // inner track bar.
            SetRangeAndBackgroundColor();
            RootTrackBar.LabelStyle = TrackBarLabelStyle.BottomRight;
            RootTrackBar.LabelFormatting += new LabelFormattingEventHandler(RootTrackBar_LabelFormatting);
            RootTrackBar.IsNegative = mIsNegative;
            mTrbValue.AddToParent(this);
        }

        #endregion

        #region Private event handlers

        /// <summary>
        /// This is called for user moves; programmatic changes in either UpdateValue are made
        /// inside SuspendNotifications.
        /// </summary>
        private void trbValue_ValueChanged(object sender, EventArgs e)
        {
            DelayedUpdateInSight();
            UpdateBackground();
            int newValue;
            // Listeners always receive the magnitude: with Maximum 180 and raw Value 150, a
            // negative bar reports 30 and a positive bar reports 150.
            if (mIsNegative)
            {
                newValue = Convert.ToInt32(mTrbValue.Maximum - mTrbValue.Value);
            }
            else
            {
                newValue = Convert.ToInt32(mTrbValue.Value);
            }

            if (TrackBarValueChanged != null)
            {
                TrackBarValueChanged(this, new TrackBarValueChangedEventArgs()
                {
                    NewValue = newValue
                });
            }
        }

        void RootTrackBar_LabelFormatting(object sender, LabelFormattingEventArgs e)
        {
            // Each label becomes zero wide and exactly as tall as the thumbnail area.
            e.LabelElement.AutoSize = false;
            e.LabelElement.Size = new Size(0, mImageAreaHeight);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets/Sets the cell location for the graphics.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SolmetorCellLocation GraphicCellLocation
        {
            get
            {
                return mGraphicCellLocation;
            }
            set
            {
                mGraphicCellLocation = value;
                // A new graphic cell means a different thumbnail, so the value and image are
                // reloaded and the enabled state is re-evaluated.
                UpdateValue();
                UpdateEnabled();
            }
        }

        internal LiteUITrackBar RootTrackBar
        {
            get
            {
                return mTrbValue.TrackBar;
            }
        }

        #endregion

        #region Private update methods

        /// <summary>
        /// Any previous bitmap is disposed first. mImage ends up null when InSight is null, the
        /// cell has no image graphic, or that graphic has no image, and UpdateBackground then draws
        /// a blank background.
        /// </summary>
        private void UpdateImage()
        {
            if (mImage != null)
            {
                mImage.Dispose();
                mImage = null;
            }

            SolmetorGraphicImage graphicImage = InSight?.GetCellGraphics(GraphicCellLocation).OfType<SolmetorGraphicImage>().FirstOrDefault();
            if (graphicImage != null)
            {
                SolmetorImage image = graphicImage.Image;
                if (image != null)
                {
                    mImage = image.ToBitmap();
                }
            }
        }

        /// <summary>
        /// Updates the cell value by reading data from the SolmetorInSight.
        /// </summary>
        protected override void UpdateValue()
        {
            base.UpdateValue();
            UpdateImage();
            using (mTrbValue.SuspendNotifications())
            {
                SolmetorCellEditInt tCell = this.GetCell<SolmetorCellEditInt>();
                if (tCell != null)
                {
                    // While mSuppressUpdates is true, the range and value are left as they are
                    // even though a cell exists.
                    if (!mSuppressUpdates)
                    {
                        // Minimum and Maximum are set before Value, so the value is checked
                        // against the cell's current range.
                        mTrbValue.Minimum = tCell.MinValue;
                        mTrbValue.Maximum = tCell.MaxValue;
                        // A cell value outside its own range updates only the range; the bar's
                        // position and mTrackBarLastValue keep their old values.
                        if ((tCell.MinValue <= tCell.Value) && (tCell.Value <= tCell.MaxValue))
                        {
                            int convertedValue;
                            if (mIsNegative)
                            {
                                // With MinValue 0, MaxValue 180 and Value 30, the negative bar
                                // sits at raw 150 and the positive bar at raw 30.
                                convertedValue = tCell.MaxValue - tCell.Value;
                            }
                            else
                            {
                                convertedValue = tCell.Value;
                            }

                            mTrbValue.Value = convertedValue;
                            // Recording the position just read makes UpdateInSight see no change,
                            // so the value is not written back to the sensor.
                            mTrackBarLastValue = convertedValue;
                        }
                    }
                }
                else
                {
                    // With no cell, the bar shows magnitude 0 on both sides: raw 0 for positive,
                    // raw 255 (the maximum) for negative.
                    mTrbValue.Minimum = defaultMinimum;
                    mTrbValue.Maximum = defaultMaximum;
                    if (mIsNegative)
                    {
                        mTrbValue.Value = defaultMaximum;
                    }
                    else
                    {
                        mTrbValue.Value = defaultValue;
                    }
                    mSuppressUpdates = false;
                }
            }
            // The tooltip and background are refreshed after the new position is in place, so both
            // show the value just loaded.
            UpdateToolTip();
            UpdateBackground();
        }

        /// <summary>
        /// Commits any pending changes by updating the InSight sensor.
        /// </summary>
        public override void Commit()
        {
            // Commit writes the current position straight away instead of waiting for any delayed
            // update.
            base.Commit();
            UpdateInSight();
        }

        /// <summary>
        /// Updates the SolmetorInSight by writing data from the cell value.
        /// </summary>
        protected override void UpdateInSight()
        {
            int value = Convert.ToInt32(mTrbValue.Value);
            // An unchanged position does nothing at all, and base.UpdateInSight is skipped as
            // well.
            if (value != mTrackBarLastValue)
            {
                if (InSight != null && InSight.State != SolmetorInSightState.NotConnected)
                {
                    if (CellLocation.IsValid)
                    {
                        SolmetorCell cell = this.InSight.Results.Cells[CellLocation];
                        SolmetorCellEditInt intCell = cell as SolmetorCellEditInt;
                        if (intCell != null)
                        {
                            try
                            {
                                // The range check uses the raw position; if it fails, nothing is
                                // written and mTrackBarLastValue is kept, so a later call tries
                                // again.
                                if (intCell.MinValue <= value && value <= intCell.MaxValue)
                                {
                                    int convertedValue;
                                    if (mIsNegative)
                                    {
                                        // This is the inverse of the read conversion: raw 150 with
                                        // MaxValue 180 is written as 30.
                                        convertedValue = intCell.MaxValue - value;
                                    }
                                    else
                                    {
                                        convertedValue = value;
                                    }

                                    this.InSight.SetInteger(CellLocation, convertedValue);
                                    // The raw position is stored, not the converted value, to
                                    // match the comparison at the top of this method.
                                    mTrackBarLastValue = value;
                                }
                            }
                            catch (SolmetorNetworkException)
                            {
                                // After a network failure this bar is disabled until its enabled
                                // state is next updated; the partner bar is not affected.
                                this.Enabled = false;
                            }
                        }
                    }
                }
                // This runs whenever the position changed, even when nothing was written because
                // the sensor was disconnected, the cell was invalid or not an integer cell, or the
                // value was out of range.
                base.UpdateInSight();
            }
        }

        #endregion

        #region Public methods

        ///<summary>
        /// Updates the value of the track bar, the tooltip text and the background image to a new value, used to keep the paired track bar of SolmetorLitePatternRotationToleranceControl in step.
        ///</summary>
        ///<param name="newValue"> New value of track bar. </param>
        public void UpdateValue(int newValue)
        {
            // newValue is a magnitude from the partner bar. A negative bar converts it with its
            // own current Maximum, so with Maximum 180 a value of 10 becomes raw 170. No range
            // check is made here.
            using (mTrbValue.SuspendNotifications())
            {
                int convertedValue;
                if (mIsNegative)
                {
                    convertedValue = (int)(Convert.ToInt32(mTrbValue.Maximum) - newValue);
                }
                else
                {
                    convertedValue = newValue;
                }
                mTrbValue.Value = convertedValue;
                // Marking the mirrored position as synced means this bar's UpdateInSight will not
                // write it, leaving the write to the bar the user moved.
                mTrackBarLastValue = convertedValue;
                UpdateToolTip();
                UpdateBackground();
            }
        }

        #endregion

        #region Private methods

        private void UpdateToolTip()
        {
            int currentValue;
            if (mIsNegative)
            {
                currentValue = Convert.ToInt32(mTrbValue.Maximum - mTrbValue.Value);
            }
            else
            {
                currentValue = Convert.ToInt32(mTrbValue.Value);
            }

            // The formatted tooltip always shows the magnitude, whichever side this bar
            // represents.
            mTrbValue.SetToolTip(String.Format(FrameworkStrings.RotationTolerance, currentValue), null);
        }

        private void SetRangeAndBackgroundColor()
        {
            Color rangeColor, lineColor;
            if (mIsNegative)
            {
                rangeColor = mBackgroundColor;
                lineColor = mIndicatorColor;
            }
            else
            {
                rangeColor = mIndicatorColor;
                lineColor = mBackgroundColor;
            }

            // Every indicator's range element gets the same colour, using both gradient colours,
            // so it appears as one solid colour.
            foreach (TrackBarIndicatorElement element in RootTrackBar.TrackBarElement.BodyElement.IndicatorContainerElement.Children)
            {
                element.RangeElement.BackColor = rangeColor;
                element.RangeElement.BackColor2 = rangeColor;
            }

            RootTrackBar.TrackBarElement.BodyElement.ScaleContainerElement.TrackBarLineElement.BackColor = lineColor;
            RootTrackBar.TrackBarElement.BodyElement.ScaleContainerElement.TrackBarLineElement.BackColor2 = lineColor;
            RootTrackBar.TrackBarElement.BodyElement.ScaleContainerElement.TrackBarLineElement.BackColor3 = lineColor;
        }

        private void UpdateBackground()
        {
            // A fresh bitmap the size of the track bar is created on every call; it stays blank
            // when there is no thumbnail.
            Bitmap backgroundImage = new Bitmap(RootTrackBar.Width, RootTrackBar.Height);

            if(mImage != null)
            {
                using (Graphics grfx = Graphics.FromImage(backgroundImage))
                {
                    // Resize background image and create a border.
                    Bitmap borderedImage = ImageHelper.DrawBorderToImage(mImage);
                    // The bordered image is scaled to the 28-pixel area, keeping its aspect ratio:
                    // a 100×50 image gives a factor of 0.56 and a width of 56.
                    float resizeFactor = (float)mImageAreaHeight / (float)borderedImage.Height;
                    int newWidth = (int)(borderedImage.Width * resizeFactor);
                    Bitmap resizedImage = ImageHelper.ResizeImage(borderedImage, newWidth, mImageAreaHeight);
                    borderedImage.Dispose();

                    // Draw background rotated by roation value.
                    float rotation;
                    // The rotation is signed by side: a negative bar with Maximum 180 and raw 150
                    // rotates by −30, and a positive bar at 30 rotates by +30.
                    if (mIsNegative)
                    {
                        rotation = -(mTrbValue.Maximum - mTrbValue.Value);
                    }
                    else
                    {
                        rotation = mTrbValue.Value;
                    }
                    Bitmap transformedImage = ImageHelper.RotateImage(resizedImage, rotation);
                    resizedImage.Dispose();

                    // Calculate x-axis offset of center of the background image. 
                    int trackBarWidth = RootTrackBar.Width - RootTrackBar.ThumbSize.Width;
                    // This finds the thumb centre: with width 247, thumb width 11, Value 90 and
                    // Maximum 180, the ratio is 0.5 and the centre is 236 × 0.5 + 5 = 123. A
                    // 56-wide image then starts at 95.
                    float valueRatio = mTrbValue.Value / mTrbValue.Maximum;
                    int thumbImageCenterPos = (int)(trackBarWidth * valueRatio + RootTrackBar.ThumbSize.Width / 2);
                    int offset = thumbImageCenterPos - transformedImage.Width / 2;
                    // These clamps keep the thumbnail inside the track bar's width when the thumb
                    // is near either end.
                    if (offset < 0)
                    {
                        offset = 0;
                    }
                    if (offset > RootTrackBar.Width - transformedImage.Width)
                    {
                        offset = RootTrackBar.Width - transformedImage.Width;
                    }

                    // Draw background image to their correct locations.
                    grfx.DrawImage(transformedImage, offset, mImageAreaTopMargin);
                    transformedImage.Dispose();
                }
            }

            // The old background image is disposed before the new one replaces it, because a new
            // bitmap is created on each call.
            if (RootTrackBar.TrackBarElement.BackgroundImage != null)
            {
                RootTrackBar.TrackBarElement.BackgroundImage.Dispose();
            }
            RootTrackBar.TrackBarElement.BackgroundImage = backgroundImage;
        }

        #endregion

        #region Private disposing methods

        /// <summary>
        /// Releases the unmanaged resources used by the SolmetorLitePatternRotationToleranceTrackBarControl and optionally releases the managed resources
        /// </summary>
        /// <param name="disposing"> True to release both managed and unmanaged resources; false to release only unmanaged resources. </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private designer methods

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // SolmetorPatternToolAngleTrackBarControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SolmetorPatternToolAngleTrackBarControl";
            this.Size = new System.Drawing.Size(247, 44);
            this.ResumeLayout(false);

        }

        #endregion

        #region Public class

        /// <summary>
        /// Represents new value of track bar which changed.
        /// </summary>
        public class TrackBarValueChangedEventArgs : EventArgs
        {
            /// <summary>
            /// Gets/Sets the new value of track bar.
            /// </summary>
            public int NewValue
            {
                // This holds the magnitude, not the raw position; for a negative bar it is Maximum
                // minus Value.
                get;
                set;
            }
        }

        #endregion
    }

}
