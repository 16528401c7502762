/*
 * Runs a UDP monitor that both receives and sends datagrams on port 1069 over every IPv4 adapter.
 * A shared receive socket is bound to port 1069 on all addresses, one send socket is bound to each
 * adapter's address, and a default send socket is bound to any address. A background thread
 * started by Start waits on all of these with Select, reads each datagram into one reused Packet
 * and offers it to the registered protocol handlers in order until one claims it. Address-change
 * events only raise a flag; the receive thread then rebinds the per-adapter sockets and notifies
 * the handlers. The socket lists are guarded by lock(this), and handlers should be added before
 * Start, with Stop or Dispose ending the thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Globalization;
using Cognex.Telvaren.NativeMethods;
using Cognex.Telvaren;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.InSight.Internal
{
    class SolmetorNetworkMonitorNetworkInterface : INetworkMonitorNetworkInterface, IDisposable
    {
        /// <summary>
        /// One instance is reused by the receive thread for every datagram, so handlers must copy
        /// anything they keep beyond the HandlePacket call.
        /// </summary>
        internal class Packet
        {
            /// <summary>
            /// Set to true by the receive loop before each datagram.
            /// </summary>
            public bool Udp;
            public byte[] Data;
            /// <summary>
            /// Byte count of the latest datagram; Stream and Reader span the whole Data buffer, so
            /// this marks where valid data ends.
            /// </summary>
            public int Length;
            /// <summary>
            /// Passed by ref to ReceiveMessageFrom or ReceiveFrom, which replace it with the
            /// sender's endpoint.
            /// </summary>
            public EndPoint EndPoint;
            /// <summary>
            /// Filled only on the ReceiveMessageFrom path; the ReceiveFrom fallback leaves it
            /// unchanged.
            /// </summary>
            public IPPacketInformation PacketInfo;
            public readonly BinaryReader Reader;
            public readonly MemoryStream Stream;
            readonly SolmetorNetworkMonitorNetworkInterface mNetInterface;

            public Packet(SolmetorNetworkMonitorNetworkInterface netInterface)
            {
                mNetInterface = netInterface;
                Data = new byte[RecvPacketSize];
                EndPoint = new IPEndPoint(IPAddress.Any, 0);
                // Read-only stream over the fixed Data array, so Reader always sees the bytes of
                // the current datagram once Position is reset.
                Stream = new MemoryStream(Data, 0, RecvPacketSize, false);
                Reader = new BinaryReader(Stream);
            }

            public IPEndPoint IPEndPoint
            {
                get { return EndPoint as IPEndPoint; }
            }

            public NetworkAdapter NetworkInterface
            {
                // Maps the arrival interface index to an adapter from the current adapter list;
                // null when the index is not in that list.
                get { return mNetInterface.GetNetworkInterface(PacketInfo.Interface); }
            }

            public IPAddress LocalIP
            {
                get
                {
                    if(NetworkInterface != null)
                        return NetworkInterface.IP;
                    else
                        return IPAddress.Any;
                }
            }

            /// <summary>
            /// Tests if the IP endpoint of this packet is on the same network subnet as one 
            /// of the interfaces specified by by the interface index of this packet.
            /// </summary>
            /// <param name="deviceNetMask">The network mask configured on the device. This parameter is used to
            /// inform TELVAREN whether an older device with "0" as the mask value is in a different subnet 
            /// than an interface, depsite having the same address bits within the 1st three octets. </param>
            /// <returns>true if the packet comes from the same subnet as any of the NICs specified by the 
            /// associated PacketInfo object.</returns>
            public bool IsPacketLocal(IPAddress deviceNetMask)
            {
                // A packet whose arrival adapter is unknown, or is a loopback adapter, is treated
                // as local without comparing addresses.
                if (NetworkInterface == null || IPAddress.IsLoopback(NetworkInterface.IP))
                {
                    return true;
                }

                int mask;
                int ip;
                int subnet;
                int device;

                // All four values are converted with the same machine byte order and only ANDed
                // and compared, so byte order does not change the result.
                ip = BitConverter.ToInt32(IPEndPoint.Address.GetAddressBytes(), 0);
                subnet = BitConverter.ToInt32(NetworkInterface.IP.GetAddressBytes(), 0);
                mask = BitConverter.ToInt32(NetworkInterface.SubnetMask.GetAddressBytes(), 0);
                device = BitConverter.ToInt32(deviceNetMask.GetAddressBytes(), 0);

                if (device == 0)
                    device = mask;

                return (ip & device) == (subnet & mask);
            }
        }
        /// <summary>
        /// Describes one IPv4 address row from the system address table, with its interface index,
        /// mask and directed broadcast address.
        /// </summary>
        internal class NetworkAdapter
        {
            public readonly long Index;
            public readonly IPAddress IP;
            public readonly IPAddress SubnetMask;
            public readonly IPAddress SubnetBroadcast;

            public NetworkAdapter(long index, IPAddress ip, IPAddress subnetMask)
            {
                Index = index;
                IP = ip;
                SubnetMask = subnetMask;

                byte[] ip_bytes = ip.GetAddressBytes();
                byte[] mask_bytes = subnetMask.GetAddressBytes();
                long broadcast = 0;
                for (int i = 0; i < ip_bytes.Length; i++)
                {
                    // ~mask_bytes[i] is an int with its upper bits set; the & 0xff on the next
                    // line keeps only the low byte.
                    int v = (ip_bytes[i] & mask_bytes[i]) | (~mask_bytes[i]);
                    // Byte i goes to bits i*8, so the first octet lands in the lowest byte, which
                    // is where IPAddress(long) reads it from. The uint cast keeps a shifted octet
                    // of 128 or more in the fourth slot from sign-extending into the long.
                    broadcast |= (uint)((v & 0xff) << (i * 8));
                }
                SubnetBroadcast = new IPAddress(broadcast);
            }

            /// <summary>
            /// Each row of the address table with a nonzero address becomes one adapter; rows are
            /// not merged, so an interface with several addresses yields several adapters sharing
            /// an index.
            /// </summary>
            public static NetworkAdapter[] GetAllNetworkAdapters()
            {
                List<NetworkAdapter> adapters = new List<NetworkAdapter>();
                Network.IpAddressRow[] rows = Network.GetIpAddressTable();
                for (int i = 0; i < rows.Length; i++)
                {
                    if (rows[i].dwAddr != 0)
                    {
                    adapters.Add(new NetworkAdapter(rows[i].dwIndex, new IPAddress(rows[i].dwAddr), new IPAddress(rows[i].dwMask)));
                }
            }

            return adapters.ToArray();
            }

            public bool IsInSubnet(IPAddress ip)
            {
                bool inSubnet = false;
                // IPv6 works differently, ignore for now
                if(ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    inSubnet = true;
                    byte[] adapter_ip = IP.GetAddressBytes();
                    byte[] subnet = SubnetMask.GetAddressBytes();
                    byte[] compare_ip = ip.GetAddressBytes();
                    for (int i = 0; i < 4; i++)
                {
                        if ((adapter_ip[i] & subnet[i]) != (compare_ip[i] & subnet[i])) {
                        inSubnet = false;
                        break;
                    }
                }
                }
                return inSubnet;
            }

            /// <summary>
            /// Two adapters are equal only when index, address and mask all match; GetHashCode
            /// combines the same three fields so equal adapters hash alike.
            /// </summary>
            public override bool Equals(object obj)
            {
                NetworkAdapter adapter = obj as NetworkAdapter;
                if (adapter == null)
                    return false;
                else
                    return (Index == adapter.Index && IP.Equals(adapter.IP) && SubnetMask.Equals(adapter.SubnetMask));
            }

            public override int GetHashCode()
            {
                return (IP.GetHashCode() ^ SubnetMask.GetHashCode() ^ Index.GetHashCode());
            }
        }
        /// <summary>
        /// Pairs a per-adapter send socket with the adapter it was bound for, which
        /// SendSubnetBroadcast uses to pick the broadcast address.
        /// </summary>
        internal class AdapterSocket
        {
            public readonly NetworkAdapter Adapter;
            public readonly Socket Socket;

            public AdapterSocket(NetworkAdapter adapter, Socket socket)
            {
                Adapter = adapter;
                Socket = socket;
            }
        }


		/// <summary>
		/// Bound to port 1069 on all addresses; stays null if it could not be created, and the code
		/// that uses it checks for null.
		/// </summary>
		private Socket mBroadcastSocket = null;
		/// <summary>
		/// Bound to any address on an ephemeral port; used by SendPacket when no adapter's subnet
		/// contains the destination.
		/// </summary>
		private Socket mDefaultSocket = null;
		private const int NamerPort = 1069;

		public byte[] ReceiveBuffer = new byte[RecvPacketSize];
		
        /// <summary>
        /// Chooses ReceiveMessageFrom, which reports the arrival interface, over ReceiveFrom; once
        /// cleared it is never set again.
        /// </summary>
        bool mReceiveMessageFromSupported = true;
		/// <summary>
		/// Replaced as a whole list by BindSendSockets rather than edited in place.
		/// </summary>
		List<NetworkAdapter> mNetInterfaces = new List<NetworkAdapter>();
		/// <summary>
		/// Order matters: the first handler whose HandlePacket returns true stops later handlers
		/// from seeing the packet.
		/// </summary>
		List<INetworkMonitorProtocolHandler> mProtocolHandlers = new List<INetworkMonitorProtocolHandler>();
		/// <summary>
		/// One send socket per adapter address, read and changed only under lock(this).
		/// </summary>
		List<AdapterSocket> mSockets = new List<AdapterSocket>();
        // we will keep shutdown sockets around and release them later just in case that
        // another thread is working on it.
        List<AdapterSocket> mShutdownSockets = new List<AdapterSocket>();

		static TraceSwitch mSwitch = new TraceSwitch("SolmetorNetworkMonitor", "Trace Level");
		/// <summary>
		/// Size of each Packet's receive buffer.
		/// </summary>
		const int RecvPacketSize = 8196;
		/// <summary>
		/// Applied as the kernel receive buffer size of every socket this class creates.
		/// </summary>
		const int RecvBufferSize = 130000;
		Thread mRecvThread = null;
		/// <summary>
		/// Cleared in Run's finally block, so it turns false however the receive thread ends.
		/// </summary>
		bool mRecvThreadIsAlive = false;
		bool mRunning = false;
		/// <summary>
		/// Set at the top of Run so that Start can stop waiting once the thread is actually
		/// running.
		/// </summary>
		bool mStarted = false;
        bool mDisposed = false;
		/// <summary>
		/// Set by the address-change event and cleared by the receive loop before it rebinds.
		/// </summary>
		bool mNetworkChangedNotify = false;

		public SolmetorNetworkMonitorNetworkInterface()
		{
            // ReceiveMessageFrom is used only on NT-family systems with version 5.1 or later.
            mReceiveMessageFromSupported = (Environment.OSVersion.Platform == PlatformID.Win32NT &&
                !(Environment.OSVersion.Version.CompareTo(new Version(5, 1)) < 0));   // pre-XP
            NetworkChange.NetworkAddressChanged += NetworkChange_NetworkAddressChanged;
			// A failure here is swallowed and leaves the broadcast socket null, while a failure to
			// bind the send sockets below disposes the object and rethrows.
			CreateBroadcastReceiveSocket();
			try
			{
				BindSendSockets();
				BindDefaultSendSocket();
			}
			catch
			{
				// Dispose unsubscribes the event and closes any sockets already created before the
				// exception propagates.
				Dispose();
				throw;
			}
		}

		/// <summary>
		/// Reconciles the per-adapter sockets with the current address table: keeps a socket whose
		/// local address matches an adapter, shuts down one that matches none, and binds a socket
		/// for each adapter left over.
		/// </summary>
		void BindSendSockets() {
			lock(this) {
                // After Dispose no new sockets are bound, so none are left open.
                if (mDisposed)
                    return;
				NetworkAdapter[] adapters = NetworkAdapter.GetAllNetworkAdapters();
				List<NetworkAdapter> newNetInterfaces = new List<NetworkAdapter>();
				List<NetworkAdapter> bindAdapters = new List<NetworkAdapter>();
				foreach(NetworkAdapter adapter in adapters){
					newNetInterfaces.Add(adapter);
					bindAdapters.Add(adapter);
				}
				// Iterates a copy because unmatched sockets are removed from mSockets inside the
				// loop.
				AdapterSocket[] sockets = mSockets.ToArray();
				foreach(AdapterSocket socket in sockets){
					IPAddress ip = IPAddress.Any;
					try{
						ip = ((IPEndPoint)socket.Socket.LocalEndPoint).Address;
					}catch(SocketException){
						//well need to close out this socket because it's not valid
					}
					bool found = false;
					foreach(NetworkAdapter adapter in bindAdapters){
						if(adapter.IP.Equals(ip)){
							// Removing the matched adapter makes each adapter claim at most one
							// existing socket; the break right after keeps the foreach from
							// continuing over the changed list.
							bindAdapters.Remove(adapter);
							found = true;
							break;
						}
					}
					if(!found){
						try{
							socket.Socket.Shutdown(SocketShutdown.Both);
							mSockets.Remove(socket);
							// Shut-down sockets are closed later by the receive loop or Dispose,
							// not here, so a thread still using one does not hit a closed handle.
							mShutdownSockets.Add(socket);
						}catch{
						}
					}
				}
				foreach(NetworkAdapter adapter in bindAdapters){
					// BindSendSocket throws on a bind failure, which leaves this method before
					// mNetInterfaces is replaced.
					BindSendSocket(adapter);
				}
				mNetInterfaces = newNetInterfaces;
			}
		}

		/// <summary>
		/// Raised on a system thread; only the flag is set, and the rebind happens on the receive
		/// thread within about one Select timeout.
		/// </summary>
		private void NetworkChange_NetworkAddressChanged(object sender, EventArgs e) {
			mNetworkChangedNotify = true;
		}
		
		/// <summary>
		/// Creates a broadcast-capable UDP socket bound to the adapter's address on an ephemeral
		/// port and adds it to mSockets. It takes no lock itself and is called from BindSendSockets
		/// while that lock is held.
		/// </summary>
		void BindSendSocket(NetworkAdapter localIp)
		{
			Socket socket = null;
			try
			{
				socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
				socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, RecvBufferSize);
				socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.CompareTo(new Version(5, 1)) >= 0)
                {
                    // pre-XP (2k) does not support this function
                    socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.PacketInformation, 1);
                }
                socket.Bind(new IPEndPoint(localIp.IP, 0));

                DisableUdpConnReset(socket);

                // only add the socket once we are successful
				mSockets.Add(new AdapterSocket(localIp, socket));
			}
			catch (SocketException e)
			{
				if (mSwitch.TraceError)
				{
					Trace.WriteLine(String.Format(CultureInfo.CurrentCulture, "Unable to bind in socket: {0}", e.Message));
				}

				if (socket != null)
				{
					// The half-made socket is closed here because it was never added to mSockets,
					// where Dispose would find it.
					socket.Close();
				}

				throw new SolmetorNetworkException(e);
			}
		}

        /// <summary>
        /// Same setup as BindSendSocket but bound to any address; it is called once from the
        /// constructor.
        /// </summary>
        void BindDefaultSendSocket() {
            Socket socket = null;
			try
			{
				socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
				socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, RecvBufferSize);
				socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.CompareTo(new Version(5, 1)) >= 0)
                {
                    // pre-XP (2k) does not support this function
                    socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.PacketInformation, 1);
                }
				socket.Bind(new IPEndPoint(IPAddress.Any, 0));

                DisableUdpConnReset(socket);

                // only set the default socket once we are successful
                mDefaultSocket = socket;
			}
			catch (SocketException e)
			{
				if (mSwitch.TraceError)
				{
					Trace.WriteLine(String.Format(CultureInfo.CurrentCulture, "Unable to bind in socket: {0}", e.Message));
				}

				if (socket != null)
				{
					socket.Close();
				}

				throw new SolmetorNetworkException(e);
			}
        }

        void CreateBroadcastReceiveSocket() {
            try {
                mBroadcastSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram,  ProtocolType.Udp);
                // Exclusive use is turned off and address reuse on before Bind, so other sockets
                // can also bind port 1069 on the same host.
                mBroadcastSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ExclusiveAddressUse, false);
                mBroadcastSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, RecvBufferSize);
                mBroadcastSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                mBroadcastSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.CompareTo(new Version(5, 1)) >= 0)
                {
                    // pre-XP (2k) does not support this function
                    mBroadcastSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.PacketInformation, 1);
                }
                mBroadcastSocket.Bind(new IPEndPoint(IPAddress.Any, NamerPort));

                DisableUdpConnReset(mBroadcastSocket);
            }
            catch (SocketException e) {
                if (mSwitch.TraceError) {
                    Trace.WriteLine(String.Format(CultureInfo.CurrentCulture, "Unable to bind in socket: {0}", e.Message));
                }

                if (mBroadcastSocket != null) {
                    mBroadcastSocket.Close();
                    // Cleared to null so the receive loop, Stop, Dispose and
                    // WaitForReceivedPackets skip it.
                    mBroadcastSocket = null;
                }
            }
        }

        void DisableUdpConnReset(object socket) {
            // The input is one byte holding false, which turns the UDP connection-reset behaviour
            // off for the socket. The control code is Windows' own; elsewhere it is refused.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;
            // The output buffer is empty because this control code returns no data.
            byte[] bytesIn = new byte[] { Convert.ToByte(false) }, bytesOut = new byte[0];   // little endian         
            ((Socket)socket).IOControl((int)Network.SIO.UDP_CONNRESET, bytesIn, bytesOut);
        }

		public void AddProtocolHandlers(params INetworkMonitorProtocolHandler[] handlers)
		{
			// Run enumerates this list without a lock, and changing a List during enumeration
			// throws, so handlers should be added before Start.
			mProtocolHandlers.AddRange(handlers);
		}

		/// <summary>
		/// Starts the background receive thread and waits up to 300 times 10 ms, about 3 seconds,
		/// for it to report it is running; it returns after the wait even if it never did.
		/// </summary>
		public void Start()
		{
			mRecvThread = new Thread(new ThreadStart(Run));
			// Set before the thread starts so Run's loop condition is already true when the thread
			// reaches it.
			mRunning = true;
			mRecvThread.IsBackground = true;
			mRecvThreadIsAlive = true;
			mRecvThread.Start();
			for(int i = 0; i < 300; i++){
				Thread.Sleep(10);
				if(mStarted)
					break;
			}
		}

		public void Dispose()
		{
            // Set first so a rebind running on the receive thread at the same time binds no new
            // sockets.
            mDisposed = true;
			// Stop is only called when running, because it joins mRecvThread, which is null before
			// Start.
			if(mRunning)
				Stop();
            NetworkChange.NetworkAddressChanged -= NetworkChange_NetworkAddressChanged;
			lock(this){
				foreach(AdapterSocket socket in mSockets){
					socket.Socket.Close();
				}
				mSockets.Clear();
				foreach (AdapterSocket socket in mShutdownSockets) {
					socket.Socket.Close();
				}
				mShutdownSockets.Clear();
			}
			if(mBroadcastSocket != null)
                mBroadcastSocket.Close();
            if (mDefaultSocket != null)
                mDefaultSocket.Close();
		}

		/// <summary>
		/// Clears the run flag and shuts down the receive sockets, then waits up to 3 seconds for
		/// the thread. Even if Select is not woken, the loop sees the flag after its 1-second
		/// timeout. The default socket is not shut down here.
		/// </summary>
		public void Stop()
		{
			mRunning = false;
			lock(this){
			foreach(AdapterSocket socket in mSockets){
				try{
					socket.Socket.Shutdown(SocketShutdown.Both);
				}catch{
				}
            }
			}
            if (mBroadcastSocket != null) {
                try {
                    mBroadcastSocket.Shutdown(SocketShutdown.Both);
                } catch {
                }
            }
			if(!mRecvThread.Join(3000))
				TelvarenTrace.TraceWarning("SolmetorNetworkMonitorNetworkInterface timed out waiting for receive thread to exit.");
		}

		public bool IsRunning
		{
			get{
				// False once the receive thread has ended, even after an exception where mRunning
				// is still true.
				return (mRunning && mRecvThreadIsAlive);
			}
		}

		/// <summary>
		/// Receive-thread body: each pass handles any pending rebind, closes sockets queued for
		/// closing, waits up to one second for readable sockets, then drains every readable socket
		/// and dispatches each datagram. Any exception that escapes ends the thread.
		/// </summary>
		private void Run()
		{
			try
			{
				Trace.WriteLineIf(mSwitch.TraceVerbose,"SolmetorNetworkMonitor: ReceivePacket");

                mStarted = true;

				// Only the starting capacity; the lists still grow if more adapters appear later.
				int max = mSockets.Count + 1;
				List<Socket> sockCheckRead = new List<Socket>(max);
				List<Socket> sockCheckError = new List<Socket>(max);

				Packet packet = new Packet(this);

				while (mRunning)
				{
					sockCheckRead.Clear();
					if(mNetworkChangedNotify){
						mNetworkChangedNotify = false;
						// Rebinding runs on this thread so the socket lists change between Select
						// calls, and handlers are told only after the new sockets exist.
						BindSendSockets();
						foreach(INetworkMonitorProtocolHandler handle in mProtocolHandlers){
							handle.NetworkChangedNotify();
						}
					}
					lock(this){
						// Closed here, before the read list is built; these sockets are no longer
						// in mSockets, so they are never passed to Select.
						foreach(AdapterSocket socket in mShutdownSockets){
							socket.Socket.Close();
						}
						mShutdownSockets.Clear();
						foreach(AdapterSocket socket in mSockets){
							sockCheckRead.Add(socket.Socket);
						}
					}
					if(mBroadcastSocket != null)
						sockCheckRead.Add(mBroadcastSocket);
                    if (mDefaultSocket != null)
                        sockCheckRead.Add(mDefaultSocket);


                    sockCheckError.Clear();
                    // Select trims each list to the sockets that are ready, so both lists are
                    // rebuilt on every pass.
                    sockCheckError.AddRange(sockCheckRead);

                    // The timeout is in microseconds, so 1,000,000 is one second; this bounds how
                    // long a change to mRunning or the rebind flag goes unseen.
                    Socket.Select(sockCheckRead, null, sockCheckError, 1000000);

					for(int s = 0; mRunning && s < sockCheckRead.Count; s++){
						// Reads every queued datagram from this socket before moving on; checking
						// mRunning here lets Stop end a long drain early.
						while(mRunning && sockCheckRead[s].Available > 0)
						{
                            using (TelvarenTrace.Comm.CogNamer.TraceBlock("NamerPacket"))
                            {
                                packet.Udp = true;
                                bool received = false;

                                if (mReceiveMessageFromSupported)
                                {
                                    try
                                    {
                                        SocketFlags flags = SocketFlags.None;
                                        // Actually use the length field; as of .NET 2, the buffer is allowed to be greater than the endpoint length
                                        packet.Length = sockCheckRead[s].ReceiveMessageFrom(packet.Data, 0, packet.Data.Length, ref flags, ref packet.EndPoint, out packet.PacketInfo);

                                        // we definitely succeeded
                                        received = true;
                                    }
                                    catch (SocketException e)
                                    {
                                        // this was added for a RTM HiRes Disply bug-fix on 
                                        // Windows XP. Apparently, when a device is physically removed
                                        // from the network (the whole HiRes Dispaly is removed),
                                        // XP throws an exception "Connection reset by peer".
                                        // Winsock returns this error on XP when
                                        // it receives ICMP port unreachable messages.
                                        if (e.SocketErrorCode == SocketError.NetworkReset) {
                                            // A connection reset is counted as received, so the
                                            // ReceiveFrom fallback below is not tried for it.
                                            received = true;
                                        } else {
                                            throw;
                                        }
                                    }
                                    catch (PlatformNotSupportedException)
                                    {
                                        // this exception will get thrown the first time
                                        // receivemessagefrom is called on pre-xp systems. Further calls
                                        // to this function are pointless.
                                        mReceiveMessageFromSupported = false;
                                        // Leaving it unreceived lets ReceiveFrom read this datagram.
                                        // Later datagrams use ReceiveFrom too because the flag
                                        // is now cleared.
                                        received = false;
                                    }
                                    catch (NullReferenceException)
                                    {
                                        throw;
                                    }
                                }
                                
                                if (!received)
                                {
                                    try
                                    {
                                        // Fallback read that fills the sender endpoint but not
                                        // PacketInfo.
                                        packet.Length = sockCheckRead[s].ReceiveFrom(packet.Data, ref packet.EndPoint);
                                    }
                                    catch (SocketException e)
                                    {
                                        // this was added for a RTM HiRes Disply bug-fix on 
                                        // Windows XP. Apparently, when a device is physically removed
                                        // from the network (the whole HiRes Dispaly is removed),
                                        // XP throws an exception "Connection reset by peer".
                                        // Winsock returns this error on XP when
                                        // it receives ICMP port unreachable messages.
                                        if (e.SocketErrorCode == SocketError.NetworkReset) {
                                            // no-op, per above
                                        } else {
                                            throw;
                                        }
                                    }
                                }
								
								// done, run through the packet protocol handlers
								foreach (INetworkMonitorProtocolHandler handler in mProtocolHandlers)
								{
                                    // Reset for each handler so every handler reads the datagram
                                    // from its first byte.
                                    packet.Stream.Position = 0;
									if (handler.HandlePacket(packet))
									{
										break;
									}
                                }
                            }
						}
                    }
                }
            }
			catch (SocketException e)
			{
				// We eat socket exceptions as they will almost always occur when
				// we close the socket.
				if (mRunning)
				{
					// Logged as critical only while still running; once Stop has cleared the flag,
					// a socket error is the expected result of shutting the sockets down.
					TelvarenApplication.LogCriticalException("SolmetorNetworkMonitorInterface.Run", e);
				}

				Trace.WriteLineIf(mSwitch.TraceWarning, "SolmetorNetworkMonitor: ReceivePacket - WARNING - UNEXPECTED ERROR! " + e.Message);
            }
			catch (ObjectDisposedException e)
			{
				// Eat these too, as the ObjectDisposedException tends to happen
				// when we dispose the object while we are still running (such as after
				// a timeout)
				if (mRunning)
				{
					TelvarenApplication.LogCriticalException("SolmetorNetworkMonitorInterface.Run", e);
				}

				Trace.WriteLineIf(mSwitch.TraceWarning, "SolmetorNetworkMonitor: Receive Socket Closed" + e.Message);
			}
			catch (Exception e)
			{
				// Any other exception, including one thrown by a protocol handler, is logged and
				// ends the receive thread.
				TelvarenApplication.LogCriticalException("SolmetorNetworkMonitorInterface.Run", e);
			}
            finally
            {
				// Clearing this lets IsRunning and WaitForReceivedPackets notice that the thread
				// has ended.
				mRecvThreadIsAlive = false;
            }
		}

		/// <summary>
		/// Linear search of the current adapter list; returns the first adapter with that index, or
		/// null when none has it.
		/// </summary>
		public NetworkAdapter GetNetworkInterface(int index)
		{
			foreach(NetworkAdapter adapter in mNetInterfaces){
				if(adapter.Index == index){
					return adapter;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Rebinds right away on the caller's thread instead of waiting for an address-change
		/// event.
		/// </summary>
		public void ClearCachedInterfaceInfo()
		{
			lock (mNetInterfaces)
			{
				BindSendSockets();
			}
		}

        /// <summary>
        /// Polls every 100 ms, with the receive thread at raised priority, until the broadcast and
        /// adapter sockets have no queued data, the timeout runs out or the thread dies. Example: a
        /// timeout of 250 allows checks at 250, 150 and 50 before the loop stops. The default
        /// socket is not checked.
        /// </summary>
        public bool WaitForReceivedPackets(int timeout) {
            Trace.WriteLineIf(mSwitch.TraceInfo,"WaitForReceivedPackets");

            // Starts false, so a timeout of zero or less returns false unless the receive thread
            // has already ended.
            bool noAvailable = false;

            try {
                if (mRecvThreadIsAlive)
                    mRecvThread.Priority = ThreadPriority.AboveNormal;
                while (timeout > 0 && !noAvailable && mRecvThreadIsAlive) {
                    noAvailable = true;

                    if (mBroadcastSocket != null && mBroadcastSocket.Available > 0) {
                        Trace.WriteLineIf(mSwitch.TraceInfo,"WaitForReceivedPackets: Broadcast Available = " + mBroadcastSocket.Available);
                        noAvailable = false;
                    }

                    lock (this) {
                        foreach (AdapterSocket socket in mSockets)
                            if (socket.Socket.Available > 0) {
                                Trace.WriteLineIf(mSwitch.TraceInfo,String.Format("WaitForReceivedPackets: Socket{0} Available = {1}", socket, socket.Socket.Available));
                                noAvailable = false;
                                break;
                            }
                    }

                    Trace.WriteLineIf(mSwitch.TraceInfo,"WaitForReceivedPackets");
                    // The loop sleeps even after a check that found nothing queued, so each call
                    // waits at least 100 ms when the thread is alive and the timeout is positive.
                    Thread.Sleep(100);
                    timeout -= 100;
                }

                if(mRecvThreadIsAlive)
                    mRecvThread.Priority = ThreadPriority.Normal;
            } catch(ThreadStateException) {}
            
            // True when the last check found the queues empty or the thread is gone; false when
            // data was still queued when the timeout ran out.
            return noAvailable || !mRecvThreadIsAlive;
        }

		public void SendPacket(byte[] packet, int len, IPEndPoint dest) {
			lock(this){
				if(dest.Address.Equals(IPAddress.Broadcast)){
					foreach(AdapterSocket socket in mSockets){
						socket.Socket.SendTo(packet,len,SocketFlags.None,dest);
					}
				} else {
					NetworkAdapter helpAdapter = null;

					//look up which adapter probably will get this packet from the through the table
					foreach(NetworkAdapter adapter in mNetInterfaces){
						if(adapter.IsInSubnet(dest.Address)){
							helpAdapter = adapter;
							break;
						}
					}

					Socket socketToUse = null;
					if(helpAdapter != null){
						foreach(AdapterSocket socket in mSockets){
							// Prefers the socket bound to the chosen adapter's address; if none is
							// bound to it, the first socket in the list is used.
							if(((IPEndPoint)socket.Socket.LocalEndPoint).Address.Equals(helpAdapter.IP)){
								socketToUse = socket.Socket;
								break;
							} else if(socketToUse == null){
								socketToUse = socket.Socket;
							}
						}
					}else{
						// use our default socket if we aren't sure about next hop
						socketToUse = mDefaultSocket;
					}

					socketToUse.SendTo(packet, len, SocketFlags.None, dest);
				}

			}
		}

		public void SendSubnetBroadcast(byte[] packet, int len)
		{
			lock(this){
				foreach(AdapterSocket socket in mSockets){
					socket.Socket.SendTo(packet,len,SocketFlags.None,new IPEndPoint(socket.Adapter.SubnetBroadcast,NamerPort));
				}
			}
		}
	}
}
