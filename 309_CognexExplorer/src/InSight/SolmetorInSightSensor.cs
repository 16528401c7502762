using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using Cognex.InSight;
using Cognex.InSight.Ftp;
using Cognex.InSight.Internal;
using Cognex.InSight.Net;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;

namespace Cognex.Explorer.InSight
{
  /// <summary>
  /// The explorer's device for one In-Sight host (a discovered sensor, a host table entry or the
  /// local emulator): it reports the host's attributes and runs the file operations over FTP,
  /// with the explorer's user, opening a new connection for each call.
  /// </summary>
  public class SolmetorInSightSensor : ISolmetorEthernetDevice
  {
    readonly SolmetorHost mHost;
    readonly string mDisplayName;
    string mSensorID;

    /// <summary>
    /// A device for the host; its name is the host's name.
    /// </summary>
    public SolmetorInSightSensor(SolmetorHost host) : this(host, null)
    {
    }

    /// <summary>
    /// A device for the host shown under the given name (null: the host's name).
    /// </summary>
    public SolmetorInSightSensor(SolmetorHost host, string displayName)
    {
      if (host == null)
        throw new ArgumentNullException("host");
      mHost = host;
      mDisplayName = displayName;
    }

    /// <summary>
    /// The host this device stands for.
    /// </summary>
    public SolmetorHost Host
    {
      get { return mHost; }
    }

    /// <summary>
    /// The host as a discovered sensor, or null for a host table entry.
    /// </summary>
    public SolmetorHostSensor HostSensor
    {
      get { return mHost as SolmetorHostSensor; }
    }

    #region ISolmetorDevice Members

    public string Name
    {
      get { return string.IsNullOrEmpty(mDisplayName) ? mHost.Name : mDisplayName; }
    }

    public Uri Path
    {
      // The host name is used when no IP address string is known.
      get { return new Uri("ftp://" + (mHost.IPAddressString.Length == 0 ? mHost.Name : mHost.IPAddressString)); }
    }

    /// <summary>
    /// The model number a discovered sensor reports; for other hosts the host type's name.
    /// </summary>
    public string SensorType
    {
      get
      {
        SolmetorHostSensor sensor = HostSensor;
        if (sensor != null && !string.IsNullOrEmpty(sensor.ModelNumber))
          return sensor.ModelNumber;
        return mHost.Type.ToString();
      }
    }

    public IDictionary GetAttributes()
    {
      Hashtable attributes = new Hashtable();
      SolmetorHostSensor sensor = HostSensor;

      attributes.Add("Type", SensorType);
      attributes.Add("HostType", mHost.Type);
      attributes.Add("IP Address", mHost.IPAddressString);
      if (sensor != null)
      {
        attributes.Add("MAC Address", sensor.MacAddress);
        if (sensor.VersionString != null)
          attributes.Add("Version", sensor.VersionString);
        if (sensor.SerialNumber != null)
          attributes.Add("Serial Number", sensor.SerialNumber);
      }
      return attributes;
    }

    public string SensorID
    {
      get
      {
        // Computed once; the MAC address is passed only when the host is a discovered sensor.
        if (mSensorID == null)
        {
          SolmetorHostSensor sensor = HostSensor;
          mSensorID = SolmetorSensor.GetSensorID(mHost.Type, mHost.Name, sensor != null ? sensor.MacAddress : null, mHost.IPAddressString);
        }
        return mSensorID;
      }
    }

    public Bitmap GetImage(bool large, bool viewShowing)
    {
      SolmetorHostSensor sensor = HostSensor;
      ExplorerIcons icon = SolmetorInSightIcon.GetIcon(sensor != null ? sensor.ModelNumber : null, viewShowing);
      return ExplorerImageList.GetIcon(icon, large, true);
    }

    public ISolmetorDeviceAction[] GetActions()
    {
      return null;
    }

