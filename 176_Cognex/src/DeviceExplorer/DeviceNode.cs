using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using System.Windows.Media.Imaging;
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
using DeviceExplorer2;

namespace DeviceExplorer
{
    /// <summary>
    /// Represents a device node in the explorer.
    /// </summary>
    internal partial class DeviceNode : ExplorerBaseNode, INodeWithScripts
    {
        static DeviceNode()
        {
            logger = LogManager.GetLogger(typeof(DeviceNode));
        }

        /// <summary>
        /// Gets the current device.
        /// </summary>
        public IDevice GetDevice()
        {
            return this.monitoredDevice;
        }

        /// <summary>
        /// Sets the device.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetDevice(IDevice d)
        {
            // Handlers are detached from the old device before the field is replaced, so a node
            // never keeps receiving events from a device it no longer shows. Setting the same
            // device again is a no-op and adds no duplicate subscriptions.
            if (this.monitoredDevice != d)
            {
                if (null != this.monitoredDevice)
                {
                    this.monitoredDevice.Connected -= this.OnDeviceConnected;
                    this.monitoredDevice.Disconnected -= this.OnDeviceDisconnected;
                    this.monitoredDevice.UniqueIdentifierChanged -= this.OnDeviceUIDChanged;
                    // GateDevice and INotifyPropertyChanged subscriptions mirror the attach block
                    // below; both blocks must list the same events.
                    if (this.monitoredDevice is GateDevice)
                    {
                        (this.monitoredDevice as GateDevice).SimulationDeviceChanged -= this.OnSimulationDeviceChanged;
                    }

                    var propChanged = this.monitoredDevice as INotifyPropertyChanged;
                    if (propChanged != null)
                    {
                        propChanged.PropertyChanged -= this.OnDevicePropertyChanged;
                    }
                }

                this.monitoredDevice = d;

                if (null != this.monitoredDevice)
                {
                    this.monitoredDevice.Connected += this.OnDeviceConnected;
                    this.monitoredDevice.Disconnected += this.OnDeviceDisconnected;
                    this.monitoredDevice.UniqueIdentifierChanged += this.OnDeviceUIDChanged;
                    if (this.monitoredDevice is GateDevice)
                    {
                        (this.monitoredDevice as GateDevice).SimulationDeviceChanged += this.OnSimulationDeviceChanged;
                    }

                    var propChanged2 = this.monitoredDevice as INotifyPropertyChanged;
                    if (propChanged2 != null)
                    {
                        propChanged2.PropertyChanged += this.OnDevicePropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Handles property changes of the device.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event args.</param>
        private void OnDevicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Name and State are forwarded; other device property changes do not refresh the
            // node.
            if (e.PropertyName == "Name")
            {
                base.OnPropertyChanged("Name");
                this.OnPropertyChanged("Text");
            }
            else if (e.PropertyName == "State")
            {
                this.OnPropertyChanged("Status");
            }
        }

        /// <summary>
        /// Gets the gate device.
        /// </summary>
        /// <returns>The gate device</returns>
        public GateDevice GetGateDevice()
        {
            return this.GetDevice() as GateDevice;
        }

        /// <inheritdoc />
        public override string Description
        {
            get { return this.GetDescriptionText(); }
        }

        /// <summary>
        /// Gets the device icon.
        /// </summary>
        public override ImageSource Icon
        {
            get { return this.GetDeviceIcon(); }
        }

        /// <summary>
        /// Gets the text.
        /// </summary>
        public Cognex.Designer.Scripting.Internal.IScriptableObject ScriptableObject => this.DalObject?.Device as Cognex.Designer.Scripting.Internal.IScriptableObject;

        public override string Text
        {
            get { return this.GetText(); }
        }

        /// <summary>
        /// Gets a value indicating whether the node can be renamed.
        /// </summary>
        public override bool ShowRename
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the node can be renamed.
        /// </summary>
        public override bool CanRename
        {
            get { return this.DalObject.Device != null; }
        }

        /// <summary>
        /// Gets the UID of the device the node stands for.
        /// </summary>
        public string GetDeviceUid()
        {
            // The address UID is preferred over the device UID when both exist; with neither, an
            // empty string is returned.
            if (this.DalObject == null)
                return string.Empty;

            if (this.DalObject.Address != null)
                return this.DalObject.Address.UID;

            if (this.DalObject.Device != null)
                return this.DalObject.Device.UID;

            return string.Empty;
        }

        /// <summary>
        /// Default action
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            // A node without a device first tries to configure one from the default driver; if the
            // user cancels or no driver exists, no editor opens.
            if (this.DalObject.Device == null)
            {
                this.ApplyDefaultDriver();
                if (this.DalObject.Device == null)
                {
                    return;
                }
            }

            var documentManager = Locator.Current.GetInstance<IDocumentManager>(null);
            documentManager.OpenEditor(this.DalObject.Device, String.Empty);
        }

        /// <inheritdoc />
        public override bool CanHaveChildren()
        {
            return false;
        }

        /// <inheritdoc />
        public override bool CanDelete()
        {
            return false;
        }

        /// <inheritdoc />
        public override void OnEndRename()
        {
            // The register renames the component and raises its name-changed notification; an
            // invalid name leaves the device untouched.
            if (null != this.DalObject.Device && this.IsRenameValid)
            {
                Host.Register.ChangeComponentName(this.DalObject.Device, RenameTempText);
                this.NotifyBinding();
            }
        }

        /// <summary>
        /// Configures the device with the first driver of its category.
        /// </summary>
        public void ApplyDefaultDriver()
        {
            // The first driver listed for the category counts as the default; an empty list does
            // nothing.
            string[] drivers = DriverAssociations.GetDrivers(this.DalObject.Address.DeviceCategory);
            if (drivers.Length == 0)
            {
                return;
            }

            this.ConfigureParameters(drivers[0]);
        }

        /// <summary>
        /// Configures the device.
        /// </summary>
        /// <param name="driverId">The driver to configure.</param>
        public void ConfigureParameters(string driverId)
        {
            this.ConfigureDeviceWithDriver(this.DalObject.Address, driverId);
        }

        /// <summary>
        /// Removes the device from the project.
        /// </summary>
        public void RemoveDevice()
        {
            if (null != this.monitoredDevice)
            {
                this.projectContainer.RemoveChild((IProjectComponent)this.monitoredDevice);
            }

            this.NotifyBinding();
        }

        /// <summary>
        /// Lets the user pick the simulation device.
        /// </summary>
        public void SelectSimulationDevice()
        {
            // Only gate devices have a simulation device, so other devices show no dialog.
            if (null == this.GetGateDevice())
            {
                return;
            }

            var dialog = new SimulationDialog();
            dialog.SetSimulationType(this.DalObject.Device.SimulationType);
            if (WindowManager.ShowCenteredDialog(dialog) == true)
            {
                // The dialog result is applied only when the user confirms; cancel or close (false
                // or null) leaves it unchanged.
                this.GetGateDevice().SimulationDevice = dialog.GetSimulationResult();
                this.NotifyBinding();
            }
        }

        /// <summary>
        /// Clears the simulation device.
        /// </summary>
        public void ClearSimulationDevice()
        {
            if (null != this.DalObject.Device && null != this.GetGateDevice())
            {
                this.GetGateDevice().SimulationDevice = string.Empty;
                this.NotifyBinding();
            }
        }

        /// <inheritdoc />
        public override int CompareTo(IBaseNode node)
        {
            var other = node as DeviceNode;
            DeviceAddress myAddress;
            DeviceAddress theirAddress;

            if (null != other)
            {
                theirAddress = other.DalObject.Address;
                myAddress = this.DalObject.Address;

                // Two nodes without any address fall back to the base ordering instead of both
                // taking order 100.
                if (null == myAddress && null == theirAddress)
                {
                    return base.CompareTo(node);
                }

                var myOrder = null != myAddress ? myAddress.Order : 100;
                var theirOrder = null != theirAddress ? theirAddress.Order : 100;

                // A node without an address sorts with order 100, so addressed nodes of lower
                // order come first. Display names decide only when both orders are zero; for
                // example orders 3 and 7 give -4, whatever the names.
                if (myOrder != 0 || theirOrder != 0)
                {
                    return myOrder - theirOrder;
                }

                // Reached only when both orders are zero, so a missing address here means the
                // other order was set to zero; such pairs compare as equal.
                if (null == myAddress || null == theirAddress)
                {
                    return 0;
                }

                return myAddress.DisplayName.CompareTo(theirAddress.DisplayName);
            }

            return base.CompareTo(node);
        }

        /// <summary>
        /// Adds the component described by the content to the device service.
        /// </summary>
        /// <param name="service">The device service.</param>
        /// <param name="content">The project content.</param>
        internal static void AddDeviceToProject(DeviceService service, ProjectContent content)
        {
            IProjectComponent component = ProjectContentFactories.CreateInstance(content);
            service.AddChild(component);

            // The component is added before its connection is checked, so a failed connection
            // throws its stored exception while the component stays in the service.
            var connection = service.Connections.GetDeviceConnectionState(((IDevice)component).UID);
            // Only a recorded connection exception is rethrown; a state that is merely
            // disconnected, or no state at all, passes silently.
            if (null != connection && false == connection.IsConnected &&
                null != connection.ConnectionException)
            {
                throw connection.ConnectionException;
            }
        }

        /// <inheritdoc />
        protected override bool GetIsRenameValid()
        {
            // With no device there is nothing in the register to clash with, so any name is
            // accepted.
            IApplicationComponent device = this.GetDevice();
            string s;

            if (null == device)
            {
                return true;
            }

            s = null;
            // The register fills s with the reason for rejection; it is kept so the UI can show
            // it, or cleared to null on success.
            bool isValid = ObjectRegister.IsRenameValid(this.objectRegister, device.Handle, this.RenameTempText, ref s);
            this.RenameErrorMessage = s;
            return isValid;
        }

        /// <summary>
        /// Returns this object as a display name string for the Devices Explorer tree node
        /// </summary>
        /// <returns>This object as the display string</returns>
        protected virtual string GetText()
        {
            // Both the DAL device and its handle are checked, since the monitored device can
            // differ until UpdateDevice syncs them.
            if (this.DalObject.Device != null && this.DalObject.Device.Handle != null)
            {
                // While renaming, only the bare short name is shown so the editor does not start
                // with the virtual-device suffix.
                if (this.IsRenaming)
                {
                    return this.DalObject.Device.Handle.ShortName;
                }

                var gateDevice = this.GetGateDevice();
                if (gateDevice != null && gateDevice.VirtualDevice != null)
                {
                    // A gate device with a virtual device shows as "Gate (Virtual)", built from
                    // both short names.
                    return gateDevice.Handle.ShortName + string.Format(" ({0})", gateDevice.VirtualDevice.Handle.ShortName);
                }

                return this.DalObject.Device.Handle.ShortName;
            }
            else
            {
                if (this.DalObject.Address != null)
                {
                    return this.DalObject.Address.DisplayName;
                }

                // Falls back to the DAL object's own string so the tree still shows something.
                logger.Debug("Device node has neither a device nor an address.");
                return this.DalObject.ToString();
            }
        }

        /// <summary>
        /// Returns this object as a ToolTip display string for the Devices Explorer tree node.
        /// </summary>
        /// <returns>The ToolTip display string.</returns>
        protected virtual string GetDescriptionText()
        {
            string s = null;

            var description = this.GetDevice() as IDeviceDescription;
            // A non-empty description from the device wins; an empty or missing one falls back to
            // the built tooltip.
            s = null != description ? description.Description : s;

            if (string.IsNullOrEmpty(s))
            {
                s = BuildDeviceTooltip(this.GetDevice());
            }

            return s;
        }

        /// <summary>
        /// Method to build the ToolTip display text for a Device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>The ToolTip display text.</returns>
        protected static string BuildDeviceTooltip(IDevice device)
        {
            string toolTipDisplayText;

            if (null == device)
            {
                return string.Empty;
            }

            if (null == device.Handle)
            {
                return string.Empty;
            }

            toolTipDisplayText = GetTooltipFromProvider(device);

            // A null from the provider means none exists; an empty string from a provider is
            // returned as is.
            if (toolTipDisplayText == null)
            {
                toolTipDisplayText = "";
                toolTipDisplayText += Resources.Name + device.Handle.ShortName + System.Environment.NewLine;
                toolTipDisplayText += Resources.Type + device.GetType().Name + System.Environment.NewLine;

                // Only saved properties of primitive or string type are listed, sorted by name so
                // the tooltip order is stable.
                var properties = device.GetType().GetProperties().Where(
                    p =>
                    p.GetCustomAttributes(typeof(SavedAttribute), true).Any() &
                    (p.PropertyType.IsPrimitive | p.PropertyType == typeof(string))).OrderBy(p => p.Name);

                foreach (var propertyInfo in properties)
                {
                    // Indexers cannot be read without arguments, so they are skipped.
                    if (propertyInfo.GetIndexParameters().Length != 0)
                    {
                        continue;
                    }
                    // The tooltip property itself is left out so the tooltip does not include
                    // itself.
                    if (propertyInfo.Name.Equals("DeviceToolTipDisplay", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    toolTipDisplayText += propertyInfo.Name + ": ";
                    var value = propertyInfo.GetValue(device, null);
                    if (value != null)
                    {
                        toolTipDisplayText += value.ToString();
                    }
                    else
                    {
                        toolTipDisplayText += "null";
                    }

                    toolTipDisplayText += Environment.NewLine;
                }

                // Trim removes the final newline appended after the last property.
                return toolTipDisplayText.Trim();
            }

            return toolTipDisplayText;
        }

        /// <summary>
        /// Gets the device icon.
        /// </summary>
        /// <returns>The device icon.</returns>
        protected virtual ImageSource GetDeviceIcon()
        {
            try
            {
                // Without a device, the icon comes from the default driver type of the address;
                // with neither, no icon is shown.
                if (null == this.DalObject.Device)
                {
                    if (null == this.DalObject.Address)
                    {
                        return null;
                    }

                    return AssemblyResourceLoader.GetIconFor(
                        DriverAssociations.GetDriverType(
                            this.DalObject.Address.DeviceCategory,
                            this.DalObject.Address.DefaultDriverName)) as ImageSource;
                }

                ImageSource imageSource = null;

                var iconProv = this.displayManager.GetIconProvider(this.DalObject.Device);
                if (null != iconProv)
                {
                    imageSource = iconProv.GetIcon();
                }

                // A provider icon gets an overlay: disconnected takes priority over wrong model,
                // and a green check means connected and correct.
                if (null != imageSource)
                {
                    if (!this.GetDevice().IsConnected)
                    {
                        return OverlayedImage.CreateOverlayImage(
                            imageSource,
                            new BitmapImage(new Uri(Images.DisconnectOverlay)));
                    }

                    if (!this.GetDevice().IsCorrectModel)
                    {
                        return OverlayedImage.CreateOverlayImage(
                            imageSource,
                            new BitmapImage(new Uri(Images.Warning)));
                    }

                    return OverlayedImage.CreateOverlayImage(
                        imageSource,
                        new BitmapImage(new Uri(Images.GreenCheck)));
                }

                // Simulation is checked before connection, so a simulated gate device never shows
                // the connected or disconnected image.
                var gateDevice = this.DalObject.Device as GateDevice;
                if (null != gateDevice && gateDevice.SimulationEnabled)
                {
                    return AssemblyResourceLoader.GetImage(new Uri(Images.DeviceSimulated), 24);
                }

                if (this.DalObject.Device.IsConnected)
                {
                    return AssemblyResourceLoader.GetImage(new Uri(Images.DeviceConnected), 24);
                }
                else
                {
                    return AssemblyResourceLoader.GetImage(new Uri(Images.DeviceDisconnected), 24);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Configure the given driver on the device.
        /// </summary>
        /// <param name="d">The device attempting to configure the driver.</param>
        /// <param name="driverId">The driver to configure.</param>
        private void ConfigureDeviceWithDriver(DeviceAddress d, string driverId)
        {
            // Drivers that support only MustDisconnect skip the dialog entirely: the device is
            // added straight from the address, using its safe display name as content path and its
            // extended parameters as content.
            if (DriverConnectionOptions.ConnectOptions.MustDisconnect == DriverAssociations.GetConnectionOptions(DriverAssociations.GetDriverType(d.DeviceCategory, driverId)).SupportedConnectionOptions)
            {
                var driverContent = new ProjectContent { ContentPath = Convert.ToString(ObjectRegister.ConvertToSafeName(d.DisplayName)) };
                driverContent.ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(d.DeviceCategory, driverId));
                driverContent.Content = d.ExtendedParameters;
                AddDeviceToProject(this.projectContainer, driverContent);
                return;
            }

            var dialog = BuildDeviceConfigurationDialog(d, driverId);
            bool? editorResult = WindowManager.ShowCenteredDialog(dialog);

            if (editorResult == true)
            {
                try
                {
                    var projectContent = new ProjectContent();
                    // The value entered for DeviceToolTipDisplay becomes the content path, so the
                    // dialog is expected to supply that parameter.
                    projectContent.ContentPath = Convert.ToString(dialog.Values["DeviceToolTipDisplay"]);
                    projectContent.ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(d.DeviceCategory, driverId));
                    projectContent.Content = dialog.Values;

                    AddDeviceToProject(this.projectContainer, projectContent);

                    this.NotifyBinding();
                }
                catch (ArgumentException argumentException)
                {
                    System.Windows.MessageBox.Show(
                        argumentException.Message,
                        Resources.Error,
                        System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Hand);
                }
            }
        }

        /// <summary>
        /// Builds the device configuration dialog.
        /// </summary>
        /// <param name="d">The device attempting to build the dialog.</param>
        /// <param name="driverId">The driver id for which the dialog is being built.</param>
        /// <returns>The built dialog.</returns>
        private static ParameterConfigurationDialog BuildDeviceConfigurationDialog(DeviceAddress d, string driverId)
        {
            var requiredParameters = DriverAssociations.GetRequiredParameters(d.DeviceCategory, driverId);

            var parameterLinks = DriverAssociations.GetParametersLinks(d.DeviceCategory, driverId);
            //// Adding specified parameters for UI editor(s).
            foreach (var requiredParameter in requiredParameters)
            {
                // Values already present on the address preset the dialog fields.
                if (d.ExtendedParameters.ContainsKey(requiredParameter.Id))
                {
                    requiredParameter.DefaultValue = d.ExtendedParameters[requiredParameter.Id];
                }

                if (requiredParameter.EditorName != null &&
                    requiredParameter.EditorName.Equals("BitmapFileEditor", StringComparison.OrdinalIgnoreCase))
                {
                    // Bitmap file editors get a single "|" as editor option.
                    requiredParameter.EditorOptions = new object[] { "|" };
                }
            }

            var editor = new ParameterConfigurationDialog();
            editor.SetParameters(requiredParameters, parameterLinks);
            return editor;
        }

        /// <summary>
        /// Handles a change of the monitored status.
        /// </summary>
        /// <param name="sender">The object that sent the event</param>
        /// <param name="e">The event args</param>
        private void OnStatusMonitorChanged(object sender, EventArgs e)
        {
            // A node that still has an address or device is refreshed in place; otherwise it is
            // removed and added again through the explorer node.
            if (this.DalObject.Address != null || this.DalObject.Device != null)
            {
                this.UpdateDevice();
            }
            else
            {
                // The explorer node is looked up before Remove takes effect only if removal keeps
                // Parent; the order here relies on that.
                this.Remove();
                FindExplorerNode(this).AddDeviceNode(this);
            }
        }

        /// <summary>
        /// Finds the explorer node that holds the given node.
        /// </summary>
        /// <param name="node">The node to start from.</param>
        /// <returns>The explorer node.</returns>
        private static DeviceExplorerNode FindExplorerNode(IBaseNode node)
        {
            var explorerNode = node as DeviceExplorerNode;
            if (explorerNode != null)
            {
                return explorerNode;
            }

            // Walks up parents until a DeviceExplorerNode is found; a node outside any explorer
            // reaches a null parent and fails.
            return FindExplorerNode(node.Parent);
        }

        /// <summary>
        /// Handles the Name Changed event of the device.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event args.</param>
        private void OnNameChanged(object sender, NameChangedEventArgs e)
        {
            base.OnPropertyChanged("Icon");
            this.OnPropertyChanged("Text");
        }

        /// <summary>
        /// Handle device connected event.
        /// </summary>
        /// <param name="sender">The object that sent the event</param>
        /// <param name="e">The event args</param>
        private void OnDeviceConnected(object sender, EventArgs e)
        {
            this.NotifyBinding();
        }

        /// <summary>
        /// Takes over the device of the status monitor.
        /// </summary>
        private void UpdateDevice()
        {
            this.SetDevice(this.DalObject.Device);
            this.NotifyBinding();
        }

        /// <summary>
        /// Handle device disconnected event.
        /// </summary>
        /// <param name="sender">The object that sent the event</param>
        /// <param name="e">The event args</param>
        private void OnDeviceDisconnected(object sender, EventArgs e)
        {
            this.NotifyBinding();
        }

        /// <summary>
        /// Handle simulation device changed event.
        /// </summary>
        /// <param name="sender">The object that sent the event</param>
        /// <param name="e">The event args</param>
        private void OnSimulationDeviceChanged(object sender, EventArgs e)
        {
            this.NotifyBinding();
        }

        /// <summary>
        /// Handle device unique identifier changed event.
        /// </summary>
        /// <param name="sender">The object that sent the event</param>
        /// <param name="e">The event args</param>
        private void OnDeviceUIDChanged(object sender, EventArgs e)
        {
            this.NotifyBinding();
        }

        /// <summary>
        /// Register the device on the name changed event
        /// </summary>
        private void RegisterOnNameChanged()
        {
            // The name handler is moved from the old handle to the current one, so repeated calls
            // never subscribe twice.
            if (this.componentHandle != null)
            {
                this.componentHandle.NameChanged -= this.OnNameChanged;
            }
            if (this.GetDevice() != null)
            {
                this.componentHandle = this.GetDevice().Handle;
            }
            else
            {
                this.componentHandle = null;
            }
            if (this.componentHandle != null)
            {
                this.componentHandle.NameChanged += new EventHandler<NameChangedEventArgs>(this.OnNameChanged);
            }
        }

        /// <summary>
        /// Notify icon and text binding.
        /// </summary>
        private void NotifyBinding()
        {
            // The name subscription is refreshed first, because the device may have changed since
            // the last notification.
            this.RegisterOnNameChanged();
            base.OnPropertyChanged("Icon");
            this.OnPropertyChanged("Status");
            this.OnPropertyChanged("Name");
            this.OnPropertyChanged("Text");
        }
    }
}
