using System;
using System.Net;

namespace Cognex.Telvaren.Net.Implementation
{
  /// <summary>
  /// This holds one adapter's configuration. MacId, DeviceScope and LocalInterface are fixed at
  /// construction, and the other settings can be changed later.
  /// </summary>
  public class TelvarenEthernetSettings
  {
    private readonly long _macId;
    private string _ipAddress;
    private string _subMask;
    private string _gateway;
    private string _primaryDNS;
    private string _domainName;
    private bool _dhcp;
    private readonly TelvarenEthernetDeviceScope _deviceScope;
    private readonly IPAddress _localInterface;
    private string _hostName;

    /// <summary>
    /// Gets the Mac Id.
    /// </summary>
    /// <value>The MAC id.</value>
    public long MacId
    {
      get { return _macId; }
    }

    /// <summary>
    /// Gets or sets the IP address.
    /// </summary>
    /// <value>The IP address.</value>
    public string IpAddress
    {
      get { return _ipAddress; }
      set { _ipAddress = value; }
    }

    /// <summary>
    /// Gets or sets the sub mask.
    /// </summary>
    /// <value>The sub mask.</value>
    public string SubMask
    {
      get { return _subMask; }
      set { _subMask = value; }
    }

    /// <summary>
    /// Gets or sets the gateway.
    /// </summary>
    /// <value>The gateway.</value>
    public string Gateway
    {
      get { return _gateway; }
      set { _gateway = value; }
    }

    /// <summary>
    /// Gets or sets the primary DNS.
    /// </summary>
    /// <value>The primary DNS.</value>
    public string PrimaryDNS
    {
      get { return _primaryDNS; }
      set { _primaryDNS = value; }
    }

    /// <summary>
    /// Gets or sets the name of the domain.
    /// </summary>
    /// <value>The name of the domain.</value>
    public string DomainName
    {
      get { return _domainName; }
      set { _domainName = value; }
    }

    /// <summary>
    /// Gets the device scope.
    /// </summary>
    /// <value>The device scope.</value>
    public TelvarenEthernetDeviceScope DeviceScope
    {
      get { return _deviceScope; }
    }

    /// <summary>
    /// Gets or sets the flag determines usage of dhcp
    /// </summary>
    /// <value>True if dhcp is in use, false otherwise</value>
    public bool Dhcp
    {
      get { return _dhcp; }
      set { _dhcp = value; }
    }

    /// <summary>
    /// Gets the local interface.
    /// </summary>
    /// <value>The local interface.</value>
    public IPAddress LocalInterface
    {
      get { return _localInterface; }
    }

    /// <summary>
    /// Gets or sets the host name.
    /// </summary>
    /// <value>The host name.</value>
    public string HostName
    {
      get { return _hostName;}
      set { _hostName = value; }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TelvarenEthernetSettings"/> class.
    /// </summary>
    /// <param name="hostName">Name of the host.</param>
    /// <param name="macid">The macid.</param>
    /// <param name="ipAddress">The ip address.</param>
    /// <param name="submask">The submask.</param>
    public TelvarenEthernetSettings(string hostName, long macid, string ipAddress, string submask):
      this(hostName, macid, ipAddress, submask, null, null, null, false, TelvarenEthernetDeviceScope.Unknown, IPAddress.Any)
    {

    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TelvarenEthernetSettings"/> class.
    /// </summary>
    /// <param name="hostName">Host Name>.</param>
    /// <param name="macid">The macid.</param>
    /// <param name="ipAddress">The ip address.</param>
    /// <param name="submask">The submask.</param>
    /// <param name="gateway">The gateway.</param>
    /// <param name="primaryDNS">The primary DNS.</param>
    /// <param name="domainName">Name of the domain.</param>
    /// <param name="dhcp">True if dhcp is in use, false otherwise.</param>
    /// <param name="scope">The scope.</param>
    /// <param name="localInterface">Local interface</param>
    public TelvarenEthernetSettings(string hostName, long macid, string ipAddress, string submask, string gateway, 
      string primaryDNS, string domainName, bool dhcp, TelvarenEthernetDeviceScope scope, IPAddress localInterface)
    {
      _hostName = hostName;
      _macId = macid;
      _ipAddress = ipAddress;
      _subMask = submask;
      _gateway = gateway;
      _primaryDNS = primaryDNS;
      _domainName = domainName;
      _dhcp = dhcp;
      _deviceScope = scope;
      _localInterface = localInterface;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TelvarenEthernetSettings"/> class.
    /// </summary>
    /// <param name="rhs">The rhs.</param>
    public TelvarenEthernetSettings(TelvarenEthernetSettings rhs)
    {
      _hostName = rhs.HostName;
      _macId = rhs.MacId;
      _ipAddress = rhs.IpAddress;
      _subMask = rhs.SubMask;
      _gateway = rhs.Gateway;
      _primaryDNS = rhs.PrimaryDNS;
      _domainName = rhs.DomainName;
      _dhcp = rhs.Dhcp;
      _deviceScope = rhs.DeviceScope;
      _localInterface = rhs.LocalInterface;
    }

    public bool IsValid()
    {
      return true;
    }

    /// <summary>
    /// Returns a <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
    /// </summary>
    /// <returns>
    /// A <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
    /// </returns>
    public override string ToString()
    {
      return _macId + "-" + _ipAddress;
    }

    /// <summary>
    /// Determines whether the specified <see cref="T:System.Object"></see> is equal to the current <see cref="T:System.Object"></see>.
    /// </summary>
    /// <param name="obj">The <see cref="T:System.Object"></see> to compare with the current <see cref="T:System.Object"></see>.</param>
    /// <returns>
    /// true if the specified <see cref="T:System.Object"></see> is equal to the current <see cref="T:System.Object"></see>; otherwise, false.
    /// </returns>
    public override bool Equals(object obj)
    {
      // Host name, scope and local interface are left out of the comparison, so two adapters that
      // differ only in those fields compare as equal.
      var other = obj as TelvarenEthernetSettings;
      return other != null &&
             other._ipAddress == _ipAddress &&
             other._macId == _macId &&
             other._subMask == _subMask &&
             other._primaryDNS == _primaryDNS &&
             other._gateway == _gateway &&
             other._domainName == _domainName &&
             other._dhcp == _dhcp;
    }

    /// <summary>
    /// Serves as a hash function for a particular type.
    /// </summary>
    /// <returns>
    /// A hash code for the current <see cref="T:System.Object"></see>.
    /// </returns>
    public override int GetHashCode()
    {
      // Only the IP address is used for the hash. That is consistent with Equals, because equal
      // objects always have equal addresses.
      return _ipAddress == null ? 0 : _ipAddress.GetHashCode();
    }
  }
}
