/*
 * Manages one TCP session with the camera. Connect pings the address, opens port 1069, sends a
 * fixed 176-byte logon record and reads a 176-byte reply into mRecvBuffer. That reply backs User,
 * Client, Access and VersionString, and holds the status word that ThrowIfStatusError checks.
 * After a successful connect, StartAsyncIsp must run before StartHeartBeat, because it creates the
 * abort event and resets the tick counters that the heartbeat thread reads. The heartbeat thread
 * wakes every three seconds, sends a four-byte heartbeat when more than five seconds have passed
 * since the last one, and raises SocketTimeout when no packet has arrived within the receive
 * limit; ProcessSocketData suspends that check while IspPacket handlers run. All outgoing bytes
 * pass through NonBlockSend under one lock, and Shutdown and Dispose set mTimeToStop and signal
 * the abort event so the threads end.
 */
using System;
using System.Threading;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Diagnostics;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Sdk.Properties;

using InSightEncoding = Cognex.InSight.FirmwareUpdate.Internal.InSightEncoding;
using Telephone = Cognex.InSight.FirmwareUpdate.Internal.Telephone;
namespace Cognex.Launcher.Sdk.InSight.Internal
{
    /// <summary>
    /// This class handles all of the low level ISP protocol socket communication.
    /// </summary>
    internal partial class IspSocket : IDisposable
    {
        // custom flags sent from this app to the camera   
        const UInt32 UseConnect2 = 0x80000000;
        /// <summary>
        /// Added to the logon flags only when the caller asks for it; UseProdConfigConnection below
        /// is added on every logon, and UseConnect2 is always set.
        /// </summary>
        const UInt32 UseEzbConnection = 128;
        const UInt32 UseProdConfigConnection = 0x200000;

        // custom flags sent from the camera to this app
        const UInt32 UseDravevioConnection = 256;
        /// <summary>
        /// When set, SendLogon also requests UseDravevioConnection; the same bit in the reply
        /// status makes ThrowIfStatusError throw its socket-exception error.
        /// </summary>
        static public bool EnableDRAVEVIOConnection = false;
        /// <summary>
        /// Reply status bit read by AccessDowngraded; ThrowIfStatusError does not test it, so a
        /// downgraded login still succeeds.
        /// </summary>
        const UInt32 DowngradeConnection = 0x01000000;

        /// <summary>
        /// Each is sent as a single byte at the end of the logon record, so only values from 0 to
        /// 255 survive the cast.
        /// </summary>
        public static int MajorVersionNumber = 4;
        public static int MinorVersionNumber = 9;
        public static int RevisionNumber = 1;
        /// <summary>
        /// Receive timeout in milliseconds, applied to every socket this class creates, including
        /// the probe sockets in GetInsightVersion.
        /// </summary>
        static readonly int sRecvTimeout = 120;

        /// <summary>
        /// Serializes NonBlockSend so that heartbeats from the heartbeat thread never interleave
        /// with a framed packet sent from another thread.
        /// </summary>
        readonly object mSendLockObject = new Object();

        const int MaxIspPacketLength = 40000; //40KB
        /// <summary>
        /// Holds the 176-byte logon reply. The getters decode fixed offsets from it: client 64,
        /// user 128, access 160, view 162, status 168, version 172 to 175.
        /// </summary>
        readonly byte[] mRecvBuffer = new byte[200];
        /// <summary>
        /// Sixteen bytes written into both the username and password slots of the logon record when
        /// the second credential method is used; the real credentials follow in separate 128-byte
        /// blocks.
        /// </summary>
        static internal byte[] SpecialKey = new byte[16];

        /// <summary>
        /// Timings in milliseconds: send a heartbeat after 5 s without one, and treat the link as
        /// lost after 15 s without received data, or 80 s when UseExtendedReceiveHeartBeat is set.
        /// </summary>
        const int HeartBeatSendTime = 5000;
        const int HeartBeatReceiveTime = 15000;
        const int ExtendedHeartBeatReceiveTime = 80000;

        const int MinVersionMajor = 2;
        const int MinVersionMinor = 80;
        const int MinVersionRelease = 0;

