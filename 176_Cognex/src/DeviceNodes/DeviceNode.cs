/*
 * Explorer tree node for one device, built from the device and address held by
 * deviceStatusMonitor. Its text, icon and tooltip are worked out again on every read, from the
 * device when there is one and from the address when there is not. SetDevice and
 * AttachHandleEvents hook the device's connection, identifier, simulation, property and
 * handle-name events. Each of those events ends in UpdateNode or OnPropertyChanged, which tells
 * the bindings to read the getters again. The node also assigns drivers, either directly for
 * programmatic drivers or through a parameter dialog, and sets up simulation. CompareTo orders
 * nodes by their address Order and then by display name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Reflection;
using System.Runtime.CompilerServices;
using Cognex.Designer.Devices;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE;
using Cognex.Designer.Core;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Editor;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.Themes;
using Cognex.Designer.Devices.Internal;
using Cognex.ServiceLocator;
using Cognex.Designer.UI.Utils;
using System.Windows.Media.Imaging;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
using DeviceExplorerPlugin;

namespace DeviceNodes
{
    partial class DeviceNode : ExplorerBaseNode, INodeWithScripts
    {
        /// <summary>
        /// Returns the device last passed to SetDevice, which is null until one is assigned.
        /// </summary>
        public IDevice GetDevice()
        {
            return device;
        }

        /// <summary>
        /// Null both when there is no device and when the device does not implement the scripting
        /// interface.
        /// </summary>
        public Cognex.Designer.Scripting.Internal.IScriptableObject ScriptableObject => GetDevice() as Cognex.Designer.Scripting.Internal.IScriptableObject;

        /// <summary>
        /// Sets the device referenced by this node.
        /// </summary>
        /// <param name="d">Device to reference</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetDevice(IDevice d)
        {
            // Synchronized locks this instance, so two concurrent calls cannot interleave the
            // detach and attach steps. Passing the same device again returns before any handler is
            // touched.
            if (device == d)
                return;

            if (device != null)
            {
                // Disconnect events from the device
                device.Connected -= OnDeviceConnected;
                device.Disconnected -= OnDeviceDisconnected;
                device.UniqueIdentifierChanged -= OnUniqueIdentifierChanged;

                // The GateDevice and INotifyPropertyChanged subscriptions depend on the device's
                // type, so the same type checks are repeated when attaching below to keep each
                // unsubscribe paired with its subscribe.
                if (device is GateDevice)
                    (device as GateDevice).SimulationDeviceChanged -= OnSimulationDeviceChanged;

                if (device is INotifyPropertyChanged)
                    (device as INotifyPropertyChanged).PropertyChanged -= DeviceOnPropertyChanged;
            }

            // The swap happens after the old device's handlers are removed, so the old device no
            // longer calls into this node once it is replaced.
            device = d;

            if (device != null)
            {
                // Connect events from the device
                device.Connected += OnDeviceConnected;
                device.Disconnected += OnDeviceDisconnected;
                device.UniqueIdentifierChanged += OnUniqueIdentifierChanged;

                if (device is GateDevice)
                    (device as GateDevice).SimulationDeviceChanged += OnSimulationDeviceChanged;

                if (device is INotifyPropertyChanged)
                    (device as INotifyPropertyChanged).PropertyChanged += DeviceOnPropertyChanged;
            }
        }

        /// <summary>
        /// Turns device property names into node property names. DisplayName re-raises both
        /// DisplayName and Description, Status re-raises only Icon, and every other name is
        /// ignored.
        /// </summary>
        private void DeviceOnPropertyChanged(object d, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DisplayName")
            {
                OnPropertyChanged("DisplayName");
                OnPropertyChanged("Description");

                return;
            }

            if (e.PropertyName == "Status")
            {
                OnPropertyChanged("Icon");
            }
        }

        public GateDevice GetGateDevice()
        {
            return GetDevice() as GateDevice;
        }

        /// <summary>
        /// No value is cached, so each notification simply makes the binding call
        /// GetDescriptionText again.
        /// </summary>
        public override String Description
        {
            get
            {
                return GetDescriptionText();
            }
        }

        public override System.Windows.Media.ImageSource Icon
        {
            get
            {
                return GetDeviceIcon();
            }
        }

        public override String Text
        {
            get
            {
                return this.GetText();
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
        /// The rename command is always shown (ShowRename), but it only works once the monitor
        /// holds a device.
        /// </summary>
        public override bool CanRename
        {
            get
            {
                return deviceStatusMonitor.Device != null;
            }
        }

        /// <summary>
        /// Gets the device UID.
        /// </summary>
        /// <returns>The device UID or empty string.</returns>
        public string ResolveUid()
        {
            // The address UID wins over the device UID. When the monitor is null, or both its
            // address and device are null, the result is String.Empty.
            if (this.deviceStatusMonitor != null)
            {
                if (deviceStatusMonitor.Address != null)
                    return deviceStatusMonitor.Address.UID;

                if (this.deviceStatusMonitor.Device != null)
                    return this.deviceStatusMonitor.Device.UID;
            }
            return String.Empty;
        }
        
        /// <summary>
        /// With no device yet, the node first tries the first driver registered for the address's
        /// category. The editor opens only if a device is present after that, so cancelling the
        /// driver dialog opens nothing.
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            if (this.deviceStatusMonitor.Device == null)
                this.AssignFirstDriver();

            if (this.deviceStatusMonitor.Device != null)
                Locator.Current.GetInstance<IDocumentManager>().OpenEditor(this.deviceStatusMonitor.Device, "");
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
        /// The new name is applied only when the rename validated through GetIsRenameValid.
        /// UpdateNode then refreshes the text and re-attaches the name-change handler.
        /// </summary>
        public override void OnEndRename()
        {
            if (this.deviceStatusMonitor.Device != null && this.IsRenameValid)
            {
                Host.Register.ChangeComponentName(this.deviceStatusMonitor.Device, this.RenameTempText);
                this.UpdateNode();
            }
        }

        /// <summary>
        /// Requires a non-null Address. If the category has no registered drivers, nothing happens.
        /// </summary>
        public void AssignFirstDriver()
        {
            var selectedDriver = DriverAssociations.GetDrivers(deviceStatusMonitor.Address.DeviceCategory);

            if (selectedDriver.Length > 0)
            {
                AssignDriver(selectedDriver[0]);
            }
        }

        public void AssignDriver(String d)
        {
            // The monitor's address must be a DeviceAddress, or the cast throws.
            SwitchDriver(((DeviceAddress)this.deviceStatusMonitor.Address), d);
        }

        /// <summary>
        /// UpdateNode runs even when there was no device to remove.
        /// </summary>
        public void RemoveFromProject()
        {
            if (device != null)
            {
                deviceService.RemoveChild((IProjectComponent)device);
            }

            this.UpdateNode();
        }

        /// <summary>
        /// Only gate devices can be simulated. The dialog starts from the device's current
        /// SimulationType, and a null dialog result counts as cancel, so nothing is written.
        /// </summary>
        public void ConfigureSimulation()
        {
            if (this.GetGateDevice() != null)
            {
                var openConfigurationDialog = new SimulationConfigurationDialog();
                openConfigurationDialog.SetSimulationType(this.deviceStatusMonitor.Device.SimulationType);

                if (WindowManager.ShowCenteredDialog(openConfigurationDialog) ?? false)
                {
                    this.GetGateDevice().SimulationDevice = openConfigurationDialog.GetSimulationDevice();
                    this.UpdateNode();
                }
            }
        }

        /// <summary>
        /// An empty SimulationDevice string is the value used here to clear the simulation.
        /// </summary>
        public void ResetSimulation()
        {
            if (this.deviceStatusMonitor.Device != null && this.GetGateDevice() != null)
            {
                this.GetGateDevice().SimulationDevice = String.Empty;
                this.UpdateNode();
            }
        }

        /// <summary>
        /// Nodes of other types, and device nodes where neither side has an address, use the base
        /// comparison.
        /// </summary>
        public override int CompareTo(IBaseNode d)
        {
            var otherNode = d as DeviceNode;
            if (otherNode == null)
            {
                return base.CompareTo(d);
            }

            DeviceAddress otherAddress = (DeviceAddress)otherNode.deviceStatusMonitor.Address;
            DeviceAddress currentAddress = (DeviceAddress)this.deviceStatusMonitor.Address;

            if (currentAddress == null && otherAddress == null)
            {
                return base.CompareTo(d);
            }

            // A missing address counts as Order 100. Any non-zero order decides by subtraction.
            // For example, orders 2 and 5 give -3, and a missing address against Order 0 gives
            // 100, so it sorts later. Only two zero orders fall through to the display-name
            // comparison.
            int order = currentAddress != null ? currentAddress.Order : 100;
            int otherOrder = otherAddress != null ? otherAddress.Order : 100;

            if (order != 0 || otherOrder != 0)
            {
                return order - otherOrder;
            }

            if (currentAddress == null || otherAddress == null)
            {
                return 0;
            }

            return currentAddress.DisplayName.CompareTo(otherAddress.DisplayName);
        }

        #region Implementation

        /// <summary>
        /// Creates a project component from the content and adds it to the device service. It then
        /// looks up the connection state by the component's UID and rethrows the stored exception
        /// when the device is not connected and an exception was recorded. The component stays
        /// added even when this throws.
        /// </summary>
        internal static void ConnectDeviceContent(DeviceService d, ProjectContent e)
        {
            IProjectComponent component = ProjectContentFactories.CreateInstance(e);
            d.AddChild(component);

            // The factory's result must be an IDevice, or the cast throws.
            DeviceConnectionState state = d.Connections.GetDeviceConnectionState(((IDevice) component).UID);
            if (state == null || state.IsConnected || state.ConnectionException == null) return;
            throw state.ConnectionException;
        }

        /// <summary>
        /// Validation is delegated to ObjectRegister with the device's handle, and the message it
        /// returns goes to RenameErrorMessage for display. With no device, every name is accepted.
        /// </summary>
        protected override bool GetIsRenameValid()
        {
            if (device != null)
            {
                string validationErrorMessage = null;
                bool result = ObjectRegister.IsRenameValid(register, device.Handle, this.RenameTempText, out validationErrorMessage);
                this.RenameErrorMessage = validationErrorMessage;
                return result;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Order of precedence: the plain short name while renaming; then "Gate (Virtual)" for a
        /// gate device with a virtual device, such as "Cam1 (Sim1)"; then the plain short name.
        /// Without a device it falls back to the address's DisplayName, and then to the monitor's
        /// ToString.
        /// </summary>
        protected virtual string GetText()
        {
            if (this.deviceStatusMonitor.Device != null && ((IApplicationComponent)device).Handle != null)
            {
                if (this.IsRenaming)
                    return this.deviceStatusMonitor.Device.Handle.ShortName;

                if (GetGateDevice() != null && GetGateDevice().VirtualDevice != null)
                    return string.Format("{0} ({1})", GetGateDevice().Handle.ShortName,
                        ((IApplicationComponent)GetGateDevice().VirtualDevice).Handle.ShortName);

                return this.deviceStatusMonitor.Device.Handle.ShortName;
            }

            // When scripting a device that isn't in the container there is a period where the Address won't have a proper name.
            if (deviceStatusMonitor.Address == null)
            {
                Logger.Debug("DeviceNode.GetText: Unable to get the text, because the Device and the Address haven't been fully initialized yet.");
                return this.deviceStatusMonitor.ToString();
            }
                
            return this.deviceStatusMonitor.Address.DisplayName;
        }

        /// <summary>
        /// A non-empty Description from a device that implements IDeviceDescription wins. A null or
        /// empty one falls back to the tooltip built from the device's saved properties.
        /// </summary>
        protected virtual string GetDescriptionText()
        {
            string descriptionText = null;
            IDeviceDescription description = device as IDeviceDescription;

            if (description != null)
                descriptionText = description.Description;

            if (String.IsNullOrEmpty(descriptionText))
                descriptionText = BuildTooltipText(device);

            return descriptionText;
        }

        /// <summary>
        /// Create a description including the saved properties of the device.
        /// </summary>
        /// <param name="d">The device for which to get the description.</param>
        /// <returns>The description string.</returns>
        protected static string BuildTooltipText(IDevice d)
        {
            // Nothing can be described without a handle, since the text starts with its short
            // name.
            if (d == null || d.Handle == null)
            {
                return string.Empty;
            }

            // First look for a tooltip on the control
            String tooltip = (string) ExplorerBaseNode.GetTooltipFromProvider(d);
            // Any non-null provider tooltip is returned as it is, even an empty one, and skips the
            // property listing.
            if (tooltip != null)
            {
                return tooltip;
            }
            
            // Reflection picks public properties of primitive or string type that carry
            // SavedAttribute, including inherited attributes. Sorting by name keeps the tooltip
            // lines in a stable order.
            var properties = ((object)d).GetType().GetProperties()
                .Where(p => (p.PropertyType.IsPrimitive || p.PropertyType == typeof(string))
                            && p.GetCustomAttributes(typeof(SavedAttribute), true).Any())
                .OrderBy(p => p.Name);
            String description = "";

            // Add name and type descriptions
            description = description + Cognex.Designer.Devices.IDE.Properties.Resources.Name + d.Handle.ShortName + Environment.NewLine;
            // The runtime type name is shown, not the declared interface.
            description = description + Cognex.Designer.Devices.IDE.Properties.Resources.Type + ((Object)d).GetType().Name + Environment.NewLine;

            foreach (var property in properties)
            {
                // Indexed properties are skipped, because GetValue with no index arguments would
                // throw for them.
                if (property.GetIndexParameters().Length != 0) continue;

                String propertyName = property.Name;
                // IsConnected is left out of the list, with the match done case-insensitively.
                if (propertyName.Equals("IsConnected", StringComparison.OrdinalIgnoreCase)) continue;

                description = description + propertyName + ": ";

                object value = property.GetValue(d, null);
                if (value != null)
                {
                    description += value.ToString();
                }
                else
                {
                    // A null value is written as a string from the resource table instead of an
                    // empty value.
                    description += ihkX7IN62j47RcpD0p.ResourceStrings.jeVxChR49m(990);
                }

                description += Environment.NewLine;
            }

            // Trim removes the line break after the last entry, and any leading whitespace.
            return description.Trim();
        }

        /// <summary>
        /// With no device, the icon comes from the driver type of the address's default driver, or
        /// is null without an address. A device whose type has an icon gets an overlay:
        /// disconnected, then wrong model, otherwise a green check. Without a type icon, a 24-pixel
        /// image is picked. Any exception returns null, so a failed lookup shows no icon instead of
        /// breaking the binding.
        /// </summary>
        protected virtual ImageSource GetDeviceIcon()
        {
            try
            {
                ImageSource IconWithOverlay;
                if (this.deviceStatusMonitor.Device == null)
                {
                    if (this.deviceStatusMonitor.Address == null)
                        return null;

                    var selectedDriverType = DriverAssociations.GetDriverType(this.deviceStatusMonitor.Address.DeviceCategory, this.deviceStatusMonitor.Address.DefaultDriverName);
                    IconWithOverlay = AssemblyResourceLoader.GetIconFor(selectedDriverType);
                }
                else
                {
                    ImageSource deviceIcon = AssemblyResourceLoader.GetIconFor(this.deviceStatusMonitor.Device.GetType());

                    if (deviceIcon != null)
                    {
                        if (!this.GetDevice().IsConnected)
                        {
                            IconWithOverlay = OverlayedImage.CreateOverlayImage(
                                deviceIcon,
                                new BitmapImage(new System.Uri(Images.DisconnectOverlay))
                            );
                        }
                        else if (!this.GetDevice().IsCorrectModel)
                        {
                            IconWithOverlay = OverlayedImage.CreateOverlayImage(
                                deviceIcon, 
                                new BitmapImage(new System.Uri(Images.Warning))
                            );
                        }
                        else
                        {
                            // device is connected
                            IconWithOverlay = OverlayedImage.CreateOverlayImage(
                                deviceIcon,
                                new BitmapImage(new System.Uri(Images.GreenCheck))
                            );
                        }
                    }
                    else
                    {
                        var gateDevice = this.deviceStatusMonitor.Device as GateDevice;
                        // Simulation is checked before connection state, so a simulated device
                        // shows the simulated image whether or not it reports being connected.
                        if (gateDevice != null && gateDevice.SimulationEnabled)
                        {
                            // device is simulated
                            IconWithOverlay = AssemblyResourceLoader.GetImage(new System.Uri(Images.DeviceSimulated), 24);
                        }
                        else if (this.deviceStatusMonitor.Device.IsConnected)
                        {
                            IconWithOverlay = AssemblyResourceLoader.GetImage(new System.Uri(Images.DeviceConnected), 24);
                        }
                        else
                        {
                            IconWithOverlay = AssemblyResourceLoader.GetImage(new System.Uri(Images.DeviceDisconnected), 24);
                        }
                    }
                }
                return IconWithOverlay;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Programmatic drivers are created without a dialog. They are named from the safe form of
        /// the address's display name and take the address's extended parameters as content. Other
        /// drivers get the parameter dialog, and on OK the content path is the dialog value stored
        /// under DriverParameterID. Only an ArgumentException is shown to the user; other
        /// exceptions propagate to the caller.
        /// </summary>
        private void SwitchDriver(DeviceAddress d, String e)
        {
            if (DriverAssociations.GetConnectionOptions(DriverAssociations.GetDriverType(d.DeviceCategory, e)).SupportedConnectionOptions ==
                DriverConnectionOptions.ConnectOptions.Programmatic)
            {
                ConnectDeviceContent(deviceService,
                    new ProjectContent
                    {
                        ContentPath = Convert.ToString(ObjectRegister.ConvertToSafeName(d.DisplayName)),
                        ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(d.DeviceCategory, e)),
                        Content = d.ExtendedParameters
                    });
                return;
            }

            var configurationDialog = CreateConfigurationDialog(d, e);

            bool? dialogResult = WindowManager.ShowCenteredDialog(configurationDialog);
            if (dialogResult ?? false)
            {
                try
                {
                    ConnectDeviceContent(deviceService,
                        new ProjectContent
                        {
                            ContentPath = Convert.ToString(configurationDialog.Values[DriverAssociations.DriverParameterID]),
                            ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(d.DeviceCategory, e)),
                            Content = configurationDialog.Values
                        });
                    this.UpdateNode();
                }
                catch (ArgumentException ex)
                {
                    MessageBox.Show(ex.Message, Cognex.Designer.Devices.IDE.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
        }

        #region Helpers

        /// <summary>
        /// Each required parameter whose editor is System.String gets the DISABLED option. Any
        /// value the address already holds under the parameter's Id becomes its default, so the
        /// dialog opens prefilled.
        /// </summary>
        private static ParameterConfigurationDialog CreateConfigurationDialog(DeviceAddress d, string e)
        {
            var requiredParameters = DriverAssociations.GetRequiredParameters(d.DeviceCategory, e);
            var parameterLinks = DriverAssociations.GetParametersLinks(d.DeviceCategory, e);

            for (var i = 0; i < requiredParameters.Length; i++)
            {
                Cognex.Designer.Core.Parameter parameter = requiredParameters[i];

                if (parameter.EditorName != null && ((string)parameter.EditorName).Equals("System.String", StringComparison.OrdinalIgnoreCase))
                {
                    parameter.EditorOptions = new object[] { Parameter.DISABLED };
                }

                if (d.ExtendedParameters.ContainsKey((string)parameter.Id))
                {
                    parameter.DefaultValue = d.ExtendedParameters[(string)parameter.Id];
                }
            }

            var openConfigurationDialog = new ParameterConfigurationDialog();
            openConfigurationDialog.SetParameters(requiredParameters, parameterLinks);
            return openConfigurationDialog;
        }

        #endregion Helpers

        #endregion Implementation

        #region Event Handlers

        /// <summary>
        /// While the monitor still has an address or a device, the node re-binds to it. When both
        /// are gone, the node removes itself and is attached again through the nearest
        /// DeviceExplorerNode up its parent chain.
        /// </summary>
        private void OnMonitorDeviceChanged(object d, EventArgs e)
        {
            if (this.deviceStatusMonitor.Address != null || this.deviceStatusMonitor.Device != null)
            {
                this.RefreshDevice();
                return;
            }

            this.Remove();
            FindExplorerNode(this).AttachDeviceNode(this);
        }

        private static DeviceExplorerNode FindExplorerNode(IBaseNode d)
        {
            // Walks up the Parent chain recursively, and the node itself matches if it is a
            // DeviceExplorerNode.
            return (d is DeviceExplorerNode) ? (DeviceExplorerNode)d : FindExplorerNode((IBaseNode)d.Parent);
        }

        /// <summary>
        /// A renamed handle changes both the shown text and the tooltip, which starts with the
        /// short name.
        /// </summary>
        private void OnHandleNameChanged(object d, NameChangedEventArgs e)
        {
            this.OnPropertyChanged("Text");
            this.ReportStatus();
            this.OnPropertyChanged("Description");
        }

        private void OnDeviceConnected(object d, EventArgs e)
        {
            this.UpdateNode();
        }

        /// <summary>
        /// Keeps the device field, and with it the event subscriptions, in step with the monitor's
        /// current device before refreshing.
        /// </summary>
        private void RefreshDevice()
        {
            this.SetDevice((IDevice)this.deviceStatusMonitor.Device);
            this.UpdateNode();
        }

        private void OnDeviceDisconnected(object d, EventArgs e)
        {
            this.UpdateNode();
        }

        private void OnSimulationDeviceChanged(object d, EventArgs e)
        {
            this.UpdateNode();
        }

        private void OnUniqueIdentifierChanged(object d, EventArgs e)
        {
            this.UpdateNode();
        }

        #endregion Event Handlers

        #region Util

        private void ReportStatus()
        {
        }

        private void AttachHandleEvents()
        {
            // The name-change handler moves to the current device's handle; when there is no
            // device, no handle stays attached.
            if (deviceHandle != null)
                deviceHandle.NameChanged -= OnHandleNameChanged;

            if (this.GetDevice() != null)
                deviceHandle = (Handle)this.GetDevice().Handle;
            else
                deviceHandle = null;

            if (deviceHandle != null)
                deviceHandle.NameChanged += OnHandleNameChanged;
        }

        /// <summary>
        /// Handle events are re-attached first, so a newly assigned device's name changes are
        /// heard. The notifications then make the bindings read again the getters that build Text,
        /// Icon, DisplayName and Description.
        /// </summary>
        private void UpdateNode()
        {
            this.AttachHandleEvents();
            this.OnPropertyChanged("Text");
            this.ReportStatus();
            this.OnPropertyChanged("Icon");
            this.OnPropertyChanged("DisplayName");
            this.OnPropertyChanged("Description");
        }

        #endregion Util

        #region Logger

        /// <summary>
        /// One logger shared by all DeviceNode instances.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(DeviceNode));

        #endregion Logger
    }
}
