/*
 * Represents one device in the explorer tree, backed by a status monitor that can hold a
 * discovered address, a device component already in the project, or both. The Device setter moves
 * event subscriptions from the old device to the new one. Device events and handle renames then
 * call RefreshCachedProperties, which raises change notices so bindings read Text, Icon, Address
 * and Description again. Those values are computed on every read and are not stored. Connect
 * builds project content for a chosen driver, sometimes through a parameter dialog, and
 * AddDeviceToProject creates the component, adds it to the device service and rethrows any
 * recorded connection failure.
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
using Cognex.Designer.Core.Project;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using Cognex.Designer.UI.Utils;
using Dialogs;

namespace Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal
{
    public partial class DeviceNode : ExplorerBaseNode, INodeWithScripts
    {
        /// <summary>
        /// Runs once before the type is first used, so the shared logger that GetText writes to is
        /// already set.
        /// </summary>
        static DeviceNode()
        {
            Log = LogManager.GetLogger(typeof(DeviceNode));
        }

        /// <summary>
        /// Assigning the instance already held does nothing. Otherwise every handler is detached
        /// from the old device before any is attached to the new one, so a replaced device no
        /// longer pushes refreshes into this node. Synchronized makes concurrent setter calls on
        /// the same node run one at a time.
        /// </summary>
        public IDevice Device
        {
            get { return device; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (device == value) return;
                if (device != null)
                {
                    device.Connected -= new EventHandler(OnDeviceConnected);
                    device.Disconnected -= new EventHandler(OnDeviceDisconnected);
                    device.UniqueIdentifierChanged -= new EventHandler(OnDeviceUniqueIdentifierChanged);
                    // Only gate devices raise SimulationDeviceChanged, so only they are
                    // unsubscribed from it.
                    if (device is GateDevice)
                    {
                        GateDevice v = (GateDevice)device;
                        v.SimulationDeviceChanged -= new EventHandler(OnSimulatedDevicelChanged);
                    }
                    if (device is INotifyPropertyChanged)
                    {
                        INotifyPropertyChanged v = (INotifyPropertyChanged)device;
                        v.PropertyChanged -= new PropertyChangedEventHandler(OnDevicePropertyChanged);
                    }
                }

                device = value;
                // This check comes before the null test because the is test is false for null, so
                // a null value subscribes nothing.
                if (device is GateDevice)
                {
                    GateDevice v = (GateDevice)device;
                    v.SimulationDeviceChanged += new EventHandler(OnSimulatedDevicelChanged);
                }
                if (device != null)
                {
                    device.Connected += new EventHandler(OnDeviceConnected);
                    device.Disconnected += new EventHandler(OnDeviceDisconnected);
                    device.UniqueIdentifierChanged += new EventHandler(OnDeviceUniqueIdentifierChanged);
                    if (device is INotifyPropertyChanged)
                    {
                        INotifyPropertyChanged v = (INotifyPropertyChanged)device;
                        v.PropertyChanged += new PropertyChangedEventHandler(OnDevicePropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Maps device property names onto node properties. An Address change affects both the
        /// address and the description text. DeviceCategory only affects the chosen icon. Any other
        /// property may appear in the reflection-built description, so Description is raised for
        /// it.
        /// </summary>
        private void OnDevicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Address")
            {
                OnPropertyChanged("Address");
                OnPropertyChanged("Description");
                return;
            }

            if (e.PropertyName == "DeviceCategory")
            {
                OnPropertyChanged("Icon");
                return;
            }

            OnPropertyChanged("Description");
        }

        /// <summary>
        /// Null when there is no device or the device is not a gate device.
        /// </summary>
        public GateDevice GateDevice
        {
            get { return Device as GateDevice; }
        }

        /// <summary>
        /// Description, Icon and Text are rebuilt on every read; the node only raises notices so
        /// that views fetch them again.
        /// </summary>
        public override string Description
        {
            get { return GetDescriptionText(); }
        }

        public override ImageSource Icon
        {
            get { return GetDeviceIcon(); }
        }

        public override string Text
        {
            get { return GetText(); }
        }

        public override bool ShowRename
        {
            get { return true; }
        }

        /// <summary>
        /// Rename is offered only once a device component exists, because OnEndRename renames that
        /// component in the register.
        /// </summary>
        public override bool CanRename
        {
            get { return statusMonitor.Device != null; }
        }

        /// <summary>
        /// The address UID takes priority over the device UID. When there is no monitor, or it has
        /// neither an address nor a device, the result is an empty string.
        /// </summary>
        public string UID
        {
            get
            {
                if (statusMonitor == null)
                {
                    return string.Empty;
                }

                if (statusMonitor.Address != null)
                {
                    return statusMonitor.Address.UID;
                }

                if (statusMonitor.Device != null)
                {
                    return statusMonitor.Device.UID;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// With no device yet, this first tries to connect using the first driver for the category.
        /// The second check runs after Connect, so the editor opens only if a device exists by
        /// then.
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            if (statusMonitor.Device == null)
            {
                Connect();
            }
            if (statusMonitor.Device != null)
            {
                Locator.Current.GetInstance<IDocumentManager>(null).OpenEditor(statusMonitor.Device, "");
            }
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
        /// Applies the name only when there is a device and the new name passed validation. The
        /// refresh then moves the NameChanged subscription and updates the text.
        /// </summary>
        public override void OnEndRename()
        {
            if (statusMonitor.Device != null && this.IsRenameValid)
            {
                Host.Register.ChangeComponentName(statusMonitor.Device, RenameTempText);
                RefreshCachedProperties();
            }
        }

        /// <summary>
        /// Uses the first driver registered for the address's category and does nothing when none
        /// is registered.
        /// </summary>
        public void Connect()
        {
            string[] connectionTypes = DriverAssociations.GetDrivers(statusMonitor.Address.DeviceCategory);
            if (connectionTypes.Length > 0)
            {
                Connect(connectionTypes[0]);
            }
        }

        /// <summary>
        /// Drivers that take parameters show a dialog prefilled from the address. Its Name value
        /// becomes the content path and all its values become the content. Parameterless drivers
        /// use a register-safe form of the address display name and pass the address's extended
        /// parameters through unchanged. On that second path, exceptions from AddDeviceToProject
        /// reach the caller.
        /// </summary>
        public void Connect(string connectionType)
        {
            DeviceAddress address = (DeviceAddress)statusMonitor.Address;
            if (DriverAssociations.GetConnectionOptions(DriverAssociations.GetDriverType(address.DeviceCategory, connectionType)).SupportedConnectionOptions != DriverConnectionOptions.ConnectOptions.WithoutParameters)
            {
                ParameterConfigurationDialog dialog = CreateDialog(address, connectionType);
                bool? clicked = WindowManager.ShowCenteredDialog(dialog);
                // Comparing the nullable result with true treats both false and null as a cancel.
                if (clicked == true)
                {
                    try
                    {
                        ProjectContent pc = new ProjectContent();
                        pc.ContentPath = Convert.ToString(dialog.Values["Name"]);
                        pc.ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(address.DeviceCategory, connectionType));
                        pc.Content = dialog.Values;
                        AddDeviceToProject(DeviceService, pc);
                        RefreshCachedProperties();
                    }
                    catch (ArgumentException ae)
                    {
                        // Argument errors raised while the component is created or added are shown
                        // to the user rather than passed on.
                        MessageBox.Show(ae.Message, Cognex.Designer.Devices.IDE.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            else
            {
                ProjectContent pc = new ProjectContent();
                pc.ContentPath = Convert.ToString(ObjectRegister.ConvertToSafeName(address.DisplayName));
                pc.ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(address.DeviceCategory, connectionType));
                pc.Content = (Dictionary<string, object>)address.ExtendedParameters;

                AddDeviceToProject(DeviceService, pc);
            }
        }

        /// <summary>
        /// Removes the device component from the device service. The refresh runs even when there
        /// was no device, so the display still catches up with the monitor.
        /// </summary>
        public void Disconnect()
        {
            if (device != null)
            {
                DeviceService.RemoveChild((IProjectComponent)device);
            }

            RefreshCachedProperties();
        }

        /// <summary>
        /// When the monitor has lost both its address and its device, the node removes itself and
        /// tells its owning group. Otherwise it rebinds Device to the monitor's current device.
        /// </summary>
        private void OnActualDeviceSelected(object sender, EventArgs e)
        {
            if (statusMonitor.Address == null && statusMonitor.Device == null)
            {
                Remove();
                FindGroupNode(this).RemoveDeviceNode(this);
            }
            else
            {
                UpdateDevice();
            }
        }

        /// <summary>
        /// Walks up the parent chain, checking the given node first. A GroupNode ancestor must
        /// exist, because reaching a null parent would throw on the Parent access.
        /// </summary>
        private static GroupNode FindGroupNode(IBaseNode node)
        {
            if (node is GroupNode)
            {
                return (GroupNode)node;
            }

            return FindGroupNode(node.Parent);
        }

        /// <summary>
        /// The dialog is limited to the device's simulation type. On confirmation the chosen
        /// simulation device is set on the gate device.
        /// </summary>
        public void SelectSimulationDevice()
        {
            if (GateDevice == null) return;
            SimulationDialog dialog = new SimulationDialog();
            dialog.SetDeviceType(statusMonitor.Device.SimulationType);
            bool? result = WindowManager.ShowCenteredDialog(dialog);
            if (result == true)
            {
                GateDevice.SimulationDevice = dialog.GetDevice();
                RefreshCachedProperties();
            }
        }

        public void ClearSimulationDevice()
        {
            if (statusMonitor.Device == null)
            {
                return;
            }
            if (GateDevice == null)
            {
                return;
            }
            // An empty string is how the simulation assignment is cleared.
            GateDevice.SimulationDevice = "";
            RefreshCachedProperties();
        }

        /// <summary>
        /// A node without an address counts as Order 100. For example, Order 2 against a missing
        /// address gives 2 - 100 = -98, so the addressed node sorts first. Display names decide
        /// only when both orders are 0, and in that case both addresses exist, since a missing one
        /// counts as 100. Non-device nodes, and pairs where neither node has an address, fall back
        /// to the base ordering.
        /// </summary>
        public override int CompareTo(IBaseNode other)
        {
            DeviceNode otherNode = other as DeviceNode;
            if (otherNode != null)
            {
                DeviceAddress a = statusMonitor.Address;
                DeviceAddress b = otherNode.statusMonitor.Address;
                if (a != null || b != null)
                {
                    int a1 = a != null ? a.Order : 100;
                    int b1 = b != null ? b.Order : 100;
                    if (a1 != 0 || b1 != 0)
                        return a1 - b1;

                    return a.DisplayName.CompareTo(b.DisplayName);
                }
            }

            return base.CompareTo(other);
        }

        /// <summary>
        /// The register checks the proposed name against the project's components and stores its
        /// reason in RenameErrorMessage for display. With no device, any name is accepted.
        /// </summary>
        protected override bool GetIsRenameValid()
        {
            if (this.Device != null)
            {
                string failureReason = null;
                bool valid = ObjectRegister.IsRenameValid(ProjectComponentContainer, Device.Handle, this.RenameTempText, ref failureReason);
                this.RenameErrorMessage = failureReason;
                return valid;
            }
            return true;
        }

        /// <summary>
        /// Order of preference: the bare short name while renaming; for a gate device with a
        /// virtual device, the short name plus a formatted simulation suffix; otherwise the short
        /// name; then the address display name; and last the monitor's ToString, with a debug log
        /// entry.
        /// </summary>
        protected virtual string GetText()
        {
            if (statusMonitor.Device != null && device.Handle != null)
            {
                if (this.IsRenaming)
                {
                    return statusMonitor.Device.Handle.ShortName;
                }

                // If we're dealing with a gate device use the simulation device
                if ((GateDevice != null) && (GateDevice.VirtualDevice != null))
                {
                    string simInstance = string.Format(Resources.SimulationInstanceNameFormat, GateDevice.VirtualDevice.Handle.ShortName);
                    return GateDevice.Handle.ShortName + simInstance;
                }

                return statusMonitor.Device.Handle.ShortName;
            }

            // If an address is present, use it
            if (statusMonitor.Address != null)
            {
                return statusMonitor.Address.DisplayName;
            }

            Log.Debug("An address is not associated to a device");
            return statusMonitor.ToString();
        }

        /// <summary>
        /// A device's own non-empty description wins. A null or empty one falls back to the
        /// generated text.
        /// </summary>
        protected virtual string GetDescriptionText()
        {
            string description = null;
            IDeviceDescription descriptionProvider = this.Device as IDeviceDescription;

            if (descriptionProvider != null)
            {
                description = descriptionProvider.Description;
            }

            if (string.IsNullOrEmpty(description))
            {
                description = GetDefaultDescription(this.Device);
            }

            return description;
        }

        /// <summary>
        /// The generated text has a Name line and a Type line, then one Name=value line for each
        /// saved string, primitive or enum property, sorted by property name. Indexers and the Name
        /// property are skipped, null values are written as null, and Trim removes the final
        /// newline. A non-null tooltip from a provider is returned instead, even if it is empty.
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

            string tooltip = GetTooltipFromProvider(device);
            if (tooltip != null)
            {
                return tooltip;
            }

            // Passing true to GetCustomAttributes means properties that inherit SavedAttribute are
            // included too.
            IOrderedEnumerable<PropertyInfo> properties =
                from p in device.GetType().GetProperties()
                where ((typeof(string) == p.PropertyType) ||
                       p.PropertyType.IsPrimitive ||
                       p.PropertyType.IsEnum) &&
                       p.GetCustomAttributes(typeof(SavedAttribute), true).Any()
                orderby p.Name
                select p;

            string target = string.Empty;
            target = target + Resources.Name + device.Handle.ShortName + Environment.NewLine;
            target = target + Resources.Type + device.GetType().Name + Environment.NewLine;
            foreach (PropertyInfo prop in properties)
            {
                if (prop.GetIndexParameters().Length == 0 && !prop.Name.Equals("Name", StringComparison.OrdinalIgnoreCase))
                {
                    target = target + prop.Name + "=";
                    object value = prop.GetValue(device, null);
                    if (value != null)
                    {
                        target = target + value.ToString();
                    }
                    else
                    {
                        target = target + "null";
                    }

                    target = target + Environment.NewLine;
                }
            }

            return target.Trim();
        }

        /// <summary>
        /// With no device, the icon comes from the address category's default driver, or else the
        /// default device image at 24 pixels. With a device, an icon provider's image replaces the
        /// type icon. Errors while getting the provider are ignored. With no base image, the icon
        /// is a plain status image: redirected when simulation is on, otherwise connected or
        /// unused. A provider without overlay support keeps its image unchanged. Otherwise an
        /// overlay marks the device as disconnected, wrong model or connected, checked in that
        /// order. Any exception gives a null icon.
        /// </summary>
        protected virtual ImageSource GetDeviceIcon()
        {
            ImageSource result = null;

            try
            {
                if (statusMonitor.Device == null)
                {
                    if (statusMonitor.Address != null)
                    {
                        result = AssemblyResourceLoader.GetIconFor(DriverAssociations.GetDriverType(statusMonitor.Address.DeviceCategory, statusMonitor.Address.DefaultDriverName));
                        if (result == null)
                        {
                            result = AssemblyResourceLoader.GetImage(new Uri(PathConstants.DefaultDeviceImage), 24);
                        }
                    }
                }
                else
                {
                    ImageSource baseImage = AssemblyResourceLoader.GetIconFor(statusMonitor.Device.GetType());
                    IIconProvider iconProvider = null;
                    try
                    {
                        iconProvider = (IIconProvider)iconProviderFactory.GetIconProvider(statusMonitor.Device);
                    }
                    catch (Exception)
                    {
                    }

                    // A provider whose GetIcon returns null makes the code fall through to the
                    // plain status images below.
                    if (iconProvider != null)
                    {
                        baseImage = iconProvider.GetIcon();
                    }

                    if (baseImage == null)
                    {
                        GateDevice gateDevice = statusMonitor.Device as GateDevice;
                        if (gateDevice != null && gateDevice.SimulationEnabled)
                        {
                            result = AssemblyResourceLoader.GetImage(new Uri(PathConstants.RedirectedDeviceImage), 24);
                        }
                        else if (statusMonitor.Device.IsConnected)
                        {
                            result = AssemblyResourceLoader.GetImage(new Uri(PathConstants.ConnectedDeviceImage), 24);
                        }
                        else
                        {
                            result = AssemblyResourceLoader.GetImage(new Uri(PathConstants.UnUsedDeviceImage), 24);
                        }
                    }
                    else if (iconProvider != null && !iconProvider.IsOverlaySupported)
                    {
                        result = baseImage;
                    }
                    else if (!this.Device.IsConnected)
                    {
                        result = OverlayedImage.CreateOverlayImage(baseImage, new BitmapImage(new Uri(PathConstants.DeviceOverlaySkullAndBones)));
                    }
                    else if (!this.Device.IsCorrectModel)
                    {
                        result = OverlayedImage.CreateOverlayImage(baseImage, new BitmapImage(new Uri(PathConstants.DeviceKeyImage)));
                    }
                    else
                    {
                        result = OverlayedImage.CreateOverlayImage(baseImage, new BitmapImage(new Uri(PathConstants.DeviceOverlayConnected)));
                    }
                }
            }
            catch (Exception)
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Property editing goes to the device explorer window for the monitor, not to a generic
        /// properties window.
        /// </summary>
        protected override void ExecuteOpenProperties()
        {
            deviceExplorer.OpenWindow(statusMonitor);
        }

        /// <summary>
        /// Builds the dialog from the required parameters and links for the category and driver.
        /// Multi-choice list editors, matched without regard to case, get the parameter-values
        /// option. Parameters whose Id appears in the address's extended parameters take that value
        /// as their default.
        /// </summary>
        private static ParameterConfigurationDialog CreateDialog(DeviceAddress address, string connectionTypeName)
        {
            ParameterConfigurationDialog dialog = new ParameterConfigurationDialog();

            ParameterLink[] requiredParameterLinks = DriverAssociations.GetParametersLinks(address.DeviceCategory, connectionTypeName);
            Cognex.Designer.Core.Parameter[] requiredParameters = DriverAssociations.GetRequiredParameters(address.DeviceCategory, connectionTypeName);

            foreach (Cognex.Designer.Core.Parameter parameter in requiredParameters)
            {
                if (parameter.EditorName != null)
                {
                    if (string.Compare(parameter.EditorName, "MultiChoiceListEditor", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        parameter.EditorOptions = new object[] { DesignConstants.ParameterValuesOptionName };
                    }
                }

                if (address.ExtendedParameters.ContainsKey(parameter.Id))
                {
                    parameter.DefaultValue = address.ExtendedParameters[parameter.Id];
                }
            }
            dialog.SetParameters(requiredParameters, requiredParameterLinks);
            return dialog;
        }

        /// <summary>
        /// A rename changes both the displayed name and the Name line of the generated description.
        /// </summary>
        private void OnNameChanged(object sender, NameChangedEventArgs e)
        {
            OnPropertyChanged("Text");
            OnPropertyChanged("Description");
        }

        private void OnDeviceConnected(object sender, EventArgs e)
        {
            RefreshCachedProperties();
        }

        private void UpdateDevice()
        {
            Device = statusMonitor.Device;
            RefreshCachedProperties();
        }

        private void OnDeviceUniqueIdentifierChanged(object sender, EventArgs e)
        {
            RefreshCachedProperties();
        }

        private void OnDeviceDisconnected(object sender, EventArgs e)
        {
            RefreshCachedProperties();
        }

        private void OnSimulatedDevicelChanged(object sender, EventArgs e)
        {
            RefreshCachedProperties();
        }

        /// <summary>
        /// Unsubscribing before subscribing moves the handler to the current device's handle and
        /// never attaches it twice to the same handle.
        /// </summary>
        private void RefreshCachedProperties()
        {
            UnRegisterOnNameChanged();
            RegisterOnNameChanged();
            OnPropertyChanged("Text");
            OnPropertyChanged("Icon");
            OnPropertyChanged("Address");
            OnPropertyChanged("Description");
        }

        /// <summary>
        /// The handle field remembers which handle was subscribed, so the next unsubscribe removes
        /// the handler from that handle even after Device has changed.
        /// </summary>
        private void RegisterOnNameChanged()
        {
            // When Device is null, no handle is subscribed.
            handle = this.Device != null ? this.Device.Handle as Handle : null;

            // add the event handler
            if (handle != null) this.handle.NameChanged += new EventHandler<NameChangedEventArgs>(this.OnNameChanged);
        }

        private void UnRegisterOnNameChanged()
        {
            // remove the event handler
            if (handle != null) handle.NameChanged -= new EventHandler<NameChangedEventArgs>(this.OnNameChanged);
        }

        /// <summary>
        /// The component is created from the content, added to the service, and then its connection
        /// state is looked up by UID. A recorded failure is rethrown only when the connection is
        /// marked not connected and has an exception. By then the component has already been added
        /// to the service.
        /// </summary>
        internal static void AddDeviceToProject(DeviceService service, ProjectContent pc)
        {
            IProjectComponent pco;
            pco = ProjectContentFactories.CreateInstance(pc);
            service.AddChild(pco);
            DeviceConnectionState connection = service.Connections.GetDeviceConnectionState(((IDevice)pco).UID);
            if (connection != null)
            {
                if (connection.IsConnected == false)
                {
                    if (connection.ConnectionException != null)
                    {
                        throw connection.ConnectionException;
                    }
                }
            }
        }
    }
}
