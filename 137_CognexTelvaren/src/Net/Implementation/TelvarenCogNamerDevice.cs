using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;

using Cognex.Telvaren.Net.Implementation.Attributes;

namespace Cognex.Telvaren.Net.Implementation
{
  /// <summary>
  /// Configuration information for a Cognex Ethernet Device
  /// </summary>
  [CLSCompliant(false)]
  [Serializable]
  public class TelvarenCogNamerDevice : ICloneable
  {
    #region Member Variables

    /// <summary>
    /// Neither the attribute provider nor the scope survives serialization, so a deserialized
    /// device has both null and every attribute-based getter will throw.
    /// </summary>
    [NonSerialized()]
    readonly INetworkDeviceAttributeProvider _attributes;
    readonly IPAddress _localInterface;
    [NonSerialized()]
    readonly TelvarenEthernetDeviceScope _scope;

    #endregion Member Variables

    #region Constructors

    internal TelvarenCogNamerDevice(INetworkDeviceAttributeProvider attributes, IPAddress localInterface, TelvarenEthernetDeviceScope scope)
    {
      _attributes = attributes;
      _localInterface = localInterface;
      _scope = scope;
    }

    /// <summary>
    /// Copy constructor used by Clone; the attribute provider is shared, not copied, and the scope
    /// is not carried over, so a clone always reports a null Scope.
    /// </summary>
    internal TelvarenCogNamerDevice(TelvarenCogNamerDevice original)
    {
      _attributes = original._attributes;
      _localInterface = original._localInterface;
    }

    #endregion Constructors

    #region ICloneable Members

    object ICloneable.Clone()
    {
      return new TelvarenCogNamerDevice(this);
    }

    #endregion ICloneable Members

    #region Member Methods

    /// <summary>
    /// Returns all of the attributes provided for this device.
    /// </summary>
    public INetworkDeviceAttributeProvider Attributes
    {
      get { return _attributes;
      }
    }

    /// <summary>
    /// The Type of this device.
    /// </summary>
    public TelvarenNetworkDeviceType Type
    {
      get
      {
        var attribute = _attributes[TelvarenCogNamerAttributeType.DeviceType] as TelvarenDeviceTypeAttribute;
        if (attribute == null)
          return TelvarenNetworkDeviceType.Any;

        return attribute.Type;
      }
    }

    public TelvarenEthernetDeviceScope Scope
    {
      get { return _scope; }
    }

    internal bool IsEqual(object obj)
    {
      if (obj == null || GetType() != obj.GetType())
        return false;

      TelvarenCogNamerDevice other = (TelvarenCogNamerDevice) obj;
      // base.Equals is object reference equality here, so this is true only when obj is this same
      // instance and its Version equals itself.
      return base.Equals(other) && Version.Equals(other.Version);
    }

    /// <summary>
    /// Determines if the device matches the given host.
    /// </summary>
    /// <param name="host">The host to match the device with.</param>
    /// <returns>True if the device matches the host; false otherwise.</returns>
    public bool Matches(TelvarenCogNamerDevice host)
    {
      var b = false;

      if (host != null)
      {
        // Compare MAC instead of host name for every emulator.
        // All emulators use the default host name of "ANYVIEW".
        if (host.Type != TelvarenNetworkDeviceType.InSightEmulatorPcHost && host.MacAddressLong >> 24 != 0x00d024)
        {
          b = host.HostName.Equals(HostName, StringComparison.CurrentCultureIgnoreCase);
        }
        else if (MacAddressLong == host.MacAddressLong)
        {
          b = true;
        }
      }

      return b;
    }

    /// <summary>
    /// Gets the MAC address of the device as a string.
    /// </summary>
    public string MacAddress
    {
      get { return GetAttributeString(TelvarenCogNamerAttributeType.MacAddress); }
    }

    /// <summary>
    /// Gets the MAC Address of the device as an integer
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public long MacAddressLong
    {
      get
      {
        var attribute = _attributes[TelvarenCogNamerAttributeType.MacAddress] as TelvarenMacAddressAttribute;
        if (attribute != null)
          return attribute.MacAddress;

        // Zero means no MAC attribute was received, so two devices that both lack one will count
        // as matching in Matches.
        return 0;
      }
    }

    /// <summary>
    /// The local interface which was used to receive the response
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public IPAddress LocalInterface
    {
      get { return _localInterface; }
    }

    /// <summary>
    /// The local interface which was used to receive the response, alternate variant.
    /// </summary>
    public string LocalInterfaceString
    {
      get { return _localInterface.ToString(); }
    }

    /// <summary>
    /// Gets the Software Version as a string.
    /// </summary>
    public string VersionString
    {
      get
      {
        return GetAttributeString(TelvarenCogNamerAttributeType.SoftwareVersion);
      }
    }

