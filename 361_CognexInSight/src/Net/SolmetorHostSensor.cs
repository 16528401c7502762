/*
 * Wraps one discovered network device's attribute set as a host, together with the local interface
 * and monitor scope it was found through. The constructors derive name, address, type and subtype
 * from the attributes through static helpers and pass them to the base host. Nearly every other
 * property looks its attribute up again on each access and falls back to empty, zero, false or
 * null when the attribute is absent or of another type. Equality adds a version comparison to the
 * base check, and Matches switches to MAC comparison for emulators and one MAC prefix.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

using Cognex.InSight.Sensor;
using Cognex.InSight.Net.Attributes;
using Cognex.InSight.Resources;

namespace Cognex.InSight.Net {
  [Serializable]
  [Guid("81D9712B-4247-4998-81AF-70EB4A05A07B")]
  public class SolmetorHostSensor : SolmetorHost, ICloneable, ISolmetorHostVersionProvider {
    public const string VisionControllerModelNumberSubstring = "isvc";
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [ComVisible(false)]
    public static readonly string InSightMicroSeriesPrefix = "ism";
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [ComVisible(false)]
    public static readonly string InSightEZSeriesPrefix = "is_ez";
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [ComVisible(false)]
    public static readonly string InSightAdvantageSeriesPrefix = "isae";
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [ComVisible(false)]
    public static readonly string InSightWaferIdPrefix = "is17";
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [ComVisible(false)]
    public static readonly string HmiHttpsServiceKey = "hmi-https";
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [ComVisible(false)]
    public static readonly string HmiHttpServiceKey = "hmi-http";

    /// <summary>
    /// Shared by reference with any clone made from this instance, so both read the same attribute
    /// provider.
    /// </summary>
    private readonly INetworkDeviceAttributeProvider mAttributes;
    private readonly IPAddress mLocalInterface;
    private readonly SolmetorNetworkMonitorScope mScope;

    /// <summary>
    /// The address comes from the IpAddress attribute, or IPAddress.Any when that attribute is
    /// missing.
    /// </summary>
    internal SolmetorHostSensor(INetworkDeviceAttributeProvider attributes, IPAddress localInterface, SolmetorNetworkMonitorScope scope)
      : base(GetNameAttribute(attributes), GetIpAttribute(attributes), GetTypeAttribute(attributes), GetSubtypeAttribute(attributes)) {
      mAttributes = attributes;
      mLocalInterface = localInterface;
      mScope = scope;
    }

    /// <summary>
    /// Uses the given address in place of the IpAddress attribute; name, type and subtype still
    /// come from the attributes.
    /// </summary>
    internal SolmetorHostSensor(INetworkDeviceAttributeProvider attributes, IPAddress localInterface, IPAddress address, SolmetorNetworkMonitorScope scope)
      : base(GetNameAttribute(attributes), address, GetTypeAttribute(attributes), GetSubtypeAttribute(attributes)) {
      mAttributes = attributes;
      mLocalInterface = localInterface;
      mScope = scope;
    }

    /// <summary>
    /// Used by Clone: base values are taken from the original's current properties, and the three
    /// fields point at the same objects as the original's.
    /// </summary>
    internal SolmetorHostSensor(SolmetorHostSensor original)
      : base(original.Name, original.IPAddress, original.Type, original.Subtype) {
      mAttributes = original.mAttributes;
      mLocalInterface = original.mLocalInterface;
      mScope = original.mScope;
    }

    internal INetworkDeviceAttributeProvider Attributes {
      get { return mAttributes; }
    }

    /// <summary>
    /// A missing or non-string HostName gives an empty name; each '#' becomes two underscores, so
    /// 'cam#1' becomes 'cam__1'.
    /// </summary>
    private static string GetNameAttribute(INetworkDeviceAttributeProvider attributes) {
      var attribute = attributes[SolmetorNetworkDeviceAttributeType.HostName] as SolmetorStringAttribute;
      if (attribute == null)
        return String.Empty;

      return attribute.StringValue.Replace("#", "__"); }

    private static IPAddress GetIpAttribute(INetworkDeviceAttributeProvider attributes) {
      var attribute = attributes[SolmetorNetworkDeviceAttributeType.IpAddress] as SolmetorIPAddressAttribute;
      if (attribute == null)
        return IPAddress.Any;
      return attribute.IPAddress;
    }

    /// <summary>
    /// VisionView devices map to Browser; an absent attribute or any unlisted device type maps to
    /// Unknown.
    /// </summary>
    private static SolmetorHostType GetTypeAttribute(INetworkDeviceAttributeProvider attributes) {
      var attribute = attributes[SolmetorNetworkDeviceAttributeType.DeviceType] as SolmetorDeviceTypeAttribute;
      if (attribute == null)
        return SolmetorHostType.Unknown;

      switch (attribute.Type) {
        case SolmetorNetworkDeviceType.InSight: return SolmetorHostType.InSightSensor;
        case SolmetorNetworkDeviceType.InSightEmulator: return SolmetorHostType.InSightEmulator;
        case SolmetorNetworkDeviceType.VisionView: return SolmetorHostType.Browser;
        default: return SolmetorHostType.Unknown;
      }
    }

    /// <summary>
    /// Reads the same DeviceType attribute as GetTypeAttribute and casts its subtype directly, with
    /// no mapping step.
    /// </summary>
    private static SolmetorHostSubtype GetSubtypeAttribute(INetworkDeviceAttributeProvider attributes) {
      var attribute = attributes[SolmetorNetworkDeviceAttributeType.DeviceType] as SolmetorDeviceTypeAttribute;
      return attribute == null ? SolmetorHostSubtype.Unknown : (SolmetorHostSubtype)attribute.Subtype; }

    /// <summary>
    /// Requires identical runtime types, then the base comparison and equal Versions; two hosts
    /// whose Version is null count as equal here.
    /// </summary>
    internal override bool IsEqual(object obj) {
      if (obj == null || GetType() != obj.GetType())
        return false;

      var other = (SolmetorHostSensor)obj;
      return base.IsEqual(other) && object.Equals(Version, other.Version); }

    public override bool Matches(SolmetorHost hostBase) {
      // A host that is not a SolmetorHostSensor never matches.
      bool matches = false;
      SolmetorHostSensor host = hostBase as SolmetorHostSensor;
      if (host != null) {
        // The test looks at the other host only: unless it is an emulator or its MAC shifted right
        // by 24 equals 0xd024, the base comparison decides. A host with no MAC has MacAddressLong
        // 0, which shifts to 0, so a non-emulator without a MAC takes the base path.
        if (host.Type != SolmetorHostType.InSightEmulator && host.MacAddressLong >> 24 != 0xd024) {
          matches = base.Matches(host);
        }
        else if (MacAddressLong == host.MacAddressLong) {
          matches = true;
        }
      }
      return matches;
    }

    /// <summary>
    /// Empty string when the MAC attribute is missing or of another type.
    /// </summary>
    public string MacAddress {
      get {
        var attribute = GetAttribute(SolmetorNetworkDeviceAttributeType.MacAddress) as SolmetorMacAddressAttribute;
        if (attribute != null)
          return attribute.StringValue; return string.Empty; }
    }

    [ComVisible(false)]
    public long MacAddressLong {
      get {
        var attribute = GetAttribute(SolmetorNetworkDeviceAttributeType.MacAddress) as SolmetorMacAddressAttribute;
        if (attribute != null)
          return attribute.MacAddress; return 0L; }
    }

    [ComVisible(false)]
    public IPAddress LocalInterface {
      get { return mLocalInterface; } }

    public string LocalInterfaceString {
      // Calls ToString on the field directly, so a host built with a null local interface throws
      // here.
      get { return mLocalInterface.ToString(); } }

    public SolmetorNetworkMonitorScope Scope {
      get { return mScope; } }

    /// <summary>
    /// Empty string when the SoftwareVersion attribute is absent.
    /// </summary>
    public string VersionString {
      get { return GetAttributeString(SolmetorNetworkDeviceAttributeType.SoftwareVersion); } }

    public Version Version {
      get {
        string versionString = VersionString;
        // This only catches a null StringValue; an absent attribute yields an empty string, which
        // instead fails parsing below and also returns null for non-sensor hosts.
        if (versionString == null)
          return null;

        try {
          var hostType = Type;
          if (hostType == SolmetorHostType.InSightEmulator || hostType == SolmetorHostType.InSightSensor) {
            var version = SolmetorHostVersion.Parse(versionString);
            return new Version(version.Major, version.Minor, version.BuildNumber, version.Revision); }
          else
            return new Version(versionString);
        }
        catch (ArgumentException)
        {
          // Reached for example with an empty string, '5' (fewer than two parts) or a negative
          // part such as '5.-1'.
          return null;
        }
        catch (FormatException)
        {
          // Version is not in the format of major.minor.build.revision
          return null;
        }
      } }

    public string SerialNumber {
      get { return GetAttributeString(SolmetorNetworkDeviceAttributeType.SerialNumber); } }

    private SolmetorNetworkDeviceAttribute GetAttribute(SolmetorNetworkDeviceAttributeType recordType) {
      SolmetorNetworkDeviceAttribute attribute = mAttributes[recordType];
      return attribute; }

    [ComVisible(false)]
    private string GetAttributeString(SolmetorNetworkDeviceAttributeType recordType) {
      string retString = String.Empty;
      SolmetorNetworkDeviceAttribute attribute = mAttributes[recordType];
      if (attribute != null)
        retString = attribute.StringValue;
      return retString;
    }

    public string ModelNumber {
      get { return GetAttributeString(SolmetorNetworkDeviceAttributeType.ModelNumber); } }

    public string ProductPartNumber {
      get { return GetAttributeString(SolmetorNetworkDeviceAttributeType.OrderingNumber); } }

    public string HardwarePartNumber {
      get { return GetAttributeString(SolmetorNetworkDeviceAttributeType.InSightHardwarePartNumber); } }

    [ComVisible(false)]
    internal uint HardwareTypeIdentifier {
      get {
        var attribute = mAttributes[SolmetorNetworkDeviceAttributeType.InSightHardwareType] as SolmetorHardwareTypeAttribute;
        return attribute != null ? attribute.HardwareType : 0; }
    }

    [ComVisible(false)]
    internal bool InFailSafeMode {
      get {
        var attribute = mAttributes[SolmetorNetworkDeviceAttributeType.ApplicationId] as SolmetorApplicationIdAttribute;
        return attribute != null ? attribute.InFailSafeMode : false; }
    }

#pragma warning disable 618
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [ComVisible(false)]
    internal byte[] GetSecurityBits() {
      byte[] bits = null;
      var attribute = mAttributes[SolmetorNetworkDeviceAttributeType.InSightSecurityBits] as SolmetorInSightSecurityBitsAttribute;
      if (attribute != null)
        bits = attribute.SecurityBits;
      return bits;
    }

    /// <summary>
    /// Tool n reads bit n-1, counting from the least significant bit of byte 0; for tool 10,
    /// bitPosition 9 gives byte 1, bit 1. A missing bits attribute returns false, while a tool
    /// below 1 or past the array's last bit throws ArgumentOutOfRangeException.
    /// </summary>
    public bool SupportsTool(SolmetorSupportedTools tool) {
      byte[] bits = GetSecurityBits();
      if (bits == null)
        return false;

      int bitPosition = (int)tool - 1;
      if (bitPosition < 0 || bitPosition >= (bits.Length * 8))
        throw new ArgumentOutOfRangeException("tool", tool, Resources.InSight.MemberOfSolmetorSupportedTools);

      return ((bits[bitPosition >> 3] >> (bitPosition & 7)) & 1) == 1;
    }
#pragma warning restore 618

    /// <summary>
    /// Unlike SupportsTool there is no range check: an absent attribute gives false, and a zero
    /// feature value always gives false.
    /// </summary>
    public bool SupportsFeature(SolmetorSupportedFeatures feature) {
      var attribute = GetAttribute(SolmetorNetworkDeviceAttributeType.InSightSupportedFeatures) as SolmetorSupportedFeaturesAttribute;
      if (attribute == null)
        return false;

      // True when any of the requested feature flags is present, unlike the FENVAVEL check, which needs
      // all of them.
      return ((attribute.SupportedFeatures & feature) != 0); }

    [ComVisible(false)]
    internal SolmetorNetworkSettingsAttribute NetworkSettings {
      // Null when absent or of another type; the IP settings properties below then return null, or
      // false for IsDhcpEnabled, and each repeats this lookup on every access.
      get { return GetAttribute(SolmetorNetworkDeviceAttributeType.NetworkSettings) as SolmetorNetworkSettingsAttribute; } }

    public bool IsDhcpEnabled {
      get { return (NetworkSettings != null && NetworkSettings.DhcpEnabled); } }

    public IPAddress SubnetMask {
      get { 
        if (NetworkSettings != null)
          return NetworkSettings.SubnetMask;
        return null; } }

    public IPAddress DefaultGateway {
      get {
        if (NetworkSettings != null)
          return NetworkSettings.DefaultGateway;
        return null; } }

    public IPAddress DnsServer {
      get {
        if (NetworkSettings != null)
          return NetworkSettings.DnsServer;
        return null; } }

    public string DomainName {
      get {
        if (NetworkSettings != null)
          return NetworkSettings.DomainName;
        return null; } }

    [ComVisible(false)]
    internal SolmetorFenvavelAddressAttribute FenvavelServer {
      get { return GetAttribute(SolmetorNetworkDeviceAttributeType.FenvavelAddress) as SolmetorFenvavelAddressAttribute; } }

#pragma warning disable 618
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [ComVisible(false)]
    public string GetFenvavelPhysicalId() {
      if (Type != SolmetorHostType.InSightEmulator) {
        return MacAddress.Replace("-", String.Empty); }
      else {
        return Name;
      }
    }
#pragma warning restore 618

    [ComVisible(false)]
    internal SolmetorFenvavelAddressAttribute FenvavelSecondaryServer {
      get { return GetAttribute(SolmetorNetworkDeviceAttributeType.FenvavelAddressSecondary) as SolmetorFenvavelAddressAttribute; } }

    [ComVisible(false)]
    internal SolmetorFenvavelSettingsAttribute FenvavelSettings {
      get { return GetAttribute(SolmetorNetworkDeviceAttributeType.FenvavelSettings) as SolmetorFenvavelSettingsAttribute; } }

    [ComVisible(false)]
    internal SolmetorMasterDeviceConfigurationAttribute MasterDeviceAttribute {
      get { return GetAttribute(SolmetorNetworkDeviceAttributeType.MasterDeviceConfiguration) as SolmetorMasterDeviceConfigurationAttribute; } }

    [ComVisible(false)]
    internal SolmetorSlaveDeviceConfigurationAttribute SlaveDeviceAttribute {
      get { return GetAttribute(SolmetorNetworkDeviceAttributeType.SlaveDeviceConfiguration) as SolmetorSlaveDeviceConfigurationAttribute; } }

    [ComVisible(false)]
    public string[] Services {
      get {
        var servicesAttribute = GetAttribute(SolmetorNetworkDeviceAttributeType.Services);
        if (servicesAttribute != null) {
          string services = servicesAttribute.StringValue;
          if (services != null)
            return services.Split(';');
        }
        return new string[0];
      }
    }

    [ComVisible(false)]
    public int NumberOfSupportedCameras {
      get {
        var attribute = mAttributes[SolmetorNetworkDeviceAttributeType.InSightNumberOfSupportedCameras] as SolmetorInSightInSightNumberOfSupportedCamerasAttribute;
        if (attribute == null)
          return 0;
        return attribute.NumberOfCamerasSupported;
      }
    }

    [ComVisible(false)]
    internal InSightMultiCameraInfo CameraInfo {
      get {
        InSightMultiCameraInfo info = null;
        if (NumberOfSupportedCameras > 0) {
          var attribute = mAttributes[SolmetorNetworkDeviceAttributeType.InSightMultiCameraInfo] as SolmetorInSightMultiCameraInfoAttribute;
          info = attribute == null ? null : attribute.Info;
        }
        return info;
      }
    }

    /// <summary>
    /// Explicit implementation, so callers must go through ICloneable; the copy shares this host's
    /// attribute provider, interface and scope.
    /// </summary>
    object ICloneable.Clone() {
      return new SolmetorHostSensor(this);
    }

    [ComVisible(false)]
    public SolmetorHostVersion GetVersion() {
      try {
        return SolmetorHostVersion.Parse(VersionString);
      }
      catch { return null; }
    }
  }
}
