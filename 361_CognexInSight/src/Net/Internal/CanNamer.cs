/*
 * Encodes and decodes the packets of a device discovery protocol whose records describe network
 * devices. CogNamerPacket builds an outgoing packet as the magic number, protocol version and
 * flags, then var-int command, error code and total record length, followed by each record; it
 * also supplies static helpers for 7-bit var-ints, byte-reversed IPv4 addresses and
 * length-prefixed UTF-8 strings. CogNamerRecord holds one record's type and raw bytes, writes
 * itself as var-int type, var-int length and data, and GetAttribute decodes the bytes into the
 * matching attribute object. Static maps, built at type load by matching enum member names,
 * translate between record types and attribute types.
 */
namespace Cognex.InSight.Net.Internal
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Text;

    using Cognex.Telvaren.Net.Implementation.Attributes;
    using Cognex.InSight.Net;
    using Cognex.InSight.Net.Attributes;

    #region CogNamerPacket
    internal class CogNamerPacket
    {
        private const int AVNAMER_PROTO_VERSION = 4;
        /// <summary>
        /// Written first by the constructor through BinaryWriter, so it goes out as four
        /// little-endian bytes.
        /// </summary>
        private const int AVNAMER_MAGIC = 1296975683;

        /// <summary>
        /// Stays null for the parameterless constructor, in which case GetBuffer returns null.
        /// </summary>
        private readonly byte[] mBuffer = null;

        public CogNamerPacket()
        {
        }

        /// <summary>
        /// Sizes the packet first so the buffer can be allocated exactly, then writes into it. Each
        /// record adds one byte for its type, a var-int for its length and then its data.
        /// </summary>
        public CogNamerPacket(int command, byte flags, int errorCode, CogNamerRecordList records)
        {
            int recordLen = 0;
            if (records != null)
            {
                for (int i = 0; i < records.Count; i++)
                {
                    int len = records[i].Length;
                    recordLen += 1 + GetVarIntLen(len) + len;
                }
            }

            // Four bytes of magic, one of version and one of flags, then the var-ints and the
            // records. Example: command 1, error code 0 and no records give 4 + 1 + 1 + 1 + 1 + 1
            // = 9 bytes.
            int totalLen = 4 + 1 + 1 + GetVarIntLen(command) + GetVarIntLen(errorCode) + GetVarIntLen(recordLen) + recordLen;
            mBuffer = new byte[totalLen];
            // The MemoryStream wraps the fixed buffer and cannot grow, so the lengths counted
            // above must match what is actually written.
            BinaryWriter bw = new BinaryWriter(new MemoryStream(mBuffer));
            bw.Write(AVNAMER_MAGIC);
            bw.Write((byte)AVNAMER_PROTO_VERSION);
            bw.Write(flags);
            WriteVarInt(bw, command);
            WriteVarInt(bw, errorCode);
            WriteVarInt(bw, recordLen);

            if (records != null)
            {
                for (int i = 0; i < records.Count; i++)
                {
                    records[i].Write(bw);
                }
            }
        }

        internal byte[] GetBuffer()
        {
            return mBuffer;
        }

        /// <summary>
        /// Decodes a little-endian base-128 integer: each byte supplies its low seven bits,
        /// starting at the lowest position, and a set high bit means another byte follows. Example:
        /// 0xAC 0x02 gives 0x2C | (2 &lt;&lt; 7) = 300.
        /// </summary>
        internal static int ReadVarInt(BinaryReader br)
        {
            byte lsb = 0;
            int val = 0;
            int shift = 0;
            do
            {
                lsb = br.ReadByte();
                val |= (lsb & 0x7f) << shift;
                shift += 7;
            } while ((lsb & 0x80) != 0);
            return val;
        }

        /// <summary>
        /// Emits seven bits at a time, lowest first, setting the high bit on every byte except the
        /// last; 300 is written as 0xAC, 0x02.
        /// </summary>
        internal static void WriteVarInt(BinaryWriter bw, int value)
        {
            while (value >= 0x80)
            {
                bw.Write((byte)(value | 0x80));
                value = value >> 7;
            }
            bw.Write((byte)value);
        }

        /// <summary>
        /// Returns how many bytes WriteVarInt emits, using the limits 2^7, 2^14, 2^21 and 2^28; for
        /// example 300 needs 2 bytes.
        /// </summary>
        internal static int GetVarIntLen(int val)
        {
            if (val < 0x80)
            {
                return 1;
            }
            else if (val < 0x4000)
            {
                return 2;
            }
            else if (val < 0x200000)
            {
                return 3;
            }
            else if (val < 0x10000000)
            {
                return 4;
            }
            else
            {
                return 5;
            }
        }

        /// <summary>
        /// Reads four bytes into a 32-bit value with the first byte highest, masked so a first byte
        /// of 128 or more does not make the long negative. IPAddress(long) takes the lowest byte as
        /// the first octet, so wire bytes 4, 3, 2, 1 give 1.2.3.4.
        /// </summary>
        internal static IPAddress ReadIP(BinaryReader br)
        {
            long val = ((br.ReadByte() << 24) | (br.ReadByte() << 16) | (br.ReadByte() << 8) | br.ReadByte()) & 0xffffffffL;
            return new IPAddress(val);
        }

        internal static void WriteIP(BinaryWriter bw, IPAddress ip)
        {
            byte[] addr = ip.GetAddressBytes();
            for (int i = 3; i >= 0; i--)
            {
                bw.Write(addr[i]);
            }
        }

        internal static string ReadString(BinaryReader br)
        {
            int len = ReadVarInt(br);
            return ReadString(br, len);
        }

        /// <summary>
        /// Returns the full encoded size of the string, prefix included: "abc" takes 3 UTF-8 bytes
        /// plus one length byte, giving 4.
        /// </summary>
        internal static int GetStringLength(string s)
        {
            int bytes = Encoding.UTF8.GetByteCount(s);
            return bytes + GetVarIntLen(bytes);
        }

        /// <summary>
        /// Reads a fixed number of bytes with no length prefix, for records whose whole payload is
        /// a single string.
        /// </summary>
        internal static string ReadString(BinaryReader br, int len)
        {
            byte[] b = br.ReadBytes(len);
            return Encoding.UTF8.GetString(b, 0, len);
        }

        internal static void WriteString(BinaryWriter bw, string s)
        {
            int bytes = Encoding.UTF8.GetByteCount(s);
            WriteVarInt(bw, bytes);
            bw.Write(Encoding.UTF8.GetBytes(s));
        }
    }
    #endregion

    #region CogNamerRecord
    internal class CogNamerRecord
    {
        /// <summary>
        /// Built once in the static constructor and only read afterwards.
        /// </summary>
        private static readonly Dictionary<SolmetorNetworkDeviceAttributeType, CogNamerRecordType> mRecordTypeMap;
        private static readonly Dictionary<CogNamerRecordType, SolmetorNetworkDeviceAttributeType> mAttributeNameMap;

        /// <summary>
        /// For each attribute type whose name also names a record type, adds the pair to both maps;
        /// a type named in only one enum gets no entry, and looking it up through GetAttributeName
        /// or GetRecordType throws KeyNotFoundException.
        /// </summary>
        static CogNamerRecord()
        {
            mRecordTypeMap = new Dictionary<SolmetorNetworkDeviceAttributeType, CogNamerRecordType>();
            mAttributeNameMap = new Dictionary<CogNamerRecordType, SolmetorNetworkDeviceAttributeType>();

            string[] recNames = Enum.GetNames(typeof(CogNamerRecordType));
            foreach (Object obj in Enum.GetValues(typeof(SolmetorNetworkDeviceAttributeType)))
            {
                string attrName = Enum.GetName(typeof(SolmetorNetworkDeviceAttributeType), obj);
                if (Array.IndexOf(recNames, attrName) >= 0)
                {
                    object recType = Enum.Parse(typeof(CogNamerRecordType), attrName);
                    if (recType != null)
                    {
                        mRecordTypeMap.Add((SolmetorNetworkDeviceAttributeType)obj, (CogNamerRecordType)recType);
                        mAttributeNameMap.Add((CogNamerRecordType)recType, (SolmetorNetworkDeviceAttributeType)obj);
                    }
                }
            }
        }

        private readonly CogNamerRecordType mType;
        private readonly byte[] mData;

        /// <summary>
        /// Leaves the data null, so Length, Write and GetAttribute need a record built with data.
        /// </summary>
        public CogNamerRecord()
        {
            mType = CogNamerRecordType.None;
        }

        public CogNamerRecord(CogNamerRecordType type, byte[] data)
        {
            mType = type;
            mData = data;
        }

        /// <summary>
        /// Stores the string as UTF-8 bytes, which GetString turns back into text.
        /// </summary>
        public CogNamerRecord(CogNamerRecordType type, string data)
        {
            mType = type;
            mData = Encoding.UTF8.GetBytes(data);
        }

        public CogNamerRecordType RecordType => mType;

        public byte[] Data()
        {
            return mData;
        }

        public int Length => mData.Length;

        public string GetString() => Encoding.UTF8.GetString(mData, 0, mData.Length);

        public void Write(BinaryWriter bw)
        {
            CogNamerPacket.WriteVarInt(bw, (int)mType);
            CogNamerPacket.WriteVarInt(bw, mData.Length);
            bw.Write(mData);
        }

        /// <summary>
        /// Chooses a decoder by record type; string records take the entire payload as text. The
        /// reader always starts at offset 0 of the data, and a record type without a case below
        /// becomes an unknown attribute.
        /// </summary>
        public SolmetorNetworkDeviceAttribute GetAttribute()
        {
            using (MemoryStream ms = new MemoryStream(mData))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    switch (mType)
                    {
                        case CogNamerRecordType.HostName:
                        case CogNamerRecordType.ModelNumber:
                        case CogNamerRecordType.SerialNumber:
                        case CogNamerRecordType.SoftwareVersion:
                        case CogNamerRecordType.Description:
                        case CogNamerRecordType.GroupName:
                        case CogNamerRecordType.OrderingNumber:
                        case CogNamerRecordType.LanguageId:
                        case CogNamerRecordType.Comments:
                        case CogNamerRecordType.InSightFupVersion:
                        case CogNamerRecordType.InSightHardwarePartNumber:
                            return new SolmetorStringAttribute(CogNamerRecord.GetAttributeName(mType), CogNamerPacket.ReadString(br, mData.Length));

                        case CogNamerRecordType.ApplicationId:
                            // A payload of four bytes or fewer is read as a var-int application
                            // id; anything longer is kept as text under the same attribute type.
                            if (mData.Length <= 4) {
                                int appInt = CogNamerPacket.ReadVarInt(br);
                                return new SolmetorApplicationIdAttribute(appInt);
                            }
                            return new SolmetorStringAttribute(CogNamerRecord.GetAttributeName(mType),
                                CogNamerPacket.ReadString(br, mData.Length));

                        case CogNamerRecordType.DeviceType:
                            {
                                // Reads two var-ints; the subtype value puts the main type above
                                // its low byte, so type 3 with subtype 0x105 gives 0x305.
                                int type = CogNamerPacket.ReadVarInt(br);
                                int subtype = CogNamerPacket.ReadVarInt(br);
                                return new SolmetorDeviceTypeAttribute(
                                    (SolmetorNetworkDeviceType)type,
                                    (TelvarenNetworkDeviceType)(type << 8 | (subtype & 0xff)));
                            }
                        case CogNamerRecordType.InSightHardwareType:
                            {
                                uint hardwareType = (uint)CogNamerPacket.ReadVarInt(br);
                                return new SolmetorHardwareTypeAttribute(hardwareType);
                            }

                        case CogNamerRecordType.IpAddress:
                            return new SolmetorIPAddressAttribute(CogNamerPacket.ReadIP(br));

                        // Reads the first six bytes straight from the data with the first byte
                        // most significant, so bytes 00 11 22 33 44 AA give 0x0011223344AA.
                        case CogNamerRecordType.MacAddress:
                            {
                                long macInt = 0;
                                for (int i = 0; i < 6; i++)
                                {
                                    macInt = (macInt << 8) | mData[i];
                                }
                                return new SolmetorMacAddressAttribute(macInt);
                            }

                        // Bit 0 of the flag byte is DHCP and bit 1 link-local. C# evaluates
                        // arguments left to right, so the subnet mask, gateway, DNS server and
                        // prefixed domain name are read in exactly the order the parameters list
                        // them.
                        case CogNamerRecordType.NetworkSettings:
                            {
                                byte flags = br.ReadByte();
                                return new SolmetorNetworkSettingsAttribute(((flags & 1) != 0), ((flags & 2) != 0),
                                    CogNamerPacket.ReadIP(br), CogNamerPacket.ReadIP(br), CogNamerPacket.ReadIP(br), CogNamerPacket.ReadString(br));
                            }

                        case CogNamerRecordType.InSightSecurityBits:
                            // BinaryReader.ReadBytes returns fewer than 16 bytes when the payload
                            // is shorter, so the array length can be smaller.
                            return new SolmetorInSightSecurityBitsAttribute(br.ReadBytes(16));

                        // Reads entries until the payload is used up; each is a var-int-prefixed
                        // name followed by a two-byte little-endian port.
                        case CogNamerRecordType.Services:
                            {
                                List<SolmetorServicesAttribute.Service> list = new List<SolmetorServicesAttribute.Service>();
                                while (br.BaseStream.Position < mData.Length)
                                {
                                    list.Add(new SolmetorServicesAttribute.Service(CogNamerPacket.ReadString(br), br.ReadUInt16()));
                                }
                                return new SolmetorServicesAttribute(list.ToArray());
                            }
                        case CogNamerRecordType.InSightSupportedFeatures:
                            {
                                int features = CogNamerPacket.ReadVarInt(br);
                                return new SolmetorSupportedFeaturesAttribute((SolmetorSupportedFeatures)(features));
                            }

                        case CogNamerRecordType.FenvavelSettings:
                            return new SolmetorFenvavelSettingsAttribute(CogNamerPacket.ReadVarInt(br));

                        case CogNamerRecordType.FenvavelAddress:
                            return new SolmetorFenvavelAddressAttribute(CogNamerPacket.ReadString(br, mData.Length));

                        case CogNamerRecordType.FenvavelAddressSecondary:
                            return new SolmetorFenvavelAddressAttribute(CogNamerPacket.ReadString(br, mData.Length), true);

                        case CogNamerRecordType.InSightNumberOfSupportedCameras:
                            return new SolmetorInSightInSightNumberOfSupportedCamerasAttribute(CogNamerPacket.ReadVarInt(br));

                        case CogNamerRecordType.InSightMultiCameraInfo:
                            return new SolmetorInSightMultiCameraInfoAttribute(CogNamerPacket.ReadString(br, mData.Length));

                        case CogNamerRecordType.InSightLightControl:
                            {
                                int lightControlInt = CogNamerPacket.ReadVarInt(br);
                                return new SolmetorInSightLightControlAttribute((SolmetorLightControlType)(lightControlInt));
                            }

                        default:
                            return new SolmetorUnknownNetworkDeviceAttribute(mType);
                    }
                }
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for a record type that has no attribute type of the same
        /// name.
        /// </summary>
        internal static SolmetorNetworkDeviceAttributeType GetAttributeName(CogNamerRecordType rec) => mAttributeNameMap[rec];

        /// <summary>
        /// Throws KeyNotFoundException for an attribute type that has no record type of the same
        /// name.
        /// </summary>
        internal static CogNamerRecordType GetRecordType(SolmetorNetworkDeviceAttributeType attr) => mRecordTypeMap[attr];
    }
    #endregion
}
