namespace Cognex.InSight.Opc.Controls.Internal
{
	#region Using Directives
	using System;
	using System.Collections;
	using System.Diagnostics;
	using System.Drawing;
	using System.Windows.Forms;

	using Cognex.InSight;
	using Cognex.InSight.Net;
	using Cognex.InSight.Opc.Server;
	using Cognex.InSight.Opc.Controls.Resources;
	using Cognex.InSight.Server;
	using Cognex.InSight.Sensor;
	#endregion

	/// <summary>
	/// Controller class to the <see cref="IAvailableTagListView"/> interface.
	/// </summary>
	/// <remarks>
	/// This is an internal class should not be called from outside of this assembly.
	/// </remarks>
	internal class AvailableTagListController : IAvailableTagListController
	{
		/// <summary>
		/// Also passed to TraceSwitch as its display name, so the config file controls this trace
		/// level under this string.
		/// </summary>
		private const string _TraceCategory = "AvailableTagListController";

		internal static TraceSwitch _AvailableTagListSwitch = new TraceSwitch(_TraceCategory, "Trace Level");
		private readonly ParseEventHandler _CycleParsed;

		private readonly SortedList _Hosts;

		private readonly SortedList _InSightClients;
		private readonly ListView _TagList;
		private readonly IAvailableTagListView _View;
		private OpcInSightConfig _ConfiguredSensor;
		private SolmetorHost _SelectedHost;
		private OpcServerConfiguration _ServerConfig;

		/// <summary>
		/// Initializes a new instance of the <see cref="AvailableTagListController"/> class.
		/// </summary>
		/// <param name="view"><see cref="IAvailableTagListView"/> the view is going to be <see cref="IAvailableTagListView.Subject">Subject</see> </param>
		/// <param name="tagList">Control used to display a list of available tags. </param>
		internal AvailableTagListController(IAvailableTagListView view, ListView tagList)
		{
			_View = view;
			_TagList = tagList;
			_Hosts = new SortedList();
			_InSightClients = new SortedList();
			// The delegate is cached in one field so the same instance can be added in
			// CreateClient, removed in OnDispose, and passed to BeginInvoke when marshalling to
			// the UI thread.
			_CycleParsed = parser_ParseCycle;
		}

		#region IController <IAvailableTagListView> Implementation

		/// <summary>
		/// Used to cleanup before destruction. 
		/// </summary>
		public void OnDispose()
		{
			// Each cached client is unhooked from its parser before closing, so a late parse cycle
			// cannot call back into a controller that is being torn down.
			foreach (IOpcChannelClient channelClient in _InSightClients.Values)
			{
				var parser = channelClient.Parser as OpcParser;
				if (parser != null)
					parser.CycleParsed -= _CycleParsed;
				channelClient.Close();
			}
			_InSightClients.Clear();
		}

		#endregion IController <IAvailableTagListView> Implementation

		#region IAvailableTagListController Members

		public SolmetorHost ActiveSensor
		{
			set
			{
				// Only a change between two different hosts disconnects the old client. Setting
				// the same host again, as RefreshAvailableTags does, keeps the connection and only
				// reloads _ConfiguredSensor.
				if (_SelectedHost != null && !_SelectedHost.Equals(value))
				{
					if (value == null)
						_View.FireErrorStateChanged(null, string.Empty);
					else
						_View.FireErrorStateChanged(null, OpcControls.ServerConnecting);
					Disconnect();
				}
				_SelectedHost = value;
				// _ConfiguredSensor is the configuration entry for the selected host, or null when
				// the host has no entry or no server configuration is set. Most methods use null
				// to mean the tags are not configured yet.
				if (_ServerConfig != null)
					_ConfiguredSensor = _ServerConfig[_SelectedHost];
				else
					_ConfiguredSensor = null;
			}
		}

		public OpcServerConfiguration Subject
		{
			set
			{
				_ServerConfig = value;
				// A new configuration drops the current host selection, which also disconnects any
				// host that was selected before.
				ActiveSensor = null;
			}
		}

