/*
 * Runs one TCP session with an In-Sight sensor: a logon handshake, then framed packet exchange
 * kept alive by heart beats in both directions. The order of calls is constructor, Connect (logon
 * and reply parsing), StartAsyncIsp (receive thread), then StartHeartBeat (heart-beat thread,
 * which waits on an event that StartAsyncIsp creates). The receive thread hands each packet to
 * IspPacket subscribers. It shares mRecvDataTime and mRecvDataHeartBeatEnabled with the heart-beat
 * thread under lock(this). Either thread reports a dead link through SocketTimeout. Shutdown and
 * Dispose set mTimeToStop and signal the abort event so both loops end quietly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// This class implements the socket communications between In-Sight and the host computer.
    /// </summary>
    public partial class IspSocket
    {
        /// <summary>
        /// Bit tested in the reply's status flags; Connect returns true only when the sensor sets
        /// it. SendLogon also sets it in every logon request.
        /// </summary>
        const uint UseConnect2 = 0x80000000;
        const uint DowngradeConnection = 0x01000000;
        /// <summary>
        /// Starting size of the receive packet buffer. ReceiveThread replaces the buffer with a
        /// larger one when a packet's length exceeds it.
        /// </summary>
        const int MaxIspPacketLength = 40000;
        /// <summary>
        /// Timing values are in milliseconds, since they are compared with differences of
        /// Environment.TickCount.
        /// </summary>
        const int HeartBeatSendTime = 5000;
        const int HeartBeatReceiveTime = 15000;
        const int ExtendedHeartBeatReceiveTime = 80000;
        const int MinVersionMajor = 2;
        const int MinVersionMinor = 80;
        const int MinVersionRelease = 0;
        private readonly object mSendLockObject = new object();
        private readonly TraceSwitch mSwitch = new TraceSwitch("IspSocket", "Trace Level");

        // Throttling attributes
        private bool mEnableThrottling = true;

        /// <summary>
        /// Bundles the logon inputs so they can be passed and copied as one value.
        /// GetInsightVersion relies on the copy to blank the credentials without touching the
        /// caller's copy.
        /// </summary>
        struct LoginParameters
        {
            /// <summary>
            /// Chaining to this() zeroes the struct first, which C# requires before the
            /// auto-property setters below may run in a struct constructor.
            /// </summary>
            public LoginParameters(string username, string password, bool force, SolmetorInSightLanguage language, SolmetorEasyBuilderConnectionMode easyBuilderMode)
                : this()
            {
                Username = username;
                Password = password;
                Force = force;
                Language = language;
                EasyBuilderMode = easyBuilderMode;
            }
            public string Username { get; set; }
            public string Password { get; set; }
            public bool Force { get; set; }
            public SolmetorInSightLanguage Language { get; set; }
            public SolmetorEasyBuilderConnectionMode EasyBuilderMode { get; set; }
        }

        public event IspPacketEventHandler IspPacket;
        public event EventHandler SocketTimeout;
        public event EventHandler ReceiveThreadExit;

        public bool EnableThrottling
        {
            get { return mEnableThrottling; }
            set { mEnableThrottling = value; }
        }

        /// <summary>
        /// Created in the constructor and used for the whole session. Dispose sets it to null.
        /// </summary>
        Socket mSocket;
        SolmetorInSightLanguage mLanguage;
        string mRemoteAddress;
        ManualResetEvent mMsgQueueEmpty;
        /// <summary>
        /// Holds the 176-byte logon-complete reply. User, Client, Access, IsCustomView and the
        /// version getters decode fixed offsets of it, and only Connect overwrites it.
        /// </summary>
        readonly byte[] mRecvBuffer = new byte[200];
        uint mStatusFlags;

        Thread mHeartBeatThread;
        AutoResetEvent mHeartBeatAbort;
        Thread mRecvThread;
        /// <summary>
        /// Volatile because Shutdown and Dispose set it from another thread while the receive and
        /// heart-beat loops poll it.
        /// </summary>
        volatile bool mTimeToStop;
        /// <summary>
        /// Four 0xFF bytes read as the Int32 -1, which is the value ReceiveThread treats as a heart
        /// beat rather than a packet length.
        /// </summary>
        readonly byte[] mHeartBeat = new byte[] { 255, 255, 255, 255 };
        bool mUseExtendedReceiveHeartBeat;
        bool mRecvDataHeartBeatEnabled;
        int mRecvDataTime;
        int mSendHeartBeatDataTime;

        /// <summary>
        /// These 3 version numbers will be set to the type of protocol the application uses
        /// The version numbers for 3.2.16 are 04.02.16
        /// The version numbers for 3.9 are 04.03.00
        /// The version numbers for 4.1 are 04.04.00
        /// The version numbers for 4.2 are 04.05.00
        /// The version numbers for 4.7 are 04.07.00
        /// The version numbers for 4.9 are 04.09.00
        /// </summary>
        public static int MajorVersionNumber = 4;
        public static int MinorVersionNumber = 9;
        public static int RevisionNumber = 1;

        public static bool EnableDRAVEVIOConnection = true;
        public static bool EnableGssConnection = false;
        internal static byte[] SpecialKey = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }; // placeholder key

        [System.Diagnostics.Conditional("DEBUG")]
        static void CheckIseRevision()
        {
            string full_name = System.Reflection.Assembly.GetExecutingAssembly().GetName().FullName;
            var _1 = full_name.StartsWith("Cognex.InSight");
        }

        /// <summary>
        /// The socket is created unconnected; Connect attaches it to the sensor.
        /// </summary>
        public IspSocket()
        {
            mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        }

        /// <summary>
        /// Setting the stop flag before disposing the socket makes the receive thread treat the
        /// resulting ObjectDisposedException as a normal exit.
        /// </summary>
        public void Dispose()
        {
            mTimeToStop = true;
            if (mHeartBeatAbort != null) mHeartBeatAbort.Set();
            if (mSocket != null)
            {
                ((IDisposable)mSocket).Dispose();
                mSocket = null;
            }
        }

        public bool UseExtendedReceiveHeartBeat
        {
            get { return mUseExtendedReceiveHeartBeat; }
            // Locked because CheckHeartBeat reads this flag inside lock(this) on the heart-beat
            // thread.
            set { lock (this) { mUseExtendedReceiveHeartBeat = value; } }
        }

        /// <summary>
        /// Signals the heart-beat thread to return, then shuts the socket down in both directions
        /// so a blocked Receive on the receive thread fails and its loop ends.
        /// </summary>
        public void Shutdown()
        {
            mTimeToStop = true;
            if (mHeartBeatAbort != null) mHeartBeatAbort.Set();
            if (mSocket.Connected) mSocket.Shutdown(SocketShutdown.Both);
            // Waits up to one second for the receive thread, unless Shutdown runs on that thread
            // itself, which cannot finish while waiting on itself.
            if (mRecvThread != null && Thread.CurrentThread != mRecvThread)
            {
                mRecvThread.Join(1000);
            }
        }

        public bool Connect(
            IPAddress address,
            string username,
            string password,
            bool force,
            SolmetorInSightLanguage language,
            SolmetorEasyBuilderConnectionMode easyBuilderMode,
            bool useImprovedEncryption)
        {
            LoginParameters loginParameters = new LoginParameters(username, password, force, language, easyBuilderMode);
            return Connect(address, loginParameters, useImprovedEncryption);
        }

        public void SetReceiveTimeout(int value)
        {
        }

        /// <summary>
        /// NUL-terminated ASCII in reply bytes 128–143. If no zero byte appears, all 16 bytes are
        /// returned.
        /// </summary>
        public string User
        {
            get
            {
                int len;
                for (len = 0; len < 16; ++len)
                {
                    if (mRecvBuffer[128 + len] == 0)
                        break;
                }
                return Encoding.ASCII.GetString(mRecvBuffer, 128, len);
            }
        }

        /// <summary>
        /// Same scheme as User over bytes 64–127, up to 64 characters.
        /// </summary>
        public string Client
        {
            get
            {
                int len;
                for (len = 0; len < 64; ++len)
                {
                    if (mRecvBuffer[64 + len] == 0)
                        break;
                }
                return Encoding.ASCII.GetString(mRecvBuffer, 64, len);
            }
        }

        public int Access
        {
            get
            {
                // Little-endian 16-bit value: bytes 3 and 1 give 3 + 256 = 259.
                return mRecvBuffer[160]
                    + (mRecvBuffer[161] << 8);
            }
        }

        public bool AccessDowngraded
        {
            get { return (mStatusFlags & DowngradeConnection) != 0; }
        }

        public bool IsCustomView
        {
            get
            {
                // True for any value in bytes 162–163 other than 1, including 0.
                return unchecked(mRecvBuffer[162] | (mRecvBuffer[163] << 8)) != 1;
            }
        }

        /// <summary>
        /// Bytes 172–175 are major, minor, release and beta. The fifth constructor argument is
        /// always 0 here.
        /// </summary>
        public Sensor.SolmetorHostVersion Version
        {
            get
            {
                int nMajor = mRecvBuffer[172];
                int nMinor = mRecvBuffer[173];
                int nRelease = mRecvBuffer[174];
                int nBeta = mRecvBuffer[175];
                return new Sensor.SolmetorHostVersion(nMajor, nMinor, nRelease, nBeta, 0);
            }
        }

        public bool VersionBeta
        {
            get
            {
                return (mRecvBuffer[175] != 0);
            }
        }

        public string VersionString
        {
            get
            {
                int nMajor = mRecvBuffer[172];
                int nMinor = mRecvBuffer[173];
                int nRelease = mRecvBuffer[174];
                // Minor and release are zero-padded to two digits: bytes 5, 3, 12 give "5.03.12",
                // and a nonzero beta byte appends " Beta".
                return string.Format("{0}{1}{2}{3}{4}{5}",
                    nMajor,
                    nMinor < 10 ? ".0" : ".", nMinor,
                    nRelease < 10 ? ".0" : ".", nRelease,
                    VersionBeta ? " Beta" : "");
            }
        }

        public string HostAddressAsString
        {
            get { return HostAddress.ToString(); }
        }

        /// <summary>
        /// Reads the local end point, so the result is this host's address on the connection to the
        /// sensor. It throws if the socket is not connected.
        /// </summary>
        public IPAddress HostAddress
        {
            get
            {
                IPEndPoint remoteEndPoint = (IPEndPoint)mSocket.LocalEndPoint;
                return remoteEndPoint.Address;
            }
        }

        /// <summary>
        /// msgQueueEmpty is the event ThrottleReception waits on and SafeSend signals. It must not
        /// be null while throttling is on.
        /// </summary>
        public void StartAsyncIsp(ManualResetEvent msgQueueEmpty)
        {
            mMsgQueueEmpty = msgQueueEmpty;
            mTimeToStop = false;
            // Both timestamps start now, so the first heart-beat check measures from the start of
            // the session rather than from an old value.
            mSendHeartBeatDataTime = Environment.TickCount;
            mRecvDataTime = Environment.TickCount;
            mRecvDataHeartBeatEnabled = true;
            // Created here, so StartHeartBeat must come after this call. Otherwise HeartBeatThread
            // fails on a null event and only logs it.
            mHeartBeatAbort = new AutoResetEvent(false);
            mRecvThread = new Thread(ReceiveThread);
            // A background thread does not keep the process alive if the session is never shut
            // down.
            mRecvThread.IsBackground = true;
            mRecvThread.Name = "IspRecv";
            mRecvThread.Start();
        }

        /// <summary>
        /// Needs StartAsyncIsp first, since mRecvThread is null until then.
        /// </summary>
        public void SetReceiveThreadPriority(ThreadPriority priority)
        {
            mRecvThread.Priority = priority;
        }

        /// <summary>
        /// A single Receive may return fewer bytes than asked, so it loops until exactly len bytes
        /// have arrived.
        /// </summary>
        void SafeReceive(byte[] buffer, int len)
        {
            int nTotRead = 0;
            while (nTotRead < len)
            {
                int nRead = mSocket.Receive( buffer, nTotRead, len - nTotRead, SocketFlags.None );
                // A zero-byte read is turned into a SocketException so ReceiveThread's catch
                // handles it like any other link failure.
                if (nRead == 0)
                    throw new SocketException((int)SocketError.ConnectionReset); // the sensor closed the connection
                nTotRead += nRead;
            }
            TelvarenTrace.Comm.Isp.Socket.TraceMessage("Rx: {0}", len);
        }

        /// <summary>
        /// Runs on the receive thread for each non-heart-beat packet and calls the IspPacket
        /// handlers synchronously.
        /// </summary>
        void ProcessSocketData(IspReader reader, int ispPacketLength)
        {
            // While handlers run, CheckHeartBeat skips the receive timeout, so slow packet
            // handling is not mistaken for silence from the sensor.
            lock (this)
            {
                // Disable heart beat processing while processing this packet
                mRecvDataHeartBeatEnabled = false;
            }
            if (IspPacket != null && !mTimeToStop)
            {
                try
                {
                    IspPacket(reader, ispPacketLength);
                }
                catch (SocketException)
                {
                    // A SocketException raised by a handler is reported as a link failure. The
                    // method returns without re-enabling the receive check or updating
                    // mRecvDataTime.
                    HandleSocketShutdown(true);
                    return;
                }
            }
            // Heart beat processing on now enough to make sure we don't timeout
            lock (this)
            {
                // Restamping after the handlers finish means the timeout counts from the end of
                // processing, not from when the packet arrived.
                mRecvDataTime = Environment.TickCount;
                mRecvDataHeartBeatEnabled = true;
            }
        }

        /// <summary>
        /// Receive loop: each packet is a 4-byte length followed by that many bytes of ISP messages;
        /// a length of ~0 is the sensor's heart beat.
        /// </summary>
        private void ReceiveThread()
        {
            byte[] packet = new byte[MaxIspPacketLength];
            byte[] envelope = new byte[4];
            try
            {
                while (!mTimeToStop)
                {
                    SafeReceive(envelope, 4);
                    // The envelope is the byte count of what follows. A -1 (four 0xFF bytes) only
                    // refreshes the receive timestamp.
                    int length = BitConverter.ToInt32(envelope, 0);
                    if (length == -1)
                    {
                        lock (this)
                        {
                            mRecvDataTime = Environment.TickCount;
                        }
                        continue;
                    }
                    // The enlarged buffer is kept, so later packets up to that size reuse it.
                    if (length > packet.Length)
                        packet = new byte[length];
                    SafeReceive(packet, length);
                    // The MemoryStream wraps only the first length bytes, read-only, so handlers
                    // cannot see leftovers from an earlier, longer packet.
                    using (IspReader reader = new IspReader(new System.IO.MemoryStream(packet, 0, length, false), mLanguage))
                    {
                        ProcessSocketData(reader, length);
                    }
                    // Runs after every packet, pacing reception against the message queue (see
                    // ThrottleReception).
                    ThrottleReception();
                }
            }
            catch (SocketException ex)
            {
                TelvarenTrace.Comm.Isp.Socket.TraceException(ex);
                // Once mTimeToStop is set, errors from the closing socket end the loop without
                // raising SocketTimeout.
                if (!mTimeToStop)
                    HandleSocketShutdown(true);
            }
            catch (ObjectDisposedException)
            {
                if (!mTimeToStop)
                    HandleSocketShutdown(true);
            }
            catch (Exception ex)
            {
                // After Shutdown or Dispose the socket is gone and the loop just ends.
                if (!mTimeToStop)
                {
                    TelvarenApplication.LogCriticalException("IspSocket.ReceiveThread", ex);
                    HandleSocketShutdown(true);
                }
            }
            finally
            {
                // Raised on every exit path, normal or failed, on the receive thread.
                if (ReceiveThreadExit != null)
                    ReceiveThreadExit(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// AboveNormal priority helps heart beats go out on time when the application is busy.
        /// </summary>
        public void StartHeartBeat()
        {
            mHeartBeatThread = new Thread(HeartBeatThread);
            mHeartBeatThread.Priority = ThreadPriority.AboveNormal;
            mHeartBeatThread.IsBackground = true;
            mHeartBeatThread.Name = "HeartBeat";
            mHeartBeatThread.Start();
        }

        /// <summary>
        /// Wakes every 3000 ms to check both heart-beat directions. It returns at once when
        /// mHeartBeatAbort is signalled, and any exception is logged and ends the thread.
        /// </summary>
        private void HeartBeatThread()
        {
            try
            {
                for (; ; )
                {
                    if (mHeartBeatAbort.WaitOne(3000, false))
                        return;
                    if(mTimeToStop)
                        break;
                    CheckHeartBeat();
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("IspSocket.HeartBeatThread", ex);
            }
        }

        /// <summary>
        /// When enabled, waits up to 1000 ms for the msgQueueEmpty event. SafeSend sets that event
        /// before each send, so sending releases a waiting receive loop.
        /// </summary>
        private void ThrottleReception()
        {
            if (!mEnableThrottling)
                return;

            using (TelvarenTrace.Comm.Isp.Socket.TraceBlock("Throttle"))
            {
                mMsgQueueEmpty.WaitOne(1000, false);
            }
        }

        /// <summary>
        /// SocketTimeout is the single failure notification; it is raised with a null sender.
        /// </summary>
        private void HandleSocketShutdown(bool socketError)
        {
            TelvarenTrace.Comm.Isp.Socket.TraceMessage("HandleSocketShutdown");
            if (socketError)
                SocketTimeout(null, EventArgs.Empty);
        }

        public bool Connected
        {
            get
            {
                return mSocket.Connected;
            }
        }

        public EndPoint RemoteEndPoint
        {
            get
            {
                return mSocket.RemoteEndPoint;
            }
        }

        /// <summary>
        /// Two checks per call: first whether the sensor has gone quiet too long, then whether it
        /// is time to send this side's heart beat.
        /// </summary>
        private void CheckHeartBeat()
        {
            using (TelvarenTrace.Comm.Isp.Socket.TraceBlock("CheckHeartBeat"))
            {
                bool socketError = false;
                // Shares lock(this) with the receive thread. socketError is carried out of the
                // lock so SocketTimeout is raised without holding it.
                lock (this)
                {
                    // Skipped while a debugger is attached, since paused threads would otherwise
                    // trip the timeout.
                    if (mRecvDataHeartBeatEnabled && !Debugger.IsAttached)
                    {
                        int duration0 = CalculateDuration(Environment.TickCount, mRecvDataTime);
                        // With the defaults, more than 15000 ms (80000 ms when extended) since
                        // mRecvDataTime counts as silence.
                        if (duration0 > (mUseExtendedReceiveHeartBeat ? ExtendedHeartBeatReceiveTime : HeartBeatReceiveTime))
                        {
                            try
                            {
                                // Data already waiting in the socket means the receive thread is
                                // just behind, so the link is not declared dead.
                                if (mSocket.Available <= 0)
                                {
                                    socketError = true;
                                }
                            }
                            catch (Exception)
                            {
                                socketError = true;
                            }
                        }
                    }
                }

                if (socketError)
                {
                    HandleSocketShutdown(true);
                }
                else
                {
                    // Only reached when no receive failure was found. A heart beat goes out when
                    // more than 5000 ms have passed since the last one.
                    int duration1 = CalculateDuration(Environment.TickCount, mSendHeartBeatDataTime);
                    if (duration1 > HeartBeatSendTime)
                    {
                        // Stamped before the send, so a failed send is not retried until the next
                        // interval.
                        mSendHeartBeatDataTime = Environment.TickCount;
                        try
                        {
                            if (!mTimeToStop)
                            {
                                if (!this.Connected)
                                {
                                    TelvarenTrace.Comm.Isp.Socket.TraceMessage("HeartBeatThread: Socket was disconnected.");
                                    HandleSocketShutdown(true);
                                }
                                else
                                {
                                    SendHeartBeat();
                                }
                            }
                        }
                        catch (SocketException ex)
                        {
                            TelvarenTrace.Comm.Isp.Socket.TraceException(ex);
                            HandleSocketShutdown(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unchecked subtraction keeps durations right across TickCount wrap-around: old =
        /// int.MaxValue − 999 and new = int.MinValue + 1000 give 2000.
        /// </summary>
        private int CalculateDuration(int newTickCount, int oldTickCount)
        {
            unchecked
            {
                return (newTickCount - oldTickCount);
            }
        }

        /// <summary>
        /// Sends the four 0xFF bytes through the same locked send path as packets, so a heart beat
        /// never splits a packet on the stream.
        /// </summary>
        public void SendHeartBeat()
        {
            if (this.Connected)
                NonBlockSend(mHeartBeat, mHeartBeat.Length, (SocketFlags)0);
        }

        /// <summary>
        /// Frames dataLength payload bytes for the wire. The caller's buffer only needs to hold
        /// dataLength valid bytes, because it is copied into a new one.
        /// </summary>
        public void SendBuffer(byte[] buffer, int dataLength)
        {
            // The count covers the 4-byte ISP header plus the payload and is written little-endian
            // twice. For dataLength 10: totalLength 14, an 18-byte buffer, and both headers carry
            // 14.
            int totalLength = dataLength + 4;
            byte[] newBuffer = new byte[dataLength + 8];

            // enveloppe
            newBuffer[0] = unchecked((byte)(totalLength & 0xFF));
            newBuffer[1] = unchecked((byte)((totalLength >> 8) & 0xFF));
            newBuffer[2] = unchecked((byte)((totalLength >> 16) & 0xFF));
            newBuffer[3] = unchecked((byte)((totalLength >> 24) & 0xFF));
            // ISP header
            newBuffer[4] = unchecked((byte)(totalLength & 0xFF));
            newBuffer[5] = unchecked((byte)((totalLength >> 8) & 0xFF));
            newBuffer[6] = unchecked((byte)((totalLength >> 16) & 0xFF));
            newBuffer[7] = unchecked((byte)((totalLength >> 24) & 0xFF));

            // Copies the payload after the eight header bytes.
            for (int i = 0; i < dataLength; ++i)
            {
                newBuffer[8 + i] = buffer[i];
            }

            try
            {
                if (Connected)
                    SafeSend(newBuffer, newBuffer.Length, (SocketFlags)0);
            }
            catch (SocketException ex)
            {
                TelvarenTrace.Comm.Isp.Socket.TraceException(ex);
                HandleSocketShutdown(true);
                throw;
            }
        }

        /// <summary>
        /// The lock serializes the heart-beat thread and packet senders on the one socket.
        /// </summary>
        private void NonBlockSend(byte[] buffer, int length, SocketFlags flags)
        {
            lock (mSendLockObject)
            {
                int n = 0;
                for (; ; )
                {
                    n += 1;
                    try
                    {
                        mSocket.Send(buffer, length, flags);
                        break;
                    }
                    catch (SocketException ex)
                    {
                        // For error code 10035 it sleeps 100 ms and tries again with no retry
                        // limit. Any other socket error is rethrown to the caller. n only feeds
                        // the trace.
                        if (ex.ErrorCode == 10035)
                        {
                            TelvarenTrace.Comm.Isp.Socket.TraceMessage("NonBlockSend: " + n.ToString());
                            Thread.Sleep(100);
                        }
                        else
                            throw;
                    }
                }
            }
        }

        /// <summary>
        /// Signalling msgQueueEmpty first lets a receive thread waiting in ThrottleReception
        /// continue while the send proceeds.
        /// </summary>
        private void SafeSend(byte[] buffer, int length, SocketFlags flags)
        {
            if (mMsgQueueEmpty != null)
                mMsgQueueEmpty.Set();

            NonBlockSend(buffer, length, flags);
        }

        internal void SendBuffer(IspWriter writer)
        {
            SendBuffer(writer.GetBuffer(), (int)writer.Position);
        }

        /// <summary>
        /// Records the language for later IspReaders, logs on, and decodes the reply's status. It
        /// returns true only when the sensor echoes UseConnect2. Error bits throw, and any failure
        /// calls Shutdown before rethrowing.
        /// </summary>
        bool Connect(IPAddress address, LoginParameters loginParameters, bool useBlowfish)
        {

            mLanguage = loginParameters.Language;
            mRemoteAddress = address.ToString();

            try
            {
                ConnectSocketToInsightAndLogin(mSocket, address, loginParameters, mRecvBuffer, useBlowfish);
                // Status flags are reply bytes 168–171, little-endian, at the same offset where
                // SendLogon places its service bits.
                mStatusFlags = mRecvBuffer[168] | (uint)(mRecvBuffer[169] << 8) | (uint)(mRecvBuffer[170] << 16) | (uint)(mRecvBuffer[171] << 24);
                ThrowIfStatusError(mStatusFlags);
                if ((mStatusFlags & UseConnect2) != 0)
                    return true;
            }
            catch (Exception)
            {
                Shutdown();
                throw;
            }
            return false;
        }

        /// <summary>
        /// Tests bits in a fixed order, and the first match decides the exception. 0x41 throws the
        /// locked exception, not invalid logon. 0x410 gets the connection-denied variant because it
        /// is checked before plain 0x10. A status with none of these bits returns normally.
        /// </summary>
        private void ThrowIfStatusError(uint status)
        {
            if ((status & 0x40) != 0)
                throw new SolmetorInSightLockedException();
            else if ((status & 0x01) != 0)
                throw new SolmetorInvalidLogonException(true);
            else if ((status & 0x02) != 0)
                throw new SolmetorInvalidLogonException(false);
            else if ((status & 0x10000000) != 0)
                throw new SolmetorFenvavelCertificateException();
            else if ((status & 0x08) != 0)
                throw new SolmetorSensorAlreadyConnectedException(false, User, Client);
            else if ((status & (0x400 | 0x10)) == (0x400 | 0x10))
                throw new SolmetorSensorAlreadyConnectedException(Cognex.InSight.Internal.Resources.Strings.ConnectionDenied(), true, true, User, Client);
            else if ((status & 0x10) != 0)
                throw new SolmetorSensorAlreadyConnectedException(true, User, Client);
            else if ((status & 0x80) != 0)
                throw new SolmetorNetworkException(Cognex.InSight.Internal.Resources.Strings.SensorRequiresEasyBuilder());
            else if ((status & 0x20) != 0)
                throw new SolmetorNetworkException(Cognex.InSight.Internal.Resources.Strings.InvalidVersion());
            else if ((status & 0x100) != 0)
                throw new SolmetorNetworkException(Cognex.InSight.Internal.Resources.Strings.InSightSocket());
            else if ((status & 0x04) != 0)
                throw new SolmetorNetworkException(Cognex.InSight.Internal.Resources.Strings.AccessLevel());
            else if ((status & 0x200) != 0)
                throw new SolmetorNetworkException(Cognex.InSight.Internal.Resources.Strings.InternalConnect());
            else if ((status & 0x02000000) != 0 || (status & 0x8000000) != 0)
                throw new SolmetorNetworkException(Cognex.InSight.Internal.Resources.Strings.FENVAVELServerNotFound());
        }

        /// <summary>
        /// Connects on port 1069 and sends the logon. SocketExceptions from connect and send are
        /// wrapped as ConnectFailed. The reply read is outside the try, so its socket errors pass
        /// through unwrapped.
        /// </summary>
        private static void ConnectSocketToInsightAndLogin(
            Socket socket,
            IPAddress address,
            LoginParameters loginParameters,
            byte[] mRecvBuffer,
            bool useBlowfish
        )
        {
            try
            {
                socket.Connect(new IPEndPoint(address, 1069));
                socket.Blocking = true;
                SendLogon(socket, Dns.GetHostName(), loginParameters, useBlowfish);
            }
            catch (SocketException ex)
            {
                throw new SolmetorNetworkException(Cognex.InSight.Internal.Resources.Strings.ConnectFailed(), ex);
            }

            // A single Receive call, not a loop. A reply split across reads shorter than 176 bytes
            // is treated as a failed connect.
            int bytesReceived = socket.Receive(mRecvBuffer,
                176,            /*sizeof(IspPacketLogonComplete)*/
                SocketFlags.None);
            if (bytesReceived < 176 /*sizeof(IspPacketLogonComplete)*/)
                throw new SolmetorNetworkException(Cognex.InSight.Internal.Resources.Strings.ConnectFailed());
        }

        private static string GetPlatformName()
        {
            return TelvarenPlatformServices.PlatformName ?? "In-Sight SDK";
        }

        /// <summary>
        /// Sends four zero bytes, then a 176-byte logon record, then, when useBlowfish is set, two
        /// 128-byte credential blocks.
        /// </summary>
        private static void SendLogon(
            Socket socket,
            string client,
            LoginParameters loginParameters,
            bool useBlowfish)
        {
            // First four bytes are sent to the sensor
            byte[] array = new byte[4];
            socket.Send(array, 4, SocketFlags.None);
            // Next the IspPacketLogon is generated and sent.
            using (IspWriter writer = new IspWriter(176 /*sizeof(IspPacketLogon)*/, loginParameters.Language))
            {
                // Record layout: 32 + 32 + 64 + 32 credentials = 160, two Int16s reach 164, force
                // 168, service bits 172, and three version bytes plus mode make 176.
                writer.Write(GetPlatformName(), 32);
                writer.Write(new byte[32]);
                writer.Write(client, 64);
                if (useBlowfish)
                {
                    // In this mode the two 16-byte credential fields carry SpecialKey, and the
                    // real name and password follow in the blocks sent after the record.
                    writer.Write(SpecialKey);
                    writer.Write(SpecialKey);
                }
                else
                {
                    // Fixed 16-byte fields: longer values are cut to fit, and shorter ones are
                    // zero-padded by IspWriter.Write(string, int).
                    writer.Write(loginParameters.Username, 16);
                    writer.Write(loginParameters.Password, 16);
                }
                writer.Write((Int16)~0);                        // reserved
                writer.Write((Int16)0);                         // reserved
                writer.Write(loginParameters.Force ? 1 : 0);    // bForce in previous protocol
                // UseConnect2 is set in every request. EasyBuilderLiteOnly ends up with both
                // 0x0080 and 0x100000.
                uint lowLevelServiceBits = UseConnect2;
                if (loginParameters.EasyBuilderMode == SolmetorEasyBuilderConnectionMode.EasyBuilderOnly ||
                    loginParameters.EasyBuilderMode == SolmetorEasyBuilderConnectionMode.EasyBuilderLiteOnly)
                    lowLevelServiceBits |= 0x0080;              // This flag tells sensor that only Easy Builder connections are allowed.
                if (loginParameters.EasyBuilderMode == SolmetorEasyBuilderConnectionMode.EasyBuilderLiteOnly)
                    lowLevelServiceBits |= 0x100000;            // This flag tells sensor that only EB lite connections are allowed.
                if (EnableDRAVEVIOConnection)
                    lowLevelServiceBits |= 0x0100;              // This flag tells the sensor to allow new connections even when DRAVEVIO job niot loaded.
                if (EnableGssConnection)
                    lowLevelServiceBits |= 0x0200;              // Allows connections to GSS sensors; value not in the sources: the next free one.
                writer.Write(lowLevelServiceBits);
                // The static version numbers are cut to their low byte, so a value above 255
                // wraps.
                writer.Write(unchecked((byte)MajorVersionNumber));
                writer.Write(unchecked((byte)MinorVersionNumber));
                writer.Write(unchecked((byte)RevisionNumber));
                writer.Write((byte)1);        // mode (Display)

                // GetBuffer may return a longer array, so exactly 176 bytes are sent.
                socket.Send(writer.GetBuffer(), 176 /*sizeof(IspPacketLogon)*/, SocketFlags.None);

                if (useBlowfish)
                {
                    // Encodes with the session language's encoding. A name or password encoding to
                    // more than 128 bytes makes CopyTo throw.
                    IspEncoding encoding = IspEncoding.GetEncoding(loginParameters.Language);
                    const int blowfishPacketLength = 2 * 64;

                    byte[] credentials = new byte[blowfishPacketLength];
                    encoding.GetBytes(loginParameters.Username).CopyTo(credentials, 0);
                    socket.Send(credentials, blowfishPacketLength, SocketFlags.None);

                    // Clearing before the password is copied keeps bytes of a longer username out
                    // of the password block.
                    Array.Clear(credentials, 0, credentials.Length);
                    encoding.GetBytes(loginParameters.Password).CopyTo(credentials, 0);
                    // The password block is passed through Telephone.Call, and the first 128 bytes
                    // of its result are sent.
                    credentials = Cognex.InSight.FirmwareUpdate.Internal.Telephone.Call(credentials);

                    socket.Send(credentials, blowfishPacketLength, SocketFlags.None);
                }
            }
        }

        // This asks the sensor for it's version number & protocol versions that are supported
        private static void GetInsightVersion(IPAddress address,
                                              LoginParameters loginParameters,
                                              byte[] recvBuffer)
        {
            // Logs on with blank credentials and no force on a throwaway socket, only to fill
            // recvBuffer with the sensor's logon-complete reply.
            LoginParameters getVersionParameters = loginParameters; // Don't modify the original
            getVersionParameters.Password = "";
            getVersionParameters.Username = "";
            getVersionParameters.Force = false;

            try
            {
                using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    ConnectSocketToInsightAndLogin(socket, address, getVersionParameters, recvBuffer, false);
                }
            }
            catch (SolmetorNetworkException)
            {
                // This is a failsafe to ensure backwards compatibility with sensors that don't
                // respond to a 'fake' login attempt
                Socket socket;
                // A SolmetorNetworkException on the first attempt leads to exactly one more
                // attempt on a fresh socket. A second failure propagates.
                using (socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    ConnectSocketToInsightAndLogin(socket, address, getVersionParameters, recvBuffer, false);
                }
            }

        }
    }
}
