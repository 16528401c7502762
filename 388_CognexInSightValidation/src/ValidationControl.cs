/*
 * Shows a connected sensor's job validation tests as a tree and lets the user create, configure,
 * run, repair, import and export them, with a pass/fail icon on each step. Assigning EZSystem or
 * InSight subscribes to sensor events and reads the validation info from the sensor's validation
 * service; InitTree turns that info into RadTreeNodes whose Tag holds each action's Path, and
 * GetActionBase resolves the Path back to the action. A run goes StartTestRun, then Execute with a
 * progress callback that refreshes icons and can abort, then StopTestRun, which restores the
 * exclusive-connection setting and writes TestRunReport.xml over FTP; LoadValidationReport reads
 * that file back to refill the results. UpdateEnables recomputes the enabled state of every action
 * from connection, permissions, display state and the selected node, and is called after most
 * state changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight;
using Cognex.Explorer;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Internal;
using Cognex.Telvaren.Diagnostics;
using Cognex.InSight.Validation.Resources;
using Cognex.Telvaren.Exceptions;
using Cognex.InSight.Validation.Wizard;
using Cognex.InSight.Validation.BatchRun;
using Cognex.InSight.Validation.Editor;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.Telvaren.JobValidation.SetupActions;
using Cognex.Telvaren.Services;
using System.Net;
using Cognex.Telvaren.JobValidation;
using System.ComponentModel;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Platform;
using Cognex.InSight.Ftp;
using System.IO;
using System.Text;
using System.Configuration;
using Cognex.Extensions;
using Cognex.InSight.Controls.UI;
using Telerik.WinControls.UI;
using Cognex.InSight.UserAccess.Internal;
using Cognex.Explorer.Diagnostics;

namespace Cognex.InSight.Validation
{
    /// <summary>
    /// The constructor only builds the UI around an empty validation info. The host must assign
    /// EZSystem, or InSight and Display, before the tree fills and any action becomes enabled.
    /// </summary>
    public class ValidationControl : UserControl
    {
        /// <summary>
        /// These indexes follow the order in which the constructor adds images to imageList and
        /// staleImageList. Both lists are filled in the same order, so swapping treeView.ImageList
        /// between them keeps every node's ImageIndex meaningful.
        /// </summary>
        const int UnknownIconIndex = 0;
        const int PassIconIndex = 1;
        const int FailIconIndex = 2;
        /// <summary>
        /// SetRunButtonText swaps these two indexes into the Run action; 433 is also the designer
        /// ImageIndex of btnRun.
        /// </summary>
        const int RunImageIndex = 433;
        const int StopImageIndex = 435;
        /// <summary>
        /// Set once by the static constructor from the JobValidation.ShowEditor app setting; it
        /// stays false when the key is missing or cannot be converted to a bool. It only controls
        /// whether mnuEdit is visible.
        /// </summary>
        static readonly bool mShowEditor;
        /// <summary>
        /// When true, UpdateNodes expands the parent of any folder node whose status is no longer
        /// Unknown. Only DoRunFromDialog sets it, and only for the length of its run.
        /// </summary>
        bool mAutoExpandTree = false;
        string mJobName;
        /// <summary>
        /// UTC times taken in StartTestRun and StopTestRun and copied into the report by
        /// CreateValidationReport.
        /// </summary>
        DateTime mStartTime;
        DateTime mStopTime;
        Hashtable mShortcutKeys;
        /// <summary>
        /// Cached last report. mInSight_TestRunChanged clears it, so the next LoadValidationReport
        /// reads the file again even when not forced.
        /// </summary>
        TelvarenValidationReport mReport;
        /// <summary>
        /// Computed once in the constructor and shown whenever the selected node has no status text
        /// of its own.
        /// </summary>
        readonly string mEmptyStatusText;
        /// <summary>
        /// Set by UpdateValidationInfo only after a job load that left the validation folder empty;
        /// while it is true, each ResultsChanged event re-reads the info until the folder has
        /// content.
        /// </summary>
        bool mWaitForResultsChanged;
        bool disposed;
        /// <summary>
        /// Replaced by every Read, import or new configuration. Tree nodes store only action paths,
        /// so they must be rebuilt or re-resolved after each replacement.
        /// </summary>
        TelvarenValidationInfo mValidationInfo;
        // If using Designer create the controls and pass the InSight control instance
        SolmetorInSight mInSight;
        IJobViewDisplay mDisplay;
        EasyBuilderSystem mEasyBuilderSystem;
        /// <summary>
        /// Backing field of ValidationRunning; true only between a successful StartTestRun and the
        /// matching StopTestRun.
        /// </summary>
        bool mValidationRunning = false;
        /// <summary>
        /// The sensor's ExclusiveConnection value saved when a run starts, so it can be restored
        /// when the run ends.
        /// </summary>
        bool mSavedExclusiveConnection;
        /// <summary>
        /// Stop request raised by DoRun, DoStop or DoRunFromDialog during a run. The progress
        /// callback turns it into an abort, UpdateEnables disables the run actions while it is set,
        /// and StopTestRun clears it.
        /// </summary>
        bool mStopValidation;
        readonly SolmetorAction _Configure;
        /// <summary>
        /// String form of the validation info taken just before the wizard opens; dlg_FormClosed
        /// compares it with the new string to decide whether to write.
        /// </summary>
        string mOldValidationStr;
        readonly SolmetorAction _Run;
        readonly SolmetorAction _Stop;
        readonly SolmetorAction _RunFromDialog;
        readonly SolmetorAction _RunSelected;
        readonly SolmetorAction _Import;
        readonly SolmetorAction _Export;
        readonly SolmetorAction _NewConfiguration;
        readonly SolmetorAction _Edit;
        readonly SolmetorAction _RepairTest;
        readonly SolmetorAction _RepairValue;
        readonly SolmetorAction _BatchRun;
        /// <summary>
        /// Action under the node the user double-clicked. It is handed to the wizard as its
        /// starting point and cleared when the wizard closes.
        /// </summary>
        TelvarenValidationActionBase mStartupActionBase;

        /// <summary>
        /// The setting is read only once per process. A value that Convert.ToBoolean rejects is
        /// swallowed, which leaves the editor hidden.
        /// </summary>
        static ValidationControl()
        {
            var editorSetting = ConfigurationManager.AppSettings["JobValidation.ShowEditor"];
            if (editorSetting != null)
            {
                try
                {
                    mShowEditor = Convert.ToBoolean(editorSetting);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Test run state seen by the previous TestRunChanged event. Comparing it with the current
        /// state detects the step from running to not running.
        /// </summary>
        SolmetorTestRunState LastTestRunState { get; set; }

        /// <summary>
        /// Read live from the ISP client on every access. With no sensor attached it reports
        /// NotRunning, so AbortOrStop does nothing.
        /// </summary>
        SolmetorTestRunState TestRunState
        {
            get
            {
                if (mInSight != null)
                {
                    return mInSight.GetInternalIsp().TestRunState;
                }
                return SolmetorTestRunState.NotRunning;
            }
        }

        /// <summary>
        /// Wrappers that connect each SolmetorAction to its menu item or toolbar button. They are
        /// kept here for the life of the control.
        /// </summary>
        readonly List<UIAction> mActions = new List<UIAction>();

        /// <summary>
        /// The order of steps matters. The designer controls must exist before the strip is
        /// adjusted and the actions are bound, and mValidationInfo must be non-null before
        /// UpdateEnables reads its ValidationFolder.
        /// </summary>
        public ValidationControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // This call must be after editor InitializeComponent.
            // This will hide the scroll bar that appears when dragged to it's smallest size.
            this.commandBarStripElement1.Grip.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // Hiding the grip and overflow button keeps the toolbar strip plain when the control
            // is shrunk.
            this.commandBarStripElement1.OverflowButton.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;

            // For debugging in standalone mode (outside of ISE)
            if (mValidationInfo == null)
            {
                // UpdateEnables and EmptyValidationConfig read this object before any sensor is
                // assigned, so an empty info avoids null checks there.
                mValidationInfo = new TelvarenValidationInfo();
            }

            // Fill tree images
            imageList.Images.Add(Cognex.Explorer.IconResources.results_LedNone_16);
            imageList.Images.Add(Cognex.Explorer.IconResources.results_LedPass_16);
            imageList.Images.Add(Cognex.Explorer.IconResources.results_LedFail_16);

            // The stale set uses the same order as imageList: none, pass, fail. Repair runs switch
            // the tree to it.
            staleImageList.Images.Add(Cognex.Explorer.IconResources.results_LedNoneStale_16);
            staleImageList.Images.Add(Cognex.Explorer.IconResources.results_LedPassStale_16);
            staleImageList.Images.Add(Cognex.Explorer.IconResources.results_LedFailStale_16);
            // The designer sets tmnuRepair.Image to null, so the drop-down icon is supplied here.
            this.tmnuRepair.Image = ExplorerImageList.GetIcon(Cognex.Explorer.ExplorerIcons.CvdetectorDropDownHover, false, true);

            // With no sensor assigned yet, this only clears the tree.
            InitTree();

            // Create the shortcutkey and <action, menuitem, button>
            mShortcutKeys = SolmetorAction.InitializeActionFields(this);
            // Each action is bound to both its context-menu item and its toolbar button, so
            // enabled state and dynamic text reach both. RunSelected and Edit have only a menu
            // item, and Stop and RunFromDialog get no UI binding here.
            Configure.Bind(mActions.AddReturn(new UIAction(mnuConfig)));
            Configure.Bind(mActions.AddReturn(new UIAction(btnConfig)));

            Run.Bind(mActions.AddReturn(new UIAction(mnuRun)));
            Run.Bind(mActions.AddReturn(new UIAction(btnRun)));

            RunSelected.Bind(mActions.AddReturn(new UIAction(mnuRunSelected)));

            Import.Bind(mActions.AddReturn(new UIAction(mnuImport)));
            Import.Bind(mActions.AddReturn(new UIAction(btnImport)));

            Export.Bind(mActions.AddReturn(new UIAction(mnuExport)));
            Export.Bind(mActions.AddReturn(new UIAction(btnExport)));

            NewConfiguration.Bind(mActions.AddReturn(new UIAction(mnuNew)));
            NewConfiguration.Bind(mActions.AddReturn(new UIAction(btnNew)));

            Edit.Bind(mActions.AddReturn(new UIAction(mnuEdit)));

            RepairTest.Bind(mActions.AddReturn(new UIAction(mnuRepairTest)));
            RepairTest.Bind(mActions.AddReturn(new UIAction(tmnuRepairTest)));

            RepairValue.Bind(mActions.AddReturn(new UIAction(mnuRepairValue)));
            RepairValue.Bind(mActions.AddReturn(new UIAction(tmnuRepairValue)));

            BatchRun.Bind(mActions.AddReturn(new UIAction(mnuBatchRun)));
            BatchRun.Bind(mActions.AddReturn(new UIAction(btnBatchRun)));

            // With no sensor or display attached, connected and displayReadyImagePaused are false,
            // so every action and the control itself start disabled.
            UpdateEnables();

            // SetVisible is applied after binding, so the Edit item stays hidden unless the app
            // setting turned it on.
            mnuEdit.SetVisible(mShowEditor);

            // This will create a PC environment only if no environment exists.
            if (TelvarenPlatformServices.GetService<IEnvironmentService>() == null)
            {
                new PCEnvironment();
            }

            // Stored once because the label format resources do not change while the control
            // lives.
            mEmptyStatusText = GetEmptyStatusText();
        }

        /// <summary>
        /// Clearing EZSystem first also clears InSight and Display. That stops any running
        /// validation and unhooks every event handler before the control goes away. The disposed
        /// flag makes later calls do nothing.
        /// </summary>
        void DoDispose()
        {
            if (!disposed)
            {
                EZSystem = null;
                this.InSight = null;
                this.Display = null;

                disposed = true;
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Dispose(false) skips DoDispose and the components container and only reaches the base
        /// class.
        /// </summary>
        ~ValidationControl()
        {
            Dispose(false);
        }

        /// <summary>
        /// True when there is no info at all or when its validation folder reports empty.
        /// </summary>
        internal bool EmptyValidationConfig
        {
            get
            {
                return (mValidationInfo == null || mValidationInfo.EmptyValidationFolder);
            }
        }

        /// <summary>
        /// Nodes keep only the action's Path string, so the action is looked up in the current
        /// mValidationInfo on every call. A null node gives null.
        /// </summary>
        TelvarenValidationActionBase GetActionBase(RadTreeNode node)
        {
            if (node == null)
            {
                return null;
            }
            return mValidationInfo.FindValidationAction(node.Tag as string);
        }

        /// <summary>
        /// Storing the Path instead of the object lets a node still find its action by path after
        /// mValidationInfo is reloaded with the same layout.
        /// </summary>
        void SetActionBase(RadTreeNode node, TelvarenValidationActionBase actionBase)
        {
            node.Tag = actionBase.Path;
        }

        // TreeView initialization
        void InitTree()
        {
            // The tree is rebuilt only while a sensor is attached and connected; otherwise it
            // stays empty. The single root added here is the node that other methods read as
            // treeView.Nodes[0].
            treeView.Nodes.Clear();

            if (InSight != null && InSight.State != SolmetorInSightState.NotConnected)
            {
                // The root node's text comes from the validation folder's expected text as
                // formatted by the vision validation service.
                RadTreeNode root = new RadTreeNode(mValidationInfo.ValidationFolder.GetExpectedText(VisionValidationService));
                SetActionBase(root, mValidationInfo.ValidationFolder);
                treeView.Nodes.Add(root);

                UpdateValidationNodes(mValidationInfo.ValidationFolder, root);
                root.Expand();
                UpdateStatusText();
                // The maps are refreshed after the tree is built, on every rebuild.
                mValidationInfo.UpdateMaps();
            }
        }

        /// <summary>
        /// Depth-first and recursive: each action gets a node under parent, and folders recurse
        /// into their own actions. Folder nodes get an empty tooltip because the cast to
        /// TelvarenValidationAction yields null.
        /// </summary>
        void UpdateValidationNodes(TelvarenValidationActionFolder actionFolder, RadTreeNode parent)
        {
            foreach (TelvarenValidationActionBase actionBase in actionFolder.Actions)
            {
                RadTreeNode node = new RadTreeNode(actionBase.GetExpectedText(VisionValidationService));
                SetActionBase(node, actionBase);

                node.ToolTipText = GetStatusText(actionBase as TelvarenValidationAction);

                parent.Nodes.Add(node);

                if (actionBase is TelvarenValidationActionFolder)
                {
                    UpdateValidationNodes(actionBase as TelvarenValidationActionFolder, node);
                }
            }
        }

        /// <summary>
        /// Looked up from the ISP client on each access, not cached; null when no sensor is
        /// attached. GetStatusText returns empty text when this is null.
        /// </summary>
        ITelvarenVisionValidationService VisionValidationService
        {
            get
            {
                if (InSight == null)
                {
                    return null;
                }
                return InSight.GetInternalIsp().GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
            }
        }

        /// <summary>
        /// Gets or sets the InSightControl.
        /// </summary>
        /// <value>The In sight.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }

            // The old sensor is handled first. A running validation is stopped while the old
            // connection is still assigned, so StopTestRun can reach it and restore its exclusive
            // setting, and only then are its handlers removed. For a new sensor the info is read,
            // unknown image tests are added (which rebuilds the tree), and the report is
            // force-loaded.
            set
            {
                if (mInSight != null)
                {
                    if (ValidationRunning)
                    {
                        StopTestRun();
                    }
                    mInSight.GetInternalIsp().IspMessage -= ValidationControl_IspMessage;
                    mInSight.LoadCompleted -= mInSight_LoadCompleted;
                    mInSight.ResultsChanged -= mInSight_ResultsChanged;
                    mInSight.StateChanged -= mInSight_StateChanged;
                    mInSight.LiveAcquisitionChanged -= mInSight_LiveAcquisitionChanged;
                    mInSight.GetInternalIsp().TestRunChanged -= mInSight_TestRunChanged;
                }

                mInSight = value;
                // Reset so the next TestRunChanged does not count a run on the previous sensor as
                // a running-to-stopped transition.
                LastTestRunState = SolmetorTestRunState.NotRunning;

                if (mInSight != null)
                {
                    mValidationInfo = TelvarenValidationInfo.Read(VisionValidationService);
                    SetUnknownImageTests(true);
                    LoadValidationReport(true);

                    // Exactly one job-load path is subscribed. Firmware that sends job operation
                    // messages is handled by ValidationControl_IspMessage; other firmware falls
                    // back to LoadCompleted.
                    if (mInSight.GetInternalIsp().FirmwareSupportsJobLoadedMessage)
                    {
                        mInSight.GetInternalIsp().IspMessage += ValidationControl_IspMessage;
                    }
                    else
                    {
                        mInSight.LoadCompleted += mInSight_LoadCompleted;
                    }
                    mInSight.ResultsChanged += mInSight_ResultsChanged;
                    mInSight.StateChanged += mInSight_StateChanged;
                    mInSight.LiveAcquisitionChanged += mInSight_LiveAcquisitionChanged;
                    mInSight.GetInternalIsp().TestRunChanged += mInSight_TestRunChanged;
                }

                UpdateEnables();
            }
        }

        /// <summary>
        /// Gets or sets the InSightDisplay.
        /// </summary>
        /// <value>The In sight display.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IJobViewDisplay Display
        {
            get
            {
                return mDisplay;
            }

            // Same detach-then-attach pattern as InSight, so no handler is left on a display that
            // is no longer used. A null value only detaches.
            set
            {
                if (mDisplay != null)
                {
                    mDisplay.PlayActiveChanged -= mDisplay_PlayActiveChanged;
                    mDisplay.StateChanged -= mDisplay_StateChanged;
                    mDisplay.ReadOnlyChanged -= mDisplay_ReadOnlyChanged;
                    mDisplay.RepeatingTriggerChanged -= mDisplay_RepeatingTriggerChanged;
                }

                mDisplay = value;

                if (mDisplay != null)
                {
                    mDisplay.PlayActiveChanged += mDisplay_PlayActiveChanged;
                    mDisplay.StateChanged += mDisplay_StateChanged;
                    mDisplay.ReadOnlyChanged += mDisplay_ReadOnlyChanged;
                    mDisplay.RepeatingTriggerChanged += mDisplay_RepeatingTriggerChanged;
                }
            }
        }

        /// <summary>
        /// All four display handlers only recompute enables, because playback, read-only, repeating
        /// trigger and display state each feed a condition in UpdateEnables.
        /// </summary>
        void mDisplay_RepeatingTriggerChanged(object sender, EventArgs e)
        {
            UpdateEnables();
        }

        void mDisplay_ReadOnlyChanged(object sender, EventArgs e)
        {
            UpdateEnables();
        }

        void mDisplay_PlayActiveChanged(object sender, EventArgs e)
        {
            UpdateEnables();
        }

        void mDisplay_StateChanged(object sender, EventArgs e)
        {
            UpdateEnables();
        }

        /// <summary>
        /// Gets or sets the EasyBuilderSystem control.
        /// </summary>
        /// <value>The EZSystem.</value>
        public EasyBuilderSystem EZSystem
        {
            get
            {
                return mEasyBuilderSystem;
            }

            // Clearing the old system also clears InSight and Display, which runs their cleanup. A
            // new system supplies both, but only InSight is followed afterwards through
            // InSightChanged.
            set
            {
                if (mEasyBuilderSystem != null)
                {
                    InSight = null;
                    Display = null;
                    mEasyBuilderSystem.InSightChanged -= mEasyBuilderSystem_InSightChanged;
                }

                mEasyBuilderSystem = value;

                if (mEasyBuilderSystem != null)
                {
                    InSight = mEasyBuilderSystem.InSight;
                    Display = mEasyBuilderSystem.Display;
                    mEasyBuilderSystem.InSightChanged += mEasyBuilderSystem_InSightChanged;
                }
            }
        }

        /// <summary>
        /// Only the sensor is re-read here; Display keeps the value taken when EZSystem was
        /// assigned.
        /// </summary>
        void mEasyBuilderSystem_InSightChanged(object sender, EventArgs e)
        {
            InSight = mEasyBuilderSystem.InSight;
        }

        /// <summary>
        /// Example: a run goes Queued, then Running, then Ended. Queued clears the old results. If
        /// Ended arrives while this control is still running, StopTestRun finishes the run here,
        /// and the running-to-stopped step force-reloads the report written at the end. mReport is
        /// dropped on every change so cached results are never reused across runs.
        /// </summary>
        void mInSight_TestRunChanged(object sender, EventArgs e)
        {
            mReport = null;
            var state = TestRunState;
            if (state == SolmetorTestRunState.Queued)
            {
                ClearValidationResults();
            }
            var running = state.IsRunning();
            var wasRunning = LastTestRunState.IsRunning();
            if (!running && ValidationRunning)
            {
                StopTestRun();
            }
            SetRunButtonText(running);
            if (!running && wasRunning)
            {
                LoadValidationReport(true);
            }

            LastTestRunState = state;
        }

        /// <summary>
        /// Uses treeView.Nodes[0], so the tree must already have its root.
        /// </summary>
        private void ClearValidationResults()
        {
            mValidationInfo.ClearResults();
            UpdateNodes(this.treeView.Nodes[0]);
            UpdateStatusText();
        }

        void mInSight_LiveAcquisitionChanged(object sender, EventArgs e)
        {
            UpdateEnables();
        }

        void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            UpdateEnables();
        }

        /// <summary>
        /// Both a new job and a loaded job re-read the info and wait for results here, unlike the
        /// IspMessage path, where only a loaded job waits.
        /// </summary>
        void mInSight_LoadCompleted(object sender, SolmetorLoadCompletedEventArgs e)
        {
            if (e.JobCreated || e.JobLoaded)
            {
                if (ValidationRunning)
                {
                    StopTestRun();
                }
                UpdateValidationInfo(true);
            }
        }

        /// <summary>
        /// Only NewJobCompleted and LoadJobCompleted operations are handled. A running validation
        /// is stopped first, because the job under test has changed.
        /// </summary>
        void ValidationControl_IspMessage(object sender, IspMessageEventArgs e)
        {
            if (e.Type == IspMsgType.JobOperation)
            {
                var data = e.Data as SolmetorIspClient.SolmetorJobOperationData;
                if (data != null)
                {
                    if (data.Operation == SolmetorIspClient.SolmetorJobOperation.NewJobCompleted || data.Operation == SolmetorIspClient.SolmetorJobOperation.LoadJobCompleted)
                    {
                        if (ValidationRunning)
                        {
                            StopTestRun();
                        }
                        // Only a loaded job waits for ResultsChanged; a new job is read once.
                        UpdateValidationInfo(data.Operation == SolmetorIspClient.SolmetorJobOperation.LoadJobCompleted);
                    }
                }
            }
        }

        /// <summary>
        /// ResultsChanged re-reads the info only while a job load left the folder empty.
        /// </summary>
        void mInSight_ResultsChanged(object sender, EventArgs e)
        {
            if (mWaitForResultsChanged)
            {
                UpdateValidationInfo(false);
            }
        }

        /// <summary>
        /// The Run action doubles as Stop: while running it shows the Stop text and image index
        /// 435, otherwise the Run text and 433.
        /// </summary>
        void SetRunButtonText(bool running)
        {
            SolmetorAction.SetDynamicText(Run, running ? Resources.Validation.Stop : Resources.Validation.Run);
            SolmetorAction.SetDynamicImageIndex(Run, running ? StopImageIndex : RunImageIndex);
            UpdateEnables();
        }

        /// <summary>
        /// The report is loaded without force, so a cached mReport is reapplied if it matches the
        /// active job. The wait flag stays on only while the newly read folder is still empty.
        /// </summary>
        void UpdateValidationInfo(bool waitForResults)
        {
            mValidationInfo = TelvarenValidationInfo.Read(VisionValidationService);
            SetUnknownImageTests(true);
            LoadValidationReport(false);
            mWaitForResultsChanged = waitForResults && mValidationInfo.EmptyValidationFolder;
        }

        void UpdateEnables()
        {
            bool connected = false;
            // The base permission needs one check at the application level and three on the sensor
            // user. The job variant adds a fourth. New, Configure, Edit, Repair and Import use the
            // job variant; Run, RunSelected, Export and BatchRun use the base one.
            bool hasModifyPermission = InSight != null && SolmetorUserAccessFactory.ISEConnectedUser.HasModifyPermission("ISE.TESTRUN") && InSight.ConnectedUser.HasModifyPermission("IS.OPS") && InSight.ConnectedUser.HasModifyPermission("IS.IMAGE");
            bool hasModifyPermissionJob = hasModifyPermission && InSight.ConnectedUser.HasModifyPermission("IS.JOB");
            bool liveAcquisition = false;
            bool displayRecordPlayback = false;
            bool displayReadyImagePaused = false;
            bool displayEdit = false;
            bool displayReadOnly = false;
            bool repeatingTrigger = false;
            if (mInSight != null)
            {
                connected = mInSight.State == SolmetorInSightState.Results;
                liveAcquisition = mInSight.LiveAcquisition;
            }
            if (mDisplay != null)
            {
                displayRecordPlayback = mDisplay.Recorder != null && mDisplay.Recorder.PlayActive;
                displayReadOnly = mDisplay.ReadOnly;
                displayEdit = mDisplay.State == SolmetorDisplayState.EditImage;
                repeatingTrigger = mDisplay.RepeatingTriggerActive;
                // When hosted by an EasyBuilderSystem, a paused image also counts as ready;
                // otherwise only the Image state does.
                if (mEasyBuilderSystem != null)
                {
                    displayReadyImagePaused = mDisplay.State == SolmetorDisplayState.Image || mDisplay.State == SolmetorDisplayState.ImagePaused;
                }
                else
                {
                    displayReadyImagePaused = mDisplay.State == SolmetorDisplayState.Image;
                }
            }
            bool repairable = false;
            bool tagRepairable = false;
            bool testRepairable = false;
            string selectedText = Resources.Validation.RunSelected;

            RadTreeNode node = this.treeView.SelectedNode;
            if(node != null)
            { 
                // Repair flags are raised only for a failed action whose RefAction implements
                // ITelvarenRepairableAction; folders and passing actions leave all three false.
                TelvarenValidationAction action = GetActionBase(node) as TelvarenValidationAction;
                if (action != null)
                {
                    ITelvarenRepairableAction repair = action.RefAction as ITelvarenRepairableAction;
                    if (repair != null)
                    {
                        bool failed = action.Status == TelvarenValidationStatus.Fail;
                        repairable = failed && repair.Repairable(action.ExpectedResult);
                        testRepairable = failed && repair.TestIsRepairable(action.ExpectedResult);
                        tagRepairable = failed && repair.TagIsRepairable(action.ExpectedResult);
                    }
                }

                // Climbs to the level-1 ancestor, the top-level entry just under the root.
                // Example: selecting a level-3 step labels RunSelected with its level-1
                // grandparent's text. Selecting the root (level 0) skips the loop and uses the
                // root's own text.
                while(node.Level > 1)
                {
                    node = node.Parent;
                }
                selectedText = string.Format(Resources.Validation.RunSelectedFormat, node.Text);
            }

            var runningCommon = InSight != null && InSight.GetInternalIsp().TestRunState.IsRunning();
            // The repair drop-down and its menu parent open only for a repairable failure on a
            // ready display with no run active.
            mnuRepair.Enabled = (repairable && !displayRecordPlayback) && displayReadyImagePaused && !runningCommon;
            tmnuRepair.Enabled = mnuRepair.Enabled;
            // Only the root folder's direct count is checked, so one top-level entry is enough to
            // enable the run actions.
            var hasValidation = mValidationInfo.ValidationFolder.Count > 0;

            SolmetorAction.SetDynamicText(RunSelected, selectedText);
            SolmetorAction.SetEnabled(NewConfiguration, ((connected && hasModifyPermissionJob && !liveAcquisition && !runningCommon && !displayRecordPlayback) && displayReadyImagePaused && !displayReadOnly));
            SolmetorAction.SetEnabled(Configure, ((connected && hasModifyPermissionJob && !liveAcquisition && !runningCommon && !displayRecordPlayback) && displayReadyImagePaused && !displayReadOnly));
            SolmetorAction.SetEnabled(Edit, ((connected && hasModifyPermissionJob && !liveAcquisition && !runningCommon && !displayRecordPlayback) && displayReadyImagePaused && !displayReadOnly));
            // Run leaves out !runningCommon so that during a run it stays enabled and acts as
            // Stop; RunSelected does require no run in progress.
            SolmetorAction.SetEnabled(Run, ((connected && hasModifyPermission && !liveAcquisition) && hasValidation && !mStopValidation && !displayRecordPlayback && !repeatingTrigger) && displayReadyImagePaused && !displayReadOnly);
            SolmetorAction.SetEnabled(RunSelected, ((connected && hasModifyPermission && !liveAcquisition && !runningCommon) && hasValidation && !mStopValidation && !displayRecordPlayback && !repeatingTrigger) && displayReadyImagePaused && !displayReadOnly);
            // RunFromDialog requires the display to be in EditImage state instead of the
            // ready-image states used by the other actions.
            SolmetorAction.SetEnabled(RunFromDialog, ((connected && hasModifyPermission && !liveAcquisition) && hasValidation && !mStopValidation && !displayRecordPlayback && !repeatingTrigger) && displayEdit && !displayReadOnly);
            // Stop is the only action that requires a run in progress, and it ignores the
            // ready-image and repeating-trigger conditions.
            SolmetorAction.SetEnabled(Stop, ((connected && hasModifyPermission && !liveAcquisition) && hasValidation && runningCommon && !mStopValidation && !displayRecordPlayback && !displayReadOnly));
            SolmetorAction.SetEnabled(RepairTest, ((connected && hasModifyPermissionJob && !liveAcquisition && !runningCommon) && testRepairable && !displayRecordPlayback) && displayReadyImagePaused && !displayReadOnly);
            SolmetorAction.SetEnabled(RepairValue, ((connected && hasModifyPermissionJob && !liveAcquisition && !runningCommon) && tagRepairable && !displayRecordPlayback) && displayReadyImagePaused && !displayReadOnly);
            SolmetorAction.SetEnabled(Import, ((connected && hasModifyPermissionJob && !liveAcquisition && !runningCommon && !displayRecordPlayback) && displayReadyImagePaused && !displayReadOnly));
            SolmetorAction.SetEnabled(Export, ((connected && hasModifyPermission && !liveAcquisition && !runningCommon && !displayRecordPlayback) && displayReadyImagePaused && !displayReadOnly));
            SolmetorAction.SetEnabled(BatchRun, ((connected && hasModifyPermission && !liveAcquisition && !runningCommon && !mStopValidation && !displayRecordPlayback && !repeatingTrigger) && displayReadyImagePaused && !displayReadOnly));
            // The whole control is disabled unless the sensor is online with results, live
            // acquisition is off, the display shows an image, and the user has the base
            // permission.
            Enabled = ((connected && !liveAcquisition) && displayReadyImagePaused && hasModifyPermission);
        }

        /// <summary>
        /// Formats each of the three labels with an empty value and ends every line with a newline,
        /// so the results box keeps its layout when there is nothing to show.
        /// </summary>
        string GetEmptyStatusText()
        {
            var builder = new StringBuilder();
            builder.AppendFormat(Resources.Validation.Action, "");
            builder.AppendLine();
            builder.AppendFormat(Resources.Validation.ActualResult, "");
            builder.AppendLine();
            builder.AppendFormat(Resources.Validation.ExpectedResult, "");
            builder.AppendLine();
            return builder.ToString();
        }

        /// <summary>
        /// Builds up to four lines: the action text, the actual value, the actual result and the
        /// expected result. For tag-based test actions the value is converted through
        /// GetDisplayValue. The last line has no trailing newline. It returns empty for null
        /// (folders) or when no validation service is available.
        /// </summary>
        string GetStatusText(TelvarenValidationAction action)
        {
            if (action == null)
            {
                return string.Empty;
            }

            var validationService = VisionValidationService;
            if (validationService == null)
            {
                return string.Empty;
            }

            var builder = new StringBuilder();
            if (action.RefAction != null)
            {
                builder.AppendFormat(Resources.Validation.Action, action.RefAction.GetActionText(validationService));
                builder.AppendLine();
            }

            if (action.TestValue != null)
            {
                object value = action.TestValue;
                // only TestActionWithTag objects have tags
                TestActionWithTag tagAction = action.RefAction as TestActionWithTag;
                if (tagAction != null)
                {
                    value = validationService.GetDisplayValue(tagAction.Tag, value);
                }

                builder.AppendFormat(Resources.Validation.ActualValue, value);
                builder.AppendLine();
            }

            builder.AppendFormat(Resources.Validation.ActualResult, action.ObservedResult.ToString());
            builder.AppendLine();
            builder.AppendFormat(Resources.Validation.ExpectedResult, action.ExpectedResult);
            return builder.ToString();
        }

        /// <summary>
        /// Empty text from GetStatusText, for a folder, no selection or no service, falls back to
        /// the blank label template.
        /// </summary>
        void UpdateStatusText()
        {
            string result = string.Empty;
            if (this.treeView.SelectedNode != null)
            {
                TelvarenValidationAction action = GetActionBase(this.treeView.SelectedNode) as TelvarenValidationAction;
                result = GetStatusText(action);
            }

            if (string.IsNullOrEmpty(result))
            {
                result = mEmptyStatusText;
            }

            txtResults.Text = result;
        }

        /// <summary>
        /// Walks the subtree from parent and maps each action's status to an icon. Reconnect is
        /// shown with the fail icon, and anything other than Fail, Reconnect or Pass shows as
        /// unknown.
        /// </summary>
        void UpdateNodes(RadTreeNode parent)
        {
            int iconIndex = UnknownIconIndex;
            TelvarenValidationActionBase actionBase = GetActionBase(parent);
            if (actionBase != null)
            { 
                switch (actionBase.Status)
                {
                    case TelvarenValidationStatus.Fail:
                        iconIndex = FailIconIndex;
                        break;

                    case TelvarenValidationStatus.Reconnect:
                        iconIndex = FailIconIndex;
                        break;

                    case TelvarenValidationStatus.Pass:
                        iconIndex = PassIconIndex;
                        break;

                    case TelvarenValidationStatus.Unknown:
                    default:
                        iconIndex = UnknownIconIndex;
                        break;
                }
            }

            parent.ImageIndex = iconIndex;

            parent.ToolTipText = GetStatusText(GetActionBase(parent) as TelvarenValidationAction);
            
            // Automatically expand the tree until somebody manually collapses.
            if (mAutoExpandTree && iconIndex != UnknownIconIndex && actionBase is TelvarenValidationActionFolder && parent.Parent != null && !parent.Parent.Expanded)
            {
                parent.Parent.Expand();
            }

            foreach (RadTreeNode node in parent.Nodes)
            {
                UpdateNodes(node);
            }
        }

        /// <summary>
        /// Skipped when the validation folder is empty. Force re-reads even when a report is
        /// cached.
        /// </summary>
        void LoadValidationReport(bool force = false)
        {
            if (mValidationInfo.EmptyValidationFolder)
            {
                return;
            }

            if (mReport == null || force)
            {
                try
                {
                    // The file is read into memory, and the position is reset so Read starts at
                    // the beginning. A missing file is ignored silently; serialization and logon
                    // errors are only traced. In each case mReport keeps its earlier value.
                    using (var stream = new MemoryStream())
                    using (var ftp = CreateFtpClient())
                    {
                        ftp.ReadFileFromInSight(stream, "TestRunReport.xml");
                        stream.Position = 0;
                        mReport = TelvarenValidationReport.Read(stream);
                    }
                }
                catch (SolmetorFileNotFoundException)
                {
                }
                catch (TelvarenSerializationTypeException ex)
                {
                    SolmetorTrace.Ise.Error.TraceException(ex);
                }
                catch (SolmetorInvalidLogonException ex)
                {
                    SolmetorTrace.Ise.Error.TraceException(ex);
                }
            }

            // A report is applied only when its Job matches the active job file, compared
            // case-insensitively under the current culture, so a report left by another job is
            // never shown on this job's tree.
            if (mReport != null && InSight.JobInfo.ActiveJobFile.Equals(mReport.Job, StringComparison.CurrentCultureIgnoreCase))
            {
                mValidationInfo.FillValidationFromReport(mReport);
                UpdateNodes(this.treeView.Nodes[0]);
                UpdateStatusText();
            }
        }

        /// <summary>
        /// Nothing is written when the root folder has no actions. Otherwise the report is rebuilt
        /// from the current results and replaces TestRunReport.xml on the sensor over FTP.
        /// </summary>
        void SaveValidationReport()
        {
            if (mValidationInfo.ValidationFolder.Actions.Length == 0)
            {
                return;
            }

            CreateValidationReport();

            try
            {
                // Serialization failures and SolmetorException failures are traced and not
                // rethrown, so a failed save never interrupts StopTestRun.
                using (var stream = new MemoryStream())
                using (var ftp = CreateFtpClient())
                {
                    TelvarenValidationReport.Write(stream, mReport);
                    stream.Position = 0;
                    ftp.SendFileToInSight(stream, "TestRunReport.xml");
                }
            }
            catch (TelvarenSerializationTypeException ex)
            {
                SolmetorTrace.Ise.Error.TraceException(ex);
            }
            catch (SolmetorException ex)
            {
                SolmetorTrace.Ise.Error.TraceException(ex);
            }
        }

        /// <summary>
        ///  Creates the FTP client based on the connected InSightControl.
        /// </summary>
        /// <returns>A new FTP client</returns>
        SolmetorFtpClient CreateFtpClient()
        {
            // Password encryption follows the sensor's capability flag. The connection uses the
            // sensor's IP address, its configured FTP port and the session credentials. The caller
            // owns the returned client and must dispose it; the using blocks above do this.
            var ftp = new SolmetorFtpClient { UsePasswordEncryption = InSight.AdvancedCapabilities.ImprovedEncryptionSupported };

            try
            {
                ftp.Connect(new IPEndPoint(InSight.RemoteIPAddress, InSight.GetInternalIsp().Settings.NetworkSettings.FtpSettings.LocalPort), InSight.Username, InSight.Password);
            }
            catch
            {
                ((IDisposable)ftp).Dispose();
                // On a failed connect the half-built client is disposed before the original
                // exception is rethrown, so nothing leaks.
                throw;
            }
            return ftp;
        }

        /// <summary>
        /// Stamps the report with the job name and times captured by StartTestRun and StopTestRun,
        /// so it describes the run just finished and not the current moment.
        /// </summary>
        void CreateValidationReport()
        {
            TelvarenValidationReport report = TelvarenValidationReport.CreateFromValidationInfo(mValidationInfo);
            report.StartTime = mStartTime;
            report.StopTime = mStopTime;
            report.Job = mJobName;
            report.UserName = InSight.Username;
            report.Sensor = InSight.Sensor.HostName;
            report.RunBy = "ISP";
            mReport = report;
        }

        /// <summary>
        /// Unknown when no info has been created.
        /// </summary>
        public TelvarenValidationStatus ValidationResult
        {
            get
            {
                if (mValidationInfo != null)
                {
                    return mValidationInfo.OverallStatus;
                }
                return TelvarenValidationStatus.Unknown;
            }
        }

        /// <summary>
        /// Full runs clear previous results; repair reruns call the two-argument form with false to
        /// keep the other steps' results.
        /// </summary>
        void RunValidation(TelvarenValidationActionBase actionBase)
        {
            RunValidation(actionBase, true);
        }

        /// <summary>
        /// If StartTestRun fails, results are left untouched. A folder runs step by step with the
        /// progress callback, which refreshes icons and can abort. A single action runs without a
        /// callback and the tree is refreshed once afterwards. A null action runs the whole
        /// validation. TelvarenNotConnectedException is swallowed so StopTestRun is still reached.
        /// </summary>
        void RunValidation(TelvarenValidationActionBase actionBase, bool clearResults)
        {
            if (!StartTestRun())
            {
                return;
            }
           
            if (clearResults)
            { 
                ClearValidationResults();
            }

            if (actionBase != null)
            {
                var folder = actionBase as TelvarenValidationActionFolder;
                if (folder != null)
                {
                    try
                    {
                        mValidationInfo.Execute(folder, VisionValidationService, TelvarenValidationActionType.Test, ValidationFolder_ProgressChanged);
                    }
                    catch (TelvarenNotConnectedException)
                    {
                        // ignore
                    }
                }
                else
                {
                    actionBase.Execute(VisionValidationService, mValidationInfo);
                    UpdateNodes(this.treeView.Nodes[0]);
                }
            }
            else
            {
                try
                {
                    mValidationInfo.Execute(VisionValidationService, TelvarenValidationActionType.Test, ValidationFolder_ProgressChanged);
                }
                catch (TelvarenNotConnectedException)
                {
                    // ignore
                }
            }

            StopTestRun();
        }

        /// <summary>
        /// The button shows Stop before the ISP call. ValidationRunning becomes true only if the
        /// sensor reports a running state after StartTestRun; that also switches on the exclusive
        /// connection and captures the job name and UTC start time. Any other outcome restores the
        /// Run button and returns false.
        /// </summary>
        bool StartTestRun()
        {
            SetRunButtonText(true);
            try
            {
                var ispClient = InSight.GetInternalIsp();
                ispClient.StartTestRun();

                if (ispClient.TestRunState.IsRunning())
                {
                    ValidationRunning = true;

                    mJobName = InSight.JobInfo.ActiveJobFile;
                    mStartTime = DateTime.UtcNow;
                }
            }
            catch (SolmetorException ex)
            {
                TelvarenTrace.Comm.Isp.Socket.TraceException(ex);
            }

            var success = ValidationRunning;
            if (!success)
            {
                SetRunButtonText(false);
            }

            return success;
        }

        /// <summary>
        /// ValidationRunning is cleared before the ISP stop call, so a TestRunChanged raised by
        /// that call finds nothing running and returns at the guard. The report is saved only if
        /// the sensor is still connected after stopping.
        /// </summary>
        void StopTestRun()
        {
            if (!ValidationRunning)
            {
                return;
            }

            ValidationRunning = false;

            var isconnected = false;
            if (InSight != null)
            {
                try
                {
                    InSight.GetInternalIsp().StopTestRun();
                    isconnected = InSight.State != SolmetorInSightState.NotConnected;
                }
                catch (SolmetorException ex)
                {
                    TelvarenTrace.Comm.Isp.Socket.TraceException(ex);
                }
            }

            mStopTime = DateTime.UtcNow;
            mStopValidation = false;

            SetRunButtonText(false);
            UpdateStatusText();

            if (isconnected)
            {
                SaveValidationReport();
            }
        }

        /// <summary>
        /// Gets or sets the Validation Running state.
        /// </summary>
        /// <value>if the test is running.</value>
        bool ValidationRunning
        {
            get
            {
                return mValidationRunning;
            }

            set
            {
                if (mValidationRunning != value)
                {
                    if (mValidationRunning)
                    {
                        mValidationRunning = value;
                        SetExclusiveConnection(mSavedExclusiveConnection);
                    }
                    else
                    {
                        mSavedExclusiveConnection = InSight.ExclusiveConnection;
                        SetExclusiveConnection(true);
                        mValidationRunning = value;
                    }
                }
            }
        }

        /// <summary>
        /// Not-connected and network failures are swallowed, so starting or ending a run does not
        /// fail just because the exclusive setting could not be changed.
        /// </summary>
        void SetExclusiveConnection(bool value)
        {
            if (InSight == null)
            {
                return;
            }

            try
            {
                InSight.ExclusiveConnection = value;
            }
            catch (SolmetorNotConnectedException)
            {
                // mainly for the WITS to design when the control is hosted by EasyBuilder
            }
            catch (SolmetorNetworkException)
            {
            }
        }

        /// <summary>
        /// Called after each executed step: the whole tree's icons are refreshed, and a pending
        /// stop request sets Abort so Execute stops before the next step.
        /// </summary>
        void ValidationFolder_ProgressChanged(object sender, TelvarenValidationStepCompleteEventArgs e)
        {
            UpdateNodes(this.treeView.Nodes[0]);

            if (mStopValidation)
            {
                e.Abort = true;
                UpdateEnables();
            }
        }

        /// <summary>
        /// Resolves a test's tag to a spreadsheet cell. A null tag, no sensor, a tag missing from
        /// the symbolic tag collection, or a communication error gives Invalid. The tag is first
        /// normalized by GetActualTag, and the job pass/fail tag is located through SendGetPassFail
        /// instead of the symbolic tags.
        /// </summary>
        SolmetorCellLocation GetCellLocation(string tag)
        {
            if (tag == null)
            {
                return SolmetorCellLocation.Invalid;
            }

            if (mInSight == null)
            {
                return SolmetorCellLocation.Invalid;
            }

            try
            {
                SolmetorCellLocation location = SolmetorCellLocation.Invalid;
                tag = TelvarenValidationTags.GetActualTag(tag);
                if (tag.Equals("!Sys.Job Pass/Fail"))
                {
                    location = mInSight.GetInternalIsp().SendGetPassFail().Location;
                }
                else
                {
                    SolmetorSymbolicTag symtag = mInSight.GetSymbolicTagCollection()[tag];
                    if (symtag != null)
                    {
                        location = symtag.Location;
                    }
                }

                return location;
            }
            catch (SolmetorCommunicationException)
            {
                return SolmetorCellLocation.Invalid;
            }
        }

        #region TreeView Event Handlers
        /// <summary>
        /// Double-click acts only when Configure is enabled. The selected action is remembered so
        /// the wizard opens on it.
        /// </summary>
        void treeView_NodeMouseDoubleClick(object sender, RadTreeViewEventArgs e)
        {
            if (Configure.Enabled)
            {
                if (treeView.SelectedNode != null)
                {
                    mStartupActionBase = GetActionBase(treeView.SelectedNode);
                }
                Configure.Execute();
            }
        }

        void treeView_NodeMouseClick(object sender, RadTreeViewEventArgs e)
        {
        }

        /// <summary>
        /// Selecting a step with a tag moves the display's current cell to that tag and scrolls it
        /// into view. If the step has an associated image action and the sensor is connected, the
        /// validation is replayed up to that image so the sensor shows it. Enables and the status
        /// box are refreshed afterwards.
        /// </summary>
        void treeView_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            RadTreeNode node = e.Node;
            if (node != null)
            {
                TelvarenValidationActionBase actionBase = GetActionBase(node);
                if (actionBase != null)
                {
                    TelvarenValidationAction action = actionBase as TelvarenValidationAction;
                    if (action != null)
                    {
                        string tag = null;
                        TestActionWithTag testTag = action.RefAction as TestActionWithTag;
                        SetupActionWithTag setupTag = action.RefAction as SetupActionWithTag;
                        if (testTag != null)
                        {
                            tag = testTag.Tag;
                        }
                        else if (setupTag != null)
                        {
                            tag = setupTag.Tag;
                        }
                        SolmetorCellLocation location = GetCellLocation(tag);
                        if (location.IsValid)
                        {
                            Display.CurrentCell = location;
                            Display.EnsureCellIsVisible(location);
                        }
                    }

                    TelvarenValidationAction image = mValidationInfo.FindAssociatedImageAction(actionBase);
                    if (image != null)
                    {
                        if (mInSight != null)
                        {
                            // if connected, Make the image current on the sensor
                            if (mInSight.GetInternalIsp().State != SolmetorInSightState.NotConnected)
                            {
                                mValidationInfo.ReplayUpTo(image, VisionValidationService);
                            }
                        }
                    }

                    UpdateEnables();
                }
            }

            UpdateStatusText();
        }

        #endregion
        #region Toolbar Level 1 Commands

        /// <summary>
        /// Opens editor dialog
        /// </summary>
        public SolmetorAction Configure
        {
            get
            {
                return this._Configure;
            }
        }
        /// <summary>
        /// Unknown image tests are removed before the wizard sees the info and added back in
        /// dlg_FormClosed. The wizard is opened with false as the second argument and works on
        /// mValidationInfo itself, so the changes are examined when it closes.
        /// </summary>
        void DoConfigure()
        {
            SetUnknownImageTests(false);
            SolmetorInSightDisplay display = Display as SolmetorInSightDisplay;
            if (display != null)
            {
                WizardDialog dlg = new WizardDialog();

                dlg.InSight = InSight;
                dlg.Display = Display as SolmetorInSightDisplay;
                dlg.ValidationInfo = mValidationInfo;

                mOldValidationStr = mValidationInfo.ToString();
                dlg.State = WizardState.ConfigureJobPassFail;
                dlg.SetStartingAction(mStartupActionBase);
                dlg.FormClosed += dlg_FormClosed;
                display.OpenDialog(dlg, false);
            }
        }

        /// <summary>
        /// The handler is removed first so a reused dialog cannot fire it twice. The info is
        /// normalized and written to the sensor only when its string form differs from the snapshot
        /// taken before opening; unknown image tests are added back in either case.
        /// </summary>
        void dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            var dlg = sender as WizardDialog;
            if (dlg != null)
            {
                dlg.FormClosed -= dlg_FormClosed;
            }

            string newValidation = mValidationInfo.ToString();
            if (!mOldValidationStr.Equals(newValidation))
            {
                mValidationInfo.NormalizeActions();
                mValidationInfo.Write(VisionValidationService);
            }

            mStartupActionBase = null;
            SetUnknownImageTests(true);
        }

        /// <summary>
        /// Every call rebuilds the tree and recomputes enables, so callers get a fresh tree after
        /// the unknown image tests are added or removed.
        /// </summary>
        void SetUnknownImageTests(bool include)
        {
            if (mValidationInfo != null)
            {
                if (include)
                {
                    mValidationInfo.AddUnknownImageTests();
                }
                else
                {
                    mValidationInfo.DeleteUnknownImageTests();
                }
                InitTree();
                UpdateEnables();
            }
        }

        public SolmetorAction Run
        {
            get
            {
                return this._Run;
            }
        }
        /// <summary>
        /// Run doubles as Stop. AbortOrStop first handles a queued run, or an ended run not owned
        /// by this control. During this control's own run it only raises the stop request, which
        /// the progress callback turns into an abort. Otherwise the tree switches to the normal
        /// icons and a full run starts without auto-expand.
        /// </summary>
        void DoRun()
        {
            if (AbortOrStop())
            {
                return;
            }

            if (ValidationRunning)
            {
                mAutoExpandTree = false;
                mStopValidation = true;
            }
            else
            {
                mAutoExpandTree = false;
                treeView.ImageList = imageList;
                RunValidation(null);
                UpdateStatusText();
            }
        }

        /// <summary>
        /// Returns true when it has already acted on the sensor: a queued run is aborted, and a run
        /// that has ended while this control is not running is stopped. ISP errors are traced and
        /// give false, so the caller goes on as usual.
        /// </summary>
        bool AbortOrStop()
        {
            try
            {
                if (TestRunState == SolmetorTestRunState.Queued)
                {
                    InSight.GetInternalIsp().AbortTestRun();
                    return true;
                }
                else if (TestRunState == SolmetorTestRunState.Ended && !ValidationRunning)
                {
                    InSight.GetInternalIsp().StopTestRun();
                    return true;
                }
            }
            catch (SolmetorException ex)
            {
                TelvarenTrace.Comm.Isp.Socket.TraceException(ex);
            }

            return false;
        }

        public SolmetorAction Stop
        {
            get
            {
                return this._Stop;
            }
        }
        /// <summary>
        /// Unlike DoRun, this never starts a run; it only aborts, stops or raises the stop request.
        /// </summary>
        void DoStop()
        {
            if (AbortOrStop())
            {
                return;
            }

            if (ValidationRunning)
            {
                mAutoExpandTree = false;
                mStopValidation = true;
            }
        }

        public SolmetorAction RunFromDialog
        {
            get
            {
                return this._RunFromDialog;
            }
        }
        /// <summary>
        /// Same flow as DoRun, but the tree auto-expands for the length of the run and the flag is
        /// turned off again afterwards.
        /// </summary>
        void DoRunFromDialog()
        {
            if (AbortOrStop())
            {
                return;
            }

            if (ValidationRunning)
            {
                mStopValidation = true;
            }
            else
            {
                mAutoExpandTree = true;
                treeView.ImageList = imageList;
                RunValidation(null);
                UpdateStatusText();
                mAutoExpandTree = false;
            }
        }

        public SolmetorAction RunSelected
        {
            get
            {
                return this._RunSelected;
            }
        }
        /// <summary>
        /// Runs the level-1 ancestor of the selected node, the same node named in the RunSelected
        /// text. Selecting the root runs the root folder.
        /// </summary>
        void DoRunSelected()
        {
            RadTreeNode node = this.treeView.SelectedNode;
            while(node.Level > 1)
            {
                node = node.Parent;
            }
            TelvarenValidationActionBase root = GetActionBase(node);
            treeView.ImageList = imageList;
            RunValidation(root);
            UpdateStatusText();
        }

        public SolmetorAction Import
        {
            get
            {
                return this._Import;
            }
        }
        /// <summary>
        /// On cancel FileName stays empty and nothing changes. Otherwise the file's info replaces
        /// the current one and is written to the sensor before unknown image tests are added and
        /// the tree is rebuilt.
        /// </summary>
        void DoImport()
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "XML|*.xml";
                openFileDialog.ShowDialog();
                if (!string.IsNullOrEmpty(openFileDialog.FileName))
                {
                    mValidationInfo = TelvarenValidationInfo.Read(openFileDialog.FileName);
                    mValidationInfo.Write(VisionValidationService);
                    SetUnknownImageTests(true);
                }
            }
        }

        public SolmetorAction Export
        {
            get
            {
                return this._Export;
            }
        }
        /// <summary>
        /// Unknown image tests are stripped so they are not saved into the file, then added back so
        /// the tree looks the same after export.
        /// </summary>
        void DoExport()
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "XML|*.xml";
                saveFileDialog.ShowDialog();
                if (!string.IsNullOrEmpty(saveFileDialog.FileName))
                {
                    SetUnknownImageTests(false);
                    mValidationInfo.Write(saveFileDialog.FileName);
                    SetUnknownImageTests(true);
                }
            }
        }

        public SolmetorAction NewConfiguration
        {
            get
            {
                return this._NewConfiguration;
            }
        }
        /// <summary>
        /// Only after the user confirms with Yes is the current info replaced by an empty one and
        /// written to the sensor.
        /// </summary>
        void DoNewConfiguration()
        {
            if (SolmetorMessageBox.Show(Resources.Validation.NewConfigMessage, Resources.Validation.NewConfigCaption, SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question) == SolmetorDialogResult.Yes)
            {
                mValidationInfo = new TelvarenValidationInfo();
                mValidationInfo.Write(VisionValidationService);
                SetUnknownImageTests(true);
            }
        }

        public SolmetorAction Edit
        {
            get
            {
                return this._Edit;
            }
        }
        /// <summary>
        /// The dialog works on mValidationInfo in place. OK with a changed string form normalizes
        /// and writes it to the sensor. Any other result re-reads the info from the sensor, which
        /// discards in-place edits.
        /// </summary>
        void DoEdit()
        {
            SetUnknownImageTests(false);
            var dlg = new ValidationDialog { 
                                             InSight = InSight,
                                             Display = Display as SolmetorInSightDisplay,
                                             ValidationInfo = mValidationInfo
                                           };
            string oldValidationStr = mValidationInfo.ToString();
            
            dlg.ShowDialog();

            if (dlg.DialogResult == DialogResult.OK)
            {
                string newValidationStr = mValidationInfo.ToString();
                if (!oldValidationStr.Equals(newValidationStr))
                {
                    mValidationInfo.NormalizeActions();
                    mValidationInfo.Write(VisionValidationService);
                    InitTree();
                }
            }
            else
            {
                mValidationInfo = TelvarenValidationInfo.Read(VisionValidationService);
            }

            SetUnknownImageTests(true);
        }
        #endregion

        #region Toolbar Level 2 Commands
        public SolmetorAction RepairTest
        {
            get
            {
                return this._RepairTest;
            }
        }
        /// <summary>
        /// After the test is repaired, the node text is refreshed from the new expected text, the
        /// tree switches to the stale icon set, and only this action reruns while the other results
        /// stay.
        /// </summary>
        void DoRepairTest()
        {
            if (treeView.SelectedNode != null)
            {
                TelvarenValidationAction root = GetActionBase(treeView.SelectedNode) as TelvarenValidationAction;
                if (root != null)
                {
                    ITelvarenRepairableAction repair = root.RefAction as ITelvarenRepairableAction;
                    if (repair != null)
                    {
                        repair.RepairTestAction(root.TestValue, root.ExpectedResult, false, VisionValidationService);
                        this.treeView.SelectedNode.Text = root.GetExpectedText(VisionValidationService);
                        treeView.ImageList = staleImageList;
                        RunValidation(root, false);
                    }
                }
            }
        }

        public SolmetorAction RepairValue
        {
            get
            {
                return this._RepairValue;
            }
        }
        /// <summary>
        /// Same flow as DoRepairTest, but the tag's value is repaired instead of the test, so the
        /// node text stays as it is.
        /// </summary>
        void DoRepairValue()
        {
            if (treeView.SelectedNode != null)
            {
                TelvarenValidationAction root = GetActionBase(treeView.SelectedNode) as TelvarenValidationAction;
                if (root != null)
                {
                    ITelvarenRepairableAction repair = root.RefAction as ITelvarenRepairableAction;
                    if (repair != null)
                    {
                        repair.RepairTagValue(root.TestValue, root.ExpectedResult, false, VisionValidationService);
                        treeView.ImageList = staleImageList;
                        RunValidation(root, false);
                    }
                }
            }
        }
        #endregion

        public SolmetorAction BatchRun
        {
            get
            {
                return _BatchRun;
            }
        }
        /// <summary>
        /// The batch run dialog is given this control so it can run the suite through it; it opens
        /// only on a SolmetorInSightDisplay.
        /// </summary>
        void DoBatchRun()
        {
            // The dialog gets this control through ValControl and opens only on a
            // SolmetorInSightDisplay; here OpenDialog is passed true, where DoConfigure passes
            // false.
            SolmetorInSightDisplay display = Display as SolmetorInSightDisplay;
            if (display != null)
            {
                var dlg = new BatchRunDialog();

                dlg.InSight = InSight;
                dlg.Display = Display as SolmetorInSightDisplay;
                dlg.ValControl = this;
                dlg.Init();

                display.OpenDialog(dlg, true);
            }
        }

        #region Class Dispose
        /// <summary>
        /// Managed cleanup, DoDispose and the components container, runs only on an explicit
        /// Dispose. The finalizer path reaches only the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Release managed resources
                DoDispose();
                
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Release unmanaged resources. If disposing is false,
            // only the following code is executed.
            
            // Call Dispose on your base class.
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValidationControl));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.mnuNew = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuConfig = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEdit = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRun = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRunSelected = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuBatchRun = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRepair = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRepairValue = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRepairTest = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuImport = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuExport = new Telerik.WinControls.UI.RadMenuItem();
            this.treeView = new Cognex.InSight.Controls.UI.TreeView();
            this.radContextMenu1 = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.txtResults = new System.Windows.Forms.TextBox();
            this.staleImageList = new System.Windows.Forms.ImageList(this.components);
            this.explorerImageList1 = new Cognex.Explorer.ExplorerImageList(this.components);
            this.toolBar1 = new Cognex.InSight.Controls.UI.CommandBar();
            this.commandBarRowElement1 = new Telerik.WinControls.UI.CommandBarRowElement();
            this.commandBarStripElement1 = new Telerik.WinControls.UI.CommandBarStripElement();
            this.btnNew = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarSeparator1 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.btnConfig = new Telerik.WinControls.UI.CommandBarButton();
            this.btnRun = new Telerik.WinControls.UI.CommandBarButton();
            this.btnBatchRun = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarSeparator2 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.tmnuRepair = new Telerik.WinControls.UI.CommandBarDropDownButton();
            this.tmnuRepairValue = new Telerik.WinControls.UI.RadMenuItem();
            this.tmnuRepairTest = new Telerik.WinControls.UI.RadMenuItem();
            this.commandBarSeparator3 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.btnImport = new Telerik.WinControls.UI.CommandBarButton();
            this.btnExport = new Telerik.WinControls.UI.CommandBarButton();
            this.radContextMenuManager1 = new Cognex.InSight.Controls.UI.ContextMenuManager(this.components);
            this.menuItemBeginGroupManager1 = new Cognex.InSight.Controls.UI.MenuItemBeginGroupManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageList, "imageList");
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // mnuNew
            // 
            resources.ApplyResources(this.mnuNew, "mnuNew");
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuConfig
            // 
            resources.ApplyResources(this.mnuConfig, "mnuConfig");
            this.mnuConfig.Name = "mnuConfig";
            this.mnuConfig.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuEdit
            // 
            resources.ApplyResources(this.mnuEdit, "mnuEdit");
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuRun
            // 
            resources.ApplyResources(this.mnuRun, "mnuRun");
            this.mnuRun.Name = "mnuRun";
            this.mnuRun.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuRunSelected
            // 
            resources.ApplyResources(this.mnuRunSelected, "mnuRunSelected");
            this.mnuRunSelected.Name = "mnuRunSelected";
            this.mnuRunSelected.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuBatchRun
            // 
            resources.ApplyResources(this.mnuBatchRun, "mnuBatchRun");
            this.mnuBatchRun.Name = "mnuBatchRun";
            this.mnuBatchRun.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuRepair
            // 
            resources.ApplyResources(this.mnuRepair, "mnuRepair");
            this.mnuRepair.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuRepairValue,
            this.mnuRepairTest});
            this.mnuRepair.Name = "mnuRepair";
            this.mnuRepair.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuRepairValue
            // 
            resources.ApplyResources(this.mnuRepairValue, "mnuRepairValue");
            this.mnuRepairValue.Name = "mnuRepairValue";
            this.mnuRepairValue.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuRepairTest
            // 
            resources.ApplyResources(this.mnuRepairTest, "mnuRepairTest");
            this.mnuRepairTest.Name = "mnuRepairTest";
            this.mnuRepairTest.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuImport
            // 
            resources.ApplyResources(this.mnuImport, "mnuImport");
            this.mnuImport.Name = "mnuImport";
            this.mnuImport.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuExport
            // 
            resources.ApplyResources(this.mnuExport, "mnuExport");
            this.mnuExport.Name = "mnuExport";
            this.mnuExport.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // treeView
            // 
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.ImageIndex = 0;
            this.treeView.ImageList = this.imageList;
            this.treeView.Name = "treeView";
            this.treeView.RadContextMenu = this.radContextMenu1;
            this.treeView.ShowNodeToolTips = true;
            this.treeView.SpacingBetweenNodes = -1;
            this.treeView.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeView_SelectedNodeChanged);
            this.treeView.NodeMouseClick += new Telerik.WinControls.UI.RadTreeView.TreeViewEventHandler(this.treeView_NodeMouseClick);
            this.treeView.NodeMouseDoubleClick += new Telerik.WinControls.UI.RadTreeView.TreeViewEventHandler(this.treeView_NodeMouseDoubleClick);
            // 
            // radContextMenu1
            // 
            this.explorerImageList1.SetImageSource(this.radContextMenu1, Cognex.Explorer.ImageListType.toolbar);
            this.radContextMenu1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuNew,
            this.mnuConfig,
            this.mnuEdit,
            this.mnuRun,
            this.mnuRunSelected,
            this.mnuBatchRun,
            this.mnuRepair,
            this.mnuImport,
            this.mnuExport});
            // 
            // txtResults
            // 
            resources.ApplyResources(this.txtResults, "txtResults");
            this.txtResults.Name = "txtResults";
            this.txtResults.ReadOnly = true;
            // 
            // staleImageList
            // 
            this.staleImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.staleImageList, "staleImageList");
            this.staleImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // toolBar1
            // 
            resources.ApplyResources(this.toolBar1, "toolBar1");
            this.explorerImageList1.SetImageSource(this.toolBar1, Cognex.Explorer.ImageListType.toolbar);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            this.commandBarRowElement1});
            // 
            // commandBarRowElement1
            // 
            this.commandBarRowElement1.MinSize = new System.Drawing.Size(25, 25);
            this.commandBarRowElement1.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.commandBarStripElement1});
            // 
            // commandBarStripElement1
            // 
            this.commandBarStripElement1.DisplayName = "commandBarStripElement1";
            this.commandBarStripElement1.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.btnNew,
            this.commandBarSeparator1,
            this.btnConfig,
            this.btnRun,
            this.btnBatchRun,
            this.commandBarSeparator2,
            this.tmnuRepair,
            this.commandBarSeparator3,
            this.btnImport,
            this.btnExport});
            this.commandBarStripElement1.StretchHorizontally = true;
            // 
            // btnNew
            // 
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.ImageIndex = 429;
            this.btnNew.Name = "btnNew";
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // commandBarSeparator1
            // 
            resources.ApplyResources(this.commandBarSeparator1, "commandBarSeparator1");
            this.commandBarSeparator1.DisplayName = "commandBarSeparator1";
            this.commandBarSeparator1.Name = "commandBarSeparator1";
            this.commandBarSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.commandBarSeparator1.VisibleInOverflowMenu = false;
            // 
            // btnConfig
            // 
            this.btnConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnConfig.Image")));
            this.btnConfig.ImageIndex = 431;
            this.btnConfig.Name = "btnConfig";
            resources.ApplyResources(this.btnConfig, "btnConfig");
            this.btnConfig.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // btnRun
            // 
            this.btnRun.Image = ((System.Drawing.Image)(resources.GetObject("btnRun.Image")));
            this.btnRun.ImageIndex = 433;
            this.btnRun.Name = "btnRun";
            resources.ApplyResources(this.btnRun, "btnRun");
            this.btnRun.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // btnBatchRun
            // 
            this.btnBatchRun.Image = ((System.Drawing.Image)(resources.GetObject("btnBatchRun.Image")));
            this.btnBatchRun.ImageIndex = 445;
            this.btnBatchRun.Name = "btnBatchRun";
            resources.ApplyResources(this.btnBatchRun, "btnBatchRun");
            this.btnBatchRun.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // commandBarSeparator2
            // 
            resources.ApplyResources(this.commandBarSeparator2, "commandBarSeparator2");
            this.commandBarSeparator2.DisplayName = "commandBarSeparator2";
            this.commandBarSeparator2.Name = "commandBarSeparator2";
            this.commandBarSeparator2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.commandBarSeparator2.VisibleInOverflowMenu = false;
            // 
            // tmnuRepair
            // 
            this.tmnuRepair.Image = null;
            this.tmnuRepair.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.tmnuRepairValue,
            this.tmnuRepairTest});
            this.tmnuRepair.Name = "tmnuRepair";
            resources.ApplyResources(this.tmnuRepair, "tmnuRepair");
            this.tmnuRepair.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tmnuRepairValue
            // 
            resources.ApplyResources(this.tmnuRepairValue, "tmnuRepairValue");
            this.tmnuRepairValue.Name = "tmnuRepairValue";
            this.tmnuRepairValue.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tmnuRepairTest
            // 
            resources.ApplyResources(this.tmnuRepairTest, "tmnuRepairTest");
            this.tmnuRepairTest.Name = "tmnuRepairTest";
            this.tmnuRepairTest.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // commandBarSeparator3
            // 
            resources.ApplyResources(this.commandBarSeparator3, "commandBarSeparator3");
            this.commandBarSeparator3.DisplayName = "commandBarSeparator3";
            this.commandBarSeparator3.Name = "commandBarSeparator3";
            this.commandBarSeparator3.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.commandBarSeparator3.VisibleInOverflowMenu = false;
            // 
            // btnImport
            // 
            this.btnImport.Image = ((System.Drawing.Image)(resources.GetObject("btnImport.Image")));
            this.btnImport.ImageIndex = 439;
            this.btnImport.Name = "btnImport";
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // btnExport
            // 
            this.btnExport.Image = ((System.Drawing.Image)(resources.GetObject("btnExport.Image")));
            this.btnExport.ImageIndex = 441;
            this.btnExport.Name = "btnExport";
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.txtResults);
            this.Name = "ValidationControl";
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        System.ComponentModel.IContainer components;
        /// <summary>
        /// Each node's Tag holds an action Path; its ImageList is switched between imageList and
        /// staleImageList by run and repair commands.
        /// </summary>
        Cognex.InSight.Controls.UI.TreeView treeView;
        System.Windows.Forms.ImageList imageList;
        /// <summary>
        /// Read-only box that UpdateStatusText fills with the selected step's status text or the
        /// blank template.
        /// </summary>
        System.Windows.Forms.TextBox txtResults;
        /// <summary>
        /// Icon set used while a repaired step is rerun; it shares the index order of imageList.
        /// </summary>
        System.Windows.Forms.ImageList staleImageList;
        Cognex.Explorer.ExplorerImageList explorerImageList1;
        Telerik.WinControls.UI.CommandBarButton btnExport;
        Telerik.WinControls.UI.CommandBarButton btnImport;
        /// <summary>
        /// Toolbar drop-down holding the repair items; its enabled state mirrors mnuRepair.
        /// </summary>
        Telerik.WinControls.UI.CommandBarDropDownButton tmnuRepair;
        Telerik.WinControls.UI.RadMenuItem tmnuRepairValue;
        Telerik.WinControls.UI.RadMenuItem tmnuRepairTest;
        Telerik.WinControls.UI.CommandBarButton btnRun;
        Telerik.WinControls.UI.CommandBarButton btnConfig;
        Telerik.WinControls.UI.CommandBarButton btnNew;
        Telerik.WinControls.UI.CommandBarButton btnBatchRun;
        Cognex.InSight.Controls.UI.CommandBar toolBar1;
        Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement1;
        Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement1;
        Telerik.WinControls.UI.RadContextMenu radContextMenu1;
        Cognex.InSight.Controls.UI.ContextMenuManager radContextMenuManager1;
        Telerik.WinControls.UI.RadMenuItem mnuEdit;
        Telerik.WinControls.UI.RadMenuItem mnuImport;
        Telerik.WinControls.UI.RadMenuItem mnuExport;
        Telerik.WinControls.UI.RadMenuItem mnuRun;
        Telerik.WinControls.UI.RadMenuItem mnuConfig;
        Telerik.WinControls.UI.RadMenuItem mnuNew;
        Telerik.WinControls.UI.RadMenuItem mnuRepair;
        Telerik.WinControls.UI.RadMenuItem mnuRepairValue;
        Telerik.WinControls.UI.RadMenuItem mnuRepairTest;
        Telerik.WinControls.UI.RadMenuItem mnuRunSelected;
        Telerik.WinControls.UI.RadMenuItem mnuBatchRun;
        Cognex.InSight.Controls.UI.MenuItemBeginGroupManager menuItemBeginGroupManager1;
        Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator1;
        Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator2;
        Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator3;
    }
}