		/// <summary>
		/// Handles the ClearList event.
		/// </summary>
		public void ClearList()
		{
			_TagList.Items.Clear();
			_View.FireTagListRefreshed(0, 0, 0);
		}

		/// <summary>
		/// Handles the RefreshAvailableTags event.
		/// </summary>
		public void RefreshAvailableTags()
		{
			int predefinedExcludes = 0;
			int jobExcludes = 0;
			_View.HideSelection = false;
			// Setting the host to itself reloads _ConfiguredSensor from the server configuration,
			// so tags that were just added show as included.
			ActiveSensor = _SelectedHost;
			_TagList.Items.Clear();
			if (_SelectedHost != null)
			{
				// Predefined sensor tags are always listed first and job tags after them.
				// GetUserDefinedTags depends on this layout when it subtracts the predefined
				// count.
				foreach (OpcTagConfig item in OpcTag.PredefinedTags)
				{
					bool inConfig = (_ConfiguredSensor != null && _ConfiguredSensor[item.Name] != null);
					if (!inConfig)
						predefinedExcludes++;
					_TagList.Items.Add(TagToListView(item, _ConfiguredSensor, inConfig));
				}

				SortedList tags = GetTagList(_SelectedHost);
				if (tags != null)
				{
					foreach (OpcTagConfig item in tags.Values)
					{
						bool inConfig = (_ConfiguredSensor != null && _ConfiguredSensor[item.Name] != null);
						if (!inConfig)
							jobExcludes++;
						_TagList.Items.Add(TagToListView(item, _ConfiguredSensor, inConfig));
					}
				}
			}
			_View.FireTagListRefreshed(NumberOfSelectedItemsNotInConfig(), jobExcludes, predefinedExcludes);
		}

		/// <summary>
		/// Handles the ShowActiveSensorsTags event.
		/// </summary>
		public void ShowActiveSensorsTags()
		{
			// The connection only starts here. Job tags arrive later through parser_ParseCycle,
			// which refreshes the list again on ParseEvent.Complete.
			GetOpcTagsFromSensor();
			RefreshAvailableTags();
		}

		/// <summary>
		/// Handles the AddTags event.
		/// </summary>
		/// <param name="whichTags">Indicator to add the selected, current job, or all tags. </param>
		public void OnAddTags(TagGroup whichTags)
		{
			OpcTagConfig[] tags = null;
			ListViewItem nextSelectedItem = null;

			switch (whichTags)
			{
				case TagGroup.Selected:
					tags = ListViewToTags(_TagList.SelectedItems);
					nextSelectedItem = DetermineNextSelectedItem();
					break;

				case TagGroup.Custom:
					tags = GetUserDefinedTags();
					break;

				case TagGroup.All:
					tags = ListViewToTags(_TagList.Items);
					break;
			}
			// With no configuration entry for the host, the view is told so the operator can
			// create one. The field is checked again because the view's handler may have set the
			// active sensor, which reloads _ConfiguredSensor.
			if (_ConfiguredSensor == null)
			{
				_View.FireErrorNoSensorOnAdd(_SelectedHost);
				if (_ConfiguredSensor == null)
					return;
			}
			AddTags(_ConfiguredSensor, tags);
			// The change event is raised even when AddTags stopped early on an error, because the
			// tags before the failing one have already been added.
			_ServerConfig.FireConfigurationChangedEvent(OpcServerChange.Tags, _ConfiguredSensor.Name, null);
			// The row is found again by its text because the refresh triggered by the change may
			// have rebuilt the list with new ListViewItem objects.
			if (nextSelectedItem != null)
			{
				foreach (ListViewItem item in _TagList.Items)
				{
					if (nextSelectedItem.Text == item.Text)
					{
						item.Selected = true;
					}
				}
			}
		}

