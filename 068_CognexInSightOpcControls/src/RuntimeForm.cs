/*
 * Hosts the runtime window of an OPC server: a sensor tree, a configured tag list and an event log
 * sit inside docked bars, with menus, toolbars and a status bar around them. The form is a thin
 * view. User actions go to a RuntimeController created in the constructor, and the controller
 * pushes state back through the public setters, which enable items, check items and set status
 * text. Window bounds, bar layout, splitter position, column widths and icon size are restored
 * from RuntimeController.Options in the Load handler and written back in the Closing handler.
 * Between those two, the Resize handler keeps the normal-state size and location current.
 */
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Globalization;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Permissions;
using Cognex.InSight.Opc.Controls.Internal;
using Cognex.Explorer;


namespace Cognex.InSight.Opc.Controls
{
    /// <summary>
    /// The class implements IRuntimeView so the controller can drive it only through the setters
    /// and methods below, and ISynchronizeInvoke so callers can marshal work onto the form's thread
    /// through the base Control members.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Cognex.Analyzers.CommonCategory", "COGT011")]
    public class RuntimeForm : System.Windows.Forms.Form, IRuntimeView, ISynchronizeInvoke
    {
        /// <summary>
        /// The name under which the trace switch below is looked up, which lets its level be set
        /// from the application's diagnostics configuration.
        /// </summary>
        private static String _TraceCategory = "RuntimeForm";
        static private readonly TraceSwitch _RuntimeFormSwitch = new TraceSwitch(_TraceCategory, "Trace Level");

        /// <summary>
        /// The window layout is restored in InitialRestore, which is called from the form load event
        /// before the form is first displayed.  Once the form is loaded, size changes made while the window
        /// is in the normal state are passed through to the options, and the layout is saved when the form closes.
        /// </summary>
        bool _FormLoaded = false;

        /// <summary>
        /// Holds the settings read from the options in the Load handler. It stays null on a first
        /// run when no settings were saved, and that null is what sends InitialRestore down its
        /// defaults branch.
        /// </summary>
        private DialogSettings _DeferredSettings;

        /// <summary>Event handlers are implemented in this class, which is a thin shell around the core presenter</summary>
        private readonly Cognex.InSight.Opc.Controls.Internal.RuntimeController _Controller;

        /// <summary>Tracks the ascending/descending sort order heuristic used when the column header is selected</summary>
        private readonly bool[] _ColumnOrder;

        /// <summary>Tracks the last column being sorted</summary>
        private int _LastColumnSorted;

        /// <summary>
        /// Determine if we are in the midst of shutting down the app - forces a hard close on the
        /// form when in the shutdown sequence, as opposed to just a soft close when, say, changing configs.
        /// </summary>
        private bool _ShuttingDown;

        /// <summary>
        /// Last tag that had the mouse hovering over it.  Used to prevent displaying
        /// tooltips multiple times for the same tag
        /// </summary>
        private string _HoverTag;

        /// <summary>Normal ctor is not available because form is not properly designed</summary>
        internal RuntimeForm():base()
        {
            // The controller, trace setup and column-sort state are set only by the public
            // constructor; this one just builds the controls.
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: the renderer is replaced first, items start disabled, and only then
        /// is the controller created and given the server, so the controller's first updates land
        /// on fully styled controls.
        /// </summary>
        public RuntimeForm(Server.IOpcServer Server):this()
        {
            //
            // SandBar initialization begins - constructor for SandBarManager fails to execute prior to being activated
            // within the scope of the InitializeComponents function
            //
            TD.SandBar.IToolBarRenderer foo = this.sandBarManager1.Renderer;
            // The designer-created renderer is read first so it can be disposed once the
            // replacement is in place. The three toolbars are then pointed at the manager's new
            // renderer, so all bars share one instance, and Dispose releases that instance.
            this.sandBarManager1.Renderer = ExplorerRenderer.GenerateRenderer();
            foo.Dispose();
            this.tbrEventLog.Renderer = this.sandBarManager1.Renderer;
            this.tbrServer.Renderer = this.sandBarManager1.Renderer;
            this.tbrTags.Renderer = this.sandBarManager1.Renderer;
            //
            // SandBar initialization ends here.
            // 

            this.WriteTagDataEnabled = false;

            // connect the event source 
            this._Controller = new RuntimeController(this, ctlSensorsTree, ctlTagList, ctlEventLog);

            // The wait cursor covers the controller hookup below, which may take time while it
            // attaches to the server. It is reset at the end of the constructor.
            Cursor.Current = Cursors.WaitCursor;

            // pass a reference to the event target
            this._Controller.Subject = Server;

            // Event logging and client counting are turned on before the form is shown, so events
            // raised during startup are recorded and the status bar's client count is kept current
            // from the start.
            this._Controller.EventLogEnabled(true);
            this._Controller.ClientCounterEnabled(true);

            // The runtime view only shows the sensor configuration; editing it happens in the
            // separate configuration dialog.
            this.ctlSensorsTree.EditsEnabled = false;

            // init the column order array with space for the as many as the tag list displays + 2 more
            this._ColumnOrder = new bool[this.ctlTagList.Columns.Count + 2]; 

            // initialize to the sort by tag order
            this._LastColumnSorted = 0;
            // Because column 0 is marked ascending here, the first click on the tag column toggles
            // it and sorts descending, while a first click on any other column sorts ascending.
            this._ColumnOrder[_LastColumnSorted] = true;
            // Each toolbar button carries its matching menu item in Tag, which
            // tbrRuntime_ButtonClick uses to forward a button click to the menu item.
            this.btnEditConfiguration.Tag = this.mnuEditConfiguration;
            this.btnRun.Tag = this.mnuRun;
            this.btnWriteTagData.Tag = this.mnuTagsWriteData;

            Cursor.Current = Cursors.Default;
        }

		/// <summary>
		/// Managed cleanup runs only when disposing is true. It releases the shared renderer,
		/// detaches the bar manager from this form, disposes the designer components, and lets the
		/// controller unhook from the server.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                this.sandBarManager1.Renderer.Dispose();
                this.sandBarManager1.OwnerForm = null;
                if (this.components != null)
                {
                    this.components.Dispose();
                }

				if (this._Controller != null)
				{
					this._Controller.OnDispose();
				}
			}
		
