using System.Linq;
using System.Net.NetworkInformation;

namespace Cognex.Designer.Utils
{
    /// <summary>
    /// Whether a local TCP port is taken (part 133's web server settings check their ports with it; no part held this
    /// class). A port counts as taken when a connection of this machine uses it locally, or, with
    /// <c>includeListeners</c>, when anything listens on it (the running server's own port counts too).
    /// </summary>
    public static class TcpHelper
    {
        public static bool IsPortInUse(int port, bool includeListeners)
        {
            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
            if (includeListeners && properties.GetActiveTcpListeners().Any(endPoint => endPoint.Port == port))
                return true;
            return properties.GetActiveTcpConnections().Any(connection => connection.LocalEndPoint.Port == port);
        }
    }
}
