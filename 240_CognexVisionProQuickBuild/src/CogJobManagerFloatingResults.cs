/*
 * Shows the user, failure and optional real-time result queues of a CogJobManager in a tabbed
 * floating form, each as a property grid beside an image display, with shared begin, previous,
 * next, end, pause and flush buttons. Assigning Subject subscribes to the manager, its jobs and,
 * in dependent mode, its owned dependent; handlers that may run off the UI thread hand work to the
 * update methods through BeginInvoke. Three ButtonStates values keep a position, pause flag,
 * active flag and image flag per queue; the tab selection makes one queue active, and every button
 * acts on it. Result events are throttled by one stopwatch shared by all queues, so a tab
 * refreshes at most once per 200 ms.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.Implementation;

namespace Cognex.VisionPro.QuickBuild
{
	/// <summary>
	/// Floating window that displays the result queues of a job manager.
	/// </summary>
	public class CogJobManagerFloatingResults : System.Windows.Forms.Form
	{
		//********************* Member Variables ****************************************
		private const double UpdateGUIFrequency = 200; // milliseconds
		/// <summary>
		/// Last record handed to each Show*Result method; when that queue is paused, an equal
		/// reference lets the method skip redrawing the grid and image.
		/// </summary>
		private ICogRecord UserRecord = null;
		/// <summary>
		/// Record fetched by the result-available handler and used by the matching update*Results
		/// method; null there means fetch the record at the queue's current position instead.
		/// </summary>
		private ICogRecord tmpUserRecord = null;
		private ICogRecord FailedRecord = null;
		private ICogRecord tmpFailedRecord = null;
		private ICogRecord RealtimeRecord = null;
		private ICogRecord tmpRealtimeRecord = null;
		/// <summary>
		/// State of the single pause button; updatePause copies it into the mPause of whichever
		/// queue is active, so each queue remembers its own pause.
		/// </summary>
		private bool mPauseDown = false;
		private CogJobManager mJobManager = null;
		/// <summary>
		/// ButtonStates is a struct, so these fields are changed in place; copying one into a local
		/// and editing the copy would leave the form's state unchanged.
		/// </summary>
		private ButtonStates mRealTimeStates = new ButtonStates();
		private ButtonStates mUserStates = new ButtonStates();
		private ButtonStates mFailureStates = new ButtonStates();
		private System.Windows.Forms.TabControl tabControlFloat;
		private System.Windows.Forms.TabPage tabPageUserQueue;
		private System.Windows.Forms.TabPage tabPageFailedQueue;
		private System.Windows.Forms.TabPage tabPageRealtimeQueue;
		private System.Windows.Forms.PropertyGrid gridUserQueue;
		private System.Windows.Forms.PropertyGrid gridFailureQueue;
		private System.Windows.Forms.PropertyGrid gridRealtimeQueue;
		/// <summary>
		/// Delegates are built once in the constructor and passed to BeginInvoke, which runs them
		/// later on the UI thread.
		/// </summary>
		private UpdateJobManagerEventDelegate mUpdateJobManagerDelegate;
		private UpdateJobEventDelegate mUpdateJobEventDelegate;
		private ShowResultDelegate mShowUserResultDelegate;
		private ShowResultDelegate mShowUserQueueFlushDelegate;
		private ShowResultDelegate mShowFailureResultDelegate;
		private ShowResultDelegate mShowFailureQueueFlushDelegate;
		private ShowResultDelegate mShowRealtimeResultDelegate;
		private ShowResultDelegate mShowRealtimeQueueFlushDelegate;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Splitter splitter1;
		private Cognex.VisionPro.Display.CogDisplay cogDisplay1;
		private System.Windows.Forms.Label lblNumber;
		private System.Windows.Forms.Button btnBegin;
		private System.Windows.Forms.Button btnPrev;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnEnd;
		private System.Windows.Forms.Button btnFlush;
		private System.Windows.Forms.Button btnPause;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Splitter splitter2;
		private Cognex.VisionPro.CogRecordsDisplay cogRecordsDisplay1;
		//*******************************************************************************
		private System.Windows.Forms.Label lblMessage;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblFQMessage;
		/// <summary>
		/// Time since the last throttled refresh; each result handler compares it with
		/// UpdateGUIFrequency and resets it only when a refresh is actually queued.
		/// </summary>
		private CogStopwatch GUIUpdateTick = null;

		//*********************** Constructors ******************************************

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="manager"></param>
		public CogJobManagerFloatingResults(CogJobManager manager, bool ToolTips)
			: base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Reparenting the labels onto the display controls overlays them on the images, 30
			// pixels from the top.
			lblMessage.Parent = cogRecordsDisplay1;
			lblMessage.Top = 30;
			lblMessage.BringToFront();
			lblFQMessage.Parent = cogDisplay1;
			lblFQMessage.Top = 30;
			// Gives the failure-queue label the same background as the user-queue label.
			lblFQMessage.BackColor = lblMessage.BackColor;
			lblFQMessage.BringToFront();
			//
			// Add any constructor code after InitializeComponent call
			//
			mPauseDown = false;
			// Must exist before Subject is assigned, because the Subject setter calls Stop and
			// Start on it.
			GUIUpdateTick = new CogStopwatch();
			// The delegates are created before Subject is assigned, because subscribing lets
			// events arrive and marshal through them at once.
			mShowUserResultDelegate = new ShowResultDelegate(updateUserResults);
			mShowUserQueueFlushDelegate = new ShowResultDelegate(updateUserFlush);
			mShowFailureResultDelegate = new ShowResultDelegate(updateFailedResults);
			mShowFailureQueueFlushDelegate = new ShowResultDelegate(updateFailedFlush);
			mShowRealtimeResultDelegate = new ShowResultDelegate(updateRealtimeResults);
			mShowRealtimeQueueFlushDelegate = new ShowResultDelegate(updateRealtimeFlush);
			mUpdateJobManagerDelegate = new UpdateJobManagerEventDelegate(JobManagerChangedEventHandler);
			mUpdateJobEventDelegate = new UpdateJobEventDelegate(JobChangedEventHandler);
			// Fresh default states: position 0, not paused, not active and not showing images,
			// until updateResults or a tab change sets them.
			mRealTimeStates = new ButtonStates();
			mUserStates	= new ButtonStates();
			mFailureStates = new ButtonStates();
			// With a non-null manager the setter subscribes and calls updateResults; the real-time
			// page cannot exist yet, so the user queue becomes active. A null manager matches the
			// null field, so nothing happens.
			this.Subject = manager;
			// Only the flush tooltip depends on the flag; the navigation tooltips below are always
			// set.
			ShowToolTips(ToolTips);
			localizeGUI();
			this.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkCogJobManagerFloatingResultsText");
			toolTip1.SetToolTip(btnBegin, CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkBtnBegin"));
			toolTip1.SetToolTip(btnPrev, CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkBtnPrev"));
			toolTip1.SetToolTip(btnPause, CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkBtnPause"));
			toolTip1.SetToolTip(btnNext, CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkBtnNext"));
			toolTip1.SetToolTip(btnEnd, CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkBtnEnd"));
			btnFlush.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkBtnFlush");
			// UserQueue returns gridUserQueue; both grids get the toolbar that the designer code
			// turns off.
			UserQueue.ToolbarVisible = true;
			gridFailureQueue.ToolbarVisible = true;
			// Restores the default cursor once construction is done.
			Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// With disposing true, frees the designer container and then both vision display controls
		/// explicitly, before the base form cleans up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
				cogDisplay1.Dispose();
				cogRecordsDisplay1.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Cognex.VisionPro.QuickBuild.CogJobManagerFloatingResults));
			this.tabControlFloat = new System.Windows.Forms.TabControl();
			this.tabPageUserQueue = new System.Windows.Forms.TabPage();
			this.lblMessage = new System.Windows.Forms.Label();
			this.cogRecordsDisplay1 = new Cognex.VisionPro.CogRecordsDisplay();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.gridUserQueue = new System.Windows.Forms.PropertyGrid();
			this.tabPageFailedQueue = new System.Windows.Forms.TabPage();
			this.lblFQMessage = new System.Windows.Forms.Label();
			this.cogDisplay1 = new Cognex.VisionPro.Display.CogDisplay();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.gridFailureQueue = new System.Windows.Forms.PropertyGrid();
			this.lblNumber = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnBegin = new System.Windows.Forms.Button();
			this.btnPrev = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnEnd = new System.Windows.Forms.Button();
			this.btnFlush = new System.Windows.Forms.Button();
			this.btnPause = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.tabControlFloat.SuspendLayout();
			this.tabPageUserQueue.SuspendLayout();
			this.tabPageFailedQueue.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cogDisplay1)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControlFloat
			// 
			this.tabControlFloat.AccessibleDescription = resources.GetString("tabControlFloat.AccessibleDescription");
			this.tabControlFloat.AccessibleName = resources.GetString("tabControlFloat.AccessibleName");
			this.tabControlFloat.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabControlFloat.Alignment")));
			this.tabControlFloat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabControlFloat.Anchor")));
			this.tabControlFloat.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabControlFloat.Appearance")));
			this.tabControlFloat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabControlFloat.BackgroundImage")));
			this.tabControlFloat.Controls.Add(this.tabPageUserQueue);
			this.tabControlFloat.Controls.Add(this.tabPageFailedQueue);
			this.tabControlFloat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabControlFloat.Dock")));
			this.tabControlFloat.Enabled = ((bool)(resources.GetObject("tabControlFloat.Enabled")));
			this.tabControlFloat.Font = ((System.Drawing.Font)(resources.GetObject("tabControlFloat.Font")));
			this.tabControlFloat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabControlFloat.ImeMode")));
			this.tabControlFloat.ItemSize = ((System.Drawing.Size)(resources.GetObject("tabControlFloat.ItemSize")));
			this.tabControlFloat.Location = ((System.Drawing.Point)(resources.GetObject("tabControlFloat.Location")));
			this.tabControlFloat.Name = "tabControlFloat";
			this.tabControlFloat.Padding = ((System.Drawing.Point)(resources.GetObject("tabControlFloat.Padding")));
			this.tabControlFloat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabControlFloat.RightToLeft")));
			this.tabControlFloat.SelectedIndex = 0;
			this.tabControlFloat.ShowToolTips = ((bool)(resources.GetObject("tabControlFloat.ShowToolTips")));
			this.tabControlFloat.Size = ((System.Drawing.Size)(resources.GetObject("tabControlFloat.Size")));
			this.tabControlFloat.TabIndex = ((int)(resources.GetObject("tabControlFloat.TabIndex")));
			this.tabControlFloat.Text = resources.GetString("tabControlFloat.Text");
			this.toolTip1.SetToolTip(this.tabControlFloat, resources.GetString("tabControlFloat.ToolTip"));
			this.tabControlFloat.Visible = ((bool)(resources.GetObject("tabControlFloat.Visible")));
			this.tabControlFloat.SelectedIndexChanged += new System.EventHandler(this.tabControlFloat_SelectedIndexChanged);
			// 
			// tabPageUserQueue
			// 
			this.tabPageUserQueue.AccessibleDescription = resources.GetString("tabPageUserQueue.AccessibleDescription");
			this.tabPageUserQueue.AccessibleName = resources.GetString("tabPageUserQueue.AccessibleName");
			this.tabPageUserQueue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageUserQueue.Anchor")));
			this.tabPageUserQueue.AutoScroll = ((bool)(resources.GetObject("tabPageUserQueue.AutoScroll")));
			this.tabPageUserQueue.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageUserQueue.AutoScrollMargin")));
			this.tabPageUserQueue.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageUserQueue.AutoScrollMinSize")));
			this.tabPageUserQueue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageUserQueue.BackgroundImage")));
			this.tabPageUserQueue.Controls.Add(this.lblMessage);
			this.tabPageUserQueue.Controls.Add(this.cogRecordsDisplay1);
			this.tabPageUserQueue.Controls.Add(this.splitter2);
			this.tabPageUserQueue.Controls.Add(this.gridUserQueue);
			this.tabPageUserQueue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageUserQueue.Dock")));
			this.tabPageUserQueue.Enabled = ((bool)(resources.GetObject("tabPageUserQueue.Enabled")));
			this.tabPageUserQueue.Font = ((System.Drawing.Font)(resources.GetObject("tabPageUserQueue.Font")));
			this.tabPageUserQueue.ImageIndex = ((int)(resources.GetObject("tabPageUserQueue.ImageIndex")));
			this.tabPageUserQueue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageUserQueue.ImeMode")));
			this.tabPageUserQueue.Location = ((System.Drawing.Point)(resources.GetObject("tabPageUserQueue.Location")));
			this.tabPageUserQueue.Name = "tabPageUserQueue";
			this.tabPageUserQueue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageUserQueue.RightToLeft")));
			this.tabPageUserQueue.Size = ((System.Drawing.Size)(resources.GetObject("tabPageUserQueue.Size")));
			this.tabPageUserQueue.TabIndex = ((int)(resources.GetObject("tabPageUserQueue.TabIndex")));
			this.tabPageUserQueue.Text = resources.GetString("tabPageUserQueue.Text");
			this.toolTip1.SetToolTip(this.tabPageUserQueue, resources.GetString("tabPageUserQueue.ToolTip"));
			this.tabPageUserQueue.ToolTipText = resources.GetString("tabPageUserQueue.ToolTipText");
			this.tabPageUserQueue.Visible = ((bool)(resources.GetObject("tabPageUserQueue.Visible")));
			// 
			// lblMessage
			// 
			this.lblMessage.AccessibleDescription = resources.GetString("lblMessage.AccessibleDescription");
			this.lblMessage.AccessibleName = resources.GetString("lblMessage.AccessibleName");
			this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMessage.Anchor")));
			this.lblMessage.AutoSize = ((bool)(resources.GetObject("lblMessage.AutoSize")));
			this.lblMessage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMessage.Dock")));
			this.lblMessage.Enabled = ((bool)(resources.GetObject("lblMessage.Enabled")));
			this.lblMessage.Font = ((System.Drawing.Font)(resources.GetObject("lblMessage.Font")));
			this.lblMessage.Image = ((System.Drawing.Image)(resources.GetObject("lblMessage.Image")));
			this.lblMessage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMessage.ImageAlign")));
			this.lblMessage.ImageIndex = ((int)(resources.GetObject("lblMessage.ImageIndex")));
			this.lblMessage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMessage.ImeMode")));
			this.lblMessage.Location = ((System.Drawing.Point)(resources.GetObject("lblMessage.Location")));
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMessage.RightToLeft")));
			this.lblMessage.Size = ((System.Drawing.Size)(resources.GetObject("lblMessage.Size")));
			this.lblMessage.TabIndex = ((int)(resources.GetObject("lblMessage.TabIndex")));
			this.lblMessage.Text = resources.GetString("lblMessage.Text");
			this.lblMessage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMessage.TextAlign")));
			this.toolTip1.SetToolTip(this.lblMessage, resources.GetString("lblMessage.ToolTip"));
			this.lblMessage.Visible = ((bool)(resources.GetObject("lblMessage.Visible")));
			// 
			// cogRecordsDisplay1
			// 
			this.cogRecordsDisplay1.AccessibleDescription = resources.GetString("cogRecordsDisplay1.AccessibleDescription");
			this.cogRecordsDisplay1.AccessibleName = resources.GetString("cogRecordsDisplay1.AccessibleName");
			this.cogRecordsDisplay1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cogRecordsDisplay1.Anchor")));
			this.cogRecordsDisplay1.AutoScroll = ((bool)(resources.GetObject("cogRecordsDisplay1.AutoScroll")));
			this.cogRecordsDisplay1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("cogRecordsDisplay1.AutoScrollMargin")));
			this.cogRecordsDisplay1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("cogRecordsDisplay1.AutoScrollMinSize")));
			this.cogRecordsDisplay1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cogRecordsDisplay1.BackgroundImage")));
			this.cogRecordsDisplay1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cogRecordsDisplay1.Dock")));
			this.cogRecordsDisplay1.Enabled = ((bool)(resources.GetObject("cogRecordsDisplay1.Enabled")));
			this.cogRecordsDisplay1.Font = ((System.Drawing.Font)(resources.GetObject("cogRecordsDisplay1.Font")));
			this.cogRecordsDisplay1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cogRecordsDisplay1.ImeMode")));
			this.cogRecordsDisplay1.Location = ((System.Drawing.Point)(resources.GetObject("cogRecordsDisplay1.Location")));
			this.cogRecordsDisplay1.Name = "cogRecordsDisplay1";
			this.cogRecordsDisplay1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cogRecordsDisplay1.RightToLeft")));
			this.cogRecordsDisplay1.SelectedRecordKey = null;
			this.cogRecordsDisplay1.Size = ((System.Drawing.Size)(resources.GetObject("cogRecordsDisplay1.Size")));
			this.cogRecordsDisplay1.Subject = null;
			this.cogRecordsDisplay1.TabIndex = ((int)(resources.GetObject("cogRecordsDisplay1.TabIndex")));
			this.toolTip1.SetToolTip(this.cogRecordsDisplay1, resources.GetString("cogRecordsDisplay1.ToolTip"));
			this.cogRecordsDisplay1.Visible = ((bool)(resources.GetObject("cogRecordsDisplay1.Visible")));
			// 
			// splitter2
			// 
			this.splitter2.AccessibleDescription = resources.GetString("splitter2.AccessibleDescription");
			this.splitter2.AccessibleName = resources.GetString("splitter2.AccessibleName");
			this.splitter2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitter2.Anchor")));
			this.splitter2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitter2.BackgroundImage")));
			this.splitter2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitter2.Dock")));
			this.splitter2.Enabled = ((bool)(resources.GetObject("splitter2.Enabled")));
			this.splitter2.Font = ((System.Drawing.Font)(resources.GetObject("splitter2.Font")));
			this.splitter2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitter2.ImeMode")));
			this.splitter2.Location = ((System.Drawing.Point)(resources.GetObject("splitter2.Location")));
			this.splitter2.MinExtra = ((int)(resources.GetObject("splitter2.MinExtra")));
			this.splitter2.MinSize = ((int)(resources.GetObject("splitter2.MinSize")));
			this.splitter2.Name = "splitter2";
			this.splitter2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitter2.RightToLeft")));
			this.splitter2.Size = ((System.Drawing.Size)(resources.GetObject("splitter2.Size")));
			this.splitter2.TabIndex = ((int)(resources.GetObject("splitter2.TabIndex")));
			this.splitter2.TabStop = false;
			this.toolTip1.SetToolTip(this.splitter2, resources.GetString("splitter2.ToolTip"));
			this.splitter2.Visible = ((bool)(resources.GetObject("splitter2.Visible")));
			// 
			// gridUserQueue
			// 
			this.gridUserQueue.AccessibleDescription = resources.GetString("gridUserQueue.AccessibleDescription");
			this.gridUserQueue.AccessibleName = resources.GetString("gridUserQueue.AccessibleName");
			this.gridUserQueue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridUserQueue.Anchor")));
			this.gridUserQueue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridUserQueue.BackgroundImage")));
			this.gridUserQueue.CommandsVisibleIfAvailable = true;
			this.gridUserQueue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gridUserQueue.Dock")));
			this.gridUserQueue.Enabled = ((bool)(resources.GetObject("gridUserQueue.Enabled")));
			this.gridUserQueue.Font = ((System.Drawing.Font)(resources.GetObject("gridUserQueue.Font")));
			this.gridUserQueue.HelpVisible = ((bool)(resources.GetObject("gridUserQueue.HelpVisible")));
			this.gridUserQueue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridUserQueue.ImeMode")));
			this.gridUserQueue.LargeButtons = false;
			this.gridUserQueue.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.gridUserQueue.Location = ((System.Drawing.Point)(resources.GetObject("gridUserQueue.Location")));
			this.gridUserQueue.Name = "gridUserQueue";
			this.gridUserQueue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gridUserQueue.RightToLeft")));
			this.gridUserQueue.Size = ((System.Drawing.Size)(resources.GetObject("gridUserQueue.Size")));
			this.gridUserQueue.TabIndex = ((int)(resources.GetObject("gridUserQueue.TabIndex")));
			this.gridUserQueue.Text = resources.GetString("gridUserQueue.Text");
			this.gridUserQueue.ToolbarVisible = false;
			this.toolTip1.SetToolTip(this.gridUserQueue, resources.GetString("gridUserQueue.ToolTip"));
			this.gridUserQueue.ViewBackColor = System.Drawing.SystemColors.Window;
			this.gridUserQueue.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.gridUserQueue.Visible = ((bool)(resources.GetObject("gridUserQueue.Visible")));
			// 
			// tabPageFailedQueue
			// 
			this.tabPageFailedQueue.AccessibleDescription = resources.GetString("tabPageFailedQueue.AccessibleDescription");
			this.tabPageFailedQueue.AccessibleName = resources.GetString("tabPageFailedQueue.AccessibleName");
			this.tabPageFailedQueue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageFailedQueue.Anchor")));
			this.tabPageFailedQueue.AutoScroll = ((bool)(resources.GetObject("tabPageFailedQueue.AutoScroll")));
			this.tabPageFailedQueue.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageFailedQueue.AutoScrollMargin")));
			this.tabPageFailedQueue.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageFailedQueue.AutoScrollMinSize")));
			this.tabPageFailedQueue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageFailedQueue.BackgroundImage")));
			this.tabPageFailedQueue.Controls.Add(this.lblFQMessage);
			this.tabPageFailedQueue.Controls.Add(this.cogDisplay1);
			this.tabPageFailedQueue.Controls.Add(this.splitter1);
			this.tabPageFailedQueue.Controls.Add(this.gridFailureQueue);
			this.tabPageFailedQueue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageFailedQueue.Dock")));
			this.tabPageFailedQueue.Enabled = ((bool)(resources.GetObject("tabPageFailedQueue.Enabled")));
			this.tabPageFailedQueue.Font = ((System.Drawing.Font)(resources.GetObject("tabPageFailedQueue.Font")));
			this.tabPageFailedQueue.ImageIndex = ((int)(resources.GetObject("tabPageFailedQueue.ImageIndex")));
			this.tabPageFailedQueue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageFailedQueue.ImeMode")));
			this.tabPageFailedQueue.Location = ((System.Drawing.Point)(resources.GetObject("tabPageFailedQueue.Location")));
			this.tabPageFailedQueue.Name = "tabPageFailedQueue";
			this.tabPageFailedQueue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageFailedQueue.RightToLeft")));
			this.tabPageFailedQueue.Size = ((System.Drawing.Size)(resources.GetObject("tabPageFailedQueue.Size")));
			this.tabPageFailedQueue.TabIndex = ((int)(resources.GetObject("tabPageFailedQueue.TabIndex")));
			this.tabPageFailedQueue.Text = resources.GetString("tabPageFailedQueue.Text");
			this.toolTip1.SetToolTip(this.tabPageFailedQueue, resources.GetString("tabPageFailedQueue.ToolTip"));
			this.tabPageFailedQueue.ToolTipText = resources.GetString("tabPageFailedQueue.ToolTipText");
			this.tabPageFailedQueue.Visible = ((bool)(resources.GetObject("tabPageFailedQueue.Visible")));
			// 
			// lblFQMessage
			// 
			this.lblFQMessage.AccessibleDescription = resources.GetString("lblFQMessage.AccessibleDescription");
			this.lblFQMessage.AccessibleName = resources.GetString("lblFQMessage.AccessibleName");
			this.lblFQMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblFQMessage.Anchor")));
			this.lblFQMessage.AutoSize = ((bool)(resources.GetObject("lblFQMessage.AutoSize")));
			this.lblFQMessage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblFQMessage.Dock")));
			this.lblFQMessage.Enabled = ((bool)(resources.GetObject("lblFQMessage.Enabled")));
			this.lblFQMessage.Font = ((System.Drawing.Font)(resources.GetObject("lblFQMessage.Font")));
			this.lblFQMessage.Image = ((System.Drawing.Image)(resources.GetObject("lblFQMessage.Image")));
			this.lblFQMessage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFQMessage.ImageAlign")));
			this.lblFQMessage.ImageIndex = ((int)(resources.GetObject("lblFQMessage.ImageIndex")));
			this.lblFQMessage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblFQMessage.ImeMode")));
			this.lblFQMessage.Location = ((System.Drawing.Point)(resources.GetObject("lblFQMessage.Location")));
			this.lblFQMessage.Name = "lblFQMessage";
			this.lblFQMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFQMessage.RightToLeft")));
			this.lblFQMessage.Size = ((System.Drawing.Size)(resources.GetObject("lblFQMessage.Size")));
			this.lblFQMessage.TabIndex = ((int)(resources.GetObject("lblFQMessage.TabIndex")));
			this.lblFQMessage.Text = resources.GetString("lblFQMessage.Text");
			this.lblFQMessage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFQMessage.TextAlign")));
			this.toolTip1.SetToolTip(this.lblFQMessage, resources.GetString("lblFQMessage.ToolTip"));
			this.lblFQMessage.Visible = ((bool)(resources.GetObject("lblFQMessage.Visible")));
			// 
			// cogDisplay1
			// 
			this.cogDisplay1.AccessibleDescription = resources.GetString("cogDisplay1.AccessibleDescription");
			this.cogDisplay1.AccessibleName = resources.GetString("cogDisplay1.AccessibleName");
			this.cogDisplay1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cogDisplay1.Anchor")));
			this.cogDisplay1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cogDisplay1.BackgroundImage")));
			this.cogDisplay1.ContainingControl = this;
			this.cogDisplay1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cogDisplay1.Dock")));
			this.cogDisplay1.Font = ((System.Drawing.Font)(resources.GetObject("cogDisplay1.Font")));
			this.cogDisplay1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cogDisplay1.ImeMode")));
			this.cogDisplay1.Location = ((System.Drawing.Point)(resources.GetObject("cogDisplay1.Location")));
			this.cogDisplay1.Name = "cogDisplay1";
			this.cogDisplay1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("cogDisplay1.OcxState")));
			this.cogDisplay1.RightToLeft = ((bool)(resources.GetObject("cogDisplay1.RightToLeft")));
			this.cogDisplay1.Size = ((System.Drawing.Size)(resources.GetObject("cogDisplay1.Size")));
			this.cogDisplay1.TabIndex = ((int)(resources.GetObject("cogDisplay1.TabIndex")));
			this.cogDisplay1.Text = resources.GetString("cogDisplay1.Text");
			this.toolTip1.SetToolTip(this.cogDisplay1, resources.GetString("cogDisplay1.ToolTip"));
			this.cogDisplay1.Visible = ((bool)(resources.GetObject("cogDisplay1.Visible")));
			// 
			// splitter1
			// 
			this.splitter1.AccessibleDescription = resources.GetString("splitter1.AccessibleDescription");
			this.splitter1.AccessibleName = resources.GetString("splitter1.AccessibleName");
			this.splitter1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitter1.Anchor")));
			this.splitter1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitter1.BackgroundImage")));
			this.splitter1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitter1.Dock")));
			this.splitter1.Enabled = ((bool)(resources.GetObject("splitter1.Enabled")));
			this.splitter1.Font = ((System.Drawing.Font)(resources.GetObject("splitter1.Font")));
			this.splitter1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitter1.ImeMode")));
			this.splitter1.Location = ((System.Drawing.Point)(resources.GetObject("splitter1.Location")));
			this.splitter1.MinExtra = ((int)(resources.GetObject("splitter1.MinExtra")));
			this.splitter1.MinSize = ((int)(resources.GetObject("splitter1.MinSize")));
			this.splitter1.Name = "splitter1";
			this.splitter1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitter1.RightToLeft")));
			this.splitter1.Size = ((System.Drawing.Size)(resources.GetObject("splitter1.Size")));
			this.splitter1.TabIndex = ((int)(resources.GetObject("splitter1.TabIndex")));
			this.splitter1.TabStop = false;
			this.toolTip1.SetToolTip(this.splitter1, resources.GetString("splitter1.ToolTip"));
			this.splitter1.Visible = ((bool)(resources.GetObject("splitter1.Visible")));
			// 
			// gridFailureQueue
			// 
			this.gridFailureQueue.AccessibleDescription = resources.GetString("gridFailureQueue.AccessibleDescription");
			this.gridFailureQueue.AccessibleName = resources.GetString("gridFailureQueue.AccessibleName");
			this.gridFailureQueue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridFailureQueue.Anchor")));
			this.gridFailureQueue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridFailureQueue.BackgroundImage")));
			this.gridFailureQueue.CommandsVisibleIfAvailable = true;
			this.gridFailureQueue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gridFailureQueue.Dock")));
			this.gridFailureQueue.Enabled = ((bool)(resources.GetObject("gridFailureQueue.Enabled")));
			this.gridFailureQueue.Font = ((System.Drawing.Font)(resources.GetObject("gridFailureQueue.Font")));
			this.gridFailureQueue.HelpVisible = ((bool)(resources.GetObject("gridFailureQueue.HelpVisible")));
			this.gridFailureQueue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridFailureQueue.ImeMode")));
			this.gridFailureQueue.LargeButtons = false;
			this.gridFailureQueue.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.gridFailureQueue.Location = ((System.Drawing.Point)(resources.GetObject("gridFailureQueue.Location")));
			this.gridFailureQueue.Name = "gridFailureQueue";
			this.gridFailureQueue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gridFailureQueue.RightToLeft")));
			this.gridFailureQueue.Size = ((System.Drawing.Size)(resources.GetObject("gridFailureQueue.Size")));
			this.gridFailureQueue.TabIndex = ((int)(resources.GetObject("gridFailureQueue.TabIndex")));
			this.gridFailureQueue.Text = resources.GetString("gridFailureQueue.Text");
			this.gridFailureQueue.ToolbarVisible = false;
			this.toolTip1.SetToolTip(this.gridFailureQueue, resources.GetString("gridFailureQueue.ToolTip"));
			this.gridFailureQueue.ViewBackColor = System.Drawing.SystemColors.Window;
			this.gridFailureQueue.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.gridFailureQueue.Visible = ((bool)(resources.GetObject("gridFailureQueue.Visible")));
			// 
			// lblNumber
			// 
			this.lblNumber.AccessibleDescription = resources.GetString("lblNumber.AccessibleDescription");
			this.lblNumber.AccessibleName = resources.GetString("lblNumber.AccessibleName");
			this.lblNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblNumber.Anchor")));
			this.lblNumber.AutoSize = ((bool)(resources.GetObject("lblNumber.AutoSize")));
			this.lblNumber.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblNumber.Dock")));
			this.lblNumber.Enabled = ((bool)(resources.GetObject("lblNumber.Enabled")));
			this.lblNumber.Font = ((System.Drawing.Font)(resources.GetObject("lblNumber.Font")));
			this.lblNumber.Image = ((System.Drawing.Image)(resources.GetObject("lblNumber.Image")));
			this.lblNumber.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNumber.ImageAlign")));
			this.lblNumber.ImageIndex = ((int)(resources.GetObject("lblNumber.ImageIndex")));
			this.lblNumber.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblNumber.ImeMode")));
			this.lblNumber.Location = ((System.Drawing.Point)(resources.GetObject("lblNumber.Location")));
			this.lblNumber.Name = "lblNumber";
			this.lblNumber.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblNumber.RightToLeft")));
			this.lblNumber.Size = ((System.Drawing.Size)(resources.GetObject("lblNumber.Size")));
			this.lblNumber.TabIndex = ((int)(resources.GetObject("lblNumber.TabIndex")));
			this.lblNumber.Text = resources.GetString("lblNumber.Text");
			this.lblNumber.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNumber.TextAlign")));
			this.toolTip1.SetToolTip(this.lblNumber, resources.GetString("lblNumber.ToolTip"));
			this.lblNumber.Visible = ((bool)(resources.GetObject("lblNumber.Visible")));
			// 
			// btnBegin
			// 
			this.btnBegin.AccessibleDescription = resources.GetString("btnBegin.AccessibleDescription");
			this.btnBegin.AccessibleName = resources.GetString("btnBegin.AccessibleName");
			this.btnBegin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnBegin.Anchor")));
			this.btnBegin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBegin.BackgroundImage")));
			this.btnBegin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnBegin.Dock")));
			this.btnBegin.Enabled = ((bool)(resources.GetObject("btnBegin.Enabled")));
			this.btnBegin.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnBegin.FlatStyle")));
			this.btnBegin.Font = ((System.Drawing.Font)(resources.GetObject("btnBegin.Font")));
			this.btnBegin.Image = ((System.Drawing.Image)(resources.GetObject("btnBegin.Image")));
			this.btnBegin.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBegin.ImageAlign")));
			this.btnBegin.ImageIndex = ((int)(resources.GetObject("btnBegin.ImageIndex")));
			this.btnBegin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnBegin.ImeMode")));
			this.btnBegin.Location = ((System.Drawing.Point)(resources.GetObject("btnBegin.Location")));
			this.btnBegin.Name = "btnBegin";
			this.btnBegin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnBegin.RightToLeft")));
			this.btnBegin.Size = ((System.Drawing.Size)(resources.GetObject("btnBegin.Size")));
			this.btnBegin.TabIndex = ((int)(resources.GetObject("btnBegin.TabIndex")));
			this.btnBegin.Text = resources.GetString("btnBegin.Text");
			this.btnBegin.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnBegin.TextAlign")));
			this.toolTip1.SetToolTip(this.btnBegin, resources.GetString("btnBegin.ToolTip"));
			this.btnBegin.Visible = ((bool)(resources.GetObject("btnBegin.Visible")));
			this.btnBegin.Click += new System.EventHandler(this.btnBegin_Click);
			// 
			// btnPrev
			// 
			this.btnPrev.AccessibleDescription = resources.GetString("btnPrev.AccessibleDescription");
			this.btnPrev.AccessibleName = resources.GetString("btnPrev.AccessibleName");
			this.btnPrev.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnPrev.Anchor")));
			this.btnPrev.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrev.BackgroundImage")));
			this.btnPrev.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnPrev.Dock")));
			this.btnPrev.Enabled = ((bool)(resources.GetObject("btnPrev.Enabled")));
			this.btnPrev.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnPrev.FlatStyle")));
			this.btnPrev.Font = ((System.Drawing.Font)(resources.GetObject("btnPrev.Font")));
			this.btnPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnPrev.Image")));
			this.btnPrev.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnPrev.ImageAlign")));
			this.btnPrev.ImageIndex = ((int)(resources.GetObject("btnPrev.ImageIndex")));
			this.btnPrev.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnPrev.ImeMode")));
			this.btnPrev.Location = ((System.Drawing.Point)(resources.GetObject("btnPrev.Location")));
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnPrev.RightToLeft")));
			this.btnPrev.Size = ((System.Drawing.Size)(resources.GetObject("btnPrev.Size")));
			this.btnPrev.TabIndex = ((int)(resources.GetObject("btnPrev.TabIndex")));
			this.btnPrev.Text = resources.GetString("btnPrev.Text");
			this.btnPrev.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnPrev.TextAlign")));
			this.toolTip1.SetToolTip(this.btnPrev, resources.GetString("btnPrev.ToolTip"));
			this.btnPrev.Visible = ((bool)(resources.GetObject("btnPrev.Visible")));
			this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
			// 
			// btnNext
			// 
			this.btnNext.AccessibleDescription = resources.GetString("btnNext.AccessibleDescription");
			this.btnNext.AccessibleName = resources.GetString("btnNext.AccessibleName");
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnNext.Anchor")));
			this.btnNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNext.BackgroundImage")));
			this.btnNext.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnNext.Dock")));
			this.btnNext.Enabled = ((bool)(resources.GetObject("btnNext.Enabled")));
			this.btnNext.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnNext.FlatStyle")));
			this.btnNext.Font = ((System.Drawing.Font)(resources.GetObject("btnNext.Font")));
			this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
			this.btnNext.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnNext.ImageAlign")));
			this.btnNext.ImageIndex = ((int)(resources.GetObject("btnNext.ImageIndex")));
			this.btnNext.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnNext.ImeMode")));
			this.btnNext.Location = ((System.Drawing.Point)(resources.GetObject("btnNext.Location")));
			this.btnNext.Name = "btnNext";
			this.btnNext.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnNext.RightToLeft")));
			this.btnNext.Size = ((System.Drawing.Size)(resources.GetObject("btnNext.Size")));
			this.btnNext.TabIndex = ((int)(resources.GetObject("btnNext.TabIndex")));
			this.btnNext.Text = resources.GetString("btnNext.Text");
			this.btnNext.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnNext.TextAlign")));
			this.toolTip1.SetToolTip(this.btnNext, resources.GetString("btnNext.ToolTip"));
			this.btnNext.Visible = ((bool)(resources.GetObject("btnNext.Visible")));
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnEnd
			// 
			this.btnEnd.AccessibleDescription = resources.GetString("btnEnd.AccessibleDescription");
			this.btnEnd.AccessibleName = resources.GetString("btnEnd.AccessibleName");
			this.btnEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnEnd.Anchor")));
			this.btnEnd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEnd.BackgroundImage")));
			this.btnEnd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnEnd.Dock")));
			this.btnEnd.Enabled = ((bool)(resources.GetObject("btnEnd.Enabled")));
			this.btnEnd.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnEnd.FlatStyle")));
			this.btnEnd.Font = ((System.Drawing.Font)(resources.GetObject("btnEnd.Font")));
			this.btnEnd.Image = ((System.Drawing.Image)(resources.GetObject("btnEnd.Image")));
			this.btnEnd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnEnd.ImageAlign")));
			this.btnEnd.ImageIndex = ((int)(resources.GetObject("btnEnd.ImageIndex")));
			this.btnEnd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnEnd.ImeMode")));
			this.btnEnd.Location = ((System.Drawing.Point)(resources.GetObject("btnEnd.Location")));
			this.btnEnd.Name = "btnEnd";
			this.btnEnd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnEnd.RightToLeft")));
			this.btnEnd.Size = ((System.Drawing.Size)(resources.GetObject("btnEnd.Size")));
			this.btnEnd.TabIndex = ((int)(resources.GetObject("btnEnd.TabIndex")));
			this.btnEnd.Text = resources.GetString("btnEnd.Text");
			this.btnEnd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnEnd.TextAlign")));
			this.toolTip1.SetToolTip(this.btnEnd, resources.GetString("btnEnd.ToolTip"));
			this.btnEnd.Visible = ((bool)(resources.GetObject("btnEnd.Visible")));
			this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
			// 
			// btnFlush
			// 
			this.btnFlush.AccessibleDescription = resources.GetString("btnFlush.AccessibleDescription");
			this.btnFlush.AccessibleName = resources.GetString("btnFlush.AccessibleName");
			this.btnFlush.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnFlush.Anchor")));
			this.btnFlush.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFlush.BackgroundImage")));
			this.btnFlush.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnFlush.Dock")));
			this.btnFlush.Enabled = ((bool)(resources.GetObject("btnFlush.Enabled")));
			this.btnFlush.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnFlush.FlatStyle")));
			this.btnFlush.Font = ((System.Drawing.Font)(resources.GetObject("btnFlush.Font")));
			this.btnFlush.Image = ((System.Drawing.Image)(resources.GetObject("btnFlush.Image")));
			this.btnFlush.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnFlush.ImageAlign")));
			this.btnFlush.ImageIndex = ((int)(resources.GetObject("btnFlush.ImageIndex")));
			this.btnFlush.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnFlush.ImeMode")));
			this.btnFlush.Location = ((System.Drawing.Point)(resources.GetObject("btnFlush.Location")));
			this.btnFlush.Name = "btnFlush";
			this.btnFlush.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnFlush.RightToLeft")));
			this.btnFlush.Size = ((System.Drawing.Size)(resources.GetObject("btnFlush.Size")));
			this.btnFlush.TabIndex = ((int)(resources.GetObject("btnFlush.TabIndex")));
			this.btnFlush.Text = resources.GetString("btnFlush.Text");
			this.btnFlush.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnFlush.TextAlign")));
			this.toolTip1.SetToolTip(this.btnFlush, resources.GetString("btnFlush.ToolTip"));
			this.btnFlush.Visible = ((bool)(resources.GetObject("btnFlush.Visible")));
			this.btnFlush.Click += new System.EventHandler(this.btnFlush_Click);
			// 
			// btnPause
			// 
			this.btnPause.AccessibleDescription = resources.GetString("btnPause.AccessibleDescription");
			this.btnPause.AccessibleName = resources.GetString("btnPause.AccessibleName");
			this.btnPause.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnPause.Anchor")));
			this.btnPause.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPause.BackgroundImage")));
			this.btnPause.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnPause.Dock")));
			this.btnPause.Enabled = ((bool)(resources.GetObject("btnPause.Enabled")));
			this.btnPause.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnPause.FlatStyle")));
			this.btnPause.Font = ((System.Drawing.Font)(resources.GetObject("btnPause.Font")));
			this.btnPause.Image = ((System.Drawing.Image)(resources.GetObject("btnPause.Image")));
			this.btnPause.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnPause.ImageAlign")));
			this.btnPause.ImageIndex = ((int)(resources.GetObject("btnPause.ImageIndex")));
			this.btnPause.ImageList = this.imageList1;
			this.btnPause.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnPause.ImeMode")));
			this.btnPause.Location = ((System.Drawing.Point)(resources.GetObject("btnPause.Location")));
			this.btnPause.Name = "btnPause";
			this.btnPause.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnPause.RightToLeft")));
			this.btnPause.Size = ((System.Drawing.Size)(resources.GetObject("btnPause.Size")));
			this.btnPause.TabIndex = ((int)(resources.GetObject("btnPause.TabIndex")));
			this.btnPause.Text = resources.GetString("btnPause.Text");
			this.btnPause.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnPause.TextAlign")));
			this.toolTip1.SetToolTip(this.btnPause, resources.GetString("btnPause.ToolTip"));
			this.btnPause.Visible = ((bool)(resources.GetObject("btnPause.Visible")));
			this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// CogJobManagerFloatingResults
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.btnPause);
			this.Controls.Add(this.btnFlush);
			this.Controls.Add(this.btnEnd);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnPrev);
			this.Controls.Add(this.btnBegin);
			this.Controls.Add(this.lblNumber);
			this.Controls.Add(this.tabControlFloat);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "CogJobManagerFloatingResults";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.tabControlFloat.ResumeLayout(false);
			this.tabPageUserQueue.ResumeLayout(false);
			this.tabPageFailedQueue.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cogDisplay1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The ShowResultDelegate is used to marshal queue result and flush updates onto the GUI thread.
		/// </summary>
		private delegate void ShowResultDelegate();

		/// <summary>
		/// Passing false sets an empty string, which leaves the flush button with no tooltip text.
		/// </summary>
		public void ShowToolTips(bool show)
		{
			toolTip1.SetToolTip(btnFlush, (show == true) ? CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkBtnFlush2") : "");
		}

		//********************* Properties **********************************************

		/// <summary>
		/// Gets the PropertyGrid showing the real-time queue.
		/// </summary>
		public PropertyGrid RealTimeQueue
		{
			// Null until AddRealTimeQueue(true) creates the real-time grid.
			get
			{
				return gridRealtimeQueue;
			}
		}
		/// <summary>
		/// Gets the PropertyGrid showing the user queue.
		/// </summary>
		public PropertyGrid UserQueue
		{
			get
			{
				return gridUserQueue;
			}
		}
		/// <summary>
		/// Gets the PropertyGrid showing the failure queue.
		/// </summary>
		public PropertyGrid FailureQueue
		{
			get
			{
				return gridFailureQueue;
			}
		}
		/// <summary>
		/// Settable Property
		/// </summary>
		public CogJobManager Subject
		{
			// Acts only when the reference changes, so assigning the current manager again neither
			// resubscribes nor refreshes.
			set
			{
				if(mJobManager != value)
				{
					// Unsubscribing happens before the field is overwritten, because
					// RemoveAllJobManagerEvents reads mJobManager to find the old source.
					if(mJobManager != null)
					{
						//unsubscribe to the events previously subscribed
						RemoveAllJobManagerEvents();
					}
					// The stopwatch stops here and starts again only for a non-null manager, so
					// while detached no elapsed time builds up.
					GUIUpdateTick.Stop();
					mJobManager = value;
					if (null != mJobManager)
					{
						// Dropping the cached records makes the first refresh fetch from the new
						// manager, not show a record from the old one.
						tmpFailedRecord = null;
						tmpRealtimeRecord = null;
						tmpUserRecord = null;
						GUIUpdateTick.Start();
						// Subscribes after the stopwatch starts, so an early result event is
						// measured against a running timer.
						AddAllJobManagerEvents();
						updateResults();
					}
					else
					{
						//the job manager is null so clear the fields from the display controls
						if(gridRealtimeQueue != null)
						{
							// The real-time grid exists only after AddRealTimeQueue(true), so it
							// is checked for null; the other two grids come from
							// InitializeComponent.
							gridRealtimeQueue.SelectedObject = null;
						}
						gridFailureQueue.SelectedObject = null;
						gridUserQueue.SelectedObject = null;
					}
				}
			}//end property set
		}//end property Subject

		/// <summary>
		/// This method Adds the tab page containing a PropertyGrid to view the job manager's real-time queue.  If the bool
		/// is set to True, then the portion of the GUI to display the real-time queue will get added to the WindowForm.  If
		/// the method is set to false, then the page will be removed from the form.  This method can be called during Design-Time.
		/// The method is virtual and can be overridden by the formatter.
		/// </summary>
		/// <param name="add">If true, add the real-time queue.</param>
		virtual public void AddRealTimeQueue(bool add)
		{
			// Errors while building or removing the page are caught and shown in a message box, so
			// the caller never sees an exception.
			try
			{
				if(add)
				{
					// Adding twice is a no-op while the page is in the tab control; after a
					// removal, a new page and grid are built and replace the fields.
					if(tabPageRealtimeQueue != null && tabControlFloat.Controls.Contains(tabPageRealtimeQueue))
					{
						//we already have a queue added
						return;
					}
					//add a new RealTime tab
					this.tabPageRealtimeQueue = new System.Windows.Forms.TabPage();
					// Handlers and ShowRealtimeResult reach the grid through this field, so the
					// newly built grid becomes the one they update.
					this.gridRealtimeQueue = new System.Windows.Forms.PropertyGrid();
					this.tabPageRealtimeQueue.Controls.Add(this.gridRealtimeQueue);
					this.tabPageRealtimeQueue.Location = new System.Drawing.Point(4, 4);
					this.tabPageRealtimeQueue.Name = "tabPageRealtimeQueue";
					this.tabPageRealtimeQueue.Size = new System.Drawing.Size(400, 364);
					this.tabPageRealtimeQueue.TabIndex = 0;
					this.tabPageRealtimeQueue.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkTabPageRealtimeQueueText");
					//
					// gridRealtimeQueue
					//
					this.gridRealtimeQueue.Dock = System.Windows.Forms.DockStyle.Fill;
					this.gridRealtimeQueue.Location = new System.Drawing.Point(0, 0);
					this.gridRealtimeQueue.Name = "gridRealtimeQueue";
					this.gridRealtimeQueue.Size = new System.Drawing.Size(400, 364);
					this.gridRealtimeQueue.TabIndex = 0;
					this.gridRealtimeQueue.Text = "";
					//
					// tabControlFloat
					//
					this.tabControlFloat.Controls.Clear();
					this.tabControlFloat.Controls.Add(tabPageRealtimeQueue);
					this.tabControlFloat.Controls.Add(tabPageUserQueue);
					this.tabControlFloat.Controls.Add(tabPageFailedQueue);
				}
				else
				{
					//remove the tab
					if(tabPageRealtimeQueue != null && tabControlFloat.Controls.Contains(tabPageRealtimeQueue))
					{
						// The fields keep the removed page and grid, so later handlers find a
						// non-null page that is not visible and skip their refresh.
						tabControlFloat.Controls.Remove(tabPageRealtimeQueue);
					}
				}
			}
			catch(System.Exception err)
			{
				System.Windows.Forms.MessageBox.Show(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkAddRealTimeQueue"), err.Message));
			}
		}//end AddRealTimeQueue

		//********************* Event Handling ******************************************
		private void RemoveAllJobManagerEvents()
		{
			// Each -= builds a new delegate over the same method and target; delegate equality
			// lets it detach the handler AddAllJobManagerEvents attached.
			if(mJobManager != null)
			{
				mJobManager.Changed -= new CogChangedEventHandler(mJobManager_Changed);
				mJobManager.JobAdded -= new CogJobManager.CogJobAddedEventHandler(mJobManager_JobAdded);
				mJobManager.JobRemoved -= new CogJobManager.CogJobRemovedEventHandler(mJobManager_JobRemoved);
				// Detaches only jobs in the manager now; jobs added or removed while subscribed
				// are tracked through JobAdded and JobRemoved.
				for (int i=0; i<mJobManager.JobCount; i++)
				{
					mJobManager.Job(i).Changed -= new CogChangedEventHandler(CogJob_Changed);
				}
				mJobManager.FailureItemAvailable -= new CogJobManager.CogFailureItemAvailableEventHandler(mJobManager_FailureItemAvailable);
				mJobManager.FailureQueueFlushed -= new CogJobManager.CogFailureQueueFlushedEventHandler(mJobManager_FailureQueueFlushed);
				mJobManager.UserQueueFlushed -= new CogJobManager.CogUserQueueFlushedEventHandler(mJobManager_UserQueueFlushed);
				mJobManager.UserResultAvailable -= new CogJobManager.CogUserResultAvailableEventHandler(mJobManager_UserResultAvailable);
				// DependentMode reads OperatingMode at call time, so the real-time handlers are
				// detached only when the mode matches the one seen at subscription.
				if(DependentMode)
				{
					mJobManager.OwnedDependent.RealTimeQueueFlushed -= new CogJobManagerDependent.CogRealTimeQueueFlushedEventHandler(OwnedDependent_RealTimeQueueFlushed);
					mJobManager.OwnedDependent.RealTimeResultAvailable -= new CogJobManagerDependent.CogRealTimeResultAvailableEventHandler(OwnedDependent_RealTimeResultAvailable);
				}
			}
		}

		private void AddAllJobManagerEvents()
		{
			// Attaches the same set that RemoveAllJobManagerEvents detaches: manager events, each
			// current job's Changed and, in dependent mode, the real-time events.
			if (mJobManager != null)
			{
				mJobManager.Changed +=new CogChangedEventHandler(mJobManager_Changed);
				mJobManager.JobAdded +=new CogJobManager.CogJobAddedEventHandler(mJobManager_JobAdded);
				mJobManager.JobRemoved +=new CogJobManager.CogJobRemovedEventHandler(mJobManager_JobRemoved);
				for (int i=0; i<mJobManager.JobCount; i++)
				{
					mJobManager.Job(i).Changed += new CogChangedEventHandler(CogJob_Changed);
				}
				mJobManager.FailureItemAvailable +=new CogJobManager.CogFailureItemAvailableEventHandler(mJobManager_FailureItemAvailable);
				mJobManager.FailureQueueFlushed +=new CogJobManager.CogFailureQueueFlushedEventHandler(mJobManager_FailureQueueFlushed);
				mJobManager.UserQueueFlushed +=new CogJobManager.CogUserQueueFlushedEventHandler(mJobManager_UserQueueFlushed);
				mJobManager.UserResultAvailable +=new CogJobManager.CogUserResultAvailableEventHandler(mJobManager_UserResultAvailable);
				if(DependentMode)
				{
					mJobManager.OwnedDependent.RealTimeQueueFlushed +=new CogJobManagerDependent.CogRealTimeQueueFlushedEventHandler(OwnedDependent_RealTimeQueueFlushed);
					mJobManager.OwnedDependent.RealTimeResultAvailable +=new CogJobManagerDependent.CogRealTimeResultAvailableEventHandler(OwnedDependent_RealTimeResultAvailable);
				}
			}
		}
		/// <summary>
		/// Called from JobRemoved, so a job that leaves the manager no longer reaches
		/// CogJob_Changed.
		/// </summary>
		private void RemoveJobEvents(CogJob job)
		{
			job.Changed -= new CogChangedEventHandler(CogJob_Changed);
		}

		/// <summary>
		/// Called from JobAdded, so a job added after subscription also reports its Changed events.
		/// </summary>
		private void AddJobEvents(CogJob job)
		{
			job.Changed += new CogChangedEventHandler(CogJob_Changed);
		}//end AddJobEvents
		//*******************************************************************************
		/// <summary>
		/// The UpdateJobManagerEventDelegate is a delegate specific to handling Changed events from the JobManager.
		/// </summary>
		/// <param name="StateFlags"></param>
		private delegate void UpdateJobManagerEventDelegate(Int64 StateFlags);
		/// <summary>
		/// CogJobManager fired the Changed event, update the queue counters and button states for the changed state.
		/// </summary>
		/// <param name="StateFlags">Bitwise flags to determine what the object who changed is</param>
		private void JobManagerChangedEventHandler(Int64 StateFlags)
		{
			// Runs on the UI thread; a Changed event can be queued before the manager is detached
			// and arrive after, so it returns early when there is no manager.
			if(mJobManager == null)
				return;

			// The switch matches whole values, so a StateFlags value that combines several bits
			// matches no case and is ignored.
			switch(StateFlags)
			{
				// Enables flush only while the owned dependent reports Stopped.
				case 256L:
					btnFlush.Enabled = (mJobManager.OwnedDependent.State == CogJobManagerStateConstants.Stopped);
					break;
				case 512L:
					// Reacts only when the user queue is active. If the queue shrank below the
					// position, for example position 4 with 3 items, setUserQueueState clamps the
					// position to 2 and redraws; otherwise only the counter and buttons update.
					if(mUserStates.Active)
					{
						if(mUserStates.mCurrentPos >= mJobManager.UserQueueCount)
						{
							setUserQueueState();
						}
						else
						{
							// Shows the position one-based; position 0 with 5 items reads as 1 of
							// 5.
							updateCount((mUserStates.mCurrentPos +1).ToString(), mJobManager.UserQueueCount.ToString());
							checkPlayButtonStates(mUserStates.mCurrentPos, (mJobManager.UserQueueCount > 0)
								? mJobManager.UserQueueCount - 1 : 0);
						}
					}
					break;
				case 1024L:
					if(mFailureStates.Active)
					{
						// Same handling as the user queue: a position at or past the new count
						// goes through setFailureQueueState to be clamped.
						if(mFailureStates.mCurrentPos >= mJobManager.FailureQueueCount)
						{
							setFailureQueueState();
						}
						else
						{
							updateCount((mFailureStates.mCurrentPos +1).ToString(), mJobManager.FailureQueueCount.ToString());
							// Reached only when the position is below the count, so the count is
							// at least 1 and the last index passed is not negative.
							checkPlayButtonStates(mFailureStates.mCurrentPos, mJobManager.FailureQueueCount - 1);
						}
					}
					break;
				case 2048L:
					if(mRealTimeStates.Active)
					{
						// Same clamping for the real-time queue through setRealtimeQueueState.
						if(mRealTimeStates.mCurrentPos >= mJobManager.OwnedDependent.RealTimeQueueCount)
						{
							setRealtimeQueueState();
						}
						else
						{
							updateCount((mRealTimeStates.mCurrentPos +1).ToString(), mJobManager.OwnedDependent.RealTimeQueueCount.ToString());
							checkPlayButtonStates(mRealTimeStates.mCurrentPos, (mJobManager.OwnedDependent.RealTimeQueueCount > 0)
								? mJobManager.OwnedDependent.RealTimeQueueCount - 1 : 0);
						}
					}
					break;
				case 262144L:
					// Once no job is running, flush is enabled, the overlay labels are hidden and
					// the active queue's image display is turned back on, so its current entry is
					// redrawn with images.
					if(JobManagerStopped)
					{
						btnFlush.Enabled = true;
						lblMessage.Hide();
						lblFQMessage.Hide();
						if(mUserStates.Active)
						{
							mUserStates.displayImage = true;
							updateUserButtonPos();
						}
						else if(mFailureStates.Active)
						{
							mFailureStates.displayImage = true;
							updateFailureButtonPos();
						}
						else
						{
							mRealTimeStates.displayImage = true;
							updateRealtimeButtonPos();
						}
					}
					else
					{
						// Flush stays disabled while any job is running.
						btnFlush.Enabled = false;
					}
					break;
			}//end switch
		}//end JobManagerChangedEventHandler

		/// <summary>
		/// CogJobManager's Changed event, called to match with the appropriate logic in the Job Manager state machine.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mJobManager_Changed(object sender, CogChangedEventArgs e)
		{
			// The event can fire off the UI thread; BeginInvoke only queues the handler, boxing
			// StateFlags into the argument array, and returns at once.
			try
			{
				if (this.InvokeRequired)
					this.BeginInvoke(mUpdateJobManagerDelegate, new object[] { e.StateFlags });
				else
					JobManagerChangedEventHandler(e.StateFlags);
			}
			catch (System.Exception exc)
			{
				// Failures after the manager is detached are dropped silently; otherwise the
				// message is shown modally through displayMessage.
				if (mJobManager == null)
					return;
				displayMessage(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkMJobManager_ChangedJobManagerFloatingResults"), exc.Message));
			}
		}
		//*******************************************************************************
		/// <summary>
		/// CogJobManager's JobAdded event, if a job is added, subscribe to its Changed event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mJobManager_JobAdded(object sender, CogJobManagerActionEventArgs e)
		{
			// Ignored once detached; otherwise the new job's Changed event is wired to
			// CogJob_Changed.
			if (mJobManager == null)
			{
				return;
			}
			try     
			{
				AddJobEvents(e.Job);
			}
			catch (System.Exception exc)
			{
				displayMessage(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkMJobManager_JobAddedJobManagerFloatingResults"), exc.Message));
			}
		}
		//*******************************************************************************
		/// <summary>
		/// CogJobManager's JobRemoved event, if a job is removed, unsubscribe from its Changed event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mJobManager_JobRemoved(object sender, CogJobManagerActionEventArgs e)
		{
			// Ignored once detached; otherwise the job's Changed handler is removed so it no
			// longer reaches this form.
			if (mJobManager == null)
			{
				return;
			}
			try
			{
				RemoveJobEvents(e.Job);
			}
			catch (System.Exception exc)
			{
				displayMessage(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkMJobManager_JobRemovedJobManagerFloatingResults"), exc.Message));
			}
		}

		//*******************************************************************************
		/// <summary>
		/// The UpdateJobEventDelegate is a delegate specific to handling Changed events from the Job.
		/// </summary>
		private delegate void UpdateJobEventDelegate();
		/// <summary>
		/// If a job in the job manager has changed state, show the message labels.
		/// </summary>
		private void JobChangedEventHandler()
		{
			// Shows the overlay labels on both displays; JobManagerChangedEventHandler hides them
			// again once no job is running.
			if (mJobManager == null)
			{
				return;
			}
			lblMessage.Show();
			lblFQMessage.Show();
		}
		/// <summary>
		/// CogJob's Changed event, if a job in job manager has changed state, update the display flags.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CogJob_Changed(object sender, Cognex.VisionPro.CogChangedEventArgs e)
		{
			try
			{
				// Acts only on StateFlags exactly 128 from a job whose state is Stopped.
				if(e.StateFlags == 128L)
				{
					CogJob job = sender as CogJob;
					if(job.State == CogJobStateConstants.Stopped)
					{
						//allow for the job manager to update itself first.
						if (this.InvokeRequired)
							this.BeginInvoke(mUpdateJobEventDelegate);
						else
							JobChangedEventHandler();
						//set the display flag to false.
						if (mUserStates.Active)
						{
							mUserStates.displayImage=false;
						}
						else if (mFailureStates.Active)
						{
							mFailureStates.displayImage=false;
						}
						else
						{
							mRealTimeStates.displayImage=false;
						}
					}//end job state
				}//end state flags
			}
			catch (System.Exception exc)
			{
				if (mJobManager == null)
					return;
				displayMessage(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkCogJob_ChangedJobManagerFloatingResults"), exc.Message));
			}
		}//end CogJob_Changed
		//*******************************************************************************
		private bool JobManagerStopped
		{
			get
			{
				// True when no job is running; it reads mJobManager directly, so callers must have
				// checked it for null.
				return (mJobManager.JobsRunningState == CogJobsRunningStateConstants.None);
			}
		}
		/// <summary>
		/// Chooses the start-up queue: the real-time queue if its page is in the tab control, else
		/// the user queue. Either way position 0 is shown and that queue is marked active.
		/// </summary>
		private void updateResults()
		{
			//always set the current tab to the first page
			tabControlFloat.SelectedIndex = 0;
			//this is to handle the externally added RealTime Queue
			if(tabPageRealtimeQueue != null && tabControlFloat.Contains(tabPageRealtimeQueue))
			{
				mRealTimeStates.mCurrentPos = 0;
				ShowRealtimeResult((mJobManager.OwnedDependent.RealTimeQueueCount>0)?
					mJobManager.OwnedDependent.RealTimeResult(mRealTimeStates.mCurrentPos, false):null);
				// For an empty queue, ShowRealtimeResult(null) wrote 1 of 0; this line replaces it
				// with 0 of 0.
				if(mJobManager.OwnedDependent.RealTimeQueueCount-1 < 0)
				{
					updateCount("0", "0");
				}
				mRealTimeStates.Active = true;
				checkPlayButtonStates(mRealTimeStates.mCurrentPos,
					(mJobManager.OwnedDependent.RealTimeQueueCount > 0) ? mJobManager.OwnedDependent.RealTimeQueueCount - 1 : 0);
				lblMessage.Hide();
				lblFQMessage.Hide();
			}
			else
			{
				mUserStates.mCurrentPos = 0;
				// Images are shown only when no job is running; while jobs run, the overlay labels
				// are shown instead.
				mUserStates.displayImage = JobManagerStopped;//hide the image when the forms data fields are updating.
				if (mUserStates.displayImage)
				{
					lblMessage.Hide();
					lblFQMessage.Hide();
				}
				else
				{
					lblMessage.Show();
					lblFQMessage.Show();
				}
				ShowUserResult((mJobManager.UserQueueCount>0)?mJobManager.UserResult(mUserStates.mCurrentPos, false):null);
				// Same empty-queue correction as the real-time branch: 1 of 0 becomes 0 of 0.
				if(mJobManager.UserQueueCount-1 < 0)
				{
					updateCount("0", "0");
				}
				mUserStates.Active = true;
				// The last index passed is clamped to 0 for an empty queue, so position 0 matches
				// the equality case and leaves only pause enabled.
				checkPlayButtonStates(mUserStates.mCurrentPos, 
					(mJobManager.UserQueueCount > 0) ? mJobManager.UserQueueCount - 1 : 0);
			}
			// Flush is allowed only when no job is running, the same rule as the job manager's
			// Changed handler.
			btnFlush.Enabled = JobManagerStopped;
		}
		private delegate void UpdateCount(string current, string total);
		private bool DependentMode
		{
			get
			{
				// Dependent mode decides whether real-time events are subscribed and whether the
				// third tab can become active.
				return mJobManager.OperatingMode == CogOperatingModeConstants.Dependent;
			}
		}
		/// <summary>
		/// Fills the localized counter format with both strings; does nothing when no manager is
		/// attached.
		/// </summary>
		private void updateCount(string currentPos, string totalCount)
		{
			if (mJobManager == null)
			{
				return;
			}
			lblNumber.Text = string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkUpdateCountJobFloatingResults"), currentPos, totalCount);
		}
		/// <summary>
		/// An internal struct to be used to manage the buttons states.  This is about what is active and related display pauses.
		/// </summary>
		internal struct ButtonStates
		{
			/// <summary>
			/// Zero-based index into that queue; the counter shows it plus one.
			/// </summary>
			public int mCurrentPos;
			/// <summary>
			/// This queue's saved pause, written from mPauseDown by updatePause; while true,
			/// repeating the same record does not redraw.
			/// </summary>
			public bool mPause;
			/// <summary>
			/// Marks the queue the shared buttons act on; the setX methods set exactly one of the
			/// three.
			/// </summary>
			public bool Active;
			/// <summary>
			/// Whether records also update the image display, not just the grid; cleared while jobs
			/// run.
			/// </summary>
			public bool displayImage;
		}
		#region JobManager GUI
		//******************* Failure Queue GUI Methods ******************
		private bool RemoveFailureQueueItem
		{
			get
			{
				// True only when this queue is not paused and is full, for example 10 items with
				// capacity 10; the result handler then fetches item 0 with the second argument
				// true.
				return !mFailureStates.mPause && mJobManager.FailureQueueCount == mJobManager.FailureQueueCapacity;
			}
		}
		/// <summary>
		/// This method updates the GUI for the failure results.
		/// </summary>
		/// <param name="record">ICogRecord, a record of information as viewed in the failure queue group.</param>
		private void ShowFailureResult(ICogRecord record)
		{
			//update count, set the counter to the last entry in the case of a new item.
			updateCount((mFailureStates.mCurrentPos+1).ToString(), mJobManager.FailureQueueCount.ToString());
			//if the last result was comming from the same queue and was the same record as the old, and we are currently paused, skip the update
			if(mFailureStates.mPause && FailedRecord == record)
			{
				return;
			}
			// Stores the record before drawing, so the next paused call with the same reference
			// skips the redraw.
			FailedRecord = record;
			try
			{
				gridFailureQueue.SelectedObject = CogJobResultsHelper.ConvertToResults(record);
				if(record != null)
				{
					this.gridFailureQueue.ExpandAllGridItems();
				}
				// A null record leaves the current image in place; only the grid changes.
				if(mFailureStates.displayImage && record != null)
				{
					try
					{
						// Errors from looking up the FailedImage sub-record or from setting the
						// image are swallowed, so the previous image stays and the grid update
						// still stands.
						ICogRecord rec = record.SubRecords["FailedImage"];
						cogDisplay1.Image = rec.Content as ICogImage;
					}
					catch
					{
					}
				}
			}
			catch(System.Exception err)
			{
				System.Windows.Forms.MessageBox.Show(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkShowFailureResult"), err.Message));
			}
		}//end ShowFailureResult
		/// <summary>
		/// This method will update the failed results per a new result arriving and update the GUI.
		/// </summary>
		private void updateFailedResults()
		{
			if (mJobManager == null)
			{
				return;
			}
			// Clamps the position to the queue: with 3 items and position 5 it becomes 2; with 0
			// items it becomes 0.
			int countIndex = mJobManager.FailureQueueCount - 1;
			if(countIndex < 0)
			{
				mFailureStates.mCurrentPos = 0;
			}
			else if(mFailureStates.mCurrentPos > countIndex)
			{
				mFailureStates.mCurrentPos = countIndex;
			}
			// The cached record from the handler wins; it is not cleared here, so another call
			// before the next event shows it again.
			if(tmpFailedRecord == null)
			{
				tmpFailedRecord = mJobManager.FailureItem(mFailureStates.mCurrentPos, false);
			}
			ShowFailureResult(tmpFailedRecord);
			// With an empty queue the last index is -1, which leaves only pause enabled.
			this.checkPlayButtonStates(mFailureStates.mCurrentPos,countIndex);
		}//end updateFailedRestults
		/// <summary>
		/// CogJobManager's FailureItemAvailable event, update the failed GUI.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mJobManager_FailureItemAvailable(object sender, CogJobManagerActionEventArgs e)
		{
			try
			{
				// The record is fetched before the visibility and throttle checks, so the fetch
				// with true happens even when the tab is hidden or the refresh is skipped.
				if(RemoveFailureQueueItem)
				{
					tmpFailedRecord = mJobManager.FailureItem(0, true);
				}
				else
				{
					tmpFailedRecord = null;
				}
				// A hidden tab gets no refresh; switching to it later redraws through
				// setFailureQueueState.
				if (!tabPageFailedQueue.Visible)
				{
					return;
				}
				// Events less than 200 ms after the last queued refresh are dropped, for example
				// with results every 50 ms about one in four is drawn; the timer is shared, so a
				// refresh of any queue delays the others.
				if(GUIUpdateTick.Milliseconds < UpdateGUIFrequency)
					return;
				GUIUpdateTick.Reset();
				if (this.InvokeRequired)
					this.BeginInvoke(mShowFailureResultDelegate);
				else
					updateFailedResults();
			}
			catch (System.Exception exc)
			{
				if (mJobManager == null)
					return;
				displayMessage(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkMJobManager_FailureItemAvailable"), exc.Message));
			}
		}//end mJobManager_FailureItemAvailable
		/// <summary>
		/// This method will update all gui components to reset the failed results tab to the default settings.
		/// </summary>
		private void updateFailedFlush()
		{
			// Resets the failure tab to empty: grid, cached record and image are cleared, the
			// counter shows 0 of 0 and the buttons are set as for a single empty slot.
			if (mJobManager == null)
			{
				return;
			}
			gridFailureQueue.SelectedObject = null;
			tmpFailedRecord = null;
			cogDisplay1.Image = null;
			updateCount("0", "0");
			checkPlayButtonStates(0, 0);
		}
		/// <summary>
		/// CogJobManager's FailureQueueFlushed event, update the failed queue to reflect the flush operation.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mJobManager_FailureQueueFlushed(object sender, CogJobManagerActionEventArgs e)
		{
			try
			{
				// The position resets even when the tab is hidden, so the next visit starts at the
				// first entry.
				mFailureStates.mCurrentPos = 0;
				if (tabPageFailedQueue.Visible)
				{
					if (this.InvokeRequired)
						this.BeginInvoke(mShowFailureQueueFlushDelegate);
					else
						updateFailedFlush();
				}
			}
			catch (System.Exception exc)
			{
				if (mJobManager == null)
					return;
				displayMessage(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkMJobManager_FailureQueueFlushed"), exc.Message));
			}
		}//end mJobManager_FailureQueueFlushed
		/// <summary>
		/// The state of a the failed queue, used to maintain the status of a object when changes are recorded from the CogJobManager.
		/// </summary>
		private void setFailureQueueState()
		{
			// Active must be set before pauseButtonState, because updatePause inside it writes
			// mPauseDown into whichever queue is active; here it writes this queue's own saved
			// value back.
			mFailureStates.Active = true;
			mFailureStates.displayImage = JobManagerStopped;
			mUserStates.Active = false;
			mRealTimeStates.Active = false;
			//this will fire the pause events and change the button state.
			pauseButtonState(mFailureStates.mPause);
			//check to see if there are any items in the queue
			if(mJobManager.FailureQueueCount == 0)
			{
				mFailureStates.mCurrentPos = 0;
				// With capacity 1 the counter reads 1 of 0 and the grid is not cleared; otherwise
				// the grid is cleared and the counter reads 0 of 0.
				if(mJobManager.FailureQueueCapacity == 1)
				{
					updateCount("1", "0");
				}
				else
				{
					ShowFailureResult(null);
					updateCount("0", "0");
				}
				// Passing position 0 and last index -1 fails the first two tests and matches the
				// last index at most 0 case, so only pause stays enabled.
				checkPlayButtonStates(mFailureStates.mCurrentPos, mJobManager.FailureQueueCount - 1);
			}
			else
			{
				if(mJobManager.FailureQueueCount <= mFailureStates.mCurrentPos)
				{
					// Clamps a position past the end, for example count 2 and position 5 becomes
					// 1, before fetching without the second argument set.
					mFailureStates.mCurrentPos = mJobManager.FailureQueueCount - 1;
				}
				ShowFailureResult(mJobManager.FailureItem(mFailureStates.mCurrentPos, false));
				checkPlayButtonStates(mFailureStates.mCurrentPos, mJobManager.FailureQueueCount-1);
			}
		}//end setFailureQueueState
		//******************* User Queue GUI Methods *********************
		private bool RemoveUserQueueItem
		{
			get
			{
				// Same full-and-not-paused rule as the failure queue, using the user queue's count
				// and capacity.
				return !mUserStates.mPause && mJobManager.UserQueueCount == mJobManager.UserQueueCapacity;
			}
		}
		/// <summary>
		/// Same counter-then-pause-skip order as ShowFailureResult; a record reaches the records
		/// display only when it is non-null and images are enabled, so a null record clears the
		/// grid but not the display.
		/// </summary>
		private void ShowUserResult(ICogRecord record)
		{
			//update count, set the counter to the last entry in the case of a new item.
			updateCount((mUserStates.mCurrentPos+1).ToString(), mJobManager.UserQueueCount.ToString());
			//if the last result was comming from the same queue and was the same record as the old, and we are currently paused, skip the update
			if(mUserStates.mPause && UserRecord == record)
			{
				return;
			}
			UserRecord = record;
			try
			{
				this.gridUserQueue.SelectedObject = CogJobResultsHelper.ConvertToResults(record);
				if(record != null)
				{
					this.gridUserQueue.ExpandAllGridItems();
					if(mUserStates.displayImage)
					{
						this.cogRecordsDisplay1.Subject = record;
					}

				}
			}
			catch(System.Exception err)
			{
				System.Windows.Forms.MessageBox.Show(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkShowUserResult"), err.Message));
			}
		}//end ShowUserResult
		/// <summary>
		/// This method will update the user results per a new result arriving and update the GUI.
		/// </summary>
		private void updateUserResults()
		{
			if (mJobManager == null)
			{
				return;
			}
			// Same clamp as the failure queue: the position is kept within 0 to count minus 1.
			int countIndex = mJobManager.UserQueueCount - 1;
			if(countIndex < 0)
			{
				mUserStates.mCurrentPos = 0;
			}
			else if(mUserStates.mCurrentPos > countIndex)
			{
				mUserStates.mCurrentPos = countIndex;
			}
			// The record from the handler is used if present; otherwise the record at the clamped
			// position is fetched without the second argument set.
			if(tmpUserRecord == null)
			{
				tmpUserRecord = mJobManager.UserResult(mUserStates.mCurrentPos, false);
			}
			//if the applcation is set to not display results during a job running state,
			//	pass the record in, ShowUserResult will abort the assignment of the subject property.
			ShowUserResult(tmpUserRecord);
			this.checkPlayButtonStates(mUserStates.mCurrentPos,countIndex);
		}//end updateUserRestults
		/// <summary>
		/// CogJobManager's UserResultAvailable event, update the user GUI.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mJobManager_UserResultAvailable(object sender, CogJobManagerActionEventArgs e)
		{
			try
			{
				// As with failures, the record is fetched before the hidden-tab and throttle
				// checks.
				if(RemoveUserQueueItem)
				{
					tmpUserRecord = mJobManager.UserResult(0, true);
				}
				else
				{
					tmpUserRecord = null;
				}
				if (!tabPageUserQueue.Visible)
				{
					return;
				}
				// Shares GUIUpdateTick with the other queues, so a recent refresh of another queue
				// also suppresses this one.
				if(GUIUpdateTick.Milliseconds < UpdateGUIFrequency)
					return;
				GUIUpdateTick.Reset();
				if (this.InvokeRequired)
					this.BeginInvoke(mShowUserResultDelegate);
				else
					updateUserResults();
			}
			catch (System.Exception exc)
			{
				if (mJobManager == null)
					return;
				displayMessage(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkMJobManager_UserResultAvailable"), exc.Message));
			}
		}//end mJobManager_UserResultAvailable
		/// <summary>
		/// This method will update all gui components to reset the user queue results tab to the default settings.
		/// </summary>
		private void updateUserFlush()
		{
			// Resets the user tab to empty, also clearing the records display's subject.
			if (mJobManager == null)
			{
				return;
			}
			gridUserQueue.SelectedObject = null;
			tmpUserRecord = null;
			cogRecordsDisplay1.Subject = null;
			updateCount("0", "0");
			checkPlayButtonStates(0, 0);
		}
		/// <summary>
		/// CogJobManager's UserQueueFlushed event, update the result queue to reflect the flush operation.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mJobManager_UserQueueFlushed(object sender, CogJobManagerActionEventArgs e)
		{
			try
			{
				// Resets the position at once, even if the tab is hidden and no redraw follows.
				mUserStates.mCurrentPos = 0;
				if (this.tabPageUserQueue.Visible)
				{
					if (this.InvokeRequired)
						this.BeginInvoke(mShowUserQueueFlushDelegate);
					else
						updateUserFlush();
				}
			}
			catch (System.Exception exc)
			{
				if (mJobManager == null)
					return;
				displayMessage(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkMJobManager_UserQueueFlushed"), exc.Message));
			}//end try
		}//end mJobManager_UserQueueFlushed
		/// <summary>
		/// The state of a the user queue, used to maintain the status of a object when changes are recorded from the CogJobManager.
		/// </summary>
		private void setUserQueueState()
		{
			// Same activation order as setFailureQueueState: set Active first, then restore this
			// queue's pause through pauseButtonState.
			mUserStates.Active = true;
			mUserStates.displayImage = JobManagerStopped;
			mFailureStates.Active = false;
			mRealTimeStates.Active = false;
			//this will fire the pause events and change the button state.
			pauseButtonState(mUserStates.mPause);
			//check to see if there are any items in the queue
			if(mJobManager.UserQueueCount == 0)
			{
				mUserStates.mCurrentPos = 0;
				// Same capacity-1 special case as the failure queue.
				if(mJobManager.UserQueueCapacity == 1)
				{
					updateCount("1", "0");
				}
				else
				{
					ShowUserResult(null);
					updateCount("0", "0");
				}
				checkPlayButtonStates(mUserStates.mCurrentPos, mJobManager.UserQueueCount - 1);
			}
			else
			{
				// A position at or past the count, for example 5 with 3 items, is clamped to 2
				// before display.
				if(mJobManager.UserQueueCount <= mUserStates.mCurrentPos)
				{
					mUserStates.mCurrentPos = mJobManager.UserQueueCount - 1;
				}
				ShowUserResult(mJobManager.UserResult(mUserStates.mCurrentPos, false));
				checkPlayButtonStates(mUserStates.mCurrentPos, mJobManager.UserQueueCount - 1);
			}
		}//end setUserQueueState
		//*********************** RealTime Queue GUI Methods  ************
		private bool RemoveRealtimeQueueItem
		{
			get
			{
				// Reads counts from the owned dependent, which exists only in dependent mode.
				return !mRealTimeStates.mPause && mJobManager.OwnedDependent.RealTimeQueueCount == mJobManager.OwnedDependent.RealTimeQueueCapacity;
			}
		}
		/// <summary>
		/// Grid-only counterpart of ShowUserResult: there is no image display for this queue, and
		/// it relies on the real-time grid having been created.
		/// </summary>
		private void ShowRealtimeResult(ICogRecord record)
		{
			//update count, set the counter to the last entry in the case of a new item.
			updateCount((mRealTimeStates.mCurrentPos+1).ToString(), mJobManager.OwnedDependent.RealTimeQueueCount.ToString());
			//if the last result was comming from the same queue and was the same record as the old, and we are currently paused, skip the update
			if(mRealTimeStates.mPause && RealtimeRecord == record)
			{
				return;
			}
			RealtimeRecord = record;
			try
			{
				gridRealtimeQueue.SelectedObject = CogJobResultsHelper.ConvertToResults(record);
				if(record != null)
				{
					this.gridRealtimeQueue.ExpandAllGridItems();
				}
			}
			catch(System.Exception err)
			{
				System.Windows.Forms.MessageBox.Show(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkShowRealtimeResult"), err.Message));
			}
		}//end ShowRealtimeResult
		/// <summary>
		/// This method will update the real-time results per a new result arriving and update the GUI.
		/// </summary>
		private void updateRealtimeResults()
		{
			if (mJobManager == null)
			{
				return;
			}
			// Same clamp as the other queues, using the owned dependent's count.
			int countIndex = mJobManager.OwnedDependent.RealTimeQueueCount - 1;
			if(countIndex < 0)
			{
				mRealTimeStates.mCurrentPos = 0;
			}
			else if(mRealTimeStates.mCurrentPos > countIndex)
			{
				mRealTimeStates.mCurrentPos = countIndex;
			}
			if(tmpRealtimeRecord  == null)
			{
				tmpRealtimeRecord  = mJobManager.OwnedDependent.RealTimeResult(mRealTimeStates.mCurrentPos, false);
			}
			ShowRealtimeResult(tmpRealtimeRecord);
			this.checkPlayButtonStates(mRealTimeStates.mCurrentPos,countIndex);
		}//end updateRealtimeRestults
		/// <summary>
		/// CogJobManager's RealTimeResultAvailable event, update the realtime GUI.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OwnedDependent_RealTimeResultAvailable(object sender, CogJobManagerActionEventArgs e)
		{
			try
			{
				// Fetched before the page checks, so the fetch with true happens even when the
				// real-time page is missing or hidden.
				if(RemoveRealtimeQueueItem)
				{
					tmpRealtimeRecord = mJobManager.OwnedDependent.RealTimeResult(0, true);
				}
				else
				{
					tmpRealtimeRecord = null;
				}
				// A null tab page means the real-time page was never added, so there is no grid
				// to update.
				if (tabPageRealtimeQueue == null || !tabPageRealtimeQueue.Visible)
				{
					return;
				}
				// Uses the same shared 200 ms throttle as the other two queues.
				if(GUIUpdateTick.Milliseconds < UpdateGUIFrequency)
					return;
				GUIUpdateTick.Reset();
				if (this.InvokeRequired)
					this.BeginInvoke(mShowRealtimeResultDelegate);
				else
					updateRealtimeResults();
			}
			catch (System.Exception exc)
			{
				if (mJobManager == null)
					return;
				displayMessage(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkOwnedDependent_RealTimeResultAvailable"), exc.Message));
			}
		}//end mJobManager_RealTimeResultAvailable
		/// <summary>
		/// This method will update all gui components to reset the realtime results tab to the default settings.
		/// </summary>
		private void updateRealtimeFlush()
		{
			// Resets the real-time grid, cached record, counter and buttons; there is no image to
			// clear.
			if (mJobManager == null)
			{
				return;
			}
			gridRealtimeQueue.SelectedObject = null;
			tmpRealtimeRecord = null;
			updateCount("0", "0");
			checkPlayButtonStates(0, 0);
		}
		/// <summary>
		/// CogJobManager's RealTimeQueueFlushed event, update the real-time queue to reflect the flush operation.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OwnedDependent_RealTimeQueueFlushed(object sender, CogJobManagerActionEventArgs e)
		{
			try
			{
				// Reset first so the position is zero even when the refresh below is skipped.
				mRealTimeStates.mCurrentPos = 0;
				// As for results, a missing or hidden real-time page skips the flush refresh.
				if (tabPageRealtimeQueue == null || !tabPageRealtimeQueue.Visible)
				{
					return;
				}
				if (this.InvokeRequired)
					this.BeginInvoke(mShowRealtimeQueueFlushDelegate);
				else
					updateRealtimeFlush();
			}
			catch (System.Exception exc)
			{
				if (mJobManager == null)
					return;
				displayMessage(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkOwnedDependent_RealTimeQueueFlushed"), exc.Message));
			}
		}
		/// <summary>
		/// The state of a the real time queue, used to maintain the status of a object when changes are recorded from the CogJobManager.
		/// </summary>
		private void setRealtimeQueueState()
		{
			// Unlike the other two setX methods, displayImage is left unchanged because this queue
			// has no image display.
			mRealTimeStates.Active = true;
			mUserStates.Active = false;
			mFailureStates.Active = false;
			//this will fire the pause events and change the button state.
			pauseButtonState(mRealTimeStates.mPause);
			//check to see if there are any items in the queue
			if(mJobManager.OwnedDependent.RealTimeQueueCount == 0)
			{
				mRealTimeStates.mCurrentPos = 0;
				// Same capacity-1 special case: the counter reads 1 of 0 and the grid is left as
				// is.
				if(mJobManager.OwnedDependent.RealTimeQueueCapacity == 1)
				{
					updateCount("1", "0");
				}
				else
				{
					ShowRealtimeResult(null);
					updateCount("0", "0");
				}
				checkPlayButtonStates(mRealTimeStates.mCurrentPos, mJobManager.OwnedDependent.RealTimeQueueCount - 1);
			}
			else
			{
				// Clamps an out-of-range position to the last entry before fetching it.
				if(mJobManager.OwnedDependent.RealTimeQueueCount <= mRealTimeStates.mCurrentPos)
				{
					mRealTimeStates.mCurrentPos = mJobManager.OwnedDependent.RealTimeQueueCount - 1;
				}
				ShowRealtimeResult(mJobManager.OwnedDependent.RealTimeResult(mRealTimeStates.mCurrentPos, false));
				checkPlayButtonStates(mRealTimeStates.mCurrentPos, mJobManager.OwnedDependent.RealTimeQueueCount-1);
			}
		}//end setRealtimeQueueState
		/// <summary>
		/// Writes mPauseDown into the active queue; if none is marked active, the real-time state
		/// receives it.
		/// </summary>
		private void updatePause()
		{
			//search for the current state
			if(mUserStates.Active)
			{
				mUserStates.mPause = mPauseDown;
			}
			else
			if(mFailureStates.Active)
			{
				mFailureStates.mPause = mPauseDown;
			}
			else
			{
				mRealTimeStates.mPause = mPauseDown;
			}
		}//end updatePause

		#endregion

		#region GUI Setup and Utility methods
		/// <summary>
		/// This method is a sub method for localization of the Results GUI.
		/// </summary>
		private void localizeGUI()
		{
			// Sets the two designer tab titles and the overlay label texts from localized
			// resources; the real-time tab is titled when it is built.
			this.tabPageUserQueue.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RktabPageUserQueueGUI");
			this.tabPageFailedQueue.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RktabPageFailedQueueGUI");

			this.lblMessage.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RklblMessageGUI");
			this.lblFQMessage.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RklblFQMessageGUI");
		}//end localizeGUI

		/// <summary>
		/// This event is used to set the active results to the tab that is currently on top.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tabControlFloat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Runs before the new queue is activated, so the pause state is saved into the queue
			// being left, which is still marked active.
			updatePause();
			// The selected page is found by its Visible flag; in non-dependent mode a selected
			// real-time page activates no queue.
			if(tabPageFailedQueue.Visible)
			{
				setFailureQueueState();
			}
			else if(tabPageUserQueue.Visible)
			{
				setUserQueueState();
			}
			else if(DependentMode)
			{
				setRealtimeQueueState();
			}
		}//end tabControlFloat_SelectedIndexChanged

		/// <summary>
		/// The second argument is the last valid index. Traces: 2 of last 4 enables all; 4 of last
		/// 4 disables next and end; 0 of last 0 or last -1 leaves only pause; 0 of last 3 disables
		/// begin and prev. Other combinations, such as position 5 with last 3, leave the buttons as
		/// they were.
		/// </summary>
		private void checkPlayButtonStates(int currentPos, int queueCount)
		{
			if((currentPos > 0) && (currentPos< queueCount))
			{
				btnBegin.Enabled = true;
				btnPrev.Enabled = true;
				btnPause.Enabled = true;
				btnNext.Enabled = true;
				btnEnd.Enabled = true;
			}
			else if (currentPos == (queueCount))
			{
				if(currentPos > 0)
				{
					btnBegin.Enabled = true;
					btnPrev.Enabled = true;
				}
				else
				{
					btnBegin.Enabled = false;
					btnPrev.Enabled = false;
				}
				btnPause.Enabled = true;
				btnNext.Enabled = false;
				btnEnd.Enabled = false;
			}
			else if(queueCount <= 0)
			{
				btnBegin.Enabled = false;
				btnPrev.Enabled = false;
				btnPause.Enabled = true;
				btnNext.Enabled = false;
				btnEnd.Enabled = false;
			}
			else if (currentPos == 0)
			{
				btnBegin.Enabled = false;
				btnPrev.Enabled = false;
				btnPause.Enabled = true;
				btnNext.Enabled = true;
				btnEnd.Enabled = true;
			}
		}//end checkButtonStates
		private void updateUserButtonPos()
		{
			// Shows the record at the current position only when the queue has items, then updates
			// the buttons for that position.
			if(mJobManager == null)
			{
				return;
			}
			if(mJobManager.UserQueueCount > 0)
			{
				// Fetches without the second argument set, so stepping through the queue reads
				// entries in place.
				ShowUserResult(mJobManager.UserResult(mUserStates.mCurrentPos, false));
			}
			checkPlayButtonStates(mUserStates.mCurrentPos, mJobManager.UserQueueCount-1);
		}//end updateUserButtonPos
		private void updateFailureButtonPos()
		{
			if(mJobManager == null)
			{
				return;
			}
			if(mJobManager.FailureQueueCount > 0)
			{
				// Same pattern for the failure queue, including the image when displayImage is on.
				ShowFailureResult(mJobManager.FailureItem(mFailureStates.mCurrentPos, false));
			}
			checkPlayButtonStates(mFailureStates.mCurrentPos, mJobManager.FailureQueueCount-1);
		}//end updateFailureButtonPos
		private void updateRealtimeButtonPos()
		{
			if(mJobManager == null)
			{
				return;
			}
			if(mJobManager.OwnedDependent.RealTimeQueueCount > 0)
			{
				// Same pattern for the real-time queue through the owned dependent.
				ShowRealtimeResult(mJobManager.OwnedDependent.RealTimeResult(mRealTimeStates.mCurrentPos, false));
			}
			checkPlayButtonStates(mRealTimeStates.mCurrentPos, mJobManager.OwnedDependent.RealTimeQueueCount-1);
		}//end updateRealtimeButtonPos
		/// <summary>
		/// This event advances the results to the HEAD of the queue.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnBegin_Click(object sender, System.EventArgs e)
		{
			// Each navigation handler edits the position of the active queue only, then redraws
			// through its update*ButtonPos method.
			if(mUserStates.Active)
			{
				mUserStates.mCurrentPos = 0;
				updateUserButtonPos();
			}
			else if(mFailureStates.Active)
			{
				mFailureStates.mCurrentPos = 0;
				updateFailureButtonPos();
			}
			else // mRealTimeStates.Active
			{
				mRealTimeStates.mCurrentPos = 0;
				updateRealtimeButtonPos();
			}
		}//end btnBegin_Click
		/// <summary>
		/// This event will advance the queue of results to the previous result.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnPrev_Click(object sender, System.EventArgs e)
		{
			if(mUserStates.Active)
			{
				// No lower bound here; checkPlayButtonStates disables prev at position 0.
				mUserStates.mCurrentPos--;
				updateUserButtonPos();
			}
			else if(mFailureStates.Active)
			{
				mFailureStates.mCurrentPos--;
				updateFailureButtonPos();
			}
			else // mRealTimeStates.Active
			{
				mRealTimeStates.mCurrentPos--;
				updateRealtimeButtonPos();
			}
		}//end btnPrev_Click
		/// <summary>
		/// This event will advance the queue of results to the next result.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if(mUserStates.Active)
			{
				// No upper bound here; checkPlayButtonStates disables next at the last index.
				mUserStates.mCurrentPos++;
				updateUserButtonPos();
			}
			else if(mFailureStates.Active)
			{
				mFailureStates.mCurrentPos++;
				updateFailureButtonPos();
			}
			else // mRealTimeStates.Active
			{
				mRealTimeStates.mCurrentPos++;
				updateRealtimeButtonPos();
			}
		}//end btnNext_Click
		/// <summary>
		/// This event will advance the queue of results to the last result in the queue.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnEnd_Click(object sender, System.EventArgs e)
		{
			if(mUserStates.Active)
			{
				// Moves to the last index; an empty queue gives -1, and updateUserButtonPos then
				// shows no record because the count is zero.
				mUserStates.mCurrentPos = mJobManager.UserQueueCount - 1;
				updateUserButtonPos();
			}
			else if(mFailureStates.Active)
			{
				mFailureStates.mCurrentPos = mJobManager.FailureQueueCount - 1;
				updateFailureButtonPos();
			}
			else // mRealTimeStates.Active
			{
				mRealTimeStates.mCurrentPos = mJobManager.OwnedDependent.RealTimeQueueCount - 1;
				updateRealtimeButtonPos();
			}
		}//end btnEnd_Click
		private void pauseButtonState(bool down)
		{
			// The field is set before updatePause so the new state is what gets copied into the
			// active queue.
			mPauseDown = down;
			updatePause();
			if(down)
			{
				// Image 1 of imageList1 shows the pressed state and image 0 the released state.
				btnPause.ImageIndex = 1;
			}
			else
			{
				btnPause.ImageIndex = 0;
			}
		}//end pauseButtonState
		/// <summary>
		/// This event change the state of the pause button to indicate that the current results are to pause.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnPause_Click(object sender, System.EventArgs e)
		{
			// Toggles relative to the shared button state, so the active queue takes the opposite
			// of the last state set.
			pauseButtonState(!mPauseDown);
		}//end btnPause_Click

		/// <summary>
		/// This button will flush the active queue.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnFlush_Click(object sender, System.EventArgs e)
		{
			// Flushes the active queue; the manager's flushed event then resets the matching tab
			// through its handler.
			if(mUserStates.Active)
			{
				mJobManager.UserQueueFlush();
			}
			else if(mFailureStates.Active)
			{
				mJobManager.FailureQueueFlush();
			}
			else // mRealTimeStates.Active
			{
				mJobManager.OwnedDependent.RealTimeQueueFlush();
			}
			// Forces a full garbage collection right after the flush.
			GC.Collect();
		}//end btnFlush_Click
		#endregion
		private void displayMessage(string msg)
		{
			// Shows a modal box owned by this form, titled with the form's caption.
			MessageBox.Show(this, msg, this.Text);
		}
	}//end class
}//end namespace
