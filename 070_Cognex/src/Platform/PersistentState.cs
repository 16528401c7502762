/*
 * Holds platform run state that persists across restarts, stored as JSON in a fixed file under the
 * platform data folder. Load deserializes that file. When the file is missing, unreadable or
 * deserializes to null, Load falls back to a default that is also written back. Save overwrites
 * the file asynchronously and logs failures instead of throwing. The other factories build states
 * in memory without saving.
 */
using System;
using Cognex.Extensions;
using Cognex.Utilities.Sdk.Internal;
using Newtonsoft.Json;
using System.IO;

namespace Cognex.Platform
{
    /// <summary>
    /// This class defines the state information that can be user configured and used across platform versions.
    /// </summary>
    public class PersistentState
    {
        public bool InFailSafe { get; set; }

        public PlatformState State { get; set; }

        public PlatformStateError Error { get; set; }

        public bool PendingFirmwareUpdate { get; set; }

        /// <summary>
        /// These initializers keep kNone when the JSON omits the property.
        /// </summary>
        public FirmwareUpdateStates StartupFirmwareState { get; set; } = FirmwareUpdateStates.kNone;

        public BackupRestoreStates StartupBackupState { get; set; } = BackupRestoreStates.kNone;

        public PersistentState Clone()
        {
            return new PersistentState
            {
                InFailSafe = InFailSafe,
                State = State,
                Error = Error,
                StartupFirmwareState = StartupFirmwareState,
                StartupBackupState = StartupBackupState,
                PendingFirmwareUpdate = PendingFirmwareUpdate
            };
        }

        public bool IsDifferentState(PersistentState otherState)
        {
            // Only State and Error are compared, so instances differing just in InFailSafe or the
            // startup flags count as the same. otherState must not be null.
            return otherState.State != State || otherState.Error != Error;
        }

        #region Load and Save
        public static PersistentState Load()
        {
            PersistentState persistentState = null;
            try
            {
                if (File.Exists(FilePath))
                {
                    // A file containing JSON null deserializes to null and falls through to the
                    // defaults, just like a missing file.
                    persistentState = JsonConvert.DeserializeObject<PersistentState>(File.ReadAllText(FilePath));
                }
            }
            catch (Exception ex)
            {
                Logging.Log("Failed to load the settings\n" + ex, System.Diagnostics.EventLogEntryType.Error);
            }
            // A read or parse error is logged and also ends here, and the written defaults replace
            // the unreadable file.
            return persistentState ?? CreateDefaultOptionsAndSave();
        }

        public static async System.Threading.Tasks.Task Save(PersistentState options)
        {
            try
            {
                string json = JsonConvert.SerializeObject(options);
                // File.Create truncates any existing file before the JSON is written. Exceptions
                // are logged, so the returned task completes without faulting.
                using (FileStream writer = File.Create(FilePath))
                {
                    using (var streamWriter = new StreamWriter(writer))
                    {
                        await streamWriter.WriteAsync(json);
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Log("Failed to save the settings\n" + e, System.Diagnostics.EventLogEntryType.Error);
            }
        }
        #endregion

        #region File Location
        private static string FilePath
        {
            get
            {
                return Path.Combine(PlatformConfiguration.DataFolderPath, "configs", "persistentState_1.9.1.json");
            }
        }
        #endregion

        /// <summary>
        /// Creates the default options to be used if no configuration file exists.
        /// </summary>
        /// <returns></returns>
        public static PersistentState CreateDefaultOptionsAndSave()
        {
            var defaultOps = new PersistentState
            {
                InFailSafe = false,
                State = PlatformState.Unknown,
                Error = PlatformStateError.None,
                PendingFirmwareUpdate = false,
                StartupFirmwareState = FirmwareUpdateStates.kNone,
                StartupBackupState = BackupRestoreStates.kNone
            };

            // The save is not awaited, so the defaults are returned before the write finishes and
            // any save error reaches only the log.
            Save(defaultOps).IgnoreResult(); // Save so users have access to the default settings
            return defaultOps;
        }

        public static PersistentState CreateDefaultOptions(PlatformState state, PlatformStateError error = PlatformStateError.None)
        {
            var defaultOps = new PersistentState
            {
                InFailSafe = false,
                State = state,
                Error = error,
                PendingFirmwareUpdate = false,
                StartupFirmwareState = FirmwareUpdateStates.kNone,
                StartupBackupState = BackupRestoreStates.kNone
            };
            return defaultOps;
        }

        public static PersistentState CreateStartingOrStoppedState(PlatformState previousState)
        {
            var defaultOps = new PersistentState
            {
                InFailSafe = false,
                State = previousState == PlatformState.Starting ? PlatformState.Starting : PlatformState.Stopped,
                Error = PlatformStateError.None,
                PendingFirmwareUpdate = false,
                StartupFirmwareState = FirmwareUpdateStates.kNone,
                StartupBackupState = BackupRestoreStates.kNone
            };
            return defaultOps;
        }

        public override string ToString()
        {
            // Only State and Error are shown, e.g. "{Stopped,None}".
            return "{" + State.ToString() + "," + Error.ToString() + "}";
        }
    }
}
