using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Cognex.Configuration;
using Cognex.InSight.Net;
using Cognex.InSight.Sensor;

namespace Cognex.Explorer.InSight
{
  /// <summary>
  /// The explorer's In-Sight plug-in: it puts the In-Sight sensors of the network (and the local
  /// emulator) into the explorer's tree through its enumerator, and starts, stops and waits for the
  /// local emulator process.
  /// </summary>
  public partial class SolmetorInSightPlugin : ISolmetorExplorerPlugin
  {
    /// <summary>
    /// The port the In-Sight native protocol listens on; the emulator runs once it answers there.
    /// </summary>
    const int NativePort = 1069;

    static readonly SolmetorInSightPlugin sPlugin = new SolmetorInSightPlugin();
    static SolmetorInSightEnumerator sEnumerator;

    ISolmetorExplorer mExplorer;
    Process mEmulatorProcess;

    /// <summary>
    /// The plug-in instance the explorer loads.
    /// </summary>
    public static SolmetorInSightPlugin Plugin
    {
      get { return sPlugin; }
    }

    /// <summary>
    /// The enumerator of the In-Sight sensors (created on first use).
    /// </summary>
    public static ISolmetorDeviceEnumerator Enumerator
    {
      get
      {
        lock (sPlugin)
        {
          if (sEnumerator == null)
            sEnumerator = new SolmetorInSightEnumerator();
          return sEnumerator;
        }
      }
    }

    /// <summary>
    /// The host of the emulator on this computer.
    /// </summary>
    public static SolmetorHost LocalHost
    {
      get { return new SolmetorHost(Dns.GetHostName(), IPAddress.Loopback, SolmetorHostType.InSightEmulator); }
    }

    /// <summary>
    /// True when the local emulator answers on the native port.
    /// </summary>
    public static bool IsRunning
    {
      get
      {
        try
        {
          using (TcpClient client = new TcpClient())
          {
            IAsyncResult connecting = client.BeginConnect(IPAddress.Loopback, NativePort, null, null);
            if (!connecting.AsyncWaitHandle.WaitOne(500))
              return false;
            client.EndConnect(connecting);
            return true;
          }
        }
        catch (SocketException)
        {
          return false;
        }
      }
    }

    /// <summary>
    /// The emulator program the plug-in starts (appSettings "SolmetorInSightPlugin.EmulatorPath"; empty: none).
    /// </summary>
    public static string EmulatorPath
    {
      get { return AppConfiguration.GetOrDefault("SolmetorInSightPlugin.EmulatorPath", ""); }
    }

    /// <summary>
    /// Restarts the local emulator; with wait, returns once it answers.
    /// </summary>
    public static void RestartEmulator(bool force, bool wait = false)
    {
      sPlugin.RestartEmulator(force);
      if (wait)
        WaitForEmulator();
    }

    /// <summary>
    /// Stops the emulator process this plug-in started and starts it again. Without force a
    /// running emulator that this plug-in did not start is left alone.
    /// </summary>
    public void RestartEmulator(bool force)
    {
      lock (this)
      {
        if (!force && mEmulatorProcess == null && IsRunning)
          return;
        StopEmulator();
        if (string.IsNullOrEmpty(EmulatorPath))
          return;
        mEmulatorProcess = Process.Start(new ProcessStartInfo(EmulatorPath) { UseShellExecute = false });
      }
      if (sEnumerator != null)
        sEnumerator.Refresh();
    }

    /// <summary>
    /// Waits up to 30 s for the local emulator to answer.
    /// </summary>
    public static void WaitForEmulator()
    {
      for (int i = 0; i < 60 && !IsRunning; i++)
      {
        Process process = sPlugin.mEmulatorProcess;
        if (process != null && process.HasExited)
          return;
        Thread.Sleep(500);
      }
    }

