/*
 * Keeps a client session alive over the socket connection inherited from RemoteConnection. Once
 * the base reports connected, the client either resumes its earlier connection id or registers for
 * a new one, then sends keep-alive posts every 20 seconds. A failed keep-alive clears registration
 * and starts a 10-second reconnect timer that retries the session setup. The shared _connectionId
 * picks the path: non-negative means resume, negative means register. The volatile flags stop
 * overlapping timer callbacks from running the same step twice.
 */
namespace Cognex.Designer.Remote
{
    using Cognex.Diagnostics.Logging;
    using Cognex.Remoting.CogSocket;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Timers;
    using Timer = System.Timers.Timer;

    internal class ClientConnection : RemoteConnection, IClientConnection, IRemoteConnection
    {
        private static readonly ILogger _logger;
        /// <summary>
        /// RegisterClient stores these server error codes directly as the connection id; being
        /// negative, they keep the client unregistered.
        /// </summary>
        public const int ErrMaxClientNumReached = -2147475327;
        public const int ErrIncompatibleFirmware = -2147475312;
        private volatile bool _isSendingKeepAlive;
        private volatile bool _isEstablishing;
        /// <summary>
        /// -1 means no session; a non-negative value is the server-granted id used in resume,
        /// keep-alive and disconnect posts.
        /// </summary>
        private int _connectionId;
        private volatile bool _isReconnecting;
        private volatile bool _isRegistered;
        private string _localAddress;
        private Timer _reconnectTimer;
        private Timer _keepAliveTimer;
        /// <summary>
        /// Guards the check-and-set of _isEstablishing in EstablishSession.
        /// </summary>
        private readonly object _establishLock = new object();

        /// <summary>
        /// Both timers start out stopped; only the session logic starts them.
        /// </summary>
        public ClientConnection(string url, string apiVersion) : base(url, true, apiVersion)
        {
            _connectionId = -1;
            _keepAliveTimer = new Timer {
                Interval = 20000.0
            };
            _reconnectTimer = new Timer {
                Interval = 10000.0
            };
            _keepAliveTimer.Elapsed += new ElapsedEventHandler(OnKeepAliveTimerElapsed);
            _reconnectTimer.Elapsed += new ElapsedEventHandler(OnReconnectTimerElapsed);
        }

        private string LocalAddress
        {
            get
            {
                // Resolved on first use and cached, including the fallback value returned when
                // resolution fails.
                return (_localAddress ?? (_localAddress = ResolveLocalAddress(_url)));
            }
        }

        internal override void Disconnect()
        {
            // Timers stop first so that no callback restarts the session during teardown.
            _keepAliveTimer.Stop();
            _reconnectTimer.Stop();
            this._isRegistered = false;
            // Any failure of the closing post is swallowed so base.Disconnect still runs.
            try
            {
                if (base.IsConnected)
                {
                    Task task = this.Post(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(0x18) + this.ConnectionId.ToString(), Array.Empty<object>());
                    task.Wait();
                }
            }
            catch
            {
            }
            base.Disconnect();
        }

        protected override void OnStateChanged()
        {
            // Becoming connected starts session setup; losing the connection clears registration
            // and stops both timers so nothing runs against a dead socket.
            if (base.IsConnected)
            {
                this.EstablishSession();
            }
            else
            {
                this._isRegistered = false;
                this._keepAliveTimer.Stop();
                this._reconnectTimer.Stop();
            }
            base.OnStateChanged();
        }

