/*
 * Describes one local network adapter's IPv4 settings and lets them be applied or awaited through
 * platform services. Each address is an IPAddress hidden from XML, paired with a string property
 * that XmlSerializer writes under the plain element name and an Int property that packs the bytes
 * into one integer. Both constructors get INetworkService and INetworkControlService from
 * TelvarenPlatformServices. CommitSettings passes the whole object to the control service and
 * WaitForValidIPAddress hands off to the network service; each throws NotSupportedException when
 * its service is absent.
 */
using System;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Serialization;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Platform;

namespace Cognex.Telvaren.Net
{
    public class TelvarenLocalNetworkInterface
    {

        #region Private Members

        private string _deviceName;

        private IPAddress _address;
        private IPAddress _subnetMask;
        private IPAddress _defaultGateway;
        private bool _DHCP;
        private IPAddress _primaryDNS;
        private IPAddress _alternateDNS;
        private string _domain;
        private bool _autoDNS;
        private bool _enableAutoIP;

        private readonly INetworkService _network;
        private readonly INetworkControlService _networkControl;
        private readonly string _macId;

        #endregion

        #region Public Members
        public string DeviceName { get { return _deviceName; } set { _deviceName = value; } }

        #region IP Address
        [XmlIgnore]
        public IPAddress Address { get { return _address; } set { _address = value; } }

        [XmlIgnore]
        public int AddressInt
        {
            get
            {
                return IPAddress.HostToNetworkOrder(BitConverter.ToInt32(_address.GetAddressBytes(), 0));
            }
        }

        [XmlElement("Address")]
        public string AddressString
        {
            // Throws when Address is null, which would break XML serialization; the other address
            // strings have a null fallback.
            get { return Address.ToString(); }
            set { Address = TelvarenNetworkHelper.ParseIPString(value); }
        }
        #endregion

        #region DHCP
        public bool DHCP { get { return _DHCP; } set { _DHCP = value; } }
        #endregion

        #region Primary DNS
        [XmlIgnore]
        public IPAddress PrimaryDNS { get { return _primaryDNS; } set { _primaryDNS = value; } }

        [XmlIgnore]
        public int PrimaryDNSInt
        {
            get
            {
                return IPAddress.HostToNetworkOrder(BitConverter.ToInt32(_primaryDNS.GetAddressBytes(), 0));
            }
        }

        [XmlElement("PrimaryDNS")]
        public string PrimaryDNSString
        {
            // Returns null when unset; XmlSerializer leaves out null string members, so no
            // PrimaryDNS element is written.
            get { return PrimaryDNS != null ? PrimaryDNS.ToString() : null; }
            set { PrimaryDNS = TelvarenNetworkHelper.ParseIPString(value); }
        }
        #endregion

        #region Alternate DNS
        [XmlIgnore]
        public IPAddress AlternateDNS { get { return _alternateDNS; } set { _alternateDNS = value; } }

        [XmlIgnore]
        public int AlternateDNSInt
        {
            get
            {
                return IPAddress.HostToNetworkOrder(BitConverter.ToInt32(_alternateDNS.GetAddressBytes(), 0));
            }
        }

        [XmlElement("AlternateDNS")]
        public string AlternateDNSString
        {
            get { return AlternateDNS != null ? AlternateDNS.ToString() : null; }
            set { AlternateDNS = TelvarenNetworkHelper.ParseIPString(value); }
        }
        #endregion

        #region Subnet Mask
        [XmlIgnore]
        public IPAddress SubnetMask { get { return _subnetMask; } set { _subnetMask = value; } }

        [XmlIgnore]
        public int SubnetMaskInt
        {
            get
            {
                // Unlike the other Int properties, a missing mask yields 0 instead of throwing.
                return _subnetMask != null
                    ? IPAddress.HostToNetworkOrder(BitConverter.ToInt32(_subnetMask.GetAddressBytes(), 0))
                    : 0;
            }
        }

        [XmlElement("SubnetMask")]
        public string SubnetMaskString
        {
            get
            {
                return SubnetMask != null
                           ? SubnetMask.ToString()
                           : "0.0.0.0";
            }
            set
            {
                SubnetMask = TelvarenNetworkHelper.ParseIPString(value);
            }
        }
        #endregion

        #region Default Gateway
        [XmlIgnore]
        public IPAddress DefaultGateway { get { return _defaultGateway; } set { _defaultGateway = value; } }

