using System.Globalization;
using Cognex.Launcher.Sdk.Internal;

namespace Cognex.Launcher.Sdk
{
    /// <summary>
    /// The base of the devices' network services. So far it holds what the services of other kinds
    /// call: the address of a device's maintenance web interface.
    /// </summary>
    public abstract class NetworkServiceBase
    {
        /// <summary>
        /// The URL of an endpoint of the device's maintenance web interface: http[s]://address:port/endpoint,
        /// on the maintenance port the device announces (the default one when it announces none), the
        /// endpoint under the root as the platform's maintenance server serves it.
        /// </summary>
        /// <param name="model">The device.</param>
        /// <param name="endPoint">The endpoint (one of <see cref="UrlEndPoints"/>).</param>
        /// <param name="secure">True for https.</param>
        public static string CreateHttpUrl(DeviceModel model, string endPoint, bool secure)
        {
            int port = model.MaintenancePort != 0 ? model.MaintenancePort : UrlEndPoints.DefaultMaintenancePort;
            return string.Format(CultureInfo.InvariantCulture, "{0}://{1}:{2}/{3}",
                secure ? "https" : "http", model.IPAddress, port, endPoint.TrimStart('/'));
        }
    }
}
