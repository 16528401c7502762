/*
 * Builds and decodes discovery packets. The four-argument constructor first adds up the exact byte
 * size from the command, error code and records, allocates the buffer once, then fills it through
 * a BinaryWriter; GetBuffer returns those bytes for sending. The static helpers encode and decode
 * the shared field forms: base-128 VarInts, four-byte IPv4 addresses and VarInt-prefixed UTF-8
 * strings. Record and reply parsing call them with their own readers and writers.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.InSight.Net.Internal
{
  // CogNamerPacket represents one Network Discovery packet. 
  // 
  // A packet consists of several fields, with preceding block size fields as needed:
  //   Magic<int>
  //   Protocol version<byte> = 4
  //   Flags<byte>
  //   Command<VarInt>
  //   Error Code<VarInt>
  //   Record data length<VarInt>
  //   Record list:
  //     Record[n]
  //       Type<VarInt>
  //       Length<VarInt>
  //       Value<byte[...]>

  internal class CogNamerPacket
  {
    // Values for protocol version and magic fields:
    const int AVNAMER_PROTO_VERSION = 4;
    /// <summary>
    /// Holds the bytes C, G, N, M, lowest first; BinaryWriter writes little-endian, so the packet
    /// starts with them in that order.
    /// </summary>
    const int AVNAMER_MAGIC = 'C' | ('G' << 8) | ('N' << 16) | ('M' << 24);

    private readonly byte[] mBuffer;

    public CogNamerPacket()
    { }

    // constructor for building a packet to send
    [SuppressMessage( "Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification="mBuffer is disposed elsewhere." )]
    public CogNamerPacket( int command, byte flags, int errorCode, CogNamerRecordList records )
    {
      int dataLen = 0;
      if( records!=null ) {
        for( int i=0;i<records.Count;i++ ) 
        {
          int recLen = records[i].Length;
          // Counts one byte for each record's type, then its VarInt length and its data; a
          // 200-byte record adds 1 + 2 + 200 = 203.
          dataLen += 1 + GetVarIntLen(recLen) + recLen;
        }
      }
      // The 6 is four magic bytes plus the version and flags bytes; command 2, error code 0 and
      // that one record give 6 + 1 + 1 + 2 + 203 = 213.
      int len = 6 + GetVarIntLen(command) + GetVarIntLen(errorCode) + GetVarIntLen(dataLen) + dataLen;
      mBuffer = new byte[len];

      // A MemoryStream over a fixed array cannot grow, so the writes below must match the computed
      // length exactly.
      BinaryWriter bw = new BinaryWriter(new MemoryStream(mBuffer));
      bw.Write(AVNAMER_MAGIC);
      bw.Write((byte)(AVNAMER_PROTO_VERSION));
      bw.Write((byte)(flags));

      WriteVarInt(bw,command);
      WriteVarInt(bw,errorCode);

      WriteVarInt(bw,dataLen);
      if( records!=null ) 
      {
        for( int i=0;i<records.Count;i++ ) 
        {
          // write record type, length and data
          records[i].Write( bw );
        }
      }
    }

    internal byte[] GetBuffer()
    { return mBuffer; }

    //--------------------------

    internal static int ReadVarInt( BinaryReader br )
    {
      byte b;
      int val = 0;
      int shift = 0;
      do
      {
        b = br.ReadByte();
        // Each byte carries seven bits, lowest group first, and a set high bit means another byte
        // follows: 0xAC 0x02 gives 0x2C | (2 << 7) = 300.
        val |= (int)(b&0x7f) << shift;
        shift += 7;
      } while((b&0x80)!=0);
      return val;
    }

    internal static void WriteVarInt( BinaryWriter bw, int value )
    {
      while( value>=0x80 )
      {
        bw.Write((byte)((value&0x7f) | 0x80));
        value >>= 7;
      }
      bw.Write((byte)value);
    }

    internal static int GetVarIntLen( int val )
    {
      if( val < 128 ) return 1;
      if( val < (128*128) ) return 2;
      if( val < (128*128*128) ) return 3;
      if( val < (128*128*128*128) ) return 4;
      return 5;
    }

    //--------

    internal static IPAddress ReadIP( BinaryReader br )
    {
      // The first byte read becomes the top byte of the value, which IPAddress(long) places as the
      // last octet, so the wire holds the octets in reverse, the same order WriteIP writes them.
      long ipAddress = ((((uint)br.ReadByte()) << 24) | (((uint)br.ReadByte()) << 16) | (((uint)br.ReadByte()) << 8) | br.ReadByte()) &0xffffffffL;
      return new IPAddress( ipAddress );
    }

    internal static void WriteIP( BinaryWriter bw, IPAddress ip )
    {
      byte[] octets = ip.GetAddressBytes();
      for( int i=3;i>=0; i-- )
      {
        bw.Write( octets[i] );
      }
    }

    //--------

    internal static string ReadString( BinaryReader br )
    {
      int strlen = ReadVarInt(br);
      // Refuses a negative prefix or one larger than the bytes left in the stream, before any
      // bytes are read.
      if( strlen < 0 || strlen > br.BaseStream.Length - br.BaseStream.Position )
      {
        throw new EndOfStreamException();
      }
      return ReadString( br,strlen );
    }

    internal static int GetStringLength( string s )
    {
      int strlen = Encoding.UTF8.GetByteCount(s);
      return strlen + GetVarIntLen(strlen);
    }

    internal static string ReadString( BinaryReader br, int len )
    {
      byte[] utf8data = br.ReadBytes( len );
      return Encoding.UTF8.GetString( utf8data, 0, len );
    }

    internal static void WriteString( BinaryWriter bw, string s )
    {
      int strlen = Encoding.UTF8.GetByteCount(s);
      WriteVarInt( bw, strlen );
      bw.Write( Encoding.UTF8.GetBytes(s) );
    }
  }
}
