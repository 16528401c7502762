using System;
using System.Collections;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Net;
using Cognex.InSight.Opc.Server;
using Cognex.InSight.Opc.Controls.Resources;
using Cognex.InSight.Sensor;
using System.Diagnostics;
using Cognex.InSight.Controls;

// there are instances where we check messages in the catch statement and throw new exceptions
#pragma warning disable 1574

namespace Cognex.InSight.Opc.Controls.Internal
{
	/// <summary>
	/// A class for handling the data and user interactions for the SensorsTreeControl
	/// meant to be a member of the SensorsTreeControl class to seperate the code from the UI
	/// </summary>
	internal class SensorsTreeController : ISensorsTreeController
	{
		/// <summary>
		/// Add, edit and remove requests are refused while this is false; AddSensor returns false
		/// and OnHostActivated does nothing.
		/// </summary>
		private bool _EditsEnabled = false;
		/// <summary>
		/// Set while AddSelectedHostToConfig swaps tree nodes, so OnAfterSelect ignores the
		/// selection events this raises and does not overwrite the selection mid-add.
		/// </summary>
		private bool _AddingNewSensorToConfig = false;		

		private const string _TraceCategory = "SensorsTreeController";

		// these member vars store the items last selected either by the user or automatically
		private SolmetorHost				_SelectedHost = null;
		/// <summary>
		/// Holds the server config entry of the selected node, or null when the selected node is
		/// not configured.
		/// </summary>
		private OpcInSightConfig	_ConfiguredSensor = null;

		private readonly ISensorsTreeView			_View = null;
		private OpcServerConfiguration				_ServerConfig = null;
		private readonly NetworkTreeControl			_NetworkTree;
		private NetworkTreeNode						_TopNode = null;

		/// <summary>
		/// Read once when Subject is set, so changing it only takes effect on the next Subject
		/// assignment.
		/// </summary>
		private bool	_DetectNetworkSensors = false;
		/// <summary>
		/// Cleared by HideUnconfiguredSensors(true); RemoveSelectedSensor then drops the node
		/// outright instead of recoloring it.
		/// </summary>
		private bool	_ShowUnconfiguredSensors = true;


		static internal TraceSwitch _SensorsTreeSwitch = new TraceSwitch(_TraceCategory, "Trace Level");

		/** ---------------------------------------
		 *	class SensorsTreeController constructor
		 *		@param ISensorsTreeView view the GUI the tree is located in
		 *		@param NetworkTreeControl sensorsTree the tree being controlled
		 *	---------------------------------------**/
		internal SensorsTreeController(ISensorsTreeView view, NetworkTreeControl sensorsTree)
		{
			_View = view;
			_NetworkTree = sensorsTree;
		}

		
		/// <summary>
		/// Updates the image on a node that communicated as OPC to show it's now only matching a connected sensor
		/// the specific reason for failure to match is also recorded in the tooltip
		/// </summary>
		/// <param name="name">the configured sensor name</param>
		/// <param name="state">the reason the sensor was not configured with the server</param>
		/// <param name="serverRunning">whether or not the server was already running</param>
		public void UpdateNode(string name, OpcClientState state, bool serverRunning)
		{
			// Throws if Subject has never been set, because _TopNode is still null.
			foreach (NetworkTreeHostNode hostingNode in _TopNode.Nodes)
			{
				if(hostingNode.Host.Name == name)
				{
					// Assumes every node matched by name holds an OpcHost; any other host type
					// would make host null and the assignments below would throw.
					OpcHost host = hostingNode.Host as Cognex.InSight.Opc.Server.OpcHost;
					// Only these two states come from a sensor that answered, so the node is drawn
					// as on the network.
					if(state == OpcClientState.ConfiguredForOPC || state == OpcClientState.NotConfiguredForOPC)
					{
						bool isConfig = state == OpcClientState.ConfiguredForOPC? true : false;
						UpdateTreeNodeImage(hostingNode, isConfig, true);

						host.State = state;
						host.HoverText = GlobalResources.GetString(state);

						if(_ConfiguredSensor != null && _ConfiguredSensor.Name == name)
						{							
							_View.FireSensorSelectionChanged(new SensorsTreeEventArgs(_ConfiguredSensor, host, false, string.Empty));
						}
					}
					// else clear out the selection if we were depending on this one being configured
					else if(serverRunning == true)
					{
						// A failed state while the server runs marks the node as configured but
						// unreachable, whatever the image was before.
						hostingNode.ImageIndex = _View.OffNetworkConfiguredSensorImageIndex;
						hostingNode.SelectedImageIndex = _View.OffNetworkConfiguredSensorImageIndex;
						host.State = state;
						host.HoverText = GlobalResources.GetString(state);

						if(_ConfiguredSensor != null && _ConfiguredSensor.Name == name)
						{
							string message = string.Empty;
							if(state != OpcClientState.ConfiguredForOPC)
							{
								message = OpcControls.NoConnect;
							}
							_View.FireSensorSelectionChanged(new SensorsTreeEventArgs(_ConfiguredSensor, host, false, message));
						}
					}
				}
			}
		}

