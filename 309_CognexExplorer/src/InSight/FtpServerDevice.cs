using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Cognex.Explorer;
using Cognex.InSight;
using Cognex.InSight.ExplorerPlugin.Resources;
using Cognex.InSight.Ftp;
using Cognex.InSight.UserAccess;

namespace Cognex.Explorer.InSight
{
  /// <summary>
  /// Represents a jobs directory on a remote FTP server.
  /// </summary>
  public class FtpServerDevice : ISolmetorDevice
  {
    /// <summary>
    /// Device type identifier for this device.
    /// </summary>
    public const string Type = "FtpServer";

    /// <summary>
    /// Gets the hostname for this device.
    /// </summary>
    private string HostName { get; set; }

    /// <summary>
    /// Gets the port for this device.
    /// </summary>
    private int Port { get; set; }

    /// <summary>
    /// Gets the username for this device.
    /// </summary>
    private string Username { get; set; }

    /// <summary>
    /// Gets the password for this device.
    /// </summary>
    private string Password { get; set; }

    /// <summary>
    /// Gets the jobs directory path for this device.
    /// </summary>
    private string Directory { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="FtpServerDevice"/> class.
    /// </summary>
    /// <param name="hostname">The remote host name.</param>
    /// <param name="port">The remote host port.</param>
    /// <param name="username">The username for the device.</param>
    /// <param name="password">The password for the device.</param>
    /// <param name="directory">The jobs directory path.</param>
    public FtpServerDevice(
      string hostname,
      int port,
      string username,
      string password,
      string directory)
    {
      HostName = hostname;
      Port = port;
      Username = username;
      Password = password;
      Directory = directory ?? string.Empty;

      InitStartDirectory();
    }

    /// <summary>
    /// Gets the display name of the device.
    /// </summary>
    public string Name
    {
      get
      {
        return InSightPlugin.JobServer;
      }
    }

    /// <summary>
    /// Gets the device attributes.
    /// </summary>
    /// <returns>An <see cref="IDictionary"/> of the device attributes.</returns>
    public IDictionary GetAttributes()
    {
      return new Hashtable { { "Type", Type } };
    }

    /// <summary>
    /// Gets the ftp server URI.
    /// </summary>
    public Uri Path
    {
      get
      {
        var uriStr = "ftp://" + HostName + (Port != 21 ? ":" + Port : null);
        if (Uri.IsWellFormedUriString(uriStr, UriKind.Absolute))
        {
          return new Uri(uriStr);
        }

        return null;
      }
    }

    /// <summary>
    /// Gets a string uniquely identifying this device.
    /// </summary>
    public string SensorID
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Returns an icon representing this device.
    /// </summary>
    /// <param name="large">Specify <see langword="true"/> to get the large icon.</param>
    /// <param name="viewShowing">Specify <see langword="true"/> if video is showing.</param>
    /// <returns>An icon.</returns>
    public Bitmap GetImage(bool large, bool viewShowing)
    {
      return
        large ?
          IconResources.system_RemoteJobServer_32 :
          IconResources.system_RemoteJobServer_16;
    }

    /// <summary>
    /// Gets the device actions.
    /// </summary>
    /// <returns>An array of <see cref="ISolmetorDeviceAction"/>.</returns>
    public ISolmetorDeviceAction[] GetActions()
    {
      return null;
    }

    /// <summary>
    /// Checks whether the specified action is allowed for this device.
    /// </summary>
    /// <param name="action">The action to check.</param>
    /// <returns><see langword="true"/> if the action is permitted; otherwise <see langword="false"/>.</returns>
    public bool IsAllowed(SolmetorDeviceExplorerAction action)
    {
      switch (action)
      {
        case SolmetorDeviceExplorerAction.PropertiesForm:
        case SolmetorDeviceExplorerAction.Save:
        case SolmetorDeviceExplorerAction.Logs:
        case SolmetorDeviceExplorerAction.Disconnect:
          return true;
      }
      return false;
    }

    /// <summary>
    /// Updates the firmware on this device.
    /// </summary>
    /// <param name="explorer">An <see cref="ISolmetorExplorer"/> that this device belongs to.</param>
    /// <param name="version">The version to update to.</param>
    /// <param name="progress">A <see cref="ProgressEventHandler"/> to update with progress information.</param>
    /// <returns>0 on success, non-zero otherwise.</returns>
    public int UpdateFirmware(
      ISolmetorExplorer explorer,
      string version,
      ProgressEventHandler progress)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Gets a value indicating whether Cognex Data Share is supported.
    /// </summary>
    public bool IsFenvavelSupported
    {
      get { return false; }
    }

    /// <summary>
    /// Gets a value indicating whether Secure Mode is supported.
    /// </summary>
    /// <value>
    ///   <see langword="true"/> if secure mode is supported; otherwise <see langword="false"/>.
    /// </value>
    public bool IsSecureSupported
    {
      get { return false; }
    }

    /// <summary>
    /// Gets the physical ID needed by FENVAVEL.
    /// </summary>
    /// <returns>The physical device ID.</returns>
    public string GetFenvavelPhysicalId()
    {
      return string.Empty;
    }

    /// <summary>
    /// Gets an array of available firmware versions for this device.
    /// </summary>
    /// <param name="explorer">An <see cref="ISolmetorExplorer"/> that this device belongs to.</param>
    /// <returns>An array of available firmware or <see langword="null"/> if it cannot be determined.</returns>
    public string[] GetAvailableFirmwareVersions(ISolmetorExplorer explorer)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Performs a backup of the device to a specified backup directory.
    /// </summary>
    /// <param name="explorer">An <see cref="ISolmetorExplorer"/> that this device belongs to.</param>
    /// <param name="info">A <see cref="SolmetorBackupDirectoryInfo"/> containing information about where the backup is to be saved.</param>
    /// <param name="settings">Settings used by the backup process.</param>
    /// <param name="form">The <see cref="Form"/> that is displaying the backup dialog.</param>
    /// <param name="progressHandler">A <see cref="ProgressEventHandler"/> object to update with progress information.</param>
    public void Backup(
      ISolmetorExplorer explorer,
      SolmetorBackupDirectoryInfo info,
      Hashtable settings,
      Form form,
      ProgressEventHandler progressHandler)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Performs a restore of the device from a specified backup directory.
    /// </summary>
    /// <param name="explorer">An <see cref="ISolmetorExplorer"/> that this device belongs to.</param>
    /// <param name="info">A <see cref="SolmetorBackupDirectoryInfo"/> containing information about where the backup is to be saved.</param>
    /// <param name="settings">Settings used by the restore process.</param>
    /// <param name="form">The <see cref="Form"/> that is displaying the restore dialog.</param>
    /// <param name="progressHandler">A <see cref="ProgressEventHandler"/> object to update with progress information.</param>
    public void Restore(
      ISolmetorExplorer explorer,
      SolmetorBackupDirectoryInfo info,
      Hashtable settings,
      Form form,
      ProgressEventHandler progressHandler)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Creates a <see cref="XmlWriter"/> report.
    /// </summary>
    /// <param name="explorer">An <see cref="ISolmetorExplorer"/> that this device belongs to.</param>
    /// <param name="report">The <see cref="XmlWriter"/> to place the report in.</param>
    /// <param name="form">The <see cref="Form"/> that is displaying the report dialog.</param>
    /// <param name="progressHandler">A <see cref="ProgressEventHandler"/> object to update with progress information.</param>
    public void CreateReport(
      ISolmetorExplorer explorer,
      XmlWriter report,
      Form form,
      ProgressEventHandler progressHandler)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Clones the device.
    /// </summary>
    /// <param name="explorer">An <see cref="ISolmetorExplorer"/> that this device belongs to.</param>
    /// <param name="sensors">A <see cref="ISolmetorDevice"/> array of clone targets.</param>
    /// <param name="form">The <see cref="Form"/> that is displaying the clone dialog.</param>
    /// <param name="progressHandler">A <see cref="ProgressEventHandler"/> object to update with progress information.</param>
    public void Clone(
      ISolmetorExplorer explorer,
      ISolmetorDevice[] sensors,
      Form form,
      ProgressEventHandler progressHandler)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Initializes the jobs directory path.
    /// </summary>
    private void InitStartDirectory()
    {
      IFileNode parent = new DeviceNode(null, null, this);

      // A user-friendly path was specified and we may need to set up directories.
      if (!string.IsNullOrEmpty(Directory))
      {
        var jobPath = Directory.Split(
          System.IO.Path.DirectorySeparatorChar,
          System.IO.Path.AltDirectorySeparatorChar);

        // Create a directory for each part of the user-friendly path
        // so the status bar path can be used to set the jobs directory.
        foreach (var dir in jobPath)
        {
          parent = new DeviceFileNode(
            parent,
            null,
            this,
            new SolmetorInSightFile(dir, true));
        }
      }

      StartDirectory = parent;
    }

    /// <summary>
    /// Gets the start directory for the device tree.
    /// </summary>
    public IFileNode StartDirectory { get; private set; }

    /// <summary>
    /// Gets the device's file list.
    /// </summary>
    public ISolmetorDeviceFileInfo[] ListFiles(ISolmetorExplorer explorer, string path, string filter)
    {
      // Prevent multiple device requests.
      using (var ftp = Connect())
      {
        SolmetorFileCollection files;
        lock (this)
        {
          // get a list of files from the device
          files = ftp.GetFileCollection(path);
        }
        var items = new List<ISolmetorDeviceFileInfo>();

        // make sure the directory list contains the absolute root when listing the start directory
        if (string.IsNullOrEmpty(path) && Directory.StartsWith("/", StringComparison.Ordinal))
        {
          items.Add(new SolmetorInSightFile("/", true));
        }

        foreach (SolmetorFile file in files)
        {
          if (file.IsDirectory)
          {
            items.Add(new SolmetorInSightFile(file.Name, true));
          }
          else
          {
            items.Add(new SolmetorInSightFile(file.Name, file.Size));
          }
        }

        items.Sort(new InSightFileSorter());

        // convert to an array
        return items.ToArray();
      }
    }

    /// <summary>
    /// Connects to the remote device and initializes the file list.
    /// </summary>
    private SolmetorFtpClient Connect()
    {
      var client = new SolmetorFtpClient(this) { UsePasswordEncryption = false };

      try
      {
        client.Connect(HostName, Username, Password, Port);
      }
      catch (Exception)
      {
        client.Disconnect();
        throw;
      }

      return client;
    }

    /// <summary>
    /// Validates a remote file name.
    /// </summary>
    /// <param name="name">String containing remote file name to validate.</param>
    /// <returns>True if the file name passes the validation, false otherwise.</returns>
    public bool ValidateFilename(string name)
    {
      return true;
    }

    /// <summary>
    /// Read the file contents.
    /// </summary>
    /// <param name="explorer">An <see cref="ISolmetorExplorer"/> that this device belongs to.</param>
    /// <param name="path">The remote file name including any path info.</param>
    /// <returns>A <see cref="Stream"/> containing the file contents.</returns>
    public Stream ReadFile(ISolmetorExplorer explorer, string path)
    {
      // create a MemoryStream for the content
      using (var client = Connect())
      {
        var stream = new MemoryStream();
        client.ReadFileFromInSight(stream, path);
        return stream;
      }
    }

    /// <summary>
    /// Write the file contents.
    /// </summary>
    /// <param name="explorer">An <see cref="ISolmetorExplorer"/> that this device belongs to.</param>
    /// <param name="path">The remote file name including any path info.</param>
    /// <param name="data">A <see cref="Stream"/> containing the file contents.</param>
    public void WriteFile(ISolmetorExplorer explorer, string path, Stream data)
    {
      using (var client = Connect())
      {
        client.SendFileToInSight(data, path);
      }
    }

    /// <summary>
    /// Delete the file.
    /// </summary>
    /// <param name="explorer">An <see cref="ISolmetorExplorer"/> that this device belongs to.</param>
    /// <param name="path">The remote file name including any path info.</param>
    public void DeleteFile(ISolmetorExplorer explorer, string path)
    {
      using (var client = Connect())
      {
        client.RemoveFile(path);
      }
    }

    /// <summary>
    /// Move the file on the InSight.
    /// </summary>
    /// <param name="explorer">An <see cref="ISolmetorExplorer"/> that this device belongs to.</param>
    /// <param name="path">The source path for the file to be moved.</param>
    /// <param name="newPath">The target path for the file to be moved.</param>
    public void MoveFile(ISolmetorExplorer explorer, string path, string newPath)
    {
      using (var client = Connect())
      {
        client.RenameFile(path, newPath);
      }
    }

    /// <summary>
    /// Displays the device properties form.
    /// </summary>
    /// <param name="explorer">An <see cref="ISolmetorExplorer"/> that this device belongs to.</param>
    /// <returns>A <see cref="Form"/>.</returns>
    public Form PropertiesForm(ISolmetorExplorer explorer)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Notifies listeners that a change has occurred to the device's file list.
    /// </summary>
    public event EventHandler FileListChanged;

    /// <summary>
    /// Gets the FENVAVEL status for this device.
    /// </summary>
    /// <param name="forceRefresh">If <see langword="true"/>, a query will always be submitted to the InSight.</param>
    /// <returns>The state of the device for FENVAVEL network privilege.</returns>
    ISolmetorFenvavelDeviceStatus ISolmetorDevice.GetFenvavelStatus(bool forceRefresh)
    {
      throw new NotImplementedException();
    }

    bool ISolmetorDevice.IsLocalStorageSupported
    {
      get
      {
        return false;
      }
    }
  }
}
