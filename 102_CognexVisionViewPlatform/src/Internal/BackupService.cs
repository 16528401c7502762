/*
 * Connects the native backup/restore network service to the device's settings folders, and also
 * handles direct backup and restore requests through IBackupService. The constructor reads the
 * device identity and registers DoBackup, DoRestore and VerifyUserCredentials on the
 * BackupServiceAPI singleton, whose native callbacks then drive those handlers. Both routes go
 * through DoBackupSynchronous or DoRestoreSynchronous, which take one shared lock and wrap
 * failures into ApplicationException. A backup copies the application and platform settings files
 * and the feature files into one flat folder with a backup.xml manifest. A restore reads that
 * manifest, clears the settings folders, sends each file back according to its manifest entry, and
 * the platform is restarted afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml.Serialization;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Net.Implementation.Attributes;
using Cognex.Telvaren.Platform;
using Cognex.VisionView.Platform.CogNamerApi;
using Cognex.VisionView.Platform.Properties;
using Cognex.VisionView.Platform.Services;

namespace Cognex.VisionView.Platform.Internal
{
    internal sealed class BackupService : IBackupService
    {
        #region Private Members
        // synchronization of concurrent calls to the service
        private readonly object _syncRoot = new object();

        private readonly CogPlatform _device;
        private readonly FeatureUpdateService _featureUpdateService;
        private readonly ICogNamerSupport _cogNamerSupport;
        private readonly IEnvironmentService _environmentService;
        private readonly IPermissionsService _permissionsService;
        private readonly IHardwareService _hardwareService;
        /// <summary>
        /// Holds the one-shot restart timer. It is non-null while a restart is scheduled, and
        /// during that time RequestPlatformRestart ignores further requests.
        /// </summary>
        private Timer _platformRestartTimer;
        #endregion

        #region Public Methods
        /// <summary>
        /// hostName is used only for the native service registration. BackupServiceAPI.Init throws
        /// once it has run, so constructing a second instance in the same process throws
        /// InvalidOperationException after the fields are assigned.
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
            CogNamerDevice cogNamerDevice = _cogNamerSupport.GetDeviceSettings();
           
            InitBackupServiceAPI(hostName, cogNamerDevice);
        }
        #endregion // Public Methods

        #region IBackupService Members
        void IBackupService.BackupTo(string folder)
        {
            DoBackupSynchronous(folder);
        }

        /// <summary>
        /// A direct restore restarts the platform immediately after the restore succeeds. If
        /// DoRestoreSynchronous throws, no restart happens.
        /// </summary>
        void IBackupService.RestoreFrom(string folder, bool networkRestore)
        {
            DoRestoreSynchronous(folder, networkRestore);

            _hardwareService.RestartPlatform();
        }
        #endregion

        #region Private Methods
        private void InitBackupServiceAPI(string hostName,
                                          CogNamerDevice cogNamerDevice)
        {
            string type = cogNamerDevice.Type;
            string model = cogNamerDevice.Model;
            string deviceId = cogNamerDevice.DeviceId;
            Version version;
            TelvarenVersionExtensions.TryParse(cogNamerDevice.FirmwareVersion, out version);

            BackupServiceAPI api = BackupServiceAPI.Instance;
            
            // Only the major, minor and revision parts of the parsed firmware version are
            // registered; the build part is not passed.
            api.Init(hostName, type, model, deviceId, version.Major, version.Minor, version.Revision);
            // These handlers are added after Init, which has already subscribed no-op handlers, so
            // both run when an event is raised.
            api.BackupEvent += DoBackup;
            api.RestoreEvent += DoRestore;
            api.VerifyUserCredentialsEvent += VerifyUserCredentials;
        }

        private List<string> DoBackupSynchronous(string destPath)
        {
            // Backups and restores from the interface and from native callbacks share _syncRoot.
            // Only one runs at a time, and a second caller blocks until the first one finishes.
            lock(_syncRoot)
            {
                try
                {
                    return BackupTo(destPath);
                }
                catch(Exception ex)
                {
                    // Only the message is carried over. The original exception type and stack
                    // trace are not, so callers see every failure as an ApplicationException.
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

        private void VerifyUserCredentials(object sender, VerifyUserCredentialsArgs e)
        {
            var credentials = new CredentialSecurity(new Credentials(e.UserName, e.Password));
            // Validity is decided from the user name and the credential wrapper's
            // InternalPassword, not from the raw password. The result is written back into the
            // event args for the native side to read.
            e.ValidCredentials = _permissionsService.VerifyCredentials(credentials.UserName, credentials.InternalPassword);
        }

        private void DoBackup(object sender, BackupEventArg e)
        {
            try
            {
                // Turns the temp backup folder into a path relative to the web root. For example,
                // a web root \web and a temp path \web\temp\backup give temp\backup.
                var tempBackupResultPath = _device.DeviceSettings.TempBackupWebPath.Replace(_device.DeviceSettings.WebRootFolder, string.Empty).Trim('\\');
                
                // The backup is written into the temp web folder itself, and BackupTo clears that
                // folder first.
                var files = DoBackupSynchronous(_device.DeviceSettings.TempBackupWebPath);

                var outFiles = new List<TransferFile>();
                foreach(var inFile in files)
                {
                    // Each file gets a CRC over its whole contents. It is reported by its path
                    // with the web root text removed and the backslashes trimmed.
                    var crc = new Crc32();
                    using(FileStream fs = File.Open(inFile, FileMode.Open, FileAccess.Read))
                    {
                        crc.ComputeHash(fs);
                    }

                    outFiles.Add(new TransferFile(inFile.Replace(_device.DeviceSettings.WebRootFolder, string.Empty).Trim('\\'), crc));
                }
                
                // last file is the manifest, no CRC avaialbe
                outFiles.Add(new TransferFile(Path.Combine(tempBackupResultPath, BackupServiceAPI.BackupManifestName).Trim('\\'), 0));

                e.ReturnSuccess(tempBackupResultPath, outFiles);
            }
            catch (Exception caughtException)
            {
                // Any failure, including one wrapped by DoBackupSynchronous, is sent to the native
                // side as an error message instead of being thrown.
                e.ReturnError(caughtException.Message);
            }
        }

        private void DoRestore(object sender, RestoreEventArg e)
        {
            try
            {
                // If e.Path is rooted, Path.Combine returns it unchanged, and any .. segments are
                // kept as they are. IsWithinFolder resolves both forms, so a path that lands
                // outside the web root is rejected.
                string restorePath = Path.Combine(_device.DeviceSettings.WebRootFolder, e.Path);
                if (!IsWithinFolder(_device.DeviceSettings.WebRootFolder, restorePath))
                {
                    throw new TelvarenFileNotFoundException(Strings.USBBackupRestoreMissingFileOrDirectory);
                }
                // forceRestart is true only for a full restore request. It is passed on as
                // RestoreFrom's second argument.
                bool forceRestart = e.Type == RestoreEventArg.BackupType.RestoreAll;

                DoRestoreSynchronous(restorePath, forceRestart);
                e.ReturnSuccess();

                // restart the platform in a second so the API answer can be serviced
                RequestPlatformRestart(TimeSpan.FromMilliseconds(1000));
            }
            catch (Exception caughtException)
            {
                e.ReturnError(caughtException.Message);
            }
        }

        /// <summary>
        /// Checks containment purely as text after resolving . and .. segments on both paths with
        /// NormalizePath; matching is case-insensitive. For example, root C:\web and path
        /// C:\web\..\x resolve to C:\x, which does not start with C:\web\, so the result is false.
        /// </summary>
        private static bool IsWithinFolder(string baseFolder, string path)
        {
            string root = NormalizePath(baseFolder ?? string.Empty);
            string full = NormalizePath(path);
            if (root.Length == 0)
            {
                // With no base folder, only a relative path that does not climb above its starting
                // point is accepted.
                return !Path.IsPathRooted(path) && full != ".." && !full.StartsWith("..\\");
            }
            if (string.Compare(full, root, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }
            // Adding one separator stops a sibling such as C:\web2 from matching root C:\web. The
            // length test rejects a path that is only the prefix.
            string prefix = root.TrimEnd('\\') + "\\";
            return full.Length > prefix.Length &&
                   string.Compare(full.Substring(0, prefix.Length), prefix, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Resolves . and .. segments as text without touching the disk. Leading separators are
        /// counted and kept, empty parts and . are dropped, and .. removes the previous part unless
        /// there is none or that part is itself ... For example, \a\b\..\c gives \a\c, while
        /// ..\..\x stays ..\..\x.
        /// </summary>
        private static string NormalizePath(string path)
        {
            int lead = 0;
            while (lead < path.Length && (path[lead] == '\\' || path[lead] == '/'))
            {
                lead++;
            }
            var parts = new List<string>();
            foreach (string part in path.Split(new[] { '\\', '/' }))
            {
                if (part.Length == 0 || part == ".") continue;
                if (part == ".." && parts.Count > 0 && parts[parts.Count - 1] != "..")
                    parts.RemoveAt(parts.Count - 1);
                else
                    parts.Add(part);
            }
            return new string('\\', lead) + string.Join("\\", parts.ToArray());
        }

        /// <summary>
        /// Schedules one RestartPlatform call after the delay on a System.Threading timer; a period
        /// of Infinite makes it fire only once. The callback clears the field, so a later restore
        /// can schedule a restart again.
        /// </summary>
        private void RequestPlatformRestart(TimeSpan delay)
        {
            if (_platformRestartTimer != null)
                return;

            _platformRestartTimer = new Timer(obj =>
            {
                _hardwareService.RestartPlatform();

                _platformRestartTimer.Dispose();
                _platformRestartTimer = null;
            }, null, (int)delay.TotalMilliseconds, Timeout.Infinite);
        }

        private List<string> BackupTo(string destFolder)
        {
            // A missing destination is rejected before anything is cleared.
            if (string.IsNullOrEmpty(destFolder) || !Directory.Exists(destFolder))
            {
                throw new TelvarenFileNotFoundException(Strings.USBBackupRestoreMissingFileOrDirectory);
            }

            var cogNamerDevice = _cogNamerSupport.GetDeviceSettings();
            var deviceType = (TelvarenNetworkDeviceType)cogNamerDevice.CogNamerType;
            var firmwareVersion = cogNamerDevice.FirmwareVersion;
            var model = cogNamerDevice.Model;
            var deviceId = cogNamerDevice.DeviceId;

            var backupRecord = TelvarenBackupRecord.CreateBackupRecord(null, deviceType, firmwareVersion, model, deviceId);
            backupRecord.BackupFiles = new List<string>();

            // Save off settings
            List<string> fileList = new List<string>();
            // The settings folder paths are refreshed into DeviceSettings here. RestoreFrom and
            // GetDestFolder read these same stored values.
            _device.DeviceSettings.ApplicationFolder = _environmentService.GetApplicationSettingsPath();
            _device.DeviceSettings.PlatformFolder = _environmentService.GetSystemSettingsPath();

            foreach (string s in Directory.GetFiles(_device.DeviceSettings.ApplicationFolder))
            {
                fileList.Add(s);
                // Manifest entries replace the folder path with the word Application or Platform,
                // so GetDestFolder can route files back on restore. GetFiles returns top-level
                // files only, so subfolders are not backed up here.
                backupRecord.BackupFiles.Add(s.Replace(_device.DeviceSettings.ApplicationFolder, "Application"));
            }

            foreach (string s in Directory.GetFiles(_device.DeviceSettings.PlatformFolder))
            {
                // A full path already taken from the application folder is not added twice. This
                // matters when both folders resolve to the same path.
                if (!fileList.Contains(s))
                {
                    fileList.Add(s);
                    backupRecord.BackupFiles.Add(s.Replace(_device.DeviceSettings.PlatformFolder, "Platform"));
                }
            }

            // ClearFolder logs its own errors instead of throwing, so the backup continues even if
            // the destination could not be cleared.
            ClearFolder(destFolder);
            var resultFiles = new List<string>();
            if (_featureUpdateService != null)
            {
                try
                {
                    // The feature service writes into destFolder, adds its output paths to
                    // resultFiles and receives the manifest's file list. The manifest is
                    // serialized only after this call, so any entries it adds are recorded.
                    _featureUpdateService.BackupFeatures(destFolder, resultFiles, backupRecord.BackupFiles);
                }
                catch (Exception e)
                {
                    TelvarenTrace.LogCriticalException("Failure to backup features", e);
                    // The failure is logged with its cause and then replaced by a localized
                    // message. The original exception is not attached.
                    throw new Exception(Strings.BackupFailureToBackupFeatures);
                }
            }

            // save meta data
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(TelvarenBackupRecord));
                using (FileStream fs = new FileStream(Path.Combine(destFolder, BackupServiceAPI.BackupManifestName), FileMode.Create, FileAccess.Write))
                {
                    using (TextWriter writer = new StreamWriter(fs))
                    {
                        xmlSerializer.Serialize(writer, backupRecord);
                    }
                }

                foreach (string filePath in fileList)
                {
                    // Files are copied flat by name only. If two source files share a name, the
                    // later copy overwrites the earlier one.
                    string newFilePath = Path.Combine(destFolder, Path.GetFileName(filePath));
                    File.Copy(filePath, newFilePath, true);
                    resultFiles.Add(newFilePath);
                }
            }
            catch (Exception e)
            {
                TelvarenTrace.LogCriticalException("BackupTo", e);
                throw;
            }

            // The manifest is not in the returned list; DoBackup appends it separately.
            return resultFiles;
        }


        /// <summary>
        /// Validates the folder and the manifest before touching any settings. Only then does it
        /// clear and refill the settings folders.
        /// </summary>
        private void RestoreFrom(string folder, bool networkRestore)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                throw new TelvarenFileNotFoundException(Strings.USBBackupRestoreMissingFileOrDirectory);
            }

            // A missing manifest is reported with the default file-not-found exception, without
            // the localized message.
            if (!File.Exists(Path.Combine(folder, BackupServiceAPI.BackupManifestName)))
            {
                throw new TelvarenFileNotFoundException();
            }

            TelvarenBackupRecord backupRecord;
            try
            {
                // load meta data
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(TelvarenBackupRecord));
                using (TextReader textReader = new StreamReader(Path.Combine(folder, BackupServiceAPI.BackupManifestName)))
                {
                    backupRecord = xmlSerializer.Deserialize(textReader) as TelvarenBackupRecord;
                }

                if (backupRecord == null)
                {
                    throw new TelvarenFileNotFoundException(Strings.USBBackupRestoreMissingFileOrDirectory);
                }

                // Only manifests whose system type is one of the four accepted strings are
                // restored. Any other value raises the different-product error.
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
                // Telvaren exceptions thrown above keep their own type and message. Other
                // failures, such as unreadable XML, are logged and replaced with a generic
                // internal error.
                throw;
            }
            catch (Exception e)
            {
                TelvarenTrace.LogCriticalException("RestoreFrom", e);
                throw new Exception(Strings.BackupInternalError);
            }

            _cogNamerSupport.GetDeviceSettings();

            // Existing settings are removed before any file is copied. Only the license storage
            // subfolder of the application folder is kept.
            ClearAppSettingsFolder(_device.DeviceSettings.ApplicationFolder);
            ClearFolder(_device.DeviceSettings.PlatformFolder);

            var pendingFeatureFileList = new List<string>();
            foreach (string file in Directory.GetFiles(folder))
            {
                // The manifest itself is skipped because it was already read and is not a settings
                // file.
                if (string.Compare(Path.Combine(folder, BackupServiceAPI.BackupManifestName), file, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    continue;
                }

                var destFolder = GetDestFolder(file, backupRecord);
                var destFileName = Path.Combine(destFolder, Path.GetFileName(file));
                // Feature files are not copied here. They are collected and handed to the feature
                // service in one batch after the loop.
                if (string.Compare(destFolder, _device.DeviceSettings.FeatureRootPendingFolder, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    pendingFeatureFileList.Add(file);
                }
                else
                {
                    try
                    {
                        File.Copy(file, destFileName, true);
                        // Clearing a read-only flag that came with the backup is best effort. A
                        // failure is traced and the restore continues.
                        try
                        {
                            if (File.Exists(destFileName))
                            {
                                // uncheck the readonly bit if we need to
                                var attrFile = new FileInfo(destFileName);
                                if ((attrFile.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                {
                                    attrFile.Attributes &= ~FileAttributes.ReadOnly;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            TelvarenTrace.TraceError("Failure to change settings file from ReadOnly ex:" + e);
                        }
                    }
                    catch (Exception e)
                    {
                        // A failed copy stops the restore with a generic message. Files copied
                        // before it stay in place.
                        TelvarenTrace.LogCriticalException("Restore", e);
                        throw new Exception(Strings.BackupInternalError);
                    }
                }
            }
            if (_featureUpdateService != null && pendingFeatureFileList.Count > 0)
            {
                // save these off for later, when they are added at startup...
                _featureUpdateService.RestoreFeatures(pendingFeatureFileList);
            }

            // The system settings step runs last and receives the whole backup folder. If it
            // returns false the restore fails, even though the files have already been copied.
            if (!_environmentService.SetSystemSettings(folder))
            {
                throw new Exception(Strings.BackupInternalError);
            }
        }

        /// <summary>
        /// Clears the application settings folder, but does not delete the licensing folder.
        /// </summary>
        /// <param name="folder"></param>
        private void ClearAppSettingsFolder(string folder)
        {
            // Each subfolder other than LicenseStorageFolder is deleted and recreated empty. The
            // check is an exact ordinal string comparison with that stored path.
            foreach (string childFolder in Directory.GetDirectories(folder))
            {
                //don't clear the licensing folder because we want to restore that folder anyways
                if (childFolder != _device.DeviceSettings.LicenseStorageFolder) 
                {
                    ClearFolder(childFolder);
                }
            }

            try
            {
                // The first file that cannot be deleted ends the loop. The error is traced and the
                // remaining files are left in place.
                foreach (string file in Directory.GetFiles(folder))
                {
                    // uncheck the readonly bit if we need to
                    var attrFile = new FileInfo(file);
                    if ((attrFile.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        attrFile.Attributes &= ~FileAttributes.ReadOnly;
                    }
                    File.Delete(file);
                }
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceError("Failure to delete the app data file ex:" + e);
            }
        }


        /// <summary>
        /// Deletes the folder recursively and recreates it empty; a folder that does not exist is
        /// simply created. Errors are traced and never thrown.
        /// </summary>
        private static void ClearFolder(string folder)
        {
            try
            {
                if (Directory.Exists(folder))
                {
                    // uncheck the readonly bit if we need to
                    var attrDir = new DirectoryInfo(folder);
                    // The directory's read-only flag is cleared before the recursive delete.
                    if ((attrDir.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        attrDir.Attributes &= ~FileAttributes.ReadOnly;
                    }

                    Directory.Delete(folder, true);
                }
                // Checks up to ten times, 10 ms apart, for the folder to stop existing after the
                // delete, and recreates it as soon as it is gone. If it still exists after about
                // 100 ms, the loop ends without creating it.
                for (int i = 0; i < 10; i++)
                {
                    if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                        break;
                    }
                    Thread.Sleep(10);
                }
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceError("Failure to delete the app data directory ex:" + e);
            }
        }


        /// <summary>
        /// Picks the destination from the first manifest entry whose file name matches, compared
        /// case-insensitively. That entry's lowercased directory is tested for platform, license
        /// and feature in that order, and the first hit wins; for example, Platform\net.cfg maps to
        /// PlatformFolder. A file with no matching entry, or an entry that contains none of these
        /// words, goes to ApplicationFolder.
        /// </summary>
        private string GetDestFolder(string file, TelvarenBackupRecord record)
        {
            string destFolder = _device.DeviceSettings.ApplicationFolder;
            // try and compare what list the file comes from and what folder it originated in
            if (record.BackupFiles != null && record.BackupFiles.Count > 0)
            {
                foreach (string recordFile in record.BackupFiles)
                {
                    var fileName = Path.GetFileName(file);

                    if (string.Compare(fileName, Path.GetFileName(recordFile), StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        var folder = Path.GetDirectoryName(recordFile).ToLower();
                        if (folder.Contains("platform"))
                        {
                            destFolder = _device.DeviceSettings.PlatformFolder;
                            break;
                        }
                        if (folder.Contains("license"))
                        {
                            // This case returns the relative folder name license rather than a
                            // DeviceSettings path.
                            destFolder = "license";
                            break;
                        }
                        if (folder.Contains("feature"))
                        {
                            // RestoreFrom compares against this value to decide which files to
                            // defer to the feature service.
                            destFolder = _device.DeviceSettings.FeatureRootPendingFolder;
                            break;
                        }
                        break;
                    }
                }
            }
            return destFolder;
        }
        #endregion // Private Methods
    }
}
