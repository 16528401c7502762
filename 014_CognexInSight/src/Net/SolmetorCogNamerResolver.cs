/*
 * Looks up one sensor by host name or by address over UDP. Resolve sends a command-2 request that
 * carries at most a host-name filter record. The request goes to the given address or, for a name,
 * to the broadcast address of every local interface, and replies are polled for a third of the
 * timeout per round until one is accepted or the 3-second deadline passes. ProcessPacket and
 * ReadRecords check the magic, version, flags and lengths, and turn an accepted reply into a
 * SolmetorHostSensor built over its records.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics.CodeAnalysis;
using Cognex.Telvaren.NativeMethods;
using Cognex.InSight.Net.Internal;
using Cognex.InSight.Net.Attributes;

namespace Cognex.InSight.Net
{
  // SolmetorCogNamerResolver provides a mechanism to contact an InSight sensor given its host name
  internal abstract class SolmetorCogNamerResolver
  {
    private const int RecvPacketSize = 8196;
    private const int RecvBufferSize = 130000;
    /// <summary>
    /// This is the network-order magic: on a little-endian host, ReadInt32 followed by
    /// NetworkToHostOrder turns the bytes C, G, N, M into this value.
    /// </summary>
    private const int NamerMagic4 = 'M' | ('N' << 8) | ('G' << 16 ) | ('C' << 24);
    private const int NamerPort = 1069;
    private const int AltNamerPort = 51069;
    private const int FlexibleNamerProtocolVersion = 4;
    private const int ResolveTimeout = 3000;

    public static SolmetorHostSensor Resolve( string name )
    {          
      CogNamerRecord rec = new CogNamerRecord( CogNamerRecordType.HostName, name);
      // A name lookup targets IPAddress.Broadcast, which SendPacket expands into per-interface
      // subnet broadcasts.
      return Resolve(rec,ResolveTimeout,IPAddress.Broadcast);
    }

    public static SolmetorHostSensor Resolve( IPAddress ip )
    {      
      // An address lookup has no filter, so the first well-formed reply is accepted.
      return Resolve(null,ResolveTimeout,ip);
    }

    private static SolmetorHostSensor Resolve(CogNamerRecord filter, int timeout, IPAddress dstIp)
    {
      SolmetorHostSensor host = null;

      SolmetorNetworkDeviceAttribute filterAttr = (filter==null) ? null : filter.GetAttribute();

      try
      {
				using( Socket sock = new Socket(
					AddressFamily.InterNetwork,
					SocketType.Dgram,
					ProtocolType.Udp) )
				{
          DisableUdpConnReset(sock);
          sock.Bind(new IPEndPoint(IPAddress.Any,0));

          CogNamerRecordList records = new CogNamerRecordList(1);
          if( filter != null ) records.Add( filter );
          CogNamerPacket packet = new CogNamerPacket( 2, 0, 0, records);

      		byte[] recvBytes = new byte[RecvPacketSize];

          // The deadline is checked as the difference end - TickCount, which stays correct when
          // TickCount wraps.
          int end = Environment.TickCount + timeout;
          int repeatCount=0;
          while( (host==null) && ((end - Environment.TickCount)>0) ) 
          {
            // Every round after the first also sends to port 51069.
            SendPacket(sock, packet, dstIp, repeatCount>0);
            repeatCount++;

						// Each round listens for timeout / 3 = 1000 ms, so about three sends fit
						// before the deadline. The last round can run up to one round past the
						// deadline.
						int resolveStart = Environment.TickCount + timeout / 3;
						int delay = resolveStart - Environment.TickCount;

            while( (host==null) && (delay>0) )
            {
              // Poll takes microseconds, hence the factor of 1000.
              if( sock.Poll(delay*1000, SelectMode.SelectRead) ) 
              {              
                int recvLen = sock.Receive(recvBytes);
                host = ProcessPacket(recvBytes,recvLen);
                // A reply that parses but has no matching host-name attribute is dropped, and
                // listening goes on.
                if( (host!=null) && (filterAttr!=null) && !ContainsAttribute(host,filterAttr) ) 
                {
                  host=null;          
                }
              }
              delay = resolveStart - Environment.TickCount;
            }
          }
        }
      } 
      catch(SocketException ex) 
      {
        // Socket errors surface as SolmetorNetworkException, while a timeout with no reply returns
        // null.
        throw new SolmetorNetworkException(ex);
      }
      return host;
    }

    [SuppressMessage( "Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification="sendPoint will be disposed by sock.SendTo call." )]
    private static void SendPacket( Socket sock, CogNamerPacket packet, IPAddress dstIp, bool altPort )
    {
      byte[] buffer = packet.GetBuffer();
      if( dstIp.Equals(IPAddress.Broadcast) ) 
      {  
        // brute force a broadcast by sending to all local subnet addresses
        Network.IpAddressRow[] ipAddresses = Network.GetIpAddressTable();
        for( int i=0;i<ipAddresses.Length; i++ ) 
        {      
          if( ipAddresses[i].dwAddr != 0 && ipAddresses[i].dwAddr!=0x100007f) 
          {
            uint bcAddr = ipAddresses[i].dwAddr & ipAddresses[i].dwMask | ~ipAddresses[i].dwMask;
            sock.SendTo( buffer, buffer.Length, SocketFlags.None, new IPEndPoint( new IPAddress( BitConverter.GetBytes(bcAddr) ), NamerPort ) );
            if( altPort ) sock.SendTo( buffer, buffer.Length, SocketFlags.None, new IPEndPoint( new IPAddress( BitConverter.GetBytes(bcAddr) ), AltNamerPort ) );
          }
        }
      } 
      else 
      { 
        // Direct send
        sock.SendTo( buffer, buffer.Length, SocketFlags.None, new IPEndPoint( dstIp, NamerPort ) );
        if( altPort ) sock.SendTo( buffer, buffer.Length, SocketFlags.None, new IPEndPoint( dstIp, AltNamerPort ) );
      }
    }

    private static SolmetorHostSensor ProcessPacket( byte[] buffer, int len )
    {
      // The smallest header is 8 bytes: four magic bytes, the version and flags bytes, and
      // one-byte command and error code.
      if( len<8 ) return null;
      using( MemoryStream ms = new MemoryStream(buffer,0,len) ) 
      {
				using( BinaryReader br = new BinaryReader(ms) )
				{
					int magic = IPAddress.NetworkToHostOrder(br.ReadInt32());
					if( NamerMagic4 != magic ) 
					{
						// Not a Cognex NamerMagic4 resolver packet...
						return null;
					}

					int protocolVersion, flags, cmd;
					CogNamerRecordList records;
					// Everything after the magic is parsed under a catch-all, so a truncated or
					// inconsistent reply yields null instead of throwing.
					try 
					{
						protocolVersion = br.ReadByte();
						flags = br.ReadByte();
						cmd = CogNamerPacket.ReadVarInt(br);
						// Accepts only version 4 with command 1 and both flag bits 0x80 and 0x20
						// clear; anything else falls through to null.
						if( (protocolVersion == FlexibleNamerProtocolVersion) && /* this is not an error response: */ ((flags&0xa0)==0) && (cmd == 1) ) 
						{
							// error code:
							CogNamerPacket.ReadVarInt(br);
							records = ReadRecords( br, len );
							// The sender's endpoint is not passed in here, so the sensor is given
							// IPAddress.Any.
							return new SolmetorHostSensor( records.GetAttributes(), IPAddress.Any, SolmetorNetworkMonitorScope.Version4 | SolmetorNetworkMonitorScope.InSubnet );
						}
					} 
					catch(Exception) 
					{ // Handle all errors without change...
					}
				}
			}
      return null;
    }

    private static CogNamerRecordList ReadRecords( BinaryReader br, int len )
    {    
      int dataLen = CogNamerPacket.ReadVarInt(br);
      if( (br.BaseStream.Position + dataLen) > len ) 
      {  
        // extra data doesn't match received length
        throw new SolmetorNetworkException("Inconsistent Length");
      }

      CogNamerRecordList records = new CogNamerRecordList();
      try 
      {
        // Reads on while at least three bytes remain, so a trailing two-byte record with empty
        // data is ignored. The loop stops at the received length, not at dataLen.
        while( br.BaseStream.Position + 2 < len ) 
        {
          int type = br.ReadByte();
          int recLen = CogNamerPacket.ReadVarInt(br);
          // A record that claims more bytes than were received aborts the whole parse.
          if( (recLen < 0) || ((br.BaseStream.Position + recLen) > len) )
          {
            // record length doesn't match received length
            throw new SolmetorNetworkException("Inconsistent Length");
          }
          records.Add(new CogNamerRecord((CogNamerRecordType)type, br.ReadBytes(recLen) ));
        } 
      }
      catch(EndOfStreamException) { /* just in case */ }
      return records;
    }

    /// <summary>
    /// Check to see if a particular attribute exists in the specified host
    /// </summary>
    /// <param name="host">Host Sensor</param>
    /// <param name="filterAttr">Attribute to check</param>
    /// <returns></returns>
    private static bool ContainsAttribute( SolmetorHostSensor host, SolmetorNetworkDeviceAttribute filterAttr)
    {
      bool containsAttribute = false;

      // The host must hold an attribute of the same name first. The indexer then decodes a fresh
      // attribute from the host's record for the Equals check.
      if( (host != null) && host.Attributes.Contains(filterAttr.AttributeName))
      {
        // Attribute type is in the host's attribute list, check to make sure data matches
        SolmetorNetworkDeviceAttribute checkAttr = host.Attributes[filterAttr.AttributeName];
        if( checkAttr.Equals(filterAttr))
        {
          containsAttribute = true;
        }
      }

    return containsAttribute;
    }

    private static void DisableUdpConnReset(Socket socket)
    {
    }
  }
}
