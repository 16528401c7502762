/*
 * Keeps one connection monitor per server host and polls each host on its own background thread. A
 * single timer drives OnRefreshTimer, which starts one refresh thread per monitor. Each thread
 * queries server information through SolmetorUserAccessFactory.GetAnyLdapServerInfo and builds a
 * "down" status if the LDAP query fails. It then posts the result to the monitor's Notify through
 * the shared AsyncOperation and records a single connected flag shared by all hosts. When the last
 * running refresh thread finishes, the timer is rescheduled to 120000 ms if that flag is true and
 * 60000 ms if not. Registering a handler while stopped starts the timer, and removing the last
 * monitor stops it.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.UserAccess.Internal;
using System.Threading;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.DirectoryServices.Protocols;
using System.Net.Sockets;

namespace Cognex.InSight.UserAccess
{
  /// <summary>
  /// A static class to monitor the connection to one or more Fenvavel Servers.  Class monitors all FENVAVEL connections regardless
  /// of the number of FenvavelAccess instances.
  /// Use RegisterHandler to register handler instances that will be first in the list of handlers to recieve an event
  /// when the connection shifts.
  ///
  /// Manager:  CommManager
  /// </summary>
  [ComVisible(false)]
  public static class FenvavelConnectionsMonitor
  {
    /// <summary>
    /// Keyed by Uri.Host, so server URIs that differ only in scheme, port or path share one monitor
    /// and one set of handlers.
    /// </summary>
    private static readonly Dictionary<string, FenvavelConnectionMonitor> _monitors = new Dictionary<string, FenvavelConnectionMonitor>();
    /// <summary>
    /// Refresh threads still running, keyed by managed thread id. The timer is only rescheduled
    /// once this is empty.
    /// </summary>
    private static readonly Dictionary<int, Thread> _monitorThreads = new Dictionary<int, Thread>();
    /// <summary>
    /// Null means the monitors are stopped. Started reports exactly this.
    /// </summary>
    private static Timer _refreshTimer = null;
    private static readonly TraceSwitch _switch = new TraceSwitch("ConnectionMonitor", "Trace Level");
    private static readonly int _connectedTimerMilliseconds = 120000;
    private static readonly int _disconnectedTimerMilliseconds = 60000;

    /// <summary>
    /// One flag for all hosts: each refresh overwrites it, so it reflects whichever refresh
    /// finished last.
    /// </summary>
    private static bool _connected = true;
    private static readonly object _connectedLock = new object();

    /// <summary>
    /// Captures the SynchronizationContext current when the class is first used. Notifications and
    /// rescheduling are posted there instead of running on the refresh threads.
    /// </summary>
    private static readonly AsyncOperation _asyncOperation = AsyncOperationManager.CreateOperation(null);

    static FenvavelConnectionsMonitor()
    {
      // Only errors are traced, so the Info and Verbose trace lines below stay silent unless the
      // level is raised later.
      _switch.Level = TraceLevel.Error;
    }

    #region Public Methods

    /// <summary>
    /// Register the Handler instance to monitor the connection to fenvavelServer.
    /// </summary>
    /// <param name="fenvavelServer"></param>
    /// <param name="handler"></param>
    public static void RegisterHandler(Uri fenvavelServer, FenvavelConnectionChange handler, bool notifyNow)
    {
      FenvavelConnectionMonitor monitor = null;
      // The lookup and the Add run under one lock, so callers registering the same new host at once
      // share a single monitor.
      lock (_monitors)
      {
        if (_monitors.ContainsKey(fenvavelServer.Host))
        {
          monitor = _monitors[fenvavelServer.Host];
        }
        else
        {
          lock (_monitors)
          {
            monitor = new FenvavelConnectionMonitor(fenvavelServer);
            _monitors.Add(fenvavelServer.Host, monitor);
          }
        }
      }

      Trace.WriteLineIf(_switch.TraceInfo, string.Format("Register handler {0} for FENVAVEL {1}", handler.GetHashCode(), fenvavelServer.Host));

      // Taken on the same lock a refresh thread holds while querying and posting, so a
      // registration waits for any refresh of that host already in flight.
      lock (monitor)
      {
        monitor.ConnectionChanged += handler;
      }

      // When stopped, notifyNow picks a first tick at 0 ms instead of after 120000 ms. When
      // already running, notifyNow starts a one-off refresh of just this host, so the new handler
      // hears a status without waiting up to a full period.
      if (!Started)
      {
        StartMonitors(notifyNow);
      }
      else if (notifyNow)
      {
        StartRefreshMonitorThread(monitor);
      }
    }

    public static NetworkServerInformation GetServerInfo(Uri fenvavelServer)
    {
      lock (_monitors)
      {
        if (_monitors.ContainsKey(fenvavelServer.Host))
        {
          // Returns the result of Clone rather than the monitor's own instance. Returns null for a
          // host with no monitor.
          return _monitors[fenvavelServer.Host].ServerInfo.Clone() as NetworkServerInformation;
        }
      }
      return null;
    }

    /// <summary>
    /// Looks up by ServerName rather than Uri.Host. Info with no DeviceDirectory or an unknown
    /// server is ignored, and Notify runs on the caller's thread, not through the captured context.
    /// </summary>
    public static void UpdateServerInfo(NetworkServerInformation newInfo)
    {
      if (newInfo.DeviceDirectory != null)
      {
        if (_monitors.ContainsKey(newInfo.ServerName))
        {
          _monitors[newInfo.ServerName].Notify(newInfo);
        }
      }
    }

    /// <summary>
    /// Unregister the handler instance so that it will no longer recieve connection change events.
    /// </summary>
    /// <param name="fenvavelServer"></param>
    /// <param name="handler"></param>
    public static void UnregisterHandler(Uri fenvavelServer, FenvavelConnectionChange handler)
    {
      // An unknown host does nothing. A monitor left without handlers is dropped, and the timer is
      // stopped once no monitors remain.
      if (_monitors.ContainsKey(fenvavelServer.Host))
      {
        _monitors[fenvavelServer.Host].ConnectionChanged -= handler;
        if (!_monitors[fenvavelServer.Host].HasHander)
        {
          lock (_monitors)
          {
            Trace.WriteLineIf(_switch.TraceInfo, string.Format("Unregister handler {0} for FENVAVEL {1}", handler.GetHashCode(), fenvavelServer.Host));
            _monitors.Remove(fenvavelServer.Host);
          }
        }

        if (_monitors.Count == 0)
        {
          StopMonitors();
        }
      }
    }

    #endregion  // "Public Methods"

    #region "Private Methods"

    public static bool Started
    {
      get { return _refreshTimer != null; }
    }

    /// <summary>
    /// Any existing timer is disposed first, so at most one timer exists. The period starts at
    /// 120000 ms and is replaced by RefreshTimerCount after each round of refreshes.
    /// </summary>
    public static void StartMonitors(bool notifyNow = true)
    {
      if (Started)
      {
        StopMonitors();
      }

      _refreshTimer = new Timer(OnRefreshTimer);
      int initialCountdownTimeMsec = notifyNow ? 0 : _connectedTimerMilliseconds;
      _refreshTimer.Change(initialCountdownTimeMsec, _connectedTimerMilliseconds);
    }

    /// <summary>
    /// Clearing the field matters: RefreshTimerCount checks for null, so refresh threads finishing
    /// after a stop do not reschedule.
    /// </summary>
    public static void StopMonitors()
    {
      _refreshTimer.Dispose();
      _refreshTimer = null;
    }

    /// <summary>
    /// Runs one tick on the caller's thread without touching the timer directly. The threads it
    /// starts reschedule the timer when they finish.
    /// </summary>
    public static void Refresh()
    {
      OnRefreshTimer(null);
    }

    public static void Refresh(Uri fenvavelServer)
    {
      // A null URI or a host with no monitor is ignored.
      if (fenvavelServer != null && _monitors.ContainsKey(fenvavelServer.Host))
      {
        FenvavelConnectionMonitor monitor = (FenvavelConnectionMonitor)_monitors[fenvavelServer.Host];
        StartRefreshMonitorThread(monitor);
      }
    }

    /// <summary>
    /// The _monitors lock is held only while threads are started, not while they query their
    /// servers.
    /// </summary>
    private static void OnRefreshTimer(Object state)
    {
      lock (_monitors)
      {
        foreach (FenvavelConnectionMonitor monitor in _monitors.Values)
        {
          StartRefreshMonitorThread(monitor);
        }
      }
    }

    /// <summary>
    /// Background threads do not keep the process alive. The thread is registered before Start so
    /// that its own Remove at the end always finds the entry and the count is never briefly zero
    /// while it runs.
    /// </summary>
    private static void StartRefreshMonitorThread(FenvavelConnectionMonitor monitor)
    {
      Thread t = new Thread(OnRefreshMonitor);
      t.Name = "Refresh_" + monitor.FenvavelServer.Host;
      t.IsBackground = true;
      lock (_monitorThreads)
      {
        _monitorThreads.Add(t.ManagedThreadId, t);
      }

      Trace.WriteLineIf(_switch.TraceVerbose, string.Format("Starting monitor thread for {0} in thread {1}", monitor.FenvavelServer.Host, Thread.CurrentThread.ManagedThreadId));
      t.Start(monitor);
    }

    private static void OnRefreshMonitor(object obj)
    {
      FenvavelConnectionMonitor monitor = obj as FenvavelConnectionMonitor;
      if (monitor == null)
      {
        return;
      }

      Trace.WriteLineIf(_switch.TraceVerbose, string.Format("START refresh monitor {0} in thread {1}", monitor.FenvavelServer.Host, Thread.CurrentThread.ManagedThreadId));

      lock (monitor)
      {
        NetworkServerInformation serverInfo = null;
        try
        {
          serverInfo = SolmetorUserAccessFactory.GetAnyLdapServerInfo(monitor.FenvavelServer, true);
        }
        catch (LdapException ex)
        {
          // Unavailable, server-down and timeout codes are the expected outage cases and are not
          // traced. Every other LDAP error is written out in full.
          if (ex.ErrorCode != LdapError.LDAP_UNAVAILABLE && ex.ErrorCode != LdapError.LDAP_SERVER_DOWN && ex.ErrorCode != LdapError.LDAP_TIMEOUT)
          {
            Trace.WriteLine(ex.Message);
            Trace.WriteLine(string.Format("Error Code: {0}", ex.ErrorCode));
            Trace.WriteLine(ex.ServerErrorMessage);
            Trace.WriteLine(ex.StackTrace);
          }
          bool handled = false;
          // A timeout gets exactly one retry. A second LdapException of any code falls through to
          // the down status below.
          if (ex.ErrorCode == LdapError.LDAP_TIMEOUT)
          {
            try
            {
              serverInfo = SolmetorUserAccessFactory.GetAnyLdapServerInfo(monitor.FenvavelServer, true);
              handled = true;
            }
            catch (LdapException)
            {
              handled = false;
            }
          }
          if (handled == false)
          {
            // could not connect to the server, or the server is not configured
            serverInfo = new NetworkServerInformation() { IsNetworkServerConfigured = true, IsLdapServerUp = false, IsControlServiceUp = false, ServerName = monitor.FenvavelServer.Host,
              ConnectedServerMismatch = false, InSightList = new List<InSightProxy>(),
            DeviceDirectory = new FenvavelDeviceGroup(FenvavelAccess.DeviceDirectoryID, FenvavelAccess.DeviceDirectoryID, null)};
          }
        }

        try
        {
          // Notify is posted to the captured context rather than called here. Any failure to post
          // is logged and rethrown.
          _asyncOperation.Post(monitor.Notify, serverInfo);
        }
        catch (Exception exc)
        {
          Debug.WriteLine(exc.Message);
          Debug.WriteLine(exc.StackTrace);
          throw;
        }

        lock (_connectedLock)
        {
          // Connected only when both the LDAP server and the control service report up. The
          // fallback status above always yields false.
          _connected = serverInfo.IsLdapServerUp && serverInfo.IsControlServiceUp;
        }
      }

      lock (_monitorThreads)
      {
        _monitorThreads.Remove(Thread.CurrentThread.ManagedThreadId);
      }
      // Posted after this thread removed itself, so rescheduling runs on the captured context and
      // sees only the threads still running.
      _asyncOperation.Post(RefreshTimerCount, null);
      Trace.WriteLineIf(_switch.TraceVerbose, string.Format("END refresh monitor {0} in thread {1}", monitor.FenvavelServer.Host, Thread.CurrentThread.ManagedThreadId));

    }

    /// <summary>
    /// With three hosts refreshing, the first two completions usually still see other threads
    /// registered and do nothing. The last one sees zero and sets both due time and period to
    /// 120000 ms if the last result was connected, or to 60000 ms if not. A null timer means the
    /// monitors were stopped, and nothing is rescheduled.
    /// </summary>
    private static void RefreshTimerCount(object obj)
    {
      if (_refreshTimer == null)
      {
        return;
      }
      lock (_monitorThreads)
      {
        if (_monitorThreads.Count == 0)
        {
          lock (_connectedLock)
          {
            int countdownTimeMsec = _connected ? _connectedTimerMilliseconds : _disconnectedTimerMilliseconds;
            _refreshTimer.Change(countdownTimeMsec, countdownTimeMsec);
          }
        }
      }
    }

    #endregion // "Private Methods"
  }
}
