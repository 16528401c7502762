/*
 * Holds the SDK's internal enums: failure codes for backup and firmware work, the backup/restore
 * and firmware-update state sequences, an operational status and general error categories. The
 * firmware codes sit just below the backup codes, so a new code must avoid both ranges.
 */
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace Cognex.Launcher.Sdk.Internal {
    public enum BackupExceptions
    {
        AuthenticationError = -2147475355,
        InvalidStateChange = -2147475354,
        BadFile = -2147475353,
        BackupRejected = -2147475352,
        RestoreRejected = -2147475351,
        NotEnoughSpaceAvailableToCreateBackup = -2147475350
    }

    public enum BackupRestoreStates
    {
        Error = -1,
        Invalid = 0,
        /// <summary>
        /// Unnumbered members count up from Error and Invalid, so Allowed is 1 and Restart is 9.
        /// </summary>
        Allowed,
        CreateBackup,
        CreatingBackup,
        BackupReady,
        RestoreReady,
        Restore,
        Restoring,
        RestoreComplete,
        Restart
    }

    public enum TelvarenOperationalStatus
    {
        Idle = 0,
        Busy,
        Maintenance
    }

    public enum FirmwareExceptions
    {
        InvalidStateChange = -2147475358,
        AuthenticationError = -2147475359,
        BadPackageFile = -2147475357,
        BadFirmware = -2147475356,
    }

    public enum FirmwareUpdateStates
    {
        Error = -1,
        Invalid = 0,
        /// <summary>
        /// Likewise UpdateAllowed is 1 and Restart is 7.
        /// </summary>
        UpdateAllowed,
        NoUpdates,
        ReadyForUpdate,
        WriteToFlash,
        Writing,
        WriteComplete,
        Restart
    }

    public enum GeneralExceptions
    {
        GeneralError = 0x01,
        CommunicationError = 0x02,
        AuthenticationError = 0x03,
        CommandFailed = 0x04,
        FileSystemError = 0x05,
        Timeout = 0x06,
        ApiError = 0x07
    }
}