		/*--------------------------------------------------------
		 *		ISensorsTreeController Interface Implementation
		 *------------------------------------------------------*/
		public bool EditsEnabled
		{
			get { return _EditsEnabled; }
			set { _EditsEnabled = value; }
		}

		/// <summary>
		/// Attempts to add a SensorConfig to the config file by either:
		/// -- pre-populating all relevent information from the high level tree 
		/// -- bring up the ADD dialog to collect it
		/// </summary>
		/// <returns>sucess</returns>
		public bool AddSensor()
		{
			// Returns false without side effects when edits are disabled.
			if (EditsEnabled == false)
				return false;

			bool added = false;
			// if a host was seleted, we can set the default values inside the new dialog to it's IP
			if (_SelectedHost != null)
			{
				// no use in trying to add the same sensor twice
				if (_ServerConfig[_SelectedHost] == null)
					added = AddSelectedHostToConfig();
			}
			else
			{
				EditSensorDialog editSensorDialog = new EditSensorDialog(_ServerConfig);
				editSensorDialog.Subject = null;
				DialogResult dialogResult = editSensorDialog.ShowDialog();
			
				if (dialogResult == DialogResult.OK)
				{
					OpcInSightConfig newConfig = editSensorDialog.Subject;
					_ServerConfig.Add(newConfig);

					// The new config may match a detected node by DNS name or IP; that node is
					// rebuilt so it carries the new config object as its bag.
					NetworkTreeHostNode newNode = GetTreeNode(newConfig);
					if (newNode == null)
						newNode = this.AddInSightConfigToTree(editSensorDialog.Subject, null);
					else
						if (newNode.Host.Name != newConfig.Name)
					{
						// remove the old node with the old name and don't forget to recover the IPAddress
						_NetworkTree.Nodes.Remove(newNode);
						// The node's IP is copied back into the config before it is rebuilt under
						// the new name.
						editSensorDialog.Subject.IPAddress = newNode.Host.IPAddress;
						newNode = this.AddInSightConfigToTree(newConfig, newNode.Host);
					}
					else
					{					// recreate the node because we need to re-add the OpcInSightConfig object to it
						_NetworkTree.Nodes.Remove(newNode);
						newNode = this.AddInSightConfigToTree(newConfig, newNode.Host);
					}
	
					_NetworkTree.SelectedNode = newNode;
					UpdateTreeNodeImage(newNode, true, true);
					added = true;
				}

				// Disposed once the dialog has closed, whatever the result.
				editSensorDialog.Dispose();
			}

			return added;
		}

		public OpcInSightConfig SelectedSensor
		{
			get { return _ConfiguredSensor; }
		}

		public void OnMouseMove(NetworkTreeHostNode hostingNode)
		{
			if (hostingNode == null)
			{
				_View.SetToolTip(string.Empty);
				return;
			}

			SolmetorHostSensor host = hostingNode.Host as SolmetorHostSensor;
			OpcHost opcHost = hostingNode.Host as OpcHost;
			if (opcHost != null)
			{
				_View.SetToolTip(opcHost.HoverText);
				return;
			}
			else if (host != null)
			{
				// A detected, unconfigured sensor shows its firmware version and IP as the
				// tooltip.
				_View.SetToolTip(string.Format("{0} {1}", host.Version, host.IPAddressString));
				return;
			}
			else
				_View.SetToolTip(string.Empty);
		}

		public void OnSelectNode(NetworkTreeNode hostingNode)
		{
			if (hostingNode != null)
			{
				_NetworkTree.SelectedNode = hostingNode;
			}
		}

		/// <summary>
		/// remove all nodes that are not currently configured
		/// </summary>
		public void CleanTree()
		{
			// Nodes are gathered first and removed after the loop, because removing from a
			// collection while enumerating it throws.
			ArrayList invalidNodes = new ArrayList();

			foreach (NetworkTreeNode networkTreeNode in _TopNode.Nodes)
			{
				NetworkTreeHostNode hostingNode = (NetworkTreeHostNode)networkTreeNode;
				// The indexer returns null for hosts missing from the config.
				if (_ServerConfig[hostingNode.Host] == null)
				{
					OpcHost host = hostingNode.Host as OpcHost;
					if (host != null)
					{
						host.IsConfigured = false;
						// A host still on the network stays in the tree as unconfigured; only
						// hosts that are neither configured nor detected are removed.
						if (host.IsDetected)
						{
							host.HoverText = string.Empty;
							UpdateTreeNodeImage(networkTreeNode, false, true);
						}
						else
							invalidNodes.Add(networkTreeNode);
					}
					else
						UpdateTreeNodeImage(networkTreeNode, false, true);
				}
			}

			foreach(NetworkTreeNode networkTreeNode in invalidNodes)
			{
				// remove everything that wasn't specifically tagged
				RemoveNodeFromTree(networkTreeNode);
			}
		}

