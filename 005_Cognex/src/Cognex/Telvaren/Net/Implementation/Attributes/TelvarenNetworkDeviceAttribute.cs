using System;
using System.Globalization;
using System.IO;
using System.Net;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
	/// <summary>
	/// Represents an attribute a network device has 
	/// </summary>
	[Serializable]
	[CLSCompliant(false)]
	public abstract class TelvarenNetworkDeviceAttribute
	{
		/// <summary>
		/// Initialize a new attribute with the provided type and a 
		/// raw data buffer of the attribute
		/// </summary>
		/// <param name="type"></param>
		/// <param name="data"></param>
		protected TelvarenNetworkDeviceAttribute(TelvarenCogNamerAttributeType type, byte[] data)
		{
			_browseName = type;
			_data = data;
		}

		/// <summary>
		/// The underlying raw data buffer of the attribute.
		/// </summary>
		protected byte[] _data;

		/// <summary>
		/// Only _data is serialized. This field is NonSerialized, so a deserialized instance reads
		/// the enum's default value here.
		/// </summary>
		[NonSerialized] private readonly TelvarenCogNamerAttributeType _browseName;

		/// <summary>
		/// The attribute type
		/// </summary>
		public TelvarenCogNamerAttributeType AttributeType
		{
			get { return _browseName; }
		}

		/// <summary>
		/// The human-readable name of the attribute
		/// </summary>
		public virtual string DisplayName
		{
			get
			{
				string displayName = GetDisplayName(_browseName);
				return String.IsNullOrEmpty(displayName) ? BrowseName : displayName;
			}
		}

		/// <summary>
		/// The value in a human-readable string format
		/// </summary>
		public abstract string StringValue { get; }

		private static string GetDisplayName(TelvarenCogNamerAttributeType attributeName)
		{
			switch (attributeName)
			{
				case TelvarenCogNamerAttributeType.Comments:
					return "Comments";
				case TelvarenCogNamerAttributeType.Description:
					return "Description";
				case TelvarenCogNamerAttributeType.DeviceType:
					return "Device Type";
				case TelvarenCogNamerAttributeType.GroupName:
					return "Group Name";
				case TelvarenCogNamerAttributeType.IpAddress:
					return "IP Address";
				case TelvarenCogNamerAttributeType.LanguageId:
					return "Language ID";
				case TelvarenCogNamerAttributeType.MacAddress:
					return "MAC Address";
				case TelvarenCogNamerAttributeType.ModelNumber:
					return "Model Number";
				case TelvarenCogNamerAttributeType.NetworkSettings:
					return "Network Settings";
				case TelvarenCogNamerAttributeType.OrderingNumber:
					return "Ordering Number";
				case TelvarenCogNamerAttributeType.SerialNumber:
					return "Serial Number";
				case TelvarenCogNamerAttributeType.Services:
					return "Services";
				case TelvarenCogNamerAttributeType.SoftwareVersion:
					return "Software Version";
				case TelvarenCogNamerAttributeType.HostName:
					return "Name";
			}

			TelvarenTrace.TraceError(
				string.Format(
				"TelvarenNetworkDeviceAttribute.GetDisplayName : Unrecognized TelvarenCogNamerAttributeType '{0}' ",
				(int)attributeName));

			// An empty result makes DisplayName fall back to the enum name.
			return String.Empty;
		}

		/// <summary>
		/// The human-readable name of the attribute
		/// </summary>
		public virtual string BrowseName
		{
			get { return _browseName.ToString(); }
		}

		/// <summary>
		/// A longer human-readable description of the attribute
		/// </summary>
		public virtual string Description
		{
			get { return null; }
		}

		/// <summary>
		/// Same as StringValue, use that instead.
		/// </summary>
		public override string ToString()
		{
			return StringValue;
		}

		/// <summary>
		/// Compares two attribute instances.
		/// Both AttributeType and StringValue have to be equal
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is TelvarenNetworkDeviceAttribute)
			{
				TelvarenNetworkDeviceAttribute other = (TelvarenNetworkDeviceAttribute)obj;
				return (AttributeType == other.AttributeType) &&
					(StringValue.Equals(((TelvarenNetworkDeviceAttribute)obj).StringValue));

			}
			// A non-attribute object falls through to reference equality.
			return base.Equals(obj);
		}

		/// <summary>
		/// Returns a hash code based on the type and string value 
		/// </summary>
		public override int GetHashCode()
		{
			return StringValue.GetHashCode() ^ AttributeType.GetHashCode();
		}

		/// <summary>
		/// Create a new instance of the appropriate derived type and then
		/// initialize it with the data from the record
		/// </summary>
		public static TelvarenNetworkDeviceAttribute FromRecord(TelvarenCogNamerRecord record)
		{
			// Throws for records that are not attribute records. Unlisted attribute types become
			// TelvarenUnknownAttribute.
			if (!record.IsAttributeRecord)
				throw new ArgumentOutOfRangeException();

			switch (record.RecordType)
			{
				case TelvarenCogNamerAttributeType.HostName:
				case TelvarenCogNamerAttributeType.ModelNumber:
				case TelvarenCogNamerAttributeType.SerialNumber:
				case TelvarenCogNamerAttributeType.SoftwareVersion:
				case TelvarenCogNamerAttributeType.Description:
				case TelvarenCogNamerAttributeType.GroupName:
				case TelvarenCogNamerAttributeType.OrderingNumber:
				case TelvarenCogNamerAttributeType.LanguageId:
				case TelvarenCogNamerAttributeType.Comments:
					return new TelvarenStringAttribute(record.RecordType,
						record.Data);

				case TelvarenCogNamerAttributeType.DeviceType:
					return new TelvarenDeviceTypeAttribute(record.Data);

				case TelvarenCogNamerAttributeType.IpAddress:
					return new TelvarenIPAddressAttribute(record.Data);

				case TelvarenCogNamerAttributeType.MacAddress:
					return new TelvarenMacAddressAttribute(record.Data);

				case TelvarenCogNamerAttributeType.NetworkSettings:
					return new TelvarenNetworkSettingsAttribute(record.Data);
					
				case TelvarenCogNamerAttributeType.Services:
					return new TelvarenServicesAttribute(record.Data);


				default:
					return new TelvarenUnknownAttribute(record.RecordType, record.Data);
			}
		}

		/// <summary>
		/// Get a record version of the attribute
		/// </summary>
		/// <returns>A record version of the attribute</returns>
		public TelvarenCogNamerRecord ToRecord()
		{
			return new TelvarenCogNamerRecord(_browseName, _data);
		}
	}

	/// <summary>
	/// Represents an attribute that contains a device type
	/// </summary>
	[CLSCompliant(false)]
	public class TelvarenDeviceTypeAttribute : TelvarenNetworkDeviceAttribute
	{
		private readonly TelvarenNetworkDeviceType _deviceType;

		/// <summary>
		/// Create a new instance based on the device type.
		/// 
		/// This initializes the raw byte buffer used to communiate changes
		/// to the device type
		/// </summary>
		/// <param name="deviceType"></param>
		internal TelvarenDeviceTypeAttribute(TelvarenNetworkDeviceType deviceType)
			: base(TelvarenCogNamerAttributeType.DeviceType,
				   new[] { (byte)(((int)deviceType >> 8) & 0xff), (byte)((int)deviceType & 0xff) })
		{
			_deviceType = deviceType;
		}

		/// <summary>
		/// Create a new instance initialized by the data buffer.
		/// The data buffer should be retrieved from a camera.
		/// 
		/// This MUST initialize the _data byte[] to the current state of the device
		/// for alter operations to work
		/// </summary>
		/// <param name="data"></param>
		internal TelvarenDeviceTypeAttribute(byte[] data)
			: base(TelvarenCogNamerAttributeType.DeviceType, data)
		{
			var br = new BinaryReader(new MemoryStream(data));
			int v1 = TelvarenCogNamerPacket.ReadVarInt(br);
			int v2 = TelvarenCogNamerPacket.ReadVarInt(br);
			// Rebuilds the type as v1 × 256 + v2, the reverse of the byte layout used by the other
			// constructor.
			_deviceType = (TelvarenNetworkDeviceType)(v1 << 8 | v2);
		}

		/// <summary>
		/// The device type that this attribute contains
		/// </summary>
		public TelvarenNetworkDeviceType Type
		{
			get { return _deviceType; }
		}

		/// <summary>
		/// The readable string version of the device type.
		/// 
		/// "Type: DeviceType"
		/// </summary>
		public override string StringValue
		{
			get { return String.Format("Type: {0}", _deviceType.ToString()); }
		}
	}

	/// <summary>
	/// An attribute that contains a single IP address
	/// </summary>
	[CLSCompliant(false)]
	public class TelvarenIPAddressAttribute : TelvarenNetworkDeviceAttribute
	{

		/// <summary>
		/// Create a new instance based on a buffer from a device
		/// </summary>
		internal TelvarenIPAddressAttribute(byte[] data) : base(TelvarenCogNamerAttributeType.IpAddress, data) { }

		/// <summary>
		/// Create a new instance based on a known ip address
		/// </summary>
		internal TelvarenIPAddressAttribute(IPAddress ip) : base(TelvarenCogNamerAttributeType.IpAddress, null)
		{
			byte[] ipBytes = ip.GetAddressBytes();
			Array.Reverse(ipBytes);
			this._data = ipBytes;
		}

		/// <summary>
		/// The IPAddress this attribute contains
		/// </summary>
		public IPAddress IPAddress
		{
			get
			{
				// The mask keeps the low 32 bits, so a top byte of 128 or more does not make the
				// long negative. IPAddress(long) then reads those bits in little-endian order.
				long ip = (_data[0] << 24 |
					_data[1] << 16 |
					_data[2] << 8 |
					_data[3]) & uint.MaxValue;

				return new IPAddress(ip);
			}
		}

		/// <summary>
		/// A human-readable version of the ip address
		/// </summary>
		public override string StringValue
		{
			get { return IPAddress.ToString(); }
		}
	}

	/// <summary>
	/// Represents an attribute that contains a MAC address
	/// </summary>
	[CLSCompliant(false)]
	public class TelvarenMacAddressAttribute : TelvarenNetworkDeviceAttribute
	{
		/// <summary>
		/// Create a new instance initialized by an existing Mac address
		/// </summary>
		/// <param name="macAddress"></param>
		internal TelvarenMacAddressAttribute(long macAddress)
			: base(TelvarenCogNamerAttributeType.MacAddress, null)
		{
			_macAddress = macAddress;
			_data = new byte[6];
			for (int i = 0; i < 6; ++i)
			{
				// Stored high byte first, matching the byte[] constructor, which
				// reads buffer[0] as the most significant byte.
				_data[5 - i] = (byte)(macAddress & 0xff);
				macAddress >>= 8;
			}
		}
		/// <summary>
		/// Create a new instance initialized by a buffer from a device
		/// </summary>
		/// <param name="buffer"></param>
		internal TelvarenMacAddressAttribute(byte[] buffer) : base(TelvarenCogNamerAttributeType.MacAddress, buffer)
		{
			long x = 0;
			for (int i = 0; i < 6; ++i)
			{
				x = (x << 8) | buffer[i];
			}
			_macAddress = x;
		}
		/// <summary>
		/// A human-readable version of the mac address
		/// </summary>
		public override string StringValue
		{
			get { return Format(_macAddress); }
		}
		/// <summary>
		/// An integer form of the mac address
		/// </summary>
		public long MacAddress
		{
			get { return _macAddress; }
		}

		/// <summary>
		/// Convert a long to a formatted string. This is not locale-specific.
		/// </summary>
		public static string Format(long macAddress)
		{
			System.Text.StringBuilder buff = new System.Text.StringBuilder(32);
			for (int i = 0; i < 6; ++i)
			{
				if (i > 0)
				{
					// Prepending builds the string from the lowest byte up. For example,
					// 0x0011223344AA gives "00-11-22-33-44-aa".
					buff.Insert(0, "-");
				}

				buff.Insert(0, String.Format(CultureInfo.InvariantCulture, "{0:x2}", macAddress & 0xff));
				macAddress >>= 8;
			}
			return buff.ToString();
		}

		private readonly long _macAddress;
	}
}
