/*
 * Shows a job manager's I/O devices in a tree on the left, with a single page control on the right
 * that changes to match the selected node. Assigning Subject builds three root nodes, puts the
 * discrete boards page in front and fills the tree from the manager's IODeviceList. Pages are
 * created once and found again by their control Name through BringControlToFront, and
 * _activeControl, the page currently in front, is the shared target of most toolbar and menu
 * actions. Device-list and run-state events from the manager are moved onto the UI thread, then
 * update nodes and enable states. Closing the form removes the event handlers.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System.Data;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.IO;
using System.Security;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;
using CogResourceKeys = Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys;
namespace Cognex.VisionPro.QuickBuild.Implementation
{
	/// <summary><para><c>CogIOExplorer</c> displays the entire job manager's discrete I/O list.</para>
	/// <para>For use with <c>CogToolblock</c>, <c>CogJobManager</c>, and <c>CogFrameGrabber</c> objects.</para></summary>
	public class CogIOExplorer : Form
	{
		/// <summary>
		/// Tree node for one TCP/IP device. It holds the device through a CogIOTCPIPWraper and
		/// keeps its Text equal to the wrapper's Name by listening to the wrapper's Changed event.
		/// ResetEvent has to run before a node is discarded so that the wrapper no longer refers to
		/// it. PopulateTCPIPDevices, RemoveTCPIPNode and CogIOExplorer_FormClosed all call it
		/// first.
		/// </summary>
		private class CogIOTCPIPTreeNode : CogIOTreeNode
		{
			private CogIOTCPIPWraper wraper;
			/// <summary>
			/// The base text is empty at this point and is set from the wrapper name just below.
			/// DeviceName is set the same way, so both come from the device.
			/// </summary>
			public CogIOTCPIPTreeNode(CogIOTCPIP device) : base("", CogIOSupportType.TCPIPDevice)
			{
				wraper = CogIOTCPIPWraper.Create(device);
				this.DeviceName = wraper.Name;
				this.Text = wraper.Name;
				wraper.Changed += new CogChangedEventHandler(OnChanged);
			}
			public void ResetEvent()
			{
				// A fresh delegate for the same target and method compares equal, so this removes
				// the handler that the constructor attached.
				wraper.Changed -= new CogChangedEventHandler(OnChanged);
			}
			private void OnChanged(object sender, CogChangedEventArgs e)
			{
				// The label is refreshed when any of the four lowest flag bits is set. Other flags
				// leave the node as it is.
				if (((e.StateFlags & 2L) != 0)||
					((e.StateFlags & 4L) != 0)||
					((e.StateFlags & 1L) != 0)||
					((e.StateFlags & 8L) != 0))
				{
					wraper = sender as CogIOTCPIPWraper;
					if (wraper != null)
					{
						this.Text = wraper.Name;
					}
				}
			}
			/// <summary>
			/// FindNode compares this value by reference with the device it is searching for.
			/// </summary>
			public CogIOTCPIP Device
			{
				get {return wraper.Device;}
			}
		}
		/// <summary>
		/// Set by KeyDown for the arrow keys so that AfterSelect shows a page only after keyboard
		/// navigation. Mouse selection already shows the page in MouseDown.
		/// </summary>
		private bool _upDownArrowKey;
		/// <summary>
		/// Backing value for VisualIndicator; it is passed on to whichever page is active.
		/// </summary>
		private bool _visualIndicator;
		/// <summary>
		/// These names are both the pages' Control.Name and the keys that BringControlToFront
		/// searches for, so each page type is added to the form only once.
		/// </summary>
		private const string ShowDiscreteBoardsCtlName = "CogIOShowDiscreteBoardsName";
		private const string ShowTCPIPDevicePageCtlName = "CogIOConfigTCPIPPageName";
		private const string ShowUnusedRealTimeQueueCtlName = "CogIOVirtualPropertyPage";
		private const string ShowTCPIPDeviceCtlName = "CogIOConfigTCPIPDevice";
		private const string ShowConfigFGCtlName = "CogIOConfigFG";
		private const string ShowConfigGALSARENCtlName = "CogIOConfigGALSAREN";
		private CogBrowsigator mBrowsigator;
		/// <summary>
		/// Page currently in front. It is first set in the Subject setter through
		/// ShowDiscreteBoardsPage, and handlers such as NotifyMe and toolBar1_MouseDown call it
		/// directly, so they depend on a Subject having been assigned.
		/// </summary>
		private CogIOBaseControl _activeControl;
		private CogIOTreeView CogIOTreeView1;
		private ToolBar toolBar1;
		private Splitter splitter1;
		private ImageList smallImageList;
		private ToolBarButton toolBarButtonNew;
		private ToolBarButton toolBarButtonSeparator1;
		private ToolBarButton toolBarButtonDelete;
		private ToolBarButton toolBarButtonSeparator2;
		private ToolBarButton toolBarButtonProperty;
		private ToolBarButton toolBarButtonSeparator3;
		private ToolBarButton toolBarButtonHelp;
		private System.ComponentModel.Container components = null;
		private CogJobManager _jobManager;
		private Label msgWarning;
		private ToolTip toolTip1;
		private ToolBarButton toolBarButtonValidate;
		private ToolBarButton toolBarButtonSeparator4;
		private ToolBarButton toolBarButtonSeparator5;
		private ToolBarButton toolBarButtonUpdatePolarity;
		/// <summary>
		/// Enabled state of Update Polarity as last chosen by node selection. HandleOnlineMode uses
		/// it to restore the button once the manager is neither online nor running.
		/// </summary>
		private bool _preUpatePolarityState;
		/// <summary>
		/// Localized base title. Page titles are built as "base - suffix", and NewTitle compares
		/// against that form.
		/// </summary>
		private readonly string _initialTitle;
		private ContextMenu contextMenuDiscreteDevices;
		private MenuItem menuItemAdd;
		private MenuItem menuItem8501;
		private MenuItem menuItem8500Le;
		private MenuItem menuItem8511;
		private MenuItem menuItem8511e;
		private MenuItem menuItem8504;
		private MenuItem menuItem8504e;
		private MenuItem menuItem8514;
		private MenuItem menuItem8514e;
		private MenuItem menuItem8601;
		private MenuItem menuItem8602;
		private MenuItem menuItem8602e;
		private MenuItem menuItemMCBS;
		private MenuItem menuItemMCUSB;
		private MenuItem menuItemRemove;
		/// <summary>
		/// Holds the validate dialog only while it is shown, so run-state changes can switch its
		/// delete button.
		/// </summary>
		private CogIOValidateIOQueue _validate;
		private ToolBarButton toolBarButtonViewLog;
		private ToolBarButton toolBarButtonSeparator6;
		private StatusStrip statusStrip;
		private ToolBarButton toolBarButtonVisualIndicator;
        /// <summary>
        /// Node to delete, set by a right-click on a child node or by the Delete key, and read by
        /// menuItemRemove_Click.
        /// </summary>
        private CogIOTreeNode _removeTargetNode;
		/// <summary>
		/// Created once and added again on every InitializeNodes call, so FindNode and AddTCPIPNode
		/// always work on the same TCP/IP root object.
		/// </summary>
		private CogIOTreeNode tcpipParentNode;
        /// <summary><b>Constructor</b></summary>
		public CogIOExplorer()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Non-client clicks on the tree, like those on the form in WndProc, go to NotifyMe so
			// the active page drops its focus.
			CogIOTreeView1.NcButtonDownCallBack(new NcButtonDown(NotifyMe));
			// KeyDown and AfterSelect work together: KeyDown marks arrow navigation and
			// AfterSelect then shows the newly selected node.
			CogIOTreeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CogIOTreeView1_KeyDown);
			CogIOTreeView1.AfterSelect += new TreeViewEventHandler(this.CogIOTreeView1_AfterSelect);
			// New and Delete stay hidden. Devices are added and removed through the tree's context
			// menu, and the "Delete" tag does nothing in toolBar1_ButtonClick.
			this.toolBarButtonNew.Visible = false;
			this.toolBarButtonSeparator1.Visible = false;
			this.toolBarButtonDelete.Visible = false;
			this.toolBarButtonSeparator2.Visible = false;
			this.toolBarButtonValidate.ToolTipText = CogLocalizer.GetString(
				typeof(CogResourceKeys), "RkCogIOExplorerValidateButton");
			this.toolBarButtonUpdatePolarity.ToolTipText = CogLocalizer.GetString(
				typeof(CogResourceKeys), "RkCogIOExplorerUpdatePolarityButton");
			// Update Polarity is enabled only once a discrete device whose board is not reported
			// missing is shown.
			this.toolBarButtonUpdatePolarity.Enabled = false;
			this._preUpatePolarityState = false;
			this.toolBarButtonHelp.ToolTipText = CogLocalizer.GetString(
				typeof(CogResourceKeys), "RkToolBarButtonHelp");
			this.toolBarButtonViewLog.ToolTipText = CogLocalizer.GetString(
				typeof(CogResourceKeys), "RkCogIOExplorerViewRuntimeIOError");
			this.toolBarButtonProperty.ToolTipText = CogLocalizer.GetString(
				typeof(CogResourceKeys), "RkJobMConfigIOTitle");
			this.toolBarButtonVisualIndicator.ToolTipText = CogLocalizer.GetString(
				typeof(CogResourceKeys), "RKCogIOExplorerVisualIndicator");
			this.menuItemAdd.Text = CogLocalizer.GetString(
				typeof(CogResourceKeys), "RkCogIOExplorerMenuItemAdd");
			this.menuItemRemove.Text = CogLocalizer.GetString(
				typeof(CogResourceKeys), "RkCogIOExplorerMenuItemDelete");
			_initialTitle = CogLocalizer.GetString(
				typeof(CogResourceKeys), "RkCogIOExplorerTitleGUI");
			this.Text = _initialTitle;
			this.msgWarning.Text = CogLocalizer.GetString(
				typeof(CogResourceKeys), "RkCogIOExplorermsgWarningGUI");;
			// Replaces the designer client size with a larger starting window.
			this.Size = new System.Drawing.Size(800, 600);
		}
		/// <summary><b>Constructor</b></summary>
		/// <param name="manager"><ref name="CogJobManager"/> this dialog will edit.</param>
		public CogIOExplorer(CogJobManager manager) : this()
		{
			// The setter builds the tree and pages but does not subscribe to events. Subscriptions
			// are made here and removed in CogIOExplorer_FormClosed, or by the setter when the
			// subject is replaced.
			Subject = manager;
			manager.Changed += new CogChangedEventHandler(this.CogJobManager_Changed);
			manager.IODeviceList.Changed += new CogChangedEventHandler(this.IODeviceList_Changed);
			this.FormClosed += new FormClosedEventHandler(this.CogIOExplorer_FormClosed);
			// Sets the Property, Validate and Update Polarity buttons from the manager's current
			// I/O-enable and running state.
			HandleOnlineMode();
		}

		private void CogIOExplorer_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Handlers are removed first, then assigning null runs the setter. The setter clears
			// the active page's JobManager, and removing handlers that are already gone has no
			// effect.
			if (Subject!=null)
			{
				Subject.Changed -= new CogChangedEventHandler(this.CogJobManager_Changed);
				Subject.IODeviceList.Changed -= new CogChangedEventHandler(this.IODeviceList_Changed);
			}
			Subject = null;
			// Every child of the TCP/IP root is a CogIOTCPIPTreeNode, so each wrapper handler is
			// detached here.
			foreach (CogIOTCPIPTreeNode node in tcpipParentNode.Nodes)
			{
				node.ResetEvent();
			}
		}
		/// <summary/>
		protected override void Dispose( bool disposing )
		{
            if ( disposing )
			{
                if (components != null && !this.IsDisposed)
				{
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
  
		/// <summary>
		/// Designer layout. Each toolbar button's Tag string is the key toolBar1_ButtonClick
		/// switches on. The board menu items are built with Index -1 and are attached under Add
		/// only when the discrete root is right-clicked.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogIOExplorer));
			this.smallImageList = new System.Windows.Forms.ImageList(this.components);
			this.CogIOTreeView1 = new CogIOTreeView();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButtonNew = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSeparator1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDelete = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSeparator2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonProperty = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSeparator3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonValidate = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSeparator4 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonUpdatePolarity = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSeparator5 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonVisualIndicator = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonViewLog = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSeparator6 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonHelp = new System.Windows.Forms.ToolBarButton();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.contextMenuDiscreteDevices = new System.Windows.Forms.ContextMenu();
			this.menuItemAdd = new System.Windows.Forms.MenuItem();
			this.menuItemRemove = new System.Windows.Forms.MenuItem();
			this.menuItem8501 = new System.Windows.Forms.MenuItem();
			this.menuItem8500Le = new System.Windows.Forms.MenuItem();
			this.menuItem8511 = new System.Windows.Forms.MenuItem();
			this.menuItem8511e = new System.Windows.Forms.MenuItem();
			this.menuItem8504 = new System.Windows.Forms.MenuItem();
			this.menuItem8504e = new System.Windows.Forms.MenuItem();
			this.menuItem8514 = new System.Windows.Forms.MenuItem();
			this.menuItem8514e = new System.Windows.Forms.MenuItem();
			this.menuItem8601 = new System.Windows.Forms.MenuItem();
			this.menuItem8602 = new System.Windows.Forms.MenuItem();
			this.menuItem8602e = new System.Windows.Forms.MenuItem();
			this.menuItemMCBS = new System.Windows.Forms.MenuItem();
			this.menuItemMCUSB = new System.Windows.Forms.MenuItem();
			this.msgWarning = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.SuspendLayout();
			// 
			// smallImageList
			// 
			this.smallImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("smallImageList.ImageStream")));
			this.smallImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.smallImageList.Images.SetKeyName(0, "FolderClosed.bmp");
			this.smallImageList.Images.SetKeyName(1, "");
			this.smallImageList.Images.SetKeyName(2, "");
			this.smallImageList.Images.SetKeyName(3, "");
			this.smallImageList.Images.SetKeyName(4, "");
			this.smallImageList.Images.SetKeyName(5, "");
			this.smallImageList.Images.SetKeyName(6, "");
			this.smallImageList.Images.SetKeyName(7, "");
			this.smallImageList.Images.SetKeyName(8, "");
			this.smallImageList.Images.SetKeyName(9, "");
			this.smallImageList.Images.SetKeyName(10, "progress-on.ico");
			this.smallImageList.Images.SetKeyName(11, "board.ico");
			// 
			// CogIOTreeView1
			// 
			this.CogIOTreeView1.Dock = System.Windows.Forms.DockStyle.Left;
			this.CogIOTreeView1.FullRowSelect = true;
			this.CogIOTreeView1.HideSelection = false;
			this.CogIOTreeView1.HotTracking = true;
			this.CogIOTreeView1.ImageIndex = 0;
			this.CogIOTreeView1.ImageList = this.smallImageList;
			this.CogIOTreeView1.Location = new System.Drawing.Point(0, 28);
			this.CogIOTreeView1.Name = "CogIOTreeView1";
			this.CogIOTreeView1.SelectedImageIndex = 0;
			this.CogIOTreeView1.Size = new System.Drawing.Size(150, 286);
			this.CogIOTreeView1.TabIndex = 9;
			this.CogIOTreeView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CogIOTreeView1_MouseUp);
			this.CogIOTreeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CogIOTreeView1_MouseDown);
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButtonNew,
																						this.toolBarButtonSeparator1,
																						this.toolBarButtonDelete,
																						this.toolBarButtonSeparator2,
																						this.toolBarButtonProperty,
																						this.toolBarButtonSeparator3,
																						this.toolBarButtonValidate,
																						this.toolBarButtonSeparator4,
																						this.toolBarButtonUpdatePolarity,
																						this.toolBarButtonSeparator5,
																						this.toolBarButtonVisualIndicator,
																						this.toolBarButtonViewLog,
																						this.toolBarButtonSeparator6,
																						this.toolBarButtonHelp});
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.smallImageList;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(868, 28);
			this.toolBar1.TabIndex = 8;
			this.toolBar1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolBar1_MouseDown);
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButtonNew
			// 
			this.toolBarButtonNew.ImageIndex = 2;
			this.toolBarButtonNew.Name = "toolBarButtonNew";
			this.toolBarButtonNew.Tag = "New";
			
			// 
			// toolBarButtonSeparator1
			// 
			this.toolBarButtonSeparator1.Name = "toolBarButtonSeparator1";
			this.toolBarButtonSeparator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonDelete
			// 
			this.toolBarButtonDelete.ImageIndex = 3;
			this.toolBarButtonDelete.Name = "toolBarButtonDelete";
			this.toolBarButtonDelete.Tag = "Delete";
			// 
			// toolBarButtonSeparator2
			// 
			this.toolBarButtonSeparator2.Name = "toolBarButtonSeparator2";
			this.toolBarButtonSeparator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonProperty
			// 
			this.toolBarButtonProperty.ImageIndex = 8;
			this.toolBarButtonProperty.Name = "toolBarButtonProperty";
			this.toolBarButtonProperty.Tag = "Property";
			// 
			// toolBarButtonSeparator3
			// 
			this.toolBarButtonSeparator3.Name = "toolBarButtonSeparator3";
			this.toolBarButtonSeparator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonValidate
			// 
			this.toolBarButtonValidate.ImageIndex = 6;
			this.toolBarButtonValidate.Name = "toolBarButtonValidate";
			this.toolBarButtonValidate.Tag = "Validate";
			// 
			// toolBarButtonSeparator4
			// 
			this.toolBarButtonSeparator4.Name = "toolBarButtonSeparator4";
			this.toolBarButtonSeparator4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonUpdatePolarity
			// 
			this.toolBarButtonUpdatePolarity.ImageIndex = 7;
			this.toolBarButtonUpdatePolarity.Name = "toolBarButtonUpdatePolarity";
			this.toolBarButtonUpdatePolarity.Tag = "UpdatePolarity";
			// 
			// toolBarButtonSeparator5
			// 
			this.toolBarButtonSeparator5.Name = "toolBarButtonSeparator5";
			this.toolBarButtonSeparator5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonVisualIndicator
			// 
			this.toolBarButtonVisualIndicator.ImageIndex = 10;
			this.toolBarButtonVisualIndicator.Name = "toolBarButtonVisualIndicator";
			this.toolBarButtonVisualIndicator.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButtonVisualIndicator.Tag = "VisualIndicator";
			// 
			// toolBarButtonViewLog
			// 
			this.toolBarButtonViewLog.ImageIndex = 9;
			this.toolBarButtonViewLog.Name = "toolBarButtonViewLog";
			this.toolBarButtonViewLog.Tag = "ViewIOError";
			// 
			// toolBarButtonSeparator6
			// 
			this.toolBarButtonSeparator6.Name = "toolBarButtonSeparator6";
			this.toolBarButtonSeparator6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonHelp
			// 
			this.toolBarButtonHelp.ImageIndex = 5;
			this.toolBarButtonHelp.Name = "toolBarButtonHelp";
			this.toolBarButtonHelp.Tag = "Help";
			// 
			// splitter1
			//
			this.splitter1.Location = new System.Drawing.Point(150, 28);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 286);
			this.splitter1.TabIndex = 12;
			this.splitter1.TabStop = false;
			// 
			// contextMenuDiscreteDevices
			// 
			this.contextMenuDiscreteDevices.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										this.menuItemAdd,
																										this.menuItemRemove});
			// 
			// menuItemAdd
			// 
			this.menuItemAdd.Index = 0;
			this.menuItemAdd.Text = "Add";
			// 
			// menuItemRemove
			// 
			this.menuItemRemove.Index = 1;
			this.menuItemRemove.Text = "Delete";
			this.menuItemRemove.Click += new System.EventHandler(this.menuItemRemove_Click);
			// 
			// menuItem8501
			// 
			this.menuItem8501.Index = -1;
			this.menuItem8501.Text = "8501";
			this.menuItem8501.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
			// 
			// menuItem8500Le
			// 
			this.menuItem8500Le.Index = -1;
			this.menuItem8500Le.Text = "8500Le";
			this.menuItem8500Le.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
			// 
			// menuItem8511
			// 
			this.menuItem8511.Index = -1;
			this.menuItem8511.Text = "8511";
			this.menuItem8511.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
			// 
			// menuItem8511e
			// 
			this.menuItem8511e.Index = -1;
			this.menuItem8511e.Text = "8511e";
			this.menuItem8511e.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
			// 
			// menuItem8504
			// 
			this.menuItem8504.Index = -1;
			this.menuItem8504.Text = "8504";
			this.menuItem8504.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
			// 
			// menuItem8504e
			// 
			this.menuItem8504e.Index = -1;
			this.menuItem8504e.Text = "8504e";
			this.menuItem8504e.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
			// 
			// menuItem8514
			// 
			this.menuItem8514.Index = -1;
			this.menuItem8514.Text = "8514";
			this.menuItem8514.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
			// 
			// menuItem8514e
			// 
			this.menuItem8514e.Index = -1;
			this.menuItem8514e.Text = "8514e";
			this.menuItem8514e.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
			// 
			// menuItem8601
			// 
			this.menuItem8601.Index = -1;
			this.menuItem8601.Text = "8601";
			this.menuItem8601.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
			// 
			// menuItem8602
			// 
			this.menuItem8602.Index = -1;
			this.menuItem8602.Text = "8602";
			this.menuItem8602.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
			// 
			// menuItem8602e
			// 
			this.menuItem8602e.Index = -1;
			this.menuItem8602e.Text = "8602e";
			this.menuItem8602e.Click += new System.EventHandler(this.menuItemFrameGrabber_Click);
			// 
			// menuItemMCBS
			// 
			this.menuItemMCBS.Index = -1;
			this.menuItemMCBS.Text = "PCI-DIO24/S";
			this.menuItemMCBS.Click += new System.EventHandler(this.menuItemDiscrete_Click);
			// 
			// menuItemMCUSB
			// 
			this.menuItemMCUSB.Index = -1;
			this.menuItemMCUSB.Text = "USB-1024LS";
			this.menuItemMCUSB.Click += new System.EventHandler(this.menuItemDiscrete_Click);
			// 
			// msgWarning
			// 
			this.msgWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.msgWarning.BackColor = System.Drawing.SystemColors.Control;
			this.msgWarning.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.msgWarning.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.msgWarning.Location = new System.Drawing.Point(253, 0);
			this.msgWarning.Name = "msgWarning";
			this.msgWarning.Size = new System.Drawing.Size(615, 28);
			this.msgWarning.TabIndex = 13;
			this.msgWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.msgWarning.Visible = false;
			// 
			// statusStrip
			// 
			this.statusStrip.Location = new System.Drawing.Point(0, 314);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new System.Drawing.Size(868, 22);
			this.statusStrip.TabIndex = 14;
			this.statusStrip.Text = "statusStrip1";
			// 
			// CogIOExplorer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(868, 336);
			this.Controls.Add(this.msgWarning);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.CogIOTreeView1);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.statusStrip);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CogIOExplorer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CogIOExplorer";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary><para>Gets or sets the subject of <c>CogIOExplorer</c>, the <ref name="CogJobManager"/> 
		/// that the dialog will edit.</para></summary>
		public CogJobManager Subject
		{
			get
			{
				return _jobManager;
			}
			set 
			{
				// Assigning the same manager again skips the whole rebuild.
				if (_jobManager == value)
				{
					return;
				}

				// Detaches from the previous manager and unbinds the active page before the tree
				// is rebuilt for the new one.
				if (_jobManager!=null)
				{
					_jobManager.Changed -= new CogChangedEventHandler(this.CogJobManager_Changed);
					_jobManager.IODeviceList.Changed -= new CogChangedEventHandler(this.IODeviceList_Changed);
					if (_activeControl != null)
					{
						_activeControl.JobManager = null;
					}
				}
				if (value != null)
				{
					// InitializeNodes needs only localized strings, so it can run before
					// _jobManager is replaced.
					InitializeNodes();
				}
				_jobManager = value;
				if (value!=null)
				{
					// ShowDiscreteBoardsPage builds the page from this.Subject, so _jobManager
					// must already hold the new value. PopulateDevices returns early when the
					// manager has no jobs, leaving the roots empty.
					ShowDiscreteBoardsPage();
					PopulateDevices();						
				}
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}
		/// <summary> <para>Gets or sets the Visual Indicator toolbar button value.</para></summary>

		public bool VisualIndicator
		{
			get { return _visualIndicator; }
			set 
			{ 
				// Only a change reaches the active page, and only the page currently in front
				// receives it.
				if (_visualIndicator != value)
				{
					_visualIndicator = value;
					if (_activeControl != null)
					{
						_activeControl.VisualIndicator = value;
					}
				}
			}
		}

		protected override void WndProc(ref Message m)
		{
			// A click on the form's caption or border makes the active page drop focus, and the
			// message then goes on to default processing.
			switch (m.Msg)
			{
				case 0xA1: // non-client button
					NotifyMe();
					break;
			}
			base.WndProc(ref m);
		}

		// add three main nodes:discrete,serial, TCPIP
		private void InitializeNodes()
		{
			// Adds roots in a fixed order: discrete I/O at index 0, TCP/IP at 1 and virtual
			// properties at 2. PopulateDiscreteDevices, AddDiscreteNode, RemoveDiscreteNode and
			// PopulateTCPIPDevices all address roots by these indexes.
			CogIOTreeView1.Nodes.Clear();

			// Root nodes use image 0 when not selected and image 1 when selected.
			int imageIndex = 0, selectedIndex = 1;
			string name = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOExplorerDiscreteIO"); 
			CogIOTreeNode newNode = new CogIOTreeNode(name, imageIndex, selectedIndex, CogIOSupportType.DiscreteIODevice);
			CogIOTreeView1.Nodes.Add(newNode);

			if (tcpipParentNode == null) 
			{
				tcpipParentNode = new CogIOTreeNode(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOExplorerTCPIP"), imageIndex, selectedIndex, CogIOSupportType.TCPIPDevice);
			}
			newNode = tcpipParentNode;
			CogIOTreeView1.Nodes.Add(newNode);

			name = CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOExplorerVirtualIO"); 
			newNode = new CogIOTreeNode(name, imageIndex, selectedIndex, CogIOSupportType.VirtualProperties);
			CogIOTreeView1.Nodes.Add(newNode);
		}
		
		// If the DIO device is present on the device list
		private bool IsDiscreteDevicePresent(CogIODiscreteDevice device)
		{
			string str = device.DeviceName + " - " + device.DeviceIndex.ToString();
			for (int i=0; i<CogIOTreeView1.Nodes.Count; i++)
			{
				if (CogIOTreeView1.Nodes[i].Text.StartsWith(str))
				{
					return true;
				}
			}
			return false;
		}
		
		// Find the device node on tree view
		private CogIOTreeNode FindDiscreteDeviceNode(string devName, int devIndex)
		{
			string str = devName + " - " + devIndex.ToString();

			for (int i=0; i<CogIOTreeView1.Nodes.Count; i++)
			{
				if (CogIOTreeView1.Nodes[i].Text.StartsWith(str))
				{
					return CogIOTreeView1.Nodes[i] as CogIOTreeNode;
				}
			}
			return null;
		}
		// Find the device node on tree view
		private CogIOTreeNode FindDiscreteDeviceNode(string devString)
		{
			for (int i = 0; i < CogIOTreeView1.Nodes.Count; i++)
			{
				if (CogIOTreeView1.Nodes[i].Text.StartsWith(devString))
				{
					return CogIOTreeView1.Nodes[i] as CogIOTreeNode;
				}
			}
			return null;
		}

		// populate the device list
		private void PopulateDevices()
		{
			if (_jobManager == null || _jobManager.JobCount == 0)
			{
				// no valid job, do not override user's selection
				return;
			}

			// Discrete devices are filled in before TCP/IP ones. The discrete boards page is then
			// brought to the front, or reused, and bound to the current Subject.
			CogIODeviceList list = _jobManager.IODeviceList;
			if (list==null)
			{
				return;
			}
			PopulateDiscreteDevices(list);
			PopulateTCPIPDevices(list);
			CogIOTreeView1.ExpandAll();
			ShowDiscreteBoardsPage();
			_activeControl.JobManager = Subject;
		}
			
		// populate the discrete devices
		private void PopulateDiscreteDevices(CogIODeviceList list)
		{
			// Root 0 is cleared and refilled in sorted order through InsertNode. Each node's text
			// is "name - index", for example "Cognex 8501 - 0".
			int listIndex = 0;
			CogIOTreeView1.Nodes[listIndex].Nodes.Clear();

			for (int i=0; i<list.DiscreteDeviceCount; i++)
			{
				CogIODiscreteDevice device = list.GetDiscreteDevice(i);
				string str = MakeDiscreteDeviceName(device.DeviceName, device.DeviceIndex);

				CogIOTreeNode newNode = new CogIOTreeNode(str, 0, 0, CogIOSupportType.DiscreteIODevice);
				newNode.DeviceIndex = device.DeviceIndex;
				newNode.DeviceName = device.DeviceName;

				InsertNode(str, newNode, listIndex);
			}
		}
		
		// populate the serial devices
		private void PopulateSerialDevices(CogIODeviceList list)
		{
			int listIndex = 1;
			CogIOTreeView1.Nodes[listIndex].Nodes.Clear();

			for (int i=1; i<2; i++)
			{
				CogIOTreeNode newNode = new CogIOTreeNode("COM" + i.ToString(), 0, 0, CogIOSupportType.SerialDevice);
				newNode.DeviceIndex = i;
				newNode.DeviceName = "COM";

				InsertNode("COM" + i.ToString(), newNode, listIndex);
			}
		}

		// populate the TCPIP devices
		private void PopulateTCPIPDevices(CogIODeviceList list)
		{
			// Root 1 is the TCP/IP root. Its nodes release their wrapper handlers before Clear so
			// the discarded nodes stay detached.
			int listIndex = 1;
			foreach (CogIOTCPIPTreeNode oldNode in CogIOTreeView1.Nodes[listIndex].Nodes)
			{
				oldNode.ResetEvent();
			}
			CogIOTreeView1.Nodes[listIndex].Nodes.Clear();

			// AddTCPIPNode skips a device that already has a node; after the Clear above, none
			// does.
			foreach(CogIOTCPIP device in list.TCPIPDevices)
			{
				AddTCPIPNode(device);
			}
		}

		// Insert each node in alphabetical order to the correct position in the tree view
		private void InsertNode(string name, CogIOTreeNode node, int index)
		{
			// Inserts before the first sibling whose text compares greater. With children "A - 0"
			// and "C - 0", "B - 0" compares greater than the first and less than the second, so it
			// goes in at index 1. Comparison is character by character, so "X - 10" sorts before
			// "X - 2".
			for (int i=0; i<CogIOTreeView1.Nodes[index].Nodes.Count; i++)
			{
				if (name.CompareTo(CogIOTreeView1.Nodes[index].Nodes[i].Text) < 0)
				{
					CogIOTreeView1.Nodes[index].Nodes.Insert(i, node);
					CogIOTreeView1.Nodes[index].Expand();
					return;
				}
			}
			// no match, append to end
			CogIOTreeView1.Nodes[index].Nodes.Add(node);
			CogIOTreeView1.Nodes[index].Expand();
		}
		
		// Make the device name string
		private string MakeDiscreteDeviceName(string devName, int index)
		{
			// For example ("Cognex 8504", 1) gives "Cognex 8504 - 1". menuItemRemove_Click splits
			// node text back at the last " - ".
			return devName + " - " + index.ToString();
		}
		
		private void toolBar1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			_activeControl.LostControlFocus();
		}
		
		private void NotifyMe()
		{
			_activeControl.LostControlFocus();
		}

		/// <summary>
		/// Searches only the form's direct child controls by Name and stops at the first match. A
		/// match becomes _activeControl and is brought to the front. A false result tells the
		/// caller to create and add the page.
		/// </summary>
		private bool BringControlToFront(string name)
		{
			for (int i=0; i<this.Controls.Count; i++)
			{
				if (this.Controls[i].Name == name)
				{
					_activeControl = this.Controls[i] as CogIOBaseControl;
					_activeControl.BringToFront();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// A reused page is not bound to the subject again here, so callers such as PopulateDevices
		/// and ShowSelectedDeviceNode set its JobManager afterwards.
		/// </summary>
		private void ShowDiscreteBoardsPage()
		{
			// Bring to the front so not keep adding new instances
			if (this.BringControlToFront(ShowDiscreteBoardsCtlName))
			{
				return;
			}

			CogIOShowDiscreteBoards page = new CogIOShowDiscreteBoards(this.Subject);
			
			page.Dock = System.Windows.Forms.DockStyle.Fill;
			page.Location = new System.Drawing.Point(124, 28);
			page.Name = ShowDiscreteBoardsCtlName;
			page.TabIndex = 13;
			this.Controls.Add(page);

			page.Show();
			page.BringToFront();
			
			_activeControl = page;
		}

		private void ShowSerialDevicePage()
		{
			// Bring to the front so not keep adding new instances
			if (this.BringControlToFront("CogIOConfigSerialPage"))
			{
				return;
			}

			// Follows the same create-once pattern as the other pages, keyed by the literal
			// control name.
			CogIOShowSerialDevices page = new CogIOShowSerialDevices(this.Subject);
			
			page.Dock = System.Windows.Forms.DockStyle.Fill;
			page.Location = new System.Drawing.Point(124, 28);
			page.Name = "CogIOConfigSerialPage";

			this.Controls.Add(page);
			page.Show();
			page.BringToFront();
			_activeControl = page;
		}

		private void ShowTCPIPDevicePage()
		{
			// Bring to the front so not keep adding new instances
			if (this.BringControlToFront(ShowTCPIPDevicePageCtlName))
			{
				return;
			}

			CogIOShowTCPIPDevices page = new CogIOShowTCPIPDevices(this.Subject);
			page.Dock = System.Windows.Forms.DockStyle.Fill;
			page.Location = new System.Drawing.Point(124, 28);
			page.Name = ShowTCPIPDevicePageCtlName;
			
			this.Controls.Add(page);
			page.Show();
			page.BringToFront();
			_activeControl = page;
		}

		private void ShowVirtualPropertyPage()
		{
			// Unlike the other overview pages, the virtual property page is refreshed when it is
			// reused.
			if (this.BringControlToFront(ShowUnusedRealTimeQueueCtlName))
			{
				_activeControl.RefreshAll();
				return;
			}

			CogIOShowUnusedRealTimeQueue page = new CogIOShowUnusedRealTimeQueue(this.Subject);
			page.Dock = System.Windows.Forms.DockStyle.Fill;
			page.Location = new System.Drawing.Point(124, 28);
			page.Name = ShowUnusedRealTimeQueueCtlName;
			page.TabIndex = 13;
			
			this.Controls.Add(page);
			page.Show();
			page.BringToFront();
			_activeControl = page;
		}

		// find the show discrete board ctl
		private CogIOShowDiscreteBoards GetShowDiscreteBoardCtl()
		{
			// Returns null until the discrete boards page has been created. ShowDiscreteDevice and
			// the Validate button both read it.
			for (int i=0; i<this.Controls.Count; i++)
			{
				if (this.Controls[i].Name == ShowDiscreteBoardsCtlName)
				{
					return this.Controls[i] as CogIOShowDiscreteBoards;				
				}
			}
			return null;
		}
		
		private void CogIOTreeView1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only right-clicks open a menu. The node is found from the current cursor position
			// rather than from the event's coordinates.
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				Point pt = CogIOTreeView1.PointToClient(System.Windows.Forms.Cursor.Position);
				CogIOTreeNode clickedNode = CogIOTreeView1.GetNodeAt(pt.X, pt.Y) as CogIOTreeNode;
				if (clickedNode == null)
				{
					// A click on empty space disables Update Polarity and clears the saved state,
					// so HandleOnlineMode will not enable it again.
					toolBarButtonUpdatePolarity.Enabled = false;
					_preUpatePolarityState = false;
					return;
				}
				// context menu for the root node
				if (clickedNode.Parent == null)
				{
					// Each root type gets its own Add submenu. Child nodes instead enable only
					// Remove and become the removal target. Add and Remove are enabled only when
					// the manager is neither online nor running.
					if (clickedNode.SupportType == CogIOSupportType.DiscreteIODevice)
					{
						// The same board items are attached again on every right-click, so the
						// submenu is cleared first to keep a single copy of each.
						this.menuItemAdd.MenuItems.Clear();
						this.menuItemAdd.MenuItems.AddRange(
							new System.Windows.Forms.MenuItem[] {this.menuItem8501, 
																	this.menuItem8500Le,
																	this.menuItem8511, 
																	this.menuItem8511e,
																	this.menuItem8504,
																	this.menuItem8504e,
																	this.menuItem8514,
																	this.menuItem8514e,
																	this.menuItem8601,
																	this.menuItem8602,
																	this.menuItem8602e,
																	this.menuItemMCBS,
																	this.menuItemMCUSB});
					}
					else if (clickedNode.SupportType == CogIOSupportType.TCPIPDevice)
					{
						// The TCP/IP root gets an empty Add submenu. ChangeRootMenuStates shows
						// the TCP/IP page's own menu when that page is the active one.
						this.menuItemAdd.MenuItems.Clear();
					}
					else if(clickedNode is CogIOSerialNode)
					{
						menuItemAdd.MenuItems.Clear();
						// Adds items COM1 to COM10, each wired to AddComPort.
						for (int count=1;count<=10;count++)
						{
							menuItemAdd.MenuItems.Add(string.Format("COM{0}",count));
							menuItemAdd.MenuItems[count-1].Click +=new EventHandler(AddComPort );
						}
					}
					else
					{
						// Any other root, such as virtual properties, shows no menu.
						return;
					}
					ChangeRootMenuStates(pt,!OnlineOrRunning,false);
				}
				else
				{
					ChangeRootMenuStates(pt,false,!OnlineOrRunning);
					this._removeTargetNode = clickedNode;
				}
			}
		}
		
		private void CogIOTreeView1_MouseDown(object sender, MouseEventArgs e)
		{
			// Every mouse button shows the page for the clicked node. Because _upDownArrowKey is
			// false here, the AfterSelect caused by the right-click selection does not show the
			// page a second time. Any exception is reported with its message and stack trace.
			try
			{
				Point pt = CogIOTreeView1.PointToClient(System.Windows.Forms.Cursor.Position);
				CogIOTreeNode clickedNode = CogIOTreeView1.GetNodeAt(pt.X, pt.Y) as CogIOTreeNode;
				if (clickedNode == null)
				{
					toolBarButtonUpdatePolarity.Enabled = false;
					_preUpatePolarityState = false;
					return;
				}
                if (e.Button == MouseButtons.Right) 
				{
					CogIOTreeView1.SelectedNode = clickedNode;
				}
				ShowSelectedDeviceNode(clickedNode);
			}
			catch (System.Exception excep)
			{
				CogQBMessages.CogQBShowOKCancelMessage(CogLocalizer.GetString(
					typeof(CogResourceKeys), "RkCogIOTreeView1_Click")
					+ excep.Message
					+ "\r\n"
					+ excep.StackTrace);
			}
		}
		
		private void CogIOTreeView1_KeyDown(object sender, KeyEventArgs e)		
		{
			// The flag is cleared on every key so that only arrow keys mark the next AfterSelect
			// as keyboard-driven.
			_upDownArrowKey = false;
			Keys key = e.KeyCode;
			
			switch (key)
			{
				case Keys.Down:
				case Keys.Up:
				case Keys.Left:
				case Keys.Right:
					_upDownArrowKey = true;
					break;
				case Keys.Delete:
					CogIOTreeNode deletedItem =CogIOTreeView1.SelectedNode as CogIOTreeNode;
					if (deletedItem==null)
					{
						return;
					}
					// Only child nodes can be deleted, and only while the manager is neither
					// online nor running. The remove handler is reused with null arguments, which
					// it ignores.
					if (deletedItem.Parent!=null && !OnlineOrRunning)
					{
						_removeTargetNode = deletedItem;
						menuItemRemove_Click(null,null);
					}
					break;
			}
		}

		private void CogIOTreeView1_AfterSelect(object sender, TreeViewEventArgs e)		
		{
			if (_upDownArrowKey)
			{
				ShowSelectedDeviceNode(CogIOTreeView1.SelectedNode as CogIOTreeNode);
			}
			// The flag is reset after each selection, so later mouse-driven selection changes do
			// not show the page twice.
			_upDownArrowKey = false;
		}

		private void ChangeRootMenuStates(Point pt,bool add,bool remove)
		{
			// Uses the TCP/IP page's own menu, with items looked up by name, only when the active
			// page's type is exactly CogIOShowTCPIPDevices. Any other page, derived types
			// included, gets the shared Add/Remove menu.
			if (this._activeControl != null && this._activeControl.GetType().Equals(typeof(CogIOShowTCPIPDevices)))
			{
				ContextMenuStrip mnu = ((CogIOShowTCPIPDevices)this._activeControl).ContextMenuStrip;
				if (mnu != null)
				{
					mnu.Show(CogIOTreeView1, pt);
					mnu.Items["addToolStripMenuItem"].Enabled = add;
					mnu.Items["removeToolStripMenuItem"].Enabled = remove;
				}
			}
			else
			{
				this.menuItemAdd.Enabled = add;
				this.menuItemRemove.Enabled = remove;
				contextMenuDiscreteDevices.Show(CogIOTreeView1, pt);
			}
		}

		private void HideTCPIPToolBrowser()
		{
			// Clears the TCP/IP device page's Subject and JobManager when another kind of node is
			// shown.
			if (_activeControl != null && _activeControl is CogIOConfigTCPIPDevice)
			{
				_activeControl.Subject = null;
				_activeControl.JobManager= null;
			}
		}

		// sbow the selected device node
		private void ShowSelectedDeviceNode(CogIOTreeNode node)
		{
			// Child nodes open a device page chosen by SupportType, and root nodes open the
			// matching overview page with a title suffix. Exceptions are caught and shown in a
			// message box.
			try
			{
				// node is a device node
				if (node.Parent!=null)
				{
					if (_activeControl!=null)
					{
						NotifyMe();
					}
					switch (node.SupportType)
					{
						case CogIOSupportType.DiscreteIODevice:
							HideTCPIPToolBrowser();
							ShowDiscreteDevice(node);
							break;
						case CogIOSupportType.SerialDevice:
							this.toolBarButtonUpdatePolarity.Enabled = false;
							HideTCPIPToolBrowser();
							ShowSerialDevice(node);
							break;
						case CogIOSupportType.TCPIPDevice:
							this.toolBarButtonUpdatePolarity.Enabled = false;
							ShowTCPIPDevice(node);
							break;
					}

					// Saves whatever Update Polarity state the device page left, for
					// HandleOnlineMode to restore.
					this._preUpatePolarityState = this.toolBarButtonUpdatePolarity.Enabled;
					return;				
				}
				HideTCPIPToolBrowser();
				this.toolBarButtonUpdatePolarity.Enabled = false;
				this._preUpatePolarityState = this.toolBarButtonUpdatePolarity.Enabled;
				// search the root: DiscreteI/O, Serial, TCPIP
				switch (node.SupportType)
				{
					case CogIOSupportType.DiscreteIODevice:
						// The discrete boards page is only rebound and refreshed when a different
						// page is in front, matched by prefix on its Name.
						if (!_activeControl.Name.StartsWith(ShowDiscreteBoardsCtlName))
						{
							ShowDiscreteBoardsPage();
							_activeControl.JobManager = Subject;
							_activeControl.RefreshAll();
							this.Text = _initialTitle + " - "+ CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOExplorerDiscreteIO"); 
						}
						break;
					case CogIOSupportType.SerialDevice:
						ShowSerialDevicePage();
						this.Text = _initialTitle + " - " + 
							CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOExplorerSerial");
						break;
					case CogIOSupportType.TCPIPDevice:
						ShowTCPIPDevicePage();
						this.Text = _initialTitle + " - " +
							CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOExplorerTCPIP");
						break;
					case CogIOSupportType.VirtualProperties:
						ShowVirtualPropertyPage();
						this.Text = _initialTitle + " - " +
							CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOExplorerVirtualIO");
						break;
				}
			}
			catch (System.Exception excep)
			{
				CogQBMessages.CogQBShowOKCancelMessage(CogLocalizer.GetString(
					typeof(CogResourceKeys), "RkCogIOTreeView1_Click")
					+ excep.Message
					+ "\r\n"
					+ excep.StackTrace);
			}
		}

		private bool NewTitle(string append)
		{
			// For example, with base "IO" and append "COM1" the title becomes "IO - COM1". An
			// equal title means the same node is shown again, so the page is only refreshed and
			// false tells the caller to stop.
			string str = _initialTitle + " - " + append;
			if (this.Text == str)
			{
				_activeControl.RefreshAll();
				return false;
			}
			this.Text = str;
			return true;
		}

		private void AddDiscreteDevicePage(CogIOTreeNode node)
		{
			// Frame grabber nodes carry the "Cognex " prefix added by menuItemFrameGrabber_Click;
			// all others use the GALSAREN page.
			if (node.Text.StartsWith("Cognex"))	// Frame grabber device
			{
				// Bring to the front so not keep adding new instances
				if (this.BringControlToFront(ShowConfigFGCtlName))
				{
					_activeControl.RefreshAll();
					return;
				}
				// Both page kinds start with a null Subject. ShowDiscreteDevice sets the real
				// device just after this method returns.
				CogIOConfigFG page = new CogIOConfigFG();
				
				page.Dock = System.Windows.Forms.DockStyle.Fill;
				page.Location = new System.Drawing.Point(124, 28);
				page.Name = ShowConfigFGCtlName;
				page.JobManager = this.Subject;
				page.Subject = null;
				page.TabIndex = 13;
				this.Controls.Add(page);

				page.Show();
				page.BringToFront();
				_activeControl = page;
			}
			else	// Discrete device	
			{
				// Bring to the front so not keep adding new instances
				if (this.BringControlToFront(ShowConfigGALSARENCtlName))
				{
					_activeControl.RefreshAll();
					return;
				}
				CogIOConfigGALSAREN page = new CogIOConfigGALSAREN();
				
				page.Dock = System.Windows.Forms.DockStyle.Fill;
				page.Location = new System.Drawing.Point(124, 28);
				page.Name = ShowConfigGALSARENCtlName;
				page.JobManager = this.Subject;
				page.Subject = null;
				page.TabIndex = 13;
				this.Controls.Add(page);

				page.Show();
				page.BringToFront();
				_activeControl = page;
			}
		}

		private void ShowDiscreteDevice(CogIOTreeNode node)
		{
			// Reselecting the device already shown stops here, so the page binding and the Update
			// Polarity state stay as they are.
			if (!NewTitle(node.DeviceName+" - "+node.DeviceIndex.ToString()))
			{
				return;
			}
			AddDiscreteDevicePage(node);

			// add device information
			_activeControl.JobManager = Subject;
			// Finds the device in the list by the name and index stored on the node.
			_activeControl.Subject = Subject.IODeviceList.GetDiscreteDevice(node.DeviceName, node.DeviceIndex);

			// The device is missing
			if (this.GetShowDiscreteBoardCtl().IsMissing(node.DeviceName, node.DeviceIndex.ToString()))
			{
				this.toolBarButtonUpdatePolarity.Enabled = false;
				return;
			}
			this.toolBarButtonUpdatePolarity.Enabled = true;
		}

		private void ShowTCPIPDevice(CogIOTreeNode node)
		{
			// Every child of the TCP/IP root is a CogIOTCPIPTreeNode, since AddTCPIPNode is the
			// only method that adds children there. The title shows the node text followed by the
			// device Mode in angle brackets.
			CogIOExplorer.CogIOTCPIPTreeNode tcpipNode = (CogIOTCPIPTreeNode)node;
			if (!NewTitle(node.Text+" <"+tcpipNode.Device.Mode.ToString()+">"))
			{
				return;
			}

			// Bring to the front so not keep adding new instances
			if (!this.BringControlToFront(ShowTCPIPDeviceCtlName))
			{
				CogIOConfigTCPIPDevice page = new CogIOConfigTCPIPDevice();
			
				page.Dock = System.Windows.Forms.DockStyle.Fill;
				page.Location = new System.Drawing.Point(124, 28);
				page.Name = ShowTCPIPDeviceCtlName;
				page.TabIndex = 13;
				page.JobManager = this.Subject;
				page.Subject = ((CogIOExplorer.CogIOTCPIPTreeNode)node).Device;
			
				this.Controls.Add(page);
				page.Show();
				page.BringToFront();
				_activeControl = page;
			}
			else
			{
				// A reused page is bound again to the current manager and to this node's device.
				_activeControl.JobManager = this.Subject;
				_activeControl.Subject = tcpipNode.Device;
			}

			this.toolBarButtonUpdatePolarity.Enabled = false;
		}

		private void ShowSerialDevice(CogIOTreeNode node)
		{
			if (!NewTitle(node.DeviceName))
			{
				return;
			}

			// Bring to the front so not keep adding new instances
			if (!this.BringControlToFront("CogIOConfigSerialDevice"))
			{
				CogIOConfigSerialDevice page = new CogIOConfigSerialDevice();
			
				page.Dock = System.Windows.Forms.DockStyle.Fill;
				page.Location = new System.Drawing.Point(124, 28);
				page.Name = "CogIOConfigSerialDevice";
				page.JobManager = this.Subject;
				page.Subject = null;
				page.TabIndex = 13;
			
				this.Controls.Add(page);
				page.Show();
				page.BringToFront();
				_activeControl = page;
				
				// add device information
				this.Text = _initialTitle + " - " + node.DeviceName+node.DeviceIndex.ToString();
			}
			else
			{
				_activeControl.JobManager = this.Subject;
			}

			// each node so far has 1 channel, COM1
			_activeControl.Subject = null;
			this.toolBarButtonUpdatePolarity.Enabled = false;
		}

		private void ShowHelp(string helpFileName, string keyWord)
		{
			Point pt = new Point(
				this.toolBarButtonHelp.Rectangle.Left,
				this.toolBarButtonHelp.Rectangle.Bottom);

			// mBrowsigator is passed by ref so the helper can create it and the form keeps it for
			// later clicks. The menu opens at the help button's lower-left corner.
			CogBrowsigator.ShowMenuHelper(this, ref mBrowsigator, pt, "CogIOExplorer", 
				CogLocalizer.GetString(typeof(CogResourceKeys), "RkBrowsigatorCogIOExplorer"),
				helpFileName, keyWord);
		}

		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// The button's Tag string selects the action. An unknown tag is reported in a message
			// that includes it.
			string btnType = (string)e.Button.Tag;
			switch (btnType)
			{
				case "New":				// New discrete device
					Point pt = CogIOTreeView1.PointToClient(System.Windows.Forms.Cursor.Position);
					contextMenuDiscreteDevices.Show(this.toolBar1, pt);
					break;
				case "Property": // Show jobmanager UI page for I/O settings
					{
						CogJobManagerConfiguration jobManagerConfig = null;
						try
						{
							// The configuration dialog works on its own jobManager. On OK its
							// parameters are copied into ours, and that manager is then shut down
							// whether or not OK was pressed.
							jobManagerConfig = new CogJobManagerConfiguration(
								true, this._jobManager);
							jobManagerConfig.ShowIOSettings(true, false);
							System.Windows.Forms.DialogResult result = jobManagerConfig.ShowDialog(this);
							if (result == System.Windows.Forms.DialogResult.OK)
							{
								_jobManager.CopyParameters(
									jobManagerConfig.jobManager);
							}
							if (jobManagerConfig.jobManager!=null)
							{
								jobManagerConfig.jobManager.Shutdown();
							}
						}
						catch (Exceptions.CogNotStoppedException)
						{
							//cannot shutdown: running state
							CogQBMessages.CogShowOKMessage(CogLocalizer.GetString(
								typeof(CogResourceKeys), "RkShowConfiguration4"),
								this._initialTitle);
						}
						catch (Exception err)
						{
							// Display Error
							CogQBMessages.CogShowOKMessage(string.Format(
								CogLocalizer.GetString(typeof(CogResourceKeys), "RkShowConfiguration5")
								,err.Message), 
								this._initialTitle);
						}
						// Disposed on both the success and the error path.
						if (jobManagerConfig!=null)
						{
							jobManagerConfig.Dispose();
						}
					}
					break;
				case "Validate":		// show validate I/O queue 
					// The dialog is kept in _validate only while it is open, so run-state changes
					// can switch its delete button. The active page is refreshed afterwards to
					// show any changes.
					_validate = new CogIOValidateIOQueue(_jobManager,this.GetShowDiscreteBoardCtl());
					_validate.ShowDialog(this);
					_validate.Dispose();
					_validate = null;
                    if (_activeControl != null)
                    {
                        _activeControl.RefreshAll();
                    }
                    break;
				case "UpdatePolarity":
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					_activeControl.UpdatePolarity();
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					break;
				case "VisualIndicator":
					// A toggle button, so its Pushed state after the click becomes the new
					// indicator value.
					VisualIndicator = e.Button.Pushed;
					break;
				case "ViewIOError":
					CogViewIORuntimeError viewForm = new CogViewIORuntimeError(this._jobManager);
					viewForm.ShowDialog();
					viewForm.Dispose();
					break;
				case "Help":
					this.ShowHelp("UsersGuide.chm","QuickBuild.QuickBuild.Walkthrough.Explorer.html");
					break;
				case "Delete":
					break;
				default:
					CogQBMessages.CogQBShowOKMessage(CogLocalizer.GetString(
						typeof(CogResourceKeys), "RktoolBar1_ButtonClick") 
						+ e.Button.Tag.ToString());
					break;
			}
		}

		private bool OnlineOrRunning
		{
			get 
			{
				// With no manager, editing counts as allowed. Otherwise enabled I/O or any state
				// other than idle-and-stopped blocks adding, removing, the Property and Validate
				// buttons, and Update Polarity.
				if (_jobManager == null)
				{
					return false; 
				}
				return _jobManager.IOEnable
					|| _jobManager.JobsRunningState != CogJobsRunningStateConstants.IdleAndStopped;
			}
		}

		private bool IsRunning
		{
			get
			{
				if (_jobManager == null)
				{
					return false; 
				}
				return _jobManager.JobsRunningState != CogJobsRunningStateConstants.IdleAndStopped;

			}
		}
		
		private void CogJobManagerRunStateChanged()
		{
			// treeview, toolbar, delete
			if (this._jobManager.JobsRunningState
				== CogJobsRunningStateConstants.IdleAndStopped)
			{
                // When idle, the tree is enabled, the warning is hidden and deletion in the
                // validate dialog is allowed. Otherwise deletion is blocked and the warning is
                // shown on top, unless the tree is already disabled, in which case the method
                // returns before HandleOnlineMode.
                if (_validate != null)
                    _validate.EnableDeleteButton(true);
				CogIOTreeView1.Enabled = true;
				this.msgWarning.Hide();
			}
			else
			{
                if (_validate != null)
				    _validate.EnableDeleteButton(false);
				if (!CogIOTreeView1.Enabled)
					return;
				this.msgWarning.BringToFront();
				this.msgWarning.Show();
			}
			HandleOnlineMode();
		}

		private void HandleOnlineMode()
		{
			this.toolBarButtonProperty.Enabled = !OnlineOrRunning;
			// Update Polarity comes back only if the last shown node had enabled it.
			this.toolBarButtonUpdatePolarity.Enabled = !OnlineOrRunning && _preUpatePolarityState;
			this.toolBarButtonValidate.Enabled = !OnlineOrRunning;
		}

		private void CogJobManager_Changed(object sender, CogChangedEventArgs e)
		{
			long state = e.StateFlags;
			// The switch compares the whole flag value, so a notification that combines several
			// flags matches neither case. BeginInvoke posts the work to the UI thread without
			// waiting for it.
			switch (state)
			{
				case 0x40000L:	// running state changed
					// badly need to invoke
					if (this.InvokeRequired)
					{
						this.BeginInvoke(new MethodInvoker(
							this.CogJobManagerRunStateChanged));
						return;
					}
					CogJobManagerRunStateChanged();
					break;
				case 0x400000L:	// I/O enable changed
					if (this.InvokeRequired)
					{
						this.BeginInvoke(new MethodInvoker(
							this.HandleOnlineMode));
						return;
					}
					HandleOnlineMode();
					break;
			}
		}

		// add discrete device to the device list
		private void AddDiscreteDevice(string devName)
		{
			// The next free index for this name comes from CogIOHelper. The tree node is not added
			// here; it is added when the list's Changed event reaches IODeviceList_Changed.
			this._jobManager.IODeviceList.AddDiscreteDevice(devName, 
				CogIOHelper.GetNextAvailableDiscreteDeviceIndex(devName,_jobManager));;
		}
		
		// add clicked frmae grabber
		private void menuItemFrameGrabber_Click(object sender, System.EventArgs e)
		{
			// For example, the "8501" item adds "Cognex 8501". That prefix is what
			// AddDiscreteDevicePage checks to choose the frame grabber page.
			AddDiscreteDevice("Cognex "
				+ ((System.Windows.Forms.MenuItem)sender).Text);
		}
		
		private void menuItemDiscrete_Click(object sender, System.EventArgs e)
		{
			AddDiscreteDevice(((System.Windows.Forms.MenuItem)sender).Text);
		}

		// remove selected node
		private void menuItemRemove_Click(object sender, System.EventArgs e)
		{
			CogIOSupportType selected = this._removeTargetNode.SupportType;
			switch (selected)
			{
				case CogIOSupportType.DiscreteIODevice:
					// Splits at the last " - " so that names containing the separator still work.
					// "Cognex 8504 - 1" gives name "Cognex 8504" and index "1", which
					// Convert.ToInt32 turns into 1.
					int lastIndex = _removeTargetNode.Text.LastIndexOf(" - ");
					string devName = _removeTargetNode.Text.Substring(0, lastIndex);
					string devIndex = _removeTargetNode.Text.Substring(lastIndex+3, _removeTargetNode.Text.Length-lastIndex-3);
					if (CogQBMessages.CogQBShowYesNoMessage(
						string.Format(
						CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowDiscreteBoardsRemoveDevice"), 
						devName,
						devIndex))
						== System.Windows.Forms.DialogResult.Yes)
					{
						RemoveDiscreteDevice(devName, System.Convert.ToInt32(devIndex), this.Text);;
					}
					break;
				case CogIOSupportType.TCPIPDevice:
					if (CogQBMessages.CogQBShowYesNoMessage(
						string.Format(
						CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogIOShowTCPIPRemoveDevice"), 
						((CogIOExplorer.CogIOTCPIPTreeNode)this._removeTargetNode).Text))
						== System.Windows.Forms.DialogResult.Yes)
					{
						// The target node's wrapper supplies the device. Removing it from the list
						// raises Changed, which then removes the node.
						RemoveTCPIPDevice(((CogIOExplorer.CogIOTCPIPTreeNode)this._removeTargetNode).Device);
					}
					break;
			}	
		}
		
		// add discrete node,discrete device event
		private void AddDiscreteNode(CogIODiscreteDevice device)
		{
			string name = MakeDiscreteDeviceName(device.DeviceName, device.DeviceIndex);
			CogIOTreeNode selectedNode = this.CogIOTreeView1.SelectedNode as CogIOTreeNode;
			int index = 0;
			// A node with the same text is not added a second time.
			for (int i=0; i<CogIOTreeView1.Nodes[index].Nodes.Count; i++)
			{	
				if (name == CogIOTreeView1.Nodes[index].Nodes[i].Text)
				{
					// match found, looks like discrete device list has problem
					return;
				}
			}

			int imageIndex = 0, selectedIndex = 0;
			CogIOTreeNode newNode =
				new CogIOTreeNode(name, imageIndex, selectedIndex, CogIOSupportType.DiscreteIODevice);
			newNode.DeviceIndex = device.DeviceIndex;
			newNode.DeviceName = device.DeviceName;
			InsertNode(name, newNode, index);
            // After the insert, selection is set back to the node whose text matches the
            // previously selected discrete node.
            if (selectedNode != null
                && selectedNode.SupportType == CogIOSupportType.DiscreteIODevice)
            {             
                for (int i = 0; i < CogIOTreeView1.Nodes[index].Nodes.Count; i++)
                {
                    if (selectedNode.Text == CogIOTreeView1.Nodes[index].Nodes[i].Text)
                    {
                        CogIOTreeView1.SelectedNode = CogIOTreeView1.Nodes[index].Nodes[i];
                        return;
                    }
                }
            }
		}

		// remove discrete node,discrete device event
		private void RemoveDiscreteNode(CogIODiscreteDevice device)
		{
			string name = MakeDiscreteDeviceName(device.DeviceName, device.DeviceIndex);
			int index = 0;
			// Stops at the first match, so the collection is not enumerated further after it has
			// been changed.
			foreach ( CogIOTreeNode node in CogIOTreeView1.Nodes[index].Nodes)
			{	
				if (name == node.Text)
				{
					CogIOTreeView1.Nodes[index].Nodes.Remove(node);
					break;
				}
			}
		}

		// remove discrete device  (shared one, so do not implement on interface)
		private void RemoveDiscreteDevice(string devName, int devIndex,string title)
		{							
			// remove all variables and items using this device
			CogIOHelper.RemoveAllLinesForDevice(this._jobManager, devName,devIndex, title);
			// Lines that use the device are removed from the jobs before the device leaves the
			// list. Removing it from the list raises Changed, which removes its tree node. The
			// boards page then drops its row; otherwise any config page showing that device is
			// unbound.
			this.Subject.IODeviceList.RemoveDiscreteDevice(devName,devIndex);
			if (this._activeControl.Name.StartsWith(ShowDiscreteBoardsCtlName))
			{
				((CogIOShowDiscreteBoards)this._activeControl).RemoveRow(devName, devIndex);
			}
			else
			{
				foreach (Control page in Controls)
				{
					if (page is CogIOConfigDiscreteDevice)
					{
						CogIOConfigDiscreteDevice discretePage = page as CogIOConfigDiscreteDevice;
						CogIODiscreteDevice pageDevice = discretePage.Subject as CogIODiscreteDevice;
						if (pageDevice!=null &&
							pageDevice.DeviceIndex == devIndex && pageDevice.DeviceName==devName)
						{
							discretePage.JobManager = null; 
							discretePage.Subject = null;
							return;						
						}
					}
				}
			}					
		}

        #region delegate event handler

		private delegate void ChangedEventHandler(object sender, CogChangedEventArgs e);

		/// <summary>
		/// Events raised off the UI thread are posted back to this same handler with the same
		/// arguments. The discrete flags are compared exactly and the TCP/IP flags bit by bit.
		/// Afterwards the selected node is shown again to reflect the change.
		/// </summary>
		private void IODeviceList_Changed(object sender, CogChangedEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new ChangedEventHandler(
				this.IODeviceList_Changed),
				new object[]{sender,e});
				return;
			}
			if (e.StateFlags == 1L)		// Add new Discrete Node
			{
				this.AddDiscreteNode(((CogIODeviceChangedEventArgs)e).Sender as CogIODiscreteDevice);
			}
			else if (e.StateFlags == 2L)	// Remove Discrete Node
			{
				this.RemoveDiscreteNode(((CogIODeviceChangedEventArgs)e).Sender as CogIODiscreteDevice);
			}
			else if ((e.StateFlags & 4L)!=0)
			{
				AddTCPIPNode(((CogIODeviceChangedEventArgs)e).Sender as CogIOTCPIP);
			}
			else if ((e.StateFlags & 8L) != 0)
			{
				RemoveTCPIPNode(((CogIODeviceChangedEventArgs)e).Sender as CogIOTCPIP);
			}
			ShowSelectedDeviceNode(this.CogIOTreeView1.SelectedNode as CogIOTreeNode);
		}

		#endregion delegate event handler

        private void AddSerialDevice(string devName)
        {
            int listIndex = 1;

            // Appended under root index 1 without sorting, with a fixed DeviceIndex of 1.
            CogIOTreeNode newNode = new CogIOTreeNode(devName, 0, 0, CogIOSupportType.SerialDevice);
            newNode.DeviceIndex = 1;
            newNode.DeviceName = devName;

            this.CogIOTreeView1.Nodes[listIndex].Nodes.Add(newNode);
            this.CogIOTreeView1.Nodes[listIndex].Expand();	
        }
        
        // Add Com port
        private void AddComPort(object sender, EventArgs e)
        {
            MenuItem mnuItem = sender as MenuItem;
            this.AddSerialDevice(mnuItem.Text);
        }

		// Find the node for the TCPIP device
		private CogIOTreeNode FindNode(CogIOTCPIP device)
		{
			// Matches by reference on Device and returns null when no node holds this device.
			CogIOTreeNode tcpip = null;
			foreach (CogIOTCPIPTreeNode node in this.tcpipParentNode.Nodes)
			{
				if (node.Device == device)
				{
					tcpip = node;
					break;
				}
			}
			return tcpip;
		}

		// Add a node for the TCPIP device
		private void AddTCPIPNode(CogIOTCPIP device)
		{
			// A device that already has a node is ignored, so repeated add events do not create
			// duplicates.
			CogIOTreeNode tcpip = this.FindNode(device);
			if (tcpip != null)
				return;
			tcpip = new CogIOTCPIPTreeNode(device);
			
			this.tcpipParentNode.Nodes.Add(tcpip);
			this.tcpipParentNode.Expand();	
		}

		private void RemoveInfoList(CogIOTCPIP device)
		{
			// In every job, TCP/IP info entries that match the device are removed. Host is
			// compared case-insensitively through ToUpper. The list is walked backwards so that
			// RemoveAt does not shift entries not yet visited.
			for (int i = 0; i < this._jobManager.JobCount; i++)
			{
				CogJob job = this._jobManager.Job(i);
				if (job.IOInfoList != null)
				{
					for (int infoCount = job.IOInfoList.TCPIPInfoList.Count - 1; infoCount >= 0; infoCount--)
					{
						CogIOTCPIPInfo info = job.IOInfoList.TCPIPInfoList[infoCount];
						if (device.DeviceName == info.DeviceName && 
							device.Host.ToUpper() == info.Host.ToUpper() &&
							device.PortNumber == info.PortNumber && device.Mode == info.Mode)
						{
							foreach (CogIOStreamElement el in info.ElementList)
							{
								// A property's real-time queue link is removed only when fewer
								// than two uses remain. A property used by this element and one
								// other has a count of 2 and keeps its link.
								if (CogIOHelper.PropertyUsedCount(job, el.Property) < 2)
								{
									CogIOHelper.RemoveRealTimeQueueLink(job, el.Property, _initialTitle);
								}
							}
							info.ElementList.Clear();
							job.IOInfoList.TCPIPInfoList.RemoveAt(infoCount);
						}
					}
				}
			}
		}

		// Remove the node for the TCPIP device
		private void RemoveTCPIPNode(CogIOTCPIP device)
		{
			CogIOTCPIPTreeNode remove = this.FindNode(device) as CogIOTCPIPTreeNode;
			if (remove != null)
			{
				// The wrapper handler is detached before the node is dropped, and the jobs' info
				// for the device is purged afterwards.
				remove.ResetEvent();
				this.tcpipParentNode.Nodes.Remove(remove);
				RemoveInfoList(device);
			}
		}

		// Remove the TCPIP device 
		private void RemoveTCPIPDevice(CogIOTCPIP device)
		{
			if (this._jobManager != null && this._jobManager.IODeviceList != null)
			{
				// Any config page showing the device is unbound first. The list removal then
				// raises Changed, and IODeviceList_Changed passes it on to RemoveTCPIPNode.
				foreach (Control page in this.Controls)
				{
					if (page is CogIOConfigTCPIPDevice)
					{
						CogIOConfigTCPIPDevice devPage = page as CogIOConfigTCPIPDevice;
						if (devPage.Subject == device)
						{
							devPage.JobManager = null; 
							devPage.Subject = null;
							break;
						}
					}
				}
				this._jobManager.IODeviceList.RemoveTCPIPDevice(device);
			}
		}
	}
}
