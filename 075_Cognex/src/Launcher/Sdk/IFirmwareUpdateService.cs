/*
 * Declares a firmware update service that extends INetworkService. GetAllFirmwareFiles lists
 * FirmwareFileModel entries from a directory, GetDeviceFirmware pairs devices with those files
 * into FirmwareUpdateModel tasks, and UpdateFirmware takes such models.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Launcher.Sdk
{
    public interface IFirmwareUpdateService : INetworkService, IDisposable
    {
        /// <summary>
        /// Unlike the device methods, progress here is reported as a double rather than as
        /// DeviceModel updates.
        /// </summary>
        Task<List<FirmwareFileModel>> GetAllFirmwareFiles(string directory, IProgress<double> progress, CancellationToken cancel);

        IEnumerable<Task<FirmwareUpdateModel>> GetDeviceFirmware(IEnumerable<DeviceModel> devices, IProgress<DeviceModel> progress, CancellationToken cts, IEnumerable<FirmwareFileModel> availableFiles, NetworkCredential credentials);

        IEnumerable<Task<DeviceModel>> CheckState(IEnumerable<DeviceModel> toUpdate, IProgress<DeviceModel> progress, CancellationToken cancel, NetworkCredential credentials);

        IEnumerable<Task<FirmwareUpdateModel>> UpdateFirmware(IEnumerable<FirmwareUpdateModel> toUpdate, IProgress<DeviceModel> progress, CancellationToken cancel, NetworkCredential userCredentials, bool ignoreErrors = false);

        FirmwareUpdateCapablities Capablities { get; }
    }
}
