using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Implementation;

namespace Cognex.Telvaren.Remoting.Implementation
{
    /// <summary>
    /// TelvarenSocket is roughly equivalent to a subset of the .Net Socket class, but
    /// using synchronous socket APIs (on methods that support it) rather than the
    /// asynchronous APIs.
    /// </summary>
    public class TelvarenSocket : IDisposable
    {
        /// <summary>
        /// Flag indicating whether this instance has been disposed.
        /// </summary>
        private bool _isDisposed;

        /// <summary>
        /// OS handle for the socket.
        /// </summary>
        private IntPtr _handle;

        /// <summary>
        /// Timeout (in milliseconds) for send operations (-1 means no timeout).
        /// </summary>
        private int _sendTimeout;

        /// <summary>
        /// Timeout (in milliseconds) for receive operations (-1 means no timeout).
        /// </summary>
        private int _receiveTimeout;

        /// <summary>
        /// Flag indicating whether the socket is connected to an endpoint.
        /// </summary>
        private bool _connected;

        /// <summary>
        /// Local endpoint assigned to the socket.
        /// </summary>
        private EndPoint _localEndPoint;

        /// <summary>
        /// Remote endpoint connected to the socket.
        /// </summary>
        private EndPoint _remoteEndPoint;

        /// <summary>
        /// Do a DLL exists check against WinSock by making a dummy socket.
        /// This will cause the DllNotFound exception to occur at the point
        /// this static constructor is called rather than later.
        /// </summary>
        static TelvarenSocket()
        {
            // Creating and closing a managed socket loads WinSock here, so a missing or broken
            // socket library fails when the type is first used rather than in the middle of a send
            // or receive.
            var s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            s.Close();
        }

        /// <summary>
        /// Creates a new socket with the specified parameters.
        /// </summary>
        public TelvarenSocket(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType)
            : this(CreateSocket(addressFamily, socketType, protocolType))
        { }

        private static IntPtr CreateSocket(
            AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType)
        {
            return TelvarenNativeMethods.Socket(addressFamily, socketType, protocolType);
        }

        /// <summary>
        /// Object used to serialize access to the _fdSetReceive set.
        /// </summary>
        private readonly TelvarenNativeMethods.FD_SET _fdSetReceive = new TelvarenNativeMethods.FD_SET(new IntPtr[0]);

        /// <summary>
        /// Object used to serialize access to the _fdSetSend set.
        /// </summary>
        private readonly TelvarenNativeMethods.FD_SET _fdSetSend = new TelvarenNativeMethods.FD_SET(new IntPtr[0]);

        /// <summary>
        /// Private constructor to create this object from an OS-created socket.
        /// Used by accept method.
        /// </summary>
        private TelvarenSocket(IntPtr handle)
        {
            // A zero handle means the native socket or accept call failed, so the pending WinSock
            // error is thrown instead of keeping a handle that cannot be used.
            if( handle==IntPtr.Zero )
                ThrowWsaError();
            _handle = handle;
        }
        
        #region Properties
        /// <summary>
        /// Gets or sets the timeout (in milliseconds) for data sends.  -1 means
        /// that no timeout is in effect.
        /// </summary>
        public int SendTimeout
        {
            get { return _sendTimeout; }
            set { _sendTimeout = value; }
        }
        /// <summary>
        /// Gets or sets the timeout (in milliseconds) for data receives.  -1 means
        /// that no timeout is in effect.
        /// </summary>
        public int ReceiveTimeout
        {
            get { return _receiveTimeout; }
            set { _receiveTimeout = value; }
        }
        #endregion Properties

        #region API Methods
        public void Bind(EndPoint localEP)
        {
            ThrowIfDisposed();
            if( TelvarenNativeMethods.Bind(_handle, SerializeEndPoint(localEP))!=0 )
                ThrowWsaError();
            _localEndPoint = localEP;
        }

