/*
 * Scans the VisionPro hardware for camera ports and turns each port not reported before into a
 * DeviceAddress carrying its ID, unique names, driver name and order. Port IDs kept across scans
 * make repeated scans announce only new ports. The first scan that finds any port also fixes the
 * default connections, which GetDefaultConnections starts a scan to obtain when they are still
 * unset.
 */
namespace Cognex.Designer.VisionPro.Internal.Devices
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Devices;
    using Cognex.Diagnostics.Logging;
    using System;
    using System.Collections.Generic;
    using System.Composition;
    using System.Linq;

    /// <summary>
    /// Scans for available camera ports
    /// </summary>
    [Export(typeof(IDeviceScanner))]
    [Shared]
    internal class CameraScanner : DeviceScanner
    {
        #region Private Fields

        private static readonly ILogger Logger = LogManager.GetLogger("Cognex.Designer.VisionPro.Internal.Devices.CameraScanner");
        private readonly IVisionProHardware hardware;
        /// <summary>
        /// Port IDs already turned into addresses; nothing here removes entries, so a port is
        /// reported at most once per scanner instance.
        /// </summary>
        private readonly List<string> uidList;

        /// <summary>
        /// Serializes scans so two callers cannot both miss a port ID in uidList and report the
        /// same port twice.
        /// </summary>
        private readonly object syncRoot = new object();
        private readonly IRegister register;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraScanner"/> class.
        /// </summary>
        /// <param name="hardware">The hardware.</param>
        [ImportingConstructor]
        public CameraScanner(IVisionProHardware hardware, IRegister register)
        {
            this.hardware = hardware;
            this.register = register;
            this.uidList = new List<string>();
        }

        #endregion

        #region Private Properties

        private Cognex.Designer.Devices.DeviceAddress[] DefaultConnections
        { get; set; }

        #endregion

        /// <summary>
        /// Returns an array of devices that should be connected by default.
        /// </summary>
        /// <returns></returns>
        public override DeviceAddress[] GetDefaultConnections()
        {
            // Null means no scan has found a port yet, so every call keeps scanning until one
            // does.
            if (this.DefaultConnections == null)
            {
                this.Scan();
            }

            return this.DefaultConnections ?? new DeviceAddress[0];
        }

        #region Private Methods

        /// <summary>
        /// Gets the category.
        /// </summary>
        /// <returns></returns>
        protected override string GetCategory()
        {
            return "Camera";
        }

        /// <summary>
        /// Detect available camera ports
        /// </summary>
        protected override void InternalScan()
        {
            var list = new List<DeviceAddress>();
            lock (this.syncRoot)
            {
                // Names of devices already registered, used to keep new display and auto-connect
                // names from colliding with them.
                List<string> displayNames = this.register.FindComponents<Cognex.Designer.Devices.IDevice>().Select((item) => item.Handle.Name).ToList();

                this.hardware.ScanPorts();

                int number = 0;

                CameraPort[] ports = this.hardware.Ports;

                int i = 0;

                while (i < ports.Length)
                {
                    CameraPort port = ports[i];
                    if (this.uidList.Contains(port.Id))
                    {   // already added
                        i++;
                        continue;
                    }
                    else
                    {
                        DeviceAddress address = this.CreateNewDeviceAddress();

                        address.UID = port.Id;
                        address.DisplayName = ObjectRegister.GenerateUniqueName(port.DisplayName, displayNames, true);
                        address.AutoConnectName = ObjectRegister.GenerateUniqueName(port.ShortName, displayNames, true);
                        address.DefaultDriverName = "Cognex.Designer:Cameras";

                        address.ExtendedParameters.Add("Port", port.Id);
                        // Order counts only ports added in this scan, starting from 0, so skipped
                        // ports leave no gaps.
                        address.Order = number++;

                        // The port ID begins with the frame grabber name (see GetPortId), so this
                        // tests which frame grabber the port belongs to.
                        if (port.Id.StartsWith("General Purpose Camera File Acquisition"))
                        {
                            address.DeviceCategory = "File";
                        }

                        list.Add(address);

                        this.uidList.Add(port.Id);
                        // Both new names join the list so later ports in the same scan get
                        // different names.
                        displayNames.Add(address.DisplayName);
                        displayNames.Add(address.AutoConnectName);

                        CameraScanner.Logger.Trace("Camera port added: {0}", port.Id);
                        i++;
                    }
                }
            }

            if (list.Any())
            {
                // Only the first scan that adds ports sets the defaults; later scans just notify.
                if (this.DefaultConnections == null)
                {
                    this.DefaultConnections = list.ToArray();
                }

                // Notification runs after the lock is released, so handlers do not block other
                // scans.
                this.NotifyDevicesFound(list.ToArray());
            }
        }

        #endregion
    }
}