		public void HideUnconfiguredSensors(bool hide)
		{
			if(hide)
			{
				ArrayList invalidNodes = new ArrayList();

				// disable the network monitor by hand.  it doesn't need to do anything.
				OpcNetworkTreeNode node = _TopNode as OpcNetworkTreeNode;
				if (node != null)
				{
					((TreeNode)node).TreeView.SelectedNode = (TreeNode)node;
					// The monitor is turned off so it does not add unconfigured sensors back while
					// they are hidden.
					node.NetworkMonitor.Enabled = false;
				}

				_TopNode.Text = OpcControls.ConfiguredSensors;
				foreach (NetworkTreeHostNode networkTreeNode in _TopNode.Nodes)
				{
					if (_ServerConfig[networkTreeNode.Host] == null)
					{
						invalidNodes.Add(networkTreeNode);
					}
				}

				_NetworkTree.BeginUpdate();
				foreach(NetworkTreeNode networkTreeNode in invalidNodes)
				{	// remove all unconfigured 
					RemoveNodeFromTree(networkTreeNode);
				}
				_NetworkTree.EndUpdate();
			}
			else
			{
				// The selected config is saved before the tree is rebuilt, so the same sensor can
				// be selected again afterwards.
				OpcInSightConfig tempConfig = _ConfiguredSensor;
				_TopNode.Text = OpcControls.AllSensors;
				// Rebuilding the tree clears every node, so the old selection is lost until it is
				// restored below.
				InitializeTopNode(false);
				// restore the network monitor
				OpcNetworkTreeNode onode = _TopNode as OpcNetworkTreeNode;
				if (onode != null)
				{
					onode.NetworkMonitor.Enabled = true;
				}	
				NetworkTreeNode treeNode = GetTreeNode(tempConfig);
				if( null != treeNode )
					_NetworkTree.SelectedNode = treeNode;
			}

			_ShowUnconfiguredSensors = !hide;
		}

		public void NetworkMonitorRefresh()
		{
			bool deselect = false;
			// The change event fires only if something was selected, so listeners are not told of
			// a deselect that did not happen.
			if (_ConfiguredSensor != null || _SelectedHost != null)
				deselect = true;

			_ConfiguredSensor = null;
			// Goes through the setter so any error shown in the view is cleared as well.
			SelectedHost = null;

			// this is the hardest part. we have to rebuild the tree after updating the server
			// config since every thing needs to go back through name resolution
			InitializeTopNode(false);

			OpcNetworkTreeNode networkNode = _TopNode as OpcNetworkTreeNode;
			if(networkNode != null)
			{
				networkNode.NetworkMonitor.Refresh();
			}

			if (deselect)
				_View.FireSensorSelectionChanged(new SensorsTreeEventArgs(_ConfiguredSensor, _SelectedHost, false, string.Empty));
		}

		public void OnDynamicUpdateCompleted()
		{
			foreach(NetworkTreeHostNode networkTreeNode in _TopNode.Nodes)
			{
				OpcHost host = networkTreeNode.Host as OpcHost;
				if (host != null)
				{
					// Recolors each node from the flags the network monitor set during detection.
					UpdateTreeNodeImage(networkTreeNode, host.IsConfigured, host.IsDetected);

					if(_ConfiguredSensor != null && _ConfiguredSensor.Equals(_ServerConfig[host]))
					{
						_View.FireSensorSelectionChanged(new SensorsTreeEventArgs(_ConfiguredSensor, _SelectedHost, false, string.Empty));
					}
				}
			}
		}
		
		public OpcServerConfiguration Subject
		{
			get
			{
				return _ServerConfig;
			}

			set
			{
				// A null config becomes an empty configuration, so other members never see a null
				// _ServerConfig.
				if (value == null)
					_ServerConfig = new OpcServerConfiguration();
				else
					_ServerConfig = value;
					
				// The whole tree is rebuilt with a new top node each time, which drops all earlier
				// nodes and flags.
				_NetworkTree.Nodes.Clear();
				SelectNone();
				ShowHostsInTree(_ServerConfig);
				_NetworkTree.SelectedNode = _TopNode;
			}
		}

		public bool DetectNetworkSensors
		{
			get
			{
				return _DetectNetworkSensors;
			}

			set
			{
				_DetectNetworkSensors = value;
			}
		}