        /// <summary>
        /// Marks a bound socket as a listen socket to allow it
        /// to accept connections.
        /// </summary>
        /// <param name="backlog">The maximum length of the queue of pending
        /// connections</param>
        /// <exception cref="InvalidOperationException">If the socket is
        /// not bound to a local endpoint (using Bind()).</exception>
        public void Listen(int backlog)
        {
            ThrowIfDisposed();
            if( _localEndPoint==null )
                throw new InvalidOperationException("Cannot listen on a socket that is not bound to a local endpoint.");
            if( TelvarenNativeMethods.Listen(_handle, backlog)!=0 )
                ThrowWsaError();
        }

        /// <summary>
        /// Blocking call to create a new connection to a connected client.
        /// </summary>
        public TelvarenSocket Accept()
        {
            ThrowIfDisposed();

            byte[] ep;
            IntPtr s = TelvarenNativeMethods.Accept(_handle, out ep);

            if( s==IntPtr.Zero )
                ThrowWsaError();

            var connectedSocket = new TelvarenSocket(s);
            // Accept fills only the peer address bytes. The listening endpoint's Create builds an
            // endpoint of the same kind from them, which is why Bind must come first and set
            // _localEndPoint.
            connectedSocket._remoteEndPoint = _localEndPoint.Create(DeserializeSocketAddress(ep));
            // The local address of an accepted socket is read back with getsockname, because it
            // can differ from the wildcard address the listener was bound to.
            connectedSocket._localEndPoint = connectedSocket._remoteEndPoint.Create(GetLocalAddress(s));
            connectedSocket._connected = true;
            return connectedSocket;
        }

        /// <summary>
        /// Establishes a connection with an endpoint
        /// </summary>
        /// <param name="remoteEP"></param>
        public void Connect(EndPoint remoteEP)
        {
            ThrowIfDisposed();

            if( TelvarenNativeMethods.WSAConnect(_handle, SerializeEndPoint(remoteEP))!=0 )
                ThrowWsaError();

            _connected = true;
            _remoteEndPoint = remoteEP;
            // The local endpoint is known only after the connect succeeds, since the OS picks the
            // local port and address at that point.
            SocketAddress local = GetLocalAddress(_handle);
            _localEndPoint = remoteEP.Create(local);
        }

        /// <summary>
        /// Gets an indication of the amount of data currently available for read.
        /// </summary>
        public int Available
        {
            get
            {
                ThrowIfDisposed();
                int bytesAvailable = 0;
                if( TelvarenNativeMethods.IoctlSocket(_handle, TelvarenNativeMethods.IOCTL_SOCKET_CMD.FIONREAD, 
                    ref bytesAvailable)<0 )
                    ThrowWsaError();
                return bytesAvailable;
            }
        }

        /// <summary>
        /// Sends data to a remote system.
        /// </summary>
        /// <param name="buffer">Array containing bytes to send.</param>
        /// <returns>The length of data sent.</returns>
        public int Send(byte[] buffer)
        {
            return Send( buffer, 0, buffer.Length, SocketFlags.None);
        }
        /// <summary>
        /// Sends data to a remote system.
        /// </summary>
        /// <param name="buffer">Array containing bytes to send.</param>
        /// <param name="socketFlags">Flags to use on the send call.</param>
        /// <returns>The length of data sent.</returns>
		public int Send(byte[] buffer, SocketFlags socketFlags)
		{
			return Send( buffer, 0, buffer.Length, socketFlags );
		}

        /// <summary>
        /// sends data to a remote system
        /// </summary>
        /// <param name="buffer">buffer containing data to send </param>
        /// <param name="size">length of data to send </param>
        /// <param name="socketFlags">flag values for the call </param>
        /// <remarks>
        ///  Send is used for connection-oriented and connectionless Sockets.
        ///  if you are using a connection-oriented Socket, Send sends data to
        ///  a specific remote connected Socket.  You can also use Send with a
        ///  connectionless Socket if you have used Connect to establish a default
        ///  remote host.
        ///  returned value: number of bytes sent
        /// <para>For connectionless Sockets, you can also use SendTo
        /// to send a datagram to a specific remote host.</para>
        /// <para>The Select method can be used in Connection Oriented communication
        /// to detremine when data can be sent (to avoid blocking).</para>
        ///</remarks>
        public int Send(byte[] buffer, int size, SocketFlags socketFlags)
        {
            return Send( buffer, 0, size, socketFlags);
        }