		/// <summary>
		/// Handles the OnSelectedAvailableTagsChanged event.
		/// </summary>
		/// <param name="selectedTags">The tags that are currently selected. </param>
		public void OnSelectedAvailableTagsChanged(ListView.SelectedListViewItemCollection selectedTags)
		{
			int jobExclusions = 0;
			int predefinedExclusions = 0;
			if (_ConfiguredSensor != null)
			{
				foreach (OpcTagConfig item in OpcTag.PredefinedTags)
				{
					if (_ConfiguredSensor[item.Name] == null)
						predefinedExclusions++;
				}
			}
			else if (_SelectedHost != null)
			{
				// With no configuration entry, every predefined tag counts as excluded.
				predefinedExclusions = OpcTag.PredefinedTags.Count;
			}
			if (_SelectedHost != null)
			{
				SortedList tags = GetTagList(_SelectedHost);
				if (tags != null)
				{
					if (_ConfiguredSensor == null)
						jobExclusions = tags.Count;
					else
					{
						foreach (OpcTagConfig item in tags.Values)
						{
							if (_ConfiguredSensor[item.Name] == null)
								jobExclusions++;
						}
					}
				}
			}

			_View.FireTagListRefreshed(NumberOfSelectedItemsNotInConfig(), jobExclusions, predefinedExclusions);
		}

		#endregion IAvailableTagListController Members
		/// <summary>
		/// Determine the number of selected tags that will exclude at least one tag when added.
		/// </summary>
		/// <returns>The number of tags that are selected that are not in the configuration.</returns>
		private int NumberOfSelectedItemsNotInConfig()
		{
			int count = 0;
			if (_TagList != null && _TagList.SelectedItems != null)
			{
				if (_ConfiguredSensor == null)
					count = _TagList.SelectedItems.Count;
				else
				{
					foreach (ListViewItem item in _TagList.SelectedItems)
					{
						// Matching uses item.Text, which TagToListView sets to the tag name.
						if (_ConfiguredSensor[item.Text] == null)
							count++;
					}
				}
			}
			return count;
		}

		/// <summary>
		/// Determines the next selected item.
		/// </summary>
		/// <returns>The item that should be selected next.</returns>
		private ListViewItem DetermineNextSelectedItem()
		{
			// The next row to select is the first one after the last selected row that is not
			// selected and still shows an excluded icon. The search wraps to the top and tries
			// each row once. For example, with 5 rows and row 4 selected, the search starts at row
			// 0.
			int jobExcludedIndex = _View.ExcludedJobTagIndex;
			int predefinedExcludedIndex = _View.ExcludedPredefinedTagIndex;
			int indexToBeSelected = 0;
			ListViewItem selectItem = null;
			bool foundItem = false;

			if (_TagList.SelectedItems.Count > 0)
				indexToBeSelected = _TagList.SelectedIndices[_TagList.SelectedItems.Count - 1] + 1;

			for (int i = 0; i < _TagList.Items.Count; i++)
			{
				if (indexToBeSelected >= _TagList.Items.Count)
					indexToBeSelected = 0;
				if (!_TagList.SelectedIndices.Contains(indexToBeSelected))
				{
					if (_TagList.Items[indexToBeSelected].ImageIndex == jobExcludedIndex 
						|| _TagList.Items[indexToBeSelected].ImageIndex == predefinedExcludedIndex)
					{
						foundItem = true;
						break;
					}
				}
				indexToBeSelected++;
			}

			if (foundItem)
				selectItem = _TagList.Items[indexToBeSelected];
			return selectItem;
		}

		/// <summary>
		/// Get the user defined tags from the list view.
		/// </summary>
		/// <returns>All the tags added by the user that are not contained within the predefined tags.</returns>
		private OpcTagConfig[] GetUserDefinedTags()
		{
			OpcTagConfig[] tags = null;
			// This counts list rows minus predefined tags. It equals the number of job tags only
			// when every predefined tag is listed, as RefreshAvailableTags does. With zero or
			// fewer job tags it returns null.
			int predefinedCount = _TagList.Items.Count - OpcTag.PredefinedTags.Count;
			int itemIndex = 0;
			if (predefinedCount > 0)
			{
				tags = new OpcTagConfig[predefinedCount];
				OpcTagConfig[] allTags = ListViewToTags(_TagList.Items);
				foreach (OpcTagConfig item in allTags)
				{
					if (!OpcTag.IsPredefinedTag(item.Name))
						tags[itemIndex++] = item;
				}
			}
			return tags;
		}

