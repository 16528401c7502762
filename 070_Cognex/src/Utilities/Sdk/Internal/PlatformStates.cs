using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Utilities.Sdk.Internal
{
    // Written here: no part holds these types of the platform's web interface (part 075's Cognex.Launcher.Sdk.Internal
    // holds another generation, whose states have other names); their members are the ones the platform's web modules,
    // state manager and persistent state use. The states' numbers are not in the sources (value not in the sources):
    // they follow the order of the names.

    public enum FirmwareUpdateStates
    {
        kNone,
        None,
        ReadyToReceive,
        ReadyFlashWrite,
        InstallingFirmware,
        WriteInstallError,
        ReadyForRestart,
        Reboot,
        RebootForUpdate,
    }

    public enum BackupRestoreStates
    {
        kNone,
        None,
        BackupPending,
        PreparingBackup,
        BackupReady,
        BackupUploading,
        ReadyToReceive,
        RestorePending,
        RestoreRunning,
        RestoreReady,
        RestoreFailed,
        RestartAfterRestore,
    }

    public class FirmwareUpdateState
    {
        public FirmwareUpdateState()
        {
        }

        public FirmwareUpdateState(FirmwareUpdateState toCopy)
        {
            State = toCopy.State;
            User = toCopy.User;
            UserLocation = toCopy.UserLocation;
            FileSize = toCopy.FileSize;
            ProductId = toCopy.ProductId;
            Version = toCopy.Version;
            PercentFlashWrite = toCopy.PercentFlashWrite;
            Error = toCopy.Error;
            CameraUpdate = (CameraUpdateStatus[])toCopy.CameraUpdate?.Clone();
            LogFiles = (string[])toCopy.LogFiles?.Clone();
        }

        public FirmwareUpdateStates State { get; set; }

        public string User { get; set; }

        public string UserLocation { get; set; }

        public int? FileSize { get; set; }

        public string ProductId { get; set; }

        public string Version { get; set; }

        public int? PercentFlashWrite { get; set; }

        public int? Error { get; set; }

        public CameraUpdateStatus[] CameraUpdate { get; set; }

        public string[] LogFiles { get; set; }
    }

    public class BackupRestoreState
    {
        public BackupRestoreState()
        {
        }

        public BackupRestoreState(BackupRestoreState toCopy)
        {
            State = toCopy.State;
            Error = toCopy.Error;
            LogFiles = (string[])toCopy.LogFiles?.Clone();
        }

        public BackupRestoreStates State { get; set; }

        public int? Error { get; set; }

        public string[] LogFiles { get; set; }
    }

    public class CameraUpdateStatus
    {
        public string Name { get; set; }

        public int? CameraId { get; set; }

        public bool Enabled { get; set; }

        public bool IsEmulated { get; set; }

        public string IpAddress { get; set; }

        public string MacAddress { get; set; }

        public string Model { get; set; }

        public string SerialNumber { get; set; }

        public string Version { get; set; }
    }

    public class CameraStatus
    {
        public int LicensedCameras { get; set; }

        public CameraUpdateStatus[] Cameras { get; set; }
    }

    public interface IFirmwareUpdateController
    {
        FirmwareUpdateState FirmwareUpdateState { get; }

        string ReceivedFirmwarePath { get; }

        bool SetState(FirmwareUpdateState newState);

        void SetError(int error);

        void Report(string message);
    }

    public interface IBackupRestoreController
    {
        BackupRestoreState BackupRestoreState { get; }

        string ReceiveBackupPath { get; }

        Task<bool> SetState(BackupRestoreState newState, CancellationToken cancel);

        string GetBackupFile();

        bool AcceptBackupFile();

        void SetError(int error);

        void Report(string message);
    }

    public interface ICameraServices
    {
        CameraStatus Configuration { get; }

        Task<Nancy.HttpStatusCode> Configure(IEnumerable<CameraUpdateStatus> configuration);
    }
}
