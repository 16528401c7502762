/*
 * Shows one device as a node in an explorer tree. The node is backed by a status monitor that can
 * hold a discovered address, a project device, or both. SetDevice binds the node to a device and
 * subscribes to its events, and each of those events ends in RefreshNode. RefreshNode moves the
 * name-change subscription to the current handle and raises change notifications for Text and
 * Name. When only an address exists, the default action picks a driver and registers new project
 * content, either directly or through a parameter dialog, and then opens the device's editor.
 * Text, icon, tooltip and sort order come from whichever of device and address is present.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
using Cognex.ServiceLocator;
using DeviceManagerExplorer;

using static Cognex.Designer.Themes.Images;

namespace DeviceExplorer2
{
    internal class DeviceNode : ExplorerBaseNode, INodeWithScripts
    {
        /// <summary>
        /// Project service that device content is added to and removed from.
        /// </summary>
        private readonly DeviceService m_deviceService;
        /// <summary>
        /// Supplies the discovered Address and the project Device for this node; the text, icon,
        /// rename and default-action logic all read from it.
        /// </summary>
        private readonly DeviceStatusMonitor m_devMon;
        private readonly IRegister m_register;
        private readonly IIconProviderFactory m_iconProviderFactory;
        /// <summary>
        /// Device whose events this node is currently subscribed to, set only through SetDevice;
        /// DeviceReconnect copies the monitor's device into it.
        /// </summary>
        private IDevice m_device;
        /// <summary>
        /// Handle whose NameChanged event is currently subscribed, kept so the handler can be
        /// detached before moving to another handle.
        /// </summary>
        private Handle m_ownerCmptHandle;
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(DeviceNode));

        public IDevice GetDevice()
        {
            return m_device;
        }

        /// <summary>
        /// Null when there is no device or the device does not implement the scripting interface.
        /// </summary>
        public Cognex.Designer.Scripting.Internal.IScriptableObject ScriptableObject => GetDevice() as Cognex.Designer.Scripting.Internal.IScriptableObject;

        /// <summary>
        /// Synchronized locks on this instance, so concurrent rebinds cannot interleave their
        /// unsubscribe and subscribe steps.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void SetDevice(IDevice d)
        {
            // Returning early for the same instance also stops the handlers from being attached a
            // second time.
            if (m_device == d)
            {
                return;
            }

            // Handlers come off the old device first, so a replaced device can no longer refresh
            // this node.
            if (m_device != null)
            {
                m_device.Connected -= DeviceWasConnected;
                m_device.Disconnected -= DeviceWasDisconnected;
                m_device.UniqueIdentifierChanged -= DeviceUniqueIdentifierChanged;

                // Only gate devices raise SimulationDeviceChanged; other devices are bound to the
                // common events alone.
                if (m_device is GateDevice)
                {
                    (m_device as GateDevice).SimulationDeviceChanged -= DeviceWasChanged;
                }

                if (m_device is INotifyPropertyChanged)
                {
                    (m_device as INotifyPropertyChanged).PropertyChanged -=
                        DevicePropertyChanged;
                }
            }

            m_device = d;

            // A null argument just leaves the node unbound with no subscriptions.
            if (m_device != null)
            {
                m_device.Connected += DeviceWasConnected;
                m_device.Disconnected += DeviceWasDisconnected;
                m_device.UniqueIdentifierChanged +=
                    DeviceUniqueIdentifierChanged;

                if (m_device is GateDevice)
                {
                    (m_device as GateDevice).SimulationDeviceChanged +=
                        DeviceWasChanged;
                }

                if (m_device is INotifyPropertyChanged)
                {
                    (m_device as INotifyPropertyChanged).PropertyChanged +=
                        DevicePropertyChanged;
                }
            }
        }

        private void DevicePropertyChanged(object d, PropertyChangedEventArgs e)
        {
            // A change to the device's Text also renames the node, so both Text and Name are
            // raised. A change to Address only alters the displayed text.
            if (e.PropertyName == "Text")
            {
                base.OnPropertyChanged("Text");
                OnPropertyChanged("Name");
            }
            else if (e.PropertyName == "Address")
            {
                OnPropertyChanged("Text");
            }
        }

        public GateDevice GetGateDevice()
        {
            return (GetDevice() as GateDevice);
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

        public override bool CanRename
        {
            get
            {
                // Rename is offered in the UI (ShowRename) but allowed only once a project device
                // exists; an address-only node cannot be renamed.
                return m_devMon.Device != null;
            }
        }

        /// <summary>
        /// Prefers the address UID over the device UID and returns an empty string when the monitor
        /// has neither.
        /// </summary>
        public string GetAddressKey()
        {
            if (m_devMon != null)
            {
                if (m_devMon.Address != null)
                {
                    return m_devMon.Address.UID;
                }
                if (m_devMon.Device != null)
                {
                    return m_devMon.Device.UID;
                }
            }

            return string.Empty;
        }

        public override void ExecuteDefaultAction()
        {
            // With no device yet, tries to create one from the first driver for the address; if no
            // driver exists or the dialog is cancelled, there is still no device and nothing
            // opens.
            if (m_devMon.Device == null)
            {
                ApplyDriverName();

                if (m_devMon.Device == null)
                {
                    return;
                }
            }

            Locator.Current.GetInstance<IDocumentManager>(null)
                .OpenEditor(m_devMon.Device as IApplicationComponent, string.Empty);
        }

        public override bool CanHaveChildren()
        {
            return false;
        }

        public override bool CanDelete()
        {
            return false;
        }

        public override void OnEndRename()
        {
            // Address-only nodes have no component to rename, so the edit is dropped.
            if (m_devMon.Device == null)
            {
                return;
            }

            // IsRenameValid comes from GetIsRenameValid, which also fills RenameErrorMessage when
            // the name is refused.
            if (IsRenameValid == true)
            {
                Host.Register.ChangeComponentName(
                    m_devMon.Device as IApplicationComponent, RenameTempText);
                RefreshNode();
            }
        }

        /// <summary>
        /// Expects the monitor to hold an address. When the category has several drivers the first
        /// listed one is used, and an empty list leaves the node unchanged.
        /// </summary>
        public void ApplyDriverName()
        {
            string[] devIds =
                DriverAssociations.GetDrivers(
                    m_devMon.Address.DeviceCategory);
            if (devIds.Length == 0)
            {
                return;
            }

            SetAddressDriver(devIds[0]);
        }

        public void SetAddressDriver(string d)
        {
            AddDevice(m_devMon.Address, d);
        }

        public void RemoveFromProject()
        {
            // With no bound device this only refreshes the node.
            if (m_device != null)
            {
                m_deviceService.RemoveChild(m_device as IProjectComponent);
            }

            RefreshNode();
        }

        public void ConfigureSimulation()
        {
            if (GetGateDevice() == null)
            {
                return;
            }

            // The dialog is preselected with the device's current simulation type; cancelling
            // leaves the simulation device unchanged.
            SimulationDialogs.SimulationNameDialog simType =
                new SimulationDialogs.SimulationNameDialog();
            simType.SetSimulationType(m_devMon.Device.SimulationType);
            bool? result = WindowManager.ShowCenteredDialog(simType);

            if (result == true)
            {
                GetGateDevice().SimulationDevice = simType.GetSelectedSimulationName();
                RefreshNode();
            }
        }

        public void ResetSimulationDevice()
        {
            if (m_devMon.Device == null)
            {
                return;
            }

            if (GetGateDevice() != null)
            {
                // An empty name clears the simulation device; non-gate devices are left alone.
                GetGateDevice().SimulationDevice = string.Empty;
                RefreshNode();
            }
        }

        /// <summary>
        /// Nodes sort by address Order; a node without an address counts as order 100, which puts
        /// it after typical addressed nodes. Example: orders 2 and 5 give 2 - 5 = -3, so the first
        /// node comes first. Display names are compared only when both orders are 0.
        /// </summary>
        public override int CompareTo(IBaseNode d)
        {
            DeviceNode other = d as DeviceNode;

            // Non-device nodes, and device nodes where neither side has an address, fall back to
            // the base ordering.
            if (other == null)
            {
                return base.CompareTo(d);
            }

            DeviceAddress otherAdd = other.m_devMon.Address;
            DeviceAddress thisAdd = m_devMon.Address;

            if (thisAdd == null && otherAdd == null)
            {
                return base.CompareTo(d);
            }

            int thisOrder = thisAdd != null ? thisAdd.Order : 100;
            int otherOrder = otherAdd != null ? otherAdd.Order : 100;

            if (thisOrder != 0 || otherOrder != 0)
            {
                return thisOrder - otherOrder;
            }

            if (thisAdd == null || otherAdd == null)
            {
                return 0;
            }

            return thisAdd.DisplayName.CompareTo(otherAdd.DisplayName);
        }

        #region Helper Methods

        /// <summary>
        /// Creates a component from the content and adds it to the service before the connection
        /// check. If the check then throws, the device stays in the project.
        /// </summary>
        internal static void RegisterDeviceContent(DeviceService d, ProjectContent e)
        {
            IProjectComponent device = Project.ProjectContentFactories.CreateInstance(e);

            d.AddChild(device);

            DeviceConnectionState status = d.Connections.GetDeviceConnectionState(((IDevice)device).UID);
            // A failed connection is surfaced to the caller only when it carries an exception; a
            // missing state or a failure without an exception passes silently.
            if (status != null && !status.IsConnected)
            {
                if (status.ConnectionException != null)
                {
                    throw status.ConnectionException;
                }
            }
        }

        /// <summary>
        /// A node without an application component accepts any name. Otherwise the register decides
        /// and reports its reason through the ref message.
        /// </summary>
        protected override bool GetIsRenameValid()
        {
            IApplicationComponent component = GetDevice() as IApplicationComponent;

            if (component == null)
            {
                return true;
            }

            string message = null;

            bool valid = ObjectRegister.IsRenameValid(m_register, component.Handle, RenameTempText, ref message);

            RenameErrorMessage = message;
            return valid;
        }

        protected virtual string GetText()
        {
            // While renaming, the bare short name is shown so the edit box holds only the editable
            // part.
            if (m_devMon.Device != null && (m_device as IApplicationComponent).Handle != null)
            {
                if (IsRenaming == true)
                {
                    return ((IApplicationComponent)m_devMon.Device).Handle.ShortName;
                }

                GateDevice gate = GetGateDevice();
                // A gate device with a virtual device reads as "GateName (VirtualName)", using
                // each component's short name.
                if (gate != null && gate.VirtualDevice != null)
                {
                    return gate.Handle.ShortName +
                           string.Format(" ({0})", ((IApplicationComponent)gate.VirtualDevice).Handle.ShortName);
                }

                return ((IApplicationComponent)m_devMon.Device).Handle.ShortName;
            }

            // Without a device the address display name is used; with neither, the monitor's own
            // string form is shown.
            if (m_devMon.Address != null)
            {
                return m_devMon.Address.DisplayName;
            }

            _logger.Debug("CloseSimulationConfigurationWindow:No device in either");

            return m_devMon.ToString();
        }

        /// <summary>
        /// The device's own description wins. An empty or missing one falls back to the generated
        /// tooltip, which is empty when there is no device.
        /// </summary>
        protected virtual string GetDescriptionText()
        {
            string desc = null;

            IDeviceDescription description = GetDevice() as IDeviceDescription;
            if (description != null)
            {
                desc = description.Description;
            }

            if (string.IsNullOrEmpty(desc))
            {
                desc = GetDeviceTooltip(GetDevice());
            }

            return desc;
        }

        protected static string GetDeviceTooltip(IDevice d)
        {
            if (d == null || ((IApplicationComponent)d).Handle == null)
            {
                return string.Empty;
            }

            // A tooltip from a provider replaces the generated text entirely.
            string s = GetTooltipFromProvider(d);

            if (s != null)
            {
                return s;
            }

            s = "";

            s += Resources.Name;
            s += ((IApplicationComponent)d).Handle.ShortName;
            s += Environment.NewLine;

            s += Resources.Type;
            s += d.GetType().Name;
            s += Environment.NewLine;

            // Only public properties marked Saved whose type is primitive or string are listed,
            // sorted by name so the text stays stable between calls.
            IOrderedEnumerable<PropertyInfo> listProperty =
                d.GetType().GetProperties()
                 .Where(p => (p.PropertyType.IsPrimitive ||
                              p.PropertyType == typeof(string)) &&
                             p.GetCustomAttributes(typeof(SavedAttribute), true).Any())
                 .OrderBy(p => p.Name);

            foreach (PropertyInfo pi in listProperty)
            {
                if (pi.GetIndexParameters().Length != 0)
                {
                    // Skip indexed properties. We need to know the index values to get the
                    // property value. Since we just want to dump the curren property
                    // value, skip these properties.
                    continue;
                }

                // The name is already on the first line, so a Name property is not repeated.
                if (pi.Name.Equals("Name", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                // Each property adds a line such as "Exposure = 3", with "null" for a missing
                // value.
                s += pi.Name + " = ";
                object value = pi.GetValue(d, null);
                if (value != null)
                {
                    s += value.ToString();
                }
                else
                {
                    s += "null";
                }

                s += Environment.NewLine;
            }

            // Trim removes the trailing newline left by the last line.
            return s.Trim();
        }

        /// <summary>
        /// Any exception while building the icon yields a null icon rather than failing the tree
        /// binding.
        /// </summary>
        protected virtual ImageSource GetDeviceIcon()
        {
            ImageSource retImage;
            try
            {
                if (m_devMon.Device == null)
                {
                    // An address-only node shows the icon of the default driver type for its
                    // category.
                    if (m_devMon.Address != null)
                    {
                        retImage = AssemblyResourceLoader.GetIconFor(
                            DriverAssociations.GetDriverType(
                                m_devMon.Address.DeviceCategory,
                                m_devMon.Address.DefaultDriverName));
                    }
                    else
                    {
                        retImage = null;
                    }
                }
                else
                {
                    ImageSource baseImage = null;

                    IIconProvider icProvider =
                        m_iconProviderFactory.GetIconProvider(m_devMon.Device);

                    if (icProvider != null)
                    {
                        baseImage = icProvider.GetIcon();
                    }

                    // Overlays are chosen by priority: disconnected first, then wrong model, then
                    // the green check. A device that is disconnected and the wrong model therefore
                    // shows only the disconnect overlay.
                    if (baseImage != null)
                    {
                        if (!GetDevice().IsConnected)
                        {
                            retImage = OverlayedImage.CreateOverlayImage(
                                baseImage, new BitmapImage(new Uri(DisconnectOverlay)));
                        }
                        else if (!GetDevice().IsCorrectModel)
                        {
                            retImage = OverlayedImage.CreateOverlayImage(
                                baseImage, new BitmapImage(new Uri(Warning)));
                        }
                        else
                        {
                            retImage = OverlayedImage.CreateOverlayImage(
                                baseImage, new BitmapImage(new Uri(GreenCheck)));
                        }
                    }
                    else
                    {
                        // Without a provider icon, a stock 24-pixel image is used; simulation
                        // takes precedence over connection state.
                        GateDevice gd = m_devMon.Device as GateDevice;

                        if (gd != null && gd.SimulationEnabled)
                        {
                            retImage = AssemblyResourceLoader.GetImage(new Uri(DeviceSimulated), 24);
                        }
                        else if (m_devMon.Device.IsConnected)
                        {
                            retImage = AssemblyResourceLoader.GetImage(new Uri(DeviceConnected), 24);
                        }
                        else
                        {
                            retImage = AssemblyResourceLoader.GetImage(new Uri(DeviceDisconnected), 24);
                        }
                    }
                }
            }
            catch (Exception)
            {
                retImage = null;
            }

            return retImage;
        }

        /// <summary>
        /// Drivers that connect with the type alone are registered straight from the address, with
        /// a safe version of its display name and its extended parameters, and with no dialog or
        /// refresh. Other drivers go through the parameter dialog.
        /// </summary>
        private void AddDevice(DeviceAddress add, string d)
        {
            if (DriverAssociations.GetConnectionOptions(
                    DriverAssociations.GetDriverType(add.DeviceCategory, d))
                    .SupportedConnectionOptions == DriverConnectionOptions.ConnectOptions.ConnectWithType)
            {
                ProjectContent config = new ProjectContent();
                config.ContentPath = Convert.ToString(
                    ObjectRegister.ConvertToSafeName(add.DisplayName));
                config.ContentTypeId =
                    SystemTypeResolver.TypeToName(
                        DriverAssociations.GetDriverType(add.DeviceCategory, d));
                config.Content = add.ExtendedParameters;

                RegisterDeviceContent(m_deviceService, config);
                return;
            }

            // Cancelling the dialog registers nothing.
            ParameterConfigurationDialog parameters = CreateParameterDialog(add, d);

            bool? result = WindowManager.ShowCenteredDialog(parameters);

            if (result == true)
            {
                try
                {
                    // The component name comes from the dialog's "Name" value and the full value
                    // set becomes the content.
                    ProjectContent config = new ProjectContent
                                            {
                                                ContentPath =
                                                    Convert.ToString(
                                                        parameters.Values[
                                                            "Name"])
                                            };

                    config.ContentTypeId =
                        SystemTypeResolver.TypeToName(
                            DriverAssociations.GetDriverType(add.DeviceCategory, d));
                    config.Content = parameters.Values;

                    RegisterDeviceContent(m_deviceService, config);
                    RefreshNode();
                }
                catch (ArgumentException aex)
                {
                    MessageBox.Show(
                        aex.Message, Resources.Error, MessageBoxButton.OK,
                        MessageBoxImage.Hand);
                }
            }
        }

        /// <summary>
        /// Builds the driver's parameter dialog and prefills each parameter default from the
        /// address's extended parameters with the same Id.
        /// </summary>
        private static ParameterConfigurationDialog CreateParameterDialog(DeviceAddress d, string e)
        {
            Parameter[] parameters = DriverAssociations.GetRequiredParameters(d.DeviceCategory, e);
            ParameterLink[] parametersLinks = DriverAssociations.GetParametersLinks(d.DeviceCategory, e);

            for (int index = 0; index < parameters.Length; index++)
            {
                Parameter param = parameters[index];

                // For one specific editor name, the editor options are set to a type string naming
                // that editor and its assembly.
                if (param.EditorName != null &&
                    param.EditorName.Equals("MivaNix.Cameras.VimbaCameraEditor", StringComparison.OrdinalIgnoreCase))
                {
                    param.EditorOptions = new object[] { "MivaNix.Cameras.VimbaCameraEditor, MivaNix.Cameras.IDE.Editor" };
                }

                // Values already known from the address override the driver's defaults; unmatched
                // parameters keep their own defaults.
                if (d.ExtendedParameters.ContainsKey(param.Id))
                {
                    param.DefaultValue = d.ExtendedParameters[param.Id];
                }
            }

            ParameterConfigurationDialog d1 = new ParameterConfigurationDialog();

            d1.SetParameters(parameters, parametersLinks);
            return d1;
        }

        /// <summary>
        /// When the monitor has lost both address and device, the node removes itself and
        /// deregisters from its explorer ancestor. Otherwise it rebinds to the monitor's current
        /// device.
        /// </summary>
        private void DeviceMonitorChanged(object sender, EventArgs e)
        {
            if (m_devMon.Address == null && m_devMon.Device == null)
            {
                Remove();
                FindExplorerNode(this).RemoveDeviceEntry(this);
                return;
            }

            DeviceReconnect();
        }

        /// <summary>
        /// Walks up through Parent links, so the node must sit under an explorer node for this to
        /// return.
        /// </summary>
        private static DeviceExplorerNode FindExplorerNode(IBaseNode d)
        {
            if (d is DeviceExplorerNode)
            {
                return (DeviceExplorerNode)d;
            }

            return FindExplorerNode(d.Parent);
        }

        /// <summary>
        /// The register reports a renamed component here, so the displayed text and Name are raised
        /// again.
        /// </summary>
        private void ProjectComponentNameChanged(object sender, NameChangedEventArgs e)
        {
            OnPropertyChanged("Text");
            SetLock();
            OnPropertyChanged("Name");
        }

        private void DeviceWasConnected(object sender, EventArgs e)
        {
            RefreshNode();
        }

        /// <summary>
        /// Rebinding first moves the event subscriptions to the monitor's current device, so the
        /// refresh watches the right handle.
        /// </summary>
        private void DeviceReconnect()
        {
            SetDevice(m_devMon.Device);
            RefreshNode();
        }

        private void DeviceWasDisconnected(object sender, EventArgs e)
        {
            RefreshNode();
        }

        private void DeviceWasChanged(object sender, EventArgs e)
        {
            RefreshNode();
        }

        private void DeviceUniqueIdentifierChanged(object sender, EventArgs e)
        {
            RefreshNode();
        }

        private void SetLock()
        {
        }

        /// <summary>
        /// Moves the NameChanged subscription to the current device's handle. If the device is now
        /// null, no handle stays subscribed.
        /// </summary>
        private void WatchProjectComponentNameChanging()
        {
            if (m_ownerCmptHandle != null)
            {
                m_ownerCmptHandle.NameChanged -= ProjectComponentNameChanged;
            }

            if (GetDevice() != null)
            {
                m_ownerCmptHandle =
                    ((IApplicationComponent)GetDevice()).Handle;
            }
            else
            {
                m_ownerCmptHandle = null;
            }

            if (m_ownerCmptHandle != null)
            {
                m_ownerCmptHandle.NameChanged +=
                    ProjectComponentNameChanged;
            }
        }

        /// <summary>
        /// Rewatches the current handle before raising Text and Name, so name changes on a newly
        /// bound device also refresh the node.
        /// </summary>
        private void RefreshNode()
        {
            WatchProjectComponentNameChanging();
            base.OnPropertyChanged("Text");
            SetLock();
            base.OnPropertyChanged("Text");
            OnPropertyChanged("Text");
            OnPropertyChanged("Name");
        }

        #endregion Helper Methods
    }
}