		/// <summary>
		/// Exposes the private TagToListView method.
		/// </summary>
		/// <param name="tag">The tag to convert.</param>
		/// <param name="insight">The owner of the tag.</param>
		/// <param name="useStrikeOut">Indicator to strikeout the tag or not.</param>
		/// <returns>The converted tag.</returns>
		internal ListViewItem TagToListViewTestAccess(OpcTagConfig tag, OpcInSightConfig insight, bool useStrikeOut)
		{
			return TagToListView(tag, insight, useStrikeOut);
		}

		/// <summary>
		/// Exposes the private TagsToListView method.
		/// </summary>
		/// <param name="insight">The insight whose tags need to be converted.</param>
		/// <returns>The converted tags.</returns>
		internal ListViewItem[] TagsToListViewTestAccess(OpcInSightConfig insight)
		{
			return TagsToListView(insight);
		}

		/// <summary>
		/// Convert a tag to a list view item.
		/// </summary>
		/// <param name="tag">The tag to convert.</param>
		/// <param name="insight">The owner of the tag.</param>
		/// <param name="useStrikeOut">Indicator to strikeout the tag or not.</param>
		/// <returns>The converted tag.</returns>
		private ListViewItem TagToListView(OpcTagConfig tag, OpcInSightConfig insight, bool useStrikeOut)
		{
			int excludedIndex, includedIndex;
			ListViewItem item = new ListViewItem(tag.Name);

			if (OpcTag.IsPredefinedTag(tag.Name))
			{
				item.SubItems.Add(OpcControls.Sensor);
				excludedIndex = _View.ExcludedPredefinedTagIndex;
				includedIndex = _View.IncludedPredefinedTagIndex;
			}
			else
			{
				item.SubItems.Add(OpcControls.Job);
				excludedIndex = _View.ExcludedJobTagIndex;
				includedIndex = _View.IncludedJobTagIndex;
			}

			item.Tag = tag;

			if (insight != null)
			{
				// The icon shows whether the tag is configured, while the strike-out font is
				// chosen separately by the caller.
				item.ImageIndex = insight[tag.Name] != null ? includedIndex : excludedIndex;
			}
			else
			{
				item.ImageIndex = excludedIndex;
			}

			if (useStrikeOut)
			{
				item.Font = new Font(item.Font.Name, item.Font.Size, FontStyle.Strikeout);
			}
			return item;
		}

		/// <summary>
		/// Convert a collection of tags to a list view item.
		/// </summary>
		/// <param name="insight">Thw owner of the tags.</param>
		/// <returns>The converted collection of tags.</returns>
		private ListViewItem[] TagsToListView(OpcInSightConfig insight)
		{
			ArrayList itemCollection = new ArrayList(insight.Tags.Length);
			foreach (OpcTagConfig item in insight.Tags)
			{
				ListViewItem newListViewItem = TagToListView(item, insight, true);
				itemCollection.Add(newListViewItem);
			}
			return (ListViewItem[]) itemCollection.ToArray(typeof (ListViewItem));
		}

		/// <summary>
		/// Convert a collection of list view items into a collection of tags.
		/// </summary>
		/// <param name="items">The list view items to convert.</param>
		/// <returns>The converted collection of list view items.</returns>
		private OpcTagConfig[] ListViewToTags(ListView.SelectedListViewItemCollection items)
		{
			ArrayList tags = new ArrayList();
			foreach (ListViewItem viewItem in items)
			{
				tags.Add(viewItem.Tag);
			}
			return (OpcTagConfig[]) tags.ToArray(typeof (OpcTagConfig));
		}

		/// <summary>
		/// Convert a collection of list view items into a collection of tags.
		/// </summary>
		/// <param name="items">The list view items to convert.</param>
		/// <returns>The converted collection of list view items.</returns>
		private OpcTagConfig[] ListViewToTags(ListView.ListViewItemCollection items)
		{
			ArrayList tags = new ArrayList();
			foreach (ListViewItem viewItem in items)
			{
				tags.Add(viewItem.Tag);
			}
			return (OpcTagConfig[]) tags.ToArray(typeof (OpcTagConfig));
		}

