/*
 * Presents one device in the explorer tree as a node whose text, tooltip and icon are computed on
 * demand from the node's status monitor and its attached device. AttachDevice wires the device's
 * connection, identifier, property and simulation events to handlers, and most of them call
 * RefreshNode. RefreshNode rebinds the NameChanged subscription to the current handle and raises
 * change notifications for FullText, Icon, Name and Text, so bound views re-query those getters.
 * When the monitor holds an address but no device, the default action picks the category's first
 * driver. It then either saves the address parameters directly or collects them in a parameter
 * dialog, and adds the resulting component to the device service. Renaming, simulation editing and
 * sort order are handled here as well.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
using Cognex.Designer.Themes;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using DeviceExplorer;

namespace DeviceExplorer2 {
    internal partial class DeviceNode : ExplorerBaseNode, INodeWithScripts {
        private static readonly ILogger log = LogManager.GetLogger(typeof(DeviceNode));

        public IDevice GetDevice() {
            return device;
        }

        /// <summary>
        /// Change the device object of the node.
        /// </summary>
        /// <param name="d">The new device to associate with the node.</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AttachDevice(IDevice d) {
            // Attaching the same device again does nothing, so repeated calls never stack
            // duplicate handlers on one device.
            if (device != d) {

                // Handlers are removed from the outgoing device before the field is swapped.
                // Otherwise the old device would keep refreshing this node, and its event lists
                // would keep the node referenced.
                if (device is GateDevice) {
                    ((GateDevice)device).SimulationDeviceChanged -= new EventHandler(this.OnSimulationDeviceChanged);
                }

                if ((device != null) && (device is INotifyPropertyChanged)) {
                    ((INotifyPropertyChanged)device).PropertyChanged -= new PropertyChangedEventHandler(this.Device_PropertyChanged);
                }

                if (device != null) {
                    device.Connected -= new EventHandler(this.OnDeviceConnected);
                    device.Disconnected -= new EventHandler(this.OnDeviceDisconnected);
                    device.UniqueIdentifierChanged -= new EventHandler(this.OnDeviceUniqueIdentifierChanged);
                }

                device = d;

                // The new device may be null, which leaves the node with no device subscriptions
                // at all.
                if (device != null) {
                    device.Connected += new EventHandler(this.OnDeviceConnected);
                    device.Disconnected += new EventHandler(this.OnDeviceDisconnected);
                    device.UniqueIdentifierChanged += new EventHandler(this.OnDeviceUniqueIdentifierChanged);
                }

                if (device is GateDevice) {
                    ((GateDevice)device).SimulationDeviceChanged += new EventHandler(this.OnSimulationDeviceChanged);
                }

                if (device is INotifyPropertyChanged) {
                    ((INotifyPropertyChanged)device).PropertyChanged += new PropertyChangedEventHandler(Device_PropertyChanged);
                }

            }
        }

        /// <summary>
        /// called when a property of the device has changed
        /// </summary>
        void Device_PropertyChanged(object d, PropertyChangedEventArgs e) {
            // A rename affects both the Name binding and the displayed Text. Other property
            // changes can alter the shown text, so they raise Text.
            if (e.PropertyName == "Name") {
                OnPropertyChanged("Name");
                OnPropertyChanged("Text");
            } else if (e.PropertyName == "") {
                OnPropertyChanged("Icon");
            } else {
                OnPropertyChanged("Text");
            }
        }

        /// <summary>
        /// Gets the gate device object if the device object associated with this node is a gate device.
        /// </summary>
        public GateDevice GetGateDevice() {
            // Returns null both when no device is attached and when the attached device is not a
            // GateDevice.
            return GetDevice() as GateDevice;
        }

        public override string Description {
            get { return GetDescriptionText(); }
        }

        public override ImageSource Icon {
            get { return GetDeviceIcon(); }
        }

        /// <summary>
        /// Null when the attached device does not implement the scripting interface, or when there
        /// is no device.
        /// </summary>
        public Cognex.Designer.Scripting.Internal.IScriptableObject ScriptableObject => GetDevice() as Cognex.Designer.Scripting.Internal.IScriptableObject;

        public override string Text {
            get { return GetText(); }
        }

        public override bool ShowRename {
            get { return true; }
        }

        public override bool CanRename {
            // Renaming requires a device because OnEndRename renames that device through the
            // register. Entries with only an address can't be renamed.
            get { return (DeviceStatusMonitor.Device != null); }
        }

        public string GetNodeName() {
            // The address UID takes priority over the device UID. The result is empty when the
            // monitor is missing or holds neither an address nor a device.
            if (DeviceStatusMonitor != null) {
                if (DeviceStatusMonitor.Address != null)
                    return DeviceStatusMonitor.Address.UID;
                else if (DeviceStatusMonitor.Device != null)
                    return DeviceStatusMonitor.Device.UID;
            }

            return string.Empty;
        }

        public override void ExecuteDefaultAction() {
            // For an address without a device, LoadDriverNames may create the device through
            // configuration. The second check opens the editor only when that configuration
            // actually produced one.
            if (DeviceStatusMonitor.Device != null) {
                Locator.Current.GetInstance<IDocumentManager>().OpenEditor(DeviceStatusMonitor.Device, "");
            } else {
                LoadDriverNames();
                if (DeviceStatusMonitor.Device != null) {
                    Locator.Current.GetInstance<IDocumentManager>().OpenEditor(DeviceStatusMonitor.Device, "");
                }
            }
        }

        /// <summary>
        /// Devices do not support child nodes
        /// </summary>
        /// <returns>always returns false</returns>
        public override bool CanHaveChildren() {
            return false;
        }

        /// <summary>
        /// Indicates whether or not the selected node can be deleted
        /// </summary>
        /// <returns>flag indicating whether or not the selected node can be deleted</returns>
        public override bool CanDelete() {
            return false;
        }

        /// <summary>
        /// called when focus leaves an in-line editable control for the node
        /// </summary>
        public override void OnEndRename() {
            // IsRenameValid reflects GetIsRenameValid below, so a rejected name leaves the
            // component's name unchanged.
            if (DeviceStatusMonitor.Device != null && this.IsRenameValid) {
                Host.Register.ChangeComponentName(DeviceStatusMonitor.Device, this.RenameTempText);
                RefreshNode();
            }
        }

        public void LoadDriverNames() {
            // Requires a non-null Address on the monitor. Only the first driver listed for the
            // category is used, and an empty list leaves the node untouched.
            string[] drivers = DriverAssociations.GetDrivers(DeviceStatusMonitor.Address.DeviceCategory);
            if (drivers.Length != 0) {
                SetDeviceAddress(drivers[0]);
            }
        }

        public void SetDeviceAddress(string driverName) {
            ConfigureDevice(DeviceStatusMonitor.Address, driverName);
        }

        public void RemoveFromProject() {
            // Without an attached device nothing is removed, but the node is still refreshed.
            if (device != null) {
                deviceService.RemoveChild((IProjectComponent)device);
            }

            RefreshNode();
        }

        public void EditSimulation() {
            if (GetGateDevice() == null) {
                return;
            }

            // The dialog is seeded with the device's current simulation type. The gate's
            // SimulationDevice changes only when the dialog returns true, not on cancel or when it
            // yields null.
            var settings = new SimulationSettings();
            settings.SetSimulationType(DeviceStatusMonitor.Device.SimulationType);

            bool? result = Cognex.Designer.UI.Utils.WindowManager.ShowCenteredDialog(settings);

            if (result == true) {
                GetGateDevice().SimulationDevice = settings.GetSimulationDevice();
                RefreshNode();
            }
        }

        public void ClearSimulation() {
            if (DeviceStatusMonitor.Device == null) {
                return;
            }

            if (GetGateDevice() != null) {
                GetGateDevice().SimulationDevice = "";
                RefreshNode();
            }
        }

        /// <summary>
        /// Non-device nodes and pairs where both sides lack an address fall back to the base
        /// ordering. Otherwise the address Order values decide before display names do.
        /// </summary>
        public override int CompareTo(IBaseNode other) {
            var node = other as DeviceNode;
            if (node == null) {
                return base.CompareTo(other);
            }

            DeviceAddress otherAddress = node.DeviceStatusMonitor.Address;
            DeviceAddress address = DeviceStatusMonitor.Address;

            if (address == null && otherAddress == null) {
                return base.CompareTo(other);
            }

            // A missing address counts as order 100, so it sorts after addresses with a lower
            // order. For example, orders 2 and 5 give -3, which puts this node first. A null
            // address against order 3 gives 97. The display names decide only when both orders are
            // zero.
            int order = address != null ? address.Order : 100;
            int otherOrder = otherAddress != null ? otherAddress.Order : 100;

            if (order != 0 || otherOrder != 0) {
                return order - otherOrder;
            }

            if (address == null || otherAddress == null) {
                return 0;
            }

            return address.DisplayName.CompareTo(otherAddress.DisplayName);
        }

        internal static void SaveDeviceContent(DeviceService service, ProjectContent content) {
            // The component is added to the service before its connection state is checked. So
            // when a stored connection failure exists, the exception is rethrown with the
            // component already added. The cast requires the content to produce an IDevice.
            IProjectComponent component = ProjectContentFactories.CreateInstance(content);
            service.AddChild(component);

            DeviceConnectionState state = service.Connections.GetDeviceConnectionState(((IDevice)component).UID);
            if (state != null && !state.IsConnected && state.ConnectionException != null) {
                throw state.ConnectionException;
            }
        }

        #region Protected Instance Methods
        protected virtual string GetText() {
            if (DeviceStatusMonitor.Device != null && device.Handle != null) {
                // While renaming, the plain short name is returned so the inline editor starts
                // from the editable name without any virtual-device suffix.
                if (IsRenaming) {
                    return DeviceStatusMonitor.Device.Handle.ShortName;
                }

                // For example, a gate named Cam1 whose virtual device is Sim1 shows "Cam1 (Sim1)".
                if (GetGateDevice() != null && GetGateDevice().VirtualDevice != null) {
                    return GetGateDevice().Handle.ShortName + string.Format(" ({0})", GetGateDevice().VirtualDevice.Handle.ShortName);
                }

                return DeviceStatusMonitor.Device.Handle.ShortName;
            } else if (DeviceStatusMonitor.Address != null) {
                // Entries that have an address but no device show the address's display name.
                return ((DeviceAddress)DeviceStatusMonitor.Address).DisplayName;
            }
            else {
                log.Debug("");
                return DeviceStatusMonitor.ToString();
            }
        }

        protected virtual string GetDescriptionText() {
            string result = null;
            // A description supplied by the device wins. A missing or empty one falls back to the
            // generated property summary.
            var descr = GetDevice() as IDeviceDescription;
            if (descr != null) {
                result = descr.Description;
            }

            if (string.IsNullOrEmpty(result)) {
                result = BuildPropertySummary(GetDevice());
            }

            return result;
        }

        static protected string BuildPropertySummary(IDevice d) {
            if (d == null || d.Handle == null) {
                return string.Empty;
            }

            // If the tooltip provider returns a string, it replaces the reflection-based summary
            // entirely.
            string tooltip = ExplorerBaseNode.GetTooltipFromProvider(d) as string;
            if (tooltip != null) {
                return tooltip;
            }

            // Only public properties marked Saved, with the attribute also found through
            // inheritance, and of primitive, string or enum type are listed. They are sorted by
            // name so the summary order is stable.
            var properties = (from p in d.GetType().GetProperties()
                              where p.GetCustomAttributes(typeof(SavedAttribute), true).Any()
                              && (p.PropertyType.IsPrimitive || p.PropertyType == typeof(string) || p.PropertyType.IsEnum)
                              orderby p.Name
                              select p);

            string t = string.Empty;

            // The result is a name line and a type line prefixed by resource labels, then one line
            // per property such as "Port : 5000". A null value gives "Port : ". Trim drops the
            // final newline.
            t = t + Resources.Name + d.Handle.ShortName + Environment.NewLine;
            t = t + Resources.Type + d.GetType().Name + Environment.NewLine;

            foreach (var p in properties) {
                // DisplayName is skipped whatever its casing.
                if (string.Equals(p.Name, "DisplayName", StringComparison.OrdinalIgnoreCase)) continue;

                //if property is an array move on
                if (p.GetIndexParameters().Length != 0) continue;

                t = t + p.Name + " : ";

                object v = p.GetValue(d, null);
                if (v != null) {
                    t = t + v.ToString();
                } else {
                    t = t + "";
                }

                t = t + Environment.NewLine;
            }

            return t.Trim();
        }

        /// <summary>
        /// Gets the overlay icon that indicates the connection status of the device
        /// </summary>
        /// <returns>the overlay icon to indicate connection status</returns>
        protected virtual ImageSource GetDeviceIcon() {
            ImageSource icon;

            try {
                // not connected: device is null
                if (this.DeviceStatusMonitor.Device == null) {
                    if (this.DeviceStatusMonitor.Address == null) {
                        icon = null;
                    } else {
                        // With only an address, the icon comes from the driver type of the
                        // category's default driver. If that yields no image, the generic
                        // available image is used at size 24.
                        icon = AssemblyResourceLoader.GetIconFor(DriverAssociations.GetDriverType(this.DeviceStatusMonitor.Address.DeviceCategory, this.DeviceStatusMonitor.Address.DefaultDriverName)) as ImageSource;

                        if (icon == null) {
                            icon = AssemblyResourceLoader.GetImage(new Uri(Images.DeviceAvailable), 24);
                        }
                    }
                }
                else {
                    var overlay = null as ImageSource;

                    // When the provider supplies an icon, an overlay marks the device state.
                    // Disconnected takes precedence over wrong model, which takes precedence over
                    // the green check.
                    IIconProvider provider = iconProviderFactory.GetIconProvider(DeviceStatusMonitor.Device);
                    if (provider != null) {
                        overlay = provider.GetIcon();
                    }

                    if (overlay != null) {
                        if (!GetDevice().IsConnected) {
                            icon = OverlayedImage.CreateOverlayImage(overlay, new System.Windows.Media.Imaging.BitmapImage(new Uri(Images.DisconnectOverlay)));
                        } else if (!GetDevice().IsCorrectModel) {
                            icon = OverlayedImage.CreateOverlayImage(overlay, new System.Windows.Media.Imaging.BitmapImage(new Uri(Images.Warning)));
                        } else {
                            icon = OverlayedImage.CreateOverlayImage(overlay, new System.Windows.Media.Imaging.BitmapImage(new Uri(Images.GreenCheck)));
                        }
                    } else {
                        // Without a provider icon, a gate with simulation enabled shows the
                        // simulated image even when it is connected.
                        var gd = DeviceStatusMonitor.Device as GateDevice;
                        if (gd != null && gd.SimulationEnabled) {
                            icon = AssemblyResourceLoader.GetImage(new Uri(Images.DeviceSimulated), 24);
                        } else if (DeviceStatusMonitor.Device.IsConnected) {
                            icon = AssemblyResourceLoader.GetImage(new Uri(Images.DeviceConnected), 24);
                        } else {
                            icon = AssemblyResourceLoader.GetImage(new Uri(Images.DeviceDisconnected), 24);
                        }
                    }
                }
            } catch (Exception) {
                // Any exception while resolving or loading images yields a null icon instead of
                // reaching the binding that reads Icon.
                icon = null;
            }

            return icon;
        }
        #endregion

        private void ConfigureDevice(DeviceAddress d, string scenarioName) {
            // Drivers whose supported options equal exactly NetworkAdapter skip the dialog. For
            // them, the address's extended parameters are saved directly under the safe form of
            // its display name.
            if (DriverAssociations.GetConnectionOptions(DriverAssociations.GetDriverType(d.DeviceCategory, scenarioName)).SupportedConnectionOptions == DriverConnectionOptions.ConnectOptions.NetworkAdapter) {
                var pv = new ProjectContent();
                pv.ContentPath = Convert.ToString(ObjectRegister.ConvertToSafeName(d.DisplayName));
                pv.ContentTypeId = Cognex.Designer.Core.ObjectModel.Internal.SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(d.DeviceCategory, scenarioName));
                pv.Content = d.ExtendedParameters;

                SaveDeviceContent(deviceService, pv);
            }
            else {
                ParameterConfigurationDialog config = BuildParameterConfigurationDialog(d, scenarioName);

                bool? result = Cognex.Designer.UI.Utils.WindowManager.ShowCenteredDialog(config);

                // When the dialog is cancelled or returns null, nothing is added.
                if (result.HasValue && result.Value == true) {
                    try {
                        ProjectContent pv = new ProjectContent();
                        // The content path comes from the dialog's DisplayName value. Values must
                        // be a Dictionary<string, object> for this cast to succeed.
                        pv.ContentPath = Convert.ToString(((Dictionary<string, object>)config.Values)["DisplayName"]);
                        pv.ContentTypeId = Cognex.Designer.Core.ObjectModel.Internal.SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(d.DeviceCategory, scenarioName));
                        pv.Content = config.Values;

                        //add the new device
                        SaveDeviceContent(deviceService, pv);

                        RefreshNode();
                    } catch (ArgumentException ex) {
                        // Only ArgumentException is shown to the user here. Other exceptions,
                        // including connection exceptions of other types rethrown by
                        // SaveDeviceContent, reach the caller.
                        MessageBox.Show(ex.Message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
            }
        }

        /// <summary>
        /// Fetch the parameters from the device and build the config dialog
        /// </summary>
        /// <param name="d">The device with the existing parameters</param>
        /// <param name="scenarioName">The name of the scenario if one exists.  Can be null.</param>
        /// <returns>The configured Parameter Dialog</returns> 
        static ParameterConfigurationDialog BuildParameterConfigurationDialog(DeviceAddress d, string scenarioName) {
            Parameter[] parameterList = DriverAssociations.GetRequiredParameters(d.DeviceCategory, scenarioName);

            ParameterLink[] additionalParams = DriverAssociations.GetParametersLinks(d.DeviceCategory, scenarioName);

            for (int i = 0; i < parameterList.Length; i++) {
                Parameter p = parameterList[i];

                // Parameters using the store-directory editor, matched case-insensitively, get the
                // location editor option.
                if (string.Equals(p.EditorName, "storedirectory", StringComparison.OrdinalIgnoreCase)) {
                    p.EditorOptions = new object[] { "location" };
                }

                // Values already on the address become the defaults, so the dialog opens with the
                // current settings. Parameters without a stored value keep the driver's default.
                if (d.ExtendedParameters.ContainsKey(p.Id)) {
                    p.DefaultValue = d.ExtendedParameters[p.Id]; //set the default value to the current value
                }
            }

            ParameterConfigurationDialog result = new ParameterConfigurationDialog();
            result.SetParameters(parameterList, additionalParams);
            return result;
        }

        #region Event Handler Methods
        private void OnDeviceUniqueIdentifierChanged(object parameter, EventArgs e) {
            RefreshNode();
        }

        private void OnMonitorDeviceChanged(object sender, EventArgs e) {
            // If the monitor still describes an address or a device, the node re-attaches to the
            // monitor's current device and refreshes. Otherwise the node removes itself and
            // notifies the enclosing DevicesNode.
            if (DeviceStatusMonitor.Address != null || DeviceStatusMonitor.Device != null) {
                AttachMonitorDevice();
            } else {
                Remove();
                FindDevicesNode(this).UpdateDeviceEntry(this);
            }
        }

        private static DevicesNode FindDevicesNode(IBaseNode node) {
            // Walks up the Parent chain recursively until it reaches a DevicesNode.
            if (node is DevicesNode) {
                return (DevicesNode)node;
            }

            return FindDevicesNode(node.Parent);
        }

        private void OnHandleNameChanged(object sender, NameChangedEventArgs e) {
            OnPropertyChanged("FullText");
            OnPropertyChanged("Text");
        }

        private void OnDeviceConnected(object sender, EventArgs e) {
            RefreshNode();
        }

        private void AttachMonitorDevice() {
            // Passes the monitor's device, which may be null, in which case AttachDevice only
            // drops the old subscriptions.
            AttachDevice(DeviceStatusMonitor.Device);
            RefreshNode();
        }

        private void OnDeviceDisconnected(object sender, EventArgs e) {
            RefreshNode();
        }

        void OnSimulationDeviceChanged(object sender, EventArgs e) {
            RefreshNode();
        }

        #endregion

        #region Protected Instance Methods
        /// <summary>
        /// Checks to see if the rename is valid
        /// </summary>
        /// <returns>Flag indicating whether or not the rename action is valid</returns>
        protected override bool GetIsRenameValid() {
            IApplicationComponent device = GetDevice();

            if (device != null) {
                string errorMessageToken = null;
                // ObjectRegister checks the proposed text against the register for this device's
                // handle and fills the error token. The token is stored so the UI can show why a
                // name was rejected.
                bool isRenameValid = ObjectRegister.IsRenameValid(register, device.Handle, this.RenameTempText, ref errorMessageToken);

                this.RenameErrorMessage = errorMessageToken;

                return isRenameValid;
            } else {
                // With no device there is nothing to rename, so any text is accepted; CanRename
                // already blocks renaming in this case.
                return true;
            }
        }
        #endregion

        #region Private Instance Methods
        /// <summary>
        /// The NameChanged handler moves from the old handle to the current device's handle. When
        /// there is no device, no handle is subscribed.
        /// </summary>
        private void UpdateHandle() {
            if (this.Handle != null) {
                this.Handle.NameChanged -= new EventHandler<NameChangedEventArgs>(this.OnHandleNameChanged);
            }

            if (GetDevice() != null) {
                this.Handle = GetDevice().Handle;
            } else {
                this.Handle = null;
            }

            if (this.Handle != null) {
                this.Handle.NameChanged += new EventHandler<NameChangedEventArgs>(this.OnHandleNameChanged);
            }
        }

        private void RefreshNode() {
            // The handle is updated first so that the name subscription follows the current device
            // before bindings re-read Text, Icon and the other properties.
            UpdateHandle();
            OnPropertyChanged("FullText");
            OnPropertyChanged("Icon");
            OnPropertyChanged("Name");
            OnPropertyChanged("Text");
        }
        #endregion
    }
}
