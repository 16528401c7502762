/*
 * Runs the test-run validation for every connection in a system group, shows per-system and
 * per-result outcomes, and lets the user repair failed results and save repaired jobs. The
 * constructor calls InitializeValidation, which builds two index-aligned lists, _systemConnections
 * and _valInfo, and rebuilds them whenever a connection becomes connected. The Start button calls
 * ExecuteValidation, which runs each runnable system in turn on the UI thread;
 * Application.DoEvents in the progress callback lets a second click act as Stop. UpdateDetails
 * fills the list lazily and the selection handler inserts explanation rows under the chosen
 * result. The field _systemIndex is a shared cursor read by UpdateImageView, IsSummaryFolder and
 * ShowAssociatedImage, so callers set it first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.ComponentModel.Implementation.SystemGroup;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.Utilities;
using Cognex.Telvaren.PlugIn.TestRun.Properties;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.PlugIn.TestRun
{
    using Strings = Cognex.Telvaren.PlugIn.TestRun.Properties.Strings; // a global Strings (120) would be found before the file's usings
    /// <summary>
    /// Provide UI to let user execute the test run for a System Group.
    /// </summary>
    internal partial class TelvarenTestRunPlugInScreen : TelvarenScreen
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenTestRunPlugInScreen"/> class.
        /// </summary>
        /// <param name="settings">The settings of the plug in.</param>
        /// <param name="sysGroup">The system group of systems you wish to do recipe validation on.</param>
        public TelvarenTestRunPlugInScreen(TelvarenTestRunPlugInSettings settings, TelvarenSystemGroup sysGroup)
        {
            // Must run first: every control touched below is created here.
            InitializeComponent();

            // May be null; InitializeValidation then leaves both lists empty and the Start button
            // disabled.
            this._systemGroup = sysGroup;
            this._settings = settings;
            // Built once from the plug-in settings; its Folder is reassigned from
            // GetSaveLogLocation each time a log is opened, in LogDetails and after a repair.
            this._logSettings = new TelvarenValidationLog.Settings(_settings.MaxNumberOfLogFiles, null, _settings.SaveLogUserName, _settings.SaveLogUserPassword, _settings.SaveLogUserDomain, _settings.SaveLogBaseFileName);

            // Stays disabled until InitializeValidation finds at least one connection.
            btnValidate.Enabled = false;
            // Attached in code rather than in the designer, and detached again in OnClosed.
            lstDetails.SelectionChanged += new EventHandler(lstDetails_SelectionChanged);
            lstDetails.ViewportChanged += new EventHandler(lstDetails_ViewportChanged);
            // _detailLevel starts at None, so this first layout hides the list and gives the image
            // nearly the full height of grpAlign.
            PositionControls();

            // Reads each system's validation specification and picks the system that is shown
            // first.
            InitializeValidation();

            // Let's do a little extra cleanup...
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the screen runs unlicensed (shows the demo warning).
        /// </summary>
        /// <value><c>true</c> if unlicensed; otherwise, <c>false</c>.</value>
        public bool Unlicensed
        {  
            // The warning label's visibility is the only storage for this flag.
            get { return lblDemoWarning.Visible; }
            set { lblDemoWarning.Visible = value; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes the validation status. (This is needed any time any connection state may change.)
        /// </summary>
        private void InitializeValidation()
        {
            // Any failure leaves the screen in the FAULT state built in the catch block instead of
            // half initialized.
            try
            {
                // Clear the progress bar, LED and Start button first; they are turned back on only
                // when a system is found.
                pbr_Validate.Value = 0;
                ledStatus.State = false;
                btnValidate.Enabled = false;
                // Both lists are rebuilt from scratch on every call, so stale entries from an
                // earlier connection state never remain.
                _systemConnections.Clear();
                _valInfo.Clear();

                // Determine which systems can be made available to run tests and set up validation data accordingly.
                int firstOK = -1;
                // With no group or no connections the loop is skipped, both lists stay empty and
                // the Start button remains disabled.
                if (_systemGroup != null && _systemGroup.Connections.Length > 0)
                {
                    for (int i = 0; i < _systemGroup.Connections.Length; i++)
                    {
                        TelvarenSystemConnection syscon = _systemGroup.Connections[i];
                        // A connection with no connected system gets a null entry so that _valInfo
                        // index i still matches _systemConnections index i.
                        TelvarenValidationInfo valInfo = (syscon == null || syscon.ConnectedSystem == null) ? null : ReadValidationSpecification(syscon.ConnectedSystem);

                        // Added before CanRun is called below, because CanRun reads _valInfo at
                        // the same index.
                        _valInfo.Add(valInfo);
                        _systemConnections.Add(syscon);
                        // Removing before adding keeps repeated calls from stacking duplicate
                        // handlers; both events go to the same handler.
                        syscon.ConnectedSystemChanged -= new EventHandler(syscon_ConnectedSystemChanged);
                        syscon.ConnectionStateChanged -= new EventHandler(syscon_ConnectedSystemChanged);
                        syscon.ConnectedSystemChanged += new EventHandler(syscon_ConnectedSystemChanged);
                        syscon.ConnectionStateChanged += new EventHandler(syscon_ConnectedSystemChanged);

                        // Remembers only the first runnable system. Example: connections [offline,
                        // runnable, runnable] give firstOK = 1.
                        if (firstOK < 0 && CanRun(i))
                        {
                            firstOK = i;
                        }
                    }
                }

                if (_systemConnections.Count > 0)
                {
                    // When no system is runnable, firstOK stays -1 and the first connection is
                    // shown instead.
                    _systemIndex = Math.Max(firstOK, 0);
                    // The view is created only once; later calls just retarget it through
                    // UpdateImageView.
                    if (vwImage.View == null)
                    {
                        vwImage.View = new TelvarenSystemConnectionView(_systemConnections[_systemIndex], true, true, false, false, TelvarenStatusLevelStyle.Default);
                    }
                    // Relies on _systemIndex having just been set.
                    UpdateImageView();
                    LoadSystemSettings(_systemConnections[_systemIndex].ConnectedSystem);
                    ledStatus.State = true;
                    // Resets the button to its Start look in case an earlier run left it as Stop.
                    btnValidate.Text = Strings.Start;
                    btnValidate.TelvarenButtonImage = TelvarenImage.CacheBitmap(Resources.TestRunStart);
                    btnValidate.Enabled = true;
                    btnDone.Enabled = true;
                }

                // Resize the repaired flags to the new system count, keeping the flags of leading
                // systems. Example: 3 old flags and 2 systems copy the first 2; the initial empty
                // array copies nothing.
                bool[] newRepairedInfo = _testRepaired;
                _testRepaired = new bool[_valInfo.Count];
                Array.Copy(newRepairedInfo, _testRepaired, Math.Min(newRepairedInfo.Length, _testRepaired.Length));
            }
            catch (Exception ex)
            {
                // This should never happen, but if it does, we may as well exit as gracefully as we can because
                // we don't want to sit here in a weird state.
                TelvarenApplication.LogCriticalException("InitializeValidation", ex);
                // Drops every connection, including those held by the group, so no further
                // validation can be attempted; Done stays enabled so the user can leave.
                _systemConnections.Clear();
                _valInfo.Clear();
                _systemGroup.ClearConnections();
                btnValidate.Enabled = false;
                btnDone.Enabled = true;
                ledStatus.Text = Strings.FAULT;
                // Orange with the FAULT text sets this state apart from the Pass, Fail, Incomplete
                // and Running colors used by UpdateStatusLED.
                ledStatus.LEDColor = Color.Orange;
                ledStatus.State = true;
            }
        }

        /// <summary>
        /// Handles the ConnectedSystemChanged event of the Syscon connection.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void syscon_ConnectedSystemChanged(object sender, EventArgs e)
        {
            // Receives both ConnectedSystemChanged and ConnectionStateChanged from each subscribed
            // connection.
            TelvarenSystemConnection syscon = sender as TelvarenSystemConnection;
            if (syscon == null) return;
            TelvarenConnectionState state = syscon.ConnectionState;
            // Only a transition into Connected triggers a rebuild; disconnections leave the
            // current lists and results untouched.
            if (state != TelvarenConnectionState.Connected) return;

            try
            {
                // Rebuilds the lists, reselects the shown system and re-reads the validation
                // specifications.
                InitializeValidation();
            }
            catch (Exception)
            {
                // Closes the screen if an exception still escapes InitializeValidation's own
                // handler.
                this.Close(TelvarenDialogResult.Cancel);
            }
        }

        /// <summary>
        /// Executes the recipe validation.
        /// </summary>
        private void ExecuteValidation()
        {
            // While a run is in progress the same button acts as Stop. This click arrives
            // re-entrantly through Application.DoEvents in the progress callback; the flag set
            // here is handed to the running step.
            if (_validating)
            {
                // Stays disabled until the interrupted run finishes and re-enables it.
                btnValidate.Enabled = false;
                _abortValidation = true;
                _validating = false;
            }
            else
            {
                try
                {
                    // Passed to LogDetails, which writes it as the run's start time.
                    DateTime startTime = DateTime.UtcNow.ToLocalTime();

                    // The button switches to its Stop look and stays enabled so the run can be
                    // aborted; Done is disabled until the run ends.
                    btnValidate.Text = Strings.Stop;
                    btnValidate.TelvarenButtonImage = TelvarenImage.CacheBitmap(Resources.TestRunStop);
                    btnValidate.Enabled = true;
                    btnDone.Enabled = false;
                    // Counts runs. UpdateDetails treats zero as never run, and OnClosed compares
                    // it with _replayCount.
                    _validationCount++;

                    // Set up and prepare for validation run.
                    _validating = true;
                    // All actions are both counted and executed, so the progress total matches the
                    // steps that run.
                    TelvarenValidationActionType actionTypes = TelvarenValidationActionType.All;
                    btnRepair.Visible = false;
                    // With _validating set, this shows only the single in-progress row.
                    UpdateDetails(true);
                    UpdateStatusLED(TelvarenValidationStatus.Running);
                    // Any earlier repair target is gone because the list is about to be rebuilt.
                    _resultToRepairIndex = -1;

                    // Get sizing for validation progress bar.
                    _systemIndex = 0;
                    // Sums the actions of every system that has validation info, including systems
                    // that will be skipped.
                    int actionCounter = 0;
                    for (int i = 0; i < _valInfo.Count; i++)
                    {
                        if (_valInfo[i] != null)
                        {
                            // Clearing first keeps results from the previous run out of this run's
                            // details and status.
                            _valInfo[i].ClearResults();
                            actionCounter += _valInfo[i].ValidationFolder.CountActions(actionTypes);
                        }
                    }
                    // Example: systems with 10 and 5 actions give a maximum of 15; if the second
                    // is skipped, the else branch below adds its 5 at once.
                    pbr_Validate.Maximum = actionCounter;
                    pbr_Validate.Value = 0;

                    // Run validation.
                    bool ranSomeValidations = false;
                    _systemIndex = 0;
                    // Walks the systems through the shared _systemIndex so that UpdateImageView
                    // shows the system currently under test.
                    while (_systemIndex < _valInfo.Count)
                    {
                        TelvarenValidationInfo valInfo = _valInfo[_systemIndex];
                        ITelvarenSystem system = _systemConnections[_systemIndex].ConnectedSystem;
                        // A connection without a system or without validation info contributes
                        // nothing.
                        if (system == null || valInfo == null)
                        {
                            _systemIndex++;
                            continue;
                        }

                        // Once abort is requested, each remaining system takes the else branch,
                        // which only advances the progress bar.
                        if (CanRun(_systemIndex) && !_abortValidation)
                        {
                            UpdateImageView();
                            // Systems that do not offer the validation service are passed over
                            // without running any tests.
                            ITelvarenVisionValidationService vvs = system.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
                            if (vvs != null)
                            {
                                // Audit messages mark the start and the end of each system's run.
                                TelvarenTestRunAuditor.SendMessage(vvs, "Start", true);

                                // Execute tests.
                                valInfo.Execute(vvs, actionTypes, ValidationFolder_ProgressChanged);
                                // The progress callback pumps messages, so the screen may have
                                // been closed and disposed during Execute; return without touching
                                // any controls.
                                if (this.IsDisposed) return;
                                ranSomeValidations = true;

                                TelvarenValidationStatus overallStatus = valInfo.OverallStatus;
                                string overallStatusString;
                                // Turns the status into fixed English words for the audit message;
                                // the Strings resources are not used here.
                                switch (overallStatus)
                                {
                                    case TelvarenValidationStatus.Incomplete: overallStatusString = "Incomplete"; break;
                                    case TelvarenValidationStatus.Fail: overallStatusString = "Fail"; break;
                                    case TelvarenValidationStatus.FailRepaired: overallStatusString = "Repaired"; break;
                                    case TelvarenValidationStatus.Pass: overallStatusString = "Pass"; break;
                                    default: overallStatusString = "Unknown"; break;
                                }
                                // The audit's success flag is true only for Pass.
                                TelvarenTestRunAuditor.SendMessage(vvs, String.Format("Done: {0}", overallStatusString), overallStatus == TelvarenValidationStatus.Pass);
                            }

                        }
                        else
                        {
                            // Increment validation meter by the right amount for this system.
                            pbr_Validate.Value += valInfo.ValidationFolder.CountActions(actionTypes);
                        }

                        // Advances the shared cursor for both the run and the skipped branches.
                        _systemIndex++;
                    }

                    // Update status LED.
                    _abortValidation = false;
                    // Combines the status of all systems that have validation info.
                    TelvarenValidationStatus newValStatus = GetOverallStatus();
                    // If nothing ran, or no system had info so the status is still Running, the
                    // LED shows Incomplete.
                    UpdateStatusLED((ranSomeValidations && newValStatus != TelvarenValidationStatus.Running) ? newValStatus : TelvarenValidationStatus.Incomplete);

                    // Update status details.
                    _validating = false;
                    // Called after _validating is cleared so that the full results are listed
                    // instead of the in-progress row.
                    UpdateDetails(true);

                    // Must follow clearing _validating, because LogDetails writes no results while
                    // a run is in progress.
                    LogDetails(startTime);

                    // Update controls.
                    btnValidate.Text = Strings.Start;
                    // Restores the Start look for the next run.
                    btnValidate.TelvarenButtonImage = TelvarenImage.CacheBitmap(Resources.TestRunStart);
                    btnValidate.Enabled = true;
                    btnDone.Enabled = true;

                }
                catch (Exception ex)
                {
                    // Clears both flags and restores the buttons so the screen is usable after a
                    // failed run.
                    Cognex.Telvaren.TelvarenApplication.LogCriticalException("ExecuteValidation", ex);
                    _validating = false;
                    _abortValidation = false;
                    btnValidate.Text = Strings.Start;
                    btnValidate.TelvarenButtonImage = TelvarenImage.CacheBitmap(Resources.TestRunStart);
                    btnValidate.Enabled = true;
                    btnDone.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Handles the ProgressChanged event of the ValidationFolder.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Cognex.Telvaren.JobValidation.TelvarenValidationStepCompleteEventArgs"/> instance containing the event data.</param>
        private void ValidationFolder_ProgressChanged(object sender, TelvarenValidationStepCompleteEventArgs e)
        {
            // One increment per completed step, matching the per-action total set in
            // ExecuteValidation.
            pbr_Validate.Value += 1;
            // Formats the trace text only when verbose tracing is on.
            if (TelvarenTrace.Switch.TraceVerbose) TelvarenTrace.TraceVerbose(String.Format("Progress: {0} of {1}", pbr_Validate.Value, pbr_Validate.Maximum));
            // Processes pending UI messages during the synchronous run, so repaint, the Stop click
            // and even closing the screen can happen here.
            Application.DoEvents();
            // Passes the Stop request back to the executing validation.
            e.Abort = _abortValidation;
            // Once abort is requested the button stays disabled so it cannot be clicked again.
            btnValidate.Enabled = !_abortValidation;
        }

        /// <summary>
        /// Updates the status of the LED.
        /// </summary>
        /// <param name="newStatus">The new status.</param>
        private void UpdateStatusLED(TelvarenValidationStatus newStatus)
        {
            // BeginUpdate and EndUpdate batch the color and text changes into one redraw; the
            // finally block ends the update even after an exception.
            ledStatus.BeginUpdate();

            try
            {
                // Draw LED.
                switch (newStatus)
                {
                    // Red LED with darker red text for a failed run.
                    case TelvarenValidationStatus.Fail:
                        ledStatus.LEDColor = TelvarenColors.Red;
                        ledStatus.ForeColor = TelvarenColors.Red.Darken(3);
                        ledStatus.Text = Strings.FAIL;
                        break;
                    // Yellow for a run that did not complete.
                    case TelvarenValidationStatus.Incomplete:
                        ledStatus.LEDColor = TelvarenColors.Yellow;
                        ledStatus.ForeColor = TelvarenColors.Yellow.Darken(3);
                        ledStatus.Text = Strings.INCOMPLETE;
                        break;
                    // Green blended toward dark green for a passing run.
                    case TelvarenValidationStatus.Pass:
                        ledStatus.LEDColor = TelvarenColors.Green.Merge(TelvarenColors.DarkGreen, 1);
                        ledStatus.ForeColor = TelvarenColors.DarkGreen.Darken(1);
                        ledStatus.Text = Strings.PASS;
                        break;
                    case TelvarenValidationStatus.Running:
                    // Any status not listed, FailRepaired among them, gets the amber Running look.
                    default:
                        ledStatus.LEDColor = TelvarenColors.Amber;
                        ledStatus.ForeColor = TelvarenColors.DarkYellow;
                        ledStatus.Text = Strings.Running;
                        break;
                }
                // Switches the LED on in every case.
                ledStatus.State = true;
            }
            finally
            {
                ledStatus.EndUpdate();
            }
        }

        /// <summary>
        /// Updates the recipe validation details.
        /// </summary>
        /// <param name="clear">if set to <c>true</c> clear list first.</param>
        private void UpdateDetails(bool clear)
        {
            // The flag blocks re-entry, such as a ViewportChanged raised while the list is
            // rebuilt; the disposed checks cover a callback that arrives after closing.
            if (_detailUpdateInProgress || this.IsDisposed || lstDetails.IsDisposed) return;
            _detailUpdateInProgress = true;

            // With detail level None the list is emptied and the repair state reset; there is
            // nothing to draw.
            if (_detailLevel == DetailLevel.None)
            {
                btnRepair.Visible = false;
                _resultToRepairIndex = -1;
                lstDetails.Clear();
                _currentDetailImage = null;
                _detailUpdateInProgress = false;
                return;
            }

            // Rows from startIndex to endIndex get real views; rows outside that window hold null
            // placeholders.
            int startIndex;
            int itemIndex = 0;
            if (clear)
            {
                // A full rebuild drops the repair target, the cached detail image and the
                // selection range.
                btnRepair.Visible = false;
                _resultToRepairIndex = -1;
                startIndex = 0;
                lstDetails.Clear();
                _currentDetailImage = null;
                _selectedStartRow = _selectedEndRow = -1;
                _selectedSystemIndex = -1;
            }
            else
            {
                // A refresh only works around the rows now scrolled into view.
                startIndex = lstDetails.FirstVisibleRow;
            }
            // Example: the first visible row is 10 and 8 rows fit, so endIndex is 17.
            int endIndex = startIndex + lstDetails.MaxVisibleRows - 1;
            // Widens the window by the explanation rows inserted under the selected result.
            // Example: selection rows 5 to 8 add 3, so 17 becomes 20. After a clear both are -1
            // and add nothing.
            endIndex += _selectedEndRow - _selectedStartRow;
            try
            {
                lstDetails.BeginUpdate();

                // While running, the list holds one text row; itemIndex counts it in both passes
                // so row numbers line up.
                if (_validating)
                {
                    if (clear)
                    {
                        lstDetails.AddTextItem(Strings.TestRunInProgress);
                    }
                    itemIndex++;
                }
                else if (_validationCount <= 0)
                {
                    if (clear)
                    {
                        lstDetails.AddTextItem(Strings.TestRunReady);
                    }
                    itemIndex++;
                }
                // Just update details...
                else
                {
                    // Loops with the shared _systemIndex because ShouldBeShown calls
                    // IsSummaryFolder, which reads that field.
                    for (_systemIndex = 0; _systemIndex < _valInfo.Count; _systemIndex++)
                    {
                        // A null reason means the system has results that can be listed.
                        string skipReason = GetSkipReason(_systemIndex);
                        // A header row is added for each system only when there are several
                        // connections, or when a system is skipped so its reason can be shown.
                        if (_systemConnections.Count > 1 || skipReason != null)
                        {
                            if (clear)
                            {
                                TelvarenListItemView itemView = new TelvarenListItemView(null);
                                // A skipped system's header reads "DisplayName (reason)" with the
                                // unavailable icon.
                                if (skipReason != null)
                                {
                                    itemView.Icon = __unavailableIcon;
                                    itemView.Text = String.Format("{0} ({1})", _systemConnections[_systemIndex].DisplayName, skipReason);
                                }
                                else
                                {
                                    // The icon follows the system's overall status; Running and
                                    // any other status use the incomplete icon.
                                    switch (_valInfo[_systemIndex].OverallStatus)
                                    {
                                        case TelvarenValidationStatus.Pass:
                                            itemView.Icon = __passIcon;
                                            break;
                                        case TelvarenValidationStatus.Fail:
                                            itemView.Icon = __failIcon;
                                            break;
                                        case TelvarenValidationStatus.FailRepaired:
                                            itemView.Icon = __failRepairedIcon;
                                            break;
                                        case TelvarenValidationStatus.Running:
                                        default:
                                            itemView.Icon = __incompleteIcon;
                                            break;
                                    }
                                    itemView.Text = _systemConnections[_systemIndex].DisplayName;
                                }
                                lstDetails.Items.Add(itemView);
                                // The drawing format is set after the item is added, and the
                                // selected format reuses it so selecting a header does not change
                                // its look.
                                itemView.DrawingFormat = new TelvarenDrawingFormat(new TelvarenStringFormat(TelvarenHorizontalAlignment.Left, TelvarenVerticalAlignment.Center), TelvarenFont.Get(TelvarenFontFamily.Arial, lstDetails.Font.Size, lstDetails.Font.Style), TelvarenColors.DarkGray, TelvarenColors.Amber);
                                itemView.SelectedDrawingFormat = itemView.DrawingFormat;
                            }
                            // Counted in both passes, so the refresh pass reaches the same row
                            // numbers as the clearing pass.
                            itemIndex++;
                        }

                        // Only systems without a skip reason list results; GetSkipReason has
                        // already ensured their Results list is not empty.
                        if (skipReason == null)
                        {
                            if (clear)
                            {
                                bool addedSomething = false;
                                // Clearing pass: adds one row for each shown result.
                                foreach (TelvarenValidationResult result in _valInfo[_systemIndex].Results)
                                {
                                    TelvarenValidationResult valResult = result;
                                    if (!ShouldBeShown(valResult))
                                    {
                                        continue;
                                    }

                                    // Builds the view only inside the visible window, or for the
                                    // selected result so it can be selected again after the
                                    // rebuild.
                                    if ((itemIndex >= startIndex && itemIndex <= endIndex) || ReferenceEquals(_selectedResult, valResult))
                                    {
                                        lstDetails.Items.Add(CreateViewForResult(valResult));
                                    }
                                    else
                                    {
                                        // Do not create the view for this entry yet since it's not visible.
                                        lstDetails.Items.Add(null);
                                    }
                                    // Counts the row, whether it is a view or a placeholder.
                                    addedSomething = true;
                                    itemIndex++;
                                }

                                // Let user know that no tests ran.
                                if (!addedSomething && _detailLevel == DetailLevel.AllFail)
                                {
                                    // In failures-only mode, a system whose results all passed
                                    // gets one explanatory text row instead.
                                    if (clear) lstDetails.AddTextItem(Strings.NoTestRunFailuresDetected);
                                    itemIndex++;
                                }
                            }
                            else
                            {
                                // Refresh pass: walks the same results in the same order as the
                                // clearing pass, so itemIndex addresses the same rows.
                                bool addedSomething = false;
                                foreach (TelvarenValidationResult result in _valInfo[_systemIndex].Results)
                                {
                                    TelvarenValidationResult valResult = result;
                                    if (!ShouldBeShown(valResult))
                                    {
                                        continue;
                                    }
                                    addedSomething = true;

                                    // A null entry is a placeholder created by the clearing pass
                                    // or by an earlier refresh.
                                    bool isNull = (lstDetails.Items[itemIndex] == null);

                                    // Skip over the details of the selected item.
                                    if (itemIndex >= _selectedStartRow && itemIndex <= _selectedEndRow)
                                    {
                                        // Jumps over the selected result and its inserted
                                        // explanation rows. Example: selection rows 5 to 8 move
                                        // itemIndex from 5 to 8, and the increment then lands on
                                        // 9.
                                        itemIndex = _selectedEndRow;
                                    }
                                    // Fill in details for visible items.
                                    else if (itemIndex >= startIndex && itemIndex <= endIndex)
                                    {
                                        if (isNull)
                                        {
                                            // A placeholder that has scrolled into view gets its
                                            // real view now.
                                            lstDetails.Items[itemIndex] = CreateViewForResult(valResult);
                                        }
                                    }
                                    // For other items, remove full details (to save time).
                                    else
                                    {
                                        if (!isNull)
                                        {
                                            // Rows that scroll out of the window return to
                                            // placeholders, so only nearby rows keep views.
                                            lstDetails.Items[itemIndex] = null;
                                        }
                                    }

                                    itemIndex++;
                                }

                                // Count the text row the clearing pass added for a system with nothing shown.
                                if (!addedSomething && _detailLevel == DetailLevel.AllFail)
                                {
                                    // Keeps the count in step with the text row that the clearing
                                    // pass added.
                                    itemIndex++;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Always ends the list update and releases the re-entry guard, even when the loop
                // threw.
                lstDetails.EndUpdate();
                _detailUpdateInProgress = false;
            }

            // After a full rebuild, selects the previously chosen result again and scrolls to it.
            if (clear && _selectedResult != null)
            {
                try
                {
                    lstDetails.Update();
                    lstDetails.SelectItem(_selectedResult, true);
                    // The end row is scrolled to first and the start row last, so the start row
                    // stays in view when the whole range does not fit.
                    lstDetails.MakeRowVisible(_selectedEndRow, false);
                    lstDetails.MakeRowVisible(_selectedStartRow, false);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Create a view for a result.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        private TelvarenListItemView CreateViewForResult(TelvarenValidationResult result)
        {
            // Content keeps the result on the row so that the selection handler and
            // btnRepair_Click can get it back.
            TelvarenListItemView retVal = new TelvarenListItemView(null)
            {
                Icon =  (result.Status == TelvarenValidationStatus.Fail) ? __failIcon : 
                        (result.Status == TelvarenValidationStatus.Pass) ? __passIcon : 
                        (result.Status == TelvarenValidationStatus.FailRepaired) ? __failRepairedIcon : 
                        __incompleteIcon,
                Text = result.Description,
                Content = result
            };

            // Return what we found.
            return retVal;
        }

        /// <summary>
        /// Determines whether details from a result should be shown.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        private bool ShouldBeShown(TelvarenValidationResult result)
        {
            // All shows every result; AllFail shows any result that is not Pass; Summary shows
            // results whose action path begins one of the summary folder paths. Example: Fail,
            // Pass and Incomplete under AllFail show two rows.
            return  _detailLevel == DetailLevel.All || 
                    (_detailLevel == DetailLevel.AllFail && result.Status != TelvarenValidationStatus.Pass) ||
                    (_detailLevel == DetailLevel.Summary && IsSummaryFolder(result.Action.Path));
        }

        /// <summary>
        /// Handles the SelectionChanged event of the lstDetails control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void lstDetails_SelectionChanged(object sender, EventArgs e)
        {
            // Selection changes during a run, or after disposal, are ignored.
            if (_validating || this.IsDisposed || lstDetails.IsDisposed) return;
            int selectedIndex = -1;
            int movedEndIndex = -1;

            lstDetails.BeginUpdate();
            // The repair target is worked out again below for the new selection.
            _resultToRepairIndex = -1;
            try
            {
                // Remove existing "expanded" details.
                for (int i = lstDetails.Items.Count - 1; i >= 0; i--)
                {
                    ITelvarenView view = lstDetails.Items[i] as ITelvarenView;
                    if (view != null && !view.AllowSelection)
                    {
                        lstDetails.Items.RemoveAt(i);
                    }
                }

                // Without a selection, the selection range and the selected system are reset.
                if (lstDetails.SelectedRows.Length == 0)
                {
                    _selectedEndRow = _selectedStartRow = -1;
                    _selectedSystemIndex = -1;
                    return;
                }

                // Read after the old explanation rows are removed, so the index matches the list
                // as it now stands.
                selectedIndex = lstDetails.SelectedRows[0];
                // Header and text rows carry no result, so nothing is expanded for them.
                TelvarenValidationResult result = lstDetails.SelectedItems[0] as TelvarenValidationResult;
                _selectedEndRow = _selectedStartRow = selectedIndex;
                if (result != null)
                {
                    TelvarenValidationActionBase valAction = result.Action;
                    // Also sets _systemIndex, which ShowAssociatedImage and the service lookup
                    // below depend on.
                    _systemIndex = _selectedSystemIndex = FindSystem(valAction);
                    if (_systemIndex >= 0)
                    {
                        ShowAssociatedImage(valAction);
                        ITelvarenReferencedAction refAction = result.RefAction;
                        // Returning from inside the try still runs the finally block, which hides
                        // the repair button, but skips the styling after it.
                        if (refAction == null) return;
                        // Indents the explanation by the row's leading and trailing spaces and
                        // dashes plus 8. Example: "  -- Check" has length 10 and trims to 5,
                        // giving 13 spaces.
                        string prependStr = new string(' ', !((TelvarenListItemView)lstDetails.Items[selectedIndex]).IsDisposed ? ((TelvarenListItemView)lstDetails.Items[selectedIndex]).Text.Length - ((TelvarenListItemView)lstDetails.Items[selectedIndex]).Text.Trim(new[] { ' ', '-' }).Length + 8 : 0);

                        TelvarenColor fgColor = TelvarenColors.DarkGreen;
                        TelvarenColor bgColor = TelvarenColors.LightGray;
                        ITelvarenSystem system = _systemConnections[_systemIndex].ConnectedSystem;
                        ITelvarenVisionValidationService vvs = system.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
                        List<string> lines = new List<string>();
                        // When the expected outcome is Fail, the negated action text is used.
                        string actionText = result.ExpectedOutcome != TelvarenValidationStatus.Fail ? refAction.GetActionText(vvs) : refAction.GetActionNotText(vvs);
                        if (!String.IsNullOrEmpty(refAction.Comment))
                        {
                            lines.Add(prependStr + refAction.Comment);
                        }
                        // The action line is added only if the description does not already
                        // contain it, ignoring case; a pre-repair action text takes precedence.
                        if (!StringContains(result.Description, result.ActionTextBeforeRepair ?? actionText))
                        {
                            lines.Add(String.Format(prependStr + Strings.ActionIs0, actionText));
                        }
                        // Shows the value from before any repair when one was kept.
                        if (result.TestValue != null)
                        {
                            lines.Add(String.Format(prependStr + Strings.TagValueWas0, DisplayString(result.DisplayableTestValueBeforeRepair ?? result.DisplayableTestValue)));
                        }
                        // When the observed outcome differs from the expected one, the lines turn
                        // red and explain why.
                        if (result.ExpectedOutcome != result.ObservedOutcome)
                        {
                            fgColor = TelvarenColors.DarkRed;
                            // An Incomplete outcome means the action could not be executed at all.
                            if (result.ObservedOutcome == TelvarenValidationStatus.Incomplete)
                            {
                                lines.Add(prependStr + Strings.ValidationActionCouldNotBeExecuted);
                            }
                            else if (result.Status == TelvarenValidationStatus.FailRepaired)
                            {
                                lines.Add(prependStr + Strings.ValidationActionRepaired);
                            }
                            else
                            {
                                lines.Add(prependStr + Strings.ValidationOfActionFailed);
                            }
                            // After a repair, the new value and the new action text are listed as
                            // well.
                            if (result.DisplayableTestValueBeforeRepair != null)
                            {
                                lines.Add(prependStr + String.Format(Strings.RepairedValueWas0, DisplayString(result.DisplayableTestValue)));
                            }
                            if (result.ActionTextAfterRepair != null)
                            {
                                lines.Add(prependStr + String.Format(Strings.RepairedActionIs0, result.ActionTextAfterRepair));
                            }
                            ITelvarenRepairableAction repairable = refAction as ITelvarenRepairableAction;
                            // Offered only for a plain Fail whose action supports repair for the
                            // expected outcome.
                            if (result.Status == TelvarenValidationStatus.Fail && repairable != null && repairable.Repairable(result.ExpectedOutcome)) 
                            {
                                // Either a test repair allowed by the settings or a value repair
                                // allowed by the settings is enough.
                                if ((repairable.TestIsRepairable(result.ExpectedOutcome) && _settings.AllowTestRepair) ||
                                    (repairable.TagIsRepairable(result.ExpectedOutcome) && _settings.AllowValueRepair))
                                {
                                    // Records the row so that btnRepair_Click can fetch the result
                                    // from it.
                                    _resultToRepairIndex = lstDetails.SelectedRows[0];
                                }
                            }
                        }
                        else
                        {
                            // A match between expected and observed outcome gets one success line
                            // in dark green.
                            lines.Add(prependStr + Strings.ValidationOfActionSucceeded);
                        }
                        // Inserts the lines directly under the selected row; movedEndIndex ends on
                        // the last inserted row.
                        movedEndIndex = selectedIndex;
                        foreach (string line in lines)
                        {
                            TelvarenListItemView itemView = new TelvarenListItemView(null) { Text = line };
                            lstDetails.Items.Insert(++movedEndIndex, itemView);
                            itemView.Foreground = fgColor;
                            itemView.Background = bgColor;
                        }
                        // The range from _selectedStartRow to _selectedEndRow now covers the
                        // result and its explanation, which UpdateDetails skips over and scrolls
                        // to.
                        _selectedEndRow += lines.Count;
                        // Kept so that UpdateDetails can rebuild a view for this result and select
                        // it again.
                        _selectedResult = result;
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Ends the batch before the repair button and row styling are touched.
                lstDetails.EndUpdate();

                bool repairable = false;
                try
                {
                    // Looks up the recorded row again; any failure leaves the repair button
                    // hidden.
                    TelvarenListItemView itemView = (_resultToRepairIndex < 0) ? null : lstDetails.Items[_resultToRepairIndex] as TelvarenListItemView;
                    TelvarenValidationResult result = (itemView == null) ? null : itemView.Content as TelvarenValidationResult;
                    if (result != null)
                    {
                        // The button is shown only when the recorded row holds a result with a
                        // referenced action.
                        repairable = (result.RefAction != null);
                    }
                }
                catch
                {
                    repairable = false;
                }

                btnRepair.Visible = repairable;
            }

            // Just in case something went wrong, at least clear the backgrounds.
            if (selectedIndex >= 0)
            {
                try
                {
                    // Marks each inserted row as not selectable, which is how the loop at the top
                    // of this handler finds and removes them next time.
                    for (int i = selectedIndex + 1; i <= movedEndIndex; i++)
                    {
                        // Make it all look like one solid item.
                        TelvarenListItemView itemView = lstDetails.Items[i] as TelvarenListItemView;
                        if (itemView != null)
                        {
                            itemView.AllowSelection = false;
                            TelvarenColor fg = itemView.Foreground;
                            TelvarenColor bg = itemView.Background;
                            // Clearing the drawing format drops the list's default styling; the
                            // saved colors are put back right after.
                            itemView.DrawingFormat = null;
                            itemView.Foreground = fg;
                            itemView.Background = bg;
                        }
                    }

                    lstDetails.BeginUpdate();
                    // The last inserted row is brought into view first, then the selected row, so
                    // the selected row stays in view.
                    lstDetails.MakeRowVisible(movedEndIndex, false);
                    if (movedEndIndex != selectedIndex) lstDetails.MakeRowVisible(selectedIndex, false);
                }
                catch (Exception)
                {
                }
                finally
                {
                    lstDetails.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Handles changes to the viewport.
        /// </summary>
        private void lstDetails_ViewportChanged(object sender, EventArgs e)
        {
            // Scrolling only fills in or drops row views; the list is not cleared.
            UpdateDetails(false);
        }

        /// <summary>
        /// Handles the Click event of the btnValidate control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnValidate_Click(object sender, EventArgs e)
        {
            // ExecuteValidation both starts a run and, during a run, requests the abort.
            ExecuteValidation();
        }

        /// <summary>
        /// Reads the validation specification.
        /// </summary>
        /// <param name="system">The system.</param>
        /// <returns></returns>
        private TelvarenValidationInfo ReadValidationSpecification(ITelvarenSystem system)
        {
            // A missing or disposed system gets a null entry, which every later step treats as no
            // configuration.
            if (system == null || system.IsDisposed) return null;

            // Validate systems.
            ITelvarenVisionValidationService service = system.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
            return TelvarenValidationInfo.Read(service, false);
        }

        /// <summary>
        /// Gets the overall validation status.
        /// </summary>
        /// <returns></returns>
        private TelvarenValidationStatus GetOverallStatus()
        {
            // Starts at Running and folds in each system's status with Downgrade; when every entry
            // is null it stays Running, which ExecuteValidation shows as Incomplete.
            TelvarenValidationStatus retVal = TelvarenValidationStatus.Running;
            foreach (TelvarenValidationInfo valInfo in _valInfo)
            {
                if (valInfo != null)
                {
                    retVal = TelvarenValidationStatusUtilities.Downgrade(retVal, valInfo.OverallStatus);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the selDetails control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void selDetails_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the selector's index to a detail level, matching the 0 to 3 choice values in
            // the designer; any other index means None.
            BeginUpdate();
            try
            {
                switch (selDetails.SelectedIndex)
                {
                    case 1:
                        _detailLevel = DetailLevel.Summary;
                        break;
                    case 2:
                        _detailLevel = DetailLevel.AllFail;
                        break;
                    case 3:
                        _detailLevel = DetailLevel.All;
                        break;
                    default:
                        _detailLevel = DetailLevel.None;
                        break;
                }
                // Each level change rebuilds the list from the first row.
                UpdateDetails(true);
            }
            finally
            {
                EndUpdate();
                // Run after the update ends so the list is shown or hidden for the new level.
                PositionControls();
            }
        }

        /// <summary>
        /// Handles the Click event of the btnDone control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnDone_Click(object sender, EventArgs e)
        {
            // Ends with OK; OnClosed then does the cleanup and may ask about saving.
            this.Close(TelvarenDialogResult.OK);
        }

        /// <summary>
        /// Releases event handlers, restores replayed images and offers to save repaired jobs before closing.
        /// </summary>
        protected override void OnClosed()
        {
            // Also called from Application_ApplicationExit; removing that handler first keeps this
            // close path from being entered twice by it.
            Application.ApplicationExit -= new EventHandler(Application_ApplicationExit);
            TelvarenValidationLog.ForgetCurrentFilename();
            // Stops a run that is still going through DoEvents at its next step.
            _abortValidation = true;
            // Detaches the view from the connection before the screen goes away.
            vwImage.View = null;
            lstDetails.ViewportChanged -= new EventHandler(lstDetails_ViewportChanged);
            lstDetails.SelectionChanged -= new EventHandler(lstDetails_SelectionChanged);
            bool savePromptable = false;
            // Uses the shared cursor to walk every system once.
            for (_systemIndex = 0; _systemIndex < _valInfo.Count; _systemIndex++)
            {
                TelvarenSystemConnection syscon = _systemConnections[_systemIndex];
                if (syscon != null)
                {
                    syscon.ConnectedSystemChanged -= new EventHandler(syscon_ConnectedSystemChanged);
                    syscon.ConnectionStateChanged -= new EventHandler(syscon_ConnectedSystemChanged);
                }

                TelvarenValidationInfo valInfo = _valInfo[_systemIndex];
                if (valInfo != null)
                {
                    try
                    {
                        // Replays only when the last image replay came from the most recent run
                        // and the system is still connected. Example: with _replayCount at -1 and
                        // no image ever shown, nothing is replayed.
                        if (_validationCount == _replayCount && syscon.ConnectionState == TelvarenConnectionState.Connected)
                        {
                            ITelvarenVisionValidationService vvs = syscon.ConnectedSystem.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
                            valInfo.ReplayUpTo(null, vvs);
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        // Saving is offered only for systems with a repaired test whose job can be
                        // saved.
                        if (_testRepaired[_systemIndex])
                        {
                            ITelvarenSaveJobService saveJob = _systemConnections[_systemIndex].ConnectedSystem.GetService(typeof (ITelvarenSaveJobService)) as ITelvarenSaveJobService;
                            if (saveJob != null && saveJob.SaveJobEnabled)
                            {
                                savePromptable = true;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // If saving is offered, closing finishes in SaveRepairedTests after the user answers;
            // otherwise it finishes at once.
            if (savePromptable)
            {
                TelvarenMessageBox.Show(this, Strings.TestRunTestsHaveBeenRepairedButHaveNotYetBeenSaved, Strings.WouldYouLikeToSaveTheseJobsNow, MessageBoxButtons.YesNo, SaveRepairedTests);
            }
            else
            {
                CloseComplete();
            }
        }

        /// <summary>
        /// Log the statistical details of a recipe.
        /// </summary>
        /// <param name="startTime">The time the test run was started.</param>
        private void LogDetails(DateTime startTime)
        {
            // With the Never trigger no log is written and no message is shown.
            if (_settings.SaveLog == TelvarenTestRunPlugInSettings.SaveLogTrigger.Never) return;

            TelvarenValidationLog log = null;

            try
            {
                DateTime endTime = DateTime.UtcNow.ToLocalTime();

                // If the folder or the log cannot be opened, return; the finally block still
                // reports the failure because log is null.
                try
                {
                    _logSettings.Folder = _settings.GetSaveLogLocation();
                    log = new TelvarenValidationLog(_logSettings, false);
                }
                catch
                {
                    log = null;
                    return;
                }

                // After a 2010 start date both clock times are written; otherwise a blank line and
                // the whole seconds elapsed. Example: 125.7 seconds is written as 125.
                if (startTime.Year > 2010)
                {
                    log.WriteLine(String.Format(Strings._0_TestRunStarted, startTime));
                    log.WriteLine(String.Format(Strings._0_TestRunCompleted, endTime));
                }
                else
                {
                    log.WriteLine(String.Empty);
                    log.WriteLine(String.Format(Strings.TestRunCompletedIn0Seconds, (int)(endTime - startTime).TotalSeconds));
                }

                // Write column headers for csv file.
                log.WriteResultHeaders();
                // The header is written even when no results follow, for example when no run has
                // completed yet.
                if (log == null || _validating || _validationCount <= 0) return;

                // Log systems and results.
                for (int i = 0; i < _valInfo.Count; i++)
                {
                    // One row per system, in the same order as the lists.
                    string sensorName = _systemConnections[i].DisplayName;
                    // Skipped systems are logged with their reason and the Running status and no
                    // test lines.
                    string skipReason = GetSkipReason(i);
                    if (!String.IsNullOrEmpty(skipReason))
                    {
                        // Translate to make it compatible with Excel
                        skipReason = skipReason.Replace("™", String.Empty);

                        // Log the name and status.
                        log.WriteSensorName(sensorName, skipReason, TelvarenValidationStatus.Running);
                    }
                    else
                    {
                        // A null entry is logged with the Running status and no test lines.
                        TelvarenValidationInfo valInfo = _valInfo[i];
                        // Log the name and status.
                        log.WriteSensorName(sensorName, null, (valInfo != null) ? valInfo.OverallStatus : TelvarenValidationStatus.Running);

                        // Log the tests.
                        if (valInfo != null)
                        {
                            valInfo.LogResults(log);
                        }
                    }
                }
            }
            finally
            {
                // Picks one message: a failed create comes before a write error, and nothing is
                // shown when both succeeded.
                string message = null;
                if (log == null)
                {
                    message = Strings.CouldNotCreateTestRunLogFile;
                }
                else
                {
                    if (log.CreateFailure)
                    {
                        message = Strings.CouldNotCreateTestRunLogFile;
                    }
                    else if (log.WriteFailure)
                    {
                        message = Strings.ErrorWhileWritingToTestRunLogFile;
                    }
                    // The log is disposed here whether or not writing succeeded.
                    log.Dispose();
                }

                if (message != null)
                {
                    // The failure is reported to the user only after the log has been released.
                    TelvarenMessageBox.Show(this, message, null, MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Discover any special features in the system settings and adjust our behavior accordingly.
        /// </summary>
        /// <param name="system">The system.</param>
        private void LoadSystemSettings(ITelvarenSystem system)
        {
            // Asks the system's settings service, when it has one, to load its settings; a null
            // system is ignored.
            if (system == null) return;
            ITelvarenSystemSettingsService systemSettings = (ITelvarenSystemSettingsService)system.GetService(typeof(ITelvarenSystemSettingsService));
            if (systemSettings != null)
            {
                systemSettings.LoadSystemSettings();
            }
        }

        /// <summary>
        /// Position the various controls.
        /// </summary>
        private void grpAlign_Resize(object sender, EventArgs e)
        {
            // Repeats the layout whenever the container changes size.
            PositionControls();
        }

        /// <summary>
        /// Position the controls.
        /// </summary>
        private void PositionControls()
        {
            // Layout changes are grouped into one update and ended in finally.
            BeginUpdate();
            try
            {
                switch (_detailLevel)
                {
                    // Hiding the list also hides the repair button, since no result can be
                    // selected.
                    case DetailLevel.None:
                        lstDetails.Visible = false;
                        btnRepair.Visible = false;
                            break;
                    default:
                        lstDetails.Visible = true;
                            break;
                }

                // The gap in pixels between the image, the progress bar and the list.
                int y = 4;
                if (lstDetails.Visible)
                {
                    // The image takes a third of the height within 168 to 488 pixels. Example: a
                    // height of 600 gives (600 - 8) / 3 = 197; 2000 gives 664, capped at 488.
                    int imageHeight = Math.Min(488, Math.Max(168, (grpAlign.Height - 2 * y) / 3));
                    grpImage.Left = 0;
                    grpImage.Top = 0;
                    grpImage.Height = imageHeight;
                    grpImage.Width = grpAlign.Width;
                    pbr_Validate.Top = grpImage.Bottom + y;
                    pbr_Validate.Width = grpAlign.Width;
                    lstDetails.Left = 0;
                    lstDetails.Top = pbr_Validate.Bottom + y;
                    // The list fills whatever height is left below the progress bar.
                    lstDetails.Height = grpAlign.Height - lstDetails.Top;
                    lstDetails.Width = grpAlign.Width;
                }
                else
                {
                    grpImage.Left = 0;
                    grpImage.Top = 0;
                    // Without the list, the image takes all the height except the progress bar and
                    // one gap.
                    grpImage.Height = grpAlign.Height - pbr_Validate.Height - y;
                    grpImage.Width = grpAlign.Width;
                    pbr_Validate.Top = grpImage.Bottom + y;
                    pbr_Validate.Width = grpAlign.Width;
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Across all data types, provide a nice display version.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        private string DisplayString(object obj)
        {
            // Null prints as null, only an exact float gets three decimals, strings are quoted and
            // other values use ToString. Example: 1.5f shows as 1.500 in a culture with a dot as
            // decimal separator.
            return (obj == null) ? "null" : 
                   (obj.GetType() == typeof(float)) ? String.Format("{0:f3}", obj) : 
                   (obj.GetType() == typeof(string)) ? String.Format("\"{0}\"", obj) : obj.ToString();
        }

        /// <summary>
        /// Determines whether a string contains another string, ignoring case.
        /// </summary>
        /// <param name="str">The string in which to search.</param>
        /// <param name="substr">The substring to find (or not find).</param>
        /// <returns></returns>
        private bool StringContains(string str, string substr)
        {
            // Tries every start position where substr still fits; a longer substr never matches
            // and an empty substr always does. Example: "Check Width" contains "width" at position
            // 6.
            for (int i = 0; i <= str.Length - substr.Length; i++)
            {
                if (str.Substring(i).StartsWith(substr, StringComparison.InvariantCultureIgnoreCase)) return true;
            }

            return false;
        }

        /// <summary>
        /// Handles the Click event of the btnRepair control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnRepair_Click(object sender, EventArgs e)
        {
            TelvarenListItemView itemView;
            TelvarenValidationResult resultToRepair;
            ITelvarenSystem system;
            // The row, the result and the system are looked up together; any failure, such as no
            // recorded row at -1, returns without doing anything.
            try
            {
                itemView = lstDetails.Items[_resultToRepairIndex] as TelvarenListItemView;
                resultToRepair = (itemView == null) ? null : itemView.Content as TelvarenValidationResult;
                system = _systemConnections[_selectedSystemIndex].ConnectedSystem;
            }
            catch
            {
                return;
            }

            ITelvarenRepairableAction refAction = resultToRepair.RefAction as ITelvarenRepairableAction;
            // Only actions that support repair open the repair screen.
            if (refAction != null)
            {
                TelvarenTestRunPlugInRepairScreen scrn = new TelvarenTestRunPlugInRepairScreen(system, resultToRepair, _settings);
                // The callback runs after the repair screen closes.
                ScreenContainer.ShowScreen(scrn, result =>
                {
                    // Nothing changes unless the repair screen reports a repair.
                    if (scrn.Repaired)
                    {
                        try
                        {
                            ITelvarenVisionValidationService vvs = system.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;

                            // Write out everything we're doing and logging the changes...
                            if (scrn.TestRepaired)
                            {
                                // A test repair writes the changed validation data back to the
                                // system and flags it for the save prompt in OnClosed.
                                _valInfo[_selectedSystemIndex].Write(vvs);
                                _testRepaired[_selectedSystemIndex] = true;
                                string message = String.Format("Repair Test: Changed [{0}] to [{1}]", resultToRepair.ActionTextBeforeRepair ?? String.Empty, resultToRepair.ActionTextAfterRepair ?? String.Empty);
                                TelvarenTestRunAuditor.SendMessage(vvs, message, true);
                            }
                            if (scrn.ValueRepaired)
                            {
                                // A value repair is audited with the tag name, or the word tag
                                // when it has none, and the values before and after.
                                string message = String.Format("Repair Value: Changed {0} from [{1}] to [{2}]", ((ITelvarenReferencedTagAction)refAction).SymbolicTag ?? "tag", resultToRepair.DisplayableTestValueBeforeRepair ?? String.Empty, resultToRepair.DisplayableTestValue ?? String.Empty);
                                TelvarenTestRunAuditor.SendMessage(vvs, message, true);
                            }

                            // Clean up...
                            btnRepair.Visible = false;
                            // Marking the result FailRepaired changes its icon in the rebuilt
                            // list.
                            resultToRepair.Status = TelvarenValidationStatus.FailRepaired;
                            UpdateDetails(true);

                            // Log what just happened...if approriate...
                            if (_settings.SaveLog != TelvarenTestRunPlugInSettings.SaveLogTrigger.Never)
                            {
                                // Adds the repaired result to the log; the using block closes it
                                // even when writing throws.
                                _logSettings.Folder = _settings.GetSaveLogLocation();
                                using (TelvarenValidationLog log = new TelvarenValidationLog(_logSettings, true))
                                {
                                    log.WriteSensorName(system.DisplayName, null, TelvarenValidationStatus.FailRepaired);
                                    log.WriteResult(resultToRepair);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors during write-back or logging are shown to the user.
                            TelvarenMessageBox.Show(this, ex.Message, null, MessageBoxButtons.OK);
                        }

                        // Tell user to run tests again.  Too many things can be affected by
                        // running tests, including actual images and job segments, so the tests MUST
                        // be re-run for it to be worth the time to do something as potentially silly
                        // as saving test results.
                        TelvarenMessageBox.Show(this, Strings.TestRunResultsStale, Strings.RerunQuery, MessageBoxButtons.YesNo, refresh =>
                        {
                            // Yes starts a new run at once through ExecuteValidation.
                            if (refresh == TelvarenDialogResult.Yes)
                            {
                                ExecuteValidation();
                            }
                        });

                    }
                });
            }
        }

        /// <summary>
        /// Shows an image view.
        /// </summary>
        /// <param name="valAction">The val action.</param>
        private void ShowAssociatedImage(TelvarenValidationActionBase valAction)
        {
            // Shows the system chosen by the caller through _systemIndex before any replay.
            UpdateImageView();

            TelvarenValidationInfo valInfo = _valInfo[_systemIndex];
            if (valInfo != null)
            {
                TelvarenValidationAction assocAction = valInfo.FindAssociatedImageAction(valAction);   
                // Replays only when the associated image action differs from the one replayed
                // last, so reselecting in the same area does not replay again.
                if (assocAction != null && !ReferenceEquals(assocAction, _currentDetailImage))
                {
                    _currentDetailImage = assocAction;
                    ITelvarenVisionValidationService vvs = _systemConnections[_systemIndex].ConnectedSystem.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
                    valInfo.ReplayUpTo(_currentDetailImage, vvs);
                    // Ties this replay to the current run, which OnClosed checks.
                    _replayCount = _validationCount;
                }

            }

        }

        /// <summary>
        /// Finds the system associated with a particular action.
        /// </summary>
        /// <param name="valAction">The validation action.</param>
        /// <returns></returns>
        private int FindSystem(TelvarenValidationActionBase valAction)
        {
            // Returns the first system whose validation info contains the action, or -1 when none
            // does.
            int cnt = _valInfo.Count;
            for (int i = 0; i < cnt; i++)
            {
                TelvarenValidationInfo valInfo = _valInfo[i];
                if (valInfo != null && valInfo.ContainsAction(valAction))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Updates the view in the view control.
        /// </summary>
        private void UpdateImageView()
        {
            // The view control can be absent when this is reached during teardown.
            if (vwImage == null) return;

            try
            {
                vwImage.BeginUpdate();
                TelvarenSystemConnectionView connView = vwImage.View as TelvarenSystemConnectionView;
                if (connView != null)
                {
                    // Retargets the one shared view to the connection at _systemIndex, which must
                    // be a valid index into the list.
                    connView.Connection = _systemConnections[_systemIndex];
                    connView.ShowView("ImageWithGraphics");
                }
            }
            finally
            {
                vwImage.EndUpdate();
            }
        }

        /// <summary>
        /// Test to see if path is a summary folder.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns><code>true</code> if the path is for the summary folder; otherwise, <c>false</c>.</returns>
        private bool IsSummaryFolder(string path)
        {
            try
            {
                // Reads the system at the shared cursor, so callers must set _systemIndex to the
                // system that owns the result.
                TelvarenValidationInfo valInfo = _valInfo[_systemIndex];
                if (valInfo != null)
                {
                    // Check for hardware tests.
                    TelvarenValidationActionFolder actionFolder = valInfo.GetValidationHardwareTestsFolder();
                    // Also matches the parent of the hardware tests folder, so that parent folder
                    // itself counts as a summary row.
                    if (actionFolder != null && actionFolder.ParentFolder != null && actionFolder.ParentFolder.Path.StartsWith(path)) return true;

                    // Look for image tests and  then limit tests for each variant of an image producer.
                    foreach (string variant in valInfo.VariantNames)
                    {
                        // Check for image tests.
                        actionFolder = valInfo.GetValidationImageTestsFolder(variant);
                        // Matches when a folder path starts with the given path. Example: a given
                        // path "A" matches a folder path "A/B".
                        if (actionFolder != null && actionFolder.Path.StartsWith(path)) return true;

                        // Check for limit tests.
                        actionFolder = valInfo.GetValidationLimitTestsFolder(variant);
                        if (actionFolder != null && actionFolder.Path.StartsWith(path)) return true;
                    }
                }
            }
            catch (Exception)
            {
            }

            // No match, or any exception during the checks, means the result is not a summary.
            return false;
        }

        /// <summary>
        /// Gets the skip reason for a particular system.
        /// </summary>
        /// <param name="sysIndex">Index of the sys.</param>
        /// <returns></returns>
        private string GetSkipReason(int sysIndex)
        {
            // Returns the first reason that applies, in this order; null means the system has
            // results that can be shown.
            ITelvarenSystem system = _systemConnections[sysIndex].ConnectedSystem;
            if (system == null)
            {
                return Strings.NotConnected;
            }

            ITelvarenVisionValidationService vvs = system.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
            if (vvs == null)
            {
                return Strings.TestRunNotSupported;
            }

            if ((vvs.CurrentPrivileges & TelvarenVisionValidationPrivileges.Run) == 0)
            {
                return Strings.CurrentUserIsNotAuthorizedToExecuteTestRun;
            }

            if (_valInfo[sysIndex] == null)
            {
                return Strings.NoTestRunConfiguration;
            }

            if ((system.SystemState & TelvarenSystemState.Online) == 0)
            {
                // Set when the system is not online.
                return Strings.Online;
            }

            if ((system.SystemState & TelvarenSystemState.Frozen) != 0)
            {
                return Strings.Frozen;
            }

            // Unlike CanRun, a runnable system that has no results yet is also reported as
            // skipped.
            if (_valInfo[sysIndex].Results == null || _valInfo[sysIndex].Results.Count == 0)
            {
                return Strings.NoTestRunResultsFound;
            }

            return null;
        }

        /// <summary>
        /// Determines whether the specified system can run recipe validation.
        /// </summary>
        /// <param name="sysIndex">Index of the sys.</param>
        /// <returns>
        ///   <c>true</c> if the specified sys index can run; otherwise, <c>false</c>.
        /// </returns>
        private bool CanRun(int sysIndex)
        {
            // Uses the same checks in the same order as GetSkipReason, without the results check,
            // and returns true only when all pass.
            ITelvarenSystem system = _systemConnections[sysIndex].ConnectedSystem;
            if (system == null)
            {
                return false;
            }

            ITelvarenVisionValidationService vvs = system.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
            if (vvs == null)
            {
                return false;
            }

            if ((vvs.CurrentPrivileges & TelvarenVisionValidationPrivileges.Run) == 0)
            {
                return false;
            }

            if (_valInfo[sysIndex] == null)
            {
                return false;
            }

            if ((system.SystemState & TelvarenSystemState.Online) == 0)
            {
                return false;
            }

            if ((system.SystemState & TelvarenSystemState.Frozen) != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Handles the ApplicationExit event of the Application control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">
        /// The <see cref="System.EventArgs" /> instance containing the event data.
        /// </param>
        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            // Sends an application exit through the same cleanup and save prompt as a normal
            // close.
            OnClosed();
        }

        /// <summary>
        /// Saves the repaired tests.
        /// </summary>
        /// <param name="result">The result.</param>
        private void SaveRepairedTests(TelvarenDialogResult result)
        {
            // Any answer other than Yes closes at once without saving.
            if (result == TelvarenDialogResult.Yes)
            {
                TelvarenMessageBox messageBox = new TelvarenMessageBox(Strings.SavingJobsWithRepairedTestRunTests, Strings.PleaseWait);
                // The please-wait box stays up while the jobs are saved.
                messageBox.Show(this, null, 0);
                for (_systemIndex = 0; _systemIndex < _valInfo.Count; _systemIndex++)
                {
                    try
                    {
                        // Only systems flagged in _testRepaired by a test repair are saved.
                        if (!_testRepaired[_systemIndex]) continue;

                        ITelvarenSystem system = _systemConnections[_systemIndex].ConnectedSystem;
                        if (system == null) continue;
                        ITelvarenChangeJobService chgJob = system.GetService(typeof(ITelvarenChangeJobService)) as ITelvarenChangeJobService;
                        ITelvarenSaveJobService saveJob = system.GetService(typeof(ITelvarenSaveJobService)) as ITelvarenSaveJobService;
                        if (chgJob == null || saveJob == null || !saveJob.SaveJobEnabled) continue;

                        string jobName = chgJob.ActiveJobName;
                        // Saves the system's active job by name; systems with no active job name
                        // are passed over.
                        if (String.IsNullOrEmpty(jobName)) continue;
                        saveJob.SaveJob(jobName);
                    }
                    catch
                    {
                    }
                }
                messageBox.Close(TelvarenDialogResult.None);

                messageBox = new TelvarenMessageBox(Strings.SaveOfRepairedTestRunTestsComplete, String.Empty);
                // SaveComplete runs when this box closes and finishes the close.
                messageBox.Show(this, (SaveComplete), 3);
            }
            else
            {
                CloseComplete();
            }
        }

        /// <summary>
        /// Handle callback after Save message closes.
        /// </summary>
        /// <param name="result">The result.</param>
        private void SaveComplete(TelvarenDialogResult result)
        {
            // Finishes the close once the save confirmation closes.
            CloseComplete();
        }

        /// <summary>
        /// Completes the close operation.
        /// </summary>
        private void CloseComplete()
        {
            // The only place the base close runs, so every close path has to end here.
            base.OnClosed();
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// The order matches the selector's choice values 0 to 3 and the switch in
        /// selDetails_SelectedIndexChanged.
        /// </summary>
        enum DetailLevel : int { None=0, Summary, AllFail, All };

        #endregion

        #region Data Members

        /// <summary>
        /// Static and cached once, so every instance of the screen shares the same icons.
        /// </summary>
        private static ITelvarenImage __passIcon = TelvarenImage.CacheBitmap(Resources.CheckMark);
        private static ITelvarenImage __failIcon = TelvarenImage.CacheBitmap(Resources.XMark);
        private static ITelvarenImage __incompleteIcon = TelvarenImage.CacheBitmap(Resources.QuestionMark);
        private static ITelvarenImage __unavailableIcon = TelvarenImage.CacheBitmap(Resources.Unavailable);
        private static ITelvarenImage __failRepairedIcon = TelvarenImage.CacheBitmap(Resources.FailRepaired);
        /// <summary>
        /// Index-aligned with _valInfo; both lists are filled together in InitializeValidation.
        /// </summary>
        private List<TelvarenSystemConnection> _systemConnections = new List<TelvarenSystemConnection>();
        private TelvarenSystemGroup _systemGroup;
        /// <summary>
        /// Shared cursor over both lists, reused as the loop variable by several methods.
        /// </summary>
        private int _systemIndex = 0;
        /// <summary>
        /// May hold null for systems without a connected system or without a readable
        /// specification.
        /// </summary>
        private List<TelvarenValidationInfo> _valInfo = new List<TelvarenValidationInfo>();
        /// <summary>
        /// True only while ExecuteValidation is inside a run.
        /// </summary>
        private bool _validating = false;
        /// <summary>
        /// Set by Stop or by closing, read after each validation step, and cleared when the run
        /// ends.
        /// </summary>
        private bool _abortValidation;
        /// <summary>
        /// Number of runs started; zero means the list shows the ready row.
        /// </summary>
        private int _validationCount = 0;
        /// <summary>
        /// Run count at the last image replay; -1 means no replay yet.
        /// </summary>
        private int _replayCount = -1;
        /// <summary>
        /// Starts at None, matching the selector's initial index 0.
        /// </summary>
        private DetailLevel _detailLevel = DetailLevel.None;
        private TelvarenTestRunPlugInSettings _settings;
        /// <summary>
        /// Last action whose image was replayed; reset to null when the list is rebuilt so the next
        /// selection replays again.
        /// </summary>
        private TelvarenValidationAction _currentDetailImage = null;
        /// <summary>
        /// List row of the result that the repair button acts on, or -1 when there is none.
        /// </summary>
        private int _resultToRepairIndex = -1;
        /// <summary>
        /// Shared by LogDetails and btnRepair_Click; its Folder is updated before each use.
        /// </summary>
        private TelvarenValidationLog.Settings _logSettings;
        /// <summary>
        /// One flag per system, resized in InitializeValidation and read when closing and saving.
        /// </summary>
        private bool[] _testRepaired = new bool[0];
        /// <summary>
        /// The result that was last expanded, kept so UpdateDetails can select it again after a
        /// rebuild.
        /// </summary>
        private TelvarenValidationResult _selectedResult = null;
        /// <summary>
        /// Index of the system owning the selected result; btnRepair_Click uses it to find the
        /// system and the validation data.
        /// </summary>
        private int _selectedSystemIndex = -1;
        /// <summary>
        /// Row of the selected result; -1 when nothing is selected.
        /// </summary>
        private int _selectedStartRow = -1;
        /// <summary>
        /// Last explanation row inserted under the selected result.
        /// </summary>
        private int _selectedEndRow = -1;
        /// <summary>
        /// Re-entry guard for UpdateDetails.
        /// </summary>
        private bool _detailUpdateInProgress = false;

        #endregion
    }
}