        [XmlIgnore]
        public int DefaultGatewayInt
        {
            get
            {
                return IPAddress.HostToNetworkOrder(BitConverter.ToInt32(_defaultGateway.GetAddressBytes(), 0));
            }
        }

        [XmlElement("DefaultGateway")]
        public string DefaultGatewayString
        {
            get { return DefaultGateway != null ? DefaultGateway.ToString() : null; }
            set { DefaultGateway = TelvarenNetworkHelper.ParseIPString(value); }
        }
        #endregion

        /// <summary>
        /// Anchored test for four dot-separated decimal octets. The first octet has no 0
        /// alternative, so an address starting with 0 fails, and leading zeros such as 01 in any
        /// octet also fail.
        /// </summary>
        public static readonly Regex IPTest = new Regex(@"^(?:([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5]?))(\.(?:([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5]?))){3}$");

        public string DomainName { get { return _domain; } set { _domain = value; } }

        public bool AutoDNS { get { return _autoDNS; } set { _autoDNS = value; } }

        public bool EnableAutoIP { get { return _enableAutoIP; } set { _enableAutoIP = value; } }

        /// <summary>
        /// Not anchored, so IsMatch succeeds when any part of the text has the shape name.name,
        /// such as corp.local inside a longer string.
        /// </summary>
        public static readonly Regex DomainTest = new Regex(@"\w+([-.]\w+)*\.\w+([-.]\w+)*([,;]\s*\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*)*");

        public string MacId
        {
            get { return _macId; }
        }

        /// <summary>
        /// Same hex reading as the device MAC id: null or empty gives 0, and non-hex text throws.
        /// </summary>
        public long MacIdNum
        {
            get
            {
                return string.IsNullOrEmpty(_macId)
                           ? 0
                           : long.Parse(_macId, NumberStyles.HexNumber);
            }
        }

        #endregion

        /// <summary>
        /// Gives XmlSerializer the parameterless constructor it needs. The service lookups run for
        /// every instance, and a platform without a service leaves that field null.
        /// </summary>
        public TelvarenLocalNetworkInterface()
        {
            var services = (IServiceProvider)TelvarenPlatformServices.GetPlatform();
            _network = (INetworkService)services.GetService(typeof(INetworkService));
            _networkControl = (INetworkControlService)services.GetService(typeof(INetworkControlService));
        }

        /// <summary>
        /// Chains to the parameterless constructor so the services are looked up before the fields
        /// are filled; AutoDNS and EnableAutoIP stay false.
        /// </summary>
        public TelvarenLocalNetworkInterface(string deviceName, string macId, IPAddress ip, IPAddress subMask, IPAddress gateway, IPAddress primaryDNS, IPAddress altDNS, string domain, bool isDhcp)
            : this()
        {
            _macId = macId;
            _deviceName = deviceName;
            _address = ip;
            _subnetMask = subMask;
            _defaultGateway = gateway;
            _primaryDNS = primaryDNS;
            _alternateDNS = altDNS;
            _domain = domain;
            _DHCP = isDhcp;
        }

        /// <summary>
        /// Returns false and traces the error when the control service throws. A missing service
        /// throws NotSupportedException instead of returning false, because that check sits outside
        /// the try.
        /// </summary>
        public bool CommitSettings()
        {
            if (_networkControl == null)
            {
                throw new NotSupportedException();
            }

            try
            {
                _networkControl.SetNetworkInterface(this);
                return true;
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceError(string.Format("CommitSettings() failed: {0}", e));
                return false;
            }
        }

        /// <summary>
        /// Passes only the timeout and exit event to the network service; this object's own address
        /// fields play no part here.
        /// </summary>
        public bool WaitForValidIPAddress(int timeout, ManualResetEvent exitEvt)
        {
            if (_network == null)
            {
                throw new NotSupportedException();
            }

            return _network.WaitForValidIPAddress(timeout, exitEvt);
        }

        /// <summary>
        /// Same pattern as CommitSettings: a failed driver reset is traced and gives false.
        /// </summary>
        private bool ResetAdapter(ManualResetEvent exitEvt)
        {
            if (_networkControl == null)
            {
                throw new NotSupportedException();
            }

            try
            {
                _networkControl.ResetNetworkDriver(exitEvt);
                return true;
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceError(string.Format("ResetAdapter() failed: {0}", e));
                return false;
            }
        }

        private string GetIPString(IPAddress addr)
        {
            return addr != null
                ? addr.ToString()
                : "";
        }
    }
}