			base.Dispose(disposing);
		}
        private System.Windows.Forms.StatusBar stsBar;
        private Cognex.InSight.Opc.Controls.EventLogControl ctlEventLog;
        private System.Windows.Forms.StatusBarPanel sbpServerMode;
        private System.Windows.Forms.StatusBarPanel sbpSensorError;
        private System.Windows.Forms.StatusBarPanel sbpNumberClients;
        private TD.SandBar.SandBarManager sandBarManager1;
        private TD.SandBar.ToolBarContainer leftSandBarDock;
        private TD.SandBar.ToolBarContainer rightSandBarDock;
        private TD.SandBar.ToolBarContainer bottomSandBarDock;
        private TD.SandBar.ToolBarContainer topSandBarDock;
        private TD.SandBar.MenuBarItem mnuFile;
        private TD.SandBar.MenuButtonItem mnuClose;
        private TD.SandBar.MenuButtonItem mnuRefreshConfig;
        private TD.SandBar.MenuButtonItem mnuExit;
        private TD.SandBar.MenuButtonItem mnuEditConfiguration;
        private TD.SandBar.MenuBarItem mnuHelp;
        private TD.SandBar.MenuButtonItem mnuAbout;
        private TD.SandBar.ButtonItem btnSaveLog;
        private TD.SandBar.ButtonItem btnPrintLog;
        private TD.SandBar.ButtonItem btnEditConfiguration;
        private TD.SandBar.ButtonItem btnShowUpdates;
        private TD.SandBar.ContainerBar cbrEventLog;
        private TD.SandBar.ToolBar tbrServer;
        private TD.SandBar.ButtonItem btnClearLog;
        private TD.SandBar.ToolBar tbrTags;
        private TD.SandBar.ToolBar tbrEventLog;
        private SensorsTreeControl ctlSensorsTree;
        private ConfiguredTagListControl ctlTagList;
        private TD.SandBar.ContainerBar cbrServer;
        private TD.SandBar.ContainerBar cbrTags;
        private TD.SandBar.ContainerBarClientPanel cbrPanelServer;
        private TD.SandBar.ContainerBarClientPanel cbrPanelTags;
        private TD.SandBar.ContainerBarClientPanel cbrPanelEventLog;
        private TD.SandBar.MenuBar mnuMain;
        private TD.SandBar.MenuBarItem mnuServer;
        private System.Windows.Forms.Splitter splitVertical;
        private TD.SandBar.MenuButtonItem mnuLargeIcons;
        private TD.SandBar.MenuButtonItem mnuKludge;
        private TD.SandBar.ButtonItem btnRun;
        private TD.SandBar.ButtonItem btnSuspend;
        private TD.SandBar.MenuButtonItem mnuSuspend;
        private TD.SandBar.MenuButtonItem mnuRun;
        private TD.SandBar.MenuBarItem mnuView;
        private TD.SandBar.MenuButtonItem mnuEventLogOptions;
        private TD.SandBar.MenuButtonItem mnuHelpFile;
        private TD.SandBar.ContextMenuBarItem rmnu_Tags;
        private TD.SandBar.MenuButtonItem mnuWriteTagData;
        private TD.SandBar.MenuBarItem mnuTags;
        private System.Windows.Forms.ToolTip ttTagTooltip;
        private System.ComponentModel.IContainer components;
        private TD.SandBar.MenuBarItem mnuEventLog;
        private TD.SandBar.MenuButtonItem mnuSaveLog;
        private TD.SandBar.MenuButtonItem mnuPrintLog;
        private TD.SandBar.MenuButtonItem mnuResetLog;
        private TD.SandBar.MenuButtonItem mnuTagsWriteData;
        private TD.SandBar.ButtonItem btnWriteTagData;
        private TD.SandBar.MenuBarItem rmnu_Sensor;
        private TD.SandBar.MenuButtonItem mnuSensorConnected;
        private TD.SandBar.MenuButtonItem mnuSensorReset;
        private TD.SandBar.MenuButtonItem mnuServerSensorConnected;
        private TD.SandBar.MenuButtonItem mnuServerResetConnection;
        /// <summary>
        /// Supplies the toolbars and menu with their images through SetImageSource; UseLargeIcons
        /// switches the toolbars between its 32x32 and 16x16 lists.
        /// </summary>
        private ExplorerImageList mImageSource;

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds every control with its localized properties taken from the form's resources, then
        /// wires the events. Several toolbar buttons and menu items share one handler, for example
        /// btnShowUpdates and mnuEventLogOptions, or btnClearLog and mnuResetLog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RuntimeForm));
            this.stsBar = new System.Windows.Forms.StatusBar();
            this.sbpServerMode = new System.Windows.Forms.StatusBarPanel();
            this.sbpNumberClients = new System.Windows.Forms.StatusBarPanel();
            this.sbpSensorError = new System.Windows.Forms.StatusBarPanel();
            this.ctlEventLog = new Cognex.InSight.Opc.Controls.EventLogControl();
            this.sandBarManager1 = new TD.SandBar.SandBarManager();
            this.leftSandBarDock = new TD.SandBar.ToolBarContainer();
            this.cbrServer = new TD.SandBar.ContainerBar();
            this.cbrPanelServer = new TD.SandBar.ContainerBarClientPanel();
            this.ctlSensorsTree = new SensorsTreeControl();
            this.tbrServer = new TD.SandBar.ToolBar();
            this.btnEditConfiguration = new TD.SandBar.ButtonItem();
            this.btnSuspend = new TD.SandBar.ButtonItem();
            this.btnRun = new TD.SandBar.ButtonItem();
            this.cbrTags = new TD.SandBar.ContainerBar();
            this.cbrPanelTags = new TD.SandBar.ContainerBarClientPanel();
            this.ctlTagList = new ConfiguredTagListControl();
            this.tbrTags = new TD.SandBar.ToolBar();
            this.btnShowUpdates = new TD.SandBar.ButtonItem();
            this.btnWriteTagData = new TD.SandBar.ButtonItem();
            this.rightSandBarDock = new TD.SandBar.ToolBarContainer();
            this.bottomSandBarDock = new TD.SandBar.ToolBarContainer();
            this.cbrEventLog = new TD.SandBar.ContainerBar();
            this.cbrPanelEventLog = new TD.SandBar.ContainerBarClientPanel();
            this.tbrEventLog = new TD.SandBar.ToolBar();
            this.btnSaveLog = new TD.SandBar.ButtonItem();
            this.btnPrintLog = new TD.SandBar.ButtonItem();
            this.btnClearLog = new TD.SandBar.ButtonItem();
            this.topSandBarDock = new TD.SandBar.ToolBarContainer();
            this.mnuMain = new TD.SandBar.MenuBar();
            this.rmnu_Tags = new TD.SandBar.ContextMenuBarItem();
            this.mnuWriteTagData = new TD.SandBar.MenuButtonItem();
            this.mnuFile = new TD.SandBar.MenuBarItem();
            this.mnuClose = new TD.SandBar.MenuButtonItem();
            this.mnuRefreshConfig = new TD.SandBar.MenuButtonItem();
            this.mnuExit = new TD.SandBar.MenuButtonItem();
            this.mnuView = new TD.SandBar.MenuBarItem();
            this.mnuLargeIcons = new TD.SandBar.MenuButtonItem();
            this.mnuKludge = new TD.SandBar.MenuButtonItem();
            this.mnuEventLogOptions = new TD.SandBar.MenuButtonItem();
            this.mnuServer = new TD.SandBar.MenuBarItem();
            this.mnuRun = new TD.SandBar.MenuButtonItem();
            this.mnuSuspend = new TD.SandBar.MenuButtonItem();
            this.mnuEditConfiguration = new TD.SandBar.MenuButtonItem();
            this.mnuServerSensorConnected = new TD.SandBar.MenuButtonItem();
            this.mnuServerResetConnection = new TD.SandBar.MenuButtonItem();
            this.mnuTags = new TD.SandBar.MenuBarItem();
            this.mnuTagsWriteData = new TD.SandBar.MenuButtonItem();
            this.mnuEventLog = new TD.SandBar.MenuBarItem();
            this.mnuSaveLog = new TD.SandBar.MenuButtonItem();
            this.mnuPrintLog = new TD.SandBar.MenuButtonItem();
            this.mnuResetLog = new TD.SandBar.MenuButtonItem();
            this.mnuHelp = new TD.SandBar.MenuBarItem();
            this.mnuHelpFile = new TD.SandBar.MenuButtonItem();
            this.mnuAbout = new TD.SandBar.MenuButtonItem();
            this.rmnu_Sensor = new TD.SandBar.MenuBarItem();
            this.mnuSensorConnected = new TD.SandBar.MenuButtonItem();
            this.mnuSensorReset = new TD.SandBar.MenuButtonItem();
            this.splitVertical = new System.Windows.Forms.Splitter();
            this.mImageSource = new ExplorerImageList(this.components);
            this.ttTagTooltip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.sbpServerMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpNumberClients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpSensorError)).BeginInit();
            this.cbrServer.SuspendLayout();
            this.cbrPanelServer.SuspendLayout();
            this.cbrTags.SuspendLayout();
            this.cbrPanelTags.SuspendLayout();
            this.bottomSandBarDock.SuspendLayout();
            this.cbrEventLog.SuspendLayout();
            this.cbrPanelEventLog.SuspendLayout();
            this.topSandBarDock.SuspendLayout();
            this.SuspendLayout();
            // 
            // stsBar
            // 
            this.stsBar.AccessibleDescription = resources.GetString("stsBar.AccessibleDescription");
            this.stsBar.AccessibleName = resources.GetString("stsBar.AccessibleName");
            this.stsBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stsBar.Anchor")));
            this.stsBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stsBar.BackgroundImage")));
            this.stsBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("stsBar.Dock")));
            this.stsBar.Enabled = ((bool)(resources.GetObject("stsBar.Enabled")));
            this.stsBar.Font = ((System.Drawing.Font)(resources.GetObject("stsBar.Font")));
            this.stsBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stsBar.ImeMode")));
            this.stsBar.Location = ((System.Drawing.Point)(resources.GetObject("stsBar.Location")));
            this.stsBar.Name = "stsBar";
            this.stsBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
                this.sbpServerMode,
                this.sbpNumberClients,
                this.sbpSensorError});
            this.stsBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("stsBar.RightToLeft")));
            this.stsBar.ShowPanels = true;
            this.stsBar.Size = ((System.Drawing.Size)(resources.GetObject("stsBar.Size")));
            this.stsBar.TabIndex = ((int)(resources.GetObject("stsBar.TabIndex")));
            this.stsBar.Text = resources.GetString("stsBar.Text");
            this.ttTagTooltip.SetToolTip(this.stsBar, resources.GetString("stsBar.ToolTip"));
            this.stsBar.Visible = ((bool)(resources.GetObject("stsBar.Visible")));
            // 
            // sbpServerMode
            // 
            this.sbpServerMode.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("sbpServerMode.Alignment")));
            this.sbpServerMode.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.sbpServerMode.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpServerMode.Icon")));
            this.sbpServerMode.MinWidth = ((int)(resources.GetObject("sbpServerMode.MinWidth")));
            this.sbpServerMode.Text = resources.GetString("sbpServerMode.Text");
            this.sbpServerMode.ToolTipText = resources.GetString("sbpServerMode.ToolTipText");
            this.sbpServerMode.Width = ((int)(resources.GetObject("sbpServerMode.Width")));
            // 
            // sbpNumberClients
            // 
            this.sbpNumberClients.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("sbpNumberClients.Alignment")));
            this.sbpNumberClients.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.sbpNumberClients.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpNumberClients.Icon")));
            this.sbpNumberClients.MinWidth = ((int)(resources.GetObject("sbpNumberClients.MinWidth")));
            this.sbpNumberClients.Text = resources.GetString("sbpNumberClients.Text");
            this.sbpNumberClients.ToolTipText = resources.GetString("sbpNumberClients.ToolTipText");
            this.sbpNumberClients.Width = ((int)(resources.GetObject("sbpNumberClients.Width")));
            // 
            // sbpSensorError
            // 
            this.sbpSensorError.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("sbpSensorError.Alignment")));
            this.sbpSensorError.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.sbpSensorError.Icon = ((System.Drawing.Icon)(resources.GetObject("sbpSensorError.Icon")));
            this.sbpSensorError.MinWidth = ((int)(resources.GetObject("sbpSensorError.MinWidth")));
            this.sbpSensorError.Text = resources.GetString("sbpSensorError.Text");
            this.sbpSensorError.ToolTipText = resources.GetString("sbpSensorError.ToolTipText");
            this.sbpSensorError.Width = ((int)(resources.GetObject("sbpSensorError.Width")));
            // 
            // ctlEventLog
            // 
            this.ctlEventLog.AccessibleDescription = resources.GetString("ctlEventLog.AccessibleDescription");
            this.ctlEventLog.AccessibleName = resources.GetString("ctlEventLog.AccessibleName");
            this.ctlEventLog.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("ctlEventLog.Alignment")));
            this.ctlEventLog.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ctlEventLog.Anchor")));
            this.ctlEventLog.AutoSizeColumns = false;
            this.ctlEventLog.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctlEventLog.BackgroundImage")));
            this.ctlEventLog.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ctlEventLog.Dock")));
            this.ctlEventLog.DoubleBuffered = true;
            this.ctlEventLog.Enabled = ((bool)(resources.GetObject("ctlEventLog.Enabled")));
            this.ctlEventLog.Font = ((System.Drawing.Font)(resources.GetObject("ctlEventLog.Font")));
            this.ctlEventLog.FullRowSelect = true;
            this.ctlEventLog.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ctlEventLog.HideSelection = false;
            this.ctlEventLog.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ctlEventLog.ImeMode")));
            this.ctlEventLog.LabelWrap = ((bool)(resources.GetObject("ctlEventLog.LabelWrap")));
            this.ctlEventLog.Location = ((System.Drawing.Point)(resources.GetObject("ctlEventLog.Location")));
            this.ctlEventLog.MultiSelect = false;
            this.ctlEventLog.Name = "ctlEventLog";
            this.ctlEventLog.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ctlEventLog.RightToLeft")));
            this.ctlEventLog.Size = ((System.Drawing.Size)(resources.GetObject("ctlEventLog.Size")));
            this.ctlEventLog.TabIndex = ((int)(resources.GetObject("ctlEventLog.TabIndex")));
            this.ctlEventLog.Text = resources.GetString("ctlEventLog.Text");
            this.ttTagTooltip.SetToolTip(this.ctlEventLog, resources.GetString("ctlEventLog.ToolTip"));
            this.ctlEventLog.View = System.Windows.Forms.View.Details;
            this.ctlEventLog.Visible = ((bool)(resources.GetObject("ctlEventLog.Visible")));
            this.ctlEventLog.SelectedIndexChanged += new System.EventHandler(this.ctlEventLog_SelectedIndexChanged);
            // 
            // sandBarManager1
            // 
            this.sandBarManager1.OwnerForm = this;
            // 
            // leftSandBarDock
            // 
            this.leftSandBarDock.AccessibleDescription = resources.GetString("leftSandBarDock.AccessibleDescription");
            this.leftSandBarDock.AccessibleName = resources.GetString("leftSandBarDock.AccessibleName");
            this.leftSandBarDock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("leftSandBarDock.Anchor")));
            this.leftSandBarDock.AutoScroll = ((bool)(resources.GetObject("leftSandBarDock.AutoScroll")));
            this.leftSandBarDock.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("leftSandBarDock.AutoScrollMargin")));
            this.leftSandBarDock.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("leftSandBarDock.AutoScrollMinSize")));
            this.leftSandBarDock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("leftSandBarDock.BackgroundImage")));
            this.leftSandBarDock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("leftSandBarDock.Dock")));
            this.leftSandBarDock.Enabled = ((bool)(resources.GetObject("leftSandBarDock.Enabled")));
            this.leftSandBarDock.Font = ((System.Drawing.Font)(resources.GetObject("leftSandBarDock.Font")));
            this.leftSandBarDock.Guid = new System.Guid("832bd767-719f-4d0a-a9df-d891ab69e0bd");
            this.leftSandBarDock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("leftSandBarDock.ImeMode")));
            this.leftSandBarDock.Location = ((System.Drawing.Point)(resources.GetObject("leftSandBarDock.Location")));
            this.leftSandBarDock.Manager = this.sandBarManager1;
            this.leftSandBarDock.Name = "leftSandBarDock";
            this.leftSandBarDock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("leftSandBarDock.RightToLeft")));
            this.leftSandBarDock.Size = ((System.Drawing.Size)(resources.GetObject("leftSandBarDock.Size")));
            this.leftSandBarDock.TabIndex = ((int)(resources.GetObject("leftSandBarDock.TabIndex")));
            this.leftSandBarDock.Text = resources.GetString("leftSandBarDock.Text");
            this.ttTagTooltip.SetToolTip(this.leftSandBarDock, resources.GetString("leftSandBarDock.ToolTip"));
            this.leftSandBarDock.Visible = ((bool)(resources.GetObject("leftSandBarDock.Visible")));
            // 
            // cbrServer
            // 
            this.cbrServer.AccessibleDescription = resources.GetString("cbrServer.AccessibleDescription");
            this.cbrServer.AccessibleName = resources.GetString("cbrServer.AccessibleName");
            this.cbrServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbrServer.Anchor")));
            this.cbrServer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbrServer.BackgroundImage")));
            this.cbrServer.Closable = false;
            this.cbrServer.Controls.Add(this.cbrPanelServer);
            this.cbrServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbrServer.Dock")));
            this.cbrServer.DockLine = 1;
            this.cbrServer.DrawActionsButton = false;
            this.cbrServer.Enabled = ((bool)(resources.GetObject("cbrServer.Enabled")));
            this.cbrServer.Flow = TD.SandBar.ToolBarLayout.Horizontal;
            this.cbrServer.Font = ((System.Drawing.Font)(resources.GetObject("cbrServer.Font")));
            this.cbrServer.Guid = new System.Guid("b4a6e473-5993-48c2-8df3-ce6a2bfb25c5");
            this.cbrServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbrServer.ImeMode")));
            this.cbrServer.Location = ((System.Drawing.Point)(resources.GetObject("cbrServer.Location")));
            this.cbrServer.Movable = false;
            this.cbrServer.Name = "cbrServer";
            this.cbrServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbrServer.RightToLeft")));
            this.cbrServer.Size = ((System.Drawing.Size)(resources.GetObject("cbrServer.Size")));
            this.cbrServer.TabIndex = ((int)(resources.GetObject("cbrServer.TabIndex")));
            this.cbrServer.Tearable = false;
            this.cbrServer.Text = resources.GetString("cbrServer.Text");
            this.ttTagTooltip.SetToolTip(this.cbrServer, resources.GetString("cbrServer.ToolTip"));
            this.cbrServer.Visible = ((bool)(resources.GetObject("cbrServer.Visible")));
            // 
            // cbrPanelServer
            // 
            this.cbrPanelServer.AccessibleDescription = resources.GetString("cbrPanelServer.AccessibleDescription");
            this.cbrPanelServer.AccessibleName = resources.GetString("cbrPanelServer.AccessibleName");
            this.cbrPanelServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbrPanelServer.Anchor")));
            this.cbrPanelServer.AutoScroll = ((bool)(resources.GetObject("cbrPanelServer.AutoScroll")));
            this.cbrPanelServer.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("cbrPanelServer.AutoScrollMargin")));
            this.cbrPanelServer.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("cbrPanelServer.AutoScrollMinSize")));
            this.cbrPanelServer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbrPanelServer.BackgroundImage")));
            this.cbrPanelServer.Controls.Add(this.ctlSensorsTree);
            this.cbrPanelServer.Controls.Add(this.tbrServer);
            this.cbrPanelServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbrPanelServer.Dock")));
            this.cbrPanelServer.Enabled = ((bool)(resources.GetObject("cbrPanelServer.Enabled")));
            this.cbrPanelServer.Font = ((System.Drawing.Font)(resources.GetObject("cbrPanelServer.Font")));
            this.cbrPanelServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbrPanelServer.ImeMode")));
            this.cbrPanelServer.Location = ((System.Drawing.Point)(resources.GetObject("cbrPanelServer.Location")));
            this.cbrPanelServer.Name = "cbrPanelServer";
            this.cbrPanelServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbrPanelServer.RightToLeft")));
            this.cbrPanelServer.Size = ((System.Drawing.Size)(resources.GetObject("cbrPanelServer.Size")));
            this.cbrPanelServer.TabIndex = ((int)(resources.GetObject("cbrPanelServer.TabIndex")));
            this.cbrPanelServer.Text = resources.GetString("cbrPanelServer.Text");
            this.ttTagTooltip.SetToolTip(this.cbrPanelServer, resources.GetString("cbrPanelServer.ToolTip"));
            this.cbrPanelServer.Visible = ((bool)(resources.GetObject("cbrPanelServer.Visible")));
            // 
            // ctlSensorsTree
            // 
            this.ctlSensorsTree.AccessibleDescription = resources.GetString("ctlSensorsTree.AccessibleDescription");
            this.ctlSensorsTree.AccessibleName = resources.GetString("ctlSensorsTree.AccessibleName");
            this.ctlSensorsTree.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ctlSensorsTree.Anchor")));
            this.ctlSensorsTree.AutoScroll = ((bool)(resources.GetObject("ctlSensorsTree.AutoScroll")));
            this.ctlSensorsTree.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ctlSensorsTree.AutoScrollMargin")));
            this.ctlSensorsTree.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ctlSensorsTree.AutoScrollMinSize")));
            this.ctlSensorsTree.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctlSensorsTree.BackgroundImage")));
            this.ctlSensorsTree.DetectNetworkSensors = false;
            this.ctlSensorsTree.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ctlSensorsTree.Dock")));
            this.ctlSensorsTree.EditsEnabled = false;
            this.ctlSensorsTree.Enabled = ((bool)(resources.GetObject("ctlSensorsTree.Enabled")));
            this.ctlSensorsTree.ErrorCondition = "";
            this.ctlSensorsTree.Font = ((System.Drawing.Font)(resources.GetObject("ctlSensorsTree.Font")));
            this.ctlSensorsTree.GroupImageIndex = 37;
            this.ctlSensorsTree.GroupNodeImageIndex = 37;
            this.ctlSensorsTree.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ctlSensorsTree.ImeMode")));
            this.ctlSensorsTree.Location = ((System.Drawing.Point)(resources.GetObject("ctlSensorsTree.Location")));
            this.ctlSensorsTree.Name = "ctlSensorsTree";
            this.ctlSensorsTree.NumberOfSelectedSensors = 0;
            this.ctlSensorsTree.OffNetworkConfiguredSensorImageIndex = 247;
            this.ctlSensorsTree.OnNetworkConfiguredCameraImageIndex = 243;
            this.ctlSensorsTree.OnNetworkConfiguredPCHostImageIndex = 253;
            this.ctlSensorsTree.OnNetworkNotConfiguredCameraImageIndex = 239;
            this.ctlSensorsTree.OnNetworkNotConfiguredPCHostImageIndex = 251;
            this.ctlSensorsTree.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ctlSensorsTree.RightToLeft")));
            this.ctlSensorsTree.Size = ((System.Drawing.Size)(resources.GetObject("ctlSensorsTree.Size")));
            this.ctlSensorsTree.TabIndex = ((int)(resources.GetObject("ctlSensorsTree.TabIndex")));
            this.ttTagTooltip.SetToolTip(this.ctlSensorsTree, resources.GetString("ctlSensorsTree.ToolTip"));
            this.ctlSensorsTree.Visible = ((bool)(resources.GetObject("ctlSensorsTree.Visible")));
            this.ctlSensorsTree.SensorSelectionChanged += new SensorsTreeEventHandler(this.ctlSensorsTree_SensorSelectionChanged);
            // 
            // tbrServer
            // 
            this.tbrServer.AccessibleDescription = resources.GetString("tbrServer.AccessibleDescription");
            this.tbrServer.AccessibleName = resources.GetString("tbrServer.AccessibleName");
            this.tbrServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbrServer.Anchor")));
            this.tbrServer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbrServer.BackgroundImage")));
            this.tbrServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbrServer.Dock")));
            this.tbrServer.DockLine = 1;
            this.tbrServer.Enabled = ((bool)(resources.GetObject("tbrServer.Enabled")));
            this.tbrServer.Font = ((System.Drawing.Font)(resources.GetObject("tbrServer.Font")));
            this.tbrServer.Guid = new System.Guid("28690b84-7e92-431f-8fc5-e2b6f375cbf6");
            this.mImageSource.SetImageSource(this.tbrServer, ImageListType.Large);
            this.tbrServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbrServer.ImeMode")));
            this.tbrServer.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
                this.btnEditConfiguration,
                this.btnSuspend,
                this.btnRun});
            this.tbrServer.Location = ((System.Drawing.Point)(resources.GetObject("tbrServer.Location")));
            this.tbrServer.Movable = false;
            this.tbrServer.Name = "tbrServer";
            this.tbrServer.Resizable = false;
            this.tbrServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbrServer.RightToLeft")));
            this.tbrServer.Size = ((System.Drawing.Size)(resources.GetObject("tbrServer.Size")));
            this.tbrServer.TabIndex = ((int)(resources.GetObject("tbrServer.TabIndex")));
            this.tbrServer.Text = resources.GetString("tbrServer.Text");
            this.ttTagTooltip.SetToolTip(this.tbrServer, resources.GetString("tbrServer.ToolTip"));
            this.tbrServer.Visible = ((bool)(resources.GetObject("tbrServer.Visible")));
            // 
            // btnEditConfiguration
            // 
            this.btnEditConfiguration.ImageIndex = 279;
            this.btnEditConfiguration.Text = resources.GetString("btnEditConfiguration.Text");
            this.btnEditConfiguration.ToolTipText = resources.GetString("btnEditConfiguration.ToolTipText");
            this.btnEditConfiguration.Activate += new System.EventHandler(this.mnuEditConfiguration_Click);
            // 
            // btnSuspend
            // 
            this.btnSuspend.BeginGroup = true;
            this.btnSuspend.ImageIndex = 297;
            this.btnSuspend.Text = resources.GetString("btnSuspend.Text");
            this.btnSuspend.ToolTipText = resources.GetString("btnSuspend.ToolTipText");
            this.btnSuspend.Activate += new System.EventHandler(this.mnuSuspend_Activate);
            // 
            // btnRun
            // 
            this.btnRun.IconSize = new System.Drawing.Size(32, 32);
            this.btnRun.ImageIndex = 295;
            this.btnRun.Text = resources.GetString("btnRun.Text");
            this.btnRun.ToolTipText = resources.GetString("btnRun.ToolTipText");
            this.btnRun.Activate += new System.EventHandler(this.mnuRun_Activate);
            // 
            // cbrTags
            // 
            this.cbrTags.AccessibleDescription = resources.GetString("cbrTags.AccessibleDescription");
            this.cbrTags.AccessibleName = resources.GetString("cbrTags.AccessibleName");
            this.cbrTags.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbrTags.Anchor")));
            this.cbrTags.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbrTags.BackgroundImage")));
            this.cbrTags.Closable = false;
            this.cbrTags.Controls.Add(this.cbrPanelTags);
            this.cbrTags.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbrTags.Dock")));
            this.cbrTags.DockLine = 2;
            this.cbrTags.DrawActionsButton = false;
            this.cbrTags.Enabled = ((bool)(resources.GetObject("cbrTags.Enabled")));
            this.cbrTags.Flow = TD.SandBar.ToolBarLayout.Horizontal;
            this.cbrTags.Font = ((System.Drawing.Font)(resources.GetObject("cbrTags.Font")));
            this.cbrTags.Guid = new System.Guid("f5e6541d-4bb4-46d6-902a-55eb9864b774");
            this.cbrTags.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbrTags.ImeMode")));
            this.cbrTags.Location = ((System.Drawing.Point)(resources.GetObject("cbrTags.Location")));
            this.cbrTags.MinimumSize = new System.Drawing.Size(480, 284);
            this.cbrTags.Movable = false;
            this.cbrTags.Name = "cbrTags";
            this.cbrTags.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbrTags.RightToLeft")));
            this.cbrTags.Size = ((System.Drawing.Size)(resources.GetObject("cbrTags.Size")));
            this.cbrTags.TabIndex = ((int)(resources.GetObject("cbrTags.TabIndex")));
            this.cbrTags.Tearable = false;
            this.cbrTags.Text = resources.GetString("cbrTags.Text");
            this.ttTagTooltip.SetToolTip(this.cbrTags, resources.GetString("cbrTags.ToolTip"));
            this.cbrTags.Visible = ((bool)(resources.GetObject("cbrTags.Visible")));
            // 
            // cbrPanelTags
            // 
            this.cbrPanelTags.AccessibleDescription = resources.GetString("cbrPanelTags.AccessibleDescription");
            this.cbrPanelTags.AccessibleName = resources.GetString("cbrPanelTags.AccessibleName");
            this.cbrPanelTags.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbrPanelTags.Anchor")));
            this.cbrPanelTags.AutoScroll = ((bool)(resources.GetObject("cbrPanelTags.AutoScroll")));
            this.cbrPanelTags.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("cbrPanelTags.AutoScrollMargin")));
            this.cbrPanelTags.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("cbrPanelTags.AutoScrollMinSize")));
            this.cbrPanelTags.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbrPanelTags.BackgroundImage")));
            this.cbrPanelTags.Controls.Add(this.ctlTagList);
            this.cbrPanelTags.Controls.Add(this.tbrTags);
            this.cbrPanelTags.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbrPanelTags.Dock")));
            this.cbrPanelTags.Enabled = ((bool)(resources.GetObject("cbrPanelTags.Enabled")));
            this.cbrPanelTags.Font = ((System.Drawing.Font)(resources.GetObject("cbrPanelTags.Font")));
            this.cbrPanelTags.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbrPanelTags.ImeMode")));
            this.cbrPanelTags.Location = ((System.Drawing.Point)(resources.GetObject("cbrPanelTags.Location")));
            this.cbrPanelTags.Name = "cbrPanelTags";
            this.cbrPanelTags.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbrPanelTags.RightToLeft")));
            this.cbrPanelTags.Size = ((System.Drawing.Size)(resources.GetObject("cbrPanelTags.Size")));
            this.cbrPanelTags.TabIndex = ((int)(resources.GetObject("cbrPanelTags.TabIndex")));
            this.cbrPanelTags.Text = resources.GetString("cbrPanelTags.Text");
            this.ttTagTooltip.SetToolTip(this.cbrPanelTags, resources.GetString("cbrPanelTags.ToolTip"));
            this.cbrPanelTags.Visible = ((bool)(resources.GetObject("cbrPanelTags.Visible")));
            // 
            // ctlTagList
            // 
            this.ctlTagList.AccessibleDescription = resources.GetString("ctlTagList.AccessibleDescription");
            this.ctlTagList.AccessibleName = resources.GetString("ctlTagList.AccessibleName");
            this.ctlTagList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("ctlTagList.Alignment")));
            this.ctlTagList.AllowDrop = true;
            this.ctlTagList.AllowEdits = false;
            this.ctlTagList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ctlTagList.Anchor")));
            this.ctlTagList.AutoSizeColumns = false;
            this.ctlTagList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctlTagList.BackgroundImage")));
            this.ctlTagList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ctlTagList.Dock")));
            this.ctlTagList.DoubleBuffered = true;
            this.ctlTagList.Enabled = ((bool)(resources.GetObject("ctlTagList.Enabled")));
            this.ctlTagList.ErrorCondition = null;
            this.ctlTagList.Font = ((System.Drawing.Font)(resources.GetObject("ctlTagList.Font")));
            this.mImageSource.SetImageSource(this.ctlTagList, ImageListType.Small);
            this.ctlTagList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ctlTagList.ImeMode")));
            this.ctlTagList.JobTagIndex = 261;
            this.ctlTagList.LabelWrap = ((bool)(resources.GetObject("ctlTagList.LabelWrap")));
            this.ctlTagList.Location = ((System.Drawing.Point)(resources.GetObject("ctlTagList.Location")));
            this.ctlTagList.MultiSelect = false;
            this.ctlTagList.Name = "ctlTagList";
            this.ctlTagList.PredefinedTagIndex = 261;
            this.ctlTagList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ctlTagList.RightToLeft")));
            this.mnuMain.SetSandBarMenu(this.ctlTagList, this.rmnu_Tags);
            this.ctlTagList.ShowUpdates = false;
            this.ctlTagList.Size = ((System.Drawing.Size)(resources.GetObject("ctlTagList.Size")));
            this.ctlTagList.TabIndex = ((int)(resources.GetObject("ctlTagList.TabIndex")));
            this.ctlTagList.Text = resources.GetString("ctlTagList.Text");
            this.ttTagTooltip.SetToolTip(this.ctlTagList, resources.GetString("ctlTagList.ToolTip"));
            this.ctlTagList.View = System.Windows.Forms.View.Details;
            this.ctlTagList.Visible = ((bool)(resources.GetObject("ctlTagList.Visible")));
            this.ctlTagList.DoubleClick += new System.EventHandler(this.ctlTagList_DoubleClick);
            this.ctlTagList.TagListContentsChanged += new TagListContentsChangedEventHandler(this.ctlTagList_TagListContentsChanged);
            this.ctlTagList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ctlTagList_ColumnClick);
            this.ctlTagList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctlTagList_MouseMove);
            this.ctlTagList.TagListSelectionChanged += new TagListSelectionChangedEventHandler(this.ctlTagList_TagListSelectionChanged);
            // 
            // tbrTags
            // 
            this.tbrTags.AccessibleDescription = resources.GetString("tbrTags.AccessibleDescription");
            this.tbrTags.AccessibleName = resources.GetString("tbrTags.AccessibleName");
            this.tbrTags.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbrTags.Anchor")));
            this.tbrTags.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbrTags.BackgroundImage")));
            this.tbrTags.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbrTags.Dock")));
            this.tbrTags.DockLine = 1;
            this.tbrTags.Enabled = ((bool)(resources.GetObject("tbrTags.Enabled")));
            this.tbrTags.Font = ((System.Drawing.Font)(resources.GetObject("tbrTags.Font")));
            this.tbrTags.Guid = new System.Guid("2fc94aff-3d24-47ec-9c25-9be74f2c8e10");
            this.mImageSource.SetImageSource(this.tbrTags, ImageListType.Large);
            this.tbrTags.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbrTags.ImeMode")));
            this.tbrTags.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
                this.btnShowUpdates,
                this.btnWriteTagData});
            this.tbrTags.Location = ((System.Drawing.Point)(resources.GetObject("tbrTags.Location")));
            this.tbrTags.Movable = false;
            this.tbrTags.Name = "tbrTags";
            this.tbrTags.Resizable = false;
            this.tbrTags.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbrTags.RightToLeft")));
            this.tbrTags.Size = ((System.Drawing.Size)(resources.GetObject("tbrTags.Size")));
            this.tbrTags.TabIndex = ((int)(resources.GetObject("tbrTags.TabIndex")));
            this.tbrTags.Text = resources.GetString("tbrTags.Text");
            this.ttTagTooltip.SetToolTip(this.tbrTags, resources.GetString("tbrTags.ToolTip"));
            this.tbrTags.Visible = ((bool)(resources.GetObject("tbrTags.Visible")));
            // 
            // btnShowUpdates
            // 
            this.btnShowUpdates.BeginGroup = true;
            this.btnShowUpdates.ImageIndex = 291;
            this.btnShowUpdates.Text = resources.GetString("btnShowUpdates.Text");
            this.btnShowUpdates.ToolTipText = resources.GetString("btnShowUpdates.ToolTipText");
            this.btnShowUpdates.Activate += new System.EventHandler(this.mnuEventLogOptions_Activate);
            // 
            // btnWriteTagData
            // 
            this.btnWriteTagData.ImageIndex = 303;
            this.btnWriteTagData.Text = resources.GetString("btnWriteTagData.Text");
            this.btnWriteTagData.ToolTipText = resources.GetString("btnWriteTagData.ToolTipText");
            this.btnWriteTagData.Activate += new System.EventHandler(this.mnuWriteTagData_Activate);
            // 
            // rightSandBarDock
            // 
            this.rightSandBarDock.AccessibleDescription = resources.GetString("rightSandBarDock.AccessibleDescription");
            this.rightSandBarDock.AccessibleName = resources.GetString("rightSandBarDock.AccessibleName");
            this.rightSandBarDock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rightSandBarDock.Anchor")));
            this.rightSandBarDock.AutoScroll = ((bool)(resources.GetObject("rightSandBarDock.AutoScroll")));
            this.rightSandBarDock.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("rightSandBarDock.AutoScrollMargin")));
            this.rightSandBarDock.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("rightSandBarDock.AutoScrollMinSize")));
            this.rightSandBarDock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rightSandBarDock.BackgroundImage")));
            this.rightSandBarDock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rightSandBarDock.Dock")));
            this.rightSandBarDock.Enabled = ((bool)(resources.GetObject("rightSandBarDock.Enabled")));
            this.rightSandBarDock.Font = ((System.Drawing.Font)(resources.GetObject("rightSandBarDock.Font")));
            this.rightSandBarDock.Guid = new System.Guid("5094dafc-8f6a-4def-bcaa-8d20c0f902f2");
            this.rightSandBarDock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rightSandBarDock.ImeMode")));
            this.rightSandBarDock.Location = ((System.Drawing.Point)(resources.GetObject("rightSandBarDock.Location")));
            this.rightSandBarDock.Manager = this.sandBarManager1;
            this.rightSandBarDock.Name = "rightSandBarDock";
            this.rightSandBarDock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rightSandBarDock.RightToLeft")));
            this.rightSandBarDock.Size = ((System.Drawing.Size)(resources.GetObject("rightSandBarDock.Size")));
            this.rightSandBarDock.TabIndex = ((int)(resources.GetObject("rightSandBarDock.TabIndex")));
            this.rightSandBarDock.Text = resources.GetString("rightSandBarDock.Text");
            this.ttTagTooltip.SetToolTip(this.rightSandBarDock, resources.GetString("rightSandBarDock.ToolTip"));
            this.rightSandBarDock.Visible = ((bool)(resources.GetObject("rightSandBarDock.Visible")));
            // 
            // bottomSandBarDock
            // 
            this.bottomSandBarDock.AccessibleDescription = resources.GetString("bottomSandBarDock.AccessibleDescription");
            this.bottomSandBarDock.AccessibleName = resources.GetString("bottomSandBarDock.AccessibleName");
            this.bottomSandBarDock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bottomSandBarDock.Anchor")));
            this.bottomSandBarDock.AutoScroll = ((bool)(resources.GetObject("bottomSandBarDock.AutoScroll")));
            this.bottomSandBarDock.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("bottomSandBarDock.AutoScrollMargin")));
            this.bottomSandBarDock.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("bottomSandBarDock.AutoScrollMinSize")));
            this.bottomSandBarDock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bottomSandBarDock.BackgroundImage")));
            this.bottomSandBarDock.Controls.Add(this.cbrEventLog);
            this.bottomSandBarDock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bottomSandBarDock.Dock")));
            this.bottomSandBarDock.Enabled = ((bool)(resources.GetObject("bottomSandBarDock.Enabled")));
            this.bottomSandBarDock.Font = ((System.Drawing.Font)(resources.GetObject("bottomSandBarDock.Font")));
            this.bottomSandBarDock.Guid = new System.Guid("63bdb05a-f08d-431c-95e4-0d3b105fdf9b");
            this.bottomSandBarDock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bottomSandBarDock.ImeMode")));
            this.bottomSandBarDock.Location = ((System.Drawing.Point)(resources.GetObject("bottomSandBarDock.Location")));
            this.bottomSandBarDock.Manager = this.sandBarManager1;
            this.bottomSandBarDock.Name = "bottomSandBarDock";
            this.bottomSandBarDock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bottomSandBarDock.RightToLeft")));
            this.bottomSandBarDock.Size = ((System.Drawing.Size)(resources.GetObject("bottomSandBarDock.Size")));
            this.bottomSandBarDock.TabIndex = ((int)(resources.GetObject("bottomSandBarDock.TabIndex")));
            this.bottomSandBarDock.Text = resources.GetString("bottomSandBarDock.Text");
            this.ttTagTooltip.SetToolTip(this.bottomSandBarDock, resources.GetString("bottomSandBarDock.ToolTip"));
            this.bottomSandBarDock.Visible = ((bool)(resources.GetObject("bottomSandBarDock.Visible")));
            // 
            // cbrEventLog
            // 
            this.cbrEventLog.AccessibleDescription = resources.GetString("cbrEventLog.AccessibleDescription");
            this.cbrEventLog.AccessibleName = resources.GetString("cbrEventLog.AccessibleName");
            this.cbrEventLog.AddRemoveButtonsVisible = false;
            this.cbrEventLog.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbrEventLog.Anchor")));
            this.cbrEventLog.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbrEventLog.BackgroundImage")));
            this.cbrEventLog.Closable = false;
            this.cbrEventLog.Controls.Add(this.cbrPanelEventLog);
            this.cbrEventLog.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbrEventLog.Dock")));
            this.cbrEventLog.DockLine = 1;
            this.cbrEventLog.DrawActionsButton = false;
            this.cbrEventLog.Enabled = ((bool)(resources.GetObject("cbrEventLog.Enabled")));
            this.cbrEventLog.Flow = TD.SandBar.ToolBarLayout.Horizontal;
            this.cbrEventLog.Font = ((System.Drawing.Font)(resources.GetObject("cbrEventLog.Font")));
            this.cbrEventLog.Guid = new System.Guid("ceb8e9a9-73b1-4003-8246-1ce190882012");
            this.cbrEventLog.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbrEventLog.ImeMode")));
            this.cbrEventLog.Location = ((System.Drawing.Point)(resources.GetObject("cbrEventLog.Location")));
            this.cbrEventLog.Name = "cbrEventLog";
            this.cbrEventLog.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbrEventLog.RightToLeft")));
            this.cbrEventLog.Size = ((System.Drawing.Size)(resources.GetObject("cbrEventLog.Size")));
            this.cbrEventLog.TabIndex = ((int)(resources.GetObject("cbrEventLog.TabIndex")));
            this.cbrEventLog.Text = resources.GetString("cbrEventLog.Text");
            this.ttTagTooltip.SetToolTip(this.cbrEventLog, resources.GetString("cbrEventLog.ToolTip"));
            this.cbrEventLog.Visible = ((bool)(resources.GetObject("cbrEventLog.Visible")));
            // 
            // cbrPanelEventLog
            // 
            this.cbrPanelEventLog.AccessibleDescription = resources.GetString("cbrPanelEventLog.AccessibleDescription");
            this.cbrPanelEventLog.AccessibleName = resources.GetString("cbrPanelEventLog.AccessibleName");
            this.cbrPanelEventLog.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbrPanelEventLog.Anchor")));
            this.cbrPanelEventLog.AutoScroll = ((bool)(resources.GetObject("cbrPanelEventLog.AutoScroll")));
            this.cbrPanelEventLog.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("cbrPanelEventLog.AutoScrollMargin")));
            this.cbrPanelEventLog.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("cbrPanelEventLog.AutoScrollMinSize")));
            this.cbrPanelEventLog.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbrPanelEventLog.BackgroundImage")));
            this.cbrPanelEventLog.Controls.Add(this.ctlEventLog);
            this.cbrPanelEventLog.Controls.Add(this.tbrEventLog);
            this.cbrPanelEventLog.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbrPanelEventLog.Dock")));
            this.cbrPanelEventLog.Enabled = ((bool)(resources.GetObject("cbrPanelEventLog.Enabled")));
            this.cbrPanelEventLog.Font = ((System.Drawing.Font)(resources.GetObject("cbrPanelEventLog.Font")));
            this.cbrPanelEventLog.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbrPanelEventLog.ImeMode")));
            this.cbrPanelEventLog.Location = ((System.Drawing.Point)(resources.GetObject("cbrPanelEventLog.Location")));
            this.cbrPanelEventLog.Name = "cbrPanelEventLog";
            this.cbrPanelEventLog.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbrPanelEventLog.RightToLeft")));
            this.cbrPanelEventLog.Size = ((System.Drawing.Size)(resources.GetObject("cbrPanelEventLog.Size")));
            this.cbrPanelEventLog.TabIndex = ((int)(resources.GetObject("cbrPanelEventLog.TabIndex")));
            this.cbrPanelEventLog.Text = resources.GetString("cbrPanelEventLog.Text");
            this.ttTagTooltip.SetToolTip(this.cbrPanelEventLog, resources.GetString("cbrPanelEventLog.ToolTip"));
            this.cbrPanelEventLog.Visible = ((bool)(resources.GetObject("cbrPanelEventLog.Visible")));
            // 
            // tbrEventLog
            // 
            this.tbrEventLog.AccessibleDescription = resources.GetString("tbrEventLog.AccessibleDescription");
            this.tbrEventLog.AccessibleName = resources.GetString("tbrEventLog.AccessibleName");
            this.tbrEventLog.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbrEventLog.Anchor")));
            this.tbrEventLog.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbrEventLog.BackgroundImage")));
            this.tbrEventLog.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbrEventLog.Dock")));
            this.tbrEventLog.DockLine = 1;
            this.tbrEventLog.Enabled = ((bool)(resources.GetObject("tbrEventLog.Enabled")));
            this.tbrEventLog.Font = ((System.Drawing.Font)(resources.GetObject("tbrEventLog.Font")));
            this.tbrEventLog.Guid = new System.Guid("562810f6-1d06-4a35-aa7e-6e7ca233cf29");
            this.mImageSource.SetImageSource(this.tbrEventLog, ImageListType.Large);
            this.tbrEventLog.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbrEventLog.ImeMode")));
            this.tbrEventLog.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
                this.btnSaveLog,
                this.btnPrintLog,
                this.btnClearLog});
            this.tbrEventLog.Location = ((System.Drawing.Point)(resources.GetObject("tbrEventLog.Location")));
            this.tbrEventLog.Movable = false;
            this.tbrEventLog.Name = "tbrEventLog";
            this.tbrEventLog.Resizable = false;
            this.tbrEventLog.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbrEventLog.RightToLeft")));
            this.tbrEventLog.Size = ((System.Drawing.Size)(resources.GetObject("tbrEventLog.Size")));
            this.tbrEventLog.TabIndex = ((int)(resources.GetObject("tbrEventLog.TabIndex")));
            this.tbrEventLog.Text = resources.GetString("tbrEventLog.Text");
            this.ttTagTooltip.SetToolTip(this.tbrEventLog, resources.GetString("tbrEventLog.ToolTip"));
            this.tbrEventLog.Visible = ((bool)(resources.GetObject("tbrEventLog.Visible")));
            // 
            // btnSaveLog
            // 
            this.btnSaveLog.ImageIndex = 285;
            this.btnSaveLog.Text = resources.GetString("btnSaveLog.Text");
            this.btnSaveLog.ToolTipText = resources.GetString("btnSaveLog.ToolTipText");
            this.btnSaveLog.Activate += new System.EventHandler(this.mnuSaveLog_Activate);
            // 
            // btnPrintLog
            // 
            this.btnPrintLog.ImageIndex = 283;
            this.btnPrintLog.Text = resources.GetString("btnPrintLog.Text");
            this.btnPrintLog.ToolTipText = resources.GetString("btnPrintLog.ToolTipText");
            this.btnPrintLog.Activate += new System.EventHandler(this.mnuPrintLog_Activate);
            // 
            // btnClearLog
            // 
            this.btnClearLog.BeginGroup = true;
            this.btnClearLog.ImageIndex = 293;
            this.btnClearLog.Text = resources.GetString("btnClearLog.Text");
            this.btnClearLog.ToolTipText = resources.GetString("btnClearLog.ToolTipText");
            this.btnClearLog.Activate += new System.EventHandler(this.mnuResetLog_Click);
            // 
            // topSandBarDock
            // 
            this.topSandBarDock.AccessibleDescription = resources.GetString("topSandBarDock.AccessibleDescription");
            this.topSandBarDock.AccessibleName = resources.GetString("topSandBarDock.AccessibleName");
            this.topSandBarDock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("topSandBarDock.Anchor")));
            this.topSandBarDock.AutoScroll = ((bool)(resources.GetObject("topSandBarDock.AutoScroll")));
            this.topSandBarDock.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("topSandBarDock.AutoScrollMargin")));
            this.topSandBarDock.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("topSandBarDock.AutoScrollMinSize")));
            this.topSandBarDock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("topSandBarDock.BackgroundImage")));
            this.topSandBarDock.Controls.Add(this.mnuMain);
            this.topSandBarDock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("topSandBarDock.Dock")));
            this.topSandBarDock.Enabled = ((bool)(resources.GetObject("topSandBarDock.Enabled")));
            this.topSandBarDock.Font = ((System.Drawing.Font)(resources.GetObject("topSandBarDock.Font")));
            this.topSandBarDock.Guid = new System.Guid("b82a10dc-57ab-416e-bf3b-f3751e73682d");
            this.topSandBarDock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("topSandBarDock.ImeMode")));
            this.topSandBarDock.Location = ((System.Drawing.Point)(resources.GetObject("topSandBarDock.Location")));
            this.topSandBarDock.Manager = this.sandBarManager1;
            this.topSandBarDock.Name = "topSandBarDock";
            this.topSandBarDock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("topSandBarDock.RightToLeft")));
            this.topSandBarDock.Size = ((System.Drawing.Size)(resources.GetObject("topSandBarDock.Size")));
            this.topSandBarDock.TabIndex = ((int)(resources.GetObject("topSandBarDock.TabIndex")));
            this.topSandBarDock.Text = resources.GetString("topSandBarDock.Text");
            this.ttTagTooltip.SetToolTip(this.topSandBarDock, resources.GetString("topSandBarDock.ToolTip"));
            this.topSandBarDock.Visible = ((bool)(resources.GetObject("topSandBarDock.Visible")));
            // 
            // mnuMain
            // 
            this.mnuMain.AccessibleDescription = resources.GetString("mnuMain.AccessibleDescription");
            this.mnuMain.AccessibleName = resources.GetString("mnuMain.AccessibleName");
            this.mnuMain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mnuMain.Anchor")));
            this.mnuMain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mnuMain.BackgroundImage")));
            this.mnuMain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mnuMain.Dock")));
            this.mnuMain.Enabled = ((bool)(resources.GetObject("mnuMain.Enabled")));
            this.mnuMain.Font = ((System.Drawing.Font)(resources.GetObject("mnuMain.Font")));
            this.mnuMain.Guid = new System.Guid("e62081af-b7a3-4965-ab2e-d1e3ca8ce92a");
            this.mImageSource.SetImageSource(this.mnuMain, ImageListType.Small);
            this.mnuMain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mnuMain.ImeMode")));
            this.mnuMain.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
                this.mnuFile,
                this.mnuView,
                this.mnuServer,
                this.mnuTags,
                this.mnuEventLog,
                this.mnuHelp,
                this.rmnu_Tags,
                this.rmnu_Sensor});
            this.mnuMain.Location = ((System.Drawing.Point)(resources.GetObject("mnuMain.Location")));
            this.mnuMain.Movable = false;
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.OwnerForm = this;
            this.mnuMain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mnuMain.RightToLeft")));
            this.mnuMain.Size = ((System.Drawing.Size)(resources.GetObject("mnuMain.Size")));
            this.mnuMain.TabIndex = ((int)(resources.GetObject("mnuMain.TabIndex")));
            this.mnuMain.Tearable = false;
            this.mnuMain.Text = resources.GetString("mnuMain.Text");
            this.ttTagTooltip.SetToolTip(this.mnuMain, resources.GetString("mnuMain.ToolTip"));
            this.mnuMain.Visible = ((bool)(resources.GetObject("mnuMain.Visible")));
            // 
            // rmnu_Tags
            // 
            this.rmnu_Tags.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
                this.mnuWriteTagData});
            this.rmnu_Tags.Text = resources.GetString("rmnu_Tags.Text");
            this.rmnu_Tags.ToolTipText = resources.GetString("rmnu_Tags.ToolTipText");
            // 
            // mnuWriteTagData
            // 
            this.mnuWriteTagData.ImageIndex = 303;
            this.mnuWriteTagData.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuWriteTagData.Shortcut")));
            this.mnuWriteTagData.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuWriteTagData.Shortcut2")));
            this.mnuWriteTagData.Text = resources.GetString("mnuWriteTagData.Text");
            this.mnuWriteTagData.ToolTipText = resources.GetString("mnuWriteTagData.ToolTipText");
            this.mnuWriteTagData.Activate += new System.EventHandler(this.mnuWriteTagData_Activate);
            // 
            // mnuFile
            // 
            this.mnuFile.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
                this.mnuClose,
                this.mnuRefreshConfig,
                this.mnuExit});
            this.mnuFile.Text = resources.GetString("mnuFile.Text");
            this.mnuFile.ToolTipText = resources.GetString("mnuFile.ToolTipText");
            // 
            // mnuClose
            // 
            this.mnuClose.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuClose.Shortcut")));
            this.mnuClose.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuClose.Shortcut2")));
            this.mnuClose.Text = resources.GetString("mnuClose.Text");
            this.mnuClose.ToolTipText = resources.GetString("mnuClose.ToolTipText");
            this.mnuClose.Activate += new System.EventHandler(this.mnuFileClose_Click);
            // 
            // mnuRefreshConfig
            // 
            this.mnuRefreshConfig.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuRefreshConfig.Shortcut")));
            this.mnuRefreshConfig.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuRefreshConfig.Shortcut2")));
            this.mnuRefreshConfig.Text = resources.GetString("mnuRefreshConfig.Text");
            this.mnuRefreshConfig.ToolTipText = resources.GetString("mnuRefreshConfig.ToolTipText");
            this.mnuRefreshConfig.Visible = false;
            this.mnuRefreshConfig.Activate += new System.EventHandler(this.mnuReloadConfiguration_Activate);
            // 
            // mnuExit
            // 
            this.mnuExit.BeginGroup = true;
            this.mnuExit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuExit.Shortcut")));
            this.mnuExit.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuExit.Shortcut2")));
            this.mnuExit.Text = resources.GetString("mnuExit.Text");
            this.mnuExit.ToolTipText = resources.GetString("mnuExit.ToolTipText");
            this.mnuExit.Activate += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // mnuView
            // 
            this.mnuView.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
                this.mnuLargeIcons,
                this.mnuKludge,
                this.mnuEventLogOptions});
            this.mnuView.Text = resources.GetString("mnuView.Text");
            this.mnuView.ToolTipText = resources.GetString("mnuView.ToolTipText");
            // 
            // mnuLargeIcons
            // 
            this.mnuLargeIcons.Checked = true;
            this.mnuLargeIcons.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuLargeIcons.Shortcut")));
            this.mnuLargeIcons.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuLargeIcons.Shortcut2")));
            this.mnuLargeIcons.Text = resources.GetString("mnuLargeIcons.Text");
            this.mnuLargeIcons.ToolTipText = resources.GetString("mnuLargeIcons.ToolTipText");
            this.mnuLargeIcons.Activate += new System.EventHandler(this.mnuLargeIcons_Activate);
            // 
            // mnuKludge
            // 
            this.mnuKludge.ImageIndex = 315;
            this.mnuKludge.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuKludge.Shortcut")));
            this.mnuKludge.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuKludge.Shortcut2")));
            this.mnuKludge.Text = resources.GetString("mnuKludge.Text");
            this.mnuKludge.ToolTipText = resources.GetString("mnuKludge.ToolTipText");
            this.mnuKludge.Visible = false;
            // 
            // mnuEventLogOptions
            // 
            this.mnuEventLogOptions.BeginGroup = true;
            this.mnuEventLogOptions.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEventLogOptions.Shortcut")));
            this.mnuEventLogOptions.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEventLogOptions.Shortcut2")));
            this.mnuEventLogOptions.Text = resources.GetString("mnuEventLogOptions.Text");
            this.mnuEventLogOptions.ToolTipText = resources.GetString("mnuEventLogOptions.ToolTipText");
            this.mnuEventLogOptions.Activate += new System.EventHandler(this.mnuEventLogOptions_Activate);
            // 
            // mnuServer
            // 
            this.mnuServer.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
                this.mnuRun,
                this.mnuSuspend,
                this.mnuEditConfiguration,
                this.mnuServerSensorConnected,
                this.mnuServerResetConnection});
            this.mnuServer.Text = resources.GetString("mnuServer.Text");
            this.mnuServer.ToolTipText = resources.GetString("mnuServer.ToolTipText");
            // 
            // mnuRun
            // 
            this.mnuRun.ImageIndex = 295;
            this.mnuRun.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuRun.Shortcut")));
            this.mnuRun.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuRun.Shortcut2")));
            this.mnuRun.Text = resources.GetString("mnuRun.Text");
            this.mnuRun.ToolTipText = resources.GetString("mnuRun.ToolTipText");
            this.mnuRun.Activate += new System.EventHandler(this.mnuRun_Activate);
            // 
            // mnuSuspend
            // 
            this.mnuSuspend.ImageIndex = 297;
            this.mnuSuspend.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuSuspend.Shortcut")));
            this.mnuSuspend.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuSuspend.Shortcut2")));
            this.mnuSuspend.Text = resources.GetString("mnuSuspend.Text");
            this.mnuSuspend.ToolTipText = resources.GetString("mnuSuspend.ToolTipText");
            this.mnuSuspend.Activate += new System.EventHandler(this.mnuSuspend_Activate);
            // 
            // mnuEditConfiguration
            // 
            this.mnuEditConfiguration.ImageIndex = 279;
            this.mnuEditConfiguration.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEditConfiguration.Shortcut")));
            this.mnuEditConfiguration.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEditConfiguration.Shortcut2")));
            this.mnuEditConfiguration.Text = resources.GetString("mnuEditConfiguration.Text");
            this.mnuEditConfiguration.ToolTipText = resources.GetString("mnuEditConfiguration.ToolTipText");
            this.mnuEditConfiguration.Activate += new System.EventHandler(this.mnuEditConfiguration_Click);
            // 
            // mnuServerSensorConnected
            // 
            this.mnuServerSensorConnected.BeginGroup = true;
            this.mnuServerSensorConnected.Checked = true;
            this.mnuServerSensorConnected.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuServerSensorConnected.Shortcut")));
            this.mnuServerSensorConnected.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuServerSensorConnected.Shortcut2")));
            this.mnuServerSensorConnected.Text = resources.GetString("mnuServerSensorConnected.Text");
            this.mnuServerSensorConnected.ToolTipText = resources.GetString("mnuServerSensorConnected.ToolTipText");
            this.mnuServerSensorConnected.Visible = false;
            this.mnuServerSensorConnected.Activate += new System.EventHandler(this.mnuServerSensorConnected_Activate);
            // 
            // mnuServerResetConnection
            // 
            this.mnuServerResetConnection.ImageIndex = 267;
            this.mnuServerResetConnection.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuServerResetConnection.Shortcut")));
            this.mnuServerResetConnection.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuServerResetConnection.Shortcut2")));
            this.mnuServerResetConnection.Text = resources.GetString("mnuServerResetConnection.Text");
            this.mnuServerResetConnection.ToolTipText = resources.GetString("mnuServerResetConnection.ToolTipText");
            this.mnuServerResetConnection.Visible = false;
            this.mnuServerResetConnection.Activate += new System.EventHandler(this.mnuSensorReset_Activate);
            // 
            // mnuTags
            // 
            this.mnuTags.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
                this.mnuTagsWriteData});
            this.mnuTags.Text = resources.GetString("mnuTags.Text");
            this.mnuTags.ToolTipText = resources.GetString("mnuTags.ToolTipText");
            // 
            // mnuTagsWriteData
            // 
            this.mnuTagsWriteData.ImageIndex = 303;
            this.mnuTagsWriteData.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuTagsWriteData.Shortcut")));
            this.mnuTagsWriteData.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuTagsWriteData.Shortcut2")));
            this.mnuTagsWriteData.Text = resources.GetString("mnuTagsWriteData.Text");
            this.mnuTagsWriteData.ToolTipText = resources.GetString("mnuTagsWriteData.ToolTipText");
            this.mnuTagsWriteData.Activate += new System.EventHandler(this.mnuWriteTagData_Activate);
            // 
            // mnuEventLog
            // 
            this.mnuEventLog.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
                this.mnuSaveLog,
                this.mnuPrintLog,
                this.mnuResetLog});
            this.mnuEventLog.Text = resources.GetString("mnuEventLog.Text");
            this.mnuEventLog.ToolTipText = resources.GetString("mnuEventLog.ToolTipText");
            // 
            // mnuSaveLog
            // 
            this.mnuSaveLog.ImageIndex = 285;
            this.mnuSaveLog.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuSaveLog.Shortcut")));
            this.mnuSaveLog.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuSaveLog.Shortcut2")));
            this.mnuSaveLog.Text = resources.GetString("mnuSaveLog.Text");
            this.mnuSaveLog.ToolTipText = resources.GetString("mnuSaveLog.ToolTipText");
            this.mnuSaveLog.Activate += new System.EventHandler(this.mnuSaveLog_Activate);
            // 
            // mnuPrintLog
            // 
            this.mnuPrintLog.ImageIndex = 283;
            this.mnuPrintLog.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuPrintLog.Shortcut")));
            this.mnuPrintLog.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuPrintLog.Shortcut2")));
            this.mnuPrintLog.Text = resources.GetString("mnuPrintLog.Text");
            this.mnuPrintLog.ToolTipText = resources.GetString("mnuPrintLog.ToolTipText");
            this.mnuPrintLog.Activate += new System.EventHandler(this.mnuPrintLog_Activate);
            // 
            // mnuResetLog
            // 
            this.mnuResetLog.ImageIndex = 293;
            this.mnuResetLog.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuResetLog.Shortcut")));
            this.mnuResetLog.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuResetLog.Shortcut2")));
            this.mnuResetLog.Text = resources.GetString("mnuResetLog.Text");
            this.mnuResetLog.ToolTipText = resources.GetString("mnuResetLog.ToolTipText");
            this.mnuResetLog.Activate += new System.EventHandler(this.mnuResetLog_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
                this.mnuHelpFile,
                this.mnuAbout});
            this.mnuHelp.Text = resources.GetString("mnuHelp.Text");
            this.mnuHelp.ToolTipText = resources.GetString("mnuHelp.ToolTipText");
            // 
            // mnuHelpFile
            // 
            this.mnuHelpFile.ImageIndex = 159;
            this.mnuHelpFile.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuHelpFile.Shortcut")));
            this.mnuHelpFile.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuHelpFile.Shortcut2")));
            this.mnuHelpFile.Text = resources.GetString("mnuHelpFile.Text");
            this.mnuHelpFile.ToolTipText = resources.GetString("mnuHelpFile.ToolTipText");
            this.mnuHelpFile.Activate += new System.EventHandler(this.mnuHelpFile_Activate);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuAbout.Shortcut")));
            this.mnuAbout.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuAbout.Shortcut2")));
            this.mnuAbout.Text = resources.GetString("mnuAbout.Text");
            this.mnuAbout.ToolTipText = resources.GetString("mnuAbout.ToolTipText");
            this.mnuAbout.Activate += new System.EventHandler(this.mnuAbout_Click);
            // 
            // rmnu_Sensor
            // 
            this.rmnu_Sensor.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
                this.mnuSensorConnected,
                this.mnuSensorReset});
            this.rmnu_Sensor.Text = resources.GetString("rmnu_Sensor.Text");
            this.rmnu_Sensor.ToolTipText = resources.GetString("rmnu_Sensor.ToolTipText");
            this.rmnu_Sensor.Visible = false;
            // 
            // mnuSensorConnected
            // 
            this.mnuSensorConnected.Checked = true;
            this.mnuSensorConnected.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuSensorConnected.Shortcut")));
            this.mnuSensorConnected.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuSensorConnected.Shortcut2")));
            this.mnuSensorConnected.Text = resources.GetString("mnuSensorConnected.Text");
            this.mnuSensorConnected.ToolTipText = resources.GetString("mnuSensorConnected.ToolTipText");
            this.mnuSensorConnected.Activate += new System.EventHandler(this.mnuServerSensorConnected_Activate);
            // 
            // mnuSensorReset
            // 
            this.mnuSensorReset.ImageIndex = 267;
            this.mnuSensorReset.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuSensorReset.Shortcut")));
            this.mnuSensorReset.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuSensorReset.Shortcut2")));
            this.mnuSensorReset.Text = resources.GetString("mnuSensorReset.Text");
            this.mnuSensorReset.ToolTipText = resources.GetString("mnuSensorReset.ToolTipText");
            this.mnuSensorReset.Activate += new System.EventHandler(this.mnuSensorReset_Activate);
            // 
            // splitVertical
            // 
            this.splitVertical.AccessibleDescription = resources.GetString("splitVertical.AccessibleDescription");
            this.splitVertical.AccessibleName = resources.GetString("splitVertical.AccessibleName");
            this.splitVertical.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitVertical.Anchor")));
            this.splitVertical.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitVertical.BackgroundImage")));
            this.splitVertical.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitVertical.Dock")));
            this.splitVertical.Enabled = ((bool)(resources.GetObject("splitVertical.Enabled")));
            this.splitVertical.Font = ((System.Drawing.Font)(resources.GetObject("splitVertical.Font")));
            this.splitVertical.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitVertical.ImeMode")));
            this.splitVertical.Location = ((System.Drawing.Point)(resources.GetObject("splitVertical.Location")));
            this.splitVertical.MinExtra = ((int)(resources.GetObject("splitVertical.MinExtra")));
            this.splitVertical.MinSize = ((int)(resources.GetObject("splitVertical.MinSize")));
            this.splitVertical.Name = "splitVertical";
            this.splitVertical.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitVertical.RightToLeft")));
            this.splitVertical.Size = ((System.Drawing.Size)(resources.GetObject("splitVertical.Size")));
            this.splitVertical.TabIndex = ((int)(resources.GetObject("splitVertical.TabIndex")));
            this.splitVertical.TabStop = false;
            this.ttTagTooltip.SetToolTip(this.splitVertical, resources.GetString("splitVertical.ToolTip"));
            this.splitVertical.Visible = ((bool)(resources.GetObject("splitVertical.Visible")));
            // 
            // RuntimeForm
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.cbrTags);
            this.Controls.Add(this.splitVertical);
            this.Controls.Add(this.cbrServer);
            this.Controls.Add(this.leftSandBarDock);
            this.Controls.Add(this.rightSandBarDock);
            this.Controls.Add(this.bottomSandBarDock);
            this.Controls.Add(this.topSandBarDock);
            this.Controls.Add(this.stsBar);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "RuntimeForm";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.ttTagTooltip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Resize += new System.EventHandler(this.RuntimeForm_SizeChanged);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.RuntimeForm_Closing);
            this.Load += new System.EventHandler(this.RuntimeForm_Load);
            this.VisibleChanged += new System.EventHandler(this.RuntimeForm_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.sbpServerMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpNumberClients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpSensorError)).EndInit();
            this.cbrServer.ResumeLayout(false);
            this.cbrPanelServer.ResumeLayout(false);
            this.cbrTags.ResumeLayout(false);
            this.cbrPanelTags.ResumeLayout(false);
            this.bottomSandBarDock.ResumeLayout(false);
            this.cbrEventLog.ResumeLayout(false);
            this.cbrPanelEventLog.ResumeLayout(false);
            this.topSandBarDock.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion


        /// <summary>
        /// When a launch password is configured, the user must get an OK from the password dialog
        /// first. The configuration dialog then opens with the current icon size, runs through the
        /// controller, and the options are written afterwards so changes made in the editor
        /// persist.
        /// </summary>
        private void mnuEditConfiguration_Click(object sender, System.EventArgs e)
        {
            bool WriteAuthorized = true;
            if (RuntimeController.Options.ConfigurationLaunchPassword != String.Empty)
            {
                ConfigurationLaunchDialog dlg = new ConfigurationLaunchDialog();
                dlg.Text = Resources.OpcControls.ConfigurationPassword;
                dlg.Subject = RuntimeController.Options.ConfigurationLaunchPassword;
                DialogResult res = dlg.ShowDialog(this);
                if (res != DialogResult.OK)
                {
                    WriteAuthorized = false;
                }
                dlg.Dispose();

            }
            if (WriteAuthorized)
            {
                this.Cursor = Cursors.WaitCursor;
                ConfigDialog ConfigureDialog = new ConfigDialog();
                ConfigureDialog.UseLargeIcons = this.UseLargeIcons;
                this.Cursor = Cursors.Default;
                this._Controller.LaunchConfigurationEditor(ConfigureDialog, this);
                ConfigureDialog.Dispose();
                RuntimeController.Options.Write();
            }
        }

        /// <summary>
        /// Forwards a toolbar button click to the menu item stored in the button's Tag, so both
        /// share one handler path.
        /// </summary>
        private void tbrRuntime_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            if (e.Button.Tag !=null)
            {
                System.Windows.Forms.MenuItem mi = e.Button.Tag as System.Windows.Forms.MenuItem;
                mi.PerformClick();
            }
        }

        /// <summary>
        /// Closing first runs RuntimeForm_Closing, which saves the layout and asks the controller
        /// with OnClose(true). OnClose(false) is then called afterwards. _ShuttingDown is cleared
        /// before the close, so the controller sees this close as a soft close rather than an
        /// application exit.
        /// </summary>
        private void mnuFileClose_Click(object sender, System.EventArgs e)
        {
            this._ShuttingDown = false;
            this.Close();
            this._Controller.OnClose(false);
        }

        /// <summary>
        /// When the window is maximized or minimized, its current bounds are not the ones to keep.
        /// In that case the last normal-state location, size and bar layout already in the options
        /// are saved instead, with the state forced to Normal.
        /// </summary>
        private void RuntimeForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
                DialogSettings settings;
                if (this.WindowState == FormWindowState.Normal)
                {
                    settings = new DialogSettings(
                            this.WindowState,
                            this.Location,
                            this.ClientSize,
                            this.sandBarManager1.GetLayout(false));
                }
                else
                {
                    settings = new DialogSettings(
                            FormWindowState.Normal,
                            RuntimeController.Options.RuntimeDialogSettings.Location,
                            RuntimeController.Options.RuntimeDialogSettings.ClientSize,
                            RuntimeController.Options.RuntimeDialogSettings.SandBarLayout);
                }
                // The settings object is stored before the layout values are added. DialogSettings
                // is compared with null elsewhere, so it is a reference type, and the values added
                // next still reach the stored options.
                RuntimeController.Options.RuntimeDialogSettings = settings;


                // Save splitter position and column widths
                settings.AddLayoutValue(this.splitVertical.Name, this.splitVertical.SplitPosition);
                foreach (System.Windows.Forms.ColumnHeader column in this.ctlTagList.Columns)
                {
                    // The keys combine the control name and the column index, for example
                    // "ctlTagList0" and "ctlTagList1". InitialRestore reads them back in the same
                    // form.
                    settings.AddLayoutValue(this.ctlTagList.Name + column.Index.ToString(CultureInfo.InvariantCulture), column.Width);
                }
                foreach (System.Windows.Forms.ColumnHeader column in this.ctlEventLog.Columns)
                {
                    settings.AddLayoutValue(this.ctlEventLog.Name + column.Index.ToString(CultureInfo.InvariantCulture), column.Width);
                }
                settings.AddLayoutValue("LargeIcons", this.mnuLargeIcons.Checked ? 1 : 0);

                // The controller decides whether the close goes ahead; a true result cancels the
                // close and leaves the form open.
                e.Cancel = this._Controller.OnClose(true);
        }

        /// <summary>
        /// The flag is raised before Close so the Closing path sees a hard shutdown. If the form is
        /// still visible afterwards, the close was cancelled, so the flag is cleared again.
        /// </summary>
        private void mnuFileExit_Click(object sender, System.EventArgs e)
        {
            this._ShuttingDown = true;
            this.Close();
            if (this.Visible)
            {
                this._ShuttingDown = false;
            }
        }
        //----------------------------------------------------------------------
        /// <summary>Determines whether the form is in the process of being Shutdown</summary>
        public bool ShuttingDown
        {
            get { return _ShuttingDown; }
        }

        /// <summary>
        /// Does nothing when Run is already checked, so repeated clicks do not ask the controller
        /// to go online again.
        /// </summary>
        private void mnuRun_Activate(object sender, System.EventArgs e)
        {
            if (!this.mnuRun.Checked)
            {
                Cursor.Current = Cursors.WaitCursor;
                _Controller.OnRunning();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Suspending is skipped when already suspended. After OnOffline the Run item is unchecked
        /// directly, so the two items never both appear checked.
        /// </summary>
        private void mnuSuspend_Activate(object sender, System.EventArgs e)
        {
            if (this.mnuSuspend.Checked)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            _Controller.OnOffline();

            // force the off-line state into non-online state
            mnuRun.Checked = false;
            Cursor.Current = Cursors.Default;
        }

        public void SetWindowState(FormWindowState state)
        {
            WindowState = state;
        }

        /// <summary>
        /// Lets the controller ask the user a question without touching WinForms itself; the
        /// message box helper returns the user's choice.
        /// </summary>
        public SolmetorDialogResult GetDecision(string text, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon)
        {
            return SolmetorMessageBox.Show(text, caption, buttons, icon);
        }

        public bool LargeIconsChecked
        {
            get
            {
                return this.mnuLargeIcons.Checked;
            }
        }

        /// <summary>Display the number of clients on the status bar</summary>
        public int NumberOfConnectedClients
        {
            set
            {
                // The count is formatted with the current culture and placed into the localized
                // ClientsEqual template.
                this.sbpNumberClients.Text = String.Format(Resources.OpcControls.ClientsEqual, value.ToString(CultureInfo.CurrentCulture));
            }
        }


        public bool OnlineEnabled
        {
            set
            {
                this.btnRun.Enabled = value;
                // Enabling sets the lowest bit of the image index and disabling clears it, so each
                // item switches between an even index and the odd one above it. For example, 295
                // stays 295 when enabled and becomes 294 when disabled.
                this.btnRun.ImageIndex = (value == true) ? this.btnRun.ImageIndex | 1 : this.btnRun.ImageIndex & 0xFFFE;
                this.mnuRun.Enabled = value;
                this.mnuRun.ImageIndex = (value == true) ? this.mnuRun.ImageIndex | 1 : this.mnuRun.ImageIndex & 0xFFFE;
            }
        }

        public bool ConfigEditEnabled
        {
            set
            {
                // The incoming value is overwritten, so this setter leaves both configuration
                // items enabled whatever the controller passes.
                value = true;   // always make it available always - maybe not be a buttonclick, but a read-only access
                this.btnEditConfiguration.Enabled = value;
                this.btnEditConfiguration.ImageIndex = (value == true) ? this.btnEditConfiguration.ImageIndex | 1 : this.btnEditConfiguration.ImageIndex & 0xFFFE;
                this.mnuEditConfiguration.Enabled = value;
                this.mnuEditConfiguration.ImageIndex = (value == true) ? this.mnuEditConfiguration.ImageIndex | 1 : this.mnuEditConfiguration.ImageIndex & 0xFFFE;
            }
        }

        public bool RefreshEnabled
        {
            set
            {
                this.mnuRefreshConfig.Enabled = value;
                this.mnuRefreshConfig.ImageIndex = (value == true) ? this.mnuRefreshConfig.ImageIndex | 1 : this.mnuRefreshConfig.ImageIndex & 0xFFFE;
            }
        }

        public bool ExitEnabled
        {
            set
            {
                this.mnuExit.Enabled = value;
                this.mnuExit.ImageIndex = (value == true) ? this.mnuExit.ImageIndex | 1 : this.mnuExit.ImageIndex & 0xFFFE;
            }
        }

        public bool SensorConnectedEnabled
        {
            set
            {
                // The sensor context menu item and the Server menu item are kept in the same
                // enabled state and image parity.
                this.mnuSensorConnected.Enabled = value;
                this.mnuSensorConnected.ImageIndex = (value == true) ? this.mnuSensorConnected.ImageIndex | 1 : this.mnuSensorConnected.ImageIndex & 0xFFFE;
                this.mnuServerSensorConnected.Enabled = value;
                this.mnuServerSensorConnected.ImageIndex = (value == true) ? this.mnuServerSensorConnected.ImageIndex | 1 : this.mnuServerSensorConnected.ImageIndex & 0xFFFE;
            }
        }

        public bool SensorConnectedChecked
        {
            set
            {
                this.mnuSensorConnected.Checked = value;
                this.mnuServerSensorConnected.Checked = value;
            }
        }

        public bool SensorResetEnabled
        {
            set
            {
                this.mnuSensorReset.Enabled = value;
                this.mnuSensorReset.ImageIndex = (value == true) ? this.mnuSensorReset.ImageIndex | 1 : this.mnuSensorReset.ImageIndex & 0xFFFE;
                this.mnuServerResetConnection.Enabled = value;
                this.mnuServerResetConnection.ImageIndex = (value == true) ? this.mnuServerResetConnection.ImageIndex | 1 : this.mnuServerResetConnection.ImageIndex & 0xFFFE;
            }
        }

        /// <summary>
        /// Hides the form without closing it, so the controller and its server connection stay
        /// alive until Restore shows it again.
        /// </summary>
        public void CloseToTray()
        {
            this.Hide();
        }
        /// <summary>Make a displayed form active, even if it is currently minimized to the tray</summary>
        public void Restore()
        {
            // The menu bar and event log bar are made visible again because InitialRestore hides
            // them when the form is loaded hidden.
            this.Show();
            this.mnuMain.Visible = true;
            this.cbrEventLog.Visible = true;
        }
        /// <summary>Force a close and a no-questions-asked exit from the app</summary>
        public void Exit()
        {
            // Runs the normal close path, including RuntimeForm_Closing, so layout is saved and
            // the controller may still cancel.
            this.Close();
        }
        /// <summary>Display a string in the error condition status bar field</summary>
        public string ErrorCondition
        {
            set
            {
                // ErrorCondition and SensorError both write to the same status bar panel, so
                // whichever was set last is shown.
                this.sbpSensorError.Text = value;
            }
        }
        //----------------------------------------------------------------------
        /// <summary>Pass the About Wintech string to the dialog for display</summary>
        private void mnuAbout_Click(object sender, System.EventArgs e)
        {
            HelpAboutDialog aboutDialog = new HelpAboutDialog();
            // The About dialog's description text comes from the server object rather than from
            // this form's resources.
            aboutDialog.DescriptionLabelText = this._Controller.Subject.AboutWinTech;
            aboutDialog.ShowDialog(this);
            aboutDialog.Dispose();
        }

        //----------------------------------------------------------------------
        private void mnuReloadConfiguration_Activate(object sender, System.EventArgs e)
        {
            _Controller.OnReloadConfiguration();
        }

        //----------------------------------------------------------------------
        private void RuntimeForm_VisibleChanged(object sender, EventArgs e)
        {
            // Every change in visibility, whether from Show, Hide or CloseToTray, is reported to
            // the controller.
            _Controller.OnVisible();
        }


        // The user changed the selection in the Sensors Tree Control.
        private void ctlSensorsTree_SensorSelectionChanged(object sender, SensorsTreeEventArgs e)
        {
            _Controller.OnSensorSelectionChanged(e.SelectedHost, e.SelectedInSight);
        }


        /// <summary>Clear the log upon confirmation</summary>
        private void mnuResetLog_Click(object sender, System.EventArgs e)
        {
            // The confirmation is asked only when the log has entries. Clearing happens only on a
            // Yes answer.
            if (this.ctlEventLog.Items.Count > 0)
            {
                SolmetorDialogResult result =
                    SolmetorMessageBox.Show(Resources.OpcControls.ClearLogWarning, Resources.OpcControls.ServerTitle,
                        SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Warning);
                if (result == SolmetorDialogResult.Yes)
                {
                    this.ctlEventLog.Clear();
                }
            }
        }
        /// <summary>Preseve form initialization for proper execution before first paint</summary>
        private void RuntimeForm_Load(object sender, System.EventArgs e)
        {
            // On a first run nothing is saved, so defaults are built from the designer's location,
            // size and bar layout and stored in the options. _DeferredSettings stays null, which
            // makes InitialRestore apply those new defaults. _FormLoaded is set only afterwards,
            // so resize events raised during the restore do not overwrite the saved bounds.
            this._DeferredSettings = RuntimeController.Options.RuntimeDialogSettings;
            if (this._DeferredSettings == null)
            {
                DialogSettings activeSettings = new DialogSettings(
                        FormWindowState.Normal,
                        this.Location,
                        this.ClientSize,
                        this.sandBarManager1.GetLayout(false));
                RuntimeController.Options.RuntimeDialogSettings = activeSettings;
            }
            this.InitialRestore(this._DeferredSettings);
            this._FormLoaded = true;


        }

        /// <summary>Restores form layout based on saved settings or defaults</summary>
        private void InitialRestore(DialogSettings settings)
        {
            // The whole restore runs with layout suspended, and any failure reading the saved
            // values clears the options through Options.Clear. The finally block always resumes
            // layout, even on failure.
            try
            {
                this.SuspendLayout();
                if (settings == null)
                {
                    settings = RuntimeController.Options.RuntimeDialogSettings;
                    this.SetDefaults(settings);
                }
                else
                {
                    // Set up this window's look
                    this.StartPosition = FormStartPosition.Manual;
                    this.SetDefaults(settings);
                    // SetDefaults forces the Normal state so the saved bounds apply to the normal
                    // window. Only then is the saved state, such as Maximized, applied on top.
                    this.WindowState = settings.WindowState;

                    ListDictionary limitProperties = settings.LayoutValues;

                    if (limitProperties.Contains(this.splitVertical.Name))
                    {
                        this.splitVertical.SplitPosition = (int)limitProperties[this.splitVertical.Name];
                    }
                    // Set up column widths
                    foreach (System.Windows.Forms.ColumnHeader column in this.ctlTagList.Columns)
                    {
                        if (!limitProperties.Contains(this.ctlTagList.Name + column.Index.ToString(CultureInfo.InvariantCulture)))
                        {
                            // Restoring stops at the first column without a saved width, so only a
                            // leading run of columns is restored. For example, with keys for
                            // columns 0 and 1 but not 2, columns 2 and later keep their designer
                            // widths.
                            break;
                        }
                        column.Width = (int)limitProperties[this.ctlTagList.Name + column.Index.ToString(CultureInfo.InvariantCulture)];
                    }
                    foreach (System.Windows.Forms.ColumnHeader column in this.ctlEventLog.Columns)
                    {
                        if (!limitProperties.Contains(this.ctlEventLog.Name + column.Index.ToString(CultureInfo.InvariantCulture)))
                        {
                            break;
                        }
                        column.Width = (int)limitProperties[this.ctlEventLog.Name + column.Index.ToString(CultureInfo.InvariantCulture)];
                    }
                    if (limitProperties.Contains("LargeIcons"))
                    {
                        this.UseLargeIcons = ((int) limitProperties["LargeIcons"] != 0);
                    }
                    // The layout was already applied in SetDefaults, so it is applied again here
                    // only when a non-empty layout string was saved.
                    if (settings.SandBarLayout != null && settings.SandBarLayout != String.Empty)
                    {
                        this.sandBarManager1.SetLayout(settings.SandBarLayout);
                    }
                    // A form loaded hidden keeps its menu bar and event log bar hidden too;
                    // Restore makes them visible again.
                    this.mnuMain.Visible = this.Visible;
                    this.cbrEventLog.Visible = this.Visible;
                }
            }
            catch (Exception ex)
            {
                RuntimeController.Options.Clear(ex);
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Applies the stored bounds and bar layout in the Normal state with manual positioning.
        /// InitialRestore uses it in both branches.
        /// </summary>
        private void SetDefaults(DialogSettings settings)
        {
            this.StartPosition = FormStartPosition.Manual;
            this.ClientSize = settings.ClientSize;
            this.Location = settings.Location;
            this.WindowState = FormWindowState.Normal;
            this.sandBarManager1.SetLayout(settings.SandBarLayout);
        }


        private void mnuLargeIcons_Activate(object sender, System.EventArgs e)
        {
            this.UseLargeIcons = !this.UseLargeIcons;
        }

        /// <summary>
        /// The check mark on mnuLargeIcons is the single source of truth for the icon size. The
        /// setter switches only the three toolbars' image lists and leaves the menu bar on its own
        /// images.
        /// </summary>
        private bool UseLargeIcons
        {
            get
            {
                return this.mnuLargeIcons.Checked;
            }
            set
            {
                if (value)
                {
                    this.tbrServer.ImageList = this.mImageSource.All_32x32;
                    this.tbrTags.ImageList = this.mImageSource.All_32x32;
                    this.tbrEventLog.ImageList = this.mImageSource.All_32x32;
                }
                else
                {
                    this.tbrServer.ImageList = this.mImageSource.All_16x16;
                    this.tbrTags.ImageList = this.mImageSource.All_16x16;
                    this.tbrEventLog.ImageList = this.mImageSource.All_16x16;
                }
                this.mnuLargeIcons.Checked = value;
            }
        }

        /// <summary>
        /// Example with the starting state, where column 0 is marked ascending: clicking column 0
        /// gives descending. Clicking column 2 next gives ascending, and clicking column 2 again
        /// gives descending. Assigning a new ListViewItemSorter makes the ListView sort again at
        /// once.
        /// </summary>
        private void ctlTagList_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            System.Windows.Forms.ListView LVSender = sender as System.Windows.Forms.ListView;
            bool OrderByAscending = true;      // Select new ordering mechanism first time column selected
            int index = e.Column;

            // If the column is already sorted, OrderByAscending is set to the reverse of the current sort order
            // and performance on the next click is a sort in the opposite order.
            // If it is not sorted, ascending order is used and then saved for the next click.
            if (index == _LastColumnSorted)
            {
                OrderByAscending = !_ColumnOrder[index];
            }
            _ColumnOrder[index] = OrderByAscending;
            _LastColumnSorted = index;                  // Save for next time

            LVSender.ListViewItemSorter = new ListViewItemComparer(index, OrderByAscending);
        }

        /// <summary>
        /// Saving and printing are handled entirely by the event log control.
        /// </summary>
        private void mnuSaveLog_Activate(object sender, System.EventArgs e)
        {
            this.ctlEventLog.Save();
        }


        private void mnuPrintLog_Activate(object sender, System.EventArgs e)
        {
            this.ctlEventLog.Print();
        }

        private void mnuEventLogOptions_Activate(object sender, System.EventArgs e)
        {
            // When the dialog returns OK, the new settings go to both the live server, which takes
            // its event log limits and update rate, and the stored options, so they also apply on
            // the next start.
            OptionsDialog dlg = new OptionsDialog();
            if (dlg.ShowDialog() == DialogResult.OK )
            {
                SolmetorDialogResult cont = SolmetorDialogResult.OK;
                if (cont == SolmetorDialogResult.OK)
                {
                    this._Controller.Subject.EventLog.StopLogWhenFull = dlg.StopLoggingWhenFull();
                    this._Controller.Subject.EventLog.MaximumLogLength = dlg.LogLength();
                    this._Controller.Subject.UpdateRate = dlg.UpdateRate;
                    RuntimeController.Options.MaximumLogLength = dlg.LogLength();
                    RuntimeController.Options.StopLogWhenFull = dlg.StopLoggingWhenFull();
                    RuntimeController.Options.UpdateRate = dlg.UpdateRate;
                }
            }
            dlg.Dispose();
        }

        public String SensorError
        {
            set
            {
                this.sbpSensorError.Text = value;
            }
        }

        public String ServerMode
        {
            set
            {
                this.sbpServerMode.Text = value;
            }
        }

        public bool RunningChecked
        {
            set
            {
                // Run and Suspend are kept as opposites on both the menu and the toolbar;
                // SuspendedChecked below is the mirror image of this setter.
                this.mnuRun.Checked = value;
                this.btnRun.Checked = value;
                this.mnuSuspend.Checked = !value;
                this.btnSuspend.Checked = !value;
            }
        }
        public bool SuspendedChecked
        {
            set
            {
                this.mnuRun.Checked = !value;
                this.btnRun.Checked = !value;
                this.mnuSuspend.Checked = value;
                this.btnSuspend.Checked = value;
            }
        }

        /// <summary>
        /// The help file is looked for under Documentation\Help in the application's startup
        /// folder, using a file name taken from the resources, and it opens at the table of
        /// contents.
        /// </summary>
        private void mnuHelpFile_Activate(object sender, System.EventArgs e)
        {
            // Show the chm from the application's startup path.
            Help.ShowHelp(this, Application.StartupPath + @"\" + @"Documentation\Help\" + Resources.OpcControls.HelpFile, HelpNavigator.TableOfContents, null);
        }

        /// <summary>
        /// Only normal-state bounds after loading are recorded. These are the values
        /// RuntimeForm_Closing falls back on when the window is closed maximized or minimized.
        /// </summary>
        private void RuntimeForm_SizeChanged(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal && this._FormLoaded)
            {
                RuntimeController.Options.RuntimeDialogSettings.ClientSize = this.ClientSize;
                RuntimeController.Options.RuntimeDialogSettings.Location = this.Location;
            }
        }


        private void ctlEventLog_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Every selection is cleared as soon as it is made, so the event log never keeps a
            // selected row.
            foreach (System.Windows.Forms.ListViewItem s in this.ctlEventLog.SelectedItems)
            {
                s.Selected = false;
            }
        }

        private void ctlTagList_TagListSelectionChanged(object sender, TagListSelectionChangedEventArgs e)
        {
            // Only the first selected row matters. Its Tag holds the tag name, and null is passed
            // when nothing is selected, so the controller can disable tag actions.
            string Tag = null;

            if (this.ctlTagList.SelectedItems.Count > 0)
            {
                Tag = (string)this.ctlTagList.SelectedItems[0].Tag;
            }

            _Controller.OnTagSelectionChanged(Tag);
        }


        /// <summary>
        /// The selection is reported again after the list contents change, because the selected row
        /// may have been removed or replaced.
        /// </summary>
        private void ctlTagList_TagListContentsChanged(object sender)
        {
            string Tag = null;

            if (this.ctlTagList.SelectedItems.Count > 0)
            {
                Tag = (string)this.ctlTagList.SelectedItems[0].Tag;
            }

            _Controller.OnTagSelectionChanged(Tag);
        }

        public bool WriteTagDataEnabled
        {
            get
            {
                // The getter reads only the Tags menu item; the setter keeps all three write-data
                // items in step.
                return this.mnuTagsWriteData.Enabled;
            }
            set
            {
                this.mnuTagsWriteData.Enabled = value;
                this.mnuWriteTagData.Enabled = value;
                this.btnWriteTagData.Enabled = value;
                // This uses the same odd/even image index switching as the other enable setters,
                // with ~1 as the mask.
                this.btnWriteTagData.ImageIndex = (value == true) ? this.btnWriteTagData.ImageIndex | 1 : this.btnWriteTagData.ImageIndex & ~1;
            }
        }

        private void ctlTagList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ListViewItem item = this.ctlTagList.GetItemAt(e.X, e.Y);
            string tag = null;

            // Get the current tag, or null if there is not one.
            if (item != null)
            {
                tag = (string)item.Tag;
            }

            // If the cursor is over a different tag, update the tooltip.
            if (this._HoverTag != tag)
            {
                this._HoverTag = tag;

                // If there's no tag under the cursor, disable the tooltip.
                if (this._HoverTag == null)
                {
                    // An empty tooltip string stops the tooltip from showing while the pointer is
                    // over a blank area.
                    this.ttTagTooltip.SetToolTip(this.ctlTagList, "");
                }

                // Otherwise, get the tag's value.
                else
                {
                    Server.OpcItemValue value = this._Controller.GetTagValue(this._HoverTag);

                    // If the tag is valid, show its cell location.
                    if (value != null && value.CellName != "??")
                    {
                        this.ttTagTooltip.SetToolTip(this.ctlTagList, String.Format(Resources.OpcControls.TagList_Tooltip, this._HoverTag, value.CellName));
                    }

                    // If the tag is invalid, let the user know.
                    else
                    {
                        this.ttTagTooltip.SetToolTip(this.ctlTagList, String.Format(Resources.OpcControls.TagList_Tooltip, this._HoverTag, Resources.OpcControls.TagList_UnknownCellLocation));
                    }
                }
            }
        }

        private void mnuWriteTagData_Activate(object sender, System.EventArgs e)
        {
            // The dialog opens only when the controller holds a selected tag. The dialog gets the
            // server, the sensor that owns the tag and the tag itself.
            if (this._Controller.SelectedTag!=null)
            {
                  WriteDataDialog wdd = new WriteDataDialog();
                  wdd.Initialize(_Controller.Subject, _Controller.SelectedTagInSight, _Controller.SelectedTag);
                  wdd.ShowDialog(this);
                  wdd.Dispose();
            }
        }

        private void ctlTagList_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-click also checks that the context-menu write item is enabled, because unlike
            // a disabled menu item, a double-click cannot be blocked by the menu.
            if (this._Controller.SelectedTag!=null && this.mnuWriteTagData.Enabled)
            {
                WriteDataDialog wdd = new WriteDataDialog();
                wdd.Initialize(_Controller.Subject, _Controller.SelectedTagInSight, _Controller.SelectedTag);
                wdd.ShowDialog(this);
                wdd.Dispose();
            }
        }

        private void mnuServerSensorConnected_Activate(object sender, System.EventArgs e)
        {

        }

        private void mnuSensorReset_Activate(object sender, System.EventArgs e)
        {

        }

        #region IRuntimeView Members

        /// <summary>
        /// The explicit interface member lets the controller close the form through IRuntimeView;
        /// this runs the same Closing path as Form.Close.
        /// </summary>
        void Cognex.InSight.Opc.Controls.Internal.IRuntimeView.Close()
        {
            this.Close();
        }

        #endregion
    }
}