		public void OnAfterSelect()
		{
			if (_AddingNewSensorToConfig == false)
			{
				SelectedHost = _NetworkTree.SelectedHost;
				// this code only will fire when the event is called - not when the SelectedNode property is called
				_ConfiguredSensor = _ServerConfig[_SelectedHost];

				_View.FireSensorSelectionChanged(new SensorsTreeEventArgs(_ConfiguredSensor, _SelectedHost, false, string.Empty));
			}
		}

		/// <summary>
		/// remove the selected sensor from the config object
		/// </summary>
		/// <returns></returns>
		public bool RemoveSelectedSensor()
		{
			// Throws if no configured sensor is selected; when Remove fails the tree is left as it
			// was.
			if (_ServerConfig.Remove(_ConfiguredSensor.Name))
			{
				if(_ShowUnconfiguredSensors == false)
				{
					_NetworkTree.Nodes.Remove(GetTreeNode(_ConfiguredSensor));
				}
				else
				{
					OpcHost host = _SelectedHost as OpcHost;
					if (host != null)
					{
						if (host.IsDetected)
						{
							host.IsConfigured = false;

							NetworkTreeNode networkTreeNode = GetTreeNode(_ConfiguredSensor);
							// Cuts the "(Name)" suffix that GetNodeName adds, so "cam.local(Cam1)"
							// becomes "cam.local". An index of 0 is left alone.
							int dateStart = networkTreeNode.Text.IndexOf('(', 0);
							if (dateStart > 0)
								networkTreeNode.Text = networkTreeNode.Text.Substring(0, dateStart);
						}
						else
							_NetworkTree.Nodes.Remove(GetTreeNode(_ConfiguredSensor));
					}
					this.OnDynamicUpdateCompleted();
				}
			}
			// Returns true even when the config entry was not removed.
			return true;
		}

		public bool EditSelectedSensor()
		{
			bool edited = false;
			if (EditsEnabled)
			{
				edited = EditExistingSensorConfig(_ConfiguredSensor);
				if (edited)
				{
					_View.FireSensorSelectionChanged(new SensorsTreeEventArgs(_ConfiguredSensor, _SelectedHost, true, string.Empty));
				}
			}
			return edited;
		}

		public void OnHostActivated(SolmetorHost host)
		{
			if( null == host || !EditsEnabled )
				return;
			// A double-clicked host opens the add flow if it is not configured, or the edit flow
			// if it is.
			if(_ServerConfig[host] == null)
				this.AddSensor();
			else
				this.EditSelectedSensor();
		}

		/*--------------------------------------------------------
		 *  		Private Member Functions
		 * ------------------------------------------------------*/

		private string GetNodeName( OpcInSightConfig config )
		{
			// The comparison ignores case; a DNS name matching the name gives just the name, and
			// an empty DNS name also gives just the name.
			if (String.Compare(config.Name, config.DnsName, true) == 0)
				return config.Name;
			else if (config.DnsName.Length > 0)
				return config.DnsName + "(" + config.Name + ")";
			else
				return config.Name;
		}

		/// <summary>
		/// get the configuration of an existing sensor from the user
		/// </summary>
		/// <returns></returns>
		private bool EditExistingSensorConfig(OpcInSightConfig insightConfig)
		{
			bool edited = false;

			// Looked up before the dialog, because a changed IP or DNS name can match a different
			// node afterwards.
			NetworkTreeHostNode existingHostingNode = GetTreeNode(insightConfig);

			string previousName = insightConfig.Name;
			// due to some COM difficulties across threads
			// have the main app raise the dialog 
			DialogResult dialogResult = _View.EditSensor(_ServerConfig, insightConfig);
			if (dialogResult == DialogResult.OK)
			{
				if (insightConfig.Name != previousName)
				{	// remove the MachineConfig with the old name so we can resort the tree
					// Removing and adding again re-files the entry under its new name.
					_ServerConfig.Remove(previousName);
					_ServerConfig.Add(insightConfig);
				}

				// if the MAC address has changed, the host may have different names
				// but the TreeNode itself doesn't need to be updated
				// so just tell the user what they may have missed
				// certain castings have altered the Equals() function to get closer to intended results
				// but might actually fail if we use ((Object)result == null)
				NetworkTreeHostNode newHostingNode = GetTreeNode(insightConfig);
				// Throws if the config had no node before the edit.
				if (!existingHostingNode.Equals(newHostingNode))
				{
					if (newHostingNode == null)
					{
						newHostingNode = AddInSightConfigToTree(insightConfig, null);
						_NetworkTree.SelectedNode = newHostingNode;
					}
					else
					{
						// check to see if the sensor is already connected
						OpcHost host = newHostingNode.Host as OpcHost;
						if (host != null)
						{
							host.IsConfigured = true;
							UpdateTreeNodeImage(newHostingNode, true, host.IsDetected);
						}
						else
							UpdateTreeNodeImage(newHostingNode, true, true);
					}
				}
				// just in case the user edited in a new name
				newHostingNode.Text = GetNodeName(insightConfig);
				// Clears image and tooltip state from the node the sensor left.
				CleanTree();
				edited = true;
			}
			return edited;
		}

