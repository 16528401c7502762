/*
 * Presents one networked sensor host as a file-system device in an explorer. Only file read,
 * write, move and delete are allowed. Backup, restore, clone, report and firmware operations throw
 * NotSupportedException, and the other members give empty or null answers. Each file operation
 * opens a fresh FTP connection through Connect, does one job and disposes the connection. That
 * connection uses the credentials and FTP port of the shared connected sensor, not of this host.
 * Writes and moves raise FileListChanged. The name, the ftp URI, the sensor ID and the icon all
 * come from the host record.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Cognex.Explorer;
using Cognex.InSight.Ftp;
using Cognex.InSight.Net;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.WaferID.WaferIDControl.Utility
{
    internal class InSightDevice : ISolmetorDevice
    {
        public InSightDevice(SolmetorHostSensor host, SolmetorInSight connectedInSight)
        {
            HostSensor = host;
            ConnectedInSight = connectedInSight;
        }

        public SolmetorHostSensor HostSensor { get; private set; }

        public SolmetorInSight ConnectedInSight { get; private set; }

        /// <summary>
        /// The port starts at the standard FTP port 21 and is replaced by the connected sensor's
        /// configured FTP local port when its settings are available. The host name is used when
        /// there is no IP address, or when the IP string is not valid. Otherwise the IP address is
        /// used. If connecting fails, the client is disconnected and the exception rethrown, so
        /// callers never receive a half-connected client.
        /// </summary>
        private SolmetorFtpClient Connect(ISolmetorExplorer explorer, bool useAnsiEncoding)
        {
            int FtpPort = 21;

            SolmetorSettings settings = ConnectedInSight.Sensor.GetSettings();
            if (null != settings)
            {
                FtpPort = settings.NetworkSettings.FtpSettings.LocalPort;
            }


            // useAnsiEncoding chooses a client with a fixed code-page encoding. Every caller in
            // this class passes false, so each connection uses the client's default encoding.
            SolmetorFtpClient client = (useAnsiEncoding) ? new SolmetorFtpClient(this, Encoding.GetEncoding(1252)) :
                                                      new SolmetorFtpClient(this);
            try
            {
                if (null == HostSensor.IPAddress || !SolmetorHost.IsValidHostIPAddress(HostSensor.IPAddressString))
                {
                    client.Connect(HostSensor.Name, ConnectedInSight.Username, ConnectedInSight.Password, FtpPort);
                }
                else
                {
                    client.Connect(HostSensor.IPAddress, ConnectedInSight.Username, ConnectedInSight.Password, FtpPort);
                }
            }
            catch
            {
                client.Disconnect();
                throw;
            }

            return client;
        }

        #region ISolmetorDevice Members

        public IDictionary Attributes
        {
            // Each access returns a new, empty Hashtable, so anything added to it is lost.
            get { return new Hashtable(); }
        }

        public ISolmetorDeviceAction[] GetActions()
        {
            return null;
        }

        public Form PropertiesForm(ISolmetorExplorer explorer)
        {
            return null;
        }

        public IDictionary GetAttributes()
        {
            return Attributes;
        }

        // The wafer control's device only reads and writes files: no user access server, no
        // secure mode, no local storage.
        bool ISolmetorDevice.IsFenvavelSupported
        {
            get { return false; }
        }

        bool ISolmetorDevice.IsSecureSupported
        {
            get { return false; }
        }

        bool ISolmetorDevice.IsLocalStorageSupported
        {
            get { return false; }
        }

        string ISolmetorDevice.GetFenvavelPhysicalId()
        {
            return null;
        }

        Cognex.InSight.UserAccess.ISolmetorFenvavelDeviceStatus ISolmetorDevice.GetFenvavelStatus(bool forceRefresh)
        {
            return null;
        }

        void ISolmetorDevice.Backup(ISolmetorExplorer explorer, SolmetorBackupDirectoryInfo info, Hashtable settings, Form form, ProgressEventHandler progressHandler)
        {
            throw new NotSupportedException();
        }

        void ISolmetorDevice.Restore(ISolmetorExplorer explorer, SolmetorBackupDirectoryInfo info, Hashtable settings, Form form, ProgressEventHandler progressHandler)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region ISolmetorDeviceSynchronization Members

        public void Backup(ISolmetorExplorer explorer, string backupDirectory, Hashtable settings, Form form, ProgressEventHandler progressHandler)
        {
            throw new NotSupportedException();
        }

        public void Restore(ISolmetorExplorer explorer, string backupDirectory, Hashtable settings, Form form, ProgressEventHandler progressHandler)
        {
            throw new NotSupportedException();
        }

        public void Clone(ISolmetorExplorer explorer, ISolmetorDevice[] sensors, Form form, ProgressEventHandler progressHandler)
        {
            throw new NotSupportedException();
        }

        public void CreateReport(ISolmetorExplorer explorer, XmlWriter report, Form form, ProgressEventHandler progressHandler)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region ISolmetorDeviceFirmware Members

        public string[] GetAvailableFirmwareVersions(ISolmetorExplorer explorer)
        {
            throw new NotSupportedException();
        }

        public int UpdateFirmware(ISolmetorExplorer explorer, string version, ProgressEventHandler progress)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region ISolmetorDeviceIdentification Members

        public string Name
        {
            get { return HostSensor.Name; }
        }

        public Uri Path
        {
            get { return new Uri("ftp://" + ((0 == HostSensor.IPAddressString.Length) ? HostSensor.Name : HostSensor.IPAddressString)); }
        }

        /// <summary>
        /// The ID is computed on the first read and kept in mSensorID from then on. A host whose
        /// name matches the local machine's DNS host name, compared without case, gets the fixed
        /// emulator ID. Any other host gets the prefix followed by its MAC address.
        /// </summary>
        public string SensorID
        {
            get
            {
                if (null == mSensorID)
                {
                    if (0 == string.Compare(HostSensor.Name, Dns.GetHostName(), true, CultureInfo.InvariantCulture))
                        mSensorID = "In-Sight:Emulator";
                    else
                    {
                        if (null != HostSensor)
                        {
                            mSensorID = "In-Sight:" + HostSensor.MacAddress;
                        }
                        else
                        {
                            mSensorID = string.Format(CultureInfo.InvariantCulture, "In-Sight:{0}:{1}:{2}:{3}", new object[]
                            {
                                HostSensor.GetType().Name,
                                HostSensor.Type.ToString(), HostSensor.Name, HostSensor.IPAddressString
                            });
                        }
                    }
                }
                return mSensorID;
            }
        }

        #endregion

        #region ISolmetorDeviceIndicators Members

        /// <summary>
        /// Exactly four file actions are allowed. Every other action, including any value added to
        /// the enum later, gets false.
        /// </summary>
        public bool IsAllowed(SolmetorDeviceExplorerAction action)
        {
            switch (action)
            {
                case SolmetorDeviceExplorerAction.FileRead:
                case SolmetorDeviceExplorerAction.FileWrite:
                case SolmetorDeviceExplorerAction.FileMove:
                case SolmetorDeviceExplorerAction.FileDelete:
                    return true;
                default:
                    return false;
            }
        }

        #endregion

        #region ISolmetorDeviceImage Members

        public Bitmap GetImage(bool large, bool viewShowing)
        {
            // A null model number is treated as empty, so such a host gets the generic icon pair
            // unless it is an emulator. The emulator check comes first, so the model prefix test
            // applies only to other hosts.
            ExplorerIcons type = ExplorerIcons.InSight;

            string model = HostSensor.ModelNumber ?? string.Empty;
            string lmodel = model.ToLower(System.Globalization.CultureInfo.InvariantCulture);

            // Emulator (unconfigured) hosts get emulator icons, and the active variants are used while the
            // view is showing.
            if (HostSensor.Type == SolmetorHostType.InSightEmulator)
            {
                type = (viewShowing) ? ExplorerIcons.InSightS302BackEmulating :
                                       ExplorerIcons.InSightS302BackEmulator;
            }
            else if (lmodel.StartsWith("17"))
            {
                type = (viewShowing) ? ExplorerIcons.In_Sight_7200_Active :
                                       ExplorerIcons.In_Sight_7200;
            }
            else
            {
                type = (viewShowing) ? ExplorerIcons.InSightActive :
                                       ExplorerIcons.InSight;
            }
            return ExplorerImageList.GetIcon(type, large);
        }

        #endregion

        #region ISolmetorDeviceRegistry Members

        public event EventHandler FileListChanged;

        #endregion

        #region ISolmetorDeviceFilesystem Members

        /// <summary>
        /// The connection is disposed when the using block ends, even if RemoveFile throws. No
        /// FileListChanged is raised for deletes.
        /// </summary>
        public void DeleteFile(ISolmetorExplorer explorer, string path)
        {
            using (SolmetorFtpClient client = Connect(explorer, false))
            {
                client.RemoveFile(path);
            }
        }

        /// <summary>
        /// The lock on this device serializes the listing call for threads that share the same
        /// device object. Names ending in ".upd", compared without case, are left out. Directories
        /// are added without a size, and files with their size. The sorter then puts directories
        /// before files, each group ordered by name without regard to case.
        /// </summary>
        public ISolmetorDeviceFileInfo[] ListFiles(ISolmetorExplorer explorer, string path, string filter)
        {
            List<ISolmetorDeviceFileInfo> list = new List<ISolmetorDeviceFileInfo>();

            using (SolmetorFtpClient client = Connect(explorer, false))
            {
                SolmetorFileCollection files;
                lock (this)
                {
                    files = client.GetFileCollection(path);
                }
                for (int i = 0; i < files.Count; ++i)
                {
                    string name = files[i].Name.ToLower(CultureInfo.CurrentCulture);
                    if (name.EndsWith(".upd")) // don't list update files
                        continue;
                    if (files[i].IsDirectory)
                        list.Add(new SolmetorInSightFile(files[i].Name, true));
                    else
                        list.Add(new SolmetorInSightFile(files[i].Name, files[i].Size));
                }
            }

            list.Sort(new InSightFileSorter());
            return list.ToArray();
        }

        public void MoveFile(ISolmetorExplorer explorer, string path, string newPath)
        {
            using (SolmetorFtpClient client = Connect(explorer, false))
            {
                // A host at version 2.90.0.0.0 or later renames the file with a single FTP rename.
                // An older host, or one with no version, copies the data through memory to the new
                // name and then deletes the original. The original is deleted only after the send
                // has completed, so if the send fails the original remains. The event is raised on
                // both paths, but only if nothing threw.
                if (null != HostSensor && null != HostSensor.Version &&
                    0 <= HostSensor.Version.CompareTo(new SolmetorHostVersion(2, 90, 0, 0, 0)))
                {
                    client.RenameFile(path, newPath);
                }
                else
                {
                    MemoryStream data = new MemoryStream();

                    // Read in file and send to InSight with new name
                    client.ReadFileFromInSight(data, path);
                    // Reading leaves the stream position at the end of the data. Without this
                    // rewind the send would read from the end and upload an empty file.
                    data.Position = 0;
                    client.SendFileToInSight(data, newPath);

                    // Remove file
                    client.RemoveFile(path);
                }

                // Raise File Event for Sensor
                if (null != FileListChanged)
                    FileListChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The whole file is buffered in memory, and the FTP connection is closed before the caller
        /// sees the stream.
        /// </summary>
        public Stream ReadFile(ISolmetorExplorer explorer, string path)
        {
            MemoryStream data = new MemoryStream();

            using (SolmetorFtpClient client = Connect(explorer, false))
            {
                client.ReadFileFromInSight(data, path);
            }

            // The returned stream is rewound to the start of the data, so callers can read it
            // directly.
            data.Position = 0;
            return data;
        }

        /// <summary>
        /// The event is raised after the connection has closed, and it is skipped if
        /// SendFileToInSight throws.
        /// </summary>
        public void WriteFile(ISolmetorExplorer explorer, string path, Stream data)
        {
            using (SolmetorFtpClient client = Connect(explorer, false))
            {
                client.SendFileToInSight(data, path);
            }

            // Raise File Event for Sensor
            if (null != FileListChanged)
                FileListChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Names are compared in lower case, using the current culture. proc.set is always
        /// rejected. The image and screen names are rejected on emulator hosts; on other hosts they
        /// are rejected only when the connected sensor's system type is an emulator. Any other name
        /// is accepted. For example, "Image.BMP" on a non-emulator host, with a non-emulator
        /// connected sensor, is valid.
        /// </summary>
        public bool ValidateFilename(string name)
        {
            bool valid = false;
            name = name.ToLower(CultureInfo.CurrentCulture);

            if (HostSensor.Type == SolmetorHostType.InSightEmulator)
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
                        valid = !ConnectedInSight.Sensor.SystemType.IsEmulator();
                        break;
                    default:
                        valid = true;
                        break;
                }
            }

            return valid;
        }

        #endregion

        /// <summary>
        /// Holds the cached SensorID. It stays null until SensorID is first read.
        /// </summary>
        private string mSensorID;
    }
}
