/*
 * Hosts a Wafer ID screen for one sensor inside an explorer view form, with a SandBar menu bar and
 * toolbar whose items are driven by the display's edit actions. The constructor wires those
 * actions to menu and toolbar items, then InternalBeginConnect logs on to the sensor and fills
 * _system and _connection. OnLoad builds and shows the Wafer ID screen only once both exist.
 * Closing shuts any release-notes browser this form started, and OnClosed disposes the sensor
 * connection. Help and release-notes items open local files found relative to the working
 * directory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using TD.SandBar;

using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.InSight;
using Cognex.Telvaren.WaferID;
using Cognex.Telvaren.WaferID.UI;

using Cognex.Explorer;

using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.WaferID.WaferIDControl.Communication;

namespace Cognex.InSight.WaferID.WaferIDISEView
{
    /// <summary>
    /// Wafer ID view form.
    /// </summary>
    public class WaferIDViewForm : ViewForm
    {
        #region Fields

        private TelvarenScreenContainer waferIDControl1;
        private SolmetorInSightDisplayEdit _displayEdit;
        /// <summary>
        /// Set by InternalBeginConnect; it stays null when connecting throws or returns nothing,
        /// and OnLoad then does nothing.
        /// </summary>
        private ITelvarenSystem _system;
        /// <summary>
        /// Created only after _system is obtained, so a non-null value means a connect succeeded;
        /// Connected reports exactly this.
        /// </summary>
        private SensorConnection _connection;
        private ISolmetorDevice _sensor;
        private ExplorerImageList explorerImageList1;
        private SandBarManager sandBarManager1;
        private ToolBarContainer leftSandBarDock;
        private ToolBarContainer rightSandBarDock;
        private ToolBarContainer bottomSandBarDock;
        private ToolBarContainer topSandBarDock;
        private MenuBar menuBar1;
        private MenuButtonItem mnuNewJob;
        private MenuButtonItem mnuOpenJob;
        private MenuButtonItem mnuSaveJob;
        private MenuButtonItem mnuSaveJobAs;
        private MenuButtonItem mnuOpenImage;
        private MenuButtonItem mnuSaveImageAs;
        private MenuButtonItem mnuExit;
        private MenuBarItem mnuFile;
        private MenuBarItem mnuEdit;
        private MenuButtonItem mnuViewPalette;
        private MenuBarItem mnuView;
        private MenuBarItem mnuSensor;
        private MenuButtonItem mnuOnlineMode;
        private MenuButtonItem mnuNetworkSettings;
        private MenuButtonItem mnuDateTimeSettings;
        private MenuButtonItem mnuHostTable;
        private MenuButtonItem mnuFtpSettings;
        private MenuButtonItem mnuSerialPort1Settings;
        private MenuButtonItem mnuDiscreteIOSettings;
        private MenuButtonItem mnuDiscreteInputSettings;
        private MenuButtonItem mnuDiscreteOutputSettings;
        private MenuButtonItem mnuStartupSettings;
        private MenuButtonItem mnuUserList;
        private MenuButtonItem mnuImageSettings;
        private MenuButtonItem mnuRamDiskSize;
        private MenuButtonItem mnuProfileJob;
        private ButtonItem tbbNewJob;
        private ButtonItem tbbOpenJob;
        private ButtonItem tbbSaveJob;
        private ButtonItem tbbCut;
        private ButtonItem tbbCopy;
        private ButtonItem tbbPaste;
        private ButtonItem tbbPrint;
        private ButtonItem tbbPrintPreview;
        private ButtonItem tbbPalette;
        private TD.SandBar.ToolBar tbStandard;
        private MenuButtonItem mnuExplorerHelp;
        private MenuButtonItem mnuReleaseNotes;
        private MenuBarItem mnuHelp;
        private System.ComponentModel.IContainer components;
        private System.Diagnostics.Process releaseNotesProcess;
        /// <summary>
        /// Created by the field initializer, which runs before the constructor body, so
        /// _display.Edit is already available there.
        /// </summary>
        private SolmetorInSightDisplay _display = new SolmetorInSightDisplay();

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the WaferIDViewForm class.
        /// </summary>
        public WaferIDViewForm(ISolmetorExplorer explorer, ISolmetorDevice sensor)
            : base(sensor)
        {
            _sensor = sensor;
            // Taken before InitializeComponent because the binding step and the file-dialog setup
            // both work through this edit object.
            _displayEdit = _display.Edit;
            InitializeComponent();
            // Must follow InitializeComponent, since binding needs the menu and toolbar items to
            // exist.
            BindMenuAndToolBarItems();
            WorkaroundCR42326(explorer, sensor);
        }

        /// <summary>
        /// Points the display's file dialogs at the current sensor and at the first device
        /// enumerator whose group name is exactly "Rob"; with no explorer or no match the
        /// enumerator is left unset.
        /// </summary>
        private void WorkaroundCR42326(ISolmetorExplorer explorer, ISolmetorDevice sensor)
        {
            if (sensor != null)
            {
                _displayEdit.FileDialogCurrentDevice = sensor;
            }

            if (explorer == null)
            {
                return;
            }

            foreach (ISolmetorDeviceEnumerator enumerator in explorer.DeviceEnumerators)
            {
                if (enumerator.GroupName == "Rob")
                {
                    _displayEdit.FileDialogDeviceEnumerator = enumerator;
                    break;
                }
            }
        }

        /// <summary>
        /// Open Job and Save Job each get both a menu item and a toolbar button, so the two stay in
        /// step; the rest are bound to a menu item only, and unbound items keep their designer
        /// settings.
        /// </summary>
        private void BindMenuAndToolBarItems()
        {
            Bind(_displayEdit.OpenJob, mnuOpenJob);
            Bind(_displayEdit.OpenJob, tbbOpenJob);
            Bind(_displayEdit.SaveJob, mnuSaveJob);
            Bind(_displayEdit.SaveJob, tbbSaveJob);
            Bind(_displayEdit.SaveJobAs, mnuSaveJobAs);
            Bind(_displayEdit.OpenImage, mnuOpenImage);
            Bind(_displayEdit.SaveImageAs, mnuSaveImageAs);
            Bind(_displayEdit.SoftOnline, mnuOnlineMode);
            Bind(_displayEdit.EditNetworkSettings, mnuNetworkSettings);
            Bind(_displayEdit.EditDateTimeSettings, mnuDateTimeSettings);
            Bind(_displayEdit.EditHostTableSettings, mnuHostTable);
            Bind(_displayEdit.EditFtpSettings, mnuFtpSettings);
            Bind(_displayEdit.EditSerialPort1Settings, mnuSerialPort1Settings);
            Bind(_displayEdit.EditStartupSettings, mnuStartupSettings);
            Bind(_displayEdit.EditUserAccessSettings, mnuUserList);
            Bind(_displayEdit.EditImageSettings, mnuImageSettings);
        }

        /// <summary>
        /// Passes the names of the item's Enabled property and Activate event to the action. Any
        /// exception is discarded, so one item that cannot be bound does not stop the others.
        /// </summary>
        private static void Bind(SolmetorAction action, object item)
        {
            try
            {
                action.Bind(item, "Enabled", "Activate");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only initialize the form after it has loaded.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Until a connect has produced both a system and a connection, load stops here, before
            // base.OnLoad, so the Load event is not raised either.
            if (_system == null || _connection == null)
            {
                return;
            }

            base.OnLoad(e);

            Application.EnableVisualStyles();

            // Added for now CR 29748
            WindowState = FormWindowState.Normal;

            // The string argument is ignored; the title comes from the system's display name, not
            // from the sensor name that SetTitleText uses.
            SetTitleBar setTitler = delegate(string notUsed) { if (_system != null) { Text = _system.DisplayName + " - Wafer ID View"; } };

            try
            {
                // The screen is built even when the connection has no In-Sight object, but it is
                // only shown when one exists.
                TelvarenWaferIDScreen waferIDScreen = new TelvarenWaferIDScreen(_system, _connection, waferIDControl1, _display, setTitler, false);
                if (_connection.InSight != null)
                {
                    waferIDControl1.ShowScreen(waferIDScreen, null);
                }
            }
            catch (Exception ex)
            {
                // Any failure in building or showing the screen is reported to the user and the
                // form stays open with an empty container.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// If the form is closing as a result of some sort of action on our part, clean up any resources ourselves.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (waferIDControl1 != null)
                {
                    waferIDControl1.Dispose();
                }

                if (releaseNotesProcess != null)
                {
                    releaseNotesProcess.Dispose();
                }

                releaseNotesProcess = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Overrides Form.OnClosing to close release notes browser (if it is open)
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            // This runs after the Closing event is raised, whatever e.Cancel is set to, and only
            // acts on a browser that is still running.
            if (releaseNotesProcess != null && !releaseNotesProcess.HasExited)
            {
                try
                {
                    releaseNotesProcess.CloseMainWindow();
                    releaseNotesProcess.Close();
                }
                catch
                {
                }
            }

            // Clearing the field means Dispose finds nothing left to release.
            releaseNotesProcess = null;
        }

        /// <summary>
        /// Overrides Form.OnClosed to dispose of the connection as well if it is open
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(System.EventArgs e)
        {
            base.OnClosed(e);

            // base.OnClosed runs first, so Closed handlers still see a live connection.
            if (_connection != null)
            {
                _connection.Dispose();
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaferIDViewForm));
            this.explorerImageList1 = new Cognex.Explorer.ExplorerImageList();
            this.menuBar1 = new TD.SandBar.MenuBar();
            this.mnuFile = new TD.SandBar.MenuBarItem();
            this.mnuNewJob = new TD.SandBar.MenuButtonItem();
            this.mnuOpenJob = new TD.SandBar.MenuButtonItem();
            this.mnuSaveJob = new TD.SandBar.MenuButtonItem();
            this.mnuSaveJobAs = new TD.SandBar.MenuButtonItem();
            this.mnuOpenImage = new TD.SandBar.MenuButtonItem();
            this.mnuSaveImageAs = new TD.SandBar.MenuButtonItem();
            this.mnuExit = new TD.SandBar.MenuButtonItem();
            this.mnuEdit = new TD.SandBar.MenuBarItem();
            this.mnuView = new TD.SandBar.MenuBarItem();
            this.mnuViewPalette = new TD.SandBar.MenuButtonItem();
            this.mnuSensor = new TD.SandBar.MenuBarItem();
            this.mnuOnlineMode = new TD.SandBar.MenuButtonItem();
            this.mnuNetworkSettings = new TD.SandBar.MenuButtonItem();
            this.mnuDateTimeSettings = new TD.SandBar.MenuButtonItem();
            this.mnuHostTable = new TD.SandBar.MenuButtonItem();
            this.mnuFtpSettings = new TD.SandBar.MenuButtonItem();
            this.mnuSerialPort1Settings = new TD.SandBar.MenuButtonItem();
            this.mnuStartupSettings = new TD.SandBar.MenuButtonItem();
            this.mnuUserList = new TD.SandBar.MenuButtonItem();
            this.mnuHelp = new TD.SandBar.MenuBarItem();
            this.mnuExplorerHelp = new TD.SandBar.MenuButtonItem();
            this.mnuReleaseNotes = new TD.SandBar.MenuButtonItem();
            this.mnuDiscreteIOSettings = new TD.SandBar.MenuButtonItem();
            this.mnuDiscreteInputSettings = new TD.SandBar.MenuButtonItem();
            this.mnuDiscreteOutputSettings = new TD.SandBar.MenuButtonItem();
            this.mnuImageSettings = new TD.SandBar.MenuButtonItem();
            this.mnuRamDiskSize = new TD.SandBar.MenuButtonItem();
            this.mnuProfileJob = new TD.SandBar.MenuButtonItem();
            this.tbStandard = new TD.SandBar.ToolBar();
            this.tbbNewJob = new TD.SandBar.ButtonItem();
            this.tbbOpenJob = new TD.SandBar.ButtonItem();
            this.tbbSaveJob = new TD.SandBar.ButtonItem();
            this.tbbCut = new TD.SandBar.ButtonItem();
            this.tbbCopy = new TD.SandBar.ButtonItem();
            this.tbbPaste = new TD.SandBar.ButtonItem();
            this.tbbPrint = new TD.SandBar.ButtonItem();
            this.tbbPrintPreview = new TD.SandBar.ButtonItem();
            this.tbbPalette = new TD.SandBar.ButtonItem();
            this.sandBarManager1 = new TD.SandBar.SandBarManager(this.components);
            this.leftSandBarDock = new TD.SandBar.ToolBarContainer();
            this.rightSandBarDock = new TD.SandBar.ToolBarContainer();
            this.bottomSandBarDock = new TD.SandBar.ToolBarContainer();
            this.topSandBarDock = new TD.SandBar.ToolBarContainer();
            this.waferIDControl1 = new Cognex.Telvaren.Controls.TelvarenScreenContainer();
            this.topSandBarDock.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuBar1
            // 
            this.menuBar1.AllowMerge = true;
            this.menuBar1.Guid = new System.Guid("340ce7a8-99c7-4644-b8a7-7d596af708f5");
            this.menuBar1.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuView,
            this.mnuSensor,
            this.mnuHelp});
            resources.ApplyResources(this.menuBar1, "menuBar1");
            this.menuBar1.Name = "menuBar1";
            this.menuBar1.OwnerForm = this;
            // 
            // mnuFile
            // 
            this.mnuFile.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuNewJob,
            this.mnuOpenJob,
            this.mnuSaveJob,
            this.mnuSaveJobAs,
            this.mnuOpenImage,
            this.mnuSaveImageAs,
            this.mnuExit});
            this.mnuFile.MergeIndex = 0;
            resources.ApplyResources(this.mnuFile, "mnuFile");
            // 
            // mnuNewJob
            // 
            this.mnuNewJob.Enabled = false;
            this.mnuNewJob.ImageIndex = 1;
            this.mnuNewJob.MergeAction = TD.SandBar.ItemMergeAction.Insert;
            this.mnuNewJob.MergeIndex = 0;
            resources.ApplyResources(this.mnuNewJob, "mnuNewJob");
            // 
            // mnuOpenJob
            // 
            this.mnuOpenJob.ImageIndex = 3;
            this.mnuOpenJob.MergeAction = TD.SandBar.ItemMergeAction.Merge;
            this.mnuOpenJob.MergeIndex = 1;
            resources.ApplyResources(this.mnuOpenJob, "mnuOpenJob");
            // 
            // mnuSaveJob
            // 
            this.mnuSaveJob.ImageIndex = 5;
            this.mnuSaveJob.MergeAction = TD.SandBar.ItemMergeAction.Merge;
            this.mnuSaveJob.MergeIndex = 2;
            resources.ApplyResources(this.mnuSaveJob, "mnuSaveJob");
            // 
            // mnuSaveJobAs
            // 
            this.mnuSaveJobAs.MergeAction = TD.SandBar.ItemMergeAction.Merge;
            this.mnuSaveJobAs.MergeIndex = 3;
            resources.ApplyResources(this.mnuSaveJobAs, "mnuSaveJobAs");
            // 
            // mnuOpenImage
            // 
            this.mnuOpenImage.BeginGroup = true;
            this.mnuOpenImage.Enabled = false;
            this.mnuOpenImage.MergeAction = TD.SandBar.ItemMergeAction.Merge;
            this.mnuOpenImage.MergeIndex = 4;
            resources.ApplyResources(this.mnuOpenImage, "mnuOpenImage");
            // 
            // mnuSaveImageAs
            // 
            this.mnuSaveImageAs.Enabled = false;
            this.mnuSaveImageAs.MergeAction = TD.SandBar.ItemMergeAction.Merge;
            this.mnuSaveImageAs.MergeIndex = 5;
            resources.ApplyResources(this.mnuSaveImageAs, "mnuSaveImageAs");
            // 
            // mnuExit
            // 
            this.mnuExit.BeginGroup = true;
            this.mnuExit.MergeAction = TD.SandBar.ItemMergeAction.Remove;
            resources.ApplyResources(this.mnuExit, "mnuExit");
            // 
            // mnuEdit
            // 
            this.mnuEdit.MergeAction = TD.SandBar.ItemMergeAction.Insert;
            this.mnuEdit.MergeIndex = 1;
            resources.ApplyResources(this.mnuEdit, "mnuEdit");
            // 
            // mnuView
            // 
            this.mnuView.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuViewPalette});
            this.mnuView.MergeIndex = 2;
            resources.ApplyResources(this.mnuView, "mnuView");
            // 
            // mnuViewPalette
            // 
            this.mnuViewPalette.Enabled = false;
            this.mnuViewPalette.ImageIndex = 43;
            this.mnuViewPalette.MergeAction = TD.SandBar.ItemMergeAction.Insert;
            this.mnuViewPalette.MergeIndex = 2;
            resources.ApplyResources(this.mnuViewPalette, "mnuViewPalette");
            // 
            // mnuSensor
            // 
            this.mnuSensor.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuOnlineMode,
            this.mnuNetworkSettings,
            this.mnuDateTimeSettings,
            this.mnuHostTable,
            this.mnuFtpSettings,
            this.mnuSerialPort1Settings,
            this.mnuStartupSettings,
            this.mnuUserList});
            this.mnuSensor.MergeAction = TD.SandBar.ItemMergeAction.Remove;
            this.mnuSensor.MergeIndex = 3;
            resources.ApplyResources(this.mnuSensor, "mnuSensor");
            // 
            // mnuOnlineMode
            // 
            this.mnuOnlineMode.ImageIndex = 133;
            resources.ApplyResources(this.mnuOnlineMode, "mnuOnlineMode");
            // 
            // mnuNetworkSettings
            // 
            this.mnuNetworkSettings.BeginGroup = true;
            this.mnuNetworkSettings.ImageIndex = 135;
            resources.ApplyResources(this.mnuNetworkSettings, "mnuNetworkSettings");
            // 
            // mnuDateTimeSettings
            // 
            this.mnuDateTimeSettings.ImageIndex = 137;
            resources.ApplyResources(this.mnuDateTimeSettings, "mnuDateTimeSettings");
            // 
            // mnuHostTable
            // 
            resources.ApplyResources(this.mnuHostTable, "mnuHostTable");
            // 
            // mnuFtpSettings
            // 
            this.mnuFtpSettings.BeginGroup = true;
            resources.ApplyResources(this.mnuFtpSettings, "mnuFtpSettings");
            // 
            // mnuSerialPort1Settings
            // 
            resources.ApplyResources(this.mnuSerialPort1Settings, "mnuSerialPort1Settings");
            // 
            // mnuStartupSettings
            // 
            this.mnuStartupSettings.BeginGroup = true;
            resources.ApplyResources(this.mnuStartupSettings, "mnuStartupSettings");
            // 
            // mnuUserList
            // 
            this.mnuUserList.ImageIndex = 139;
            resources.ApplyResources(this.mnuUserList, "mnuUserList");
            // 
            // mnuHelp
            // 
            this.mnuHelp.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuExplorerHelp,
            this.mnuReleaseNotes});
            this.mnuHelp.MergeIndex = 6000;
            resources.ApplyResources(this.mnuHelp, "mnuHelp");
            // 
            // mnuExplorerHelp
            // 
            this.mnuExplorerHelp.ImageIndex = 159;
            this.mnuExplorerHelp.MergeAction = TD.SandBar.ItemMergeAction.Merge;
            this.mnuExplorerHelp.MergeIndex = 0;
            resources.ApplyResources(this.mnuExplorerHelp, "mnuExplorerHelp");
            this.mnuExplorerHelp.Activate += new System.EventHandler(this.helpHelpMenuButtonItem_Activate);
            // 
            // mnuReleaseNotes
            // 
            this.mnuReleaseNotes.MergeAction = TD.SandBar.ItemMergeAction.Merge;
            this.mnuReleaseNotes.MergeIndex = 1;
            resources.ApplyResources(this.mnuReleaseNotes, "mnuReleaseNotes");
            this.mnuReleaseNotes.Activate += new System.EventHandler(this.helpReleaseNotesMenuButtonItem_Activate);
            // 
            // mnuDiscreteIOSettings
            // 
            this.mnuDiscreteIOSettings.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuDiscreteInputSettings,
            this.mnuDiscreteOutputSettings});
            resources.ApplyResources(this.mnuDiscreteIOSettings, "mnuDiscreteIOSettings");
            // 
            // mnuDiscreteInputSettings
            // 
            this.mnuDiscreteInputSettings.Enabled = false;
            resources.ApplyResources(this.mnuDiscreteInputSettings, "mnuDiscreteInputSettings");
            // 
            // mnuDiscreteOutputSettings
            // 
            this.mnuDiscreteOutputSettings.Enabled = false;
            resources.ApplyResources(this.mnuDiscreteOutputSettings, "mnuDiscreteOutputSettings");
            // 
            // mnuImageSettings
            // 
            this.mnuImageSettings.BeginGroup = true;
            this.mnuImageSettings.Enabled = false;
            resources.ApplyResources(this.mnuImageSettings, "mnuImageSettings");
            // 
            // mnuRamDiskSize
            // 
            this.mnuRamDiskSize.Enabled = false;
            resources.ApplyResources(this.mnuRamDiskSize, "mnuRamDiskSize");
            // 
            // mnuProfileJob
            // 
            this.mnuProfileJob.BeginGroup = true;
            this.mnuProfileJob.Enabled = false;
            resources.ApplyResources(this.mnuProfileJob, "mnuProfileJob");
            // 
            // tbStandard
            // 
            this.tbStandard.AllowMerge = true;
            this.tbStandard.DockLine = 1;
            this.tbStandard.Guid = new System.Guid("e64299c7-1a31-45d9-8199-1a532f069bdb");
            this.tbStandard.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.tbbNewJob,
            this.tbbOpenJob,
            this.tbbSaveJob,
            this.tbbPrint,
            this.tbbPrintPreview,
            this.tbbCut,
            this.tbbCopy,
            this.tbbPaste});
            resources.ApplyResources(this.tbStandard, "tbStandard");
            this.tbStandard.Name = "tbStandard";
            // 
            // tbbNewJob
            // 
            this.tbbNewJob.MergeAction = TD.SandBar.ItemMergeAction.Insert;
            this.tbbNewJob.Tag = "New";
            // 
            // tbbOpenJob
            // 
            this.tbbOpenJob.BuddyMenu = this.mnuOpenJob;
            this.tbbOpenJob.ImageIndex = 3;
            this.tbbOpenJob.MergeAction = TD.SandBar.ItemMergeAction.Merge;
            this.tbbOpenJob.MergeIndex = 1;
            this.tbbOpenJob.Tag = "Open";
            resources.ApplyResources(this.tbbOpenJob, "tbbOpenJob");
            // 
            // tbbSaveJob
            // 
            this.tbbSaveJob.BuddyMenu = this.mnuSaveJob;
            this.tbbSaveJob.ImageIndex = 5;
            this.tbbSaveJob.MergeAction = TD.SandBar.ItemMergeAction.Merge;
            this.tbbSaveJob.MergeIndex = 2;
            this.tbbSaveJob.Tag = "Save";
            resources.ApplyResources(this.tbbSaveJob, "tbbSaveJob");
            // 
            // tbbPrint
            // 
            this.tbbPrint.MergeAction = TD.SandBar.ItemMergeAction.Insert;
            this.tbbPrint.MergeIndex = 3;
            this.tbbPrint.Tag = "Print";
            // 
            // tbbPrintPreview
            // 
            this.tbbPrintPreview.MergeAction = TD.SandBar.ItemMergeAction.Insert;
            this.tbbPrintPreview.MergeIndex = 4;
            this.tbbPrintPreview.Tag = "PrintPreview";
            // 
            // tbbCut
            // 
            this.tbbCut.BeginGroup = true;
            this.tbbCut.ImageIndex = 17;
            this.tbbCut.MergeAction = TD.SandBar.ItemMergeAction.Insert;
            this.tbbCut.MergeIndex = 5;
            this.tbbCut.Tag = "Cut";
            resources.ApplyResources(this.tbbCut, "tbbCut");
            // 
            // tbbCopy
            // 
            this.tbbCopy.ImageIndex = 15;
            this.tbbCopy.MergeAction = TD.SandBar.ItemMergeAction.Insert;
            this.tbbCopy.MergeIndex = 6;
            this.tbbCopy.Tag = "Copy";
            resources.ApplyResources(this.tbbCopy, "tbbCopy");
            // 
            // tbbPaste
            // 
            this.tbbPaste.ImageIndex = 23;
            this.tbbPaste.MergeAction = TD.SandBar.ItemMergeAction.Insert;
            this.tbbPaste.MergeIndex = 7;
            this.tbbPaste.Tag = "Paste";
            resources.ApplyResources(this.tbbPaste, "tbbPaste");
            // 
            // sandBarManager1
            // 
            this.sandBarManager1.OwnerForm = this;
            // 
            // leftSandBarDock
            // 
            resources.ApplyResources(this.leftSandBarDock, "leftSandBarDock");
            this.leftSandBarDock.Guid = new System.Guid("9d6508f1-b530-4733-a7ed-7445c512d447");
            this.leftSandBarDock.Manager = this.sandBarManager1;
            this.leftSandBarDock.Name = "leftSandBarDock";
            // 
            // rightSandBarDock
            // 
            resources.ApplyResources(this.rightSandBarDock, "rightSandBarDock");
            this.rightSandBarDock.Guid = new System.Guid("40e6026a-2a66-4f5b-b072-c830d0cb0626");
            this.rightSandBarDock.Manager = this.sandBarManager1;
            this.rightSandBarDock.Name = "rightSandBarDock";
            // 
            // bottomSandBarDock
            // 
            resources.ApplyResources(this.bottomSandBarDock, "bottomSandBarDock");
            this.bottomSandBarDock.Guid = new System.Guid("444d94f2-f174-4d1b-b55d-81e63146a737");
            this.bottomSandBarDock.Manager = this.sandBarManager1;
            this.bottomSandBarDock.Name = "bottomSandBarDock";
            // 
            // topSandBarDock
            // 
            this.topSandBarDock.Controls.Add(this.menuBar1);
            this.topSandBarDock.Controls.Add(this.tbStandard);
            resources.ApplyResources(this.topSandBarDock, "topSandBarDock");
            this.topSandBarDock.Guid = new System.Guid("8863d36a-4ab8-40a1-8906-f63fbd6f210a");
            this.topSandBarDock.Manager = this.sandBarManager1;
            this.topSandBarDock.Name = "topSandBarDock";
            // 
            // waferIDControl1
            // 
            resources.ApplyResources(this.waferIDControl1, "waferIDControl1");
            this.waferIDControl1.BackColor = System.Drawing.SystemColors.Control;
            this.waferIDControl1.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.waferIDControl1.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Center;
            this.waferIDControl1.Name = "waferIDControl1";
            this.waferIDControl1.StatusMessage = null;
            this.waferIDControl1.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Left;
            // 
            // WaferIDViewForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.waferIDControl1);
            this.Controls.Add(this.leftSandBarDock);
            this.Controls.Add(this.rightSandBarDock);
            this.Controls.Add(this.bottomSandBarDock);
            this.Controls.Add(this.topSandBarDock);
            this.Name = "WaferIDViewForm";
            this.topSandBarDock.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected override void InternalBeginConnect(string userName, string password, bool reconnect)
        {
            // The system manager is disposed when this block ends, whether or not the connect
            // succeeded.
            using (TelvarenInSightSystemManager systemManager = new TelvarenInSightSystemManager())
            {
                // Cleared first so a failed attempt is detected below instead of leaving an
                // earlier system in place.
                _system = null;

                try
                {
                    // Only the sensor's DNS-safe host goes into the telvaren-isp URL. Any port or path
                    // on the sensor's Path is dropped.
                    TelvarenUrl address = new TelvarenUrl("telvaren-isp://" + _sensor.Path.DnsSafeHost);
                    TelvarenInSightConnectionParameters param = new TelvarenInSightConnectionParameters(address, userName,
                                                                                       password, true,
                                                                                       TelvarenIspResultItem
                                                                                           .MachineIPAddress);
                    param.AggressiveResourceCounting = false;
                    _system = (ITelvarenSystem)systemManager.Connect(param, typeof(ITelvarenSystem));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, LocalStrings.UnableConnect,
                                    MessageBoxButtons.OK);
                }

                // Either an exception or a null from Connect ends here: the form closes and
                // OnConnectCompleted is never called.
                if (_system == null)
                {
                    Close();
                    return;
                }

                _connection = new SensorConnection(_system);
            }

            // Reached only after a successful connect, with no exception to report.
            OnConnectCompleted(null);
        }

        public override void Disconnect()
        {
            base.Disconnect();
            Close();
        }

        /// <summary>
        /// True once any connect has succeeded; OnLoad relies on the same field.
        /// </summary>
        public override bool Connected
        {
            get { return _connection != null; }
        }

        private void waferIDControl1_ConnectCompleted(object sender, ExceptionEventArgs e)
        {
            OnConnectCompleted(e.Exception);
            SetTitleText();
        }

        protected override void OnSensorChanged()
        {
            base.OnSensorChanged();
            SetTitleText();
        }

        /// <summary>
        /// For a sensor named "Cam1" this gives "Cam1 - Wafer ID View"; with no sensor it gives
        /// just "Wafer ID View".
        /// </summary>
        private void SetTitleText()
        {
            string title = string.Empty;
            ISolmetorDevice sensor = Sensor;

            if (sensor != null)
            {
                title = sensor.Name + " - ";
            }

            Text = title + "Wafer ID View";
        }

        public override bool LargeIcons
        {
            set
            {
                // Both the menu bar and the toolbar switch together, so their ImageIndex values
                // are read from the same list size.
                ImageList images = value ? explorerImageList1.All_32x32 : explorerImageList1.All_16x16;
                menuBar1.ImageList = images;
                tbStandard.ImageList = images;
                base.LargeIcons = value;
            }
        }

        private static void EnableItem(ButtonItem item, bool enabled)
        {
            item.Enabled = enabled;
            item.ImageIndex = GetImageIndex(item.ImageIndex, enabled);
        }

        private static void EnableItem(MenuButtonItem item, bool enabled)
        {
            item.Enabled = enabled;
            item.ImageIndex = GetImageIndex(item.ImageIndex, enabled);
        }

        /// <summary>
        /// Clears the lowest bit, then sets it only when enabled. Index 3 disabled gives 2, index 4
        /// enabled gives 5, and index 5 enabled stays 5.
        /// </summary>
        private static int GetImageIndex(int index, bool enabled)
        {
            index &= ~1;
            return index | (enabled ? 1 : 0);
        }

        private void helpHelpMenuButtonItem_Activate(object sender, EventArgs e)
        {
            // A culture whose two-letter name is "de" yields "DE.chm", so the file looked for is
            // Help_WID_DE.chm.
            string twoCharCultureName = TelvarenApplication.Culture.TwoLetterISOLanguageName.ToUpper() + ".chm";
            string helpFile = ".\\Documentation\\Help\\Help_WID_" + twoCharCultureName;
            // The path is relative to the current working directory; when the localized file is
            // missing, the English help is used instead.
            if (!File.Exists(helpFile))
            {
                helpFile = ".\\Documentation\\Help\\Help_WID_EN.chm";
            }
            Help.ShowHelp(this, helpFile, @"Wafer_ID/How_To/Initial_Setup.htm");
        }

        private void helpReleaseNotesMenuButtonItem_Activate(object sender, EventArgs e)
        {
            // A new browser is started only when none was started or the last one has exited, so
            // repeated clicks do not open more windows.
            if ((releaseNotesProcess == null) || releaseNotesProcess.HasExited)
            {
                Version v = Assembly.GetExecutingAssembly().GetName().Version;
                string productVersion = String.Format("{0}.{1}.{2}", v.Major, v.Minor, v.Revision);

                string releaseNotesFileName = String.Format(
                    "..\\In-Sight Wafer ID {0}\\Documentation\\Release Notes\\ReleaseNotesIndex.html", productVersion);

                try
                {
                    // Process.Start returns null when no new process is started, which leaves the
                    // field null, so the next click tries again.
                    releaseNotesProcess = System.Diagnostics.Process.Start(releaseNotesFileName);
                }
                catch (Exception)
                {
                    // Any failure to start is reported with the full relative path that was tried.
                    string errorString = "Unable to open the file " + releaseNotesFileName + ".";
                    MessageBox.Show(errorString);
                }
            }
        }
    }
}