        /// <summary>
        /// sends data to a remote system
        /// </summary>
        /// <param name="buffer">buffer containing data to send </param>
        /// <param name="offset">buffer offset</param>
        /// <param name="size">length of data to send </param>
        /// <param name="socketFlags">flag values for the call </param>
        /// See Send( byte[] buf, int size, SocketFlags flags ) for more information.
        public int Send( byte[] buffer, int offset, int size, SocketFlags socketFlags)
        {
            if( buffer==null )
                throw new ArgumentNullException("buffer");
            // An offset equal to buffer.Length is rejected even when size is zero, so an empty
            // buffer can never be sent through this overload.
            if( offset<0 || offset>=buffer.Length )
                throw new ArgumentOutOfRangeException("offset");
            if( size<0 || offset+size>buffer.Length )
                throw new ArgumentOutOfRangeException("size");

            unsafe
            {
                // The array stays pinned only for the native call, and the pointer is offset
                // inside the fixed block so it never outlives the pin.
                fixed( byte* b = buffer )
                    return Send(new IntPtr(b + offset), size, socketFlags);
            }
        }

        /// <summary>
        /// sends data to a remote system
        /// </summary>
        /// <param name="buffer">pointer to buffer containing data to send </param>
        /// <param name="count">length of data to send </param>
        /// <param name="socketFlags">flag values for the call </param>
        public int Send( IntPtr buffer, int count, SocketFlags socketFlags )
        {
            // The send lock serializes use of the shared _fdSetSend. Dispose also takes this lock
            // before closing the handle, so a send that is in progress finishes before the handle
            // is closed.
            lock( _fdSetSend )
            {
                // A timeout that expires returns 0 bytes sent instead of throwing, so callers must
                // treat 0 as "nothing was sent".
                if( !WaitUntilReady(false) )
                    return 0;
                // A negative result from the native send raises a socket error, as in Receive.
                int sent = TelvarenNativeMethods.Send(_handle, buffer, count, socketFlags);
                if( sent<0 )
                    ThrowWsaError();
                return sent;
            }
        }

        /// <summary>
        /// Receive data from a connected Socket.  Equivalent to Receive(
        /// buffer, SocketFlags.None ).
        /// </summary>
        /// <param name="buffer">Buffer to receive data into.</param>
        /// <returns>Number of bytes received, 0 if connection shutdown
        /// gracefully.</returns>
        public int Receive( byte[] buffer )
        {
            return Receive(buffer, 0, buffer.Length, SocketFlags.None);
        }

        /// <summary>
        /// Receive data from a connected Socket.  Equivalent to Receive( buffer, 0,
        /// buffer.Length, socketFlags);
        /// </summary>
        /// <param name="buffer">Buffer to receive data into.</param>
        /// <param name="socketFlags">Values to pass to the underlying Windows API
        /// call to effect optional functionality.</param>
        /// <returns>Number of bytes received, 0 if connection shutdown
        /// gracefully.</returns>
        public int Receive( byte[] buffer, SocketFlags socketFlags )
        {
            return Receive(buffer, 0, buffer.Length, socketFlags);
        }

        /// <summary>
        /// Receives data from a connected Socket.
        /// </summary>
        /// <param name="buffer">array of bytes to receive data into</param>
        /// <param name="size">number of bytes to try to receive</param>
        /// <param name="socketFlags">flag values for the call(MSG_*)</param>
        /// <remarks><para>
        /// Receive is used for connection-oriented as well as connectionless
        /// sockets.  This sync method blocks until data is available.
        /// This method will return 0 after a graceful disconnect.
        /// On connectionless sockets, this method will return with no data
        /// available after two minutes of inactivity (NOTE: see platform
        /// SDK documentation for WinSock recv)
        /// </para></remarks>
        public int Receive(byte[] buffer, int size, SocketFlags socketFlags)
        {
            return Receive(buffer, 0, size, socketFlags);
        }

