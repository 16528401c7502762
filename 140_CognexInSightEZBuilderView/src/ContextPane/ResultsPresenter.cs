/*
 * Keeps a job status pane, its detailed results grid and its I/O grid in step with an EasyBuilder
 * job and the sensor it runs on. Either constructor stores the model, hooks display and job
 * events, loads localized strings and wires the status view's menu and option events. The run-job
 * variant also binds the online button and shows pass/fail and time columns. Setup rebuilds every
 * table from scratch under one shared job name, Temp. Update refreshes tool results, job totals
 * and I/O states in place, and calls Setup(true) when a tool has no row yet. The model's result
 * and tool events are subscribed only while the view reports itself active, and Dispose removes
 * every subscription the presenter made.
 */
#region Using directives

using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.Explorer.InSight.EZBuilderView.Internal;
using Cognex.InSight;
using Cognex.InSight.JobView;
using Cognex.InSight.Sensor;

using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using Cognex.Explorer.InSight.JobView;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Internal;

using Cognex.InSight.Controls.Display;
#endregion


namespace Cognex.InSight.EZBuilderView.ContextPane
{
    using Strings = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings;
    /// <summary>
    /// This components interacts with the results
    /// view/dialog and updates the results as
    /// necessary.
    /// </summary>
    internal class ResultsPresenter : System.ComponentModel.Component
    {

        /// <summary>
        /// 
        /// </summary>
        /// <param name="easyBuilderModel"></param>
        /// <param name="runJob"></param>
        public ResultsPresenter(EasyBuilderSystem easyBuilderModel, IRunJobView runJob)
        {
            // Both constructors start the same way: check the model, subscribe to the display and
            // job events, then load the strings. The view-specific wiring follows.
            if (easyBuilderModel == null)
            {
                throw new ArgumentNullException(Strings.NL("easyBuilderModel"), Strings.NL("Can't be null"));
            }
            _easyBuilderModel = easyBuilderModel;
            ConnectEvents();
            SetupStrings();

            if (runJob == null)
            {
                throw new ArgumentNullException(Strings.NL("runJob"), Strings.NL("Can't be null"));
            }
            _runJobView = runJob;

            //bind the online button to the online action manually, since it does not live inside the SolmetorToolbar
            ((SolmetorAction)_easyBuilderModel.Display.Edit.SoftOnline).Bind(_runJobView.OnlineButton);

            if (_runJobView.JobStatus == null)
            {
                throw new ArgumentNullException(Strings.NL("runJob.JobStatus"), Strings.NL("Can't be null"));
            }
            // Passing true makes InitializeOptions turn on the pass/fail and time columns, which
            // only the run-job layout shows.
            SetupJobStatus(_runJobView.JobStatus, true);
        }

        /// <summary>
        /// This constructor's primary purpose is for invison inspector
        /// </summary>
        /// <param name="easyBuilderModel"></param>
        /// <param name="jobStatus"></param>
        public ResultsPresenter(EasyBuilderSystem easyBuilderModel, IJobStatusView jobStatus)
        {
            if (easyBuilderModel == null)
            {
                throw new ArgumentNullException(Strings.NL("easyBuilderModel"), Strings.NL("Can't be null"));
            }
            _easyBuilderModel = easyBuilderModel;
            ConnectEvents();
            SetupStrings();

            if (jobStatus == null)
            {
                throw new ArgumentNullException(Strings.NL("JobStatus"), Strings.NL("Can't be null"));
            }
            // Passing false keeps the pass/fail and time columns off. _runJobView stays null on
            // this path, so UpdateIO never sets warning text, and the options dialog and the
            // defaults are built for the reduced layout.
            SetupJobStatus(jobStatus, false);
        }

        /// <summary>
        /// Counts down once for each OnIOUpdate pass that reaches the I/O grid. When it drops to
        /// zero or below, I/O polling stops, so with IOUpdateAttempts at 2 that takes two such
        /// passes.
        /// </summary>
        private int _ioUpdateCount = IOUpdateAttempts;

        #region Inputs/Outputs

        /// <summary>
        /// Loads every localized display string once per instance. Each forced-I/O warning joins
        /// the common warning text to a specific suffix wrapped in a red font tag, so
        /// SetWarningText on the run-job view receives markup rather than plain text.
        /// </summary>
        private void SetupStrings()
        {
            PassString = Strings.ResultsPresenterPass();
            FailString = Strings.ResultsPresenterFail();
            NoResultString = Strings.ResultsPresenterNa();
            ForcedOutputWarning = Strings.ResultsPresenterForcedIOWarning() + Strings.NL("<font color=\"#ED1C24\">") + Strings.ResultPresenterForcedOutputs() + Strings.NL("</font>");
            ForcedInputWarning = Strings.ResultsPresenterForcedIOWarning() + Strings.NL("<font color=\"#ED1C24\">") + Strings.ResultPresenterForcedInputs() + Strings.NL("</font>");
            ForcedOutputInputWarning = Strings.ResultsPresenterForcedIOWarning() + Strings.NL("<font color=\"#ED1C24\">") + Strings.ResultsPresenterForcedIO() + Strings.NL("</font>");
            JobTimeString = Strings.ResultsPresenterJobTime();
            JobTimeNAString = Strings.ResultsPresenterNoJobTime();
            JobSuccessString = Strings.ResultsPresenterJobSuccess();
            JobSuccessNAString = Strings.ResultsPresenterNoJobSuccess();
        }

        /// <summary>
        /// Subscribes to the sensor swap, display state, before-job-change and end-of-load events.
        /// Each one needs a matching removal in DisconnectEvents, which Dispose calls.
        /// </summary>
        private void ConnectEvents()
        {
            _easyBuilderModel.Display.InSightChanged += new EventHandler(OnInSightChanged);
            _easyBuilderModel.Display.StateChanged += new SolmetorDisplayStateChangedEventHandler(OnDisplayStateChanged);
            _easyBuilderModel.BeforeJobChange += new EventHandler(OnBeforeJobChange);
            _easyBuilderModel.Display.EndLoad += new EventHandler(Display_EndLoad);
        }

        private void DisconnectEvents()
        {
            // Removing a freshly created delegate works because delegates compare equal when they
            // point at the same instance and method.
            _easyBuilderModel.Display.InSightChanged -= new EventHandler(OnInSightChanged);
            _easyBuilderModel.Display.StateChanged -= new SolmetorDisplayStateChangedEventHandler(OnDisplayStateChanged);
            _easyBuilderModel.BeforeJobChange -= new EventHandler(OnBeforeJobChange);
            _easyBuilderModel.Display.EndLoad -= new EventHandler(Display_EndLoad);
        }

        /// <summary>
        /// Stores the status view, hooks its menu and toolbar events, then takes the results and
        /// I/O grids it exposes. The same default options object goes into the status view's
        /// toggles and into the results grid, so both start out consistent. Either grid may be
        /// null, and many later methods check for that before using them.
        /// </summary>
        private void SetupJobStatus(IJobStatusView jobStatus, bool isRunJob)
        {
            _jobStatusView = jobStatus;

            _jobStatusView.AutoSizeEvent += new ViewChanged(OnAutoResizeChanged);
            _jobStatusView.ActiveStatusChanged += new ViewChanged(OnActiveStatusChanged);
            _jobStatusView.ChangeDisplayOptions += new DialogHandler(ChangeOptions);
            _jobStatusView.PrintGrid += new DialogHandler(OnPrintPreviewJob);
            _jobStatusView.PrintGridDialog += new DialogHandler(OnPrintJob);
            _jobStatusView.PrintGridSetup += new DialogHandler(OnPrintJobSetup);
            _jobStatusView.GroupByFixtureEvent += new ViewChanged(OnGroupByFixtureChecked);
            _jobStatusView.RestoreViewDefault += new EventHandler(OnRestoreDefaults);
            _jobStatusView.ClearPassFailTotals += new EventHandler(OnClearPassFailTotals);
            _jobStatusView.ChangeToolVisiblity += new DialogHandler(OnChangeToolVisiblity);
            _jobStatusView.IOVisibleEvent += new ViewChanged(OnIOVisibleChanged);

            _detailedResultsView = _jobStatusView.Results;

            DetailedResultsDisplayOptions opt = InitializeOptions(isRunJob);
            SetupJobStatusOptions(opt);

            if (_detailedResultsView != null)
            {
                _detailedResultsView.Options = opt;
                _detailedResultsView.UserChangedOptions += new DisplayOptionsChanged(OnUserOptionChangeEvent);
            }
            _ioDisplay = _jobStatusView.IO;

            //make sure that we are not in simulation
            if (_easyBuilderModel.Display.State == SolmetorDisplayState.Simulation)
            {
                // The pane starts disabled when it is created during a simulation session.
                // OnDisplayStateChanged enables it again once the display leaves that state.
                _jobStatusView.Enabled = false;
            }

        }

