using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Timers;

using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Remote.Interfaces;
using Cognex.Diagnostics.Logging;
using Cognex.Remoting.CogSocket;
using Cognex.Designer.Serialization.Json;

using Timer = System.Timers.Timer;

namespace Cognex.Designer.Remote
{
    /// <summary>
    /// Keeps one socket per instance; the constructor blocks until the first connect succeeds and
    /// throws NotConnectedException if it fails.
    /// </summary>
    internal class RemoteConnection : IRemoteConnection
    {
        internal class CogSocketEventHandlerWrapper
        {
            private RemoteConnectionEventHandler handler;

            public CogSocketEventHandlerWrapper(RemoteConnectionEventHandler handler)
            {
                this.handler = handler;
            }

            public void Handler(object sender, CogSocketEventArgs e)
            {
                // Listeners run on the thread pool, not on the socket's thread, so two events may
                // reach a listener in any order and its exceptions never reach the socket.
                Task.Run(() => handler(sender, new RemoteConnectionEventArgs(e.Args)));
            }
        }

        private static readonly ILogger logger = LogManager.GetLogger(typeof(RemoteConnection));

        /// <summary>
        /// trace for remote connection logging
        /// </summary>
        private static readonly TraceSwitch connectionTrace = new TraceSwitch("remote_connection", "Remote connection trace");

        public event RemoteConnectionStateChangeEventHandler StateChanged;

        private readonly Dictionary<RemoteConnectionEventHandler, CogSocketEventHandlerWrapper> eventMap = new Dictionary<RemoteConnectionEventHandler, CogSocketEventHandlerWrapper>();

        private Timer _timer;
        protected CogSocket _cogSocket;
        protected volatile bool _isConnecting = false;
        private volatile bool _isConnected = false;

        protected string _url;
        protected readonly string _apiVersion;

        /// <summary>
        /// Handlers attach directly to the socket's Closed event.
        /// </summary>
        public event EventHandler Closed
        {
            add
            {
                _cogSocket.Closed += value;
            }
            remove
            {
                _cogSocket.Closed -= value;
            }
        }

        static RemoteConnection()
        {
            // Support CogSocket from dynamically loaded plugin
            SystemTypeResolver.Add(typeof(CogSocket).Assembly);
        }

        public RemoteConnection(string url, bool autoreconnect, string apiVersion)
        {
            IRemoteSerializer serializer = new JsonRemoteSerializer(DefaultJsonSerializer.DefaultSettings);

            if (Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out Uri urlparse) && urlparse.Scheme == "wss")
            {
                const string password = @"";
                var rootCA = new X509Certificate2(Properties.Resources.rootCA, password);
                X509CertificateCollection certcollection = new X509CertificateCollection();
                certcollection.Add(rootCA);
                _cogSocket = new CogSocket(url, serializer, certcollection);
            }
            else
            {
                _cogSocket = new CogSocket(url, serializer);
            }

            _url = url;
            _apiVersion = apiVersion;

            // connect to the server
            ConnectWithWait();

            // Subscribed only after the first connect succeeds; if that connect throws, no close
            // handling or reconnect timer is set up.
            _cogSocket.Closed += Client_Closed;

            // start a timer to try to reconnect if connection was broken
            if (autoreconnect)
            {
                // AutoReset stays at its default of true, so once started this fires every 3000 ms
                // until a tick finds the connection restored.
                _timer = new Timer
                {
                    Interval = 3000,
                };
                _timer.Elapsed += Timer_Elapsed;
            }
        }

        public Task<object> Get(string path)
        {
            // The check throws synchronously instead of returning a faulted task.
            if (!_isConnected)
                throw new NotConnectedException();

            return _cogSocket.Get(path);
        }

        public Task<object> Post(string path, params object[] args)
        {
            if (!_isConnected)
                throw new NotConnectedException();

            return _cogSocket.Post(path, args);
        }

        public Task<object> Put(string path, object value)
        {
            if (!_isConnected)
                throw new NotConnectedException();

          return _cogSocket.Put(path, value);
        }

        public Task<object> AddListener(string eventName, RemoteConnectionEventHandler listener)
        {
            if (!_isConnected)
                throw new NotConnectedException();

            // The wrapper is stored so RemoveListener can pass a delegate equal to the one
            // registered here; adding the same listener again replaces the stored wrapper.
            eventMap[listener] = new CogSocketEventHandlerWrapper(listener);
            
            return _cogSocket.AddListener(eventName, (CogSocketEventHandler)(eventMap[listener].Handler));
        }