		/// <summary>
		/// Create an OPC client for communicating with the specified server.
		/// </summary>
		/// <param name="configuredSensor">The server configuration.</param>
		/// <param name="host">The sensor that will communicate with the server.</param>
		/// <returns>Returns an <see cref="IOpcChannelClient"/> for communicating with the specified server.</returns>
		private IOpcChannelClient CreateClient(OpcInSightConfig configuredSensor, SolmetorHost host)
		{
			IInSightConnection connection;
			IOpcChannelClient channelClient = null;

			if (configuredSensor == null)
			{
				// A host with no configuration entry is reached directly by IP with the runtime
				// logon options and port 50000.
				connection =
					new InSightConnection(string.Empty, host.IPAddress, RuntimeController.Options.LogonUserName,
					                      RuntimeController.Options.LogonPassword, 50000, false);
			}
			else
			{
				connection = new InSightConnection(configuredSensor);
				OpcHost opcHost = host as OpcHost;
				if (configuredSensor.UseDNS)
				{
					if (opcHost != null)
					{
						// A DNS-configured host that was not detected, or whose IP is already
						// known to be invalid, is not contacted. The view shows that job tags are
						// not available.
						if (opcHost.State == OpcClientState.InvalidIP || !opcHost.IsDetected)
						{
							_View.FireErrorStateChanged(_SelectedHost,
							                            string.Format(OpcControls.JobTagsNotAvailable, connection.DnsName));
							connection.Close();
							connection = null;
						}
					}

					// Then convert the name to an IP
					if (connection != null)
					{
						_View.FireErrorStateChanged(_SelectedHost, string.Format(OpcControls.ResolvingIP, connection.DnsName));
						if (!connection.ResolveNameToIP())
						{
							if (opcHost != null)
								opcHost.State = OpcClientState.InvalidIP;
							connection.Close();
							// The connection is closed before DnsName is read for the message.
							// This relies on the name still being readable after Close.
							_View.FireErrorStateChanged(_SelectedHost,
							                            string.Format(OpcControls.JobTagsNotAvailable, connection.DnsName));
							connection = null;
						}
					}
				}

				// A host that was not detected gets one ping within the view's detect time. A host
				// already marked CommunicationTimeout is skipped without another ping.
				if (opcHost != null && connection != null && !opcHost.IsDetected
					&& opcHost.State != OpcClientState.CommunicationTimeout && !SolmetorNetworkListener.PingHost(connection.IPAddress, _View.DetectTime))
				{
					opcHost.State = OpcClientState.CommunicationTimeout;
					connection.Close();
					connection = null;
				}
			}
			if (connection != null)
			{
				OpcParser parser = new OpcParser();
				parser.CycleParsed += _CycleParsed;
				// This is a short first receive timeout in milliseconds, so an unresponsive sensor
				// fails quickly instead of blocking tag discovery.
				connection.InitialReceiveTimeout = 500;
				channelClient = OpcClient.OpcChannelClient(host.IPAddressString, connection, null, parser);
				// The client does not retry on its own. A new attempt happens only when the
				// operator asks for the sensor's tags again.
				channelClient.RetryAfterFailedConnect = false;
			}

			if (connection == null)
			{
				if (channelClient != null)
				{
					channelClient.Close();
				}
				channelClient = null;
			}
			return channelClient;
		}

