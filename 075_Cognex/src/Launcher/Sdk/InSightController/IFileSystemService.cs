using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Launcher.Sdk.Services;

namespace Cognex.Launcher.Sdk.InSightController {
    public interface IFileSystemService {
        Task CheckForProject(DeviceFile folder, NetworkCredential userCredentials, IProgress<DeviceFile> progress, CancellationToken cancel);

        Task<List<DeviceFile>> GetFiles(DeviceModel device, string path, NetworkCredential userCredentials, IProgress<DeviceFile> progress, CancellationToken cancel);

        Task<IEnumerable<DeviceFile>> GetProjects(DeviceModel device, NetworkCredential userCredentials, IProgress<DeviceFile> progress, CancellationToken cancel);

        Task<DateTime> GetTimestamp(DeviceFile file, NetworkCredential userCredentials, CancellationToken cancel);

        Task<bool> IsOnline(DeviceModel device, int timeout = 2000);

        /// <summary>The controller's folder of projects.</summary>
        string StandardProjectFolder { get; }

        /// <summary>The folder of projects on a USB drive plugged into the controller.</summary>
        string UsbProjectFolder { get; }

        /// <summary>The folder of projects on the controller's SD card.</summary>
        string SdCardProjectFolder { get; }
    }
}
