/*
 * Hosts a modal window for editing an OPC server configuration. It shows a sensor tree, a list of
 * tags available from the selected sensor, and a list of configured tags, and each of the three
 * has its own toolbar and context menu. The form itself holds little logic: menu and toolbar
 * events are forwarded to a ConfigDialogController created in the constructor. That controller
 * calls back through the IConfigDialogView members to enable items, set check marks and ask the
 * user questions. Window size, splitter positions, column widths and toolbar layout are read from
 * RuntimeController.Options when the form loads and written back each time a close goes ahead. The
 * dialog result becomes OK only after the controller reports a successful save.
 */
namespace Cognex.InSight.Opc.Controls
{
using System;
using System.ComponentModel;
using System.ServiceProcess;
using System.Diagnostics;
using System.Collections.Specialized;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Opc.Server;
using Cognex.InSight.Opc.Controls.Resources;
using Cognex.InSight.Opc.Controls.Internal;




/// <summary>
/// Implements IConfigDialog for callers that only need to show the window, IConfigDialogView for
/// the controller, and ISandBarDialogSettings, whose size, location and window state members
/// forward explicitly to the form's own properties.
/// </summary>
internal sealed class ConfigDialog : Form, IConfigDialog, Internal.IConfigDialogView,ISandBarDialogSettings
{
    #region Fields
    /// <summary>
    /// Category passed with every trace line written by this class, each gated by _ConfigSwitch.
    /// </summary>
    private const string _TraceCategory = "ConfigDialog";
    /// <summary>
    /// Image index shown on the protect-configuration item when a launch password is set; it is two
    /// below the unlocked index, so with the designer's 301 it becomes 299.
    /// </summary>
    private readonly int _LockedIndex;
    /// <summary>
    /// Image index shown on the protect-configuration item when no launch password is set, copied
    /// from the designer value.
    /// </summary>
    private readonly int _UnlockedIndex;
    /// <summary>
    /// Label of the add-sensor context item as loaded from resources, kept so NewSensorEnabled can
    /// switch back to it.
    /// </summary>
    private readonly string _AddSensorDirect;
    /// <summary>
    /// The same label with " ..." appended, used when the controller asks NewSensorEnabled for the
    /// dialog variant.
    /// </summary>
    private readonly string _AddSensorUsingDialog;
    /// <summary>
    /// Holds the dialog's logic; created once in the constructor and never replaced.
    /// </summary>
    private readonly Internal.ConfigDialogController _Controller;

    private TD.SandBar.SandBarManager sandBarManager1;
    private TD.SandBar.ToolBarContainer topSandBarDock;
    private TD.SandBar.ContextMenuBarItem mnuTree;
    private TD.SandBar.MenuButtonItem mnuEditTag;
    private TD.SandBar.MenuButtonItem mnuNewTag;
    private TD.SandBar.MenuButtonItem mnuRemoveTag;
    private TD.SandBar.ContextMenuBarItem mnuAvailableTags;
    private TD.SandBar.MenuButtonItem mnuAddSelectedTags;
    private TD.SandBar.MenuButtonItem mnuAddAllTags;
    private TD.SandBar.MenuBar mnuConfig;
    private TD.SandBar.MenuBarItem mnuTags;
    private TD.SandBar.MenuButtonItem mnuView;
    private TD.SandBar.MenuButtonItem mnuRefresh;
    private TD.SandBar.MenuButtonItem mnuAddSensor;
    private TD.SandBar.MenuButtonItem mnuEditSensor;
    private TD.SandBar.MenuButtonItem mnuRemoveSensor;
    private TD.SandBar.MenuButtonItem mnuNewTagMain;
    private TD.SandBar.MenuButtonItem mnuEditTagMain;
    private TD.SandBar.MenuButtonItem mnuRemoveTagMain;
    private TD.SandBar.MenuButtonItem mnuGlobalLogin;
    private TD.SandBar.MenuButtonItem mnuRemoveSensorMain;
    private TD.SandBar.MenuButtonItem mnuEditSensorMain;
    private TD.SandBar.MenuButtonItem mnuAddSensorMain;
    private TD.SandBar.MenuBarItem mnuSensors;
    private TD.SandBar.MenuBarItem mnuFile;
    private TD.SandBar.MenuButtonItem mnuExit;
    private TD.SandBar.MenuButtonItem mnuProtectConfiguration;
    private System.Windows.Forms.StatusBar stsBar;
    private TD.SandBar.MenuButtonItem mnuSaveExit;
    private TD.SandBar.ContainerBar cbrAvailableTags;
    private TD.SandBar.ContainerBarClientPanel containerBarClientPanel1;
    private TD.SandBar.ContainerBar cbrTagList;
    private TD.SandBar.ContainerBarClientPanel cbrPanelTagList;
    private ConfiguredTagListControl ctlConfiguredTagList;
    private TD.SandBar.ButtonItem btnNewTag;
    private TD.SandBar.ButtonItem btnEditTag;
    private TD.SandBar.ButtonItem btnRemoveTag;
    private TD.SandBar.ContainerBarClientPanel cbrPanelSensors;
    private SensorsTreeControl ctlSensorsTree;
    private TD.SandBar.ToolBar tbrSensorTree;
    private TD.SandBar.ButtonItem btnToggleSensorView;
    private TD.SandBar.ButtonItem btnAddSensor;
    private TD.SandBar.ButtonItem btnEditSensor;
    private TD.SandBar.ButtonItem btnRemoveSensor;
    private TD.SandBar.ContainerBar cbrSensors;
    private TD.SandBar.ButtonItem btnRefresh;
    private TD.SandBar.ToolBar tbrAvailableTags;
    private System.Windows.Forms.StatusBarPanel stsPanelError;
    private TD.SandBar.ButtonItem btnAddSelectedTags;
    private TD.SandBar.ButtonItem btnAddJobTags;
    private TD.SandBar.ButtonItem btnAddAllTags;
    private AvailableTagList ctlAvailableTagList;
    private TD.SandBar.MenuBarItem mnuOptions;
    private TD.SandBar.MenuButtonItem mnuSave;
    private TD.SandBar.MenuButtonItem mnuClearConfiguration;
    private TD.SandBar.MenuButtonItem mnuAddJobTags;
    /// <summary>
    /// Supplies the 16 and 32 pixel image lists that the menus, lists and toolbars draw from, and
    /// that UseLargeIcons swaps between.
    /// </summary>
    private Cognex.Explorer.ExplorerImageList mImageSource;
    private TD.SandBar.MenuButtonItem mnuCopySelectedTags;
    private TD.SandBar.MenuButtonItem mnuPasteTags;
    private TD.SandBar.ButtonItem btnCopySelectedTags;
    private TD.SandBar.ButtonItem btnPasteTags;
    private TD.SandBar.MenuButtonItem mnuPasteTagsTree;
    private TD.SandBar.ContextMenuBarItem mnuConfiguredTags;
    private TD.SandBar.MenuButtonItem mnuCopyTags;
    private TD.SandBar.MenuButtonItem mnuPasteCopiedTags;
    private TD.SandBar.ToolBar tbrConfiguredTags;
    private TD.SandBar.MenuButtonItem mnuSelectAllTags;
    private TD.SandBar.MenuButtonItem mnuLanguage;
    private TD.SandBar.MenuButtonItem mnuDefault;
    private TD.SandBar.MenuButtonItem mnuEnglish;
    private TD.SandBar.MenuButtonItem mnuJapanese;
    private TD.SandBar.MenuButtonItem mnuFrench;
    private TD.SandBar.MenuButtonItem mnuGerman;
    private TD.SandBar.MenuButtonItem mnuSpanish;
    private TD.SandBar.MenuButtonItem mnuChinese;
    private TD.SandBar.MenuButtonItem mnuKorean;
    private TD.SandBar.MenuBarItem mnuHelp;
    private TD.SandBar.MenuButtonItem mnuHelpFile;
    private TD.SandBar.MenuButtonItem mnuFileImport;
    private TD.SandBar.MenuButtonItem mnuExport;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    private TD.SandBar.MenuButtonItem mnuLaunchServerOnStartup;
    private TD.SandBar.MenuButtonItem mnuShowServiceMonitorOnStartup;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.SplitContainer splitContainer2;
    /// <summary>
    /// Owns the SandBar manager and the image list, which were created with it and are disposed
    /// through it in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;
    #endregion

	#region Constructor
    /// <summary>
    /// Creates the Dialog
    /// </summary>
    internal ConfigDialog()
	{
        // Must run first, because every later line reads controls that it creates.
        InitializeComponent();
        // The renderer the designer created is kept so it can be disposed once the replacement is
        // installed.
        TD.SandBar.IToolBarRenderer tmpRenderer = sandBarManager1.Renderer;
        sandBarManager1.Renderer = ExplorerRenderer.GenerateRenderer();
        tmpRenderer.Dispose();
        // All three toolbars share the manager's renderer instance, so the single Dispose call on
        // it in Dispose covers every toolbar.
        tbrSensorTree.Renderer = sandBarManager1.Renderer;
        tbrAvailableTags.Renderer = sandBarManager1.Renderer;
        tbrConfiguredTags.Renderer = sandBarManager1.Renderer;

        // The controller receives this form as its view together with the three content controls,
        // so it needs them to exist already.
        _Controller = new Internal.ConfigDialogController(this, ctlSensorsTree, ctlAvailableTagList, ctlConfiguredTagList);

        // Overrides the designer's false so the sensor tree accepts edits in this dialog.
        ctlSensorsTree.EditsEnabled = true;
        mnuConfig.SetSandBarMenu(ctlAvailableTagList, mnuAvailableTags);

        // Per-column sort flags: two for the available list and three for the configured list.
        // Column 0 starts as the last sorted column with its flag true, so the first click on
        // column 0 toggles the flag and passes false to the comparer.
        _AvailableColumnOrder = new bool[2];
        _LastAvailableColumnSorted = 0;
        _AvailableColumnOrder[_LastAvailableColumnSorted] = true;

        _ConfiguredColumnOrder = new bool[3];
        _LastConfiguredColumnSorted = 0;
        _ConfiguredColumnOrder[_LastConfiguredColumnSorted] = true;

        // Each toolbar button's Tag holds the matching context-menu item.
        btnEditTag.Tag = mnuEditTag;
        btnNewTag.Tag = mnuNewTag;
        btnRemoveTag.Tag = mnuRemoveTag;
        btnEditSensor.Tag = mnuEditSensor;
        btnRemoveSensor.Tag = mnuRemoveSensor;
        btnAddSensor.Tag = mnuAddSensor;

        // Read after InitializeComponent, so this is the designer's 301 and the locked index below
        // is 299.
        _UnlockedIndex = mnuProtectConfiguration.ImageIndex;
        _LockedIndex = _UnlockedIndex - 2;

        // Read after resources were applied, so the stored label is the localized text.
        _AddSensorDirect = mnuAddSensor.Text;
        _AddSensorUsingDialog = _AddSensorDirect + " ...";
	}
    #endregion