        /// <summary>
        /// Removes every subscription: the fixed display events, the model's result, tool and job
        /// events only if activation attached them, and the per-sensor events when a sensor is
        /// tracked. Clearing _active and _currentInSight leaves nothing to detach a second time.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisconnectEvents();
                if (_active)
                {
                    _easyBuilderModel.ResultsChanged -= new EventHandler(OnResultChanged);
                    _easyBuilderModel.ToolsChanged -= new ToolsChangedEventHandler(OnToolsChanged);
                    _easyBuilderModel.EasyBuilderJobChanged -= new EventHandler(OnNewJob);
                    _active = false;
                }
                if (_currentInSight != null)
                {
                    _currentInSight.StateChanged -= new SolmetorStateChangedEventHandler(OnInSightStateChanged);
                    _currentInSight.SensorChanged -= new EventHandler(OnSensorChanged);
                    _currentInSight = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the default grid options used at start-up, by RestoreDefaults and by the dialog's
        /// reset. full is true only when a run-job view exists, and it turns on the pass/fail and
        /// time columns. Every other option is the same in both layouts.
        /// </summary>
        private DetailedResultsDisplayOptions InitializeOptions(bool full)
        {
            DetailedResultsDisplayOptions opt = new DetailedResultsDisplayOptions();

            opt.GroupByFixture = false;
            opt.ShowAlternateLineColors = false;
            opt.ShowDisabled = true;
            opt.ShowFixture = false;
            opt.ShowInputLine = false;
            opt.ShowPassFail = full;
            opt.ShowPassFailPercent = false;
            opt.ShowRelatedTools = true;
            opt.ShowTime = full;
            opt.ShowWellness = false;
            opt.AutoSizeGrid = true;
            opt.ShowResultString = true;
            opt.ShowToolType = true;

            return opt;
        }

        /// <summary>
        /// Attaches the model's results, tools and job-changed events only while the status view is
        /// active, so an inactive pane does no work per result. The equality test makes repeated
        /// notifications with the same value harmless and keeps subscribe and unsubscribe balanced.
        /// </summary>
        private void OnActiveStatusChanged(object sender, bool active)
        {
            if (_active != active)
            {
                _active = active;

                if (_active)
                {
                    // Refreshes right away before subscribing, because changes made while inactive
                    // were not followed. The false change flag rebuilds without saving the
                    // expanded grid nodes.
                    OnResultChanged(null, EventArgs.Empty);
                    OnToolsChanged(null, new ToolsChangedEventArgs(false));
                    _easyBuilderModel.ResultsChanged += new EventHandler(OnResultChanged);
                    _easyBuilderModel.ToolsChanged += new ToolsChangedEventHandler(OnToolsChanged);
                    _easyBuilderModel.EasyBuilderJobChanged += new EventHandler(OnNewJob);
                    // Pushes the cached selection back into the grid after the refresh, and also
                    // updates the cache itself.
                    SelectedTool = _selectedToolCache;
                }
                else
                {
                    _easyBuilderModel.ResultsChanged -= new EventHandler(OnResultChanged);
                    _easyBuilderModel.ToolsChanged -= new ToolsChangedEventHandler(OnToolsChanged);
                    _easyBuilderModel.EasyBuilderJobChanged -= new EventHandler(OnNewJob);
                }
            }
        }

        // during an offline edit session we need to disabled the job display
        private void OnDisplayStateChanged(object sender, EventArgs e)
        {
            // Any state other than Simulation enables the pane, so leaving simulation brings it
            // back.
            if (_easyBuilderModel.Display.State == SolmetorDisplayState.Simulation)
            {
                _jobStatusView.Enabled = false;
            }
            else
            {
                _jobStatusView.Enabled = true;
            }
        }

        /// <summary>
        /// Copies the options, changes only AutoSizeGrid and writes them back through the Options
        /// setter. Nothing happens when there is no results grid.
        /// </summary>
        private void OnAutoResizeChanged(object sender, bool active)
        {
            if (_detailedResultsView != null)
            {
                DetailedResultsDisplayOptions opt = _detailedResultsView.Options;
                opt.AutoSizeGrid = active;
                _detailedResultsView.Options = opt;
            }

        }

        /// <summary>
        /// A new job invalidates every table, so all of them are rebuilt without keeping expanded
        /// nodes.
        /// </summary>
        private void OnNewJob(object sender, EventArgs e)
        {
            Setup(false);
        }

        /// <summary>
        /// Visibility edits go through the same options dialog, because the tool rows it works on
        /// carry the ShowGraphic and ShowTool columns.
        /// </summary>
        private void OnChangeToolVisiblity(object sender, IWin32Window parent)
        {
            ChangeOptions(sender, parent);
        }
        /// <summary>
        /// Clearing before the switch stops the old job's rows from showing while the new one
        /// loads. Display_EndLoad then rebuilds.
        /// </summary>
        private void OnBeforeJobChange(object sender, EventArgs e)
        {
            Clear();
        }
        private void Display_EndLoad(object sender, EventArgs e)
        {
            Setup(false);
        }

        /// <summary>
        /// Copies the three options that the status view shows as its own toggles, so its check
        /// states match the grid options.
        /// </summary>
        private void SetupJobStatusOptions(DetailedResultsDisplayOptions opt)
        {
            _jobStatusView.GroupByFixture = opt.GroupByFixture;
            _jobStatusView.ShowDisabledTools = opt.ShowDisabled;
            _jobStatusView.AutoSizeGrid = opt.AutoSizeGrid;
        }

        /// <summary>
        /// Opens the options dialog over the current grid data and images, titled with the sensor
        /// host name, and needs the results grid, its data and a tracked sensor. After OK, each
        /// model tool is compared with its row's ShowGraphic and ShowTool columns, and only flags
        /// that differ are written back to the tool. The new options are then applied. The
        /// selection is cached first and set again at the end.
        /// </summary>
        private void ChangeOptions(object sender, IWin32Window parent)
        {
            if (_detailedResultsView != null && _jobStatusView.DisplayData != null && _currentInSight != null)
            {
                DetailedResultsOptionsDialog opt = new DetailedResultsOptionsDialog(_detailedResultsView.Options,
                                                _jobStatusView.Results.DisplayData, _jobStatusView.Results.DisplayImages,
                                                _runJobView != null);
                // A host name of cam1 and a dialog caption of Options give the title cam1 -
                // Options.
                opt.Text = string.Format(Strings.NL("{0} - {1}"),
                                        _currentInSight.Sensor.HostName,
                                        opt.Text);
                // The dialog's own clear-totals and reset buttons reuse the presenter's handlers.
                // The reset handler works on the dialog passed to it as sender.
                opt.ClearPassFailTotals += new EventHandler(OnClearPassFailTotals);
                opt.ResetOptions += new EventHandler(OnResetOptionsDialogDefaults);


                if (opt.ShowDialog(parent) == DialogResult.OK)
                {
                    // if any changes made need to be re-loaded.
                    _selectedToolCache = SelectedTool;

                    DetailedResultSet.ToolsRow toolResult;

                    foreach (EasyBuilderTool tool in _easyBuilderModel.Tools)
                    {
                        // Rows are found by key, and SetupTool keys them by tool name, so a tool
                        // added since the last setup finds no row and is only traced.
                        toolResult = (DetailedResultSet.ToolsRow)_detailedResultsView.DisplayData.Tools.Rows.Find(tool.Name);

                        if (toolResult != null)
                        {
                            if (tool.ShowGraphics != toolResult.ShowGraphic)
                            {
                                tool.ShowGraphics = toolResult.ShowGraphic;
                            }
                            if (tool.ShowResults != toolResult.ShowTool)
                            {
                                tool.ShowResults = toolResult.ShowTool;
                            }
                        }
                        else
                        {
                            Trace.WriteLineIf(mSwitch.TraceError, Strings.NL("Tool added while changing the visiblity"));
                        }
                    }
                    _detailedResultsView.Options = opt.Options;
                    SelectedTool = _selectedToolCache;
                }
            }
            else
            {
                Trace.WriteLineIf(mSwitch.TraceError, Strings.NL("Changing options or tool visiblity not supported unless the detailed results view is avialable"));
            }
        }

        /// <summary>
        /// Resets the dialog's working options, not the grid's. They take effect only if the user
        /// then confirms with OK.
        /// </summary>
        private void OnResetOptionsDialogDefaults(object sender, EventArgs e)
        {
            DetailedResultsOptionsDialog dlg = (DetailedResultsOptionsDialog)sender;
            dlg.Options = InitializeOptions(_runJobView != null);
        }

        // these two methods indirectly calls update, so we don't need to update in between
        private void OnPrintPreviewJob(object sender, IWin32Window parent)
        {
            // Printing needs the sensor for the active job file name and the host name, so nothing
            // happens while no sensor is tracked.
            if (_currentInSight != null)
            {
                _detailedResultsView.PrintPreview(parent, _currentInSight.JobInfo.ActiveJobFile, _currentInSight.Sensor.HostName);
            }
        }

        private void OnPrintJob(object sender, IWin32Window parent)
        {
            if (_currentInSight != null)
            {
                _detailedResultsView.PrintDialog(parent, _currentInSight.JobInfo.ActiveJobFile, _currentInSight.Sensor.HostName);
            }
        }
        /// <summary>
        /// Page setup needs no sensor, so the request goes straight to the results grid.
        /// </summary>
        private void OnPrintJobSetup(object sender, IWin32Window parent)
        {
            _detailedResultsView.PrintSetup(parent);
        }

        private void OnClearPassFailTotals(object sender, EventArgs e)
        {
            // The host name is shown in the title only when a sensor is attached.
            SolmetorDialogResult buttonPressed = SolmetorMessageBox.Show(Strings.ResultsPresenterAreYouSure(),
                (_currentInSight != null ? _currentInSight.Sensor.HostName + " - " : string.Empty) + Strings.ResultPresenterClearPassFail(),
                SolmetorMessageBoxButtons.OKCancel,
                SolmetorMessageBoxIcons.Question);

            // The counters are reset only on OK, and only when the model has a pass/fail counter
            // object. The cleared totals appear on the next UpdateJobResults.
            if (buttonPressed == SolmetorDialogResult.OK)
            {
                _easyBuilderModel.JobPassFail?.ResetCounters();
            }
        }

        /// <summary>
        /// Follows the I/O grid's visibility: polling starts when the grid is shown and stops when
        /// it is hidden.
        /// </summary>
        private void OnIOVisibleChanged(object sender, bool active)
        {
            if (active)
            {
                StartIOUpdate();
            }
            else
            {
                StopIOUpdate();
            }
        }

        private void StartIOUpdate()
        {
        }
        private void StopIOUpdate()
        {
        }

        // awkward way to sync with the display.
        // this is especially hard when tools have reset digital inputs at startup.
        private void OnIOUpdate(object sender, EventArgs e)
        {
            // Each pass asks the sensor for its processor status and wraps the reported input and
            // output words in bit vectors, but refreshes only the output rows. Any exception stops
            // polling and is traced, so one failed read does not keep being retried. A missing
            // sensor also stops polling.
            try
            {
                if (_easyBuilderModel.InSight != null)
                {
                    _easyBuilderModel.InSight.GetInternalIsp().SendGetProcStatus(false);
                    System.Collections.Specialized.BitVector32 input = new System.Collections.Specialized.BitVector32(_easyBuilderModel.InSight.GetInternalIsp().IState);
                    System.Collections.Specialized.BitVector32 output = new System.Collections.Specialized.BitVector32(_easyBuilderModel.InSight.GetInternalIsp().OState);
                    Trace.WriteLineIf(mSwitch.TraceInfo, "Inputs read from SendGetProcStatus " + input.ToString());
                    Trace.WriteLineIf(mSwitch.TraceInfo, "Output read from SendGetProcStatus " + output.ToString());

                    if (_ioDisplay != null)
                    {
                        _forceInputs = false;
                        _forceOutputs = false;

                        int leftToUpdate = _outputCount;
                        int i = 0;
                        int bitCode = 0;

                        if (_easyBuilderModel.DiscreteOutputs != null)
                        {
                            // Scans line numbers 0 to 31 and stops early once _outputCount rows
                            // have been found. Rows are named with the output prefix plus the line
                            // number, as SetupIO created them.
                            for (; leftToUpdate > 0 && i < 32; i++)
                            {
                                DetailedResultSet.IORow row = _ioDisplay.DisplayData.IO.FindByName(Strings.ResultPresenterOutput() + i);

                                if (row != null)
                                {
                                    leftToUpdate--;
                                    // CreateMask(previous) returns the next single bit, so the
                                    // masks run 1, 2, 4 and so on. The mask advances only when a
                                    // row is found, so the nth row found reads bit n-1. With
                                    // outputs 0, 1 and 3 present, output 3 reads mask 4.
                                    bitCode = System.Collections.Specialized.BitVector32.CreateMask(bitCode);
                                    // SetupIO enables only discrete output rows, so rows for other
                                    // output types keep their state.
                                    if (row.Enabled)
                                    {
                                        row.StateID = (output[bitCode] ? OnValue : OffValue);
                                        row.AcceptChanges();
                                    }
                                }
                            }
                        }
                        // Counts this pass. At zero or below, polling stops.
                        _ioUpdateCount--;
                        if (_ioUpdateCount <= 0)
                        {
                            StopIOUpdate();
                        }
                    }
                }
                else
                {
                    StopIOUpdate();
                }
            }
            catch (Exception exception)
            {
                StopIOUpdate();
                Trace.WriteLineIf(mSwitch.TraceError, "Exception while updating the IO Ex:\n" + exception.ToString());
            }
        }

        #endregion

        #region Results View Actions

        /// <summary>
        /// Each Activate method forwards to the results grid when it supports tool management and
        /// returns null otherwise, so callers must accept a null action object.
        /// </summary>
        public ISolmetorActionObject ActivateCopy()
        {
            if (_detailedResultsView is IUIToolManage)
            {
                return ((IUIToolManage)_detailedResultsView).ActivateCopy();
            }
            return null;
        }
        public ISolmetorActionObject ActivatePaste()
        {
            if (_detailedResultsView is IUIToolManage)
            {
                return ((IUIToolManage)_detailedResultsView).ActivatePaste();
            }
            return null;
        }
        public ISolmetorActionObject ActivateDelete()
        {
            if (_detailedResultsView is IUIToolManage)
            {
                return ((IUIToolManage)_detailedResultsView).ActivateDelete();
            }
            return null;
        }
        public ISolmetorActionObject ActivateGotoEdit()
        {
            if (_detailedResultsView is IUIToolManage)
            {
                return ((IUIToolManage)_detailedResultsView).ActivateGotoEdit();
            }
            return null;
        }
        public ISolmetorActionObject ActivateGotoSpreadSheet()
        {
            if (_detailedResultsView is IUIToolManage)
            {
                return ((IUIToolManage)_detailedResultsView).ActivateGotoSpreadSheet();
            }
            return null;
        }

        #endregion

        #region update function

        /// <summary>
        /// A tools change rebuilds the tables, keeping expanded nodes when the event reports a
        /// change, then announces the selection again. That second call does nothing while inactive
        /// or during setup, because OnToolSelect checks both.
        /// </summary>
        private void OnToolsChanged(object sender, ToolsChangedEventArgs e)
        {
            try
            {
                Setup(e.Change);
                OnToolSelect(this, EventArgs.Empty);
            }
            catch (Exception exception)
            {
                Trace.WriteLineIf(mSwitch.TraceError, exception.Message);
                // If we are receiving tools changed events while we are active
                // it could mean that we are trying to access the sensor while
                // its not in a valid sample or online state.
            }
        }

        /// <summary>
        /// Result changes take the incremental path in Update. Any exception is traced and
        /// swallowed so a failed refresh never leaves the event handler.
        /// </summary>
        private void OnResultChanged(object sender, EventArgs e)
        {
            try
            {
                Update();
            }
            catch (Exception exception)
            {
                Trace.WriteLineIf(mSwitch.TraceError, exception.Message);
                // If we are receiving results changed events while we are active
                // it could mean that we are trying to access the sensor while
                // its not in a valid sample or online state.
            }
        }

        /// <summary>
        /// Empties the I/O counts and forced flags, the results grid's image list, the I/O grid's
        /// images and data, and the status view's data. With the counts at zero the I/O scans do
        /// nothing until SetupIO reads them again. The image lists must be empty before setup,
        /// because picture ids are taken from the list counts.
        /// </summary>
        private void Clear()
        {
            _forceInputs = false;
            _forceOutputs = false;
            _inputCount = 0;
            _outputCount = 0;

            if (_detailedResultsView != null)
            {
                _detailedResultsView.DisplayImages.Clear();
            }

            if (_ioDisplay != null)
            {
                _ioDisplay.DisplayImages.Clear();
                _ioDisplay.DisplayData.Clear();
            }

            if (_jobStatusView.DisplayData != null)
            {
                _jobStatusView.DisplayData.Clear();
            }
        }

        /// <summary>
        /// A different sensor replaces the tracked one, so everything is rebuilt. Setup also moves
        /// the per-sensor subscriptions to the new sensor.
        /// </summary>
        private void OnInSightChanged(object sender, EventArgs e)
        {
            try
            {
                Setup(false);
            }
            catch (Exception exception)
            {
                Trace.WriteLineIf(mSwitch.TraceError, exception.Message);
            }
        }

        /// <summary>
        /// The tracked sensor reported a change, so every table is rebuilt. Exceptions are traced
        /// and swallowed.
        /// </summary>
        private void OnSensorChanged(object sender, EventArgs e)
        {
            try
            {
                Setup(false);
            }
            catch (Exception exception)
            {
                Trace.WriteLineIf(mSwitch.TraceError, exception.Message);
            }
        }

        /// <summary>
        /// True while Setup runs, so selection events the grid raises during the rebuild are not
        /// passed on to ToolSelected subscribers.
        /// </summary>
        private bool _inSetup = false;

        /// <summary>
        /// Rebuilds the whole display. It remembers the selected tool if that tool still exists,
        /// optionally saves the expanded grid nodes, clears everything and moves the state and
        /// sensor subscriptions to the model's current sensor. With an attached sensor it builds
        /// the tool, I/O, job, result and dependency rows inside one BeginInit/EndInit block.
        /// Without one it adds only the job row and the images. change is true when Update calls it
        /// or a tools change reports one, so the user's expanded nodes survive the rebuild.
        /// </summary>
        public void Setup(bool change)
        {
            _inSetup = true;

            EasyBuilderTool toolToKeepSelected = null;
            // Only a cached tool that is still in the model's tool list is selected again after
            // the rebuild.
            if (_jobStatusView.Results != null && _easyBuilderModel.Tools.Contains(_selectedToolCache))
            {
                toolToKeepSelected = _selectedToolCache;
            }

            Hashtable savedExpanded = null;
            if (change)
            {
                // Saved before the tables are cleared so that RestoreExpanded can apply it to the
                // rebuilt rows.
                savedExpanded = _detailedResultsView.SaveExpanded();
            }

            StopIOUpdate();
            Clear();


            if (_currentInSight != null)
            {
                // Detaches from the previous sensor first, so a sensor that was swapped out no
                // longer triggers Setup or I/O polling.
                _currentInSight.StateChanged -= new SolmetorStateChangedEventHandler(OnInSightStateChanged);
                _currentInSight.SensorChanged -= new EventHandler(OnSensorChanged);
                _currentInSight = null;
            }


            // Rows are built only for an attached sensor. A missing or detached one takes the else
            // branch.
            if (!(_easyBuilderModel.InSight == null) && !(_easyBuilderModel.InSight.State == SolmetorInSightState.Detached))
            {
                bool initStarted = false;
                try
                {
                    _currentInSight = _easyBuilderModel.InSight;
                    _currentInSight.StateChanged += new SolmetorStateChangedEventHandler(OnInSightStateChanged);
                    _currentInSight.SensorChanged += new EventHandler(OnSensorChanged);

                    DetailedResultSet.JobsRow jobRow;

                    //Set up the job for the jobs row
                    _detailedResultsView.DisplayData.BeginInit();
                    // Set only after BeginInit returns, so the catch block ends the initialization
                    // only when it was actually begun.
                    initStarted = true;

                    // SetupIO, UpdateJobResults and Update all look this job row up by the name
                    // Temp, so the name must be the same in every one of these calls.
                    jobRow = _jobStatusView.DisplayData.Jobs.NewJobsRow();
                    jobRow.JobName = Strings.NL("Temp");
                    _jobStatusView.DisplayData.Jobs.AddJobsRow(jobRow);

                    SetupTool(Strings.NL("Temp"));
                    SetupIO(Strings.NL("Temp"));
                    UpdateJobResults(Strings.NL("Temp"));

                    // Passing true marks this as setup, so a tool without a row is traced instead
                    // of asking for another full rebuild.
                    UpdateTools(true);
                    if (savedExpanded != null)
                    {
                        _detailedResultsView.RestoreExpanded(savedExpanded);
                    }
                    // Fills the I/O states right after SetupIO created the line rows, so the grid
                    // starts with real values instead of all Off.
                    UpdateIO(true);
                    SetupDependentTools();

                    if (_jobStatusView.Results != null && toolToKeepSelected != null)
                    {
                        _jobStatusView.Results.SelectedToolName = toolToKeepSelected.Name;
                    }
                    // Ends the BeginInit above; if an exception skips this call, the catch ends
                    // the initialization before clearing the tables.
                    initStarted = false;
                    _detailedResultsView.DisplayData.EndInit();


                }
                catch (Exception exception)
                {
                    if (initStarted)
                    {
                        _detailedResultsView.DisplayData.EndInit();
                    }
                    // Clearing after a failure leaves empty tables rather than a half-built
                    // display.
                    Clear();
                    Trace.WriteLineIf(mSwitch.TraceError, exception.Message);
                }
            }
            else
            {
                // keep empty tools node that is required for the datasource that is created
                // when the detailed results options dialog is created. This is a hack because
                // this is the only place that creates this node when online.
                DetailedResultSet.JobsRow jobRow = _jobStatusView.DisplayData.Jobs.NewJobsRow();
                jobRow.JobName = Strings.NL("Temp");
                _jobStatusView.DisplayData.Jobs.AddJobsRow(jobRow);
                // setup Images - do not go through setup tool, setup IO, or update job results.
                SetupImages();
                // The results grid is still set up over the empty tables, so it keeps a data
                // source.
                _detailedResultsView.Setup();
            }
            _inSetup = false;
        }

        /// <summary>
        /// Loads the result images into the results grid's list and the I/O images into the I/O
        /// grid's list. On this path only the images matter; the ids come back into locals and are
        /// dropped.
        /// </summary>
        private void SetupImages()
        {
            int genericToolTypeId = 0;
            int genericFixtureToolTypeId = 0;
            int failBmpId = 0;
            int passBmpId = 0;
            int noResultBmpId = 0;
            int errorBmpId = 0;
            
            int ioStateId = 0;

            SetupResultsImages(ref genericToolTypeId, 
                ref genericFixtureToolTypeId,
                ref failBmpId,
                ref passBmpId,
                ref noResultBmpId,
                ref errorBmpId);

            SetupIOImages(ref ioStateId, 
                ref genericToolTypeId,
                ref failBmpId,
                ref passBmpId,
                ref noResultBmpId);
        }

        // Do not call this method unless you want to reset the user images too.
        private void SetupResultsImages(
            ref int genericToolTypeId, 
            ref int genericFixtureToolTypeId, 
            ref int failBmpId, 
            ref int passBmpId, 
            ref int noResultBmpId, 
            ref int errorBmpId)
        {
            // Appends seven result images and reports each one's index as the list count just
            // before it is added. After Clear the list is empty, so the tool result image is 0,
            // generic tool type 1, generic fixture 2, fail 3, pass 4, no result 5 and error 6. A
            // second call appends another set of seven.
            if (_detailedResultsView != null)
            {
                AddResourceBitmap(Strings.NL("Resources.ToolResult16x16.png"), _detailedResultsView.DisplayImages);
                genericToolTypeId = _detailedResultsView.DisplayImages.Count;
                AddResourceBitmap(Strings.NL("Resources.ToolType16x16.png"), _detailedResultsView.DisplayImages);
                genericFixtureToolTypeId = _detailedResultsView.DisplayImages.Count;
                AddResourceBitmap(Strings.NL("Resources.GenericFixture16x16.png"), _detailedResultsView.DisplayImages);

                failBmpId = _detailedResultsView.DisplayImages.Count;
                AddResourceBitmap(Strings.NL("Resources.FailResult16x16.png"), _detailedResultsView.DisplayImages);
                passBmpId = _detailedResultsView.DisplayImages.Count;
                AddResourceBitmap(Strings.NL("Resources.PassResult16x16.png"), _detailedResultsView.DisplayImages);
                noResultBmpId = _detailedResultsView.DisplayImages.Count;
                AddResourceBitmap(Strings.NL("Resources.NOResultLED.png"), _detailedResultsView.DisplayImages);
                 
                errorBmpId = _detailedResultsView.DisplayImages.Count;
                AddResourceBitmap(Strings.NL("Resources.error16x16.png"), _detailedResultsView.DisplayImages);
                
                // Input on and off reuse the pass and no-result images, and result rows with
                // errors use the error image.
                _detailedResultsView.InputOffImageIndex = noResultBmpId;
                _detailedResultsView.InputOnImageIndex = passBmpId;
                _detailedResultsView.ResultsErrorImageIndex = errorBmpId;
                _detailedResultsView.SelectedToolImage = new System.Drawing.Bitmap(typeof(EasyBuilderViewForm), Strings.NL("Resources.RelatedTool16x16.png"));
            }
        }

        /// <summary>
        /// The detailed results view has its own image list so just
        /// update the result strings.
        /// </summary>
        /// <param name="jobName"></param>
        private void SetupTool(string jobName)
        {
            // Rebuilds the results grid tables for the given job: result types, tool types, tools
            // and fixtures, then sets up the grid. It loads the result images first, so it relies
            // on the list having been cleared.
            if (_detailedResultsView != null)
            {
                int genericToolTypeId = 0;
                int genericFixtureToolTypeId = 0;
                int failBmpId = 0;
                int passBmpId = 0;
                int noResultBmpId = 0;
                int errorBmpId = 0;

                SetupResultsImages(ref genericToolTypeId,
                    ref genericFixtureToolTypeId,
                    ref failBmpId,
                    ref passBmpId,
                    ref noResultBmpId,
                    ref errorBmpId);

                //Setup the Results Type table
                _detailedResultsView.DisplayData.ResultsTypes.Clear();

                DetailedResultSet.ResultsTypesRow tmpResultType;

                tmpResultType = _detailedResultsView.DisplayData.ResultsTypes.NewResultsTypesRow();
                // Tool rows point at these three entries through ResultID, which UpdateTools sets
                // to PassValue, FailValue or NoResultValue.
                tmpResultType.ResultID = PassValue;
                tmpResultType.String = PassString;
                tmpResultType.PictureID = passBmpId;
                _detailedResultsView.DisplayData.ResultsTypes.AddResultsTypesRow(tmpResultType);

                tmpResultType = _detailedResultsView.DisplayData.ResultsTypes.NewResultsTypesRow();
                tmpResultType.ResultID = FailValue;
                tmpResultType.String = FailString;
                tmpResultType.PictureID = failBmpId;
                _detailedResultsView.DisplayData.ResultsTypes.AddResultsTypesRow(tmpResultType);

                tmpResultType = _detailedResultsView.DisplayData.ResultsTypes.NewResultsTypesRow();
                tmpResultType.ResultID = NoResultValue;
                tmpResultType.String = NoResultString;
                tmpResultType.PictureID = noResultBmpId;
                _detailedResultsView.DisplayData.ResultsTypes.AddResultsTypesRow(tmpResultType);

                // Tool type images are appended after the result images, so each manager's
                // PictureID is the next list index. With seven result images, the first manager
                // gets 7 and the second 8.
                int pictureId = _detailedResultsView.DisplayImages.Count;

                /////////////////////////////////////////////////////////////////////
                //Setup the Tool types table
                ////////////////////////////////////////////////////////////////////
                DetailedResultSet.ToolTypesRow tmpToolTypeRow;

                foreach (IEasyBuilderToolMgr mgr in _easyBuilderModel.ToolManagers)
                {
                    tmpToolTypeRow = _detailedResultsView.DisplayData.ToolTypes.NewToolTypesRow();
                    // A type id is the hash code of the manager's runtime type. Tool rows use the
                    // same expression, which is how a tool row matches its type row.
                    tmpToolTypeRow.TypeID = mgr.GetType().GetHashCode();
                    tmpToolTypeRow.Name = mgr.Name;
                    tmpToolTypeRow.PictureID = pictureId++;
                    Bitmap bm = mgr.GetBitmap(false);
                    Color c = bm.GetPixel(0, 0);
                    // A magenta pixel at the top left marks the bitmap background, which is made
                    // transparent before the image is added.
                    if (c.R == 255 && c.G == 0 && c.B == 255)
                    {
                        bm.MakeTransparent(c);
                    }
                    AddToImageList(bm, _detailedResultsView.DisplayImages);
                    _detailedResultsView.DisplayData.ToolTypes.AddToolTypesRow(tmpToolTypeRow);
                }

                tmpToolTypeRow = _detailedResultsView.DisplayData.ToolTypes.NewToolTypesRow();
                // Fallback type rows for tools that have no manager. Each such tool gets one of
                // the two, depending on whether it is a fixture tool.
                tmpToolTypeRow.TypeID = GenericToolId;
                tmpToolTypeRow.Name = Strings.ResultsPresenterUnknownTool();
                tmpToolTypeRow.PictureID = genericToolTypeId;
                _detailedResultsView.DisplayData.ToolTypes.AddToolTypesRow(tmpToolTypeRow);

                tmpToolTypeRow = _detailedResultsView.DisplayData.ToolTypes.NewToolTypesRow();
                tmpToolTypeRow.TypeID = GenericFixtureId;
                tmpToolTypeRow.Name = Strings.ResultsPresenterUnknownFixture();
                tmpToolTypeRow.PictureID = genericFixtureToolTypeId;
                _detailedResultsView.DisplayData.ToolTypes.AddToolTypesRow(tmpToolTypeRow);
                /////////////////////////////////////////////////////////////////////
                //end Tool types setup
                /////////////////////////////////////////////////////////////////////


                /////////////////////////////////////////////////////////////////////
                //Setup the Tools each tool belongs to a tool type in the above table
                ////////////////////////////////////////////////////////////////////
                bool somethingHasGroups = false;
                DetailedResultSet.ToolsRow tmpToolRow;
                foreach (EasyBuilderTool tool in _easyBuilderModel.Tools)
                {
                    try
                    {
                        // Tools without a name are skipped, because rows are keyed and later found
                        // by name. A failure on one tool is traced and the rest still get rows.
                        if (!string.IsNullOrEmpty(tool.Name))
                        {
                            tmpToolRow = _detailedResultsView.DisplayData.Tools.NewToolsRow();

                            tmpToolRow.Name = tool.Name;
                            if (tool.Manager != null)
                            {
                                tmpToolRow.TypeID = tool.Manager.GetType().GetHashCode();
                            }
                            else
                            {
                                if (tool.IsFixtureTool)
                                {
                                    tmpToolRow.TypeID = GenericFixtureId;
                                }
                                else
                                {
                                    tmpToolRow.TypeID = GenericToolId;
                                }
                            }
                            // setup visibility options
                            tmpToolRow.ShowGraphic = tool.ShowGraphics;
                            tmpToolRow.ShowTool = tool.ShowResults;
                            tmpToolRow.Enabled = true;       // update after running job

                            //Parent information
                            if (tool.Parent != null)
                            {
                                tmpToolRow.GroupName = tool.Parent.Name;
                                // Any tool that has a parent turns on the group hierarchy in the
                                // grid.
                                somethingHasGroups = true;
                            }
                            tmpToolRow.SequenceNumber = tool.SortIndex;
                            tmpToolRow.Enabler = tool.Execution.ToString();
                            tmpToolRow.JobName = jobName;

                            _detailedResultsView.DisplayData.Tools.AddToolsRow(tmpToolRow);
                        }
                    }
                    catch (Exception exc)
                    {
                        Trace.WriteLineIf(mSwitch.TraceError, exc.Message);
                    }
                }
                /////////////////////////////////////////////////////////////////////
                //end Tool Setup
                /////////////////////////////////////////////////////////////////////


                /////////////////////////////////////////////////////////////////////
                //Fixtures Setup
                ////////////////////////////////////////////////////////////////////
                //this is for the images which include tool images for source fixture tools
                //and their fixture images as well
                int fixturePictureId = _detailedResultsView.DisplayImages.Count;
                // Fixture images continue after the tool type images. The id advances only when an
                // image is actually added, so ids stay aligned with the list. Fixtures without a
                // source tool, or whose tool has no manager, reuse the generic fixture image.
                foreach (FixtureItem item in _easyBuilderModel.GetAvailableFixtures())
                {
                    try
                    {
                        DetailedResultSet.FixturesRow row;
                        row = _detailedResultsView.DisplayData.Fixtures.NewFixturesRow();
                        row.FixtureName = item.Text;
                        if (item.Tool != null)
                        {
                            row.ParentToolName = item.Tool.Name;
                            if (item.Tool.Manager != null)
                            {
                                row.PictureID = fixturePictureId++;
                                Bitmap bm = item.Tool.Manager.GetBitmap(false);
                                Color c = bm.GetPixel(0, 0);
                                if (c.R == 255 && c.G == 0 && c.B == 255)
                                {
                                    bm.MakeTransparent(c);
                                }

                                AddToImageList(bm, _detailedResultsView.DisplayImages);
                            }
                            else
                            {
                                row.PictureID = genericFixtureToolTypeId;
                            }

                        }
                        else
                        {
                            row.PictureID = genericFixtureToolTypeId;
                        }
                        _detailedResultsView.DisplayData.Fixtures.AddFixturesRow(row);

                        foreach (EasyBuilderTool tool in _easyBuilderModel.Tools)
                        {
                            //tool's List of cells include fixture tool itself, don't need to filter out
                            if (tool.FixtureSourceCellRange.Contains(item.CellRange))
                            {
                                // Each tool whose fixture source cells include this fixture's
                                // cells gets the fixture name written to its row.
                                DetailedResultSet.ToolsRow toolRow = (DetailedResultSet.ToolsRow)_detailedResultsView.DisplayData.Tools.Rows.Find(tool.Name);
                                toolRow.FixtureName = item.Text;
                                toolRow.AcceptChanges();
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        Trace.WriteLineIf(mSwitch.TraceError, exc.Message);
                    }
                }
                /////////////////////////////////////////////////////////////////////
                //end Fixture Setup
                /////////////////////////////////////////////////////////////////////
                _detailedResultsView.Setup();
                // Grouping is shown only if at least one tool had a parent.
                _detailedResultsView.ShowGroupHeirachy = somethingHasGroups;
            }
        }

        /// <summary>
        /// Rebuilds the relation table from the model's dependency lists, adding two rows for each
        /// pair. The tool points to its dependent with Dependent true, and the dependent points
        /// back with Dependent false. For tool A with dependent B this gives (A, B, true) and (B,
        /// A, false). A failure on one tool is traced and the remaining tools are still processed.
        /// </summary>
        private void SetupDependentTools()
        {
            _detailedResultsView.DisplayData.RelatedTools.Clear();
            DetailedResultSet.RelatedToolsRow row;
            foreach (EasyBuilderTool tool in _easyBuilderModel.Tools)
            {
                try
                {
                    foreach (EasyBuilderTool dependentTool in tool.GetDependentTools())
                    {
                        row = _detailedResultsView.DisplayData.RelatedTools.NewRelatedToolsRow();
                        row.ToolName = tool.Name;
                        row.RelatedToolName = dependentTool.Name;
                        row.Dependent = true;   // hardcoded to present old results as nothing has changed.

                        _detailedResultsView.DisplayData.RelatedTools.AddRelatedToolsRow(row);

                        // add the parent
                        row = _detailedResultsView.DisplayData.RelatedTools.NewRelatedToolsRow();
                        row.ToolName = dependentTool.Name;
                        row.RelatedToolName = tool.Name;
                        row.Dependent = false;   // hardcoded to present old results as nothing has changed.
                        _detailedResultsView.DisplayData.RelatedTools.AddRelatedToolsRow(row);
                    }
                }
                catch (Exception exc)
                {
                    Trace.WriteLineIf(mSwitch.TraceError, exc.Message);
                }
            }
        }

        /// <summary>
        /// Appends five images to the I/O grid's list and returns each index as the count before
        /// the add. After Clear that gives I/O state 0, generic tool 1, fail 2, pass 3 and no
        /// result 4.
        /// </summary>
        private void SetupIOImages(ref int ioStateId, ref int genericToolTypeId, ref int failBmpId, ref int passBmpId, ref int noResultBmpId)
        {
            if (_ioDisplay != null)
            {
                ioStateId = _ioDisplay.DisplayImages.Count;
                AddResourceBitmap(Strings.NL("Resources.IOState16x16.png"), _ioDisplay.DisplayImages);
                genericToolTypeId = _ioDisplay.DisplayImages.Count;
                AddResourceBitmap(Strings.NL("Resources.GenericTool16x16.png"), _ioDisplay.DisplayImages);
                failBmpId = _ioDisplay.DisplayImages.Count;
                AddResourceBitmap(Strings.NL("Resources.FailResult16x16.png"), _ioDisplay.DisplayImages);
                passBmpId = _ioDisplay.DisplayImages.Count;
                AddResourceBitmap(Strings.NL("Resources.PassResult16x16.png"), _ioDisplay.DisplayImages);
                noResultBmpId = _ioDisplay.DisplayImages.Count;
                AddResourceBitmap(Strings.NL("Resources.NOResultLED.png"), _ioDisplay.DisplayImages);
            }
        }

        //Setup methods
        /// <summary>
        /// The detailed results view has its own image list so just
        /// update the result strings.
        /// </summary>
        /// <param name="jobName"></param>
        private void SetupIO(string jobName)
        {
            // Builds the I/O type, state type and line rows from the sensor's active I/O module.
            // It does this only when the job row's recorded module name is missing or differs from
            // the current module. The module decides which line settings are read, and their
            // counts go into _inputCount and _outputCount for the scan loops. Without an I/O grid,
            // only the counts are stored.
            DetailedResultSet displayData = null;

            // Uses the I/O grid's data if there is an I/O grid and falls back to the results
            // grid's data for the job row lookup.
            if (_ioDisplay != null)
            {
                displayData = _ioDisplay.DisplayData;
            }
            else if (_detailedResultsView != null)
            {
                displayData = _detailedResultsView.DisplayData;
            }

            if (displayData != null
                && _currentInSight != null)
            {
                SolmetorSettings settings = _currentInSight.Sensor.GetSettings();
                SolmetorDiscreteIOLines lines = null;

                DetailedResultSet.JobsRow row = displayData.Jobs.FindByJobName(jobName);


                // Because the module name is recorded on the job row, a later call with an
                // unchanged module skips the rebuild.
                if (row.IsIOModuleTypeNameNull() || string.IsNullOrEmpty(row.IOModuleTypeName) || row.IOModuleTypeName != settings.ActiveIOModule.ToString())
                {
                    //settings have changed
                    row.IOModuleTypeName = settings.ActiveIOModule.ToString();

                    // Local uses the local lines. The Ethernet and both Netburner modules share
                    // the Ethernet lines. None and both expansion revisions use the expansion
                    // lines, and any other module uses the universal lines.
                    switch (settings.ActiveIOModule)
                    {
                        case SolmetorIOModule.Local:
                            lines = settings.LocalIOSettings;
                            break;
                        case SolmetorIOModule.Ethernet:
                        case SolmetorIOModule.NetburnerSerial:
                        case SolmetorIOModule.NetburnerEthernet:
                            lines = settings.EthernetIOSettings;
                            break;
                        case SolmetorIOModule.None:
                        case SolmetorIOModule.Expansion:
                        case SolmetorIOModule.ExpansionRevB:
                            lines = settings.ExpansionIOSettings;
                            break;
                        default:
                            lines = settings.UniversalIOSettings;
                            break;
                    }


                    // These counts bound the scans in UpdateIO and OnIOUpdate.
                    _inputCount = lines.Inputs.Count;
                    _outputCount = lines.Outputs.Count;

                    if (_ioDisplay != null)
                    {
                        int ioStateId = 0;
                        int genericToolTypeId = 0;
                        int failBmpId = 0;
                        int passBmpId = 0;
                        int noResultBmpId = 0;

                        SetupIOImages(ref ioStateId,
                            ref genericToolTypeId,
                            ref failBmpId,
                            ref passBmpId,
                            ref noResultBmpId);

                        // The state image index points at the I/O state icon, which is loaded
                        // first into the list.
                        _ioDisplay.StateImageIndex = ioStateId;

                        DetailedResultSet.IOTypeRow ioTypeRow;
                        DetailedResultSet.IOStateTypesRow ioStateTypesRow;

                        ioTypeRow = _ioDisplay.DisplayData.IOType.NewIOTypeRow();
                        ioTypeRow.PictureID = genericToolTypeId;
                        ioTypeRow.IOTypeID = DigitalOutputID;
                        ioTypeRow.String = Strings.ResultsPresenterIOOutputs();
                        _ioDisplay.DisplayData.IOType.AddIOTypeRow(ioTypeRow);

                        ioTypeRow = _detailedResultsView.DisplayData.IOType.NewIOTypeRow();
                        ioTypeRow.PictureID = genericToolTypeId;
                        ioTypeRow.IOTypeID = DigitalInputID;
                        ioTypeRow.String = Strings.ResultsPresenterIOInputs();
                        _ioDisplay.DisplayData.IOType.AddIOTypeRow(ioTypeRow);

                        ioStateTypesRow = _ioDisplay.DisplayData.IOStateTypes.NewIOStateTypesRow();
                        ioStateTypesRow.PictureID = passBmpId;
                        // These state ids match the OnValue, OffValue and NoValue constants that
                        // UpdateIO and OnIOUpdate write into each line row.
                        ioStateTypesRow.StateID = OnValue;
                        ioStateTypesRow.String = Strings.ResultsPresenterIOOn();
                        _ioDisplay.DisplayData.IOStateTypes.AddIOStateTypesRow(ioStateTypesRow);

                        ioStateTypesRow = _ioDisplay.DisplayData.IOStateTypes.NewIOStateTypesRow();
                        ioStateTypesRow.PictureID = noResultBmpId;
                        ioStateTypesRow.StateID = OffValue;
                        ioStateTypesRow.String = Strings.ResultsPresenterIOOff();
                        _ioDisplay.DisplayData.IOStateTypes.AddIOStateTypesRow(ioStateTypesRow);

                        ioStateTypesRow = _ioDisplay.DisplayData.IOStateTypes.NewIOStateTypesRow();
                        ioStateTypesRow.PictureID = noResultBmpId;
                        ioStateTypesRow.StateID = NoValue;
                        ioStateTypesRow.String = Strings.ResultsPresenterIONotAvailable();
                        _ioDisplay.DisplayData.IOStateTypes.AddIOStateTypesRow(ioStateTypesRow);

                        //////////////////////////////////
                        //end ioState stuff
                        //////////////////////////////////

                        DetailedResultSet.IORow ioRow;

                        for (int i = 0; i < lines.Inputs.Count; ++i)
                        {
                            try
                            {
                                ioRow = _ioDisplay.DisplayData.IO.NewIORow();
                                SolmetorDiscreteInputLine line = lines.Inputs[i];
                                ioRow.Caption = line.Name;
                                ioRow.Name = Strings.ResultsPresenterInput() + line.Line;
                                ioRow.JobName = jobName;
                                ioRow.IOTypeID = DigitalInputID;
                                ioRow.LineID = line.Line;
                                // New lines start as Off until the first UpdateIO.
                                ioRow.StateID = OffValue;

                                _ioDisplay.DisplayData.IO.AddIORow(ioRow);
                            }
                            catch (Exception exc)
                            {
                                Trace.WriteLineIf(mSwitch.TraceError, exc.Message);
                            }
                        }

                        for (int i = 0; i < lines.Outputs.Count; ++i)
                        {
                            try
                            {
                                SolmetorDiscreteOutputLine line = lines.Outputs[i];
                                ioRow = _ioDisplay.DisplayData.IO.NewIORow();
                                ioRow.Caption = line.Name;
                                ioRow.Name = Strings.ResultPresenterOutput() + line.Line;
                                ioRow.JobName = jobName;
                                ioRow.LineID = line.Line;
                                ioRow.StateID = OffValue;
                                ioRow.IOTypeID = DigitalOutputID;
                                // Only discrete outputs are enabled, and OnIOUpdate skips output
                                // rows that are not enabled.
                                ioRow.Enabled = (line.Type == SolmetorOutputType.Discrete);

                                _ioDisplay.DisplayData.IO.AddIORow(ioRow);
                            }
                            catch (Exception exc)
                            {
                                Trace.WriteLineIf(mSwitch.TraceError, exc.Message);
                            }
                        }
                        Debug.Assert(row != null);
                        // Commits the job row change that records the new module name.
                        row.AcceptChanges();

                        // not in case of invi.
                        _ioDisplay.Setup();
                    }
                }
            }
        }


        /// <summary>
        /// Only update tools if there are for sure changes.
        /// </summary>
        private void Update()
        {
            // Incremental refresh that runs only for an attached sensor. Tool rows and job totals
            // are updated in place and the I/O states refreshed. If a tool has no row yet, the
            // whole display is rebuilt with expansion kept; otherwise only the dependency table is
            // rebuilt. UpdateIO never sets its return value to true, so the full rebuild depends
            // on UpdateTools alone.
            if (_currentInSight != null && _currentInSight.State != SolmetorInSightState.Detached)
            {
                bool doFullUpdate = UpdateTools(false); // do the full Update unless there was a exception
                UpdateJobResults(Strings.NL("Temp"));
                bool ioChanged = UpdateIO(false);

                if (doFullUpdate || ioChanged)
                {
                    Setup(true);
                }
                else
                {
                    SetupDependentTools();
                }

                if (_detailedResultsView != null)
                {
                    _detailedResultsView.UpdateResultsView(true);
                }
            }
        }

        /// <summary>
        /// Writes each tool's latest time, result, enabler text, result string and counters into
        /// its row. It returns true when a tool has no row outside setup, which tells Update that a
        /// rebuild is needed. During setup a missing row is only traced.
        /// </summary>
        private bool UpdateTools(bool inSetup)
        {
            bool doFullUpdate = false;
            if (_detailedResultsView != null)
            {
                DetailedResultSet.ToolsRow row;

                foreach (EasyBuilderTool tool in _easyBuilderModel.Tools)
                {
                    row = FindToolRow(tool);
                    if (row != null)
                    {
                        // Execution time is rounded to one decimal place, so 12.34 is stored as
                        // 12.3.
                        row.ProcessingTime = (float)(Math.Round(tool.ExecutionTime, 1));
                        // A disabled tool shows no result, whatever its pass status is.
                        if (tool.EnabledStatus)
                        {
                            row.ResultID = (tool.PassStatus ? PassValue : FailValue);
                        }
                        else
                        {
                            row.ResultID = NoResultValue;
                        }

                        // Each execution mode maps to its localized enabler text. A mode not
                        // listed keeps the text that SetupTool wrote from the enum name.
                        switch (tool.Execution)
                        {
                            case ToolExecution.True:
                                row.Enabler = Strings.ToolExecutionTrue();
                                break;
                            case ToolExecution.False:
                                row.Enabler = Strings.ToolExecutionFalse();
                                break;
                            case ToolExecution.ConditionalBit0:
                                row.Enabler = Strings.ToolExecutionInput0();
                                break;
                            case ToolExecution.ConditionalBit1:
                                row.Enabler = Strings.ToolExecutionInput1();
                                break;
                            case ToolExecution.ConditionalBit2:
                                row.Enabler = Strings.ToolExecutionInput2();
                                break;
                            case ToolExecution.ConditionalBit3:
                                row.Enabler = Strings.ToolExecutionInput3();
                                break;
                            case ToolExecution.ConditionalBit4:
                                row.Enabler = Strings.ToolExecutionInput4();
                                break;
                            case ToolExecution.ConditionalBit5:
                                row.Enabler = Strings.ToolExecutionInput5();
                                break;
                            case ToolExecution.ConditionalBit6:
                                row.Enabler = Strings.ToolExecutionInput6();
                                break;
                            case ToolExecution.ConditionalBit7:
                                row.Enabler = Strings.ToolExecutionInput7();
                                break;
                            case ToolExecution.ConditionalExpression:
                                row.Enabler = Strings.ToolExecutionExpression();
                                break;
                        }

                        StringBuilder sb = new StringBuilder();
                        if (!string.IsNullOrEmpty(tool.ResultString)) { sb.Append(tool.ResultString); }
                        // An error follows the result after a colon. Result Found with error
                        // Timeout reads Found: Timeout, and an error with no result reads :
                        // Timeout.
                        if (!string.IsNullOrEmpty(tool.ErrorString)) { sb.Append(": "); sb.Append(tool.ErrorString); }
                        row.ResultString = sb.ToString();

                        row.Enabled = tool.EnabledStatus;
                        row.TestSuccesses = tool.Passes;
                        row.TestFailures = tool.Failures;
                        // Opportunities are passes plus failures, so 45 passes and 5 failures give
                        // 50.
                        row.TestOpportunities = tool.Passes + tool.Failures;

                        row.AcceptChanges();
                    }
                    else if (!inSetup)
                    {
                        doFullUpdate = true;
                    }
                    else
                    {
                        Trace.WriteLineIf(mSwitch.TraceError, Strings.NL("Tool not found in setup"));
                    }
                }
            }
            return doFullUpdate;
        }

        /// <summary>
        /// Copies the job pass/fail counters and the last job time into the job row and into the
        /// status view's text. Totals stay 0 without a counter object and the time stays -1 without
        /// execution info, which selects the not-available texts. It reads _currentInSight
        /// directly, so callers run it only with a tracked sensor, as Setup and Update do.
        /// </summary>
        private void UpdateJobResults(string jobName)
        {
            double pt = 0.0;
            double ps = 0.0;
            double pf = 0.0;

            if (_easyBuilderModel.JobPassFail != null)
            {
                pt = _easyBuilderModel.JobPassFail.Total;
                ps = _easyBuilderModel.JobPassFail.Passes;
                pf = _easyBuilderModel.JobPassFail.Failures;
            }

            float jt = -1.0f;


            if (_currentInSight.Results != null && _currentInSight.Results.JobExecutionInfo != null)
            {
                jt = _currentInSight.Results.JobExecutionInfo.JobTime;
            }

            string jobSuccessString = JobSuccessNAString;

            if (pt != 0.0)
            {
                // The format gets the pass fraction, the passes and the total. With 45 passes out
                // of 50, the arguments are 0.9, 45 and 50. A zero total keeps the not-available
                // text and avoids dividing by zero.
                jobSuccessString = string.Format(JobSuccessString, ps / pt, ps, pt);
            }

            DetailedResultSet displayData = null;

            if (_ioDisplay != null)
            {
                displayData = _ioDisplay.DisplayData;
            }
            else if (_detailedResultsView != null)
            {
                displayData = _detailedResultsView.DisplayData;
            }

            if (displayData != null)
            {
                //	Latch pass/fail totals into pass/fail table
                DetailedResultSet.JobsRow row = displayData.Jobs.FindByJobName(jobName);
                if (row != null)
                {
                    row.TestFailures = pf;
                    row.TestSuccesses = ps;
                    row.TestOpportunities = pt;
                    row.ResultString = jobSuccessString;
                    row.ProcessingTime = jt;
                    row.AcceptChanges();
                }
            }

            _jobStatusView.JobSuccessString = jobSuccessString;
            // -1 marks no time, so any real job time, including 0, is formatted.
            if (jt > -1.0)
            {
                _jobStatusView.JobTimeString = string.Format(JobTimeString, jt);
            }
            else
            {
                _jobStatusView.JobTimeString = JobTimeNAString;
            }
        }

        /// <summary>
        /// Refreshes the forced flags and on/off states of the discrete lines from the model, then
        /// chooses the run-job warning text. It runs when either an I/O grid or a run-job view
        /// exists. Without a grid the force scan still runs, so the warning stays correct.
        /// </summary>
        private bool UpdateIO(bool inSetup)
        {
            bool doFullUpdate = false;

            //update the IO data
            if (_ioDisplay != null || _runJobView != null)
            {
                _forceInputs = false;
                _forceOutputs = false;

                int leftToUpdate = _inputCount;
                int i = 0;

                if (_easyBuilderModel.DiscreteInputs != null)
                {
                    while (leftToUpdate > 0 && i < 32)
                    {
                        DiscreteIOForce force = _easyBuilderModel.DiscreteInputs.GetForce(i);
                        // Only an active force raises the warning; Online and Disabled do not.
                        if (force != DiscreteIOForce.Online && force != DiscreteIOForce.Disabled)
                        {
                            _forceInputs = true;
                        }

                        if (_ioDisplay != null)
                        {
                            bool activeInput = _easyBuilderModel.DiscreteInputs.GetSignalValue(i);

                            DetailedResultSet.IORow row = _ioDisplay.DisplayData.IO.FindByName(Strings.ResultsPresenterInput() + i);
                            if (row != null)
                            {
                                leftToUpdate--;
                                // The row's Forced flag is set for every state except Online, so a
                                // Disabled line is marked forced in the grid even though it raises
                                // no warning.
                                row.Forced = force != DiscreteIOForce.Online;
                                row.StateID = (activeInput ? OnValue : OffValue);
                                row.AcceptChanges();
                            }
                        }
                        else
                        {
                            leftToUpdate--;
                        }
                        i++;
                    }
                }

                leftToUpdate = _outputCount;
                i = 0;

                if (_easyBuilderModel.DiscreteOutputs != null)
                {
                    while (leftToUpdate > 0 && i < 32)
                    {
                        // Disabled is the value used when there is no output collection, and it
                        // raises no warning.
                        DiscreteIOForce force = DiscreteIOForce.Disabled;
                        if (_easyBuilderModel.DiscreteOutputs != null)
                        {
                            force = _easyBuilderModel.DiscreteOutputs.GetForce(i);
                        }

                        if (force != DiscreteIOForce.Online && force != DiscreteIOForce.Disabled)
                        {
                            _forceOutputs = true;
                        }

                        if (_ioDisplay != null)
                        {
                            bool activeOutput = _easyBuilderModel.DiscreteOutputs.GetSignalValue(i);

                            DetailedResultSet.IORow row = _ioDisplay.DisplayData.IO.FindByName(Strings.ResultPresenterOutput() + i);

                            if (row != null)
                            {
                                leftToUpdate--;
                                row.Forced = force != DiscreteIOForce.Online;
                                row.StateID = (activeOutput ? OnValue : OffValue);
                                row.AcceptChanges();
                            }

                        }
                        else
                        {
                            leftToUpdate--;
                        }
                        i++;
                    }
                }
            }

            if (_runJobView != null)
            {
                // When both kinds are forced the combined warning is shown; when one kind is
                // forced, the warning for that kind. Null clears the warning when nothing is
                // forced.
                if (_forceInputs && _forceOutputs)
                {
                    _runJobView.SetWarningText(ForcedOutputInputWarning);
                }
                else if (_forceOutputs)
                {
                    _runJobView.SetWarningText(ForcedOutputWarning);
                }
                else if (_forceInputs)
                {
                    _runJobView.SetWarningText(ForcedInputWarning);
                }
                else
                {
                    _runJobView.SetWarningText(null);
                }
            }

            return doFullUpdate;
        }

        private void OnInSightStateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            // Detaching rebuilds into the empty no-sensor state; any other state change restarts
            // I/O polling.
            if (e.State == SolmetorInSightState.Detached)
            {
                Setup(false);
            }
            else
            {
                StartIOUpdate();
            }
        }
        #endregion

        private void OnToolSelect(object sender, EventArgs e)
        {
            // Caches the grid's current selection and passes it to ToolSelected subscribers. This
            // happens only while active and outside Setup, so selection changes caused by a
            // rebuild never reach them.
            if (_active && !_inSetup)
            {
                _selectedToolCache = SelectedTool;
                if (_selectToolHandler != null)
                {
                    _selectToolHandler(this, _selectedToolCache);
                }
            }
        }

        // hmm. if we are truly underneath edit pane we don't need synchronization.
        private void OnUserOptionChangeEvent(object sender, DetailedResultsDisplayOptions opt)
        {
            // User edits to the grid's options are passed on to UserDisplayOptionsChanged
            // subscribers unchanged.
            FireSaveOptions(opt);
        }

        private void FireSaveOptions(DetailedResultsDisplayOptions opt)
        {
            // Raises UserDisplayOptionsChanged through its backing field, but only when it has at
            // least one subscriber.
            if (dx != null)
            {
                dx(this, opt);
            }
        }

        /// <summary>
        /// Copies the options, changes only GroupByFixture and writes them back through the Options
        /// setter. Nothing happens when there is no results grid.
        /// </summary>
        private void OnGroupByFixtureChecked (object sender, bool active)
        {
            if (_detailedResultsView != null)
            {
                DetailedResultsDisplayOptions opt = _detailedResultsView.Options;
                opt.GroupByFixture = active;
                _detailedResultsView.Options = opt;
            }
        }

        private void OnRestoreDefaults(object sender, EventArgs e)
        {
            RestoreDefaults();
        }

        /// <summary>
        /// Resets the grid options to the defaults for this layout, clears the grid's sorting and
        /// sets the status view's three toggles to match, as SetupJobStatusOptions does.
        /// </summary>
        private void RestoreDefaults()
        {
            DetailedResultsDisplayOptions opt = InitializeOptions(_runJobView != null);
            if (_detailedResultsView != null)
            {
                _detailedResultsView.Options = opt;
                _detailedResultsView.ClearSorting();
            }
            _jobStatusView.GroupByFixture = opt.GroupByFixture;
            _jobStatusView.ShowDisabledTools = opt.ShowDisabled;
            _jobStatusView.AutoSizeGrid = opt.AutoSizeGrid;
        }

        #region ToolImageList methods

        /// <summary>
        /// Native declarations from kernel32, comctl32 and gdi32 for copying memory, adding a
        /// bitmap to an image list and creating a DIB section. CreateDIBSection returns the pixel
        /// buffer through ppvBits.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern bool RtlMoveMemory(IntPtr dest, IntPtr source, int dwcount);

        [DllImport("comctl32.dll")]
        private static extern bool ImageList_Add(IntPtr hImageList, IntPtr hBitmap, IntPtr hMask);

        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr CreateDIBSection(IntPtr hdc,
           [In, MarshalAs(UnmanagedType.LPStruct)]
             BITMAPINFO pbmi, uint iUsage, out IntPtr ppvBits, IntPtr hSection, uint dwOffset);



        /// <summary>
        /// Sequential layout lets this class be marshalled as the Win32 bitmap info structure: the
        /// header fields in order, followed by one 32-bit colour entry. biSize starts at 0, and
        /// Win32 expects it to hold the header size before the structure is passed.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        class BITMAPINFO
        {
            public int biSize = 0;
            public int biWidth = 0;
            public int biHeight = 0;
            public short biPlanes = 0;
            public short biBitCount = 0;
            public int biCompression = 0;
            public int biSizeImage = 0;
            public int biXPelsPerMeter = 0;
            public int biYPelsPerMeter = 0;
            public int biClrUsed = 0;
            public int biClrImportant = 0;
            public int colors = 0;
            public BITMAPINFO()
            {
            }
        }

        #endregion

        #region ImageList methods

        private void AddResourceBitmap(string resourceName, List<Bitmap> il)
        {
            // The Bitmap(Type, string) constructor loads an embedded resource scoped to the
            // namespace of EasyBuilderViewForm, so names such as Resources.PassResult16x16.png are
            // relative to that namespace.
            il.Add(new System.Drawing.Bitmap(typeof(EasyBuilderViewForm), resourceName));
        }

        private void AddToImageList(Bitmap bm, List<Bitmap> il)
        {
            // The list keeps the bitmap object itself. Picture ids stay correct only if images are
            // appended in the same order as their ids are assigned.
            il.Add(bm);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Subscribers are kept in a private delegate field, and FireSaveOptions raises them.
        /// </summary>
        public event DisplayOptionsChanged UserDisplayOptionsChanged
        {
            add
            {
                dx += value;
            }
            remove
            {
                dx -= value;
            }
        }

        /// <summary>
        /// Needs the results grid, because adding the first subscriber hooks the grid's
        /// ToolSelected event and removing the last one unhooks it.
        /// </summary>
        public event ToolAction ToolSelected
        {
            add
            {
                bool wasEmpty = (_selectToolHandler == null);
                _selectToolHandler += value;
                // OnToolSelect is attached once, when the first subscriber is added.
                if (wasEmpty && _selectToolHandler != null)
                {
                    _detailedResultsView.ToolSelected += OnToolSelect;
                }
            }
            remove
            {
                _selectToolHandler -= value;
                if (_selectToolHandler == null)
                {
                    _detailedResultsView.ToolSelected -= OnToolSelect;
                }
            }
        }

        /// <summary>
        /// Focus events go straight to the results grid, so the grid must exist when a handler is
        /// added or removed.
        /// </summary>
        public event EventHandler ResultsViewGotFocus
        {
            add
            {
                _detailedResultsView.Activated += value;
            }
            remove
            {
                _detailedResultsView.Activated -= value;
            }
        }

        public event EventHandler ResultsViewLostFocus
        {
            add
            {
                _detailedResultsView.LostActivation += value;
            }
            remove
            {
                _detailedResultsView.LostActivation -= value;
            }
        }

        /// <summary>
        /// Reads the selection from the grid by name and resolves it through the model, giving null
        /// when nothing is selected; without a grid it returns the cached tool. Setting always
        /// updates the cache, which reactivation and ChangeOptions use to restore the selection. It
        /// also pushes the name to the grid, using an empty name for null.
        /// </summary>
        public EasyBuilderTool SelectedTool
        {
            get
            {
                EasyBuilderTool selectedTool = null;

                if (_detailedResultsView != null)
                {
                    string toolName = _detailedResultsView.SelectedToolName;

                    if (!string.IsNullOrEmpty(toolName))
                    {
                        selectedTool = _easyBuilderModel.FindTool(toolName);
                    }
                }
                else
                {
                    selectedTool = _selectedToolCache;
                }

                return selectedTool;
            }
            set
            {
                _selectedToolCache = value;

                if (_detailedResultsView != null)
                {
                    if (value != null)
                    {
                        _detailedResultsView.SelectedToolName = value.Name;
                    }
                    else
                    {
                        _detailedResultsView.SelectedToolName = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for a null tool or for a name with no row; the as cast also gives null for
        /// a row of another type.
        /// </summary>
        private DetailedResultSet.ToolsRow FindToolRow(EasyBuilderTool tool)
        {
            DetailedResultSet.ToolsRow row = null;
            if (tool != null)
            {
                row = _detailedResultsView.DisplayData.Tools.Rows.Find(tool.Name) as DetailedResultSet.ToolsRow;
            }

            return row;
        }

        /// <summary>
        /// The getter returns null when there is no results grid. Setting null restores the
        /// defaults, and setting real options applies them to the grid and to the status view's
        /// toggles. Without a grid the setter does nothing.
        /// </summary>
        public DetailedResultsDisplayOptions DetailedResultsDisplayOptions
        {
            get
            {
                if (_detailedResultsView != null)
                {
                    return _detailedResultsView.Options;
                }
                return null;
            }
            set
            {
                if (_detailedResultsView != null)
                {
                    if (value != null)
                    {
                        _detailedResultsView.Options = value;
                        SetupJobStatusOptions(value);
                    }
                    else
                    {
                        RestoreDefaults();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Set once in a constructor, after a null check. Every handler reads tools, results and
        /// I/O through it.
        /// </summary>
        private EasyBuilderSystem _easyBuilderModel = null;

        /// <summary>
        /// Results grid taken from the status view. It may be null, and many methods check before
        /// using it.
        /// </summary>
        private IDetailedResultsView _detailedResultsView = null;

        // this is only setup on invision - this should not be used very much.
        private IRunJobView _runJobView = null;

        /// <summary>
        /// Status view set by SetupJobStatus. Each constructor sets it, so it is not null once
        /// construction finishes.
        /// </summary>
        private IJobStatusView _jobStatusView = null;

        /// <summary>
        /// I/O grid of the status view. When it is null, no I/O rows are built and only the forced
        /// flags are tracked.
        /// </summary>
        private IInputOutputView _ioDisplay = null; 

        /// <summary>
        /// Last selection seen while active, kept so it can be restored after rebuilds and
        /// reactivation.
        /// </summary>
        private EasyBuilderTool _selectedToolCache = null;

        /// <summary>
        /// Sensor whose state and sensor events are hooked. Setup replaces it, and it is null while
        /// no attached sensor is tracked.
        /// </summary>
        private SolmetorInSight _currentInSight = null;
       
        /// <summary>
        /// Set by the I/O scans when any line has an active force; together they choose the run-job
        /// warning text.
        /// </summary>
        private bool _forceInputs = false;
        private bool _forceOutputs = false;

        private int _inputCount = 0; // total number of inputs
        private int _outputCount = 0; // total number of outputs

        /// <summary>
        /// True while the status view reports itself active. It decides whether the model's result
        /// and tool events are hooked.
        /// </summary>
        private bool _active = false;

        /// <summary>
        /// Shared trace switch; its level controls which TraceError and TraceInfo messages are
        /// written.
        /// </summary>
        private static TraceSwitch mSwitch = new TraceSwitch(Strings.NL("EZBuilder"), Strings.NL("Trace Level"));

        #region Variables Assigned in Constructor from Localization File
        /// <summary>
        /// The pass, fail and no-result texts become the strings of the three ResultsTypes rows.
        /// </summary>
        internal string PassString;
        internal string FailString;
        internal string NoResultString;
        private string ForcedOutputWarning;
        private string ForcedInputWarning;
        private string ForcedOutputInputWarning;
        /// <summary>
        /// JobTimeString is formatted with the job time, and JobSuccessString with the pass
        /// fraction, the passes and the total.
        /// </summary>
        private string JobTimeString;
        private string JobTimeNAString;
        private string JobSuccessString;
        private string JobSuccessNAString;
        #endregion



        #region Constants


        /// <summary>
        /// Result ids stored in tool rows and matched against the ResultsTypes rows.
        /// </summary>
        internal const int PassValue = 1;
        internal const int FailValue = 0;
        internal const int NoResultValue = 2;

        /// <summary>
        /// I/O state ids stored in line rows and matched against the IOStateTypes rows.
        /// </summary>
        internal const int OnValue = 1;
        internal const int OffValue = 0;
        internal const int NoValue = 2;

        /// <summary>
        /// I/O type ids that match the two IOType rows SetupIO creates.
        /// </summary>
        internal const int DigitalInputID = 1;
        internal const int DigitalOutputID = 2;

        /// <summary>
        /// Type ids for tools without a manager. Fixture tools get the second one, all other tools
        /// the first.
        /// </summary>
        internal const int GenericToolId = -1000;
        internal const int GenericFixtureId = -1001;

        /// <summary>
        /// Starting value of _ioUpdateCount.
        /// </summary>
        internal const int IOUpdateAttempts = 2;

        #endregion

        /// <summary>
        /// Subscribers of ToolSelected. Whether it is null decides when the grid event is hooked or
        /// unhooked.
        /// </summary>
        ToolAction _selectToolHandler = null;

        /// <summary>
        /// Backing field holding the subscribers of UserDisplayOptionsChanged.
        /// </summary>
        DisplayOptionsChanged dx = null;
    }

}
