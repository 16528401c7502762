using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Designer.Remote.FileSystem;

namespace Cognex.Launcher.Sdk.InSightController
{
    /// <summary>
    /// The files of a controller, as the launcher's screens browse them for projects. The controller
    /// serves its file system over FTP; the listing and time stamps are read by the controller file
    /// system of the remote designer (<see cref="ControllerFileSystem"/>), whose files this service
    /// hands on as <see cref="DeviceFile"/>s. A project is a folder holding the project file named
    /// after it (Demo/Demo.cdp), as the remote designer reads it.
    /// </summary>
    public class FileSystemService : ServicesBase, IFileSystemService
    {
        public FileSystemService(Factory factory)
            : base(factory)
        {
        }

        // The controller's project folders, as the remote designer's project folders name them.
        public string StandardProjectFolder => "/home/admin/solution";

        public string UsbProjectFolder => "/media/usb";

        public string SdCardProjectFolder => "/media/mmcblk0p2";

        public async Task<List<DeviceFile>> GetFiles(DeviceModel device, string path, NetworkCredential userCredentials, IProgress<DeviceFile> progress, CancellationToken cancel)
        {
            cancel.ThrowIfCancellationRequested();
            var files = new List<DeviceFile>();
            foreach (var file in await FileSystemOf(device, userCredentials).GetFilesAsync(path).ConfigureAwait(false))
            {
                var deviceFile = new DeviceFile(device, file.Path)
                {
                    IsDirectory = file.IsDirectory,
                    LastWriteTime = file.LastWriteTime,
                    DiscoveredPath = file.DiscoveredPath
                };
                files.Add(deviceFile);
                progress?.Report(deviceFile);
            }

            return files;
        }

        public async Task CheckForProject(DeviceFile folder, NetworkCredential userCredentials, IProgress<DeviceFile> progress, CancellationToken cancel)
        {
            var projectFile = folder.Filename + ProjectUtilities.ProjectExtension;
            folder.IsProject = folder.IsDirectory &&
                (await GetFiles(folder.Device, folder.Path, userCredentials, null, cancel).ConfigureAwait(false))
                    .Any(file => !file.IsDirectory && file.Filename == projectFile);
            progress?.Report(folder);
        }

        public async Task<IEnumerable<DeviceFile>> GetProjects(DeviceModel device, NetworkCredential userCredentials, IProgress<DeviceFile> progress, CancellationToken cancel)
        {
            var projects = new List<DeviceFile>();
            foreach (var folder in await GetFiles(device, StandardProjectFolder, userCredentials, null, cancel).ConfigureAwait(false))
            {
                if (!folder.IsDirectory)
                    continue;
                await CheckForProject(folder, userCredentials, null, cancel).ConfigureAwait(false);
                if (folder.IsProject)
                {
                    projects.Add(folder);
                    progress?.Report(folder);
                }
            }

            return projects;
        }

        public Task<DateTime> GetTimestamp(DeviceFile file, NetworkCredential userCredentials, CancellationToken cancel)
        {
            cancel.ThrowIfCancellationRequested();
            var controller = ControllerOf(file.Device);
            return new ControllerFileSystem(controller, userCredentials).GetTimestampAsync(new ControllerFile(controller, file.Path));
        }

        /// <summary>
        /// True when the controller's file system (its FTP service) answers within the timeout, in
        /// milliseconds.
        /// </summary>
        public async Task<bool> IsOnline(DeviceModel device, int timeout = 2000)
        {
            using (var client = new TcpClient())
            {
                var connect = client.ConnectAsync(device.IPAddress, FtpPort);
                if (await Task.WhenAny(connect, Task.Delay(timeout)).ConfigureAwait(false) != connect)
                    return false;
                try
                {
                    await connect.ConfigureAwait(false);
                    return client.Connected;
                }
                catch (SocketException)
                {
                    return false;
                }
            }
        }

        private const int FtpPort = 21;

        private static ControllerInfo ControllerOf(DeviceModel device)
        {
            return new ControllerInfo(ftp: new Uri("ftp://" + device.IPAddress + ":" + FtpPort));
        }

        private static ControllerFileSystem FileSystemOf(DeviceModel device, NetworkCredential userCredentials)
        {
            return new ControllerFileSystem(ControllerOf(device), userCredentials);
        }
    }
}
