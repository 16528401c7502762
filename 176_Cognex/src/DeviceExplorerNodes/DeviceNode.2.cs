using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
using NLog;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace DeviceExplorerNodes
{
	/// <summary>
	/// Node for one device slot. The device field follows settings.Device: it is only changed
	/// through SetDevice when the monitor raises DeviceChanged.
	/// </summary>
	internal class DeviceNode : ExplorerBaseNode, INodeWithScripts
	{
		#region Member

		/// <summary>
		/// Logger instance
		/// </summary>
		private static readonly Logger Trace = SystemLog.GetLogger(StringResources.GetString(934));

		/// <summary>
		/// The device settings
		/// </summary>
		private readonly DeviceStatusMonitor settings;

		/// <summary>
		/// Represents the device component.
		/// </summary>
		private IDevice device = null;

		/// <summary>
		/// Handle whose NameChanged event this node is subscribed to. It is kept so that exact
		/// handle can be unsubscribed later.
		/// </summary>
		private Handle deviceHandle = null;
		#endregion // Member

		#region Properties

		/// <summary>
		/// Gets the node description.
		/// </summary>
		/// <value>The node description.</value>
		public override string Description
		{
			get
			{
				// Rebuilt by reflection on every read, so the change notifications raised in
				// Device_PropertyChangedInternal are what make the view ask again.
				return GetDescriptionText();
			}
		}

		/// <summary>
		/// Gets the node icon.
		/// </summary>
		/// <value>The node icon.</value>
		public override ImageSource Icon
		{
			get
			{
				return GetDeviceIcon();
			}
		}

		/// <summary>
		/// Gets a value indicating whether the node can be renamed.
		/// </summary>
		/// <value>Always <c>true</c></value>
		public override bool ShowRename
		{
			get { return true; }
		}

		/// <summary>
		/// Gets a value indicating whether the node can be renamed.
		/// </summary>
		/// <value><c>true</c> if the device is not <c>null</c>; otherwise; <c>false</c>.</value>
		public override bool CanRename
		{
			get { return this.settings.Device != null; }
		}

		/// <summary>
		/// Gets the unique identifier of the address or, if there is none, of the device.
		/// </summary>
		/// <returns>The unique identifier.</returns>
		public string GetDeviceUid()
		{
			// The address UID takes precedence over the device UID. The result is empty when
			// neither exists.
			if (this.settings == null)
				return String.Empty;
			if (this.settings.Address != null)
				return this.settings.Address.UID;
			if (this.settings.Device != null)
				return this.settings.Device.UID;
			return String.Empty;
		}

		/// <summary>
		/// Gets the device Device.
		/// </summary>
		/// <value>The Device.</value>
		public IDevice GetDevice()
		{
			return this.device;
		}

		/// <summary>
		/// Sets the specified Device.
		/// </summary>
		/// <param name="value">The Device.</param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void SetDevice(IDevice value)
		{
			// Returning early for the same instance keeps the handlers from being attached twice.
			if (this.device == value) return;

			// Old handlers are detached before the swap so that a replaced device no longer
			// refreshes this node.
			if (this.device != null)
			{
				this.device.Connected -= Device_Connected;
				this.device.Disconnected -= Device_Disconnected;
				this.device.UniqueIdentifierChanged -= Device_UUIDChanged;
				if (this.device is GateDevice)
				{
					((GateDevice)device).SimulationDeviceChanged -= DeviceNode_SimulationDeviceChanged;
				}
			}

			this.device = value;

			if (this.device != null)
			{
				this.device.Connected += Device_Connected;
				this.device.Disconnected += Device_Disconnected;
				this.device.UniqueIdentifierChanged += Device_UUIDChanged;
				if (device is GateDevice)
				{
					((GateDevice)device).SimulationDeviceChanged += DeviceNode_SimulationDeviceChanged;
				}
			}
		}

		/// <summary>
		/// Gets the device node device as a gate device.
		/// </summary>
		/// <returns>The gate device or <c>null</c>.</returns>
		public GateDevice GetGateDevice()
		{
			return this.GetDevice() as GateDevice;
		}

		/// <summary>
		/// Gets the node text.
		/// </summary>
		/// <value>Always <see cref="GetText"/></value>
		public override string Text
		{
			get { return this.GetText(); }
		}

		/// <summary>
		/// Gets or sets the scriptable object associated with this node.
		/// </summary>
		/// <value>If the underlying device is scriptable the device, otherwise null.</value>
		public Cognex.Designer.Scripting.Internal.IScriptableObject ScriptableObject
		{
			get 
			{ 
				if (this.device is ScriptableDevice)
				{
					ScriptableDevice dev = this.device as ScriptableDevice;
					return dev;
				}				
				return null;
			}
		}
		#endregion // Properties

		#region Constructor / destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DeviceNode"/> class.
		/// </summary>
		/// <param name="address">The device address.</param>
		public DeviceNode(DeviceAddress address)
		{
			settings = new DeviceStatusMonitor(address);
			Trace.Trace(Resources.DeviceNode_Id, settings.ToDisplayName());
			settings.DeviceChanged += DeviceStatusMonitor_DeviceChanged;
			// No device is set yet at this point, so no handle gets subscribed here. The
			// subscription follows once DeviceChanged delivers a device.
			UpdateHandleSubscription();
		}

		#endregion // Constructor / destructor

		#region Methods

		/// <summary>
		/// Executes the default action.
		/// </summary>
		public override void ExecuteDefaultAction()
		{
			if (this.settings.Device == null)
			{
				// This may show the parameter dialog. The editor opens only if the user confirmed
				// it and a device was actually created.
				this.ApplyFirstDriver();
				if (this.settings.Device != null)
				{
					DocumentManager.OpenEditor(this.settings.Device, "");
				}
			}
			else
			{
				DocumentManager.OpenEditor(this.settings.Device, "blah");
			}
		}

		/// <summary>
		/// Checks if the node can have children.
		/// </summary>
		/// <returns>Always <c>false</c></returns>
		public override bool CanHaveChildren()
		{
			return false;
		}

		/// <summary>
		/// Checks if the node can be deleted.
		/// </summary>
		/// <returns>Always <c>false</c></returns>
		public override bool CanDelete()
		{
			return false;
		}

		/// <summary>
		/// Called when the end of the renaming.
		/// </summary>
		public override void OnEndRename()
		{
			if (this.IsRenameValid && this.settings.Device != null)
			{
				Host.Register.ChangeComponentName(this.settings.Device, this.RenameTempText);
				this.Device_PropertyChangedInternal();
			}
		}

		/// <summary>
		/// Applies the first driver registered for the device category of the address.
		/// </summary>
		public void ApplyFirstDriver()
		{
			DeviceAddress address = this.settings.Address;
			string[] drivers = DriverAssociations.GetDrivers(address.DeviceCategory);
			// With no driver registered for the category, nothing happens.
			if (drivers.Length > 0)
			{
				ApplyDriver(drivers[0]);
			}
		}

		/// <summary>
		/// Lets the user configure the driver parameters and adds the device to the project.
		/// </summary>
		public void ApplyDriver(string tDriverId)
		{
			this.OnParametersClicked((DeviceAddress)this.settings.Address, tDriverId);
		}

		/// <summary>
		/// Removes the device from the project.
		/// </summary>
		public void RemoveFromProject()
		{
			if (this.device != null)
			{
				DeviceService.Instance.RemoveChild((IProjectComponent)this.device);
			}
			// The refresh is raised even when there was no device to remove.
			this.Device_PropertyChangedInternal();
		}

		/// <summary>
		/// Lets the user choose the simulation device of the gate device.
		/// </summary>
		public void EditSimulation()
		{
			if (this.GetGateDevice() == null)
				return;

			var dlg = new SimulationDialog();
			dlg.SetSimulationType(this.settings.Device.SimulationType);
			dlg.Owner = System.Windows.Application.Current.MainWindow;
			var result = dlg.ShowDialog();
			// ShowDialog returns bool?, so only an explicit OK applies. Cancel or closing the
			// window gives false.
			if (result == true)
			{
				this.GetGateDevice().SimulationDevice = dlg.GetSimulationDeviceName();
				this.Device_PropertyChangedInternal();
			}
		}

		/// <summary>
		/// Clears the simulation device of the gate device.
		/// </summary>
		public void ClearSimulation()
		{
			if (this.settings.Device != null && this.GetGateDevice() != null)
			{
				// An empty name clears the simulation device.
				this.GetGateDevice().SimulationDevice = "";
				this.Device_PropertyChangedInternal();
			}
		}

		/// <summary>
		/// Compares the node with another node, by the address order for device nodes.
		/// </summary>
		/// <param name="node">The node to compare with.</param>
		/// <returns>The comparison result.</returns>
		public override int CompareTo(IBaseNode node)
		{
			// Non-device nodes use the base ordering. So do two device nodes that both lack an
			// address.
			DeviceNode other = node as DeviceNode;
			if (other == null)
				return base.CompareTo(node);

			DeviceAddress otherAddress = other.settings.Address;
			DeviceAddress address = this.settings.Address;
			if (address == null && otherAddress == null)
				return base.CompareTo(node);

			// A missing address sorts as order 100. For example, order 3 against no address gives
			// 3 - 100 = -97, so the addressed node comes first.
			int order = (address != null) ? address.Order : 100;
			int otherOrder = (otherAddress != null) ? otherAddress.Order : 100;
			return order - otherOrder;
		}

		/// <summary>
		/// Checks whether the rename text is a valid new name.
		/// </summary>
		/// <returns><c>true</c> if the name is valid; otherwise <c>false</c>.</returns>
		protected override bool GetIsRenameValid()
		{
			// An empty name is rejected. A case-only change of the current text is accepted.
			// Without a device there is nothing registered to clash with.
			if (string.IsNullOrEmpty(this.RenameTempText))
				return false;
			if (this.RenameTempText.Equals(this.Text, StringComparison.OrdinalIgnoreCase))
				return true;
			IApplicationComponent component = this.GetDevice();
			if (component == null)
				return true;
			return ObjectRegister.IsRenameValid((Handle)component.Handle, this.RenameTempText);
		}

		/// <summary>
		/// Gets the node text.
		/// </summary>
		/// <returns>The node text.</returns>
		protected virtual string GetText()
		{
			// Text priority is device name, then address display name, then the monitor's own
			// string, which is also logged.
			if (this.settings.Device != null && this.device.Handle != null)
			{
				// While renaming, the bare short name is returned so the edit box starts without
				// the virtual-device suffix.
				if (this.IsRenaming)
					return this.settings.Device.Handle.ShortName;

				GateDevice gate = this.GetGateDevice();
				if (gate != null && gate.VirtualDevice != null)
					return gate.Handle.ShortName + string.Format(StringResources.GetString(338), gate.VirtualDevice.Handle.ShortName);

				return this.settings.Device.Handle.ShortName;
			}

			if (this.settings.Address != null)
				return this.settings.Address.DisplayName;

			Trace.Debug(StringResources.GetString(356));
			return this.settings.ToString();
		}

		/// <summary>
		/// Gets the name of the image.
		/// </summary>
		/// <returns>The name of the image.</returns>
		protected virtual ImageSource GetDeviceIcon()
		{
			if (this.settings.Device != null)
			{
				var gate = this.settings.Device as GateDevice;
				// Simulation takes precedence over connection state for the icon. Device icons are
				// size 24, address-only icons size 22, and null is returned when there is neither.
				if (gate != null && gate.SimulationEnabled)
				{
					return AssemblyResourceLoader.GetImage(StringResources.GetString(698), StringResources.GetString(640), 24);
				}
				if (this.settings.Device.IsConnected)
				{
					return AssemblyResourceLoader.GetImage(StringResources.GetString(756), StringResources.GetString(640), 24);
				}
				return AssemblyResourceLoader.GetImage(StringResources.GetString(814), StringResources.GetString(640), 24);
			}
			if (this.settings.Address != null)
			{
				return AssemblyResourceLoader.GetImage(StringResources.GetString(582), StringResources.GetString(640), 22);
			}
			return null;
		}

		/// <summary>
		/// Adds the device described by the content to the project and throws the connection exception if it could not connect.
		/// </summary>
		internal static void ImportDeviceContent(ProjectContent content)
		{
			// The device is added to the project before its connection state is checked. A failed
			// connection therefore still leaves it added, and then the stored exception is thrown.
			// The cast requires the created component to implement IDevice.
			IProjectComponent device = ProjectContentFactories.CreateInstance(content);
			DeviceService.Instance.AddChild(device);
			DeviceConnectionState state = DeviceService.Instance.Connections.GetDeviceConnectionState(((IDevice)device).UID);
			// A missing connection state is not treated as a failure.
			if (state != null)
			{
				if (!state.IsConnected && state.ConnectionException != null)
				{
					throw state.ConnectionException;
				}
			}
		}

		/// <summary>
		/// Ons the parameters clicked.
		/// </summary>
		private void OnParametersClicked(DeviceAddress address, string tDriverId)
		{
			var dlg = CreateAnchorDialog(address, tDriverId);
			dlg.Owner = System.Windows.Application.Current.MainWindow;
			dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			var result = dlg.ShowDialog();
			if (result == true)
			{
				// Only ArgumentException is shown to the user. Any other exception, including
				// other stored connection exception types, propagates to the caller.
				try
				{
					ProjectContent parameters = new ProjectContent();
					// Convert.ToString turns a null value into an empty string.
					parameters.ContentPath = Convert.ToString(dlg.Values[StringResources.GetString(188)]);
					parameters.ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(address.DeviceCategory, tDriverId));
					parameters.Content = dlg.Values;
					ImportDeviceContent(parameters);
					// The node is refreshed only after a successful import.
					this.Device_PropertyChangedInternal();
				}
				catch (ArgumentException ex)
				{
					System.Windows.MessageBox.Show(ex.Message, StringResources.GetString(200), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				}
			}
		}

		/// <summary>
		/// Creates a parameter configuration dialog based on an address 
		/// </summary>
		/// <param name="address">Address to get parameters from</param>
		/// <param name="tDriverId">Driver id</param>
		/// <returns></returns>
		private static ParameterConfigurationDialog CreateAnchorDialog(DeviceAddress address, string tDriverId)
		{
			//Fetch the required parameters and their links for the driver
			var parameters = DriverAssociations.GetRequiredParameters(address.DeviceCategory, tDriverId);
			var parametersLinks = DriverAssociations.GetParametersLinks(address.DeviceCategory, tDriverId);

			//If there is an override value saved for a parameter, it is used instead of the default value.
			foreach (Parameter option in parameters)
			{
				if (option.EditorName != null && option.EditorName.Equals(StringResources.GetString(214), StringComparison.OrdinalIgnoreCase))
				{
					option.EditorOptions = new object[] { StringResources.GetString(226) };
				}
				// A value saved on the address replaces the parameter's default. This changes the
				// Parameter objects returned by DriverAssociations.
				if (address.ExtendedParameters.ContainsKey(option.Id))
				{
					option.DefaultValue = address.ExtendedParameters[option.Id];
				}
			}

			var result = new ParameterConfigurationDialog();
			result.SetParameters(parameters, parametersLinks);
			return result;
		}

		/// <summary>
		/// Gets the container node from a node.
		/// </summary>
		private static ContainerNode GetContainerNode(IBaseNode node)
		{
			// Walks up the parents until it finds a ContainerNode. The node must be a
			// ContainerNode or have one among its ancestors; otherwise the walk reaches a null
			// parent and throws.
			ContainerNode container = node as ContainerNode;

			if (container != null)
				return container;
			else
				return GetContainerNode(node.Parent);
		}

		/// <summary>
		/// Handles the DeviceChanged event of the device settings.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void DeviceStatusMonitor_DeviceChanged(object sender, EventArgs e)
		{
			// As long as either an address or a device remains, the node stays and is refreshed.
			// With neither, it is taken out and added again through its container node.
			if (this.settings.Address != null || this.settings.Device != null)
			{
				this.UpdateDevice();
			}
			else
			{
				this.Remove();
				GetContainerNode(this).AddChildNode(this);
			}
		}

		/// <summary>
		/// Takes over the device of the settings and refreshes the node.
		/// </summary>
		private void UpdateDevice()
		{
			// The device is swapped first so that the event handlers and the handle subscription
			// follow the new device before the refresh.
			this.SetDevice(this.settings.Device);
			this.Device_PropertyChangedInternal();
		}

		/// <summary>
		/// Handles the NameChanged event of the device handle.
		/// </summary>
		private void DeviceNode_NameChanged(object sender, NameChangedEventArgs e)
		{
			this.OnPropertyChanged(StringResources.GetString(244));
			ReOrderThisNode();
		}

		/// <summary>
		/// Handles the Connected event of the Device control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void Device_Connected(object sender, EventArgs e)
		{
			Device_PropertyChangedInternal();
		}

		/// <summary>
		/// Handles the Disconnected event of the Device control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void Device_Disconnected(object sender, EventArgs e)
		{
			Device_PropertyChangedInternal();
		}

		/// <summary>
		/// Handles the UUIDChanged event of the Device control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void Device_UUIDChanged(object sender, EventArgs e)
		{
			Device_PropertyChangedInternal();
		}

		/// <summary>
		/// Handles the SimulationDeviceChanged event of the Device control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void DeviceNode_SimulationDeviceChanged(object sender, EventArgs e)
		{
			Device_PropertyChangedInternal();
		}

		/// <summary>
		/// Reorders the node in its parent's child collection.
		/// </summary>
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "<Pending>")]
		private void ReOrderThisNode()
		{
			var deviceGroupNode = this.Parent as DeviceGroupNode;
			if (deviceGroupNode != null)
			{
				deviceGroupNode.ReOrderChild(this);
			}
		}

		/// <summary>
		/// This function handles changing the Handle if the device may have been changed.
		/// </summary>
		private void UpdateHandleSubscription()
		{
			// This runs on every refresh. The old handler is detached first so repeated calls
			// never stack duplicate NameChanged handlers.
			if (this.deviceHandle != null)
			{
				this.deviceHandle.NameChanged -= DeviceNode_NameChanged;
			}
			if (this.GetDevice() != null)
			{
				// The stored handle follows the device and is cleared when no device is set.
				this.deviceHandle = (Handle)this.GetDevice().Handle;
			}
			else
			{
				this.deviceHandle = null;
			}
			if (this.deviceHandle != null)
			{
				// subscribe to handle
				this.deviceHandle.NameChanged += DeviceNode_NameChanged;
			}
		}

		/// <summary>
		/// Device_PropertyChangedInternal
		/// </summary>
		private void Device_PropertyChangedInternal()
		{
			// The subscription is refreshed first because the device or its handle may have been
			// replaced. Reordering follows the text notification so the new name is used for
			// placement.
			UpdateHandleSubscription();
			this.OnPropertyChanged(StringResources.GetString(244));
			this.ReOrderThisNode();
			this.OnPropertyChanged(StringResources.GetString(878));
			this.OnPropertyChanged(StringResources.GetString(890));
			this.OnPropertyChanged(StringResources.GetString(916));
		}

		/// <summary>
		/// Gets the description text.
		/// </summary>
		/// <returns></returns>
		protected virtual string GetDescriptionText()
		{
			string text;
			text = "";
			// The description is empty without a device and handle. Trim drops the trailing
			// newline.
			if (this.device != null && this.device.Handle != null)
			{
				PropertyInfo[] props = this.GetDevice().GetType().GetProperties();
				var propertiesToShow = from p in props where IsSaved(p) select p;
				text = text + StringResources.GetString(530) + this.GetDevice().Handle.ShortName + Environment.NewLine;
				text = text + StringResources.GetString(546) + this.GetDevice().GetType().Name + Environment.NewLine;
				// Properties are listed in name order so the text is stable between reads.
				foreach (var property in propertiesToShow.OrderBy(p => p.Name))
				{
					// Indexers would need index arguments; GetValue with null would throw for
					// them.
					if (property.GetIndexParameters().Length != 0) continue;
					if (property.Name.Equals(StringResources.GetString(188), StringComparison.OrdinalIgnoreCase)) continue;
					text = text + property.Name + StringResources.GetString(562);
					object propValue = property.GetValue(this.device, null);
					if (propValue != null)
					{
						text += propValue.ToString();
					}
					else
					{
						text += StringResources.GetString(570);
					}
					text += Environment.NewLine;
				}
			}
			return text.Trim();
		}

		/// <summary>
		/// Determines whether the specified object is saved.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <returns>
		///   <c>true</c> if [is saved] [the specified object]; otherwise, <c>false</c>.
		/// </returns>
		private static bool IsSaved(PropertyInfo info)
		{
			// Only properties marked with SavedAttribute (inherited attributes count) whose type
			// is primitive or string qualify. Enums, decimal and DateTime are not primitive, so
			// they are excluded.
			bool o;
			bool d;
			if (info.PropertyType.IsPrimitive)
			{
				o = true;
			}
			else
			{
				o = info.PropertyType == typeof(string);
			}
			d = info.GetCustomAttributes(typeof(SavedAttribute), true).Any();
			if (d)
			{
				return o;
			}
			return false;
		}

		#endregion // Methods
	}
}
