/*
 * Shows a live focus metric as a graph with min, value and max labels, and lets the user move,
 * auto-focus and save the camera's focus position. Assigning InSight builds a FocusModel and
 * subscribes to the results and live-mode events. Live-mode changes decide whether the control and
 * its focus panel are shown and read the focus range and position. Each results event smooths and
 * graphs the metric and copies the camera's reported position onto the slider. Slider moves are
 * sent through the model, paced by a 100 ms timer, and mIgnoreFocusPositionChange marks slider
 * changes made by code so they are not sent back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using System.Reflection;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;

namespace Cognex.Explorer.InSight.JobView {
    public partial class FocusMetricControl : UserControl, IFenvavelPermissionBased, IHaveLayoutConstraints {
        /// <summary>
        /// At 1 the output of Smooth is exactly the new value; a smaller value would blend in the
        /// previous output.
        /// </summary>
        private const float Alpha = 1f; // Alpha modifier for average calculations.
        private float currentMaximum = 1F; // Maximum of the graph, changes dynamically.
        private float? previousMetric = null; // Last metric result, null if there isn't one.
        private SolmetorInSight mInSight = null;
        private SolmetorInSightDisplay mDisplay = null;
        /// <summary>
        /// Starts true so the slider changes made while the control is built are not sent to the
        /// camera.
        /// </summary>
        private bool mIgnoreFocusPositionChange = true;
        /// <summary>
        /// The position the slider held before the user's last move; MoveFocusToTrackPosition sends
        /// only when the slider differs from it, and falls back to it when the camera rejects a
        /// move.
        /// </summary>
        private int mOldTrackValue = 0;
        /// <summary>
        /// Compared with Environment.TickCount, so it is in milliseconds.
        /// </summary>
        private long mLastTimeSentFocusPosition = 0; // Last time a focus position has been sent.
        /// <summary>
        /// A negative value means the camera's position is unknown, which ShowFocusPosition
        /// displays as a red "?".
        /// </summary>
        private int mCurrentFocusPosition = -1; // Store the current focus position as an int for validation.
        private readonly Timer mTrackPositionPacingTimer = new System.Windows.Forms.Timer ();
        /// <summary>
        /// Set when a slider move had to wait because a command was in flight or the last send was
        /// under 200 ms ago; the pacing timer sends it later.
        /// </summary>
        private bool mMoveFocusToTrackPositionPending = false;
        /// <summary>
        /// Once set, user slider moves are ignored until live mode is turned on again.
        /// </summary>
        private bool mFailedCalibration = false;
        private FocusModel mModel;
        public SolmetorInSight InSight {
            get { return mInSight; }
            set {
                // Unsubscribes from the old object first so its events no longer reach this
                // control.
                if (mInSight != null) {
                    UnWireInSightEvents ();
                } 
                mInSight = value;
                if (mInSight != null) {
                    mModel = new FocusModel (mInSight);
                    mInSight.ResultsChanged += new EventHandler (mInSight_ResultsChanged);
                    mInSight.LiveAcquisitionChanged += new EventHandler (mInSight_LiveAcquisitionChanged);
                    // Called once at once so visibility, the focus range and the timer match the
                    // camera's current live state without waiting for the next event.
                    mInSight_LiveAcquisitionChanged (mInSight, EventArgs.Empty);
                    this.UpdatePermissionsFromInSight (mInSight);
                } else {
                    // With no camera the control hides itself; DoDispose uses this path to
                    // unsubscribe.
                    mModel = null;
                    Visible = false;
                }
            }
        }
        void UnWireInSightEvents () {
            if (mInSight != null) {
                mInSight.ResultsChanged -= mInSight_ResultsChanged;
                mInSight.LiveAcquisitionChanged -= mInSight_LiveAcquisitionChanged;
            }
        }
        /// <summary>
        /// Taken once from the job view options when the control is created.
        /// </summary>
        private bool mAutoShowOnLiveMode = JobViewOptions.Options.FocusMetricVisible;

        /// <summary>
        /// Whether the control shows itself while the camera is live (the view's focus metric
        /// toggle). Setting it changes nothing at once: it is read when live mode next changes.
        /// </summary>
        public bool AutoShowOnLiveMode {
            get { return mAutoShowOnLiveMode; }
            set { mAutoShowOnLiveMode = value; }
        }

        public SolmetorInSightDisplay Display {
            get { return mDisplay; }
            set { mDisplay = value; }
        }
        public FocusMetricControl () {
            InitializeComponent ();
            
            // Use reflection to access the DoubleBuffered property, which is marked as protected!
            var cp = typeof (Control).GetProperty ("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);            
            cp.SetValue (this.tableLayoutPanel1, true, null);
            cp.SetValue (this.pnlAutoFocus, true, null);
            graph.Minimum = 0;
            graph.Maximum = currentMaximum;
            // A 0 to 100 range is used until UpdateAutoFocusControls reads the camera's own
            // minimum and maximum.
            trackPosition.Minimum = 0f;
            trackPosition.Maximum = 100f;

            mOldTrackValue = GetFocusPosition ();
            ShowFocusPosition ();
            // The timer only runs during live acquisition; mInSight_LiveAcquisitionChanged starts
            // and stops it.
            mTrackPositionPacingTimer.Stop ();
            mTrackPositionPacingTimer.Tick += mTrackPositionPacingTimer_Tick;
            mTrackPositionPacingTimer.Interval = 100;
        }

        /// <summary>
        /// Clamps to the slider's range, so a position of -1 lands on the minimum; with a range of
        /// 0 to 100, 150 becomes 100.
        /// </summary>
        void SetFocusPosition (float value) {
            trackPosition.Value = Math.Max (trackPosition.Minimum, Math.Min (value, trackPosition.Maximum));
        }
        int GetFocusPosition () {
            return (int) trackPosition.Value;
        }

        /// <summary>
        /// Called from Dispose; clearing InSight unsubscribes the camera events and hides the
        /// control.
        /// </summary>
        void DoDispose () {
            mTrackPositionPacingTimer.Stop ();
            mTrackPositionPacingTimer.Tick -= mTrackPositionPacingTimer_Tick;
            this.InSight = null;
            this.Display = null;
        }

        /// <summary>
        /// The maximum value rarely changes unless the metric is consistently near or at the max. This allows for
        /// the graph to utilize the entire space under certain conditions.
        /// 
        /// The maximum will only change if the metric is greater than 80% or less than 20% of the current maximum.
        /// </summary>
        /// <param name="metric">The metric value that will be used to determine whether or not to change the maximum.</param>
        private void UpdateMaximum (float metric) {
            float topChangeCriteria = currentMaximum * .8f;
            float lowChangeCriteria = currentMaximum * .2f;

            // With a maximum of 1, a metric of 0.9 reaches the 0.8 threshold and the maximum
            // becomes ceil(1.8) = 2; with a maximum of 10, a metric of 1.5 is at or below 2 and
            // the maximum becomes ceil(3.0) = 3.
            if (topChangeCriteria <= metric || metric <= lowChangeCriteria) {
                currentMaximum = (float) Math.Ceiling(metric * 2f);
            }
            // A metric of 0 would give a maximum of ceil(0) = 0, so the maximum never drops below
            // 1.
            currentMaximum = Math.Max(1f, currentMaximum);
        }

        /// <summary>
        /// Smooths out the value using the previous metric.
        /// </summary>
        /// <param name="value">The value to be smoothed.</param>
        /// <returns>The value once is has been smoothed.</returns>
        private float Smooth (float value) {
            // On the first call there is no previous value, so the new value is used as its own
            // history.
            float previousFocusMetric = (float) (previousMetric == null ? value : previousMetric);
            float output = (1f - FocusMetricControl.Alpha) * previousFocusMetric + FocusMetricControl.Alpha * value;
            previousMetric = output;
            return output;
        }

        void UpdateFocusMetricControls () {
            // Sensors older than 4.3.0.1.0 keep the control hidden.
            bool firmwareSupported = (mInSight != null) && (mInSight.Sensor.Version.CompareTo (new SolmetorHostVersion (4, 3, 0, 1, 0)) >= 0);
            if (mInSight == null || !firmwareSupported) {
                this.Visible = false;
            } else {
                bool liveMode = mInSight.LiveAcquisition;
                bool visible = mAutoShowOnLiveMode;
                this.Visible = liveMode && visible;
                try {
                    // Turns the sensor's live feed on or off to follow live acquisition; errors
                    // are ignored so a failure does not stop the rest of the update.
                    mInSight.GetInternalIsp ().SendLive (liveMode, liveMode);
                } catch {
                }
            }
        }

        void UpdateAutoFocusControls () {
            if (mInSight != null && mInSight.State != SolmetorInSightState.Offline && mInSight.LiveAcquisition) {
                SolmetorIspClient isp = mInSight.GetInternalIsp ();
                // The panel is shown only when the camera reports auto-focus support, and only
                // while it is online and live.
                bool autoFocusSupported = mModel.IsAutoFocusSupported ();
                pnlAutoFocus.Visible = autoFocusSupported;
                if (autoFocusSupported) {
                    int defaultPosition = mModel.GetDefaultPosition ();
                    // GetDefaultPosition returns -2 when the camera's reply was empty or not a
                    // number, and the panel is then hidden.
                    if (defaultPosition == -2) {
                        pnlAutoFocus.Visible = false;
                        return;
                    }
                    // The range is set before any position so SetFocusPosition clamps against the
                    // camera's real limits.
                    trackPosition.Minimum = mModel.GetFocusPositionMin ();
                    trackPosition.Maximum = mModel.GetFocusPositionMax ();

                    bool autoFocusActualPositionSupported;
                    try {
                        autoFocusActualPositionSupported = (mInSight.Sensor.Version.CompareTo (new SolmetorHostVersion (4, 7, 3, 0, 0)) >= 0);
                    } catch {
                        // When the version cannot be compared, the newer behaviour is assumed; the
                        // same holds for the button check below.
                        autoFocusActualPositionSupported = true;
                    }

                    // A default of -1 is replaced by the camera's current position when the sensor
                    // is at least 4.7.3.0.0.
                    if ((defaultPosition == -1) && autoFocusActualPositionSupported) {
                        defaultPosition = mModel.GetCurrentPosition ();
                    }

                    // The camera's current position is read if either the default or the last
                    // known position is valid; otherwise the slider rests on its minimum.
                    if (0 <= defaultPosition || 0 <= mCurrentFocusPosition) {
                        mCurrentFocusPosition = mModel.GetCurrentPosition ();
                        mIgnoreFocusPositionChange = true;
                        SetFocusPosition (mCurrentFocusPosition);
                        mIgnoreFocusPositionChange = false;
                    } else {
                        mIgnoreFocusPositionChange = true;
                        SetFocusPosition (trackPosition.Minimum);
                        mIgnoreFocusPositionChange = false;
                    }
                    
                    ShowFocusPosition ();

                    bool showFocusButtons;
                    try {
                        showFocusButtons = (mInSight.Sensor.Version.CompareTo (new SolmetorHostVersion (4, 7, 1, 0, 0)) >= 0);
                    } catch {
                        showFocusButtons = true;
                    }
                    btnAutoFocus.Visible = showFocusButtons;
                    btnSaveFocus.Visible = showFocusButtons;
                    // Without the buttons the panel drops to two rows so the empty button row
                    // takes no space.
                    pnlAutoFocus.RowCount = showFocusButtons ? 3 : 2;
                    pnlAutoFocus.Visible = true;
                }
            } else {
                pnlAutoFocus.Visible = false;
            }
        }

        /// <summary>
        /// Once the results of the previous acquisition have been added, it's time to update the focus metric
        /// control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void mInSight_ResultsChanged (object sender, EventArgs e) {
            try {
                // Results are skipped while the control is hidden, so smoothing and the graph
                // maximum only advance when the graph is shown.
                if (mInSight != null && this.Visible) {
                    SolmetorIspClient isp = mInSight.GetInternalIsp ();
                    // Negative metrics are clamped to 0 before smoothing.
                    float newMetric = Smooth (Math.Max (0f, isp.FocusMetric));

                    UpdateMaximum (newMetric);
                    graph.Maximum = currentMaximum;
                    graph.FocusMetric = newMetric;
                    lblValue.Text = newMetric.ToString ("0.00");
                    lblMin.Text = ((int) graph.Minimum).ToString ();
                    lblMax.Text = ((int) graph.Maximum).ToString ();

                    int focusPosition = isp.FocusPosition;
                    // The slider follows the camera only when the reported position is valid and
                    // differs from the known one, and the flag keeps that change from being sent
                    // back.
                    if (focusPosition != mCurrentFocusPosition && 0 <= focusPosition) {
                        mCurrentFocusPosition = focusPosition;
                        mIgnoreFocusPositionChange = true;
                        SetFocusPosition (focusPosition);
                        mIgnoreFocusPositionChange = false;
                        ShowFocusPosition ();
                    }
                    this.Invalidate ();
                }
            } catch {
            }
        }

        void mInSight_LiveAcquisitionChanged (object sender, EventArgs e) {
            try {
                UpdateFocusMetricControls ();
                UpdateAutoFocusControls ();
                // Turning live on clears a failed calibration, so the user can try moving the
                // focus again.
                if (mInSight.LiveAcquisition) {
                    mFailedCalibration = false;
                    mTrackPositionPacingTimer.Start ();
                } else {
                    mTrackPositionPacingTimer.Stop ();
                }
            } catch (Exception) {
            }
        }

        void trackPosition_ValueChanged (object sender, EventArgs e) {
            if (!mIgnoreFocusPositionChange && !mFailedCalibration) {
                try {
                    // The position is unknown, so the slider is first set to the camera's current
                    // position; if that is also unknown, the lens is moved to the minimum and read
                    // again, and a second unknown result marks calibration as failed.
                    if (mCurrentFocusPosition < 0) {
                        mCurrentFocusPosition = mModel.GetCurrentPosition ();
                        if (0 <= mCurrentFocusPosition) {
                            SetFocusPosition (mCurrentFocusPosition);
                            mOldTrackValue = mCurrentFocusPosition;
                        } else {
                            mIgnoreFocusPositionChange = true;
                            SetFocusPosition ((int) trackPosition.Minimum);
                            MoveFocusToTrackPosition ();
                            mIgnoreFocusPositionChange = false;
                            mCurrentFocusPosition = mModel.GetCurrentPosition ();
                            if (0 <= mCurrentFocusPosition) {
                                SetFocusPosition (mCurrentFocusPosition);
                                mOldTrackValue = mCurrentFocusPosition;
                            } else {
                                mFailedCalibration = true;
                            }
                        }
                    } else {
                        MoveFocusToTrackPosition ();
                    }
                } catch (SolmetorNotConnectedException) {
                    // Just in case we get deleted but something is still knocking at our door.
                }
            }
            // The next user move is compared against the camera's position, not against the slider
            // value before this change.
            mOldTrackValue = mCurrentFocusPosition;
            ShowFocusPosition ();
        }



        void MoveFocusToTrackPosition () {
            if (mOldTrackValue != GetFocusPosition ()) {
                // Moves are paced to one command at a time and at least 200 ms apart; a deferred
                // move is retried by the pacing timer.
                if (mModel.Sending || (Environment.TickCount - mLastTimeSentFocusPosition < 200)) {
                    mMoveFocusToTrackPositionPending = true;
                    return;
                }
                // SetPosition returns the position the camera reports, or a negative value on
                // failure.
                mCurrentFocusPosition = mModel.SetPosition (GetFocusPosition ());
                mLastTimeSentFocusPosition = Environment.TickCount;
                // On failure the position becomes unknown and the slider returns to the last
                // accepted position without sending it again.
                if (mCurrentFocusPosition < 0) {
                    mCurrentFocusPosition = -1;
                    mIgnoreFocusPositionChange = true;
                    SetFocusPosition (mOldTrackValue);
                    mIgnoreFocusPositionChange = false;
                }

            }
        }
        void mTrackPositionPacingTimer_Tick (object sender, EventArgs e) {
            try {
                // The pending move waits until no command is in flight; MoveFocusToTrackPosition
                // may defer it again if 200 ms have not passed.
                if (mMoveFocusToTrackPositionPending && !mModel.Sending) {
                    mMoveFocusToTrackPositionPending = false;
                    MoveFocusToTrackPosition ();
                    mOldTrackValue = mCurrentFocusPosition;
                    ShowFocusPosition ();
                }
            } catch {
            }
        }
        void btnAutoFocus_Click (object sender, EventArgs e) {
            try {
                btnAutoFocus.Enabled = false;
                btnSaveFocus.Enabled = false;
                trackPosition.Enabled = false;
                // The controls are repainted as disabled before the auto-focus command runs on the
                // UI thread.
                this.Update ();
                if (mDisplay != null) {
                    mDisplay.SetStatusInformation (Cognex.Explorer.InSight.JobView.Internal.Strings.Autofocus (), SolmetorStatusInformationState.Info);
                }
                mIgnoreFocusPositionChange = true;
                if (mInSight.State != SolmetorInSightState.Offline) {
                    // On success the model also saves the result as the camera's default; a
                    // failure gives -1, which SetFocusPosition clamps to the slider minimum.
                    mCurrentFocusPosition = mModel.SetAutoFocusNoTrigger ();
                    SetFocusPosition (mCurrentFocusPosition);
                }
                mIgnoreFocusPositionChange = false;
                if (mDisplay != null) {
                    mDisplay.SetStatusInformation (string.Empty, SolmetorStatusInformationState.Info);
                }
                // Lets queued messages run before the controls are enabled again.
                Application.DoEvents ();
                btnAutoFocus.Enabled = true;
                btnSaveFocus.Enabled = true;
                trackPosition.Enabled = true;
            } catch {
            }
        }

        void btnSaveFocus_Click (object sender, EventArgs e) {
            if (mInSight != null && mInSight.State != SolmetorInSightState.Offline) {
                int mUiFocusPosition = 0;
                // The value saved is the camera's reported position, not the slider's, and the
                // slider is moved to match it first.
                mCurrentFocusPosition = mModel.GetCurrentPosition ();
                mUiFocusPosition = mCurrentFocusPosition;
                // If the camera's position is unknown nothing is saved, and ShowFocusPosition
                // shows "?".
                if (mUiFocusPosition < 0) {
                    ShowFocusPosition ();
                    return;
                }
                mIgnoreFocusPositionChange = true;
                SetFocusPosition (mUiFocusPosition);
                mIgnoreFocusPositionChange = false;
                try {
                    mModel.SaveFocusPosition (mUiFocusPosition);
                    if (mDisplay != null) {
                        mDisplay.SetStatusInformation (
                            Cognex.Explorer.InSight.JobView.Internal.Strings.FocusPositionOfSavedAsTheCameraDefault (mUiFocusPosition), SolmetorStatusInformationState.Info);
                    }
                } catch (SolmetorNotConnectedException) {
                }
            }
        }

        void ShowFocusPosition () {
            // An unknown position also moves the slider to its minimum, with the flag set so
            // nothing is sent to the camera.
            if (mCurrentFocusPosition < 0) {
                mIgnoreFocusPositionChange = true;
                SetFocusPosition ((int) trackPosition.Minimum);
                mIgnoreFocusPositionChange = false;
                lblFocusPosition.Text = "?";
                lblFocusPosition.ForeColor = Color.Red;
            } else {
                lblFocusPosition.Text = mCurrentFocusPosition.ToString ();
                lblFocusPosition.ForeColor = Color.Black;
            }
        }

        public void UpdatePermissions (ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser) {
            // Without modify permission the whole focus panel, slider and buttons included, is
            // disabled.
            bool hasModifyPermission = inSightUser.HasModifyPermission ("IS.CFG");
            pnlAutoFocus.Enabled = hasModifyPermission;
        }

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints () {
            return new LayoutConstraints {
                ButtonsShouldAutosize = true,
            };
        }
    }
}
