using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Opc.Controls.Internal;
using Cognex.InSight.Opc.Server;
using Cognex.InSight.Sensor;
using Cognex.Explorer;
using Cognex.InSight.Controls;

namespace Cognex.InSight.Opc.Controls
{
	/// <summary>
	/// This class represents the Insight Sensors tree.  It displays the sensors
	/// and hosts that the server can be configured to use.
	/// </summary>
	public class SensorsTreeControl : UserControl, ISensorsTreeView, ISensorsTreeControl
	{
		// Fields to help the tool tip behave rationally
		private string _LastErrorMessage = null;

		/// <summary>
		/// The tool tip is created in code rather than by the designer, so it is not in components
		/// and Dispose must release it separately.
		/// </summary>
		private readonly ToolTip toolTip1;
		private string _LastToolTip;

		// Image indices for the tree's node types.
		private int _GroupNodeImageIndex;

		/// <summary>
		/// These indices are only stored and exposed as properties here; nothing in this class
		/// reads them to choose a node image.
		/// </summary>
		private int _OnNetworkConfiguredCameraImageIndex;
		private int _OnNetworkNotConfiguredCameraImageIndex;
		private int _OnNetworkConfiguredPCHostImageIndex;
		private int _OnNetworkNotConfiguredPCHostImageIndex;
		private int _OffNetworkConfiguredSensorImageIndex;

		/// <summary>
		/// Field to hold the number of selected sensors
		/// </summary>
		private int _NumberOfSelectedSensors = 0;

		/// <summary>
		/// Field to hold the configured sensor that is currently selected.
		/// </summary>
		private OpcInSightConfig _ConfiguredSensor = null;

		/// <summary>
		/// The controller implements all the logic in this class.
		/// </summary>
		private readonly ISensorsTreeController _Controller;

		/// <summary>
		/// Shows the error icon next to ctlSensorsTree; its text is set through SetErrorProvider.
		/// </summary>
		private System.Windows.Forms.ErrorProvider errorProvider;
		private ExplorerImageList mImageSource;
		private NetworkTreeControl ctlSensorsTree;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Constructor
		/// </summary>
		public SensorsTreeControl()
		{
			// Must run before the controller is built, because the controller receives
			// ctlSensorsTree and would otherwise get null.
			InitializeComponent();

			// Created after InitializeComponent so the tree exists before any tip is attached to
			// it.
			toolTip1 = new ToolTip();
			// A 100 ms delay makes node tips appear almost at once as the mouse moves between
			// nodes.
			toolTip1.InitialDelay = 100;

			// Instantiate the controller, which implements all the logic in this class.
			_Controller = new SensorsTreeController(
                  this ,                            // The view - this class.
                  ctlSensorsTree );         // The network tree control

		}