        /// <summary>
        /// The exact four bytes SendHeartBeat writes to the socket.
        /// </summary>
        private readonly byte[] mHeartBeat = { 0xff, 0xff, 0xff, 0xff };
        private Socket mSocket;
        private CognexLanguage mLanguage;
        private string mRemoteAddress;
        private uint mStatusFlags;

        private Thread mHeartBeatThread;
        /// <summary>
        /// Created by StartAsyncIsp; setting it ends the heartbeat thread's three-second wait, and
        /// the thread then returns.
        /// </summary>
        private AutoResetEvent mHeartBeatAbort;
        private Thread mRecvThread;
        /// <summary>
        /// Volatile because the caller's thread writes it and the heartbeat thread reads it without
        /// a lock.
        /// </summary>
        private volatile bool mTimeToStop;
        private bool mUseExtendedReceiveHeartBeat;
        /// <summary>
        /// mRecvDataHeartBeatEnabled and mRecvDataTime are shared with the heartbeat thread and
        /// change only under lock(this); mSendHeartBeatDataTime is written only by StartAsyncIsp
        /// and CheckHeartBeat.
        /// </summary>
        private bool mRecvDataHeartBeatEnabled;
        private int mRecvDataTime;
        private int mSendHeartBeatDataTime;

        private bool mEnableThrottling = true;
        private readonly TraceSwitch mSwitch = new TraceSwitch("IspSocket", "Trace Level");

        public IspSocket()
        {
            // The socket is created once here; Connect, the send methods, the getters and Shutdown
            // all use this same instance.
            mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            mSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, sRecvTimeout);
        }

        public bool EnableThrottling
        {
            get { return mEnableThrottling; }
            set { mEnableThrottling = value; }
        }

        public void Dispose()
        {
            // Setting the flag and the event lets the heartbeat thread end at once; unlike
            // Shutdown, Dispose does not wait for the receive thread.
            mTimeToStop = true;

            if (mHeartBeatAbort != null)
            {
                mHeartBeatAbort.Set();
            }

            if (mSocket != null)
            {
                ((IDisposable)mSocket).Dispose();
                // mSocket is null from here on, so members that use it, such as Connected or
                // SetReceiveTimeout, must not be called after Dispose.
                mSocket = null;
            }
        }

        public bool UseExtendedReceiveHeartBeat
        {
            get { return mUseExtendedReceiveHeartBeat; }
            set
            {
                // Locked because CheckHeartBeat reads this flag under the same lock on the
                // heartbeat thread.
                lock (this)
                {
                    mUseExtendedReceiveHeartBeat = value;
                }
            }
        }

        public void Shutdown()
        {
            // The stop flag and abort event are set before the socket is closed, so the heartbeat
            // thread exits instead of reporting the closed socket as a timeout.
            mTimeToStop = true;

            if (mHeartBeatAbort != null)
                mHeartBeatAbort.Set();

            try
            {
                // Socket.Shutdown is attempted only while connected; the catch covers a connection
                // that drops between the check and the call.
                if (mSocket.Connected)
                {
                    mSocket.Shutdown(SocketShutdown.Both);
                }
            }
            catch
            {
                // there may be exceptions with shutting down the socket
                // depending on the connection state or if the socket
                // simply isn't open.
            }

            // wait a second for the thread to shutdown (if not shutting ourselves down)
            if (mRecvThread != null && Thread.CurrentThread != mRecvThread)
                mRecvThread.Join(1000);   // wait one second
        }

        /// <summary>
        /// Returns true only when the reply status carries the UseConnect2 bit; a rejected login
        /// throws SdkException rather than returning false. useImprovedEncryption selects
        /// SendLogon's second credential method.
        /// </summary>
        public Boolean Connect
            (System.Net.IPAddress address,
            string username,
            string password,
            Boolean force,
            CognexLanguage language,
            Boolean easyBuilderOnly,
            Boolean useImprovedEncryption)
        {
            LoginParameters p = new LoginParameters(username, password, force, language, easyBuilderOnly);
            return Connect(address, p, useImprovedEncryption);
        }

