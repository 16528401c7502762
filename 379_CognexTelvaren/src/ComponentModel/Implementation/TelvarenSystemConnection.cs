/*
 * Manages one named connection to a system through the application's system manager, tracking a
 * connection state, a status message and timers, and raising a change event for each. BeginConnect
 * gets an asynchronous connect method from the manager. Its completion handler either installs the
 * returned system or moves to Waiting or Disconnected, depending on AutoReconnect. The
 * ConnectedSystem setter owns the attached system: it unhooks and disposes the previous one and
 * hooks state, disposal and alert-list events on the new one, which feed
 * ConnectedSystemStateChanged and StatusIconChanged. Once Dispose sets the Disposed state, the
 * guarded paths leave the connection state alone.
 */
using System;
using System.Collections.Generic;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Core;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
  using Strings = Cognex.Telvaren.Core.Strings;
  /// <summary>
  /// An object to handle the connection to a SOLMETOR system
  /// </summary>
  public class TelvarenSystemConnection : TelvarenNamedItem, ITelvarenSystemConnection, IDisposable
  {
    private TelvarenReferenceHandle<ITelvarenSystemManager> _systemManager;
    private ITelvarenAsyncMethod _connectingMethod;
    private ITelvarenSystem _connectedSystem;
    private string _statusMessage;
    private TelvarenSystemState _systemLastState;
    /// <summary>
    /// Exception reported by the last finished connect attempt; it is null after a success and is
    /// not reset by Disconnect.
    /// </summary>
    private Exception _connectionException;

    public bool AutoReconnect
    {
      get { return _autoReconnect; }
      set { _autoReconnect = value; }
    }


    /// <summary>
    /// Determines how long we have been disconnected in milliseconds
    /// </summary>
    public int DisconnectedTime
    {
      get
      {
        // Zero while connected or disposed. In any other state it measures from the last recorded
        // disconnect, which before any disconnect is the field's default tick value of zero.
        if (ConnectionState == TelvarenConnectionState.Connected ||
          ConnectionState == TelvarenConnectionState.Disposed)
          return 0;
        return (int)TelvarenPerformanceCounter.ElapsedMilliseconds(_disconnectedTicks, TelvarenPerformanceCounter.GetTicks());
      }
    }

    /// <summary>
    /// Determines how long we have been connecting in milliseconds
    /// </summary>
    public int ConnectingTime
    {
      get
      {
        // _connectingTicks is stamped in BeginConnect just before the connect method is requested,
        // so this counts from the start of the current attempt.
        if (ConnectionState != TelvarenConnectionState.Connecting)
          return 0;
        return (int)TelvarenPerformanceCounter.ElapsedMilliseconds(_connectingTicks, TelvarenPerformanceCounter.GetTicks());
      }
    }

    private readonly ITelvarenConnectionParameters _parameters;
    private TelvarenConnectionState _connectionState = TelvarenConnectionState.Disconnected;

    public TelvarenConnectionState ConnectionState
    {
      get { return _connectionState; }
      private set
      {
        // ConnectionStateChanged is raised only on an actual change, so assigning the current
        // state again is silent.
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
      // Asks the system manager whether these parameters can reach a system of the same service
      // type that BeginConnect requests; always false once disposed.
      get { return !IsDisposed && _systemManager.Get().CanConnect(_parameters, typeof(ITelvarenSystem)); }
    }

    private string _detailViewName;
    private bool _autoReconnect = true;
    private long _connectingTicks;
    private long _disconnectedTicks;

    public string DetailViewName
    {
      get { return _detailViewName; }
      set { _detailViewName = value; }
    }
    public bool IsDisposed
    {
      get { return ConnectionState == TelvarenConnectionState.Disposed; }
    }
    public event EventHandler ConnectionStateChanged;

    /// <summary>
    /// Creates a system connection wrapper that determines how an application communicates with a SOLMETOR system.
    /// </summary>
    /// <param name="name">The item's name</param>
    /// <param name="address">The connection address</param>
    public TelvarenSystemConnection(ITelvarenNamedItem name, string address)
      : base(name)
    {
      // The username starts null and the password empty; BeginConnect overwrites both before each
      // attempt.
      _parameters = new TelvarenConnectionParameters(address, null, "");
      _systemManager.Attach(TelvarenApplication.GetSystemManager());
      ConnectionState = TelvarenConnectionState.Disconnected;
      StatusMessage = Strings.NotConnected;
    }

    /// <summary>
    /// Creates a system connection wrapper that determines how an application communicates with a SOLMETOR system.
    /// </summary>
    /// <param name="name">The item's name</param>
    /// <param name="connectionParameters">The connection parameters</param>
    public TelvarenSystemConnection(ITelvarenNamedItem name, ITelvarenConnectionParameters connectionParameters)
      : base(name)
    {
      _parameters = connectionParameters;
     _systemManager.Attach(TelvarenApplication.GetSystemManager());
      ConnectionState = TelvarenConnectionState.Disconnected;
      StatusMessage = Strings.NotConnected;
    }

    /// <summary>
    /// Dispose the connection, disconnecting it if necessary
    /// </summary>
    public void Dispose()
    {
      // The state is set to Disposed first, so Disconnect skips its Disconnected transition and
      // the completion and system-disposed handlers, which check IsDisposed, ignore late
      // callbacks. Disconnect still clears ConnectedSystem, which disposes any attached system.
      ConnectionState = TelvarenConnectionState.Disposed;
      Disconnect();
      _systemManager.Set(null);
    }

    public void Disconnect()
    {
      // Any pending attempt is asked to abort; _connectingMethod itself is cleared only by the
      // completion handler.
      if (_connectingMethod != null)
      {
        _connectingMethod.Abort();
      }
      ConnectedSystem = null;
      // Only a Connected connection records the disconnect time and moves to Disconnected; in
      // other states the state is left as it is, though the system is dropped either way.
      if (!IsDisposed && ConnectionState == TelvarenConnectionState.Connected)
      {
        _disconnectedTicks = TelvarenPerformanceCounter.GetTicks();
        StatusMessage = Strings.NotConnected;
        ConnectionState = TelvarenConnectionState.Disconnected;
      }
    }

    public void ShowConnectingTo()
    {
      StatusMessage = String.Format(Strings.ConnectingTo, DisplayName);
    }

    public void BeginConnect(string userName, string password)
    {
      if (!IsDisposed)
      {
        // Disconnect first aborts any earlier attempt and releases the current system, so at most
        // one system is attached at a time.
        Disconnect();

        TelvarenTrace.TraceInformation("Connecting to " + DisplayName + " at " +_parameters.Address);

        _parameters.Username = userName;
        _parameters.Password = password;
        // The force flag is added only for TelvarenConnectionParameters. The completion handler
        // removes it and resets ForceConnection, so it applies to a single attempt.
        if (this.ForceConnection && (_parameters is TelvarenConnectionParameters) )
        {
          (_parameters as TelvarenConnectionParameters).URL.Parameters.Add("force", "true");
        }

        ConnectionState = TelvarenConnectionState.Connecting;
        _connectingTicks = TelvarenPerformanceCounter.GetTicks();
        _connectingMethod = _systemManager.Get().BeginConnect(_parameters, typeof(ITelvarenSystem));
        // The handler is attached before Start because a method such as TelvarenSynchronousConnect
        // raises Completed inside Start, and subscribing afterwards would miss the result. In that
        // case the handler runs before Start returns, so the status from ShowConnectingTo is
        // already overwritten and _connectingMethod is null again.
        _connectingMethod.Completed += new TelvarenCompletedEventHandler(ConnectingMethod_Completed);
        ShowConnectingTo();
        _connectingMethod.Start();
      }
    }

    private void ConnectingMethod_Completed(object sender, TelvarenCompletedEventArgs e)
    {
      // Detaching before disposal means the finished method can no longer call back into this
      // connection, and a later BeginConnect starts from a null _connectingMethod.
      _connectingMethod.Completed -= new TelvarenCompletedEventHandler(ConnectingMethod_Completed);
      if (_connectingMethod is IDisposable)
      {
        (_connectingMethod as IDisposable).Dispose();
      }
      _connectingMethod = null;
      _connectionException = e.Exception;
      if (!IsDisposed)
      {
        TelvarenConnectionParameters parameters = _parameters as TelvarenConnectionParameters;
        if ( parameters != null && parameters.URL.Parameters.ContainsKey("force") )
        {
          parameters.URL.Parameters.Remove("force");
          this.ForceConnection = false;
        }

        // A non-null result means success. The setter may clear it again at once if that system is
        // already disposed, which is why the inner null check is needed.
        if (e.Result != null)
        {
          ConnectedSystem = (ITelvarenSystem)e.Result;

          if (ConnectedSystem != null)
          {
            StatusMessage = Strings.Connected;
            ConnectionState = TelvarenConnectionState.Connected;
          }
        }
        else
        {
          // Failure restarts the disconnected timer and shows the error text from the event
          // arguments.
          _disconnectedTicks = TelvarenPerformanceCounter.GetTicks();
          ConnectionState = _autoReconnect ? TelvarenConnectionState.Waiting : TelvarenConnectionState.Disconnected;
          StatusMessage = e.ErrorMessage;
        }
      }
      else
      {
        // No one owns a system that arrives after this connection was disposed, so it is disposed
        // here.
        if (e.Result != null)
        {
          ((ITelvarenSystem)e.Result).Dispose();
        }
      }
    }

    /// <summary>
    /// Runs when the attached system disposes itself, clearing it and moving to Waiting or
    /// Disconnected according to AutoReconnect.
    /// </summary>
    private void ConnectedSystem_Disposed(object sender, EventArgs e)
    {
      if (!IsDisposed)
      {
        _disconnectedTicks = TelvarenPerformanceCounter.GetTicks();
        ConnectedSystem = null;
        StatusMessage = Strings.NotConnected;
        ConnectionState = _autoReconnect ? TelvarenConnectionState.Waiting : TelvarenConnectionState.Disconnected;
      }
    }

    public ITelvarenSystem ConnectedSystem
    {
      get { return _connectedSystem; }
      private set
      {
        if (_connectedSystem != value)
        {
          ITelvarenSystem oldconnectedSystem = _connectedSystem;
          _connectedSystem = value;

          // Handlers are removed and the old system is disposed only if it is not already
          // disposed, so clearing or replacing the property ends the previous system.
          if ((oldconnectedSystem != null) && !oldconnectedSystem.IsDisposed)
          {
            ITelvarenSystemEventNotificationService nfy = oldconnectedSystem.GetService(typeof(ITelvarenSystemEventNotificationService)) as ITelvarenSystemEventNotificationService;
            if (nfy != null)
            {
              nfy.CurrentEventsChange -= new EventHandler(OnConnectedSystemEventListChanged);
            }

            oldconnectedSystem.SystemStateChanged -= new EventHandler(OnConnectedSystemStateChanged);
            oldconnectedSystem.Disposed -= new EventHandler(ConnectedSystem_Disposed);
            oldconnectedSystem.Dispose();
          }

          if (_connectedSystem != null)
          {
            _connectedSystem.SystemDisplayName = DisplayName;
            _connectedSystem.SystemStateChanged += new EventHandler(OnConnectedSystemStateChanged);
            _connectedSystem.Disposed += new EventHandler(ConnectedSystem_Disposed);

            ITelvarenSystemEventNotificationService nfy = _connectedSystem.GetService(typeof(ITelvarenSystemEventNotificationService)) as ITelvarenSystemEventNotificationService;
            if (nfy != null)
            {
              nfy.CurrentEventsChange += new EventHandler(OnConnectedSystemEventListChanged);
            }

            // An already disposed system goes straight to the disposal handler, which sets the
            // property to null. The early return skips ConnectedSystemChanged for the dead system,
            // and the nested null assignment raises it instead.
            if (_connectedSystem.IsDisposed)
            {
              ConnectedSystem_Disposed(_connectedSystem, EventArgs.Empty);
              return;
            }
          }

          if (ConnectedSystemChanged != null)
            ConnectedSystemChanged(this, EventArgs.Empty);
        }
      }
    }
    public event EventHandler ConnectedSystemChanged;

    /// <summary>
    /// The currect status of the system connection
    /// </summary>
    public string StatusMessage
    {
      get { return _statusMessage; }
      private set
      {
        if (_statusMessage != value)
        {
          _statusMessage = value;
          if (StatusMessageChanged != null)
            StatusMessageChanged(this, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// The last exception caught during connection
    /// </summary>
    public Exception ConnectionException
    {
      get { return _connectionException; }
    }

    /// <summary>
    /// Clears every alert on the connected system's notification service when it has one; it reads
    /// _connectedSystem directly, so call it only while a system is attached.
    /// </summary>
    public void ClearAlerts()
    {
      ITelvarenSystemEventNotificationService nfy = _connectedSystem.GetService(typeof(ITelvarenSystemEventNotificationService)) as ITelvarenSystemEventNotificationService;
      if (nfy != null)
      {
        nfy.ClearAll();
      }
    }

    /// <summary>
    /// True only when a system is attached, it exposes a notification service, and that service
    /// reports at least one current event.
    /// </summary>
    public bool HasActiveEvent
    {
      get
      {
        if (_connectedSystem == null)
          return false;
        ITelvarenSystemEventNotificationService nfy = _connectedSystem.GetService(typeof(ITelvarenSystemEventNotificationService)) as ITelvarenSystemEventNotificationService;
        return nfy != null &&
          nfy.CurrentEvents != null &&
          nfy.CurrentEvents.Length != 0;
      }
    }

    public event EventHandler StatusIconChanged;

    /// <summary>
    /// The service's sender and arguments are forwarded unchanged, so StatusIconChanged handlers
    /// see the notification service, not this connection, as sender.
    /// </summary>
    private void OnConnectedSystemEventListChanged(object sender, EventArgs e)
    {
      if (StatusIconChanged != null)
      {
        StatusIconChanged(sender, e);
      }
    }

    public event EventHandler StatusMessageChanged;

    private void OnConnectedSystemStateChanged(object sender, EventArgs e)
    {
      if (_connectedSystem != null)
      {
        // XOR of the previous and new state leaves the changed bits, and AND with ~88 drops the
        // bits set in 88, so a change only in those bits counts as no change. When relevant bits
        // differ but nobody subscribes to ConnectedSystemStateChanged, the else branch still
        // refreshes the status icon.
        TelvarenSystemState state = _connectedSystem.SystemState;
        // Check if any of the relevant status bits have changed; some status
        // bits are filtered out. If so, send the connection state changed event.
        if (((int)(state ^ _systemLastState) & ~88) != 0 && ConnectedSystemStateChanged != null)
        {
          ConnectedSystemStateChanged(sender, new TelvarenConnectedSystemStateChangedEventArgs(_systemLastState, state));
        }
        else
        {
          // Refresh status icon since alert status may have changed
          OnConnectedSystemEventListChanged(sender, e);
        }
        // Stored on every call, including filtered changes, so the next comparison is against the
        // latest state rather than the last reported one.
        _systemLastState = state;
      }
    }

    public event TelvarenConnectedSystemStateChangedEventHandler ConnectedSystemStateChanged;

    /// <summary>
    /// Read by BeginConnect and reset to false by the completion handler once the force parameter
    /// has been removed.
    /// </summary>
    public bool ForceConnection { get; set; }
  }
}
