/*
 * Decodes a network-settings attribute payload, all in the constructor, into read-only fields:
 * DHCP and link-local flags, subnet mask, default gateway, DNS server and domain name. The raw
 * bytes are also handed to the base attribute. StringValue renders the decoded fields one per
 * line.
 */
using System;
using System.IO;
using System.Net;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    [CLSCompliant(false)]
    public class TelvarenNetworkSettingsAttribute : TelvarenNetworkDeviceAttribute
    {
        readonly bool _dhcpEnabled;
        readonly bool _usingLlip;
        readonly IPAddress _subnetMask;
        readonly IPAddress _defaultGateway;
        readonly IPAddress _dnsServer;
        readonly string _domainName;

        internal TelvarenNetworkSettingsAttribute(byte[] data)
            : base(TelvarenCogNamerAttributeType.NetworkSettings, data)
        {
            BinaryReader reader = new BinaryReader(new MemoryStream(data));

            // The first byte is a bit field: bit 0 is DHCP, bit 1 is link-local, and the other
            // bits are ignored. For example, 0x03 sets both flags and 0x02 sets only link-local.
            byte flags = reader.ReadByte();
            _dhcpEnabled = (flags & 0x01) != 0;
            _usingLlip = (flags & 0x02) != 0;
            // Mask, gateway, DNS server and domain are read back to back from the same reader, so
            // this order must match the payload layout.
            _subnetMask = TelvarenCogNamerPacket.ReadIP(reader);
            _defaultGateway = TelvarenCogNamerPacket.ReadIP(reader);
            _dnsServer = TelvarenCogNamerPacket.ReadIP(reader);
            _domainName = TelvarenCogNamerPacket.ReadString(reader);
        }

        public bool DhcpEnabled
        {
            get { return _dhcpEnabled; }
        }

        public bool UsingLinkLocal
        {
            get { return _usingLlip; }
        }

        public IPAddress SubnetMask
        {
            get { return _subnetMask; }
        }

        public IPAddress DefaultGateway
        {
            get { return _defaultGateway; }
        }

        public IPAddress DnsServer
        {
            get { return _dnsServer; }
        }

        public string DomainName
        {
            get { return _domainName; }
        }

        public override string StringValue
        {
            get
            {
                // Fields are separated by \n, and a null address or domain formats as empty text.
                return String.Format("Dhcp Enabled: {0}\nLink Local IP: {1}\nSubnet Mask: {2}\nDefault Gateway: {3}\nDns Server: {4}\nDomain Name: {5}",
                                     _dhcpEnabled, _usingLlip, _subnetMask, _defaultGateway, _dnsServer, _domainName);
            }
        }
    }
}