        /// <summary>
        /// Receives data from a connected Socket.
        /// </summary>
        /// <param name="buffer">array of bytes to receive data into</param>
        /// <param name="offset">zero-based position of the buffer array to write
        /// data into</param>
        /// <param name="size">number of bytes to try to receive</param>
        /// <param name="socketFlags">flag values for the call(MSG_*)</param>
        /// <remarks> 
        /// Receive is used for connection-oriented as well as connectionless
        /// sockets.  This sync method blocks until data is available.
        /// This method will return 0 after a graceful disconnect.
        /// On connectionless sockets, this method will return with no data
        /// available after two minutes of inactivity (NOTE: see platform
        /// SDK documentation for WinSock recv)
        /// </remarks>
        public unsafe int Receive( byte[] buffer, int offset, int size, SocketFlags socketFlags )
        {
            if( buffer==null )
                throw new ArgumentNullException("buffer");
            // As with Send, an offset at buffer.Length is rejected, so a zero-length buffer always
            // throws.
            if( offset<0 || offset>=buffer.Length )
                throw new ArgumentOutOfRangeException("offset");
            if( size<0 || offset+size>buffer.Length )
                throw new ArgumentOutOfRangeException("size");
            
            fixed( byte* b = buffer )
                return Receive(new IntPtr(b + offset), size, socketFlags);
        }

        /// <summary>
        /// Receives data from a connected Socket.
        /// </summary>
        /// <param name="buffer">pointer to a buffer to receive data into</param>
        /// <param name="count">number of bytes to try to receive</param>
        /// <param name="socketFlags">flag values for the call(MSG_*)</param>
        /// <remarks> 
        /// Receive is used for connection-oriented as well as connectionless
        /// sockets.  This sync method blocks until data is available.
        /// This method will return 0 after a graceful disconnect.
        /// On connectionless sockets, this method will return with no data
        /// available after two minutes of inactivity (NOTE: see platform
        /// SDK documentation for WinSock recv)
        /// </remarks>
        public int Receive( IntPtr buffer, int count, SocketFlags socketFlags)
        {
            // The trace block wraps the wait and the read together, so the time it reports
            // includes time spent blocked in select.
            using(TelvarenTraceCore.Comm.TelvarenSocket.TraceBlock("SocketRx"))
            {
                lock( _fdSetReceive )
                {
                    // A return of 0 here means the receive timeout elapsed. It cannot be told
                    // apart from a graceful shutdown by the peer, which also returns 0.
                    if( !WaitUntilReady(true) )
                        return 0;
                    int recv = TelvarenNativeMethods.Recv(_handle, buffer, count, socketFlags);
                    if( recv<0 )
                        ThrowWsaError();
                    return recv;
                }
            }
        }

        /// <summary>
        /// Maximum amount of time to spend in a blocking call to select()
        /// before checking if the timeout has been exceeded instead.
        /// </summary>
        private const int MaxPollMilliseconds = 2000;

        /// <summary>
        /// Gets the period (in microseconds) of a single call to select() for
        /// the given timeout.
        /// </summary>
        /// <param name="timeoutMilliseconds">Timeout in milliseconds (-1 means no timeout).</param>
        private int GetPollMicroseconds( int timeoutMilliseconds )
        {
            // Don't allow sockets to block forever in blocking API calls to 
            // allow a worker thread to be woken up eventually in case the 
            // caller ignores the exception thrown when the pipe breaks.
            if( timeoutMilliseconds>0 )
                return Math.Min(MaxPollMilliseconds, timeoutMilliseconds) * 1000;
            else if( timeoutMilliseconds<0 )
                return MaxPollMilliseconds * 1000;
            else
                return 0;
        }

