using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.InSight.Cell;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary>
    /// UserControl for the Lite Pattern  Timeout or Infinite and Timeout Value.
    /// </summary>
    public partial class SolmetorLitePatternTimeoutControl : UserControl
    {
        /// <summary>
        /// The manual timeout checkbox cell location.
        /// </summary>
        private SolmetorCellLocation mEnabledStatusCellLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        /// The no timeout represent value.
        /// </summary>
        private const int NoTimeout = 0;

        /// <summary>
        /// Flag to notify the timeout need to update.
        /// </summary>
        private bool mTimeoutNeedUpdate;
        private SolmetorInSight mInSight;

        /// <summary>
        /// Initializes a new instance of the <see cref="SolmetorLitePatternTimeoutControl"/> class.
        /// </summary>
        public SolmetorLitePatternTimeoutControl()
        {
            InitializeComponent();
            // Both child edits report through one handler, so an owner subscribes to a single
            // InSightValueChanged. Dispose detaches both.
            ctlTimeout.InSightValueChanged += control_InSightValueChanged;
            btnManualTimeout.InSightValueChanged += control_InSightValueChanged;
        }

        /// <summary>
        /// Occurs when [in sight value changed].
        /// </summary>
        [Browsable(false)]
        public event EventHandler InSightValueChanged;

        /// <summary>
        /// Gets or sets the in sight.
        /// </summary>
        /// <value>The in sight.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get { return mInSight; }

            set
            {
                // Detach from the previous sensor first, so its results no longer drive this
                // control and it keeps no reference to it.
                if (mInSight != null)
                {
                    mInSight.ResultsChanged -= mInSight_ResultsChanged;
                }

                mInSight = value;
                // The child edits get the same sensor, so they read and write the same cells this
                // control inspects.
                btnManualTimeout.InSight = value;
                ctlTimeout.InSight = value;

                if (mInSight != null)
                {
                    mInSight.ResultsChanged += mInSight_ResultsChanged;
                }

                // Refresh at once. With a null sensor no cells are read, so the current visibility
                // is left as it is.
                UpdateControl();
            }
        }

        /// <summary>
        /// Gets or sets the timeout cell location.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorCellLocation TimeoutCellLocation
        {
            get
            {
                return ctlTimeout.CellLocation;
            }

            set
            {
                ctlTimeout.CellLocation = value;
            }
        }

        /// <summary>
        /// Gets or sets the manual timeout cell location.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorCellLocation ManualTimeoutCellLocation
        {
            get
            {
                return btnManualTimeout.CellLocation;
            }

            set
            {
                btnManualTimeout.CellLocation = value;
            }
        }

        /// <summary>
        /// Gets or sets the enabled status cell location.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorCellLocation EnabledStatusCellLocation
        {
            get
            {
                return mEnabledStatusCellLocation;
            }

            set
            {
                mEnabledStatusCellLocation = value;
            }
        }

        /// <summary>
        /// Release management resources.
        /// </summary>
        /// <param name="disposing">whether to release manage resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (ctlTimeout != null))
            {
                ctlTimeout.InSightValueChanged -= control_InSightValueChanged;
            }

            if (disposing && (btnManualTimeout != null))
            {
                btnManualTimeout.InSightValueChanged -= control_InSightValueChanged;
            }

            if (disposing)
            {
                // Going through the setter detaches ResultsChanged. The refresh that follows reads
                // nothing, because the sensor is null.
                InSight = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls the in sight value changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void control_InSightValueChanged(object sender, EventArgs e)
        {
            InSightValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handles the results changed event of the sensor.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void mInSight_ResultsChanged(object sender, EventArgs e)
        {
            // Results can be reported after disposal, and the child controls must not be touched
            // then.
            if (IsDisposed)
            {
                return;
            }

            UpdateControl();
        }

        /// <summary>
        /// Updates the control.
        /// </summary>
        protected void UpdateControl()
        {
            SolmetorCellCheckBox manualTimeout = null;
            SolmetorCellFloat tooEnable = null;

            // Cells are read only while online, not acquiring live, and with results present.
            // Otherwise both stay null and nothing below changes.
            if (this.InSight != null &&
                this.InSight.State != SolmetorInSightState.Offline &&
                !this.InSight.LiveAcquisition && this.InSight.Results != null)
            {
                manualTimeout = GetCell<SolmetorCellCheckBox>(ManualTimeoutCellLocation);
                tooEnable = GetCell<SolmetorCellFloat>(EnabledStatusCellLocation);
            }

            // This is not a good solution. Ideally we should have a seperate enabled state for the combined control / and or set the enabled state
            // to be false for the three buttons. But this required base library support. As a quick fix we just set the visible state for edit control to false.
            // We still need to update the ctlTimeout value even if it is not visible.
            if (manualTimeout != null && tooEnable != null)
            {
                // An unchecked manual box means automatic timeout, and the value editor is hidden.
                // It is shown again only when the box is checked.
                bool isEnabled = !manualTimeout.Checked;
                ctlTimeout.Visible = !isEnabled;

                if (isEnabled)
                {
                    // In automatic mode the write alternates across results events. One event sets
                    // the flag. The next one, if the status cell is 1, clears it and writes. While
                    // the status is not 1, the flag stays set.
                    if (mTimeoutNeedUpdate && tooEnable.Value == 1)
                    {
                        mTimeoutNeedUpdate = false;
                        UpdateAutoTimeoutValue();
                    }
                    else
                    {
                        mTimeoutNeedUpdate = true;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the automatic timeout value.
        /// </summary>
        protected void UpdateAutoTimeoutValue()
        {
            SolmetorCellCheckBox manualTimeout = null;
            SolmetorCellEditInt timeout = null;

            if (this.InSight != null && this.InSight.Results != null &&
                this.InSight.State != SolmetorInSightState.Offline &&
                !this.InSight.LiveAcquisition)
            {
                manualTimeout = GetCell<SolmetorCellCheckBox>(ManualTimeoutCellLocation);
                timeout = GetCell<SolmetorCellEditInt>(TimeoutCellLocation);
            }

            if (manualTimeout != null && timeout != null && !manualTimeout.Checked)
            {
                // Automatic mode always forces the timeout cell to NoTimeout (0).
                int newValue = NoTimeout;
                try
                {
                    // Skip the write when the cell already holds 0, so repeated results events do
                    // not send the same value again.
                    if (newValue != timeout.Value)
                    {
                        this.InSight.SetInteger(timeout.Location, newValue);
                    }
                }
                catch (SolmetorNetworkException exx)
                {
                    // cannot get network connection.
                    btnManualTimeout.Enabled = false;

                    ctlTimeout.Enabled = false;

                    ExceptionHelper.LogAndDebug(exx);
                }
                catch (Exception ex)
                {
                    // Any other failure is logged and swallowed, so the results handler keeps
                    // running.
                    ExceptionHelper.LogAndDebug(ex);
                }
            }
        }

        /// <summary>
        /// Gets the cell.
        /// </summary>
        /// <typeparam name="T">The cell type.</typeparam>
        /// <param name="cellLocation">The cell location.</param>
        /// <returns>The matched cell.</returns>
        private T GetCell<T>(SolmetorCellLocation cellLocation) where T : SolmetorCell
        {
            T rv = default(T);

            // Precondition: InSight and its Results are non-null. An invalid location returns
            // null.
            if (cellLocation.IsValid)
            {
                // A cell of a different type also yields null through "as", so callers treat a
                // wrong type the same as a missing cell.
                rv = this.InSight.Results.Cells[cellLocation] as T;
            }

            return rv;
        }
    }
}
