/*
 * Bundles the settings for one backup or restore run: the target device, the backup files found
 * and the one chosen, and flags that steer the run. It also holds lists the run fills with ignored
 * errors and files it could not restore. Copy leaves ProcSettings, GetProcSettings and those two
 * lists as they were.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Launcher.Sdk
{
    public class BackupRestoreModel
    {
        public DeviceModel Device { get; set; }
        public List<BackupFileModel> AvailableBackupFiles { get; set; } = new List<BackupFileModel>();
        public BackupFileModel SelectedBackupFile { get; set; } = new BackupFileModel();
        public string ProcSettings { get; set; }
        public bool GetProcSettings { get; set; }
        public bool RestoreIdentity { get; set; }
        public bool RestoreToDifferentDevice { get; set; }
        /// <summary>
        /// Ignore errors during backup or restore
        /// </summary>
        public bool IgnoreErrors { get; set; }

        /// <summary>
        /// Exceptions ignored by backup or restore
        /// </summary>
        public List<Exception> IgnoredBackupErrors { get; set; } = null;

        /// <summary>
        /// Starts empty, unlike IgnoredBackupErrors, which starts as null and needs a null check.
        /// </summary>
        public List<string> FailedToRestoreFilesList { get; set; } = new List<string>();

        public BackupRestoreModel()
        {

        }

        public BackupRestoreModel(BackupRestoreModel copy)
        {
            Copy(copy);
        }

        public void Copy(BackupRestoreModel copy)
        {
            // The selected file is shared by reference while the available files below are copied
            // one by one. The copy's selection is therefore not one of its list's instances,
            // though it still matches one by Equals, which compares paths.
            SelectedBackupFile = copy.SelectedBackupFile;
            Device = new DeviceModel(copy.Device);
            RestoreIdentity = copy.RestoreIdentity;
            RestoreToDifferentDevice = copy.RestoreToDifferentDevice;
            IgnoreErrors = copy.IgnoreErrors;
            AvailableBackupFiles = new List<BackupFileModel>();
            AvailableBackupFiles.AddRange(copy.AvailableBackupFiles.Select((BackupFileModel f) => new BackupFileModel(f)));
        }
    }
}
