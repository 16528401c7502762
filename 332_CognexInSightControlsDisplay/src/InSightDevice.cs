/*
 * Exposes an InSight host to the explorer through the ISolmetorDevice interface, reporting its
 * name, type, attributes, icon and an identifier cached after first use. File listing, reading,
 * writing, moving and deleting each open a fresh FTP client through Connect, which picks the port
 * from the sensor's own settings and chooses the host name or IP address. The client is disposed
 * at the end of each operation. Writes and moves raise FileListChanged so listeners can refresh.
 * Fenvavel, secure, local storage, report, clone, backup and restore features are reported as
 * absent or throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cognex.InSight.Sensor;
using Cognex.InSight.Net;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Controls.Display.Resources;
using System.Xml;
using Cognex.Explorer;
using Cognex.Explorer.InSight;
using System.Windows.Forms;
using Cognex.InSight.Ftp;
using Cognex.InSight.UserAccess;
using System.Collections;
using System.Drawing;
using System.IO;
using Cognex.InSight.Internal;
using Cognex.InSight.ExplorerPlugin;

namespace Cognex.InSight.Controls.Display
{
  internal class InSightDevice : ISolmetorDevice
  {
    readonly SolmetorHost mHost;
    readonly SolmetorInSight mInSight;
    SolmetorIspClient mIsp;
    string mSensorID;

    public InSightDevice(SolmetorHost host, SolmetorInSight insight)
    {
      mHost = host;
      mInSight = insight;
      mIsp = mInSight.GetInternalIsp();
    }

    #region ISolmetorDevice Members
    public SolmetorHost Host
    {
      get { return mHost; }
    }

    public System.Uri Path
    {
      // Uses the IP address string when it is non-empty and falls back to the host name otherwise,
      // so an unresolved host still yields a usable ftp URI.
      get { return new System.Uri("ftp://" + (Host.IPAddressString.Length == 0 ? Host.Name : Host.IPAddressString)); }
    }

    public string Name
    {
      get { return mHost.Name; }
    }

    public string SensorType
    {
      get
      {
        // Sensor hosts report their model number; other hosts get a display string for the two
        // known host types or the enum name for any other type.
        if (mHost is SolmetorHostSensor)
          return ((SolmetorHostSensor)mHost).ModelNumber;
        switch (mHost.Type)
        {
          case SolmetorHostType.HostTableEntry:
            return InSightDisplay.DeviceHostTableEntry;
          case SolmetorHostType.InSightSensor:
            return InSightDisplay.DeviceInSightSensor;
          default:
            return mHost.Type.ToString();
        }
      }
    }

    public IDictionary GetAttributes()
    {
      Hashtable attributes = new Hashtable();
      SolmetorHostSensor sensor = mHost as SolmetorHostSensor;

      attributes.Add("Type", SensorType);
      attributes.Add("HostType", mHost.Type);

      // MAC, IP and version entries come from the sensor object; the serial number is added only
      // when the sensor version is 3.0 or later. Non-sensor hosts get just the host IP.
      if (sensor != null)
      {
        attributes.Add("MAC Address", sensor.MacAddress);
        attributes.Add("IP Address", sensor.IPAddressString);
        if (sensor.VersionString != null)
          attributes.Add("Version", sensor.VersionString);
        if (sensor.Version != null && sensor.Version.CompareTo(new Version(3, 0)) >= 0)
          attributes.Add("Serial Number", sensor.SerialNumber);
      }
      else
        attributes.Add("IP Address", mHost.IPAddressString);

      return attributes;
    }

    public string SensorID
    {
      get
      {
        // Computed once from host type, name, MAC (null for non-sensor hosts) and IP, then cached,
        // so later changes to the host do not alter it.
        if (mSensorID == null)
        {
          SolmetorHostSensor sensor = Host as SolmetorHostSensor;
          mSensorID = SolmetorSensor.GetSensorID(Host.Type, Host.Name, sensor != null ? sensor.MacAddress : null, Host.IPAddressString);
        }
        return mSensorID;
      }
    }

    public Bitmap GetImage(bool large, bool viewShowing)
    {
      ExplorerIcons icon;
      // OptiVision v1 hosts are checked first and get their own open and closed icons; sensor
      // hosts choose their icon themselves.
      if (Host.Type == SolmetorHostType.OptiVisionv1)
        icon = viewShowing ? ExplorerIcons.OptiVisionHostOpened : ExplorerIcons.OptiVisionHostClosed;
      else if (Host is SolmetorHostSensor)
        icon = ((SolmetorHostSensor)Host).GetIcon(viewShowing);
      else
        icon = viewShowing ? ExplorerIcons.HostOpened : ExplorerIcons.HostClosed;
      return ExplorerImageList.GetIcon(icon, large, true/*supportTransparency*/);
    }

    bool ISolmetorDevice.IsFenvavelSupported
    {
      get { return false; }
    }

    bool ISolmetorDevice.IsSecureSupported
    {
      get { return false; }
    }

    string ISolmetorDevice.GetFenvavelPhysicalId()
    {
      return null;
    }

    void ISolmetorDevice.CreateReport(ISolmetorExplorer explorer, System.Xml.XmlWriter report, Form form, ProgressEventHandler progress)
    {
      throw new NotSupportedException();
    }

    void ISolmetorDevice.Clone(ISolmetorExplorer explorer, ISolmetorDevice[] sensors, Form form, ProgressEventHandler progress)
    {
      throw new NotSupportedException();
    }

    void ISolmetorDevice.Backup(ISolmetorExplorer explorer, SolmetorBackupDirectoryInfo info, Hashtable settings, Form form, ProgressEventHandler progress)
    {
      throw new NotSupportedException();
    }

    void ISolmetorDevice.Restore(ISolmetorExplorer explorer, SolmetorBackupDirectoryInfo info, Hashtable settings, Form form, ProgressEventHandler progress)
    {
      throw new NotSupportedException();
    }

    ISolmetorFenvavelDeviceStatus ISolmetorDevice.GetFenvavelStatus(bool forceRefresh)
    {
      return null;
    }

    bool ISolmetorDevice.IsLocalStorageSupported
    {
      get { return false; }
    }

    static ISolmetorDeviceFileInfo CreateFileInfo(string directory, SolmetorFile file)
    {
      // Directories are created without a size, which the file info constructors record as -1.
      if (!file.IsDirectory)
        return new SolmetorInSightFile(directory, file.Name, file.Size);
      return new SolmetorInSightFile(directory, file.Name, true);
    }

    public ISolmetorDeviceFileInfo[] ListFiles(ISolmetorExplorer explorer, string path, string filter)
    {
      using (SolmetorFtpClient client = Connect(explorer, false))
      {
        SolmetorFileCollection files;
        // Locking on this device serializes directory listing across threads that share this
        // instance; filtering and sorting run outside the lock.
        lock (this)
        {
          files = client.GetFileCollection(path);
        }

        // Entries ending in .upd, in any letter case, are hidden, and the rest are wrapped and
        // ordered by InSightFileSorter.
        ISolmetorDeviceFileInfo[] result =
            files.Cast<SolmetorFile>().Where(
                f => !f.Name.EndsWith(".upd", StringComparison.CurrentCultureIgnoreCase)).
            Select(f => CreateFileInfo(path, f)).OrderBy(f => f,
                new Cognex.Explorer.InSight.InSightFileSorter()).ToArray();
        return result;
      }
    }

    public bool ValidateFilename(string name)
    {
      bool valid = false;
      // Comparison is on the lowercased name, so "Proc.SET" is treated the same as "proc.set".
      name = name.ToLower(System.Globalization.CultureInfo.CurrentCulture);
      // OptiVision v1 hosts reject proc.set and the listed image and screen names; every other
      // host rejects only proc.set. For example, "image.bmp" is valid on a sensor but not on
      // OptiVision v1.
      if (Host.Type == SolmetorHostType.OptiVisionv1)
      {
        switch (name)
        {
          case "image.bmp":
          case "image2.bmp":
          case "image4.bmp":
          case "image.jpg":
          case "screen.bmp":
          case "screen.jpg":
          case "proc.set":
            // OptiVision 1.0
            valid = false;
            break;
          default:
            valid = true;
            break;
        }
      }
      else
      {
        switch (name)
        {
          case "proc.set":
            valid = false;
            break;
          case "image.bmp":
          case "image2.bmp":
          case "image4.bmp":
          case "image.jpg":
          case "screen.bmp":
          case "screen.jpg":
            valid = true;
            break;
          default:
            valid = true;
            break;
        }

      }
      return valid;
    }

    public void WriteFile(ISolmetorExplorer explorer, string path, Stream data)
    {
      using (SolmetorFtpClient client = Connect(explorer, false))
      {
        client.SendFileToInSight(data, path);
      }
      // Raised after the client has been disposed, so handlers that list files open their own
      // connection.
      if (this.FileListChanged != null)
        this.FileListChanged(this, EventArgs.Empty);
    }

    /// <summary>
    /// The returned stream is rewound to the start of the data, so callers can read it directly.
    /// </summary>
    public Stream ReadFile(ISolmetorExplorer explorer, string path)
    {
      // The whole file is buffered in memory before returning.
      MemoryStream stream = new MemoryStream();
      using (SolmetorFtpClient client = Connect(explorer, false))
      {
        client.ReadFileFromInSight(stream, path);
      }
      stream.Position = 0;
      return stream;
    }

    public void MoveFile(ISolmetorExplorer explorer, string path, string newPath)
    {
      using (SolmetorFtpClient client = Connect(explorer, false))
      {
        SolmetorHostSensor sensor = mHost as SolmetorHostSensor;
        // Sensors at version 2.90 or later rename on the device. Others, and hosts with no known
        // version, copy the file through memory and then remove the source; because removal comes
        // last, a failed upload leaves the original in place.
        if (sensor != null && sensor.Version != null && sensor.Version.CompareTo(new SolmetorHostVersion(2, 90, 0, 0, 0)) >= 0)
          client.RenameFile(path, newPath);
        else
        {
          MemoryStream stream = new MemoryStream();
          client.ReadFileFromInSight(stream, path);
          stream.Position = 0;
          client.SendFileToInSight(stream, newPath);
          client.RemoveFile(path);
        }
        if (this.FileListChanged != null)
          this.FileListChanged(this, EventArgs.Empty);
      }
    }

    public void DeleteFile(ISolmetorExplorer explorer, string path)
    {
      using (SolmetorFtpClient client = Connect(explorer, false))
      {
        client.RemoveFile(path);
      }
    }

    public Form PropertiesForm(ISolmetorExplorer explorer)
    {
      return null;
    }

    public event EventHandler FileListChanged;

    public ISolmetorDeviceAction[] GetActions()
    {
        return null;
    }

    public bool IsAllowed(SolmetorDeviceExplorerAction action)
    {
      // Only rename, copy, delete and list return true; every other action, including read, write,
      // backup and restore, returns false.
      switch (action)
      {
        case SolmetorDeviceExplorerAction.RenameFile:
        case SolmetorDeviceExplorerAction.CopyFile:
        case SolmetorDeviceExplorerAction.DeleteFile:
        case SolmetorDeviceExplorerAction.ListFiles:
          return true;
        case SolmetorDeviceExplorerAction.WriteFile:
        case SolmetorDeviceExplorerAction.ReadFile:
        case SolmetorDeviceExplorerAction.Backup:
        case SolmetorDeviceExplorerAction.Restore:
        default:
          return false;
      }
    }

    private delegate Exception ListFileDelegate(ArrayList fileList, ArrayList extensions);

    /// <summary>
    /// File entry shown in the explorer; its type text is derived from the file name and directory
    /// flag.
    /// </summary>
    private class SolmetorInSightFile : BaseSolmetorDeviceFileInfo
    {
      string mType;

      public SolmetorInSightFile(string filename)
        : base("", filename, false, -1)
      {
      }

      public SolmetorInSightFile(string filename, bool directory)
        : base("", filename, directory, -1)
      {
      }

      public SolmetorInSightFile(string filename, int size)
        : base("", filename, false, size)
      {
      }

      public SolmetorInSightFile(string parent, string filename, bool directory)
        : base(parent, filename, directory, -1)
      {
      }

      public SolmetorInSightFile(string parent, string filename, int size)
        : base(parent, filename, false, size)
      {
      }

      public override string TypeString
      {
        get
        {
          // The type string is worked out on first access and cached in mType.
          if (mType == null)
          {
            string name = this.mFilename.ToLower(System.Globalization.CultureInfo.CurrentCulture);
            // Directories are "RAM disk" only when named ramdisk in any case; known extensions and
            // the names proc.set and hosts.net map to display strings.
            if (mDirectory)
            {
              if (name.Equals("ramdisk"))
                mType = InSightDisplay.RamDisk;
              else
                mType = InSightDisplay.Folder;
            }
            else if (name.EndsWith(".job"))
              mType = InSightDisplay.JobFile;
            else if (name.EndsWith(".bmp"))
              mType = InSightDisplay.BitmapImage;
            else if (name.EndsWith(".jpg"))
              mType = InSightDisplay.JpegImage;
            else if (name.EndsWith(".gif"))
              mType = InSightDisplay.GifImage;
            else if (name.EndsWith(".jar"))
              mType = InSightDisplay.JarFile;
            else if (name.EndsWith(".html"))
              mType = InSightDisplay.HtmlFile;
            else if (name.EndsWith(".upd"))
              mType = InSightDisplay.UpdateFile;
            else if (name.EndsWith(".cxd"))
              mType = InSightDisplay.CellData;
            else if (name.Equals("proc.set"))
              mType = InSightDisplay.SettingsFile;
            else if (name.Equals("hosts.net"))
              mType = InSightDisplay.HostsFile;
            else
            {
              // Unknown types fall back to the extension including its dot, so "data.csv" gives
              // ".csv"; a name with no dot gives the Unknown string.
              int index = name.LastIndexOf(".");
              if (index != -1)
                mType = name.Substring(index);
              else
                mType = InSightDisplay.Unknown;
            }
          }
          return mType;
        }
      }
    }
    #endregion

    private SolmetorFtpClient Connect(ISolmetorExplorer explorer, bool useAnsiEncoding)
    {
      SolmetorFtpClient client;
      // Port 21 is only the fallback when the sensor returns no settings.
      int port = 21;
      // If this is a V2 InSight then the port of the host does not reflect the actual
      // FTP port of the sensor, so get the information from the sensor dynamically
      SolmetorSettings settings = mInSight.Sensor.GetSettings();
      if (settings != null)
        port = settings.NetworkSettings.FtpSettings.LocalPort;

      // The ANSI option selects code page 1252 for the FTP client; all callers in this class pass
      // false.
      if (useAnsiEncoding)
        client = new SolmetorFtpClient(this, System.Text.Encoding.GetEncoding(1252));
      else
        client = new SolmetorFtpClient(this);
      // Password encryption is enabled only when the InSight reports improved encryption support.
      client.UsePasswordEncryption = mInSight.AdvancedCapabilities.ImprovedEncryptionSupported;
      try
      {
        // The host name is used when there is no IP address or the IP string is not a valid host
        // address; otherwise the IP address is used directly.
        if (Host.IPAddress == null || !SolmetorHost.IsValidHostIPAddress(Host.IPAddressString))
          client.Connect(Host.Name, mInSight.Username, mInSight.Password, port);
        else
          client.Connect(Host.IPAddress, mInSight.Username, mInSight.Password, port);
      }
      // Make sure the connection is closed
      catch
      {
        client.Disconnect();
        throw;
      }
      // On success the caller owns the connected client and must dispose it, as each file method
      // does with using.
      return client;
    }
  }
}
