using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// The pane of the guided steps. It shows the control of the current step, which the state
    /// control factory gives, and holds the actions of the steps, the job, the clipboard and the
    /// display that the view's menus, tool bars and palettes bind to. The job, print and
    /// acquisition actions run the display's own actions of the same name.
    /// </summary>
    public class ContextPane : UserControl, IContextPane
    {
        private EasyBuilderState mState = EasyBuilderState.GetStarted;
        private IEasyBuilderStateControl mStateControl;
        private readonly Dictionary<EasyBuilderState, IEasyBuilderStateControl> mStateControls = new Dictionary<EasyBuilderState, IEasyBuilderStateControl>();
        private IEasyBuilderStateControlFactory mStateControlFactory;
        private EasyBuilderSystem mEasyBuilderSystem;
        private FilmstripControl mFilmstripControl;
        private ISolmetorExplorer mExplorer;
        private ISolmetorDevice mSensor;
        private EasyBuilderTool mSelectedTool;
        private EasyBuilderTool mCopiedTool;
        private EasyBuilderMode mMode = EasyBuilderMode.Normal;
        private bool mEnglishOnlyTags;
        private bool mSelectingTool;

        private readonly SolmetorAction[] mStepActions;
        // Each of these runs the display's action of the same name; its enabled state follows it.
        private readonly Dictionary<SolmetorAction, Func<SolmetorInSightDisplayEdit, SolmetorAction>> mDisplayActions = new Dictionary<SolmetorAction, Func<SolmetorInSightDisplayEdit, SolmetorAction>>();

        public ContextPane()
        {
            GetConnectedAppStep = new SolmetorAction(() => State = EasyBuilderState.GetStarted);
            SetUpImageAppStep = new SolmetorAction(() => State = EasyBuilderState.SetUpImage);
            LocatePartAppStep = new SolmetorAction(() => State = EasyBuilderState.FindMyPart);
            InspectPartAppStep = new SolmetorAction(() => State = EasyBuilderState.InspectMyPart);
            IOAppStep = new SolmetorAction(() => State = EasyBuilderState.SetUpDiscreteIO);
            CommunicationAppStep = new SolmetorAction(() => State = EasyBuilderState.SetUpCommunication);
            FilmstripAppStep = new SolmetorAction(() => State = EasyBuilderState.DisplayAndRecord);
            SaveJobAppStep = new SolmetorAction(() => State = EasyBuilderState.SaveMyJob);
            RunJobAppStep = new SolmetorAction(() => State = EasyBuilderState.RunMyJob);
            // In the order of EasyBuilderState.
            mStepActions = new[] { GetConnectedAppStep, SetUpImageAppStep, LocatePartAppStep, InspectPartAppStep, IOAppStep,
                CommunicationAppStep, FilmstripAppStep, SaveJobAppStep, RunJobAppStep };

            NewJob = DisplayAction(e => e.NewJob);
            OpenJob = DisplayAction(e => e.OpenJob);
            SaveJob = DisplayAction(e => e.SaveJob);
            SaveJobAs = DisplayAction(e => e.SaveJobAs);
            MaximizeCellRegion = DisplayAction(e => e.MaximizeCellRegion);
            OpenPageSetupDialog = new SolmetorAction(DoOpenPageSetupDialog);
            OpenPrintPreviewDialog = new SolmetorAction(DoOpenPrintPreviewDialog);
            OpenPrintDialog = new SolmetorAction(DoOpenPrintDialog);
            LiveAcquire = DisplayToggle(e => e.LiveAcquire);
            SoftOnline = DisplayToggle(e => e.SoftOnline);

            Copy = new SolmetorAction(DoCopy);
            Paste = new SolmetorAction(DoPaste);
            Delete = new SolmetorAction(DoDelete);
            EditTool = new SolmetorAction(SetToEditToolState);
            EditJobSizeSettings = new SolmetorAction(DoEditJobSizeSettings);
            ShowSpreadsheet = new SolmetorAction(DoShowSpreadsheet);
            EditToolPermissions = new SolmetorAction(DoEditToolPermissions);
            OpenEasyBuilderHelp = new SolmetorAction(DoOpenEasyBuilderHelp);
            Backup = new SolmetorAction(() => ((ExplorerForm)Explorer).Backup.Execute());
            Restore = new SolmetorAction(() => ((ExplorerForm)Explorer).Restore.Execute());

            ShowSelectedToolGraphicsOnly = new SolmetorActionToggle(
                () => { if (mStateControl != null) mStateControl.SelectedToolGraphicsOnly = true; },
                () => { if (mStateControl != null) mStateControl.SelectedToolGraphicsOnly = false; });
            ShowImmediateFeedback = new SolmetorActionToggle(
                () => { if (mStateControl != null) mStateControl.ShowImmediateFeedback = true; },
                () => { if (mStateControl != null) mStateControl.ShowImmediateFeedback = false; });

            UpdateActions();
        }

        private SolmetorAction DisplayAction(Func<SolmetorInSightDisplayEdit, SolmetorAction> get)
        {
            var action = new SolmetorAction(() => get(mEasyBuilderSystem.Display.Edit).Execute());
            mDisplayActions.Add(action, get);
            return action;
        }

        private SolmetorActionToggle DisplayToggle(Func<SolmetorInSightDisplayEdit, SolmetorActionToggle> get)
        {
            var action = new SolmetorActionToggle(
                () => SetDisplayToggle(get, true),
                () => SetDisplayToggle(get, false));
            mDisplayActions.Add(action, get);
            return action;
        }

        private void SetDisplayToggle(Func<SolmetorInSightDisplayEdit, SolmetorActionToggle> get, bool value)
        {
            SolmetorActionToggle toggle = get(mEasyBuilderSystem.Display.Edit);
            toggle.Activated = value;
            // The display may refuse the change (no camera, no permission): this toggle then
            // keeps its state.
            if (toggle.Activated != value)
            {
                throw new SolmetorActionToggle.ChangeCancelledException();
            }
        }

        #region IContextPane

        public EasyBuilderState State
        {
            get { return mState; }
            set
            {
                if (mState == value)
                {
                    return;
                }

                OnStateChanging();
                mState = value;
                ShowStateControl();
                OnStateChanged();
                UpdateActions();
            }
        }

        public event EventHandler StateChanging;

        public event EventHandler StateChanged;

        public EasyBuilderTool SelectedTool
        {
            get { return mSelectedTool; }
            set
            {
                if (mSelectedTool == value)
                {
                    return;
                }

                mSelectedTool = value;
                if (mStateControl != null)
                {
                    mSelectingTool = true;
                    try
                    {
                        mStateControl.SelectedTool = value;
                    }
                    finally
                    {
                        mSelectingTool = false;
                    }
                }

                SelectedToolChanged?.Invoke(this, EventArgs.Empty);
                UpdateActions();
            }
        }

        public event EventHandler SelectedToolChanged;

        public event EventHandler ActionsChanged;

        public bool ResultsEnabled
        {
            get { return mStateControl != null && mStateControl.ResultsEnabled; }
        }

        public EasyBuilderSystem EZSystem
        {
            get { return mEasyBuilderSystem; }
            set
            {
                if (mEasyBuilderSystem == value)
                {
                    return;
                }

                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.InSightChanged -= EasyBuilderSystem_Changed;
                    mEasyBuilderSystem.InSightStateChanged -= EasyBuilderSystem_Changed;
                    mEasyBuilderSystem.PreSnippetDelete -= EasyBuilderSystem_PreSnippetDelete;
                    HookDisplayActions(false);
                }

                mEasyBuilderSystem = value;
                mCopiedTool = null;
                SelectedTool = null;

                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.InSightChanged += EasyBuilderSystem_Changed;
                    mEasyBuilderSystem.InSightStateChanged += EasyBuilderSystem_Changed;
                    mEasyBuilderSystem.PreSnippetDelete += EasyBuilderSystem_PreSnippetDelete;
                    HookDisplayActions(true);
                }

                foreach (IEasyBuilderStateControl control in mStateControls.Values)
                {
                    control.EZSystem = mEasyBuilderSystem;
                }

                UpdateActions();
            }
        }

        public FilmstripControl FilmstripControl
        {
            get { return mFilmstripControl; }
            set
            {
                mFilmstripControl = value;
                foreach (IEasyBuilderStateControl control in mStateControls.Values)
                {
                    control.FilmstripControl = value;
                }
            }
        }

        public ISolmetorExplorer Explorer
        {
            get { return mExplorer; }
            set
            {
                mExplorer = value;
                foreach (IEasyBuilderStateControl control in mStateControls.Values)
                {
                    control.Explorer = value;
                }

                UpdateActions();
            }
        }

        public event EventHandler SensorChanged;

        public ISolmetorDevice Sensor
        {
            get { return mSensor; }
            set
            {
                if (mSensor == value)
                {
                    return;
                }

                mSensor = value;
                foreach (IEasyBuilderStateControl control in mStateControls.Values)
                {
                    var sensorControl = control as IEasyBuilderSensorControl;
                    if (sensorControl != null)
                    {
                        sensorControl.Sensor = value;
                    }
                }

                SensorChanged?.Invoke(this, EventArgs.Empty);
                UpdateActions();
            }
        }

        public event EventHandler Close;

        /// <summary>
        /// The help topic of the current step's control; null while no step is shown.
        /// </summary>
        public string HelpTopic
        {
            get { return mStateControl?.DynamicHelpTopic; }
        }

        public SolmetorAction GetConnectedAppStep { get; }
        public SolmetorAction SetUpImageAppStep { get; }
        public SolmetorAction LocatePartAppStep { get; }
        public SolmetorAction InspectPartAppStep { get; }
        public SolmetorAction IOAppStep { get; }
        public SolmetorAction CommunicationAppStep { get; }
        public SolmetorAction FilmstripAppStep { get; }
        public SolmetorAction SaveJobAppStep { get; }
        public SolmetorAction RunJobAppStep { get; }

        public SolmetorAction NewJob { get; }
        public SolmetorAction OpenJob { get; }
        public SolmetorAction SaveJob { get; }
        public SolmetorAction SaveJobAs { get; }
        public SolmetorAction OpenPageSetupDialog { get; }
        public SolmetorAction OpenPrintPreviewDialog { get; }
        public SolmetorAction OpenPrintDialog { get; }
        public SolmetorAction Copy { get; }
        public SolmetorAction Paste { get; }
        public SolmetorAction Delete { get; }
        public SolmetorAction MaximizeCellRegion { get; }
        public SolmetorAction EditJobSizeSettings { get; }
        public SolmetorAction ShowSpreadsheet { get; }
        public SolmetorAction EditTool { get; }
        public SolmetorActionToggle LiveAcquire { get; }
        public SolmetorActionToggle SoftOnline { get; }
        public SolmetorActionToggle ShowSelectedToolGraphicsOnly { get; }
        public SolmetorActionToggle ShowImmediateFeedback { get; }
        public SolmetorAction EditToolPermissions { get; }
        public SolmetorAction OpenEasyBuilderHelp { get; }

        /// <summary>
        /// Backs up and restores cameras through the explorer's own dialogs.
        /// </summary>
        public SolmetorAction Backup { get; }
        public SolmetorAction Restore { get; }

        public bool EnglishOnlyTags
        {
            // The system takes its first value from the explorer's options when its display
            // makes it; later changes of the option come here.
            get { return mEasyBuilderSystem != null ? mEasyBuilderSystem.EnglishOnlyTags : mEnglishOnlyTags; }
            set
            {
                mEnglishOnlyTags = value;
                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.EnglishOnlyTags = value;
                }
            }
        }

        public IEasyBuilderStateControl CurrentStateControl
        {
            get { return mStateControl; }
        }

        /// <summary>
        /// Goes to the step that edits the selected tool: finding the part for a locate tool,
        /// inspecting it for the others.
        /// </summary>
        public void SetToEditToolState()
        {
            EasyBuilderTool tool = mSelectedTool;
            bool locate = tool != null && tool.Manager != null && tool.Manager.IsLocateTool;
            State = locate ? EasyBuilderState.FindMyPart : EasyBuilderState.InspectMyPart;
        }

        public bool SwitchToInspect { get; set; }

        #endregion

        /// <summary>
        /// Gives the controls of the steps; a step the factory does not support shows nothing.
        /// </summary>
        public IEasyBuilderStateControlFactory StateControlFactory
        {
            get { return mStateControlFactory; }
            set
            {
                if (mStateControlFactory == value)
                {
                    return;
                }

                RemoveStateControls();
                mStateControlFactory = value;
                ShowStateControl();
                UpdateActions();
            }
        }

        public event BeginToolAddEventHandler BeginToolAdd;

        public event EventHandler BeginToolEdit;

        public event EventHandler ToolAddEditComplete;

        /// <summary>
        /// Adds a tool of the given manager: goes to the step of its kind and lets that step's
        /// control add it.
        /// </summary>
        public void AddTool(IEasyBuilderToolMgr toolMgr)
        {
            if (toolMgr == null)
            {
                return;
            }

            State = toolMgr.IsLocateTool ? EasyBuilderState.FindMyPart : EasyBuilderState.InspectMyPart;
            var editControl = mStateControl as IEasyBuilderEditToolControl;
            if (editControl != null)
            {
                editControl.AddTool(toolMgr);
            }
        }

        #region State controls

        private void ShowStateControl()
        {
            IEasyBuilderStateControl control = GetStateControl(mState);
            if (control == mStateControl)
            {
                return;
            }

            if (mStateControl != null)
            {
                mStateControl.Active = false;
                mStateControl.Visible = false;
            }

            mStateControl = control;

            if (mStateControl != null)
            {
                mStateControl.SelectedTool = mSelectedTool;
                mStateControl.SelectedToolGraphicsOnly = ShowSelectedToolGraphicsOnly.Activated;
                mStateControl.ShowImmediateFeedback = ShowImmediateFeedback.Activated;
                mStateControl.Visible = true;
                mStateControl.Active = true;
            }
        }

        private IEasyBuilderStateControl GetStateControl(EasyBuilderState state)
        {
            IEasyBuilderStateControl control;
            if (mStateControls.TryGetValue(state, out control))
            {
                return control;
            }

            if (mStateControlFactory == null || !mStateControlFactory.SupportsStateEditControl(state))
            {
                return null;
            }

            control = mStateControlFactory.GetStateEditControl(state);
            if (control == null)
            {
                return null;
            }

            control.Visible = false;
            control.EZSystem = mEasyBuilderSystem;
            control.Explorer = mExplorer;
            control.FilmstripControl = mFilmstripControl;
            control.EditToolAction = EditTool;
            var sensorControl = control as IEasyBuilderSensorControl;
            if (sensorControl != null)
            {
                sensorControl.Sensor = mSensor;
            }

            control.SelectedToolChanged += StateControl_SelectedToolChanged;
            control.ToolChanged += StateControl_ToolChanged;
            control.ModeChanged += StateControl_ModeChanged;
            var editControl = control as IEasyBuilderEditToolControl;
            if (editControl != null)
            {
                editControl.BeginToolAdd += StateControl_BeginToolAdd;
                editControl.BeginToolEdit += StateControl_BeginToolEdit;
                editControl.ToolAddEditComplete += StateControl_ToolAddEditComplete;
            }

            var windowsControl = control as Control;
            if (windowsControl != null)
            {
                windowsControl.Dock = DockStyle.Fill;
                Controls.Add(windowsControl);
            }

            mStateControls.Add(state, control);
            return control;
        }

        private void RemoveStateControls()
        {
            if (mStateControl != null)
            {
                mStateControl.Active = false;
                mStateControl = null;
            }

            foreach (IEasyBuilderStateControl control in mStateControls.Values)
            {
                control.SelectedToolChanged -= StateControl_SelectedToolChanged;
                control.ToolChanged -= StateControl_ToolChanged;
                control.ModeChanged -= StateControl_ModeChanged;
                var editControl = control as IEasyBuilderEditToolControl;
                if (editControl != null)
                {
                    editControl.BeginToolAdd -= StateControl_BeginToolAdd;
                    editControl.BeginToolEdit -= StateControl_BeginToolEdit;
                    editControl.ToolAddEditComplete -= StateControl_ToolAddEditComplete;
                }

                var windowsControl = control as Control;
                if (windowsControl != null)
                {
                    Controls.Remove(windowsControl);
                }

                control.EZSystem = null;
                control.Dispose();
            }

            mStateControls.Clear();
        }

        private void StateControl_SelectedToolChanged(object sender, EventArgs e)
        {
            if (!mSelectingTool && sender == mStateControl)
            {
                SelectedTool = mStateControl.SelectedTool;
            }
        }

        private void StateControl_ToolChanged(object sender, EventArgs e)
        {
            UpdateActions();
        }

        private void StateControl_ModeChanged(object sender, EasyBuilderMode mode)
        {
            mMode = mode;
            UpdateActions();
        }

        private void StateControl_BeginToolAdd(object sender, BeginToolAddArgs e)
        {
            BeginToolAdd?.Invoke(this, e);
        }

        private void StateControl_BeginToolEdit(object sender, EventArgs e)
        {
            BeginToolEdit?.Invoke(this, e);
        }

        private void StateControl_ToolAddEditComplete(object sender, EventArgs e)
        {
            ToolAddEditComplete?.Invoke(this, e);
        }

        #endregion

        #region Action handlers

        private void DoCopy()
        {
            mCopiedTool = mSelectedTool;
            UpdateActions();
        }

        private void DoPaste()
        {
            mEasyBuilderSystem.AddUndo(new UndoToolPaste(mEasyBuilderSystem, this, mCopiedTool, 1));
        }

        private void DoDelete()
        {
            EasyBuilderTool tool = mSelectedTool;
            SelectedTool = null;
            mEasyBuilderSystem.AddUndo(new UndoToolDelete(mEasyBuilderSystem, tool));
        }

        private void DoEditJobSizeSettings()
        {
            // The camera is set before the system, as the job size prompt does.
            var dialog = new EasyBuilderJobSizeDialog();
            dialog.InSight = mEasyBuilderSystem.InSight;
            dialog.EZSystem = mEasyBuilderSystem;
            mEasyBuilderSystem.Display.OpenDialog(dialog, true, true);
        }

        /// <summary>
        /// Leaves the guided steps for the spreadsheet view of the same camera: the connection is
        /// dropped, the explorer shows the spreadsheet view, and this pane asks its view to close.
        /// </summary>
        private void DoShowSpreadsheet()
        {
            mEasyBuilderSystem.InSight.Disconnect();
            mExplorer.ShowView(mSensor, "Cognex.Explorer.InSight.JobView.JobViewForm", new Hashtable());
            Close?.Invoke(this, EventArgs.Empty);
        }

        private void DoEditToolPermissions()
        {
            mEasyBuilderSystem.Display.Edit.EditCustomPrivileges.Execute();
        }

        private void DoOpenEasyBuilderHelp()
        {
            SolmetorHelpProvider.ShowHelp(null, HelpTopic ?? Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.EasyBuilderPaletteHelpTopic());
        }

        /// <summary>
        /// A step that prints (running the job) prints its own page; the others print the display.
        /// </summary>
        private void DoOpenPageSetupDialog()
        {
            var print = mStateControl as IEasyBuilderStatePrintControl;
            if (print != null)
                print.ShowPageSetupDialog();
            else
                mEasyBuilderSystem.Display.Edit.OpenPageSetupDialog.Execute();
        }

        private void DoOpenPrintPreviewDialog()
        {
            var print = mStateControl as IEasyBuilderStatePrintControl;
            if (print != null)
                print.ShowPrintPreviewDialog();
            else
                mEasyBuilderSystem.Display.Edit.OpenPrintPreviewDialog.Execute();
        }

        private void DoOpenPrintDialog()
        {
            var print = mStateControl as IEasyBuilderStatePrintControl;
            if (print != null)
                print.ShowPrintDialog();
            else
                mEasyBuilderSystem.Display.Edit.OpenPrintDialog.Execute();
        }

        #endregion

        #region Enabled states

        private void HookDisplayActions(bool hook)
        {
            SolmetorInSightDisplay display = mEasyBuilderSystem.Display;
            if (display == null)
            {
                return;
            }

            foreach (var get in mDisplayActions.Values)
            {
                if (hook)
                    get(display.Edit).EnabledChanged += DisplayAction_EnabledChanged;
                else
                    get(display.Edit).EnabledChanged -= DisplayAction_EnabledChanged;
            }
        }

        private void DisplayAction_EnabledChanged(object sender, EventArgs e)
        {
            UpdateActions();
        }

        private void EasyBuilderSystem_Changed(object sender, EventArgs e)
        {
            UpdateActions();
        }

        private void EasyBuilderSystem_PreSnippetDelete(object sender, PreSnippetDeleteEventArgs e)
        {
            if (e.Snippet == mCopiedTool)
            {
                mCopiedTool = null;
            }

            if (e.Snippet == mSelectedTool)
            {
                SelectedTool = null;
            }

            UpdateActions();
        }

        private void UpdateActions()
        {
            SolmetorInSight inSight = mEasyBuilderSystem?.InSight;
            bool connected = inSight != null && inSight.State != SolmetorInSightState.Offline && inSight.State != SolmetorInSightState.None;
            SolmetorInSightDisplay display = mEasyBuilderSystem?.Display;

            for (int i = 0; i < mStepActions.Length; i++)
            {
                var state = (EasyBuilderState)i;
                bool supported = mStateControlFactory != null && mStateControlFactory.SupportsStateEditControl(state);
                bool stepEnabled = supported && (state == mState || mMode == EasyBuilderMode.Normal)
                    && (state == EasyBuilderState.GetStarted || connected);
                SolmetorAction.SetEnabled(mStepActions[i], stepEnabled);
            }

            foreach (var pair in mDisplayActions)
            {
                SolmetorAction.SetEnabled(pair.Key, display != null && pair.Value(display.Edit).Enabled);
            }

            bool editable = connected && mMode == EasyBuilderMode.Normal;
            SolmetorAction.SetEnabled(OpenPageSetupDialog, display != null);
            SolmetorAction.SetEnabled(OpenPrintPreviewDialog, display != null);
            SolmetorAction.SetEnabled(OpenPrintDialog, display != null);
            SolmetorAction.SetEnabled(Copy, editable && mSelectedTool != null);
            SolmetorAction.SetEnabled(Paste, editable && mCopiedTool != null);
            SolmetorAction.SetEnabled(Delete, editable && mSelectedTool != null);
            SolmetorAction.SetEnabled(EditTool, editable && mSelectedTool != null);
            SolmetorAction.SetEnabled(EditJobSizeSettings, editable);
            SolmetorAction.SetEnabled(ShowSpreadsheet, inSight != null && mExplorer != null && mSensor != null);
            SolmetorAction.SetEnabled(EditToolPermissions, display != null && display.Edit.EditCustomPrivileges.Enabled);
            SolmetorAction.SetEnabled(OpenEasyBuilderHelp, true);
            SolmetorAction.SetEnabled(Backup, mExplorer is ExplorerForm);
            SolmetorAction.SetEnabled(Restore, mExplorer is ExplorerForm);

            ActionsChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        private void OnStateChanging()
        {
            StateChanging?.Invoke(this, EventArgs.Empty);
        }

        private void OnStateChanged()
        {
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                EZSystem = null;
                RemoveStateControls();
                SolmetorAction.DisposeAllActionFields(this);
            }

            base.Dispose(disposing);
        }
    }
}