    /// <summary>
    /// Gets the Software Version as a <see cref="Version" /> object.
    /// </summary>
    public Version Version
    {
      get
      {
        var text = VersionString;

        // GetAttributeString returns an empty string rather than null when the attribute is
        // missing, so an absent version reaches the parsers and ends in the catch blocks as 0.0.0.
        if (text == null)
          return new Version(0, 0, 0);

        try
        {
          Version version;

          // Only the parent family bits are compared, so every subtype of these families uses the
          // InSight format and all other devices use the standard Version format.
          switch (Type & TelvarenNetworkDeviceType.ParentTypeMask)
          {
            case TelvarenNetworkDeviceType.InSightAny:
            case TelvarenNetworkDeviceType.InSightEmulatorAny:
            case TelvarenNetworkDeviceType.ArmyAntCameraAny:
              TryParseInSightVersion(text, out version);
              // A failed parse leaves version null, so a malformed InSight string gives 0.0.0
              // instead of throwing.
              return version ?? new Version(0, 0, 0);
          }

          return new Version(text);
        }
        catch (ArgumentException)
        {
          return new Version(0, 0, 0);
        }
        catch (FormatException)
        {
          return new Version(0, 0, 0);
        }
      }
    }

    /// <summary>
    /// Parses "major.minor[.sub[.x]] ... (build)". Example: "5.2.1 (123)" gives Version(5, 2, 123,
    /// 1). Build goes in the third slot and sub in the revision slot so builds order ahead of sub
    /// releases. A fourth dotted part is accepted but ignored. Non-numeric or out-of-range parts
    /// make it return false.
    /// </summary>
    private static bool TryParseInSightVersion(string text, out Version ver)
    {
      // Null? No problem.
      var sInput = text ?? "";
      ver = null;

      var arrTokens = sInput.Trim().Split(' ');

      if (arrTokens.Length == 0 || arrTokens.Length > 3)
        return false;

      var arrVersion = arrTokens[0].Split('.');

      // At least major and minor must be present; at most four dotted parts are allowed.
      if (arrVersion.Length <= 1 || arrVersion.Length > 4)
        return false;

      int iMajor, iMinor, iSub = 0;
      if (!int.TryParse(arrVersion[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out iMajor) ||
          !int.TryParse(arrVersion[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out iMinor) ||
          (arrVersion.Length > 2 && !int.TryParse(arrVersion[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out iSub)))
        return false;

      var iBuild = 0;

      if (arrTokens.Length > 1)
      {
        // Only the last token is checked for a build number, so a middle token is ignored.
        var sBuild = arrTokens[arrTokens.Length - 1];
        if (sBuild.StartsWith("(") && sBuild.EndsWith(")"))
        {
          if (!int.TryParse(sBuild.Substring(1, sBuild.Length - 2), NumberStyles.Integer, CultureInfo.InvariantCulture, out iBuild))
            return false;
        }
      }

      ver = new Version(iMajor, iMinor, iBuild, iSub);
      return true;
    }

    /// <summary>
    /// Gets the serial number of the device.
    /// NULL if this information was not returned by the device in it's reply.
    /// </summary>
    public string SerialNumber
    {
      get { return GetAttributeString(TelvarenCogNamerAttributeType.SerialNumber); }
    }

    /// <summary>
    /// Retrives a list of the services and their associated ports. These services are stored in the 
    /// "Attributes" of the device.  
    /// </summary>
    public Dictionary<string, int> GetServices()
    {
      var list = new Dictionary<string, int>();

      var attribute = _attributes[TelvarenCogNamerAttributeType.Services] as TelvarenServicesAttribute;

      if (attribute != null)
        foreach (var svc in attribute.Services)
          list.Add(svc.Name, svc.Port);

      return list;
    }

    /// <summary>
    /// Gets the port that is the service named by the <paramref name="serviceName"/> parameter.
    /// If the service is not found on this device, this this method will return -1.
    /// </summary>
    public int GetServicePort(string serviceName)
    {
      var attribute = _attributes[TelvarenCogNamerAttributeType.Services] as TelvarenServicesAttribute;

      if (attribute == null)
        return -1;

      return attribute.GetServicePort(serviceName);
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    string GetAttributeString(TelvarenCogNamerAttributeType attributeType)
    {
      var retVal = String.Empty;
      var attribute = _attributes[attributeType];

      if (attribute != null)
        retVal = attribute.StringValue;

      return retVal;
    }

    /// <summary>
    /// Gets the value of a particular attribute id.  You must reference the spec to get
    /// meaning of the attribute being returned. Returns null if the attribute ID wasn't
    /// received during a search, otherwise a byte[] of the attribute data that was returned.
    /// </summary>
    public byte[] GetDeviceSpecificAttribute(Int32 attributeId)
    {
      // The id is cast to the enum without checking, so ids the enum does not define are still
      // looked up.
      var attribute = _attributes[(TelvarenCogNamerAttributeType) attributeId];

      if (attribute != null)
        return attribute.ToRecord().Data;

      return null;
    }

    public string GetDeviceSpecificAttributeString(int attributeId)
    {
      var attribute = _attributes[(TelvarenCogNamerAttributeType) attributeId];

      if (attribute != null)
        return attribute.ToRecord().GetString();

      return String.Empty;
    }

    /// <summary>
    /// Gets the Model Number (if available)
    /// </summary>
    public string ModelNumber
    {
      get { return GetAttributeString(TelvarenCogNamerAttributeType.ModelNumber); }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    internal TelvarenNetworkSettingsAttribute NetworkSettings
    {
      get
      {
        return _attributes[TelvarenCogNamerAttributeType.NetworkSettings] as TelvarenNetworkSettingsAttribute;
      }
    }

    /// <summary>
    /// <b>true</b> if the device is in DHCP mode, otherwise <b>false</b>
    /// </summary>
    public bool IsDhcpEnabled
    {
      get
      {
        return NetworkSettings != null && NetworkSettings.DhcpEnabled;
      }
    }

    /// <summary>
    /// Returns the IP Address of the device or null if unavailable.
    /// </summary>		
    public IPAddress IPAddress
    {
      get
      {
        var attribute = _attributes[TelvarenCogNamerAttributeType.IpAddress] as TelvarenIPAddressAttribute;
        if (attribute == null)
          return null;
        return attribute.IPAddress;
      }
    }

    /// <summary>
    /// Used internally within InternetDevice. Not for use by client applications.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    internal bool InternalTrySetIPAddress(IPAddress address)
    {
      if (address == null)
        return false;

      try
      {
        var attribute = _attributes[TelvarenCogNamerAttributeType.IpAddress] as TelvarenIPAddressAttribute;


        if (attribute != null)
        {
          attribute.IPAddress = address;
          return true;
        }
      }
      catch
      {
        // Eat it.
      }

      return false;
    }

    /// <summary>
    /// Returns the Subnet Mask of the device or null if unavailable.
    /// </summary>		
    public IPAddress SubnetMask
    {
      get { return (NetworkSettings != null) ? NetworkSettings.SubnetMask : null; }
    }

    /// <summary>
    /// Returns the Default Gateway for the device or null if unavailable.
    /// </summary>		
    public IPAddress DefaultGateway
    {
      get
      {
        return (NetworkSettings != null) ? NetworkSettings.DefaultGateway : null;
      }
    }

    /// <summary>
    /// Returns the DNS Server of the device or null if unavailable.
    /// </summary>
    public IPAddress DnsServer
    {
      get
      {
        return (NetworkSettings != null) ? NetworkSettings.DnsServer : null;
      }
    }

    /// <summary>
    /// Returns the Domain Name of the device or null if unavailable.
    /// </summary>
    public string DomainName
    {
      get
      {
        return (NetworkSettings != null) ? NetworkSettings.DomainName : null;
      }
    }

    /// <summary>
    /// Returns the Host Name of the device or null if unavailable.
    /// </summary>
    public string HostName
    {
      get
      {
        var attribute = _attributes[TelvarenCogNamerAttributeType.HostName] as TelvarenStringAttribute;
        return attribute != null ? attribute.StringValue : String.Empty;
      }
    }

    /// <summary>
    /// Returns the comments tag as a string.
    /// </summary>
    public string Comments
    {
      get
      {
        var attribute = _attributes[TelvarenCogNamerAttributeType.Comments] as TelvarenStringAttribute;
        return attribute != null ? attribute.StringValue : String.Empty;
      }
    }

    /// <summary>
    /// Returns the description tag as a string.
    /// </summary>
    public string Description
    {
      get
      {
        var attribute = _attributes[TelvarenCogNamerAttributeType.Description] as TelvarenStringAttribute;
        return attribute != null ? attribute.StringValue : String.Empty;
      }
    }

    /// <summary>
    /// Returns <b>true</b> of the device is in fail-safe mode.
    /// </summary>
    public bool InFailSafeMode()
    {
      // Attribute 46 holds a varint; data longer than four bytes is rejected so the shift stays
      // within an int before the value is compared with 1.
      var data = GetDeviceSpecificAttribute(46);
      return data != null && data.Length <= 4 && ToInt(data) == 1;
    }

    int ToInt(byte[] data)
    {
      using (var ms = new MemoryStream(data))
      {
        using (var br = new BinaryReader(ms))
        {
          return ReadVarInt(br);
        }
      }
    }

    /// <summary>
    /// Reads a little-endian base-128 varint: each byte adds its low 7 bits and a set high bit
    /// means another byte follows. Example: bytes 0x96 0x01 give 0x16 + (1 &lt;&lt; 7) = 150. A
    /// missing continuation byte makes ReadByte throw EndOfStreamException.
    /// </summary>
    internal static int ReadVarInt(BinaryReader br)
    {
      byte b;
      var result = 0;
      var shift = 0;
      do
      {
        b = br.ReadByte();
        result |= ((b & 0x7F) << shift);
        shift += 7;
      }
      while ((b & 0x80) != 0);
      return result;
    }

    #endregion Member Methods
  }
}
