using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Sensor {
  /// <summary>
  /// Contains the information necessary for communication with a Cognex In-Sight sensor.
  /// </summary>
  [Serializable()]
  [Guid("9E184B26-E329-432b-AB18-BB2BC0DBB3FB")]
  [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Type", Justification = "TEC.Can't change after version 3.0's release.")]
  public class SolmetorHost : ICloneable {
    /// <summary>
    /// Room for MaxNameLength characters plus a terminating null in the fixed binary name field, so
    /// names longer than 63 characters never reach WriteBinary.
    /// </summary>
    internal const int MaxNameLengthWithNull = 64;

    /// <summary>
    /// Acceptable length for string fields.
    /// </summary>
    public const int MaxNameLength = MaxNameLengthWithNull - 1;


    /// <summary>
    /// Only the four-argument constructor and the copy constructor set this; every other
    /// constructor leaves it at the enum default.
    /// </summary>
    readonly SolmetorHostSubtype mSubtype;
    string mName = "";
    IPAddress mIPAddress = IPAddress.Parse(Strings.NL("127.0.0.1"));

    readonly SolmetorHostType mType = SolmetorHostType.Unknown;

    /// <summary>
    /// The type is assigned before InternalSetName because the name rules depend on it.
    /// </summary>
    internal SolmetorHost(string name, IPAddress address, SolmetorHostType type, SolmetorHostSubtype subtype) {
      mType = type;
      mSubtype = subtype;
      mIPAddress = address;
      InternalSetName(name);
    }

    /// <summary>
    /// The type must be set before InternalSetName, which picks sensor or host rules from it.
    /// </summary>
    internal SolmetorHost(string name, IPAddress address, SolmetorHostType type) {
      mType = type;
      mIPAddress = address;
      InternalSetName(name);
    }

    internal SolmetorHost(string name, IPAddress address)
      : this(name, address, SolmetorHostType.Unknown) {
    }

    internal SolmetorHost() {
    }

    /// <summary>
    /// The subtype is copied along with the other fields.
    /// </summary>
    internal SolmetorHost(SolmetorHost original) {
      mName = original.mName;
      mIPAddress = original.mIPAddress;
      mType = original.mType;
      mSubtype = original.mSubtype;
    }

    /// <summary>
    /// Determines whether the specified host record is equivalent to this host record based on its name.
    /// </summary>
    /// <param name="host">The specified host to compare.</param>
    /// <returns>true if the hosts are equal, false otherwise.</returns>
    /// <remarks>
    /// This method is nearly equivalent to SolmetorHost.Name.CompareTo(host.name) except that this method ignores
    /// case by using the invariant culture.
    /// </remarks>
    public virtual bool Matches(SolmetorHost host) {
      // Upper-casing both names with the invariant culture makes "Cam1" and "CAM1" match. This is
      // the rule Add uses to replace an existing entry.
      return Name.ToUpper(CultureInfo.InvariantCulture).CompareTo(host.Name.ToUpper(CultureInfo.InvariantCulture)) == 0;
    }

    internal virtual bool IsEqual(object obj) {
      if (obj == null || GetType() != obj.GetType())
        return false;

      SolmetorHost other = (SolmetorHost) obj;

      // Name and type are compared case-sensitively, unlike Matches; the subtype is not compared.
      if (mName != other.mName || mType != other.mType)
        return false;

      // Two null addresses count as equal; a null and a non-null address do not.
      if (mIPAddress != null) {
        return mIPAddress.Equals(other.mIPAddress);
      } else {
        return !(other.mIPAddress != null);
      }
    }

    /// <summary>
    /// Name of the sensor or host
    /// </summary>
    public String Name {
      get { return mName; }
    }

    /// <summary>
    /// IP Address of the Sensor of Host
    /// </summary>
    [ComVisible(false)]
    [XmlIgnore]
    public IPAddress IPAddress {
      get { return mIPAddress; }
    }

    /// <summary>
    /// IP Address of the Sensor of Host as a string in colon-dot notation
    /// </summary>
    public string IPAddressString {
      get { return (mIPAddress == null) ? "" : mIPAddress.ToString(); }
    }

    /// <summary>
    /// Type of SolmetorHost.  In Sight Sensor or User Host
    /// </summary>
    public SolmetorHostType Type {
      get { return mType; }
    }

    /// <summary>
    /// Subtype of the Host.
    /// </summary>
    public SolmetorHostSubtype Subtype {
      get { return mSubtype; }
    }

    /// <summary>
    ///  Returns the string representation of the SolmetorHost.
    /// </summary>
    /// <returns>The string representation of the SolmetorHost.</returns>
    public override string ToString() {
      return Name;
    }

    internal void InternalSetName(String name) {
      // A null name is stored as an empty string, which both validators accept because
      // allowZeroLength is true.
      name = (name == null) ? "" : name;
      // Unknown hosts are checked with the sensor rules, the same as InSight sensors.
      if (mType == SolmetorHostType.InSightSensor || mType == SolmetorHostType.Unknown) {
        //Allow for '_' in Sensor names not valid for Hostnames
        if (IsValidSensorName(name, true)) {
          mName = name;
        } else
          throw new ArgumentException(Strings.InvalidSensorName());
      } else {
        //Allow '_' in host names.  This is not valid per RFC 1123 however we've
        //always allowed this character.
        if (IsValidHostName(name, true)) {
          mName = name;
        } else if (IsValidHostNameLength(name, true)) {
          mName = IPAddressString;
        } else {
          throw new ArgumentException(Strings.InvalidSensorName());
        }
      }
    }

    internal void InternalSetIPAddress(IPAddress address) {
      if (address == null || address.ToString() == Strings.NL("0.0.0.0") || IsValidHostIPAddress(address.ToString())) {
        mIPAddress = address;
      } else {
        throw new ArgumentOutOfRangeException();
      }
    }

    object ICloneable.Clone() {
      return InternalClone();
    }

    internal virtual Object InternalClone() {
      return new SolmetorHost(this);
    }

    // Unfortunately, RegexOptions.Compiled is much slower in this usage
    static readonly Regex sensorRegex = new Regex(@"[\w\-\.:]", RegexOptions.ECMAScript);

    /// <summary>
    /// Char.IsLetterOrDigit also accepts non-ASCII letters, so host names allow more characters
    /// than sensor names, which go through the ECMAScript regex.
    /// </summary>
    private static readonly char[] mHostExtraValidChars = new char[] { '_', '-', '.', ':' };

    /// <summary>
    /// Indicates whether the specified character is a valid host character.
    /// </summary>
    /// <param name="c">Character to test</param>
    /// <returns>True if the specified character is valid in InSight system host names.</returns>
    public static bool IsValidHostNameChar(char c) {
      bool IsValid = false;
      if (Char.IsLetterOrDigit(c)) {
        IsValid = true;
      } else {
        for (int i = 0; i < mHostExtraValidChars.Length && IsValid == false; i++) {
          if (mHostExtraValidChars[i].Equals(c) == true) {
            IsValid = true;
          }
        }
      }
      return IsValid;
    }

    /// <summary>
    /// Indicates whether the specified character is a valid Sensor character.
    /// </summary>
    /// <param name="c">Character to test</param>
    /// <returns>True if the specified character is valid in InSight Sensor names.</returns>
    static public bool IsValidSensorNameChar(char c) {
      //allow underscore characters in sensor names.
      bool IsValid = false;
      // IsMatch finds a match anywhere in the string, but the input is a single character, so this
      // tests exactly that character.
      if (sensorRegex.IsMatch(c.ToString())) {
        IsValid = true;
      }
      return IsValid;
    }

    /// <summary>
    /// Indicates whether the specified character is a valid IP Address character.
    /// </summary>
    /// <param name="c">Character to test</param>
    /// <returns>True if the specified character is valid in InSight Sensor IP Addresses.</returns>
    public static bool IsValidIPAddressChar(char c) {
      bool IsValid = false;

      if (Char.IsDigit(c) || c.Equals('.')) {
        IsValid = true;
      }
      return IsValid;
    }

    /// <summary>
    /// Indicates whether the specified string is of valid length as a host name.
    /// </summary>
    /// <param name="s">String to test</param>
    /// <param name="allowZeroLength">Consider an zero-length string valid</param>
    /// <returns>True if the specified string is of valid length as a host name.</returns>
    internal static bool IsValidHostNameLength(string s, bool allowZeroLength) {
      bool IsValid = true;
      // With allowZeroLength false, an empty or null string fails.
      int MinLength = allowZeroLength ? 0 : 1;

      if (s == null)
        s = String.Empty;

      if (s.Length < MinLength || s.Length > MaxNameLength)
        IsValid = false;

      return IsValid;
    }

    /// <summary>
    /// Indicates whether the specified string can be used as a host name.
    /// </summary>
    /// <param name="s">String to test</param>
    /// <param name="allowZeroLength">Consider an zero-length string valid</param>
    /// <returns>True if the specified string is valid in InSight system host names.</returns>
    public static bool IsValidHostName(string s, bool allowZeroLength) {
      bool IsValid = true;
      int MinLength = allowZeroLength ? 0 : 1;

      if (s == null) {
        s = String.Empty;
      }

      if (s.Length >= MinLength && s.Length <= MaxNameLength) {
        for (int i = 0; i < s.Length; i++) {
          if (IsValidHostNameChar(s[i]) == false) {
            IsValid = false;
            break;
          }
        }
      } else {
        IsValid = false;
      }
      return IsValid;
    }

    /// <summary>
    /// Indicates whether the specified string can be used as a Sensor name.
    /// </summary>
    /// <param name="s">String to test</param>
    /// <param name="allowZeroLength">Consider an zero-length string valid</param>
    /// <returns>True if the specified string is valid in InSight sensor names.</returns>
    public static bool IsValidSensorName(string s, bool allowZeroLength) {
      bool IsValid = true;
      int MinLength = allowZeroLength ? 0 : 1;

      if (s == null) {
        s = String.Empty;
      }
      if (s.Length >= MinLength && s.Length <= MaxNameLength) {
        for (int i = 0; i < s.Length; i++) {
          if (IsValidSensorNameChar(s[i]) == false) {
            IsValid = false;
            break;
          }
        }
      } else {
        IsValid = false;
      }
      return IsValid;
    }

    /// <summary>
    /// Inclusive byte limits for each octet of a subnet mask and of a host address. The address
    /// limits of 1 and 223 for the first octet match the check done inline in IsValidHostIPAddress.
    /// </summary>
    internal static readonly byte[,] IPRangeSubnet = new byte[,] { { 255, 255 }, { 0, 255 }, { 0, 255 }, { 0, 255 } };
    internal static readonly byte[,] IPRangeAddress = new byte[,] { { 1, 223 }, { 0, 255 }, { 0, 255 }, { 0, 255 } };

    /// <summary>
    /// Indicates whether the specified string can be used as an InSight sensor host IP Address.
    /// </summary>
    /// <param name="address">String to test</param>
    /// <returns>True if the specified string is valid in InSight host IP Addresses.</returns>
    /// <remarks>
    /// It is not specified what happens to host IP addresses that do not
    /// pass this check.
    /// </remarks>
    public static bool IsValidHostIPAddress(string address) {
      // A null or empty string counts as valid, meaning no address. An unparsable string gives
      // false instead of throwing.
      if (address != null && address.Length > 0) {
        try {
          IPAddress ip = IPAddress.Parse(address);
          string error;
          return IsValidHostIPAddress(ip, null, out error);
        } catch {
          return false;
        }
      } else {
        // blank is ok
        return true;
      }
    }

    /// <summary>
    /// Indicates whether the specified string can be used as an InSight sensor host IP Address
    /// and subnet mask combination.
    /// </summary>
    /// <param name="address">IP address to test</param>
    /// <param name="subnetMask">Subnetmask address to test</param>
    /// <param name="error">
    /// An out parameter containing an empty string if the IP Address is valid or containing a
    /// description of the error.  If no subnetmask is specified then the subnet masking options are not
    /// tested and the IP class is of the inserted address range is tested.
    /// </param>
    /// <remarks>
    /// It is not specified what happens to host IP addresses that do not
    /// pass this check.  This is especially true if the address validity check is contingent on the
    /// subnet mask address.
    /// </remarks>
    /// <returns>True if the specified string is valid in InSight host IP Addresses.</returns>
    public static bool IsValidHostIPAddress(IPAddress address, IPAddress subnetMask, out string error) {
      // GetAddressBytes is expected to return four bytes here. Index 0 and ToInt32 assume an IPv4
      // address.
      byte[] ipAddrBytes = address.GetAddressBytes();
      uint hostMask = GetIpNetMask(address);

      // Normally the network identifier is all 0, so there would be
      // no valid address with the first octet equal to 0.
      if (ipAddrBytes[0] == 0 || ipAddrBytes[0] > 223 || hostMask == 0) {
        error = Strings.IPAddressFirstOctetError();
        return false;
      }

      // The mask has a set bit for each network bit. With no usable subnet mask, the default
      // classful mask derived from the first octet is used.
      uint effectiveHostMask = hostMask;

      // If the subnet mask is specified, use it in the tests.
      if (subnetMask != null && subnetMask.AddressFamily == AddressFamily.InterNetwork
          && IsNetMaskContiguous(subnetMask)) {
        effectiveHostMask |= (uint)IPAddress.HostToNetworkOrder(
                                     BitConverter.ToInt32(subnetMask.GetAddressBytes(), 0));
      }

      uint ipAsUInt32 = (uint)IPAddress.HostToNetworkOrder(
                                BitConverter.ToInt32(ipAddrBytes, 0));

      // Check for an address representing the network.
      if ((ipAsUInt32 & effectiveHostMask) == ipAsUInt32) {
        error = Strings.IPAddressZeroHostError();
        return false;
      }

      // Check for a broadcast address.
      if ((ipAsUInt32 & ~effectiveHostMask) == ~effectiveHostMask) {
        error = Strings.IPAddressBroadcastHostError();
        return false;
      }

      error = string.Empty;
      return true;
    }

    /// <summary>
    /// Derives the default classful mask from the leading one bits of the first octet. Class A
    /// (0xxx) gives 0x80000000 here, class B (10xx) 0xC0000000, and class C (110x) 0xE0000000. The
    /// bit counts of this mask are not the conventional /8, /16 and /24.
    /// </summary>
    private static uint GetIpNetMask(IPAddress ip) {
      byte[] ipBytes = ip.GetAddressBytes();
      uint ipMask = 0x80000000;

      // Reversing the big-endian bytes lets a little-endian ToUInt32 produce the address with the
      // first octet in the high bits.
      Array.Reverse(ipBytes);

      uint ipInt = BitConverter.ToUInt32(ipBytes, 0);
      // Each leading one bit adds another one bit to the mask. The zero check stops the loop at
      // 0.0.0.0.
      while ((ipInt & 0x80000000) != 0 && ipInt != 0) {
        //Shift the Address and OR's the shifted address with the locator mask
        ipMask >>= 1;
        ipMask |= 0x80000000;
        ipInt <<= 1;
      }
      return ipMask;
    }

    private static bool IsNetMaskContiguous(IPAddress netmask) {
      // This starts true, meaning no zero has been seen yet; it is cleared at the first zero bit.
      bool fFoundZero = true;
      uint netmaskInt = (uint)IPAddress.HostToNetworkOrder(
                                BitConverter.ToInt32(netmask.GetAddressBytes(), 0));
      for (int count = 0; count < 32; count++) {
        bool bitIsSet = !((netmaskInt & 0x80000000) == 0);
        if (bitIsSet) {
          if (!fFoundZero) {
            return false;
          }
        } else if (fFoundZero != false) {
          //break when we first hit 0
          fFoundZero = false;
        }
        netmaskInt <<= 1;
      }
      return true;
    }

    /// <summary>
    /// Indicates whether the specified string can be used as an InSight sensor subnet IP Address.
    /// </summary>
    /// <param name="subnet">String to test</param>
    /// <returns>True if the specified string is valid in InSight host subnet IP Addresses.</returns>
    public static bool IsValidSubnetIPAddress(string subnet) {
      if (subnet != null && subnet.Length > 0) {
        try {
          IPAddress nm = IPAddress.Parse(subnet);

          string error;
          return IsValidSubnetIPAddress(nm, null, out error);
        } catch {
          return false;
        }
      } else {
        // blank is ok
        return true;
      }
    }

    /// <summary>
    /// Indicates whether the specified string can be used as an InSight sensor subnet IP Address.
    /// </summary>
    /// <param name="subnet">String to test</param>
    /// <param name="ip">String of the address to be masked out by the subnet address</param>
    /// <param name="error">
    /// An out parameter containing an empty string if the IP Address is valid or containing a
    /// description of the error.  If no ip address is specified, then a class based netmask is expected.
    /// </param>
    /// <returns>True if the specified string is valid in InSight host subnet IP Addresses.</returns>
    public static bool IsValidSubnetIPAddress(IPAddress subnet, IPAddress ip, out string error) {
      // This value is never read after it is assigned.
      byte[] ipAddrBytes = subnet.GetAddressBytes();
      if (!IsNetMaskContiguous(subnet)) {
        error = Strings.SubnetMaskNotContiguousError();
        return false;
      }

      // With no address given, only the top bit must be set in the subnet mask.
      uint hostMask = 0x80000000;
      if (ip != null) {
        hostMask = GetIpNetMask(ip);
      }
      // NetworkToHostOrder and HostToNetworkOrder do the same byte swap, so this matches the
      // conversion used in IsValidHostIPAddress.
      uint subnetMaskAsUInt32 = (uint)IPAddress.NetworkToHostOrder(
                                    BitConverter.ToInt32(subnet.GetAddressBytes(), 0));

      // Check for 1 in any place where the host portion of the IP address is stored.
      if ((subnetMaskAsUInt32 | hostMask) != subnetMaskAsUInt32) {
        error = Strings.SubnetMaskInvalidForIpClassError();
        return false;
      }

      error = string.Empty;

      return true;
    }
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  [ComVisible(false)]
  static class SolmetorHostExtensions {
    /// <summary>
    /// These subtypes are treated as members of the 7000 series.
    /// </summary>
    public static bool IsBasedOn7000Series(this SolmetorHostSubtype subtype) {
      switch (subtype) {
      case SolmetorHostSubtype.InSight7000Series:
      case SolmetorHostSubtype.InSight7000EZSeries:
      case SolmetorHostSubtype.InSightDRAVEVIOSeries:
      case SolmetorHostSubtype.InSightMotoSightSeries:
      case SolmetorHostSubtype.InSight7000G2Series:
        return true;
      }
      return false;
    }
  }
}
