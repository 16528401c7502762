/*
 * Builds the device list for a file explorer from a network listener. GetSensorList wraps each
 * sensor host the listener currently knows in an InSightDevice. All those wrappers share the one
 * connected sensor instance, and its credentials and FTP settings are used for every device's file
 * access. Refresh passes straight to the listener. Icons come from the shared explorer image list.
 */
using System.Collections.Generic;
using System.Drawing;

using Cognex.Explorer;
using Cognex.InSight.Net;

namespace Cognex.InSight.WaferID.WaferIDControl.Utility
{
    internal class DeviceEnumerator : ISolmetorDeviceEnumerator
    {
        public DeviceEnumerator(SolmetorNetworkListener listener, SolmetorInSight connectedInSight)
        {
            Listener = listener;
            GroupName = string.Empty;
            ConnectedInSight = connectedInSight;
        }

        public SolmetorNetworkListener Listener { get; private set; }

        public SolmetorInSight ConnectedInSight { get; private set; }

        #region ISolmetorDeviceEnumerator Members

        public ISolmetorExplorer ExplorerContext
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// A null listener yields an empty array. Hosts that are not SolmetorHostSensor are
        /// skipped. Every call creates new wrapper objects, so devices from two calls are never the
        /// same instances.
        /// </summary>
        public ISolmetorDevice[] GetSensorList()
        {
            if (null == Listener)
                return new ISolmetorDevice[0];

            List<ISolmetorDevice> devices = new List<ISolmetorDevice>();

            SolmetorHostCollection hosts = Listener.Hosts;
            foreach (object host in hosts)
            {
                if (host is SolmetorHostSensor)
                {
                    ISolmetorDevice sensor = new InSightDevice(host as SolmetorHostSensor, ConnectedInSight);
                    devices.Add(sensor);
                }
            }

            return devices.ToArray();
        }

        /// <summary>
        /// GroupName starts as an empty string and is never changed by this class.
        /// </summary>
        public string GroupName { get; set; }

        public Bitmap Image
        {
            get { return ExplorerImageList.GetIcon(ExplorerIcons.InSightDevices, false); }
        }

        public bool IsInitialized
        {
            get { return true; }
        }

        public Bitmap LargeImage
        {
            get { return ExplorerImageList.GetIcon(ExplorerIcons.InSightDevices, true); }
        }

        public void Refresh()
        {
            Listener.Refresh();
        }

        public event SensorListChangedEventHandler SensorListChanged;

        #endregion
    }
}
