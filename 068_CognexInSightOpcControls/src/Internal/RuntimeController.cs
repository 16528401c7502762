/*
 * Drives a runtime monitoring view for one IOpcServer. The Subject setter, which may run once,
 * applies the stored options, hooks the server's events and loads the server's current
 * configuration into the sensor tree and tag list. Server callbacks that arrive off the UI thread
 * are marshalled to it: tag updates synchronously, other notifications asynchronously. Tag values
 * for the current selection and from updates are cached by fully qualified name, and that cache
 * decides whether writing the selected tag is enabled. Menu actions go online or offline and
 * reload or edit the configuration, while a two-second timer polls the client count alongside the
 * count event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Windows.Forms;

using Cognex.InSight.Sensor;
using Cognex.InSight.Opc.Server;
using ControlResources = Cognex.InSight.Opc.Controls.Resources.OpcControls;
using SharedResources = Cognex.InSight.Opc.Controls.Resources.GlobalResources;

using res = Cognex.InSight.Opc.Controls.Resources.GlobalResources;

namespace Cognex.InSight.Opc.Controls.Internal {

  /// <summary>Handles view updates while monitoring an OpcServer&apos;s operations.</summary>
  public class RuntimeController : MarshalByRefObject {

    /// <summary>
    /// Last client count shown. Both the timer and the count event compare against it, so the view
    /// is updated only when the count changes.
    /// </summary>
    private int _NumberOfConnectedClients;
    private readonly Timer _Timer;
    private bool _Running;
    private bool _ValidConfigLoaded;

    private readonly IRuntimeView _View;
    private readonly ISensorsTreeControl _SensorsTree;
    private readonly IConfiguredTagListControl _ConfiguredTagList;
    private readonly IEventLogControl _EventLog;

    private IOpcServer _Server;
    /// <summary>
    /// Maps fully qualified item names (sensor name, delimiter, tag name) to their latest
    /// OpcItemValue. It is refilled on selection changes and merged into by tag updates.
    /// </summary>
    private readonly Hashtable _CurrentValues = new System.Collections.Hashtable();
    private readonly bool _ShuttingDown = false;
    private OpcServerConfiguration _ServerConfig;
    private const string _SettingsFileName = "OpcServerSettings.txt";
    /// <summary>
    /// Static, so the options read on first access are shared by every controller in the process
    /// and are written back on close.
    /// </summary>
    private static OpcOptions _Options;

    private const string _TraceCategory = "Runtime";
    private static readonly TraceSwitch _Runtime = new TraceSwitch("Runtime", "Trace Level");

    private OpcTagConfig _SelectedTag;
    private OpcInSightConfig _SelectedTagInSight;
    
    internal RuntimeController(IRuntimeView view, ISensorsTreeControl tree, IConfiguredTagListControl tagList, IEventLogControl eventLog) {
      _View = view;
      _EventLog = eventLog;
      _ConfiguredTagList = tagList;
      _ConfiguredTagList.ShowUpdates = true;
      _SensorsTree = tree;
      _SensorsTree.DetectNetworkSensors = false;

      // set view's defaults
      InitializeViewDefaults();

      // create a timer used to display number of OPC clients
      _Timer = new Timer();
      // A Windows Forms timer, so ticks run on the UI thread every 2000 ms.
      _Timer.Interval = 2000;
      _Timer.Enabled = true;
      _Timer.Tick += new EventHandler(timer_Tick);
    }
    
    /// <summary>
    /// A zero initial lease time gives the remoted object an unlimited lifetime, so it stays
    /// reachable until OnDispose disconnects it.
    /// </summary>
    public override object  InitializeLifetimeService() {
      ILease lease = (ILease)base.InitializeLifetimeService();
      if (lease.CurrentState == LeaseState.Initial) {
        lease.InitialLeaseTime = TimeSpan.Zero;
      }
      return lease;
    }

    internal static OpcOptions Options {
      get {
        Trace.WriteLineIf(_Runtime.TraceVerbose, "Get Options", _TraceCategory);
        if (_Options == null) {
          _Options = OpcOptions.Read();
        }
        return _Options;
      }
    }

    /// <summary>
    /// The options are written in both branches, and the method returns false in every case. In the
    /// else branch the view is asked to close unless it is already closing, and the timer is turned
    /// off.
    /// </summary>
    public bool OnClose(bool closing) {
      Trace.WriteLineIf(_Runtime.TraceInfo, "OnClose - "+_ShuttingDown.ToString(), _TraceCategory);
      if (_ShuttingDown) {
        Options.ShowUpdates = _ConfiguredTagList.ShowUpdates;
      } else {
        if (!closing) {
          _View.Close();
        }
        _Timer.Enabled = false;
      }
      Options.Write();
      return false;
    }

    /// <summary>
    /// Needs Subject set first. Removal works with a new delegate because delegates compare equal
    /// by target and method.
    /// </summary>
    public void ClientCounterEnabled(bool enable) {
      if (enable) {
        _Server.NumberOfOpcClientsChanged += new OpcServer.NumberOfOpcClientsChangedHandler(_Server_NumberOfOpcClientsChanged);
      } else {
        _Server.NumberOfOpcClientsChanged -= new OpcServer.NumberOfOpcClientsChangedHandler(_Server_NumberOfOpcClientsChanged);
      }
    }

    public void RuntimeController_TagUpdated(object sender, TagUpdatedEventArgs e)
    {
      // Invoke blocks the raising thread until the UI thread has run this handler.
      if (_ConfiguredTagList.InvokeRequired)
      {
        _ConfiguredTagList.Invoke(new OpcServer.TagUpdatedEventHandler(RuntimeController_TagUpdated), new[] { sender, e });
        return;
      }
      var NewValues = new List<OpcItemValue>();
      foreach (OpcItemValue itemValue in e.ItemValues) {
        Trace.WriteLineIf(_Runtime.TraceVerbose, itemValue.Name, _TraceCategory);
        NewValues.Add(itemValue);
        // Updated values are merged into the cache rather than replacing it, so cached values for
        // other shown tags remain.
        _CurrentValues[itemValue.Name] = itemValue;
      }
      _ConfiguredTagList.UpdateTags(NewValues.ToArray());
    }

    /// <summary>
    /// Unhooks every server handler this class adds, stops and disposes the timer, and disconnects
    /// the object from remoting.
    /// </summary>
    public void OnDispose() {
      Trace.WriteLineIf(_Runtime.TraceInfo, "OnDispose", _TraceCategory);
      EventLogEnabled(false);
      ClientCounterEnabled(false);
      _Timer.Stop();
      _Timer.Dispose();
      if (_Server != null) {
        _Server.TagUpdated -= new OpcServer.TagUpdatedEventHandler(RuntimeController_TagUpdated);
        _Server.StateChanged -= new EventHandler(_Server_StateChanged);
      }
      RemotingServices.Disconnect(this);
    }
    
    public IOpcServer Subject {
      get { return _Server; } 
      set {
        Trace.WriteLineIf(_Runtime.TraceInfo, "Set Subject", _TraceCategory);
        // Assignment happens once: a null value throws ArgumentNullException, and a second server
        // throws InvalidOperationException.
        if (value == null) {
          throw new ArgumentNullException("subject is null");
        }

        if (_Server != null) {
          throw new InvalidOperationException("server has already been assigned");
        }

        _Server = value;
        
        // Options are pushed to the server before events are hooked and the configuration is
        // shown.
        _Server.EventLog.MaximumLogLength = Options.MaximumLogLength;
        _Server.EventLog.StopLogWhenFull = Options.StopLogWhenFull;
        _Server.UpdateRate = Options.UpdateRate;

        _EventLog.Subject = _Server.EventLog;

        // hook up server updates
        _Server.TagUpdated += new OpcServer.TagUpdatedEventHandler(RuntimeController_TagUpdated);
        _Server.StateChanged += new EventHandler(_Server_StateChanged);

        // load default config
        OnConfigFileChange(string.Empty);
        // If the server is already running when attached, the view is switched to the running
        // state.
        if (_Server.State == OpcServerState.Running) {
          Running = true;
        }
      }
    }

    public void OnVisible()
    {
      Trace.WriteLineIf(_Runtime.TraceInfo, "OnVisible", _TraceCategory);
    }

    public bool OnConfigFileChange(string configFileName) {
      Boolean loadFailed = true;
      Trace.WriteLineIf(_Runtime.TraceInfo, "OnConfigFileChange " + configFileName, _TraceCategory);

      try {
        // A running server's configuration, or the current one when no file is named, is taken as
        // it is. A named file is loaded, and its tags applied, only while the server is not
        // running.
        if ((_Server.State == OpcServerState.Running) || (configFileName == String.Empty)) {
          _ServerConfig = _Server.Config;
          loadFailed = _ServerConfig == null;
        } else {
          _ServerConfig = _Server.LoadConfig(configFileName);
          loadFailed = false;
          _Server.LoadTags(_ServerConfig);
        }
      } catch (OpcConfigException e) {
        // FileNotFoundException must be caught before IOException, its base class. Each case shows
        // a status text plus the exception message, and other exceptions propagate.
        _View.ErrorCondition = SharedResources.GetString(StatusDetail.configuration_error) + "\n" + ControlResources.Details + ": " + e.Message;
      } catch (FileNotFoundException e) {
        _View.ErrorCondition = SharedResources.GetString(StatusDetail.configuration_file_cannot_be_found) + "\n" + ControlResources.Details + ": " + e.Message;
      } catch (IOException e) {
        _View.ErrorCondition = SharedResources.GetString(StatusDetail.configuration_file_cannot_be_read) + "\n" + ControlResources.Details + ": " + e.Message;
      }
      // loadFailed stays true after a caught exception or a null server config, and an empty
      // configuration is then substituted so the tree and list still get a subject. If LoadTags
      // throws after LoadConfig succeeded, loadFailed is already false and the loaded config is
      // kept.
      if (loadFailed) {
        _ServerConfig = new OpcServerConfiguration();
      }

      OpcServerState state = _Server.State;
      _ConfiguredTagList.Subject = _ServerConfig;
      _SensorsTree.Subject = _ServerConfig;
      foreach (OpcInSightConfig insightConfig in _ServerConfig.InSightConfigs) {
        _SensorsTree.UpdateNode(insightConfig.Name, _Server.GetSensorState(insightConfig.Name), _Running);
      }
      _View.ConfigEditEnabled = true;
      // Going online needs a successful load with at least one sensor. The return value is true on
      // success.
      _View.OnlineEnabled = loadFailed == false && _ServerConfig.InSightConfigs.Length != 0;
      _View.ServerMode = SharedResources.GetString(state);
      return loadFailed == false;
    }

    internal void LaunchConfigurationEditor(IConfigDialog configDialog, IWin32Window owner)
    {
      Trace.WriteLineIf(_Runtime.TraceInfo, "LaunchConfigurationEditor", _TraceCategory);
      // Exit stays disabled while the editor is open and is re-enabled at the end.
      _View.ExitEnabled = false;
      
      // The dialog edits a clone, so cancelling leaves the current configuration untouched.
      var newConfig = (OpcServerConfiguration)_ServerConfig.Clone();
      configDialog.UseLargeIcons = _View.LargeIconsChecked;
      configDialog.Subject = newConfig;

      StatusDetail statusDetail = StatusDetail.ok;
      bool configLoadedNeedsWrite = false;
      // Each OK writes the edited config to the server's default file. A failed write asks whether
      // to keep editing: Yes shows the dialog again, any other answer leaves the loop. A
      // successful write adopts the config, reloads the tags, refreshes the tree, tag list and
      // mode, then leaves the loop.
      while (configDialog.ShowDialog(owner) == DialogResult.OK) {
        statusDetail = configDialog.Subject.WriteConfig(_Server.DefaultConfigFile);
        if (statusDetail != StatusDetail.configuration_saved) {
          if (_View.GetDecision(ControlResources.ConfigNotSaved+"\n"+ControlResources.ContinueEditingPrompt, ControlResources.ConfigurationError, SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Error) != SolmetorDialogResult.Yes) {
            break;
          }
        } else {
          _ServerConfig = configDialog.Subject;
          _SensorsTree.Subject = _ServerConfig;
          _ConfiguredTagList.Subject = _ServerConfig;
          OpcServerState state = _Server.LoadTags(_ServerConfig);
          foreach (OpcInSightConfig insightConfig in _ServerConfig.InSightConfigs) {
            _SensorsTree.UpdateNode(insightConfig.Name, _Server.GetSensorState(insightConfig.Name), _Running);
          }
          OnSensorSelectionChanged(null, _ConfiguredTagList.ActiveSensor);
          _View.ServerMode = SharedResources.GetString(state);
          configLoadedNeedsWrite = true;
          break;
        }
      }
      OpcServerState st = _Server.State;
      // statusDetail stays ok only when the dialog was cancelled before any OK. Otherwise the last
      // save result, including configuration_saved, goes to the event log.
      if (statusDetail != StatusDetail.ok) {
        _Server.EventLog.AddItem(StatusSource.Server, statusDetail);
      }
      // Going online is allowed in the Ready, InSightNotAvailable and Running states. In any other
      // state a server error reason is logged only after a newly saved config was loaded.
      if (st == OpcServerState.Ready || st == OpcServerState.InSightNotAvailable || st == OpcServerState.Running) {
        _View.OnlineEnabled = true;
      } else {
        _View.OnlineEnabled = false;
        if (configLoadedNeedsWrite && _Server.ErrorReason != StatusDetail.ok) {
          _Server.EventLog.AddItem(StatusSource.Application, _Server.ErrorReason);
        }
      }
      _View.ExitEnabled = true;
    }

    public void OnRunning() {
      Trace.WriteLineIf(_Runtime.TraceInfo, "OnRunning", _TraceCategory);
      // Running is set before connecting, so editing, exit and refresh are disabled during the
      // connect. It is reverted if the server does not reach Running.
      Running = true;
      OpcServerState state = _Server.ConnectToInSights();
      _View.ServerMode = SharedResources.GetString(state);
      if (state != OpcServerState.Running) {
        Running = false;
      }
    }

    public void OnOffline() {
      Trace.WriteLineIf(_Runtime.TraceInfo, "OnOffline", _TraceCategory);
      Running = false;
      _Server.DisconnectInSights();
      _View.ServerMode = SharedResources.GetString(_Server.State);
    }

    public void OnReloadConfiguration() {
      OnConfigFileChange(_Server.DefaultConfigFile);
    }

    public void EventLogEnabled(bool enabled) {
      _EventLogEnabled = enabled;
      if (enabled) {
        _Server.ServerToInSightStateChanged +=
        new OpcServer.ServerToInSightStateChangedEventHandler(serverToInSightStateChanged_ConnectionStateChanged);
      } else {
        _Server.ServerToInSightStateChanged -=
        new OpcServer.ServerToInSightStateChangedEventHandler(serverToInSightStateChanged_ConnectionStateChanged);
      }
    }

    public void OnSensorSelectionChanged(SolmetorHost host, OpcInSightConfig insight) {
      Boolean updateTagList = true;
      Trace.WriteLineIf(_Runtime.TraceVerbose, "OnSensorSelectionChanged", _TraceCategory);
      // Reselecting the active sensor skips ShowSelectedSensorsTags but still re-fetches its
      // values.
      if (insight !=null && insight.Equals(_ConfiguredTagList.ActiveSensor)) {
        updateTagList = false;
      }
      _ConfiguredTagList.ActiveSensor = insight;

      ArrayList arrayList = new ArrayList();
      // With nothing selected, every tag of every sensor is requested. A host without a sensor
      // clears the list and requests an empty name array. A selected sensor requests only its own
      // tags; for example, sensor Cam1 and tag Exposure give Cam1, the delimiter, then Exposure.
      if (host == null && insight == null) {
        SensorError = _Running ? ControlResources.RunSelectMessage : string.Empty;
        _ConfiguredTagList.ShowAllTags();
        foreach (OpcInSightConfig config in _ServerConfig.InSightConfigs) {
          foreach (OpcTagConfig tagConfig in config.Tags) {
            arrayList.Add(config.Name + OpcTag.TagDelimiter + tagConfig.Name);
          }
        }
      } else if (host != null && insight == null) {
        _ConfiguredTagList.Clear();
      } else {
        OpcHost opcHost = host as OpcHost;
        SensorError = (opcHost != null) ? opcHost.HoverText : string.Empty;
        if (updateTagList) {
          _ConfiguredTagList.ShowSelectedSensorsTags();
        }

        foreach (OpcTagConfig tagConfig in insight.Tags) {
          arrayList.Add(insight.Name + OpcTag.TagDelimiter + tagConfig.Name);
        }
      }
      OpcItemValue[] items = _Server.GetTagItems((string[])arrayList.ToArray(typeof(string)));
      // The cache is replaced by the fetched values. Null entries are passed to the list but not
      // cached.
      _CurrentValues.Clear();
      _ConfiguredTagList.UpdateTags(items);
      foreach (OpcItemValue value in items) {
        if (value != null) {
          _CurrentValues[value.Name] = value;
        }
      }
    }

    public void OnTagSelectionChanged(String tagName) {
      _SelectedTag = null;
      _SelectedTagInSight = null;
      if (tagName != null) {
        var config = Subject.Config;
        int sensorNameIndex = tagName.IndexOf(OpcTag.TagDelimiter);
        // A sensor name may hold the delimiter itself, so later delimiters are tried until one
        // ends a configured sensor's name.
        while (sensorNameIndex > 0 && config[tagName.Substring(0, sensorNameIndex)] == null)
          sensorNameIndex = tagName.IndexOf(OpcTag.TagDelimiter, sensorNameIndex + 1);
        // Writing d for the delimiter, take AdBdC where only AdB is configured: A fails, AdB
        // matches, and the tag looked up is C. When nothing matches, IndexOf ends at -1 and no tag
        // is selected.
        if (sensorNameIndex > 0) {
          _SelectedTagInSight = config[tagName.Substring(0, sensorNameIndex)];
          if (_SelectedTagInSight != null) {
            _SelectedTag = _SelectedTagInSight[tagName.Substring(sensorNameIndex + 1)];
          }
        }
      }
      UpdateWriteTagEnable();
    }

    private void UpdateWriteTagEnable() {
      String fullyQualifiedName = null;

      if (_SelectedTag != null && _SelectedTagInSight != null) {
        fullyQualifiedName = _SelectedTagInSight.Name + OpcTag.TagDelimiter + _SelectedTag.Name;
      }

      // Writing needs a selected tag that is not read-only, a running server and a cached value
      // under the tag's full name.
      _View.WriteTagDataEnabled = _SelectedTag != null &&
                                  _SelectedTag.Access != OpcAccessRights.Read &&
                                  Subject.State == OpcServerState.Running &&
                                  fullyQualifiedName != null &&
                                  GetTagValue(fullyQualifiedName) != null;
    }

    public OpcTagConfig SelectedTag {
      get {
        return _SelectedTag;
      }
    }

    public OpcInSightConfig SelectedTagInSight {
      get {
        return _SelectedTagInSight;
      }
    }

    public OpcItemValue GetTagValue(String itemName) {
      return _CurrentValues[itemName] as OpcItemValue;
    }

    private String SensorError {
      set { _View.SensorError = value; }
    }

    public void serverToInSightStateChanged_ConnectionStateChanged(Object sender, ServerToInSightStateChangedEventArgs e)
    {
      if (_SensorsTree.InvokeRequired)
      {
        // BeginInvoke queues the update without blocking the server's thread, unlike the
        // tag-update handler.
        _SensorsTree.BeginInvoke(new OpcServer.ServerToInSightStateChangedEventHandler(serverToInSightStateChanged_ConnectionStateChanged), new[] { sender, e });
        return;
      }
      Trace.WriteLineIf(_Runtime.TraceInfo, "ConnectionStateChanged:" + e.ClientName + " " + e.State.ToString(), _TraceCategory);
      _SensorsTree.UpdateNode(e.ClientName, e.State, _Running);
    }

    #region private members
    private bool ValidConfigLoaded {
      set {
        _ValidConfigLoaded = value;
        _View.ConfigEditEnabled = true;
        _View.OnlineEnabled = value;
      }
      get {
        return _ValidConfigLoaded;
      }
    }

    /// <summary>
    /// While running, configuration editing, exit and refresh are disabled. The write-tag state is
    /// re-evaluated because it depends on the server state.
    /// </summary>
    private bool Running {
      set {
        _Running = value;
        _View.RunningChecked = value;
        _View.SuspendedChecked = !value;
        _View.ConfigEditEnabled = !value;
        _View.ExitEnabled = !value;
        _View.RefreshEnabled = !value;
        UpdateWriteTagEnable();
      }
      get {
        return _Running;
      }
    }

    private void InitializeViewDefaults()
    {
      // Editing and going online stay disabled until a configuration is loaded, and the mode shows
      // Ready.
      _View.ConfigEditEnabled = false; 
      _View.ExitEnabled = true;
      _View.SuspendedChecked = true;
      _View.RunningChecked = false;
      _View.OnlineEnabled = false; 
      _View.RefreshEnabled = true;
      _View.ServerMode = SharedResources.GetString(OpcServerState.Ready);
    }

    private bool _EventLogEnabled;
    public void _Server_NumberOfOpcClientsChanged(object sender, NumberOfOpcClientsChangedEventArgs e)
    {
      if (_View.InvokeRequired)
      {
        _View.BeginInvoke(new OpcServer.NumberOfOpcClientsChangedHandler(_Server_NumberOfOpcClientsChanged), new object[] { sender, e });
        return;
      }
      Trace.WriteLineIf(_Runtime.TraceVerbose, "_Server_NumberOfOpcClientsChanged " + e.NumberClients.ToString(), _TraceCategory);
      if (e.NumberClients != _NumberOfConnectedClients)
      {
        _NumberOfConnectedClients = e.NumberClients;
        _View.NumberOfConnectedClients = e.NumberClients;
      }
    }

    public void _Server_StateChanged(object sender, EventArgs e)
    {
      if (_View.InvokeRequired)
      {
        _View.BeginInvoke(new EventHandler(_Server_StateChanged), new object[] { sender, e });
        return;
      }
      OpcServerState serverState = _Server.State;
      var serverIsRunning = (serverState == OpcServerState.Running);
      // Running is set again only on a real change. The selection is then refreshed so the shown
      // values are re-fetched for the new state.
      if (serverIsRunning != Running)
      {
        Running = serverIsRunning;
      }
      OnSensorSelectionChanged(null, _ConfiguredTagList.ActiveSensor);
    }

    private void timer_Tick(Object sender, EventArgs e)
    {
      // Polls the count alongside the count event, and updates the view only when the count
      // differs from the last one shown.
      if ((_Server != null) && (_Server.NumberOfConnectedOpcClients != _NumberOfConnectedClients))
      {
        _NumberOfConnectedClients = _Server.NumberOfConnectedOpcClients;
        _View.NumberOfConnectedClients = _Server.NumberOfConnectedOpcClients;
      }
    }
    #endregion
  }
}