    #region Control Disposal
    protected override void Dispose(bool disposing)
    {
        // Managed resources are released only when called through Dispose, not from a finalizer.
        if (disposing)
        {
            // Disposes the shared renderer that the constructor installed on the manager and the
            // three toolbars.
            sandBarManager1.Renderer.Dispose();
            sandBarManager1.OwnerForm = null; // SandBar 4.1 can't handle getting disposed before the manager
            // Disposes the manager and the image list, which were created with this container.
            if(components != null)
            {
                components.Dispose();
            }
        }

        // Base disposal runs last, after the SandBar objects have been detached and released.
        base.Dispose(disposing);
    }
    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Builds the layout. splitContainer1 holds the sensors bar on one side and splitContainer2 on
    /// the other, and splitContainer2 holds the available-tags bar and the configured-tags bar.
    /// Each action is offered as a toolbar button, a main-menu item and often a context item, and
    /// these share one handler. The context menus attach to controls through
    /// mnuConfig.SetSandBarMenu. Status events from both the tag list and the sensor tree go to one
    /// handler. The add-tag buttons start disabled until TagListRefreshed, and Load and Closing are
    /// hooked here.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigDialog));
      this.sandBarManager1 = new TD.SandBar.SandBarManager(this.components);
      this.cbrAvailableTags = new TD.SandBar.ContainerBar();
      this.containerBarClientPanel1 = new TD.SandBar.ContainerBarClientPanel();
      this.ctlAvailableTagList = new Cognex.InSight.Opc.Controls.AvailableTagList();
      this.tbrAvailableTags = new TD.SandBar.ToolBar();
      this.btnAddJobTags = new TD.SandBar.ButtonItem();
      this.btnAddAllTags = new TD.SandBar.ButtonItem();
      this.btnAddSelectedTags = new TD.SandBar.ButtonItem();
      this.cbrSensors = new TD.SandBar.ContainerBar();
      this.cbrPanelSensors = new TD.SandBar.ContainerBarClientPanel();
      this.ctlSensorsTree = new Cognex.InSight.Opc.Controls.SensorsTreeControl();
      this.tbrSensorTree = new TD.SandBar.ToolBar();
      this.btnToggleSensorView = new TD.SandBar.ButtonItem();
      this.btnRefresh = new TD.SandBar.ButtonItem();
      this.btnAddSensor = new TD.SandBar.ButtonItem();
      this.btnEditSensor = new TD.SandBar.ButtonItem();
      this.btnRemoveSensor = new TD.SandBar.ButtonItem();
      this.topSandBarDock = new TD.SandBar.ToolBarContainer();
      this.mnuConfig = new TD.SandBar.MenuBar();
      this.mnuFile = new TD.SandBar.MenuBarItem();
      this.mnuSave = new TD.SandBar.MenuButtonItem();
      this.mnuSaveExit = new TD.SandBar.MenuButtonItem();
      this.mnuClearConfiguration = new TD.SandBar.MenuButtonItem();
      this.mnuFileImport = new TD.SandBar.MenuButtonItem();
      this.mnuExport = new TD.SandBar.MenuButtonItem();
      this.mnuExit = new TD.SandBar.MenuButtonItem();
      this.mnuSensors = new TD.SandBar.MenuBarItem();
      this.mnuView = new TD.SandBar.MenuButtonItem();
      this.mnuRefresh = new TD.SandBar.MenuButtonItem();
      this.mnuAddSensorMain = new TD.SandBar.MenuButtonItem();
      this.mnuEditSensorMain = new TD.SandBar.MenuButtonItem();
      this.mnuRemoveSensorMain = new TD.SandBar.MenuButtonItem();
      this.mnuAvailableTags = new TD.SandBar.ContextMenuBarItem();
      this.mnuAddJobTags = new TD.SandBar.MenuButtonItem();
      this.mnuAddAllTags = new TD.SandBar.MenuButtonItem();
      this.mnuAddSelectedTags = new TD.SandBar.MenuButtonItem();
      this.mnuTags = new TD.SandBar.MenuBarItem();
      this.mnuNewTagMain = new TD.SandBar.MenuButtonItem();
      this.mnuEditTagMain = new TD.SandBar.MenuButtonItem();
      this.mnuRemoveTagMain = new TD.SandBar.MenuButtonItem();
      this.mnuCopySelectedTags = new TD.SandBar.MenuButtonItem();
      this.mnuPasteTags = new TD.SandBar.MenuButtonItem();
      this.mnuSelectAllTags = new TD.SandBar.MenuButtonItem();
      this.mnuOptions = new TD.SandBar.MenuBarItem();
      this.mnuGlobalLogin = new TD.SandBar.MenuButtonItem();
      this.mnuProtectConfiguration = new TD.SandBar.MenuButtonItem();
      this.mnuLaunchServerOnStartup = new TD.SandBar.MenuButtonItem();
      this.mnuShowServiceMonitorOnStartup = new TD.SandBar.MenuButtonItem();
      this.mnuLanguage = new TD.SandBar.MenuButtonItem();
      this.mnuDefault = new TD.SandBar.MenuButtonItem();
      this.mnuEnglish = new TD.SandBar.MenuButtonItem();
      this.mnuJapanese = new TD.SandBar.MenuButtonItem();
      this.mnuFrench = new TD.SandBar.MenuButtonItem();
      this.mnuGerman = new TD.SandBar.MenuButtonItem();
      this.mnuSpanish = new TD.SandBar.MenuButtonItem();
      this.mnuChinese = new TD.SandBar.MenuButtonItem();
      this.mnuKorean = new TD.SandBar.MenuButtonItem();
      this.mnuHelp = new TD.SandBar.MenuBarItem();
      this.mnuHelpFile = new TD.SandBar.MenuButtonItem();
      this.mnuTree = new TD.SandBar.ContextMenuBarItem();
      this.mnuAddSensor = new TD.SandBar.MenuButtonItem();
      this.mnuEditSensor = new TD.SandBar.MenuButtonItem();
      this.mnuRemoveSensor = new TD.SandBar.MenuButtonItem();
      this.mnuPasteTagsTree = new TD.SandBar.MenuButtonItem();
      this.mnuConfiguredTags = new TD.SandBar.ContextMenuBarItem();
      this.mnuEditTag = new TD.SandBar.MenuButtonItem();
      this.mnuNewTag = new TD.SandBar.MenuButtonItem();
      this.mnuRemoveTag = new TD.SandBar.MenuButtonItem();
      this.mnuCopyTags = new TD.SandBar.MenuButtonItem();
      this.mnuPasteCopiedTags = new TD.SandBar.MenuButtonItem();
      this.cbrTagList = new TD.SandBar.ContainerBar();
      this.cbrPanelTagList = new TD.SandBar.ContainerBarClientPanel();
      this.ctlConfiguredTagList = new Cognex.InSight.Opc.Controls.ConfiguredTagListControl();
      this.tbrConfiguredTags = new TD.SandBar.ToolBar();
      this.btnNewTag = new TD.SandBar.ButtonItem();
      this.btnEditTag = new TD.SandBar.ButtonItem();
      this.btnRemoveTag = new TD.SandBar.ButtonItem();
      this.btnCopySelectedTags = new TD.SandBar.ButtonItem();
      this.btnPasteTags = new TD.SandBar.ButtonItem();
      this.stsBar = new System.Windows.Forms.StatusBar();
      this.stsPanelError = new System.Windows.Forms.StatusBarPanel();
      this.mImageSource = new Cognex.Explorer.ExplorerImageList(this.components);
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.splitContainer2 = new System.Windows.Forms.SplitContainer();
      this.cbrAvailableTags.SuspendLayout();
      this.containerBarClientPanel1.SuspendLayout();
      this.cbrSensors.SuspendLayout();
      this.cbrPanelSensors.SuspendLayout();
      this.topSandBarDock.SuspendLayout();
      this.cbrTagList.SuspendLayout();
      this.cbrPanelTagList.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.stsPanelError)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.splitContainer2.Panel1.SuspendLayout();
      this.splitContainer2.Panel2.SuspendLayout();
      this.splitContainer2.SuspendLayout();
      this.SuspendLayout();
      // 
      // sandBarManager1
      // 
      this.sandBarManager1.OwnerForm = this;
      // 
      // cbrAvailableTags
      // 
      this.cbrAvailableTags.AddRemoveButtonsVisible = false;
      this.cbrAvailableTags.Closable = false;
      this.cbrAvailableTags.Controls.Add(this.containerBarClientPanel1);
      resources.ApplyResources(this.cbrAvailableTags, "cbrAvailableTags");
      this.cbrAvailableTags.DockLine = 3;
      this.cbrAvailableTags.DrawActionsButton = false;
      this.cbrAvailableTags.Flow = TD.SandBar.ToolBarLayout.Normal;
      this.cbrAvailableTags.Guid = new System.Guid("6e7cb629-b23f-4c9b-9122-b522ddabf80d");
      this.cbrAvailableTags.Movable = false;
      this.cbrAvailableTags.Name = "cbrAvailableTags";
      this.mnuConfig.SetSandBarMenu((System.Windows.Forms.Control)(this.cbrAvailableTags), this.mnuAvailableTags);
      this.cbrAvailableTags.SelectedClientPanel = this.containerBarClientPanel1;
      this.cbrAvailableTags.Tearable = false;
      // 
      // containerBarClientPanel1
      // 
      this.containerBarClientPanel1.Controls.Add(this.ctlAvailableTagList);
      this.containerBarClientPanel1.Controls.Add(this.tbrAvailableTags);
      resources.ApplyResources(this.containerBarClientPanel1, "containerBarClientPanel1");
      this.containerBarClientPanel1.Name = "containerBarClientPanel1";
      // 
      // ctlAvailableTagList
      // 
      this.ctlAvailableTagList.DetectTime = 0;
      resources.ApplyResources(this.ctlAvailableTagList, "ctlAvailableTagList");
      this.ctlAvailableTagList.ExcludedJobTagIndex = 261;
      this.ctlAvailableTagList.ExcludedPredefinedTagIndex = 261;
      this.ctlAvailableTagList.FullRowSelect = true;
      this.mImageSource.SetImageSource(this.ctlAvailableTagList, Cognex.Explorer.ImageListType.Image16);
      this.ctlAvailableTagList.IncludedJobTagIndex = 260;
      this.ctlAvailableTagList.IncludedPredefinedTagIndex = 260;
      this.ctlAvailableTagList.Name = "ctlAvailableTagList";
      this.mnuConfig.SetSandBarMenu((System.Windows.Forms.Control)(this.ctlAvailableTagList), this.mnuAvailableTags);
      this.ctlAvailableTagList.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this.ctlAvailableTagList.UseCompatibleStateImageBehavior = false;
      this.ctlAvailableTagList.View = System.Windows.Forms.View.Details;
      this.ctlAvailableTagList.ErrorStateChanged += new Cognex.InSight.Opc.Controls.SensorStatusChangedEventHandler(this.ctlAvailableTagList_ErrorStateChanged);
      this.ctlAvailableTagList.TagListRefreshed += new Cognex.InSight.Opc.Controls.TagListRefreshedEventHandler(this.ctlAvailableTagList_TagListRefreshed);
      this.ctlAvailableTagList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ctlAvailableTagList_ColumnClick);
      this.ctlAvailableTagList.NoSensorOnAdd += new Cognex.InSight.Opc.Controls.AvailableTagListNoSensorOnAddEventHandler(this.ctlAvailableTagList_NoSensorOnAdd);
      // 
      // tbrAvailableTags
      // 
      this.tbrAvailableTags.DockLine = 1;
      this.tbrAvailableTags.Guid = new System.Guid("16443d23-1311-4b40-bb95-0cfd79e732a2");
      this.mImageSource.SetImageSource(this.tbrAvailableTags, Cognex.Explorer.ImageListType.Image32);
      this.tbrAvailableTags.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.btnAddJobTags,
            this.btnAddAllTags,
            this.btnAddSelectedTags});
      resources.ApplyResources(this.tbrAvailableTags, "tbrAvailableTags");
      this.tbrAvailableTags.Name = "tbrAvailableTags";
      // 
      // btnAddJobTags
      // 
      this.btnAddJobTags.Enabled = false;
      this.btnAddJobTags.ImageIndex = 309;
      resources.ApplyResources(this.btnAddJobTags, "btnAddJobTags");
      this.btnAddJobTags.Activate += new System.EventHandler(this.mnuAddUserDefinedTags_Click);
      // 
      // btnAddAllTags
      // 
      this.btnAddAllTags.Enabled = false;
      this.btnAddAllTags.ImageIndex = 311;
      resources.ApplyResources(this.btnAddAllTags, "btnAddAllTags");
      this.btnAddAllTags.Activate += new System.EventHandler(this.mnuAddAllTags_Click);
      // 
      // btnAddSelectedTags
      // 
      this.btnAddSelectedTags.Enabled = false;
      this.btnAddSelectedTags.ImageIndex = 307;
      resources.ApplyResources(this.btnAddSelectedTags, "btnAddSelectedTags");
      this.btnAddSelectedTags.Activate += new System.EventHandler(this.mnuAddSelectedTags_Click);
      // 
      // cbrSensors
      // 
      this.cbrSensors.Closable = false;
      this.cbrSensors.Controls.Add(this.cbrPanelSensors);
      resources.ApplyResources(this.cbrSensors, "cbrSensors");
      this.cbrSensors.DockLine = 1;
      this.cbrSensors.DrawActionsButton = false;
      this.cbrSensors.Flow = TD.SandBar.ToolBarLayout.Normal;
      this.cbrSensors.Guid = new System.Guid("1bfe26f7-26c3-48e7-a28c-4b34dfa2ead6");
      this.cbrSensors.MinimumSize = new System.Drawing.Size(220, 284);
      this.cbrSensors.Movable = false;
      this.cbrSensors.Name = "cbrSensors";
      this.mnuConfig.SetSandBarMenu((System.Windows.Forms.Control)(this.cbrSensors), this.mnuTree);
      this.cbrSensors.SelectedClientPanel = this.cbrPanelSensors;
      this.cbrSensors.Tearable = false;
      // 
      // cbrPanelSensors
      // 
      this.cbrPanelSensors.Controls.Add(this.ctlSensorsTree);
      this.cbrPanelSensors.Controls.Add(this.tbrSensorTree);
      resources.ApplyResources(this.cbrPanelSensors, "cbrPanelSensors");
      this.cbrPanelSensors.Name = "cbrPanelSensors";
      // 
      // ctlSensorsTree
      // 
      this.ctlSensorsTree.DetectNetworkSensors = true;
      resources.ApplyResources(this.ctlSensorsTree, "ctlSensorsTree");
      this.ctlSensorsTree.EditsEnabled = false;
      this.ctlSensorsTree.ErrorCondition = "";
      this.ctlSensorsTree.GroupImageIndex = 37;
      this.ctlSensorsTree.GroupNodeImageIndex = 37;
      this.ctlSensorsTree.Name = "ctlSensorsTree";
      this.ctlSensorsTree.NumberOfSelectedSensors = 0;
      this.ctlSensorsTree.OffNetworkConfiguredSensorImageIndex = 247;
      this.ctlSensorsTree.OnNetworkConfiguredCameraImageIndex = 243;
      this.ctlSensorsTree.OnNetworkConfiguredPCHostImageIndex = 253;
      this.ctlSensorsTree.OnNetworkNotConfiguredCameraImageIndex = 239;
      this.ctlSensorsTree.OnNetworkNotConfiguredPCHostImageIndex = 251;
      this.mnuConfig.SetSandBarMenu((System.Windows.Forms.Control)(this.ctlSensorsTree), this.mnuTree);
      this.ctlSensorsTree.SensorsTreeStatusChanged += new Cognex.InSight.Opc.Controls.SensorsTreeStatusChangedEventHandler(this.ctlAvailableTagList_ErrorStateChanged);
      this.ctlSensorsTree.SensorSelectionChanged += new Cognex.InSight.Opc.Controls.SensorsTreeEventHandler(this.ctlSensorsTree_SensorSelectionChanged);
      // 
      // tbrSensorTree
      // 
      this.tbrSensorTree.DockLine = 2;
      this.tbrSensorTree.Guid = new System.Guid("ada99cdb-e8c8-4e09-9cdf-79452bb76f26");
      this.mImageSource.SetImageSource(this.tbrSensorTree, Cognex.Explorer.ImageListType.Image32);
      this.tbrSensorTree.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.btnToggleSensorView,
            this.btnRefresh,
            this.btnAddSensor,
            this.btnEditSensor,
            this.btnRemoveSensor});
      resources.ApplyResources(this.tbrSensorTree, "tbrSensorTree");
      this.tbrSensorTree.Name = "tbrSensorTree";
      this.tbrSensorTree.Tearable = false;
      this.tbrSensorTree.TextAlign = TD.SandBar.ToolBarTextAlign.Right;
      // 
      // btnToggleSensorView
      // 
      this.btnToggleSensorView.ImageIndex = 235;
      resources.ApplyResources(this.btnToggleSensorView, "btnToggleSensorView");
      this.btnToggleSensorView.Activate += new System.EventHandler(this.btnToggleSensorView_Activate);
      // 
      // btnRefresh
      // 
      this.btnRefresh.ImageIndex = 287;
      resources.ApplyResources(this.btnRefresh, "btnRefresh");
      this.btnRefresh.Activate += new System.EventHandler(this.btnRefresh_Activate);
      // 
      // btnAddSensor
      // 
      this.btnAddSensor.BeginGroup = true;
      this.btnAddSensor.ImageIndex = 267;
      resources.ApplyResources(this.btnAddSensor, "btnAddSensor");
      this.btnAddSensor.Activate += new System.EventHandler(this.mnuAddSensor_Click);
      // 
      // btnEditSensor
      // 
      this.btnEditSensor.ImageIndex = 275;
      resources.ApplyResources(this.btnEditSensor, "btnEditSensor");
      this.btnEditSensor.Activate += new System.EventHandler(this.mnuEditSensor_Click);
      // 
      // btnRemoveSensor
      // 
      this.btnRemoveSensor.BeginGroup = true;
      this.btnRemoveSensor.ImageIndex = 271;
      resources.ApplyResources(this.btnRemoveSensor, "btnRemoveSensor");
      this.btnRemoveSensor.Activate += new System.EventHandler(this.mnuRemoveSensor_Click);
      // 
      // topSandBarDock
      // 
      this.topSandBarDock.Controls.Add(this.mnuConfig);
      resources.ApplyResources(this.topSandBarDock, "topSandBarDock");
      this.topSandBarDock.Guid = new System.Guid("ff67bf37-3087-4326-b2f2-fd5b69f56008");
      this.topSandBarDock.Manager = this.sandBarManager1;
      this.topSandBarDock.Name = "topSandBarDock";
      // 
      // mnuConfig
      // 
      this.mnuConfig.Guid = new System.Guid("9c065848-83f6-4d02-ad0c-73038e4d5afe");
      this.mImageSource.SetImageSource(this.mnuConfig, Cognex.Explorer.ImageListType.Image16);
      this.mnuConfig.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuFile,
            this.mnuSensors,
            this.mnuAvailableTags,
            this.mnuTags,
            this.mnuOptions,
            this.mnuHelp,
            this.mnuTree,
            this.mnuConfiguredTags});
      resources.ApplyResources(this.mnuConfig, "mnuConfig");
      this.mnuConfig.Movable = false;
      this.mnuConfig.Name = "mnuConfig";
      this.mnuConfig.OwnerForm = this;
      this.mnuConfig.Resizable = false;
      this.mnuConfig.Tearable = false;
      // 
      // mnuFile
      // 
      this.mnuFile.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuSave,
            this.mnuSaveExit,
            this.mnuClearConfiguration,
            this.mnuFileImport,
            this.mnuExport,
            this.mnuExit});
      resources.ApplyResources(this.mnuFile, "mnuFile");
      // 
      // mnuSave
      // 
      this.mnuSave.ImageIndex = 285;
      resources.ApplyResources(this.mnuSave, "mnuSave");
      this.mnuSave.Visible = false;
      // 
      // mnuSaveExit
      // 
      this.mnuSaveExit.ImageIndex = 285;
      resources.ApplyResources(this.mnuSaveExit, "mnuSaveExit");
      this.mnuSaveExit.Activate += new System.EventHandler(this.mnuSaveExit_Activate);
      // 
      // mnuClearConfiguration
      // 
      resources.ApplyResources(this.mnuClearConfiguration, "mnuClearConfiguration");
      this.mnuClearConfiguration.Activate += new System.EventHandler(this.mnuClearConfiguration_Activate);
      // 
      // mnuFileImport
      // 
      this.mnuFileImport.BeginGroup = true;
      this.mnuFileImport.ImageIndex = 3;
      resources.ApplyResources(this.mnuFileImport, "mnuFileImport");
      this.mnuFileImport.Activate += new System.EventHandler(this.mnuFileImport_Activate);
      // 
      // mnuExport
      // 
      this.mnuExport.ImageIndex = 5;
      resources.ApplyResources(this.mnuExport, "mnuExport");
      this.mnuExport.Activate += new System.EventHandler(this.mnuExport_Activate);
      // 
      // mnuExit
      // 
      this.mnuExit.BeginGroup = true;
      resources.ApplyResources(this.mnuExit, "mnuExit");
      this.mnuExit.Activate += new System.EventHandler(this.mnuExit_Activate);
      // 
      // mnuSensors
      // 
      this.mnuSensors.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuView,
            this.mnuRefresh,
            this.mnuAddSensorMain,
            this.mnuEditSensorMain,
            this.mnuRemoveSensorMain});
      resources.ApplyResources(this.mnuSensors, "mnuSensors");
      // 
      // mnuView
      // 
      this.mnuView.ImageIndex = 235;
      resources.ApplyResources(this.mnuView, "mnuView");
      this.mnuView.Activate += new System.EventHandler(this.btnToggleSensorView_Activate);
      // 
      // mnuRefresh
      // 
      this.mnuRefresh.ImageIndex = 287;
      resources.ApplyResources(this.mnuRefresh, "mnuRefresh");
      this.mnuRefresh.Activate += new System.EventHandler(this.btnRefresh_Activate);
      // 
      // mnuAddSensorMain
      // 
      this.mnuAddSensorMain.ImageIndex = 267;
      resources.ApplyResources(this.mnuAddSensorMain, "mnuAddSensorMain");
      this.mnuAddSensorMain.Activate += new System.EventHandler(this.mnuAddSensor_Click);
      // 
      // mnuEditSensorMain
      // 
      this.mnuEditSensorMain.ImageIndex = 275;
      resources.ApplyResources(this.mnuEditSensorMain, "mnuEditSensorMain");
      this.mnuEditSensorMain.Activate += new System.EventHandler(this.mnuEditSensor_Click);
      // 
      // mnuRemoveSensorMain
      // 
      this.mnuRemoveSensorMain.ImageIndex = 271;
      resources.ApplyResources(this.mnuRemoveSensorMain, "mnuRemoveSensorMain");
      this.mnuRemoveSensorMain.Activate += new System.EventHandler(this.mnuRemoveSensor_Click);
      // 
      // mnuAvailableTags
      // 
      this.mnuAvailableTags.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuAddJobTags,
            this.mnuAddAllTags,
            this.mnuAddSelectedTags});
      resources.ApplyResources(this.mnuAvailableTags, "mnuAvailableTags");
      this.mnuAvailableTags.Visible = true;
      // 
      // mnuAddJobTags
      // 
      this.mnuAddJobTags.ImageIndex = 309;
      resources.ApplyResources(this.mnuAddJobTags, "mnuAddJobTags");
      this.mnuAddJobTags.Activate += new System.EventHandler(this.mnuAddUserDefinedTags_Click);
      // 
      // mnuAddAllTags
      // 
      this.mnuAddAllTags.ImageIndex = 311;
      resources.ApplyResources(this.mnuAddAllTags, "mnuAddAllTags");
      this.mnuAddAllTags.Activate += new System.EventHandler(this.mnuAddAllTags_Click);
      // 
      // mnuAddSelectedTags
      // 
      this.mnuAddSelectedTags.ImageIndex = 307;
      resources.ApplyResources(this.mnuAddSelectedTags, "mnuAddSelectedTags");
      this.mnuAddSelectedTags.Activate += new System.EventHandler(this.mnuAddSelectedTags_Click);
      // 
      // mnuTags
      // 
      this.mnuTags.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuNewTagMain,
            this.mnuEditTagMain,
            this.mnuRemoveTagMain,
            this.mnuCopySelectedTags,
            this.mnuPasteTags,
            this.mnuSelectAllTags});
      resources.ApplyResources(this.mnuTags, "mnuTags");
      // 
      // mnuNewTagMain
      // 
      this.mnuNewTagMain.ImageIndex = 257;
      resources.ApplyResources(this.mnuNewTagMain, "mnuNewTagMain");
      this.mnuNewTagMain.Activate += new System.EventHandler(this.mnuNewTag_Click);
      // 
      // mnuEditTagMain
      // 
      this.mnuEditTagMain.ImageIndex = 265;
      resources.ApplyResources(this.mnuEditTagMain, "mnuEditTagMain");
      this.mnuEditTagMain.Activate += new System.EventHandler(this.mnuEditTag_Click);
      // 
      // mnuRemoveTagMain
      // 
      this.mnuRemoveTagMain.ImageIndex = 259;
      resources.ApplyResources(this.mnuRemoveTagMain, "mnuRemoveTagMain");
      this.mnuRemoveTagMain.Activate += new System.EventHandler(this.mnuRemoveTag_Click);
      // 
      // mnuCopySelectedTags
      // 
      this.mnuCopySelectedTags.ImageIndex = 15;
      resources.ApplyResources(this.mnuCopySelectedTags, "mnuCopySelectedTags");
      this.mnuCopySelectedTags.Activate += new System.EventHandler(this.mnuCopy_Activate);
      // 
      // mnuPasteTags
      // 
      this.mnuPasteTags.ImageIndex = 23;
      resources.ApplyResources(this.mnuPasteTags, "mnuPasteTags");
      this.mnuPasteTags.Activate += new System.EventHandler(this.mnuPaste_Activate);
      // 
      // mnuSelectAllTags
      // 
      resources.ApplyResources(this.mnuSelectAllTags, "mnuSelectAllTags");
      this.mnuSelectAllTags.Activate += new System.EventHandler(this.mnuSelectAll_Activate);
      // 
      // mnuOptions
      // 
      this.mnuOptions.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuGlobalLogin,
            this.mnuProtectConfiguration,
            this.mnuLaunchServerOnStartup,
            this.mnuShowServiceMonitorOnStartup,
            this.mnuLanguage});
      resources.ApplyResources(this.mnuOptions, "mnuOptions");
      this.mnuOptions.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.mnuOptions_BeforePopup);
      // 
      // mnuGlobalLogin
      // 
      this.mnuGlobalLogin.ImageIndex = 281;
      resources.ApplyResources(this.mnuGlobalLogin, "mnuGlobalLogin");
      this.mnuGlobalLogin.Activate += new System.EventHandler(this.mnuGlobalLogin_Activate);
      // 
      // mnuProtectConfiguration
      // 
      this.mnuProtectConfiguration.ImageIndex = 301;
      resources.ApplyResources(this.mnuProtectConfiguration, "mnuProtectConfiguration");
      this.mnuProtectConfiguration.Activate += new System.EventHandler(this.mnuProtectConfiguration_Activate);
      // 
      // mnuLaunchServerOnStartup
      // 
      this.mnuLaunchServerOnStartup.BeginGroup = true;
      this.mnuLaunchServerOnStartup.Checked = true;
      resources.ApplyResources(this.mnuLaunchServerOnStartup, "mnuLaunchServerOnStartup");
      this.mnuLaunchServerOnStartup.Activate += new System.EventHandler(this.mnuLaunchServerOnStartup_Activate);
      // 
      // mnuShowServiceMonitorOnStartup
      // 
      this.mnuShowServiceMonitorOnStartup.Checked = true;
      resources.ApplyResources(this.mnuShowServiceMonitorOnStartup, "mnuShowServiceMonitorOnStartup");
      this.mnuShowServiceMonitorOnStartup.Activate += new System.EventHandler(this.mnuShowServiceMonitorOnStartup_Activate);
      // 
      // mnuLanguage
      // 
      this.mnuLanguage.BeginGroup = true;
      this.mnuLanguage.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuDefault,
            this.mnuEnglish,
            this.mnuJapanese,
            this.mnuFrench,
            this.mnuGerman,
            this.mnuSpanish,
            this.mnuChinese,
            this.mnuKorean});
      resources.ApplyResources(this.mnuLanguage, "mnuLanguage");
      // 
      // mnuDefault
      // 
      this.mnuDefault.Checked = true;
      resources.ApplyResources(this.mnuDefault, "mnuDefault");
      this.mnuDefault.Activate += new System.EventHandler(this.mnuDefault_Activate);
      // 
      // mnuEnglish
      // 
      resources.ApplyResources(this.mnuEnglish, "mnuEnglish");
      this.mnuEnglish.Activate += new System.EventHandler(this.mnuEnglish_Activate);
      // 
      // mnuJapanese
      // 
      resources.ApplyResources(this.mnuJapanese, "mnuJapanese");
      this.mnuJapanese.Activate += new System.EventHandler(this.mnuJapanese_Activate);
      // 
      // mnuFrench
      // 
      resources.ApplyResources(this.mnuFrench, "mnuFrench");
      this.mnuFrench.Activate += new System.EventHandler(this.mnuFrench_Activate);
      // 
      // mnuGerman
      // 
      resources.ApplyResources(this.mnuGerman, "mnuGerman");
      this.mnuGerman.Activate += new System.EventHandler(this.mnuGerman_Activate);
      // 
      // mnuSpanish
      // 
      resources.ApplyResources(this.mnuSpanish, "mnuSpanish");
      this.mnuSpanish.Activate += new System.EventHandler(this.mnuSpanish_Activate);
      // 
      // mnuChinese
      // 
      resources.ApplyResources(this.mnuChinese, "mnuChinese");
      this.mnuChinese.Activate += new System.EventHandler(this.mnuChinese_Activate);
      // 
      // mnuKorean
      // 
      resources.ApplyResources(this.mnuKorean, "mnuKorean");
      this.mnuKorean.Activate += new System.EventHandler(this.mnuKorean_Activate);
      // 
      // mnuHelp
      // 
      this.mnuHelp.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuHelpFile});
      resources.ApplyResources(this.mnuHelp, "mnuHelp");
      // 
      // mnuHelpFile
      // 
      this.mnuHelpFile.ImageIndex = 159;
      resources.ApplyResources(this.mnuHelpFile, "mnuHelpFile");
      this.mnuHelpFile.Activate += new System.EventHandler(this.mnuHelpFile_Activate);
      // 
      // mnuTree
      // 
      this.mnuTree.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuAddSensor,
            this.mnuEditSensor,
            this.mnuRemoveSensor,
            this.mnuPasteTagsTree});
      resources.ApplyResources(this.mnuTree, "mnuTree");
      // 
      // mnuAddSensor
      // 
      this.mnuAddSensor.ImageIndex = 267;
      resources.ApplyResources(this.mnuAddSensor, "mnuAddSensor");
      this.mnuAddSensor.Activate += new System.EventHandler(this.mnuAddSensor_Click);
      // 
      // mnuEditSensor
      // 
      this.mnuEditSensor.ImageIndex = 275;
      resources.ApplyResources(this.mnuEditSensor, "mnuEditSensor");
      this.mnuEditSensor.Activate += new System.EventHandler(this.mnuEditSensor_Click);
      // 
      // mnuRemoveSensor
      // 
      this.mnuRemoveSensor.ImageIndex = 271;
      resources.ApplyResources(this.mnuRemoveSensor, "mnuRemoveSensor");
      this.mnuRemoveSensor.Activate += new System.EventHandler(this.mnuRemoveSensor_Click);
      // 
      // mnuPasteTagsTree
      // 
      this.mnuPasteTagsTree.ImageIndex = 23;
      resources.ApplyResources(this.mnuPasteTagsTree, "mnuPasteTagsTree");
      this.mnuPasteTagsTree.Activate += new System.EventHandler(this.mnuPaste_Activate);
      // 
      // mnuConfiguredTags
      // 
      this.mnuConfiguredTags.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuEditTag,
            this.mnuNewTag,
            this.mnuRemoveTag,
            this.mnuCopyTags,
            this.mnuPasteCopiedTags});
      resources.ApplyResources(this.mnuConfiguredTags, "mnuConfiguredTags");
      // 
      // mnuEditTag
      // 
      this.mnuEditTag.ImageIndex = 265;
      resources.ApplyResources(this.mnuEditTag, "mnuEditTag");
      this.mnuEditTag.Activate += new System.EventHandler(this.mnuEditTag_Click);
      // 
      // mnuNewTag
      // 
      this.mnuNewTag.ImageIndex = 257;
      resources.ApplyResources(this.mnuNewTag, "mnuNewTag");
      this.mnuNewTag.Activate += new System.EventHandler(this.mnuNewTag_Click);
      // 
      // mnuRemoveTag
      // 
      this.mnuRemoveTag.ImageIndex = 259;
      resources.ApplyResources(this.mnuRemoveTag, "mnuRemoveTag");
      this.mnuRemoveTag.Activate += new System.EventHandler(this.mnuRemoveTag_Click);
      // 
      // mnuCopyTags
      // 
      this.mnuCopyTags.ImageIndex = 15;
      resources.ApplyResources(this.mnuCopyTags, "mnuCopyTags");
      this.mnuCopyTags.Activate += new System.EventHandler(this.mnuCopy_Activate);
      // 
      // mnuPasteCopiedTags
      // 
      this.mnuPasteCopiedTags.ImageIndex = 23;
      resources.ApplyResources(this.mnuPasteCopiedTags, "mnuPasteCopiedTags");
      this.mnuPasteCopiedTags.Activate += new System.EventHandler(this.mnuPaste_Activate);
      // 
      // cbrTagList
      // 
      this.cbrTagList.Closable = false;
      this.cbrTagList.Controls.Add(this.cbrPanelTagList);
      resources.ApplyResources(this.cbrTagList, "cbrTagList");
      this.cbrTagList.DockLine = 2;
      this.cbrTagList.DrawActionsButton = false;
      this.cbrTagList.Flow = TD.SandBar.ToolBarLayout.Normal;
      this.cbrTagList.Guid = new System.Guid("d7a92699-2c4a-4709-aae1-76d6bf0b28bb");
      this.cbrTagList.MinimumSize = new System.Drawing.Size(400, 284);
      this.cbrTagList.Movable = false;
      this.cbrTagList.Name = "cbrTagList";
      this.mnuConfig.SetSandBarMenu((System.Windows.Forms.Control)(this.cbrTagList), this.mnuTags);
      this.cbrTagList.SelectedClientPanel = this.cbrPanelTagList;
      this.cbrTagList.Tearable = false;
      // 
      // cbrPanelTagList
      // 
      this.cbrPanelTagList.Controls.Add(this.ctlConfiguredTagList);
      this.cbrPanelTagList.Controls.Add(this.tbrConfiguredTags);
      resources.ApplyResources(this.cbrPanelTagList, "cbrPanelTagList");
      this.cbrPanelTagList.Name = "cbrPanelTagList";
      // 
      // ctlConfiguredTagList
      // 
      this.ctlConfiguredTagList.AllowDrop = true;
      this.ctlConfiguredTagList.AllowEdits = true;
      this.ctlConfiguredTagList.AutoSizeColumns = false;
      resources.ApplyResources(this.ctlConfiguredTagList, "ctlConfiguredTagList");
      this.ctlConfiguredTagList.DoubleBuffered = true;
      this.ctlConfiguredTagList.ErrorCondition = null;
      this.ctlConfiguredTagList.FullRowSelect = true;
      this.ctlConfiguredTagList.HideSelection = false;
      this.mImageSource.SetImageSource(this.ctlConfiguredTagList, Cognex.Explorer.ImageListType.Image16);
      this.ctlConfiguredTagList.JobTagIndex = 261;
      this.ctlConfiguredTagList.Name = "ctlConfiguredTagList";
      this.ctlConfiguredTagList.PredefinedTagIndex = 261;
      this.mnuConfig.SetSandBarMenu((System.Windows.Forms.Control)(this.ctlConfiguredTagList), this.mnuConfiguredTags);
      this.ctlConfiguredTagList.ShowUpdates = false;
      this.ctlConfiguredTagList.UseCompatibleStateImageBehavior = false;
      this.ctlConfiguredTagList.View = System.Windows.Forms.View.Details;
      this.ctlConfiguredTagList.TagListSelectionChanged += new Cognex.InSight.Opc.Controls.TagListSelectionChangedEventHandler(this.ctlConfiguredTagList_TagListSelectionChanged);
      this.ctlConfiguredTagList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ctlConfiguredTagList_ColumnClick);
      this.ctlConfiguredTagList.TagListContentsChanged += new Cognex.InSight.Opc.Controls.TagListContentsChangedEventHandler(this.ctlConfiguredTagList_TagListContentsChanged);
      // 
      // tbrConfiguredTags
      // 
      this.tbrConfiguredTags.DockLine = 1;
      this.tbrConfiguredTags.Guid = new System.Guid("a58634ba-c9a1-42fe-aeb7-461762cabd71");
      this.mImageSource.SetImageSource(this.tbrConfiguredTags, Cognex.Explorer.ImageListType.Image32);
      this.tbrConfiguredTags.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.btnNewTag,
            this.btnEditTag,
            this.btnRemoveTag,
            this.btnCopySelectedTags,
            this.btnPasteTags});
      resources.ApplyResources(this.tbrConfiguredTags, "tbrConfiguredTags");
      this.tbrConfiguredTags.Name = "tbrConfiguredTags";
      this.tbrConfiguredTags.Tearable = false;
      this.tbrConfiguredTags.TextAlign = TD.SandBar.ToolBarTextAlign.Right;
      // 
      // btnNewTag
      // 
      this.btnNewTag.ImageIndex = 257;
      resources.ApplyResources(this.btnNewTag, "btnNewTag");
      this.btnNewTag.Activate += new System.EventHandler(this.mnuNewTag_Click);
      // 
      // btnEditTag
      // 
      this.btnEditTag.ImageIndex = 265;
      resources.ApplyResources(this.btnEditTag, "btnEditTag");
      this.btnEditTag.Activate += new System.EventHandler(this.mnuEditTag_Click);
      // 
      // btnRemoveTag
      // 
      this.btnRemoveTag.BeginGroup = true;
      this.btnRemoveTag.ImageIndex = 259;
      resources.ApplyResources(this.btnRemoveTag, "btnRemoveTag");
      this.btnRemoveTag.Activate += new System.EventHandler(this.mnuRemoveTag_Click);
      // 
      // btnCopySelectedTags
      // 
      this.btnCopySelectedTags.BeginGroup = true;
      this.btnCopySelectedTags.ImageIndex = 15;
      resources.ApplyResources(this.btnCopySelectedTags, "btnCopySelectedTags");
      this.btnCopySelectedTags.Activate += new System.EventHandler(this.mnuCopy_Activate);
      // 
      // btnPasteTags
      // 
      this.btnPasteTags.ImageIndex = 23;
      resources.ApplyResources(this.btnPasteTags, "btnPasteTags");
      this.btnPasteTags.Activate += new System.EventHandler(this.mnuPaste_Activate);
      // 
      // stsBar
      // 
      resources.ApplyResources(this.stsBar, "stsBar");
      this.stsBar.Name = "stsBar";
      this.stsBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.stsPanelError});
      this.stsBar.ShowPanels = true;
      // 
      // stsPanelError
      // 
      this.stsPanelError.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
      resources.ApplyResources(this.stsPanelError, "stsPanelError");
      // 
      // openFileDialog1
      // 
      this.openFileDialog1.DefaultExt = "xml";
      resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
      // 
      // saveFileDialog1
      // 
      this.saveFileDialog1.DefaultExt = "xml";
      resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
      // 
      // splitContainer1
      // 
      resources.ApplyResources(this.splitContainer1, "splitContainer1");
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.cbrSensors);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
      // 
      // splitContainer2
      // 
      resources.ApplyResources(this.splitContainer2, "splitContainer2");
      this.splitContainer2.Name = "splitContainer2";
      // 
      // splitContainer2.Panel1
      // 
      this.splitContainer2.Panel1.Controls.Add(this.cbrAvailableTags);
      // 
      // splitContainer2.Panel2
      // 
      this.splitContainer2.Panel2.Controls.Add(this.cbrTagList);
      // 
      // ConfigDialog
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.splitContainer1);
      this.Controls.Add(this.topSandBarDock);
      this.Controls.Add(this.stsBar);
      this.HelpButton = true;
      this.MinimizeBox = false;
      this.Name = "ConfigDialog";
      this.ShowInTaskbar = false;
      this.Closing += new System.ComponentModel.CancelEventHandler(this.ConfigDialog_Closing);
      this.Load += new System.EventHandler(this.ConfigDialog_Load);
      this.cbrAvailableTags.ResumeLayout(false);
      this.containerBarClientPanel1.ResumeLayout(false);
      this.cbrSensors.ResumeLayout(false);
      this.cbrPanelSensors.ResumeLayout(false);
      this.topSandBarDock.ResumeLayout(false);
      this.cbrTagList.ResumeLayout(false);
      this.cbrPanelTagList.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.stsPanelError)).EndInit();
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.ResumeLayout(false);
      this.splitContainer2.Panel1.ResumeLayout(false);
      this.splitContainer2.Panel2.ResumeLayout(false);
      this.splitContainer2.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    #region Properties

    /// <summary>
    /// Write-only switch that sets all three toolbars to the 32 pixel list when true and to the 16
    /// pixel list when false; menus are left unchanged.
    /// </summary>
    public bool UseLargeIcons
    {
        set
        {
            if (value)
            {
                tbrSensorTree.ImageList = mImageSource.All_32x32;
                tbrAvailableTags.ImageList = mImageSource.All_32x32;
                tbrConfiguredTags.ImageList = mImageSource.All_32x32;
            }
            else
            {
                tbrSensorTree.ImageList = mImageSource.All_16x16;
                tbrAvailableTags.ImageList = mImageSource.All_16x16;
                tbrConfiguredTags.ImageList = mImageSource.All_16x16;
            }
        }
    }

    /// <summary>
    /// Gets or sets the OpcServerConfiguration to act upon.  Can be null.
    /// </summary>
    [
    DefaultValue(null),
    Browsable(false),
    ]
    public OpcServerConfiguration Subject
    {
        get
        {
            // The configuration itself lives in the controller; this property only passes it
            // through.
            return _Controller.Subject;
        }
        set
        {
            // Traces each assignment before the controller takes the new value.
            Trace.WriteLineIf(_ConfigSwitch.TraceInfo, "Subject", _TraceCategory);
            _Controller.Subject = value;
        }
    }
    #endregion

    #region IConfigDialog methods

    /// <summary>
    /// Displays the dialog modally, implemented explicitly here to insulate the actual
    /// dialog from the interface.
    /// </summary>
    /// <param name="owner">
    /// The owner object that takes modality away from other forms while this is up.
    /// </param>
    /// <returns>A DialogResult indicating whether or not the dialog appied or canceled its changes.</returns>
    System.Windows.Forms.DialogResult IConfigDialog.ShowDialog(System.Windows.Forms.IWin32Window owner)
    {
        // Calls Form.ShowDialog, so the returned value is whatever DialogResult holds when the
        // form closes.
        return ShowDialog(owner);
    }

    #endregion

    #region IConfigDialogView interface implementation

    public void ShowLanguageChangeRestartWarning(Language language)
    {
        // Inserts the localized name of the chosen language, looked up through GlobalResources,
        // into the LanguageChanged format. The box offers only OK, and its result is discarded.
        SolmetorMessageBox.Show(OpcControls.LanguageChangedWarning, string.Format(OpcControls.LanguageChanged, Resources.GlobalResources.GetString(language)), SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
    }

    /// <summary>
    /// Brings up a standard dialog requesting a response from the user.
    /// </summary>
    /// <param name="text">The text to display in the dialog</param>
    /// <param name="caption">The caption of the dialog</param>
    /// <param name="buttons">The buttons to show in the dialog</param>
    /// <param name="icon">The dialog's icon</param>
    /// <returns></returns>
    public SolmetorDialogResult GetDecision(string text, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon)
    {
        // Returns the user's choice unchanged so that the controller can branch on it.
        return SolmetorMessageBox.Show(text, caption, buttons, icon);
    }

    /// <summary>
    /// Enables/disables new tag features.
    /// </summary>
    public bool NewTagEnabled
    {
        set
        {
            // Covers the configured-tags toolbar button, its context item and the Tags menu item.
            btnNewTag.Enabled = value;
            // Enabling sets the lowest bit of the image index and disabling clears it, so each
            // item moves within an even/odd pair. For example, btnNewTag at 257 stays 257 when
            // enabled and becomes 256 when disabled, and repeating either call changes nothing.
            // Every enabling member below uses the same pattern.
            btnNewTag.ImageIndex = value ? btnNewTag.ImageIndex | 1 : btnNewTag.ImageIndex & ~1;
            mnuNewTag.Enabled = value;
            mnuNewTag.ImageIndex = value ? mnuNewTag.ImageIndex | 1 : mnuNewTag.ImageIndex & ~1;
            mnuNewTagMain.Enabled = value;
            mnuNewTagMain.ImageIndex = value ? mnuNewTagMain.ImageIndex | 1 : mnuNewTagMain.ImageIndex & ~1;
        }
    }

    /// <summary>
    /// Enables/disables edit tag features.
    /// </summary>
    public bool EditTagEnabled
    {
        set
        {
            // Covers the edit-tag toolbar button, its context item and the Tags menu item.
            btnEditTag.Enabled = value;
            btnEditTag.ImageIndex = value ? btnEditTag.ImageIndex | 1 : btnEditTag.ImageIndex & ~1;
            mnuEditTag.Enabled = value;
            mnuEditTag.ImageIndex = value ? mnuEditTag.ImageIndex | 1 : mnuEditTag.ImageIndex & ~1;
            mnuEditTagMain.Enabled = value;
            mnuEditTagMain.ImageIndex = value ? mnuEditTagMain.ImageIndex | 1 : mnuEditTagMain.ImageIndex & ~1;
        }
    }

    /// <summary>
    /// Enables/disables remove tag features.
    /// </summary>
    public bool RemoveTagEnabled
    {
        set
        {
            // Covers the remove-tag toolbar button, its context item and the Tags menu item.
            btnRemoveTag.Enabled = value;
            btnRemoveTag.ImageIndex = value ? btnRemoveTag.ImageIndex | 1 : btnRemoveTag.ImageIndex & ~1;
            mnuRemoveTag.Enabled = value;
            mnuRemoveTag.ImageIndex = value ? mnuRemoveTag.ImageIndex | 1 : mnuRemoveTag.ImageIndex & ~1;
            mnuRemoveTagMain.Enabled = value;
            mnuRemoveTagMain.ImageIndex = value ? mnuRemoveTagMain.ImageIndex | 1 : mnuRemoveTagMain.ImageIndex & ~1;
        }
    }

    /// <summary>
    /// Enables/disables copy tag features.
    /// </summary>
    public bool CopySelectedTagsEnabled
    {
        set
        {
            // Covers the Tags menu item, the toolbar button and the configured-tags context item.
            mnuCopySelectedTags.Enabled = value;
            mnuCopySelectedTags.ImageIndex = value ? mnuCopySelectedTags.ImageIndex | 1 : mnuCopySelectedTags.ImageIndex & ~1;
            btnCopySelectedTags.Enabled = value;
            btnCopySelectedTags.ImageIndex = value ? btnCopySelectedTags.ImageIndex | 1 : btnCopySelectedTags.ImageIndex & ~1;
            mnuCopyTags.Enabled = value;
            mnuCopyTags.ImageIndex = value ? mnuCopyTags.ImageIndex | 1 : mnuCopyTags.ImageIndex & ~1;
        }
    }

    /// <summary>
    /// Enables/disables select all tags features.
    /// </summary>
    public bool SelectAllTagsEnabled
    {
        set
        {
            // Only the enabled flag changes here, because this item has no image index in the
            // designer.
            mnuSelectAllTags.Enabled = value;
        }
    }
    /// <summary>
    /// Enables/disables paste tags features.
    /// </summary>
    public bool PasteTagsEnabled
    {
        set
        {
            // Covers all four paste entry points, including the one in the sensor tree's context
            // menu.
            mnuPasteTags.Enabled = value;
            mnuPasteTags.ImageIndex = value ? mnuPasteTags.ImageIndex | 1 : mnuPasteTags.ImageIndex & ~1;
            btnPasteTags.Enabled = value;
            btnPasteTags.ImageIndex = value ? btnPasteTags.ImageIndex | 1 : btnPasteTags.ImageIndex & ~1;
            mnuPasteTagsTree.Enabled = value;
            mnuPasteTagsTree.ImageIndex = value ? mnuPasteTagsTree.ImageIndex | 1 : mnuPasteTagsTree.ImageIndex & ~1;
            mnuPasteCopiedTags.Enabled = value;
            mnuPasteCopiedTags.ImageIndex = value ? mnuPasteCopiedTags.ImageIndex | 1 : mnuPasteCopiedTags.ImageIndex & ~1;
        }
    }

    /// <summary>
    /// Enables/disables sensor tree refresh idle.
    /// </summary>
    public bool RefreshEnabled
    {
        set
        {
            // Covers the toolbar button and the Sensors menu item that both refresh the tree.
            btnRefresh.Enabled = value;
            btnRefresh.ImageIndex = value ? btnRefresh.ImageIndex | 1 : btnRefresh.ImageIndex & ~1;
            mnuRefresh.Enabled = value;
            mnuRefresh.ImageIndex = value ? mnuRefresh.ImageIndex | 1 : mnuRefresh.ImageIndex & ~1;
        }
    }

    /// <summary>
    /// Enables/disables sensor tree view mode.
    /// </summary>
    public bool ViewEnabled
    {
        set
        {
            // Covers the toolbar button and the Sensors menu item that both toggle the view.
            btnToggleSensorView.Enabled = value;
            btnToggleSensorView.ImageIndex = value ? btnToggleSensorView.ImageIndex | 1 : btnToggleSensorView.ImageIndex & ~1;
            mnuView.Enabled = value;
            mnuView.ImageIndex = value ? mnuView.ImageIndex | 1 : mnuView.ImageIndex & ~1;
        }
    }

    /// <summary>
    /// Pushes/Pops the view toggle idle.
    /// </summary>
    [Browsable(false)]
    public bool ViewPushed
    {
        get
        {
            // Reads only the toolbar button; the setter keeps the menu item's check mark in step
            // with it.
            return btnToggleSensorView.Checked;
        }
        set
        {
            btnToggleSensorView.Checked = value;
            mnuView.Checked = value;
        }
    }

    /// <summary>
    /// Enables/disables sensor tree edits.
    /// </summary>
    public bool RemoveSensorEnabled
    {
        set
        {
            // Covers the toolbar button, the tree context item and the Sensors menu item.
            btnRemoveSensor.Enabled = value;
            btnRemoveSensor.ImageIndex = value ? btnRemoveSensor.ImageIndex | 1 : btnRemoveSensor.ImageIndex & ~1;
            mnuRemoveSensor.Enabled = value;
            mnuRemoveSensor.ImageIndex = value ? mnuRemoveSensor.ImageIndex | 1 : mnuRemoveSensor.ImageIndex & ~1;
            mnuRemoveSensorMain.Enabled = value;
            mnuRemoveSensorMain.ImageIndex = value ? mnuRemoveSensorMain.ImageIndex | 1 : mnuRemoveSensorMain.ImageIndex & ~1;
        }
    }

    /// <summary>
    /// Enables/disables sensor tree edits.
    /// </summary>
    public bool EditSensorEnabled
    {
        set
        {
            // Covers the toolbar button, the tree context item and the Sensors menu item.
            btnEditSensor.Enabled = value;
            btnEditSensor.ImageIndex = value ? btnEditSensor.ImageIndex | 1 : btnEditSensor.ImageIndex & ~1;
            mnuEditSensor.Enabled = value;
            mnuEditSensor.ImageIndex = value ? mnuEditSensor.ImageIndex | 1 : mnuEditSensor.ImageIndex & ~1;
            mnuEditSensorMain.Enabled = value;
            mnuEditSensorMain.ImageIndex = value ? mnuEditSensorMain.ImageIndex | 1 : mnuEditSensorMain.ImageIndex & ~1;
        }
    }

    /// <summary>
    /// Enables/disables sensor tree edits and ensures the correct text label.
    /// </summary>
    public void NewSensorEnabled(bool enabled, bool useDialog)
    {
        // Enables or disables the toolbar button, the tree context item and the Sensors menu item
        // together.
        btnAddSensor.Enabled = enabled;
        btnAddSensor.ImageIndex = enabled ? btnAddSensor.ImageIndex | 1 : btnAddSensor.ImageIndex & ~1;
        mnuAddSensor.Enabled = enabled;
        mnuAddSensor.ImageIndex = enabled ? mnuAddSensor.ImageIndex | 1 : mnuAddSensor.ImageIndex & ~1;
        mnuAddSensorMain.Enabled = enabled;
        mnuAddSensorMain.ImageIndex = enabled ? mnuAddSensorMain.ImageIndex | 1 : mnuAddSensorMain.ImageIndex & ~1;
        // Labels change only when enabling, so a disabled item keeps its previous label. The
        // main-menu item copies the context item's text, and the toolbar button's text is left as
        // it is.
        if(enabled)
        {
            mnuAddSensor.Text = useDialog ? _AddSensorUsingDialog : _AddSensorDirect;
            mnuAddSensorMain.Text = mnuAddSensor.Text;
        }
    }

    /// <summary>
    /// Enables/disables save features.
    /// </summary>
    public bool SaveEnabled
    {
        set
        {
            // mnuSave is hidden by the designer but is still toggled. mnuSaveExit.Enabled also
            // decides whether ConfigDialog_Closing asks to save.
            mnuSave.Enabled = value;
            mnuSave.ImageIndex = value ? mnuSave.ImageIndex | 1 : mnuSave.ImageIndex & ~1;
            mnuSaveExit.Enabled = value;
            mnuSaveExit.ImageIndex = value ? mnuSaveExit.ImageIndex | 1 : mnuSaveExit.ImageIndex & ~1;
        }
    }

    /// <summary>
    /// Select the correct language button on loading
    /// </summary>
    /// <param name="language"></param>
    public void SetLanguage(Language language)
    {
        // Marks the menu item matching the stored language. There is no default branch, so an
        // unlisted value leaves the current marks, which start with mnuDefault checked.
        switch(language)
        {
            case Language.English:
                SetLanguageSelection(mnuEnglish);
                break;

            case Language.German:
                SetLanguageSelection(mnuGerman);
                break;

            case Language.Spanish:
                SetLanguageSelection(mnuSpanish);
                break;

            case Language.French:
                SetLanguageSelection(mnuFrench);
                break;

            case Language.Chinese:
                SetLanguageSelection(mnuChinese);
                break;

            case Language.Korean:
                SetLanguageSelection(mnuKorean);
                break;

            case Language.Japanese:
                SetLanguageSelection(mnuJapanese);
                break;

            case Language.Default:
                SetLanguageSelection(mnuDefault);
                break;
        }
    }


    /// <summary>
    /// Only the menu check mark is stored here; mnuOptions_BeforePopup overwrites it from the
    /// service each time the Options menu opens.
    /// </summary>
    public bool LaunchServerOnStartupChecked
    {
        get
        {
            return mnuLaunchServerOnStartup.Checked;
        }
        set
        {
            mnuLaunchServerOnStartup.Checked = value;
        }
    }

    /// <summary>
    /// Only the menu check mark is stored here; mnuOptions_BeforePopup overwrites it from the tray
    /// controller each time the Options menu opens.
    /// </summary>
    public bool ShowServiceMonitorOnStartupChecked
    {
        get
        {
            return mnuShowServiceMonitorOnStartup.Checked;
        }
        set
        {
            mnuShowServiceMonitorOnStartup.Checked = value;
        }
    }

    #endregion
	#region Event Handlers
    /// <summary>
    /// Handles saving and closing the dialog.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mnuSaveExit_Activate(object sender, EventArgs e)
    {
        // Closes only if the controller reports a successful save; otherwise the dialog stays
        // open. Setting OK before Close makes ConfigDialog_Closing skip its save prompt.
        if(_Controller.OnSave())
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    /// <summary>
    /// Cancels any changes and closes the dialog.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mnuExit_Activate(object sender, EventArgs e)
    {
        // With the result at Cancel, ConfigDialog_Closing may still prompt when save is enabled,
        // and it can turn the result into OK or stop the close.
        DialogResult = DialogResult.Cancel;
        Close();
    }

    /// <summary>
    /// Handles selection changes made to the sensors tree.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ctlSensorsTree_SensorSelectionChanged(object sender, Cognex.InSight.Opc.Controls.SensorsTreeEventArgs e)
    {
        // The event arguments go to the controller unchanged, and the controller updates the view
        // from them.
        _Controller.OnSensorSelectionChanged(e);
    }

    #region Sensor Event Handlers
    /// <summary>
    /// Sensor View Tool Bar Event Handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tbrSensorTree_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
    {
        if(e.Button.Tag != null)
        {
            System.Windows.Forms.MenuItem menuToExecute = e.Button.Tag as System.Windows.Forms.MenuItem;
            menuToExecute.PerformClick();
        }
        else if(e.Button.Equals(btnRefresh))
        {
            ctlSensorsTree.NetworkMonitorRefresh();
        }
        else if(e.Button.Equals(btnToggleSensorView))
        {
            _Controller.OnView();
        }
    }

    /// <summary>
    /// Adds a new sensor configuration.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mnuAddSensor_Click(object sender, EventArgs e)
    {
        // Shared by the toolbar button, the Sensors menu item and the tree context item.
        _Controller.OnAddSensor();
    }

    /// <summary>
    /// Edits the selected sensor's configuration properties.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mnuEditSensor_Click(object sender, EventArgs e)
    {
        // Shared by the toolbar button, the Sensors menu item and the tree context item.
        _Controller.OnEditSensor();
    }

    /// <summary>
    /// Removes the selected sensor's configuration.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mnuRemoveSensor_Click(object sender, EventArgs e)
    {
        // Shared by the toolbar button, the Sensors menu item and the tree context item.
        _Controller.OnRemoveSelectedSensor();
    }
    #endregion

    #region Configured Tags Event Handlers
    /// <summary>
    /// Adds a new tag configuration and allows the user to edit its properties
    /// before adding it to the configured tag list.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mnuNewTag_Click(object sender, EventArgs e)
    {
        // Shared by the toolbar button, the Tags menu item and the configured-tags context item.
        _Controller.OnAddNewTag();
    }

    /// <summary>
    /// Removes the selected tags in the configured tag list.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mnuRemoveTag_Click(object sender, EventArgs e)
    {
        // Shared by the toolbar button, the Tags menu item and the configured-tags context item.
        _Controller.OnRemoveSelectedTags();
    }
    #endregion

    #region Available Tags Event Handlers
    /// <summary>
    /// Adds the selected tags from the available tags list to the configured tag list.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mnuAddSelectedTags_Click(object sender, EventArgs e)
    {
        // Only the selected rows are passed, via TagGroup.SelectedTags.
        _Controller.OnAddAvailableTags(TagGroup.SelectedTags);
    }

    /// <summary>
    /// Adds all tags from the available tags list to the configured tag list.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mnuAddAllTags_Click(object sender, EventArgs e)
    {
        // Every row of the available list is passed, via TagGroup.AllTags.
        _Controller.OnAddAvailableTags(TagGroup.AllTags);
    }

    /// <summary>
    /// Adds only user defined tags from the available tags list to the configured tag list.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mnuAddUserDefinedTags_Click(object sender, EventArgs e)
    {
        // Wired to the add-job-tags button and menu item, which
        // ctlAvailableTagList_TagListRefreshed enables only while JobTagCount is above zero.
        _Controller.OnAddAvailableTags(TagGroup.UserDefinedTags);
    }
    #endregion

    #region configuredTagList ListView Event Handlers
    /// <summary>
    /// Enables/Disables controls in response to changes in the configured tag list view.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ctlConfiguredTagList_TagListSelectionChanged(object sender, Cognex.InSight.Opc.Controls.TagListSelectionChangedEventArgs e)
    {
        // The controller uses the selection arguments to drive the edit, remove and copy enabling
        // members above.
        _Controller.OnTagListSelectionChanged(e);
    }

    /// <summary>
    /// Handles configured tag list changed events.
    /// </summary>
    /// <param name="sender"></param>
    private void ctlConfiguredTagList_TagListContentsChanged(object sender)
    {
        // The controller reacts to every change in the configured list's contents.
        _Controller.OnConfiguredTagListChanged();
    }

    /// <summary>
    /// Edits the cell value of the selected tag configuration in the configured tag list.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void mnuEditTag_Click(object sender, EventArgs e)
    {
        // Shared by the toolbar button, the Tags menu item and the configured-tags context item.
        _Controller.OnEditTagProperties();
    }
    #endregion

  private void btnRefresh_Activate(object sender, System.EventArgs e)
  {
    // Shared by the toolbar button and the Sensors menu item; it calls the tree directly rather
    // than going through the controller.
    ctlSensorsTree.NetworkMonitorRefresh();
  }

  private void btnToggleSensorView_Activate(object sender, System.EventArgs e)
  {
    // Shared by the toolbar button and the Sensors menu item; the controller decides the new view
    // state.
    _Controller.OnView();
  }

  /// <summary>
  /// Handles the case where the tagList wants to add tags but there are no sensors configured.
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  private void ctlAvailableTagList_NoSensorOnAdd(object sender, AvailableTagListNoSensorOnAddEventArgs e)
  {
    // Sends the user to the tree's own add-sensor path directly, not through the controller.
    ctlSensorsTree.AddSensor();
  }

  /// <summary>
  /// Checks errors and prompts user to saves before closing the dialog.
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  private void ConfigDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
  {
      // Prompts only while save is enabled and the result is Cancel, as set by mnuExit or by the
      // close box of a modal form. Save-and-exit has already set OK, so it skips the prompt.
      if(mnuSaveExit.Enabled && DialogResult == DialogResult.Cancel)
      {
    	  // Yes saves, No discards, and Cancel keeps the dialog open.
    	  switch (SolmetorMessageBox.Show(OpcControls.ConfigSavePrompt, OpcControls.ServerTitle, SolmetorMessageBoxButtons.YesNoCancel, SolmetorMessageBoxIcons.Warning))
    	  {
            case SolmetorDialogResult.Yes:
                // If the save fails, the close is cancelled so the user stays in the dialog with
                // the changes intact.
                if(_Controller.OnSave())
                {
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    e.Cancel = true;
                }
    	      break;

    	    case SolmetorDialogResult.No:
    	      // The result stays Cancel, so the caller sees the changes as discarded.
    	      DialogResult = DialogResult.Cancel;
    	      break;

    	    case SolmetorDialogResult.Cancel:
    	      // A cancelled close also skips the layout saving below.
    	      e.Cancel = true;
    	      break;

        }
      }
      
      // Layout is saved on every close that goes ahead, whether after a save, after No, or with
      // nothing to save.
      if(!e.Cancel)
      {
          // Restoring the normal state first means any size and location read from the form
          // afterwards are those of the normal window.
          WindowState = FormWindowState.Normal;
          // A fresh settings object built from this form replaces the stored one in Options, so
          // entries from an earlier session do not carry over.
          DialogSettings settings = Internal.RuntimeController.Options.ConfigDialogSettings = new DialogSettings(this);
          settings.AddLayoutValue(splitContainer1.Name, splitContainer1.SplitterDistance);
          settings.AddLayoutValue(splitContainer2.Name, splitContainer2.SplitterDistance);
          foreach(ColumnHeader avc in ctlAvailableTagList.Columns)
          {
              // Keys are the control name plus the column index, for example
              // "ctlAvailableTagList0". Invariant culture keeps them identical to the keys
              // ConfigDialog_Load looks up.
              settings.AddLayoutValue(ctlAvailableTagList.Name + avc.Index.ToString(CultureInfo.InvariantCulture), avc.Width);
          }
          foreach(ColumnHeader cvc in ctlConfiguredTagList.Columns)
          {
              settings.AddLayoutValue(ctlConfiguredTagList.Name + cvc.Index.ToString(CultureInfo.InvariantCulture), cvc.Width);
          }
      }
  }

  private void ctlAvailableTagList_ErrorStateChanged(object sender, Cognex.InSight.Opc.Controls.SensorStatusChangedEventArgs e)
  {
    // Receives both the available list's ErrorStateChanged and the sensor tree's
    // SensorsTreeStatusChanged, so the panel shows whichever reported last, prefixed with a space.
    stsPanelError.Text = " " + e.StatusMessage;
  }

  private void mnuClearConfiguration_Activate(object sender, System.EventArgs e)
  {
    // The configuration is cleared only when the user answers OK; Cancel or closing the box leaves
    // it untouched.
    System.Windows.Forms.DialogResult res = System.Windows.Forms.MessageBox.Show(this, OpcControls.ClearConfiguration_Message, OpcControls.ClearConfiguration_Caption, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question); 
    if(res == System.Windows.Forms.DialogResult.OK)
    {
      _Controller.OnClearConfiguration();
    }
  }

  private void ctlAvailableTagList_TagListRefreshed(object sender, TagListRefreshedEventArgs e)
  {
      // Each pair follows its count. For example, TotalTagCount 5, SelectedCount 0 and JobTagCount
      // 2 enable add-all and add-job and disable add-selected. The menu images follow the matching
      // button's Enabled value, which is the same test.
      btnAddAllTags.Enabled = e.TotalTagCount > 0;
      btnAddAllTags.ImageIndex = btnAddAllTags.Enabled ? btnAddAllTags.ImageIndex | 1 : btnAddAllTags.ImageIndex & ~1;
      mnuAddAllTags.Enabled = e.TotalTagCount > 0;
      mnuAddAllTags.ImageIndex = btnAddAllTags.Enabled ? mnuAddAllTags.ImageIndex | 1 : mnuAddAllTags.ImageIndex & ~1;
      btnAddSelectedTags.Enabled = e.SelectedCount > 0;
      btnAddSelectedTags.ImageIndex = btnAddSelectedTags.Enabled ? btnAddSelectedTags.ImageIndex | 1 : btnAddSelectedTags.ImageIndex & ~1;
      mnuAddSelectedTags.Enabled = e.SelectedCount > 0;
      mnuAddSelectedTags.ImageIndex = btnAddSelectedTags.Enabled ? mnuAddSelectedTags.ImageIndex | 1 : mnuAddSelectedTags.ImageIndex & ~1;
      btnAddJobTags.Enabled = e.JobTagCount > 0;
      btnAddJobTags.ImageIndex = btnAddJobTags.Enabled ? btnAddJobTags.ImageIndex | 1 : btnAddJobTags.ImageIndex & ~1;
      mnuAddJobTags.Enabled = e.JobTagCount > 0;
      mnuAddJobTags.ImageIndex = btnAddJobTags.Enabled ? mnuAddJobTags.ImageIndex | 1 : mnuAddJobTags.ImageIndex & ~1;
  }

  /// <summary>
  /// Sort flag per column of the available list. Its length of 2 bounds the column indices this
  /// list's handler can index.
  /// </summary>
  private readonly bool[] _AvailableColumnOrder;
  /// <summary>
  /// Column the last header click on the available list applied to.
  /// </summary>
  private int _LastAvailableColumnSorted;
  
  /// <summary>
  /// Sort flag per column of the configured list. Its length of 3 bounds the column indices this
  /// list's handler can index.
  /// </summary>
  private readonly bool[] _ConfiguredColumnOrder;
  /// <summary>
  /// Column the last header click on the configured list applied to.
  /// </summary>
  private int _LastConfiguredColumnSorted;

  /// <summary>
  /// Handles clicking on the available tag list column header.
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  private void ctlAvailableTagList_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
  {
    // The sender is the list whose header was clicked.
    ListView view = sender as ListView;
    int column = e.Column;

    bool order = true;
    // A repeat click on the same column flips its flag, while a click on a new column resets it to
    // true. For example, clicking column 1 gives true, clicking it again gives false, and clicking
    // column 0 then gives true.
    if (column == _LastAvailableColumnSorted)
    {
      order = !_AvailableColumnOrder[column];
    }
    _AvailableColumnOrder[column] = order;

    _LastAvailableColumnSorted = column;      

    // Assigning a new comparer makes the ListView re-sort its items with the chosen column and
    // flag.
    view.ListViewItemSorter = new ListViewItemComparer(column, order);
  }

  /// <summary>
  /// Handles Sorting of a ConfiguredTagList by column.
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  private void ctlConfiguredTagList_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
  {
      // Same toggle scheme as the available list, using the configured list's own three flags.
      ListView view = sender as ListView;
      int column = e.Column;

      bool order = true;
      // A repeat click flips the stored flag, while a new column starts again at true.
      if (column == _LastConfiguredColumnSorted)
      {
        order = !_ConfiguredColumnOrder[column];
      }
      _ConfiguredColumnOrder[column] = order;

      _LastConfiguredColumnSorted = column;      

      // Assigning the comparer re-sorts the configured list at once.
      view.ListViewItemSorter = new ListViewItemComparer(column, order);
  }

  #endregion
  #region Settings Handling
  private void ConfigDialog_Load(object sender, EventArgs e)
  {
    // Runs once when the form loads, before it is first shown.
    Trace.WriteLineIf(_ConfigSwitch.TraceInfo, "ConfigDialog_Load", _TraceCategory);
    // With no stored settings the form simply centers on its parent.
    if(Internal.RuntimeController.Options.ConfigDialogSettings != null)
    {
        try
        {
      SuspendLayout();

      // Manual placement is needed for the stored Location below to take effect.
      StartPosition = FormStartPosition.Manual;

      // Set the proper button image on load
      if(Internal.RuntimeController.Options.EncryptedConfigurationLaunchPassword == string.Empty)
      {
        // Only an exactly empty string counts as unprotected; any other value, null included,
        // shows the locked image.
        mnuProtectConfiguration.ImageIndex = _UnlockedIndex;
      }
      else
      {
        mnuProtectConfiguration.ImageIndex = _LockedIndex;
      }

      DialogSettings configDialgoSettings = Internal.RuntimeController.Options.ConfigDialogSettings;
      // Restores the bounds and window state captured by the last close that went ahead.
      ClientSize = configDialgoSettings.ClientSize;
      Location = configDialgoSettings.Location;
      WindowState = configDialgoSettings.WindowState;
      // Load layout values
      ListDictionary layoutValues = configDialgoSettings.LayoutValues;
      // Each splitter key is optional, and a missing one keeps the designer's position.
      if(layoutValues.Contains(splitContainer1.Name))
      {
          // Values are cast to int as ConfigDialog_Closing stored them; anything else throws and
          // lands in the catch below.
          splitContainer1.SplitterDistance = (int)layoutValues[splitContainer1.Name];
      }
      if(layoutValues.Contains(splitContainer2.Name))
      {
          splitContainer2.SplitterDistance = (int)layoutValues[splitContainer2.Name];
      }
      // A null or empty toolbar layout is skipped, leaving the designer layout.
      if(configDialgoSettings.SandBarLayout != null && configDialgoSettings.SandBarLayout != string.Empty)
      {
          sandBarManager1.SetLayout(configDialgoSettings.SandBarLayout);
      }
      // Stops at the first missing column key, so that column and every later one keep their
      // designer widths.
      foreach(ColumnHeader avc in ctlAvailableTagList.Columns)
      {
          if(!layoutValues.Contains(ctlAvailableTagList.Name + avc.Index.ToString(CultureInfo.InvariantCulture)))
          {
              break;
          }
          avc.Width = (int)layoutValues[ctlAvailableTagList.Name + avc.Index.ToString(CultureInfo.InvariantCulture)];
      }
      // Same restore for the configured list, stopping at its first missing key.
      foreach(ColumnHeader cvc in ctlConfiguredTagList.Columns)
      {
          if(!layoutValues.Contains(ctlConfiguredTagList.Name + cvc.Index.ToString(CultureInfo.InvariantCulture)))
          {
              break;
          }
          Trace.WriteLineIf(_ConfigSwitch.TraceInfo, "ConfigDialog_Load" + ctlAvailableTagList.Name + cvc.Index.ToString(CultureInfo.InvariantCulture), _TraceCategory);
          cvc.Width = (int)layoutValues[ctlConfiguredTagList.Name + cvc.Index.ToString(CultureInfo.InvariantCulture)];
      }

      ResumeLayout();
      // These need to be set after resume layout, otherwise the two settings above get overridden.
      if(layoutValues.Contains(splitContainer1.Name))
      {
          splitContainer1.SplitterDistance = (int)layoutValues[splitContainer1.Name];
      }
      if(layoutValues.Contains(splitContainer2.Name))
      {
          splitContainer2.SplitterDistance = (int)layoutValues[splitContainer2.Name];
      }
        }
        catch(Exception ex)
        {
    // Dropping the stored settings makes the next open take the centered path. The message
    // includes the full exception text, and the dialog is then closed.
    Internal.RuntimeController.Options.ConfigDialogSettings = null;
    SolmetorMessageBox.Show(OpcControls.ConfigLayoutCorrupt + "\n" + ex.ToString(), OpcControls.ServerTitle, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
    Close();
        }
    }
    else
    {
        // Centering applies only when no layout has been stored yet or the stored one was
        // discarded.
        StartPosition = FormStartPosition.CenterParent;
    }
  }

  #endregion

  #region Settings Handling

  /// <summary>
  /// Switch named "ConfigDialog" whose level comes from the application's trace configuration;
  /// TraceInfo is true at the Info and Verbose levels.
  /// </summary>
  private static readonly TraceSwitch _ConfigSwitch = new TraceSwitch("ConfigDialog", "Trace Level");

  #endregion
  #region Server Options
  private void mnuGlobalLogin_Activate(object sender, System.EventArgs e)
  {
    Trace.WriteLineIf(_ConfigSwitch.TraceInfo, "mnuGlobalLogin_Activate", _TraceCategory);
    // The login dialog gets its own stored settings and works directly on the shared Options
    // object.
    LogonDialog dlg = new LogonDialog(Internal.RuntimeController.Options.LogonDialogSettings);
    dlg.Subject = Internal.RuntimeController.Options;
    // The result is not inspected, and the dialog is disposed as soon as it returns.
    dlg.ShowDialog();
    dlg.Dispose();
  }

  private void mnuProtectConfiguration_Activate(object sender, System.EventArgs e)
  {
    Trace.WriteLineIf(_ConfigSwitch.TraceInfo, "mnuProtectConfiguration_Activate", _TraceCategory);
    // The password dialog edits the shared Options object in place.
    PasswordDialog dlg = new PasswordDialog(Internal.RuntimeController.Options.PasswordDialogSettings);
    dlg.Subject = Internal.RuntimeController.Options;
    dlg.ShowDialog();
    // The dialog is disposed once it returns, before the lock image is refreshed.
    dlg.Dispose();

    // The image is recomputed after every use of the dialog, using the same empty-string test as
    // ConfigDialog_Load.
    if(Internal.RuntimeController.Options.EncryptedConfigurationLaunchPassword == string.Empty)
    {
      mnuProtectConfiguration.ImageIndex = _UnlockedIndex;
    }
    else
    {
      mnuProtectConfiguration.ImageIndex = _LockedIndex;
    }
  }

  #region mnuEditTagList

  private void mnuCopy_Activate(object sender, System.EventArgs e)
  {
    Trace.WriteLineIf(_ConfigSwitch.TraceInfo, "mnuCopy_Activate", _TraceCategory);
    // Shared by the Tags menu item, the toolbar button and the configured-tags context item.
    _Controller.OnCopySelectedTags();
  }

  private void mnuPaste_Activate(object sender, System.EventArgs e)
  {
    Trace.WriteLineIf(_ConfigSwitch.TraceInfo, "mnuPaste_Activate", _TraceCategory);
    // Shared by four items: the Tags menu, the toolbar, the sensor tree context menu and the
    // configured-tags context menu.
    _Controller.OnPasteTags();
  }

  private void mnuSelectAll_Activate(object sender, System.EventArgs e)
  {
    Trace.WriteLineIf(_ConfigSwitch.TraceInfo, "mnuSelectAll_Activate", _TraceCategory);
    // Reached only from the Tags menu item.
    _Controller.OnSelectAllTags();
  }
  #endregion

  #region Language methods
  private void SetLanguageSelection(TD.SandBar.MenuButtonItem button)
  {
      // Clearing all eight before checking one leaves exactly one language marked, like a radio
      // group.
      mnuDefault.Checked = false;
      mnuEnglish.Checked = false;
      mnuJapanese.Checked = false;
      mnuGerman.Checked = false;
      mnuChinese.Checked = false;
      mnuFrench.Checked = false;
      mnuKorean.Checked = false;
      mnuSpanish.Checked = false;
      button.Checked = true;
  }

  private void mnuGerman_Activate(object sender, System.EventArgs e)
  {
    // Each language handler moves the check mark first and then passes the matching Language value
    // to the controller.
    SetLanguageSelection(mnuGerman);
    _Controller.OnLanguageChanged(Language.German);
  }

  private void mnuDefault_Activate(object sender, System.EventArgs e)
  {
    SetLanguageSelection(mnuDefault);
    _Controller.OnLanguageChanged(Language.Default);
  }

  private void mnuEnglish_Activate(object sender, System.EventArgs e)
  {
    SetLanguageSelection(mnuEnglish);
    _Controller.OnLanguageChanged(Language.English);
  }

  private void mnuJapanese_Activate(object sender, System.EventArgs e)
  {
    SetLanguageSelection(mnuJapanese);
    _Controller.OnLanguageChanged(Language.Japanese);
  }

  private void mnuFrench_Activate(object sender, System.EventArgs e)
  {
    SetLanguageSelection(mnuFrench);
    _Controller.OnLanguageChanged(Language.French);
  }

  private void mnuSpanish_Activate(object sender, System.EventArgs e)
  {
    SetLanguageSelection(mnuSpanish);
    _Controller.OnLanguageChanged(Language.Spanish);
  }

  private void mnuChinese_Activate(object sender, System.EventArgs e)
  {
    SetLanguageSelection(mnuChinese);
    _Controller.OnLanguageChanged(Language.Chinese);
  }

  private void mnuKorean_Activate(object sender, System.EventArgs e)
  {
    SetLanguageSelection(mnuKorean);
    _Controller.OnLanguageChanged(Language.Korean);
  }
  #endregion

  #region PDF display

  private void mnuHelpFile_Activate(object sender, System.EventArgs e)
  {
    // The help file name is a localized resource, resolved under Documentation\Help next to the
    // executable and opened at its table of contents.
    System.Windows.Forms.Help.ShowHelp(this, System.Windows.Forms.Application.StartupPath + @"\Documentation\Help\" + OpcControls.HelpFile, System.Windows.Forms.HelpNavigator.TableOfContents, null);
  }
  #endregion

  #region File Operations
  private void mnuFileImport_Activate(object sender, System.EventArgs e)
  {
    // Nothing happens unless the user confirms a file in the open dialog.
    DialogResult res = openFileDialog1.ShowDialog(this);
    if (res == DialogResult.OK)
    {
        try 
        {
          // The controller's subject is replaced only after ReadConfig returns. If it throws, the
          // current configuration stays and the exception message is shown.
          OpcServerConfiguration config = OpcServerConfiguration.ReadConfig(openFileDialog1.FileName);
          _Controller.Subject = config;
        }
        catch (Exception ex)
        {
          System.Windows.Forms.MessageBox.Show(this, OpcControls.LoadConfigError + ex.Message, OpcControls.ImportConfiguration, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
        }
    }
  }

  private void mnuExport_Activate(object sender, System.EventArgs e)
  {
    // Nothing happens unless the user confirms a file name in the save dialog.
    DialogResult res = saveFileDialog1.ShowDialog(this);
    if (res == DialogResult.OK)
    {
          
      try
      {
          // Writes the controller's current subject. A non-success status is reported through its
          // localized text, and a thrown exception through its message.
          StatusDetail status = _Controller.Subject.WriteConfig(saveFileDialog1.FileName);
          if (status != StatusDetail.Success)
          {
            System.Windows.Forms.MessageBox.Show(this, OpcControls.SaveConfigError + GlobalResources.GetString(status), OpcControls.ImportConfiguration, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
          }
      }
      catch(Exception ex)
      {
        System.Windows.Forms.MessageBox.Show(this, OpcControls.SaveConfigError + ex.Message, OpcControls.ImportConfiguration, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
      }
    }
  }
  #endregion

  private void mnuLaunchServerOnStartup_Activate(object sender, System.EventArgs e)
  {
    // The controller handles the toggle; the check mark is refreshed from the service the next
    // time the Options menu opens.
    _Controller.OnLaunchServerOnStartupChanged();
  }

  private void mnuShowServiceMonitorOnStartup_Activate(object sender, System.EventArgs e)
  {
    // The controller handles the toggle; the check mark is refreshed from the tray controller the
    // next time the Options menu opens.
    _Controller.OnShowServiceMonitorOnStartupChanged();
  }

  private void mnuOptions_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
  {
    // Controller has no idea of the actual start up mode of the service, so 
    // it will not be able to adjust accordingly. Therefore, we adjust the state of the menu
    // "manually" here.
    try 
    {
      // Checked only for Automatic; every other start mode clears the mark.
      LaunchServerOnStartupChecked = (OpcServiceMonitor.StartupMode == ServiceStartMode.Automatic);
    }
    catch (Exception) 
    {
      // The service might not be installed on the system. Whatever we do in this case, we leave the current state of the menu
      // item untouched. It will not have any meaningful effect anyway.
    }

    try
    {
      // The check mark follows the value reported by OpcTrayIconController.
      ShowServiceMonitorOnStartupChecked = OpcTrayIconController.ServiceMonitorEnabled;
    }
    catch (Exception)
    {
      // If the monitor state can't be read, the current state of the menu item is left untouched.
    }
  }

    #endregion

    #region ISandBarDialogSettings Members
    /// <summary>
    /// Toolbar layout as the SandBar manager's own string; ConfigDialog_Load applies a stored value
    /// only when it is non-empty.
    /// </summary>
    public string SandBarLayout
    {
        get
        {
            return sandBarManager1.GetLayout();
        }
        set
        {
            sandBarManager1.SetLayout(value);
        }
    }

    #endregion

    /// <summary>
    /// Explicit member that forwards to the form's ClientSize.
    /// </summary>
    System.Drawing.Size ISandBarDialogSettings.ClientSize
    {
        get
        {
            return ClientSize;
        }
        set
        {
            ClientSize = value;
        }
    }

    /// <summary>
    /// Explicit member that forwards to the form's Location.
    /// </summary>
    System.Drawing.Point ISandBarDialogSettings.Location
    {
        get
        {
            return Location;
        }
        set
        {
            Location = value;
        }
    }

    /// <summary>
    /// Explicit member that forwards to the form's WindowState; ConfigDialog_Closing sets it to
    /// Normal before capturing settings.
    /// </summary>
    FormWindowState ISandBarDialogSettings.WindowState
    {
        get
        {
            return WindowState;
        }
        set
        {
            WindowState = value;
        }
    }
}
}
