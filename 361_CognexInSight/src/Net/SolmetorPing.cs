using System.Net;
using System.Net.NetworkInformation;
using Cognex.Telvaren.Net.Implementation;

namespace Cognex.InSight.Net
{
    abstract class SolmetorPing
    {
        /// <summary>
        /// Searches for a device on the network and determines whether it is still accessible.
        /// </summary>
        /// <param name="address">IP address of the device to check</param>
        /// <param name="timeToWait">Amount of time to wait (in milliseconds) for a response from the device.</param>
        /// <returns>Returns true if a device is found at the specified address; false, otherwise.</returns>
        public static bool PingHost(IPAddress address, int timeToWait)
        {
            // The whole wait is in milliseconds and this returns false when the device does not
            // answer in that time.
            return TelvarenPing.PingSystem(address, timeToWait);
        }
    }
}
