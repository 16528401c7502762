/*
 * Provides a settings panel for image setup on a connected vision sensor, with tabs for trigger,
 * focus, lighting and exposure, white balance, and image area plus calibration, each bound to
 * spreadsheet cells of the current job. Assigning EZSystem drives everything: it replaces the
 * display and sensor connections, binds every cell-edit control to its cell location, and attaches
 * the UI event handlers. User edits write cells, trigger a manual acquisition and mark the panel
 * dirty. Results-changed and exposure-calculated notifications from the sensor flow back to resync
 * the exposure radio buttons, finish a pending single-shot exposure computation and refresh white
 * balance state. Region buttons temporarily swap the tab control for an embedded region editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Common;
using Cognex.Explorer;
using Cognex.Explorer.Framework.Resources;
using Cognex.Extensions;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Tools;
using Cognex.InSight.EZBuilderView.CalibrationMethods;
using Cognex.InSight.EZBuilderView.Controls;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// A user control that also serves as the view for AcquisitionParametersController and as a
    /// setup-image control. Nothing is bound until EZSystem is assigned, and Active must be set to
    /// true before enable states are computed.
    /// </summary>
    public class LiteUIBaseSetUpImageControl : UserControl, IAcquisitionParametersView, IUndoSetupImageChangesControl
    {
        /// <summary>
        /// Index values of the auto-exposure mode list-box cell. SendExposureModeIndexToInSight
        /// writes them, and UpdateExposureControls reads them back. The cell counts as supported
        /// only when it has exactly three selections, one for each member.
        /// </summary>
        private enum AutoExposureIndex
        {
            Disabled = 0,
            Continuous = 1,
            SingleShot = 2
        }

        /// <summary>
        /// Name of the auto-exposure child resource under the internal system resource. It is also
        /// the system-config key that GetAutoExposureSupported compares against "1".
        /// </summary>
        private const string AutoExposurePath = "AutoExposure";
        /// <summary>
        /// Path read on mAutoExposureChild to get the calculated exposure time as text, which is
        /// parsed with the invariant culture.
        /// </summary>
        private const string CalculatedExposurePath = "calculatedMs";
        /// <summary>
        /// Path posted on mAutoExposureChild to discard the previous calculated exposure, so that a
        /// later read of calculatedMs reflects only a new calculation.
        /// </summary>
        private const string ClearResultPath = "clearResult";
        /// <summary>
        /// Event name on mAutoExposureChild. It is subscribed only when the sensor reports
        /// NewMsResultCalculatedEventSupported, and otherwise polling through ResultsChanged is
        /// used.
        /// </summary>
        private const string NewExposureCalculatedPath = "newMsResultCalculated";

        /// <summary>
        /// Also used in UpdateFocusControls as 20 pixels of extra width added to the
        /// autofocus-on-job-load check box measurement.
        /// </summary>
        private const int WhiteBalanceWarningThreshold = 20;

        /// <summary>
        /// Set only through the InSight property, so that the ResultsChanged,
        /// LiveAcquisitionChanged, StateChanged and exposure-event subscriptions move together with
        /// the reference.
        /// </summary>
        private SolmetorInSight mInSight;
        /// <summary>
        /// Set only through the Display property, which moves the StateChanged subscription and
        /// also passes the display to the region editor.
        /// </summary>
        private SolmetorInSightDisplay mDisplay;

        private EasyBuilderSystem mEasyBuilderSystem;
        /// <summary>
        /// Captured when EZSystem is assigned and Acquisition is non-null. If it stays invalid, the
        /// exposure mode radio buttons are disabled and mode writes are skipped.
        /// </summary>
        private SolmetorCellLocation mAutoExposureModeLocation;
        /// <summary>
        /// Embedded region editor. It is hidden inside mEditRegionTable until a region button
        /// starts an edit, and its completion callback restores the tabs.
        /// </summary>
        private readonly EditRegionControl mEditRegionControl;
        /// <summary>
        /// Single-cell table that hosts the region editor and is shown in place of tabCtrl while a
        /// region is being edited.
        /// </summary>
        private readonly TableLayoutPanel mEditRegionTable;

        /// <summary>
        /// Only transitions matter. Turning on resets the dirty flag and recomputes enable state,
        /// and turning off cancels an online region edit.
        /// </summary>
        private bool mActive;

        /// <summary>
        /// Every ICellEditControl found under this control at construction time. The controller
        /// gets this array minus the force-disabled ones through GetEditControls.
        /// </summary>
        private readonly ICellEditControl[] mAcquisitionControls;
        private readonly AcquisitionParametersController mAcqController;
        /// <summary>
        /// Controls whose ForceDisabled flag follows live acquisition in UpdateEnable. They are
        /// also excluded from the controller's edit-control set, so the controller does not fight
        /// over their state.
        /// </summary>
        private readonly ICellEditControl[] mForceDisabledControls;

        /// <summary>
        /// True from the Compute click until a calculated exposure greater than zero arrives,
        /// either through ResultsChanged polling or through the exposure event. While it is true,
        /// further Compute clicks are ignored.
        /// </summary>
        private bool mComputeInProgress;
        /// <summary>
        /// Externally set gate combined with mAutoExposureSupported in UpdateComputeExposureButton.
        /// </summary>
        private bool mAllowComputeExposure = true;
        /// <summary>
        /// Read from the sensor system config each time a sensor is assigned. Any read failure
        /// counts as unsupported.
        /// </summary>
        private bool mAutoExposureSupported;
        /// <summary>
        /// Externally set gate. When false, UpdateWhiteBalanceButton force-disables the white
        /// balance button even outside live mode.
        /// </summary>
        private bool mAllowWhiteBalance = true;

        /// <summary>
        /// Set by any user edit, mode change, compute or region edit. Cleared only when Active
        /// turns true, and exposed read-only as Dirty.
        /// </summary>
        private bool mDirty;

        /// <summary>
        /// Auto-exposure resource of the current sensor, used for reading the calculated exposure,
        /// clearing it and subscribing to the exposure event.
        /// </summary>
        private ITelvarenResource mAutoExposureChild;

        /// <summary>
        /// True when auto exposure runs continuously or the mode cell is unsupported. In either
        /// case Compute stays disabled regardless of the other gates.
        /// </summary>
        private bool mForceComputeDisabled;

        /// <summary>
        /// Latched light intensity read when white balance state is refreshed.
        /// </summary>
        private int? mLastLightIntensity;
        /// <summary>
        /// Results id captured when Set White Balance is clicked. The next ResultsChanged compares
        /// it with the new id and then resets it to null.
        /// </summary>
        private int? mWhiteBalanceResultsId;

        private readonly string mWhiteBalanceWarningText;
        private readonly Bitmap mWhiteBalanceWarningImage;

        private FOVCalibration mFovCalibration;
        private IImportCalibration mImportCalibration;

        /// <summary>
        /// Builds the designer layout, creates the hidden region-editor panel, and snapshots the
        /// cell-edit controls. The snapshot is taken last so that descendants of both the designer
        /// layout and the added region table are collected.
        /// </summary>
        public LiteUIBaseSetUpImageControl()
        {
            InitializeComponent();

            // Overrides the designer's initial selection of the image tab, so the panel opens on
            // lighting.
            tabCtrl.SelectedPage = tbpLighting;

            pnlWhiteBalanceWarning.SetDoubleBuffered(true);
            pnlScrollImage.PanelElement.Border.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // The warning text and icon are cached here for pnlWhiteBalanceWarning_Paint.
            mWhiteBalanceWarningText = EZBuilderView.Resources.EZBuilderView.WhiteBalancingRecommended;
            mWhiteBalanceWarningImage = IconResources.warnfor16;

            // The controller receives this control as its IAcquisitionParametersView and later
            // queries GetEditControls.
            mAcqController = new AcquisitionParametersController(this);

            // The region editor fills a captioned group box, which in turn fills a one-row,
            // one-column table so that it can occupy the whole control.
            mEditRegionControl = new EditRegionControl { Dock = DockStyle.Fill };
            var editRegionBox = new Cognex.InSight.Controls.UI.GroupBox
            {
                Dock = DockStyle.Fill,
                Text = FrameworkStrings.EditRegion,
                Margin = new Padding(3, 0, 3, 3)
            };
            editRegionBox.Controls.Add(mEditRegionControl);
            mEditRegionTable = new TableLayoutPanel();
            mEditRegionTable.Margin = new Padding(0);
            mEditRegionTable.Dock = DockStyle.Fill;
            mEditRegionTable.RowCount = 1;
            mEditRegionTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            mEditRegionTable.ColumnCount = 1;
            mEditRegionTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            mEditRegionTable.Controls.Add(editRegionBox, 0, 0);
            // Hidden until StartEditRegion. The table is added alongside tabCtrl, and the two are
            // toggled against each other.
            mEditRegionTable.Visible = false;
            Controls.Add(mEditRegionTable);

            mAcquisitionControls = this.IterateAllChildren().OfType<ICellEditControl>().ToArray();
            // These three controls are force-disabled while live acquisition runs. See
            // UpdateEnable.
            mForceDisabledControls = new ICellEditControl[] { btnExposureRegion, ctlImageAreaHeight, btnWhiteBalanceRegion };
        }

        /// <summary>
        /// Re-runs activation when the control is already active. Toggling off cancels any online
        /// region edit, and toggling back on clears the dirty flag and recomputes enable state.
        /// When the control is inactive, nothing happens.
        /// </summary>
        public void Init()
        {
            if (Active)
            {
                Active = false;
                Active = true;
            }
        }

        /// <summary>
        /// Disabling the FOV size control can switch it to showing the image width in pixels, so
        /// its value is refreshed whenever its enabled state flips.
        /// </summary>
        private void ctlFOVSize_EnabledChanged(object sender, EventArgs e)
        {
            UpdateFOVCalibrationValue();
        }

        /// <summary>
        /// On sensors without the exposure event, a changed image area makes the previous
        /// auto-exposure result stale, so it is cleared first. The acquisition neither waits nor
        /// skips emulators, unlike the default ManualAcquire call.
        /// </summary>
        private void ctlImageAreaHeight_InSightValueChanged(object sender, EventArgs e)
        {
            if (!InSight.Sensor.NewMsResultCalculatedEventSupported 
            && rbAutoExposure.Checked)
            {
                ClearExposureResult();
            }
            ManualAcquire(false, false);
            mDirty = true;
        }

        /// <summary>
        /// Runs on every results update from the sensor and may arrive after disposal, hence the
        /// early return.
        /// </summary>
        private void mInsight_ResultsChanged(object sender, EventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            // The radio buttons and Compute button are resynced from the mode cell first, so a
            // mode switch made by a compute is reflected.
            UpdateExposureControls();

            // A stored id that differs from the current results id means that a white balance
            // click has since produced new results, so the latched intensity is re-read. Otherwise
            // only the warning is refreshed. The id is then cleared, so only the first results
            // change after a click triggers the re-read.
            if (mWhiteBalanceResultsId != null
                && mWhiteBalanceResultsId.Value != mInSight.Results.Id)
            {
                ReadLatchedLightIntensity();
            }
            else
            {
                UpdateWhiteBalanceWarning();
            }
            mWhiteBalanceResultsId = null;

            // Polling path for sensors without the exposure event. A compute is complete once a
            // positive calculated exposure appears. The sensor then goes back to the Disabled mode
            // and the value is written to the exposure cell. A result of 0 means not ready yet, or
            // a read failure, so the flag stays set.
            if (!InSight.Sensor.NewMsResultCalculatedEventSupported && mComputeInProgress)
            {
                float calculatedExposure = GetCalculatedExposure();
                if (calculatedExposure > 0)
                {
                    SendExposureModeIndexToInSight(AutoExposureIndex.Disabled);
                    UpdateManualExposure(calculatedExposure);
                    mComputeInProgress = false;
                }
            }
        }

        /// <summary>
        /// Handles both exposure radio buttons. The suspend state of the exposure editor is
        /// recomputed on every change, including the unchecking half of a switch, but a mode write
        /// and acquisition happen only for the button that became checked.
        /// </summary>
        private void ExposureModeRadiobuttons_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is Cognex.InSight.Controls.UI.RadioButton button)
            {
                UpdateManualExposureSuspended();
                if (button.Checked)
                {
                    if (button == rbManualExposure)
                    {
                        SendExposureModeIndexToInSight(AutoExposureIndex.Disabled);
                    }
                    else if (button == rbAutoExposure)
                    {
                        // Without the exposure event, the stale calculated result is cleared
                        // before entering continuous mode, so later polling does not see an old
                        // value.
                        if (!InSight.Sensor.NewMsResultCalculatedEventSupported)
                        {
                            ClearExposureResult();
                        }
                        SendExposureModeIndexToInSight(AutoExposureIndex.Continuous);
                    }
                    ManualAcquire();
                }
                mDirty = true;
            }
        }

        /// <summary>
        /// Starts editing the exposure region only when both the region cell and the auto-exposure
        /// mode cell exist. The editor is told not to treat the full image as the default region.
        /// </summary>
        private void btnExposureRegion_Click(object sender, EventArgs e)
        {
            if (mEasyBuilderSystem.Acquisition != null)
            {
                if (mEasyBuilderSystem.Acquisition.ExposureRegionLocation.IsValid)
                {
                    if (mEasyBuilderSystem.Acquisition.AutoExposureModeLocation.IsValid)
                    {
                        mEditRegionControl.IsDefaultRegionFullImage = false;
                        StartEditRegion(
                            FrameworkStrings.SelectTheAutoExposureRegion,
                            mEasyBuilderSystem.Acquisition.ExposureRegionLocation
                        );
                    }
                }
            }
        }

        /// <summary>
        /// The async yield lets the raising control finish its own value-change processing before
        /// this runs. Any exception afterwards is swallowed, because no caller awaits an async void
        /// handler.
        /// </summary>
        private async void editControl_InSightValueChanged(object sender, EventArgs e)
        {
            await Task.Yield();
            try
            {
                if (!InSight.Sensor.NewMsResultCalculatedEventSupported 
                    && rbAutoExposure.Checked)
                {
                    // Only these controls affect the calculated exposure, so only they clear the
                    // previous result in continuous auto mode on sensors without the exposure
                    // event.
                    if (sender == ctlTargetBrightnessTrackBar || sender == ctlExposure || sender == ctlLightControlMode || sender == chkWindowMode)
                    {
                        ClearExposureResult();
                    }
                }
                ManualAcquire();
                mDirty = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts a single-shot exposure calculation. Completion is detected in
        /// mInsight_ResultsChanged or TelvarenResource_NewExposureCalculated, which switch the mode
        /// back to Disabled and write the exposure.
        /// </summary>
        private void btnCompute_Click(object sender, EventArgs e)
        {
            if (mComputeInProgress)
            {
                return;
            }

            if (!InSight.Sensor.NewMsResultCalculatedEventSupported)
            {
                // The results handler is detached while the flag is set and the old result is
                // cleared, then reattached. This leaves a single subscription in place for the
                // results of the single-shot acquisition.
                mInSight.ResultsChanged -= mInsight_ResultsChanged;
            }
            mComputeInProgress = true;
            if (!InSight.Sensor.NewMsResultCalculatedEventSupported)
            {
                ClearExposureResult();
                mInSight.ResultsChanged += mInsight_ResultsChanged;
            }
            SendExposureModeIndexToInSight(AutoExposureIndex.SingleShot);
            // This acquisition waits and uses the default emulator check, so on an emulator no
            // image is taken and the compute stays pending until results arrive some other way.
            ManualAcquire(true);
            mDirty = true;
        }

        /// <summary>
        /// Starts editing the white balance region. Unlike the exposure and focus regions, the
        /// editor defaults to the full image.
        /// </summary>
        private void btnWhiteBalanceRegion_Click(object sender, EventArgs e)
        {
            if (mEasyBuilderSystem.Acquisition != null)
            {
                if (mEasyBuilderSystem.Acquisition.WhiteBalanceRegionLocation.IsValid)
                {
                    mEditRegionControl.IsDefaultRegionFullImage = true;
                    StartEditRegion(
                        EZBuilderView.Resources.EZBuilderView.PositionRegionToMeasure,
                        mEasyBuilderSystem.Acquisition.WhiteBalanceRegionLocation
                    );
                }
            }
        }

        /// <summary>
        /// Starts editing the autofocus region when its cell exists, with a non-full-image default.
        /// </summary>
        private void btnAutoFocusRegion_Click(object sender, EventArgs e)
        {
            if (mEasyBuilderSystem.Acquisition != null)
            {
                if (mEasyBuilderSystem.Acquisition.FocusRegionLocation.IsValid)
                {
                    mEditRegionControl.IsDefaultRegionFullImage = false;
                    StartEditRegion(
                        EZBuilderView.Resources.EZBuilderView.PositionRegionToMeasure,
                        mEasyBuilderSystem.Acquisition.FocusRegionLocation
                    );
                }
            }
        }

        /// <summary>
        /// Suspends exposure editor updates while live acquisition runs in auto mode, or while the
        /// sensor is offline, and resumes them otherwise. The UpdatesSuspended checks keep suspend
        /// and resume calls paired. With no sensor, the current state is left unchanged.
        /// </summary>
        private void UpdateManualExposureSuspended()
        {
            bool suspend = false;
            if (mInSight != null)
            {
                if (mInSight.LiveAcquisition && rbAutoExposure.Checked)
                {
                    suspend = true;
                }
                else if (mInSight.State == SolmetorInSightState.Offline)
                {
                    suspend = true;
                }

                if (suspend)
                {
                    if (!ctlExposure.UpdatesSuspended)
                    {
                        ctlExposure.SuspendUpdates();
                    }
                }
                else
                {
                    if (ctlExposure.UpdatesSuspended)
                    {
                        ctlExposure.ResumeUpdates();
                    }
                }
            }
        }

        /// <summary>
        /// Shared handler for the sensor's state and live-acquisition changes. Both can alter which
        /// controls are enabled and whether the exposure editor should be suspended.
        /// </summary>
        private void mInSight_StateOrLiveAcqChanged(object sender, EventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            UpdateEnable();
            UpdateManualExposureSuspended();
        }

        /// <summary>
        /// The display leaving or entering the playing state changes whether the tab panels are
        /// enabled.
        /// </summary>
        private void Display_StateChanged(object sender, EventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            UpdateEnable();
        }

        /// <summary>
        /// Re-reads the latched intensity immediately and records the current results id. If
        /// reading the id throws, the id stays null and the next ResultsChanged only refreshes the
        /// warning.
        /// </summary>
        private void btnWhiteBalance_Click(object sender, EventArgs e)
        {
            ReadLatchedLightIntensity();

            try
            {
                mWhiteBalanceResultsId = mInSight.Results.Id;
            }
            catch
            {
                mWhiteBalanceResultsId = null;
            }
        }

        /// <summary>
        /// Rebinds everything to the same system by assigning null and then the original value,
        /// which runs the full teardown and setup in the EZSystem setter.
        /// </summary>
        internal void Parse()
        {
            EasyBuilderSystem temp = EZSystem;
            EZSystem = null;
            EZSystem = temp;
        }

        /// <summary>
        /// Assigning a system rebinds the whole panel. The old sensor and display are released and
        /// the UI handlers detached before the new value is stored, so no handler is attached
        /// twice.
        /// </summary>
        public EasyBuilderSystem EZSystem
        {
            get => mEasyBuilderSystem;

            set
            {
                if (mEasyBuilderSystem != null)
                {
                    // just in case something is still listening
                    Display = null;
                    InSight = null;

                    DetachEventHandlers();
                }

                mEasyBuilderSystem = value;
                // The region editor always receives the new value, including null.
                mEditRegionControl.EasyBuilderSystem = value;

                if (mEasyBuilderSystem != null)
                {
                    Display = mEasyBuilderSystem.Display;
                    // The display and sensor are assigned before the Init calls below, because
                    // those calls bind controls to mInSight, and the light-intensity setup reads
                    // InSight.Sensor.
                    InSight = mEasyBuilderSystem.InSight;

                    // Without acquisition cell locations, none of the controls are bound. The
                    // handlers are still attached, and UpdateEnable then keeps the panel disabled.
                    if (mEasyBuilderSystem.Acquisition != null)
                    {
                        mAutoExposureModeLocation = mEasyBuilderSystem.Acquisition.AutoExposureModeLocation;
                        mEasyBuilderSystem.Acquisition.CheckAndRemoveHiddenParametersForIS2000();
                        InitTriggerControls();
                        InitAcquisitionControl();
                        InitWindowModeControl();
                        InitTargetBrightnessLabel();
                        InitTargetBrightnessTrackBar();
                        InitExposureRegionButton();
                        InitExposureControls();
                        InitWhiteBalanceControls();
                        InitLightIntensityTrackBar();
                        InitLightControlModeControl();
                        InitCalibrationTypes();
                        InitCalibrationControls();
                    }
                    // The UI handlers are attached only after all controls are bound. This pairs
                    // with DetachEventHandlers at the top of the setter.
                    AttachEventHandlers();
                }
            }
        }

        internal bool Dirty => mDirty;

        /// <summary>
        /// Moves the StateChanged subscription from the old display to the new one and keeps the
        /// region editor on the same display.
        /// </summary>
        private SolmetorInSightDisplay Display
        {
            get => mDisplay;

            set
            {
                if (mDisplay != null)
                {
                    mDisplay.StateChanged -= Display_StateChanged;
                }
                mDisplay = value;
                mEditRegionControl.Display = value;
                if (mDisplay != null)
                {
                    mDisplay.StateChanged += Display_StateChanged;
                }
            }
        }

        /// <summary>
        /// Replaces the sensor connection. The old subscriptions, including the exposure event, are
        /// removed while the old reference is still available. The new value is then pushed to the
        /// focus control, and the suspend state and focus tab are refreshed before new
        /// subscriptions are added.
        /// </summary>
        private SolmetorInSight InSight
        {
            get => mInSight;
            set
            {
                if (mInSight != null)
                {
                    mInSight.ResultsChanged -= mInsight_ResultsChanged;
                    mInSight.LiveAcquisitionChanged -= mInSight_StateOrLiveAcqChanged;
                    mInSight.StateChanged -= mInSight_StateOrLiveAcqChanged;

                    if (mInSight.Sensor.NewMsResultCalculatedEventSupported)
                    {
                        UnsubscribeFromNewExposureCalculatedEvent();
                    }
                }

                mInSight = value;
                ctlFocusDistance.InSight = mInSight;
                UpdateManualExposureSuspended();
                UpdateFocusControls();

                if (mInSight != null)
                {
                    mInSight.ResultsChanged += mInsight_ResultsChanged;
                    mInSight.LiveAcquisitionChanged += mInSight_StateOrLiveAcqChanged;
                    mInSight.StateChanged += mInSight_StateOrLiveAcqChanged;

                    // Support and the auto-exposure resource are fetched once per assigned sensor.
                    // The exposure event is subscribed only on sensors that report supporting it.
                    mAutoExposureSupported = GetAutoExposureSupported(value);
                    mAutoExposureChild = mInSight.GetInternalIsp().SystemResource.Child(AutoExposurePath);
                    if (mInSight.Sensor.NewMsResultCalculatedEventSupported)
                    {
                        SubscribeToNewExposureCalculatedEvent();
                    }
                }
            }
        }

        /// <summary>
        /// Reads the light intensity cell from the current results. It is null when any link in the
        /// chain is missing, the location is invalid, or the cell is not an editable int.
        /// </summary>
        private int? LightIntensity
        {
            get
            {
                int? result = null;
                if (mEasyBuilderSystem != null && mEasyBuilderSystem.Acquisition != null && mEasyBuilderSystem.Acquisition.LightIntensityLocation.IsValid && mEasyBuilderSystem.InSight != null)
                {
                    var result2 = mEasyBuilderSystem.InSight.Results.Cells[mEasyBuilderSystem.Acquisition.LightIntensityLocation] as SolmetorCellEditInt;
                    if (result2 != null)
                    {
                        result = result2.Value;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Reads the latched light intensity cell as an int, whether it is stored as a float or an
        /// int. A float is truncated toward zero, so 57.9 becomes 57. Any other cell type, or a
        /// missing cell, gives null.
        /// </summary>
        private int? LatchedLightIntensity
        {
            get
            {
                int? result = null;
                if (mEasyBuilderSystem != null && mEasyBuilderSystem.Acquisition != null && mEasyBuilderSystem.InSight != null)
                {
                    SolmetorCell c = mEasyBuilderSystem.GetCell(mEasyBuilderSystem.Acquisition.LatchedLightIntensityLocation);
                    if (c != null)
                    {
                        if (c is SolmetorCellFloat f)
                        {
                            result = (int)f.Value;
                        }
                        if (c is SolmetorCellInt i)
                        {
                            result = (int?)i.Value;
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Activation state of the panel. Setting the same value is a no-op, so re-running
        /// activation requires the off-then-on toggle that Init uses.
        /// </summary>
        public bool Active
        {
            get => mActive;

            set
            {
                if (mActive == value)
                {
                    return;
                }

                mActive = value;

                if (mActive)
                {
                    mDirty = false;
                    UpdateEnable();
                }
                else
                {
                    // if we are switching away while editing a region, back out
                    if (mEasyBuilderSystem.Display.State == SolmetorDisplayState.EditingOnline)
                    {
                        mEasyBuilderSystem.Display.Edit.CancelChanges.Execute();
                    }
                }
            }
        }

        /// <summary>
        /// Binds the trigger type, delay and interval editors to their cells on the current sensor.
        /// </summary>
        private void InitTriggerControls()
        {
            cboTrigger.CellLocation = mEasyBuilderSystem.Acquisition.TriggerLocation;
            cboTrigger.InSight = mInSight;

            eicTriggerDelay.CellLocation = mEasyBuilderSystem.Acquisition.TriggerDelayLocation;
            eicTriggerDelay.InSight = mInSight;

            eicTriggerInterval.CellLocation = mEasyBuilderSystem.Acquisition.TriggerIntervalLocation;
            eicTriggerInterval.InSight = mInSight;
        }

        /// <summary>
        /// The image area control spans two cells, the start row and the number of rows.
        /// </summary>
        private void InitAcquisitionControl()
        {
            ctlImageAreaHeight.StartCellLocation = mEasyBuilderSystem.Acquisition.StartRowLocation;
            ctlImageAreaHeight.EndCellLocation = mEasyBuilderSystem.Acquisition.NumberOfRowsLocation;
            ctlImageAreaHeight.InSight = mInSight;
        }

        /// <summary>
        /// The window-mode check box is bound to its cell and labelled as digital zoom.
        /// </summary>
        private void InitWindowModeControl()
        {
            chkWindowMode.CellLocation = mEasyBuilderSystem.Acquisition.WindowModeLocation;
            chkWindowMode.ListBoxText = FrameworkStrings.DigitalZoom;
            chkWindowMode.ListBoxToolTip = FrameworkStrings.UseDigitalZoomMode;
            chkWindowMode.InSight = mInSight;
        }

        /// <summary>
        /// Jobs provide either a target brightness cell or a target image brightness cell. The
        /// label and track bar both pick according to whether the first one is valid.
        /// </summary>
        private void InitTargetBrightnessLabel()
        {
            if (mEasyBuilderSystem.Acquisition.TargetBrightnessLocation.IsValid)
            {
                lblTargetBrightness.Text = FrameworkStrings.TargetBrightnessLabel;
            }
            else
            {
                lblTargetBrightness.Text = FrameworkStrings.TargetImageBrightnessLabel;
            }
        }

        private void InitTargetBrightnessTrackBar()
        {
            if (mEasyBuilderSystem.Acquisition.TargetBrightnessLocation.IsValid)
            {
                ctlTargetBrightnessTrackBar.ToolTipText = FrameworkStrings.TargetBrightness;
                ctlTargetBrightnessTrackBar.CellLocation = mEasyBuilderSystem.Acquisition.TargetBrightnessLocation;
            }
            else
            {
                ctlTargetBrightnessTrackBar.ToolTipText = FrameworkStrings.TargetImageBrightness;
                ctlTargetBrightnessTrackBar.CellLocation = mEasyBuilderSystem.Acquisition.TargetImageBrightnessLocation;
            }

            ctlTargetBrightnessTrackBar.InSight = mInSight;
        }

        private void InitExposureRegionButton()
        {
            btnExposureRegion.Text = FrameworkStrings.ExposureRegion;
        }

        /// <summary>
        /// Binding the exposure editor is followed by an immediate resync of the mode radio buttons
        /// and Compute button.
        /// </summary>
        private void InitExposureControls()
        {
            ctlExposure.CellLocation = mEasyBuilderSystem.Acquisition.ExposureTimeLocation;
            ctlExposure.InSight = mInSight;
            UpdateExposureControls();
        }

        /// <summary>
        /// The white balance tab is shown only for color sensors whose job has both a region and a
        /// white balance cell. The tab is added or removed only when needed, so repeated binding
        /// does not duplicate it.
        /// </summary>
        private void InitWhiteBalanceControls()
        {
            if (mEasyBuilderSystem.InSight.Sensor.ProcessorConstants.IsColor &&
                mEasyBuilderSystem.Acquisition.WhiteBalanceRegionLocation.IsValid &&
                mEasyBuilderSystem.Acquisition.WhiteBalanceLocation.IsValid)
            {
                if (!tabCtrl.Pages.Contains(tbpWhiteBalance))
                {
                    tabCtrl.Pages.Add(tbpWhiteBalance);
                }
                InitWhiteBalanceRegionButton();
                InitWhiteBalanceButton();
                ReadLatchedLightIntensity();
            }
            else if (tabCtrl.Pages.Contains(tbpWhiteBalance))
            {
                tabCtrl.Pages.Remove(tbpWhiteBalance);
            }
        }

        private void InitWhiteBalanceRegionButton()
        {
            btnWhiteBalanceRegion.Text = FrameworkStrings.WhiteBalanceRegion;
        }

        private void InitWhiteBalanceButton()
        {
            btnWhiteBalance.TextUpdateEnabled = false;
            btnWhiteBalance.Text = FrameworkStrings.SetWhiteBalance;
            btnWhiteBalance.CellLocation = mEasyBuilderSystem.Acquisition.WhiteBalanceLocation;
            btnWhiteBalance.InSight = mInSight;
        }

        /// <summary>
        /// On sensors without the exposure event, the light intensity control receives every cell
        /// that affects exposure, plus a delegate for reading the calculated exposure. With the
        /// event, it needs only its own cell.
        /// </summary>
        private void InitLightIntensityTrackBar()
        {
            ctlLightIntensity.CellLocation = mEasyBuilderSystem.Acquisition.LightIntensityLocation;
            if (!InSight.Sensor.NewMsResultCalculatedEventSupported)
            {
                ctlLightIntensity.ExposureTimeCellLocation = mEasyBuilderSystem.Acquisition.ExposureTimeLocation;
                ctlLightIntensity.WindowModeCellLocation = mEasyBuilderSystem.Acquisition.WindowModeLocation;
                ctlLightIntensity.StartRowCellLocation = mEasyBuilderSystem.Acquisition.StartRowLocation;
                ctlLightIntensity.NumberOfRowsCellLocation = mEasyBuilderSystem.Acquisition.NumberOfRowsLocation;
                ctlLightIntensity.AutoExposureModeLocation = mEasyBuilderSystem.Acquisition.AutoExposureModeLocation;
                ctlLightIntensity.LightControlModeLocation = mEasyBuilderSystem.Acquisition.LightControlModeLocation;
                ctlLightIntensity.LightintensityLocation = mEasyBuilderSystem.Acquisition.LightIntensityLocation;
                // Same target brightness fallback as the label and track bar.
                ctlLightIntensity.TargetBrightnessLocation = mEasyBuilderSystem.Acquisition.TargetBrightnessLocation.IsValid ?
                    mEasyBuilderSystem.Acquisition.TargetBrightnessLocation :
                    mEasyBuilderSystem.Acquisition.TargetImageBrightnessLocation;
                ctlLightIntensity.GetCalculatedExposure = GetCalculatedExposure;
            }
            ctlLightIntensity.InSight = mInSight;
        }

        private void InitLightControlModeControl()
        {
            ctlLightControlMode.CellLocation = mEasyBuilderSystem.Acquisition.LightControlModeLocation;
            ctlLightControlMode.InSight = mInSight;
        }

        /// <summary>
        /// Fills the calibration type list with the system's allowed managers and selects the
        /// current method by browse name. The selection handler is detached during the refill, so
        /// the programmatic selection does not call SetCalibrationMethod.
        /// </summary>
        private void InitCalibrationTypes()
        {
            cboType.SelectedIndexChanged -= cboType_SelectedIndexChanged;
            cboType.Items.SafeClear();
            int index = -1;
            if (mEasyBuilderSystem != null)
            {
                IEnumerable<ILiteUICalibrationMgr> calibrationMgrs = from m in mEasyBuilderSystem.CalibrationMgrs.OfType<ILiteUICalibrationMgr>() where m.IsAllowed select m;
                cboType.Items.AddRange(calibrationMgrs);

                var c = mEasyBuilderSystem.CalibrationMethod;
                if (c != null)
                {
                    // The index < 0 condition stops the loop at the first match. Without a current
                    // method or a match, the index stays -1 and no entry is selected.
                    for (int i = 0; index < 0 && i < cboType.Items.Count; i++)
                    {
                        if (cboType.Items[i]?.Value is EasyBuilderCalibrationMgr mgr && string.Equals(mgr.BrowseName, c.BrowseName))
                        {
                            index = i;
                        }
                    }
                }

                cboType.SelectedIndex = index;
            }
            cboType.SelectedIndexChanged += cboType_SelectedIndexChanged;
        }

        /// <summary>
        /// A user choice of calibration type sets the system's method and rebuilds the calibration
        /// controls for it.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            EasyBuilderCalibrationMgr selMgr = cboType.SelectedValue as EasyBuilderCalibrationMgr;
            if (selMgr != null && mEasyBuilderSystem != null)
            {
                mEasyBuilderSystem.SetCalibrationMethod(selMgr);
                InitCalibrationControls();
            }
        }

        /// <summary>
        /// On low-end IS2000-100 series families, the whole calibration panel is hidden and left
        /// unbound. Otherwise the FOV controls are used if the method is an FOVCalibration, the
        /// import controls if it is an IImportCalibration, and both are cleared for anything else.
        /// </summary>
        private void InitCalibrationControls()
        {
            bool hideUnits = mEasyBuilderSystem.Family.IsIs2000_100SeriesLowEnd();
            tpnlCalibrationMethod.Visible = !hideUnits;
            if (!hideUnits)
            {
                var calMethod = mEasyBuilderSystem.CalibrationMethod;
                mFovCalibration = calMethod as FOVCalibration;
                mImportCalibration = calMethod as IImportCalibration;
                if (mFovCalibration != null)
                {
                    InitFOVCalibrationControls();
                }
                else if (mImportCalibration != null)
                {
                    InitImportCalibrationControls();
                }
                else
                {
                    RemoveFOVCalibration();
                    RemoveImportCalibration();
                }
            }
        }

        /// <summary>
        /// Hides and unbinds the import controls. The units handler is detached, so later refills
        /// do not push units into a stale calibration.
        /// </summary>
        private void RemoveImportCalibration()
        {
            cboImportUnits.SelectedIndexChanged -= cboImportUnits_SelectedIndexChanged;
            cboImportUnits.Visible = false;
            cboFileName.Enabled = false;
            cboFileName.Items.SafeClear();
            errorProvider.SetError(cboFileName, string.Empty);
        }

        /// <summary>
        /// Unbinds the FOV controls from their cells and hides the units list.
        /// </summary>
        private void RemoveFOVCalibration()
        {
            ctlFOVSize.CellLocation = SolmetorCellLocation.Invalid;
            ctlFOVSize.InSight = null;
            ctlFOVSize.Enabled = false;

            cboFOVUnits.CellLocation = SolmetorCellLocation.Invalid;
            cboFOVUnits.InSight = null;
            cboFOVUnits.Visible = false;
        }

        /// <summary>
        /// Shows the import controls and fills the file list with a leading "none" entry followed
        /// by the calibration's files. The entry whose text equals the stored file name is
        /// selected, or the "none" entry at index 0 if nothing matches.
        /// </summary>
        private void InitImportCalibrationControls()
        {
            cboImportUnits.Visible = true;

            RemoveFOVCalibration();

            string fileName = mImportCalibration.FileName;
            cboFileName.Enabled = true;

            cboFileName.Items.SafeClear();
            cboFileName.Items.Add(EZBuilderView.Resources.EZBuilderView.NoneMethod);
            cboFileName.Items.AddRange(mImportCalibration.GetFileList());

            int new_index = 0;
            // The search starts at 1 to skip the "none" entry. The comparison is exact and
            // case-sensitive.
            for (int i = 1; i < cboFileName.Items.Count; i++)
            {
                if (cboFileName.Items[i].Text.Equals(fileName))
                {
                    new_index = i;
                    break;
                }
            }
            cboFileName.SelectedIndex = new_index;
            errorProvider.SetError(cboFileName, mImportCalibration.ErrorString);
            // The stored file name is re-applied explicitly, which also refreshes the error text
            // from the import result.
            SetImportFileName();

            try
            {
                cboImportUnits.SelectedIndexChanged -= cboImportUnits_SelectedIndexChanged;

                cboImportUnits.Items.SafeClear();
                // The item order must match the CalibrationUnits numbering, because the selected
                // index and Units are cast directly into each other here and in
                // cboImportUnits_SelectedIndexChanged.
                cboImportUnits.Items.Add(EZBuilderView.Resources.EZBuilderView.Microns);
                cboImportUnits.Items.Add(EZBuilderView.Resources.EZBuilderView.Millimeters);
                cboImportUnits.Items.Add(EZBuilderView.Resources.EZBuilderView.Centimeters);
                cboImportUnits.Items.Add(EZBuilderView.Resources.EZBuilderView.Inches);
                cboImportUnits.SelectedIndex = (int)mImportCalibration.Units;
            }
            finally
            {
                // The units handler is reattached in finally, so it is restored even if filling or
                // selecting throws.
                cboImportUnits.SelectedIndexChanged += cboImportUnits_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Shows the FOV controls and binds units and size only when their cells exist with the
        /// expected types. Otherwise each is force-disabled.
        /// </summary>
        private void InitFOVCalibrationControls()
        {
            cboFOVUnits.Visible = true;

            RemoveImportCalibration();

            // If the Output Units cell exists and is a list box, enable FOV unit controls. Otherwise, disable them.
            SolmetorCellLocation unitsLocation = mEasyBuilderSystem.CalibrationMethod.OutputUnitsLocation;
            if (unitsLocation.IsValid && mEasyBuilderSystem.GetCell(unitsLocation) is SolmetorCellListBox)
            {
                cboFOVUnits.ForceDisabled = false;
                cboFOVUnits.CellLocation = unitsLocation;
                cboFOVUnits.InSight = mInSight;
            }
            else
            {
                cboFOVUnits.ForceDisabled = true;
            }

            // If the Output Dimension cell exists and is a float cell, enable FOV controls. Otherwise, disable them.
            SolmetorCellLocation dimensionLocation = mEasyBuilderSystem.CalibrationMethod.OutputDimensionLocation;
            if (dimensionLocation.IsValid && mEasyBuilderSystem.GetCell(dimensionLocation) is SolmetorCellEditFloat)
            {
                ctlFOVSize.ForceDisabled = false;
                ctlFOVSize.CellLocation = dimensionLocation;
                ctlFOVSize.InSight = mInSight;
                // The size display is refreshed right after binding, in case the control is
                // disabled and should show the image width.
                UpdateFOVCalibrationValue();
            }
            else
            {
                ctlFOVSize.ForceDisabled = true;
            }
        }

        /// <summary>
        /// Casts the list position back to CalibrationUnits, so index 2 becomes the third enum
        /// value.
        /// </summary>
        private void cboImportUnits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (mImportCalibration != null)
            {
                mImportCalibration.Units = (CalibrationUnits)cboImportUnits.SelectedIndex;
            }
        }

        private void cboFileName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetImportFileName();
        }

        /// <summary>
        /// A selected index of 0 (the "none" entry) or -1 passes an empty file name to OnImport.
        /// The error provider then shows whatever error text the import left.
        /// </summary>
        private void SetImportFileName()
        {
            if (mImportCalibration != null)
            {
                string fileName = string.Empty;
                if (cboFileName.SelectedIndex > 0)
                {
                    fileName = cboFileName.SelectedItem.ToString();
                }
                mImportCalibration.OnImport(fileName);
                errorProvider.SetError(cboFileName, mImportCalibration.ErrorString);
            }
        }

        /// <summary>
        /// Captures the latched intensity and refreshes the warning panel.
        /// </summary>
        private void ReadLatchedLightIntensity()
        {
            mLastLightIntensity = LatchedLightIntensity;
            UpdateWhiteBalanceWarning();
        }

        /// <summary>
        /// While the size editor is disabled and the units list is at index 0, it is filled with
        /// the sensor image width. For example, a 1280-wide image shows 1280. Any failure leaves
        /// the value unchanged.
        /// </summary>
        private void UpdateFOVCalibrationValue()
        {
            if (ctlFOVSize.Enabled == false)
            {
                if (cboFOVUnits.RootComboBoxControl.SelectedIndex == 0) // pixels
                {
                    try
                    {
                        ctlFOVSize.ManualUpdateToValue(mEasyBuilderSystem.InSight.Sensor.ProcessorConstants.ImageWidth);
                    }
                    catch (System.Exception) { }
                }
            }
        }

        /// <summary>
        /// Pixel width needed for a control's text. For example, 80 pixels of text plus 3 pixels of
        /// padding on each side gives 86.
        /// </summary>
        private static int MeasureWidth(string text, Control control)
        {
            return TextRenderer.MeasureText(text, control.Font).Width + control.Padding.Horizontal;
        }

        /// <summary>
        /// Shows the focus tab, as the second tab, only when focus is supported and a sensor and
        /// acquisition cells exist, and otherwise removes it. The autofocus column is widened to
        /// fit the widest label.
        /// </summary>
        private void UpdateFocusControls()
        {
            if (ctlFocusDistance.IsSupported && mInSight != null && mEasyBuilderSystem?.Acquisition != null)
            {
                // Insert Focus tab into TabControl
                tabCtrl.InsertTab(1, tbpFocus);

                int col = tlpFocus.GetColumn(tlpAutofocus);
                btnAutoFocusRegion.Text = EZBuilderView.Resources.EZBuilderView.AutoFocusRegionText;
                btnAutoFocus.TextUpdateEnabled = false;
                btnAutoFocus.Text = EZBuilderView.Resources.EZBuilderView.AutoFocusText;
                btnAutoFocus.CellLocation = mEasyBuilderSystem.Acquisition.AutofocusLocation;
                btnAutoFocus.InSight = mInSight;
                chkAutofocusOnJobLoad.UseCheckBoxText = true;
                chkAutofocusOnJobLoad.CheckBoxText = EZBuilderView.Resources.EZBuilderView.AutoFocusOnJobLoadText;
                chkAutofocusOnJobLoad.CellLocation = mEasyBuilderSystem.Acquisition.AutofocusOnJobLoadLocation;
                chkAutofocusOnJobLoad.InSight = mInSight;

                int regionWidth = MeasureWidth(btnAutoFocusRegion.Text, btnAutoFocusRegion);
                int autofocusWidth = MeasureWidth(btnAutoFocus.Text, btnAutoFocus);
                int onJobLoadWidth = MeasureWidth(chkAutofocusOnJobLoad.CheckBoxText, chkAutofocusOnJobLoad);

                const int padding = WhiteBalanceWarningThreshold;
                onJobLoadWidth += padding;

                // The column keeps the largest of its current width and the three measured widths.
                // For example, with widths 100, 90, 120 and a check box of 140+20=160, the column
                // becomes 160.
                var columnWidths = new[] {tlpFocus.ColumnStyles[col].Width, regionWidth, autofocusWidth, onJobLoadWidth};
                tlpFocus.ChangeColumnSize(col, columnWidths.Max());
            }
            else
            {
                tabCtrl.RemoveTab(tbpFocus);
            }
        }

        /// <summary>
        /// Resyncs the exposure radio buttons and Compute button from the sensor's auto-exposure
        /// mode cell. Support requires a connected sensor with results, a valid location and a
        /// list-box cell with exactly three selections.
        /// </summary>
        private void UpdateExposureControls()
        {
            bool autoExposureSupported = false;
            SolmetorCellListBox autoExpCell = null;
            if (mInSight != null && 
                mInSight.State != SolmetorInSightState.NotConnected && 
                mInSight.Results != null && 
                mAutoExposureModeLocation.IsValid)
            {
                var resCell = mInSight.Results.Cells[mAutoExposureModeLocation];
                if (resCell is SolmetorCellListBox)
                {
                    autoExpCell = (SolmetorCellListBox)resCell;
                    if (autoExpCell.NumSelections == 3)
                    {
                        autoExposureSupported = true;
                    }
                }
            }

            // Both radio handlers are detached while Checked is set from the cell. Without this,
            // the resync would send the mode back to the sensor and trigger an acquisition.
            rbManualExposure.CheckedChanged -= ExposureModeRadiobuttons_CheckedChanged;
            rbAutoExposure.CheckedChanged -= ExposureModeRadiobuttons_CheckedChanged;

            if (autoExposureSupported)
            {
                rbManualExposure.Enabled = true;
                rbAutoExposure.Enabled = true;
                var cellIndex = (AutoExposureIndex)autoExpCell.Value;
                // A Disabled or SingleShot mode shows as manual with Compute allowed, while
                // Continuous shows as auto with Compute blocked.
                if (cellIndex == AutoExposureIndex.Disabled || cellIndex == AutoExposureIndex.SingleShot)
                {
                    rbManualExposure.Checked = true;
                    mForceComputeDisabled = false;
                }
                else
                {
                    rbAutoExposure.Checked = true;
                    mForceComputeDisabled = true;
                }
            }
            else
            {
                // If unsupported, both buttons are disabled and Compute is blocked.
                rbManualExposure.Checked = false;
                rbManualExposure.Enabled = false;
                rbAutoExposure.Enabled = false;
                mForceComputeDisabled = true;
            }

            UpdateComputeExposureButton();

            rbManualExposure.CheckedChanged += ExposureModeRadiobuttons_CheckedChanged;
            rbAutoExposure.CheckedChanged += ExposureModeRadiobuttons_CheckedChanged;
        }

        /// <summary>
        /// Compute is enabled only when it is not forced off, the sensor config reports
        /// auto-exposure support, and the owner allows computing.
        /// </summary>
        private void UpdateComputeExposureButton()
        {
            if (mForceComputeDisabled)
            {
                btnCompute.Enabled = false;
            }
            else
            {
                btnCompute.Enabled = mAutoExposureSupported && mAllowComputeExposure;
            }
        }

        /// <summary>
        /// Writes the mode index only for a connected sensor with a valid mode location whose
        /// results cell is a list box. Otherwise the call does nothing.
        /// </summary>
        private void SendExposureModeIndexToInSight(AutoExposureIndex newIndex)
        {
            if (mInSight != null && mInSight.State != SolmetorInSightState.NotConnected &&
                mAutoExposureModeLocation.IsValid)
            {
                var resCell = mInSight.Results.Cells[mAutoExposureModeLocation];
                if (resCell is SolmetorCellListBox)
                {
                    mInSight.SetListBoxIndex(mAutoExposureModeLocation, (int)newIndex);
                }
            }
        }

        /// <summary>
        /// Triggers one acquisition, but only when live acquisition is off. With checkEmulator set,
        /// emulators are skipped. The wait argument is passed through to the sensor's
        /// ManualAcquire.
        /// </summary>
        private void ManualAcquire(bool wait = false, bool checkEmulator = true)
        {
            if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null && !mEasyBuilderSystem.InSight.LiveAcquisition)
            {
                SolmetorHostType type = mEasyBuilderSystem.InSight.Sensor.SystemType;
                bool okToAcquire = true;
                if (checkEmulator)
                {
                    okToAcquire = type != SolmetorHostType.Emulator;
                }
                if (okToAcquire)
                {
                    mEasyBuilderSystem.InSight.ManualAcquire(wait);
                }
            }
        }

        /// <summary>
        /// Swaps the tabs for the region editor and lets display edits through while the region is
        /// edited. EditRegionCompleted reverses each step.
        /// </summary>
        private void StartEditRegion(string instructionsText, SolmetorCellLocation regionLocation)
        {
            tabCtrl.Visible = false;
            mEditRegionControl.InstructionsText = instructionsText;
            mEditRegionTable.Visible = true;
            mEasyBuilderSystem.Display.Edit.SuppressChanges(false);
            mEditRegionControl.StartEditRegion(regionLocation, EditRegionCompleted);
        }

        /// <summary>
        /// Runs for both accepted and cancelled edits. It suppresses display changes again,
        /// restores the tabs, and marks the panel dirty either way.
        /// </summary>
        private void EditRegionCompleted(bool accepted)
        {
            mEditRegionTable.Visible = false;
            mEasyBuilderSystem.Display.Edit.SuppressChanges(true);
            tabCtrl.Visible = true;
            mDirty = true;
        }

        /// <summary>
        /// Each line here must have a matching removal in DetachEventHandlers, because the EZSystem
        /// setter pairs the two on every rebind.
        /// </summary>
        private void AttachEventHandlers()
        {
            ctlImageAreaHeight.InSightValueChanged += ctlImageAreaHeight_InSightValueChanged;
            chkWindowMode.InSightValueChanged += editControl_InSightValueChanged;
            btnCompute.Click += btnCompute_Click;
            btnExposureRegion.Click += btnExposureRegion_Click;
            ctlTargetBrightnessTrackBar.InSightValueChanged += editControl_InSightValueChanged;
            ctlExposure.InSightValueChanged += editControl_InSightValueChanged;
            btnWhiteBalanceRegion.Click += btnWhiteBalanceRegion_Click;
            ctlLightIntensity.InSightValueChanged += editControl_InSightValueChanged;
            cboTrigger.InSightValueChanged += editControl_InSightValueChanged;
            eicTriggerDelay.InSightValueChanged += editControl_InSightValueChanged;
            eicTriggerInterval.InSightValueChanged += editControl_InSightValueChanged;
            ctlLightControlMode.InSightValueChanged += editControl_InSightValueChanged;
            ctlFOVSize.EnabledChanged += ctlFOVSize_EnabledChanged;

            btnWhiteBalance.Click += btnWhiteBalance_Click;
            btnAutoFocusRegion.Click += btnAutoFocusRegion_Click;
        }

        /// <summary>
        /// Mirror of AttachEventHandlers, called before a system is replaced.
        /// </summary>
        private void DetachEventHandlers()
        {
            ctlImageAreaHeight.InSightValueChanged -= ctlImageAreaHeight_InSightValueChanged;
            chkWindowMode.InSightValueChanged -= editControl_InSightValueChanged;
            btnCompute.Click -= btnCompute_Click;
            btnExposureRegion.Click -= btnExposureRegion_Click;
            ctlTargetBrightnessTrackBar.InSightValueChanged -= editControl_InSightValueChanged;
            ctlExposure.InSightValueChanged -= editControl_InSightValueChanged;
            btnWhiteBalanceRegion.Click -= btnWhiteBalanceRegion_Click;
            ctlLightIntensity.InSightValueChanged -= editControl_InSightValueChanged;
            cboTrigger.InSightValueChanged -= editControl_InSightValueChanged;
            eicTriggerDelay.InSightValueChanged -= editControl_InSightValueChanged;
            eicTriggerInterval.InSightValueChanged -= editControl_InSightValueChanged;
            ctlLightControlMode.InSightValueChanged -= editControl_InSightValueChanged;
            ctlFOVSize.EnabledChanged -= ctlFOVSize_EnabledChanged;

            btnWhiteBalance.Click -= btnWhiteBalance_Click;
            btnAutoFocusRegion.Click -= btnAutoFocusRegion_Click;
        }

        /// <summary>
        /// Without a sensor, display, system or acquisition cells, the whole control is disabled
        /// and nothing else is updated.
        /// </summary>
        private void UpdateEnable()
        {
            if (mInSight == null || mDisplay == null || mEasyBuilderSystem == null || mEasyBuilderSystem.Acquisition == null)
            {
                Enabled = false;
                return;
            }
            else
            {
                Enabled = true;
                bool online = mInSight.State == SolmetorInSightState.Online;
                // While the region editor is showing, only it follows the online state. Otherwise
                // the tab panels are enabled only when online and the display is playing.
                if (mEditRegionControl.Visible)
                {
                    mEditRegionTable.Enabled = online;
                }
                else
                {
                    bool enabled = online && mDisplay.State == SolmetorDisplayState.Playing;
                    tlpTrigger.Enabled = enabled;
                    tlpFocus.Enabled = enabled;
                    tlpLighting.Enabled = enabled;
                    tlpWhiteBalance.Enabled = enabled;
                    tlpAcquisition.Enabled = enabled;
                }

                bool inLiveMode = mInSight.LiveAcquisition;

                // The controller recomputes the enable state of its edit controls, which excludes
                // the three force-disabled ones.
                mAcqController.UpdateAcqEnabled();

                // During live acquisition, the image area and the two region buttons are
                // force-disabled and the calibration panel is disabled.
                mForceDisabledControls.ForEach(c => c.ForceDisabled = inLiveMode);
                tpnlCalibrationMethod.Enabled = !inLiveMode;
            }

            // Each region button is usable only if it is not force-disabled and its region cell
            // exists.
            btnExposureRegion.Enabled = !btnExposureRegion.ForceDisabled && mEasyBuilderSystem.Acquisition.ExposureRegionLocation.IsValid;
            btnWhiteBalanceRegion.Enabled = !btnWhiteBalanceRegion.ForceDisabled && mEasyBuilderSystem.Acquisition.WhiteBalanceRegionLocation.IsValid;
            btnAutoFocusRegion.Enabled = !btnAutoFocusRegion.ForceDisabled && mEasyBuilderSystem.Acquisition.FocusRegionLocation.IsValid;

            UpdateWhiteBalanceButton();
        }

        /// <summary>
        /// The white balance button is force-disabled when white balance is disallowed or live
        /// acquisition runs. The non-short-circuit | gives the same result as || here.
        /// </summary>
        private void UpdateWhiteBalanceButton()
        {
            bool inLiveMode = mInSight != null && mInSight.LiveAcquisition;
            btnWhiteBalance.ForceDisabled = !mAllowWhiteBalance | inLiveMode;
        }

        /// <summary>
        /// Hides the warning panel.
        /// </summary>
        private void UpdateWhiteBalanceWarning()
        {
            pnlWhiteBalanceWarning.Visible = false;
        }

        /// <summary>
        /// Changing the gate immediately refreshes the Compute button.
        /// </summary>
        internal bool AllowComputeExposure
        {
            get => mAllowComputeExposure;
            set
            {
                mAllowComputeExposure = value;
                UpdateComputeExposureButton();
            }
        }

        /// <summary>
        /// Changing the gate immediately refreshes the white balance button.
        /// </summary>
        internal bool AllowWhiteBalance
        {
            get => mAllowWhiteBalance;
            set
            {
                mAllowWhiteBalance = value;
                UpdateWhiteBalanceButton();
            }
        }

        /// <summary>
        /// Set difference of the collected controls and the three force-disabled ones.
        /// </summary>
        IEnumerable<ICellEditControl> IAcquisitionParametersView.GetEditControls() => mAcquisitionControls.Except(mForceDisabledControls);

        /// <summary>
        /// Enables or disables the region editor and the trigger, exposure, lighting, white balance
        /// and acquisition panels together. The focus panel is not among them.
        /// </summary>
        public void EnableUserControls(bool isEnabled)
        {
            mEditRegionControl.Enabled = isEnabled;
            tlpTrigger.Enabled = isEnabled;
            tlpExposure.Enabled = isEnabled;
            tlpLighting.Enabled = isEnabled;
            tlpWhiteBalance.Enabled = isEnabled;
            tlpAcquisition.Enabled = isEnabled;
        }

        /// <summary>
        /// Supported only when the config value is exactly "1". Any other value, or an exception
        /// that is logged, gives false.
        /// </summary>
        private static bool GetAutoExposureSupported(SolmetorInSight inSight)
        {
            try
            {
                return inSight.Sensor.GetSystemConfig(AutoExposurePath) == "1";
            }
            catch (Exception ex)
            {
                ExceptionHelper.LogAndDebug(ex);
                return false;
            }
        }

        /// <summary>
        /// Reads the calculated exposure text and parses it with the invariant culture, so "12.5"
        /// gives 12.5 whatever the UI culture. On failure it traces and returns 0, which callers
        /// treat as no result.
        /// </summary>
        private float GetCalculatedExposure()
        {
            try
            {
                object v = mAutoExposureChild.Get(CalculatedExposurePath);
                return float.Parse(v.ToString(), CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                TelvarenTrace.Comm.Isp.Error.TraceException(ex);
            }
            return 0;
        }

        /// <summary>
        /// Posts the clear request on the auto-exposure resource. Failures are traced and otherwise
        /// ignored.
        /// </summary>
        private void ClearExposureResult()
        {
            try
            {
                mAutoExposureChild.Post(ClearResultPath, null);
            }
            catch (Exception ex)
            {
                TelvarenTrace.Comm.Isp.Error.TraceException(ex);
            }
        }

        /// <summary>
        /// Writes the exposure only for a connected sensor whose exposure cell is an editable
        /// float, and only when the value lies within the cell range and differs from the current
        /// value. For example, with a range of 0.02 to 1000, 12.5 replacing 10 is written, while
        /// 2000 is ignored.
        /// </summary>
        private void UpdateManualExposure(float newValue)
        {
            var p = mEasyBuilderSystem.Acquisition.ExposureTimeLocation;
            if (mInSight != null && mInSight.State != SolmetorInSightState.NotConnected && 
                p.IsValid)
            {
                var resCell = InSight.Results.Cells[p];
                if (resCell is SolmetorCellEditFloat editFloat)
                {
                    if (editFloat.MinValue <= newValue && newValue <= editFloat.MaxValue && editFloat.Value != newValue)
                    {
                        InSight.SetFloat(p, newValue);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the sensor's exposure-calculated event, which must carry exactly one argument.
        /// In auto mode, the value is only shown in the exposure editor. In manual mode, a pending
        /// compute is finished by switching the mode to Disabled, and the value is then written if
        /// in range.
        /// </summary>
        private void TelvarenResource_NewExposureCalculated(object sender, TelvarenResourceEventArgs args)
        {
            try
            {
                if (args != null && args.Count == 1)
                {
                    float exp = float.Parse(args[0].ToString(), CultureInfo.InvariantCulture);
                    if (rbAutoExposure.Checked)
                    {
                        ctlExposure.ManualUpdateToValue(exp);
                    }
                    else
                    {
                        if (mComputeInProgress)
                        {
                            SendExposureModeIndexToInSight(AutoExposureIndex.Disabled);
                            mComputeInProgress = false;
                        }
                        UpdateManualExposure(exp);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Subscribes to the exposure event. A communication failure is traced, and any other
        /// exception is logged as unexpected.
        /// </summary>
        private void SubscribeToNewExposureCalculatedEvent()
        {
            try
            {
                mAutoExposureChild.AddEventHandler(NewExposureCalculatedPath, TelvarenResource_NewExposureCalculated);
            }
            catch (SolmetorCommunicationException ex)
            {
                TelvarenTrace.GUI.Connection.TraceException(ex);
            }
            catch (Exception ex)
            {
                ExceptionHelper.LogAndDebug(ex, "Expected SolmetorCommunicationException, not this.");
            }
        }

        /// <summary>
        /// Mirror of the subscription, called with the old sensor before it is replaced.
        /// </summary>
        private void UnsubscribeFromNewExposureCalculatedEvent()
        {
            try
            {
                mAutoExposureChild.RemoveEventHandler(NewExposureCalculatedPath, TelvarenResource_NewExposureCalculated);
            }
            catch (SolmetorCommunicationException ex)
            {
                TelvarenTrace.GUI.Connection.TraceException(ex);
            }
            catch (Exception ex)
            {
                ExceptionHelper.LogAndDebug(ex, "Expected SolmetorCommunicationException, not this.");
            }
        }

        /// <summary>
        /// Draws the cached warning icon followed by its text across the panel.
        /// </summary>
        private void pnlWhiteBalanceWarning_Paint(object sender, PaintEventArgs e)
        {
            Rectangle r = pnlWhiteBalanceWarning.ClientRectangle;
            ControlPainter.DrawImageThenText(e.Graphics, Brushes.Black, mWhiteBalanceWarningImage, mWhiteBalanceWarningText, Font, r);
        }

        /// <summary>
        /// Disposes the designer component container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlpTrigger;
        private System.Windows.Forms.TableLayoutPanel tlpAcquisition;
        private System.Windows.Forms.TableLayoutPanel tlpWhiteBalance;
        private System.Windows.Forms.TableLayoutPanel tlpLighting;
        private Cognex.Controls.Label lblTriggerType;
        private SolmetorComboBoxControl cboTrigger;
        private Cognex.Controls.Label lblTriggerDelay;
        private SolmetorEditIntControl eicTriggerDelay;
        private Cognex.Controls.Label lblTriggelInterval;
        private SolmetorEditIntControl eicTriggerInterval;
        private Cognex.Controls.Label lblImageAreaHeight;
        private SolmetorLiteImageAreaHeightControl ctlImageAreaHeight;
        private SolmetorButtonControl btnWhiteBalanceRegion;
        private SolmetorButtonControl btnExposureRegion;
        private SolmetorButtonControl btnWhiteBalance;
        private Cognex.Controls.Label lblExposure;
        private SolmetorEditFloatControl ctlExposure;
        private Cognex.Controls.Label lblLightControlMode;
        private SolmetorComboBoxControl ctlLightControlMode;
        private Cognex.Controls.Label lblTargetBrightness;
        private SolmetorLiteTargetBrightnessTrackBarControl ctlTargetBrightnessTrackBar;
        private Cognex.InSight.Controls.UI.Button btnCompute;
        private Cognex.Controls.Label lblLightIntensity;
        private SolmetorLiteLightIntensityTrackBarControl ctlLightIntensity;
        private Cognex.Controls.Label lblSetExposureRegion;
        private Cognex.Controls.Label lblOptimalExposure;
        private System.Windows.Forms.TableLayoutPanel tlpExposure;
        private Cognex.InSight.Controls.UI.RadioButton rbAutoExposure;
        private Cognex.InSight.Controls.UI.RadioButton rbManualExposure;
        private SolmetorCheckBoxControl chkWindowMode;
        private SolmetorComboBoxControl cboFOVUnits;
        private SolmetorEditFloatControl ctlFOVSize;
        private System.Windows.Forms.Panel pnlWhiteBalanceWarning;
        private Cognex.InSight.Controls.UI.TabControl tabCtrl;
        private Telerik.WinControls.UI.RadPageViewPage tbpTrigger;
        private Telerik.WinControls.UI.RadPageViewPage tbpLighting;
        private Telerik.WinControls.UI.RadPageViewPage tbpWhiteBalance;
        private Telerik.WinControls.UI.RadPageViewPage tbpImage;
        private Telerik.WinControls.UI.RadPageViewPage tbpFocus;
        private System.Windows.Forms.TableLayoutPanel tlpFocus;
        private System.Windows.Forms.TableLayoutPanel tlpFocusPosition;
        private Cognex.Controls.Label lblFocusPosition;
        private System.Windows.Forms.TableLayoutPanel tlpAutofocus;
        private SolmetorButtonControl btnAutoFocus;
        private SolmetorButtonControl btnAutoFocusRegion;
        private Cognex.InSight.Controls.UI.ScrollPanel pnlScrollImage;
        private SolmetorCheckBoxControl chkAutofocusOnJobLoad;
        private FocusDistanceTrackBar ctlFocusDistance;
        private Cognex.Controls.Label lblCalibrationType;
        private System.Windows.Forms.TableLayoutPanel tpnlCalibrationMethod;
        private Cognex.InSight.Controls.UI.DropDownList cboType;
        private Cognex.InSight.Controls.UI.DropDownList cboFileName;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Panel pnlUnits;
        private Cognex.InSight.Controls.UI.DropDownList cboImportUnits;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// Designer layout. The selected page set here is replaced by the lighting page in the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiteUIBaseSetUpImageControl));
            this.pnlScrollImage = new Cognex.InSight.Controls.UI.ScrollPanel();
            this.tlpAcquisition = new System.Windows.Forms.TableLayoutPanel();
            this.lblImageAreaHeight = new Cognex.Controls.Label();
            this.tpnlCalibrationMethod = new System.Windows.Forms.TableLayoutPanel();
            this.cboFileName = new Cognex.InSight.Controls.UI.DropDownList();
            this.cboType = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblCalibrationType = new Cognex.Controls.Label();
            this.pnlUnits = new System.Windows.Forms.Panel();
            this.cboImportUnits = new Cognex.InSight.Controls.UI.DropDownList();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tlpTrigger = new System.Windows.Forms.TableLayoutPanel();
            this.lblTriggerType = new Cognex.Controls.Label();
            this.lblTriggerDelay = new Cognex.Controls.Label();
            this.lblTriggelInterval = new Cognex.Controls.Label();
            this.tlpLighting = new System.Windows.Forms.TableLayoutPanel();
            this.lblTargetBrightness = new Cognex.Controls.Label();
            this.lblExposure = new Cognex.Controls.Label();
            this.lblLightIntensity = new Cognex.Controls.Label();
            this.lblSetExposureRegion = new Cognex.Controls.Label();
            this.lblOptimalExposure = new Cognex.Controls.Label();
            this.lblLightControlMode = new Cognex.Controls.Label();
            this.btnCompute = new Cognex.InSight.Controls.UI.Button();
            this.tlpExposure = new System.Windows.Forms.TableLayoutPanel();
            this.rbAutoExposure = new Cognex.InSight.Controls.UI.RadioButton();
            this.rbManualExposure = new Cognex.InSight.Controls.UI.RadioButton();
            this.tlpWhiteBalance = new System.Windows.Forms.TableLayoutPanel();
            this.pnlWhiteBalanceWarning = new System.Windows.Forms.Panel();
            this.tabCtrl = new Cognex.InSight.Controls.UI.TabControl();
            this.tbpTrigger = new Telerik.WinControls.UI.RadPageViewPage();
            this.tbpFocus = new Telerik.WinControls.UI.RadPageViewPage();
            this.tlpFocus = new System.Windows.Forms.TableLayoutPanel();
            this.tlpFocusPosition = new System.Windows.Forms.TableLayoutPanel();
            this.lblFocusPosition = new Cognex.Controls.Label();
            this.tlpAutofocus = new System.Windows.Forms.TableLayoutPanel();
            this.tbpLighting = new Telerik.WinControls.UI.RadPageViewPage();
            this.tbpWhiteBalance = new Telerik.WinControls.UI.RadPageViewPage();
            this.tbpImage = new Telerik.WinControls.UI.RadPageViewPage();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.cboTrigger = new SolmetorComboBoxControl();
            this.eicTriggerDelay = new SolmetorEditIntControl();
            this.eicTriggerInterval = new SolmetorEditIntControl();
            this.ctlFocusDistance = new FocusDistanceTrackBar();
            this.btnAutoFocusRegion = new SolmetorButtonControl();
            this.btnAutoFocus = new SolmetorButtonControl();
            this.chkAutofocusOnJobLoad = new SolmetorCheckBoxControl();
            this.ctlLightIntensity = new SolmetorLiteLightIntensityTrackBarControl();
            this.ctlExposure = new SolmetorEditFloatControl();
            this.ctlTargetBrightnessTrackBar = new SolmetorLiteTargetBrightnessTrackBarControl();
            this.ctlLightControlMode = new SolmetorComboBoxControl();
            this.ctlImageAreaHeight = new SolmetorLiteImageAreaHeightControl();
            this.chkWindowMode = new SolmetorCheckBoxControl();
            this.ctlFOVSize = new SolmetorEditFloatControl();
            this.cboFOVUnits = new SolmetorComboBoxControl();
            this.btnExposureRegion = new SolmetorButtonControl();
            this.btnWhiteBalance = new SolmetorButtonControl();
            this.btnWhiteBalanceRegion = new SolmetorButtonControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlScrollImage)).BeginInit();
            this.pnlScrollImage.PanelContainer.SuspendLayout();
            this.pnlScrollImage.SuspendLayout();
            this.tlpAcquisition.SuspendLayout();
            this.tpnlCalibrationMethod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboType)).BeginInit();
            this.pnlUnits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboImportUnits)).BeginInit();
            this.tlpTrigger.SuspendLayout();
            this.tlpLighting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCompute)).BeginInit();
            this.tlpExposure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbAutoExposure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbManualExposure)).BeginInit();
            this.tlpWhiteBalance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrl)).BeginInit();
            this.tabCtrl.SuspendLayout();
            this.tbpTrigger.SuspendLayout();
            this.tbpFocus.SuspendLayout();
            this.tlpFocus.SuspendLayout();
            this.tlpFocusPosition.SuspendLayout();
            this.tlpAutofocus.SuspendLayout();
            this.tbpLighting.SuspendLayout();
            this.tbpWhiteBalance.SuspendLayout();
            this.tbpImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlScrollImage
            // 
            resources.ApplyResources(this.pnlScrollImage, "pnlScrollImage");
            this.pnlScrollImage.Name = "pnlScrollImage";
            // 
            // pnlScrollImage.PanelContainer
            // 
            this.pnlScrollImage.PanelContainer.Controls.Add(this.tlpAcquisition);
            resources.ApplyResources(this.pnlScrollImage.PanelContainer, "pnlScrollImage.PanelContainer");
            // 
            // 
            // 
            this.pnlScrollImage.RootElement.AccessibleDescription = resources.GetString("pnlScrollImage.RootElement.AccessibleDescription");
            this.pnlScrollImage.RootElement.AccessibleName = resources.GetString("pnlScrollImage.RootElement.AccessibleName");
            this.pnlScrollImage.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("pnlScrollImage.RootElement.Alignment")));
            this.pnlScrollImage.RootElement.AngleTransform = ((float)(resources.GetObject("pnlScrollImage.RootElement.AngleTransform")));
            this.pnlScrollImage.RootElement.FlipText = ((bool)(resources.GetObject("pnlScrollImage.RootElement.FlipText")));
            this.pnlScrollImage.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("pnlScrollImage.RootElement.Margin")));
            this.pnlScrollImage.RootElement.Text = resources.GetString("pnlScrollImage.RootElement.Text");
            this.pnlScrollImage.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("pnlScrollImage.RootElement.TextOrientation")));
            // 
            // tlpAcquisition
            // 
            resources.ApplyResources(this.tlpAcquisition, "tlpAcquisition");
            this.tlpAcquisition.Controls.Add(this.lblImageAreaHeight, 0, 0);
            this.tlpAcquisition.Controls.Add(this.ctlImageAreaHeight, 0, 1);
            this.tlpAcquisition.Controls.Add(this.chkWindowMode, 0, 3);
            this.tlpAcquisition.Controls.Add(this.tpnlCalibrationMethod, 2, 0);
            this.tlpAcquisition.Name = "tlpAcquisition";
            // 
            // lblImageAreaHeight
            // 
            this.lblImageAreaHeight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblImageAreaHeight, "lblImageAreaHeight");
            this.lblImageAreaHeight.Name = "lblImageAreaHeight";
            // 
            // tpnlCalibrationMethod
            // 
            resources.ApplyResources(this.tpnlCalibrationMethod, "tpnlCalibrationMethod");
            this.tpnlCalibrationMethod.Controls.Add(this.cboFileName, 0, 5);
            this.tpnlCalibrationMethod.Controls.Add(this.cboType, 0, 1);
            this.tpnlCalibrationMethod.Controls.Add(this.lblCalibrationType, 0, 0);
            this.tpnlCalibrationMethod.Controls.Add(this.ctlFOVSize, 0, 3);
            this.tpnlCalibrationMethod.Controls.Add(this.pnlUnits, 0, 7);
            this.tpnlCalibrationMethod.Controls.Add(this.label1, 0, 2);
            this.tpnlCalibrationMethod.Controls.Add(this.label2, 0, 4);
            this.tpnlCalibrationMethod.Controls.Add(this.label3, 0, 6);
            this.tpnlCalibrationMethod.Name = "tpnlCalibrationMethod";
            this.tlpAcquisition.SetRowSpan(this.tpnlCalibrationMethod, 5);
            // 
            // cboFileName
            // 
            resources.ApplyResources(this.cboFileName, "cboFileName");
            this.cboFileName.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboFileName.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboFileName.Name = "cboFileName";
            // 
            // 
            // 
            this.cboFileName.RootElement.AccessibleDescription = resources.GetString("cboFileName.RootElement.AccessibleDescription");
            this.cboFileName.RootElement.AccessibleName = resources.GetString("cboFileName.RootElement.AccessibleName");
            this.cboFileName.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboFileName.RootElement.Alignment")));
            this.cboFileName.RootElement.AngleTransform = ((float)(resources.GetObject("cboFileName.RootElement.AngleTransform")));
            this.cboFileName.RootElement.FlipText = ((bool)(resources.GetObject("cboFileName.RootElement.FlipText")));
            this.cboFileName.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboFileName.RootElement.Margin")));
            this.cboFileName.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboFileName.RootElement.Text = resources.GetString("cboFileName.RootElement.Text");
            this.cboFileName.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboFileName.RootElement.TextOrientation")));
            this.cboFileName.SelectedTextValue = null;
            this.cboFileName.SuspendSelectionEvents = false;
            this.cboFileName.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboFileName_SelectedIndexChanged);
            // 
            // cboType
            // 
            resources.ApplyResources(this.cboType, "cboType");
            this.cboType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboType.Name = "cboType";
            // 
            // 
            // 
            this.cboType.RootElement.AccessibleDescription = resources.GetString("cboType.RootElement.AccessibleDescription");
            this.cboType.RootElement.AccessibleName = resources.GetString("cboType.RootElement.AccessibleName");
            this.cboType.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboType.RootElement.Alignment")));
            this.cboType.RootElement.AngleTransform = ((float)(resources.GetObject("cboType.RootElement.AngleTransform")));
            this.cboType.RootElement.FlipText = ((bool)(resources.GetObject("cboType.RootElement.FlipText")));
            this.cboType.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboType.RootElement.Margin")));
            this.cboType.RootElement.MinSize = new System.Drawing.Size(150, 20);
            this.cboType.RootElement.Text = resources.GetString("cboType.RootElement.Text");
            this.cboType.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboType.RootElement.TextOrientation")));
            this.cboType.SelectedTextValue = null;
            this.cboType.SuspendSelectionEvents = false;
            // 
            // lblCalibrationType
            // 
            this.lblCalibrationType.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblCalibrationType, "lblCalibrationType");
            this.lblCalibrationType.Name = "lblCalibrationType";
            // 
            // pnlUnits
            // 
            this.pnlUnits.Controls.Add(this.cboImportUnits);
            this.pnlUnits.Controls.Add(this.cboFOVUnits);
            resources.ApplyResources(this.pnlUnits, "pnlUnits");
            this.pnlUnits.Name = "pnlUnits";
            // 
            // cboImportUnits
            // 
            resources.ApplyResources(this.cboImportUnits, "cboImportUnits");
            this.cboImportUnits.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboImportUnits.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboImportUnits.Name = "cboImportUnits";
            // 
            // 
            // 
            this.cboImportUnits.RootElement.AccessibleDescription = resources.GetString("cboImportUnits.RootElement.AccessibleDescription");
            this.cboImportUnits.RootElement.AccessibleName = resources.GetString("cboImportUnits.RootElement.AccessibleName");
            this.cboImportUnits.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboImportUnits.RootElement.Alignment")));
            this.cboImportUnits.RootElement.AngleTransform = ((float)(resources.GetObject("cboImportUnits.RootElement.AngleTransform")));
            this.cboImportUnits.RootElement.FlipText = ((bool)(resources.GetObject("cboImportUnits.RootElement.FlipText")));
            this.cboImportUnits.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboImportUnits.RootElement.Margin")));
            this.cboImportUnits.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboImportUnits.RootElement.Text = resources.GetString("cboImportUnits.RootElement.Text");
            this.cboImportUnits.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboImportUnits.RootElement.TextOrientation")));
            this.cboImportUnits.SelectedTextValue = null;
            this.cboImportUnits.SuspendSelectionEvents = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tlpTrigger
            // 
            resources.ApplyResources(this.tlpTrigger, "tlpTrigger");
            this.tlpTrigger.Controls.Add(this.lblTriggerType, 0, 0);
            this.tlpTrigger.Controls.Add(this.cboTrigger, 0, 1);
            this.tlpTrigger.Controls.Add(this.lblTriggerDelay, 0, 2);
            this.tlpTrigger.Controls.Add(this.eicTriggerDelay, 0, 3);
            this.tlpTrigger.Controls.Add(this.lblTriggelInterval, 0, 4);
            this.tlpTrigger.Controls.Add(this.eicTriggerInterval, 0, 5);
            this.tlpTrigger.Name = "tlpTrigger";
            // 
            // lblTriggerType
            // 
            this.lblTriggerType.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTriggerType, "lblTriggerType");
            this.lblTriggerType.Name = "lblTriggerType";
            // 
            // lblTriggerDelay
            // 
            this.lblTriggerDelay.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTriggerDelay, "lblTriggerDelay");
            this.lblTriggerDelay.Name = "lblTriggerDelay";
            // 
            // lblTriggelInterval
            // 
            this.lblTriggelInterval.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTriggelInterval, "lblTriggelInterval");
            this.lblTriggelInterval.Name = "lblTriggelInterval";
            // 
            // tlpLighting
            // 
            resources.ApplyResources(this.tlpLighting, "tlpLighting");
            this.tlpLighting.Controls.Add(this.lblTargetBrightness, 0, 2);
            this.tlpLighting.Controls.Add(this.lblExposure, 1, 2);
            this.tlpLighting.Controls.Add(this.lblLightIntensity, 2, 2);
            this.tlpLighting.Controls.Add(this.ctlLightIntensity, 2, 3);
            this.tlpLighting.Controls.Add(this.ctlExposure, 1, 3);
            this.tlpLighting.Controls.Add(this.ctlTargetBrightnessTrackBar, 0, 3);
            this.tlpLighting.Controls.Add(this.lblSetExposureRegion, 0, 4);
            this.tlpLighting.Controls.Add(this.lblOptimalExposure, 1, 4);
            this.tlpLighting.Controls.Add(this.lblLightControlMode, 2, 4);
            this.tlpLighting.Controls.Add(this.ctlLightControlMode, 2, 5);
            this.tlpLighting.Controls.Add(this.btnCompute, 1, 5);
            this.tlpLighting.Controls.Add(this.btnExposureRegion, 0, 5);
            this.tlpLighting.Controls.Add(this.tlpExposure, 0, 0);
            this.tlpLighting.Name = "tlpLighting";
            // 
            // lblTargetBrightness
            // 
            this.lblTargetBrightness.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTargetBrightness, "lblTargetBrightness");
            this.lblTargetBrightness.Name = "lblTargetBrightness";
            // 
            // lblExposure
            // 
            this.lblExposure.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblExposure, "lblExposure");
            this.lblExposure.Name = "lblExposure";
            // 
            // lblLightIntensity
            // 
            this.lblLightIntensity.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblLightIntensity, "lblLightIntensity");
            this.lblLightIntensity.Name = "lblLightIntensity";
            // 
            // lblSetExposureRegion
            // 
            this.lblSetExposureRegion.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblSetExposureRegion, "lblSetExposureRegion");
            this.lblSetExposureRegion.Name = "lblSetExposureRegion";
            // 
            // lblOptimalExposure
            // 
            this.lblOptimalExposure.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblOptimalExposure, "lblOptimalExposure");
            this.lblOptimalExposure.Name = "lblOptimalExposure";
            // 
            // lblLightControlMode
            // 
            this.lblLightControlMode.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblLightControlMode, "lblLightControlMode");
            this.lblLightControlMode.Name = "lblLightControlMode";
            // 
            // btnCompute
            // 
            resources.ApplyResources(this.btnCompute, "btnCompute");
            this.btnCompute.Name = "btnCompute";
            // 
            // 
            // 
            this.btnCompute.RootElement.AccessibleDescription = resources.GetString("btnCompute.RootElement.AccessibleDescription");
            this.btnCompute.RootElement.AccessibleName = resources.GetString("btnCompute.RootElement.AccessibleName");
            this.btnCompute.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCompute.RootElement.Alignment")));
            this.btnCompute.RootElement.AngleTransform = ((float)(resources.GetObject("btnCompute.RootElement.AngleTransform")));
            this.btnCompute.RootElement.ControlBounds = new System.Drawing.Rectangle(240, 108, 192, 24);
            this.btnCompute.RootElement.FlipText = ((bool)(resources.GetObject("btnCompute.RootElement.FlipText")));
            this.btnCompute.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnCompute.RootElement.Margin")));
            this.btnCompute.RootElement.Text = resources.GetString("btnCompute.RootElement.Text");
            this.btnCompute.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnCompute.RootElement.TextOrientation")));
            // 
            // tlpExposure
            // 
            resources.ApplyResources(this.tlpExposure, "tlpExposure");
            this.tlpLighting.SetColumnSpan(this.tlpExposure, 3);
            this.tlpExposure.Controls.Add(this.rbAutoExposure, 0, 0);
            this.tlpExposure.Controls.Add(this.rbManualExposure, 1, 0);
            this.tlpExposure.Name = "tlpExposure";
            // 
            // rbAutoExposure
            // 
            this.rbAutoExposure.Checked = false;
            resources.ApplyResources(this.rbAutoExposure, "rbAutoExposure");
            this.rbAutoExposure.Name = "rbAutoExposure";
            // 
            // 
            // 
            this.rbAutoExposure.RootElement.AccessibleDescription = resources.GetString("rbAutoExposure.RootElement.AccessibleDescription");
            this.rbAutoExposure.RootElement.AccessibleName = resources.GetString("rbAutoExposure.RootElement.AccessibleName");
            this.rbAutoExposure.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rbAutoExposure.RootElement.Alignment")));
            this.rbAutoExposure.RootElement.AngleTransform = ((float)(resources.GetObject("rbAutoExposure.RootElement.AngleTransform")));
            this.rbAutoExposure.RootElement.ControlBounds = new System.Drawing.Rectangle(3, 3, 93, 18);
            this.rbAutoExposure.RootElement.FlipText = ((bool)(resources.GetObject("rbAutoExposure.RootElement.FlipText")));
            this.rbAutoExposure.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rbAutoExposure.RootElement.Margin")));
            this.rbAutoExposure.RootElement.Text = resources.GetString("rbAutoExposure.RootElement.Text");
            this.rbAutoExposure.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rbAutoExposure.RootElement.TextOrientation")));
            // 
            // rbManualExposure
            // 
            this.rbManualExposure.Checked = false;
            resources.ApplyResources(this.rbManualExposure, "rbManualExposure");
            this.rbManualExposure.Name = "rbManualExposure";
            // 
            // 
            // 
            this.rbManualExposure.RootElement.AccessibleDescription = resources.GetString("rbManualExposure.RootElement.AccessibleDescription");
            this.rbManualExposure.RootElement.AccessibleName = resources.GetString("rbManualExposure.RootElement.AccessibleName");
            this.rbManualExposure.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("rbManualExposure.RootElement.Alignment")));
            this.rbManualExposure.RootElement.AngleTransform = ((float)(resources.GetObject("rbManualExposure.RootElement.AngleTransform")));
            this.rbManualExposure.RootElement.ControlBounds = new System.Drawing.Rectangle(118, 3, 106, 18);
            this.rbManualExposure.RootElement.FlipText = ((bool)(resources.GetObject("rbManualExposure.RootElement.FlipText")));
            this.rbManualExposure.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("rbManualExposure.RootElement.Margin")));
            this.rbManualExposure.RootElement.Text = resources.GetString("rbManualExposure.RootElement.Text");
            this.rbManualExposure.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("rbManualExposure.RootElement.TextOrientation")));
            // 
            // tlpWhiteBalance
            // 
            resources.ApplyResources(this.tlpWhiteBalance, "tlpWhiteBalance");
            this.tlpWhiteBalance.Controls.Add(this.btnWhiteBalance, 0, 1);
            this.tlpWhiteBalance.Controls.Add(this.btnWhiteBalanceRegion, 0, 0);
            this.tlpWhiteBalance.Controls.Add(this.pnlWhiteBalanceWarning, 0, 2);
            this.tlpWhiteBalance.Name = "tlpWhiteBalance";
            // 
            // pnlWhiteBalanceWarning
            // 
            resources.ApplyResources(this.pnlWhiteBalanceWarning, "pnlWhiteBalanceWarning");
            this.pnlWhiteBalanceWarning.Name = "pnlWhiteBalanceWarning";
            this.pnlWhiteBalanceWarning.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlWhiteBalanceWarning_Paint);
            // 
            // tabCtrl
            // 
            resources.ApplyResources(this.tabCtrl, "tabCtrl");
            this.tabCtrl.Controls.Add(this.tbpTrigger);
            this.tabCtrl.Controls.Add(this.tbpFocus);
            this.tabCtrl.Controls.Add(this.tbpLighting);
            this.tabCtrl.Controls.Add(this.tbpWhiteBalance);
            this.tabCtrl.Controls.Add(this.tbpImage);
            this.tabCtrl.Name = "tabCtrl";
            // 
            // 
            // 
            this.tabCtrl.RootElement.AccessibleDescription = resources.GetString("tabCtrl.RootElement.AccessibleDescription");
            this.tabCtrl.RootElement.AccessibleName = resources.GetString("tabCtrl.RootElement.AccessibleName");
            this.tabCtrl.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("tabCtrl.RootElement.Alignment")));
            this.tabCtrl.RootElement.AngleTransform = ((float)(resources.GetObject("tabCtrl.RootElement.AngleTransform")));
            this.tabCtrl.RootElement.FlipText = ((bool)(resources.GetObject("tabCtrl.RootElement.FlipText")));
            this.tabCtrl.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("tabCtrl.RootElement.Margin")));
            this.tabCtrl.RootElement.Text = resources.GetString("tabCtrl.RootElement.Text");
            this.tabCtrl.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("tabCtrl.RootElement.TextOrientation")));
            this.tabCtrl.SelectedPage = this.tbpImage;
            this.tabCtrl.StripButtons = Telerik.WinControls.UI.StripViewButtons.All;
            // 
            // tbpTrigger
            // 
            this.tbpTrigger.Controls.Add(this.tlpTrigger);
            resources.ApplyResources(this.tbpTrigger, "tbpTrigger");
            this.tbpTrigger.Name = "tbpTrigger";
            // 
            // tbpFocus
            // 
            this.tbpFocus.Controls.Add(this.tlpFocus);
            resources.ApplyResources(this.tbpFocus, "tbpFocus");
            this.tbpFocus.Name = "tbpFocus";
            // 
            // tlpFocus
            // 
            resources.ApplyResources(this.tlpFocus, "tlpFocus");
            this.tlpFocus.Controls.Add(this.tlpFocusPosition, 1, 0);
            this.tlpFocus.Controls.Add(this.tlpAutofocus, 0, 0);
            this.tlpFocus.Name = "tlpFocus";
            // 
            // tlpFocusPosition
            // 
            resources.ApplyResources(this.tlpFocusPosition, "tlpFocusPosition");
            this.tlpFocusPosition.Controls.Add(this.lblFocusPosition, 0, 0);
            this.tlpFocusPosition.Controls.Add(this.ctlFocusDistance, 0, 2);
            this.tlpFocusPosition.Name = "tlpFocusPosition";
            // 
            // lblFocusPosition
            // 
            resources.ApplyResources(this.lblFocusPosition, "lblFocusPosition");
            this.lblFocusPosition.BackColor = System.Drawing.Color.Transparent;
            this.lblFocusPosition.Name = "lblFocusPosition";
            // 
            // tlpAutofocus
            // 
            resources.ApplyResources(this.tlpAutofocus, "tlpAutofocus");
            this.tlpAutofocus.Controls.Add(this.btnAutoFocusRegion, 0, 0);
            this.tlpAutofocus.Controls.Add(this.btnAutoFocus, 0, 1);
            this.tlpAutofocus.Controls.Add(this.chkAutofocusOnJobLoad, 0, 3);
            this.tlpAutofocus.Name = "tlpAutofocus";
            // 
            // tbpLighting
            // 
            this.tbpLighting.Controls.Add(this.tlpLighting);
            resources.ApplyResources(this.tbpLighting, "tbpLighting");
            this.tbpLighting.Name = "tbpLighting";
            // 
            // tbpWhiteBalance
            // 
            this.tbpWhiteBalance.Controls.Add(this.tlpWhiteBalance);
            resources.ApplyResources(this.tbpWhiteBalance, "tbpWhiteBalance");
            this.tbpWhiteBalance.Name = "tbpWhiteBalance";
            // 
            // tbpImage
            // 
            this.tbpImage.Controls.Add(this.pnlScrollImage);
            resources.ApplyResources(this.tbpImage, "tbpImage");
            this.tbpImage.Name = "tbpImage";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // cboTrigger
            // 
            resources.ApplyResources(this.cboTrigger, "cboTrigger");
            this.cboTrigger.ForceDisabled = false;
            this.cboTrigger.Name = "cboTrigger";
            // 
            // eicTriggerDelay
            // 
            resources.ApplyResources(this.eicTriggerDelay, "eicTriggerDelay");
            this.eicTriggerDelay.ForceDisabled = false;
            this.eicTriggerDelay.Name = "eicTriggerDelay";
            // 
            // eicTriggerInterval
            // 
            resources.ApplyResources(this.eicTriggerInterval, "eicTriggerInterval");
            this.eicTriggerInterval.ForceDisabled = false;
            this.eicTriggerInterval.Name = "eicTriggerInterval";
            // 
            // ctlFocusDistance
            // 
            resources.ApplyResources(this.ctlFocusDistance, "ctlFocusDistance");
            this.ctlFocusDistance.Name = "ctlFocusDistance";
            // 
            // btnAutoFocusRegion
            // 
            resources.ApplyResources(this.btnAutoFocusRegion, "btnAutoFocusRegion");
            this.btnAutoFocusRegion.ForceDisabled = false;
            this.btnAutoFocusRegion.Name = "btnAutoFocusRegion";
            this.btnAutoFocusRegion.TextUpdateEnabled = true;
            // 
            // btnAutoFocus
            // 
            resources.ApplyResources(this.btnAutoFocus, "btnAutoFocus");
            this.btnAutoFocus.ForceDisabled = false;
            this.btnAutoFocus.Name = "btnAutoFocus";
            this.btnAutoFocus.TextUpdateEnabled = true;
            // 
            // chkAutofocusOnJobLoad
            // 
            this.chkAutofocusOnJobLoad.CheckBoxText = null;
            resources.ApplyResources(this.chkAutofocusOnJobLoad, "chkAutofocusOnJobLoad");
            this.chkAutofocusOnJobLoad.ForceDisabled = false;
            this.chkAutofocusOnJobLoad.ListBoxText = "";
            this.chkAutofocusOnJobLoad.ListBoxToolTip = "";
            this.chkAutofocusOnJobLoad.Name = "chkAutofocusOnJobLoad";
            this.chkAutofocusOnJobLoad.UseCheckBoxText = false;
            // 
            // ctlLightIntensity
            // 
            resources.ApplyResources(this.ctlLightIntensity, "ctlLightIntensity");
            this.ctlLightIntensity.ForceDisabled = false;
            this.ctlLightIntensity.GetCalculatedExposure = null;
            this.ctlLightIntensity.Name = "ctlLightIntensity";
            this.ctlLightIntensity.TabStop = false;
            // 
            // ctlExposure
            // 
            resources.ApplyResources(this.ctlExposure, "ctlExposure");
            this.ctlExposure.ForceDisabled = false;
            this.ctlExposure.Name = "ctlExposure";
            // 
            // ctlTargetBrightnessTrackBar
            // 
            resources.ApplyResources(this.ctlTargetBrightnessTrackBar, "ctlTargetBrightnessTrackBar");
            this.ctlTargetBrightnessTrackBar.ForceDisabled = false;
            this.ctlTargetBrightnessTrackBar.Name = "ctlTargetBrightnessTrackBar";
            this.ctlTargetBrightnessTrackBar.TabStop = false;
            this.ctlTargetBrightnessTrackBar.ToolTipText = null;
            // 
            // ctlLightControlMode
            // 
            resources.ApplyResources(this.ctlLightControlMode, "ctlLightControlMode");
            this.ctlLightControlMode.ForceDisabled = false;
            this.ctlLightControlMode.Name = "ctlLightControlMode";
            // 
            // ctlImageAreaHeight
            // 
            resources.ApplyResources(this.ctlImageAreaHeight, "ctlImageAreaHeight");
            this.ctlImageAreaHeight.ForceDisabled = false;
            this.ctlImageAreaHeight.Name = "ctlImageAreaHeight";
            this.ctlImageAreaHeight.TabStop = false;
            // 
            // chkWindowMode
            // 
            this.chkWindowMode.CheckBoxText = null;
            resources.ApplyResources(this.chkWindowMode, "chkWindowMode");
            this.chkWindowMode.ForceDisabled = false;
            this.chkWindowMode.ListBoxText = "";
            this.chkWindowMode.ListBoxToolTip = "";
            this.chkWindowMode.Name = "chkWindowMode";
            this.chkWindowMode.UseCheckBoxText = false;
            // 
            // ctlFOVSize
            // 
            resources.ApplyResources(this.ctlFOVSize, "ctlFOVSize");
            this.ctlFOVSize.ForceDisabled = false;
            this.ctlFOVSize.Name = "ctlFOVSize";
            // 
            // cboFOVUnits
            // 
            resources.ApplyResources(this.cboFOVUnits, "cboFOVUnits");
            this.cboFOVUnits.ForceDisabled = false;
            this.cboFOVUnits.Name = "cboFOVUnits";
            // 
            // btnExposureRegion
            // 
            resources.ApplyResources(this.btnExposureRegion, "btnExposureRegion");
            this.btnExposureRegion.ForceDisabled = false;
            this.btnExposureRegion.Name = "btnExposureRegion";
            this.btnExposureRegion.TextUpdateEnabled = true;
            // 
            // btnWhiteBalance
            // 
            this.btnWhiteBalance.ForceDisabled = false;
            resources.ApplyResources(this.btnWhiteBalance, "btnWhiteBalance");
            this.btnWhiteBalance.Name = "btnWhiteBalance";
            this.btnWhiteBalance.TextUpdateEnabled = true;
            // 
            // btnWhiteBalanceRegion
            // 
            resources.ApplyResources(this.btnWhiteBalanceRegion, "btnWhiteBalanceRegion");
            this.btnWhiteBalanceRegion.ForceDisabled = false;
            this.btnWhiteBalanceRegion.Name = "btnWhiteBalanceRegion";
            this.btnWhiteBalanceRegion.TextUpdateEnabled = true;
            // 
            // LiteUIBaseSetUpImageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabCtrl);
            this.Name = "LiteUIBaseSetUpImageControl";
            this.pnlScrollImage.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlScrollImage)).EndInit();
            this.pnlScrollImage.ResumeLayout(false);
            this.tlpAcquisition.ResumeLayout(false);
            this.tlpAcquisition.PerformLayout();
            this.tpnlCalibrationMethod.ResumeLayout(false);
            this.tpnlCalibrationMethod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboType)).EndInit();
            this.pnlUnits.ResumeLayout(false);
            this.pnlUnits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboImportUnits)).EndInit();
            this.tlpTrigger.ResumeLayout(false);
            this.tlpTrigger.PerformLayout();
            this.tlpLighting.ResumeLayout(false);
            this.tlpLighting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCompute)).EndInit();
            this.tlpExposure.ResumeLayout(false);
            this.tlpExposure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbAutoExposure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbManualExposure)).EndInit();
            this.tlpWhiteBalance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrl)).EndInit();
            this.tabCtrl.ResumeLayout(false);
            this.tbpTrigger.ResumeLayout(false);
            this.tbpFocus.ResumeLayout(false);
            this.tlpFocus.ResumeLayout(false);
            this.tlpFocusPosition.ResumeLayout(false);
            this.tlpFocusPosition.PerformLayout();
            this.tlpAutofocus.ResumeLayout(false);
            this.tbpLighting.ResumeLayout(false);
            this.tbpWhiteBalance.ResumeLayout(false);
            this.tbpImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
