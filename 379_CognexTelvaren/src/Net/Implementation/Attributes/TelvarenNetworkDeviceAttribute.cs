/*
 * Base type for the typed attributes a network device reports, each holding its attribute type and
 * the raw payload of a CogNamer record. FromRecord picks the subclass that decodes a record's
 * payload for its type, and ToRecord builds a record back from the same type and bytes. Subclasses
 * supply StringValue, and ToString, Equals and GetHashCode are built on it. The device-type
 * subclass decodes its payload into a two-part enum value.
 */
using Cognex.Telvaren.Diagnostics;
using System.Net.NetworkInformation;
using System.IO;
using System;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    [Serializable]
    internal abstract class TelvarenNetworkDeviceAttribute
    {
        /// <summary>
        /// Marked NonSerialized, so formatter serialization of an attribute leaves out this type
        /// value and keeps the payload in _data.
        /// </summary>
        [NonSerialized]
        private TelvarenCogNamerAttributeType _browseName;
        /// <summary>
        /// Raw payload bytes, as received or as built by a subclass; ToRecord hands this same array
        /// to the new record.
        /// </summary>
        protected byte[] _data;

        public abstract string StringValue { get; }

        protected TelvarenNetworkDeviceAttribute(TelvarenCogNamerAttributeType type, byte[] data)
        {
            _browseName = type;
            _data = data;
        }

        /// <summary>
        /// Maps each listed attribute type to its label; any other value throws
        /// ArgumentOutOfRangeException, so DisplayName throws for such types unless a subclass
        /// overrides it.
        /// </summary>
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

                default:
                    throw new ArgumentOutOfRangeException("attributeName");
            }
        }

        public TelvarenCogNamerAttributeType AttributeType
        {
            get { return _browseName; }
        }

        public virtual string DisplayName
        {
            get { return GetDisplayName(_browseName); }
        }

        public virtual string BrowseName
        {
            get { return _browseName.ToString(); }
        }

        public virtual string Description
        {
            get { return null; }
        }

        public override string ToString()
        {
            return StringValue;
        }

        public override bool Equals(object obj)
        {
            if (obj is TelvarenNetworkDeviceAttribute)
            {
                TelvarenNetworkDeviceAttribute attribute = (TelvarenNetworkDeviceAttribute)obj;
                // Equality needs matching types and matching StringValue text, so it depends on
                // the decoded text and does not compare the raw byte arrays.
                return AttributeType == attribute.AttributeType && StringValue.Equals(((TelvarenNetworkDeviceAttribute)obj).StringValue);
            }
            // Objects that are not attributes fall back to object.Equals, which compares
            // references and so returns false here.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Combines the same two values that Equals compares, so equal attributes hash alike.
            return StringValue.GetHashCode() ^ AttributeType.GetHashCode();
        }


        internal static TelvarenNetworkDeviceAttribute FromRecord(TelvarenCogNamerRecord record)
        {
            // Only records whose type is HostName or later count as attributes; any other record
            // is rejected.
            if (!record.IsAttributeRecord)
                throw new ArgumentOutOfRangeException();

            // The nine text types share TelvarenStringAttribute, which keeps the record type; the
            // remaining known types each get their own decoding subclass.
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
                    return new TelvarenStringAttribute(record.RecordType, record.Data);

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

                // Attribute types without a dedicated class are kept as TelvarenUnknownAttribute,
                // with their type and bytes, instead of being rejected.
                default:
                    return new TelvarenUnknownAttribute(record.RecordType, record.Data);
            }
        }

        internal TelvarenCogNamerRecord ToRecord()
        {
            // Passes the stored array itself, so the record and the attribute share one payload.
            return new TelvarenCogNamerRecord(_browseName, _data);
        }
    }

    internal class TelvarenDeviceTypeAttribute : TelvarenNetworkDeviceAttribute
    {
        private TelvarenNetworkDeviceType _deviceType;

        /// <summary>
        /// Encodes the enum value big-endian in two bytes; for example 0x0102 becomes {0x01, 0x02}.
        /// </summary>
        internal TelvarenDeviceTypeAttribute(TelvarenNetworkDeviceType deviceType)
            : base(TelvarenCogNamerAttributeType.DeviceType, new byte[2] {
    				(byte) ( ((int) deviceType >>8) & 0xFF),
    				(byte) ( ((int) deviceType) & 0xFF)
    		})
        {
            _deviceType = deviceType;
        }

        internal TelvarenDeviceTypeAttribute(byte[] data)
            : base(TelvarenCogNamerAttributeType.DeviceType, data)
        {
            BinaryReader br = new BinaryReader(new MemoryStream(data));

            // Reads the payload as two ReadVarInt values: the first becomes the high byte of the
            // enum value and the second the low byte, the same high-then-low order that the other
            // constructor writes.
            int unknown1 = TelvarenCogNamerPacket.ReadVarInt(br);
            int unknown2 = TelvarenCogNamerPacket.ReadVarInt(br);
            _deviceType = (TelvarenNetworkDeviceType)((unknown1 << 8) | unknown2);
        }

        public TelvarenNetworkDeviceType Type
        {
            get { return _deviceType; }
        }

        public override string StringValue
        {
            get { return String.Format("Type: {0}", _deviceType.ToString()); }
        }
    }
}