		/// <summary>
		/// add a new Host sensor to the configuration as either a static IP or DynamicIP
		/// </summary>
		/// <returns></returns>
		private bool AddSelectedHostToConfig()
		{	
			bool added = false;
			// create the new sensor based on the available tree data
			OpcInSightConfig insightConfig = new OpcInSightConfig();
			insightConfig.Name = _NetworkTree.SelectedHost.Name;
			insightConfig.IPAddress = _NetworkTree.SelectedHost.IPAddress;
            // New entries take the global logon credentials instead of asking for them.
            insightConfig.Username = RuntimeController.Options.LogonUserName;
            insightConfig.Password = RuntimeController.Options.LogonPassword;

			// if the sensor is attached at this moment, see if DHCP is active and use it to start
			SolmetorHostSensor sensorHost = _SelectedHost as SolmetorHostSensor;
			OpcHost machineHost = _SelectedHost as OpcHost;
			// if the selected host uses DHCP, we try to verify if we can communicate with it via DNS
			if (sensorHost != null)
			{
				try
				{
					SolmetorHostVersion version = SolmetorHostVersion.Parse(sensorHost.VersionString);
					// DNS is only used for firmware 3.0.0 or later with DHCP turned on.
					insightConfig.UseDNS = version.CompareTo(3, 0, 0) >= 0 && sensorHost.IsDhcpEnabled;

					if (insightConfig.UseDNS == true)
					{
						_View.FireSensorsTreeStatusChanged(_SelectedHost, string.Format(OpcControls.ResolvingIP, _NetworkTree.SelectedHost.Name));
						// don't wait any longer than the first timeout
						insightConfig.UseDNS = InSightConnection.ResolveNameToIP(insightConfig.Name) != null;
					}

					_View.FireSensorsTreeStatusChanged(_SelectedHost, insightConfig.UseDNS ?
						string.Format(OpcControls.ConnectedDns, insightConfig.Name) : string.Format(OpcControls.ConnectedStatic, insightConfig.IPString));
				}
				catch (Exception)
				{
					// A parse or resolve failure leaves the entry on a static IP rather than
					// stopping the add.
					insightConfig.UseDNS = false;
				}
			}

			try
			{
				// if we didn't find an existing MachineHost to resort, 
				// make sure everyone else knows this is new, not an old update
				if (machineHost == null)
				{
					// Set before Remove and SelectedNode below fire selection events that
					// OnAfterSelect must ignore.
					_AddingNewSensorToConfig = true;

					// A failed direct add opens the dialog so the user can correct the values; a
					// second failure or a Cancel leaves the entry out.
					added = _ServerConfig.Add(insightConfig) == OpcConfigError.Ok;

					EditSensorDialog dialog;
					if(added == false)
					{
						dialog = new EditSensorDialog(_ServerConfig);
						dialog.Subject = insightConfig;
						DialogResult dialogResult = dialog.ShowDialog();
						if (dialogResult == DialogResult.OK)
						{
							added = _ServerConfig.Add(insightConfig) == OpcConfigError.Ok;
						}
						dialog.Dispose();
					}

					if(added)
					{
						// The plain detected node is swapped for a node built from the config,
						// holding an OpcHost.
						_NetworkTree.Nodes.Remove(_NetworkTree.SelectedNode);
						NetworkTreeHostNode newNode = AddInSightConfigToTree(insightConfig, _SelectedHost);
						_ConfiguredSensor = insightConfig;
						_SelectedHost = newNode.Host;
						_NetworkTree.SelectedNode = newNode;
					}
				}
				else
				{
					added = _ServerConfig.Add(insightConfig) == OpcConfigError.Ok;

					EditSensorDialog dialog;
					if(added == false)
					{
						dialog = new EditSensorDialog(_ServerConfig);
						dialog.Subject = insightConfig;
						DialogResult dialogResult = dialog.ShowDialog();
						if (dialogResult == DialogResult.OK)
						{
							added = _ServerConfig.Add(insightConfig) == OpcConfigError.Ok;
						}
						dialog.Dispose();
					}

					if(added)
					{
						// An existing OpcHost node is only recolored, not rebuilt.
						machineHost.IsConfigured = true;
						_ConfiguredSensor = insightConfig;
						UpdateTreeNodeImage(_NetworkTree.SelectedNode, true, true);

						// SensorSelectionChanged will be fired at the end of this function
					}
				}
			}
			finally
			{
				// Reset in finally so an exception from a dialog cannot leave selection events
				// blocked.
				_AddingNewSensorToConfig = false;
			}

			if (added)
				_View.FireSensorSelectionChanged(new SensorsTreeEventArgs(_ConfiguredSensor, _NetworkTree.SelectedHost, true, string.Empty));
			
			return added;
		}

