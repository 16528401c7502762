/*
 * Decodes a network-settings payload into DHCP and link-local flags, three IPv4 addresses and a
 * domain name. The constructor reads these fields in a fixed order and exposes them read-only, and
 * StringValue lists all six on separate lines.
 */
using System;
using System.IO;
using System.Net;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    /// <summary>
    /// The network settings
    /// </summary>
    [CLSCompliant(false)]
    public class TelvarenNetworkSettingsAttribute : TelvarenNetworkDeviceAttribute
    {
        private readonly bool _dhcpEnabled;
        private readonly bool _usingLlip;
        private readonly IPAddress _subnetMask;
        private readonly IPAddress _defaultGateway;
        private readonly IPAddress _dnsServer;
        private readonly string _domainName;

        internal TelvarenNetworkSettingsAttribute( byte[] data )
            : base( TelvarenCogNamerAttributeType.NetworkSettings, data )
        {
            BinaryReader br = new BinaryReader( new MemoryStream( data ) );

            // The first byte is a bit set: bit 0 means DHCP and bit 1 means link-local. So 0x03
            // sets both, 0x02 sets only link-local, and any other bits are ignored.
            byte flags = br.ReadByte();
            _dhcpEnabled = ( flags & 1 ) != 0;
            _usingLlip = ( flags & 2 ) != 0;

            // Each address takes four bytes, most significant first, so the order of these reads
            // must match the sender's field order exactly.
            _subnetMask = TelvarenCogNamerPacket.ReadIP( br );
            _defaultGateway = TelvarenCogNamerPacket.ReadIP( br );
            _dnsServer = TelvarenCogNamerPacket.ReadIP( br );
            // The domain name is UTF-8 after a VarInt length. A payload that ends before any of
            // these fields makes the reader throw EndOfStreamException.
            _domainName = TelvarenCogNamerPacket.ReadString( br );
        }

        /// <summary>
        /// Gets whether DHCP is enabled.
        /// </summary>
        public bool DhcpEnabled
        {
            get { return _dhcpEnabled; }
        }

        /// <summary>
        /// Gets whether the Link Local Address is being used.
        /// </summary>
        public bool UsingLinkLocal
        {
            get { return _usingLlip; }
        }

        /// <summary>
        /// Gets the Subnet Mask.
        /// </summary>
        public IPAddress SubnetMask
        {
            get { return _subnetMask; }
        }

        /// <summary>
        /// Gets the Default Gateway.
        /// </summary>
        public IPAddress DefaultGateway
        {
            get { return _defaultGateway; }
        }

        /// <summary>
        /// Gets the DNS Server address.
        /// </summary>
        public IPAddress DnsServer
        {
            get { return _dnsServer; }
        }

        /// <summary>
        /// Gets the Domain Name.
        /// </summary>
        public string DomainName
        {
            get { return _domainName; }
        }

        public override string StringValue
        {
            get
            {
                return String.Format( "Dhcp Enabled: {0}\nLink Local IP: {1}\nSubnet Mask: {2}\nDefault Gateway: {3}\nDns Server: {4}\nDomain Name: {5}",
                                    _dhcpEnabled, _usingLlip, _subnetMask, _defaultGateway, _dnsServer, _domainName );
            }
        }
    }
}