		/// <summary>
		/// Override clean-up function so we can clean up the tool tip.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Managed members are released only on an explicit dispose; on finalization they may
			// already be gone.
			if (disposing)
			{
				// Needed because toolTip1 is not in components, so components.Dispose would not
				// reach it.
				toolTip1.Dispose();

				// components stays null if InitializeComponent threw before creating it.
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Runs on both paths so the base control always frees its window handle.
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SensorsTreeControl));
			this.errorProvider = new System.Windows.Forms.ErrorProvider();
			this.mImageSource = new ExplorerImageList(this.components);
			this.ctlSensorsTree = new NetworkTreeControl();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			this.errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider.Icon")));
			// 
			// ctlSensorsTree
			// 
			this.ctlSensorsTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlSensorsTree.HideSelection = false;
			this.mImageSource.SetImageSource(this.ctlSensorsTree, Cognex.Explorer.ImageListType.Small);
			this.ctlSensorsTree.ItemHeight = 18;
			this.ctlSensorsTree.Location = new System.Drawing.Point(0, 0);
			this.ctlSensorsTree.Name = "ctlSensorsTree";
			this.ctlSensorsTree.SelectedNode = null;
			this.ctlSensorsTree.Size = new System.Drawing.Size(264, 296);
			this.ctlSensorsTree.TabIndex = 0;
			this.ctlSensorsTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlSensorsTree_MouseDown);
			this.ctlSensorsTree.DynamicUpdateCompleted += new NetworkTreeEventHandler( this.ctlSensorsTree_DynamicUpdateCompleted );
			this.ctlSensorsTree.ItemActivated += new NetworkTreeEventHandler(this.ctlSensorsTree_ItemActivated);
			this.ctlSensorsTree.AfterSelect += new NetworkTreeEventHandler(this.ctlSensorsTree_AfterSelect);
			this.ctlSensorsTree.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctlSensorsTree_MouseMove);
			// 
			// SensorsTreeControl
			// 
			this.Controls.Add( this.ctlSensorsTree );
			this.Name = "SensorsTreeControl";
			this.Size = new System.Drawing.Size(264, 296);
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// Associates The Context Menu with the TreeView
		/// </summary>
		public ContextMenu NetworkTreeContextMenu
		{
			// Write-only; the menu is attached to the inner tree so right clicks on nodes show it.
			set { ctlSensorsTree.ContextMenu = value; }
		}

		/// <summary>
		/// Update a string with the latest information for the nodes in the tree.
		/// </summary>
		/// <param name="sensorName"></param>
		/// <param name="state"></param>
		/// <param name="serverRunning"></param>
		public void UpdateNode(string sensorName, OpcClientState state, bool serverRunning)
		{
			_Controller.UpdateNode(sensorName, state, serverRunning);
		}


		/// <summary>
		/// Request to enable selection and Add/Edit/Delete
		/// </summary>
		public bool EditsEnabled
		{
			// Edit permission lives in the controller, so this property holds no state of its own.
			get { return _Controller.EditsEnabled; }
			set { _Controller.EditsEnabled = value; }
		}

		/// <summary>
		/// Initiates editing of the current sensor selection
		/// </summary>
		/// <returns>The controller's result.</returns>
		public bool EditSelectedSensor()
		{
			return _Controller.EditSelectedSensor();
		}

		/// <summary>
		/// Causes the controller to add the current sensor to the server's configuration.
		/// </summary>
		/// <returns>The controller's result.</returns>
		public bool AddSensor()
		{
			return _Controller.AddSensor();
		}

		/// <summary>
		/// Removes the current sensor selection from the server configuration
		/// </summary>
		/// <returns>The controller's result.</returns>
		public bool RemoveSelectedSensor()
		{
			return _Controller.RemoveSelectedSensor();
		}

		/// <summary>
		/// Causes the controller to hide Sensors and Hosts that haven't been configured.
		/// </summary>
		[Browsable(false)]
		public bool HideUnconfiguredSensors
		{
			// Write-only because the controller takes the flag as a call and exposes no value to
			// read back.
			set { _Controller.HideUnconfiguredSensors(value); }
		}

		/// <summary>
		/// Gets or sets the server configuration that the controller edits.
		/// </summary>
		[DefaultValue(null), Browsable(false)]
		public OpcServerConfiguration Subject
		{
			get { return _Controller.Subject; }
			set { _Controller.Subject = value; }
		}

		/// <summary>
		/// Gets the image list of the tree.
		/// </summary>
		public ImageList ImageList
		{
			get { return ctlSensorsTree.ImageList; }
		}

		/// <summary>
		/// Gets the number of Insights whose inspections are selected.
		/// </summary>
		[Browsable(false)]
		public int NumberOfSelectedSensors
		{
			// This value is only stored; nothing in this class counts selected sensors to update
			// it.
			get { return _NumberOfSelectedSensors; }
			set { _NumberOfSelectedSensors = value; }
		}

		/// <summary>
		/// The AfterSelect event handler hands off the handling to the controller.
		/// </summary>
		/// <param name="sender">Event sender, not used</param>
		/// <param name="e">Event arguments, not used</param>
		private void ctlSensorsTree_AfterSelect(object sender, NetworkTreeEventArgs e)
		{
			// The cursor is reset only if the controller returns normally; an exception leaves the
			// wait cursor showing.
			this.Cursor = Cursors.WaitCursor;

			_Controller.OnAfterSelect();

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// The ItemActivated event handler hands off the handling to the controller.
		/// </summary>
		/// <param name="sender">Event sender, not used</param>
		/// <param name="e">Event arguments</param>
		private void ctlSensorsTree_ItemActivated(object sender, NetworkTreeEventArgs e)
		{
			// Only host nodes are activated; activating a group or other node does nothing.
			if (e.SelectedNode is NetworkTreeHostNode)
			{
				this.Cursor = Cursors.WaitCursor;

				// The cast cannot fail because the type test above already passed.
				_Controller.OnHostActivated(((NetworkTreeHostNode) e.SelectedNode).Host);

				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// The DynamicUpdateCompleted event handler hands off the proper handling to
		/// the controller.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ctlSensorsTree_DynamicUpdateCompleted(object sender, NetworkTreeEventArgs e)
		{
			_Controller.OnDynamicUpdateCompleted();
		}

		/// <summary>
		/// Pass the sensor item being moused over to the controller
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ctlSensorsTree_MouseMove(object sender, MouseEventArgs e)
		{
			// The as cast passes null when the mouse is over empty space or a non-host node, so
			// the controller must accept null.
			_Controller.OnMouseMove(ctlSensorsTree.GetNodeAt(e.X, e.Y) as NetworkTreeHostNode);
		}

		/// <summary>
		/// Opens a Dialog that lets you to Edit a Configured Sensor
		/// </summary>
 		public DialogResult EditSensor(OpcServerConfiguration serverConfig,OpcInSightConfig insightInConfig)
		{
			// The dialog gets the whole server configuration along with the sensor, so edits can
			// be checked against it.
			EditSensorDialog editSensorDialog = new EditSensorDialog(serverConfig);
			editSensorDialog.Subject = insightInConfig;
			DialogResult retVal = editSensorDialog.ShowDialog();
			// Disposed straight away because a modal dialog is not disposed on close; an exception
			// from ShowDialog skips this.
			editSensorDialog.Dispose();
			return retVal;
		}

		/// <summary>
		/// Sets the tree's Tool Tip
		/// </summary>
		/// <param name="tip"></param>
		/// <remarks>Consults a cache of last string for efficiency</remarks>
		public void SetToolTip(string tip)
		{
			// Setting the same tip again on every mouse move would restart the tip timer and make
			// it flicker, so only changes are applied.
			if (_LastToolTip != tip)
			{
				_LastToolTip = tip;
				toolTip1.SetToolTip(this.ctlSensorsTree, _LastToolTip);
			}
		}

		/// <summary>
		/// Raise the SensorSelectionChanged event
		/// </summary>
		/// <param name="e">Event arguments</param>
		public void FireSensorSelectionChanged(SensorsTreeEventArgs e)
		{
			// The selection is cached before listeners run, so handlers see the new sensor already
			// stored.
			_ConfiguredSensor = e.SelectedInSight;

			// Null when no handler is attached; raising the event then would throw.
			if (SensorSelectionChanged != null)
			{
				SensorSelectionChanged(this, e);
			}
		}

		/// <summary>
		/// Sets the tree's Error Provider (red exclamation point) message
		/// </summary>
		/// <param name="message">The message to set it to</param>
		/// <remarks>Consults a cache of last string for efficiency</remarks>
		public void SetErrorProvider(string message)
		{
			// As with the tool tip, an unchanged message is not set again on every update.
			if (_LastErrorMessage != message)
			{
				_LastErrorMessage = message;
				// An empty or null message clears the error icon.
				errorProvider.SetError( ctlSensorsTree, message);
			}
		}

		/// <summary>
		/// Fire the SensorsTreeStatusChanged event
		/// </summary>
		/// <param name="sensor">The sensor to pass</param>
		/// <param name="message">The error message associated with the status change</param>
		public void FireSensorsTreeStatusChanged(SolmetorHost sensor, string message)
		{
			// Skipped when nobody subscribes, so the event args object is only built when needed.
			if (SensorsTreeStatusChanged != null)
			{
				SensorsTreeStatusChanged(this, new SensorStatusChangedEventArgs(sensor, message));
			}
		}

		/// <summary>
		/// Gets or sets whether the controller detects sensors on the network.
		/// </summary>
		public bool DetectNetworkSensors
		{
			get { return _Controller.DetectNetworkSensors; }
			set { _Controller.DetectNetworkSensors = value; }
		}

		/// <summary>
		/// Property to get the controller's selected sensor
		/// </summary>
		public OpcInSightConfig SelectedSensor
		{
			get { return _Controller.SelectedSensor; }
		}
		
		/// <summary>
		/// Gets or sets the image to be displayed when a group node is not selected.
		/// </summary>
		[TypeConverter(typeof(System.Windows.Forms.TreeViewImageIndexConverter))]
		[Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), Category("Behavior")]
		public int GroupNodeImageIndex
		{
			get { return _GroupNodeImageIndex; }
			set { _GroupNodeImageIndex = value; }
		}

		/// <summary>
		/// Gets or sets the image to be displayed when a configured sensor that is off the network is not selected.
		/// </summary>
		[TypeConverter(typeof(System.Windows.Forms.TreeViewImageIndexConverter))]
		[Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), Category("Behavior")]
		public int OffNetworkConfiguredSensorImageIndex
		{
			get { return _OffNetworkConfiguredSensorImageIndex; }
			set { _OffNetworkConfiguredSensorImageIndex = value; }
		}

		/// <summary>
		/// Gets or sets the image to be displayed when an unconfigured host node is not selected.
		/// </summary>
		[TypeConverter(typeof(System.Windows.Forms.TreeViewImageIndexConverter))]
		[Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), Category("Behavior")]
		public int OnNetworkNotConfiguredPCHostImageIndex
		{
			get { return _OnNetworkNotConfiguredPCHostImageIndex; }
			set { _OnNetworkNotConfiguredPCHostImageIndex = value; }
		}

		/// <summary>
		/// Gets or sets the image to be displayed when an unconfigured sensor node is not selected.
		/// </summary>
		[TypeConverter(typeof(System.Windows.Forms.TreeViewImageIndexConverter))]
		[Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), Category("Behavior")]
		public int OnNetworkNotConfiguredCameraImageIndex
		{
			get { return _OnNetworkNotConfiguredCameraImageIndex; }
			set { _OnNetworkNotConfiguredCameraImageIndex = value; }
		}

		/// <summary>
		/// Gets or sets the image to be displayed when a configured sensor node is not selected.
		/// </summary>
		[TypeConverter(typeof(System.Windows.Forms.TreeViewImageIndexConverter))]
		[Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), Category("Behavior")]
		public int OnNetworkConfiguredCameraImageIndex
		{
			get { return _OnNetworkConfiguredCameraImageIndex; }
			set { _OnNetworkConfiguredCameraImageIndex = value; }
		}

		/// <summary>
		/// Gets or sets the image to be displayed when a configured host node is not selected.
		/// </summary>
		[TypeConverter(typeof(System.Windows.Forms.TreeViewImageIndexConverter))]
		[Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), Category("Behavior")]
		public int OnNetworkConfiguredPCHostImageIndex
		{
			get { return _OnNetworkConfiguredPCHostImageIndex; }
			set { _OnNetworkConfiguredPCHostImageIndex = value; }
		}

		/// <summary>
		/// Gets or sets the image to be displayed when a group node is not selected.
		/// </summary>
		[TypeConverter(typeof(System.Windows.Forms.TreeViewImageIndexConverter))]
		[Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), Category("Behavior")]
		public int GroupImageIndex
		{
			// Alias of GroupNodeImageIndex; both read and write the same field.
			get { return _GroupNodeImageIndex; }
			set { _GroupNodeImageIndex = value; }
		}


		/// <summary>
		/// This function simply calls the NetworkMonitorRefresh in the controller class.
		/// </summary>
		public void RefreshTree()
		{
			// Same call as NetworkMonitorRefresh; the two methods are interchangeable.
			_Controller.NetworkMonitorRefresh();
		}


		/// <summary>
		/// Raised when the selection changes
		/// </summary>
		public event SensorsTreeEventHandler SensorSelectionChanged;

		/// <summary>
		/// Raised when the sensors tree status is changed
		/// </summary>
		public event SensorsTreeStatusChangedEventHandler SensorsTreeStatusChanged;

		/// <summary>
		/// Asks the controller to refresh the network monitor.
		/// </summary>
		public void NetworkMonitorRefresh()
		{
			_Controller.NetworkMonitorRefresh();
		}
		
		/// <summary>
		/// ctlSensorsTree_MouseDown - On a right click, hands the node under the cursor
		/// to the controller so that it gets selected.
		/// </summary>
		private void ctlSensorsTree_MouseDown(object sender, MouseEventArgs e)
		{
			// Right click selects the node under the cursor first, so a context menu acts on that
			// node and not the old selection; GetNodeAt may pass null.
			if (e.Button == MouseButtons.Right)
			{			
				_Controller.OnSelectNode(ctlSensorsTree.GetNodeAt(e.X, e.Y));
			}
		}

		#region ISensorsTreeControl Members

		/// <summary>
		/// The ErrorCondition property is immutable.  The get clause always returns the empty
		/// string, while the set clause does nothing.
		/// </summary>
		[Browsable(false)]
		public string ErrorCondition
		{
			// Always empty: this control reports errors through the error provider and events, not
			// through this property.
			get { return string.Empty; }
			// Assignments are ignored so callers setting it through the interface do not fail.
			set { }
		}

		#endregion
	}
}
