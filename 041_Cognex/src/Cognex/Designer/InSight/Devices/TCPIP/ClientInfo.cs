namespace Cognex.Designer.InSight.Devices.TCPIP
{
    using System.Runtime.Serialization;

    using Cognex.Designer.Core;

    /// <summary>
    /// The contract name is fixed so serialized data keeps matching if the class is renamed or
    /// moved.
    /// </summary>
    [DataContract(Name = "ClientInfo")]
    public class ClientInfo
    {
        /// <summary>
        /// Gets or sets the ip address.
        /// </summary>
        /// <value>The ip address.</value>
        [DataMember]
        [ScriptAlias("js", "ipAddress")]
        public string IpAddress { get; set; }

        /// <summary>
        /// Gets or sets the client identifier.
        /// </summary>
        /// <value>The client identifier.</value>
        [DataMember]
        [ScriptAlias("js", "clientId")]
        public int ClientId { get; set; }
    }
}
