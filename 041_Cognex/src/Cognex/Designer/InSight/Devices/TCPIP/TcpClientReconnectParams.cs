/*
 * Holds the remote address, port and buffer settings for reconnecting a TCP client, marked for
 * data contract serialization and publishing.
 */
namespace Cognex.Designer.InSight.Devices.TCPIP
{
    using System.Runtime.Serialization;

    using Cognex.Designer.Core;

    /// <summary>
    /// The fixed contract name keeps the serialized name independent of the CLR type name.
    /// </summary>
    [DataContract(Name = "TcpClientReconnectParams")]
    public class TcpClientReconnectParams
    {
        [Published]
        [DataMember]
        public string RemoteAddress { get; set; }

        [Published]
        [DataMember]
        public int Port { get; set; }

        [Published]
        [DataMember]
        public int BufferSize { get; set; }

        [Published]
        [DataMember]
        public int NumberOfBuffers { get; set; }
    }
}