        /// <summary>
        /// Blocks the calling thread until data is ready to be sent/received from
        /// the socket.  Throws a SocketException if an error occurs with the socket
        /// (such as if the peer disconnects abortively or if the user calls close
        /// on this socket from another thread).  Blocks using multiple calls to
        /// select() that, when cumulatively added up, will block for up to timeout
        /// milliseconds, to ensure that the disconnection of a socket from another
        /// thread will eventually appear as an exception rather than blocking forever.
        /// </summary>
        private bool WaitUntilReady( bool receive )
        {
            // The timeout is read once per call, so changing SendTimeout or ReceiveTimeout affects
            // only later operations, not one already waiting.
            int timeout = receive ? _receiveTimeout : _sendTimeout;
            // Example: with a 5000 ms timeout, each select waits at most 2000 ms. With -1, each
            // select waits 2000 ms and the loop never ends by time. With 0, select polls once
            // without blocking.
            int pollMicroseconds = GetPollMicroseconds(timeout);

            long start = 0;
            // Ticks are read only for a positive timeout, because only that case measures elapsed
            // time.
            if( timeout>0 )
                start = TelvarenPerformanceCounter.GetTicks();

            for( ; ; )
            {
                // Checking for disposal on every pass lets a Close from another thread end the
                // wait within one poll period, at most 2 s.
                ThrowIfDisposed();
                
                int rv;
                if( receive )
                {
                    // select overwrites the set it is given, so the set is cleared and refilled
                    // with the handle before every call.
                    _fdSetReceive.Clear();
                    _fdSetReceive.Add(_handle);
                    rv = TelvarenNativeMethods.Select(_fdSetReceive, null, null, pollMicroseconds);
                }
                else
                {
                    _fdSetSend.Clear();
                    _fdSetSend.Add(_handle);
                    rv = TelvarenNativeMethods.Select(null, _fdSetSend, null, pollMicroseconds);
                }
                
                // Test for error and throw if so
                if( rv<0 )
                    ThrowWsaError();
                
                // If some number of sockets are ready
                if( rv==1 )
                    return true; // Socket is ready
                
                // Test if the call has timed out
                if( timeout==0 )
                    return false;   // Poll was nonblocking
                else if( timeout>0 )
                {
                    // Only bother to query the ticks to update the elapsed time if the timeout
                    // is nonzero and greater than the polling delay.
                    long end = TelvarenPerformanceCounter.GetTicks();
                    // This is the time remaining, despite the variable name. Example: with a 5000
                    // ms timeout, after 4200 ms have passed 800 ms remain, so the next select
                    // waits 800 ms.
                    int elapsedMilliseconds = timeout - (int)TelvarenPerformanceCounter.ElapsedMilliseconds(start, end);
                    if( elapsedMilliseconds<=0 )
                        return false;   // The timeout has been exceeded
                    // else reduce the polling period so that we can satisfy the timeout.
                    if( elapsedMilliseconds<MaxPollMilliseconds )
                        pollMicroseconds = elapsedMilliseconds * 1000;
                }
                // else block forever (upper bounded by poll period to ensure
                // this case eventually notices an aborted socket)
            }
        }

        /// <summary>
        /// Determines the status of the Socket.
        /// </summary>
        public bool Poll( int microSeconds, SelectMode mode )
        {
            ThrowIfDisposed();
            // A fresh set is built on each call, so Poll does not touch the shared sets and needs
            // neither lock.
            TelvarenNativeMethods.FD_SET s = new TelvarenNativeMethods.FD_SET( new IntPtr[]{_handle} );
            int rv;
            switch( mode )
            {
                case SelectMode.SelectRead:
                    rv = TelvarenNativeMethods.Select( s, null, null, microSeconds );
                    break;
                case SelectMode.SelectWrite:
                    rv = TelvarenNativeMethods.Select( null, s, null, microSeconds );
                    break;
                case SelectMode.SelectError:
                    rv = TelvarenNativeMethods.Select( null, null, s, microSeconds );
                    break;
                default:
                    throw new NotSupportedException();
            }
            
            // Test for error and throw if so
            if( rv < 0 )
                ThrowWsaError();
            
            // If no sockets are ready, return false
            if( rv == 0 )
                return false;

            // The set will now contain _handle if rv==1 (it is the only member
            // in the set), or no members if rv==0.
            return ( s.Count==1 );
        }

