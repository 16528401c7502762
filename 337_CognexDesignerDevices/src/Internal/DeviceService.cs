/*
 * Keeps the project's device components: it loads them from saved project content, connects each
 * one as it is registered, and creates default devices for new projects. Apply creates one child
 * per sub-content and adds it with AddChild. OnAddingChild rejects duplicate UIDs. OnRegisterChild
 * tries to connect, subscribes to disconnection and records the device in the shared DeviceTable
 * along with any connection error. The device locator scans while the service is disabled, and
 * OnEditorModeChanged runs it outside Runtime mode. OnStop turns off connection checks, stops and
 * disposes the locator, and disconnects every child device.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Diagnostics.Logging;
using System;
using System.Linq;

namespace Cognex.Designer.Devices.Internal
{
    [AutoImport(ConflictResolution.ReuseExistingIfSimilar)]
    [Layer(ApplicationLayer.Core, -500000)]
    [TypeName("DeviceService")]
    public class DeviceService : ProjectComponentContainerService, IDeviceService
    {
        private readonly IRuntime m_Runtime;
        private readonly DeviceLocator m_DeviceLocator;
        /// <summary>
        /// Table of registered devices: OnAddingChild checks it for duplicate UIDs, OnRegisterChild
        /// adds to it, and disconnections refresh its identifiers.
        /// </summary>
        private readonly DeviceTable m_Devices;
        private readonly IWeakEventFactory m_WeakEvents;
        private readonly ITelemetryService m_Telemetry;
        public const string DisplayName = "Devices";
        private static readonly ILogger m_Logger;

        static DeviceService()
        {
            m_Logger = LogManager.GetLogger(typeof(DeviceService));
        }

        public DeviceTable Connections => m_Devices;

        public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
        {
            // Null content or content without sub-contents leaves the service untouched, including
            // its own properties.
            if (content == null || content.SubContents == null)
                return;

            // First apply the properties attached to the devices service
            ProjectContentUtilities.ApplyProperties(this, content, largeObjects);

            foreach (ProjectContent subContent in content.SubContents)
            {
                try
                {
                    // Each sub-content is created and added on its own, so one failing device does
                    // not stop the rest from loading.
                    AddChild(ProjectContentFactories.CreateInstance(subContent, largeObjects));
                }
                catch (DeviceConnectionException ex)
                {
                    // Connectivity errors are only traced and are not part of the startup error messages.
                    m_Logger.TraceException(ex.Message, ex);
                }
                catch (Exception ex)
                {
                    // Any failure other than a connection error becomes a startup error reported
                    // under this service's name.
                    SystemLog.LogStartupError(ResourceStrings.DeviceService_LoadingDeviceError, ex, ServiceName);
                }
            }
        }

        internal DeviceLocator Monitor => m_DeviceLocator;

        protected override string GetServiceName()
        {
            return ResourceStrings.resServiceName;
        }

        protected override void OnAddingChild(IProjectComponent component)
        {
            base.OnAddingChild(component);

            // The cast requires every child to be an IDevice; a non-device component throws
            // InvalidCastException here instead of reaching the UID check.
            if (m_Devices.IsDevicePresent(((IDevice)component).UID))
            {
                throw new ArgumentException(string.Format(ResourceStrings.ExceptionDeviceAlreadyRegistered, ((IDevice)component).UID));
            }
        }

        protected override void OnDisabled()
        {
            // Disabling turns device connections off and lets the locator scan instead; OnEnabled
            // does the exact reverse.
            m_Devices.EnableDevices(false);
            m_DeviceLocator.ScanEnabled = true;
        }

        protected override void OnEnabled()
        {
            // Re-enable the connections
            m_Devices.EnableDevices(true);
            // Disable the scanning.
            m_DeviceLocator.ScanEnabled = false;
        }

        protected override void OnRegisterChild(IProjectComponent component)
        {
            base.OnRegisterChild(component);

            IDevice device = component as IDevice;
            // Holds the wrapped connection failure so it can be attached once the device is
            // registered.
            Exception lastConnectionTrial = null;

            try
            {
                ConnectionUtilities.SafeConnect(device);

            }
            catch (Exception ex)
            {
                // wrap the exception in a DeviceConnectionException so
                // that we can distinguish connectivity errors from other
                // errors during startup
                lastConnectionTrial = new DeviceConnectionException(string.Format(ResourceStrings.DeviceConnectionErrorFormat, component.Name, Environment.NewLine, ex.Message), ex);
            }
            finally
            {
                // This block runs whether or not the connection succeeded, so a device that failed
                // to connect is still subscribed to and registered in the table.
                m_WeakEvents.AddHandler<IDevice, EventArgs>(device, nameof(IDevice.Disconnected), OnDeviceDisconnected);
                m_Devices.RegisterDevice(device);

                if (lastConnectionTrial != null)
                {
                    // The error is attached after RegisterDevice, so it lands on the entry just
                    // added.
                    m_Devices.SetConnectionError(device, lastConnectionTrial);
                }
            }
        }

        private void OnDeviceDisconnected(object sender, EventArgs e)
        {
            // When a device disconnects, the table refreshes the identifiers it stores for that
            // device.
            m_Devices.UpdateDeviceIdentifiers((IDevice)sender);
        }

        protected override void OnRemoveChild(IProjectComponent component)
        {
            IDevice device = component as IDevice;
            if (device == null)
                return;

            GateDevice gateDevice = component as GateDevice;
            if (gateDevice != null)
            {
                // A gate device's simulation link is cleared before the device is disconnected and
                // removed.
                gateDevice.SimulationDevice = string.Empty;
            }

            // Only connected devices are disconnected; removal of unconnected ones goes straight
            // to the base class.
            if (device.IsConnected)
            {
                ConnectionUtilities.SafeDisconnect(device);
            }

            base.OnRemoveChild(component);
        }

        private void OnEditorModeChanged(object sender, EventArgs e)
        {
            // The locator searches in every mode except Runtime.
            if (m_Runtime.Mode != RuntimeMode.Runtime)
            {
                m_DeviceLocator.Start(); // Search for devices
            }
            else
            {
                m_DeviceLocator.Stop(); // Stop searching for devices
            }
        }

        protected override void OnStart()
        {
            base.OnStart();

            m_Devices.CheckConnectionsEnabled = true;

            if (m_Telemetry.Enabled)
            {
                var props = new System.Collections.Generic.Dictionary<string, double>();
                // The keys look like this: three available devices and two children of one type
                // give "<service name>/TotalDevices" = 3 and "<type full name>" = 2.
                props.Add(ResourceStrings.resServiceName + "/TotalDevices", m_Devices.GetAvailableDevices().Length);

                // Children are counted per full type name, and a type without a full name is
                // counted under an empty-string key.
                using (var groups = ChildComponents.GroupBy(i => i.GetType().FullName ?? string.Empty).GetEnumerator())
                {
                    while (groups.MoveNext())
                    {
                        props.Add(groups.Current.Key, groups.Current.Count());
                    }
                }
                m_Telemetry.Track(ServiceName + "/Start", null, props);
            }
        }

        protected override void OnNewProjectStarted()
        {
            // Create default devices
            DeviceAddress[] addresses = m_DeviceLocator.GetDefaultConnections();

            for (int i = 0; i < addresses.Length; i++)
            {
                DeviceAddress address = addresses[i];

                // Addresses whose UID is already registered are skipped, so a default device is
                // never added twice.
                if (m_Devices.IsDevicePresent(address.UID))
                {
                   continue;
                }

                IProjectComponent device = CreateDevice(address);
                AddChild(device);

                // Devices that support resetting are reset to their defaults only after they have
                // been added.
                var defaultDevice = device as IResettableDevice;

                if (defaultDevice != null)
                {
                    defaultDevice.Reset();
                }
            }
        }

        private IProjectComponent CreateDevice(DeviceAddress a)
        {
            // The content path uses the auto-connect name when there is one, or else the display
            // name. The type is the driver associated with the address's category and default
            // driver name.
            var content = new ProjectContent
            {
                ContentPath = ObjectRegister.ConvertToSafeName(a.AutoConnectName ?? a.DisplayName),
                ContentTypeId = SystemTypeResolver.TypeToName(DriverAssociations.GetDriverType(a.DeviceCategory, a.DefaultDriverName))
            };
            content.Content = a.ExtendedParameters;

            return ProjectContentFactories.CreateInstance(content);
        }

        protected override void OnStop()
        {
            // Connection checks are switched off before the locator is stopped and disposed and
            // the devices are disconnected.
            m_Devices.CheckConnectionsEnabled = false;
            m_DeviceLocator.Stop();
            ((IDisposable)m_DeviceLocator).Dispose();

            // The loop walks a snapshot of the children, skipping any that are not devices, and
            // disconnects the rest.
            IProjectComponent[] children = ChildComponents.ToArray();
            for (int i = 0; i < children.Length; i++)
            {
                IDevice child = children[i] as IDevice;

                if (child == null)
                {
                    continue;
                }

                child.Disconnect();
            }
        }
    }
}
