/*
 * Holds the record for one client connection. Only the four DataMember fields are serialized,
 * under their JSON names.
 */
using System;
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.System
{
    [DataContract(Name = "ConnectionInfo")]
    internal class ConnectionInfo
    {
        /// <summary>
        /// This is not a DataMember, so the session id stays out of the serialized form, as does
        /// LastKeepAlive.
        /// </summary>
        public int Id;

        [DataMember(Name = "clientLocation")]
        public string ClientLocation;

        [DataMember(Name = "ipAddrStr")]
        public string IpAddress;

        [DataMember(Name = "clientType")]
        public int ClientType;

        [DataMember(Name = "version")]
        public string Version;

        public DateTime LastKeepAlive;
    }
}
