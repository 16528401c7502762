/*
 * Watches a Windows service on the local machine by polling its status on a timer, and keeps a
 * remoting connection to the OPC server open while the service reports Running. Each detected
 * status change, and each server state change, is raised as StatusChanged, marshalled through the
 * supplied invoker when the caller is on another thread. Start, Stop and the StartupMode setter do
 * not control the service directly; they launch a helper executable from the application folder
 * with a command-line switch and wait for it to exit. StartupMode reads the service's Start value
 * from the registry, and Dispose unhooks the timer and server and releases the controller and
 * client.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Timers;
using System.Windows.Forms;
using System.ServiceProcess;
using Microsoft.Win32;
using Cognex.InSight.Opc.Server;
using Cognex.InSight.Opc.Server.Remoting;
using Cognex.InSight.Opc.Controls.Resources;

namespace Cognex.InSight.Opc.Controls
{
  public class OpcServiceMonitor : MarshalByRefObject, IDisposable
  {
    #region Construction and Destruction

    /// <summary>
    /// Creates a monitor to monitor the OPC Server service on the local machine.
    /// </summary>
    /// <param name="invoker">
    /// The object to use to marshall event calls to a thread that is safe for GUI calls.
    /// </param>
    public OpcServiceMonitor(ISynchronizeInvoke invoker)
    {
      Debug.Assert(invoker != null);
      _Invoker = invoker;

      // Every installed service is scanned; if none matches, _Service stays null, no timer is
      // created and Exists reports false.
      foreach (ServiceController service in ServiceController.GetServices())
      {
        if (service.ServiceName == SERVICE_NAME)
        {
          _Service = service;
        }
      }

      // Stopped is the baseline for the first comparison. No handler can be attached during
      // construction, so _FirstUpdate stays set and the first tick after a handler is attached
      // raises the event even if the status is unchanged.
      _Status = ServiceControllerStatus.Stopped;
      if (_Service != null)
      {
        CheckStatusChanged();
        // MaxValue lets every tick through the check in _Timer_Elapsed until Dispose sets it to
        // the current time.
        _StopTime = DateTime.MaxValue;

        _Timer = new System.Timers.Timer(POLLING_INTERVAL);
        _Timer.Elapsed += _Timer_Elapsed;
        _Timer.Enabled = true;
      }
    }

    /// <summary>
    /// Destroys the object releasing any resources it is consuming.
    /// </summary>
    public void Dispose()
    {
      if (_Timer != null)
      {
        // Ticks whose signal time is at or after this moment are ignored by _Timer_Elapsed, which
        // covers callbacks already queued on pool threads.
        _StopTime = DateTime.Now;
        _Timer.Elapsed -= _Timer_Elapsed;
        _Timer.Dispose();
        _Timer = null;
      }

      if (_Service != null)
      {
        _Service.Dispose();
        _Service = null;
      }

      if (_Server != null)
      {
        _Server.StateChanged -= _Server_StateChanged;
        _Server = null;
      }

      if (_ServerClient != null)
      {
        _ServerClient.Dispose();
        _ServerClient = null;
      }
    }

    #endregion

    #region Events

    /// <summary>
    /// Occurs when the status of the service is known.
    /// </summary>
    public event EventHandler StatusChanged;

    
    /// <summary>
    /// Runs on a thread-pool thread every POLLING_INTERVAL milliseconds.
    /// </summary>
    private void _Timer_Elapsed(object sender, ElapsedEventArgs e)
    {
      if (e.SignalTime < _StopTime)
      {
        CheckStatusChanged();
      }
    }
    
    
    private void CheckStatusChanged()
    {
      // The lock serialises the constructor's check and overlapping ticks, since a new tick can
      // fire before the previous one finishes.
      lock (this)
      {
        try
        {

          // ServiceController caches Status, so without Refresh the poll would keep seeing the old
          // value.
          _Service.Refresh();
          ServiceControllerStatus new_status = _Service.Status;

          if (new_status != _Status || _FirstUpdate)
          {
            _Status = new_status;

            if (_Status == ServiceControllerStatus.Running)
            {
              // The connection is made once per Running period; if it throws, both fields are
              // reset and a later status change or first update retries.
              if (_Server == null)
              {
                try
                {
                  _ServerClient = new OpcServerClient();
                  _Server = _ServerClient.ConnectToServer();
                  _Server.StateChanged += _Server_StateChanged;
                }
                catch (Exception)
                {
                  _Server = null;
                  if (_ServerClient != null)
                  {
                    _ServerClient.Dispose();
                    _ServerClient = null;
                  }
                }
              }
            }
            else if (_Server != null)
            {
              // Leaving Running drops the server reference and disposes the client, so ServerState
              // falls back to OpcFailed.
              _Server = null;
              _ServerClient.Dispose();
              _ServerClient = null;
            }


            if (StatusChanged != null)
            {
              _FirstUpdate = false;
              if (_Invoker != null && _Invoker.InvokeRequired)
              {
                // Invoke is synchronous, so the poll holds the lock until the GUI thread has run
                // the handlers; handlers receive null event args.
                _Invoker.Invoke(StatusChanged, new object[] { this, null });
              }
              else
              {
                StatusChanged(this, null);
              }
            }
          }
        }
        catch (Win32Exception)
        {
          // The service was uninstalled.
          Dispose();
        }
      }
    }
    
    
    /// <summary>
    /// Raised by the remote server; it uses BeginInvoke, so the server's callback does not wait for
    /// the GUI thread.
    /// </summary>
    public void _Server_StateChanged(object sender, EventArgs e)
    {
      if (StatusChanged != null)
      {
        if (_Invoker != null && _Invoker.InvokeRequired)
        {
          _Invoker.BeginInvoke(StatusChanged, new object[] { this, null });
        }
        else
        {
          StatusChanged(this, null);
        }
      }
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Whether the OPC Server service is installed.
    /// </summary>
    public bool Exists { get { return _Service != null; } }

    /// <summary>
    /// The current status of the OPC Server service.
    /// </summary>
    public ServiceControllerStatus Status { get { return _Status; } }

    /// <summary>
    /// The current state of the OPC Server.
    /// </summary>
    public OpcServerState ServerState { get { return _Server == null ? OpcServerState.OpcFailed : _Server.State; } }

    /// <summary>
    /// Returns the Server. Null if not connected.
    /// </summary>
    public OpcServer Server { get { return _Server; } }

    /// <summary>
    /// Starts the service.
    /// </summary>
    public void Start()
    {
      // check if the service is disabled.
      if (StartupMode == ServiceStartMode.Disabled)
      {
        // Disabled also covers a missing registry key or an unrecognised Start value, as the
        // StartupMode getter maps them.
        throw new ApplicationException(OpcControls.OpcServiceIsDisabled);
      }

      // Callers should check Exists first, since _Service is null when the service is not
      // installed; the status read here is the value cached at the last refresh.
      if (_Service.Status == ServiceControllerStatus.Stopped)
      {
        RunOpcServiceCommand("/startservice");
      }
    }

    /// <summary>
    /// Stops the service.
    /// </summary>
    public void Stop()
    {
      if (_Service.Status == ServiceControllerStatus.Running)
      {
        RunOpcServiceCommand("/stopservice");
      }
    }
    
    /// <summary>
    /// Gets or sets the startup mode for the service.
    /// </summary>
    public static ServiceStartMode StartupMode
    {
      get
      {
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(
          @"SYSTEM\CurrentControlSet\Services\Cognex.InSight.OpcServer"))
        {
        if (key == null)
        {
          return ServiceStartMode.Disabled;
        }

        // A missing value defaults to 0. For example, 3 yields Manual, while 0 or any value other
        // than 2 or 3 yields Disabled.
        switch ((int)key.GetValue("Start", 0))
        {
          case 2: { return ServiceStartMode.Automatic; }
          case 3: { return ServiceStartMode.Manual; }
        }

        return ServiceStartMode.Disabled;
        }
      }

      set
      {
        // Comparing with the registry first means an unchanged mode launches no process.
        if (StartupMode != value)
        {
          switch (value)
          {
            case ServiceStartMode.Automatic:
            {
              RunOpcServiceCommand("/startupmode automatic");
              break;
            }

            case ServiceStartMode.Manual:
            {
              RunOpcServiceCommand("/startupmode manual");
              break;
            }

            case ServiceStartMode.Disabled:
            {
              RunOpcServiceCommand("/startupmode disabled");
              break;
            }
          }
        }
      }
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Blocks until the helper exits and returns true only for exit code 0; the executable must sit
    /// in the same folder as the running application.
    /// </summary>
    private static bool RunOpcServiceCommand(string command)
    {
      string path = Path.Combine(Application.StartupPath, "OpcInSightService.exe");

      ProcessStartInfo psInfo = new ProcessStartInfo();
      psInfo.FileName = path;
      psInfo.Arguments = command;
      psInfo.CreateNoWindow = true;
      psInfo.UseShellExecute = true;

      using (Process process = Process.Start(psInfo))
      {
        process.WaitForExit();

        return process.ExitCode == 0;
      }
    }
    #endregion

    #region Private Members

    private const string SERVICE_NAME = "Cognex.InSight.OpcServer";
    /// <summary>
    /// Milliseconds, as System.Timers.Timer expects.
    /// </summary>
    private const double POLLING_INTERVAL = 2000;

    private ServiceController _Service;
    private readonly ISynchronizeInvoke _Invoker;
    private ServiceControllerStatus _Status;
    private System.Timers.Timer _Timer;
    private DateTime _StopTime;
    /// <summary>
    /// Cleared only once a StatusChanged handler has been called from the poll.
    /// </summary>
    private bool _FirstUpdate = true;
    private OpcServerClient _ServerClient;
    private OpcServer _Server;
    #endregion
  }
}
