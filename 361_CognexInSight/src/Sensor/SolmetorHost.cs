using System;
using System.Net;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Resources;
using Cognex.InSight.Sensor;
using System.Net.Sockets;

namespace Cognex.InSight.Sensor
{
	/// <summary>
	/// A network identifier for an InSight Explorer or a Sensor.
	/// </summary>
	[Serializable,
    System.Runtime.InteropServices.Guid("9E184B26-E329-432b-AB18-BB2BC0DBB3FB")]
	public class SolmetorHost : ICloneable
	{
		/// <summary>
		/// Rows are octets 0-3; columns are the minimum and maximum for each octet. For addresses,
		/// the first octet runs 1-223.
		/// </summary>
		internal static readonly byte[,] IPRangeSubnet = { { 255, 255 }, { 0, 255 }, { 0, 255 }, { 0, 255 } };
		internal static readonly byte[,] IPRangeAddress = { { 1, 223 }, { 0, 255 }, { 0, 255 }, { 0, 255 } };

		/// <summary>
		/// Maximum length of the name for a SolmetorSensor in characters in C++ terms.
		/// </summary>
		internal const int MaxNameLengthWithNull = 64;

		/// <summary>
		/// Maximum length of the name for a SolmetorSensor in characters.
		/// </summary>
		public const int MaxNameLength = MaxNameLengthWithNull - 1;

		/// <summary>
		/// Matches one character: a word character, hyphen, dot or colon. With ECMAScript, \w is
		/// ASCII only, whereas IsValidHostNameChar accepts any Unicode letter or digit.
		/// </summary>
		private static readonly Regex sensorRegex = new Regex(@"[\w\-\.:]", RegexOptions.ECMAScript);

		private readonly SolmetorHostSubtype mSubtype = SolmetorHostSubtype.Unknown;

		private string mName = "";
		private IPAddress mIPAddress = IPAddress.Parse("127.0.0.1");
		private readonly SolmetorHostType mType = SolmetorHostType.Unknown;

		private const string mHostExtraValidChars = @"_-.:";
		private const string mHostExtraValidCharsWoColon = @"_-.";

		/// <summary>
		/// mType must be set before InternalSetName, because the type chooses which name rules
		/// apply.
		/// </summary>
		internal SolmetorHost(string name, IPAddress address, SolmetorHostType type, 
			SolmetorHostSubtype subtype)
		{
			mType = type;
			mSubtype = subtype;
			mIPAddress = address;
			InternalSetName(name);
		}

		internal SolmetorHost(string name, IPAddress address, SolmetorHostType type)
		{
			mType = type;
			mIPAddress = address;
			InternalSetName(name);
		}

		internal SolmetorHost(string name, IPAddress address) : this(name, address, 
			SolmetorHostType.Unknown)
		{
		}

		internal SolmetorHost()
		{
		}
		
		/// <summary>
		/// Subtype is copied along with the other fields.
		/// </summary>
		internal SolmetorHost(SolmetorHost original)
		{
			mName = original.mName;
			mIPAddress = original.mIPAddress;
			mType = original.mType;
			mSubtype = original.mSubtype;
		}

		/// <summary>
		/// Returns true if the argument object has the same address as this one.
		/// </summary>
		/// <param name="host">The object to test.</param>
		/// <returns>true if the argument object has the same address as this one.</returns>
		public virtual bool Matches(SolmetorHost host)
		{
			// For some reason, it wants to set the host name to the IP address for 
			// sensors. Just compare names for now...
			return ((Name.ToUpper(CultureInfo.InvariantCulture).CompareTo(host.Name.ToUpper(CultureInfo.InvariantCulture)) == 0));
		}

