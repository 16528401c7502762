/*
 * Declares the device network service that IBackupRestoreService and IFirmwareUpdateService
 * extend. ReadNetwork and Resolve find devices and report progress as lists of DeviceModel, while
 * the per-device methods report single DeviceModel updates and return the updated model. Two
 * events signal a change in the device set and a detected device boot.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Cognex.CogNamer.Client;
using Cognex.Launcher.Sdk.Internal;

namespace Cognex.Launcher.Sdk
{
    public interface INetworkService : IDisposable
    {
        event Action DevicesChanged;

        event Action<DeviceModel> DeviceBootDetected;

        void RefreshLocalNetwork();

        IEnumerable<Task<DeviceModel>> ScanDevices(IEnumerable<DeviceModel> devices, IProgress<DeviceModel> progress, CancellationToken cts, NetworkCredential userCredentials = null, bool fullScan = true);

        Task<ICollection<DeviceModel>> ReadNetwork(IProgress<List<DeviceModel>> progress, CancellationToken cts, bool refresh = false, bool readAll = false, NetworkCredential userCredentials = null);

        Task<IEnumerable<DeviceModel>> Resolve(IEnumerable<string> toResolve, IProgress<List<DeviceModel>> progress, CancellationToken cts, NetworkCredential userCredentials = null, bool refresh = false, bool getServices = false, bool broadcast = false);

        /// <summary>
        /// Takes the same DeviceModel and NetworkSettings as ChangeNetworkSettings, plus the remote
        /// subnets, and returns a bool directly rather than a task.
        /// </summary>
        bool CheckNetworkSettings(DeviceModel device, NetworkSettings newSettings, IEnumerable<ICogNamerRemoteSubnet> subnets, Logger logger = null);

        /// <summary>
        /// ChangeNetworkSettings, FactoryReset, ResetPassword and Restart each take dontWait,
        /// defaulting to false; of these four only ResetPassword takes no credentials.
        /// </summary>
        Task<DeviceModel> ChangeNetworkSettings(DeviceModel model, NetworkSettings newSettings, NetworkCredential userCredentials, IProgress<DeviceModel> progress, CancellationToken cts, bool dontWait = false);

        Task<DeviceModel> FactoryReset(DeviceModel model, NetworkCredential userCredentials, IProgress<DeviceModel> progress, CancellationToken cts, bool dontWait = false);

        Task<DeviceModel> ResetPassword(DeviceModel model, IProgress<DeviceModel> progress, CancellationToken cts, bool dontWait = false);

        Task<DeviceModel> Restart(DeviceModel model, NetworkCredential userCredentials, IProgress<DeviceModel> progress, CancellationToken cts, bool dontWait = false);

        Task Identify(DeviceModel model, CancellationToken cts);

        int MaxHostName { get; }
    }
}
