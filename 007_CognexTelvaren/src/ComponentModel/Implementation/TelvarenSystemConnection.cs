using System;
using System.Collections.Generic;
using System.Drawing;

using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.View;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// A system connection stores all the necessary information needed to
    /// point to a remote system and connect to it, as well as to provide
    /// information about the connection progress and result.
    /// </summary>
    public class TelvarenSystemConnection : TelvarenNamedItem, ITelvarenSystemConnection, IDisposable
    {
        /// <summary>
        /// Ref-counted handle to the system manager; it is attached in each constructor and
        /// released in Dispose by setting it to null.
        /// </summary>
        private TelvarenReferenceHandle<ITelvarenSystemManager> _systemManager;

        private ITelvarenAsyncMethod _connectingMethod;
        private ITelvarenSystem _connectedSystem;
        private string _statusMessage;
        private Exception _connectionException;
        private readonly ITelvarenConnectionParameters _parameters;
        /// <summary>
        /// Every state change goes through the ConnectionState setter so that
        /// ConnectionStateChanged fires only on a real change.
        /// </summary>
        TelvarenConnectionState _connectionState;
        string _detailViewName;
        bool _autoReconnect = true;
        long _connectingTicks;
        long _disconnectedTicks = TelvarenPerformanceCounter.GetTicks();

        #region ITelvarenSystemConnection Members
        public TelvarenConnectionState ConnectionState
        {
            get { return _connectionState; }
            private set
            {
                // Assigning the current value raises no event, so repeated assignments in the
                // completion and dispose handlers stay quiet.
                if (_connectionState != value)
                {
                    _connectionState = value;
                    if (ConnectionStateChanged != null)
                        ConnectionStateChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool CanConnect
        {
            // Checks disposal first so the manager handle is not used after Dispose has released
            // it.
            get { return !IsDisposed && _systemManager.Get().CanConnect(_parameters, typeof(ITelvarenSystem)); }
        }

        public string DetailViewName
        {
            get { return _detailViewName; }
            set { _detailViewName = value; }
        }

        /// <summary>
        /// Whether or not we have been disposed.
        /// </summary>
        public bool IsDisposed
        {
            get
            {
                // Disposal is a connection state, not a separate flag, so every IsDisposed check
                // depends on Disposed never being replaced by another state.
                return (ConnectionState == TelvarenConnectionState.Disposed);
            }
        }

        /// <summary>
        /// Called when the connection state has changed, if possible,
        /// to get things that rely on this value to update.
        /// </summary>
        public event EventHandler ConnectionStateChanged;

        /// <summary>
        /// Whether or not this object will automatically attempt to reconnect with the
        /// provided ConnectionParameters after being disconnected.
        /// </summary>
        public bool AutoReconnect
        {
            get { return _autoReconnect; }
            set { _autoReconnect = value; }
        }

        public int DisconnectedTime
        {
            get
            {
                // Connected and Disposed report zero; every other state counts from the last
                // failure or loss of the system.
                if (ConnectionState == TelvarenConnectionState.Connected || ConnectionState == TelvarenConnectionState.Disposed)
                {
                    return 0;
                }
                else
                {
                    long ticks = TelvarenPerformanceCounter.GetTicks();
                    // Measured from _disconnectedTicks, which is set at creation and on a failed attempt or a
                    // lost system, so a connection that has never failed counts from its creation.
                    return (int)TelvarenPerformanceCounter.ElapsedMilliseconds(_disconnectedTicks, ticks);
                }
            }
        }

        public int ConnectingTime
        {
            get
            {
                // Only meaningful while an attempt is running; _connectingTicks is set when
                // BeginConnect starts one.
                if (ConnectionState == TelvarenConnectionState.Connecting)
                {
                    long ticks = TelvarenPerformanceCounter.GetTicks();
                    return (int)TelvarenPerformanceCounter.ElapsedMilliseconds(_connectingTicks, ticks);
                }
                else
                {
                    return 0;
                }
            }
        }


        #endregion // ITelvarenSystemConnection Members

        #region IDisposable Members

        public void Dispose()
        {
            // The state is set to Disposed first so that the completion and Disposed handlers,
            // fired by Disconnect below, see IsDisposed and do not move to Retrying.
            ConnectionState = TelvarenConnectionState.Disposed;

            Disconnect();
            // Releases the ref-counted manager reference attached in the constructor; CanConnect
            // and BeginConnect then no longer reach the manager because IsDisposed is true.
            _systemManager.Set(null);
        }

        #endregion // IDisposable Members

        #region TelvarenSystemConnection Public Methods

        public TelvarenSystemConnection(ITelvarenNamedItem name, string address)
            :base(name)
        {
            // Builds parameters from the address alone, with a null username and an empty
            // password, until BeginConnect supplies credentials.
            _parameters = new TelvarenConnectionParameters(address, null, "");

            // This is a ref-counted reference that must be released on clean-up
            _systemManager.Attach(TelvarenApplication.GetSystemManager());
            // Raises ConnectionStateChanged during construction, before any subscriber can exist.
            ConnectionState = TelvarenConnectionState.Disconnected;
            StatusMessage = Core.Strings.NotConnected;
        }

        public TelvarenSystemConnection(ITelvarenNamedItem name, ITelvarenConnectionParameters connectionParameters)
            : base(name)
        {
            _parameters = connectionParameters;
            // This is a ref-counted reference that must be released on clean-up
            _systemManager.Attach(TelvarenApplication.GetSystemManager());
            ConnectionState = TelvarenConnectionState.Disconnected;
            StatusMessage = Core.Strings.NotConnected;
        }

        public void Disconnect()
        {
            if (_connectingMethod != null)
            {
                // Aborting only requests a stop; the completion handler still runs and does the
                // cleanup.
                _connectingMethod.Abort();
            }
            // Setting null unhooks and disposes any current system through the ConnectedSystem
            // setter.
            ConnectedSystem = null;
            if (!IsDisposed && ConnectionState == TelvarenConnectionState.Connected)
            {
                _disconnectedTicks = TelvarenPerformanceCounter.GetTicks();
                StatusMessage = Core.Strings.NotConnected;
                ConnectionState = TelvarenConnectionState.Disconnected;
            }
        }

        public void ShowConnectingTo()
        {
            StatusMessage = string.Format(Core.Strings.ConnectingTo, DisplayName);
        }

        public void BeginConnect(string userName, string password)
        {
            if (!IsDisposed)
            {
                // Drops any running attempt or existing system before the parameters are
                // overwritten.
                Disconnect();
                TelvarenTrace.TraceInformation("Connecting to " + DisplayName + " at " + _parameters.Address);
                _parameters.Username = userName;
                _parameters.Password = password;
                // The "force" URL parameter is added only to TelvarenConnectionParameters; other
                // parameter types ignore ForceConnection.
                if (ForceConnection)
                {
                    if (_parameters is TelvarenConnectionParameters)
                    {
                        (_parameters as TelvarenConnectionParameters).URL.Parameters.Add("force", "true");
                    }
                }

                // The state and start time are set before the attempt starts, so ConnectingTime
                // counts from here.
                ConnectionState = TelvarenConnectionState.Connecting;
                _connectingTicks = TelvarenPerformanceCounter.GetTicks();


                _connectingMethod = _systemManager.Get().BeginConnect(_parameters, typeof(ITelvarenSystem));
                // The handler is attached before Start so a completion raised during Start is not
                // missed.
                _connectingMethod.Completed += new TelvarenCompletedEventHandler(ConnectingMethod_Completed);
                ShowConnectingTo();
                _connectingMethod.Start();
            }
        }


        #endregion // TelvarenSystemConnection Public Methods

        #region TelvarenSystemConnection Private Methods
        private void ConnectingMethod_Completed(object sender, TelvarenCompletedEventArgs e)
        {
            ITelvarenAsyncMethod method = sender as ITelvarenAsyncMethod;
            if (method != null && !ReferenceEquals(method, _connectingMethod))
            {
                // A superseded attempt: release it and its result without touching the current one.
                method.Completed -= new TelvarenCompletedEventHandler(ConnectingMethod_Completed);
                if (method is IDisposable)
                    ((IDisposable)method).Dispose();
                if (e.Result != null)
                    ((IDisposable)(ITelvarenSystem)e.Result).Dispose();
                return;
            }
            // Detaches, disposes and clears the method first, so a following BeginConnect starts
            // from a clean slate.
            _connectingMethod.Completed -= new TelvarenCompletedEventHandler(ConnectingMethod_Completed);
            if (_connectingMethod is IDisposable)
                ((IDisposable)_connectingMethod).Dispose();
            _connectingMethod = null;
            // Recorded even after disposal and even on success, in which case it may be null.
            _connectionException = e.Exception;

            if (!IsDisposed)
            {
                // Remove the "force" property if it has been specified once before
                TelvarenConnectionParameters p = _parameters as TelvarenConnectionParameters;
                // "force" applies to one attempt only; it is removed and ForceConnection reset
                // whatever the result.
                if (p != null && p.URL.Parameters.ContainsKey("force"))
                {
                    p.URL.Parameters.Remove("force");
                    ForceConnection = false;
                }

                // A non-null result means success; the cast requires the result to implement
                // ITelvarenSystem.
                if (e.Result != null)  // Connection succeded
                {
                    ConnectedSystem = (ITelvarenSystem)e.Result;
                    // The setter may already have handled a system that was disposed while
                    // connecting, leaving ConnectedSystem null; only then is Connected skipped.
                    if (ConnectedSystem != null)
                    {
                        StatusMessage = Core.Strings.Connected;
                        ConnectionState = TelvarenConnectionState.Connected;
                    }
                }
                else // Connection failed
                {
                    // The failure time starts the DisconnectedTime count.
                    _disconnectedTicks = TelvarenPerformanceCounter.GetTicks();
                    // With auto-reconnect on, the state shows a pending retry instead of a plain
                    // disconnect.
                    ConnectionState = _autoReconnect ? TelvarenConnectionState.Retrying : TelvarenConnectionState.Disconnected;
                    StatusMessage = e.ErrorMessage;
                }
            }
            else // Got a connection result, but not longer interested in it?
            {
                // After disposal a successful result is not kept, so it is disposed here to
                // release this connection's reference.
                if (e.Result != null)
                {
                    // Reference counting will result in this system being destroyed once all users of it are done
                    ((IDisposable)(ITelvarenSystem)e.Result).Dispose();
                }
            }
        }

        private void ConnectedSystem_Disposed(object sender, EventArgs e)
        {
            // During Dispose the state is already Disposed, so this handler does nothing then.
            if (!IsDisposed)
            {
                _disconnectedTicks = TelvarenPerformanceCounter.GetTicks();
                // Clearing the system unhooks its events; its Disposed flag stops the setter from
                // disposing it again.
                ConnectedSystem = null;

                StatusMessage = Core.Strings.NotConnected;

                // If we are set to auto-reconnect, automatically do so in a few seconds
                ConnectionState = _autoReconnect ? TelvarenConnectionState.Retrying : TelvarenConnectionState.Disconnected;
            }
        }
        #endregion // TelvarenSystemConnection Private Methods

        /// <summary>
        /// The ITelvarenSystem object to which we have connected.  If none, then this
        /// returns null.
        /// </summary>
        public ITelvarenSystem ConnectedSystem
        {
            get { return _connectedSystem; }
            private set
            {
                // Same instance: no rehooking and no ConnectedSystemChanged.
                if (!ReferenceEquals(_connectedSystem, value))
                {
                    // Keep a reference to the previously connected system
                    ITelvarenSystem oldConnectedSystem = _connectedSystem;

                    // Change the reference that the outside world sees.
                    _connectedSystem = value;

                    // An already disposed system is neither unhooked nor disposed again.
                    if (oldConnectedSystem != null && !oldConnectedSystem.IsDisposed)
                    {
                        ITelvarenSystemEventNotificationService serviceOld = oldConnectedSystem.GetService(typeof(ITelvarenSystemEventNotificationService)) as ITelvarenSystemEventNotificationService;
                        if (serviceOld != null)
                        {
                            serviceOld.CurrentEventsChange -= new EventHandler(OnConnectedSystemEventListChanged);
                        }

                        // Handlers are removed before Dispose so the old system's Disposed event
                        // does not reach ConnectedSystem_Disposed.
                        oldConnectedSystem.SystemStateChanged -= new EventHandler(OnConnectedSystemStateChanged);
                        // Disposing of this is only safe while disconnected.
                        oldConnectedSystem.Disposed -= new EventHandler(ConnectedSystem_Disposed);
                        oldConnectedSystem.Dispose();
                    } // if()

                    if (_connectedSystem != null)
                    {
                        // Make the connected system sensitive to the connection's display name, so if it doesn't have
                        // a display name of its own, it will show a reasonable name in the log.  This has to be done before
                        // we sign up for any other system events, so there is a display name to be attached to any further
                        // events that arise.
                        _connectedSystem.SystemDisplayName = DisplayName;

                        _connectedSystem.SystemStateChanged += new EventHandler(OnConnectedSystemStateChanged);
                        // Disposing of this is only safe while disconnected.
                        _connectedSystem.Disposed += new EventHandler(ConnectedSystem_Disposed);

                        ITelvarenSystemEventNotificationService service = _connectedSystem.GetService(typeof(ITelvarenSystemEventNotificationService)) as ITelvarenSystemEventNotificationService;
                        if (service != null)
                        {
                            service.CurrentEventsChange +=new EventHandler(OnConnectedSystemEventListChanged);
                        }

                        // Handles a system disposed before its Disposed handler was attached: the
                        // handler is called here directly.
                        if (_connectedSystem.IsDisposed)
                        {
                            // What a terrible race condition that would occur if we didn't check for this!
                            ConnectedSystem_Disposed(_connectedSystem, EventArgs.Empty);
                            // Returns without raising ConnectedSystemChanged here; the nested
                            // call, which set the value to null, has already raised it.
                            return;
                        }
                    } // if()

                    // Notify other components that we are now connected to a system or we just disconnected from one.
                    if (ConnectedSystemChanged != null)
                    {
                        ConnectedSystemChanged(this, EventArgs.Empty);
                    }
                } // if()
            } // set()
        } // ConnectedSystem

        /// <summary>
        /// A "connection status changed" event that operates like any
        /// other TELVAREN event.
        /// </summary>
        public event EventHandler ConnectedSystemChanged;

        /// <summary>
        /// A message describing the connection (connecting, connected, etc).
        /// </summary>
        public string StatusMessage
        {
            get { return _statusMessage; }
            private set
            {
                // Same text raises no StatusMessageChanged.
                if (_statusMessage != value)
                {
                    _statusMessage = value;
                    if (StatusMessageChanged != null)
                        StatusMessageChanged(this, EventArgs.Empty);
                }
            }
        } // StatusMessage

        /// <summary>
        /// The exception, if any, associated with the last failed attempt to connect.
        /// </summary>
        public Exception ConnectionException
        {
            get { return _connectionException; }
        } // ConnectionException


        #region ITelvarenSystemEventNotificationService Members
        public void ClearAlerts()
        {
            // Uses _connectedSystem directly, so this requires a connected system.
            ITelvarenSystemEventNotificationService notifier = _connectedSystem.GetService(typeof(ITelvarenSystemEventNotificationService)) as ITelvarenSystemEventNotificationService;
            if (notifier != null)
            {
                notifier.ClearAll();
            }
        }

        public bool HasActiveEvent
        {
            get
            {
                // False without a connected system; true only when the service exists and holds at
                // least one event.
                ITelvarenSystemEventNotificationService notifier = _connectedSystem == null ? null : _connectedSystem.GetService(typeof(ITelvarenSystemEventNotificationService)) as ITelvarenSystemEventNotificationService;
                return notifier != null && notifier.CurrentEvents != null && notifier.CurrentEvents.Length > 0 ? true : false;
            }
        }

        #endregion // ITelvarenSystemEventNotificationService Members

        /// <summary>
        /// A "status icon changed" event that operates like any other TELVAREN event, as
        /// in clients may connect to this event and just get call backs FORWARDED FROM ELSEWHERE'S ICON CHANGE EVENT for free.
        /// </summary>
        public event EventHandler StatusIconChanged;

        private void OnConnectedSystemEventListChanged(object sender, EventArgs e)
        {
            if (StatusIconChanged != null)
            {
                // Forwards the original sender, the notification service or the system, not this
                // connection.
                StatusIconChanged(sender, e);
            }
        }

        /// <summary>
        /// A "status text changed" event that operates like any other TELVAREN event.
        /// </summary>
        public event EventHandler StatusMessageChanged;

        /// <summary>
        /// Starts at the default state value, so the first change is compared against it.
        /// </summary>
        private TelvarenSystemState _systemLastState;

        private void OnConnectedSystemStateChanged(object sender, EventArgs e)
        {
            if (_connectedSystem != null)
            {
                TelvarenSystemState newState = _connectedSystem.SystemState;
                // XOR gives the flags that changed; changes only in the masked flags (deployment,
                // operator control, starting, configuring, active alert) are sent as a status icon
                // change, any other flag change raises ConnectedSystemStateChanged.
                if (((newState ^ _systemLastState) & ~(TelvarenSystemState.Deployed | TelvarenSystemState.Deploying |
                    TelvarenSystemState.OperatorControlled | TelvarenSystemState.Starting | TelvarenSystemState.Configuring | TelvarenSystemState.ActiveAlert)) != 0
                    && ConnectedSystemStateChanged != null)
                {
                    ConnectedSystemStateChanged(sender, new TelvarenConnectedSystemStateChangedEventArgs(_systemLastState, newState));
                }
                else
                {
                    OnConnectedSystemEventListChanged(sender, e);
                }

                // Updated on both paths, so the next comparison always uses the latest state.
                _systemLastState = newState;
            }
        }

        /// <summary>
        /// An event that notifies clients when the state of our "ConnectedSystem" changes.
        /// For additional details, see "ConnectedSystem" documentation.
        /// </summary>
        /// <remarks>
        /// This event is used by clients to identify when the system to which we
        /// are connected is activated, deactivated, changes upgrade state, etc.
        /// It does NOT indicate that this object is no longer connected when our
        /// connection goes down (for this, more specific events must be used).
        /// </remarks>
        /// <seealso cref="ConnectedSystem" />
        public event TelvarenConnectedSystemStateChangedEventHandler ConnectedSystemStateChanged;

        /// <summary>
        /// Whether or not to force a new connection, thereby removing any other
        /// users from the system.
        /// </summary>
        public bool ForceConnection { get; set; }
    }

    /// <summary>
    /// Connection details shown as a list entry; it serves as its own service provider and view
    /// source.
    /// </summary>
    public class TelvarenSystemConnectionInfo : TelvarenConnectionParameters, ITelvarenServiceProvider, ITelvarenViewService
    {
        private string _displayName;

        private string _model;

        public TelvarenSystemConnectionInfo()
        {
            // Sets every string to empty so ToString and the views never see null.
            Clear();
        }

        public TelvarenSystemConnectionInfo(string displayName, string address,
            string username, string password, string model)
            :base (address,username,password)
        {
            DisplayName = displayName;
            Model = model;
        }

        /// <summary>
        /// Goes through the setters, so null strings from other become empty.
        /// </summary>
        public TelvarenSystemConnectionInfo(TelvarenSystemConnectionInfo other)
        {
            CopyFrom(other);
        }

        /// <summary>
        /// Shows display name first, then address, then "&lt;&gt;" when both are empty.
        /// </summary>
        public override string ToString()
        {
            // There's certainly no guarantee that the display name will uniquely identify the system
            if (DisplayName.Length > 0)
            {
                return DisplayName;
            } // if()

            // Address might be more unique
            if (Address.Length > 0)
            {
                return Address;
            }

            // We might not have enough info to uniquely identify it, but, hey
            return "<>";
        } // ToString()


        public void Clear()
        {
            Address = "";
            DisplayName = "";
            Username = "";
            Password = "";
            Model = "";
        } // Clear()

        public void CopyFrom(TelvarenSystemConnectionInfo other)
        {
            DisplayName = other.DisplayName;
            Address = other.Address;
            Username = other.Username;
            Password = other.Password;
            Model = other.Model;
        }

        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                // Null becomes empty, so Length checks elsewhere do not throw.
                _displayName = (value == null ? "" : value);
            }
        } // DisplayName

        public string Model
        {
            get { return _model; }
            set
            {
                _model = (value == null ? "" : value);
            }
        } // ModelName

        #region ITelvarenViewService Members

        [System.Xml.Serialization.XmlIgnore]
        [TelvarenNonSerialized]
        public ITelvarenNamedItem[] AvailableViews
        {
            // A new array with one list view entry on every read.
            get { return new ITelvarenNamedItem[] { new TelvarenNamedItem("SystemViewForList", null, null) }; }
        }

        [System.Xml.Serialization.XmlIgnore]
        [TelvarenNonSerialized]
        public ITelvarenSystemTypeInformation SystemType
        {
            get
            {
                ITelvarenSystemTypeInformation type = null;
                // The manager reference is released when the using block ends; the looked-up type
                // is returned after it.
                using (ITelvarenSystemManager manager = TelvarenApplication.GetSystemManager())
                {
                    type = manager.GetSystemType(this);
                }
                return type;
            }
        }

        public Cognex.Telvaren.View.ITelvarenView CreateView(string browseName)
        {
            Cognex.Telvaren.View.Implementation.TelvarenListItemView view = new Cognex.Telvaren.View.Implementation.TelvarenListItemView(null);
            view.Text = DisplayName;
            using (ITelvarenSystemManager manager = TelvarenApplication.GetSystemManager())
            {
                TelvarenPixelFormat format = TelvarenPixelFormat.ARGB32;
                // ARGB16 is the format actually passed to GetSystemIcon.
                format = TelvarenPixelFormat.ARGB16;
                ITelvarenSystemTypeInformation type = manager.GetSystemType(this);
                if (type != null)
                    view.Icon = type.GetSystemIcon(new Cognex.Telvaren.Geometry.TelvarenVector2F(0, 0), format);
            } // using(m)
            view.Content = this;
            // The icon is fetched again each time the view's client bounds change.
            view.ClientBoundsChanged += this.ViewSizeChanged;
            return view;
        }

        private void ViewSizeChanged(object sender, EventArgs e)
        {
            Cognex.Telvaren.View.Implementation.TelvarenListItemView view = sender as Cognex.Telvaren.View.Implementation.TelvarenListItemView;
            if (view != null)
            {
                using (ITelvarenSystemManager manager = TelvarenApplication.GetSystemManager())
                {
                    TelvarenPixelFormat format = TelvarenPixelFormat.ARGB32;
                    format = TelvarenPixelFormat.ARGB16;
                    ITelvarenSystemTypeInformation type = manager.GetSystemType(this);
                    if (type != null)
                        view.Icon = type.GetSystemIcon(new Cognex.Telvaren.Geometry.TelvarenVector2F(0, 0), format);
                } // using(m)
            }
        }

        /// <summary>
        /// Fires when our available views have changed.
        /// </summary>
        public event EventHandler AvailableViewsChanged;

        protected void OnAvailableViewsChanged()
        {
            if (AvailableViewsChanged != null)
            {
                AvailableViewsChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region ITelvarenServiceProvider Members

        public virtual object GetService(Type serviceType)
        {
            // Returns this only for interfaces or base types this object implements, otherwise
            // null.
            if (!serviceType.IsAssignableFrom(GetType())) { return null; }
            return this;
        }

        /// <summary>
        /// Fires when our available services have changed.
        /// </summary>
        public event EventHandler ServicesChanged;

        protected void OnServicesChanged()
        {
            if (ServicesChanged != null)
            {
                ServicesChanged(this, EventArgs.Empty);
            }
        }

        #endregion
    }

    /// <summary>
    /// Service used to manage a list of items representing some event occurance.
    /// </summary>
    public class TelvarenSystemEventNotificationService : ITelvarenSystemEventNotificationService
    {
        event EventHandler _eventListChanged;
        /// <summary>
        /// Change notifications are posted through this context, not raised on the calling thread.
        /// </summary>
        private readonly System.Threading.MySynchronizationContext _operation;
        private ITelvarenSystemEvent[] _events = new ITelvarenSystemEvent[] { };

        public TelvarenSystemEventNotificationService(System.Threading.MySynchronizationContext context)
        {
            _operation = context;
            // An empty handler means the event is never null, so FireEventListChanged calls it
            // without a check.
            _eventListChanged += delegate { };
        }

        #region ITelvarenSystemEventNotificationService Members

        ITelvarenSystemEvent[] ITelvarenSystemEventNotificationService.CurrentEvents
        {
            get { return _events; }
        }

        event EventHandler ITelvarenSystemEventNotificationService.CurrentEventsChange
        {
            add { _eventListChanged += value; }
            remove { _eventListChanged -= value; }
        }

        /// <summary>
        /// The array is rebuilt and replaced, not changed in place, so readers holding the old
        /// array are unaffected.
        /// </summary>
        void ITelvarenSystemEventNotificationService.AddEvent(ITelvarenSystemEvent newEvent)
        {
            List<ITelvarenSystemEvent> ret = new List<ITelvarenSystemEvent>();
            if (_events.Length > 0)
            {
                // Make sure not to exceed 100 items in the list, so we don't blow our memory
                for (int i = Math.Max(0, _events.Length - 99); i < _events.Length; i++)
                {
                    ret.Add(_events[i]);
                } // for()
            }
            ret.Add(newEvent);
            _events = ret.ToArray();

            FireEventListChanged();
        } // AddEvent()

        void ITelvarenSystemEventNotificationService.Clear(Guid id)
        {
            List<ITelvarenSystemEvent> ret = new List<ITelvarenSystemEvent>();
            ret.AddRange(_events);
            // Only the first event with a matching ID is removed; an unknown ID leaves the list as
            // is but still raises the change event.
            int index = ret.FindIndex(delegate(ITelvarenSystemEvent e) { return e.EventID == id; } );
            if (index >= 0)
                ret.RemoveAt(index);
            _events = ret.ToArray();

            FireEventListChanged();
        }

        void ITelvarenSystemEventNotificationService.ClearAll()
        {
            _events = new ITelvarenSystemEvent[] { };
            FireEventListChanged();
        } // ClearAll()

        private void FireEventListChanged()
        {
            try
            {
                System.Threading.SendOrPostCallback callback = delegate { _eventListChanged(this, EventArgs.Empty); };
                // Post queues the callback and returns, so subscribers run later on the context's
                // thread; only errors from posting are caught here.
                _operation.Post(callback, null);
            }
            catch (Exception ex)
            {
                Cognex.Telvaren.TelvarenApplication.LogCriticalException("TelvarenSystemEventNotifier.FireEventListChanged", ex);
            }
        } // FireEventListChanged()

        #endregion // ITelvarenSystemEventNotificationService Members
    };
}
