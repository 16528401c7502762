using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Cognex.CogNamer;
using Cognex.CogNamer.Client;
using Cognex.Common;
using Cognex.Explorer;
using Cognex.Explorer.Framework;
using Cognex.Explorer.InSight;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.Edit.Internal;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Explorer;
using Cognex.InSight.ExplorerPlugin;
using Cognex.InSight.Internal;
using Cognex.InSight.Job.Comparison.Common;
using Cognex.InSight.Job.Comparison.Ise;
using Cognex.InSight.Job.Ise;
using Cognex.InSight.Net;
using Cognex.Reflection;
using Telerik.WinControls;
using Telerik.WinControls.Localization;
using Telerik.WinControls.RadDock;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Application = System.Windows.Forms.Application;
using Dialog = Cognex.InSight.Controls.UI.Dialog;

namespace Cognex.Explorer
{
    public partial class ExplorerForm : Dialog, ISolmetorExplorer
    {
        // The form's state. The actions' backing fields (_Name for each SolmetorAction property Name) are filled by
        // SolmetorAction.InitializeActionFields, which requires these names and types.
        // The local emulator's sensor ID, as SolmetorSensor.GetSensorID gives it for a host named like this machine.
        private const string EmulatorSensorID = "In-Sight:Emulator";
        // Values not in the sources (lead decision): the documentation folders under the program's folder, the default
        // group's name, the root element of the saved layout, the configuration keys of the timer-starvation monitor and
        // the memory a sensor view is checked for before it opens.
        private const string DocumentationDir = "Documentation";
        private const string ManualsDir = "Manuals";
        private const string RelNoteDir = "ReleaseNotes";
        private const string DefaultGroupName = "Default";
        private const string RootLayoutName = "ExplorerLayout";
        private const string TimerStarvationInterval = "TimerStarvationInterval";
        private const string TimerStarvationEnabled = "TimerStarvationEnabled";
        private const int ViewSizeInMegaBytes = 100;
        private static TraceSwitch mSwitch;
        private static Form frmExiting;
        private static System.Threading.Thread frmExitingThread;
        private static bool frmExited;
        private static bool sApplicationRestart;
        private ExplorerFormController mController;
        private ExplorerOptions mOptions;
        private ExplorerPluginManager mPluginManager;
        private OptionsDialog mOptionsDialog;
        private HelpAboutDialog mAboutDlg;
        private ToolWindowManager mToolWindowManager;
        private TimerStarvation mTimerStarvation;
        private ExplorerWatchdog mWatchdog;
        private Form mCurrentMdiChild;
        private Form mCurrentChildForm;
        private Cognex.InSight.Controls.UI.Internal.CommandBarMergeValues mLastMergeValues;
        private ISolmetorDevice mContextMenuSensor;
        private ISolmetorDeviceEnumerator mContextMenuEnumerator;
        private IntPtr mNextClipboardViewer;
        private System.Collections.Hashtable mShortcutKeys;
        private Reflector<RadCommandBarOverflowMenuItem> mOverflowMenuItemReflector;
        private System.Reflection.FieldInfo mMenuElementField;
        private string mDefaultDockLayout;
        private string mCmdLineSensor;
        private string mDemoConfig;
        private Size mNormalSize;
        private Point mNormalLocation;
        private uint mCurrentUpdateId;
        private int mConnectingCount;
        private bool mDeviceNodeSelected;
        private bool mLargeIcons;
        private bool mLargeTreeIcons;
        private bool mLoadingDefaultLayout;
        private bool mLoadDefaultLayoutComplete;
        private bool mFormWasShown;
        private bool mIsClosing;
        private bool mForceClose;
        private bool mOnFormClosingHandled;
        private SolmetorAction _AboutExplorer;
        private SolmetorAction _ArrangeIcons;
        private SolmetorAction _Backup;
        private SolmetorAction _BackupSensor;
        private SolmetorAction _BackupGroup;
        private SolmetorAction _Cascade;
        private SolmetorAction _CCM;
        private SolmetorAction _CloneTo;
        private SolmetorAction _CreateReport;
        private SolmetorAction _CreateReportSensor;
        private SolmetorAction _CreateReportGroup;
        private SolmetorAction _EditCopy;
        private SolmetorAction _EditCut;
        private SolmetorAction _EditDelete;
        private SolmetorAction _EditOptions;
        private SolmetorAction _EditPaste;
        private SolmetorAction _ExplorerHelp;
        private SolmetorAction _HostTable;
        private SolmetorAction _LogOn;
        private SolmetorAction _LockExplorer;
        private SolmetorAction _ChangePassword;
        private SolmetorAction _OnlineSupport;
        private SolmetorAction _RefreshExplorer;
        private SolmetorAction _ReleaseNotes;
        private SolmetorAction _RemoteSubnets;
        private SolmetorAction _CompareJobs;
        private SolmetorAction _Restore;
        private SolmetorAction _RestoreSensor;
        private SolmetorAction _RestoreFrom;
        private SolmetorAction _RestoreGroup;
        private SolmetorAction _AddToFenvavel;
        private SolmetorAction _AddToCognexNetworkServer;
        private SolmetorAction _OpenAdminUI;
        private SolmetorAction _ResetLayout;
        private SolmetorAction _SaveLayout;
        private SolmetorAction _ShowAll;
        private SolmetorAction _ShowSensorProperties;
        private SolmetorAction _TileHorizontally;
        private SolmetorAction _TileVertically;
        private SolmetorAction _UpdateFirmware;
        private SolmetorActionToggle _ViewInSightNetwork;
        private SolmetorActionToggle _ViewInSightFiles;
        private SolmetorActionToggle _ViewToolBarExplorer;
        private SolmetorActionToggle _ViewToolBarStandard;
        private SolmetorAction _InSightManuals;
        private SolmetorAction _ImportNetworkGridData;

