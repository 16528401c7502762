using System;
using Net = System.Net;
using Phy = System.Net.NetworkInformation;
using Dgn = System.Diagnostics;
using System.Xml.Serialization;

using Cognex.Telvaren.Net;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// Cog namer products can communicate on Ethernet and in some cases, other network media. 
    /// This class is used to capture unique information about the interface that CogNamer
    /// uses when answering requests. This class is important, because CogNamer also returns
    /// contextual information that can only be interpreted on the Ethernet link that the target
    /// CogNamer object exists on.
    /// </summary>
    [CLSCompliant(false)]
    public class TelvarenCogNamerSystemInformation : TelvarenSystemInformation
    {
        // keep a copy of the data
        private readonly TelvarenCogNamerDevice _device;

        // create a connections object that references the interface
        // from where this CogNamer target was discovered.
        public TelvarenCogNamerSystemInformation(TelvarenCogNamerDevice device, String prefix, ITelvarenSystemTypeInformation typeInfo)
            : base(CreateUrl(device, typeInfo),
            CreateConnectionSettings(device),
            device.ModelNumber, device.SerialNumber, device.VersionString,
            device.HostName, device.HostName,
            device.Description, device.Comments,
            device.MacAddress, typeInfo
          )
        {
            _device = device;
        }

        private static String CreateUrl(TelvarenCogNamerDevice device, ITelvarenSystemTypeInformation typeInfo)
        {
            // Local-scope devices are addressed by host name, others by IP address.
            if (device.Scope == TelvarenEthernetDeviceScope.Local)
            {
                return typeInfo.DisplayStringToAddress( device.HostName );
            }

            return typeInfo.DisplayStringToAddress( device.IPAddress.ToString() );
        }

        private static TelvarenEthernetSettings CreateConnectionSettings(TelvarenCogNamerDevice device)
        {
            // Every address field is converted with ToString, so all must be non-null on the
            // device.
            return new TelvarenEthernetSettings(device.HostName, 
                device.MacAddressLong,
                device.IPAddress.ToString(), 
                device.SubnetMask.ToString(), 
                device.DefaultGateway.ToString(), 
                device.DnsServer.ToString(), 
                device.DomainName, 
                device.IsDhcpEnabled, 
                device.Scope, device.LocalInterface);
        }

        public byte[] GetDeviceSpecificAttribute(int attributeId)
        {
            return _device.GetDeviceSpecificAttribute(attributeId);
        }

        public string GetDeviceSpecificAttributeString(int attributeId)
        {
            return _device.GetDeviceSpecificAttributeString(attributeId);
        }
    }
}
