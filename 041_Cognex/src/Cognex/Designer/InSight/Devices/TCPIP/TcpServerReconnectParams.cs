using Cognex.Designer.Core;
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.Devices.TCPIP
{
    /// <summary>
    /// Reconnect parameters containing the TcpServer port number.
    /// </summary>
    [DataContract(Name = "TcpServerReconnectParams")]
    public class TcpServerReconnectParams
    {
        /// <summary>
        /// Exposed to scripts and serialized by DataContract under the member name Port.
        /// </summary>
        [Published]
        [DataMember]
        public int Port { get; set; }
    }
}
