using Cognex.Common;
using Cognex.InSight.Cell;
using System;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary>
    ///     Represents a Windows TrackBar control.
    /// </summary>
    public partial class SolmetorLiteTargetBrightnessTrackBarControl : SolmetorLiteImageAcquisitionTrackBarControl
    {
        /// <summary>
        ///     Represents the default minimum of the track bar.
        /// </summary>
        private const float mDefaultMinimum = 0;

        /// <summary>
        ///     Represents the default maximum of the track bar.
        /// </summary>
        private const float mDefaultMaximum = 255;

        /// <summary>
        ///     Represents the default value of the track bar.
        /// </summary>
        private const float mDefaultValue = 0;

        /// <summary>
        ///  Represents the value trackbar
        /// </summary>
        private readonly LiteUIValueTrackBar trbValue;

        /// <summary>
        ///     Keeps track of the last value.
        /// </summary>
        private float mLastValue;

        /// <summary>
        ///     Initializes a new instance of the SolmetorLiteTargetBrightnessTrackBarControl class.
        /// </summary>
        public SolmetorLiteTargetBrightnessTrackBarControl()
        {
            InitializeComponent();
      
            trbValue = new LiteUIValueTrackBar(true);
            trbValue.Dock = System.Windows.Forms.DockStyle.Fill;
            // Slider moves queue a delayed write to the sensor instead of writing on every step.
            trbValue.ValueChanged += new EventHandler(trbValue_ValueChanged);
            trbValue.AddToParent(this);
        }

        #region Properties

        /// <summary>
        ///  Gets PreferredWidth that allows columns to be sized correctly
        /// </summary>
        public override int PreferredWidth
        {
            get
            {
                return trbValue.GetPreferredWidth();
            }
        }

        /// <summary>
        /// Gets or sets the tooltip for each target value.
        /// </summary>
        public string ToolTipText { get; set; }

        #endregion

        #region Methods

        /// <summary>
        ///     Updates the track bar value with the in sight value.
        /// </summary>
        /// <returns>True for success, false for failure.</returns>
        protected override bool UpdateTrackBarValue()
        {
            bool result = false;
            // Range and value are set from the cell inside SuspendNotifications, so these
            // programmatic changes do not count as user edits. The using block ends the suspension
            // even if a cell read throws.
            using (trbValue.SuspendNotifications())
            {
                SolmetorCellEditFloat solmetorCellEditFloat = GetCell<SolmetorCellEditFloat>();
                if (solmetorCellEditFloat != null)
                {
                    // The range is set before the value, so the value is checked against the
                    // cell's current bounds.
                    trbValue.Minimum = solmetorCellEditFloat.MinValue;
                    trbValue.Maximum = solmetorCellEditFloat.MaxValue;

                    // An out-of-range cell value leaves the slider where it was. mLastValue still
                    // records the cell value, so the next UpdateInSight compares against the
                    // sensor rather than the slider.
                    if ((solmetorCellEditFloat.MinValue <= solmetorCellEditFloat.Value) &&
                        (solmetorCellEditFloat.Value <= solmetorCellEditFloat.MaxValue))
                    {
                        trbValue.Value = solmetorCellEditFloat.Value;
                    }

                    mLastValue = solmetorCellEditFloat.Value;
                    result = true;
                }
                else
                {
                    // With no usable cell the slider falls back to 0..255 at 0 and the method
                    // returns false. mLastValue is left unchanged.
                    trbValue.Minimum = mDefaultMinimum;
                    trbValue.Maximum = mDefaultMaximum;
                    trbValue.Value = mDefaultValue;
                }
            }

            // ToolTipText is a format string whose {0} receives the rounded value. It must be set
            // before values arrive.
            UpdateToolTip();
            return result;
        }

        /// <summary>
        ///     Updates the control enabled state.
        /// </summary>
        protected override void UpdateEnabled()
        {
            if (ForceDisabled)
            {
                Enabled = false;
            }
            else
            {
                SolmetorCell solmetorCell = GetCell(CellLocation);
                if (solmetorCell == null)
                {
                    Enabled = false;
                }
                else
                {
                    // A missing cell disables the control. A present cell disables it only when
                    // protected.
                    Enabled = (solmetorCell.ProtectionState != SolmetorCellIPProtection.Unlicensed);
                }
            }
        }

        /// <summary>
        ///     Acts as the default commit action for this control
        /// </summary>
        public override void Commit()
        {
            // Note: This is a work around for issues with spec files, local dirty flags, and other difficulties
            base.Commit();
            // Push any pending slider value now instead of waiting for the delayed update.
            UpdateInSight();
        }

        /// <summary>
        /// Controls the ValueChanged event.
        /// </summary>
        /// <param name="sender">The control that called this method.</param>
        /// <param name="e">The event arguments.</param>
        private void trbValue_ValueChanged(object sender, EventArgs e)
        {
            UpdateToolTip();

            this.trbValue.HideToolTip();
            // The write is deferred, so dragging does not send every intermediate value.
            DelayedUpdateInSight();
        }

        /// <summary>
        /// Updates the trackbar tool tip
        /// </summary>
        private void UpdateToolTip()
        {
            this.trbValue.SetToolTip(string.Format(this.ToolTipText, this.HideDecimalValues(this.trbValue.Value)));
        }

        /// <summary>
        /// Hide the decimal of SolmetorCellEditFloat by rounding the value to the nearest integer.
        /// </summary>
        /// <param name="value">float value</param>
        /// <returns>an int value after rounding off the decimal </returns>
        private int HideDecimalValues(float value)
        {
            // Convert.ToInt32 rounds halves to even: 127.5 gives 128, 126.5 gives 126.
            return Convert.ToInt32(value);
        }

        /// <summary>
        ///     Updates the In-Sight sensor value with the track bar value.
        /// </summary>
        protected override void UpdateInSight()
        {
            float val = (float) trbValue.Value;

            // An unchanged value sends nothing and skips the base update.
            if (val != mLastValue)
            {
                if (InSight != null &&
                    InSight.State != SolmetorInSightState.Offline)
                {
                    if (CellLocation.IsValid)
                    {
                        // Results is assumed non-null once the sensor is online.
                        SolmetorCell cell = InSight.Results.Cells[CellLocation];
                        SolmetorCellEditFloat cellEditFloat = cell as SolmetorCellEditFloat;

                        // Values outside the cell's current bounds are not written, but the base
                        // update below still runs.
                        if (cellEditFloat != null &&
                            (cellEditFloat.MinValue <= val) &&
                            (val <= cellEditFloat.MaxValue))
                        {
                            try
                            {
                                // The sensor receives the rounded value, while mLastValue keeps
                                // the unrounded one. A slider at 100.4 writes 100 and stores
                                // 100.4.
                                InSight.SetFloat(CellLocation, HideDecimalValues(val));
                                mLastValue = val;
                            }
                            catch (SolmetorNetworkException)
                            {
                                // ForceDisabled makes UpdateEnabled disable the control whatever
                                // the cell state.
                                ForceDisabled = true;
                            }
                        }
                    }
                }

                // Runs whenever the value differs, even if the write was skipped or failed.
                base.UpdateInSight();
            }
        }
        #endregion

    }
}