        private bool IsStartupConnecting
        {
            get
            {
                // True only while the first idle pass is still pending and at least one startup
                // connection is outstanding.
                return this.mWaitingForIdle && this.mConnectingCount > 0;
            }
        }

        public event EventHandler InitializationCompleted;

        public ExplorerOptions Options
        {
            get
            {
                return this.mOptions;
            }
        }

        /// <summary>
        /// Forwarded to the options object. Subscribing when mOptions is null throws
        /// NullReferenceException.
        /// </summary>
        public event EventHandler HostTableChanged
        {
            add
            {
                this.mOptions.HostTableChanged += value;
            }
            remove
            {
                this.mOptions.HostTableChanged -= value;
            }
        }

        /// <summary>
        /// Forwarded like HostTableChanged, with the same dependence on mOptions being set.
        /// </summary>
        public event EventHandler RemoteSubnetsChanged
        {
            add
            {
                this.mOptions.RemoteSubnetsChanged += value;
            }
            remove
            {
                this.mOptions.RemoteSubnetsChanged -= value;
            }
        }

        /// <summary>
        /// Runs once per AppDomain, before any form is built. The localization providers and timer
        /// setting are in place before the first Telerik control is created.
        /// </summary>
        static ExplorerForm()
        {
            ExplorerForm.mSwitch = new TraceSwitch("ExplorerForm", "Trace Level");
            ExplorerForm.frmExited = false;
            ExplorerForm.sApplicationRestart = false;
            // This handler is attached once for the whole AppDomain, not once per form.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(ExplorerForm.CurrentDomain_UnhandledException);
            SolmetorHostIconTypeItem.IncludeMelvirix = InSightOptions.IsMelvirixInstall();
            SolmetorInSightDisplayInteractiveGraphics.TryStartIgmMode = true;
            ExplorerForm.InitializeProviders();
            ExplorerForm.ReadTimerOptions();
            if (AppConfigSettings.UseMitsubhishiImages || InSightOptions.IsMelvirixInstall())
            {
                DialogIconProvider.UpdateDefaultIcon(DialogIcons.ISE_Melvirix);
            }
            if (AppConfigSettings.EnableDRAVEVIOConnection)
            {
                IspSocket.EnableDRAVEVIOConnection = true;
            }
            if (AppConfigSettings.EnableGssConnection)
            {
                IspSocket.EnableGssConnection = true;
            }
        }

