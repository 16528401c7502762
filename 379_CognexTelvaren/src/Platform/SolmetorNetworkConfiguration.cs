using System;

namespace Cognex.Telvaren.Platform
{
    /// <summary>
    /// Each address setting is exposed three ways: as an IPAddress, as a read-only int holding the
    /// address big-endian, and as a string. The address, subnet, gateway and DNS members hold
    /// desired values, which take effect through CommitSettings.
    /// </summary>
    public interface ITelvarenNetworkInterface
    {

        /// <summary>
        /// Name of this network interface
        /// </summary>
        string DeviceName { get; set; }

        /// <summary>
        /// True if network interface is configured with a static IP address, and false if DHCP
        /// </summary>
        bool DHCP { get; set; }

        

        /// <summary>
        /// Desired IP address.  Set to 127.0.0.1 to accept any IP address provided by a DHCP server, or to any other IP address to attempt an IP Address with DHCP.
        /// </summary>
        System.Net.IPAddress Address { get; set; }

        /// <summary>
        /// Desired IP address as an unsigned integer stored Big Endian.
        /// </summary>
        int AddressInt { get; }

        /// <summary>
        /// Desired IP address as a string.  Set to "127.0.0.1" to accept any IP address provided by a DHCP server, or to any other IP address to attempt an IP Address with DHCP.
        /// </summary>
        string AddressString { get; set; }

        /// <summary>
        /// Desired Subnet Mask
        /// </summary>
        System.Net.IPAddress SubnetMask { get; set; }

        
        /// <summary>
        /// Desired Subnet Mask as an unsigned integer stored Big Endian.
        /// </summary>
        int SubnetMaskInt { get; }
        /// <summary>
        /// Desired Subnet Mask as a string.
        /// </summary>
        string SubnetMaskString { get; set; }


        /// <summary>
        /// Desired Default Gateway
        /// </summary>
        System.Net.IPAddress DefaultGateway { get; set; }


        /// <summary>
        /// Desired Default Gateway as an unsigned integer stored Big Endian.
        /// </summary>
        int DefaultGatewayInt { get; }
        /// <summary>
        /// Desired Default Gateway as a string.
        /// </summary>
        string DefaultGatewayString { get; set; }


        /// <summary>
        /// The Desired primary DNS server assignment.  Set to {null} for no primary DNS server.
        /// </summary>
        System.Net.IPAddress PrimaryDNS { get; set; }

        /// <summary>
        /// Desired primary DNS server as an unsigned integer stored Big Endian.
        /// </summary>
        int PrimaryDNSInt { get; }
        /// <summary>
        /// Desired primary DNS server as a string.  Set to "" for no primary DNS server.
        /// </summary>
        string PrimaryDNSString { get; set; }

        /// <summary>
        /// Desired alternate DNS server assignment.  Set to {null} for no alternate DNS server.
        /// </summary>
        System.Net.IPAddress AlternateDNS { get; set; }


        /// <summary>
        /// Desired alternate DNS server as an unsigned integer stored Big Endian.
        /// </summary>
        int AlternateDNSInt { get; }

        /// <summary>
        /// Desired alternate DNS server as a string.  Set to "" for no alternate DNS server.
        /// </summary>
        string AlternateDNSString { get; set; }



        /// <summary>
        /// The address currently in use, read-only and separate from the desired Address.
        /// </summary>
        System.Net.IPAddress CurrentIPAddress { get; }

        /// <summary>
        /// The DomainName configured for this network interface.
        /// </summary>
        string DomainName { get; set; }


        /// <summary>
        /// Use Set*()
        /// </summary>
        string CurrentIPAddressString { get; set; }


        /// <summary>
        /// Commits the current settings of the network interface.  Unregisters callbacks.
        /// </summary>
        bool CommitSettings();
    }

    /// <summary>
    /// Enum passed to confirmation proc
    /// Returned to this class.
    /// </summary>
    public enum DISPLAY_RESOLUTION_CONFIRMATION
    {
        /// <summary>
        /// Values after CONFIRM are implicit, so REJECT is 1 and TIMEOUT is 2. Inserting a member
        /// between them renumbers the rest.
        /// </summary>
        CONFIRM = 0,
        REJECT,
        TIMEOUT
    }
}
