/*
 * Builds and parses the binary packets of a device-naming protocol. A packet is a four-byte magic
 * number, a version byte and a flags byte. Variable-length integers for the command, the error
 * code and the total record length follow, then the records, each a type code, a length and raw
 * bytes. The static helpers supply the base-128 integer, reversed-octet IPv4 and length-prefixed
 * UTF-8 string encodings that callers use with BinaryReader and BinaryWriter.
 * TelvarenCogNamerRecordList collects records, looks them up by type and exposes them as device
 * attributes through a provider that reads the live list.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Cognex.Telvaren.Net.Implementation.Attributes;

namespace Cognex.Telvaren.Net.Implementation
{
    [CLSCompliant(false)]
    public class TelvarenCogNamerPacket
    {
        private const int AVNAMER_PROTO_VERSION = 4;
        /// <summary>
        /// BinaryWriter writes this int little-endian, so its lowest byte goes first on the wire.
        /// </summary>
        private const int AVNAMER_MAGIC = 0x4D4E4743; // "CGNM"

        /// <summary>
        /// Holds the exactly sized serialized packet; it stays null when the parameterless
        /// constructor is used, so GetBuffer then returns null.
        /// </summary>
        private readonly byte[] _buffer;

        public TelvarenCogNamerPacket()
        {
        }

        /// <summary>
        /// The total size is computed before anything is written, because a MemoryStream over a
        /// fixed array cannot grow and throws NotSupportedException if writes run past it. A null
        /// record list gives a record length of 0 and no records: command 5 with error 0 yields 6 +
        /// 1 + 1 + 1 = 9 bytes.
        /// </summary>
        public TelvarenCogNamerPacket(int command, byte flags, int errorCode, TelvarenCogNamerRecordList records)
        {
            // compute records length
            int recordsLength = 0;
            if (records != null)
            {
                for (int i = 0; i < records.Count; i++)
                {
                    int recordLen = records[i].Length;
                    // Counts one byte for the type code, then the length prefix and the data,
                    // matching what the record's Write emits; 200 data bytes take 1 + 2 + 200 =
                    // 203.
                    recordsLength += 1 + GetVarIntLen(recordLen) + recordLen;
                }
            }

            // Create packet buffer
            const int FIXED_SIZE = 6; // Magic (4) + version (1) + flags (1)
            int packetSize = FIXED_SIZE + GetVarIntLen(command) + GetVarIntLen(errorCode) + GetVarIntLen(recordsLength) + recordsLength;
            _buffer = new byte[packetSize];
            var bw = new BinaryWriter(new MemoryStream(_buffer));

            // Serialize packet
            bw.Write(AVNAMER_MAGIC);
            bw.Write((byte) AVNAMER_PROTO_VERSION);
            bw.Write(flags);
            // The fields go out in the same order the size formula counts them, so the buffer ends
            // up exactly full.
            WriteVarInt(bw, command);
            WriteVarInt(bw, errorCode);
            WriteVarInt(bw, recordsLength);
            if (records != null)
            {
                for (int i = 0; i < records.Count; i++)
                {
                    records[i].Write(bw);
                }
            }
        }

        /// <summary>
        /// Returns the internal array itself, so changes made by the caller alter the packet.
        /// </summary>
        public byte[] GetBuffer()
        {
            return _buffer;
        }

        /// <summary>
        /// Rebuilds the value seven bits per byte, lowest group first, while the high bit marks
        /// that another byte follows. For example, 0xAC 0x02 gives 44 + (2 &lt;&lt; 7) = 300.
        /// ReadByte throws EndOfStreamException if the stream ends inside a number.
        /// </summary>
        public static int ReadVarInt(BinaryReader br)
        {
            byte value;
            int ret = 0, shift = 0;
            do
            {
                value = br.ReadByte();
                ret |= (value & 0x7F) << shift;
                shift += 7;
            } while ((value & 0x80) != 0);

            return ret;
        }

        /// <summary>
        /// Emits the low seven bits with the continuation bit set while the value is 128 or more;
        /// the byte cast keeps the low eight bits. For example, 300 becomes 0xAC then 0x02.
        /// </summary>
        public static void WriteVarInt(BinaryWriter bw, int value)
        {
            while (value >= 0x80)
            {
                bw.Write((byte)(value | 0x80));
                value >>= 7;
            }

            bw.Write((byte)value);
        }

        /// <summary>
        /// Gives the byte count WriteVarInt produces for a non-negative value, with limits of 2^7,
        /// 2^14, 2^21 and 2^28; 300 needs 2 bytes and int.MaxValue needs 5.
        /// </summary>
        public static int GetVarIntLen(int val)
        {
            if (val < 0x80)
                return 1;
            if (val < 0x4000)
                return 2;
            if (val < 0x200000)
                return 3;
            if (val < 0x10000000)
                return 4;
            return 5;
        }

        /// <summary>
        /// The first wire byte becomes the high byte of the long, and IPAddress(long) takes the
        /// lowest byte as the first octet, so the wire carries octets last to first. For example,
        /// bytes 10, 1, 168, 192 read as 192.168.1.10. The mask keeps the value positive when the
        /// first byte is 128 or more, since that shift makes the int negative.
        /// </summary>
        public static IPAddress ReadIP(BinaryReader br)
        {
            long ip = (br.ReadByte() << 24 | br.ReadByte() << 16 | br.ReadByte() << 8 | br.ReadByte()) & 0xffffffffL;
            return new IPAddress(ip);
        }

        /// <summary>
        /// Mirrors ReadIP by writing the fourth octet first; it reads four address bytes, so it
        /// expects an IPv4 address.
        /// </summary>
        public static void WriteIP(BinaryWriter bw, IPAddress ip)
        {
            byte[] addr = ip.GetAddressBytes();
            for (int i = 3; i >= 0; i--)
            {
                bw.Write(addr[i]);
            }
        }

        public static string ReadString(BinaryReader br)
        {
            int len = ReadVarInt(br);
            return ReadString(br, len);
        }

        /// <summary>
        /// Gives the size WriteString produces: the UTF-8 byte count plus its own prefix, so "abc"
        /// takes 4 bytes and a character such as é counts as two.
        /// </summary>
        public static int GetStringLength(string s)
        {
            int bytesCount = Encoding.UTF8.GetByteCount(s);
            return bytesCount + GetVarIntLen(bytesCount);
        }

        public static string ReadString(BinaryReader br, int len)
        {
            byte[] bytes = br.ReadBytes(len);
            return Encoding.UTF8.GetString(bytes, 0, len);
        }

        /// <summary>
        /// The prefix is the UTF-8 byte count, not the character count, so ReadString reads back
        /// exactly the bytes written here.
        /// </summary>
        public static void WriteString(BinaryWriter bw, string s)
        {
            int bytesCount = Encoding.UTF8.GetByteCount(s);
            WriteVarInt(bw, bytesCount);
            bw.Write(Encoding.UTF8.GetBytes(s));
        }

        /// <summary>
        /// Uses the same prefix-and-bytes layout for data that is already encoded.
        /// </summary>
        public static void WriteString(BinaryWriter bw, byte[] s)
        {
            int bytesCount = s.Length;
            WriteVarInt(bw, bytesCount);
            bw.Write(s);
        }
    }

    /// <summary>
    /// Carries the command and the device a received packet refers to, as handed to PacketReceived
    /// handlers.
    /// </summary>
    [CLSCompliant(false)]
    public class TelvarenCogNamerPacketEventArgs : EventArgs
    {
        private readonly TelvarenCogNamerCommand _cmd;
        private readonly TelvarenCogNamerDevice _device;

        public TelvarenCogNamerPacketEventArgs(TelvarenCogNamerCommand cmd, TelvarenCogNamerDevice device)
        {
            _cmd = cmd;
            _device = device;
        }

        public TelvarenCogNamerCommand Command
        {
            get { return _cmd; }
        }

        public TelvarenCogNamerDevice Device
        {
            get { return _device; }
        }
    }

    /// <summary>
    /// Pairs a type code with raw bytes; the string constructor stores the text as UTF-8.
    /// </summary>
    public class TelvarenCogNamerRecord
    {
        private readonly TelvarenCogNamerAttributeType _type;
        private readonly byte[] _data;

        public TelvarenCogNamerRecord(TelvarenCogNamerAttributeType type, byte[] data)
        {
            _type = type;
            _data = data;
        }

        public TelvarenCogNamerRecord(TelvarenCogNamerAttributeType type, string data)
        {
            _type = type;
            _data = Encoding.UTF8.GetBytes(data);
        }

        /// <summary>
        /// Type codes of 32 and above mark attribute records; lower codes do not.
        /// </summary>
        public bool IsAttributeRecord
        {
            get { return ((int)_type >= 32); }
        }

        public TelvarenCogNamerAttributeType RecordType
        {
            get { return _type; }
        }

        public byte[] Data
        {
            get { return _data; }
        }

        public int Length
        {
            get { return _data.Length; }
        }

        public string GetString()
        {
            return Encoding.UTF8.GetString(_data, 0, _data.Length);
        }

        /// <summary>
        /// Writes the record as a variable-length type code, a variable-length byte count and the
        /// data.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            TelvarenCogNamerPacket.WriteVarInt(bw, (int)_type);
            TelvarenCogNamerPacket.WriteVarInt(bw, _data.Length);
            bw.Write(_data);
        }
    }

    [CLSCompliant(false)]
    public class TelvarenCogNamerRecordList : System.Collections.Generic.List<TelvarenCogNamerRecord>
    {
        public TelvarenCogNamerRecordList()
        {
        }

        public TelvarenCogNamerRecordList(int size)
            : base(size)
        {
        }

        /// <summary>
        /// Scans the list in order and returns the first record of the type, so duplicates after it
        /// are never found; it returns null when none matches.
        /// </summary>
        public TelvarenCogNamerRecord FindRecord(TelvarenCogNamerAttributeType type)
        {
            foreach (TelvarenCogNamerRecord record in this)
            {
                if (record.RecordType == type)
                {
                    return record;
                }
            }

            return null;
        }

        /// <summary>
        /// Both Add overloads return the new record so callers can keep a reference to it.
        /// </summary>
        public TelvarenCogNamerRecord Add(TelvarenCogNamerAttributeType type, byte[] data)
        {
            TelvarenCogNamerRecord record = new TelvarenCogNamerRecord(type, data);
            Add(record);
            return record;
        }

        public TelvarenCogNamerRecord Add(TelvarenCogNamerAttributeType type, string data)
        {
            TelvarenCogNamerRecord record = new TelvarenCogNamerRecord(type, data);
            Add(record);
            return record;
        }

        /// <summary>
        /// The provider wraps this list itself, so records added later show through it.
        /// </summary>
        public INetworkDeviceAttributeProvider GetAttributes()
        {
            return new RecordListAttributeProvider(this);
        }

        public TelvarenNetworkDeviceAttribute GetAttribute(TelvarenCogNamerAttributeType type)
        {
            TelvarenCogNamerRecord record = FindRecord(type);
            if (record != null)
            {
                return TelvarenNetworkDeviceAttribute.FromRecord(record);
            }
            return null;
        }

        /// <summary>
        /// The indexer and Contains go through FindRecord, while Count and enumeration cover every
        /// record, including those with codes below 32, each converted through FromRecord.
        /// </summary>
        private class RecordListAttributeProvider : INetworkDeviceAttributeProvider
        {
            private readonly TelvarenCogNamerRecordList _records;

            public RecordListAttributeProvider(TelvarenCogNamerRecordList records)
            {
                _records = records;
            }

            public TelvarenNetworkDeviceAttribute this[TelvarenCogNamerAttributeType type]
            {
                get
                {
                    TelvarenCogNamerRecord record = _records.FindRecord(type);
                    if (record != null)
                    {
                        return TelvarenNetworkDeviceAttribute.FromRecord(record);
                    }
                    return null;
                }
            }

            public bool Contains(TelvarenCogNamerAttributeType type)
            {
                TelvarenCogNamerRecord record = _records.FindRecord(type);
                return (record != null);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return new AttributeEnumerator(_records);
            }

            public int Count
            {
                get { return _records.Count; }
            }

            public System.Collections.Generic.IEnumerator<TelvarenNetworkDeviceAttribute> GetEnumerator()
            {
                return new AttributeEnumerator(_records);
            }

            /// <summary>
            /// Converts the current record on each read of Current instead of caching it; changing
            /// the list while enumerating makes MoveNext throw InvalidOperationException.
            /// </summary>
            private class AttributeEnumerator : System.Collections.Generic.IEnumerator<TelvarenNetworkDeviceAttribute>
            {
                private readonly System.Collections.Generic.IEnumerator<TelvarenCogNamerRecord> _recordEnumerator;

                public AttributeEnumerator(TelvarenCogNamerRecordList records)
                {
                    _recordEnumerator = records.GetEnumerator();
                }

                public TelvarenNetworkDeviceAttribute Current
                {
                    get { return TelvarenNetworkDeviceAttribute.FromRecord(_recordEnumerator.Current); }
                }

                public void Dispose()
                {
                    _recordEnumerator.Dispose();
                }

                object System.Collections.IEnumerator.Current
                {
                    get { return Current; }
                }

                public bool MoveNext()
                {
                    return _recordEnumerator.MoveNext();
                }

                public void Reset()
                {
                    _recordEnumerator.Reset();
                }
            }
        }
    }
}