        /// <summary>
        /// The setting takes effect only when it is present. An unparsable value leaves the flag
        /// false, so timers keep ticking continuously.
        /// </summary>
        private static void ReadTimerOptions()
        {
            bool flag = false;
            string text = System.Configuration.ConfigurationManager.AppSettings["StopGuiTimers"];
            if (!string.IsNullOrEmpty(text))
            {
                try
                {
                    flag = Convert.ToBoolean(text);
                }
                catch
                {
                }
                RadTimerController.ContinuouslyTick = !flag;
            }
        }

        private static void InitializeProviders()
        {
            LocalizationProvider<CommandBarLocalizationProvider>.CurrentProvider = new ExplorerCommandBarLocalizationProvider();
            LocalizationProvider<TextBoxControlLocalizationProvider>.CurrentProvider = new ExplorerTextBoxControlLocalizationProvider();
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static void Install()
        {
            if (InSightOptions.IsTrialInstall())
            {
                Demo.WriteInstallString();
            }
            SolmetorInSightDisplay solmetorInSightDisplay = new SolmetorInSightDisplay();
            SolmetorCellLocation solmetorCellLocation = default(SolmetorCellLocation);
            if (solmetorInSightDisplay != null)
            {
                solmetorCellLocation.Row = 4;
            }
        }

        private void InitializeForm()
        {
            this.InitializeComponent();
            this.toolTabStrip3 = null;
            this.toolTabStrip5 = null;
            this.InitializeTelerik();
            this.tbbViewNetwork.Tag = "ViewNetwork";
            this.tbbViewFiles.Tag = "ViewFiles";
            this.tbbLogOn.Tag = "LogOn";
            this.tbbCreateReport.Tag = "CreateReport";
            this.tbbBackup.Tag = "Backup";
            this.tbbRestore.Tag = "Restore";
            this.tbbCCM.Tag = "CCM";
            this.tbbHelpISEHelp.Tag = "ISEHelp";
            this.tbbHelpOnlineSupport.Tag = "OnlineSupport";
            this.tbbNew.Tag = "New";
            this.tbbOpen.Tag = "Open";
            this.tbbSave.Tag = "Save";
            this.tbbPrint.Tag = "Print";
            this.tbbPrintPreview.Tag = "PrintPreview";
            this.tbbCut.Tag = "Cut";
            this.tbbCopy.Tag = "Copy";
            this.tbbPaste.Tag = "Paste";
            // Bind and SetEnabled below work on the action fields this fills, so it must come
            // first.
            this.mShortcutKeys = SolmetorAction.InitializeActionFields(this);
            AboutExplorer.Bind(new UIAction(this.mnuAboutExplorer));
            ArrangeIcons.Bind(new UIAction(this.mnuArrangeIcons));
            Backup.Bind(new UIAction(this.mnuBackup));
            Backup.Bind(new UIAction(this.tbbBackup));
            BackupSensor.Bind(new UIAction(this.mnuTreeBackup));
            BackupGroup.Bind(new UIAction(this.mnuGroupBackup));
            Cascade.Bind(new UIAction(this.mnuCascade));
            CCM.Bind(new UIAction(this.mnuCameraConnectionMgr));
            CCM.Bind(new UIAction(this.mnuTreeAddInSightSensors));
            CCM.Bind(new UIAction(this.tbbCCM));
            CloneTo.Bind(new UIAction(this.mnuCloneTo));
            CreateReport.Bind(new UIAction(this.mnuCreateReport));
            CreateReport.Bind(new UIAction(this.tbbCreateReport));
            CreateReportSensor.Bind(new UIAction(this.mnuTreeCreateReport));
            CreateReportGroup.Bind(new UIAction(this.mnuGroupCreateReport));
            EditCopy.Bind(new UIAction(this.mnuCopy));
            EditCopy.Bind(new UIAction(this.tbbCopy));
            EditCut.Bind(new UIAction(this.mnuCut));
            EditCut.Bind(new UIAction(this.tbbCut));
            EditDelete.Bind(new UIAction(this.mnuDelete));
            EditOptions.Bind(new UIAction(this.mnuOptions));
            EditPaste.Bind(new UIAction(this.mnuPaste));
            EditPaste.Bind(new UIAction(this.tbbPaste));
            EditPaste.Bind(new UIAction(this.mnuTreePaste));
            EditPaste.Bind(new UIAction(this.mnuTreeFolderPaste));
            ExplorerHelp.Bind(new UIAction(this.mnuExplorerHelp));
            ExplorerHelp.Bind(new UIAction(this.tbbHelpISEHelp));
            HostTable.Bind(new UIAction(this.mnuExplorerHostTable));
            HostTable.Bind(new UIAction(this.mnuTreeExplorerHostTable));
            LogOn.Bind(new UIAction(this.mnuLogOn));
            LogOn.Bind(new UIAction(this.tbbLogOn));
            LockExplorer.Bind(new UIAction(this.mnuLockExplorer));
            ChangePassword.Bind(new UIAction(this.mnuChangePassword));
            OnlineSupport.Bind(new UIAction(this.mnuOnlineSupport));
            OnlineSupport.Bind(new UIAction(this.tbbHelpOnlineSupport));
            RefreshExplorer.Bind(new UIAction(this.mnuRefresh));
            RefreshExplorer.Bind(new UIAction(this.mnuTreeRefresh));
            // When the setting is off, the item is hidden and never bound, although
            // ImportNetworkGridData is still enabled below.
            if (AppConfigSettings.EnableNetworkGridImport)
            {
                this.mnuTreeImportSettings.SetVisible(true);
                ImportNetworkGridData.Bind(new UIAction(this.mnuTreeImportSettings));
            }
            else
            {
                this.mnuTreeImportSettings.SetVisible(false);
            }
            ReleaseNotes.Bind(new UIAction(this.mnuReleaseNotes));
            RemoteSubnets.Bind(new UIAction(this.mnuRemoteSubnets));
            RemoteSubnets.Bind(new UIAction(this.mnuTreeRemoteSubnets));
            CompareJobs.Bind(new UIAction(this.mnuJobCompare));
            InSightManuals.Bind(new UIAction(this.mnuInSightManuals));
            // Same pattern as above: the certificate item is bound only when the setting allows
            // it.
            if (AppConfigSettings.DisplayConfigureTrustedCertificates)
            {
                this.menuAddToCognexNetworkServer.SetVisible(true);
                AddToCognexNetworkServer.Bind(new UIAction(this.menuAddToCognexNetworkServer));
            }
            else
            {
                this.menuAddToCognexNetworkServer.SetVisible(false);
            }
            AddToFenvavel.Bind(new UIAction(this.mnuAddToFENVAVEL));
            Restore.Bind(new UIAction(this.mnuRestore));
            Restore.Bind(new UIAction(this.tbbRestore));
            RestoreSensor.Bind(new UIAction(this.mnuTreeRestore));
            RestoreFrom.Bind(new UIAction(this.mnuRestoreFrom));
            RestoreGroup.Bind(new UIAction(this.mnuGroupRestore));
            SaveLayout.Bind(new UIAction(this.mnuSaveLayout));
            ShowAll.Bind(new UIAction(this.mnuGroupShowAll));
            ShowSensorProperties.Bind(new UIAction(this.mnuTreeProperties));
            TileHorizontally.Bind(new UIAction(this.mnuTileHorizontally));
            TileVertically.Bind(new UIAction(this.mnuTileVertically));
            UpdateFirmware.Bind(new UIAction(this.mnuUpdateFirmware));
            ViewInSightFiles.Bind(new UIAction(this.mnuInSightFiles));
            ViewInSightFiles.Bind(new UIAction(this.tbbViewFiles));
            ViewInSightNetwork.Bind(new UIAction(this.mnuInSightNetwork));
            ViewInSightNetwork.Bind(new UIAction(this.tbbViewNetwork));
            ViewToolBarExplorer.Bind(new UIAction(this.mnuExplorerToolBar));
            ViewToolBarStandard.Bind(new UIAction(this.mnuStandardToolBar));
            SolmetorAction.SetEnabled(AboutExplorer, true);
            SolmetorAction.SetEnabled(ArrangeIcons, true);
            SolmetorAction.SetEnabled(BackupGroup, true);
            SolmetorAction.SetEnabled(Cascade, true);
            SolmetorAction.SetEnabled(CreateReportGroup, true);
            SolmetorAction.SetEnabled(EditOptions, true);
            SolmetorAction.SetEnabled(ImportNetworkGridData, true);
            SolmetorAction.SetEnabled(InSightManuals, true);
            SolmetorAction.SetEnabled(ExplorerHelp, true);
            SolmetorAction.SetEnabled(HostTable, true);
            SolmetorAction.SetEnabled(LogOn, true);
            SolmetorAction.SetEnabled(OnlineSupport, true);
            SolmetorAction.SetEnabled(ReleaseNotes, true);
            SolmetorAction.SetEnabled(RefreshExplorer, true);
            SolmetorAction.SetEnabled(RemoteSubnets, true);
            SolmetorAction.SetEnabled(CompareJobs, true);
            SolmetorAction.SetEnabled(ResetLayout, true);
            SolmetorAction.SetEnabled(RestoreGroup, true);
            SolmetorAction.SetEnabled(SaveLayout, true);
            SolmetorAction.SetEnabled(ShowAll, true);
            SolmetorAction.SetEnabled(TileHorizontally, true);
            SolmetorAction.SetEnabled(TileVertically, true);
            SolmetorAction.SetEnabled(ViewInSightFiles, true);
            SolmetorAction.SetEnabled(ViewInSightNetwork, true);
            SolmetorAction.SetEnabled(ViewToolBarExplorer, true);
            SolmetorAction.SetEnabled(ViewToolBarStandard, true);
            this.mToolWindowManager = new ToolWindowManager(this.ctrlDockPanels, this.menuShortcutManager1);
            this.mToolWindowManager.AddMenu(this.mnuView, this.mnuViewToolWindowsStartPoint, this.mnuViewToolWindowsEndPoint);
            this.mToolWindowManager.AddToolbar(this.tbExplorer, this.tbbViewToolWindowsStartPoint, this.tbbViewToolWindowsEndPoint);
            this.tbbViewToolWindowsStartPoint.RadPropertyChanging += new RadPropertyChangingEventHandler(this.toggleButtonInsertionPoint_RadPropertyChanging);
            this.tbbViewToolWindowsEndPoint.RadPropertyChanging += new RadPropertyChangingEventHandler(this.toggleButtonInsertionPoint_RadPropertyChanging);
            this.tbbViewToolWindowsEndPoint.VisibleInOverflowMenu = false;
            this.tbbViewToolWindowsStartPoint.VisibleInOverflowMenu = false;
            this.UpdateMenuToolBarEnabled(false);
            Application.Idle += new EventHandler(this.Application_Idle);
            base.StateBehavior = DialogStateBehavior.Location;
            // Without options, Dialog keeps whatever state cache it already had.
            if (this.mOptions != null)
            {
                Dialog.DialogStateCache = this.mOptions.DialogStateCache;
            }
            // Any action that throws is logged and reported in a message box, and the exception
            // goes no further.
            SolmetorAction.ErrorEncountered = delegate(Exception e)
            {
                IseExceptions.LogUnhandledException(e);
                SolmetorMessageBox.Show(e.Message, Resources.Explorer.UnableToCompleteAction);
            };
        }

        private void InitializeDockToolBar()
        {
            // The dock control must have a handle before a saved layout is applied to it.
            if (!this.ctrlDockPanels.IsHandleCreated)
            {
                this.ctrlDockPanels.CreateControl();
            }
            FormLayoutOptions formLayoutOptions = null;
            if (this.mOptions != null)
            {
                // The lookup key is the runtime type name, so a subclass would find a different
                // saved layout.
                formLayoutOptions = this.mOptions.FindFormLayout(base.GetType().ToString());
            }
            if (formLayoutOptions != null)
            {
                Trace.WriteLineIf(ExplorerForm.mSwitch.TraceInfo, "Settings form layout options");
                // A saved layout replaces the defaults and the method returns early. Only when
                // there is none are the two tool windows hidden.
                this.SetDockToolbarLayout(formLayoutOptions.XmlLayout);
                UpdateToolBarButtons(this.tbStandard, formLayoutOptions.Buttons);
                UpdateToolBarButtons(this.tbExplorer, formLayoutOptions.Buttons);
                return;
            }
            this.cbarInSightFiles.Hide();
            this.cbarInSightNetwork.Hide();
        }

        /// <summary>
        /// The form is shown without taking focus from the active window.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        private void toggleButtonInsertionPoint_RadPropertyChanging(object sender, RadPropertyChangingEventArgs args)
        {
            // Cancelling visibility changes keeps the insertion-point markers from being shown or
            // hidden by the command bar. They are also left out of the overflow menu.
            if (args.Property.Name == RadElement.VisibilityProperty.Name)
            {
                args.Cancel = true;
            }
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            // Until the controller exists, this keeps waiting for later idle events instead of
            // unhooking.
            if (this.mController == null)
            {
                return;
            }
            // Startup counts as settled once nothing is pending, or when there are no MDI
            // children. After that the handler unhooks itself, so permissions update and the
            // watchdog starts only once per form.
            if (!this.IsStartupConnecting || base.MdiChildren.Length == 0)
            {
                this.mWaitingForIdle = false;
                Application.Idle -= new EventHandler(this.Application_Idle);
                this.UpdatePermissionsAsync();
                // Reading base.Handle here creates the window handle if needed; the watchdog is
                // built with that handle and 3000.
                if (this.mWatchdog == null)
                {
                    this.mWatchdog = new ExplorerWatchdog(base.Handle, 3000);
                    this.mWatchdog.Start();
                }
            }
        }

        private async void UpdatePermissionsAsync()
        {
            // Yielding posts the rest of the method back to the UI context, so UpdatePermissions
            // runs after the Idle handler has returned rather than inside it.
            await Task.Yield();
            this.UpdatePermissions();
        }

        private void SanitizeRows()
        {
            foreach (CommandBarRowElement commandBarRowElement in this.mainCommandBar.Rows)
            {
                // A row stays visible only if at least one strip in it is visible. A row with no
                // strips is hidden, because Any is false on an empty list.
                commandBarRowElement.SetVisible(commandBarRowElement.Strips.Any((CommandBarStripElement s) => s.GetVisible()));
            }
        }

        private void InitializeTelerik()
        {
            this.mainCommandBar.AllowCustomize = true;
            this.mnuResetLayout.SetVisible(false);
            this.mnuResetLayout.Enabled = false;
            // The reset-layout item is removed and disposed here, so nothing may use
            // mnuResetLayout after this point.
            this.mnuSystem.Items.Remove(this.mnuResetLayout);
            this.mnuResetLayout.Dispose();
            // Starts with the context pane's split panel collapsed.
            this.ContextPaneVisible(false);
            base.DoubleBuffered = true;
            // The context pane is sized absolutely: 250 high and never below 180 when expanded.
            this.splitPanel2.SizeInfo.SizeMode = SplitPanelSizeMode.Absolute;
            this.splitPanel2.SizeInfo.AbsoluteSize = new Size(0, 250);
            this.splitPanel2.SizeInfo.MinimumSize = new Size(0, 180);
            this.tbExplorer.VisibleInCommandBarChanged += new EventHandler(this.tbExplorer_VisibleInCommandBarChanged);
            this.tbStandard.VisibleInCommandBarChanged += new EventHandler(this.tbStandard_VisibleInCommandBarChanged);
            this.mOverflowMenuItemReflector = Reflector.For<RadCommandBarOverflowMenuItem>();
            // Reads a private Telerik field by name, so it depends on that field name staying the
            // same in the Telerik build in use.
            this.mMenuElementField = this.mOverflowMenuItemReflector.GetFieldInfo("menuElement");
            CommandBarCustomizeDialogProvider.CustomizeDialogOpening += new CancelEventHandler(this.CommandBarCustomizeDialogProvider_CustomizeDialogOpening);
            this.tbStandard.DesiredLocation = new PointF(0f, 0f);
            this.tbExplorer.DesiredLocation = new PointF(0f, 0f);
            ToolWindow[] array = new ToolWindow[]
            {
                this.cbarInSightFiles,
                this.cbarInSightNetwork
            };
            foreach (ToolWindow toolWindow in array)
            {
                toolWindow.ToolCaptionButtons = ToolStripCaptionButtons.None;
            }
            this.ctrlDockPanels.SetupForMDI(this, this.documentWindow1);
            this.ctrlDockPanels.DockStateChanged += new DockWindowEventHandler(this.ctrlDockPanels_DockStateChanged);
            this.mnuWindow.DropDownOpening += new CancelEventHandler(this.mnuWindow_DropDownOpening);
            RadContextMenu[] array2 = new RadContextMenu[]
            {
                this.contextMnuFile,
                this.contextMnuInSightNetwork,
                this.contextMnuInSight,
                this.contextMnuGroup,
                this.contextMnuFolder
            };
            foreach (RadContextMenu radContextMenu in array2)
            {
                radContextMenu.DropDownOpening += new CancelEventHandler(this.context_DropDownOpening);
            }
            this.mainMenuBar.IsMainMenu = true;
            this.radSplitContainer1.SplitterWidth = 6;
            this.mainCommandBar.CustomizeContextMenu.DropDownOpening += new CancelEventHandler(this.CustomizeContextMenu_DropDownOpening);
            this.mainCommandBar.FloatingStripCreating += new CancelEventHandler(this.mainCommandBar_FloatingStripCreating);
            // Captured after SetupForMDI and before ResetProperties, so the default layout is the
            // designer's arrangement rather than one restored from options.
            this.mDefaultDockLayout = this.ctrlDockPanels.GetLayout();
            this.ctrlDockPanels.ResetProperties();
            this.mainCommandBar.SetMinButtonSize();
            this.UpdateHelpHintText(null);
        }

        private void UpdateHelpHintText(Form form)
        {
            ViewForm viewForm = form as ViewForm;
            // The F1 hint is shown only when the active child does not supply its own help.
            if (viewForm != null && viewForm.IsHelpProvider)
            {
                this.mnuExplorerHelp.HintText = string.Empty;
                return;
            }
            this.mnuExplorerHelp.HintText = "F1";
        }

        protected override void OnHelpRequested(HelpEventArgs e)
        {
            this.ShowExplorerHelp();
            // Set before the base call so the base call does not pass the request further up.
            e.Handled = true;
            base.OnHelpRequested(e);
        }

        private async void ShowExplorerHelp()
        {
            // Yielding lets OnHelpRequested finish and mark the request handled before any help UI
            // opens. Exceptions are caught because this is async void, and anything escaping would
            // be rethrown on the UI context.
            await Task.Yield();
            try
            {
                ViewForm viewForm = this.CurrentMdiChild as ViewForm;
                if (viewForm != null && viewForm.IsHelpProvider)
                {
                    viewForm.ShowHelp();
                }
                else
                {
                    this.ExplorerHelp.Execute();
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.LogAndDebug(e, null);
            }
        }

        private void UpdateMenuToolBarEnabled(bool enabled)
        {
            enabled = true;
            this.mainCommandBar.Enabled = enabled;
            this.mainMenuBar.Enabled = enabled;
        }

        private void ContextPaneVisible(bool visible)
        {
            this.pnlContext.Visible = true;
            this.splitPanel2.Collapsed = !visible;
        }

        private void CommandBarCustomizeDialogProvider_CustomizeDialogOpening(object sender, CancelEventArgs e)
        {
            // The command bar's customize dialog never opens.
            e.Cancel = true;
        }

        private void ResetStripProperties()
        {
            this.tbExplorer.EnableDragging = true;
            this.tbExplorer.EnableFloating = true;
            this.tbStandard.EnableDragging = true;
            this.tbStandard.EnableFloating = true;
        }

        /// <summary>
        /// Strips are never allowed to float. Cancelling can leave them undraggable, so dragging
        /// and floating are switched back on.
        /// </summary>
        private void mainCommandBar_FloatingStripCreating(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            this.ResetStripProperties();
        }

        private void CustomizeContextMenu_DropDownOpening(object sender, CancelEventArgs e)
        {
            // The command bar's right-click customize menu is suppressed the same way.
            e.Cancel = true;
        }

        private void context_DropDownOpening(object sender, CancelEventArgs e)
        {
            // Only RadContextMenu senders are normalized. Others are ignored.
            RadContextMenu radContextMenu = sender as RadContextMenu;
            if (radContextMenu != null)
            {
                radContextMenu.NormalizeItems();
            }
        }
    }
}