		/// <summary>
		/// Get OPC tags from cur selection sensor
		/// </summary>
		private void GetOpcTagsFromSensor()
		{
			SortedList tags = null;

			if (_SelectedHost == null)
				return;

			string key = _SelectedHost.IPAddressString;
			// Clients and tag lists are cached per IP string, so reselecting a host reuses its
			// client and the tags already gathered.
			IOpcChannelClient client = _InSightClients[key] as IOpcChannelClient;

			//Dont connect to a sensor that has not been detected.
			if (_ConfiguredSensor != null)
			{
				OpcHost host = _SelectedHost as OpcHost;
				if (host != null && !host.IsDetected && _ConfiguredSensor.UseDNS)
					return;
			}

			if (client == null)
			{
				client = CreateClient(_ConfiguredSensor, _SelectedHost);
				//If we can connect to the server, add the client to the hashtable.
				if (client != null)
				{
					_InSightClients.Add(key, client);
					tags = GetTagList(_SelectedHost);
					if (!_Hosts.Contains(key))
						_Hosts.Add(key, tags);
				}
			}
			if (client != null)
			{
				if (tags == null)
					tags = GetTagList(_SelectedHost);
				if (!client.IsConnected)
				{
					client.StateChanged -= serverToInSightStateChanged_ConnectionStateChanged;
					client.StateChanged += serverToInSightStateChanged_ConnectionStateChanged;
					// A closed connection cannot be reopened, so a new one is built from the
					// configuration, or from the old connection's address and port.
					if (client.Connection.Closed)
					{
						if (_ConfiguredSensor != null)
							client.Connection = new InSightConnection(_ConfiguredSensor);
						else
							client.Connection =
								new InSightConnection(client.Connection.DnsName, client.Connection.IPAddress,
								                      RuntimeController.Options.LogonUserName, RuntimeController.Options.LogonPassword,
								                      client.Connection.Port, client.Connection.UseDNS);
					}
					// Cached tags are cleared before reconnecting so the new parse cycle fills the
					// list again from scratch.
					tags.Clear();
					client.Connect();
				}
			}
		}

		/// <summary>
		/// Event handler for a change to the server's state.
		/// </summary>
		/// <param name="sender">The server that has changed.</param>
		/// <param name="e">Event arguments.</param>
		private void serverToInSightStateChanged_ConnectionStateChanged(object sender, ClientStateChangedEventArgs e)
		{
			// The client raises state changes on a non-UI thread, so the call is reposted onto the
			// list's UI thread.
			if (_TagList.InvokeRequired)
			{
				_TagList.BeginInvoke(new ClientStateChangedEventHandler(serverToInSightStateChanged_ConnectionStateChanged),
				                     new[]
				                     	{
				                     		sender, e
				                     	});
				return;
			}
			IOpcChannelClient oClient = sender as IOpcChannelClient;
			if (oClient != null)
			{
				if (e.State == OpcClientState.InSightConnected || e.State == OpcClientState.OpcConnected)
				{
					SolmetorHostSensor sensor = _SelectedHost as SolmetorHostSensor;
					if (sensor != null)
					{
						try
						{
							if (sensor.IsDhcpEnabled)
								_View.FireErrorStateChanged(_SelectedHost,
								                            string.Format(OpcControls.ConnectedDhcp, _SelectedHost.IPAddressString));
							else
								_View.FireErrorStateChanged(_SelectedHost, string.Format(OpcControls.ConnectedStatic, _SelectedHost.IPAddressString));
						}
						catch (NotSupportedException)
						{
							sensor = null;
						}
					}
					if (sensor == null)
					{
						if (oClient.Connection.UseDNS)
						{
							if (_ConfiguredSensor != null)
								_ConfiguredSensor.IPAddress = _SelectedHost.IPAddress;
							_View.FireErrorStateChanged(_SelectedHost, string.Format(OpcControls.ConnectedDns, oClient.Connection.DnsName));
						}
						else
							_View.FireErrorStateChanged(_SelectedHost,
							                            string.Format(OpcControls.ConnectedStatic, oClient.Connection.IPAddress));

					}
				}
				else if (e.State != OpcClientState.Synchronized)
				{
					string message;
					if (oClient.Connection.UseDNS)
						message = string.Format(OpcControls.NoJobTags, oClient.Connection.DnsName,
						                        GlobalResources.GetString(e.State));
					else
						message = string.Format(OpcControls.NoJobTags, oClient.Connection.IPAddress,
						                        GlobalResources.GetString(e.State));
					_View.FireErrorStateChanged(_SelectedHost, message);
				}
			}
			return;
		}