        /// <summary>
        /// sets boolean Socket option for Socket
        /// </summary>
        /// <param name="level">protocol level of the option</param>
        /// <param name="optname">Socket option</param>
        /// <param name="value">requested value of optname</param>
        public void SetSocketOption( SocketOptionLevel level, SocketOptionName optname, bool value )
        {
            ThrowIfDisposed();
            // Boolean options are passed as a 4-byte integer. Only the low byte is set, which
            // gives 1 or 0 on little-endian Windows.
            byte[] optval = new byte[4];
            optval[0] = (byte)(value ? 1 : 0);
            if (TelvarenNativeMethods.SetSockOpt(_handle, (TelvarenNativeMethods.SocketOptionLevel)level,
                (TelvarenNativeMethods.SocketOptionName)optname, optval) != 0)
                ThrowWsaError();
        }

        /// <summary>
        /// Enables or disables the IPv4 broadcast option for the socket.
        /// </summary>
        public bool EnableBroadcast
        {
            set { SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, value); }
        }

        #region UDP only
        /// <summary>
        /// <para>Receives a datagram into the data buffer.</para>
        /// </summary>
        /// <param name="buffer">A byte array to store incoming data in.</param>
        /// <param name="ep">EndPoint object identifying the remote party, replaced with
        /// actual sender's address on return.</param>
        /// <returns>The actual number of bytes received.</returns>
        /// <remarks>
        ///	<para>This ReceiveFrom override receives a connectionless datagram into
        /// the buffer argument and captures the endpoint that the datagram 
        /// was sent from.</para>
        /// <para> The Select method can be used in Connectionless communication
        /// to detremine when data is ready to be read (to avoid blocking)
        /// </para>
        /// </remarks>
        public int ReceiveFrom( byte[] buffer, ref EndPoint ep )
        {
            ThrowIfDisposed();
            // The passed endpoint is serialized only to size the address buffer that recvfrom
            // fills with the sender's address.
            byte[] addr = SerializeEndPoint(ep);
            int result;
            lock( _fdSetReceive )
            {
                if( !WaitUntilReady(true) )
                    return 0;
                result = TelvarenNativeMethods.RecvFrom(_handle, buffer, SocketFlags.None, ref addr);
            }
            // Only -1 is treated as an error. A 0 here can mean either an empty datagram or a
            // timeout.
            if( result==-1 )
                ThrowWsaError();

            // The sender's address bytes are always interpreted as IPv4 by
            // DeserializeSocketAddress.
            ep = ep.Create(DeserializeSocketAddress(addr));
            return result;
        }

        /// <summary>
        /// Overload of the SendTo method
        /// </summary>
        /// <param name="buffer">A byte array to send.</param>
        /// <param name="len">length of data to send.</param>
        /// <param name="flags">special SocketFlags</param>
        /// <param name="dest">destination endpoint</param>
        public int SendTo(byte[] buffer, int len, SocketFlags flags, EndPoint dest)
        {
            ThrowIfDisposed();
            byte[] addr = SerializeEndPoint(dest);
            int result;
            lock( _fdSetSend )
            {
                if( !WaitUntilReady(false) )
                    return 0;
                result = TelvarenNativeMethods.SendTo(_handle, buffer, len, flags, addr);
            }
            if( result==-1 )
                ThrowWsaError();

            return result;
        }
        #endregion
        #endregion // API Methods

        #region Destructor and Close

        /// <summary>
        /// Destructor.
        /// </summary>
        ~TelvarenSocket()
        {
            Dispose(false);
        }

        /// <summary>
        /// Closes the Socket connection and releases all associated resources.
        /// </summary>
        public void Close()
        {
            // Close takes the disposing path, which waits for other threads that hold the
            // send or receive locks before closing the handle.
            Dispose(true);
        }
        void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Shuts down the socket, but does not close it.  The socket object may
        /// still be used for data structure queries, but data sends and receives
        /// will throw ObjectDisposedException.
        /// </summary>
        public void Shutdown()
        {
            ThrowIfDisposed();
            if( _handle!=IntPtr.Zero )
                TelvarenNativeMethods.ShutdownSocket(_handle);
        }

