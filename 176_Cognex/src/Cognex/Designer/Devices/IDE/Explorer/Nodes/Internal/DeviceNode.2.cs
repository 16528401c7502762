/*
 * Shows one device entry in the explorer tree. The entry is backed by a DeviceStatusMonitor, which
 * may hold a device address, a live device, or both. The node listens to the monitor's
 * DeviceChanged event and rebinds to the monitor's current device through the Device setter, which
 * moves its event subscriptions from the old device to the new one. Device events and handle
 * renames all lead to UpdateDisplayedAttributes, which raises change notifications so that the
 * computed Text, Icon, Description and ToolTip getters are read again. Connecting builds a
 * ProjectContent, either straight from the address or from a parameter dialog, and hands it to the
 * DeviceService. When the monitor holds neither an address nor a device, the node unsubscribes and
 * removes itself from the tree and from its family node.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Internal.Windows;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal
{
    using SelectDeviceWindow = DeviceSelection.DeviceSelectionDialog; // the simulation device picker
    using Resources = Cognex.Designer.Devices.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public partial class DeviceNode : ExplorerBaseNode, INodeWithScripts
    {
        #region Fields

        /// <summary>
        /// Service that Connect adds new device components to and Disconnect removes them from.
        /// </summary>
        private readonly DeviceService deviceService;
        /// <summary>
        /// Source of Address and Device for every getter; the constructor rejects null, so members
        /// dereference it freely.
        /// </summary>
        private readonly DeviceStatusMonitor deviceStatus;
        private readonly IRegister register;
        private readonly IIconProviderFactory iconFactory;
        private readonly IDeviceConfigurationWindowProvider configWindowProvider;

        private static readonly ILogger Logger;

        /// <summary>
        /// Copy of deviceStatus.Device taken at the last UpdateDevice; the Device setter keeps the
        /// event subscriptions in step with it.
        /// </summary>
        private IDevice device;
        /// <summary>
        /// Handle whose NameChanged event is currently subscribed, kept so that UpdateState can
        /// detach it after the device has changed.
        /// </summary>
        private Handle componentHandle;
        #endregion

        #region Constructors
        static DeviceNode()
        {
            Logger = LogManager.GetLogger(typeof(DeviceNode));
        }

        /// <summary>
        /// Only deviceStatus is null-checked. The node subscribes to the monitor, then UpdateDevice
        /// binds the current device and raises display notifications, and only then is Subject set.
        /// </summary>
        public DeviceNode(DeviceService deviceService, DeviceStatusMonitor deviceStatus, IDevEnvModeProvider modeProvider, IRegister register, IIconProviderFactory iconFactory, IDeviceConfigurationWindowProvider configWindowProvider)
            : base(modeProvider, register)
        {
            if (deviceStatus == null)
            {
                throw new ArgumentNullException(nameof(deviceStatus));
            }
            Logger.Trace("Starting DeviceNode [{0}]", deviceStatus.ToDisplayName());
            this.deviceService = deviceService;
            this.deviceStatus = deviceStatus;
            this.register = register;
            this.iconFactory = iconFactory;
            this.configWindowProvider = configWindowProvider;
            this.deviceStatus.DeviceChanged += DeviceStatus_DeviceChanged;
            UpdateDevice();
            Subject = deviceStatus;
        }

        #endregion

        #region Properties

        public IDevice Device
        {
            get
            {
                return this.device;
            }
            // Synchronized locks on this instance, so concurrent setter calls run one at a time;
            // the getter takes no lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Assigning the same instance returns early, so handlers are never attached twice
                // to one device.
                if (this.device == value)
                {
                    return;
                }

                // Handlers are detached from the old device first, so a replaced device can no
                // longer refresh this node.
                if (this.device is INotifyPropertyChanged)
                {
                    ((INotifyPropertyChanged)this.device).PropertyChanged -= Device_PropertyChanged;
                }

                if (this.device != null)
                {
                    this.device.Connected -= Device_Connected;
                    this.device.UniqueIdentifierChanged -= Device_UniqueIdentifierChanged;
                    if (this.device is GateDevice)
                    {
                        ((GateDevice)this.device).SimulationDeviceChanged -= Devcice_SimulationDeviceClassChanged;
                    }
                    this.device.Disconnected -= Device_Disconnected;
                }

                this.device = value;

                // A null device ends up with no subscriptions at all.
                if (this.device == null)
                {
                    return;
                }

                this.device.UniqueIdentifierChanged += Device_UniqueIdentifierChanged;
                if (this.device is GateDevice)
                {
                    ((GateDevice)this.device).SimulationDeviceChanged += Devcice_SimulationDeviceClassChanged;
                }
                this.device.Disconnected += Device_Disconnected;
                this.device.Connected += Device_Connected;

                if ((this.device as INotifyPropertyChanged) != null)
                {
                    ((INotifyPropertyChanged)this.device).PropertyChanged += Device_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Maps device property names to node notifications: Description refreshes Description and
        /// ToolTip, Name refreshes only Icon, and any other name refreshes ToolTip.
        /// </summary>
        private void Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Description")
            {
                OnPropertyChanged("Description");
                OnPropertyChanged("ToolTip");
            }
            else if (e.PropertyName == "Name")
            {
                OnPropertyChanged("Icon");
            }
            else
            {
                OnPropertyChanged("ToolTip");
            }
        }

        /// <summary>
        /// Null when there is no device or when the device is not a GateDevice.
        /// </summary>
        public GateDevice GateDevice => this.Device as GateDevice;

        #endregion
        #region ExplorerBaseNode

        /// <summary>
        /// These getters compute a fresh value on each read; the node's change notifications make
        /// bindings read them again.
        /// </summary>
        public override string Description => this.GetDescriptionText();

        public override ImageSource Icon => this.GetDeviceIcon();

        public override string Text => this.GetText();

        /// <summary>
        /// Null unless the device implements IScriptableObject.
        /// </summary>
        public Cognex.Designer.Scripting.Internal.IScriptableObject ScriptableObject => this.device as Cognex.Designer.Scripting.Internal.IScriptableObject;
        public override bool ShowRename => true;

        /// <summary>
        /// Renaming is always offered but is only allowed once the monitor holds a device.
        /// </summary>
        public override bool CanRename => this.deviceStatus.Device != null;

        #endregion
        /// <summary>
        /// UID
        /// </summary>
        public string UID
        {
            // Prefers the UID of the address, then the UID of the device; with neither, the result
            // is an empty string.
            get
            {                
                var address = this.deviceStatus?.Address;
                if (address != null)
                {
                    return address.UID;
                }

                return this.deviceStatus?.Device != null ? this.deviceStatus.Device.UID : string.Empty;
            }
        }
        #region ExplorerBaseNode

        /// <summary>
        /// With no device yet, this tries to connect using the first driver. The second check
        /// covers a cancelled dialog or a connect that produced no device, in which case no editor
        /// is opened.
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            if (this.deviceStatus.Device == null)
            {
                Connect();
            }

            if (this.deviceStatus.Device == null)
            {
                return;
            }

            // Open device editor
            Locator.Current.GetInstance<IDocumentManager>(null).OpenEditor(this.deviceStatus.Device, string.Empty);
        }

        public override bool CanHaveChildren()
        {
            return false;
        }

        public override bool CanDelete()
        {
            return false;
        }
        #endregion
        /// <summary>
        /// Does nothing without a device or when the rename check fails; otherwise the register
        /// renames the component and the node refreshes.
        /// </summary>
        public override void OnEndRename()
        {
            if (this.deviceStatus.Device == null)
            {
                return;
            }

            if (!IsRenameValid)
            {
                return;
            }

            Host.Register.ChangeComponentName(this.deviceStatus.Device, RenameTempText);
            UpdateDisplayedAttributes();
        }

        /// <summary>
        /// Uses the first driver listed for the address's category, and does nothing if none is
        /// listed. This requires a non-null Address.
        /// </summary>
        public void Connect()
        {
            var connectionSettings = DriverAssociations.GetDrivers(this.deviceStatus.Address.DeviceCategory);

            if (connectionSettings.Length == 0)
            {
                return;
            }

            Connect(connectionSettings[0]);
        }

        public void Connect(string connectionType)
        {
            DoConnect(this.deviceStatus.Address, connectionType);
        }

        /// <summary>
        /// Removes the device component from the service; the display is refreshed even when there
        /// was no device.
        /// </summary>
        public void Disconnect()
        {
            if (this.device != null)
            {
                this.deviceService.RemoveChild((IProjectComponent)this.device);
            }

            UpdateDisplayedAttributes();
        }

        /// <summary>
        /// Only for gate devices. The picker is limited to the device's SimulationType. Only a true
        /// dialog result sets the simulation device; false or null leaves it unchanged.
        /// </summary>
        public void SelectSimulationDevice()
        {
            if (this.GateDevice == null)
            {
                return;
            }

            var window = new SelectDeviceWindow();
            window.SetDeviceType(this.deviceStatus.Device.SimulationType);

            var result = WindowManager.ShowCenteredDialog(window);
            if (result == true)
            {
                this.GateDevice.SimulationDevice = window.GetSelectedDeviceName();

                UpdateDisplayedAttributes();
            }
        }

        /// <summary>
        /// Clearing stores an empty string as the simulation device name and then refreshes the
        /// icon and text.
        /// </summary>
        public void ClearSimulationDevice()
        {
            if (this.deviceStatus.Device == null)
            {
                return;
            }

            if (this.GateDevice == null)
            {
                return;
            }
            
            this.GateDevice.SimulationDevice = string.Empty;
            
            UpdateDisplayedAttributes();
        }
        /// <summary>
        /// Orders device nodes by address Order, with a missing address counting as 100. For
        /// example, Order 2 against Order 5 gives -3, so the first node sorts earlier, and a node
        /// without an address against Order 3 gives 97, so it sorts later. When both orders are 0,
        /// display names decide. Equal non-zero orders return 0.
        /// </summary>
        public override int CompareTo(IBaseNode other)
        {
            var compareTo = other as DeviceNode;
            if (compareTo == null)
            {
                return base.CompareTo(other);
            }

            DeviceAddress addr2 = compareTo.deviceStatus.Address;
            DeviceAddress addr1 = this.deviceStatus.Address;

            if (addr2 == null && addr1 == null)
            {
                return base.CompareTo(other);
            }

            int order1 = addr1 == null ? 100 : addr1.Order;
            int order2 = addr2 == null ? 100 : addr2.Order;

            if (order1 == 0 && order2 == 0)
            {
                if (addr1 == null)
                {
                    return 0;
                }
                else if (addr2 == null)
                {
                    return 0;
                }

                return addr1.DisplayName.CompareTo(addr2.DisplayName);
            }

            return order1 - order2;
        }        

        #region Private Methods

        /// <summary>
        /// Creates the component from the content, adds it to the service, then looks up the
        /// connection state by UID. A failed connection that recorded an exception rethrows that
        /// exception to the caller. The cast to IDevice assumes the factory produced a device.
        /// </summary>
        internal static void CreateDeviceNodesForSubtreeFromProjectContent(DeviceService service, ProjectContent pchild)
        {
            var component = (IProjectComponent)ProjectContentFactories.CreateInstance(pchild);
            service.AddChild(component);
            var connectionState = service.Connections.GetDeviceConnectionState(((IDevice)component).UID);

            if (connectionState != null && !connectionState.IsConnected && connectionState.ConnectionException != null)
            {
                throw connectionState.ConnectionException;
            }
        }

        /// <summary>
        /// Without a device, any name counts as valid. Otherwise ObjectRegister decides, and its
        /// message is stored in RenameErrorMessage for display.
        /// </summary>
        protected override bool GetIsRenameValid()
        {
            var component = this.Device;
            if (component == null)
            {
                return true;
            }

            string errorMessage = null;
            var result = ObjectRegister.IsRenameValid(this.register, component.Handle, RenameTempText, ref errorMessage);

            this.RenameErrorMessage = errorMessage;
            return result;
        }

        /// <summary>
        /// While renaming, the plain short name is shown so the edit box starts from it. A gate
        /// device with a virtual device shows both names, for example "Cam1 [Sim1]". Without a
        /// device, the address's display name is used, and failing that the monitor's ToString.
        /// </summary>
        protected virtual string GetText()
        {
            if (this.deviceStatus.Device != null && this.device.Handle != null)
            {
                if (IsRenaming)
                {
                    return this.deviceStatus.Device.Handle.ShortName;
                }

                if (this.GateDevice != null && this.GateDevice.VirtualDevice != null)
                {
                    return this.GateDevice.Handle.ShortName + string.Format(" [{0}]", this.GateDevice.VirtualDevice.Handle.ShortName);
                }

                return this.deviceStatus.Device.Handle.ShortName;
            }

            if (this.deviceStatus.Address != null)
            {
                return this.deviceStatus.Address.DisplayName;
            }

            Logger.Debug("Device node has neither a device nor an address");
            return this.deviceStatus.ToString(); 
        }

        /// <summary>
        /// The device's own non-empty description wins; otherwise a generated text is used.
        /// </summary>
        protected virtual string GetDescriptionText()
        {
            string description = null;
            var info = this.Device as IDeviceDescription;
            if (info != null)
            {
                description = info.Description;
            }

            if (!string.IsNullOrEmpty(description))
            {
                return description;
            }

            return GetDefaultDescription(this.Device);
        }

        /// <summary>
        /// Returns an empty string for a null device or handle, and returns a non-null text from
        /// GetTooltipFromProvider unchanged. Otherwise it builds lines for the name and the type
        /// name, then one "Name: value" line per saved property, for example "Timeout: 500". A null
        /// value prints as "null". Trim drops the final newline.
        /// </summary>
        protected static string GetDefaultDescription(IDevice device)
        {
            if (device == null)
            {
                return string.Empty;
            }

            if (device.Handle == null)
            {
                return string.Empty;
            }

            var tooltip = GetTooltipFromProvider(device);
            if (tooltip != null)
            {
                return tooltip;
            }

            string displayText = string.Empty;
            // Picks public properties of primitive, string or enum type that carry SavedAttribute
            // (inherited attributes count), sorted by name.
            var properties = device.GetType().GetProperties().Where(p => (p.PropertyType.IsPrimitive || p.PropertyType == typeof(string) || p.PropertyType.IsEnum) && p.GetCustomAttributes(typeof(SavedAttribute), true).Any()).OrderBy(p => p.Name);
            displayText = displayText + Resources.Name + device.Handle.ShortName + Environment.NewLine;
            displayText = displayText + Resources.Type + device.GetType().Name + Environment.NewLine;
            foreach (var propertyInfo in properties)
            {
                // Indexed properties are skipped because they cannot be read without arguments;
                // Name is skipped because it is already the first line.
                if (propertyInfo.GetIndexParameters().Length != 0)
                    continue;

                if (propertyInfo.Name.Equals("Name", StringComparison.OrdinalIgnoreCase))
                    continue;

                displayText = displayText + propertyInfo.Name + ": ";
                var val = propertyInfo.GetValue(device, null);
                if (val == null)
                    displayText = displayText + "null";
                else
                    displayText = displayText + val;

                displayText = displayText + Environment.NewLine;
            }
            return displayText.Trim();
        }

        /// <summary>
        /// Picks the tree icon; any exception while loading resources gives a null icon instead of
        /// failing the tree.
        /// </summary>
        protected virtual ImageSource GetDeviceIcon()
        {
            const string unknownDevicePath = "/Cognex.Designer.Core.Resources;component/DocumentWindow/32x32/unknown_device_32x32.png";
            const string deviceOfflinePath = "/Cognex.Designer.Devices.IDE;component/Resources/offline_longTailRight_24.png";
            const string deviceOnlinePath = "/Cognex.Designer.Devices.IDE;component/Resources/online_longTailRight_24.png";
            const string deviceSimPath = "/Cognex.Designer.Devices.IDE;component/Resources/simulating_longTailRight_24.png";
            const string connectedOverlayPath = "/Cognex.Designer.Devices.IDE;component/Resources/online_overlay_24.png";
            const string wrongModelOverlayPath = "/Cognex.Designer.Devices.IDE;component/Resources/wrong_model_overlay_24.png";
            const string disconnectedOverlayPath = "/Cognex.Designer.Devices.IDE;component/Resources/offline_overlay_24.png";

            ImageSource icon;
            ImageSource baseIcon;
            IIconProvider provider;

            try
            {
                // Without a device, the icon of the default driver type for the address is used,
                // or the unknown-device image; with no address either, the result is null.
                if (this.deviceStatus.Device == null)
                {
                    if (this.deviceStatus.Address != null)
                    {
                        baseIcon = AssemblyResourceLoader.GetIconFor(DriverAssociations.GetDriverType(this.deviceStatus.Address.DeviceCategory, this.deviceStatus.Address.DefaultDriverName));
                        if (baseIcon == null)
                        {
                            baseIcon = AssemblyResourceLoader.GetImage(new Uri(unknownDevicePath, UriKind.Relative), 24);
                        }
                        icon = baseIcon;
                    }
                    else
                    {
                        icon = null;
                    }

                    return icon;
                }

                // The icon for the device type is replaced by the provider's icon whenever a
                // provider is found; errors while looking up the provider are ignored.
                baseIcon = AssemblyResourceLoader.GetIconFor(this.deviceStatus.Device.GetType());

                try
                {
                    provider = this.iconFactory.GetIconProvider(this.deviceStatus.Device);
                }
                catch (Exception)
                {
                    provider = null;
                }

                if (provider != null)
                {
                    baseIcon = provider.GetIcon();
                }

                // With no base icon, a state image is chosen: simulating first, then online, then
                // offline.
                if (baseIcon == null)
                {
                    GateDevice gateDevice = this.deviceStatus.Device as GateDevice;

                    if (gateDevice != null && gateDevice.SimulationEnabled)
                    {
                        icon = AssemblyResourceLoader.GetImage(new Uri(deviceSimPath, UriKind.Relative), 24);
                    }
                    else if (((IDevice)this.deviceStatus.Device).IsConnected)
                    {
                        icon = AssemblyResourceLoader.GetImage(new Uri(deviceOnlinePath, UriKind.Relative), 24);
                    }
                    else
                    {
                        icon = AssemblyResourceLoader.GetImage(new Uri(deviceOfflinePath, UriKind.Relative), 24);
                    }
                }
                else if (provider != null && !provider.IsOverlaySupported)
                {
                    icon = baseIcon;
                }
                else if (this.Device.IsConnected)
                {
                    if (this.Device.IsCorrectModel)
                    {
                        icon = OverlayedImage.CreateOverlayImage(baseIcon, new BitmapImage(new Uri(connectedOverlayPath, UriKind.Relative)));
                    }
                    else
                    {
                        icon = OverlayedImage.CreateOverlayImage(baseIcon, new BitmapImage(new Uri(wrongModelOverlayPath, UriKind.Relative)));
                    }
                }
                else
                {
                    icon = OverlayedImage.CreateOverlayImage(baseIcon, new BitmapImage(new Uri(disconnectedOverlayPath, UriKind.Relative)));
                }
            }
            catch (Exception)
            {
                icon = null;
            }

            return icon;
        }

        /// <summary>
        /// Opens the configuration window for the monitor, so it works without a connected device.
        /// </summary>
        protected override void ExecuteOpenProperties()
        {
            this.configWindowProvider.OpenWindow(this.deviceStatus);
        }

        /// <summary>
        /// Resolves the driver type for the category and connection type, then creates the device
        /// either without a dialog or from the values the user confirms.
        /// </summary>
        private void DoConnect(DeviceAddress address, string connectionType)
        {
            ParameterConfigurationDialog dlg = null;
            ProjectContent pchild = null;
            bool? result;
            Type driver;

            driver = DriverAssociations.GetDriverType(address.DeviceCategory, connectionType);

            if (DriverAssociations.GetConnectionOptions(driver).SupportedConnectionOptions == DriverConnectionOptions.ConnectOptions.DriverSelectableOnly)
            {
                //If the driver supports only DriverSelectableOnly, then skip the dialog as that means the device
                //driver will not be able to do anything with the connection settings passed to it anyway.
                pchild = new ProjectContent();
                // The name comes from the address's display name, converted by ConvertToSafeName;
                // the address's extended parameters are passed on as the content.
                pchild.ContentPath = ObjectRegister.ConvertToSafeName(address.DisplayName);
                pchild.ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(address.DeviceCategory, connectionType));
                pchild.Content = address.ExtendedParameters;

                // This path has no exception handling and does not refresh the display itself.
                CreateDeviceNodesForSubtreeFromProjectContent(this.deviceService, pchild);
                return;
            }

            dlg = GetConfigurationDialog(address, connectionType);

            result = WindowManager.ShowCenteredDialog(dlg);

            // A cancelled or closed dialog (false or null) creates nothing.
            if (result != true)
            {
                return;
            }

            try
            {
                pchild = new ProjectContent();
                // The dialog's "Name" value becomes the component path.
                pchild.ContentPath = Convert.ToString(dlg.Values["Name"]);
                pchild.ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(address.DeviceCategory, connectionType));
                pchild.Content = dlg.Values;

                CreateDeviceNodesForSubtreeFromProjectContent(this.deviceService, pchild);

                UpdateDisplayedAttributes();
            }
            catch (ArgumentException ex)
            {
                // Only ArgumentException, including one rethrown from a failed connection, is
                // shown to the user; other exceptions reach the caller.
                MessageBox.Show(ex.Message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Builds the parameter dialog for a driver. The parameter objects returned by
        /// DriverAssociations are changed in place before SetParameters receives them together with
        /// their links.
        /// </summary>
        private static ParameterConfigurationDialog GetConfigurationDialog(DeviceAddress address, string driverName)
        {

            var parameters = DriverAssociations.GetRequiredParameters(address.DeviceCategory, driverName);

            var link = DriverAssociations.GetParametersLinks(address.DeviceCategory, driverName);

            foreach (var param in parameters)
            {
                // Parameters edited with the SubnetMaskCombo editor (name compared ignoring case)
                // get a fixed options string.
                if (param.EditorName != null
                    && param.EditorName.Equals("SubnetMaskCombo", System.StringComparison.OrdinalIgnoreCase))
                {
                    param.EditorOptions = new object[] { "192.168.1.2|255.255.255.0" };
                }

                // Values already known from the address override the driver defaults, matched by
                // parameter Id.
                if (address.ExtendedParameters.ContainsKey(param.Id))
                {
                    param.DefaultValue = address.ExtendedParameters[param.Id];
                }
            }

            ParameterConfigurationDialog dlg = new ParameterConfigurationDialog();
            dlg.SetParameters(parameters, link);

            return dlg;
        }

        /// <summary>
        /// When the monitor holds neither an address nor a device, the node is torn down. It
        /// unsubscribes from the monitor, clears the device handlers, and lets UpdateState detach
        /// the handle handler now that the device is null. Then it leaves the tree and its family
        /// node.
        /// </summary>
        private void DeviceStatus_DeviceChanged(object sender, EventArgs e)
        {
            if (this.deviceStatus.Address == null && this.deviceStatus.Device == null)
            {
                this.deviceStatus.DeviceChanged -= DeviceStatus_DeviceChanged;
                this.Device = null;
                UpdateState();
                base.Remove();
                GetFamily(this).RemoveDeviceNode(this);
                return;
            }

            UpdateDevice();
        }

        /// <summary>
        /// Rebinds to whatever device the monitor now holds, possibly null, and refreshes all
        /// displayed values.
        /// </summary>
        private void UpdateDevice()
        {
            this.Device = this.deviceStatus.Device;

            UpdateDisplayedAttributes();
        }

        private void Device_Disconnected(object sender, EventArgs e)
        {
            UpdateDisplayedAttributes();
        }

        private void Devcice_SimulationDeviceClassChanged(object sender, EventArgs e)
        {
            UpdateDisplayedAttributes();
        }

        void Device_UniqueIdentifierChanged(object sender, EventArgs e)
        {
            UpdateDisplayedAttributes();
        }

        /// <summary>
        /// Empty hook, called between notifications on each refresh.
        /// </summary>
        private void OnDisplayedAttributesUpdated()
        {
        }

        /// <summary>
        /// Moves the name handler to the handle of the current device, so renames refresh the node.
        /// </summary>
        private void UpdateState()
        {
            if (this.componentHandle != null) this.componentHandle.NameChanged -= DeviceNode_NameChanged;
            // A handle that is not of type Handle yields null here, so no rename handler is
            // attached.
            this.componentHandle = this.device?.Handle as Handle;
            if (this.componentHandle != null) this.componentHandle.NameChanged += DeviceNode_NameChanged;
        }

        /// <summary>
        /// UpdateState runs first, so later renames of the current handle keep refreshing Text;
        /// then all four displayed properties are announced.
        /// </summary>
        private void UpdateDisplayedAttributes()
        {
            UpdateState();
            OnPropertyChanged("Text");
            OnDisplayedAttributesUpdated();
            OnPropertyChanged("Icon");
            OnPropertyChanged("Description");
            OnPropertyChanged("ToolTip");
        }

        private void Device_Connected(object sender, EventArgs e)
        {
            UpdateDisplayedAttributes();
        }

        /// <summary>
        /// Walks up the Parent chain recursively and relies on the node having a DeviceFamilyNode
        /// ancestor.
        /// </summary>
        private static DeviceFamilyNode GetFamily(IBaseNode node)
        {
            var family = node as DeviceFamilyNode;
            if (family != null)
            {
                return family;
            }

            return GetFamily(node.Parent);
        }

        /// <summary>
        /// A rename changes the text and the tooltip only, so Icon and Description are not
        /// announced.
        /// </summary>
        private void DeviceNode_NameChanged(object sender, NameChangedEventArgs e)
        {
            OnPropertyChanged("Text");
            OnDisplayedAttributesUpdated();
            OnPropertyChanged("ToolTip");
        }

        #endregion
    }
}