		private NetworkTreeHostNode GetTreeNode(OpcInSightConfig insightConfig)
		{
			NetworkTreeHostNode hostingNode = null;
			
			// do this first because it's a cheaper calculation
			if( null == insightConfig )
				return hostingNode;

			// DNS entries are matched by host name ignoring case; static entries are matched by
			// IP.
			if(insightConfig.UseDNS)
			{
				foreach(NetworkTreeHostNode networkTreeNode in _TopNode.Nodes)
				{
					// SensorConfigs are not case sensitive and will distinguish a string with capitals as itself or
					// a link to itself recursively
					if(String.Compare(networkTreeNode.Host.Name, insightConfig.DnsName, true) == 0)
					{
						return networkTreeNode;
					}
				}
			}
			else
			{
				foreach (NetworkTreeHostNode networkTreeNode in _TopNode.Nodes)
				{
					if (networkTreeNode.Host.IPAddress.Equals(insightConfig.IPAddress))
					{
						return networkTreeNode;
					}
				}
			}

			return null;
		}

		private SolmetorHost SelectedHost
		{
			set
			{
				_View.SetErrorProvider(string.Empty);
				_SelectedHost = value;
			}
		}

		/// <summary>
		/// select no hosts from the host tree
		/// </summary>
		private void SelectNone()
		{
			_View.NumberOfSelectedSensors = 0;
		}

		/// <summary>
		/// called the add all the config objects to the tree on init
		/// </summary>
		private void InitializeTopNode(bool resolveNames)
		{
			_NetworkTree.BeginUpdate();

			// make sure to clear out the old sensors from the tree
			_TopNode.Nodes.Clear();

			if (_ServerConfig.InSightConfigs != null)
				foreach (OpcInSightConfig insightConfig in _ServerConfig.InSightConfigs)
				{
					if (resolveNames && insightConfig.UseDNS)
					{
						// Only runs when resolveNames is true, which blocks on a name lookup for
						// each DNS sensor.
						insightConfig.IPAddress = InSightConnection.ResolveNameToIP(insightConfig.Name);
					}

					// A null host means each node starts as not detected until the network monitor
					// finds it.
					AddInSightConfigToTree(insightConfig, null);
				}
			_NetworkTree.EndUpdate();
		}

		/// <summary>
		/// add an OPC name with a sensor to the config
		/// </summary>
		/// <param name="insightConfig"></param>
		/// <returns></returns>
		private NetworkTreeHostNode AddInSightConfigToTree(OpcInSightConfig insightConfig, SolmetorHost host)
		{
			OpcHost machineHost = host as OpcHost;
			// the attached sensor is the "host" object used to create the machinehosts and displayed in the tree
			SolmetorHostSensor sensorHost = host as SolmetorHostSensor;

			// we don't have a machine host, but we have MachineHost data so make one for display purposes
			if( null == machineHost )
			{
				// The display host is named after DnsName, which is what GetTreeNode compares
				// against for DNS entries.
				machineHost = new OpcHost(insightConfig.DnsName, 
											insightConfig.IPAddress,
											(sensorHost == null ? SolmetorHostType.Unknown : sensorHost.Type));
				machineHost.IsDetected = sensorHost != null;
				machineHost.IsConfigured = true;
				machineHost.DhcpIP = insightConfig.UseDNS;

				if (sensorHost != null)
					machineHost.HoverText = string.Format("{0} {1}", sensorHost.Version, sensorHost.IPAddressString);
				else if(insightConfig.UseDNS)
					machineHost.HoverText = string.Format(OpcControls.DNSname, insightConfig.DnsName);
				else
					machineHost.HoverText = string.Format(OpcControls.StaticIP, insightConfig.IPString);
			}

			NetworkTreeHostNode hostingNode = new NetworkTreeHostNode(machineHost);
			hostingNode.Text = GetNodeName(insightConfig);

			UpdateTreeNodeImage(hostingNode, true, machineHost.IsDetected);

			// associate this config object with this tree node 
			insightConfig.SetBag(hostingNode);

			AddNodeToTree(hostingNode);
			return hostingNode;
		}

		private void AddNodeToTree(NetworkTreeNode node)
		{
			_TopNode.Nodes.Add(node);
		}

		private void RemoveNodeFromTree(NetworkTreeNode node)
		{
			_TopNode.Nodes.Remove(node);
		}
		
