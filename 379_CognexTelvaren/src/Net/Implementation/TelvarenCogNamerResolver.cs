/*
 * Looks up one device on the sensor network over UDP by host name or IP address, and returns the
 * first well-formed reply whose attributes match the query, or null once the timeout passes. The
 * public overloads choose a destination address. GetResolveMode turns that address into unicast,
 * local broadcast or per-adapter subnet broadcast, and BindSockets opens the matching sockets. The
 * private Resolve resends the query in rounds and polls every socket with Socket.Select. Each
 * reply goes through ProcessPacket, which checks the header, reads records with ReadRecords and
 * rates reachability with GetScope; all sockets are closed before returning.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Net.Implementation.Attributes;


namespace Cognex.Telvaren.Net.Implementation
{
	public abstract class TelvarenCogNamerResolver
    {
        private enum ResolveMode
        {
            Unicast,
            LocalBroadcast,
            SubnetBroadcast
        }

        /// <summary>
        /// Size of the single receive buffer reused for every datagram read in Resolve.
        /// </summary>
        private const int RecvPacketSize = 8196;
        /// <summary>
        /// Requested kernel receive buffer per socket, so replies arriving from many devices
        /// between Select calls can queue rather than be dropped by the local socket.
        /// </summary>
        private const int RecvBufferSize = 130000;
        private const int NamerMagic4 = 1128746573;
        private const int NamerPort = 1069;
        private const int AltNamerPort = 51069;
        private const int FlexibleNamerProtocolVersion = 4;
        /// <summary>
        /// Total resolve time in milliseconds. Each send round waits a third of it, so a lookup
        /// with no answer makes about three rounds in roughly two seconds.
        /// </summary>
        private const int ResolveTimeout = 2000;

		public static TelvarenCogNamerDevice Resolve(string name)
		{
			return Resolve(name, false);
		}
		/// <summary>
		/// With broadcast true the destination is IPAddress.Broadcast (local broadcast mode); with
		/// false it is IPAddress.Any, which selects subnet broadcast on every adapter rather than
		/// unicast.
		/// </summary>
		public static TelvarenCogNamerDevice Resolve(string name, bool broadcast)
		{
			return Resolve(new TelvarenStringAttribute(TelvarenCogNamerAttributeType.HostName, name), ResolveTimeout, broadcast ? IPAddress.Broadcast : IPAddress.Any);
		}
		/// <summary>
		/// Filters on the IP attribute and sends to that address directly. Passing IPAddress.Any or
		/// IPAddress.Broadcast switches to a broadcast mode through GetResolveMode.
		/// </summary>
		public static TelvarenCogNamerDevice Resolve(IPAddress ip)
		{
			return Resolve(new TelvarenIPAddressAttribute(ip), ResolveTimeout, ip);
		}
		/// <summary>
		/// Returns null if no matching reply arrives before the timeout. A SocketException from
		/// binding, sending or receiving becomes a TelvarenCommunicationException, and the finally
		/// block closes every socket either way.
		/// </summary>
		private static TelvarenCogNamerDevice Resolve(TelvarenNetworkDeviceAttribute filter, int timeout, IPAddress dstIp)
		{
			TelvarenCogNamerDevice host = null;
			ResolveMode mode = GetResolveMode(dstIp);
            Dictionary<Socket, TelvarenNetworkAdapter> sockets = null;
			try
			{
				TelvarenCogNamerProtocolHandler.NamerFlags flags = TelvarenCogNamerProtocolHandler.NamerFlags.None;
				// The Broadcast flag goes into the request header only for local broadcast; subnet
				// broadcast and unicast requests carry no flags.
				if (dstIp.Equals(IPAddress.Broadcast))
					flags = TelvarenCogNamerProtocolHandler.NamerFlags.Broadcast;

                sockets = BindSockets(mode);
                
				// The query carries exactly one record, the filter attribute, and the same packet
				// object is resent every round.
				TelvarenCogNamerRecordList list = new TelvarenCogNamerRecordList(1);
				list.Add(filter.ToRecord());

				TelvarenCogNamerPacket packet = new TelvarenCogNamerPacket(2, (byte) flags, 0, list);

				byte[] recvBuffer = new byte[RecvPacketSize];
                // Deadlines are compared by difference (tStop minus TickCount) so that TickCount
                // wrapping past int.MaxValue does not end the loop early.
                int tStop = Environment.TickCount + timeout;
                int nTries = 0;
                while (host == null && tStop - Environment.TickCount > 0)
                {
                    // BROADCAST / UNICAST: send packet to all sockets
                    foreach (Socket sock in sockets.Keys)
                    {
                        switch (mode)
                        {
                            case ResolveMode.SubnetBroadcast:
                                SendSubnetBroadcast(sockets[sock], sock, packet);
                                break;
                            case ResolveMode.LocalBroadcast:
                                SendLocalBroadcast(sock, packet);
                                break;
                            case ResolveMode.Unicast:
                                // nTries is still 0 on the first round, so only later rounds also
                                // try AltNamerPort. With the 2000 ms timeout, rounds two and three
                                // use both ports.
                                SendUnicast(sock, packet, dstIp, nTries > 0);
                                break;
                        }
                    }
                    nTries++;

                    // Wait for incoming responses
                    int tTries = Environment.TickCount + timeout / 3;
                    // nUsec is a millisecond count; it is multiplied by 1000 below because
                    // Socket.Select takes its timeout in microseconds.
                    int nUsec = tTries - Environment.TickCount;
                    while (host == null && nUsec > 0)
                    {
                        // Create a transient list of all open sockets, since the underlying collection may change
                        // while iterating.
                        List<Socket> sockList = new List<Socket>(sockets.Keys);
                        Socket.Select(sockList, null, null, nUsec * 1000);

                        // After Select, sockList holds only readable sockets. The pass stops at
                        // the first reply that matches the filter.
                        foreach (Socket sock in sockList)
                        {
                            // Every readable socket is drained once per pass. Replies that fail
                            // parsing or the filter are consumed and discarded, and the wait
                            // continues until the round's deadline.
                            int recvLen = sock.Receive(recvBuffer);
                            host = ProcessPacket(sockets[sock], recvBuffer, recvLen, mode);
                            // only include hosts which match the requested filter.
                            // it may have a different hostname, for example.
                            if (host != null && !ContainsAttribute(host, filter))
                            {
                                host = null;
                            }
                            // Stopping at the first match leaves any other queued replies unread;
                            // the sockets are closed in the finally block.
                            if (host != null)
                                break;
                        }

                        nUsec = tTries - Environment.TickCount;
                    }
                }
			}
			catch (SocketException e)
			{
				throw new TelvarenCommunicationException(e);
			}
			finally
			{
				// close extra sockets
                if (sockets != null)
                {
                    // sockets is still null if BindSockets threw, in which case BindSockets has
                    // already closed what it opened.
                    foreach (Socket sock in sockets.Keys)
                    {
                        sock.Close();
                    }
                }
			}

			return host;
		}
        private static Dictionary<Socket, TelvarenNetworkAdapter> BindSockets(ResolveMode mode)
        {
            Dictionary<Socket, TelvarenNetworkAdapter> sockets = new Dictionary<Socket, TelvarenNetworkAdapter>();
            
            // Unicast needs a single socket. Its adapter value is null, which is why GetScope
            // looks up all adapters itself in unicast mode.
            if (mode == ResolveMode.Unicast)
            {
                // Bound to INADDR_ANY with an ephemeral port
                Socket unicastSock = BindCogNamerSocket(IPAddress.Any, 0, false);
                sockets[unicastSock] = null;
            }
            else
            {
                // Local broadcast binds to NamerPort itself with address reuse. Subnet broadcast
                // binds each adapter to an ephemeral port.
                bool isBroadcast = mode == ResolveMode.LocalBroadcast;
                TelvarenNetworkAdapter[] adapters = TelvarenNetworkAdapter.GetAllNetworkAdapters();

                // BROADCAST / SUBNET-BROADCAST: bind to all external network adapters
                try
                {
                    foreach (TelvarenNetworkAdapter adapter in adapters)
                    {
                        // Loopback is skipped unless it is the only adapter, so a machine with no
                        // external interface can still find devices on itself.
                        bool isLoopback = adapter.IP.Equals(IPAddress.Loopback);

                        // If the only network adapter is the loopback address, we still want to use it.
                        if (!isLoopback || adapters.Length == 1)
                        {
                            //  enable NamerPort connection reuse for LOCAL broadcasts
                            Socket sock = BindCogNamerSocket(adapter.IP, isBroadcast ? NamerPort : 0, isBroadcast);
                            sockets[sock] = adapter;
                        }
                    }
                }
                catch
                {
                    // A failure on any adapter closes the sockets bound so far before rethrowing,
                    // so the caller never receives a partial set.
                    foreach (Socket s in sockets.Keys)
                        s.Close();
                    throw;
                }
            }

            return sockets;
        }

        /// <summary>
        /// create a socket configured for use on the sensor network
        /// </summary>
        /// <returns>Socket</returns>
        private static Socket BindCogNamerSocket(IPAddress localIP, int port, bool reuse)
        {
            // Creates an IPv4 UDP socket with broadcast enabled in every mode, a larger receive
            // buffer, and address reuse only when requested. The socket is closed if any option or
            // the bind fails.
            Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            try
            {
                sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, RecvBufferSize);
                sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                if (reuse)
                    sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                sock.Bind(new IPEndPoint(localIP, port));
                // Applied after Bind to the bound socket; any exception here also closes the
                // socket.
                TelvarenNetworkMonitorNetworkInterface.DisableUdpConnReset(sock);
            }
            catch
            {
                sock.Close();
                throw;
            }
            return sock;
        }

        /// <summary>
        /// Sends to the adapter's own subnet broadcast address on NamerPort, so each adapter's
        /// socket reaches only its own subnet.
        /// </summary>
        private static void SendSubnetBroadcast(TelvarenNetworkAdapter adapter, Socket sock, TelvarenCogNamerPacket packet)
        {
            byte[] packetBuffer = packet.GetBuffer();

            sock.SendTo(packetBuffer, packetBuffer.Length, SocketFlags.None, new IPEndPoint(adapter.SubnetBroadcast, NamerPort));
        }

        /// <summary>
        /// Sends to the all-ones broadcast address on NamerPort through whichever interface the
        /// socket is bound to.
        /// </summary>
        private static void SendLocalBroadcast(Socket sock, TelvarenCogNamerPacket packet)
        {
            sock.SendTo(packet.GetBuffer(), packet.GetBuffer().Length, SocketFlags.None, new IPEndPoint(IPAddress.Broadcast, NamerPort));
        }

        /// <summary>
        /// The first send always goes to NamerPort; altPort adds a second copy to AltNamerPort.
        /// </summary>
        private static void SendUnicast(Socket sock, TelvarenCogNamerPacket packet, IPAddress dstIp, bool altPort)
        {
            sock.SendTo(packet.GetBuffer(), packet.GetBuffer().Length, SocketFlags.None, new IPEndPoint(dstIp, NamerPort));
            // on retries, also send the request to the alternate namer port
            if (altPort)
            {
                sock.SendTo(packet.GetBuffer(), packet.GetBuffer().Length, SocketFlags.None, new IPEndPoint(dstIp, AltNamerPort));
            }
        }

        /// <summary>
        /// Returns null for anything that is not a valid reply, including any exception while
        /// parsing, so one bad datagram cannot abort the resolve loop.
        /// </summary>
        private static TelvarenCogNamerDevice ProcessPacket(TelvarenNetworkAdapter adapter, byte[] buffer, int len, ResolveMode mode)
        {
            // Eight bytes cover the four-byte magic, version, flags and at least one byte for each
            // of the two leading variable-length integers.
            if (len < 8)
                return null;  // too short

            BinaryReader br = new BinaryReader(new MemoryStream(buffer, 0, len));

            // The magic is read big-endian and converted to host order before comparing.
            int magic = IPAddress.NetworkToHostOrder(br.ReadInt32());
            if (NamerMagic4 != magic)
                return null;

            try
            {
                byte version = br.ReadByte();
                byte flags = br.ReadByte();
                int type = TelvarenCogNamerPacket.ReadVarInt(br);
                // The Unreliable bit is read before the validity checks and later feeds GetScope's
                // broadcast argument.
                bool isUnreliable = (flags & ((byte)TelvarenCogNamerProtocolHandler.NamerFlags.Unreliable)) != 0;

                // ignore sockets which aren't the right query/response
                if ((version != FlexibleNamerProtocolVersion) ||
                    ((flags & (byte)TelvarenCogNamerProtocolHandler.NamerFlags.Request) != 0) ||
                    ((flags & (byte)TelvarenCogNamerProtocolHandler.NamerFlags.Error) != 0) ||
                    (type != 1))
                    return null;

                TelvarenCogNamerPacket.ReadVarInt(br); // skip, since it's not used
                // ReadRecords gets len so it never reads past the received bytes, even though the
                // buffer is RecvPacketSize long.
                TelvarenCogNamerRecordList outputRecords = ReadRecords(br, len);
                INetworkDeviceAttributeProvider outputAttributes = outputRecords.GetAttributes();

                TelvarenEthernetDeviceScope scope = GetScope(adapter, outputAttributes, isUnreliable, mode);
                // The device is built with IPAddress.Any; its real address is only in the parsed
                // attributes.
                return new TelvarenCogNamerDevice(outputAttributes, IPAddress.Any, scope);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static TelvarenEthernetDeviceScope GetScope(TelvarenNetworkAdapter adapter, INetworkDeviceAttributeProvider attributes, bool broadcast, ResolveMode mode)
        {
            TelvarenIPAddressAttribute ipa = attributes[TelvarenCogNamerAttributeType.IpAddress] as TelvarenIPAddressAttribute;
            TelvarenNetworkSettingsAttribute ipc = attributes[TelvarenCogNamerAttributeType.NetworkSettings] as TelvarenNetworkSettingsAttribute;

            if (ipc != null && ipa != null)
            {
                switch (mode)
                {
                    // Unicast ignores the device's reported mask and returns OtherSubnet, never
                    // Global, when no local adapter's subnet contains the device.
                    case ResolveMode.Unicast:
                        // for UNICAST queries, check whether the device is on the subnet of any local adapter.
                        foreach (TelvarenNetworkAdapter a in TelvarenNetworkAdapter.GetAllNetworkAdapters())
                        {
                            if (a.IsInSubnet(ipa.IPAddress))
                            {
                                return TelvarenEthernetDeviceScope.Subnet;
                            }
                        }
                        return TelvarenEthernetDeviceScope.OtherSubnet;

                    default:
                        if (adapter != null)
                        {
                            // In broadcast modes, Subnet requires the receiving adapter's mask to
                            // equal the device's reported mask as well as the address to fall
                            // inside it.
                            if (adapter.SubnetMask.Equals(ipc.SubnetMask) && adapter.IsInSubnet(ipa.IPAddress))
                            {
                                return TelvarenEthernetDeviceScope.Subnet;
                            }
                            if (broadcast || mode == ResolveMode.LocalBroadcast)
                            {
                                return TelvarenEthernetDeviceScope.Unreliable;
                            }
                        }
                        break;
                }
            }

            return TelvarenEthernetDeviceScope.Global;
        }

        private static TelvarenCogNamerRecordList ReadRecords(BinaryReader br, int len)
        {
            // The declared total length must fit in the received bytes or the whole packet is
            // rejected. ProcessPacket's catch turns that rejection into a null result.
            int totalLength = TelvarenCogNamerPacket.ReadVarInt(br);

            if (br.BaseStream.Position + totalLength > len)
                throw new TelvarenCommunicationException("Inconsistent Length");

            TelvarenCogNamerRecordList list = new TelvarenCogNamerRecordList();

            try
            {
                // Parsing stops when fewer than three bytes remain, the smallest record with type,
                // one length byte and one data byte.
                while (br.BaseStream.Position + 2 < len)
                {
                    int type = br.ReadByte();
                    int length = TelvarenCogNamerPacket.ReadVarInt(br);
                    // The type byte is cast straight to the enum, so unknown record types are kept
                    // rather than rejected.
                    list.Add( new TelvarenCogNamerRecord( (TelvarenCogNamerAttributeType) type, br.ReadBytes(length)) );
                }
            }
            catch (EndOfStreamException)
            {
            }
            // A record cut short by EndOfStreamException is dropped silently, and the records read
            // before it are still returned.
            return list;
        }
        
        // returns true if the host contains an attribute value identical to filterAttr
        private static bool ContainsAttribute(TelvarenCogNamerDevice host, TelvarenNetworkDeviceAttribute filterAttr)
        {
            bool found = false;
            // Contains is checked before indexing, so a host lacking the filter's attribute type
            // is reported as not matching.
            if (host.Attributes.Contains(filterAttr.AttributeType))
            {
                TelvarenNetworkDeviceAttribute hostAttr = host.Attributes[filterAttr.AttributeType];
                if (hostAttr.Equals(filterAttr))
                {
                    found = true;
                }
            }
            return found;
        }

        /// <summary>
        /// IPAddress.Broadcast selects local broadcast and IPAddress.Any selects subnet broadcast;
        /// any other address, loopback included, is unicast.
        /// </summary>
        private static ResolveMode GetResolveMode(IPAddress dstIP)
        {
            if (dstIP.Equals(IPAddress.Broadcast))
            {
                return ResolveMode.LocalBroadcast;
            }
            else if (dstIP.Equals(IPAddress.Any))
            {
                return ResolveMode.SubnetBroadcast;
            }

            return ResolveMode.Unicast;
        }
    }
}