        /// <summary>
        /// Finds the local IPv4 address that routes to the server. Connecting a UDP socket sends no
        /// packet but makes the OS choose a local endpoint. A host name resolves to its first IPv4
        /// address; if there is none, First throws and the catch returns the fallback.
        /// </summary>
        private static string ResolveLocalAddress(string url)
        {
            try
            {
                Uri uri = new Uri(url);
                if (!IPAddress.TryParse(uri.Host, out IPAddress address))
                {
                    address = Dns.GetHostAddresses(uri.Host).First(a => a.AddressFamily == AddressFamily.InterNetwork);
                }
                using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.IP))
                {
                    socket.Connect(address, 80);
                    return ((IPEndPoint) socket.LocalEndPoint).Address.ToString();
                }
            }
            catch
            {
                return dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(0x9c);
            }
        }

        private void RegisterClient()
        {
            // The previous timeout is saved so that finally can restore it after the 2-second
            // registration attempt.
            TimeSpan responseTimeout = _cogSocket.ResponseTimeout;
            Task<object> task = null;
            try
            {
                this._cogSocket.ResponseTimeout = TimeSpan.FromMilliseconds(2000.0);
                // The arguments are 0, the user name and host name joined by a fixed string, the
                // local address and the API version. The result becomes the connection id.
                task = this.Post(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(0xae), new object[] { 0, Environment.UserName + dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(0xce) + Dns.GetHostName(), LocalAddress, _apiVersion });
                this._connectionId = Convert.ToInt32(task.Result);
            }
            catch
            {
                // Task.Result wraps failures in an AggregateException; the first inner exception
                // carries the server's error code.
                CogSocketErrorResponseReceivedException exception = task.Exception.InnerExceptions.FirstOrDefault() as CogSocketErrorResponseReceivedException;
                if (exception != null)
                {
                    if (exception.ErrorCode == -2147475327)
                    {
                        this._connectionId = -2147475327;
                        _logger.Error(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(0xd4));
                    }
                    else if (exception.ErrorCode == -2147475312)
                    {
                        this._connectionId = -2147475312;
                        _logger.Error(string.Format(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(320), exception.AdditionalData));
                    }
                    else
                    {
                        // Any other error resets to -1, so the next attempt registers again.
                        this._connectionId = -1;
                        _logger.Error(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(0x16e));
                    }
                }
                else
                {
                    this._connectionId = -1;
                    _logger.Error(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(0x16e));
                }
            }
            finally
            {
                this._cogSocket.ResponseTimeout = responseTimeout;
            }
        }

        private void OnReconnectTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers raises Elapsed on pool threads, so ticks can overlap; this flag skips
            // a tick while a retry is still running.
            if (!this._isReconnecting)
            {
                try
                {
                    this._isReconnecting = true;
                    _logger.Info(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(460));
                    this.EstablishSession();
                }
                finally
                {
                    this._isReconnecting = false;
                }
            }
        }

        /// <summary>
        /// Tries to continue the existing session id under the same 2-second timeout. On failure
        /// the id drops to -1, so EstablishSession falls through to a fresh registration in the
        /// same call.
        /// </summary>
        private void ResumeClient()
        {
            TimeSpan responseTimeout = this._cogSocket.ResponseTimeout;
            Task task = null;
            try
            {
                this._cogSocket.ResponseTimeout = TimeSpan.FromMilliseconds(2000.0);
                task = this.Post(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(0x1fc) + this._connectionId.ToString(), Array.Empty<object>());
                task.Wait();
                base.OnStateChanged();
            }
            catch
            {
                this._connectionId = -1;
                CogSocketErrorResponseReceivedException exception = task.Exception.InnerExceptions.FirstOrDefault() as CogSocketErrorResponseReceivedException;
                if ((exception != null) && (exception.ErrorCode == -2147475326))
                {
                    _logger.Warn(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(0x222));
                }
                else
                {
                    _logger.Error(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(0x2aa));
                }
            }
            finally
            {
                this._cogSocket.ResponseTimeout = responseTimeout;
            }
        }

        private void OnKeepAliveTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Skips the send while another keep-alive is in flight, while the socket is down, or
            // while the id is negative, which includes the stored error codes.
            if (this._isSendingKeepAlive || !base.IsConnected || this.ConnectionId < 0)
            {
                return;
            }
            this._isSendingKeepAlive = true;
            try
            {
                Task task = this.Post(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(0x40) + this.ConnectionId.ToString(), Array.Empty<object>());
                task.Wait();
            }
            catch
            {
                _logger.Error(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(0x66) + this._url + dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(0x86));
                // The reconnect timer is started only while the base socket is still up.
                this._isRegistered = false;
                this._keepAliveTimer.Stop();
                if (base.IsConnected)
                {
                    this._reconnectTimer.Start();
                }
                // IsConnected now reads false because _isRegistered was cleared.
                base.OnStateChanged();
            }
            finally
            {
                this._isSendingKeepAlive = false;
            }
        }

        private void EstablishSession()
        {
            // The unlocked read is a quick exit; the locked recheck and set let only one thread
            // run setup, and finally clears the flag.
            if (!this._isEstablishing)
            {
                lock (this._establishLock)
                {
                    if (this._isEstablishing || !base.IsConnected)
                    {
                        return;
                    }
                    this._isEstablishing = true;
                }
                try
                {
                    // flag records whether a session id existed before this attempt. For example,
                    // with id 5, resume is tried first; if it fails, the id becomes -1 and
                    // registration follows.
                    bool flag = this._connectionId >= 0;
                    if (flag)
                    {
                        this.ResumeClient();
                    }
                    if (this._connectionId < 0)
                    {
                        this.RegisterClient();
                    }
                    if (this._connectionId >= 0)
                    {
                        // A session that was restored after a previous id existed no longer needs
                        // the retry timer.
                        if (flag)
                        {
                            this._reconnectTimer.Stop();
                        }
                        this._isRegistered = true;
                        this._keepAliveTimer.Start();
                        // Sends the first keep-alive at once instead of waiting 20 seconds; the
                        // handler does not use its arguments.
                        this.OnKeepAliveTimerElapsed(this, null);
                        base.OnStateChanged();
                    }
                    else if (flag && !this._reconnectTimer.Enabled)
                    {
                        this._reconnectTimer.Start();
                    }
                }
                finally
                {
                    this._isEstablishing = false;
                }
            }
        }

        static ClientConnection()
        {
            _logger = LogManager.GetLogger(typeof(ClientConnection));
        }

        public int ConnectionId
        {
            get
            {
                return this._connectionId;
            }
        }

        /// <summary>
        /// True only once registration or resume has succeeded, not merely when the socket is open.
        /// </summary>
        public override bool IsConnected
        {
            get
            {
                return (base.IsConnected && this._isRegistered);
            }
        }
    }
}