    /// <summary>
    /// Restarts the emulator with its default settings: the emulator program's settings file
    /// ("emulator.set" beside it) is removed first when resetSettings is set.
    /// </summary>
    public static void RestoreEmulatorDefaults(bool resetSettings, bool restart)
    {
      if (resetSettings && !string.IsNullOrEmpty(EmulatorPath))
      {
        string settings = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(EmulatorPath)), "emulator.set");
        if (System.IO.File.Exists(settings))
          System.IO.File.Delete(settings);
      }
      if (restart)
        RestartEmulator(true, false);
    }

    void StopEmulator()
    {
      if (mEmulatorProcess == null)
        return;
      try
      {
        if (!mEmulatorProcess.HasExited)
        {
          mEmulatorProcess.Kill();
          mEmulatorProcess.WaitForExit(5000);
        }
      }
      catch (InvalidOperationException)
      {
      }
      mEmulatorProcess.Dispose();
      mEmulatorProcess = null;
    }

    #region ISolmetorExplorerPlugin Members

    /// <summary>
    /// Puts the In-Sight enumerator into the explorer's tree and stops the emulator when the
    /// explorer closes.
    /// </summary>
    public void InitializePlugin(ISolmetorExplorer explorer, ProgressEventHandler progress)
    {
      mExplorer = explorer;
      ISolmetorDeviceEnumerator enumerator = Enumerator;
      enumerator.ExplorerContext = explorer;
      explorer.AddEnumeratorToTree(enumerator, 0);
      explorer.Closed += delegate { lock (sPlugin) sPlugin.StopEmulator(); };
      enumerator.Refresh();
    }

    #endregion
  }

  /// <summary>
  /// Lists the In-Sight sensors the network monitor sees, and the local emulator while it runs (the In-Sight plug-in's
  /// enumerator, which the explorer's root, the job view and the EZ-Builder display look for among the enumerators).
  /// </summary>
  public class SolmetorInSightEnumerator : ISolmetorDeviceEnumerator
  {
      readonly SolmetorNetworkMonitor mMonitor;
      readonly Dictionary<string, SolmetorInSightSensor> mDevices = new Dictionary<string, SolmetorInSightSensor>();
      bool mInitialized;

      public SolmetorInSightEnumerator()
      {
        mMonitor = new SolmetorNetworkMonitor(null);
        mMonitor.HostsChanged += delegate { Refresh(); };
        mMonitor.Enabled = true;
      }

      public ISolmetorExplorer ExplorerContext { get; set; }

      public string GroupName
      {
        get { return "In-Sight Network"; }
      }

      public Bitmap Image
      {
        get { return ExplorerImageList.GetIcon(ExplorerIcons.InSight, false, true); }
      }

      public Bitmap LargeImage
      {
        get { return ExplorerImageList.GetIcon(ExplorerIcons.InSight, true, true); }
      }

      public event SensorListChangedEventHandler SensorListChanged;

      /// <summary>
      /// Builds the list anew; a device whose sensor ID was listed before is kept, so the
      /// explorer's views stay on the same object.
      /// </summary>
      public void Refresh()
      {
        List<SolmetorHost> hosts = mMonitor.Hosts.Cast<SolmetorHost>().ToList();
        if (SolmetorInSightPlugin.IsRunning)
          hosts.Add(SolmetorInSightPlugin.LocalHost);
        lock (mDevices)
        {
          Dictionary<string, SolmetorInSightSensor> old = new Dictionary<string, SolmetorInSightSensor>(mDevices);
          mDevices.Clear();
          foreach (SolmetorHost host in hosts)
          {
            SolmetorInSightSensor device = new SolmetorInSightSensor(host);
            SolmetorInSightSensor known;
            if (old.TryGetValue(device.SensorID, out known))
              device = known;
            mDevices[device.SensorID] = device;
          }
          mInitialized = true;
        }
        SensorListChangedEventHandler handler = SensorListChanged;
        if (handler != null)
          handler(this, null);
      }

      public ISolmetorDevice[] GetSensorList()
      {
        lock (mDevices)
          return mDevices.Values.Cast<ISolmetorDevice>().ToArray();
      }

      public bool IsInitialized
      {
        get { return mInitialized; }
      }
  }
}
