using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Cognex.CameraConfig
{
    /// <summary>
    /// Thin wrappers over the native GigE library. Every call passes an error buffer of AIK_strlen
    /// characters. A nonzero status is thrown as an Exception carrying that buffer's text.
    /// </summary>
    internal class GigEModule
    {
        /// <summary>
        /// StringBuilder capacities are counted in characters, and the calls marshal as Unicode.
        /// </summary>
        private const int AIK_strlen = 1024;
        /// <summary>
        /// The camera list must fit within this many characters. The same number is passed as the
        /// buffer size, so the two must stay equal.
        /// </summary>
        private const int kEnumerationDataLength = 38400;

        /// <summary>
        ///     Enumerate a list of all GigE cameras currently on the network
        /// </summary>
        /// <param name="cameraList">Returns the list if succeeded</param>
        [DllImport(@"cognvgige_x64r.dll", EntryPoint = "GetCameraList", CharSet = CharSet.Unicode)]
        private static extern int GetCameraList(
            StringBuilder errstr,
            StringBuilder cameralist,
            int clsize);

        /// <summary>
        ///     Set the IP address for a given GigE camera (persistent DHCP attempt)
        /// </summary>
        /// <param name="macaddr"></param>
        [DllImport(@"cognvgige_x64r.dll", EntryPoint = "EnableDHCP", CharSet = CharSet.Unicode)]
        private static extern int EnableDHCP(
            StringBuilder errstr,
            string macaddr);

        /// <summary>
        ///     Get the IP address and IP MASK for a given GigE camera
        /// </summary>
        /// <param name="macaddr"></param>
        /// <param name="IPAddr">Returns the IP address</param>
        /// <param name="IPMask">Returns the IP mask</param>
        [DllImport(@"cognvgige_x64r.dll", EntryPoint = "GetCameraIPInfo", CharSet = CharSet.Unicode)]
        private static extern unsafe int GetCameraIPInfo(
            StringBuilder errstr,
            string MACaddr,
            int* DHCPEnabled,
            int* persistEnabled,
            StringBuilder activeIPaddr,
            StringBuilder activeIPmask,
            StringBuilder persistIPaddr,
            StringBuilder persistIPmask);

        /// <summary>
        ///     Set the IP address for a given GigE camera (usually used to set a static IP address)
        /// </summary>
        /// <param name="macaddr"></param>
        /// <param name="IPAddr"></param>
        /// <param name="IPMask"></param>
        [DllImport(@"cognvgige_x64r.dll", EntryPoint = "SetCameraIPAddress", CharSet = CharSet.Unicode)]
        private static extern int SetCameraIPAddress(
            StringBuilder errstr,
            string macaddr,
            StringBuilder IPAddr,
            StringBuilder IPMask);

        /// <summary>
        ///     Enable eBUS if possible for the camera and adapter
        /// </summary>
        /// <param name="macaddr"></param>
        /// <param name="enable"></param>
        [DllImport(@"cognvgige_x64r.dll", EntryPoint = "EnableEBus", CharSet = CharSet.Unicode)]
        private static extern int EnableEBus(
            StringBuilder errstr,
            string MACaddr,
            int enable);

        /// <summary>
        ///     Query the camera for its driver properties so that
        ///     we can display them in the UI
        /// </summary>
        /// <param name="macaddr"></param>
        /// <param name="name"></param>
        /// <param name="version"></param>
        [DllImport(@"cognvgige_x64r.dll", EntryPoint = "GetDriverInfo", CharSet = CharSet.Unicode)]
        private static extern int GetDriverInfo(
            StringBuilder errstr,
            string MACaddr,
            StringBuilder name,
            StringBuilder version);

        /// <summary>
        ///     Provides analysis of camera, network and driver configuration when there are issues
        /// </summary>
        /// <param name="macaddr"></param>
        /// <param name="analysis"></param>
        /// <param name="analysissize"></param>
        [DllImport(@"cognvgige_x64r.dll", EntryPoint = "GetCameraAnalysis", CharSet = CharSet.Unicode)]
        private static extern int GetCameraAnalysis(
            StringBuilder errstr,
            string macaddr,
            StringBuilder analysis,
            int analysissize);

        /// <summary>
        ///     Clear drivers registration info of driver for cameras
        /// </summary>
        [DllImport(@"cognvgige_x64r.dll", EntryPoint = "ClearDriverInfo", CharSet = CharSet.Unicode)]
        private static extern int ClearDriverInfo(StringBuilder errstr);

        /// <summary>
        ///     Set the IP address for a given GigE camera (persistent DHCP attempt)
        /// </summary>
        /// <param name="MACaddr"></param>
        public static void DHCPState(string MACaddr)
        {
            var errStr = new StringBuilder(AIK_strlen);

            int errStatus = 0;
            errStatus = EnableDHCP(errStr, MACaddr);
            if (errStatus != 0)
                throw new Exception(errStr.ToString());
        }


        /// <summary>
        ///     Get the IP address and IP MASK for a given GigE camera
        /// </summary>
        /// <param name="MACaddr"></param>
        /// <param name="DHCPEnabled"></param>
        /// <param name="persistEnabled"></param>
        /// <param name="activeIPAddress">Returns the IP address</param>
        /// <param name="activeIPMask">Returns the IP mask</param>
        /// <param name="persistIPAddress"></param>
        /// <param name="persistIPMask"></param>
        public static unsafe void GetCameraIPInfo(string macaddr, out bool DHCPEnabled, out bool PersistEnabled,
            out string activeIPAddress, out string activeIPMask,
            out string persistIPAddress, out string persistIPMask)
        {
            var errStr = new StringBuilder(AIK_strlen);
            var activeIPStr = new StringBuilder(AIK_strlen);
            var activeMaskStr = new StringBuilder(AIK_strlen);
            var persistIPStr = new StringBuilder(AIK_strlen);
            var persistMaskStr = new StringBuilder(AIK_strlen);

            int errStatus = 0;
            int dhcpValue = 0;
            int persistValue = 0;
            // Unsafe pointers let the native call write the two flags straight into these locals.
            errStatus = GetCameraIPInfo(errStr, macaddr, &dhcpValue, &persistValue,
                activeIPStr, activeMaskStr,
                persistIPStr, persistMaskStr);
            if (errStatus != 0)
                throw new Exception(errStr.ToString());

            // Any nonzero flag counts as true.
            DHCPEnabled = dhcpValue != 0;
            PersistEnabled = persistValue != 0;

            activeIPAddress = activeIPStr.ToString();
            activeIPMask = activeMaskStr.ToString();
            persistIPAddress = persistIPStr.ToString();
            persistIPMask = persistMaskStr.ToString();
        }


        /// <summary>
        ///     Enable eBUS if possible for the camera and adapter
        /// </summary>
        /// <param name="macaddr"></param>
        /// <param name="enable"></param>
        public static void EnableEBus(string macaddr, bool enable)
        {
            var errStr = new StringBuilder(AIK_strlen);
            int errStatus = 0;
            errStatus = EnableEBus(errStr, macaddr, enable ? 1 : 0);
            if (errStatus != 0)
                throw new Exception(errStr.ToString());
        }

        /// <summary>
        ///     Provides analysis of camera, network and driver configuration when there are issues
        /// </summary>
        /// <param name="macaddr"></param>
        public static string GetCameraAnalysis(string macaddr)
        {
            var errStr = new StringBuilder(AIK_strlen);
            // The 512K-character capacity and the size argument below must match.
            var analysisBuffer = new StringBuilder(1024 * 512);
            int errStatus = 0;
            errStatus = GetCameraAnalysis(errStr, macaddr, analysisBuffer, 1024 * 512);
            if (errStatus != 0)
                throw new Exception(errStr.ToString());

            return analysisBuffer.ToString();
        }


        public static void ClearDriverInfo()
        {
            var errStr = new StringBuilder(AIK_strlen);
            int ret = ClearDriverInfo(errStr);
            if (ret != 0)
                throw new Exception(errStr.ToString());
        }

        /// <summary>
        ///     Enumerate a list of all GigE cameras currently on the network
        /// </summary>
        /// <returns>The list if succeeded</returns>
        public static string GetCameraList()
        {
            var errStr = new StringBuilder(AIK_strlen);

            var cameraList = new StringBuilder(kEnumerationDataLength);

            int errStatus = GetCameraList(errStr, cameraList, kEnumerationDataLength);
            if (errStatus != 0)
                throw new Exception(errStr.ToString());

            return cameraList.ToString();
        }

        /// <summary>
        ///     Set the IP address for a given GigE camera (usually used to set a static IP address)
        /// </summary>
        /// <param name="macaddr"></param>
        /// <param name="IPAddr"></param>
        /// <param name="IPMask"></param>
        public static void SetCameraIPAddress(string macaddr, string IPAddr, string IPMask)
        {
            var errStr = new StringBuilder(AIK_strlen);

            // Each string is wrapped in a new StringBuilder for the native call.
            int errStatus = SetCameraIPAddress(errStr, macaddr, new StringBuilder(IPAddr),
                new StringBuilder(IPMask));
            if (errStatus != 0)
                throw new Exception(errStr.ToString());
        }


        /// <summary>
        /// Uses the adapter's own MAC and writes the driver name and version back onto that
        /// adapter.
        /// </summary>
        public static void SetDriverInfo(Adapter adapter)
        {
            var errStr = new StringBuilder(AIK_strlen);
            var drivername = new StringBuilder(AIK_strlen);
            var driverversion = new StringBuilder(AIK_strlen);
            int errStatus = GetDriverInfo(errStr, adapter.MacAddress,
                drivername, driverversion);
            if (errStatus != 0)
                throw new Exception(errStr.ToString());

            adapter.DriverName = drivername.ToString();
            adapter.DriverVersion = driverversion.ToString();
        }


        /// <summary>
        ///     Query the camera for its driver properties so that
        ///     we can display them in the UI
        /// </summary>
        /// <param name="macaddr"></param>
        /// <param name="name"></param>
        /// <param name="version"></param>
        public static void GetDriverInfo(string macaddr, out string name, out string version)
        {
            var errStr = new StringBuilder(AIK_strlen);
            var driverName = new StringBuilder(AIK_strlen);
            var driverVersion = new StringBuilder(AIK_strlen);

            int errStatus = GetDriverInfo(errStr, macaddr, driverName, driverVersion);
            if (errStatus != 0)
                throw new Exception(errStr.ToString());

            name = driverName.ToString();
            version = driverVersion.ToString();
        }
    }
}
