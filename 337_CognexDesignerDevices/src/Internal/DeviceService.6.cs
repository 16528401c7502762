/*
 * Manages the project's device components. It keeps a DeviceTable of registered devices and a
 * DeviceLocator that scans for devices, and passes the table to the locator at construction.
 * Loading a project through Apply creates each saved device and then adds any default connections
 * the locator reports. Adding a child rejects duplicate UIDs, and registering it tries to connect,
 * recording any failure in the table instead of throwing. The runtime's Started and Stopped events
 * switch scanning on outside Run mode and off in Run; enabling or disabling the service toggles
 * device enablement and scanning in opposite directions.
 */
namespace Cognex.Designer.Devices.Internal
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Diagnostics.Logging;

    [TypeName(nameof(DeviceService))]
    [Layer(ApplicationLayer.MachineControl, -500000d)]
    [AutoImport(ConflictResolution.ReplaceExisting)]
    public class DeviceService : ProjectComponentContainerService, IDeviceService
    {
        private readonly IRuntime runtime;
        private readonly IWeakEventFactory weakEvents;
        public const string DisplayName = "Devices";
        private static readonly ILogger logger = LogManager.GetLogger(typeof(DeviceService));

        /// <summary>
        /// The same instance is handed to the locator in the constructor, so both work on one
        /// table.
        /// </summary>
        private readonly DeviceTable connectionTable;
        private readonly DeviceLocator monitor;

        [System.Composition.ImportingConstructor]
        public DeviceService(IRuntime runtime, IWeakEventFactory weakEvents, [System.Composition.ImportMany] System.Collections.Generic.IEnumerable<IDeviceScanner> scanners)
        {
            this.runtime = runtime;
            this.weakEvents = weakEvents;
            this.connectionTable = new DeviceTable();
            this.monitor = new DeviceLocator(this.connectionTable, scanners);
            // Both events go to one handler, which decides from the runtime's current mode rather
            // than from which event fired.
            this.runtime.Started += this.OnScanningStateChanged;
            this.runtime.Stopped += this.OnScanningStateChanged;
        }

        public DeviceTable Connections
        {
            get { return this.connectionTable; }
        }

        public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
        {
            // With no sub-contents nothing is applied, including the properties and the default
            // devices below.
            if (content == null || content.SubContents == null)
            {
                return;
            }

            ProjectContentUtilities.ApplyProperties(this, content, largeObjects);

            foreach (ProjectContent subContent in content.SubContents)
            {
                // A DeviceConnectionException from one saved device is logged and skipped so the
                // remaining devices still load; any other exception propagates out of Apply.
                try
                {
                    this.AddChild(ProjectContentFactories.CreateInstance(subContent, largeObjects));
                }
                catch (DeviceConnectionException ex)
                {
                    logger.TraceException(ex.Message, ex);
                }
            }

            // Passing true skips default addresses whose driver supports any disconnection option,
            // so only missing defaults without such options are added after loading.
            this.AddDefaultDevices(true);
        }

        internal DeviceLocator Monitor
        {
            get { return this.monitor; }
        }

        protected override string GetServiceName()
        {
            return @"Device Service";
        }

        protected override void OnAddingChild(IProjectComponent component)
        {
            base.OnAddingChild(component);

            // The direct cast means a component that is not an IDevice fails here with
            // InvalidCastException.
            string deviceId = ((IDevice)component).UID;
            if (this.Connections.IsDevicePresent(deviceId))
            {
                throw new ArgumentException(@"Cannot add device " + deviceId + @". A device already exists with the same identifier.");
            }
        }

        protected override void OnDisabled()
        {
            // Disabling takes devices out of use and turns scanning on; OnEnabled does the
            // reverse.
            this.Connections.EnableDevices(false);
            this.Monitor.ScanEnabled = true;
        }

        protected override void OnEnabled()
        {
            this.Connections.EnableDevices(true);
            this.Monitor.ScanEnabled = false;
        }

        protected override void OnRegisterChild(IProjectComponent component)
        {
            base.OnRegisterChild(component);

            IDevice device = component as IDevice;
            // The failure is kept rather than rethrown so that the device is still registered in
            // the finally block.
            Exception ex = null;

            try
            {
                ConnectionUtilities.SafeConnect(device);
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception and its message is
                // appended after the device name.
                ex = new DeviceConnectionException(DisplayName + @": Failed to open device connection.  Device name: "
                    + component.Name + Environment.NewLine + e.Message, e);
            }
            finally
            {
                // if there was an exception while connecting, add the device so that the proper
                // error information is collected; else, if everything was OK, properly register the device
                this.weakEvents.AddHandler<IDevice, EventArgs>(device, "Connected", this.DeviceConnected);

                this.Connections.RegisterDevice(device);
                if (ex != null)
                {
                    // Only a failed connect marks the device with the wrapped exception; a
                    // successful one is registered with no error.
                    this.Connections.SetConnectionError(device, ex);
                }
            }
        }

        protected override void OnRemoveChild(IProjectComponent component)
        {
            IDevice device = component as IDevice;

            // Reset simulation device if it exists.
            if (component is GateDevice gateDevice)
            {
                gateDevice.SimulationDevice = string.Empty;
            }

            if (device != null)
            {
                // Only connected devices are disconnected before the base removal, and components
                // that are not devices never reach the base removal.
                if (device.IsConnected)
                {
                    ConnectionUtilities.SafeDisconnect(device);
                }
                base.OnRemoveChild(component);
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            this.Connections.CheckConnectionsEnabled = true;  // start monitoring the connection states of the devices
        }

        protected override void OnNewProjectStarted()
        {
            this.AddDefaultDevices(false);
        }

        protected override void OnStop()
        {
            this.Connections.CheckConnectionsEnabled = false;
            // The locator is stopped and disposed before the devices are disconnected.
            this.Monitor.Stop();
            ((IDisposable)this.Monitor).Dispose();

            // The children are copied to an array first, so the loop walks a fixed snapshot.
            IProjectComponent[] components = this.ChildComponents.ToArray();
            for (int i = 0; i < components.Length; i++)
            {
                var device = components[i] as IDevice;
                if (device == null)
                {
                    continue;
                }
                device.Disconnect();
            }
        }

        /// <summary>
        /// Creates and adds a device for each default address the locator reports, skipping any UID
        /// already in the table. When bEnable is true, addresses whose driver reports a
        /// disconnection option other than None are skipped as well; a new project passes false and
        /// gets every missing default. For example, with defaults A and B where A is present, only
        /// B is created, and it is reset after being added if it is resettable.
        /// </summary>
        private void AddDefaultDevices(bool bEnable)
        {
            DeviceAddress[] defaultAddresses = this.Monitor.GetDefaultConnections();

            for (int i = 0; i < defaultAddresses.Length; i++)
            {
                DeviceAddress address = defaultAddresses[i];

                // Add the device only if it is not already present in the project
                if (this.Connections.IsDevicePresent(address.UID))
                {
                    continue;
                }

                if (bEnable && DriverAssociations.GetConnectionOptions(address.DeviceCategory, address.DefaultDriverName).SupportedDisconnectionOptions != DriverConnectionOptions.DisconnectOptions.None)
                {
                    continue;
                }

                IProjectComponent device = this.CreateDevice(address);
                this.AddChild(device);

                if (device is IResettableDevice resettableDevice)
                {
                    resettableDevice.Reset();
                }
            }
        }

        /// <summary>
        /// Builds a ProjectContent for the address and lets the content factory create the
        /// component. The path is AutoConnectName, or DisplayName when that is null, made safe by
        /// ObjectRegister. The type id is the name of the driver type registered for the category
        /// and default driver, and the address's extended parameters become the content.
        /// </summary>
        private IProjectComponent CreateDevice(DeviceAddress address)
        {
            // Generate the device name either from the default device name or from display name
            var name = ObjectRegister.ConvertToSafeName(address.AutoConnectName ?? address.DisplayName);

            var content = new ProjectContent
            {
                ContentPath = name,
                ContentTypeId = SystemTypeResolver.TypeToName(
                    DriverAssociations.GetDriverType(address.DeviceCategory, address.DefaultDriverName)),
                Content = address.ExtendedParameters
            };

            return ProjectContentFactories.CreateInstance(content);
        }

        private void DeviceConnected(object sender, EventArgs e)
        {
            // Runs on each Connected event from a registered device, attached through the
            // weak-event factory in OnRegisterChild, and refreshes that device's identifiers in
            // the table.
            this.Connections.UpdateDeviceIdentifiers(sender as IDevice);
        }

        private void OnScanningStateChanged(object sender, EventArgs e)
        {
            // if scanning is allowed to continue while running
            // or while in setup mode
            if (this.runtime.Mode != RuntimeMode.Run)
            {
                Monitor.Start();
            }

            // stop devices from scanning when appropriate
            else
            {
                this.Monitor.Stop();
            }
        }
    }
}