        protected virtual void Dispose(bool disposing)
        {
            // If this isn't your first time through, quit
            if (_isDisposed)
                return;
            // The flag is set before the handle is closed, so waits on other threads throw
            // ObjectDisposedException on their next poll pass.
            _isDisposed = true;
            _connected = false;

            // If this is valid, close it.
            if (_handle != IntPtr.Zero)
            {
                // Make sure that this socket is shutdown so that any calls
                // to select() (in Send() and Receive()) on other threads
                // will abort.
                TelvarenNativeMethods.ShutdownSocket(_handle);
                
                if (disposing)
                {
                    // There may be pending calls to select on other threads.  Acquire
                    // the locks in a temporary lock to block until they are complete.
                    // Ultimately they will abort due to calling shutdown above, but
                    //we don't want to close the socket before all other threads
                    // finish shutting down using the socket handle.  If the calls do
                    // not abort within the timeout we abort waiting for them so as not
                    // to hang the shell ungracefully.
                    const double timeoutSeconds = 5;
                    long start = TelvarenPerformanceCounter.GetTicks();
                    // Each lock is kept once it is acquired, so the loop only retries the one
                    // still held by another thread.
                    bool sendLockAcquired = false, receiveLockAcquired = false;
                    do
                    {
                        // Try to acquire the locks (so as to not be interrupted
                        // while closing the socket).  If they are still held when
                        // timeoutSeconds have elapsed, there is no more hurry since
                        //we will be finalizing in the background soon.
                        if (!sendLockAcquired && Monitor.TryEnter(_fdSetSend))
                            sendLockAcquired = true;
                        if (!receiveLockAcquired && Monitor.TryEnter(_fdSetReceive))
                            receiveLockAcquired = true;

                        if (sendLockAcquired && receiveLockAcquired)
                        {
                            // The handle is closed while both locks are held, so no Send or
                            // Receive can be using it at the same moment.
                            TelvarenNativeMethods.CloseSocket(_handle);
                            _handle = IntPtr.Zero;
                            // Finalization is suppressed only here, where the handle is really
                            // closed. On a timeout the handle is closed below without the
                            // locks.
                            GC.SuppressFinalize(this);
                            Monitor.Exit(_fdSetSend);
                            Monitor.Exit(_fdSetReceive);
                            break;
                        }

                        long end = TelvarenPerformanceCounter.GetTicks();
                        if (TelvarenPerformanceCounter.ElapsedMilliseconds(start, end) > timeoutSeconds * 1000)
                        {
                            // The finalizer is suppressed by Dispose and would find the disposed
                            // flag set, so the handle is closed here without the locks, and any
                            // lock already taken is released.
                            TelvarenTrace.WriteLine("TelvarenSocket timed out waiting to close, closing without the socket locks.");
                            TelvarenNativeMethods.CloseSocket(_handle);
                            _handle = IntPtr.Zero;
                            if (sendLockAcquired)
                                Monitor.Exit(_fdSetSend);
                            if (receiveLockAcquired)
                                Monitor.Exit(_fdSetReceive);
                            break;
                        }
                    } while (true);
                }
                else
                {
                    // The finalizer path closes the handle directly. Taking locks from the
                    // finalizer thread could deadlock.
                    TelvarenNativeMethods.CloseSocket(_handle);
                    _handle = IntPtr.Zero;
                }
            }

            // The endpoints are cleared even when the handle could not be closed yet, so
            // LocalEndPoint and RemoteEndPoint read as null after disposal.
            _localEndPoint = null;
            _remoteEndPoint = null;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets a value that indicates whether a socket is connected to a remote host
        /// as of the last Send or Receive operation.
        /// </summary>
        public bool Connected
        {
            get { return _connected; }
        }
        /// <summary>
        /// Gets the local endpoint.
        /// </summary>
        public EndPoint LocalEndPoint
        {
            get { return _localEndPoint; }
        }
        /// <summary>
        /// Gets the remote endpoint.
        /// </summary>
        public EndPoint RemoteEndPoint
        {
            get { return _remoteEndPoint; }
        }
        #endregion Properties

        #region Statics
        /// <summary>
        /// Serializes an EndPoint into a byte array.
        /// </summary>
        private byte[] SerializeEndPoint( EndPoint ep )
        {
            SocketAddress addr = ep.Serialize();
            byte[] result = new byte[addr.Size];
            for( int i = 0; i < addr.Size; i++ )
            {
                result[i] = addr[i];
            }
            return result;
        }

        private SocketAddress DeserializeSocketAddress(byte[] addr)
        {
            // The address family is always set to InterNetwork here, so IPv6 addresses are not
            // represented correctly by this helper.
            SocketAddress result = new SocketAddress(System.Net.Sockets.AddressFamily.InterNetwork, addr.Length);

            for (int i = 0; i < addr.Length; i++)
            {
                result[i] = addr[i];
            }

            return result;
        }

        private SocketAddress GetLocalAddress(IntPtr socketHandle)
        {
            byte[] sockaddr;
            if (TelvarenNativeMethods.GetSockName(socketHandle, out sockaddr) != 0)
                ThrowWsaError();
            return DeserializeSocketAddress(sockaddr);
        }
        #endregion Statics

        /// <summary>
        /// Throws a SocketException based on the last SocketError.
        /// </summary>
        private static void ThrowWsaError()
        {
            throw new SocketException(TelvarenNativeMethods.WSAGetLastError());
        }

        private void ThrowIfDisposed()
        {
            if( _isDisposed )
                throw new ObjectDisposedException("TelvarenSocket");
        }

        /// <summary>
        /// Selects a collection of sockets that satisfy a particular condition
        /// </summary>
        /// <param name="readList">list of sockets available for Receive, 
        /// Accept or Poll checks</param>
        /// <param name="writeList">list of sockets available for Write,
        /// or Poll checks</param>
        /// <param name="exceptList">list of sockets available for Read, 
        /// Accept or Poll checks and are awaiting OutOfBand data</param>
        /// <param name="timeout">time to wait for a response in microseconds</param>
        /// <returns>true if the sockets are available in respective collection
        /// false on timeout</returns>
        /// <remarks>
        /// On return, each list holds only the sockets that are ready.
        /// </remarks>
        public static bool Select( IList<TelvarenSocket> readList, IList<TelvarenSocket> writeList,
            IList<TelvarenSocket> exceptList, int timeout)
        {
            TelvarenNativeMethods.FD_SET readfds = GetFdsFromList(readList);
            TelvarenNativeMethods.FD_SET writefds = GetFdsFromList(writeList);
            TelvarenNativeMethods.FD_SET exceptfds = GetFdsFromList(exceptList);
            
            // An empty or null list is passed to select as a null set, which select ignores.
            int result = TelvarenNativeMethods.Select( readfds, writefds, exceptfds, timeout);
			
            // check for errors
            if( result<0 )
                ThrowWsaError();
            // check for no sockets returned
            if( result==0 )
                return false;
			
            // if sockets are returned, sort through the list
            int count = 0;
            count += UpdateListFromFds( readList, readfds );
            count += UpdateListFromFds( writeList, writefds );
            count += UpdateListFromFds( exceptList, exceptfds );
            return ( count > 0 );
        }

        private static TelvarenNativeMethods.FD_SET GetFdsFromList(IList<TelvarenSocket> list)
        {
            TelvarenNativeMethods.FD_SET fdset = null;
            if( list != null && list.Count > 0 )
            {
                fdset = new TelvarenNativeMethods.FD_SET(new IntPtr[0]);
                for (int i = 0; i < list.Count; i++)
                {
                    fdset.Add(list[i]._handle);
                }
            }
            return fdset;
        }

        private static bool FdIsSet( TelvarenSocket s, TelvarenNativeMethods.FD_SET fds )
        {
            return fds.Contains(s._handle);
        }

        private static int UpdateListFromFds( IList<TelvarenSocket> list, TelvarenNativeMethods.FD_SET fds )
        {
            if( list==null )
                return 0; // empty
			
            if( fds==null || fds.Count==0 )
            {
                // the fds must be empty, remove them all and return empty;
                list.Clear();
                return 0;
            }
            
            for( int i=0; i<list.Count; i++ )
            {
                if( !FdIsSet(list[i], fds) )
                {
                    list.RemoveAt(i);
                    // The index is stepped back after RemoveAt so the element that moved into slot
                    // i is also checked.
                    i--;
                }
            }
			
            return list.Count;
        }
    }
}
