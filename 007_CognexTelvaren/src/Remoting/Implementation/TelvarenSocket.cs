/*
 * Wraps a native socket handle with a managed API. The constructor obtains a handle from the
 * native library and rejects a zero handle. Bind, Connect and Accept record the local and remote
 * endpoints. Send and receive calls each take a per-direction lock, wait in a select loop sliced
 * into polls of at most 2 s so a concurrent dispose is noticed, then call native send or recv.
 * Every native failure becomes a SocketException built from the last WSA error. Disposal shuts the
 * socket down, then tries for up to 5 s to take both direction locks before closing the handle.
 */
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
  /// Wraps a native socket handle to provide managed socket operation, similar to the standard
  /// .Net Socket class.
  /// </summary>
  public class TelvarenSocket : IDisposable
  {
    /// <summary>
    /// The maximum time that we will block in a single poll loop during querying of the socket.
    /// </summary>
    private const int MaxPollMilliseconds = 2000;

    /// <summary>
    /// Set once by Dispose and never cleared; ThrowIfDisposed checks it at the top of each public
    /// call and before every poll slice in WaitUntilReady.
    /// </summary>
    private bool _isDisposed;
    private IntPtr _handle;
    /// <summary>
    /// Both timeouts are in milliseconds: 0 means a single non-blocking poll, a negative value
    /// waits without limit in 2 s slices, and a positive value waits up to that many milliseconds.
    /// </summary>
    private int _sendTimeout;
    private int _receiveTimeout;
    /// <summary>
    /// Set by Connect and Accept and cleared by Dispose; Send and Receive never consult it.
    /// </summary>
    private bool _connected;
    private EndPoint _localEndPoint;
    private EndPoint _remoteEndPoint;

    static TelvarenSocket()
    {
      // ensure the socket API has been initialized
      var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
      socket.Close();
    }

    public TelvarenSocket(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType)
      : this(CreateSocket(addressFamily, socketType, protocolType))
    { }

    private static IntPtr CreateSocket(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType)
    {
      // A zero handle is not handled here; the private constructor turns it into a
      // SocketException.
      var handle = TelvarenNativeMethods.Socket(addressFamily, socketType, protocolType);
      return handle;
    }

    /// <summary>
    /// Each set is both the lock object that serializes one direction and the reusable select set
    /// for WaitUntilReady, so one send and one receive can run at the same time. Dispose must
    /// acquire both before it closes the handle.
    /// </summary>
    private readonly TelvarenNativeMethods.FD_SET _fdSetReceive = new TelvarenNativeMethods.FD_SET();
    private readonly TelvarenNativeMethods.FD_SET _fdSetSend = new TelvarenNativeMethods.FD_SET();

    private TelvarenSocket(IntPtr handle)
    {
      // Zero means creation or accept failed, so the error is thrown before the object stores a
      // handle.
      if (handle == IntPtr.Zero)
        ThrowWsaError();
      _handle = handle;
    }

    public int SendTimeout
    {
      get { return _sendTimeout; }
      set { _sendTimeout = value; }
    }

    public int ReceiveTimeout
    {
      get { return _receiveTimeout; }
      set { _receiveTimeout = value; }
    }

    public void Bind(EndPoint localEP)
    {
      ThrowIfDisposed();

      // The endpoint is recorded only after a successful bind, because Listen and Accept depend on
      // it.
      var ret = TelvarenNativeMethods.Bind(_handle, SerializeEndPoint(localEP));
      if (ret != 0)
        ThrowWsaError();

      _localEndPoint = localEP;
    }

    public void Listen(int backlog)
    {
      ThrowIfDisposed();

      // Accept also uses the bound endpoint as the factory for the endpoint objects it creates.
      if (_localEndPoint == null)
        throw new InvalidOperationException("Cannot listen on a socket that is not bound to a local endpoint.");

      var ret = TelvarenNativeMethods.Listen(_handle, backlog);
      if (ret != 0)
        ThrowWsaError();
    }

    /// <summary>
    /// Returns a new TelvarenSocket for the next incoming connection on this socket.
    /// </summary>
    public TelvarenSocket Accept()
    {
      ThrowIfDisposed();

      byte[] sockAddr;
      // No WaitUntilReady poll precedes this call, so ReceiveTimeout does not apply and the
      // disposed flag is not rechecked while it blocks.
      var socketHandle = TelvarenNativeMethods.Accept(_handle, out sockAddr);

      if (socketHandle == IntPtr.Zero)
        ThrowWsaError();

      var result = new TelvarenSocket(socketHandle);
      // Create on the listening endpoint yields the peer address as the same EndPoint type.
      result._remoteEndPoint = _localEndPoint.Create(DeserializeSocketAddress(sockAddr));
      // The accepted socket's own address comes from getsockname on the new handle, not from the
      // listener.
      result._localEndPoint = result._remoteEndPoint.Create(GetLocalAddress(socketHandle));
      result._connected = true;

      return result;
    }

    public void Connect(EndPoint remoteEP)
    {
      ThrowIfDisposed();

      // On failure the error is thrown before any state changes, so the socket is left unconnected
      // with no endpoints recorded.
      var ret = TelvarenNativeMethods.WSAConnect(_handle, SerializeEndPoint(remoteEP));

      if (ret != 0)
        ThrowWsaError();

      _connected = true;
      _remoteEndPoint = remoteEP;

      // The OS assigns the local port during connect, so it can only be read back afterwards.
      var sockAddr = GetLocalAddress(_handle);
      _localEndPoint = remoteEP.Create(sockAddr);
    }

    public int Available
    {
      get
      {
        ThrowIfDisposed();
        var count = 0;
        // FIONREAD reports the bytes queued for reading without consuming them.
        var ret = TelvarenNativeMethods.IoctlSocket(_handle, TelvarenNativeMethods.IOCTL_SOCKET_CMD.FIONREAD, ref count);

        if (ret < 0)
          ThrowWsaError();

        return count;
      }
    }

    public int Send(byte[] buffer)
    {
      return Send(buffer, 0, buffer.Length, SocketFlags.None);
    }

    public int Send(byte[] buffer, SocketFlags socketFlags)
    {
      return Send(buffer, 0, buffer.Length, socketFlags);
    }

    public int Send(byte[] buffer, int size, SocketFlags socketFlags)
    {
      return Send(buffer, 0, size, socketFlags);
    }

    public int Send(byte[] buffer, int offset, int size, SocketFlags socketFlags)
    {
      if (buffer == null)
        throw new ArgumentNullException("buffer");

      // offset must index an existing element, so an empty buffer is rejected even when size is 0.
      if (offset < 0 || offset >= buffer.Length)
        throw new ArgumentOutOfRangeException("offset");

      // Example: for a 10-byte buffer, offset 4 and size 6 pass, but size 7 throws.
      if (size < 0 || offset + size > buffer.Length)
        throw new ArgumentOutOfRangeException("size");

      unsafe
      {
        // Pinning stops the array from moving while the native call uses the pointer, which is
        // only valid inside this block.
        fixed (byte* p = buffer)
        {
          return Send(new IntPtr(p + offset), size, socketFlags);
        }
      }
    }

    public int Send(IntPtr buffer, int count, SocketFlags socketFlags)
    {
      // The lock is held across both the wait and the native send. A return of 0 means the socket
      // was not writable within SendTimeout, so a caller cannot tell a timeout from a zero-byte
      // send.
      lock (_fdSetSend)
      {
        if (!WaitUntilReady(false))
          return 0;

        // The native result is returned as is, with no loop to send whatever count remains.
        var result = TelvarenNativeMethods.Send(_handle, buffer, count, socketFlags);

        if (result < 0)
          ThrowWsaError();

        return result;
      }
    }

    public int Receive(byte[] buffer)
    {
      return Receive(buffer, 0, buffer.Length, SocketFlags.None);
    }

    public int Receive(byte[] buffer, SocketFlags socketFlags)
    {
      return Receive(buffer, 0, buffer.Length, socketFlags);
    }

    public int Receive(byte[] buffer, int size, SocketFlags socketFlags)
    {
      return Receive(buffer, 0, size, socketFlags);
    }

    public int Receive(byte[] buffer, int offset, int size, SocketFlags socketFlags)
    {
      if (buffer == null)
        throw new ArgumentNullException("buffer");

      if (offset < 0 || offset >= buffer.Length)
        throw new ArgumentOutOfRangeException("offset");

      if (size < 0 || offset + size > buffer.Length)
        throw new ArgumentOutOfRangeException("size");

      unsafe
      {
        fixed (byte* p = buffer)
        {
          return Receive(new IntPtr(p + offset), size, socketFlags);
        }
      }
    }

    public int Receive(IntPtr buffer, int count, SocketFlags socketFlags)
    {
      // The timing covers waiting for the lock, the select wait and the recv itself.
      using (TelvarenPerformanceCounters.SocketReceive.Timing())
      {
        lock (_fdSetReceive)
        {
          if (!WaitUntilReady(true))
            return 0;

          // A 0 returned from here and a 0 from a timed-out wait look the same to the caller.
          var result = TelvarenNativeMethods.Recv(_handle, buffer, count, socketFlags);

          if (result < 0)
            ThrowWsaError();

          return result;
        }
      }
    }

    /// <summary>
    /// Return a poll timeout in microseconds from a millisecond socket timeout.
    /// </summary>
    private int GetPollMicroseconds(int timeoutMilliseconds)
    {
      // Examples: 500 ms gives 500000 µs; 10000 ms is capped at 2000000 µs; -1 gives 2000000 µs
      // per slice; 0 gives a zero-length poll.
      if (timeoutMilliseconds > 0)
        return Math.Min(MaxPollMilliseconds, timeoutMilliseconds) * 1000;
      if (timeoutMilliseconds < 0)
        return MaxPollMilliseconds * 1000;
      return 0;
    }

    private bool WaitUntilReady(bool receive)
    {
      var timeout = receive ? _receiveTimeout : _sendTimeout;

      // Microsecond poll timeout per iteration: max 2 seconds per iteration
      var pollTimeout = GetPollMicroseconds(timeout);

      // Keep track of how long we've been waiting
      var enterTicks = 0L;
      // Start ticks are only needed when a finite deadline exists.
      if (timeout > 0)
        enterTicks = TelvarenPerformanceCounter.GetTicks();

      // Polling in slices rather than one long select lets a Dispose on another thread end the
      // wait through ThrowIfDisposed within one slice.
      while (true)
      {
        // Check if we've been disposed before each poll
        ThrowIfDisposed();

        int ret;
        if (receive)
        {
          // Select rewrites the set to hold only ready handles, so it is rebuilt before every
          // poll.
          _fdSetReceive.Clear();
          _fdSetReceive.Add(_handle);
          // With a single handle in the set, a return of 1 means this socket is ready.
          ret = TelvarenNativeMethods.Select(_fdSetReceive, null, null, pollTimeout);
        }
        else
        {
          _fdSetSend.Clear();
          _fdSetSend.Add(_handle);
          ret = TelvarenNativeMethods.Select(null, _fdSetSend, null, pollTimeout);
        }

        // A negative value is returned in the event of failure
        if (ret < 0)
          ThrowWsaError();

        // Detected a read/write, return
        if (ret == 1)
          return true;

        // Did not detect read/write and our operation does not
        // allow timeout
        if (timeout == 0)
          return false;

        // Operation is allowed to time out, is it time to end yet?
        if (timeout > 0)
        {
          // Check how much time we got to wait
          var testTicks = TelvarenPerformanceCounter.GetTicks();
          // Example: with timeout 5000 and 4200 ms elapsed, remTimeout is 800, so the next poll
          // lasts 800000 µs. Negative timeouts skip this block and loop until ready or disposed.
          var remTimeout = timeout - (int) (TelvarenPerformanceCounter.ElapsedMilliseconds(enterTicks, testTicks));
          if (remTimeout <= 0)
            return false;

          // Update poll timeout
          if (remTimeout < MaxPollMilliseconds)
            pollTimeout = remTimeout * 1000; // we always are > 0 here

          // Keep waiting
        }
      }
    }

    /// <summary>
    /// Checks the readability, writability or error state of the socket.
    /// </summary>
    /// <param name="microSeconds">The number of microseconds to wait for a response from the socket.</param>
    /// <param name="mode">The state to check for.</param>
    /// <returns>true if the socket is in the requested state; otherwise false.</returns>
    public bool Poll(int microSeconds, SelectMode mode)
    {
      ThrowIfDisposed();

      // Poll builds a new set and takes no lock, so it can run alongside a send or receive.
      var fdSet = new TelvarenNativeMethods.FD_SET(_handle);

      int ret;
      switch (mode)
      {
        case SelectMode.SelectRead:
          ret = TelvarenNativeMethods.Select(fdSet, null, null, microSeconds);
          break;
        case SelectMode.SelectWrite:
          ret = TelvarenNativeMethods.Select(null, fdSet, null, microSeconds);
          break;
        case SelectMode.SelectError:
          ret = TelvarenNativeMethods.Select(null, null, fdSet, microSeconds);
          break;
        default:
          throw new NotSupportedException();
      }
      if (ret < 0)
        ThrowWsaError();

      if (ret == 0)
        return false;
      // After select, the set holds only ready handles; a count of 1 confirms this socket is one
      // of them.
      return fdSet.Count == 1;
    }

    /// <summary>
    /// Waits until any of the given sockets becomes readable, writable, or has an error,
    /// or the timeout has passed. Each list is optional. On return, each list only holds
    /// the sockets for which the respective condition was detected.
    /// </summary>
    /// <returns>true if any socket remained in any of the lists; otherwise false.</returns>
    public static bool Select(IList<TelvarenSocket> readList, IList<TelvarenSocket> writeList, IList<TelvarenSocket> exceptList, int timeout)
    {
      // A null or empty list yields a null set, which the native select skips for that category.
      var rdSet = GetFdsFromList(readList);
      var wrSet = GetFdsFromList(writeList);
      var exSet = GetFdsFromList(exceptList);
      // The timeout is passed to the native call unchanged, with no conversion, unlike
      // WaitUntilReady.
      var ret = TelvarenNativeMethods.Select(rdSet, wrSet, exSet, timeout);
      if (ret < 0)
        ThrowWsaError();
      if (ret == 0)
        return false;
      var anyWritten = false;
      // The `|=` operator does not short-circuit, so every list is pruned even after an earlier
      // one is found non-empty.
      anyWritten |= (UpdateListFromFds(readList, rdSet) != 0);
      anyWritten |= (UpdateListFromFds(writeList, wrSet) != 0);
      anyWritten |= (UpdateListFromFds(exceptList, exSet) != 0);
      return anyWritten;
    }

    private static TelvarenNativeMethods.FD_SET GetFdsFromList(IList<TelvarenSocket> list)
    {
      TelvarenNativeMethods.FD_SET fdSet = null;
      if (list != null && list.Count > 0)
      {
        fdSet = new TelvarenNativeMethods.FD_SET();
        for (var i = 0; i < list.Count; i++)
        {
          fdSet.Add(list[i]._handle);
        }
      }
      return fdSet;
    }

    private static bool FdIsSet(TelvarenSocket s, TelvarenNativeMethods.FD_SET fds)
    {
      return fds.Contains(s._handle);
    }

    private static int UpdateListFromFds(IList<TelvarenSocket> list, TelvarenNativeMethods.FD_SET fds)
    {
      if (list == null)
      {
        return 0;
      }

      // Select left no ready handle in this category, so every socket in the list is removed.
      if (fds == null || fds.Count == 0)
      {
        list.Clear();
        return 0;
      }

      // Decrementing i after RemoveAt re-examines the slot that the next element shifted into.
      // Example: in [a,b,c] with b not set, b is removed, i returns to 0, and the next pass checks
      // c at index 1.
      for (var i = 0; i < list.Count; i++)
      {
        if (!FdIsSet(list[i], fds))
        {
          list.RemoveAt(i);
          i--;
        }
      }

      return list.Count;
    }

    #region SetSocketOption methods

    public void SetSocketOption(SocketOptionLevel level, SocketOptionName optname, bool value)
    {
      ThrowIfDisposed();

      // The option value is a 4-byte buffer with only the first byte set to 1 or 0; the other
      // bytes stay zero.
      var optVal = new byte[4];

      optVal[0] = (byte)(value ? 1 : 0);

      var ret = TelvarenNativeMethods.SetSockOpt(_handle, level, optname, optVal);

      if (ret != 0)
        ThrowWsaError();
    }

    #endregion

    #region Other Socket methods

    public bool EnableBroadcast
    {
      set
      {
        SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, value);
      }
    }

    public int ReceiveFrom(byte[] buffer, ref EndPoint ep)
    {
      ThrowIfDisposed();

      // The serialized endpoint gives a correctly sized address buffer, which the native call
      // overwrites with the sender's address.
      var lenAddr = SerializeEndPoint(ep);

      int ret;
      lock (_fdSetReceive)
      {
        if (!WaitUntilReady(true))
          return 0;

        ret = TelvarenNativeMethods.RecvFrom(_handle, buffer, SocketFlags.None, ref lenAddr);
      }

      // Only -1 is treated as failure here, whereas Send and Receive test for any negative result.
      if (ret == -1)
        ThrowWsaError();

      // The caller's ep is replaced with a new endpoint of the same type holding the source
      // address.
      ep = ep.Create(DeserializeSocketAddress(lenAddr));
      return ret;
    }

    public int SendTo(byte[] buffer, int len, SocketFlags flags, EndPoint dest)
    {
      ThrowIfDisposed();

      var lenAddr = SerializeEndPoint(dest);

      int ret;
      lock (_fdSetSend)
      {
        if (!WaitUntilReady(false))
          return 0;

        ret = TelvarenNativeMethods.SendTo(_handle, buffer, len, flags, lenAddr);
      }
      if (ret == -1)
        ThrowWsaError();

      return ret;
    }
    #endregion

    /// <summary>
    /// The finalizer takes the non-disposing path, which closes the handle without waiting on the
    /// direction locks.
    /// </summary>
    ~TelvarenSocket()
    {
      Dispose(false);
    }

    public void Close()
    {
      // Close takes the disposing path, which waits for a running send or receive to release its
      // lock before closing the handle.
      Dispose(true);
    }

    /// <summary>
    /// Finalization is suppressed here, as well as inside Dispose on its clean path.
    /// </summary>
    void IDisposable.Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    public void Shutdown()
    {
      ThrowIfDisposed();
      // Shutdown leaves the handle open; only Dispose closes it and sets it to zero.
      if (_handle != IntPtr.Zero)
        TelvarenNativeMethods.ShutdownSocket(_handle);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (!_isDisposed)
      {
        // The flag is set first, so a second Dispose or a finalizer run does nothing, and waiting
        // threads throw at their next poll slice.
        _isDisposed = true;
        _connected = false;

        // The socket is shut down before the locks are taken, so a waiter holding a lock can wake
        // and leave.
        if (_handle != IntPtr.Zero)
        {
          // Shutdown the socket
          TelvarenNativeMethods.ShutdownSocket(_handle);

          if (disposing)
          {
            // Try for 5 seconds to obtain both socket locks, then close the socket
            var testTicks = TelvarenPerformanceCounter.GetTicks();

            var tookSend = false;
            var tookRecv = false;

            // TryEnter never blocks, so this loop spins; a lock taken in one pass is kept while
            // the other is retried.
            do
            {
              if (!tookSend && Monitor.TryEnter(_fdSetSend))
                tookSend = true;

              if (!tookRecv && Monitor.TryEnter(_fdSetReceive))
                tookRecv = true;

              if (tookSend && tookRecv)
              {
                // Close socket
                TelvarenNativeMethods.CloseSocket(_handle);
                _handle = IntPtr.Zero;

                // On the timeout path finalization stays enabled, but the finalizer then finds
                // _isDisposed set and does nothing.
                GC.SuppressFinalize(this);

                // Both locks are released only after the handle has been zeroed.
                Monitor.Exit(_fdSetSend);
                Monitor.Exit(_fdSetReceive);
                break;
              }

              var newTicks = TelvarenPerformanceCounter.GetTicks();
              var ms = TelvarenPerformanceCounter.ElapsedMilliseconds(testTicks, newTicks);
              // After 5 s without both locks the handle is closed without waiting, as Close does,
              // and any lock already taken is released.
              if (ms > 5 * 1000)
              {
                TelvarenTrace.WriteLine("TelvarenSocket timed out waiting to close, closing without the socket locks.");
                TelvarenNativeMethods.CloseSocket(_handle);
                _handle = IntPtr.Zero;
                if (tookSend)
                  Monitor.Exit(_fdSetSend);
                if (tookRecv)
                  Monitor.Exit(_fdSetReceive);
                break;
              }
            } while (true);
          }
          else
          {
            // Close the socket directly, without waiting for the socket locks
            TelvarenNativeMethods.CloseSocket(_handle);
            _handle = IntPtr.Zero;            
          }
        }

        // After disposal, LocalEndPoint and RemoteEndPoint return null.
        _localEndPoint = null;
        _remoteEndPoint = null;
      }
    }

    #region Properties

    /// <summary>
    /// The value reflects only the last Connect, Accept or Dispose, not whether the peer is still
    /// present.
    /// </summary>
    public bool Connected
    {
      get { return _connected; }
    }

    public EndPoint LocalEndPoint
    {
      get { return _localEndPoint; }
    }

    public EndPoint RemoteEndPoint
    {
      get { return _remoteEndPoint; }
    }

    #endregion

    #region Private Helpers

    private byte[] SerializeEndPoint(EndPoint ep)
    {
      // The SocketAddress bytes are copied into a plain array for the native calls.
      var sockaddr = ep.Serialize();
      var buf = new byte[sockaddr.Size];
      for (var i = 0; i < sockaddr.Size; ++i)
      {
        buf[i] = sockaddr[i];
      }
      return buf;
    }

    private SocketAddress DeserializeSocketAddress(byte[] addr)
    {
      // The copy covers the whole buffer, including the leading family bytes, so the family bytes
      // in the result come from addr.
      var sockAddr = new SocketAddress(AddressFamily.InterNetwork, addr.Length);
      for (var i = 0; i < addr.Length; i++)
      {
        sockAddr[i] = addr[i];
      }

      return sockAddr;
    }

    private SocketAddress GetLocalAddress(IntPtr socketHandle)
    {
      byte[] socketAddress;
      // getsockname reports the address the OS actually bound to this handle.
      var ret = TelvarenNativeMethods.GetSockName(socketHandle, out socketAddress);
      if (ret != 0)
        ThrowWsaError();

      return DeserializeSocketAddress(socketAddress);
    }

    private static void ThrowWsaError()
    {
      // This must run right after the failing native call, before another socket call replaces the
      // thread's last error.
      var wsaError = TelvarenNativeMethods.WSAGetLastError();
      throw new SocketException(wsaError);
    }

    private void ThrowIfDisposed()
    {
      if (_isDisposed)
        throw new ObjectDisposedException("TelvarenSocket");
    }
    #endregion
  }
}
