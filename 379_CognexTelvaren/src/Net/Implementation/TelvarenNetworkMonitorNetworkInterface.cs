using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Globalization;
using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// Defines a low-level interface for broadcast network communication. 
    /// This class should not be used externally, but rather used as a helper class 
    /// for other, more general classes.
    /// </summary>
    public class TelvarenNetworkMonitorNetworkInterface : IDisposable
    {
        private const int NamerPort         = 1069;

        private const int RecvPacketSize    = 8196;
        private const int RecvBufferSize    = 130000;

		private Socket _broadcastSocket;
		private Thread _recvThread;
        private bool _recvThreadIsAlive;
        private bool _running;
        private bool _started;
        private bool _disposed;
        private bool _networkChangedNotify;

        private class AdapterSocket
        {
            public readonly TelvarenNetworkAdapter Adapter;
            public readonly Socket Socket;

            public AdapterSocket(TelvarenNetworkAdapter adapter, Socket socket)
            {
                Adapter = adapter;
                Socket = socket;
            }
        }

        private List<AdapterSocket> _sockets = new List<AdapterSocket>();
        private List<AdapterSocket> _shutdownSockets = new List<AdapterSocket>();

        public byte[] ReceiveBuffer = new byte[RecvPacketSize];

        // indicates whether we can call ReceiveMessageFrom, or if we should fall back to 
        // ReceiveFrom
        private bool _receiveMessageFromSupported = true;
        private List<TelvarenNetworkAdapter> _netInterfaces = new List<TelvarenNetworkAdapter>();
        private static TraceSwitch mSwitch = new TraceSwitch("TelvarenNetworkMonitor", "Trace Level");

        /// <summary> 
        /// Notification method for received packets. 
        /// </summary>
        public event TelvarenPacketReceivedEventHandler PacketReceived;
        /// <summary>
        /// Notification method for network change events.
        /// </summary>
        public event EventHandler NetworkChanged;
        
        /// <summary>
        /// The class constructor.
        /// </summary>
        public TelvarenNetworkMonitorNetworkInterface()
        {
            // ReceiveMessageFrom with packet information needs an NT-family system of version 5.1
            // or later; on any other system ReceiveFrom is used and the local address is unknown.
            _receiveMessageFromSupported = Environment.OSVersion.Platform == PlatformID.Win32NT
                && !(Environment.OSVersion.Version.CompareTo(new Version(5, 1)) < 0);

            NetworkChange.NetworkAddressChanged += NetworkChange_NetworkAddressChanged;

            // The shared receive socket is made before the send sockets. If binding the fixed port
            // fails, _broadcastSocket stays null and the class keeps working with the per-adapter
            // sockets alone.
            CreateBroadcastReceiveSocket();

            // Unlike the broadcast socket, a bind failure here is thrown out of the constructor as
            // an TelvarenCommunicationException.
            try
            {
                BindSendSockets();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        private void BindSendSockets()
        {
            lock (this)
            {
                if (_disposed)
                    return;

                TelvarenNetworkAdapter[] adapters = TelvarenNetworkAdapter.GetAllNetworkAdapters();

                List<TelvarenNetworkAdapter> newSubnets = new List<TelvarenNetworkAdapter>();
                List<TelvarenNetworkAdapter> netIntfs = new List<TelvarenNetworkAdapter>();

                // This if-statement prevents an Exception thrown by the Socket.Bind
                // method in a virtual machine that is disconnected from the Internet.
                // Interface = 1.0.0.1  IP = 127.0.0.1
                foreach (TelvarenNetworkAdapter adapter in adapters)
                {
                    // Is this a loopback adapter
                    bool value = adapter.IP.Equals(IPAddress.Loopback);

                    // If it's not a loopback adapter, add
                    // If it's the only adapter, use it
                    if (!value || adapters.Length == 1)
                    {
                        netIntfs.Add(adapter);
                        newSubnets.Add(adapter);
                    }
                }

                // Iterates over a snapshot because matched sockets are removed from _sockets
                // inside the loop; removing while enumerating the live list would throw.
                foreach (AdapterSocket adapterSocket in _sockets.ToArray())
                {
                    IPAddress s = IPAddress.Any;
                    try
                    {
                        s = ((IPEndPoint) adapterSocket.Socket.LocalEndPoint).Address;
                    }
                    catch (SocketException)
                    {
                    }
                    
                    bool socketStillPresent = false;
                    foreach (TelvarenNetworkAdapter adapter in newSubnets)
                    {
                        if (adapter.IP.Equals(s))
                        {
                            // Removing the matched adapter here is safe only because the loop
                            // breaks right after. Whatever is left in newSubnets afterwards are
                            // adapters that have no socket yet.
                            newSubnets.Remove(adapter);
                            socketStillPresent = true;
                            break;
                        }
                    }

                    if (!socketStillPresent)
                    {
                        // Need to shutdown, not close, these sockets.  Closing them 
                        // blocks for 2 seconds (needed for receive from calls to exit),
                        // so we kill them off in the main receive loop.
                        adapterSocket.Socket.Shutdown(SocketShutdown.Both);
                        // Shut-down sockets are handed to the receive thread, which closes them
                        // under the same lock before its next Select, so Select is never given a
                        // socket that was closed while it was being built.
                        _shutdownSockets.Add(adapterSocket);
                        _sockets.Remove(adapterSocket);

                        _networkChangedNotify = true;
                    }
                }

                // Replaces the list rather than editing it, so GetNetworkInterface and SendPacket
                // always walk either the old list or the new one whole.
                _netInterfaces = netIntfs;

                foreach (TelvarenNetworkAdapter newAdapter in newSubnets)
                {
                    BindSendSocket(newAdapter);
                    _networkChangedNotify = true;
                }
            }
        }

        private void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
        {
            try
            {
                BindSendSockets();
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(mSwitch.TraceError, "SolmetorNetworkMonitor: NetworkAddressChanged - " + ex.Message);
            }
        }
        
        private void BindSendSocket(TelvarenNetworkAdapter localIp)
        {
            Socket socket = null;
            try
            {
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer,
                    RecvBufferSize);

                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);

                if (_receiveMessageFromSupported)
                {
                    socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.PacketInformation, 1);
                }

                // Port 0 lets the system pick a free port. Binding to the adapter's address makes
                // packets go out through that adapter and lets replies be matched to its socket.
                socket.Bind(new IPEndPoint(localIp.IP, 0));
                DisableUdpConnReset(socket);

                _sockets.Add(new AdapterSocket(localIp, socket));
            }
            catch (SocketException e)
            {
                if (mSwitch.TraceError)
                {
                    Trace.WriteLine(String.Format(CultureInfo.CurrentCulture, "Unable to bind in socket: {0}", 
                        e.Message));
                }

                if (socket != null)
                {
                    socket.Close();
                }
                throw new TelvarenCommunicationException(e);
            }
        }

        private void CreateBroadcastReceiveSocket()
        {
            try
            {
                _broadcastSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                // ExclusiveAddressUse off together with ReuseAddress on lets other processes bind
                // the same port 1069 and share incoming broadcasts.
                _broadcastSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ExclusiveAddressUse, 0);
                _broadcastSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer,
                    RecvBufferSize);

                _broadcastSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                _broadcastSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                _broadcastSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.PacketInformation, 1);
                _broadcastSocket.Bind(new IPEndPoint(IPAddress.Any, NamerPort));
                DisableUdpConnReset(_broadcastSocket);
            }
            catch (SocketException e)
            {
                if (mSwitch.TraceError)
                {
                    Trace.WriteLine(String.Format(CultureInfo.CurrentCulture, "Unable to bind in socket: {0}", 
                        e.Message));
                }

                if (_broadcastSocket != null)
                {
                    _broadcastSocket.Close();
                    _broadcastSocket = null;
                }
            }
        }

        /// <summary>
        /// Configures the behavior of a UDP socket to ignore ICMP PortUnreachable messages; 
        /// without this configuration, the receive function will sometimes throw for no 
        /// other reason than one or more targeted computers will not be running a listener 
        /// or will report being busy for short periods of time.
        /// </summary>
        /// <param name="socket">The UDP socket to configure.</param>
        internal static void DisableUdpConnReset(object socket)
        {
            // The input is one byte holding zero, which turns the connection-reset reporting off;
            // nothing is returned.
            // The control code is Windows' own (SIO_UDP_CONNRESET): elsewhere a receive on an unconnected UDP
            // socket is not failed by an ICMP port unreachable, and the call itself fails.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;
            byte[] falseBytes = {Convert.ToByte(false)};
            byte[] outBytes = new byte[0];
            ((Socket)socket).IOControl(unchecked((int)0x9800000C), falseBytes, outBytes);
        }

        /// <summary>
        /// Starts the receive component of this socket-based communication component. 
        /// Once this communication component is disposed, it cannot be restarted; if the 
        /// app needs to restart networking, it must create a new
        /// TelvarenNetworkMonitorNetworkInterface object.
        /// </summary>
        /// <remarks>
        /// Before this communication component is started (or after stopped), it can 
        /// still be used to send packet data, but will not be receiving packets. <br/>
        /// Receive occurs in a dedicated reception thread that is environment-managed.
        /// </remarks>
        public void Start()
        {
            _recvThread = new Thread(Run);
            _running                = true;
            _recvThread.IsBackground= true;
			_recvThreadIsAlive		= true;
            _recvThread.Start();

            // Now wait for start, as Run can fail to start.
            for (int i=0; i < 300; i++)
            {
                Thread.Sleep(10);
                if (_started)
                    break;
            }
        }
	
        /// <summary>
        /// Release sockets on disposal.
        /// </summary>
        public void Dispose()
        {
            // Set first so that an address-change callback already in progress finds _disposed
            // inside its lock and binds no new sockets.
            _disposed = true;
            if (_running)
                Stop();

			NetworkChange.NetworkAddressChanged -= NetworkChange_NetworkAddressChanged;

            // Shares the lock with BindSendSockets and the receive loop, so no socket is closed
            // while one of them is iterating the lists.
            lock (this)
            {
                foreach (AdapterSocket adapterSocket in _sockets)
                {
                    adapterSocket.Socket.Close();
                }
                _sockets.Clear();
				
                foreach (AdapterSocket adapterSocket in _shutdownSockets)
                {
                    adapterSocket.Socket.Close();
                }
                _shutdownSockets.Clear();
            }

            // Terminate the incoming traffic listener socket.
            if (_broadcastSocket != null)
                _broadcastSocket.Close();

        }
	

        /// <summary>
        /// Stops the receive component of this socket-based communication component. The 
        /// communication component can be restarted with Start. If a running communication 
        /// component is disposed, it will be automatically stopped. 
        /// </summary>
        /// <remarks>
        /// Once this communication component is disposed, it cannot be restarted; if the 
        /// app needs to restart networking, it must create a new
        /// TelvarenNetworkMonitorNetworkInterface object.
        /// </remarks>
        public void Stop()
        {
            _running = false;
            // On disposal, shutdown rather than Close, so a Select or receive in progress returns
            // and the thread can see that _running is false; otherwise the Select timeout does it.
            lock (this)
            {
                foreach (AdapterSocket adapterSocket in _sockets)
                {
                    try
                    {
                        if (_disposed)
                            adapterSocket.Socket.Shutdown(SocketShutdown.Both);
                    }
                    catch(Exception)
                    {
                    }
                }
            }
			
            if (_broadcastSocket != null && _disposed)
            {
                try
                {
                    _broadcastSocket.Shutdown(SocketShutdown.Both);
                }
                catch(Exception)
                {
                }
            }
            
            // Stop assumes Start has run; _recvThread is null before that.
            if (!_recvThread.Join(3000))
            {
                Telvaren.Diagnostics.TelvarenTrace.TraceWarning("SolmetorNetworkMonitorNetworkInterface timed out waiting for receive thread to exit.");
            }
        }

        //=====================================================================
        // Receive Thread related code
        //=====================================================================
        /// <summary>
        /// Gets a value that indicates if the communication component is currently running 
        /// (receiving). 
        /// </summary>
        /// <returns> True if the communication component is running; false otherwise. </returns>
        public bool IsRunning
        {
            get
            {
                return _running && _recvThreadIsAlive;
            }
        }

        private void Run()
        {
            try
            {
                _started = true;
                // Only sizes the lists at the start; the sockets themselves are gathered again on
                // every pass, so adapters that appear later are still received on.
                int numSockets = _sockets.Count + 1;
                List<Socket> selectSockets = new List<Socket>(numSockets);
                List<Socket> selectErrors = new List<Socket>(numSockets);
                byte[] buffer = new byte[RecvPacketSize];
                EndPoint remoteEp = new IPEndPoint(IPAddress.Any,0);
                int bytes = 0;
                
                while (_running)
                {
                    selectSockets.Clear();

                    // NetworkChanged is raised on the receive thread, and only while it is
                    // running; changes made before Start are reported on its first pass.
                    if (_networkChangedNotify)
                    {
                        _networkChangedNotify = false;
                        if (NetworkChanged != null)
                            NetworkChanged(this, new EventArgs());
                    }

                    lock (this)
                    {
                        foreach (AdapterSocket adapterSocket in _shutdownSockets)
                        {
                            adapterSocket.Socket.Close();
                        }
                        _shutdownSockets.Clear();

                        foreach (AdapterSocket adapterSocket in _sockets)
                        {
                            selectSockets.Add(adapterSocket.Socket);
                        }
                    }

                    if (_broadcastSocket != null)
                        selectSockets.Add(_broadcastSocket);

                    selectErrors.Clear();
                    // Every socket is also watched for errors; Select cuts both lists down to the
                    // sockets that are ready.
                    selectErrors.AddRange(selectSockets);
                    
                    // Set timeout to every second, so we can exit a more cleanly
                    // when shutting down. 
                    Socket.Select(selectSockets, null, selectErrors, 1000000);

                    // Checks _running before each socket and each packet, so Stop takes effect in
                    // the middle of a burst instead of after draining it.
                    for (int i = 0; _running && i < selectSockets.Count; i++)
                    {
                        // Reads until the socket is empty, so one Select wake-up can deliver
                        // several datagrams.
                        while (_running && selectSockets[i].Available > 0)
                        {
                            if (_receiveMessageFromSupported)
                            {
                                // ReceiveMessageFrom supports the IPPacketInformation struct,
                                // which tells us the interface the packet arrived on
                                try
                                {
                                    SocketFlags socketFlags = SocketFlags.None;
                                    IPPacketInformation pi;

                                    bytes = selectSockets[i].ReceiveMessageFrom(buffer, 0, buffer.Length, ref socketFlags, ref remoteEp, out pi);

                                    if (PacketReceived != null)
                                    {
                                        TelvarenNetworkAdapter iface = GetNetworkInterface(pi.Interface);
                                        // An interface index that is not in _netInterfaces (for
                                        // example a loopback adapter that was left out) is
                                        // reported as 0.0.0.0.
                                        IPAddress localIp = (iface == null) ? IPAddress.Any : iface.IP;
                                        // The same buffer is reused for every packet; handlers get
                                        // it together with the byte count and see only the latest
                                        // data while the event runs.
                                        PacketReceived(this, new TelvarenPacketReceivedEventArgs(buffer, bytes, remoteEp as IPEndPoint, localIp));
                                    }
                                }
                                catch (PlatformNotSupportedException)
                                {
                                    // The packet that caused this is not delivered here; the loop
                                    // reads Available again and takes the next packets through
                                    // ReceiveFrom.
                                    _receiveMessageFromSupported = false;
                                }
                                catch (SocketException ex)
                                {
                                    Trace.WriteLineIf(mSwitch.TraceWarning, "SolmetorNetworkMonitor: ReceivePacket - WARNING - " + ex.Message);
                                }
                            }
                            else  // conservative support
                            {
                                // The receiving interface is unknown here, so we default to 0.0.0.0
                                try
                                {
                                    bytes = selectSockets[i].ReceiveFrom(buffer, ref remoteEp);

                                    if (PacketReceived != null)
                                    {
                                        PacketReceived(this, new TelvarenPacketReceivedEventArgs(buffer, bytes, remoteEp as IPEndPoint, IPAddress.Any));
                                    }
                                }
                                catch (SocketException ex)
                                {
                                    Trace.WriteLineIf(mSwitch.TraceWarning, "SolmetorNetworkMonitor: ReceivePacket - WARNING - " + ex.Message);
                                }
                            }
                        }
                    }
                }
			}
			catch (SocketException ex)
			{
			    // Once Stop has cleared _running, socket errors caused by the shutdown are only
			    // traced and not logged as critical.
			    if (_running)
			        TelvarenApplication.LogCriticalException("SolmetorNetworkMonitorInterface.Run", ex);
                Trace.WriteLineIf(mSwitch.TraceWarning, "SolmetorNetworkMonitor: ReceivePacket - WARNING - UNEXPECTED ERROR! " + ex.Message);
			}
            catch (ObjectDisposedException ex)
            {
                if (_running)
                    TelvarenApplication.LogCriticalException("SolmetorNetworkMonitorInterface.Run", ex);
                Trace.WriteLineIf(mSwitch.TraceWarning, "SolmetorNetworkMonitor: Receive Socket Closed" + ex.Message);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("SolmetorNetworkMonitorInterface.Run", ex);
            }
			finally
			{
			    // Set on every way out, so IsRunning turns false even if the thread dies while
			    // _running is still true.
			    _recvThreadIsAlive = false;
			}
        }
        
        private TelvarenNetworkAdapter GetNetworkInterface(int index)
        {
            foreach (TelvarenNetworkAdapter netIntf in _netInterfaces)
            {
                if (netIntf.Index == index)
                {
                    return netIntf;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets network interface information from the OS (overwrite any 
        /// cached info)
        /// </summary>
        public void ClearCachedInterfaceInfo()
        {
            // Locks _netInterfaces, but BindSendSockets replaces that list and takes its own lock
            // on this, so the two locks guard different things.
            lock (_netInterfaces)
            {
                BindSendSockets();
            }
        }

        /// <summary>
        /// Blocks this thread until all pending packets have been received.
        /// </summary>
        /// <param name="timeout">How long to wait for the packets to be received.</param>
        /// <returns>True if no packets are pending, false if exiting due to timeout.</returns>
        public bool WaitForReceivedPackets(int timeout)
        {
            // Raises the receive thread's priority so it drains the sockets faster while the
            // caller waits, then puts it back to Normal.
            _recvThread.Priority = ThreadPriority.AboveNormal;
            Trace.WriteLineIf(mSwitch.TraceInfo, "WaitForReceivedPackets");
            bool empty = false;
            // Polls every 100 ms. A timeout of 250 gives three checks; a timeout of zero or less
            // returns false at once without looking at the sockets.
            while (timeout>0 && !empty)
            {
                empty = true;
                if (_broadcastSocket!=null && _broadcastSocket.Available > 0)
                {
                    Trace.WriteLineIf(mSwitch.TraceInfo, "WaitForReceivedPackets: Broadcast Available = " + _broadcastSocket.Available);
                    empty = false;
                }
                lock (this)
                {
                    foreach (AdapterSocket adapterSocket in _sockets)
                    {
                        if (adapterSocket.Socket.Available>0)
                        {
                            Trace.WriteLineIf(mSwitch.TraceInfo, String.Format("WaitForReceivedPackets: Socket{0} Available = {1}", 
                                adapterSocket, adapterSocket.Socket.Available));
                            empty = false;
                            break;
                        }
                    }
                }
                Trace.WriteLineIf(mSwitch.TraceInfo, "WaitForReceivedPackets");
                Thread.Sleep(100);
                timeout-=100;
            }
            _recvThread.Priority = ThreadPriority.Normal;
            return empty;
        }

        /// <summary>
        /// Sends packet to remote endpoint.
        /// </summary>
        /// <param name="packet">The packet to send.</param>
        /// <param name="len">The length of packet to send.</param>
        /// <param name="dest">The destination endpoint.</param>
        /// <remarks>If the destination address of the packet is an 
        /// IPAddress.Broadcast, we send the packet over all local
        /// IP addresses.  This is a workaround for servers not 
        /// responding to packets sent from broadcast addresses.</remarks>
        public void SendPacket(byte[] packet, int len, IPEndPoint dest)
        {
            lock (this)
            {
                if (dest.Address.Equals(IPAddress.Broadcast))
                {
                    foreach (AdapterSocket adapterSocket in _sockets)
                    {
                        adapterSocket.Socket.SendTo(packet, len, SocketFlags.None, dest);
                    }
                }
                else
                {
                    TelvarenNetworkAdapter netAdapter = null;
                    // Chooses the first adapter whose subnet holds the destination; if none does,
                    // the first adapter in the list is used instead.
                    foreach (TelvarenNetworkAdapter adapter in _netInterfaces)
                    {
                        if (adapter.IsInSubnet(dest.Address))
                        {
                            netAdapter = adapter;
                            break;
                        }
                        if (netAdapter == null)
                            netAdapter = adapter;
                    }
                    
                    AdapterSocket adapterSocket = null;
                    foreach (AdapterSocket current in _sockets)
                    {
                        // Matches the chosen adapter to its socket by local address, and falls
                        // back to the first socket when nothing matches. With no adapters or no
                        // sockets, netAdapter or adapterSocket is null and this call fails.
                        if (((IPEndPoint) current.Socket.LocalEndPoint).Address.Equals(netAdapter.IP))
                        {
                            adapterSocket = current;
                            break;
                        }
                        if (adapterSocket == null)
                            adapterSocket = current;
                    }

                    adapterSocket.Socket.SendTo(packet, len, SocketFlags.None, dest);
                }
            }
        }

        /// <summary>
        /// Sends packet to subnet broadcast address.
        /// </summary>
        /// <param name="packet">The packet to send.</param>
        /// <param name="len">the length of packet to send.</param>
        /// <remarks>
        /// The packet will be sent to each subnet broadcast address associated with 
        /// each network adapter detected at object creation.
        /// </remarks>
        public void SendSubnetBroadcast(byte[] packet, int len)
        {
            lock (this)
            {
                foreach (AdapterSocket adapterSocket in _sockets)
                {
                    // Each socket sends to the subnet broadcast address of its own adapter on port
                    // 1069, so every subnet is reached once through the adapter that sits on it.
                    adapterSocket.Socket.SendTo(packet, len, SocketFlags.None,
                        new IPEndPoint(adapterSocket.Adapter.SubnetBroadcast, NamerPort));
                }
            }
        }
    }
}