		// watch for added or removed sensors
		private void ShowHostsInTree(OpcServerConfiguration config)
		{
			if(_DetectNetworkSensors)
			{
				OpcNetworkTreeNode networkNode = new OpcNetworkTreeNode(_ServerConfig);

				// disable the network monitor until SetupServer is run
				networkNode.NetworkMonitor.Enabled = false;

				networkNode.ImageIndex = _View.GroupNodeImageIndex;
				networkNode.SelectedImageIndex = _View.GroupNodeImageIndex;
				networkNode.DynamicNodeImageIndex  = _View.OnNetworkNotConfiguredCameraImageIndex;
				networkNode.DynamicNodeSelectedImageIndex = _View.OnNetworkNotConfiguredCameraImageIndex;
                networkNode.EmulatorImageIndex = _View.OnNetworkNotConfiguredPCHostImageIndex;
                networkNode.EmulatorSelectedImageIndex = _View.OnNetworkNotConfiguredPCHostImageIndex;


				string nodeText = OpcControls.AllSensors;
                networkNode.Text = OpcControls.AllSensors;
				_TopNode = networkNode;
			}
			else
			{
				_TopNode = new NetworkTreeNode(OpcControls.ConfiguredSensors, 
					_View.GroupNodeImageIndex, _View.GroupNodeImageIndex);
			}
		
			InitializeTopNode(false);

			// now re-enable it.
			if(_DetectNetworkSensors)
			{
				OpcNetworkTreeNode networkNode = _TopNode as OpcNetworkTreeNode;
				if (networkNode != null)
				{
					networkNode.NetworkMonitor.Enabled = true;
				}	
			}

			_NetworkTree.Nodes.Clear();
			_NetworkTree.Nodes.Add(_TopNode);

			_NetworkTree.ExpandAll();
		}

		/// <summary>
		/// this is derivative class for the sensors tree code that
		/// monitors the network for the opc available hosts and puts them in the tree
		/// </summary>
		internal class OpcNetworkTreeNode : InSightSensorsTreeGroup
		{
			// warning, config may not equal RuntimeController.Options.OpcServerConfig
			// because we add an event to the Subject call that refreshes all the sensor lists to update changed
			// sensor status.  Also if the server crashes and the url it has is no longer valid,
			// this value will never get reset so we can never use it to determine OPC availability
			// it will always be the last value put in.

			private readonly OpcServerConfiguration _ServerConfig = null;

			/// <summary>
			///  construct a new host tree node with a serverconfig reference
			///  so it can see what has already been configured
			/// </summary>
			/// <param name="serverConfig">a serverconfig dereferenced to check a specific config instance</param>
			internal OpcNetworkTreeNode( OpcServerConfiguration serverConfig)
			{
				Text = OpcControls.AllSensors;
                // Holds the configuration given when the node was made; a later Subject assignment
                // builds a new node.
                _ServerConfig = serverConfig;
			}

			internal static bool SupportsOpcChannel(string hostType, SolmetorHostVersion version)
			{
				bool supportsOpc = false;
								
				// 3.x line computers and sensors support opc as of 3.0, unfortunately at the same systems as complib
				// making the calculation convoluted, coded for maintainability or speed?
				if (version.Major >= 3)
				{
					supportsOpc = true;
				}
				else	// check the major version supported and the minor version supported
				{
					foreach (string InSight in RuntimeController.Options.SupportedInSights)
					{
						if (InSight == hostType)	// this should be a case correct comparison
						{
							// Either part below the minimum rejects it, so with a minimum of 2.5,
							// version 3.1 (not reached here) and 2.4 differ; 1.9 fails on the
							// major number.
							if (version.Major < RuntimeController.Options.MajorVersion || version.Minor < RuntimeController.Options.MinorVersion)
							{	// stop looking at this point, the InSight version was found, but didn't match minimum version
								break;
							}
							supportsOpc = true;
							break;
						}
					}
				}

				return supportsOpc;
			}

