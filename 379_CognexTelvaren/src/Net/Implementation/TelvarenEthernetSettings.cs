/*
 * Holds one device's Ethernet interface configuration as a plain value object: addresses and names
 * as strings, a MAC identifier, a DHCP flag, a device scope and the local interface used. The MAC
 * identifier, scope and local interface can only be set through a constructor, while the other
 * fields can be written freely. Equality and hashing compare configuration values rather than
 * references, so two separately built settings for the same interface count as equal.
 */
using System.Net;
using System.Xml.Schema;
using System.Xml.Serialization;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.ApplicationConfiguration;

namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// The TelvarenEthernetSettings class  defines the ethernet interface settings on a device.
    /// </summary>     
    public class TelvarenEthernetSettings : ITelvarenEthernetSettings
    {
        /// <summary>
        /// Fixed at construction; MacId has no setter, so changing it needs a new instance.
        /// </summary>
        private long _macId;
        public long MacId
        {
            get
            {
                return this._macId;
            }
        }

        private string _ipAddress;
        public string IpAddress
        {
            get
            {
                return this._ipAddress;
            }
            set
            {
                this._ipAddress = value;
            }
        }

        private string _subMask;
        public string SubMask
        {
            get
            {
                return this._subMask;
            }
            set
            {
                this._subMask = value;
            }
        }

        private string _gateway;
        public string Gateway
        {
            get
            {
                return this._gateway;
            }
            set
            {
                this._gateway = value;
            }
        }

        private string _primaryDNS;
        public string PrimaryDNS
        {
            get
            {
                return this._primaryDNS;
            }
            set
            {
                this._primaryDNS = value;
            }
        }

        private string _domainName;
        public string DomainName
        {
            get
            {
                return this._domainName;
            }
            set
            {
                this._domainName = value;
            }
        }

        private TelvarenEthernetDeviceScope _deviceScope;
        public TelvarenEthernetDeviceScope DeviceScope
        {
            get
            {
                return this._deviceScope;
            }
        }

        private bool _dhcp;
        public bool Dhcp
        {
            get
            {
                return this._dhcp;
            }
            set
            {
                this._dhcp = value;
            }
        }    

        /// <summary>
        /// Defaults to IPAddress.Any in the four-argument constructor.
        /// </summary>
        private IPAddress _localInterface;
        public IPAddress LocalInterface
        {
            get
            {
                return this._localInterface;
            }
        }

        private string _hostName;
        public string HostName
        {
            get
            {
                return this._hostName;
            }
            set
            {
                this._hostName = value;
            }
        }    

        /// <summary>
        /// Leaves gateway, DNS and domain name null, turns DHCP off, and uses Application scope and
        /// IPAddress.Any as the local interface.
        /// </summary>
        public TelvarenEthernetSettings(string hostName, long macid, string ipAddress, string submask) : 
            this(hostName, macid, ipAddress, submask, null, null, null, false, TelvarenEthernetDeviceScope.Application, IPAddress.Any)
        {}

        /// <summary>
        /// Stores every argument as given; no value is parsed or checked, so malformed address
        /// strings are accepted.
        /// </summary>
        public TelvarenEthernetSettings(string hostName, long macid, string ipAddress, string submask, string gateway, string primaryDNS, string domainName, bool dhcp, TelvarenEthernetDeviceScope scope, IPAddress localInterface)
        {
            this._hostName = hostName;
            this._macId = macid;
            this._ipAddress = ipAddress;
            this._subMask = submask;
            this._gateway = gateway;
            this._primaryDNS = primaryDNS;
            this._domainName = domainName;
            this._dhcp = dhcp;
            this._deviceScope = scope;
            this._localInterface = localInterface;
        }

        /// <summary>
        /// Builds a new TelvarenEthernetSettings object as a copy of the given settings.
        /// </summary>
        /// <param name="rhs">Settings to copy</param>
        public TelvarenEthernetSettings(ITelvarenEthernetSettings rhs) 
		{
			// Copies each of the ten values field by field from any ITelvarenEthernetSettings
			// implementation; IPAddress is a reference type, so the local interface object is
			// shared with the source, not cloned.
			this._hostName = rhs.HostName;
			this._macId = rhs.MacId;
			this._ipAddress = rhs.IpAddress;
			this._subMask = rhs.SubMask;
			this._gateway = rhs.Gateway; 
			this._primaryDNS = rhs.PrimaryDNS;
			this._domainName = rhs.DomainName;
			this._dhcp = rhs.Dhcp;
			this._deviceScope = rhs.DeviceScope;
			this._localInterface = rhs.LocalInterface;
		}


        /// <summary>
        /// Reports every instance as valid without inspecting any field.
        /// </summary>
        public bool IsValid() 
        {
            return true;
        }

        public override string ToString()
        {
            return this._macId.ToString() + "-" + this._ipAddress;

        }

        public override bool Equals(object obj)
        {
            // Only TelvarenEthernetSettings instances can compare equal; any other
            // ITelvarenEthernetSettings implementation makes the as-cast yield null, so the result
            // is false.
            TelvarenEthernetSettings rhs = obj as TelvarenEthernetSettings;
            // Seven values are compared, while host name, device scope and local interface are
            // ignored, so settings that differ only in those are equal. String == compares by
            // value and treats two nulls as equal.
            return rhs != null &&
                   rhs._ipAddress == this._ipAddress &&
                   rhs._macId == this._macId &&
                   rhs._subMask == this._subMask &&
                   rhs._primaryDNS == this._primaryDNS &&
                   rhs._gateway == this._gateway &&
                   rhs._domainName == this._domainName &&
                   rhs._dhcp == this._dhcp;
        }

        public override int GetHashCode()
        {
            // Hashing only the IP address stays consistent with Equals, because equal objects have
            // equal IP addresses. A null IP address hashes to zero.
            return this._ipAddress == null ? 0 : this._ipAddress.GetHashCode();
        }
    }   
}
