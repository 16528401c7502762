namespace Cognex.Telvaren.Intellect.Internal {
  /// <summary>This class holds all the data that is transmitted by the network
  /// nodes upon receiving a discover or config packet.</summary>
  internal class TelvarenIntellectNetNode {
    /// <summary>The IP address used by the network node.</summary>
    private string _ipAddress;
    /// <summary>The IP mask used by the network node.</summary>
    private string _ipMask;
    /// <summary>The IP gateway used by the network node.</summary>
    private string _ipGateway;
    /// <summary>The MAC address returned by the network node.</summary>
    private string _macAddress;
    /// <summary>The serial number returned by the network node if it has one.</summary>
    private string _serialNumber;
    /// <summary>The hardware name of the network node.</summary>
    private string _hardwareName;
    /// <summary>The name of application running on the network node.</summary>
    private string _applicationName;
    /// <summary>The user-defined name of this sytem in the network</summary>
    private string _displayName;
    /// <summary>Indicates whether the IP configuration is dynamically controlled</summary>
    private string _addressSelection;
    /// <summary>Determines whether this node has been updated since the last sweep.</summary>
    private bool _updated = true;

    /// <summary>Returns the 4-byte IP address as a string in standard form.</summary>
    public string IpAddress {
      get { return _ipAddress; }
      set { _ipAddress = value; }
    }

    /// <summary>Returns the 4-byte IP mask as a string in standard form.</summary>
    public string IpMask {
      get { return _ipMask; }
      set { _ipMask = value; }
    }

    /// <summary>Returns the 4-byte IP gateway as a string in standard form</summary>
    public string IpGateway {
      get { return _ipGateway; }
      set { _ipGateway = value; }
    }

    /// <summary>Returns the 6-byte MAC address as a string.</summary>
    public string MacAddress {
      get { return _macAddress; }
      set { _macAddress = value; }
    }

    /// <summary>Returns the serial number associated with the network node.</summary>
    public string SerialNumber {
      get { return _serialNumber; }
      set { _serialNumber = value; }
    }

    /// <summary>Returns the hardware name of the network node.</summary>
    public string HardwareName {
      get { return _hardwareName; }
      set { _hardwareName = value; }
    }

    /// <summary>Indicates if the Net Node was updated by the Net browser.</summary>
    public bool Updated {
      get { return _updated; }
      set { _updated = value; }
    }

    /// <summary>Returns the name of the application running on the target network node.</summary>
    public string ApplicationName {
      get {
        return _applicationName;
      }
      set { _applicationName = value; }
    }

    /// <summary>Returns the user defined name on the target network node</summary>
    public string DisplayName {
      get {
        return _displayName;
      }
      set { _displayName = value; }
    }

    /// <summary>Indicates whether the IP address is dynamically controlled by
    /// DHCP, IP Ping or stored in flash memory.</summary>
    public string AddressSelection {
      get { return _addressSelection; }
      set { _addressSelection = value; }
    }

    /// <summary>This functions returns if the systems IP address is static</summary>
    public bool StaticIpAddress {
      // A null selection counts as static. The parser never leaves it null, though, so a missing
      // key yields an empty string and reads not static.
      get { return (_addressSelection == null || _addressSelection == "Static"); }
    }
  }
}