			/// <summary>
			/// this protected pure virtual member function determines whether to put the current sensor into
			/// the group tree being controlled (OPC tree)
			/// </summary>
			/// <param name="host"></param>
			/// <returns></returns>
			protected override bool IsInGroup(SolmetorHost host)
			{
				// only put SolmetorHostSensor objects in the sensors tree
				SolmetorHostSensor realHost = host as SolmetorHostSensor;
				if( null == realHost )
					return false;
				
				bool isOpcChannelSupported =  
                    (host.IPAddressString == "127.0.0.1") || SupportsOpcChannel(realHost.ModelNumber, SolmetorHostVersion.Parse(realHost.VersionString));
				
				// this code is to help set the config objects to false if we hadn't found them on the network
				OpcInSightConfig config = _ServerConfig[host.Name];
				
				// this is done so the controller can reset some values on the URL candidate detected
				// you must set the bag yourself
				OpcHost opcHost = host as OpcHost;

				// we don't know what we've got (someone has changed the name of the sensor)
				// we need to update the server config if it is in there
				// however, there's no way to do that without using the catalog control
				// which is probably not initialized yet at this point
				if (config != null)
				{
					NetworkTreeHostNode existingHost = config.GetBag() as NetworkTreeHostNode;

					// A configured sensor with no bag is left out of the dynamic list.
					if (existingHost == null)
					{
						Trace.WriteLine("IsInGroup - null config bag in " + config.Name);
						return false;
					}
					else
						opcHost = existingHost.Host as OpcHost;

					if (opcHost == null)
					{
						if (existingHost.Host == null)
							Trace.WriteLine("IsInGroup - hostingTreeNode has no host ");
						else
							Trace.WriteLine("IsInGroup - OPC host node not found for " + existingHost.Host.Name);
						Trace.WriteLine("IsInGroup - Config Name is " + config.Name);

						// return false because we want it to so in the missing list so the
						// user knows it's not on the network anymore
						return false;
					}
					else
					{
						string hoverText = string.Format("{0} {1}", realHost.Version.ToString(), realHost.IPAddressString);
					
						if(isOpcChannelSupported == false)
							opcHost.HoverText = string.Format("{0}\n{1}", OpcControls.OpcNotSupported, hoverText);
						else
							opcHost.HoverText = hoverText;

					
						opcHost.Type = host.Type;
						opcHost.IsDetected = true;
						opcHost.IsConfigured = true;

						// only reset the setting if we've detected the version for sure - otherwise leave it the same so we don't show some error
						// in the user relationship that's a result of a port or protocol problem
						SolmetorHostVersion version = SolmetorHostVersion.Parse(realHost.VersionString);
						// DHCP state is copied only from firmware 3.0.0 or later.
						if(version.CompareTo(3,0,0) >= 0)
						{
							opcHost.DhcpIP = realHost.IsDhcpEnabled;
						}
					}
				}

				// Configured sensors are updated in place and left out, so each sensor appears
				// once; new unconfigured ones are listed only if supported.
				return isOpcChannelSupported && opcHost == null;
			}
		}

		private void UpdateTreeNodeImage(NetworkTreeNode treeNode, bool isInConfig, bool onNetwork)
		{
			NetworkTreeHostNode hostNode = treeNode as NetworkTreeHostNode;
			// unfortunately the same node can be two lists though as hostnode and OpcHost type
			OpcHost hostOpcMachine = hostNode.Host as OpcHost;

			if (onNetwork)
			{
				// The OpcHost type is preferred because IsInGroup updates it from the detected
				// sensor.
				if ((hostOpcMachine == null ? hostNode.Host.Type : hostOpcMachine.Type)  == SolmetorHostType.PC)
				{
					if (isInConfig)
					{
						treeNode.ImageIndex = _View.OnNetworkConfiguredPCHostImageIndex;
						treeNode.SelectedImageIndex = _View.OnNetworkConfiguredPCHostImageIndex;
					}
					else
					{
						treeNode.ImageIndex = _View.OnNetworkNotConfiguredPCHostImageIndex;
						treeNode.SelectedImageIndex = _View.OnNetworkNotConfiguredPCHostImageIndex;
					}
				}
				else
				{
					if (isInConfig)
					{
						treeNode.ImageIndex = _View.OnNetworkConfiguredCameraImageIndex;
						treeNode.SelectedImageIndex = _View.OnNetworkConfiguredCameraImageIndex;
					}
					else
					{
						treeNode.ImageIndex = _View.OnNetworkNotConfiguredCameraImageIndex;
						treeNode.SelectedImageIndex = _View.OnNetworkNotConfiguredCameraImageIndex;
					}
				}
			}
			else
			{
				if (isInConfig)
				{
					// only update the image index to reflect this sensor isn't on the network if we're watching the network
					if (DetectNetworkSensors)
					{
						treeNode.ImageIndex = _View.OffNetworkConfiguredSensorImageIndex;
						treeNode.SelectedImageIndex = _View.OffNetworkConfiguredSensorImageIndex;

						if (hostOpcMachine != null)
							hostOpcMachine.HoverText = OpcControls.ConfiguredNotDetected;
					}
					else
					{
						// fallback position until the server determines what is happening
						treeNode.ImageIndex = _View.OnNetworkNotConfiguredCameraImageIndex;
						treeNode.SelectedImageIndex = _View.OnNetworkNotConfiguredCameraImageIndex;
					}
				}
				else
				{
					// the configured as not in the config & not on network situation shouldn't happen
					_NetworkTree.Nodes.Remove(treeNode);
				}
			}
		}
	}
}