        public Task<object> RemoveListener(string eventName, RemoteConnectionEventHandler listener = null)
        {
            // An unknown listener gets a completed null result, even while disconnected.
            if (!eventMap.TryGetValue(listener, out CogSocketEventHandlerWrapper wrapper))
            {
                return Task.FromResult((object)null);
            }

            // The entry is dropped before the connection check, so when disconnected the listener
            // is forgotten locally even though the call throws.
            eventMap.Remove(listener);

            if (!_isConnected)
                throw new NotConnectedException();

            return _cogSocket.RemoveListener(eventName, (CogSocketEventHandler)(wrapper.Handler));
        }

        public virtual bool IsConnected { get { return _isConnected; } }

        internal CogSocket CogSocket() { return _cogSocket; }

        // method that gets called when connection closes
        void Client_Closed(object sender, EventArgs e)
        {
            /*
             * An attempt to avoid a deadlock when disconnecting in the ONLINECHANGED handler
             * Application;   Ctor of CogSocket calls TRY_REGISTER FOR ONLINECHANGE   IN WORKER THREAD
             * TRY_REGISTER takes   Lock(flapchange) then registers online change handler
             * Module Close      leads to DisconnectAll()   called in WORKER THREAD
             * DISCONNECT       takes Lock (something)     sends OnlineChange::Offline
             * Service sends AppOffline event
             * Application     puts this connection on a timer so it can try to reconnect
             * Application     handles onlineChange::Offline in worker thread Application.MessageLoop()
             * Timer goes off and notifies application that connection is dead(from where he just came)
             * We proceed to  fire an onlineChange::Offline event (because this all started from there)
             * Application     tries to end pending commands (reentrant to Application.MessageLoop thread)  which
             * tries dispose of (deadlock)
             * Application::Dispose()
             * OnlineChange::Unregister()
             * TryUnregister()    TRY   Lock(flapchange)   - running in messageloop worker thread TOO LATE it thinks
             * 
             * We shouldnt be getting remoteconnection close every time but we are
             * 
             * avoid two (not just print two, but two synchronous remote calls (like 'offline changed') calls happening at once.  So end up with  no pending commands  and no subscribers because the first to run unregisters and DISCONNECT removes all etc
             */
            if (_isConnecting)
                return;

            // Reached only when not connecting, so a close raised during Connect changes neither
            // the state nor the subscribers.
            _isConnected = false;
            OnStateChanged();

            if (_timer == null)
                return;

            logger.Error("Connection to " + _url + " was closed. Starting reconnect timer");
            // Stopped again by Timer_Elapsed on the first tick that finds the connection up.
            _timer.Start();
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_isConnecting)
                return;

            if (_isConnected)
            {
                if (_timer == null)
                    return;

                // already connected, stop trying to reconnect
                _timer.Stop();
                return;
            }

            // reconnect
            try
            {
                // A failure is only logged; the timer keeps running and the next tick tries again.
                ConnectWithWait();
                logger.Info("Reconnect to " + _url + " was successful");
            }
            catch (Exception ex)
            {
                logger.ErrorException("Timer elapsed. Attemp to reconnect to " + _url + " failed", ex);
            }
        }

        private void ConnectWithWait()
        {
            if (_isConnecting)
                return;

            // While this is set, close notifications and timer ticks return early.
            _isConnecting = true;
            try
            {
                _cogSocket.Connect().Wait();
                // Set only after Connect completes; on failure the flag is left as it was and the
                // error is wrapped.
                _isConnected = true;
                OnStateChanged();
            }
            catch (Exception e)
            {
                throw new NotConnectedException("Connect to " + _url + " failed", e);
            }
            finally
            {
                _isConnecting = false;
            }
        }
        private void CogSocket_MessagePayloadPreview(object sender, MessagePayloadPreviewEventArgs e)
        {
            if (connectionTrace.TraceInfo && e.IsIncoming)
                Trace.WriteLine(e.Payload, "Remote Connection");
        }

        internal virtual void Disconnect()
        {
            // Stopping the timer and unsubscribing keeps a later close from restarting reconnect
            // attempts; the socket itself is not closed here.
            if (_timer != null)
                _timer.Stop();

            _cogSocket.Closed -= Client_Closed;
        }

        protected virtual void OnStateChanged()
        {
            var stateChanged = StateChanged;

            if (stateChanged == null)
                return;

            // Each subscriber is called on its own with its exceptions swallowed, so one failing
            // handler can't block the others or break the connect and close paths.
            foreach (RemoteConnectionStateChangeEventHandler d in stateChanged.GetInvocationList())
            {
                try
                {
                    d(this, new RemoteConnectionStateEventArgs { Connected = IsConnected });
                }
                catch {}
            }
        }
    }
}