        /// <summary>
        /// Value is in milliseconds and replaces sRecvTimeout for later Receive calls on this
        /// socket.
        /// </summary>
        public void SetReceiveTimeout(int value)
        {
            mSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, value);
        }

        /// <summary>
        /// Decodes the user from reply bytes 128 to 143 as ASCII, stopping at the first zero byte;
        /// a name that fills all 16 bytes is returned whole. Meaningful only after Connect has
        /// filled mRecvBuffer.
        /// </summary>
        public String User
        {
            get
            {
                int l = 0;
                while (l < 16 && mRecvBuffer[128 + l] != 0)
                {
                    l++;
                }

                return System.Text.Encoding.ASCII.GetString(mRecvBuffer, 128, l);
            }
        }

        /// <summary>
        /// Same decoding as User, over the 64 bytes starting at offset 64.
        /// </summary>
        public String Client
        {
            get
            {
                int l = 0;
                while (l < 64 && mRecvBuffer[64 + l] != 0)
                {
                    l++;
                }

                return System.Text.Encoding.ASCII.GetString(mRecvBuffer, 64, l);
            }
        }

        /// <summary>
        /// Little-endian 16-bit value at offsets 160 and 161; for example, bytes 0x03 and 0x01 give
        /// 3 + 256 = 259.
        /// </summary>
        public int Access
        {
            get
            {
                return mRecvBuffer[160] + (mRecvBuffer[161] << 8);
            }
        }

        /// <summary>
        /// Reads the status word saved by Connect rather than mRecvBuffer.
        /// </summary>
        public bool AccessDowngraded
        {
            get
            {
                return (mStatusFlags & DowngradeConnection) != 0;
            }
        }

        public bool IsCustomView
        {
            get
            {
                // True for any 16-bit value at offsets 162 to 163 other than 1, including 0.
                return (mRecvBuffer[162] + (mRecvBuffer[163] << 8)) != 1; // ViewData.SSP_ViewInApp = 1
            }
        }

        public bool VersionBeta
        {
            get
            {
                return mRecvBuffer[175] != 0;
            }
        }

        /// <summary>
        /// Builds major.minor.build from bytes 172 to 174 and zero-pads the last two to two digits.
        /// Bytes 4, 9, 1 give "4.09.01"; bytes 5, 12, 0 with byte 175 nonzero give "5.12.00 Beta".
        /// </summary>
        public String VersionString
        {
            get
            {
                int v1 = mRecvBuffer[172];
                int v2 = mRecvBuffer[173];
                int b = mRecvBuffer[174];
                return
                v1.ToString() +
                (v2 < 10 ? ".0" : ".") +
                v2.ToString() +
                (b < 10 ? ".0" : ".") +
                b.ToString() +
                (VersionBeta ? " Beta" : "");
            }
        }

        public String HostAddressAsString
        {
            get { return HostAddress.ToString(); }
        }

        /// <summary>
        /// Address of the local interface used by the connected socket.
        /// </summary>
        public IPAddress HostAddress
        {
            get { return ((IPEndPoint)mSocket.LocalEndPoint).Address; }
        }

        // start the receive thread
        public void StartAsyncIsp()
        {
            // Resets the stop flag and both timestamps so that the first heartbeat checks measure
            // from now.
            mTimeToStop = false;

            mSendHeartBeatDataTime = Environment.TickCount;         // contains the tick count when last heart beat was sent
            mRecvDataTime = Environment.TickCount;                  // contains the tick cout when last heart beat was received  
            mRecvDataHeartBeatEnabled = true;

            // The heartbeat thread waits on this event, so StartHeartBeat must be called only
            // after this method has run.
            mHeartBeatAbort = new AutoResetEvent(false);
            mRecvThread = new Thread(new ThreadStart(ReceiveThread));
            // Copies the caller's cultures so that culture-dependent formatting and resource
            // lookups on this thread match the calling thread.
            mRecvThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            mRecvThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            // A background thread does not keep the process alive after the foreground threads
            // finish.
            mRecvThread.IsBackground = true;
            mRecvThread.Name = "IspRecv";
            mRecvThread.Start();
        }

        /// <summary>
        /// Valid only after StartAsyncIsp has created the thread.
        /// </summary>
        public void SetReceiveThreadPriority(ThreadPriority priority)
        {
            mRecvThread.Priority = priority;
        }

        public event IspPacketEventHandler IspPacket;
        public event EventHandler SocketTimeout;
        public event EventHandler ReceiveThreadExit;

        /// <summary>
        /// Loops until exactly len bytes are in buffer, because one Receive may return fewer. A
        /// zero-byte read means the peer closed the stream and is reported as ConnectionReset; a
        /// receive timeout surfaces as Receive's own SocketException.
        /// </summary>
        private void SafeReceive(byte[] buffer, int len)
        {
            int offset = 0;

            while (offset < len)
            {
                int read = mSocket.Receive(buffer, offset, len - offset, SocketFlags.None);
                if (read == 0)
                    throw new SocketException((int)SocketError.ConnectionReset); // the device closed the connection
                offset += read;
            }
        }

        /// <summary>
        /// Turns off the receive-timeout check while IspPacket handlers run, so a slow handler is
        /// not taken for a dead link, then restarts the clock from the moment the handler returns.
        /// </summary>
        private void ProcessSocketData(IspReader reader, int ispPacketLength)
        {
            lock (this)
            {
                // ISP Packet received, turn off timeout checking
                mRecvDataHeartBeatEnabled = false;
            }

            if (IspPacket != null && !mTimeToStop)
            {
                try
                {
                    // A SocketException from a handler raises SocketTimeout and returns early,
                    // which leaves the receive check disabled.
                    IspPacket(reader, ispPacketLength);
                }
                catch (SocketException)
                {
                    // we failed to send
                    HandleSocketShutdown(true);

                    // if we failed to send we can't receive either (forget the heartbeat!
                    return;
                }
            }

            // restore tick count
            lock (this)
            {
                mRecvDataTime = Environment.TickCount;
                mRecvDataHeartBeatEnabled = true;
            }
        }

        // start the two IspSocket mainain services: Heart Beat
        public void StartHeartBeat()
        {
            // Starts a background thread that calls CheckHeartBeat about every three seconds until
            // it is stopped.
            mHeartBeatThread = new Thread(new ThreadStart(HeartBeatThread));
            mHeartBeatThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            mHeartBeatThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            mHeartBeatThread.Priority = ThreadPriority.AboveNormal; // try to keep up so we don't drop a connection lost a heart beat.
            mHeartBeatThread.IsBackground = true;
            mHeartBeatThread.Name = "HeartBeat";
            mHeartBeatThread.Start();
        }

        /// <summary>
        /// Each pass waits up to 3000 ms on the abort event; a signal ends the thread, and a
        /// timeout runs one check. With the send timestamp at 0, the checks at 3000 and 6000 ms
        /// compare 3000 and 6000 against 5000, and only the second sends, so heartbeats go out
        /// about every 6 s. Any exception, including one from a SocketTimeout handler, ends the
        /// thread silently.
        /// </summary>
        private void HeartBeatThread()
        {
            try
            {
                while (true)
                {
                    // wait for a condition, then
                    // see if we're still connected
                    if (mHeartBeatAbort.WaitOne(3000, false))
                        return;

                    if (mTimeToStop)
                        break;

                    CheckHeartBeat();
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Raises SocketTimeout with a null sender; every call in this class passes true. Handlers
        /// may therefore run on the heartbeat thread, inside ProcessSocketData, or on the thread
        /// calling SendBuffer.
        /// </summary>
        private void HandleSocketShutdown(Boolean socketError)
        {
            // notify the event
            if (socketError)
                SocketTimeout(null, EventArgs.Empty);
        }

        public Boolean Connected
        {
            get { return mSocket.Connected; }
        }

        public EndPoint RemoteEndPoint
        {
            get { return mSocket.RemoteEndPoint; }
        }

        /// <summary>
        /// The receive check runs only while ProcessSocketData has it enabled and no debugger is
        /// attached. A silence past the limit counts only when no bytes are waiting or Available
        /// throws; for example, 16000 ms with the 15000 ms limit and Available 0 raises
        /// SocketTimeout. The event is raised after the lock is released, so handlers never run
        /// while holding the lock that ProcessSocketData also takes.
        /// </summary>
        private void CheckHeartBeat()
        {
            bool timeoutDetected = false;
            lock (this)
            {
                if (mRecvDataHeartBeatEnabled && !Debugger.IsAttached)
                {
                    // check for receive time out, using new custom timeout if needed
                    // see CalculateDuration for info on how to handle int-rollover.
                    if (CalculateDuration(Environment.TickCount, mRecvDataTime) >
                        (mUseExtendedReceiveHeartBeat ?
                            ExtendedHeartBeatReceiveTime :
                            HeartBeatReceiveTime))
                    {
                        try
                        {
                            if (mSocket.Available <= 0)
                                timeoutDetected = true;
                        }
                        catch (Exception)
                        {
                            timeoutDetected = true;
                        }
                    }
                }
            }
            if (timeoutDetected)
            {
                // call cancel connection
                HandleSocketShutdown(true);
                // Once a timeout has been reported, no heartbeat is sent on this pass.
                return;
            }

            // check to see if we've exceeded the Send Heart Beat field and send one
            // see CalculateDuration for info on how to handle int-rollover.
            if (CalculateDuration(Environment.TickCount, mSendHeartBeatDataTime) > HeartBeatSendTime)
            {
                // The timestamp is reset before the send, so a failed send is not retried until a
                // full interval has passed.
                mSendHeartBeatDataTime = Environment.TickCount;        // but first reset our send heart beat timer

                // now send heart beat
                try
                {
                    if (!mTimeToStop)
                    {
                        // A socket that reports itself disconnected is handled like a timeout
                        // instead of attempting the send.
                        if (!Connected)
                        {
                            HandleSocketShutdown(true);
                            return;
                        }

                        SendHeartBeat();
                    }
                }
                catch (SocketException)
                {
                    // we failed to send
                    HandleSocketShutdown(true);
                }
            }
        }

        /// <summary>
        /// Returns the elapsed milliseconds between two Environment.TickCount readings as their
        /// plain difference; for example, 20500 and 4000 give 16500.
        /// </summary>
        private int CalculateDuration(int newTickCount, int oldTickCount)
        {
            // Note that Environment.TickCount is an int.  If it enables very long delays,
            // we need to change TickCount to an unsigned int.  Either change both of the variables in
            // CalculateDuration below to unsigned ints, or change the input parameters to long ints.

            return (newTickCount - oldTickCount);
        }

        /// <summary>
        /// Does nothing when not connected; a send failure propagates to CheckHeartBeat, which
        /// reports it.
        /// </summary>
        public void SendHeartBeat()
        {
            if (!Connected) return;
            NonBlockSend(mHeartBeat, mHeartBeat.Length, SocketFlags.None);
        }

        /// <summary>
        /// Frames the payload with an eight-byte header that holds ispLen = dataLength + 4 twice,
        /// each little-endian. For dataLength 10 the header is 0E 00 00 00 0E 00 00 00 and 18 bytes
        /// are sent. Only the first dataLength bytes of buffer are copied, so buffer may be longer.
        /// </summary>
        public void SendBuffer(byte[] buffer, int dataLength)
        {
            int ispLen = dataLength + 4;

            byte[] newBuf = new byte[dataLength + 8];

            newBuf[0] = (byte)(ispLen & 0xff);
            newBuf[1] = (byte)((ispLen >> 8) & 0xff);
            newBuf[2] = (byte)((ispLen >> 16) & 0xff);
            newBuf[3] = (byte)((ispLen >> 24) & 0xff);

            newBuf[4] = (byte)((ispLen) & 0xff);
            newBuf[5] = (byte)((ispLen >> 8) & 0xff);
            newBuf[6] = (byte)((ispLen >> 16) & 0xff);
            newBuf[7] = (byte)((ispLen >> 24) & 0xff);


            for (int i = 0; i < dataLength; ++i)
                newBuf[8 + i] = buffer[i];

            try
            {
                // When already disconnected, this returns without sending and without raising
                // SocketTimeout.
                if (!Connected) return;

                SafeSend(newBuf, newBuf.Length, SocketFlags.None);
            }
            catch (SocketException)
            {
                // SocketTimeout handlers run first, then the original SocketException is rethrown
                // to the caller.
                HandleSocketShutdown(true);
                throw;
            }
        }

        /// <summary>
        /// Repeats the whole Send every 100 ms for as long as it fails with 10035, with no retry
        /// limit; any other SocketException propagates. Holding mSendLockObject across the retries
        /// keeps heartbeat bytes and packet bytes from mixing on the stream.
        /// </summary>
        private void NonBlockSend(byte[] buffer, int length, SocketFlags flags)
        {
            lock (mSendLockObject)
            {
                int count = 0;

                while (true)
                {
                    count++;
                    try
                    {
                        mSocket.Send(buffer, length, flags);
                        break;
                    }
                    catch (SocketException e)
                    {
                        if (e.ErrorCode == 10035) // Socket would block
                            Thread.Sleep(100);
                        else
                            throw;
                    }
                }
            }
        }

        private void SafeSend(byte[] buffer, int length, SocketFlags flags)
        {
            NonBlockSend(buffer, length, flags);
        }

        /// <summary>
        /// Sends only the bytes written so far (Position), because GetBuffer returns the whole
        /// MemoryStream array, including unused capacity.
        /// </summary>
        public void SendBuffer(IspWriter writer)
        {
            SendBuffer(writer.GetBuffer(), (int)writer.Position);
        }

        /// <summary>
        /// Logs in, then reads bytes 168 to 171 of the reply as a little-endian status word. Bytes
        /// 00 00 00 80 give 0x80000000, which passes ThrowIfStatusError and makes this return true.
        /// Any exception, including a rejected status, shuts the socket down before it is rethrown.
        /// </summary>
        private bool Connect(IPAddress address, LoginParameters loginParameters, bool useBlowfish)
        {
            mLanguage = loginParameters.Language;
            mRemoteAddress = address.ToString();

            try
            {
                ConnectSocketToInsightAndLogin(mSocket, address, loginParameters, mRecvBuffer, useBlowfish);

                mStatusFlags =
                    (uint)mRecvBuffer[168] |
                    (uint)(mRecvBuffer[169] << 8) |
                    (uint)(mRecvBuffer[170] << 16) |
                    (uint)(mRecvBuffer[171] << 24);

                ThrowIfStatusError(mStatusFlags);
                return (mStatusFlags & UseConnect2) != 0;
            }
            catch (Exception)
            {
                // close the socket
                Shutdown();
                throw;
            }
        }

        /// <summary>
        /// Tests status bits in a fixed order and throws for the first match, so the order decides
        /// the message. 0x0041 reports the locked state rather than a bad user name, and 0x0003
        /// reports a bad user name because bit 0x0001 is tested first. A status with none of the
        /// tested bits, such as 0x80000000, returns normally.
        /// </summary>
        private void ThrowIfStatusError(uint status)
        {
            // in sight locked
            if ((status & 0x0040) != 0)
            {
                throw new SdkException(0,
                    Resource.IspSocket_ThrowIfStatusError_InSight_Locked);
            }
            else
                // invalid user and/or password
                if ((uint)(status & 0x0003) != 0)
                {
                    if ((status & 0x0001) != 0)
                    {
                        throw new SdkException(0,
                            Resource.IspSocket_ThrowIfStatusError_Invalid_Username);
                    }
                    else
                    {
                        throw new SdkException(0,
                            Resource.IspSocket_ThrowIfStatusError_Invalid_Password);
                    }
                }
                else
                    //invalid certificate
                    if ((uint)(status & 0x10000000) != 0)
                    {
                        throw new SdkException(0,
                            Resource.IspSocket_ThrowIfStatusError_Invalid_Certificate);
                    }
                    else
                        // already connection ?
                        if ((uint)(status & 0x0008) != 0)
                        {
                            // The message is filled with User and Client, decoded from this same
                            // reply buffer.
                            throw new SdkException(0, string.Format(
                                Resource.IspSocket_ThrowIfStatusError_Already_connection_by__0__location__1_,
                                this.User,
                                this.Client));
                        }
                        else
                            // already connection (new mask)?
                            if ((uint)(status & 0x0410) == 0x0410)
                            {
                                throw new SdkException(0, string.Format(
                                    Resource.IspSocket_ThrowIfStatusError_Already_connection_by__0__location__1_,
                                    this.User,
                                    this.Client));
                            }
                            else
                                // already connection early? (old)
                                if ((uint)(status & 0x0010) != 0)
                                {
                                    throw new SdkException(0, string.Format(
                                        Resource.IspSocket_ThrowIfStatusError_Already_connection_by__0__location__1_,
                                        this.User,
                                        this.Client));
                                }
                                else
                                    // EasyBuilder only?
                                    if ((uint)(status & 0x0080) != 0)
                                    {
                                        throw new SdkException(0,
                                            Resource.IspSocket_ThrowIfStatusError_EasyBuilder_Only);
                                    }
                                    else
                                        // version mismatch?
                                        if ((uint)(status & 0x0020) != 0)
                                        {
                                            throw new SdkException(0,
                                                Resource.IspSocket_ThrowIfStatusError_Invalid_Version);
                                        }
                                        else
                                            // socket error?
                                            if ((uint)(status & UseDravevioConnection) != 0u)
                                            {
                                                // The UseDravevioConnection bit, which SendLogon can
                                                // also set in its request, is treated as an error
                                                // when it appears in the reply status.
                                                throw new SdkException(0,
                                                    Resource.IspSocket_ThrowIfStatusError_Socket_Exception);
                                            }
                                            else
                                                // invalid access level
                                                if ((uint)(status & 0x0004) != 0)
                                                {
                                                    throw new SdkException(0,
                                                        Resource.IspSocket_ThrowIfStatusError_Credentials_invalid__Access_Level);
                                                }
                                                else
                                                    // internal connection error
                                                    if ((uint)(status & 0x0200) != 0)
                                                    {
                                                        throw new SdkException(0,
                                                            Resource.IspSocket_ThrowIfStatusError_Internal_Connect_Error);
                                                    }
                                                    else
                                                        // no old/new directory server information?
                                                        if (((uint)(status & 0x02000000) != 0) || ((uint)(status & 0x08000000) != 0))
                                                        {
                                                            // Either of these two bits leads to the same
                                                            // directory-server error.
                                                            throw new SdkException(0,
                                                                Resource.IspSocket_ThrowIfStatusError_Credentials_invalid__No_Directory_Server_information);
                                                        }
        }

        /// <summary>
        /// Static so that GetInsightVersion can run it on throwaway sockets. SocketExceptions from
        /// the connect or the logon become SdkException with SocketFailure. The reply must arrive
        /// as at least 176 bytes in one Receive, or the same error is thrown; a SocketException
        /// from that Receive is not wrapped.
        /// </summary>
        private static void ConnectSocketToInsightAndLogin(
            Socket socket,
            IPAddress address,
            LoginParameters loginParameters,
            byte[] mRecvBuffer,
            bool useBlowfish)
        {
            // connect and login
            try
            {
                using (Ping ping = new Ping())
                {
                    // Uses a 30 ms timeout and ignores the reply; the connect below goes ahead
                    // either way.
                    ping.Send(address, 30); // wake up
                }
                // Connects to the fixed TCP port 1069, then switches to blocking mode so that the
                // logon sends and the reply receive wait for completion.
                socket.Connect(new IPEndPoint(address, 1069));
                socket.Blocking = true;
                SendLogon(socket, Dns.GetHostName(), loginParameters, useBlowfish);
            }
            catch (SocketException e)
            {
                throw new SdkException(CLMResult.SocketFailure, Properties.Resources.ConnectFailed, e);
            }

            if (socket.Receive(mRecvBuffer, 176, SocketFlags.None) < 176)
            {
                throw new SdkException(CLMResult.SocketFailure, Properties.Resources.ConnectFailed);
            }
        }

        private static string GetPlatformName()
        {
            return "CLM SDK";
        }

        /// <summary>
        /// Sends a four-byte block, then a 176-byte record whose layout matches the reply offsets:
        /// platform 0-31, unused 32-63, client 64-127, username 128-143, password 144-159, shorts
        /// at 160 and 162, force at 164, flags at 168, version bytes 172-175. Strings longer than
        /// their slots are truncated by IspWriter.Write.
        /// </summary>
        private static void SendLogon(Socket socket, string client, LoginParameters loginParameters, bool useBlowfish)
        {
            byte[] data = new byte[4]; // force to avoid timeouts
            socket.Send(data, 4, SocketFlags.None);

            using (IspWriter writer = new IspWriter(176, loginParameters.Language))
            {
                writer.Write(GetPlatformName(), 32); // platform
                writer.Write(new byte[32]); // don't think this is used any more but is what dblaunch does
                writer.Write(client, 64); // client

                if (!useBlowfish)
                {
                    writer.Write(loginParameters.Username, 16); // username
                    writer.Write(loginParameters.Password, 16); // password
                }
                else
                {
                    writer.Write(SpecialKey); // Fake user
                    writer.Write(SpecialKey); // Fake password
                }
                writer.Write((short)-1); // access level
                writer.Write((short)0); // ?
                writer.Write((Int32)(loginParameters.Force ? 1 : 0)); // force
                UInt32 flags = UseConnect2;
                if (loginParameters.EasyBuilderOnly)
                {
                    flags |= UseEzbConnection;
                }
                if (EnableDRAVEVIOConnection)
                {
                    flags |= UseDravevioConnection;
                }
                // UseProdConfigConnection is requested on every logon, whatever the parameters.
                flags |= UseProdConfigConnection;;
                writer.Write(flags);
                writer.Write((byte)MajorVersionNumber);
                writer.Write((byte)MinorVersionNumber);
                writer.Write((byte)RevisionNumber);
                writer.Write((byte)1);

                // The writer was created with capacity 176 and exactly 176 bytes have been
                // written, so the whole record is sent.
                socket.Send(writer.GetBuffer(), 176, SocketFlags.None);

                // In this mode the real credentials follow as two 128-byte blocks in the
                // language's encoding: the username as is, then the password passed through
                // Telephone.Call. A name or password whose encoded form exceeds 128 bytes makes
                // CopyTo throw.
                if (useBlowfish)
                {
                    //Do the old style password method
                    Encoding enc = InSightEncoding.GetEncoding(loginParameters.Language);

                    //Send one last 128 byte string...
                    byte[] last_buf = new byte[128];
                    enc.GetBytes(loginParameters.Username).CopyTo(last_buf, 0);
                    socket.Send(last_buf, 128, SocketFlags.None);
                    // Clearing the buffer keeps leftover username bytes out of a shorter password
                    // block.
                    Array.Clear(last_buf, 0, last_buf.Length);
                    enc.GetBytes(loginParameters.Password).CopyTo(last_buf, 0);
                    last_buf = Telephone.Call(last_buf);
                    socket.Send(last_buf, 128, SocketFlags.None);
                }
            }
        }

        /// <summary>
        /// A value type, so GetInsightVersion can blank a copy without changing the caller's
        /// parameters.
        /// </summary>
        private struct LoginParameters
        {
            public LoginParameters(string username, string password, bool force, CognexLanguage language, bool easyBuilderOnly)
                : this()
            {
                Username = username;
                Password = password;
                Force = force;
                Language = language;
                EasyBuilderOnly = easyBuilderOnly;
            }

            public string Username { get; set; }
            public string Password { get; set; }
            public bool Force { get; set; }
            public CognexLanguage Language { get; set; }
            public bool EasyBuilderOnly { get; set; }
        }

        /// <summary>
        /// Logs in on a separate socket with blank credentials and no force, only to fill
        /// recvBuffer with the reply, whose bytes 172 to 175 carry the version. An SdkException
        /// causes one retry on a fresh socket; a second failure, or any other exception, reaches
        /// the caller.
        /// </summary>
        private static void GetInsightVersion(IPAddress address, LoginParameters loginParameters, byte[] recvBuffer)
        {
            // blank for safety (in the old days this was causing unflushed cache issues but Insight team fixed this.
            LoginParameters loginParameters2 = loginParameters;
            loginParameters2.Password = "";
            loginParameters2.Username = "";
            loginParameters2.Force = false;

            try
            {
                using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, sRecvTimeout);
                    ConnectSocketToInsightAndLogin(socket, address, loginParameters2, recvBuffer, false);
                }
            }
            catch (SdkException)
            {
                using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, sRecvTimeout);
                    ConnectSocketToInsightAndLogin(socket, address, loginParameters2, recvBuffer, false);
                }
            }
        }
    }
}