    /// <summary>
    /// File operations, backup, restore, report and clone are allowed on every In-Sight host.
    /// </summary>
    public bool IsAllowed(SolmetorDeviceExplorerAction action)
    {
      switch (action)
      {
        case SolmetorDeviceExplorerAction.RenameFile:
        case SolmetorDeviceExplorerAction.CopyFile:
        case SolmetorDeviceExplorerAction.DeleteFile:
        case SolmetorDeviceExplorerAction.ListFiles:
        case SolmetorDeviceExplorerAction.WriteFile:
        case SolmetorDeviceExplorerAction.ReadFile:
        case SolmetorDeviceExplorerAction.Backup:
        case SolmetorDeviceExplorerAction.Restore:
        case SolmetorDeviceExplorerAction.CreateReport:
        case SolmetorDeviceExplorerAction.Clone:
        case SolmetorDeviceExplorerAction.PropertiesForm:
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// Whether the host serves the web HMI: the sensor reports the HMI web view among its tools (the rule of
    /// SolmetorSettings.HmiServerSupported); false for a host table entry.
    /// </summary>
    public bool SupportsHMIServer
    {
      get { return HostSensor != null && HostSensor.SupportsTool(SolmetorSupportedTools.HmiWebView); }
    }

    public bool IsSecureSupported
    {
      get { return HostSensor != null; }
    }

    public bool IsFenvavelSupported
    {
      get { return HostSensor != null && !string.IsNullOrEmpty(HostSensor.GetFenvavelPhysicalId()); }
    }

    public string GetFenvavelPhysicalId()
    {
      return HostSensor != null ? HostSensor.GetFenvavelPhysicalId() : null;
    }

    public ISolmetorFenvavelDeviceStatus GetFenvavelStatus(bool forceRefresh = false)
    {
      return null;
    }

    public bool IsLocalStorageSupported
    {
      get { return false; }
    }

    /// <summary>
    /// Copies every file of the sensor's root folder into the backup directory.
    /// </summary>
    public void Backup(ISolmetorExplorer explorer, SolmetorBackupDirectoryInfo info, Hashtable settings, Form form, ProgressEventHandler progressHandler)
    {
      Directory.CreateDirectory(info.Directory);
      ISolmetorDeviceFileInfo[] files = ListFiles(explorer, "", null).Where(f => (f.Attributes & SolmetorDeviceFileAttributes.Directory) == 0).ToArray();
      for (int i = 0; i < files.Length; i++)
      {
        if (progressHandler != null && progressHandler(files[i].Path, Name, i * 100 / files.Length))
          return;
        using (Stream data = ReadFile(explorer, files[i].Path))
        using (FileStream target = File.Create(System.IO.Path.Combine(info.Directory, files[i].Path)))
        {
          data.Position = 0;
          data.CopyTo(target);
        }
      }
      if (progressHandler != null)
        progressHandler(Name, Name, 100);
    }

    /// <summary>
    /// Writes every file of the backup directory back to the sensor.
    /// </summary>
    public void Restore(ISolmetorExplorer explorer, SolmetorBackupDirectoryInfo info, Hashtable settings, Form form, ProgressEventHandler progressHandler)
    {
      string[] files = Directory.GetFiles(info.Directory);
      for (int i = 0; i < files.Length; i++)
      {
        string name = System.IO.Path.GetFileName(files[i]);
        if (progressHandler != null && progressHandler(name, Name, i * 100 / files.Length))
          return;
        using (FileStream data = File.OpenRead(files[i]))
          WriteFile(explorer, name, data);
      }
      if (progressHandler != null)
        progressHandler(Name, Name, 100);
    }

    /// <summary>
    /// Writes the sensor's attributes and file list as one "Sensor" element.
    /// </summary>
    public void CreateReport(ISolmetorExplorer explorer, XmlWriter report, Form form, ProgressEventHandler progressHandler)
    {
      report.WriteStartElement("Sensor");
      report.WriteAttributeString("Name", Name);
      IDictionary attributes = GetAttributes();
      foreach (DictionaryEntry entry in attributes)
        report.WriteElementString(entry.Key.ToString().Replace(" ", ""), Convert.ToString(entry.Value, System.Globalization.CultureInfo.InvariantCulture));
      report.WriteStartElement("Files");
      foreach (ISolmetorDeviceFileInfo file in ListFiles(explorer, "", null))
        report.WriteElementString("File", file.Path);
      report.WriteEndElement();
      report.WriteEndElement();
      if (progressHandler != null)
        progressHandler(Name, Name, 100);
    }

    /// <summary>
    /// Copies the files of the first sensor (the clone source) to each of the others.
    /// </summary>
    public void Clone(ISolmetorExplorer explorer, ISolmetorDevice[] sensors, Form form, ProgressEventHandler progressHandler)
    {
      ISolmetorDevice source = sensors[0];
      ISolmetorDeviceFileInfo[] files = source.ListFiles(explorer, "", null).Where(f => (f.Attributes & SolmetorDeviceFileAttributes.Directory) == 0).ToArray();
      for (int s = 1; s < sensors.Length; s++)
      {
        foreach (ISolmetorDeviceFileInfo file in files)
        {
          if (!sensors[s].ValidateFilename(file.Path))
            continue;
          if (progressHandler != null && progressHandler(file.Path, sensors[s].Name, (s - 1) * 100 / (sensors.Length - 1)))
            return;
          using (Stream data = source.ReadFile(explorer, file.Path))
          {
            data.Position = 0;
            sensors[s].WriteFile(explorer, file.Path, data);
          }
        }
      }
      if (progressHandler != null)
        progressHandler(Name, Name, 100);
    }

    public ISolmetorDeviceFileInfo[] ListFiles(ISolmetorExplorer explorer, string path, string filter)
    {
      using (SolmetorFtpClient client = Connect(explorer))
      {
        SolmetorFileCollection files;
        lock (this)
        {
          files = client.GetFileCollection(path);
        }

        // Update files (".upd") are hidden; a filter such as "*.job" keeps the files of that extension.
        string extension = string.IsNullOrEmpty(filter) ? null : System.IO.Path.GetExtension(filter);
        return files.Cast<SolmetorFile>()
          .Where(f => !f.Name.EndsWith(".upd", StringComparison.CurrentCultureIgnoreCase))
          .Where(f => f.IsDirectory || string.IsNullOrEmpty(extension) || extension == ".*" || f.Name.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
          .Select(f => f.IsDirectory ? new SolmetorInSightFile(path, f.Name, true) : new SolmetorInSightFile(path, f.Name, f.Size))
          .OrderBy(f => f, new InSightFileSorter())
          .Cast<ISolmetorDeviceFileInfo>()
          .ToArray();
      }
    }

    /// <summary>
    /// Every name but the sensor's own settings file "proc.set" (in any case) is valid.
    /// </summary>
    public bool ValidateFilename(string name)
    {
      return !string.Equals(name, "proc.set", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// The returned stream is left positioned at its end; callers rewind it before reading.
    /// </summary>
    public Stream ReadFile(ISolmetorExplorer explorer, string path)
    {
      MemoryStream stream = new MemoryStream();
      using (SolmetorFtpClient client = Connect(explorer))
      {
        client.ReadFileFromInSight(stream, path);
      }
      return stream;
    }

    public void WriteFile(ISolmetorExplorer explorer, string path, Stream data)
    {
      using (SolmetorFtpClient client = Connect(explorer))
      {
        client.SendFileToInSight(data, path);
      }
      FireFileListChanged();
    }

    public void DeleteFile(ISolmetorExplorer explorer, string path)
    {
      using (SolmetorFtpClient client = Connect(explorer))
      {
        client.RemoveFile(path);
      }
      FireFileListChanged();
    }

    public void MoveFile(ISolmetorExplorer explorer, string path, string newPath)
    {
      using (SolmetorFtpClient client = Connect(explorer))
      {
        client.RenameFile(path, newPath);
      }
      FireFileListChanged();
    }

    /// <summary>
    /// The sensor's properties dialog, set up for this sensor.
    /// </summary>
    public Form PropertiesForm(ISolmetorExplorer explorer)
    {
      PropertiesDialog dialog = new PropertiesDialog();
      dialog.Initialize(this, explorer);
      return dialog;
    }

    public event EventHandler FileListChanged;

    /// <summary>
    /// Tells the listeners of FileListChanged that the sensor's files changed.
    /// </summary>
    public void FireFileListChanged()
    {
      EventHandler handler = FileListChanged;
      if (handler != null)
        handler(this, EventArgs.Empty);
    }

    #endregion

    #region ISolmetorEthernetDevice Members

    public bool UsingDHCP
    {
      get { return HostSensor != null && HostSensor.IsDhcpEnabled; }
    }

    public IPAddress IPAddress
    {
      get { return mHost.IPAddress; }
    }

    public IPAddress ConnectedLocalInterface
    {
      get { return HostSensor != null ? HostSensor.LocalInterface : null; }
    }

    public IPAddress SubnetMask
    {
      get { return HostSensor != null ? HostSensor.SubnetMask : null; }
    }

    public IPAddress DefaultGateway
    {
      get { return HostSensor != null ? HostSensor.DefaultGateway : null; }
    }

    public IPAddress DNSServer
    {
      get { return HostSensor != null ? HostSensor.DnsServer : null; }
    }

    public string DomainName
    {
      get { return HostSensor != null ? HostSensor.DomainName : null; }
    }

    /// <summary>
    /// The MAC address of a discovered sensor as a number; 0 for other hosts.
    /// </summary>
    public long MACAddress
    {
      get { return HostSensor != null ? HostSensor.MacAddressLong : 0; }
    }

    /// <summary>
    /// The MAC address text of a discovered sensor; null for other hosts.
    /// </summary>
    public string GetMacAddress()
    {
      return HostSensor != null ? HostSensor.MacAddress : null;
    }

    /// <summary>
    /// Only discovered sensors take network commands.
    /// </summary>
    public bool SupportsCommand(SolmetorEthernetDeviceCommand cmd)
    {
      return HostSensor != null;
    }

    #endregion

    /// <summary>
    /// True when the sensor reports the tool.
    /// </summary>
    public bool SupportsTool(SolmetorSupportedTools tool)
    {
      return HostSensor != null && HostSensor.SupportsTool(tool);
    }

    /// <summary>
    /// True when the sensor runs the light user interface.
    /// </summary>
    public bool SupportsLiteUI
    {
      get { return SupportsTool(SolmetorSupportedTools.LiteUI); }
    }

    /// <summary>
    /// True when the host is the emulator on this computer.
    /// </summary>
    public bool IsLocalEmulator()
    {
      return mHost.Type == SolmetorHostType.InSightEmulator || (mHost.IPAddress != null && System.Net.IPAddress.IsLoopback(mHost.IPAddress));
    }

    /// <summary>
    /// True when both devices reach the same sensor: the same sensor ID, or the same address.
    /// </summary>
    public bool IsNetworkEquivalentTo(SolmetorInSightSensor other)
    {
      if (other == null)
        return false;
      if (string.Equals(SensorID, other.SensorID, StringComparison.OrdinalIgnoreCase))
        return true;
      return mHost.IPAddress != null && mHost.IPAddress.Equals(other.Host.IPAddress);
    }

    public override string ToString()
    {
      return Name;
    }

    /// <summary>
    /// Opens an FTP session with the explorer's user. The caller disposes the client.
    /// </summary>
    SolmetorFtpClient Connect(ISolmetorExplorer explorer)
    {
      SolmetorFtpClient client = new SolmetorFtpClient();
      string user = explorer != null ? explorer.Username : "admin";
      string password = explorer != null ? explorer.Password : "";
      try
      {
        // The host name is used when no valid IP address is available.
        if (mHost.IPAddress == null || !SolmetorHost.IsValidHostIPAddress(mHost.IPAddressString))
          client.Connect(mHost.Name, user, password, 21);
        else
          client.Connect(mHost.IPAddress, user, password);
      }
      catch
      {
        client.Disconnect();
        throw;
      }
      return client;
    }

    /// <summary>
    /// Reads the sensor's processor settings ("RS") over an open native-mode connection and gives the
    /// Data element's text (hex digits, broken into lines by CR+LF); a status other than 1 or another
    /// reply throws SolmetorNativeModeResponseException. Written for this project (332's EIP settings read a key from it),
    /// in the form of 243's CloneHelper.GetProcSettings.
    /// </summary>
    public string GetProcSettingsEx(global::Cognex.InSight.NativeMode.SolmetorNativeModeClient native)
    {
      native.SendCommand("RS");
      XmlNodeReader reader = native.ReadStatusValue() == 1 ? native.LastResponseReader : null;
      if (reader == null || !reader.Read() || reader.Name != "Data")
        throw new global::Cognex.InSight.NativeMode.SolmetorNativeModeResponseException();
      return reader.ReadString();
    }
  }
}