		/// <summary>
		/// Disconnect client from server.
		/// </summary>
		private void Disconnect()
		{
			if (_SelectedHost != null)
			{
				IOpcChannelClient client = _InSightClients[_SelectedHost.IPAddressString] as IOpcChannelClient;
				if (client != null)
				{
					client.StateChanged -= serverToInSightStateChanged_ConnectionStateChanged;
					client.Disconnect();
				}
			}
		}

		/// <summary>
		/// Add a collection of tags to the configuration.
		/// </summary>
		/// <param name="insightConfig">The configuration object to add the tags to.</param>
		/// <param name="tags">The tags to be added to the configuration.</param>
		private void AddTags(OpcInSightConfig insightConfig, OpcTagConfig[] tags)
		{
			if (insightConfig == null || tags == null)
				return;
			OpcConfigError result = OpcConfigError.NoError;
			foreach (OpcTagConfig tag in tags)
			{
				result = insightConfig.Add(tag);
				// A tag rejected with EditRange is retried once as a Matrix type. Note that this
				// changes the tag object that was passed in.
				if (OpcConfigError.EditRange == result)
				{
					tag.DataType = OpcTag.DataType.Matrix;
					result = insightConfig.Add(tag);
				}
				switch (result)
				{
					case OpcConfigError.NoError:
					case OpcConfigError.AlreadyInConfig:
						continue;
					default:
						string name = (tag.Name != null) ? tag.Name : string.Empty;
						_View.FireErrorStateChanged(_SelectedHost,
						                            string.Format("{0} - {1}", name, OpcConfigException.GetMessage(result)));
						// The first real error stops the loop, so the remaining tags are not
						// added. Tags already in the configuration are not treated as errors.
						return;
				}
			}
			return;
		}

		/// <summary>
		/// Get the tag list.
		/// </summary>
		/// <param name="host">The host to attempt to get the tag list from.  If the host is not an IP address,
		/// you will get tags from the most recently added host.</param>
		/// <returns>Returns the tags configure for the host.</returns>
		private SortedList GetTagList(SolmetorHost host)
		{
			if (_ConfiguredSensor != null)
			{
				OpcHost opcHost = host as OpcHost;
				if (opcHost != null)
				{
					if (!opcHost.IsDetected
						&& _ConfiguredSensor.UseDNS)
						return new SortedList();
				}
			}
			if (_Hosts.Contains(host.IPAddressString))
				return (SortedList) _Hosts[host.IPAddressString];
			// Unknown hosts also get a new empty list. Tags added to it are lost unless the host
			// was cached in _Hosts.
			return new SortedList();
		}

		/// <summary>
		/// Event handler for parsing of cycle results. 
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The <see cref="ParseEventArgs"/> of the parse.</param>
		private void parser_ParseCycle(object sender, ParseEventArgs e)
		{
			if (_TagList.InvokeRequired)
			{
				_TagList.BeginInvoke(_CycleParsed, new[]
				                                   	{
				                                   		sender, e
				                                   	});
				return;
			}
			IOpcChannelClient oClient = sender as IOpcChannelClient;

			// Parse events from a client whose IP is not the selected host are ignored, because
			// the tag list shows one host at a time.
			if (_SelectedHost == null || !_SelectedHost.IPAddress.Equals(oClient.Connection.IPAddress))
				return;
			SortedList tags = GetTagList(_SelectedHost);

			ParseEvent pEvent = e.Type;
			switch (pEvent)
			{
				case ParseEvent.Tag:
					IItem tag = e.Item;
					if (tag != null)
					{
						OpcTagConfig sTag = new OpcTagConfig();
						sTag.Name = tag.Name;
						sTag.DataType = tag.DataType;
						sTag.Access = tag.Access;
						// Duplicate tag names from repeated cycles are skipped because
						// SortedList.Add throws on an existing key.
						if (!tags.Contains(sTag.Name))
							tags.Add(sTag.Name, sTag);
					}
					break;
				case ParseEvent.Complete:
					RefreshAvailableTags();
					break;
				case ParseEvent.CycleError:
					// On a cycle error the partial tag list is dropped so that an incomplete set
					// of tags is not shown.
					tags.Clear();
					break;
			}
			return;
		}
	}
}
