using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Cognex.CogNamer.Client.Attributes;

namespace Cognex.CogNamer.Client
{
    /// <summary>
    /// The commands of the name-service protocol.
    /// </summary>
    internal enum CogNamerCommand
    {
        Hello = 0x01,
        Identify = 0x02,
        IPAssign = 0x04,
        FactoryReset = 0x05,
        Flash = 0x07,
    }

    /// <summary>
    /// One packet of the name-service protocol: the magic "CGNM", the protocol version, the flags, then the command,
    /// the result code and the length of the records as variable-length integers, then the records (type, length,
    /// data). The same layout as part 005's TelvarenCogNamerPacket.
    /// </summary>
    internal class CogNamerPacket
    {
        private const int Magic = 0x4D4E4743; // "CGNM"
        private const int ProtocolVersion = 4;

        public const byte Broadcast = 0x40;
        public const byte Response = 0x80;

        public CogNamerCommand Command;
        public byte Flags;
        public CogNamerErrorCode ErrorCode;
        public List<KeyValuePair<int, byte[]>> Records = new List<KeyValuePair<int, byte[]>>();

        public CogNamerPacket(CogNamerCommand command, byte flags)
        {
            Command = command;
            Flags = flags;
        }

        public void Add(CogNamerAttributeType type, byte[] data)
        {
            Records.Add(new KeyValuePair<int, byte[]>((int)type, data));
        }

        public void Add(CogNamerAttributeType type, string data)
        {
            Add(type, Encoding.UTF8.GetBytes(data));
        }

        /// <summary>
        /// The data of the first record of the type, or null.
        /// </summary>
        public byte[] Find(int type)
        {
            foreach (KeyValuePair<int, byte[]> record in Records)
            {
                if (record.Key == type)
                {
                    return record.Value;
                }
            }
            return null;
        }

        public byte[] ToBytes()
        {
            MemoryStream records = new MemoryStream();
            BinaryWriter recordWriter = new BinaryWriter(records);
            foreach (KeyValuePair<int, byte[]> record in Records)
            {
                WriteVarInt(recordWriter, record.Key);
                WriteBytes(recordWriter, record.Value);
            }

            MemoryStream packet = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(packet);
            writer.Write(Magic);
            writer.Write((byte)ProtocolVersion);
            writer.Write(Flags);
            WriteVarInt(writer, (int)Command);
            WriteVarInt(writer, (int)ErrorCode);
            WriteBytes(writer, records.ToArray());
            return packet.ToArray();
        }

        /// <summary>
        /// Reads a packet; anything that is not one (another magic or version, cut short) gives null.
        /// </summary>
        public static CogNamerPacket Parse(byte[] data)
        {
            try
            {
                BinaryReader reader = new BinaryReader(new MemoryStream(data));
                if (reader.ReadInt32() != Magic || reader.ReadByte() != ProtocolVersion)
                {
                    return null;
                }
                byte flags = reader.ReadByte();
                CogNamerPacket packet = new CogNamerPacket((CogNamerCommand)ReadVarInt(reader), flags);
                packet.ErrorCode = (CogNamerErrorCode)ReadVarInt(reader);
                BinaryReader records = new BinaryReader(new MemoryStream(ReadBytes(reader)));
                while (records.BaseStream.Position < records.BaseStream.Length)
                {
                    int type = ReadVarInt(records);
                    packet.Records.Add(new KeyValuePair<int, byte[]>(type, ReadBytes(records)));
                }
                return packet;
            }
            catch (EndOfStreamException)
            {
                return null;
            }
        }

        /// <summary>
        /// Little-endian base-128: 7 bits a byte, the high bit set on every byte but the last (300 is 0xAC 0x02).
        /// </summary>
        public static void WriteVarInt(BinaryWriter writer, int value)
        {
            while (value >= 0x80)
            {
                writer.Write((byte)(value | 0x80));
                value >>= 7;
            }
            writer.Write((byte)value);
        }

        public static int ReadVarInt(BinaryReader reader)
        {
            int value = 0, shift = 0;
            byte b;
            do
            {
                b = reader.ReadByte();
                value |= (b & 0x7F) << shift;
                shift += 7;
            } while ((b & 0x80) != 0);
            return value;
        }

        public static void WriteBytes(BinaryWriter writer, byte[] data)
        {
            WriteVarInt(writer, data.Length);
            writer.Write(data);
        }

        public static byte[] ReadBytes(BinaryReader reader)
        {
            int length = ReadVarInt(reader);
            byte[] data = reader.ReadBytes(length);
            if (data.Length != length)
            {
                throw new EndOfStreamException();
            }
            return data;
        }

        public static void WriteString(BinaryWriter writer, string s)
        {
            WriteBytes(writer, Encoding.UTF8.GetBytes(s ?? ""));
        }

        public static string ReadString(BinaryReader reader)
        {
            return Encoding.UTF8.GetString(ReadBytes(reader));
        }

        /// <summary>
        /// An IPv4 address, most significant byte first.
        /// </summary>
        public static void WriteIP(BinaryWriter writer, IPAddress address)
        {
            writer.Write((address ?? IPAddress.Any).GetAddressBytes(), 0, 4);
        }

        public static IPAddress ReadIP(BinaryReader reader)
        {
            byte[] bytes = reader.ReadBytes(4);
            if (bytes.Length != 4)
            {
                throw new EndOfStreamException();
            }
            return new IPAddress(bytes);
        }

        /// <summary>
        /// The NetworkSettings record: flags (bit 0: DHCP), subnet mask, default gateway, DNS server, domain name.
        /// </summary>
        public static byte[] NetworkSettings(bool dhcp, IPAddress subnetMask, IPAddress defaultGateway, IPAddress dnsServer, string domainName)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write((byte)(dhcp ? 1 : 0));
            WriteIP(writer, subnetMask);
            WriteIP(writer, defaultGateway);
            WriteIP(writer, dnsServer);
            WriteString(writer, domainName);
            return stream.ToArray();
        }

        /// <summary>
        /// The Credentials record: user name and password.
        /// </summary>
        public static byte[] Credentials(string userName, string password)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            WriteString(writer, userName);
            WriteString(writer, password);
            return stream.ToArray();
        }

        /// <summary>
        /// A MAC address "00:d0:24:01:02:03" as its six bytes, and back.
        /// </summary>
        public static byte[] MacBytes(string mac)
        {
            string[] parts = mac.Split(':', '-');
            byte[] bytes = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                bytes[i] = Convert.ToByte(parts[i], 16);
            }
            return bytes;
        }

        public static string MacString(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace('-', ':').ToLowerInvariant();
        }
    }
}
