using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Platform;
using Cognex.Utilities.Sdk.Internal;
using Xunit;
using ProductInfo = Cognex.Launcher.Sdk.Internal.ProductInfo;

namespace Tests.Platform
{
    // Part 070: the platform's state manager over the platform services' interface.
    public class StateManagerTests
    {
        class Services : ISystemServices
        {
            public bool InFailsafe => false;
            public PersistentState PersistentState { get; } = new PersistentState
            {
                StartupFirmwareState = FirmwareUpdateStates.ReadyToReceive,
                StartupBackupState = BackupRestoreStates.ReadyToReceive,
            };
            public CameraStatus Configuration { get; } = new CameraStatus { Cameras = new CameraUpdateStatus[0] };
            public InSightControllerState ControllerState => null;
            public Network.RegisteredPort[] Ports => new Network.RegisteredPort[0];
            public PlatformConfiguration PlatformConfiguration { get; } = new PlatformConfiguration { MaxCameras = 1 };
            public Task<bool> InstallMsi(string path, IProgress<KeyValuePair<string, int>> progress) => Task.FromResult(false);
            public Task<Nancy.HttpStatusCode> Configure(IEnumerable<CameraUpdateStatus> configuration) => Task.FromResult(Nancy.HttpStatusCode.OK);
            public Task SavePersistentState() => Task.CompletedTask;
            public Task Restart(bool isFailsafe) => Task.CompletedTask;
        }

        static async Task WithManager(Func<PlatformStateManager, Task> test)
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var manager = new PlatformStateManager(new Services(), Path.Combine(root, "log"), Path.Combine(root, "backup"), new ProductInfo());
            try
            {
                await test(manager);
            }
            finally
            {
                manager.Dispose();
                Directory.Delete(root, true);
            }
        }

        // A backup that cannot be made (no backup configuration in the data folder) ends with the states ready again,
        // so the next request is taken.
        [Fact]
        public async Task FailedBackupLeavesTheStatesReady()
        {
            string config = Path.Combine(PlatformConfiguration.DataFolderPath, "configs", "backupconfig1.9.1.json");
            string saved = File.Exists(config) ? File.ReadAllText(config) : null;
            if (saved != null) File.Delete(config);
            try
            {
                await WithManager(async manager =>
                {
                    Assert.False(await manager.SetState(new BackupRestoreState { State = BackupRestoreStates.BackupPending }, CancellationToken.None));
                    Assert.Equal(BackupRestoreStates.ReadyToReceive, ((IBackupRestoreController)manager).BackupRestoreState.State);
                    Assert.Equal(FirmwareUpdateStates.ReadyToReceive, manager.FirmwareUpdateState.State);
                    Assert.True(await manager.SetState(new BackupRestoreState { State = BackupRestoreStates.BackupUploading }, CancellationToken.None));
                });
            }
            finally
            {
                if (saved != null) File.WriteAllText(config, saved);
            }
        }
    }
}
