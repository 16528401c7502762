/*
 * Holds a serializable domain, host and port mapping with a field-by-field copy.
 */
using System.Runtime.Serialization;
using Cognex.DirectoryServer.ServiceBase.Internal.Interfaces;

namespace Cognex.DirectoryServer.ServiceBase.Internal
{
    [DataContract]
    public class RemoteAuthMapping : ICloneable<RemoteAuthMapping>
    {
        [DataMember]
        public string Domain { get; set; }
        [DataMember]
        public string Host { get; set; }
        [DataMember]
        public int Port { get; set; }

        public RemoteAuthMapping Clone()
        {
            return new RemoteAuthMapping()
            {
                Domain = Domain,
                Host = Host,
                Port = Port
            };
        }

        /// <summary>
        /// Shows only the domain, so a list displays one entry per domain; a null Domain yields
        /// null.
        /// </summary>
        public override string ToString()
        {
            return Domain;
        }
    }
}
