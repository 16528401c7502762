/*
 * Handles events for a job view form that hosts a sensor display, a filmstrip, a focus metric
 * control, a formula box and several toolbars. Handlers keep menus, toolbar buttons and toggle
 * actions in step with the display's edit commands, the focus, the toolbar visibility and the
 * image orientation. Connection handling takes a selected tool range stored by LoadSettings,
 * applies it when the connect completes, checks the login, syncs the job tag and switches the
 * active user. Dialogs opened through the view are tracked in mOpenDialogs from opening until they
 * close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using System.Drawing;
using System.Runtime.InteropServices;

using Cognex.Common;
using Cognex.Extensions;
using Cognex.Explorer;
using Cognex.InSight;
using Cognex.InSight.ExplorerPlugin;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Filmstrip;
using Cognex.InSight.Controls.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Authorization;
using Cognex.InSight.Controls.UserAccess;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Net.Internal;
using Cognex.InSight.Resources;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Cognex.InSight.Internal;

using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

#pragma warning disable 0618
#pragma warning disable 1591
namespace Cognex.Explorer.InSight.JobView
{
	/// <summary>
	/// The <see cref="JobViewForm"/> class implements an In-Sight Explorer content provider
	/// for displaying a running job and allowing the user to change job parameters and view results.
	/// </summary>
	public partial class JobViewForm : ViewForm, Cognex.Explorer.InSight.JobView.Internal.IJobView, Cognex.Explorer.InSight.JobView.Internal.IPaletteOwner, Cognex.Explorer.IToolWindowProvider, Cognex.Explorer.Demos.IDemoConfigurationViewForm,
        Cognex.InSight.Internal.ISolmetorEasyBuilderConnectionModeProvider
    {
        #region Results queue settings dialog

        /// <summary>
        /// Opens the results queue settings dialog on a service built from the sensor and the
        /// filmstrip's current options, and copies the edited options back into the filmstrip when
        /// the dialog closes.
        /// </summary>
        private void DoResultsQueueSettings()
        {
            // The service holds the working copy of the options, and the close handler reads the
            // result back from it.
            ResultsQueueSettingsService resultsQueuesSettingService = new ResultsQueueSettingsService(InSight, mFilmstrip.Options);
            ResultsQueueSettingsViewModel viewModel = new ResultsQueueSettingsViewModel(resultsQueuesSettingService, null);
            ResultsQueueSettingsDialog dlg = new ResultsQueueSettingsDialog(viewModel);
            // Lets the dialog pick cell references on the job display.
            dlg.CellReferenceSelector = new SolmetorInSightDisplayEditCellReference(Display);

            // Declared as null first so the lambda can refer to itself and unsubscribe when it
            // runs.
            FormClosedEventHandler dlgHandler = null;
            dlgHandler = (o, e) =>
            {
                // Options are written back on every close, whatever button closed the dialog.
                mFilmstrip.Options = resultsQueuesSettingService.Options;
                // Detaching here stops the handler from holding the dialog alive or running twice.
                dlg.FormClosed -= dlgHandler;
            };
            dlg.FormClosed += dlgHandler;

            // The handler is attached before the dialog opens, so a close during OpenDialog is
            // still caught.
            mDisplay.OpenDialog(dlg, true);
        }

        #endregion // Results queue settings dialog

        /// <summary>
        /// Shows a dialog owned by this form and tracks it in mOpenDialogs until Dialog_Closed
        /// removes it; modeless dialogs return at once, modal ones block until closed.
        /// </summary>
        public void OpenJobViewBasedDialog(Form dialog, bool modeless)
        {
            // The Contains check stops a dialog shown a second time from getting its Closed and
            // Load handlers attached twice.
            if (!mOpenDialogs.Contains(dialog))
            {
                mOpenDialogs.Add(dialog);
                dialog.Closed += this.Dialog_Closed;
                dialog.Load  += this.Dialog_Load;
            }
            //Unlike normal dialog, keep its owner to be JobViewForm
            dialog.Owner = this;

            //some dialogs can run simultaneously
            if (modeless)
            {
                // Show returns at once, so several modeless dialogs can be open together.
                dialog.Show();
            }
            else
            {
                // ShowDialog blocks until the dialog closes; Dialog_Closed has already removed it
                // from the list by the time this returns.
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Runs once per dialog: it unsubscribes itself on the first Load and does nothing else.
        /// </summary>
        private void Dialog_Load(object sender, EventArgs e)
        {
            Form form = (Form)sender;
            form.Load -= this.Dialog_Load;
        }

        /// <summary>
        /// Pairs with OpenJobViewBasedDialog: removes the closed dialog from the open list and
        /// detaches the handler, so reopening the same instance registers it afresh.
        /// </summary>
        private void Dialog_Closed(object sender, EventArgs e)
        {
            Form form = (Form)sender;
            mOpenDialogs.Remove(form);
            form.Closed -= this.Dialog_Closed;
        }

        /// <summary>
        /// Only a load that both loaded a job and succeeded triggers the job tag sync; a failed
        /// load or one without a job leaves the data untouched.
        /// </summary>
        private void mInSight_LoadCompleted(object sender, SolmetorLoadCompletedEventArgs e)
        {
            // Sync the job tag to FENVAVEL data once a job has been loaded successfully.
            if (e.JobLoaded && e.Succeeded)
            {
                SyncJobTagToFENVAVEL();
            }
        }

        /// <summary>
        /// Gives the display's recorder a callback that returns DefaultRecorderWatchCell on demand,
        /// so the recorder reads the current watch cell each time rather than a value fixed now.
        /// </summary>
        private void ConnectRecorder()
        {
            try
            {
                // With no display or no recorder there is nothing to hook, and the method returns
                // without a callback.
                if (mDisplay == null || mDisplay.Recorder == null)
                    return;

                mDisplay.Recorder.GetDefaultRecordWatchCell = 
                    delegate() 
                    { 
                        return DefaultRecorderWatchCell; 
                    };

            }
            catch
            {
            }
        }

        /// <summary>
        /// On form load, sets the View menu check marks and the toggle actions from the toolbars'
        /// actual visibility, since visibility set through an ActiveX property skips the action
        /// check functions.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // If the visibility is changed by an ActiveX property setting, then the check
            // function of the action that represents the toolbar visibility for the View menu
            // will not be called. So, call the check functions from here as well.
            mDisplay.Focus();
            // Each menu item mirrors GetVisible of its toolbar, so a toolbar hidden by a stored
            // property starts unchecked.
            mnuJobAuditToolBar.IsChecked = tbJobAudit.GetVisible();
            mnuJobDisplayToolBar.IsChecked = tbImage.GetVisible();
            mnuJobEditToolBar.IsChecked = tbJobEdit.GetVisible();
            mnuRecordPlaybackToolBar.IsChecked = tbRecordPlayback.GetVisible();
            mnuFormattingToolBar.IsChecked = tbFormat.GetVisible();

            // Calling the VisibleChanged handlers directly brings each toggle action up to date
            // even though no visibility event fired.
            tbJobAudit_VisibleChanged(this, EventArgs.Empty);
            tbJobEdit_VisibleChanged(this, EventArgs.Empty);
            tbImage_VisibleChanged(this, EventArgs.Empty);
            tbRecordPlayback_VisibleChanged(this, EventArgs.Empty);
            tbFormat_VisibleChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// When the display switches sensors, recomputes EasyBuilder availability, stores the new
        /// sensor on the form and refreshes the toolbar toggle actions.
        /// </summary>
        private void mDisplay_InSightChanged(object sender, EventArgs e)
        {
            SolmetorInSight inSight = mDisplay.InSight;

            // A null sensor counts as not EasyBuilder capable, so the action is disabled while no
            // sensor is attached.
            bool easyBuilderCapable = inSight == null ? false : inSight.GetInternalIsp().Settings.EZBuilderSupported;
            SolmetorAction.SetEnabled(ShowEasyBuilder, easyBuilderCapable);

            // Assigned after the EasyBuilder action is updated, so anything reacting to the
            // InSight setter already sees the right enabled state.
            this.InSight = inSight;

            tbJobAudit_VisibleChanged(this, EventArgs.Empty);
            tbJobEdit_VisibleChanged(this, EventArgs.Empty);
            tbImage_VisibleChanged(this, EventArgs.Empty);
            tbRecordPlayback_VisibleChanged(this, EventArgs.Empty);
            tbFormat_VisibleChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Finishes a connect begun by this view: restores the saved tool selection, then on
        /// success checks the sensor and the login, syncs the job tag and switches the active user
        /// before notifying the base class.
        /// </summary>
        private void mDisplay_ConnectCompleted(object sender, SolmetorConnectCompletedEventArgs e)
        {
            // Connect completions not started by this view, with mDisplayIsConnecting false, are
            // ignored entirely.
            if (mDisplayIsConnecting)
            {
                // Make sure a failure scenario has some initial state until it can be fully fleshed out.
                mDisplay.EnsureCellIsVisible(mSelectedToolRange.LastLocation);

                // An empty saved range only scrolls to its last location; a non-empty one also
                // becomes the current cell and the selection.
                if (!mSelectedToolRange.IsEmpty)
                {
                    mDisplay.CurrentCell = mSelectedToolRange.Location;
                    mDisplay.SelectedRange = mSelectedToolRange;
                }
                // Cleared after use so a later connect does not reapply a stale selection taken
                // from LoadSettings.
                mSelectedToolRange = SolmetorCellRange.Empty;

                // On a connect exception the sensor and login checks are skipped, but the
                // connecting flag is still cleared and the base class gets the exception.
                if (e.Exception == null)
                {
                    // Retrieve the sensor being referenced and double check it is valid and set into the
                    // job view.
                    SolmetorInSight inSight = mInSight;
                    // A missing sensor after a successful connect closes the view; this return
                    // also skips clearing mDisplayIsConnecting and the base notification.
                    if (inSight == null)
                    {
                        this.Close();
                        return;
                    }

                    ISolmetorConnectedUser connectedUser = SolmetorUserAccessFactory.ISEConnectedUser;
                    // The modify permission on "ISE.CFG" is passed to ShowResult along with the
                    // sensor's authentication result.
                    bool canModify = connectedUser.HasModifyPermission("ISE.CFG");

                    SolmetorAuthenticationResultDisplay.LoginResults loginResults = SolmetorAuthenticationResultDisplay.ShowResult(inSight.GetInternalIsp().AuthenticationResult, canModify, this);

                    // A failed or refused login closes the view and returns at once, so no
                    // job tag sync or user switch takes place.
                    if (loginResults == SolmetorAuthenticationResultDisplay.LoginResults.Failure)
                    {
                        this.Close();
                        return;
                    }

                    this.SyncJobTagToFENVAVEL();

                    // Makes the explorer's active user follow the user connected to this sensor.
                    mExplorer.ChangeActiveClassicUser(inSight.ConnectedUser);
                }

                mDisplayIsConnecting = false;

                // Runs after the connecting flag is cleared, before the base class is told of the
                // result.
                InitializeFilmstripIndex();

                base.OnConnectCompleted(e.Exception);
            }
        }

        /// <summary>
        /// Syncs the job tag for the current sensor; any exception is traced and reported as a
        /// warning box, so a failed sync never stops the load or connect that called it.
        /// </summary>
        private void SyncJobTagToFENVAVEL()
        {
            try
            {
                CustomPrivilegesSyncController.SyncJobTagToFenvavel(mExplorer, mInSight.GetInternalIsp(), this);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(Switch.TraceInfo, "Exception in SyncJobTagToFENVAVEL:" + ex);
                SolmetorMessageBox.Show(this, Cognex.InSight.JobView.Resources.JobView.FENVAVELJobTagSyncErrorMessage, Cognex.InSight.JobView.Resources.JobView.FENVAVELJobTagSyncErrorCaption,
                    SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
            }
        }

        /// <summary>
        /// Applies stored view settings to the display, filmstrip, focus metric control and connect
        /// state; a null table leaves everything unchanged.
        /// </summary>
        private void LoadSettings(Hashtable settings)
        {
            if (settings != null)
            {
                // Each value starts as the display's current setting, so a key missing from the
                // table keeps what the display already has.
                SolmetorDisplayZoom zoomMode = mDisplay.ImageZoomMode;
                double imageScale = mDisplay.ImageScale;
                SolmetorImageOrientation imageOrientation = mDisplay.ImageOrientation;
                float offsetX = mDisplay.ImageOffset.X;
                float offsetY = mDisplay.ImageOffset.Y;
                double gridOpac = mDisplay.GridOpacity;
                SolmetorInSightDisplayRecorder recorder = mDisplay.Recorder;

                // Zoom mode is parsed ignoring case, whereas the orientation parse below is case
                // sensitive.
                settings.SafeApply("ImageZoomMode", (object mode) => { zoomMode = (SolmetorDisplayZoom)Enum.Parse(typeof(SolmetorDisplayZoom), mode.ToString(), true); });
                // Numbers are parsed with the invariant culture, so a stored "1.5" reads the same
                // whatever the user's locale.
                settings.SafeApply("ImageScale", (object scale) => { imageScale = Double.Parse(scale as string, CultureInfo.InvariantCulture); });
                bool imageSettingSet = settings.SafeApply("ImageOrientation", (object orientation) => { imageOrientation = (SolmetorImageOrientation)Enum.Parse(typeof(SolmetorImageOrientation), orientation.ToString()); });
                // Offsets are read only when SafeApply reports the orientation entry applied,
                // since an offset only fits the orientation it was saved with.
                if (imageSettingSet)
                {
                    settings.SafeApply("ImageOffsetX", (object x) => { offsetX = float.Parse(x as string, CultureInfo.InvariantCulture); });
                    settings.SafeApply("ImageOffsetY", (object y) => { offsetY = float.Parse(y as string, CultureInfo.InvariantCulture); });
                }
                // Orientation is set before zoom mode, and scale and offset only when zoom mode is
                // None, because other zoom modes set the scale themselves.
                mDisplay.ImageOrientation = imageOrientation;
                mDisplay.ImageZoomMode = zoomMode;
                if (zoomMode == SolmetorDisplayZoom.None)
                {
                    mDisplay.ImageScale = imageScale;
                    mDisplay.ImageOffset = new PointF(offsetX, offsetY);
                }
                // Hiding the filmstrip also collapses its split panel, so the display takes the
                // freed space.
                settings.SafeApply("FilmstripVisible", (object visible) => { bool show = Boolean.Parse(visible as string); mFilmstrip.Visible = show; mSplitContainer.Panel2Collapsed = !show; });
                settings.SafeApply("FocusMetricVisible", (object visible) => { bool show = Boolean.Parse(visible as string); mFocusMetricControl.Visible = show; });
                // Held until mDisplay_ConnectCompleted applies and clears it.
                settings.SafeApply("SelectedToolRange", (object range) => { mSelectedToolRange = (SolmetorCellRange)range; });
                // Both filmstrip indexes are kept only while the filmstrip exists and is enabled;
                // otherwise the stored values are dropped.
                settings.SafeApply("FilmstripStartIndex", (object startIndex) => { if (mFilmstrip != null && mFilmstrip.Enabled) mInitialFilmstripStartIndex = (int)startIndex; });
                settings.SafeApply("FilmstripSelectedIndex", (object index) => { if (mFilmstrip != null && mFilmstrip.Enabled) mInitialFilmstripIndex = (int)index; });
            }
        }

        /// <summary>
        /// When the display returns to its normal state while the formula box has focus, focus goes
        /// back to the display.
        /// </summary>
        private void mDisplay_StateChanged(object sender, EventArgs e)
        {
            // After pressing Escape in SolmetorDisplay, the formula has been clears, and
            // the non-empty cell is restored. If focus is in the formula box, shift
            // it back to the display control.
            if (mDisplay.State == SolmetorDisplayState.Normal && ftbFormula.Focused)
            {
                // Move the focus back to the visual tool we were just editing.
                mDisplay.Focus();
            }
        }

        /// <summary>
        /// Clamps the formula box to a minimum height of 18 while it has a positive width; for
        /// example 200 by 12 becomes 200 by 18, while a zero-width box is left alone.
        /// </summary>
        private void ftbFormula_SizeChanged(object sender, EventArgs e)
        {
            // Keep the subsequent resizing computations from crashing when the formula
            // box has a bogus size.
            Size sz = ftbFormula.Size;
            if (sz.Width > 0 && sz.Height < 18)
            {
                ftbFormula.Size = new Size(sz.Width, 18);
            }
        }

        /// <summary>
        /// Each toolbar VisibleChanged handler sets its View toggle action to whether the toolbar
        /// is actually visible.
        /// </summary>
        private void tbFormat_VisibleChanged(object sender, EventArgs e)
        {
            SolmetorActionToggle.SetActivated(ViewToolBarFormat, tbFormat.GetVisible());
        }

        private void tbJobEdit_VisibleChanged(object sender, EventArgs e)
        {
            SolmetorActionToggle.SetActivated(ViewToolBarJobEdit, tbJobEdit.GetVisible());
        }

        private void tbJobAudit_VisibleChanged(object sender, EventArgs e)
        {
            SolmetorActionToggle.SetActivated(ViewToolBarJobAudit, tbJobAudit.GetVisible());
        }
        private void tbImage_VisibleChanged(object sender, EventArgs e)
        {
            SolmetorActionToggle.SetActivated(ViewToolBarImage, tbImage.GetVisible());
        }

        private void tbRecordPlayback_VisibleChanged(object sender, EventArgs e)
        {
            SolmetorActionToggle.SetActivated(ViewToolBarRecordPlayback, tbRecordPlayback.GetVisible());
        }

        /// <summary>
        /// The null and disposed checks let this run safely during teardown, when the filmstrip or
        /// the action may be gone.
        /// </summary>
        private void mFilmstrip_VisibleChanged(object sender, EventArgs e)
        {
            if (ViewFilmstrip != null && mFilmstrip != null && !mFilmstrip.IsDisposed)
            {
                SolmetorActionToggle.SetActivated(ViewFilmstrip, mFilmstrip.Visible);
            }
        }

        /// <summary>
        /// Same guards as the visibility handler before UpdateFilmstripModeOption reads the
        /// filmstrip.
        /// </summary>
        private void mFilmstrip_ModeChanged(object sender, EventArgs e)
        {
            if (ViewFilmstrip != null && mFilmstrip != null && !mFilmstrip.IsDisposed)
            {
                UpdateFilmstripModeOption();
            }
        }

        private void mFocusMetricControl_VisibleChanged(object sender, EventArgs e)
        {
            if (ViewFocusMetric != null && mFocusMetricControl != null && !mFocusMetricControl.IsDisposed)
            {
                SolmetorActionToggle.SetActivated(ViewFocusMetric, mFocusMetricControl.Visible);
            }
        }

        /// <summary>
        /// Copies the global option onto the display whenever the option changes.
        /// </summary>
        private void Options_ConfirmOnlineTransitionsChanged(object sender, EventArgs e)
        {
            mDisplay.ConfirmOnlineTransitions = JobViewOptions.Options.ConfirmOnlineTransitions;
        }

        /// <summary>
        /// Stores the new global lock setting, then pushes it to the sensor if one is connected.
        /// </summary>
        private void Options_LockedConnectionsChanged(object sender, EventArgs e)
        {
            mLockConnection = JobViewOptions.Options.LockedConnections;

            UpdateLockedConnection();
        }

        /// <summary>
        /// Reapplies the stored lock setting whenever the connection changes, so a new connection
        /// also gets it.
        /// </summary>
        private void mDisplay_ConnectedChanged(object sender, EventArgs e)
        {
            UpdateLockedConnection();
        }

        /// <summary>
        /// Sets the sensor's exclusive connection flag from mLockConnection only while connected to
        /// a sensor; a network exception is swallowed, leaving the sensor as it was.
        /// </summary>
        private void UpdateLockedConnection()
        {
            if (mDisplay.Connected && mDisplay.InSight != null)
            {
                try
                {
                    mDisplay.InSight.ExclusiveConnection = mLockConnection;
                }
                catch (SolmetorNetworkException)
                {
                }
            }
        }

        /// <summary>
        /// Saves the display's grid opacity into this sensor's entry in the global options,
        /// creating the entry with the current recorder and filmstrip options when none exists yet.
        /// </summary>
        private void mDisplay_GridOpacityChanged(object sender, EventArgs e)
        {
            JobViewSensorOptions sensor = JobViewOptions.Options.FindSensorOptions(this.Sensor.SensorID);
            if (sensor != null)
            {
                sensor.GridOpacity = mDisplay.GridOpacity;
            }
            else
            {
                if (mFilmstrip.Options != null)
                {
                    sensor = new JobViewSensorOptions(
                        this.Sensor.SensorID,
                        mDisplay.GridOpacity,
                        mDisplay.Recorder.Options,
                        mFilmstrip.Options,
                        false);
                }
                else
                {
                    sensor = new JobViewSensorOptions(
                        this.Sensor.SensorID,
                        mDisplay.GridOpacity,
                        mDisplay.Recorder.Options,
                        null,
                        false);
                }
                // A new entry is added only when no entry for this sensor ID was found, so each
                // sensor ID gets at most one entry from here.
                JobViewOptions.Options.SensorOptions.Add(sensor);
            }
        }

        /// <summary>
        /// Called when the availability of cutting from this view form has been changed.
        /// </summary>
        protected override void OnCutEnabledChanged()
        {
            // Menu item and toolbar button are enabled together from the single CutEnabled value
            // before the base class is told.
            bool enable = CutEnabled;
            mnuCut.Enabled = enable;
            tbbCut.Enabled = enable;
            base.OnCutEnabledChanged();
        }

        /// <summary>
        /// Called when the availability of copying from this view form has been changed.
        /// </summary>
        protected override void OnCopyEnabledChanged()
        {
            bool enable = CopyEnabled;
            mnuCopy.Enabled = enable;
            tbbCopy.Enabled = enable;
            base.OnCopyEnabledChanged();
        }

        /// <summary>
        /// Called when the availability of pasting into this view form has been changed.
        /// </summary>
        protected override void OnPasteEnabledChanged()
        {
            bool enable = PasteEnabled;
            mnuPaste.Enabled = enable;
            tbbPaste.Enabled = enable;
            base.OnPasteEnabledChanged();
        }

        /// <summary>
        /// Clear Contents is enabled only while the command allows it and the display has focus;
        /// with focus elsewhere the menu item stays disabled.
        /// </summary>
        private void OnClearContentsEnabledChanged()
        {
            bool enable = mDisplay.Edit.ClearContents.Enabled && mDisplay.Focused;
            mnuClearContents.Enabled = enable;
        }

        /// <summary>
        /// The display's edit command EnabledChanged events route into the matching override, so
        /// the menu and toolbar track the command.
        /// </summary>
        private void Cut_EnabledChanged(object sender, EventArgs e)
        {
            OnCutEnabledChanged();
        }

        private void Copy_EnabledChanged(object sender, EventArgs e)
        {
            OnCopyEnabledChanged();
        }

        private void Paste_EnabledChanged(object sender, EventArgs e)
        {
            OnPasteEnabledChanged();
        }

        private void DeleteCellsOrRowsOrColumns_EnabledChanged(object sender, EventArgs e)
        {
            OnDeleteEnabledChanged();
        }
        /// <summary>
        /// Focus enters the display, so every edit command's menu state is recomputed, Clear
        /// Contents included since it depends on focus.
        /// </summary>
        private void mDisplay_GotFocus(object sender, EventArgs e)
        {
            OnCutEnabledChanged();
            OnCopyEnabledChanged();
            OnPasteEnabledChanged();
            OnDeleteEnabledChanged();
            OnClearContentsEnabledChanged();
        }
        /// <summary>
        /// Same refresh on losing focus, which disables Clear Contents.
        /// </summary>
        private void mDisplay_LostFocus(object sender, EventArgs e)
        {
            OnCutEnabledChanged();
            OnCopyEnabledChanged();
            OnPasteEnabledChanged();
            OnDeleteEnabledChanged();
            OnClearContentsEnabledChanged();
        }
        /// <summary>
        /// A change in the cell format command refreshes both the foreground and background image
        /// buttons.
        /// </summary>
        private void OpenCellFormatDialog_EnabledChanged(object sender, EventArgs e)
        {
            UpdateForegroundImage();
            UpdateBackgroundImage();
        }

        /// <summary>
        /// With the display focused, runs the display's Clear Contents command and shows any error;
        /// otherwise sends WM_CLEAR to the focused window so a text control clears its own
        /// selection.
        /// </summary>
        private void mnuClearContents_Activate(object sender, EventArgs e)
        {
            if (mDisplay.Focused)
            {
                try
                {
                    mDisplay.Edit.ClearContents.Execute();
                }
                catch (Exception exception)
                {
                    SolmetorAction.ShowError(exception);
                }
            }
            else
            {
                SendMessage(new HandleRef(this, GetFocus()), WM_CLEAR, IntPtr.Zero, IntPtr.Zero);
            }

        }

        private void ClearContents_EnabledChanged(object sender, EventArgs e)
        {
            OnClearContentsEnabledChanged();
        }

        /// <summary>
        /// Playback is stopped when the Play command becomes disabled while playing, so the
        /// recorder never stays active with Play unavailable.
        /// </summary>
        private void Play_EnabledChanged(object sender, EventArgs e)
        {
            if (mDisplay.Recorder.PlayActive && !mDisplay.Edit.Play.Enabled)
            {
                mDisplay.Recorder.PlayActive = false;
            }
        }
        private void mnuImageNormal_Activate(object sender, EventArgs e)
        {
            mDisplay.ImageOrientation = SolmetorImageOrientation.Normal;
        }

        private void mnuImageRotateClockwise90_Activate(object sender, EventArgs e)
        {
            mDisplay.ImageOrientation = SolmetorImageOrientation.RotateClockwise90;
        }

        private void mnuImageRotate180_Activate(object sender, EventArgs e)
        {
            mDisplay.ImageOrientation = SolmetorImageOrientation.Rotate180;
        }

        private void mnuImageRotateCounterclockwise90_Activate(object sender, EventArgs e)
        {
            mDisplay.ImageOrientation = SolmetorImageOrientation.RotateCounterclockwise90;
        }

        /// <summary>
        /// Before the orientation menu opens, checks the one item that matches the display's
        /// current orientation.
        /// </summary>
        private void mnuImageOrientation_BeforePopup(object sender, EventArgs e)
        {
            mnuImageNormal.IsChecked = mDisplay.ImageOrientation == SolmetorImageOrientation.Normal;
            mnuImageRotateClockwise90.IsChecked = mDisplay.ImageOrientation == SolmetorImageOrientation.RotateClockwise90;
            mnuImageRotate180.IsChecked = mDisplay.ImageOrientation == SolmetorImageOrientation.Rotate180;
            mnuImageRotateCounterclockwise90.IsChecked = mDisplay.ImageOrientation == SolmetorImageOrientation.RotateCounterclockwise90;
        }

        /// <summary>
        /// All four orientation items follow the single NextImageOrientation enabled state, and the
        /// toolbar icon is refreshed to match.
        /// </summary>
        private void NextImageOrientation_EnabledChanged(object sender, EventArgs e)
        {
            bool enable = mDisplay.Edit.NextImageOrientation.Enabled;
            mnuImageNormal.Enabled = enable;
            mnuImageRotateClockwise90.Enabled = enable;
            mnuImageRotate180.Enabled = enable;
            mnuImageRotateCounterclockwise90.Enabled = enable;
            UpdateImageOrientationIcon();
        }

        private void mDisplay_ImageOrientationChanged(object sender, EventArgs e)
        {
            UpdateImageOrientationIcon();
        }

        /// <summary>
        /// Picks the orientation button icon as an even offset from
        /// mDefaultImageOrientationImageIndex, one step lower when the button is disabled; with a
        /// default of 10, Rotate180 gives 14 when enabled and 13 when disabled.
        /// </summary>
        private void UpdateImageOrientationIcon()
        {
            // An orientation not listed leaves the index as it is before the disabled check.
            switch (mDisplay.ImageOrientation)
            {
                case SolmetorImageOrientation.Normal:
                    tbbImageOrientation.ImageIndex = mDefaultImageOrientationImageIndex;
                    break;
                case SolmetorImageOrientation.RotateClockwise90:
                    tbbImageOrientation.ImageIndex = mDefaultImageOrientationImageIndex + 2;
                    break;
                case SolmetorImageOrientation.Rotate180:
                    tbbImageOrientation.ImageIndex = mDefaultImageOrientationImageIndex + 4;
                    break;
                case SolmetorImageOrientation.RotateCounterclockwise90:
                    tbbImageOrientation.ImageIndex = mDefaultImageOrientationImageIndex + 6;
                    break;
            }

            // Gray out the icon image when the command is disabled.
            if (!tbbImageOrientation.Enabled)
            {
                tbbImageOrientation.ImageIndex--;
            }
        }

        /// <summary>
        /// The edit toolbar stretches across only while the formula box is shown.
        /// </summary>
        private void ftbFormula_VisibleChanged(object sender, EventArgs e)
        {
            tbJobEdit.StretchHorizontally = ftbFormula.Visible;
        }

        private void mnuFile_BeforePopup(object sender, EventArgs e)
        {
        }

        private void JobViewForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, Cognex.InSight.JobView.Resources.JobView.JobViewHelpTopic);
        }

        /// <summary>
        /// When the form is activated, the explorer's active user switches to this sensor's
        /// connected user, if both exist.
        /// </summary>
        private void OnActivated(object sender, EventArgs eventArgs)
        {
            if (this.InSight != null && mExplorer != null)
            {
                mExplorer.ChangeActiveClassicUser(this.InSight.ConnectedUser);
            }
        }

        private void mDisplay_TextScaleModeChanged(int index)
        {
            updateTextScaleMode();
        }

        /// <summary>
        /// Before the text scale menu opens, checks the item that matches the display's default
        /// mode.
        /// </summary>
        private void mnuTextScaleMode_BeforePopup(object sender, EventArgs e)
        {
            mnuTextScaleModeFixed.IsChecked = (mDisplay.DefaultTextScaleMode == SolmetorInSightDisplay.TextScaleModeType.TextScaleModeFixedSize);
            mnuTextScaleModeScale.IsChecked = (mDisplay.DefaultTextScaleMode == SolmetorInSightDisplay.TextScaleModeType.TextScaleModeScaleWithZoom);
            mnuTextScaleModeShrink.IsChecked = (mDisplay.DefaultTextScaleMode == SolmetorInSightDisplay.TextScaleModeType.TextScaleModeShringWithZoom);
        }

        /// <summary>
        /// Each mode item sets the display's default mode and refreshes the menu and toolbar icons
        /// at once.
        /// </summary>
        private void mnuTextScaleModeFixed_Activate(object sender, EventArgs e)
        {
            mDisplay.DefaultTextScaleMode = SolmetorInSightDisplay.TextScaleModeType.TextScaleModeFixedSize;
            updateTextScaleMode();
        }

        private void mnuTextScaleModeShrink_Activate(object sender, EventArgs e)
        {
            mDisplay.DefaultTextScaleMode = SolmetorInSightDisplay.TextScaleModeType.TextScaleModeShringWithZoom;
            updateTextScaleMode();
        }

        private void mnuTextScaleModeScale_Activate(object sender, EventArgs e)
        {
            mDisplay.DefaultTextScaleMode = SolmetorInSightDisplay.TextScaleModeType.TextScaleModeScaleWithZoom;
            updateTextScaleMode();
        }

        private void SetTextScaleMode_EnabledChanged(object sender, EventArgs e)
        {
            updateTextScaleMode();
        }

        /// <summary>
        /// Enables or disables the three mode items together and picks each icon as the higher
        /// index of a pair when enabled, the lower when disabled, such as 421 or 420 for fixed
        /// size.
        /// </summary>
        private void updateTextScaleMode()
        {
            bool enable = mDisplay.Edit.SetTextScaleMode.Enabled;

            mnuTextScaleModeFixed.Enabled = enable;
            mnuTextScaleModeFixed.ImageIndex = enable ? 421 : 420;
            mnuTextScaleModeScale.Enabled = enable;
            mnuTextScaleModeScale.ImageIndex = enable ? 423 : 422;
            mnuTextScaleModeShrink.Enabled = enable;
            mnuTextScaleModeShrink.ImageIndex = enable ? 425 : 424;

            // The toolbar button takes the icon and tooltip of the current mode; a mode not listed
            // leaves them unchanged.
            switch (mDisplay.DefaultTextScaleMode)
            {
                case SolmetorInSightDisplay.TextScaleModeType.TextScaleModeScaleWithZoom:
                    tbbTextScaleMode.ImageIndex = enable ? 423 : 422;
                    tbbTextScaleMode.ToolTipText = Cognex.InSight.JobView.Resources.JobView.TextScaleModeScale;
                    break;
                case SolmetorInSightDisplay.TextScaleModeType.TextScaleModeShringWithZoom:
                    tbbTextScaleMode.ImageIndex = enable ? 425 : 424;
                    tbbTextScaleMode.ToolTipText = Cognex.InSight.JobView.Resources.JobView.TextScaleModeShrink;
                    break;
                case SolmetorInSightDisplay.TextScaleModeType.TextScaleModeFixedSize:
                    tbbTextScaleMode.ImageIndex = enable ? 421 : 420;
                    tbbTextScaleMode.ToolTipText = Cognex.InSight.JobView.Resources.JobView.TextScaleModeFixed;
                    break;
            }
        }

        /// <summary>
        /// Updates the record button and menu item for the new toggle state and starts or stops the
        /// blinking timer; OR-ing in 1 when enabled gives 341 for on and 339 for off.
        /// </summary>
        private void tbbRecord_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            // Reads the off-state texts from this form's resources, so they come back to the texts
            // stored with the form after recording ends.
            System.Resources.ResourceManager resManager = new System.Resources.ResourceManager(typeof(JobViewForm));
            int icon;
            if (this.tbbRecord.ToggleState == ToggleState.On)
            {
                icon = 340 | (this.tbbRecord.Enabled ? 0x1 : 0x0);
                this.tbbRecord.ToolTipText = Cognex.InSight.JobView.Resources.JobView.StopRecording;
                this.mnuRecord.Text = Cognex.InSight.JobView.Resources.JobView.StopRecording;
                this.mnuRecord.ToolTipText = "";
                // The timer drives RecordIconTimer_Tick, which blinks the icon only while
                // recording is on.
                this.mRecordIconTimer.Start();
            }
            else
            {
                icon = 338 | (this.tbbRecord.Enabled ? 0x1 : 0x0);
                this.tbbRecord.ToolTipText = resManager.GetString("tbbRecord.ToolTipText");
                this.mnuRecord.Text = resManager.GetString("mnuRecord.Text");
                this.mnuRecord.ToolTipText = "";
                this.mRecordIconTimer.Stop();
            }
            this.tbbRecord.ImageIndex = icon;
            this.mnuRecord.ImageIndex = icon;
        }

        /// <summary>
        /// Switches the record icon between its two pairs on each tick; enabled, it goes 341, 339,
        /// 341 and so on, since any index of 340 or above switches down to the lower pair.
        /// </summary>
        private void RecordIconTimer_Tick(object sender, EventArgs e)
        {
            int icon;

            if (this.tbbRecord.ImageIndex >= 340)
            {
                icon = 338 | (this.tbbRecord.Enabled? 0x1 : 0x0);
            }
            else
            {
                icon = 340 | (this.tbbRecord.Enabled ? 0x1 : 0x0);
            }
            this.tbbRecord.ImageIndex = icon;
            this.mnuRecord.ImageIndex = icon;
        }

        /// <summary>
        /// Updates the play button and menu item for the recorder's play state; when enabled,
        /// playing gives 297 with the Pause text and stopped gives 295 with the resource texts.
        /// </summary>
        private void PlayActiveChanged(object sender, EventArgs e)
        {
            System.Resources.ResourceManager resManager = new System.Resources.ResourceManager(typeof(JobViewForm));
            int icon;
            if (this.mDisplay.Recorder.PlayActive)
            {
                icon = 296 | (this.tbbPlay.Enabled ? 0x1 : 0x0);
                this.tbbPlay.ToolTipText = Cognex.InSight.JobView.Resources.JobView.Pause;
                this.mnuPlay.Text = Cognex.InSight.JobView.Resources.JobView.Pause;
                this.mnuPlay.ToolTipText = "";
            }
            else
            {
                icon = 294 | (this.tbbPlay.Enabled ? 0x1 : 0x0);
                this.tbbPlay.ToolTipText = resManager.GetString("tbbPlay.ToolTipText");
                this.mnuPlay.Text = resManager.GetString("mnuPlay.Text");
                this.mnuPlay.ToolTipText = "";
            }
            this.tbbPlay.ImageIndex = icon;
            this.mnuPlay.ImageIndex = icon;
        }
    }
}
