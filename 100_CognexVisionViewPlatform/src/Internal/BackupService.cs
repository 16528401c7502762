/*
 * Backs up and restores the device's application and system settings folders, either when called
 * directly through IBackupService or when the native backup service raises events through the
 * BackupServiceAPI singleton. The constructor reads the device identity and subscribes the
 * handlers on that singleton. Both entry paths go through DoBackupSynchronous and
 * DoRestoreSynchronous, which run one operation at a time under _syncRoot. A backup writes
 * backup.xml, recording where each file came from, and then copies the files flat into the
 * destination. A restore reads that record, checks the product type, clears the live folders and
 * routes each file back to where it belongs, after which the platform is restarted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Net.Implementation.Attributes;
using Cognex.Telvaren.Platform;
using Cognex.VisionView.Platform.Services;
using Cognex.VisionView.Platform.Properties;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.VisionView.Platform.Internal
{
    // Imported here so that Strings names this class, not the global namespace's Strings of part 120.
    using Cognex.VisionView.Platform.Properties;
    internal sealed class BackupService : IBackupService
    {
        private readonly CogPlatform _device;
        private readonly FeatureUpdateService _featureUpdateService;
        private readonly ICogNamerSupport _cogNamerSupport;
        private readonly IEnvironmentService _environmentService;
        private readonly IPermissionsService _permissionsService;
        private readonly IHardwareService _hardwareService;
        /// <summary>
        /// One-shot restart timer. While it is non-null a restart is already pending, so further
        /// requests are ignored until it fires.
        /// </summary>
        private Timer _platformRestartTimer;
        private readonly object _syncRoot = new object();

        /// <summary>
        /// BackupServiceAPI.Init throws InvalidOperationException on a second call, so only one
        /// instance of this class can be constructed per process.
        /// </summary>
        public BackupService(
            CogPlatform device,
            string hostName,
            FeatureUpdateService featureUpdateService,
            ICogNamerSupport cogNamerSupport,
            IEnvironmentService environmentService,
            IPermissionsService permissionsService,
            IHardwareService hardwareService)
        {
            _device = device;
            _featureUpdateService = featureUpdateService;
            _cogNamerSupport = cogNamerSupport;
            _permissionsService = permissionsService;
            _environmentService = environmentService;
            _hardwareService = hardwareService;

            var cogNamerSettings = _cogNamerSupport.GetDeviceSettings();

            InitBackupServiceAPI(hostName, cogNamerSettings);
        }

        #region IBackupService
        void IBackupService.BackupTo(string folder)
        {
            DoBackupSynchronous(folder);
        }

        /// <summary>
        /// The restart runs synchronously once the restore returns. If the restore throws,
        /// RestartPlatform is never reached.
        /// </summary>
        void IBackupService.RestoreFrom(string folder, bool networkRestore)
        {
            DoRestoreSynchronous(folder, networkRestore);
            _hardwareService.RestartPlatform();
        }
        #endregion

        /// <summary>
        /// Hands the host name, device type, model, id and firmware version parts to the native
        /// service. The handlers are subscribed only after Init has run.
        /// </summary>
        private void InitBackupServiceAPI(string hostName, CogNamerApi.CogNamerDevice cogNamerDevice)
        {
            var type = cogNamerDevice.Type;
            var model = cogNamerDevice.Model;
            var deviceId = cogNamerDevice.DeviceId;
            Version version;
            TelvarenVersionExtensions.TryParse(cogNamerDevice.FirmwareVersion, out version);

            var backupServiceAPI = BackupServiceAPI.Instance;
            backupServiceAPI.Init(
                hostName,
                type,
                model,
                deviceId,
                version.Major,
                version.Minor,
                version.Revision
                );

            backupServiceAPI.BackupEvent += DoBackup;
            backupServiceAPI.RestoreEvent += DoRestore;
            backupServiceAPI.VerifyUserCredentialsEvent += VerifyUserCredentials;
        }

        /// <summary>
        /// The lock keeps a direct caller and a native-service callback from backing up or
        /// restoring at the same moment. Any failure reaches the caller as an ApplicationException
        /// that carries only the original message.
        /// </summary>
        private List<string> DoBackupSynchronous(string destPath)
        {
            lock (_syncRoot)
            {
                try
                {
                    return BackupTo(destPath);
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(ex.Message);
                }
            }
        }

        private void DoRestoreSynchronous(string destPath, bool networkRestore)
        {
            lock (_syncRoot)
            {
                try
                {
                    RestoreFrom(destPath, networkRestore);
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(ex.Message);
                }
            }
        }

        /// <summary>
        /// Checks the user name and the internal password form produced by CredentialSecurity
        /// against the permissions service. The result is written into the args so that
        /// BackupServiceAPI can read it once the event returns.
        /// </summary>
        private void VerifyUserCredentials(object sender, VerifyUserCredentialsArgs e)
        {
            var credentials = new CredentialSecurity(
                new Credentials(e.UserName, e.Password));
            e.ValidCredentials = _permissionsService.VerifyCredentials(credentials.UserName, credentials.InternalPassword);
        }

        /// <summary>
        /// Runs a backup into TempBackupWebPath and reports each file as a path relative to
        /// WebRootFolder together with its CRC32. For example, WebRootFolder "C:\web" and
        /// TempBackupWebPath "C:\web\tmp\bk" give the backupPath "tmp\bk". Any exception is
        /// reported through ReturnError and never reaches the native caller.
        /// </summary>
        private void DoBackup(object sender, BackupEventArg e)
        {
            try
            {
                string backupPath = _device.DeviceSettings.TempBackupWebPath.Replace(
                    _device.DeviceSettings.WebRootFolder, string.Empty).Trim('\\');

                var files = DoBackupSynchronous(_device.DeviceSettings.TempBackupWebPath);
                var transferFiles = new List<TransferFile>();
                foreach (var file in files)
                {
                    // Each copied file is read in full to compute its checksum.
                    var crc = new Crc32();
                    using (var s = System.IO.File.Open(file, FileMode.Open, FileAccess.Read))
                    {
                        crc.ComputeHash(s);
                    }
                    transferFiles.Add(new TransferFile(file.Replace(_device.DeviceSettings.WebRootFolder, string.Empty).Trim('\\'),
                        crc));
                }
                // add the backup.xml
                transferFiles.Add(new TransferFile(System.IO.Path.Combine(backupPath, "backup.xml").Trim('\\'), 0));
                // backup.xml is not in the list that BackupTo returns, so it is appended above
                // with a CRC of 0.
                e.ReturnSuccess(backupPath, transferFiles);
            }
            catch (Exception ex)
            {
                e.ReturnError(ex.Message);
            }
        }

        /// <summary>
        /// e.Path is taken as relative to WebRootFolder. A path such as "..\..\x" that resolves
        /// outside the web root is rejected before anything is cleared or copied. RestoreAll maps
        /// to networkRestore true; every other type maps to false.
        /// </summary>
        private void DoRestore(object sender, RestoreEventArg e)
        {
            try
            {
                string backupPath = System.IO.Path.Combine(_device.DeviceSettings.WebRootFolder, e.Path);
                if (!IsWithinFolder(_device.DeviceSettings.WebRootFolder, backupPath))
                    throw new TelvarenFileNotFoundException(Strings.USBBackupRestoreMissingFileOrDirectory);

                var networkRestore = e.Type == RestoreEventArg.BackupType.RestoreAll;

                DoRestoreSynchronous(backupPath, networkRestore);
                // This reports success to the native caller before the delayed restart.
                e.ReturnSuccess();

                //We need to give the ReturnSuccess a chance to complete
                //before restarting, so delay the restart slightly.
                RequestPlatformRestart(TimeSpan.FromMilliseconds(1000));
            }
            catch (Exception ex)
            {
                e.ReturnError(ex.Message);
            }
        }

        /// <summary>
        /// Normalizes both paths to full form without trailing separators and compares them
        /// case-insensitively. With the root "C:\web", "C:\web" and "C:\web\a\b" pass, while
        /// "C:\webx\a" fails because the root must be followed by a separator. An empty baseFolder
        /// means the current directory.
        /// </summary>
        private static bool IsWithinFolder(string baseFolder, string path)
        {
            var root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
                .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
            var full = System.IO.Path.GetFullPath(path)
                .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
            return string.Equals(full, root, StringComparison.OrdinalIgnoreCase) ||
                   full.StartsWith(root + System.IO.Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The check and assignment are not locked, so the guard only suppresses requests made
        /// after a timer exists. The timer is due once after the delay, and its period of Infinite
        /// means it does not repeat.
        /// </summary>
        private void RequestPlatformRestart(TimeSpan delay)
        {
            if (_platformRestartTimer != null) return;

            _platformRestartTimer = new Timer(obj =>
            {
                // The timer is disposed and cleared after the restart call, so a later request can
                // schedule a new one.
                _hardwareService.RestartPlatform();

                _platformRestartTimer.Dispose();
                _platformRestartTimer = null;
            }, null, (int)delay.TotalMilliseconds, Timeout.Infinite);
        }
        
        /// <summary>
        /// Requires an existing destination folder. It refreshes ApplicationFolder and
        /// PlatformFolder in the shared DeviceSettings, which RestoreFrom and GetDestFolder read
        /// later. Only top-level files are collected, because GetFiles does not recurse. The
        /// destination is emptied before feature files, backup.xml and the settings files are
        /// written into it, and the returned list holds the feature files first and then the copied
        /// settings files.
        /// </summary>
        private List<string> BackupTo(string destFolder)
        {
            if (string.IsNullOrEmpty(destFolder) || !System.IO.Directory.Exists(destFolder))
                throw new TelvarenFileNotFoundException(Strings.USBBackupRestoreMissingFileOrDirectory);

            var cogNamerSettings = _cogNamerSupport.GetDeviceSettings();

            var type = (TelvarenNetworkDeviceType)cogNamerSettings.CogNamerType;
            var firmwareVersion = cogNamerSettings.FirmwareVersion;
            var model = cogNamerSettings.Model;
            var deviceId = cogNamerSettings.DeviceId;

            var backupRecord = TelvarenBackupRecord.CreateBackupRecord(null, type, firmwareVersion, model, deviceId);
            backupRecord.BackupFiles = new List<string>();

            // first back up these folders
            var filesToBackup = new List<string>();

            // These assignments update the shared device settings that the restore path later
            // reads for its target folders.
            _device.DeviceSettings.ApplicationFolder = _environmentService.GetApplicationSettingsPath();
            _device.DeviceSettings.PlatformFolder = _environmentService.GetSystemSettingsPath();

            foreach (string file in System.IO.Directory.GetFiles(_device.DeviceSettings.ApplicationFolder))
            {
                filesToBackup.Add(file);
                // The folder prefix is replaced with a keyword for the record. For example,
                // "D:\app\job.cfg" with ApplicationFolder "D:\app" is recorded as
                // "Application\job.cfg", which GetDestFolder later maps back by directory name.
                backupRecord.BackupFiles.Add(file.Replace(_device.DeviceSettings.ApplicationFolder, "Application"));
            }

            foreach (string file in System.IO.Directory.GetFiles(_device.DeviceSettings.PlatformFolder))
            {
                // Contains compares full paths, so a file is skipped only when the very same path
                // was already taken from the application folder.
                if (!filesToBackup.Contains(file))
                {
                    filesToBackup.Add(file);
                    backupRecord.BackupFiles.Add(file.Replace(_device.DeviceSettings.PlatformFolder, "Platform"));
                }
            }

            // ClearFolder deletes and recreates the destination, so nothing from an earlier backup
            // stays behind.
            ClearFolder(destFolder);

            var files = new List<string>();
            if (_featureUpdateService != null)
            {
                try
                {
                    // The feature service appends both to the returned file list and to the
                    // record's file list. It runs before backup.xml is serialized so that the
                    // record already includes the feature entries.
                    _featureUpdateService.BackupFeatures(destFolder, files, backupRecord.BackupFiles);
                }
                catch (Exception ex)
                {
                    TelvarenTrace.LogCriticalException("Failure to backup features", ex);
                    // The failure is logged with its details, and the caller gets only the
                    // localized generic message.
                    throw new Exception(Strings.BackupFailureToBackupFeatures);
                }
            }

            try
            {
                var serializer = new System.Xml.Serialization.XmlSerializer(
                    typeof(TelvarenBackupRecord));
                using (var fs = new System.IO.FileStream(
                    System.IO.Path.Combine(destFolder, "backup.xml"),
                    System.IO.FileMode.Create,
                    System.IO.FileAccess.Write))
                using (var writer = new StreamWriter(fs))
                {
                    serializer.Serialize(writer, backupRecord);
                }

                foreach (string file in filesToBackup)
                {
                    string newPath = System.IO.Path.Combine(
                        destFolder, System.IO.Path.GetFileName(file));
                    // Files are copied flat by file name, and any existing file of the same name
                    // in the destination is overwritten.
                    System.IO.File.Copy(file, newPath, true);
                    files.Add(newPath);
                }
            }
            catch (Exception ex)
            {
                TelvarenTrace.LogCriticalException("BackupTo", ex);
                throw;
            }

            return files;
        }

        /// <summary>
        /// Validates the folder and its backup.xml, then deserializes the record and accepts only
        /// the system types listed below. Exceptions from the same exception family pass through
        /// unchanged, while other failures are logged and replaced with a generic internal error.
        /// After validation it clears the live folders, copies each file to the folder chosen by
        /// GetDestFolder, hands feature files to the feature service and finally applies the system
        /// settings from the folder.
        /// </summary>
        private void RestoreFrom(string folder, bool networkRestore)
        {
            if (string.IsNullOrEmpty(folder) || !System.IO.Directory.Exists(folder))
                throw new TelvarenFileNotFoundException(Strings.USBBackupRestoreMissingFileOrDirectory);

            string configFile = System.IO.Path.Combine(folder, "backup.xml");
            if (!System.IO.File.Exists(configFile))
                throw new TelvarenFileNotFoundException();

            TelvarenBackupRecord backupRecord;

            try
            {
                var serializer = new System.Xml.Serialization.XmlSerializer(
                    typeof(TelvarenBackupRecord));
                using (var reader = new StreamReader(System.IO.Path.Combine(folder, "backup.xml")))
                {
                    backupRecord = serializer.Deserialize(reader) as TelvarenBackupRecord;
                }

                // The deserialized object is null when the root is not a TelvarenBackupRecord.
                if (backupRecord == null)
                    throw new TelvarenFileNotFoundException(Strings.USBBackupRestoreMissingFileOrDirectory);

                // Only these four SystemType strings are accepted; any other value ends the
                // restore before any folder is touched.
                if (backupRecord.SystemType != "VisionView" &&
                    backupRecord.SystemType != "VisionView900" &&
                    backupRecord.SystemType != "VisionViewPC" &&
                    backupRecord.SystemType != "VisionViewCE")
                {
                    throw new TelvarenServiceNotSupportedException(Strings.ThisBackupIsForADifferentProduct);
                }
            }
            catch (TelvarenException)
            {
                throw;
            }
            catch (Exception ex)
            {
                TelvarenTrace.LogCriticalException("RestoreFrom", ex);
                throw new Exception(Strings.BackupInternalError);
            }

            _cogNamerSupport.GetDeviceSettings();

            // clear folders
            ClearAppSettingsFolder(_device.DeviceSettings.ApplicationFolder);
            // The platform folder is deleted and recreated, while the application folder above
            // keeps its license storage subfolder.
            ClearFolder(_device.DeviceSettings.PlatformFolder);

            // copy files
            var featuresToRestore = new List<string>();

            foreach (string file in System.IO.Directory.GetFiles(folder))
            {
                // backup.xml is skipped because it is metadata and not a settings file.
                if (string.Compare(System.IO.Path.Combine(folder, "backup.xml"), file, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    string destFolder = GetDestFolder(file, backupRecord);
                    string destFile = System.IO.Path.Combine(destFolder, System.IO.Path.GetFileName(file));

                    //move the file if it is a feature
                    if (string.Compare(destFolder, _device.DeviceSettings.FeatureRootPendingFolder, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // Feature files are collected here and handed to the feature service after
                        // the loop, instead of being copied.
                        featuresToRestore.Add(file);
                        continue;
                    }

                    //copy data if it is not a feature
                    try
                    {
                        // Copies with overwrite, then clears the ReadOnly flag on the copy. A
                        // failure to change the attributes is only traced, while a failed copy
                        // aborts the restore with a generic error.
                        System.IO.File.Copy(file, destFile, true);
                        try
                        {
                            if (System.IO.File.Exists(destFile))
                            {
                                var fileInfo = new System.IO.FileInfo(destFile);
                                // set attributes
                                if ((fileInfo.Attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                                    fileInfo.Attributes &= ~System.IO.FileAttributes.ReadOnly;
                            }
                        }
                        catch (Exception ex)
                        {
                            TelvarenTrace.TraceError("Failure to change settings file from ReadOnly ex:" + ex);
                        }
                    }
                    catch (Exception ex)
                    {
                        TelvarenTrace.LogCriticalException("Restore", ex);
                        throw new Exception(Strings.BackupInternalError);
                    }
                }
            }

            //move the features to the pending folder
            if (_featureUpdateService != null)
            {
                // RestoreFeatures is called only when at least one feature file was found.
                if (featuresToRestore.Count > 0)
                    _featureUpdateService.RestoreFeatures(featuresToRestore);
            }

            // set settings and CogNamer
            if (!_environmentService.SetSystemSettings(folder))
            {
                // By this point the live folders have already been cleared and refilled, so this
                // error leaves the restored files in place.
                throw new Exception(Strings.BackupInternalError);
            }
        }

        /// <summary>
        /// Empties every subfolder except LicenseStorageFolder, which is matched by exact,
        /// case-sensitive string equality, and then deletes the top-level files after clearing
        /// their ReadOnly flag. Subfolders are recreated empty rather than removed. The first file
        /// that fails to delete stops the loop, and the failure is only traced.
        /// </summary>
        private void ClearAppSettingsFolder(string folder)
        {
            foreach (string subFolder in System.IO.Directory.GetDirectories(folder))
            {
                if (subFolder != _device.DeviceSettings.LicenseStorageFolder)
                    ClearFolder(subFolder);
            }

            try
            {
                foreach (string file in System.IO.Directory.GetFiles(folder))
                {
                    var fileInfo = new System.IO.FileInfo(file);
                    // set attributes
                    if ((fileInfo.Attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                        fileInfo.Attributes &= ~System.IO.FileAttributes.ReadOnly;

                    System.IO.File.Delete(file);
                }
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceError("Failure to delete the app data file ex:" + ex);
            }
        }

        /// <summary>
        /// Deletes the folder recursively if it exists and then recreates it, so a missing folder
        /// is simply created. Every exception is traced and swallowed, so callers cannot tell
        /// whether the folder was actually cleared.
        /// </summary>
        private static void ClearFolder(string folder)
        {
            try
            {
                if (System.IO.Directory.Exists(folder))
                {
                    var directoryInfo = new System.IO.DirectoryInfo(folder);

                    // set attributes
                    if ((directoryInfo.Attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                        directoryInfo.Attributes &= ~System.IO.FileAttributes.ReadOnly;
                    System.IO.Directory.Delete(folder, true);
                }

                // This code has been put in as ISFeatures will be removed from the app 
                // folder path and placed in its own folder. 
                // If this happens then we will have a folder that already exists
                // then this delete/create results in an error.
                for (int i = 0; i < 10; i++)
                {
                    // Polls up to 10 times at 10 ms intervals, about 100 ms in all, for the
                    // deletion to take effect before creating the folder again. If the folder
                    // still exists after the last try, it is left as it is.
                    if (!System.IO.Directory.Exists(folder))
                    {
                        System.IO.Directory.CreateDirectory(folder);
                        break;
                    }
                    Thread.Sleep(10);
                }
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceError("Failure to delete the app data directory ex:" + ex);
            }
        }

        /// <summary>
        /// Finds the first record entry with the same file name, compared case-insensitively, and
        /// routes by keywords in that entry's lowercased directory, checked in the order platform,
        /// license, feature. If no entry matches or no keyword is found, the result is
        /// ApplicationFolder. For example, "Platform\net.xml" goes to PlatformFolder and
        /// "Application\job.cfg" goes to ApplicationFolder.
        /// </summary>
        private string GetDestFolder(string file, TelvarenBackupRecord record)
        {
            string destFolder = _device.DeviceSettings.ApplicationFolder;

            if (record.BackupFiles != null && record.BackupFiles.Count > 0)
            {
                foreach (string fileBackup in record.BackupFiles)
                {
                    string fileName = System.IO.Path.GetFileName(file);
                    if (string.Compare(fileName, System.IO.Path.GetFileName(fileBackup), StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        string folder_ = System.IO.Path.GetDirectoryName(fileBackup).ToLower();

                        if (folder_.Contains("platform"))
                        {
                            destFolder = _device.DeviceSettings.PlatformFolder;
                        }
                        else if (folder_.Contains("license"))
                        {
                            // check for license
                            destFolder = "license";
                        }
                        else if (folder_.Contains("feature"))
                        {
                            destFolder = _device.DeviceSettings.FeatureRootPendingFolder;
                        }
                        break;
                    }
                }
            }
            return destFolder;
        }
    }
}
