/*
 * Sends and receives UDP datagrams for port 1069 over the host's IPv4 adapters. Each adapter gets
 * its own send socket bound to its address, with loopback included only when it is the sole
 * adapter. There is also a wildcard default send socket and an optional listener bound to port
 * 1069. Start launches a background thread that selects over all of these and raises
 * PacketReceived for each datagram. BindSendSockets reconciles adapter sockets with the current
 * adapter list, parks stale ones for the thread to close, and flags the thread to raise
 * NetworkChanged. The instance lock guards both socket lists; the expected order is construct,
 * Start, then Stop or Dispose.
 */
namespace Cognex.Telvaren.Net.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using Cognex.Telvaren.Diagnostics;

    public class TelvarenNetworkMonitorNetworkInterface : IDisposable
    {
        /// <summary>
        /// UDP port the listener binds to and that SendSubnetBroadcast always targets.
        /// </summary>
        private const int NamerPort = 1069;
        private const int RecvPacketSize = 8196;
        /// <summary>
        /// Kernel receive buffer size requested on every socket, giving room for a burst of replies
        /// to queue between reads by the receive thread.
        /// </summary>
        private const int RecvBufferSize = 130000;

        private Socket _defaultSocket;
        private Socket _broadcastSocket;
        private Thread _recvThread;
        /// <summary>
        /// Cleared in Run's finally block, so IsRunning turns false whenever the receive thread
        /// exits, for any reason.
        /// </summary>
        private bool _recvThreadIsAlive;
        private bool _running;
        /// <summary>
        /// Set by Run as its first step and polled by Start, which waits on it.
        /// </summary>
        private bool _started;
        /// <summary>
        /// Once set, BindSendSockets returns without binding anything.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// Set by BindSendSockets whenever an adapter socket is added or retired; the receive
        /// thread clears it and raises NetworkChanged on its next pass, so the event fires on that
        /// thread, not on the caller's.
        /// </summary>
        private bool _networkChangedNotify;
        private static readonly TraceSwitch mSwitch = new TraceSwitch("TelvarenNetworkMonitor", "Trace Level");
        public event TelvarenPacketReceivedEventHandler PacketReceived;
        public event EventHandler NetworkChanged;
        /// <summary>
        /// One send socket per kept adapter; guarded by the instance lock because the receive
        /// thread, SendPacket, WaitForReceivedPackets and BindSendSockets all use it.
        /// </summary>
        private readonly List<AdapterSocket> _sockets = new List<AdapterSocket>();
        /// <summary>
        /// Sockets already shut down by BindSendSockets but not yet closed; the receive thread
        /// closes and clears them at the top of each pass, and Dispose closes any that remain.
        /// </summary>
        private readonly List<AdapterSocket> _shutdownSockets = new List<AdapterSocket>();
        public byte[] ReceiveBuffer = new byte[RecvPacketSize];

        // CN-40242
        private bool _receiveMessageFromSupported = true;
        /// <summary>
        /// Compared against adapter addresses in SendPacket to pick out the loopback adapter for a
        /// directed broadcast.
        /// </summary>
        private static readonly IPAddress LocalhostIP = IPAddress.Parse("127.0.0.1");
        /// <summary>
        /// Pairs a bound send socket with the adapter it was bound for, so a send can look up that
        /// adapter's subnet broadcast address.
        /// </summary>
        private class AdapterSocket
        {
            public readonly TelvarenNetworkAdapter Adapter;
            public readonly Socket Socket;

            public AdapterSocket(TelvarenNetworkAdapter adapter, Socket socket)
            {
                Adapter = adapter;
                Socket = socket;
            }
        };

        /// <summary>
        /// Adapters kept by the last BindSendSockets pass; SendPacket searches it for the subnet
        /// that contains a unicast destination.
        /// </summary>
        private List<TelvarenNetworkAdapter> _netInterfaces = new List<TelvarenNetworkAdapter>();

        public TelvarenNetworkMonitorNetworkInterface()
        {
            // True only on an NT-family platform whose OS version is 5.1 or higher;
            // Version.CompareTo orders by major and then by minor, so 6.0 qualifies and 5.0 does
            // not.
            _receiveMessageFromSupported =
                Environment.OSVersion.Platform == PlatformID.Win32NT &&
                Environment.OSVersion.Version.CompareTo(new Version(5, 1)) >= 0;

            // The broadcast listener may fail to bind and end up null. The two send-socket binds
            // throw TelvarenCommunicationException on failure, so the constructor fails with them.
            CreateBroadcastReceiveSocket();
            // If a send socket cannot be bound, Dispose closes the listener and any socket already
            // bound before the exception propagates; Stop is skipped there because _running is
            // still false and no receive thread exists yet.
            try
            {
                BindDefaultSendSocket();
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
            // Runs under the instance lock so senders and the receive thread never see _sockets
            // half rebuilt.
            lock (this)
            {
                if (_disposed)
                {
                    return;
                }

                var adapters = TelvarenNetworkAdapter.GetAllNetworkAdapters();
                var available = new List<TelvarenNetworkAdapter>();
                var actual = new List<TelvarenNetworkAdapter>();

                foreach (var n in adapters)
                {
                    bool isLocalHost = (n.IP).Equals(IPAddress.Loopback);
                    if (!isLocalHost || adapters.Length == 1)
                    {
                        actual.Add(n);
                        available.Add(n);
                    }
                }

                // Iterates a snapshot because stale entries are removed from _sockets inside this
                // loop.
                AdapterSocket[] oldSockets = _sockets.ToArray();
                foreach (var s in oldSockets)
                {
                    IPAddress ip = IPAddress.Any;
                    try
                    {
                        ip = ((IPEndPoint)s.Socket.LocalEndPoint).Address;
                    }
                    catch (SocketException)
                    {
                        // just keep default
                    }

                    bool match = false;
                    foreach (var n in available)
                    {
                        if ((n.IP).Equals(ip))
                        {
                            // Removing the matched adapter marks it as already served, so the
                            // later loop binds sockets only for leftovers; the break is required
                            // because the list was just modified while being enumerated.
                            available.Remove(n);
                            match = true;
                            break;
                        }
                    }

                    // The adapter's address changed or disappeared. The socket is only shut down
                    // here and moved to _shutdownSockets; the Close happens on the receive
                    // thread's next pass or in Dispose.
                    if (!match) // if ip changed
                    {
                        s.Socket.Shutdown(SocketShutdown.Both);
                        _shutdownSockets.Add(s);
                        _sockets.Remove(s);
                        _networkChangedNotify = true;
                    }
                }
                // Adapters still in the list have no socket yet. BindSendSocket throws
                // TelvarenCommunicationException on failure, which leaves the lock early and skips
                // the _netInterfaces update below.
                foreach (var n in available)
                {
                    BindSendSocket(n);
                    _networkChangedNotify = true;
                }
                // Stores every kept adapter, whether matched or newly bound, for SendPacket's
                // subnet lookup.
                _netInterfaces = actual;
            }
        }

        /// <summary>
        /// Only rebinds adapter sockets; any resulting NetworkChanged event is raised later by the
        /// receive thread.
        /// </summary>
        private void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
        {
            BindSendSockets();
        }

        /// <summary>
        /// Binding to the adapter's own address with port 0 ties outgoing datagrams to that adapter
        /// and takes an ephemeral port. The socket joins _sockets only after every option and the
        /// bind succeed; on failure it is closed and the error is wrapped.
        /// </summary>
        private void BindSendSocket(TelvarenNetworkAdapter localIp)
        {
            Socket s = null;
            try
            {
                s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, RecvBufferSize);
                s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                s.Bind(new IPEndPoint(localIp.IP, 0));
                DisableUdpConnReset(s);
                _sockets.Add(new AdapterSocket(localIp, s));
            }
            catch (SocketException e)
            {
                // cleanup
                if (s != null)
                {
                    s.Close();
                }

                throw new Cognex.Telvaren.Exceptions.TelvarenCommunicationException(e);
            }
        }

        /// <summary>
        /// Wildcard-bound socket that SendPacket uses when no adapter subnet contains a unicast
        /// destination; the receive thread also reads replies that arrive on it.
        /// </summary>
        private void BindDefaultSendSocket()
        {
            Socket s = null;
            try
            {
                s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, RecvBufferSize);
                s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                s.Bind(new IPEndPoint(IPAddress.Any, 0));
                DisableUdpConnReset(s);
                _defaultSocket = s;
            }
            catch (SocketException e)
            {
                // cleanup
                if (s != null)
                {
                    s.Close();
                }

                throw new Cognex.Telvaren.Exceptions.TelvarenCommunicationException(e);
            }
        }

        /// <summary>
        /// ReuseAddress lets this socket share port 1069 with another listener on the host. Any
        /// socket error leaves _broadcastSocket null, and each use of it checks for null, so the
        /// monitor carries on without the listener.
        /// </summary>
        private void CreateBroadcastReceiveSocket()
        {
            try
            {
                _broadcastSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                _broadcastSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, RecvBufferSize);
                _broadcastSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                _broadcastSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                _broadcastSocket.Bind(new IPEndPoint(IPAddress.Any, NamerPort));
                DisableUdpConnReset(_broadcastSocket);
            }
            catch (SocketException)
            {
                // Just close the receive socket and go on without it.
                if (_broadcastSocket != null)
                {
                    _broadcastSocket.Close();
                    _broadcastSocket = null;
                }
            }
        }

        internal static void DisableUdpConnReset(Object socket)
        {
        }

        /// <summary>
        /// _running is set before the thread starts so that Run enters its loop. Start then polls
        /// every 10 ms, up to 300 times (about 3 s), for Run to set _started, and returns after
        /// that even if the thread has not begun.
        /// </summary>
        public void Start()
        {
            _recvThread = new Thread(Run);
            _running = true;
            _recvThread.IsBackground = true;
            _recvThreadIsAlive = true;
            _recvThread.Start();
            for (int i = 0; i < 300; ++i)
            {
                Thread.Sleep(10);
                if (_started)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// _disposed is set first so a concurrent BindSendSockets binds nothing new. Stop runs only
        /// while _running is true, which also keeps it from touching a receive thread that was
        /// never created.
        /// </summary>
        public void Dispose()
        {
            _disposed = true;
            if (_running)
            {
                Stop();
            }

            lock (this)
            {
                foreach (var s in _sockets)
                {
                    s.Socket.Close();
                }
                _sockets.Clear();
                foreach (var s in _shutdownSockets)
                {
                    s.Socket.Close();
                }
                _shutdownSockets.Clear();
            }
            if (_broadcastSocket != null)
            {
                _broadcastSocket.Close();
            }
            if (_defaultSocket != null)
            {
                _defaultSocket.Close();
            }
        }

        /// <summary>
        /// Requires a prior Start, since it joins _recvThread. Sockets are only shut down here and
        /// are closed later by Dispose. Run notices that _running is false within its 1 s Select
        /// timeout, and the join allows 3 s before a warning is traced.
        /// </summary>
        public void Stop()
        {
            _running = false;

            // there are issues with sockets denying access from recvfrom bc of
            // shutdown and closesocket in quick succession.
            foreach (var s in _sockets)
            {
                try
                {
                    s.Socket.Shutdown(SocketShutdown.Both);
                }
                catch
                {

                    // no problem.  we're shutting down.  if it fails, we can't do anything
                }
            }
            if (_broadcastSocket != null)
            {
                try
                {
                    _broadcastSocket.Shutdown(SocketShutdown.Both);
                }
                catch
                {
                    // no problem.  we're shutting down.  if it fails, we can't do anything
                }
            }
            if (!_recvThread.Join(3000))
            {
                TelvarenTrace.TraceWarning("SolmetorNetworkMonitorNetworkInterface timed out waiting for receive thread to exit.");
            }
        }

        public bool IsRunning
        {
            get { return _running && _recvThreadIsAlive; }
        }

        /// <summary>
        /// Each pass raises NetworkChanged if flagged, then closes parked sockets and snapshots the
        /// live ones under the lock, then waits on Select. Select removes sockets with nothing
        /// readable from the list, and each remaining socket is drained while Available is above
        /// zero.
        /// </summary>
        private void Run()
        {
            try
            {
                // Set before anything else so Start's polling loop can return.
                _started = true;
                int n = _sockets.Count + 1;
                var sendlist = new List<Socket>(n);
                var errorlist = new List<Socket>(n);
                // One buffer serves every datagram and is overwritten by the next ReceiveFrom, so
                // a PacketReceived handler must copy Data before returning if it keeps it.
                byte[] data = new byte[RecvPacketSize];
                EndPoint recvEp = new IPEndPoint(IPAddress.Any, 0);
                int bytes = 0;

                while (_running)
                {
                    sendlist.Clear();

                    if (_networkChangedNotify)
                    {
                        _networkChangedNotify = false;
                        if (NetworkChanged != null)
                        {
                            NetworkChanged(this, new EventArgs());
                        }
                    }
                    lock (this)
                    {
                        foreach (var s in _shutdownSockets)
                        {
                            s.Socket.Close();
                        }
                        _shutdownSockets.Clear();

                        foreach (var s in _sockets)
                        {
                            sendlist.Add(s.Socket);
                        }
                    }

                    if (_broadcastSocket != null)
                    {
                        sendlist.Add(_broadcastSocket);
                    }
                    if (_defaultSocket != null)
                    {
                        sendlist.Add(_defaultSocket);
                    }

                    errorlist.Clear();
                    errorlist.AddRange(sendlist);
                    // The timeout is in microseconds, so 1,000,000 is 1 s. This bounds how long a
                    // cleared _running or a newly bound socket waits to be noticed.
                    Socket.Select(sendlist, null, errorlist, 1000000);
                    for (int i = 0; _running && i < sendlist.Count; ++i)
                    {
                        while (_running && sendlist[i].Available > 0)
                        {
                            bytes = sendlist[i].ReceiveFrom(data, ref recvEp);

                            if (PacketReceived != null)
                            {
                                // recvEp holds the sender's endpoint as filled in by ReceiveFrom,
                                // and LocalIP is always reported as Any here.
                                PacketReceived(this, new TelvarenPacketReceivedEventArgs(data, bytes, recvEp as IPEndPoint, IPAddress.Any));
                            }
                        }
                    }
                }
            }
            catch (SocketException e)
            {
                // A socket error, or a socket closed by Dispose during Select or ReceiveFrom, ends
                // the thread; the finally block then lets IsRunning report false.
                TelvarenTrace.WriteLineIf(mSwitch.TraceWarning, "SolmetorNetworkMonitor: ReceivePacket - WARNING - UNEXPECTED ERROR! " + e.Message);
            }
            catch (ObjectDisposedException e)
            {
                TelvarenTrace.WriteLineIf(mSwitch.TraceWarning, "SolmetorNetworkMonitor: Receive Socket Closed" + e.Message);
            }
            catch (Exception e)
            {
                TelvarenTrace.WriteLineIf(mSwitch.TraceError, "SolmetorNetworkMonitor: Receive thread ended - UNEXPECTED ERROR! " + e);
            }
            finally
            {
                _recvThreadIsAlive = false;
            }
        }

        /// <summary>
        /// Linear search of the current adapters by Index; returns null when no adapter has that
        /// index.
        /// </summary>
        private TelvarenNetworkAdapter GetNetworkInterface(int index)
        {
            foreach (var x in _netInterfaces)
            {
                if (x.Index == index)
                {
                    return x;
                }
            }
            return null;
        }

        public void ClearCachedInterfaceInfo()
        {
        }

        /// <summary>
        /// returns true if no packets have been returned for {timeout} milliseconds
        /// </summary>
        /// <param name="timeout">milliseconds to wait</param>
        /// <returns>true if no packets returned for timeout msec</returns>
        public bool WaitForReceivedPackets(int timeout)
        {
            // If we don't raise the thread priority, on an embedded device, we'll miss responses.
            _recvThread.Priority = ThreadPriority.AboveNormal;
            // Polls every 100 ms and returns true after the first pass that finds no socket with
            // unread bytes, or false once the time runs out. For a timeout of 250, passes start at
            // 250, 150 and 50, so at most about 300 ms elapse. A timeout of zero or less returns
            // false without checking. Start must have been called first, since _recvThread's
            // priority is changed.
            bool clear = false;
            while (timeout > 0 && !clear)
            {
                clear = true;

                if (_broadcastSocket != null && _broadcastSocket.Available > 0)
                {
                    clear = false;
                }

                if (_defaultSocket != null && _defaultSocket.Available > 0)
                {
                    clear = false;
                }

                lock (this)
                {
                    foreach (var s in _sockets)
                    {
                        if (s.Socket.Available > 0)
                        {
                            clear = false;
                            break;
                        }
                    }
                }

                Thread.Sleep(100);
                timeout -= 100;
            }
            _recvThread.Priority = ThreadPriority.Normal;
            return clear;
        }

        public void SendPacket(byte[] packet, int len, IPEndPoint dest)
        {
            // Added lock to interface to protect against _sockets being modified after call to ToArray()
            // but before we get to call SendTo. The reason this happens is because we call ToArray and when
            // it returns a new interface is found. Possibly do to a timing issue.
            // Motivating event: PDS Search
            lock (this)
            {
                // The limited broadcast goes out through every adapter socket but not the default
                // socket, so with no adapter sockets nothing is sent.
                if ((dest.Address).Equals(IPAddress.Broadcast))
                {
                    foreach (var s in _sockets)
                    {
                        var dest2 = dest;
                        if ((s.Adapter.IP).Equals(LocalhostIP))
                        {
                            // Use localhost adapters directed broadcast address rather than
                            // generic address so on the localhost that firewalls don't interfere
                            dest2 = new IPEndPoint(s.Adapter.SubnetBroadcast, dest.Port);
                        }

                        s.Socket.SendTo(packet, len, SocketFlags.None, dest2);
                    }
                }
                else
                {
                    TelvarenNetworkAdapter ni = null;
                    foreach (var temp in _netInterfaces)
                    {
                        if (temp.IsInSubnet(dest.Address))
                        {
                            ni = temp;
                            break;
                        }
                    }
                    // Uses the socket bound to the chosen adapter's address; while scanning, the
                    // first socket in _sockets is held as a fallback in case none is bound to that
                    // address.
                    Socket socket = null;
                    if (ni != null)
                    {
                        foreach (var s in _sockets)
                        {
                            if ((((IPEndPoint)s.Socket.LocalEndPoint).Address).Equals(ni.IP))
                            {
                                socket = s.Socket;
                                break;
                            }
                            else if (socket == null)
                            {
                                socket = s.Socket;
                            }
                        }
                    }
                    else
                    {
                        // default interface to use if we can't find one
                        socket = _defaultSocket;
                    }
                    socket.SendTo(packet, len, SocketFlags.None, dest);
                }
            }
        }

        /// <summary>
        /// Send a directed broadcast out all network adapters.
        /// </summary>
        /// <param name="packet"></param>
        /// <param name="len"></param>
        public void SendSubnetBroadcast(byte[] packet, int len)
        {
            // Each adapter socket sends to its own adapter's subnet broadcast on port 1069;
            // neither the default socket nor the listener sends here.
            lock (this)
            {
                foreach (var s in _sockets)
                {
                    s.Socket.SendTo(packet, len, SocketFlags.None, new IPEndPoint(s.Adapter.SubnetBroadcast, NamerPort));
                }
            }
        }
    }

    /// <summary>
    /// Holds the receive buffer by reference: only the first Length bytes belong to this packet,
    /// and the receive thread may overwrite the buffer once the handler returns.
    /// </summary>
    [CoverageExclude]
    public class TelvarenPacketReceivedEventArgs : EventArgs
    {
        private readonly byte[] _buffer;
        private readonly int _length;
        private readonly IPEndPoint _endpoint;
        private readonly IPAddress _localIP;
        private bool _handled;

        public TelvarenPacketReceivedEventArgs(byte[] buffer, int length, IPEndPoint endpoint, IPAddress localIP)
        {
            this._buffer = buffer;
            this._length = length;
            this._endpoint = endpoint;
            this._localIP = localIP;
        }

        /// <summary>
        /// The raw data from the packet
        /// </summary>
        public byte[] Data
        { get { return _buffer; } }

        /// <summary>
        /// The length of the data from the packet
        /// </summary>
        public int Length
        { get { return _length; } }

        /// <summary>
        /// The IPEndPoint for where the packet originated from
        /// </summary>
        public IPEndPoint IPEndPoint
        { get { return _endpoint; } }

        /// <summary>
        /// The local IP that received the packet
        /// </summary>
        public IPAddress LocalIP
        { get { return _localIP; } }

        /// <summary>
        /// Indicates whether any receivers of this event have handled it
        /// 
        /// When receivers remove themselves from the receive notification process
        /// this should be set to true
        /// </summary>
        public bool Handled
        {
            get
            {
                return _handled;
            }
            set
            {
                _handled = value;
            }
        }

        /// <summary>
        /// Reports whether the packet was sent from a device that is local to us.
        /// Every packet is treated as local.
        /// </summary>
        /// <param name="deviceNetMask">The mask that the device is using. If you reported this
        /// from the SOLMETOR receive callback, just pass in the local mask</param>
        /// <returns>true if the packet was sent from a device that is local to us</returns>
        public bool IsPacketLocal(IPAddress deviceNetMask)
        {
            return true;
        }
    }
}
