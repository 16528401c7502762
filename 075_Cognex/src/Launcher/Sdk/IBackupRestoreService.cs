/*
 * Declares a device backup and restore service that extends INetworkService. GetAllBackupFiles
 * yields the file list that GetDeviceBackup takes, and GetDeviceBackup yields the
 * BackupRestoreModel type that GetBackup and PutBackup take in sequences.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Launcher.Sdk
{
    public interface IBackupRestoreService : INetworkService, IDisposable
    {
        Task<List<BackupFileModel>> GetAllBackupFiles(string directory, CancellationToken cts);

        BackupRestoreModel GetDeviceBackup(DeviceModel device, List<BackupFileModel> availableFiles);

        /// <summary>
        /// Returns a sequence of tasks rather than one task, so each result can be awaited on its
        /// own.
        /// </summary>
        IEnumerable<Task<BackupRestoreModel>> GetBackup(IEnumerable<BackupRestoreModel> toBackup, IProgress<DeviceModel> progress, CancellationToken cts, NetworkCredential userCredentials);

        IEnumerable<Task<DeviceModel>> CheckState(IEnumerable<DeviceModel> toRestore, IProgress<DeviceModel> progress, CancellationToken cancel, NetworkCredential credentials);

        IEnumerable<Task<BackupRestoreModel>> PutBackup(IEnumerable<BackupRestoreModel> toRestore, IProgress<DeviceModel> progress, CancellationToken cts, NetworkCredential userCredentials);
    }
}
