using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Explorer.Framework.Resources;
using Cognex.InSight.Cell;
using System.ComponentModel;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary>
    ///     Represents a <see cref="SolmetorLitePatternResultAndThresholdTrackBarControl" /> control with an Value.
    /// </summary>
    public partial class SolmetorLitePatternResultAndThresholdTrackBarControl : SolmetorDelayedEditControlBase
    {
        /// <summary>
        ///     Represents the default minimum of the track bar.
        /// </summary>
        private const float defaultMinimum = 0;

        /// <summary>
        ///     Represents the default maximum of the track bar.
        /// </summary>
        private const float defaultMaximum = 255;

        /// <summary>
        ///     Represents the default value of the track bar.
        /// </summary>
        private const float defaultValue = 0;


        /// <summary>
        ///     Represents the value trackbar
        /// </summary>
        private readonly LiteUIValueTrackBar mTrbValue;

        /// <summary>
        ///  The Pattern tool Result cell location
        /// </summary>
        private SolmetorCellLocation mValueCellLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        ///     Keeps track if the Invert cell value is in use
        /// </summary>
        private bool mUseInvertCell;

        /// <summary>
        ///     Keeps track of the last value.
        /// </summary>
        private int mLastValue;

        /// <summary>
        ///     Keeps track whether to suppress updates.
        /// </summary>
        private bool mSuppressUpdates;

        private float mScore;

        private bool mInvert;

        SolmetorCellLocation mInvertCellLocation = SolmetorCellLocation.Invalid;

        SolmetorCellLocation mToolPassCellLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        ///     Initializes a new instance of the SolmetorLitePatternResultAndThresholdTrackBarControl class.
        /// </summary>
        public SolmetorLitePatternResultAndThresholdTrackBarControl()
        {
            InitializeComponent();
           
            mTrbValue = new LiteUIValueTrackBar(false);
            mTrbValue.Dock = System.Windows.Forms.DockStyle.Fill;
            mTrbValue.ValueChanged += new System.EventHandler(this.mTrbValue_ValueChanged);
            // Each tick element is hidden as it is formatted, so the ticks show no labels.
            this.RootTrackBar.TrackBarElement.ThumbSize = new Size(10, 30);
            this.RootTrackBar.TickStyle = Telerik.WinControls.Enumerations.TickStyles.TopLeft | Telerik.WinControls.Enumerations.TickStyles.BottomRight;
            this.RootTrackBar.TickFormatting += new Telerik.WinControls.UI.TickFormattingEventHandler(RootTrackBar_TickFormatting);
            mTrbValue.AddToParent(this);
        }

        /// <summary>
        /// Handles the ValueChanged event of the value track bar.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void mTrbValue_ValueChanged(object sender, EventArgs e)
        {
            DelayedUpdateInSight();
        }
        /// <summary>
        /// Handles the TickFormatting event of the RootTrackBar control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TickFormattingEventArgs"/> instance containing the event data.</param>
        private void RootTrackBar_TickFormatting(object sender, Telerik.WinControls.UI.TickFormattingEventArgs e)
        {            
            e.TickElement.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
        }
        /// <summary>
        ///  Gets or sets The Pattern Tool Result Cell Loaction
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SolmetorCellLocation ValueCellLocation
        {
            get
            {
                return this.mValueCellLocation;
            }

            set
            {
                // Every location setter refreshes both the enabled state and the value, so the
                // order of assignment does not matter. Until all required cells resolve, the
                // defaults are shown.
                this.mValueCellLocation = value;
                UpdateEnabled();
                UpdateValue();
            }
        }

        /// <summary>
        ///  Gets or sets The invert Cell Loaction
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SolmetorCellLocation InvertCellLocation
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
        ///  Gets or sets The Tool pass cell locations.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual SolmetorCellLocation ToolPassCellLocation
        {
            get
            {
                return mToolPassCellLocation;
            }
            set
            {
                mToolPassCellLocation = value;
                UpdateEnabled();
                UpdateValue();
            }
        }

        /// <summary>
        ///  Gets PreferredWidth that allows columns to be sized correctly
        /// </summary>
        public override int PreferredWidth
        {
            get
            {
                return mTrbValue.GetPreferredWidth();
            }
        }

        /// <summary>
        ///  Exposes the track bar control
        /// </summary>
        internal LiteUITrackBar RootTrackBar
        {
            get
            {
                return this.mTrbValue.TrackBar;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance use invert cell.
        /// </summary>
        /// <value><c>true</c> if use invert cell; otherwise, <c>false</c>.</value>
        public bool UseInvertCell
        {
            get
            {
                return this.mUseInvertCell;
            }

            set
            {
                this.mUseInvertCell = value;
                UpdateEnabled();
                UpdateValue();
            }
        }

        /// <summary>
        ///     Acts as the default commit action for this control
        /// </summary>
        public override void Commit()
        {
            // Note: This is a work around for issues with spec files, local dirty flags, and other difficulties
            base.Commit();
            UpdateInSight();
        }

        /// <summary>
        ///     Updates the control enabled state.
        /// </summary>
        protected override void UpdateEnabled()
        {
            // The invert cell must be editable only when UseInvertCell is set.
            if (this.UseInvertCell)
            {
                this.Enabled = this.CanEditCell(this.CellLocation, this.ValueCellLocation, this.InvertCellLocation);
            }
            else
            {
                this.Enabled = this.CanEditCell(this.CellLocation, this.ValueCellLocation);
            }
        }

        /// <summary>
        ///     Updates the track bar value with the in sight value.
        /// </summary>
        protected override void UpdateValue()
        {
            base.UpdateValue();
            SolmetorCellEditInt thresholdCell = this.GetCell<SolmetorCellEditInt>(this.CellLocation);
            SolmetorCellFloat resultValueCell = this.GetCell<SolmetorCellFloat>(this.ValueCellLocation);
            SolmetorCellCheckBox invertCell = this.GetCell<SolmetorCellCheckBox>(this.InvertCellLocation);
            SolmetorCellFloat toolPassCell = this.GetCell<SolmetorCellFloat>(this.ToolPassCellLocation);
            using (mTrbValue.SuspendNotifications())
            {
                // The threshold, result and pass cells, plus the invert cell when used, must all
                // resolve. Otherwise the slider shows 0..255 at 0.
                if (thresholdCell != null && resultValueCell != null && toolPassCell != null &&
                (!this.UseInvertCell || invertCell != null))
                {
                    if (!mSuppressUpdates)
                    {
                        mTrbValue.Minimum = thresholdCell.MinValue;
                        mTrbValue.Maximum = thresholdCell.MaxValue;

                        // An out-of-range threshold leaves the slider, score and indicator as they
                        // were, but mLastValue still follows the cell.
                        if ((thresholdCell.MinValue <= thresholdCell.Value) &&
                            (thresholdCell.Value <= thresholdCell.MaxValue))
                        {
                            mTrbValue.Value = thresholdCell.Value;
                            // An error in the result or pass cell shows a score of 0, which the
                            // indicator draws as a full bar colored by the pass cell.
                            if (!resultValueCell.Error && !toolPassCell.Error)
                            {
                                mScore = resultValueCell.Value;
                            }
                            else
                            {
                                mScore = 0;
                            }

                            mInvert = this.UseInvertCell ? invertCell.Checked : false;
                            // A pass cell value above 0 counts as passing.
                            UpdateValueIndicator(toolPassCell.Value > 0);
                        }

                        mLastValue = thresholdCell.Value;
                    }
                }
                else
                {
                    mTrbValue.Minimum = defaultMinimum;
                    mTrbValue.Maximum = defaultMaximum;
                    mTrbValue.Value = defaultValue;
                    mSuppressUpdates = false;
                }
            }
            // The score shows two decimals: 73.456 becomes "73.46", with the current culture's
            // separators.
            mTrbValue.SetToolTip(string.Format(FrameworkStrings.Threshold, mTrbValue.Value), string.Format(FrameworkStrings.Result, mScore.ToString("n2")));
        }

        /// <summary>
        ///     Updates the In-Sight sensor value with the track bar value.
        /// </summary>
        protected override void UpdateInSight()
        {
            // The threshold is an integer cell, so the slider value is rounded, with halves to
            // even.
            int val = Convert.ToInt32(mTrbValue.Value);

            if (val != mLastValue)
            {
                if (InSight != null &&
                    InSight.State != SolmetorInSightState.Offline)
                {
                    if (CellLocation.IsValid)
                    {
                        SolmetorCell cell = InSight.Results.Cells[CellLocation];
                        SolmetorCellEditInt cellEditInt = cell as SolmetorCellEditInt;

                        if (cellEditInt != null &&
                            (cellEditInt.MinValue <= val) &&
                            (val <= cellEditInt.MaxValue))
                        {
                            try
                            {
                                InSight.SetInteger(CellLocation, val);
                                mLastValue = val;
                            }
                            catch (SolmetorNetworkException)
                            {
                                // A network failure disables the control until its enabled state is next updated.
                                this.Enabled = false;
                            }
                        }
                    }
                }

                // Runs whenever the value differs, even if the write was skipped or failed.
                base.UpdateInSight();
            }
        }


        /// <summary>
        /// Updates the results state indicator
        /// </summary>
        private void UpdateValueIndicator(bool isPassing)
        {
            Telerik.WinControls.UI.RadTrackBarElement element = this.RootTrackBar.TrackBarElement;

            int bodyHeight = element.BodyElement.Size.Height;

            // Before layout the body height is 0, so nothing is drawn and the previous image is
            // kept.
            if (bodyHeight > 0)
            {
                Bitmap image = new Bitmap(this.RootTrackBar.Width, this.RootTrackBar.Height);

                // With Maximum 0 the new bitmap is left blank.
                if (!this.RootTrackBar.Maximum.Equals(0))
                {
                    using (Graphics g = Graphics.FromImage(image))
                    {
                        // Half the thumb width is the inset on each side: a thumb 10 wide gives 5.
                        int thumbSize = this.RootTrackBar.ThumbSize.Width / 2;
                        // Pixels per unit of range. Width 210 with inset 5 over range 0..100 gives
                        // (210 - 10) / 100 = 2, so a score of 40 draws 80 pixels.
                        float ratio = (this.RootTrackBar.Width - (2 * (thumbSize))) / (this.RootTrackBar.Maximum - this.RootTrackBar.Minimum);
                        int x1 = (int)(ratio * (mScore - this.RootTrackBar.Minimum));
                        // The target bar adjusts the value after the acquisition by one.
                        // So creating a momentary excess variation between the bars.
                        float trackBarValue = (float)this.RootTrackBar.Value;
                        Brush brush;
                        // A score of 0, whether no result or a cell error, draws the full range,
                        // colored by the pass cell instead of by comparison.
                        if (mScore.Equals(0))
                        {
                            brush = isPassing == true ? LiteUIConstants.PassBrush : LiteUIConstants.FailBrush;
                            x1 = (int)(ratio * (this.RootTrackBar.Maximum - this.RootTrackBar.Minimum));
                        }
                        else if (mScore < trackBarValue)
                        {
                            // Below the threshold is a fail unless inverted. A score equal to the
                            // threshold falls to the next branch.
                            brush = mInvert == true ? LiteUIConstants.PassBrush : LiteUIConstants.FailBrush;
                        }
                        else
                        {
                            brush = mInvert == true ? LiteUIConstants.FailBrush : LiteUIConstants.PassBrush;
                        }
                       
                        // The bar is inset by half the thumb width. With body height 20 and inset
                        // 5 it is 10 pixels tall.
                        g.FillRectangle(brush, thumbSize, thumbSize, x1, bodyHeight - (2 * (thumbSize)));
                    }
                }

                // Every update allocates a new bitmap, so the one it replaces is disposed here.
                if (element.BackgroundImage != null)
                {
                    element.BackgroundImage.Dispose();
                }

                element.BackgroundImage = image;
            }
        }

        /// <summary>
        /// Gets the cell at the given location when it is of the requested type.
        /// </summary>
        /// <typeparam name="T">cvscell</typeparam>
        /// <param name="cellLocation">solmetorCellLocation</param>
        /// <returns>The Target cell</returns>
        private T CheckSolmetorCell<T>(SolmetorCellLocation cellLocation) where T : SolmetorCell
        {
            T targetCell = default(T);
            if (cellLocation.IsValid)
            {
                SolmetorCell cell = this.InSight.Results.Cells[cellLocation];
                if (cell is T)
                {
                    targetCell = (T)cell;
                }
            }

            return targetCell;
        }
    }
}
