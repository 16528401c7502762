/*
 * Tracks one device entry of the device explorer tree by wrapping a DeviceStatusMonitor. The node
 * follows the monitor's DeviceChanged event to keep a bound IDevice and that device's name handle
 * subscribed. Device events such as connect, disconnect, UID change, simulation change and
 * property changes are turned into property-change notifications through RefreshNode. Text,
 * Description and Icon are computed on each read, from the monitor's device or, when no device
 * exists yet, from its address. When the monitor reports neither an address nor a device, the node
 * drops all subscriptions and removes itself from the tree.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Internal.Windows;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
using DeviceExplorerNodes;
using DeviceSelection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DeviceExplorer
{
	internal class DeviceExplorerNode : ExplorerBaseNode, INodeWithScripts
	{
		private readonly DeviceService deviceService;
		private readonly DeviceStatusMonitor statusMonitor;
		private readonly IDocumentManager documentManager;
		private readonly IRegister register;
		private readonly IIconProviderFactory iconProviderFactory;
		private readonly IDeviceConfigurationWindowProvider configurationWindowProvider;
		/// <summary>
		/// The device whose events are currently subscribed. It changes only through SetDevice, so
		/// the handlers always follow the value held here.
		/// </summary>
		private IDevice device;
		/// <summary>
		/// The handle whose NameChanged event is subscribed. It is kept in step with the bound
		/// device by UpdateHandleSubscription.
		/// </summary>
		private Handle handle;
		private static readonly Cognex.Diagnostics.Logging.ILogger Logger = Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof(DeviceExplorerNode));
		/// <summary>
		/// Only statusMonitor is checked for null, before the trace call dereferences it. The other
		/// dependencies are stored as given. UpdateDevice binds the monitor's current device and
		/// raises the first refresh before Subject is assigned.
		/// </summary>
		public DeviceExplorerNode(DeviceService deviceService, DeviceStatusMonitor statusMonitor, IDocumentManager documentManager, IDevEnvModeProvider modeProvider, IRegister register, IIconProviderFactory iconProviderFactory, IDeviceConfigurationWindowProvider configurationWindowProvider) : base(modeProvider, register)
		{
			if (statusMonitor == null)
			{
				throw new ArgumentNullException(StringTable.chhsGqSSWp(1280));
			}
			Logger.Trace(StringTable.chhsGqSSWp(1308), statusMonitor.ToDisplayName());
			this.deviceService = deviceService;
			this.statusMonitor = statusMonitor;
			this.documentManager = documentManager;
			this.register = register;
			this.iconProviderFactory = iconProviderFactory;
			this.configurationWindowProvider = configurationWindowProvider;
			// This subscription stays until OnDeviceChanged sees an empty monitor. Only then is it
			// removed.
			this.statusMonitor.DeviceChanged += OnDeviceChanged;
			UpdateDevice();
			base.Subject = this.statusMonitor;
		}
		[System.Runtime.CompilerServices.SpecialName]
		public IDevice GetDevice()
		{
			return device;
		}
		/// <summary>
		/// Runs under a lock on this instance. Passing the same reference returns early, so
		/// handlers are never attached twice. The old device's handlers are detached before the
		/// swap, so a replaced device no longer refreshes this node. Passing null only detaches.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[System.Runtime.CompilerServices.SpecialName]
		public void SetDevice(IDevice newDevice)
		{
			if (device == newDevice)
			{
				return;
			}
			if (device != null)
			{
				device.Connected -= OnDeviceConnected;
				device.Disconnected -= OnDeviceDisconnected;
				device.UniqueIdentifierChanged -= OnUniqueIdentifierChanged;
				if (device is GateDevice)
				{
					(device as GateDevice).SimulationDeviceChanged -= OnSimulationDeviceChanged;
				}
				if (device is INotifyPropertyChanged)
				{
					(device as INotifyPropertyChanged).PropertyChanged -= OnDevicePropertyChanged;
				}
			}
			device = newDevice;
			if (device != null)
			{
				device.Connected += OnDeviceConnected;
				device.Disconnected += OnDeviceDisconnected;
				device.UniqueIdentifierChanged += OnUniqueIdentifierChanged;
				if (device is GateDevice)
				{
					(device as GateDevice).SimulationDeviceChanged += OnSimulationDeviceChanged;
				}
				if (device is INotifyPropertyChanged)
				{
					(device as INotifyPropertyChanged).PropertyChanged += OnDevicePropertyChanged;
				}
			}
		}
		/// <summary>
		/// Translates device property names into node notifications. One specific name is re-raised
		/// under itself together with the general notification that every other name raises. A
		/// second specific name raises only one different node property.
		/// </summary>
		private void OnDevicePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == StringTable.chhsGqSSWp(1362))
			{
				OnPropertyChanged(StringTable.chhsGqSSWp(1362));
				base.OnPropertyChanged(StringTable.chhsGqSSWp(1388));
				return;
			}
			if (e.PropertyName == StringTable.chhsGqSSWp(1406))
			{
				base.OnPropertyChanged(StringTable.chhsGqSSWp(1438));
				return;
			}
			base.OnPropertyChanged(StringTable.chhsGqSSWp(1388));
		}
		[System.Runtime.CompilerServices.SpecialName]
		public GateDevice GetGateDevice()
		{
			return GetDevice() as GateDevice;
		}
		public override string Description
		{
			get
			{
				return GetDescriptionText();
			}
		}
		public override ImageSource Icon
		{
			get
			{
				return GetDeviceIcon();
			}
		}
		public override string Text
		{
			get
			{
				return GetText();
			}
		}
		public override bool ShowRename
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// ShowRename is always true, so the rename command is shown but is enabled only once the
		/// monitor has a device.
		/// </summary>
		public override bool CanRename
		{
			get
			{
				return statusMonitor.Device != null;
			}
		}
		/// <summary>
		/// The address UID takes precedence over the device UID. An empty string is returned when
		/// neither exists.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public string GetDeviceUid()
		{
			if (statusMonitor == null)
			{
				return string.Empty;
			}
			if (statusMonitor.Address != null)
			{
				return statusMonitor.Address.UID;
			}
			if (statusMonitor.Device == null)
			{
				return string.Empty;
			}
			return statusMonitor.Device.UID;
		}
		/// <summary>
		/// With no device, a default driver is tried first. That may show a dialog and create the
		/// device. The second check covers the cases of no driver, a cancelled dialog or a device
		/// not yet bound. After that, an editor is preferred, and the configuration window opens
		/// only for a reconnectable Device.
		/// </summary>
		public override void ExecuteDefaultAction()
		{
			if (statusMonitor.Device == null)
			{
				AssignDefaultDriver();
			}
			if (statusMonitor.Device == null)
			{
				return;
			}
			if (documentManager.CanEdit((IApplicationComponent)statusMonitor.Device, StringTable.chhsGqSSWp(1416)))
			{
				documentManager.OpenEditor((IApplicationComponent)statusMonitor.Device, StringTable.chhsGqSSWp(1416));
				return;
			}
			if (!(statusMonitor.Device is Device reconnectableDevice) || !reconnectableDevice.CanReconnect())
			{
				return;
			}
			configurationWindowProvider.OpenWindow(statusMonitor);
		}
		public override bool CanHaveChildren()
		{
			return false;
		}
		public override bool CanDelete()
		{
			return false;
		}
		/// <summary>
		/// Dragging is allowed only in OnlineRuntime mode, for a non-root node below level 1 that
		/// is not being renamed, whose children are all draggable, and which has a bound device.
		/// </summary>
		public override bool CanDrag()
		{
			if (base.ModeProvider.Mode != DevEnvMode.OnlineRuntime)
			{
				return false;
			}
			if (base.IsRoot)
			{
				return false;
			}
			if (base.Level == 1)
			{
				return false;
			}
			if (base.IsRenaming)
			{
				return false;
			}
			if (base.Children.Any((IBaseNode child) => !child.CanDrag()))
			{
				return false;
			}
			return device != null;
		}
		/// <summary>
		/// A rename without a device or with an invalid name is ignored. Otherwise the name is
		/// changed through the host register, and the refresh makes Text re-read the new short
		/// name.
		/// </summary>
		public override void OnEndRename()
		{
			if (statusMonitor.Device == null)
			{
				return;
			}
			if (!IsRenameValid)
			{
				return;
			}
			Cognex.Designer.Core.Internal.Host.Register.ChangeComponentName((IApplicationComponent)statusMonitor.Device, RenameTempText);
			RefreshNode();
		}
		/// <summary>
		/// Takes the first driver associated with the address category and does nothing when there
		/// is none. statusMonitor.Address must be non-null here.
		/// </summary>
		public void AssignDefaultDriver()
		{
			string[] drivers = DriverAssociations.GetDrivers(statusMonitor.Address.DeviceCategory);
			if (drivers.Length == 0)
			{
				return;
			}
			ApplyDriver(drivers[0]);
		}
		public void ApplyDriver(string driverName)
		{
			AddDeviceFromAddress(statusMonitor.Address, driverName);
		}
		/// <summary>
		/// Removes the bound device from the DeviceService container. The refresh runs even when no
		/// device was bound.
		/// </summary>
		public void RemoveDeviceFromProject()
		{
			if (device != null)
			{
				((ProjectComponentContainer)deviceService).RemoveChild((IProjectComponent)device);
			}
			RefreshNode();
		}
		/// <summary>
		/// Only gate devices have a simulation. The dialog is filtered by the device's
		/// SimulationType, and a null dialog result counts as cancel through GetValueOrDefault.
		/// </summary>
		public void EditSimulation()
		{
			if (GetGateDevice() == null)
			{
				return;
			}
			DeviceSelectionDialog deviceSelectionDialog = new DeviceSelectionDialog();
			deviceSelectionDialog.SetDeviceType(statusMonitor.Device.SimulationType);
			if (Cognex.Designer.UI.Utils.WindowManager.ShowCenteredDialog(deviceSelectionDialog).GetValueOrDefault())
			{
				GetGateDevice().SimulationDevice = deviceSelectionDialog.GetSelectedDeviceName();
				RefreshNode();
			}
		}
		/// <summary>
		/// Clearing is done by assigning an empty simulation device name.
		/// </summary>
		public void ClearSimulation()
		{
			if (statusMonitor.Device == null)
			{
				return;
			}
			if (GetGateDevice() == null)
			{
				return;
			}
			GetGateDevice().SimulationDevice = string.Empty;
			RefreshNode();
		}
		/// <summary>
		/// Orders device nodes by address Order, and a missing address counts as 100. Example:
		/// orders 2 and 100 give -98, so the addressed node sorts first. Only when both orders are
		/// 0 are display names compared, with a culture-sensitive string comparison. Other node
		/// types and pairs with no addresses fall back to the base comparison.
		/// </summary>
		public override int CompareTo(IBaseNode other)
		{
			DeviceExplorerNode otherNode = other as DeviceExplorerNode;
			if (otherNode == null)
			{
				return base.CompareTo(other);
			}
			DeviceAddress otherAddress = otherNode.statusMonitor.Address;
			DeviceAddress address = statusMonitor.Address;
			if (address == null && otherAddress == null)
			{
				return base.CompareTo(other);
			}
			int order = (address != null) ? address.Order : 100;
			int otherOrder = (otherAddress != null) ? otherAddress.Order : 100;
			if (order != 0 || otherOrder != 0)
			{
				return order - otherOrder;
			}
			if (address == null || otherAddress == null)
			{
				return 0;
			}
			return address.DisplayName.CompareTo(otherAddress.DisplayName);
		}
		/// <summary>
		/// Creates the component from the content and adds it to the service container, then looks
		/// up its connection state by UID. The component is assumed to be an IDevice. No state, or
		/// a connected state, returns normally. A stored connection exception on a disconnected
		/// device is rethrown to the caller.
		/// </summary>
		internal static void AddProjectComponent(DeviceService deviceService, ProjectContent content)
		{
			IProjectComponent component = ProjectContentFactories.CreateInstance(content);
			((ProjectComponentContainer)deviceService).AddChild(component);
			DeviceConnectionState deviceConnectionState = deviceService.Connections.GetDeviceConnectionState(((IDevice)component).UID);
			if (deviceConnectionState == null || deviceConnectionState.IsConnected)
			{
				return;
			}
			if (deviceConnectionState.ConnectionException != null)
			{
				throw deviceConnectionState.ConnectionException;
			}
		}
		/// <summary>
		/// With no device there is nothing to validate, so any name is accepted. Otherwise the
		/// register checks the temporary name against the device's handle and supplies the error
		/// message shown to the user.
		/// </summary>
		protected override bool GetIsRenameValid()
		{
			IApplicationComponent component = GetDevice();
			if (component == null)
			{
				return true;
			}
			string errorMessage = null;
			bool result = ObjectRegister.IsRenameValid(register, component.Handle, base.RenameTempText, ref errorMessage);
			RenameErrorMessage = errorMessage;
			return result;
		}
		/// <summary>
		/// While renaming, the bare short name is returned so the edit box holds no suffix. A gate
		/// device with a virtual device appends that device's short name through a format string.
		/// Without a device, the address display name is used, or, if there is no address, the
		/// monitor's ToString after a debug log.
		/// </summary>
		protected virtual string GetText()
		{
			if (statusMonitor.Device != null && ((IApplicationComponent)device).Handle != null)
			{
				if (base.IsRenaming)
				{
					return ((IApplicationComponent)statusMonitor.Device).Handle.ShortName;
				}
				if (GetGateDevice() != null)
				{
					if (GetGateDevice().VirtualDevice != null)
					{
						return ((ApplicationComponent)GetGateDevice()).Handle.ShortName + string.Format(StringTable.chhsGqSSWp(1450), ((IApplicationComponent)GetGateDevice().VirtualDevice).Handle.ShortName);
					}
				}
				return ((IApplicationComponent)statusMonitor.Device).Handle.ShortName;
			}
			if (statusMonitor.Address == null)
			{
				Logger.Debug(StringTable.chhsGqSSWp(1468));
				return statusMonitor.ToString();
			}
			return statusMonitor.Address.DisplayName;
		}
		/// <summary>
		/// A non-empty IDeviceDescription text wins. A null or empty text falls back to the
		/// generated tooltip.
		/// </summary>
		protected virtual string GetDescriptionText()
		{
			string result = null;
			if (GetDevice() is IDeviceDescription deviceDescription)
			{
				result = deviceDescription.Description;
			}
			if (string.IsNullOrEmpty(result))
			{
				result = BuildTooltip(GetDevice());
			}
			return result;
		}
		/// <summary>
		/// Returns an empty string for a null device or handle. A non-null provider tooltip is
		/// returned as is. Otherwise the tooltip lists the name, the type, and every saved string,
		/// enum or primitive property.
		/// </summary>
		protected static string BuildTooltip(IDevice device)
		{
			if (device == null || ((IApplicationComponent)device).Handle == null)
			{
				return string.Empty;
			}
			string text = GetTooltipFromProvider(device);
			if (text != null)
			{
				return text;
			}
			// Saved means carrying SavedAttribute, including inherited ones. Properties are sorted
			// by name, and the query is evaluated lazily by the loop below.
			IOrderedEnumerable<PropertyInfo> orderedEnumerable = from p in device.GetType().GetProperties()
			where (p.PropertyType == typeof(string) || p.PropertyType.IsEnum || p.PropertyType.IsPrimitive) && p.GetCustomAttributes(typeof(SavedAttribute), inherit: true).Any()
			orderby p.Name
			select p;
			string text2 = "";
			text2 += Cognex.Designer.Devices.IDE.Properties.Resources.Name;
			text2 += ((IApplicationComponent)device).Handle.ShortName;
			text2 += Environment.NewLine;
			text2 += Cognex.Designer.Devices.IDE.Properties.Resources.Type;
			text2 += device.GetType().Name;
			text2 += Environment.NewLine;
			// Indexed properties are skipped, as is one fixed property name matched
			// case-insensitively. Each remaining property adds its name, a separator and its
			// value, or a placeholder when the value is null.
			foreach (PropertyInfo item in orderedEnumerable)
			{
				if (item.GetIndexParameters().Length == 0)
				{
					if (!item.Name.Equals(StringTable.chhsGqSSWp(314), StringComparison.OrdinalIgnoreCase))
					{
						text2 += item.Name;
						text2 += StringTable.chhsGqSSWp(1642);
						object value = item.GetValue(device, null);
						if (value != null)
						{
							text2 += value;
						}
						else
						{
							text2 += StringTable.chhsGqSSWp(1650);
						}
						text2 += Environment.NewLine;
					}
				}
			}
			// Trim drops the trailing NewLine left by the last entry.
			return text2.Trim();
		}
		/// <summary>
		/// The whole lookup is wrapped so that any exception yields no icon rather than a failure.
		/// The no-device path uses the address's default driver type: its provider icon first, then
		/// its resource icon, then a fixed 24-pixel image.
		/// </summary>
		protected virtual ImageSource GetDeviceIcon()
		{
			try
			{
				IIconProvider iconProvider = null;
				if (statusMonitor.Device == null)
				{
					if (statusMonitor.Address == null)
					{
						return null;
					}
					Type driverType = DriverAssociations.GetDriverType(statusMonitor.Address.DeviceCategory, statusMonitor.Address.DefaultDriverName);
					try
					{
						iconProvider = iconProviderFactory.GetIconProvider(driverType);
						ImageSource providerIcon = (iconProvider != null) ? iconProvider.GetIcon() : null;
						if (providerIcon != null)
						{
							return providerIcon;
						}
					}
					catch (Exception exception)
					{
						Logger.WarnException(StringTable.chhsGqSSWp(1662) + driverType.Name, exception);
					}
					ImageSource driverIcon = AssemblyResourceLoader.GetIconFor(DriverAssociations.GetDriverType(statusMonitor.Address.DeviceCategory, statusMonitor.Address.DefaultDriverName));
					if (driverIcon == null)
					{
						driverIcon = AssemblyResourceLoader.GetImage(new Uri(StringTable.chhsGqSSWp(1742)), 24);
					}
					return driverIcon;
				}
				// With a device, the type's resource icon is replaced by the provider's icon when
				// a provider exists. A provider lookup failure is ignored. If the provider returns
				// null, the fixed state images below are used.
				ImageSource deviceIcon = AssemblyResourceLoader.GetIconFor(statusMonitor.Device.GetType());
				try
				{
					iconProvider = iconProviderFactory.GetIconProvider(statusMonitor.Device);
				}
				catch (Exception)
				{
				}
				if (iconProvider != null)
				{
					deviceIcon = iconProvider.GetIcon();
				}
				// Overlays apply only when the provider supports them. Disconnected is checked
				// before wrong model, so a disconnected wrong-model device gets the disconnected
				// overlay.
				if (deviceIcon != null)
				{
					if (iconProvider == null || !iconProvider.IsOverlaySupported)
					{
						return deviceIcon;
					}
					if (!GetDevice().IsConnected)
					{
						return Cognex.Designer.UI.Utils.OverlayedImage.CreateOverlayImage(deviceIcon, new BitmapImage(new Uri(StringTable.chhsGqSSWp(2280))));
					}
					if (!GetDevice().IsCorrectModel)
					{
						return Cognex.Designer.UI.Utils.OverlayedImage.CreateOverlayImage(deviceIcon, new BitmapImage(new Uri(StringTable.chhsGqSSWp(2068))));
					}
					return Cognex.Designer.UI.Utils.OverlayedImage.CreateOverlayImage(deviceIcon, new BitmapImage(new Uri(StringTable.chhsGqSSWp(1910))));
				}
				// Fixed images are chosen in this order: simulation-enabled gate device, then
				// disconnected, then connected.
				GateDevice gateDevice = statusMonitor.Device as GateDevice;
				if (gateDevice != null && gateDevice.SimulationEnabled)
				{
					return AssemblyResourceLoader.GetImage(new Uri(StringTable.chhsGqSSWp(2452)), 24);
				}
				if (!statusMonitor.Device.IsConnected)
				{
					return AssemblyResourceLoader.GetImage(new Uri(StringTable.chhsGqSSWp(2824)), 24);
				}
				return AssemblyResourceLoader.GetImage(new Uri(StringTable.chhsGqSSWp(2638)), 24);
			}
			catch (Exception)
			{
				return null;
			}
		}
		protected override void ExecuteOpenProperties()
		{
			configurationWindowProvider.OpenWindow(statusMonitor);
		}
		/// <summary>
		/// Drivers whose connection options are anything other than exactly ExtendedParameters go
		/// through a parameter dialog. Cancel aborts, and the content path comes from one dialog
		/// value. Only ArgumentException is shown to the user; other exceptions, including a
		/// rethrown connection exception, propagate.
		/// </summary>
		private void AddDeviceFromAddress(DeviceAddress address, string driverName)
		{
			ProjectContent content;
			if (DriverAssociations.GetConnectionOptions(DriverAssociations.GetDriverType(address.DeviceCategory, driverName)).SupportedConnectionOptions != DriverConnectionOptions.ConnectOptions.ExtendedParameters)
			{
				ParameterConfigurationDialog dialog = CreateParameterConfigurationDialog(address, driverName);
				if (!Cognex.Designer.UI.Utils.WindowManager.ShowCenteredDialog(dialog).GetValueOrDefault())
				{
					return;
				}
				try
				{
					content = new ProjectContent
					{
						ContentPath = Convert.ToString(((Dictionary<string, object>)dialog.Values)[StringTable.chhsGqSSWp(314)]),
						ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(address.DeviceCategory, driverName)),
						Content = (Dictionary<string, object>)dialog.Values
					};
					AddProjectComponent(deviceService, content);
					RefreshNode();
				}
				catch (ArgumentException exception)
				{
					MessageBox.Show(exception.Message, Cognex.Designer.Devices.IDE.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
				}
				return;
			}
			// Drivers with extended parameters need no dialog. The content takes the address's
			// parameters, and its path is the display name converted to a register-safe name. This
			// path does not call RefreshNode.
			content = new ProjectContent
			{
				ContentPath = Convert.ToString(Cognex.Designer.Core.ObjectModel.Internal.ObjectRegister.ConvertToSafeName(address.DisplayName)),
				ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(address.DeviceCategory, driverName)),
				Content = (Dictionary<string, object>)address.ExtendedParameters
			};
			AddProjectComponent(deviceService, content);
		}
		/// <summary>
		/// Adjusts the Parameter objects returned for the driver before handing them to the dialog.
		/// Parameters with one specific editor name get fixed editor options. Any parameter whose
		/// Id appears in the address's extended parameters gets that value as its default.
		/// </summary>
		private static ParameterConfigurationDialog CreateParameterConfigurationDialog(DeviceAddress address, string driverName)
		{
			Parameter[] requiredParameters = DriverAssociations.GetRequiredParameters(address.DeviceCategory, driverName);
			ParameterLink[] parametersLinks = (ParameterLink[])DriverAssociations.GetParametersLinks(address.DeviceCategory, driverName);
			Parameter[] array = requiredParameters;
			foreach (Parameter parameter in array)
			{
				if (parameter.EditorName != null)
				{
					if (parameter.EditorName.Equals(StringTable.chhsGqSSWp(1256), StringComparison.OrdinalIgnoreCase))
					{
						parameter.EditorOptions = new object[1]
						{
							StringTable.chhsGqSSWp(282)
						};
					}
				}
				if (((Dictionary<string, object>)address.ExtendedParameters).ContainsKey(parameter.Id))
				{
					parameter.DefaultValue = ((Dictionary<string, object>)address.ExtendedParameters)[parameter.Id];
				}
			}
			ParameterConfigurationDialog parameterConfigurationDialog = new ParameterConfigurationDialog();
			parameterConfigurationDialog.SetParameters(requiredParameters, parametersLinks);
			return parameterConfigurationDialog;
		}
		/// <summary>
		/// While the monitor still has an address or a device, the node just rebinds. Otherwise it
		/// unsubscribes from the monitor, drops the device and handle handlers, removes itself from
		/// its parent, and tells the nearest DevicesExplorerNode to drop its entries.
		/// </summary>
		private void OnDeviceChanged(object sender, EventArgs e)
		{
			if (statusMonitor.Address != null || statusMonitor.Device != null)
			{
				UpdateDevice();
				return;
			}
			statusMonitor.DeviceChanged -= OnDeviceChanged;
			SetDevice(null);
			UpdateHandleSubscription();
			base.Remove();
			FindDevicesNode(this).RemoveDeviceEntries(this);
		}
		/// <summary>
		/// Walks the Parent chain, starting with the node itself, and returns the first
		/// DevicesExplorerNode found.
		/// </summary>
		private static DevicesExplorerNode FindDevicesNode(IBaseNode node)
		{
			if (node is DevicesExplorerNode)
			{
				return node as DevicesExplorerNode;
			}
			return FindDevicesNode(node.Parent);
		}
		/// <summary>
		/// A rename made through the handle raises the same notifications as a rename made through
		/// the node.
		/// </summary>
		private void OnHandleNameChanged(object sender, NameChangedEventArgs e)
		{
			OnPropertyChanged(StringTable.chhsGqSSWp(1268));
			base.OnPropertyChanged(StringTable.chhsGqSSWp(1388));
		}
		private void OnDeviceConnected(object sender, EventArgs e)
		{
			RefreshNode();
		}
		private void UpdateDevice()
		{
			SetDevice(statusMonitor.Device);
			RefreshNode();
		}
		private void OnDeviceDisconnected(object sender, EventArgs e)
		{
			RefreshNode();
		}
		private void OnSimulationDeviceChanged(object sender, EventArgs e)
		{
			RefreshNode();
		}
		private void OnUniqueIdentifierChanged(object sender, EventArgs e)
		{
			RefreshNode();
		}
		/// <summary>
		/// Detaches from the previous handle before taking the current device's handle, so at most
		/// one NameChanged subscription exists. With no device, the handle becomes null.
		/// </summary>
		private void UpdateHandleSubscription()
		{
			if (handle != null)
			{
				handle.NameChanged -= OnHandleNameChanged;
			}
			if (GetDevice() != null)
			{
				handle = ((IApplicationComponent)GetDevice()).Handle;
			}
			else
			{
				handle = null;
			}
			if (handle != null)
			{
				handle.NameChanged += OnHandleNameChanged;
			}
		}
		/// <summary>
		/// Re-syncs the handle first so that name changes on a newly bound device are heard. It
		/// then raises four fixed property notifications so bindings re-read the node's displayed
		/// values.
		/// </summary>
		private void RefreshNode()
		{
			UpdateHandleSubscription();
			base.OnPropertyChanged(StringTable.chhsGqSSWp(1268));
			base.OnPropertyChanged(StringTable.chhsGqSSWp(1438));
			base.OnPropertyChanged(StringTable.chhsGqSSWp(1362));
			OnPropertyChanged(StringTable.chhsGqSSWp(1388));
		}
	}
}
