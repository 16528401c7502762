/*
 * Shows a device, or a device address that has no device yet, as a leaf node in an explorer tree
 * and keeps its name, tooltip, icon and sort order current. SetDevice moves the device event
 * subscriptions from the old device to the new one, and each device event ends in
 * AddDeviceAsChild. That method re-attaches the name-change handler to the device handle and
 * raises change notifications; the displayed properties then recompute their values from
 * Node.Device and Node.Address each time they are read. When no device exists yet, the default
 * action picks a driver for the address and builds a project device. It builds it either straight
 * from the address parameters or from values entered in a parameter dialog, then adds it through
 * AddDeviceToProject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

using Project = Cognex.Designer.Core.Project;

namespace DeviceExplorer
{
    /// <summary>
    ///     The base class for any node with an asscociated device.
    /// </summary>
    internal partial class DeviceNode : ExplorerBaseNode, INodeWithScripts
    {
        #region fields

        /// <summary>
        /// One logger shared by all nodes; GetText and GetDeviceIcon write to it when the node
        /// can't be shown normally.
        /// </summary>
        private static ILog logger = LogManager.GetLogger(typeof(DeviceNode));

        /// <summary>
        /// The device whose events this node is subscribed to. It is set only through SetDevice and
        /// can differ from Node.Device until UpdateDevice syncs them.
        /// </summary>
        private IDevice device;

        /// <summary>
        /// The handle that OnChildNameChanged is currently attached to, kept so the handler can be
        /// detached from the same handle before a new one is attached.
        /// </summary>
        private Handle subscribedHandle;

        #endregion fields

        #region properties

        /// <summary>
        ///     Gets the device.
        /// </summary>
        /// <value>The device.</value>
        public IDevice Device
        {
            // Returns the subscribed field, not Node.Device, so it is null until SetDevice has
            // been called.
            get { return device; }
        }

        /// <summary>
        ///     Gets the associated device as a GateDevice. May be null, as not all device's can be a GateDevice.
        /// </summary>
        /// <value>The device gate.</value>
        public GateDevice GateDevice
        {
            // A safe cast, so devices of any other type yield null and callers must check before
            // use.
            get { return Device as GateDevice; }
        }

        public override string Description
        {
            // Recomputed on every read; GetDescriptionText can use reflection, so the cost is paid
            // for each query.
            get { return GetDescriptionText(); }
        }

        public override ImageSource Icon
        {
            // Built fresh on each read, so raising a change for Icon is enough to make the tree
            // show the new connection or simulation state.
            get { return GetDeviceIcon(); }
        }

        public override string Text
        {
            // Text changes are pushed by OnDevicePropertyChanged, OnChildNameChanged and
            // AddDeviceAsChild; the value itself comes from GetText.
            get { return GetText(); }
        }

        public override bool ShowRename
        {
            // The rename command is always shown, but CanRename enables it only when a device
            // exists, because a bare address has no component name to change.
            get { return true; }
        }

        public override bool CanRename
        {
            get { return Node.Device != null; }
        }

        /// <summary>
        ///     Gets the UID.
        /// </summary>
        /// <value>The UID.</value>
        public string Uid
        {
            // The address UID wins over the device UID when both exist. A node with neither, or
            // with no Node at all, yields an empty string instead of null.
            get
            {
                if (Node == null)
                {
                    return string.Empty;
                }
                else if (Node.Address!= null)
                {
                    return Node.Address.UID;
                }
                else if (Node.Device != null)
                {
                    return Node.Device.UID;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        #endregion properties

        #region methods

        /// <summary>
        ///     Sets the device.
        /// </summary>
        /// <remarks>Deregister old events and registers new ones.</remarks>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetDevice(IDevice value)
        {
            // The reference check makes it safe to call this again with the same device: handlers
            // are not attached twice, which would make every event fire the refresh twice.
            if (!ReferenceEquals(device, value))
            {
                if (device != null)
                {
                    // The old device is detached first so it can no longer refresh this node after
                    // being replaced.
                    device.Connected -= OnDeviceConnected;
                    device.Disconnected -= OnDeviceDisconnected;
                    device.UniqueIdentifierChanged -= OnUniqueIdentifierChanged;

                    // Gate devices raise an extra event, so it must be detached separately or the
                    // old gate keeps a reference to this node.
                    if (device is GateDevice gatedevice)
                    {
                        //Make sure to unregister events
                        gatedevice.SimulationDeviceChanged -= OnGateSimulationDeviceChanged;
                    }

                    // Only devices that implement INotifyPropertyChanged were subscribed to
                    // PropertyChanged, so the same type test guards the removal.
                    if (device is INotifyPropertyChanged notifyPropertyChanged)
                    {
                        notifyPropertyChanged.PropertyChanged -= OnDevicePropertyChanged;
                    }
                }

                // Assigning does not raise any change notification by itself; callers such as
                // UpdateDevice call AddDeviceAsChild afterwards.
                device = value;

                if (device != null)
                {
                    // Connect, disconnect and UID changes all route to AddDeviceAsChild, which
                    // refreshes the UID, icon and text together.
                    device.Connected += OnDeviceConnected;
                    device.Disconnected += OnDeviceDisconnected;
                    device.UniqueIdentifierChanged += OnUniqueIdentifierChanged;

                    if (device is GateDevice gate)
                    {
                        gate.SimulationDeviceChanged += OnGateSimulationDeviceChanged;
                    }

                    if (device is INotifyPropertyChanged dev)
                    {
                        dev.PropertyChanged += OnDevicePropertyChanged;
                    }
                }
            }
        }

        #region overrides

        public override void ExecuteDefaultAction()
        {
            // With no device yet, SelectDriver may create one from the first driver available for
            // the address.
            if (Node.Device == null)
            {
                SelectDriver();
            }

            // Node.Device is read again here so that a device SelectDriver just created can have
            // its editor opened in the same action.
            if (Node.Device != null)
            {
                // An editor is preferred. If none can edit the device, a window opens only for
                // devices of the Device type that report they can reconnect; otherwise nothing
                // happens.
                if (DeviceTree.CanEdit((IApplicationComponent)Node.Device, ""))
                {
                    DeviceTree.OpenEditor((IApplicationComponent)Node.Device, "");
                }
                else
                {
                    var reconnectableDevice = Node.Device as Device;
                    if (reconnectableDevice != null && reconnectableDevice.CanReconnect())
                    {
                        Window.OpenWindow(Node);
                    }
                }
            }
        }

        /// <summary>
        ///     Determines whether this instance can have children.
        /// </summary>
        /// <returns>true if this instance can have children; otherwise, false.</returns>
        public override bool CanHaveChildren()
        {
            // Device nodes are always leaves in the tree.
            return false;
        }

        public override bool CanDelete()
        {
            return false;
        }

        public override void OnEndRename()
        {
            // The name is committed only when a device exists and GetIsRenameValid accepted the
            // text. AddDeviceAsChild then refreshes the displayed name and subscription.
            if ((Node.Device != null) && (IsRenameValid))
            {
                ((IRegister)Host.Register).ChangeComponentName((IApplicationComponent)Node.Device, RenameTempText);
                AddDeviceAsChild();
            }
        }

        public override int CompareTo(IBaseNode other)
        {
            // Device nodes sort by address order, and other nodes fall back to the base
            // comparison.
            if (other is DeviceNode deviceNode)
            {
                DeviceAddress thisAddress = Node.Address;
                DeviceAddress otherAddress = deviceNode.Node.Address;

                // Two nodes without addresses sort as ordinary nodes.
                if (thisAddress == null && otherAddress == null)
                {
                    return base.CompareTo(other);
                }

                // A missing address counts as order 100, pushing it after typical orders. Example:
                // orders 2 and 5 give 2-5=-3, so this node comes first; no address against order 0
                // gives 100-0=100, so this node comes after.
                int thisIndex = thisAddress == null ? 100 : thisAddress.Order;
                int otherIndex = otherAddress == null ? 100 : otherAddress.Order;

                // Display names break ties only when both orders are zero; any non-zero order
                // decides by plain difference.
                if (thisIndex != 0 || otherIndex != 0)
                {
                    return thisIndex - otherIndex;
                }

                if (thisAddress != null && otherAddress != null)
                {
                    return thisAddress.DisplayName.CompareTo(otherAddress.DisplayName);
                }
                // Reached when both orders are zero but one address is null, so the nodes count as
                // equal.
                return 0;
            }
            else
            {
                return base.CompareTo(other);
            }
        }

        /// <summary>
        ///     Determines whether the pending rename is valid.
        /// </summary>
        protected override bool GetIsRenameValid()
        {
            // The error message is stored even on success, so a message from an earlier failed
            // attempt is replaced by the one just returned.
            string errorMessage = null;
            IApplicationComponent component = Device;
            if (component != null)
            {
                var retVal = ObjectRegister.IsRenameValid(Register, component.Handle, RenameTempText,
                    out errorMessage);
                RenameErrorMessage = errorMessage;
                return retVal;
            }
            // A node without a device has nothing to rename in the register, so any text is
            // accepted.
            return true;
        }

        /// <summary>
        ///     Method for command implementation.
        /// </summary>
        protected override void ExecuteOpenProperties()
        {
            // Properties open for the whole Node, which covers both an address and a device.
            Window.OpenWindow(this.Node);
        }

        #endregion overrides

        #region event handlers

        private void OnDevicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A display name change affects the text shown for the node, so both are announced.
            if (e.PropertyName == nameof(DeviceAddress.DisplayName))
            {
                OnPropertyChanged(nameof(DeviceAddress.DisplayName));
                OnPropertyChanged(nameof(Text));
            }
            else if (e.PropertyName == nameof(GateDevice.VirtualDevice))
            {
                // A change to the virtual device changes the icon and the "(virtual name)" suffix
                // that GetText appends.
                OnPropertyChanged(nameof(Icon));
                OnPropertyChanged(nameof(Text));
            }
            else
            {
                // Any other property may appear in the text, so Text is refreshed as a catch-all.
                OnPropertyChanged(nameof(Text));
            }
        }

        private void OnChildNameChanged(object sender, NameChangedEventArgs e)
        {
            // Raised by the handle this node attached to in SubscribeHandleNameChanged; renaming
            // the component changes the name shown.
            OnPropertyChanged(nameof(Uid));

            OnPropertyChanged(nameof(Text));
        }

        /// <summary>
        ///     Called when [device connected].
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="args">
        ///     The <see cref="EventArgs" /> instance containing the event data.
        /// </param>
        private void OnDeviceConnected(object sender, EventArgs args)
        {
            // A connection changes the icon overlay and possibly the UID, so the full refresh
            // runs.
            AddDeviceAsChild();
        }

        /// <summary>
        ///     Called when [device disconnected].
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="args">
        ///     The <see cref="EventArgs" /> instance containing the event data.
        /// </param>
        private void OnDeviceDisconnected(object sender, EventArgs args)
        {
            // Same refresh as on connect, so the icon shows the disconnected state.
            AddDeviceAsChild();
        }

        /// <summary>
        ///     Called when [gate simulation device changed].
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The <see cref="EventArgs" /> instance containing the event data.
        /// </param>
        private void OnGateSimulationDeviceChanged(object sender, EventArgs e)
        {
            // Switching the simulation device changes which icon GetDeviceIcon picks for gates.
            AddDeviceAsChild();
        }

        private void OnUniqueIdentifierChanged(object sender, EventArgs e)
        {
            // A new UID must reach the Uid property and any bindings that rely on it.
            AddDeviceAsChild();
        }

        /// <summary>
        /// Keeps the node in sync with its device while it still has an address or a device;
        /// otherwise removes the node and hands it back to its owning node.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnDeviceRemove(object sender, EventArgs args)
        {
            // While an address or device is still linked, the node stays in the tree and only
            // takes over Node.Device.
            if (Node.Address != null || Node.Device != null)
            {
                UpdateDevice();
                return;
            }

            // Otherwise the node is detached and given to the nearest DeviceContainerNode above
            // it. FindOwnerNode runs after Remove, so that lookup relies on Parent still being
            // readable at that point.
            Remove();
            FindOwnerNode(this).AddDeviceNode(this);
        }

        #endregion event handlers

        /// <summary>
        ///     Selects the first driver available for the address and applies it.
        /// </summary>
        public void SelectDriver()
        {
            // Requires Node.Address, since the driver list is looked up by its device category.
            var drivers = DriverAssociations.GetDrivers(Node.Address.DeviceCategory);
            if (drivers.Length > 0)
            {
                // The first driver returned is taken without asking the user; with no drivers,
                // nothing happens.
                ApplyDriver(drivers[0]);
            }
        }

        /// <summary>
        /// Applies the given driver to the address of the node.
        /// </summary>
        /// <param name="driverName"></param>
        public void ApplyDriver(string driverName)
        {
            // A thin public entry so callers can choose a driver other than the first one.
            SetAddressToNode(Node.Address, driverName);
        }

        /// <summary>
        /// Creates a device for the address with the given driver and adds it to the project,
        /// asking for the driver parameters when the driver supports connecting.
        /// </summary>
        /// <param name="address"></param>
        /// <param name="Drivername"></param>
        private void SetAddressToNode(DeviceAddress address, string Drivername)
        {
            // The flag is true when the driver's connection options are Disable. In that case no
            // parameter dialog is shown and the address parameters are used directly.
            var enable = DriverAssociations.GetConnectionOptions(DriverAssociations.GetDriverType(address.DeviceCategory, Drivername)).SupportedConnectionOptions == DriverConnectionOptions.ConnectOptions.Disable;

            if (enable)
            {
                // The content path is the address display name made safe for the register, and the
                // content is the address's own extended parameter dictionary.
                ProjectContent addressContent = new ProjectContent
                {
                    ContentPath = Convert.ToString(ObjectRegister.ConvertToSafeName(address.DisplayName)),
                    ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(address.DeviceCategory, Drivername)),
                    Content = (Dictionary<string, object>)address.ExtendedParameters
                };
                // The whole refresh is not run on this path; any exception from AddDeviceToProject
                // reaches the caller.
                AddDeviceToProject(DeviceService, addressContent);
                return;
            }

            // The dialog is prefilled from the address, so the user only adjusts values the driver
            // needs.
            ParameterConfigurationDialog dialog = BuildParameterDialog(address, Drivername);
            bool? dialogResult = WindowManager.ShowCenteredDialog(dialog);

            // A cancelled or closed dialog (false or null) leaves the node unchanged.
            if (dialogResult == true)
            {
                try
                {
                    // The "Address" parameter entered in the dialog becomes the content path. If
                    // it is missing, the dictionary lookup throws KeyNotFoundException, which the
                    // ArgumentException handler below catches, as it derives from that type.
                    string instanceId = Convert.ToString(((Dictionary<string, object>)dialog.Values)["Address"]);
                    ProjectContent content = new ProjectContent
                    {
                        ContentPath = instanceId,
                        ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(address.DeviceCategory, Drivername)),
                        Content = (Dictionary<string, object>)dialog.Values
                    };
                    AddDeviceToProject(DeviceService, content);
                    AddDeviceAsChild();
                }
                catch (ArgumentException ae)
                {
                    // Only ArgumentException and its subtypes are shown here; other exceptions,
                    // such as a connection failure rethrown by AddDeviceToProject, are not caught.
                    MessageBox.Show(ae.Message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
        }

        private static ParameterConfigurationDialog BuildParameterDialog(DeviceAddress address, string driverName)
        {
            // The parameters array is the same array as requiredParameters, so changes made in the
            // loop are what the dialog receives.
            Parameter[] requiredParameters = DriverAssociations.GetRequiredParameters(address.DeviceCategory, driverName);
            var parameterLinks = DriverAssociations.GetParametersLinks(address.DeviceCategory, driverName);
            Parameter[] parameters = requiredParameters;
            for (int i = 0; i < parameters.Length; i++)
            {
                Parameter parameter = parameters[i];
                if (parameter.EditorName != null)
                {
                    // An editor named "Default" (any letter case) is given a single empty-string
                    // option.
                    if (parameter.EditorName.Equals("Default", StringComparison.OrdinalIgnoreCase))
                    {
                        parameter.EditorOptions = new object[] { "" };
                    }
                }
                // Values already known for the address become the defaults. Example: if
                // ExtendedParameters holds an entry with a parameter's Id, that entry's value
                // replaces the driver default.
                if (address.ExtendedParameters.ContainsKey(parameter.Id))
                {
                    parameter.DefaultValue = address.ExtendedParameters[parameter.Id];
                }
            }
            var dialog = new ParameterConfigurationDialog();
            dialog.SetParameters(requiredParameters, parameterLinks);
            return dialog;
        }

        /// <summary>
        ///     Removes the device from the device service.
        /// </summary>
        public void RemoveDevice()
        {
            // Removing from the device service runs only when a device is subscribed; the refresh
            // runs in any case so the node shows its new state.
            if (Device != null)
            {
                DeviceService.RemoveChild((IProjectComponent)Device);
            }
            AddDeviceAsChild();
        }

        /// <summary>
        ///     Clears the simulation device of the gate device.
        /// </summary>
        public void ClearSimulationDevice()
        {
            // Both checks are needed: Node.Device can be set while the subscribed field is still
            // null or not a gate.
            if (Node.Device != null && GateDevice != null)
            {
                // An empty string clears the setting; AddDeviceAsChild then refreshes the icon,
                // which depends on simulation state.
                GateDevice.SimulationDevice = "";
                AddDeviceAsChild();
            }
        }

        /// <summary>
        /// Creates the device from the content, adds it to the device service and rethrows a connection failure.
        /// </summary>
        internal static void AddDeviceToProject(DeviceService Service, ProjectContent content)
        {
            // The factory picks the device type from ContentTypeId and fills it from Content.
            var device = Project.ProjectContentFactories.CreateInstance(content);
            // The device is added to the service before its connection state is checked, so a
            // failing device stays in the service when the exception is thrown.
            Service.AddChild(device);
            var state = Service.Connections.GetDeviceConnectionState(((IDevice)device).UID);
            // A missing state or a connected device returns normally; a disconnected device with
            // no stored exception also returns without error.
            if (state != null && !state.IsConnected)
            {
                if (state.ConnectionException != null)
                {
                    throw state.ConnectionException;
                }
            }
        }

        #region private methods

        /// <summary>
        ///     Gets the description text.
        /// </summary>
        /// <returns>The description text.</returns>
        protected virtual string GetDescriptionText()
        {
            string description;

            //Try to get the description from the IDeviceDescription interface
            var deviceDescription = Device as IDeviceDescription;
            // A device's own description is preferred when it provides one.
            if (deviceDescription != null)
            {
                description = deviceDescription.Description;
            }
            else
            {
                description = null;
            }
            // Null and empty descriptions both fall back to the description built from device
            // properties; a null Device yields an empty string from it.
            if (string.IsNullOrEmpty(description))
            {
                description = BuildDescription(Device);
            }

            return description;
        }

        /// <summary>
        ///     Returns a description with the properties of the device.
        /// </summary>
        /// <param name="device">
        ///     The instance from which the description will be obtained.
        /// </param>
        /// <returns>
        ///     A string with device properties.
        /// </returns>
        protected static string BuildDescription(IDevice device)
        {
            if (device != null)
            {
                // Without a handle there is no name to show, so the method returns an empty
                // string.
                if (((IApplicationComponent)device).Handle != null)
                {
                    // A registered tooltip provider overrides the reflection-built text
                    // completely.
                    string tooltip = ExplorerBaseNode.GetTooltipFromProvider(device);

                    if (tooltip != null)
                    {
                        return tooltip;
                    }

                    // Only public properties whose type is primitive, string or an enum and that
                    // carry SavedAttribute (inherited too) are listed, sorted by name so the
                    // output is stable.
                    var properties = device.GetType().GetProperties().Where(p => ( p.PropertyType.IsPrimitive || (p.PropertyType == typeof(string)) || p.PropertyType.IsEnum )  && Enumerable.Any(p.GetCustomAttributes(typeof(SavedAttribute), true))).OrderBy(p => p.Name);
                    string value = "";
                    // The first two lines give the handle short name and the runtime type name,
                    // each prefixed by its resource label.
                    value += Resources.Name + ((IApplicationComponent)device).Handle.ShortName + System.Environment.NewLine;
                    value = value + Resources.Type + device.GetType().Name + System.Environment.NewLine;
                    foreach (PropertyInfo property in properties)
                    {
                        // Indexers and any property named "Address" (any case) are skipped;
                        // indexers would need arguments for GetValue.
                        if (property.GetIndexParameters().Length == 0 && !property.Name.Equals("Address", StringComparison.OrdinalIgnoreCase))
                        {
                            object propertyValue = property.GetValue(device, null);
                            value = value + property.Name;
                            value += ": ";
                            if (propertyValue != null)
                            {
                                // Each entry reads "Name: value", with "null" printed for null
                                // values. Example: a property Timeout of 500 becomes "Timeout:
                                // 500".
                                value += propertyValue.ToString();
                            }
                            else
                            {
                                value += "null";
                            }
                            value += System.Environment.NewLine;
                        }
                    }
                    // Trim removes the newline that ends the last line.
                    return value.Trim();
                }
            }
            return string.Empty;
        }

        /// <summary>
        ///     Gets the text for the dialog.
        /// </summary>
        /// <returns>
        ///     The text for the dialog.
        /// </returns>
        protected virtual string GetText()
        {
            // Both checks read Node.Device; it needs a handle for the name to be shown.
            if (Node.Device != null && ((IApplicationComponent)Node.Device).Handle != null)
            {
                // During a rename only the bare short name is shown, so the edit box does not
                // contain the virtual device suffix.
                if (IsRenaming)
                {
                    return ((IApplicationComponent)Node.Device).Handle.ShortName;
                }

                // A gate with a virtual device shows both names. Example: gate "Cam1" with virtual
                // device "Sim1" shows "Cam1 (Sim1)".
                if (GateDevice != null && GateDevice.VirtualDevice != null)
                {
                    return ((ApplicationComponent)GateDevice).Handle.ShortName
                        + string.Format(" ({0})", ((IApplicationComponent)GateDevice.VirtualDevice).Handle.ShortName);
                }

                return ((IApplicationComponent)Node.Device).Handle.ShortName;
            }

            // With no device, or a device without a handle, the address display name is used.
            if (Node.Address != null)
            {
                return Node.Address.DisplayName;
            }
            else
            {
                logger.Debug($"{nameof(DeviceNode)} text query with neither an address or device");
            }

            // The last fallback is the Node's own string form, so the tree never gets a null text
            // from this path.
            return Node.ToString();
        }

        protected virtual ImageSource GetDeviceIcon()
        {
            // The outer catch turns any failure into a null icon instead of an exception raised
            // while binding.
            ImageSource source = null;
            try
            {
                ImageSource baseIcon = null;
                IIconProvider iconProvider = null;

                if (Node.Device != null)
                {
                    // The icon registered for the device type is the starting point; a provider
                    // can replace it.
                    baseIcon = AssemblyResourceLoader.GetIconFor(Node.Device.GetType());

                    try
                    {
                        // A failing provider lookup is ignored, and the type icon stays in use.
                        iconProvider = IconProviderRegistry.GetIconProvider(Node.Device);
                    }
                    catch (Exception)
                    {
                    }

                    if (iconProvider != null)
                    {
                        baseIcon = iconProvider.GetIcon();
                    }

                    if (baseIcon != null)
                    {
                        // Overlays apply only when a provider supports them; otherwise the base
                        // icon is shown as is.
                        if (iconProvider == null || !iconProvider.IsOverlaySupported)
                        {
                            source = baseIcon;
                        }
                        else if (Device.IsConnected)
                        {
                            if (Device.IsCorrectModel)
                            {
                                source = OverlayedImage.CreateOverlayImage(baseIcon, new BitmapImage(new Uri(@"/Images/DeviceOverlay_Configured@32px.png", UriKind.Relative)));
                            }
                            else
                            {
                                source = OverlayedImage.CreateOverlayImage(baseIcon, new BitmapImage(new Uri(@"/Images/DeviceOverlay_Provisional@32px.png", UriKind.Relative)));
                            }
                        }
                        else
                        {
                            source = OverlayedImage.CreateOverlayImage(baseIcon, new BitmapImage(new Uri(@"/Images/DeviceOverlay_Disconnected@32px.png", UriKind.Relative)));
                        }
                    }
                    else
                    {
                        // With no base icon, simulation comes first, then connection state, each
                        // picking a fixed 24px image.
                        GateDevice gateDevice = Node.Device as GateDevice;
                        if (gateDevice != null && gateDevice.SimulationEnabled)
                        {
                            source = AssemblyResourceLoader.GetImage(new Uri(@"/Images/Device_Simulated@24px.png", UriKind.Relative), 24);
                        }
                        else if (Node.Device.IsConnected)
                        {
                            source = AssemblyResourceLoader.GetImage(new Uri(@"/Images/Device_Connected@24px.png", UriKind.Relative), 24);
                        }
                        else
                        {
                            source = AssemblyResourceLoader.GetImage(new Uri(@"/Images/Device_Disconnected@24px.png", UriKind.Relative), 24);
                        }
                    }
                }
                else if (Node.Address != null)
                {
                    // With only an address, the icon comes from the address's default driver type.
                    Type driverType = DriverAssociations.GetDriverType(Node.Address.DeviceCategory, Node.Address.DefaultDriverName);

                    try
                    {
                        iconProvider = IconProviderRegistry.GetIconProvider(driverType);
                        ImageSource providerIcon = iconProvider != null ? iconProvider.GetIcon() : null;
                        if (providerIcon != null)
                        {
                            // A provider icon returns at once, skipping the fallbacks below.
                            return providerIcon;
                        }
                    }
                    catch (Exception exception)
                    {
                        // Provider errors are logged and the type icon is tried instead.
                        logger.WarnException("Error assigning an icon to " + driverType.Name, exception);
                    }

                    source = AssemblyResourceLoader.GetIconFor(DriverAssociations.GetDriverType(Node.Address.DeviceCategory, Node.Address.DefaultDriverName));
                    if (source == null)
                    {
                        // An address with neither a provider icon nor a type icon shows the
                        // unconfigured image.
                        source = AssemblyResourceLoader.GetImage(new Uri(@"/Images/Device_Unconfigured@24px.png", UriKind.Relative), 24);
                    }
                }
            }
            catch (Exception)
            {
                source = null;
            }

            return source;
        }

        private static DeviceContainerNode FindOwnerNode(IBaseNode node)
        {
            // Walks up the Parent chain until it reaches a DeviceContainerNode; the node itself is
            // returned if it already is one.
            if (node is DeviceContainerNode)
            {
                return (DeviceContainerNode)node;
            }
            return FindOwnerNode((IBaseNode)node.Parent);
        }

        /// <summary>
        ///  Takes over the device of the status monitor and refreshes the node.
        /// </summary>
        private void UpdateDevice()
        {
            // Makes the subscribed device match Node.Device, then refreshes everything shown.
            SetDevice(Node.Device);
            AddDeviceAsChild();
        }

        /// <summary>
        ///  Moves the name change subscription to the handle of the current device.
        /// </summary>
        private void SubscribeHandleNameChanged()
        {
            // The old handle is detached first so repeated calls never attach the handler twice.
            if (subscribedHandle != null)
            {
                subscribedHandle.NameChanged -= OnChildNameChanged;
            }

            if (Device != null)
            {
                // If there is no device, no handle is stored and nothing is subscribed below.
                subscribedHandle = ((IApplicationComponent)Device).Handle;
            }
            else
            {
                subscribedHandle = null;
            }

            if (subscribedHandle != null)
            {
                subscribedHandle.NameChanged += OnChildNameChanged;
            }
        }

        /// <summary>
        ///  Refreshes the name subscription and notifies that the displayed values have changed.
        /// </summary>
        private void AddDeviceAsChild()
        {
            // The handle must be re-subscribed first, because the device or its handle may have
            // changed since the last call.
            SubscribeHandleNameChanged();
            // Uid, Icon, DisplayName and Text are all raised, because any device event can change
            // any of them.
            OnPropertyChanged(nameof(Uid));
            OnPropertyChanged(nameof(Icon));
            OnPropertyChanged(nameof(DeviceAddress.DisplayName));
            OnPropertyChanged(nameof(Text));
        }

        #endregion private methods

        #endregion methods
    }
}