		/// <summary>
		/// Requires the exact same runtime type. The name comparison is ordinal and case-sensitive,
		/// and two null addresses count as equal.
		/// </summary>
		internal virtual bool IsEqual(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
			    return false;

			SolmetorHost x = (SolmetorHost) obj;

			if (!mName.Equals(x.mName) || (mType != x.mType))
			{
				return false;
			}

			if (mIPAddress != null)
			{
				return mIPAddress.Equals(x.mIPAddress);
			}
			if (x.mIPAddress != null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Gets the name of this SolmetorHost object. The name is a string representing a
		/// valid IP Address, a valid Registered InSight Explorer name, or a valid 
		/// hostname.
		/// </summary>
		public string Name
		{
			get
			{
				return mName;
			}
		}

		// override of Object.ToString()
        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Gets the IPAddress of this SolmetorHost object.
		/// </summary>
		[ComVisible(false),
		XmlIgnore]
		public IPAddress IPAddress
		{
			get
			{
				return mIPAddress;
			}
		}

		/// <summary>
		/// Gets the IPAddress of this SolmetorHost object represented as a string
		/// in standard dotted form.
		/// </summary>
		public string IPAddressString
		{
			get
			{   if (mIPAddress == null)
			    {
			        return "";
			    }
			    else
			    {
                    return mIPAddress.ToString();
                }
			}
		}

		/// <summary>
		/// Gets the Type of this SolmetorHost object.
		/// </summary>
		public SolmetorHostType Type
		{
			get
			{
				return mType;
			}
		}

		/// <summary>
		/// Gets the Subtype of this host. It is only set for those networked
		/// resources that correspond to systems.
		/// </summary>
		public SolmetorHostSubtype Subtype
		{
			get
			{
				return mSubtype;
			}
		}

		/// <summary>
		/// Null becomes an empty string. Sensor and Unknown hosts must pass the sensor character
		/// rules. Other types fall back to the current IP string when the characters are invalid
		/// but the length is 0-63, and throw otherwise.
		/// </summary>
		internal void InternalSetName(string name)
		{
            name = (name == null) ? "" : name;
			
			if ((mType == SolmetorHostType.InSightSensor) || (mType == SolmetorHostType.Unknown))
			{
				if (IsValidSensorName(name, true))
				{
					mName = name;
				}
				else
				{
					throw new System.ArgumentException(Resources.InSight.InvalidSensorName);
				}
			}
			else
			{
				if (IsValidHostName(name, true))
				{
					mName = name;
				}
				else if (IsValidHostNameLength(name, true))
				{
					// Change the name to the IP address
					mName = IPAddressString;
				}
				else
				{
					throw new System.ArgumentException(Resources.InSight.InvalidSensorName);
				}
			}
		}

		internal void InternalSetIPAddress(IPAddress address)
		{
			if (address == null || address.ToString() == "0.0.0.0") // there seems to be a number of places that expect null to be a valid value
				mIPAddress = address;
			else if (IsValidHostIPAddress(address.ToString()))
				mIPAddress = address;
			else
				throw new System.ArgumentOutOfRangeException();
		}

		[ComVisible(false)]
		internal bool InternalTrySetIPAddress(IPAddress address)
		{
			// Any exception from the setter becomes a false result, and the address is left
			// unchanged.
			try
			{
				InternalSetIPAddress(address);
				return true;
			}
			catch
			{}
			return false;
		}

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return InternalClone();
		}

		internal virtual object InternalClone()
		{
			return new SolmetorHost(this);
		}

		#endregion
		// The DA connect dialog lets the user type in a sensor name or IP.  The box
		// is constrained to the basic valid sensor name characters.  To allow the
		// user to type IPv6 addresses, we also allow ':' to be typed.  The SensorEXE
		// may disallow the use of ':' in sensor names, if not compiled for use in IPv6
		// environments.  Hence the allowColon flag.

		/// <summary>
		/// Returns true if the argument is a valid character in a network node name.
		/// </summary>
		/// <param name="c">The character to evaluate.</param>
		/// <returns>True if the character is valid.</returns>
		public static bool IsValidHostNameChar(char c)
		{
			// The one-argument form allows ':'.
			return IsValidHostNameChar(c, true);
		}

		/// <summary>
		/// Returns true if the argument is a legal character in a network host name.
        /// Whether it is permitted to contain a ':' character depends on whether
        /// the sensor is used to run an IPv6 environment or not.
		/// </summary>
		/// <param name="c">The character to evaluate.</param>
		/// <param name="allowColon">Will a ':' to be included in the valid character set?</param>
		/// <returns>The Boolean value rendered when testing <paramref name="c"/>.</returns>
		public static bool IsValidHostNameChar(char c, bool allowColon)
		{
			if (char.IsLetterOrDigit(c))
				return true;
			string extravalid = allowColon ? mHostExtraValidChars
				: mHostExtraValidCharsWoColon;
			return (extravalid.IndexOf(c) >= 0);
		}

		/// <summary>
		/// Returns true if the argument is a legal character in the name of a
		/// Cognex InSight Smart Sensor.
		/// </summary>
		/// <param name="c">The character to evaluate.</param>
		/// <returns>True if the character is valid.</returns>
		public static bool IsValidSensorNameChar(char c)
		{
			return sensorRegex.IsMatch(c.ToString());
		}

		/// <summary>
		/// Returns true if the argument is a legal character in an IP address.
		/// </summary>
		/// <param name="c">The character to evaluate.</param>
		/// <returns>True if the character is valid.</returns>
		public static bool IsValidIPAddressChar(char c)
		{
			return char.IsDigit(c) || c.Equals('.');
		}

		internal static bool IsValidHostNameLength(string s, bool allowZeroLength) 
		{
			bool valid = true;
			int minlen = allowZeroLength ? 0 : 1;

			if (s == null)
				s = string.Empty;
			// MaxNameLength is 63, which leaves room for a terminating null in a 64-character
			// buffer.
			if ((s.Length < minlen) || s.Length > MaxNameLength)
				valid = false;
			return valid;
		}

		/// <summary>
		/// Returns true if the proposed string is a chosen to be a valid network host name.
		/// </summary>
		/// <param name="s">
		/// The string to evaluate. The string should not include a trailing NULL.  Zero
        /// length and null strings are permitted if <paramref name="allowZeroLength"/> is
        /// true.
		/// </param>
		/// <param name="allowZeroLength">
		/// Is a 0 length <paramref name="s"/> permitted?
		/// </param>
		/// <returns>True if the string is valid.</returns>
		public static bool IsValidHostName(string s, bool allowZeroLength)
		{
			bool valid = true;
			int minlen = allowZeroLength ? 0 : 1;

            if (s == null)
                s = string.Empty;
            // An over-long name or a disallowed empty name fails before any character is checked.
            if (s.Length >= minlen && s.Length <= MaxNameLength)
            {
				for (int i=0; i < s.Length; i++)
				{
					if ( ! IsValidHostNameChar(s[i]) )
					{
						valid = false;
					    break;
					}
				}
            }
		    else
		    {
                valid = false;
            }
		    return valid;
		}

		/// <summary>
		/// Returns true if the proposed string is chosen to be a valid Cognex InSight
		/// name for a smart sensor.
		/// </summary>
		/// <param name="s">
        /// The string to evaluate. The string should not include a trailing NULL.  Zero
        /// length and null strings are permitted if <paramref name="allowZeroLength"/> is
        /// true.
		/// </param>
		/// <param name="allowZeroLength">
		/// Is a 0 length <paramref name="s"/> permitted?
		/// </param>
		/// <returns>True if the string is valid.</returns>
		public static bool IsValidSensorName(string s, bool allowZeroLength)
		{
			bool valid = true;
			int minlen = allowZeroLength ? 0 : 1;

            if (s == null)
                s = string.Empty;
            if (s.Length >= minlen && s.Length <= MaxNameLength)
            {
                foreach (char c in s)
                {
                    if (!IsValidSensorNameChar(c))
                    {
                        valid = false;
                        break;
                    }
                }
            }
            else
            {
                valid = false;
            }
		    return valid;
		}

		/// <summary>
		/// Returns true if the string is empty or a valid host IP address.
		/// </summary>
		public static bool IsValidHostIPAddress(string address)
		{
			// An empty or null string counts as valid. An unparseable string returns false instead
			// of throwing.
			if(string.IsNullOrEmpty(address))
				return true;

			try
			{
				IPAddress ip = IPAddress.Parse(address);
				string error;
				return IsValidHostIPAddress(ip, null, out error);
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Returns true if the address is a valid host IP address for the given subnet mask.
		/// </summary>
		public static bool IsValidHostIPAddress(IPAddress address, IPAddress subnetMask, out string error)
		{
			if (address == null)
			{
				error = Resources.InSight.IPAddressFirstOctetError;
				return false;
			}

			byte[] addrBytes = address.GetAddressBytes();
			// GetIpNetMask gives the class-style mask; it is never 0. The address is treated as 4
			// bytes, so the code expects IPv4.
			uint netMask = GetIpNetMask(address);

			// check invalid ip address
			if (addrBytes[0] == 0 || addrBytes[0] > 223 || netMask == 0)
			{
				error = Resources.InSight.IPAddressFirstOctetError;
				return false;
			}
			
			uint combinedMask = netMask;

			// Combine the default mask with the user specified mask.
			if (subnetMask != null && subnetMask.AddressFamily == AddressFamily.InterNetwork &&
					IsNetMaskContiguous(subnetMask))
				combinedMask = netMask | (uint) IPAddress.HostToNetworkOrder(BitConverter.ToInt32(subnetMask.GetAddressBytes(), 0));

			uint curaddr = (uint)IPAddress.HostToNetworkOrder(BitConverter.ToInt32(addrBytes, 0));

			// Check if the ip address has all the bits as the network mask
			if ((curaddr & combinedMask) == curaddr)
			{
				error = Resources.InSight.IPAddressZeroHostError;
				return false;
			}

			// Check if the ip address has all the bits set
			if ((curaddr & ~combinedMask) == ~combinedMask)
			{
				error = Resources.InSight.IPAddressBroadcastHostError;
				return false;
			}
			error = String.Empty;
			return true;
		}

		private static uint GetIpNetMask(IPAddress ip)
		{
			byte[] addrBytes = ip.GetAddressBytes();
			uint netMask = 0x80000000;
			// Reversing the bytes lets the little-endian ToUInt32 read the address as a big-endian
			// value.
			Array.Reverse(addrBytes);
			for (uint tempAddr = BitConverter.ToUInt32(addrBytes, 0); (tempAddr & 0x80000000) != 0 && tempAddr != 0; tempAddr <<= 1)
				netMask = (netMask >> 1) | 0x80000000;

			return netMask;
		}

		// Returns whether the netmask has contiguous bits or is complemented, i.e. 11111110.0.0.0
		private static bool IsNetMaskContiguous(IPAddress netmask)
		{
			bool prevBitVal = true;
			uint netMask = (uint)IPAddress.HostToNetworkOrder(BitConverter.ToInt32(netmask.GetAddressBytes(), 0));
			for (int i = 0; i < 32; i++)
			{
				bool curBitVal = (netMask & 0x80000000) != 0;
				if (!curBitVal && prevBitVal)
					prevBitVal = false;
				else if (curBitVal && !prevBitVal)
				{
					return false;
				}
				netMask = netMask << 1;
			}
			return true;
		}

		/// <summary>
		/// Returns true if the string is empty or a valid subnet mask.
		/// </summary>
		public static bool IsValidSubnetIPAddress(string subnet)
		{
			// An empty or null string counts as valid. An unparseable string returns false.
			if (string.IsNullOrEmpty(subnet))
				return true;

			try
			{
				IPAddress subnetip = IPAddress.Parse(subnet);
				string error;
				return IsValidSubnetIPAddress(subnetip, null, out error);
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Returns true if the subnet mask is valid for the given IP address.
		/// </summary>
		public static bool IsValidSubnetIPAddress(IPAddress subnet, IPAddress ip, out string error)
		{
			if (subnet == null)
			{
				error = Resources.InSight.IPAddressFirstOctetError;
				return false;
			}
			byte[] addrBytes = subnet.GetAddressBytes();

			// The contiguity check comes first, so a non-contiguous mask never reaches the class
			// check.
			if (!IsNetMaskContiguous(subnet))
			{
				error = Resources.InSight.SubnetMaskNotContiguousError;
				return false;
			}
			
			// Net mask derived from the ipaddress
			uint netmask = 0x80000000;
			if (ip != null)
				netmask = GetIpNetMask(ip);

			// Net mask from the subnet
			uint submask = (uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(subnet.GetAddressBytes(), 0));

			// Bits set in neither the subnet mask nor the ip address subnet mask
			if ((submask | netmask) != submask)
			{
				error = Resources.InSight.SubnetMaskInvalidForIpClassError;
				return false;
			}
			error = String.Empty;
			return true;
		}
	}
}
