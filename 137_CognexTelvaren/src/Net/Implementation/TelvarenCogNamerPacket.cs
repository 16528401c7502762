using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Net.Implementation.Attributes;

namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// Provides the Serialization and Deserialization method of packets
    /// for Cognex Network Device/NameServer Protocol.
    /// 
    /// VarInt encoding is used for protocol fields and lengths in attribute fields.
    /// </summary>
    [CLSCompliant(false)]
    public class TelvarenCogNamerPacket 
    {
        // version prefix of cognex network device/nameserver protocol
        private const int AVNAMER_PROTO_VERSION = 4;

        // magic header of cognex network device/nameserver protocol
        private const int AVNAMER_MAGIC = 0x4d4e4743;   // 'CGNM' in ascii, written little-endian

        // buffer that holds the serialized packet
        private readonly byte[] _buffer;


        /// <summary>
        /// Deserialization constructor
        /// </summary>
        public TelvarenCogNamerPacket()
        {
        }


        /// <summary>
        /// Initializes an AVNamer Packet suitable for creation using the passed command code, and filled with
        /// the provided attribute fields.
        /// </summary>
        /// <param name="command">Command to be packeted</param>
        /// <param name="flags">Low byte minimum magic is protocol specific 
        ///         other flags might be something like EncodingType</param>
        /// <param name="errorCode">special field for the use of only NAK packets - could be 
        ///         either CogNamerError or a TelnetError</param>
        /// <param name="records">List of records to be serialized into Command.  Could be either attributes
        ///         Attributes if Command in CogNamerCommand Enum else it
        ///         could be login or data records.</param>
        public TelvarenCogNamerPacket(int command, byte flags, int errorCode, TelvarenCogNamerRecordList records)
        {
            // Record sizes are summed first because the buffer is allocated at its exact final
            // size and cannot grow later.
            int recordLength = 0;

            // gather the length of records
            if (records != null)
            {
                for (int x = 0; x < records.Count; x++)
                {
                    int rlen = records[x].Length;
                    // Each record costs one type byte, then the VarInt of its length, then the
                    // data. A 300-byte record costs 1 + 2 + 300 = 303. The single type byte holds
                    // only while the record type is below 128.
                    recordLength += 1 + GetVarIntLen(rlen) + rlen;
                }
            }
            // Calculate the buffer size needed for the packed command    
            int bufLength =
                6 +                             // AVNamer magic + command version + flags
                GetVarIntLen(command) +         // command enum
                GetVarIntLen(errorCode) +       // error code - only if NAK is specified as command
                GetVarIntLen(recordLength) +   // size of total buffer
                recordLength;                   // date solely from records

            // Allocate buffer for command
            _buffer = new byte[bufLength];

            // Create a binarywriter to write the data to the buffer
            MemoryStream ms = new MemoryStream(_buffer);
            // The MemoryStream wraps the fixed array and is not expandable, so writing more than
            // bufLength throws NotSupportedException. The fixed 6 bytes are 4 for the magic, 1 for
            // the version and 1 for the flags. For command 5, error code 0 and no records, the
            // size is 6 + 1 + 1 + 1 = 9 bytes.
            BinaryWriter bw = new BinaryWriter(ms);

            //---------------------------
            // COMMAND.magic
            bw.Write(AVNAMER_MAGIC);

            //---------------------------
            // COMMAND.cmdVersion
            bw.Write((byte) AVNAMER_PROTO_VERSION);

            //---------------------------
            // COMMAND.flags
            bw.Write(flags);

            //---------------------------
            // COMMAND.command
            WriteVarInt(bw, command);

            //---------------------------
            // COMMAND.errorCode
            WriteVarInt(bw, errorCode);

            //---------------------------
            // COMMAND.totalLen
            WriteVarInt(bw, recordLength);

            //---------------------------
            // COMMAND.records
            if (records != null)
            {
                // Records are written in list order. Each must write exactly the byte count
                // tallied above.
                for (int x = 0; x < records.Count; x++)
                {
                    records[x].Write(bw);
                }
            }
        }

        /// <summary>
        /// Returns the buffer holding the serialized packet.
        /// </summary>
        public byte[] GetBuffer()
        {
            // This is the internal array itself, so changes to it change the packet. It is null
            // for a packet made with the parameterless constructor.
            return _buffer;
        }

        //========================================================================//
        // Static utilities          
        //========================================================================//

        /// <summary>
        /// Read Var-Length Integer
        /// 
        /// Encoding is for every byte is that the high bit is a continuation flag
        /// and the remaining 7 bits is actual integer.  
        ///  
        /// e.g.  0x81 0x03 evaluates to:
        /// 0x1000 0001     low 7 bits is 1         high bit means continue
        /// 0x0000 0011     low 7 bits is 3         high bit 
        /// 
        /// Value read = 3 << 7 | 1 == 385
        /// </summary>
        public static int ReadVarInt(BinaryReader br)
        {
            int val = 0;
            int shift = 0;
            byte b;

            // The first byte carries the lowest 7 bits. Each following byte is shifted 7 bits
            // further.
            do
            {
                // Shifts of 0, 7, 14, 21 and 28 allow at most five bytes. A sixth continuation
                // throws.
                if (shift > 28)
                    throw new InvalidDataException("VarInt is longer than 5 bytes.");
                // Throws EndOfStreamException if the stream ends in the middle of a value.
                b = br.ReadByte();
                // On the fifth byte only the low 4 bits fit in an int. Higher bits are shifted
                // out, and the result can turn negative.
                val |= (b & 0x7F) << shift;
                shift += 7;
            } while ((b & 0x80) != 0);

            return val;
        }


        /// <summary>
        /// Writes the integer using VarInt encoding.
        /// </summary>
        /// <param name="bw">Writer</param>
        /// <param name="value">Value</param>
        public static void WriteVarInt(BinaryWriter bw, int value)
        {
            // Emits 7 bits per byte, with the high bit set while more bytes follow. For example,
            // 300 becomes 0xAC 0x02. Values are expected to be non-negative.
            for (; value >= 128; value >>= 7)
                bw.Write(unchecked((byte)(value | 0x80)));

            // The last byte has its high bit clear, which ends the value.
            bw.Write(unchecked((byte)value));
        }

        /// <summary>
        /// Returns the encoded length of an integer using VarInt encoding.
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static int GetVarIntLen(int val)
        {
            // This must agree with the byte count of WriteVarInt, because packet buffers are sized
            // from it. A negative value gives 1, matching the single byte WriteVarInt writes for
            // it.
            if (val < ( 1  <<  7))  return 1;    
            if (val < ( 1  << 14))  return 2;    
            if (val < ( 1  << 21))  return 3;    
            if (val < ( 1  << 28))  return 4;            
                                    // Values of 2^28 and above take five bytes.
                                    return 5;    
        }


        /// <summary>
        /// Reads the IP address in Big-Endian format.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static System.Net.IPAddress ReadIP(BinaryReader br)
        {
            // The first wire byte becomes the top byte of the value. The mask drops the sign
            // extension that the int shift of the first byte can produce.
            long ip = ( (br.ReadByte() << 24) |
							 (br.ReadByte() << 16) |
							 (br.ReadByte() << 8)  |
							  br.ReadByte() ) & 0xFFFFFFFFL;

            return new System.Net.IPAddress( ip );
        }

  
        /// <summary>
        /// Writes the IP address in Big-Endian format.
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="ip"></param>
        public static void WriteIP(BinaryWriter bw, System.Net.IPAddress ip)
        {
            // Expects an IPv4 address. Exactly four bytes are written, last octet first, so ReadIP
            // returns the original address.
            byte[] ad = ip.GetAddressBytes();
            for (int i = 3; i>= 0; i--)
            {
                bw.Write( ad[i] );
            }
        }

       
        /// <summary>
        /// Reads a string preceded by a VarInt.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static string ReadString(BinaryReader br)
        {
            // The prefix counts UTF-8 bytes, not characters.
            int strLen = ReadVarInt(br);
            return ReadString(br, strLen);
        }   

         /// <summary>
        /// Returns the number of bytes required to write the string preceded by a VarInt.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static int GetStringLength(string s)
        {
            // For example, "é" is 2 UTF-8 bytes plus a 1-byte prefix, giving 3.
            int len = Encoding.UTF8.GetByteCount(s);
            return len + GetVarIntLen(len);
        }


        /// <summary>
        /// Reads a string of specified length.
        /// </summary>
        /// <param name="br"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static string ReadString(BinaryReader br, int len)
        {
            if (len < 0)
                throw new InvalidDataException("String length is negative.");
            // ReadBytes returns a short array at end of stream instead of throwing, so the length
            // is checked here.
            byte[] buf = br.ReadBytes(len);
            if (buf.Length < len)
                throw new EndOfStreamException("String length exceeds the available data.");
            return Encoding.UTF8.GetString(buf, 0, buf.Length);
        }

        /// <summary>
        /// Writes a string preceded by a VarInt.
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="s"></param>
        public static void WriteString(BinaryWriter bw, string s)
        {
            // The prefix is the UTF-8 byte count, matching GetStringLength. A null string throws
            // ArgumentNullException.
            int len = Encoding.UTF8.GetByteCount(s);

            WriteVarInt(bw, len);
            bw.Write(Encoding.UTF8.GetBytes(s));
        }


        /// <summary>
        /// Writes an array of bytes preceded by a VarInt
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="s"></param>
        public static void WriteString(BinaryWriter bw, byte[] s)
        {           
            // Raw bytes get the same VarInt prefix, so ReadString reads them back as UTF-8 text.
            int len = s.Length;
            WriteVarInt(bw, len);
            bw.Write(s);
        }
    }
}
