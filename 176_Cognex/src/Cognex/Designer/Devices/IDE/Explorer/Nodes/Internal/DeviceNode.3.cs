/*
 * Shows one device as a node in the device explorer tree. Its text, icon and tooltip come from a
 * status monitor that may hold a live device, only an address, or both. The Device setter hooks
 * the node to the device's connection, identifier, simulation and property-change events, and
 * those handlers mostly lead to RefreshProperties, which re-subscribes to the handle's rename
 * event and raises change notifications so the tree redraws. Connecting builds project content
 * from the address or from a parameter dialog and adds it to the project container. When the
 * monitor loses both address and device, the node removes itself from the nearest explorer
 * ancestor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE.Controls.Internal;
using DeviceExplorer2;
using DeviceSelection;

namespace Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal
{
	/// <summary>
	/// Holds a <see cref="Cognex.Designer.Devices.IDevice"/>.
	/// </summary>
	public partial class DeviceNode : ExplorerBaseNode, INodeWithScripts
	{
		/// <summary>
		/// Initializes the <see cref="Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal.DeviceNode"/> type.
		/// </summary>
		static DeviceNode()
		{
			// The logger is static, so all nodes share it; the static constructor sets it once for
			// the type.
			logger = LogManager.GetLogger(typeof(DeviceNode));
		}

		#region Class members
		/// <summary>
		/// Gets or sets the <see cref="IDevice"/> associated with this node.
		/// </summary>
		public IDevice Device
		{
			get { return device; }
			
			// A synchronized instance member locks on the node itself, so two threads cannot
			// interleave the unsubscribe and subscribe steps below; the getter takes no lock.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// Assigning the device already held does nothing, so handlers are not attached a
				// second time.
				if (device != value)
				{
					// The previous device is unhooked first, so it no longer raises refreshes for
					// a node that has stopped showing it.
					if (device != null)
					{
                        device.Connected -= OnDeviceConnected;
                        device.Disconnected -= OnDeviceDisconnected;
                        device.UniqueIdentifierChanged -= OnDeviceUniqueIdentifierChanged;

                        // Only a GateDevice raises SimulationDeviceChanged, and only devices that
                        // implement INotifyPropertyChanged raise PropertyChanged; other devices
                        // skip those subscriptions.
                        if (device is GateDevice)
                            ((Devices.Internal.GateDevice)device).SimulationDeviceChanged -= new EventHandler(OnSimulationDeviceChanged);

                        if (device is INotifyPropertyChanged)
                            ((INotifyPropertyChanged)device).PropertyChanged -= OnDevicePropertyChanged;
					}

					device = value;

					if (device != null)
					{
                        device.Connected += OnDeviceConnected;
                        device.Disconnected += OnDeviceDisconnected;
						device.UniqueIdentifierChanged += OnDeviceUniqueIdentifierChanged;

                        if (device is GateDevice)
                            ((Devices.Internal.GateDevice)device).SimulationDeviceChanged += new EventHandler(OnSimulationDeviceChanged);

                        if (device is INotifyPropertyChanged)
                            ((INotifyPropertyChanged)device).PropertyChanged += OnDevicePropertyChanged;
					}
				}
			}
		}
		/// <summary>
		/// Maps device property names onto node properties. Status refreshes both Status and
		/// Device. IsCorrectModel refreshes only Icon, because GetDeviceIcon picks its overlay from
		/// that flag. Any other name refreshes Device.
		/// </summary>
		private void OnDevicePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Status")
			{
                OnPropertyChanged("Status");
                OnPropertyChanged("Device");
			}
            else if (e.PropertyName == "IsCorrectModel")
                OnPropertyChanged("Icon");
            else
                OnPropertyChanged("Device");
		}

		/// <summary>
		/// Gets the simulation device.
		/// </summary>
		public Devices.Internal.GateDevice GateDevice
		{
			// Null when no device is held or the device is not a GateDevice, so callers test it
			// before use.
			get { return device as Devices.Internal.GateDevice;  }
		}

		/// <summary>
		/// Gets the unique identifier of the device.
		/// </summary>
		public string UID
		{
			// The address UID takes precedence over the device UID, and an empty string is
			// returned when there is no monitor or when it has neither.
			get
			{
				if (statusMonitor == null)
					return string.Empty;

				if (statusMonitor.Address != null)
					return statusMonitor.Address.UID;

				if (statusMonitor.Device != null)
					return statusMonitor.Device.UID;

				return string.Empty;
			}
		}
		#endregion
		#region ExplorerBaseNode members

		/// <summary>
		/// Gets a description of the device.
		/// </summary>
		public override string Description
		{
            get 
			{ 
				return GetDescriptionText(); 
			}
		}

		/// <summary>
		/// Gets the icon for the device.
		/// </summary>
		public override ImageSource Icon
		{
			get { return GetDeviceIcon(); }
		}

		/// <summary>
		/// Gets the name of the device.
		/// </summary>
		public override string Text
		{
			get { return GetText(); }
		}

		/// <summary>
		/// Gets whether the device name can be changed.
		/// </summary>
		public override bool ShowRename
		{
			// Rename is always offered, but CanRename enables it only when the monitor holds a
			// live device.
			get { return true; }
		}

		/// <summary>
		/// Gets whether the node can be renamed.
		/// </summary>
		public override bool CanRename
		{
			get { return statusMonitor.Device != null; }
		}
		#endregion
		#region Virtual methods

		/// <summary>
		/// Gets the text of the node.
		/// </summary>
		/// <returns>The node text.</returns>
        protected virtual string GetText()
        {
            // For a gate device with a virtual device, the text is the gate's short name followed
            // by the controller resource text formatted with the virtual device's short name.
            // While renaming, the plain short name is returned so the edit box does not hold that
            // tag.
            if (statusMonitor.Device != null && device.Handle != null)
            {
                if (IsRenaming)
                    return statusMonitor.Device.Handle.ShortName;
                //If this is a gate device, add tag
                else if (GateDevice != null && GateDevice.VirtualDevice != null)
                    return GateDevice.Handle.ShortName + string.Format(Cognex.Designer.Devices.IDE.Properties.Resources.ControllerText, GateDevice.VirtualDevice.Handle.ShortName);
                else
                    return statusMonitor.Device.Handle.ShortName;
            }
			else if (statusMonitor.Address != null)
				return statusMonitor.Address.DisplayName;
            else
            {
                // With neither a device nor an address, the text falls back to the monitor's own
                // ToString.
                logger.Debug("Device node has no device and no device address");
                return statusMonitor.ToString();
            }
        }


		/// <summary>
		/// Gets the icon of the device.
		/// </summary>
		/// <returns>The device icon.</returns>
		protected virtual ImageSource GetDeviceIcon()
		{
			// Any exception while building the icon yields a null icon instead of reaching the
			// tree.
			try
			{
				// Without a live device, the icon is taken from the driver type picked by the
				// address category and default driver name, falling back to the unknown icon at
				// size 24.
				if (statusMonitor.Device == null)
				{
					if (statusMonitor.Address == null)
						return null;

					// could not get device, try via driver type
					Type driverType = DriverAssociations.GetDriverType(statusMonitor.Address.DeviceCategory, statusMonitor.Address.DefaultDriverName);
					
					return AssemblyResourceLoader.GetIconFor(driverType) as ImageSource ?? AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Devices.IDE;component/Resources/unknown.ico"), 24);
				}
				else
				{
					// The icon registered for the device's runtime type is the starting point. It
					// is replaced by the icon provider's icon when the factory returns a provider,
					// and a factory failure is treated as having no provider.
					ImageSource baseIcon = AssemblyResourceLoader.GetIconFor(statusMonitor.Device.GetType());

					IIconProvider iconProvider = null;
					try 
					{
						iconProvider = (IIconProvider)iconProviderFactory.GetIconProvider(statusMonitor.Device);
					}
					catch (Exception) { }

					if (iconProvider != null)
					{
						baseIcon = (ImageSource)iconProvider.GetIcon();
					}

					// When neither source gives an icon, a fixed icon is used without overlay,
					// chosen in this order: simulation for a gate device with simulation enabled,
					// then connected, then disconnected.
					if (baseIcon == null)
					{
						GateDevice virtualDevice = statusMonitor.Device as GateDevice;

						if (virtualDevice != null && virtualDevice.SimulationEnabled)
							return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Devices.IDE;component/Resources/simulation.ico"), 24);

						if (statusMonitor.Device.IsConnected)
							return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Devices.IDE;component/Resources/device_connected.ico"), 24);

						return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Devices.IDE;component/Resources/device_disconnected.ico"), 24);
					}

					// A provider that reports no overlay support gets its icon back unchanged.
					if (iconProvider != null && iconProvider.IsOverlaySupported == false)
						return baseIcon;

					// Disconnected is checked before the model flag. So a disconnected device
					// always gets the disconnected overlay, and a connected one gets one of two
					// overlays depending on IsCorrectModel.
					if (!Device.IsConnected)
						return OverlayedImage.CreateOverlayImage(baseIcon, new BitmapImage(new Uri("pack://application:,,,/Cognex.Designer.Devices.IDE;component/Resources/disconnected.ico")));
					if (Device.IsCorrectModel)
                        return OverlayedImage.CreateOverlayImage(baseIcon, new BitmapImage(new Uri("pack://application:,,,/Cognex.Designer.Devices.IDE;component/Resources/siml2_nolines2.ico")));
					
					return OverlayedImage.CreateOverlayImage(baseIcon, new BitmapImage(new Uri("pack://application:,,,/Cognex.Designer.Devices.IDE;component/Resources/siml2.ico")));
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

        /// <summary>
        /// Gets the description of the device.
        /// </summary>
        /// <returns>The description.</returns>
        protected virtual string GetDescriptionText()
        {
            // The device's own description is used unless the device does not implement
            // IDeviceDescription or returns null or empty; then the default description is built.
            string manualDescription = null;

            if (this.Device is IDeviceDescription)
            {
                manualDescription = ((IDeviceDescription)this.Device).Description;
            }

            if (String.IsNullOrEmpty(manualDescription))
            {
                manualDescription = GetDefaultDescription(this.Device);
            }

            return manualDescription;
        }

        /// <summary>
        /// Returns the default description of the device
        /// </summary>
        /// <param name="device">The device reference</param>
        /// <returns>A description</returns>
        protected static string GetDefaultDescription(IDevice device)
        {
            // A tooltip from the discovery provider wins. Otherwise the text is a name line and a
            // type line, followed by one line per saved simple property.
            if (device != null && device.Handle != null)
            {
                string discoveryTooltip = ExplorerBaseNode.GetTooltipFromProvider(device);

                if (discoveryTooltip != null)
                {
                    return discoveryTooltip;
                }


                // Use the saved simple properties of the device as a default
                string description = "";

                // GetProperties returns public properties; only those of primitive, string or enum
                // type that carry SavedAttribute, inherited or not, are kept, and they are sorted
                // by name so the lines keep a stable order.
                IEnumerable<PropertyInfo> properties = device
                    .GetType().GetProperties()
                    .Where(p => p.PropertyType.IsPrimitive || p.PropertyType == typeof(string) || p.PropertyType.IsEnum)
                    .Where(p => p.GetCustomAttributes(typeof(SavedAttribute), true).Any())
                    .OrderBy(p => p.Name);

                description += Cognex.Designer.Devices.IDE.Properties.Resources.Name + device.Handle.ShortName + Environment.NewLine;
                description += Cognex.Designer.Devices.IDE.Properties.Resources.Type + device.GetType().Name + Environment.NewLine;

                foreach (PropertyInfo property in properties)
                {
                    // Indexers are skipped because reading them with no index arguments would
                    // throw.
                    if (property.GetIndexParameters().Length != 0)
                        continue;

                    // Name is skipped because the name line already shows the short name. Example:
                    // saved properties Timeout = 500 and Mode = Fast give "Mode: Fast" then
                    // "Timeout: 500" after the Name and Type lines.
                    if (property.Name.Equals("Name", StringComparison.OrdinalIgnoreCase))
                        continue;

                    description += property.Name + ": ";

                    object value = property.GetValue(device, null);

                    if (value != null)
                        description += value.ToString();
                    else
                        description += "null";

                    description += Environment.NewLine;
                }

                // Trim drops the newline after the last line.
                return description.Trim();
            }
            else
            {
                // A null device, or one without a handle, gives an empty description.
                return String.Empty;
            }
        }

		#endregion
            
		#region Methods

		/// <summary>
		/// Opens the device properties window.
		///	</summary>
		protected override void ExecuteOpenProperties()
		{
			// The properties window is opened for the status monitor, not the device, so it also
			// works for a node that has only an address.
			projectBrowser.OpenWindow(statusMonitor);
		}

		/// <summary>
		/// Adds the device, opening the connection configuration dialog when needed.
		/// </summary>
		private void Connect(DeviceAddress address, string connectionType)
		{
			// When the driver's connection option is RequireConfiguration, the content is built
			// straight from the address with no dialog. The path comes from the display name made
			// safe by ObjectRegister, and the content from the address's ExtendedParameters. Every
			// other option goes through the dialog.
			if (DriverAssociations.GetConnectionOptions(DriverAssociations.GetDriverType(address.DeviceCategory, connectionType)).SupportedConnectionOptions == DriverConnectionOptions.ConnectOptions.RequireConfiguration)
			{
				ProjectContent content = new ProjectContent()
				{
					ContentPath = Convert.ToString(ObjectRegister.ConvertToSafeName(address.DisplayName)),
					ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(address.DeviceCategory, connectionType)),
					Content = address.ExtendedParameters
				};

				AddDeviceToProject(projectContainer, content);
			}
			else
			{
				ParameterConfigurationDialog dlg = GetConfigurationDialog(address, connectionType);

				// A null or false result means the dialog was cancelled, and nothing is added.
				bool? confirm = WindowManager.ShowCenteredDialog(dlg);

				if (confirm == true)
				{
					try
					{
						// The dialog's Name value becomes the content path, and all dialog values
						// become the content.
						ProjectContent content = new ProjectContent()
						{
							ContentPath = Convert.ToString(dlg.Values["Name"]),
							ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(address.DeviceCategory, connectionType)),
							Content = dlg.Values
						};

						AddDeviceToProject(projectContainer, content);
						RefreshProperties();
					}
					catch (ArgumentException argEx)
					{
						// Only an ArgumentException is caught and shown as an error box; other
						// exceptions propagate to the caller.
						System.Windows.MessageBox.Show(argEx.Message, Cognex.Designer.Devices.IDE.Properties.Resources.Error, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
					}
				}
			}
		}

		/// <summary>
		/// Retrieves the configuration dialog.
		/// </summary>
		/// <param name="address">The device address to configure.</param>
		/// <param name="connectionType">The connection type.</param>
		/// <returns>The <see cref="Cognex.Designer.IDE.Controls.Internal.ParameterConfigurationDialog"/> used to configure the connection.</returns>
		private static ParameterConfigurationDialog GetConfigurationDialog(DeviceAddress address, string connectionType)
		{
			// An IP address editor gets the port-entry option. Any parameter whose Id appears in
			// the address's extended parameters takes that value as its default, so the dialog
			// opens prefilled.
			Parameter[] requiredParameters = DriverAssociations.GetRequiredParameters(address.DeviceCategory, connectionType);
			ParameterLink[] paramLinks = DriverAssociations.GetParametersLinks(address.DeviceCategory, connectionType);

			foreach (Parameter param in requiredParameters)
			{
				if (String.Equals(param.EditorName, "IpAddress", StringComparison.OrdinalIgnoreCase))
				{
					param.EditorOptions = new object[] { "allowPortEntry" };
				}

                if (address.ExtendedParameters.ContainsKey(param.Id))
                {
                    param.DefaultValue = address.ExtendedParameters[param.Id];
                }
            }

            ParameterConfigurationDialog dlg = new Cognex.Designer.IDE.Controls.Internal.ParameterConfigurationDialog();
			dlg.SetParameters(requiredParameters, paramLinks);

			return dlg;
		}
		
		/// <summary>
		/// Connects to an explicit device.
		/// </summary>
        public void Connect(string connectionType)
        {
            // Uses the monitor's current address with the caller's chosen connection type.
            DeviceAddress address = statusMonitor.Address;

            Connect(address, connectionType);
        }

		/// <summary>
		/// Connects to the device using the first connection method
		/// </summary>
		public void Connect()
		{
            // The first driver listed for the address category is used, and nothing happens when
            // the list is empty.
            string[] drivers = (string[])DriverAssociations.GetDrivers(statusMonitor.Address.DeviceCategory);

            if (drivers.Length > 0)
			{
                Connect(drivers[0]);
			}
		}

        private void UpdateDeviceFromMonitor()
        {
            // Going through the Device setter moves the event subscriptions to the monitor's
            // device before the refresh.
            this.Device = statusMonitor.Device;
            RefreshProperties();
        }

        /// <summary>
        /// Disconnects from the device.
        /// </summary>
        public void Disconnect()
        {
            if (device != null)
            {
                // The device component is removed from the project container, and the refresh runs
                // whether or not a device was held.
                projectContainer.RemoveChild((IProjectComponent)device);
            }

            RefreshProperties();
        }

        #endregion

        /// <summary>
        /// Adds the device specified to the project.
        /// </summary>
        internal static void AddDeviceToProject(DeviceService service, ProjectContent content)
        {
            // The component is created from the content and added before its connection state is
            // checked. A stored connection exception is thrown only when a state exists and is not
            // connected, so on that throw the component is already in the container.
            IProjectComponent component = ProjectContentFactories.CreateInstance(content);

            service.AddChild(component);

            DeviceConnectionState state = service.Connections.GetDeviceConnectionState(((IDevice)component).UID);

            if (state != null && !state.IsConnected)
            {
                if (state.ConnectionException != null)
                {
                    throw (state.ConnectionException);
                }
            }
        }

        /// <summary>
        /// Opens a dialog to select the simulation device.
        /// </summary>
        public void SelectSimulationDevice()
        {
            // Only gate devices have a simulation device. The dialog is limited to the device's
            // simulation type, and on OK the chosen type becomes the gate's SimulationDevice.
            if (GateDevice == null)
                return;

            DeviceSelectionDialog dlg = new DeviceSelectionDialog();
            dlg.SetSimulationType(statusMonitor.Device.SimulationType);

            bool? res = WindowManager.ShowCenteredDialog(dlg);

            if (res == true)
            {
                GateDevice.SimulationDevice = dlg.GetGateDeviceType();
                RefreshProperties();
            }
        }

        /// <summary>
        /// Clears the simulation device if any.
        /// </summary>
        public void ClearSimulationDevice()
        {
            if (statusMonitor.Device == null)
                return;

            if (GateDevice == null)
                return;

            // An empty string clears the simulation device on the gate.
            GateDevice.SimulationDevice = "";
            RefreshProperties();
        }

        #region Event handlers

        private void OnStatusMonitorChanged(object sender, EventArgs e)
        {
            // A monitor with neither address nor device means the node is gone. It removes itself,
            // then is detached from the nearest explorer ancestor; otherwise it takes over the
            // monitor's current device.
            if (statusMonitor.Address == null && statusMonitor.Device == null)
            {
                Remove();
                GetExplorerNode(this).RemoveNode(this);
            }
            else
            {
                UpdateDeviceFromMonitor();
            }
        }

        /// <summary>
        /// Climbs Parent recursively, starting with the node passed in, until it reaches a
        /// DeviceExplorerNode.
        /// </summary>
        private static DeviceExplorerNode GetExplorerNode(IBaseNode node)
        {
            if (node is DeviceExplorerNode)
                return (DeviceExplorerNode)node;

            return GetExplorerNode(node.Parent);
        }

        /// <summary>
        /// A handle rename changes the displayed text, so Text and Device are raised.
        /// </summary>
        private void OnHandleNameChanged(object sender, NameChangedEventArgs e)
        {
            OnPropertyChanged("Text");
            OnPropertyChanged("Device");
        }

        /// <summary>
        /// Connection state selects the icon and its overlay, so connect and disconnect refresh
        /// every property.
        /// </summary>
        private void OnDeviceConnected(object sender, EventArgs e)
        {
            RefreshProperties();
        }

        private void OnDeviceDisconnected(object sender, EventArgs e)
        {
            RefreshProperties();
        }

        private void OnSimulationDeviceChanged(object sender, EventArgs e)
        {
            RefreshProperties();
        }

        private void OnDeviceUniqueIdentifierChanged(object sender, EventArgs e)
        {
            RefreshProperties();
        }

        private void UpdateHandleSubscription()
        {
            // The old handle is unhooked before the current one is hooked, so only one handle's
            // NameChanged reaches this node.
            if (handle != null)
                handle.NameChanged -= OnHandleNameChanged;

            // When the device is null no handle stays subscribed.
            handle = this.Device != null ? this.Device.Handle : null;

            if (handle != null)
                handle.NameChanged += OnHandleNameChanged;
        }

        private void RefreshProperties()
        {
            // The handle subscription is updated first, so later renames of the current handle
            // raise Text.
            UpdateHandleSubscription();
            OnPropertyChanged("Text");
            OnPropertyChanged("Icon");
            OnPropertyChanged("Status");
            OnPropertyChanged("Device");
        }

        #endregion

        #region ExplorerBaseNode Members

        /// <summary>
        /// Gets whether the node can have child nodes.
        /// </summary>
        /// <returns><b>False</b>; to avoid computing the child nodes.</returns>
        public override bool CanHaveChildren()
        {
            return false;
        }

        /// <summary>
        /// Gets whether the node can be deleted.
        /// </summary>
        /// <returns><b>False</b>.</returns>
        public override bool CanDelete()
        {
            return false;
        }

        /// <summary>
        /// Performs the default action.
        /// </summary>
        /// <remarks>Connects to the device if needed, then opens it.</remarks>
        public override void ExecuteDefaultAction()
        {
            // After Connect the monitor's device is read again, and the editor opens only if a
            // device is present by then; a cancelled dialog or an empty driver list leaves nothing
            // to open.
            if (statusMonitor.Device == null)
            {
                Connect();
            }

            if (statusMonitor.Device != null)
            {
                Locator.Current.GetInstance<IDocumentManager>()
                                                  .OpenEditor(statusMonitor.Device, "");
            }
        }

        /// <summary>
        /// Compares the node with another node, by address order and then by display name.
        /// </summary>
        public override int CompareTo(IBaseNode other)
        {
            // Nodes of other types, or two nodes that both lack an address, use the base
            // comparison.
            DeviceNode otherNode = other as DeviceNode;

            if (otherNode == null)
                return base.CompareTo(other);

            DeviceAddress otherAddress = otherNode.statusMonitor.Address;
            DeviceAddress address = statusMonitor.Address;

            if (address == null && otherAddress == null)
                return base.CompareTo(other);

            // A missing address counts as order 100. Example: orders 2 and 5 give -3; order 0
            // against a missing address gives 0 - 100 = -100, so the addressed node sorts first.
            int order = address != null ? address.Order : 100;
            int otherOrder = otherAddress != null ? otherAddress.Order : 100;

            // Only when both orders are 0 do display names decide.
            if (order != 0 || otherOrder != 0)
                return order - otherOrder;

            if (address == null || otherAddress == null)
                return 0;

            return address.DisplayName.CompareTo(otherAddress.DisplayName);
        }

		#region Rename

		/// <summary>
		/// Applies the rename process to the control
		/// </summary>
        public override void OnEndRename()
        {
            // A rename is applied only with a live device and a valid new name. The register
            // changes the component's name, then the refresh shows it.
            if (statusMonitor.Device == null)
                return;

            if (IsRenameValid == false)
				return;

            Host.Register.ChangeComponentName(statusMonitor.Device, RenameTempText);
            RefreshProperties();
		}

		/// <summary>
		/// Validates if If is safe to rename the DeviceNode.
		/// </summary>
		/// <returns><b>False</b> if there exists a project component with the same name; <b>True</b> otherwise.</returns>
        protected override bool GetIsRenameValid()
		{
			string message = null;
			
			// A device that is not an IApplicationComponent is always accepted. Otherwise the
			// object register checks the new name and fills the message, which is stored as
			// RenameErrorMessage, null included.
			var handle = Device as IApplicationComponent;

			if (handle == null)
				return true;
			
			bool result = ObjectRegister.IsRenameValid(objectRegister, handle.Handle, RenameTempText, ref message);
			this.RenameErrorMessage = message;
			
            return result;
		}
		#endregion
		#endregion
	}
}
