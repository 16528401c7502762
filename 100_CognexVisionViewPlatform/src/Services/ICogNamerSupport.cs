using System.Threading;

using Cognex.VisionView.Platform.CogNamerApi;

namespace Cognex.VisionView.Platform.Services
{
    /// <summary>
    /// Startup helpers for CogNamer: reading the device settings and waiting for the network stack.
    /// </summary>
    public interface ICogNamerSupport
    {
        /// <summary>
        /// Reads the current settings for the app from the persist token
        /// and returns them as a CogNamerDevice so that they may all be sent
        /// in one request to the device.
        /// 
        /// This call should only be necessary on startup and/or when the MAC address
        /// changes.  If using TelvarenCogNamerDevice, this is done for you automatically
        /// and made available via the CogNamerInfo property.
        /// </summary>
        /// <returns>CogNamerDevice with the current application settings</returns>
        CogNamerDevice GetDeviceSettings();

        /// <summary>
        /// Called by application during startup to block until network
        /// stack has completely initialized.  This does not mean that there
        /// is a connection, it only means that CogNamer has successfully been
        /// invoked, discovered its settings and obtained a valid IP address.  This
        /// action may be no more than assigning an IP if we're using auto-ip
        /// </summary>
        /// <param name="timeout">This value if >= 0 then the timeout between polling attempts</param>
        /// <param name="exitEvt">external wait handle</param>
        bool WaitForValidIPAddress(int timeout, ManualResetEvent exitEvt);
    }
}
