/*
 * Backs up sensors and emulators into numbered local folders and restores those folders back,
 * moving files over FTP and using a native-mode connection for status data, settings and restarts.
 * A backup walks the sensor's FTP tree recursively. It renames files whose names don't survive the
 * encoding round trip or hold forbidden characters, and records the original name bytes in a
 * backup.dat XML file. A restore reads that file back so each renamed file is sent under its
 * original bytes. When a restore sends proc.set or applies settings, the sensor joins a shared
 * restart list, and WaitForReboot races a CogNamer resolve poll against the boot event that
 * OnSystemBootDetected completes. Progress goes out through IProgress as a new SensorModel per
 * report, logged to the sensor's own Logger when it has one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Cognex.CogNamer.Client;
using Cognex.InSight.FirmwareUpdate.Properties;
using Cognex.Launcher.Sdk;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    /// <summary>
    /// Holds a subscription to the listener's SystemBootDetected event from construction until
    /// Dispose or finalization; the per-sensor tasks it starts share mRestartingDevices and the
    /// values passed to the constructor.
    /// </summary>
    internal class BackupRestoreService : IBackupRestoreService, IDisposable
    {
        /// <summary>
        /// Lower-case names SendFiles never sends to an emulator, compared against the lower-cased
        /// local file name. Unlike sDoNotRestoreToSensor it also lists the two screen captures, so
        /// an emulator never receives them while a real sensor can.
        /// </summary>
        private static readonly string[] sDoNotRestoreToPC =
        {
            "screen.bmp",
            "screen.jpg",
            "backup.dat",
            "graphics.svg",
            "fatal.trc"
        };

        /// <summary>
        /// Lower-case names SendFiles never sends to a real sensor, compared against the
        /// lower-cased local file name.
        /// </summary>
        private static readonly string[] sDoNotRestoreToSensor =
        {
            "backup.dat",
            "graphics.svg",
            "fatal.trc"
        };

        /// <summary>
        /// Entries BackupSubDirectory leaves out of a backup; each is tested with Matches against
        /// the lower-cased FTP name and that entry's directory flag, and this one is built with
        /// isDirectory set.
        /// </summary>
        private static readonly FileNameItem[] sDoNotBackupToPC =
        {
            new FileNameItem("sdcard", isDirectory: true)
        };

        /// <summary>
        /// Names whose failed FTP download does not stop a backup when IgnoreErrors is off and the
        /// error is not a FileError; names matching FAKE_IMAGE_PATTERN get the same treatment.
        /// </summary>
        private static readonly string[] sCanBeEmpty =
        {
            "hosts.net"
        };

        /// <summary>
        /// Highest three-digit suffix GetNewBackupDir will hand out; once a folder with suffix 999
        /// exists for a host, no new backup folder can be made for it.
        /// </summary>
        private const int MAX_BACKUP_DIRECTORY_EXTENSION = 999;
        /// <summary>
        /// Not anchored, so Regex.IsMatch finds it anywhere in a name: image.bmp, image4.jpg and
        /// myimage8.bmp all match, while image3.bmp does not. Matching names are neither backed up
        /// nor restored.
        /// </summary>
        private const string FAKE_IMAGE_PATTERN = @"image[2468]?\.(bmp|jpg)";

        /// <summary>
        /// Sensors waiting for a restart, each with its own RebootComplete source. Every access
        /// locks the list itself, because DoRestore adds to it, PollForRestart removes from it, and
        /// OnSystemBootDetected searches and removes from it from the event handler.
        /// </summary>
        protected readonly List<SensorModel> mRestartingDevices = new List<SensorModel>();
        protected readonly CogNamerListener mListener;
        protected CognexLanguage mLanguage;

        protected Logger mLogger;
        /// <summary>
        /// Parent folder for new backup folders; kept as an empty string instead of null, so
        /// Path.Combine in GetNewBackupDir then yields a path relative to the current directory.
        /// </summary>
        protected string mBackupDirectory = string.Empty;

        /// <summary>
        /// A null backupDirectory becomes empty, while a null cogNamer throws ArgumentException
        /// before the event subscription, so any constructed instance holds a subscription that
        /// Disposing removes. The language argument is only stored here.
        /// </summary>
        public BackupRestoreService(CogNamerListener cogNamer, string backupDirectory, Logger systemLogger,
            CognexLanguage language)
        {
            mBackupDirectory = backupDirectory;
            mLanguage = language;
            mListener = cogNamer;
            if (mBackupDirectory == null)
            {
                mBackupDirectory = string.Empty;
            }
            if (mListener == null)
            {
                throw new ArgumentException("Missing Argument", "cogNamer");
            }

            mLogger = systemLogger;
            mListener = cogNamer;
            mListener.SystemBootDetected += OnSystemBootDetected;
        }

        /// <summary>
        /// Dispose and the finalizer both only unsubscribe from SystemBootDetected; afterwards boot
        /// events no longer complete RebootComplete for sensors still in mRestartingDevices, so any
        /// waiting sensor depends on PollForRestart alone.
        /// </summary>
        public void Dispose()
        {
            Disposing(true);
        }

        ~BackupRestoreService()
        {
            Disposing(false);
        }

        protected virtual void Disposing(bool dispose)
        {
            mListener.SystemBootDetected -= OnSystemBootDetected;
        }


        /// <summary>
        /// Scans the folder on a thread-pool thread; GetBackupFileModels decides which subfolders
        /// become entries.
        /// </summary>
        public Task<List<BackupFileModel>> GetAllBackupFiles(string directory, CancellationToken cts)
        {
            return Task.Run(() => GetBackupFileModels(directory, cts));
        }

        /// <summary>
        /// Every call throws NotSupportedException.
        /// </summary>
        public BackupRestoreModel GetDeviceBackup(string hostNameOrIpAddress, List<BackupFileModel> availableFiles)
        {
            throw new NotSupportedException("Not supported in the 5.1 release");
        }

        /// <summary>
        /// Select is lazy, so no backup starts until the caller enumerates the result, and
        /// enumerating it twice starts every backup twice. Each task works on a copy of its
        /// request, gets a new numbered folder and a per-sensor Logger inside it, then runs
        /// DoBackup. Exceptions from DoBackup fault the task, and a finished task returns another
        /// copy of the model.
        /// </summary>
        public IEnumerable<Task<BackupRestoreModel>> GetBackup(IEnumerable<BackupRestoreModel> toBackup,
            IProgress<SensorModel> progress, CancellationToken cts, string username, string password)
        {
            return toBackup.Select(request =>
            {
                return Task.Run(() =>
                {
                    var model = new BackupRestoreModel(request);
                    // Picks the next numbered folder for this host under mBackupDirectory; the
                    // folder itself is only created by BackupSubDirectory during the FTP walk.
                    model.BackupFile.DirectoryPath = GetNewBackupDir(model.Sensor.HostName, mBackupDirectory);
                    try
                    {
                        model.Sensor.Logger = new Logger(model.BackupFile.DirectoryPath, model.Sensor.HostName,
                            model.Sensor.MacAddress);
                    }
                    catch (Exception ex)
                    {
                        // Falls back to the service logger because the sensor has no Logger yet;
                        // the exception is rethrown so the task faults before any FTP work begins.
                        GetLogger(null).Log(null, "Log file creation failed\n" + ex.ToString());
                        throw;
                    }

                    DoBackup(model, progress, cts, username, password);

                    return new BackupRestoreModel(model);
                });
            });
        }


        /// <summary>
        /// Same lazy one-task-per-request shape as GetBackup, but the folder comes from the request
        /// and DoRestore records failures in model.Error instead of throwing, so callers must check
        /// Error on the returned model rather than rely on the task faulting.
        /// </summary>
        public IEnumerable<Task<BackupRestoreModel>> PutBackup(IEnumerable<BackupRestoreModel> toRestore,
            IProgress<SensorModel> progress, CancellationToken cts, string username, string password)
        {
            return toRestore.Select(request => Task.Run(async () =>
            {
                var model = new BackupRestoreModel(request);
                try
                {
                    model.Sensor.Logger = new Logger(model.BackupFile.DirectoryPath, model.Sensor.HostName,
                        model.Sensor.MacAddress);
                }
                catch (Exception ex)
                {
                    GetLogger(null).Log(null, "Log file creation failed\n" + ex.ToString());
                    throw;
                }

                await DoRestore(model, progress, cts, username, password).ConfigureAwait(false);

                // DoRestore sets Rebooting only after proc.set was sent or settings were applied.
                // In that case the task does not finish until the sensor has been seen again or
                // the wait is cancelled.
                if (model.Sensor.Rebooting)
                {
                    await WaitForReboot(model.Sensor, progress, cts).ConfigureAwait(false);
                    model.Sensor.Rebooting = false;
                }

                return new BackupRestoreModel(model);
            }));
        }


        /// <summary>
        /// Copies the files first, so every rename found during the FTP walk is in renamedFiles
        /// before WriteBackupData stores them in backup.dat. Only then is a native-mode session
        /// opened to write backup.dat and, when GetProcSettings is set, fetch the settings text
        /// into ProcSettings. Any exception marks the sensor as failed through SetDoBackupStatus
        /// and is rethrown to the task.
        /// </summary>
        protected void DoBackup(BackupRestoreModel model, IProgress<SensorModel> progress, CancellationToken ctx,
            string userName, string password)
        {
            ReportProgress(model.Sensor, progress, Resource.BackupRestoreService_DoBackup_Starting_Backup, 0);

            // Filled by DecodeFilename during the copy, then stored in BackupFile.ReadNamedFiles,
            // which WriteBackupData writes out.
            var renamedFiles = new Dictionary<string, byte[]>();
            try
            {
                BackupFiles(model, model.BackupFile.DirectoryPath, renamedFiles,
                    model.Sensor.GetEncoding(), userName, password, progress, ctx);
                model.BackupFile.ReadNamedFiles = renamedFiles;

                // This 100% report goes out before backup.dat is written, so the later status
                // messages in this method also report 100%.
                ReportProgress(model.Sensor, progress, Resource.BackupRestoreService_DoBackup_Backup_Complete, 100);

                using (
                    var native = new NativeModeClient()
                    )
                {
                    native.Connect(model.Sensor.IPAddress, userName,
                        model.Sensor.GetPassword(password, model.Sensor.GetEncoding()),
                        model.Sensor.TelnetPort);

                    ReportProgress(model.Sensor, progress,
                        Resource.BackupRestoreService_DoBackup_Writing_the_backup_data_file, 100);
                    WriteBackupData(model, native);

                    if (model.GetProcSettings)
                    {
                        ReportProgress(model.Sensor, progress,
                            Resource.BackupRestoreService_DoBackup_Getting_the_sensor_settings, 100);
                        model.ProcSettings = native.GetProcSettings();
                    }
                }

                SetDoBackupStatus(model, progress, null);
            }
            catch (Exception ex)
            {
                SetDoBackupStatus(model, progress, ex);

                throw;
            }
        }

        /// <summary>
        /// Clears Updating and UpdateProgress on the sensor itself, sets its status to complete or
        /// error, stores a non-null error in model.Error, and sends one final report.
        /// ReportProgress sends a new SensorModel with Updating set, so only that report shows
        /// Updating as true.
        /// </summary>
        private void SetDoBackupStatus(BackupRestoreModel model, IProgress<SensorModel> progress, Exception error)
        {
            model.Sensor.Updating = false;
            model.Sensor.UpdateProgress = 0;

            if (error != null)
            {
                model.Sensor.UpdateStatus = Resource.BackupRestoreService_DoBackup_Backup_Error;
                model.Error = error;
            }
            else
            {
                model.Sensor.UpdateStatus = Resource.BackupRestoreService_DoBackup_Backup_Complete;
            }
            ReportProgress(model.Sensor, progress, model.Sensor.UpdateStatus, 100);
        }


        /// <summary>
        /// Restore failures are not thrown: a missing folder, a failed FTP or native connection, a
        /// file that fails to send, cancellation during a delay, or any other exception ends the
        /// restore with model.Error set. With isUpdate it waits 3 seconds first and retries both
        /// connections; otherwise each is tried once. backup.dat is read only if not already read,
        /// since EncodeFilename needs its rename table.
        /// </summary>
        protected async Task DoRestore(BackupRestoreModel model, IProgress<SensorModel> progress, CancellationToken ctx,
            string userName, string password, bool isUpdate = false)
        {
            if (string.IsNullOrEmpty(model.BackupFile.DirectoryPath))
            {
                model.Error = new ArgumentException(Resource.BackupRestoreService_DoRestore_Directory_required);
                return;
            }

            try
            {
                GetLogger(model.Sensor).Log(model.Sensor,
                    "Starting Restore BackupRestore Directory " + model.BackupFile.DirectoryPath);

                // Directory.GetFiles is later called on this lower-cased copy; the original
                // DirectoryPath is still what gets logged and what ReadBackupData opens.
                var baseDir = model.BackupFile.DirectoryPath.ToLowerInvariant();
                if (!model.BackupFile.BackupDatHasBeenRead)
                {
                    ReadBackupData(model.BackupFile);
                }

                if (isUpdate)
                {
                    await Task.Delay(TimeSpan.FromSeconds(3), ctx).ConfigureAwait(false);
                }

                // File names travel over FTP as code page 1252 text; EncodeFilename converts each
                // local name into that encoding before sending.
                var filenameEncoding = Encoding.GetEncoding(1252);
                using (var ftp = new FtpClient(filenameEncoding))
                {
                    using (var native = new NativeModeClient(model.Sensor.GetEncoding()))
                    {
                        try
                        {
                            string errMsg;
                            ReportProgress(model.Sensor, progress,
                                Resource.BackupRestoreService_DoRestore_Connecting_to_FTP, 0);

                            // With isUpdate, up to 6 connect attempts are made 10 seconds apart;
                            // without it the first FirmwareUpdateException ends the loop. The loop
                            // can end with the client still unconnected, which the check below
                            // turns into model.Error. Only FirmwareUpdateException is retried;
                            // other exceptions go to the outer catch.
                            var retries = 0;
                            while (true)
                            {
                                try
                                {
                                    GetLogger(model.Sensor)
                                        .Log(model.Sensor, "@Connect FTP " + DateTime.Now);
                                    ftp.Connect(model.Sensor.IPAddress,
                                        userName,
                                        password);
                                    break;
                                }
                                catch (FirmwareUpdateException)
                                {
                                    if (++retries < 6 && isUpdate)
                                    {
                                        ReportProgress(model.Sensor, progress,
                                            Resource.BackupRestoreService_DoRestore_Retying_FTP_connection, 0);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                                await Task.Delay(TimeSpan.FromSeconds(10), ctx).ConfigureAwait(false);
                            }

                            // Read permission is checked only when connected, and the stored
                            // message says which of the two conditions failed.
                            if (!ftp.Connected || !ftp.GetReadPermissionEnabled())
                            {
                                errMsg = !ftp.Connected
                                    ? Resource.BackupRestoreService_DoRestore_Restore_Failure__Failed_to_connect_FTP
                                    : Resource.BackupRestoreService_DoRestore_No_FTP_Permissions;
                                GetLogger(model.Sensor).Log(model.Sensor, errMsg);
                                model.Error = new Exception(errMsg);
                                return;
                            }

                            // Same retry pattern for native mode: up to 3 attempts, 5 seconds
                            // apart, and only when isUpdate is set.
                            retries = 0;
                            ReportProgress(model.Sensor, progress,
                                Resource.BackupRestoreService_DoRestore_Connecting_NativeMode, 0);
                            while (true)
                            {
                                try
                                {
                                    native.Connect(model.Sensor.IPAddress, userName, password,
                                        model.Sensor.TelnetPort);
                                    break;
                                }
                                catch (FirmwareUpdateException)
                                {
                                    if (++retries < 3 && isUpdate)
                                    {
                                        ReportProgress(model.Sensor, progress,
                                            Resource.BackupRestoreService_DoRestore_Retrying_connection_to_NativeMode,
                                            0);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                                await Task.Delay(TimeSpan.FromSeconds(5), ctx).ConfigureAwait(false);
                            }

                            // The restore stops here if the native connection failed or the sensor
                            // reports that it is online; files are sent only while it is not
                            // online.
                            if (!native.Connected || native.IsNativeOnline())
                            {
                                GetLogger(model.Sensor)
                                    .Log(model.Sensor, Resource.BackupRestoreService_DoRestore_Failed_to_connect_native_mode);
                                model.Error = new Exception(!native.Connected
                                    ? Resource.BackupRestoreService_DoRestore_Restore_Failure__Failed_to_establish_the_NativeMode_connection
                                    : Resource.BackupRestoreService_DoRestore_Restore_Failure__The_sensor_is_Online_);

                                return;
                            }

                            // Send every file in the directory except backup.dat.
                            bool restoredProcSetFile = false;
                            // Files in subfolders are not sent. The listing is taken once by
                            // GetFiles, while the lazy Select builds new FileInfo objects for the
                            // Sum below and again when SendFiles enumerates them.
                            var filesToSend =
                                Directory.GetFiles(baseDir, "*.*", SearchOption.TopDirectoryOnly)
                                    .Select(filename => new FileInfo(filename));

                            // The total counts every listed file, including ones SendFiles will
                            // skip; skipped files are never subtracted from remainingSize.
                            var totalSize = (int) filesToSend.Sum(fi => fi.Length);

                            GetLogger(model.Sensor).Log(model.Sensor, "Restoring files");
                            var remainingSize = totalSize;

                            try
                            {
                                // With ProcSettings empty, proc.set goes over FTP like any other
                                // file; with ProcSettings set, proc.set is held back and the
                                // settings are applied through native mode below instead.
                                restoredProcSetFile = SendFiles(model, filesToSend, totalSize,
                                    ref remainingSize,
                                    ctx, progress, ftp, model.Sensor.IsEmulator,
                                    string.IsNullOrEmpty(model.ProcSettings),
                                    model.Sensor.GetEncoding());
                            }
                            catch (Exception ex)
                            {
                                model.Error = ex;
                                return;
                            }

                            // The sensor's current network settings are read before the stored
                            // settings are written and then written back, so the restore keeps the
                            // present network configuration. A failure here is stored in Error and
                            // leaves restoredProcSetFile false, so no restart follows.
                            if (!string.IsNullOrEmpty(model.ProcSettings) && !model.Sensor.IsEmulator)
                            {
                                try
                                {
                                    ReportProgress(model.Sensor, progress,
                                        Resource.BackupRestoreService_DoRestore_Restoring_Settings,
                                        100);
                                    NetworkSettings networkSettings = null;
                                    networkSettings = native.GetNetworkSettings();
                                    native.SetProcSettings(model.ProcSettings);
                                    if (networkSettings != null)
                                    {
                                        native.SetNetworkSettings(networkSettings);
                                    }
                                    restoredProcSetFile = true;
                                }
                                catch (Exception ex)
                                {
                                    model.Error = ex;
                                }
                            }

                            // A restart is needed only when the sensor got new settings. Both
                            // branches register the sensor in mRestartingDevices with a fresh
                            // RebootComplete under the lock before PutBackup calls WaitForReboot.
                            // An emulator is not sent ResetSystem and is flagged for a manual
                            // restart instead.
                            if (restoredProcSetFile)
                            {
                                model.Sensor.Rebooting = true;
                                if (model.Sensor.IsEmulator)
                                {
                                    GetLogger(model.Sensor).Log(model.Sensor,
                                        Resource
                                            .BackupRestoreService_DoRestore_Restore_complete__but_emulators_require_a_manual_restart);
                                    model.Sensor.ManualRebootRequired = true;
                                    lock (mRestartingDevices)
                                    {
                                        model.Sensor.RebootComplete = new TaskCompletionSource<SensorModel>();
                                        mRestartingDevices.Add(model.Sensor);
                                    }
                                }
                                else
                                {
                                    ReportProgress(model.Sensor, progress,
                                        Resource.BackupRestoreService_DoRestore_Restore_complete__sending_restart_command,
                                        100);

                                    // must be the last thing we do while we still have a network connection
                                    native.ResetSystem();


                                    ReportProgress(model.Sensor, progress,
                                        Resource.BackupRestoreService_DoRestore_Restore_complete__waiting_for_reboot,
                                        100);

                                    model.Sensor.Rebooting = true;
                                    lock (mRestartingDevices)
                                    {
                                        model.Sensor.RebootComplete = new TaskCompletionSource<SensorModel>();
                                        mRestartingDevices.Add(model.Sensor);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            model.Error = ex;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                model.Error = ex;
            }
        }

        /// <summary>
        /// Sends each file under its sensor-side name and returns whether proc.set was among those
        /// sent. Cancellation stops the loop quietly between files and returns what was sent so
        /// far. An FTP failure is either added to FailedToRestoreFilesList when IgnoreErrors is
        /// set, or turned into a plain Exception that ends the restore.
        /// </summary>
        private bool SendFiles(BackupRestoreModel model, IEnumerable<FileInfo> files, int totalSize, ref int
            remainingSize, CancellationToken ctx, IProgress<SensorModel> progress, FtpClient ftp, bool isEmulator,
            bool sendProcSet, Encoding encoding)
        {
            var restoredProcSetFile = false;
            foreach (var file in files)
            {
                if (ctx.IsCancellationRequested)
                {
                    break;
                }

                // Example: totalSize 1000 and remainingSize 250 give 75. The cap holds the value
                // at 99 at most, leaving 100 to the reports DoRestore sends afterwards.
                var percentComplete = Math.Min((totalSize - remainingSize)*100/totalSize, 99);

                var filename = file.Name;
                ReportProgress(model.Sensor, progress, string.Format(Resource.Restoring_file__0_, filename),
                    percentComplete);

                // Looks the local name up in the rename table read from backup.dat, so a renamed
                // file goes back under its original bytes.
                var encodedFilename = EncodeFilename(encoding,
                    ftp.Encoding, filename, model.BackupFile.ReadNamedFiles);

                var filename_lc = filename.ToLowerInvariant();
                try
                {
                    // The skip list is chosen by target and compared with the lower-cased name;
                    // proc.set is also held back whenever sendProcSet is false.
                    var neverRestored = isEmulator ? sDoNotRestoreToPC : sDoNotRestoreToSensor;
                    var dontRestoreThisFile =
                        neverRestored.Contains(filename_lc) || Regex.IsMatch(filename_lc, FAKE_IMAGE_PATTERN);
                    if (!dontRestoreThisFile && (sendProcSet || filename_lc != "proc.set"))
                    {
                        GetLogger(model.Sensor)
                            .Log(model.Sensor, "Restoring {0} to {1} {2}%", file.FullName, encodedFilename,
                                percentComplete);
                        ftp.SendFileToSystem(file.FullName, encodedFilename);
                        // Only files actually sent reduce remainingSize, clamped at zero.
                        remainingSize = Math.Max(0, remainingSize - (int) file.Length);

                        if (filename_lc == "proc.set")
                        {
                            restoredProcSetFile = true;
                        }
                    }
                    else
                    {
                        GetLogger(model.Sensor).Log(model.Sensor, "Not restoring " + encodedFilename);
                    }
                }
                catch (FirmwareUpdateException)
                {
                    var errorMessage =
                        string.Format(Resource.BackupRestoreService_SendFiles_Failure_to_restore__0_,
                            file.Name);
                    GetLogger(model.Sensor).Log(model.Sensor, errorMessage);
                    if (model.IgnoreErrors)
                    {
                        model.FailedToRestoreFilesList.Add(file.Name);
                    }
                    else
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
            return restoredProcSetFile;
        }

        /// <summary>
        /// Opens one FTP session using code page 1252 and walks the sensor tree from its root, with
        /// progress offset 0 and divider 1. A missing read permission is stored in model.Error, and
        /// the walk still starts; an exception during the walk later replaces that error through
        /// the catch in DoBackup.
        /// </summary>
        private void BackupFiles(BackupRestoreModel model, string backupDirectory,
            Dictionary<string, byte[]> renamedFiles, Encoding filenameEncoding, string userName, string password,
            IProgress<SensorModel> progress, CancellationToken ctx)
        {
            var ftpEncoding = Encoding.GetEncoding(1252);

            using (var ftp = new FtpClient(ftpEncoding))
            {
                GetLogger(model.Sensor)
                    .Log(model.Sensor, string.Format("Connecting FTP {0} Username {1}", model.Sensor.IPAddress, userName));
                ftp.Connect(model.Sensor.IPAddress,
                    userName,
                    password);

                if (!ftp.GetReadPermissionEnabled())
                {
                    GetLogger(model.Sensor)
                        .Log(model.Sensor,"No FTP read permissions");
                    model.Error = new SecurityException(Resource.BackupRestoreService_BackupFiles_The_user_doesn_t_have_permission_to_backup_the_sensor);
                }

                BackupSubDirectory(model, String.Empty, backupDirectory, renamedFiles, filenameEncoding, ftp, 0, 1,
                    progress, ctx);
            }
        }

        /// <summary>
        /// Recursively mirrors one FTP directory into backupDirectory, creating the local folder
        /// first. A subfolder's progress fits inside its parent entry's share: progressOffset +
        /// (i*100/count)/progressDivider. Example: in a root of 4 entries, the directory at i = 2
        /// gets offset 50 and divider 4; inside it, file 3 of 5 reports 50 + 60/4 = 65.
        /// Cancellation stops each level between entries.
        /// </summary>
        private void BackupSubDirectory(BackupRestoreModel model, string subDirName, string backupDirectory,
            Dictionary<string, byte[]> renamedFiles, Encoding filenameEncoding, FtpClient ftp, int progressOffset,
            int progressDivider, IProgress<SensorModel> progress, CancellationToken ctx)
        {
            GetLogger(model.Sensor)
                .Log(model.Sensor, "Starting backup of {0} Directory", backupDirectory);
            if (!Directory.Exists(backupDirectory))
            {
                GetLogger(model.Sensor).Log(model.Sensor,
                    "Create local backup directory at " + backupDirectory);
                Directory.CreateDirectory(backupDirectory);
            }

            var files = ftp.GetFileList(subDirName);
            for (int i = 0; i < files.Count && !ctx.IsCancellationRequested; i++)
            {
                var percentComplete = progressOffset + (i*100/files.Count)/progressDivider;

                var ftpFileName = files[i].Name;
                // FTP paths use '/' and are relative to the sensor root, while hostFilename joins
                // the decoded name onto the local folder.
                var ftpFullName = subDirName.Length > 0 ? subDirName + "/" + ftpFileName : ftpFileName;
                var decodedFileName = DecodeFilename(ftp.Encoding, filenameEncoding,
                    ftpFileName, renamedFiles);
                var ftpFileName_lc = ftpFileName.ToLower(CultureInfo.CurrentCulture);

                try
                {
                    // Skipped entries are neither downloaded nor recursed into, and they are not
                    // logged.
                    if (!
                        sDoNotBackupToPC.Any(item => item.Matches(ftpFileName_lc, files[i].IsDirectory)) &&
                        !Regex.IsMatch(ftpFileName_lc, FAKE_IMAGE_PATTERN)
                        )
                    {
                        string hostFilename = Path.Combine(backupDirectory, decodedFileName);

                        GetLogger(model.Sensor).Log(model.Sensor,
                            "Backing up file {0} to {1}  {2}% complete", ftpFullName, hostFilename, percentComplete);
                        if (files[i].IsDirectory)
                        {
                            // The child inherits this entry's percentage as its offset and divides
                            // by this level's entry count times the current divider.
                            BackupSubDirectory(model, ftpFullName, hostFilename, renamedFiles,
                                filenameEncoding, ftp, percentComplete, progressDivider*files.Count,
                                progress, ctx);
                        }
                        else
                        {
                            var backingInfo = string.Format(Resource.BackupRestoreService_BackupSubDirectory_Backuping_up___0_, ftpFileName);
                            ReportProgress(model.Sensor, progress, backingInfo, percentComplete);
                            ftp.GetFileFromSystem(hostFilename, ftpFullName);
                        }
                    }
                }
                catch (FirmwareUpdateException ex)
                {
                    GetLogger(model.Sensor).Log(model.Sensor, "BackupRestore exception {0}", ex);
                    // With IgnoreErrors off, a FileError stops the backup by rethrowing. Any other
                    // FirmwareUpdateException stops it with a generic failure unless the name is
                    // in sCanBeEmpty or matches FAKE_IMAGE_PATTERN, in which case the walk moves
                    // on. With IgnoreErrors on, each such error is kept in IgnoredBackupErrors and
                    // the walk continues.
                    if (!model.IgnoreErrors)
                    {
                        // The directories from the system may be in fact be files that are opened by the system. When this happens the FTP
                        // call will fail, in this situation we want to continue silently. 
                        if (ex.ErrorCode == FirmwareUpdateError.FileError)
                        {
                            GetLogger(model.Sensor).Log(model.Sensor, "Not an expected FTP error, stopping the backup");
                            throw;
                        }

                        // Some files (particularly graphics.svg) may be temporarily present on the sensor, and may have been
                        // deleted by the time this backup code gets to it. If this happens we seem to continue the backup silently. (issue 20030)
                        // There is also the issue 20821 generating an error when the  etc/hosts.net doesn't exists but has to be ignore in this situation
                        if (!sCanBeEmpty.Any(name => ftpFileName_lc.Equals(name)) &&
                            !Regex.IsMatch(ftpFileName_lc, FAKE_IMAGE_PATTERN))
                        {
                            GetLogger(model.Sensor)
                                .Log(model.Sensor, "Expected FTP error but on unexpected file, stopping the backup");
                            throw new Exception(Resource.BackupRestoreService_BackupSubDirectory_Failure_during_backup);
                        }
                    }
                    else
                    {
                        model.IgnoredBackupErrors.Add(ex);
                    }
                }
            }

            GetLogger(model.Sensor)
                .Log(model.Sensor, "Directory {0} Complete ", backupDirectory);
        }

        /// <summary>
        /// Builds the local name by reading the FTP name's bytes as dstEncoding text, then encodes
        /// that text again to check the round trip; a change in length or in any byte marks the
        /// name as renamed. Forbidden characters are then replaced with '_'. Each renamed name is
        /// recorded with its original FTP bytes, keyed by the new local name, so EncodeFilename can
        /// send the file back unchanged.
        /// </summary>
        private string DecodeFilename(Encoding srcEncoding, Encoding dstEncoding, string fileName,
            Dictionary<string, byte[]> renamedFiles)
        {
            bool hasInvalidCharacter = false;

            byte[] ftpBytes = srcEncoding.GetBytes(fileName);
            string decodedFileName = dstEncoding.GetString(ftpBytes);
            // A byte with no mapping in dstEncoding typically decodes to a replacement character,
            // which encodes back to different bytes; that is how such names are detected.
            byte[] decodedBytes = dstEncoding.GetBytes(decodedFileName);

            if (decodedBytes.Length == ftpBytes.Length)
            {
                for (int i = 0; i < decodedBytes.Length; i++)
                {
                    if (decodedBytes[i] != ftpBytes[i])
                    {
                        hasInvalidCharacter = true;
                        break;
                    }
                }
            }
            else
            {
                hasInvalidCharacter = true;
            }

            var illegalWindowsFileChars =
                new[]
                {
                    '*', '|', ':', '\"', '?', '<', '>', ',', ';', 
                    '\\', '/', '%'
                };
            // Replace swaps every copy of the found character at once, and the search resumes
            // after the found index. Example: "a:b:c" becomes "a_b_c" and is added to renamedFiles
            // even though its bytes round-tripped.
            int index = -1;
            do
            {
                index = decodedFileName.IndexOfAny(illegalWindowsFileChars, index + 1);
                if (index >= 0)
                {
                    hasInvalidCharacter = true;
                    decodedFileName = decodedFileName.Replace(decodedFileName[index], '_');
                }
            } while (index >= 0);

            if (hasInvalidCharacter)
            {
                renamedFiles.Add(decodedFileName, ftpBytes);
            }

            return decodedFileName;
        }

        /// <summary>
        /// Reverses DecodeFilename: a name found in the table yields its recorded FTP bytes, and
        /// any other name is encoded with srcEncoding; the bytes are then read as dstEncoding text
        /// for the FTP client. The lookup uses the dictionary's default comparer, so it is exact
        /// and case-sensitive.
        /// </summary>
        private string EncodeFilename(Encoding srcEncoding,
            Encoding dstEncoding, string fileName, Dictionary<string, byte[]> renamedFiles)
        {
            byte[] encodedBytes;
            if (renamedFiles.ContainsKey(fileName))
            {
                encodedBytes = renamedFiles[fileName];
            }
            else
            {
                encodedBytes = srcEncoding.GetBytes(fileName);
            }

            return dstEncoding.GetString(encodedBytes);
        }

        /// <summary>
        /// Writes backup.dat as indented UTF-8 XML under a BackupRestore root. All three
        /// native-mode queries are sent before any response is parsed, and each response's Status
        /// element must be "1" before its data is copied. A failure while querying or parsing is
        /// swallowed, leaving out whichever sensor elements were not yet written; Language and
        /// RenamedFiles are still written afterwards.
        /// </summary>
        private void WriteBackupData(BackupRestoreModel dataModel, NativeModeClient native)
        {
            var xml =
                new XmlTextWriter(Path.Combine(dataModel.BackupFile.DirectoryPath, "backup.dat"),
                    Encoding.UTF8);
            xml.Formatting = Formatting.Indented;
            xml.WriteStartDocument(true);
            xml.WriteStartElement("BackupRestore");

            try
            {
                var machineStatus = native.SendCommand("ev GetMSBuffer(0)");
                var reader = new StringReader(machineStatus);
                var rssxmlv = new XmlTextReader(reader);
                // With XmlResolver set to null, the reader does not resolve external resources
                // referenced by a response.
                rssxmlv.XmlResolver = null;
                rssxmlv.ReadStartElement("Response");

                var reader_cdsdatabase = new StringReader(native.SendCommand("ev FENVAVEL_GetConfig(\"OperationMode\")"));
                var rssxmlv_fenvavel = new XmlTextReader(reader_cdsdatabase);
                rssxmlv_fenvavel.XmlResolver = null;
                rssxmlv_fenvavel.ReadStartElement("Response");

                var reader_reportserver = new StringReader(native.SendCommand("ev FENVAVEL_GetConfig(\"PrimaryServer\")"));
                var rssxmlv_reportserver = new XmlTextReader(reader_reportserver);
                rssxmlv_reportserver.XmlResolver = null;
                rssxmlv_reportserver.ReadStartElement("Response");


                if (rssxmlv.ReadElementString("Status").Equals("1"))
                {
                    rssxmlv.ReadStartElement("MachineStatus");
                    rssxmlv.ReadElementString("TimeAndDate");
                    string hostName = rssxmlv.ReadElementString("HostName");
                    string inSightModel = rssxmlv.ReadElementString("InSightModel");
                    string firmwareVersion = rssxmlv.ReadElementString("FirmwareVersion");

                    xml.WriteElementString("Name", hostName);
                    xml.WriteElementString("Model", inSightModel);
                    xml.WriteElementString("FirmwareVersion", firmwareVersion);
                    // The backup time is the PC's local clock in invariant format. ReadBackupData
                    // parses it with the invariant culture.
                    xml.WriteElementString("DateAndTime",
                        DateTime.Now.ToString(CultureInfo.InvariantCulture));
                }

                // Both configuration queries must succeed for either value to be written, so
                // ReadBackupData finds both elements or neither.
                if (rssxmlv_fenvavel.ReadElementString("Status").Equals("1") &&
                    rssxmlv_reportserver.ReadElementString("Status").Equals("1"))
                {
                    string cdsmode = rssxmlv_fenvavel.ReadElementString("String");
                    string cdsserver = rssxmlv_reportserver.ReadElementString("String");

                    xml.WriteElementString("FenvavelMode", cdsmode);
                    xml.WriteElementString("FenvavelServer", cdsserver);
                }
            }
            catch (Exception)
            {
            }

            // Stored as the enum name, which ReadBackupData turns back into a value with
            // Enum.Parse.
            xml.WriteElementString("Language", dataModel.BackupFile.Language.ToString());

            // the list of renamed files
            xml.WriteStartElement("RenamedFiles");
            // Write the renamed files.
            foreach (var item in dataModel.BackupFile.ReadNamedFiles)
            {
                // Each entry keeps the local name in the Name attribute and the original FTP name
                // bytes as BinHex text, which ReadBackupData decodes with ReadBinHex.
                xml.WriteStartElement("File");
                xml.WriteAttributeString("Name", item.Key);
                var bytesToWrite = item.Value;
                xml.WriteBinHex(bytesToWrite, 0, bytesToWrite.Length);
                xml.WriteEndElement();
            }
            xml.WriteEndElement();

            xml.WriteEndElement();
            xml.Close();
        }

        /// <summary>
        /// Always replaces ReadNamedFiles with a fresh table, so a folder without backup.dat
        /// restores with no renames. The reader visits every node after the root and acts only on
        /// the element names in the switch; others, such as Model and FirmwareVersion, are passed
        /// over. BackupDatHasBeenRead is set only after a full pass. An IOException is swallowed;
        /// other errors, such as malformed XML or an unknown Language name, reach the caller.
        /// </summary>
        protected static void ReadBackupData(BackupFileModel model)
        {
            model.ReadNamedFiles = new Dictionary<string, byte[]>();

            var dataFile = Path.Combine(model.DirectoryPath, "backup.dat");
            if (File.Exists(dataFile))
            {
                XmlTextReader storedTypes = null;
                try
                {
                    storedTypes = new XmlTextReader(new StreamReader(dataFile));
                    storedTypes.XmlResolver = null;
                    storedTypes.ReadStartElement("BackupRestore");
                    storedTypes.MoveToContent();
                    do
                    {
                        switch (storedTypes.Name)
                        {
                            case "Name":
                                model.Name = storedTypes.ReadString();
                                break;
                            case "FenvavelMode":
                                model.FenvavelMode = storedTypes.ReadString();
                                break;
                            case "FenvavelServer":
                                model.FenvavelServer = storedTypes.ReadString();
                                break;
                            case "DateAndTime":
                                // When the text does not parse, TryParse leaves dt at
                                // DateTime.MinValue, which then becomes the stored time.
                                DateTime dt = DateTime.MinValue;
                                DateTime.TryParse(storedTypes.ReadString(), CultureInfo.InvariantCulture,
                                    DateTimeStyles.None, out dt);
                                model.DateAndTime = dt;
                                break;
                            case "Language":
                                model.Language = (CognexLanguage) Enum.Parse(typeof (CognexLanguage),
                                    storedTypes.ReadString());
                                break;
                            case "File":
                                // the list of renamed files
                                var filename = storedTypes.GetAttribute("Name");
                                // ReadBinHex fills at most the 1024-byte buffer and returns how
                                // many bytes it wrote; that count sizes the array that is stored.
                                var filedata = new byte[1024];
                                var size = storedTypes.ReadBinHex(filedata, 0, filedata.Length);
                                var trimmedFiledata = new byte[size];
                                Array.Copy(filedata, trimmedFiledata, size);
                                model.ReadNamedFiles.Add(filename, trimmedFiledata);
                                break;
                        }
                    } while (storedTypes.Read());
                    model.BackupDatHasBeenRead = true;
                    storedTypes.Close();
                }
                catch (IOException)
                {
                }
                finally
                {
                    if (storedTypes != null)
                    {
                        storedTypes.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Probes every suffix from 000 to 999 and returns the one after the highest existing
        /// suffix, not the first gap. Example: with host "cam1" and folders cam1.000 and cam1.002
        /// present, highestExtension ends at 3 and the result is cam1.003; if cam1.999 exists, the
        /// result is null. The ':' to '+' swap keeps host names containing ':' usable as folder
        /// names. The folder is not created here.
        /// </summary>
        internal static string GetNewBackupDir(string hostName, string baseDir)
        {
            var hostName_noColon = hostName.Replace(':', '+');
            string dest = Path.Combine(baseDir, hostName_noColon);
            int highestExtension = 0;

            for (int i = 0; i <= MAX_BACKUP_DIRECTORY_EXTENSION; i++)
            {
                var extension = i.ToString("000", CultureInfo.CurrentCulture);
                dest = Path.Combine(baseDir, hostName_noColon + '.' + extension);

                if (Directory.Exists(dest))
                {
                    highestExtension = i + 1;
                }
            }

            if (highestExtension > MAX_BACKUP_DIRECTORY_EXTENSION)
            {
                dest = null;
            }
            else
            {
                var extension = highestExtension.ToString("000", CultureInfo.CurrentCulture);
                dest = Path.Combine(baseDir, hostName_noColon + '.' + extension);
            }

            return dest;
        }

        /// <summary>
        /// Lists the immediate subfolders of baseDir and keeps those holding a file named
        /// backup.dat in any letter case. The text after the last '.' in the full path becomes
        /// Revision, as cam1.003 gives 3; if that text is not a number or is empty, the folder is
        /// left out. A path with no '.' is kept without a Revision. Errors for one folder,
        /// including those from ReadBackupData, are swallowed and drop only that folder.
        /// </summary>
        protected static List<BackupFileModel> GetBackupFileModels(string baseDir, CancellationToken cts)
        {
            var retList = new List<BackupFileModel>();

            if (Directory.Exists(baseDir))
            {
                string[] dirs = Directory.GetDirectories(baseDir);
                if (dirs != null)
                {
                    for (int i = 0; i < dirs.Length && !cts.IsCancellationRequested; i++)
                    {
                        try
                        {
                            var fullFileName = dirs[i];
                            var files = Directory.GetFiles(fullFileName);
                            if (files != null)
                            {
                                var hasBackupData = false;
                                for (int j = 0; j < files.Length; j++)
                                {
                                    var longFilename = Path.GetFileName(files[j]);
                                    var filename = longFilename.ToLower(CultureInfo.CurrentCulture);
                                    if (filename.Equals("backup.dat"))
                                    {
                                        hasBackupData = true;
                                        break;
                                    }
                                }

                                if (hasBackupData)
                                {
                                    int extIndex = fullFileName.LastIndexOf('.');
                                    if (extIndex != -1)
                                    {
                                        if (extIndex + 1 < fullFileName.Length)
                                        {
                                            try
                                            {
                                                var revision = Int32.Parse(fullFileName.Substring(extIndex + 1),
                                                    CultureInfo.CurrentCulture);
                                                var bfm = new BackupFileModel
                                                {
                                                    DirectoryPath = fullFileName,
                                                    Revision = revision
                                                };
                                                ReadBackupData(bfm);
                                                retList.Add(bfm);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    else
                                    {
                                        var bfm = new BackupFileModel {DirectoryPath = fullFileName};
                                        ReadBackupData(bfm);
                                        retList.Add(bfm);
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            return retList;
        }

        /// <summary>
        /// Runs PollForRestart on the thread pool and races it against RebootComplete, which
        /// OnSystemBootDetected completes. If the boot event wins, rebootDone cancels the poller
        /// and the method waits for it to finish. RebootComplete must already be set; DoRestore
        /// sets it whenever it sets Rebooting. Cancelling cts ends the poller and with it the race.
        /// </summary>
        protected async Task WaitForReboot(SensorModel model, IProgress<SensorModel> progress, CancellationToken cts)
        {
            var rebootDone = new CancellationTokenSource();

            async Task<SensorModel> RestartPoller()
            {
                GetLogger(model).Log(model, Resource.BackupRestoreService_PollForRestart_Waiting_for_reboot);
                ReportProgress(model, progress, Resource.BackupRestoreService_PollForRestart_Waiting_for_reboot,
                    model.UpdateProgress);
                return await PollForRestart(model, progress, new List<CancellationToken> {cts, rebootDone.Token})
                    .ConfigureAwait(false);
            }

            var restartPollTask = Task.Run(RestartPoller);
            // Set by DoRestore when it adds the sensor or emulator to the restart list.
            var rebootCompleteTask = model.RebootComplete.Task;
            var completedTask = await Task.WhenAny(new List<Task<SensorModel>>
            {
                restartPollTask, rebootCompleteTask
            }).ConfigureAwait(false);

            if (completedTask != restartPollTask)
            {
                rebootDone.Cancel();
                await restartPollTask.ConfigureAwait(false);
            }
        }


        /// <summary>
        /// Matches a boot announcement to a waiting sensor, by host name for emulators and by MAC
        /// address for real sensors. A packet that still carries IPAddress.Any leaves the sensor in
        /// the list, so a later packet can finish it. Otherwise the sensor is removed, takes the
        /// announced address, version and host name, and its RebootComplete is completed. Every
        /// exception is caught here, so none leaves the handler.
        /// </summary>
        private void OnSystemBootDetected(object sender, CogNamerPacketEventArgs args)
        {
            try
            {
                var msg = string.Format("Detected Restart {0} {1} {2} ",
                    args.Device.HostName, args.Device.IPAddress, args.Device.VersionString);

                lock (mRestartingDevices)
                {
                    var model = mRestartingDevices.FirstOrDefault(d =>
                        {
                            return d.IsEmulator
                                ? d.HostName == args.Device.HostName
                                : d.MacAddressLong == args.Device.MacAddressLong;
                        }
                        );
                    if (model != null)
                    {
                        GetLogger(model).Log(model, msg);
                        if (args.Device.IPAddress.Equals(IPAddress.Any))
                        {
                            GetLogger(model).Log(model, "Sensor is not ready, IPAddress isn't valid");
                            return;
                        }

                        // Removing the sensor before SetResult means a repeated announcement finds
                        // nothing, so SetResult runs once for each registration.
                        mRestartingDevices.Remove(model);
                        model.IPAddress = args.Device.IPAddress;
                        model.Version = args.Device.Version;
                        model.HostName = args.Device.HostName;
                        model.Rebooting = false;
                        model.RebootComplete.SetResult(model);
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Waits a third of the reconnect delay, then calls CogNamerResolver.Resolve on the
        /// sensor's last address until it returns a device or a token is cancelled. With
        /// FirmwareUpgradeReconnectDelay at 0, the default 60 gives a 20-second pre-wait; a delay
        /// of 90 gives 30. Each token in ctxList sets cancelloop and cancels the internal source,
        /// and the finally block disposes those registrations. The same model is returned either
        /// way.
        /// </summary>
        protected async Task<SensorModel> PollForRestart(SensorModel model, IProgress<SensorModel> progress,
            IEnumerable<CancellationToken> ctxList)
        {
            const int PRE_WAIT_DIVISOR = 3;
            const int DEFAULT_TIMEOUT = 60;

            Func<CancellationToken, CancellationTokenRegistration> reg;
            var update = model;
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            var cancelloop = false;

            var cancelSource = new CancellationTokenSource();
            reg = t => t.Register(() =>
            {
                try
                {
                    GetLogger(update).Log(update, "Waiting for reboot cancelled");
                    cancelloop = true;
                    cancelSource.Cancel();
                }
                catch
                {
                }
            });
            var regs = ctxList.Select(reg).ToList();

            try
            {
                GetLogger(model)
                    .Log(model, Resource.BackupRestoreService_PollForRestart_Waiting_for_reboot);
                ReportProgress(model, progress,
                    Resource.BackupRestoreService_PollForRestart_Waiting_for_reboot,
                    update.UpdateProgress);
                try
                {
                    var reconnectDelay = update.FirmwareUpgradeReconnectDelay != 0
                        ? update.FirmwareUpgradeReconnectDelay
                        : DEFAULT_TIMEOUT;
                    var preWait = reconnectDelay / PRE_WAIT_DIVISOR;
                    await Task.Delay(TimeSpan.FromSeconds(preWait), cancelSource.Token).ConfigureAwait(false);
                }
                catch (TaskCanceledException)
                {
                    GetLogger(model).Log(model, "Wait cancelled");
                    return update;
                }
                finally
                {
                    GetLogger(model).Log(model, "End delay");
                }

                if (cancelloop)
                {
                    GetLogger(model).Log(model, "Wait cancelled");
                    return update;
                }

                GetLogger(model)
                    .Log(model, "Attempt to find {0} via CogNamer Resolve", model.HostName);
                while (true)
                {
                    // cancelloop is checked after each Resolve call, so a cancellation only takes
                    // effect once that call returns.
                    var resolvedDevice = CogNamerResolver.Resolve(model.IPAddress);

                    if (cancelloop)
                    {
                        GetLogger(model).Log(model, "Wait cancelled");
                        break;
                    }

                    if (resolvedDevice != null)
                    {
                        GetLogger(model)
                            .Log(model, "Resolved the device it must have rebooted IP: {0}",
                                resolvedDevice.IPAddress);
                        // Removing the sensor under the lock keeps OnSystemBootDetected from
                        // matching it later; its RebootComplete is left uncompleted, and
                        // WaitForReboot then sees the poller finish first.
                        lock (mRestartingDevices)
                        {
                            if (mRestartingDevices.Contains(model))
                            {
                                mRestartingDevices.Remove(model);
                            }
                            model.Rebooting = false;
                        }
                        ReportProgress(model, progress, Resource.BackupRestoreService_PollForRestart_Rebooted,
                            update.UpdateProgress);
                        break;
                    }
                    ReportProgress(model, progress,
                        string.Format(Resource.BackupRestoreService_PollForRestart__0__seconds_have_elapsed_while_waiting_for_sensor_to_restart,
                            Math.Round(stopwatch.Elapsed.TotalSeconds, 0)), update.UpdateProgress);
                }
                stopwatch.Stop();
                GetLogger(model).Log(model, "Exit Polling");
            }
            finally
            {
                try
                {
                    regs.ForEach(c => c.Dispose());
                }
                catch
                {
                }
            }
            return update;
        }

        /// <summary>
        /// Sets waitingTooLongString as the sensor's status and reports it if wait elapses before
        /// either token is cancelled; cancelling userCts or doneCts first ends the method without a
        /// report. Unlike ReportProgress, it writes the status onto model itself and reports that
        /// instance.
        /// </summary>
        protected async Task ItsTakingTooLongWarning(SensorModel model,
            TimeSpan wait,
            string waitingTooLongString,
            IProgress<SensorModel> progress,
            CancellationToken userCts,
            CancellationToken doneCts)
        {
            async Task<bool> Waiting()
            {
                var ctxList = new List<CancellationToken>
                {
                    userCts,
                    doneCts
                };
                return await WaitingTooLongCompletion(model, wait, ctxList).ConfigureAwait(false);
            }

            var shouldReportProgressTask = Task.Run(Waiting);
            var shouldReportProgress = await shouldReportProgressTask.ConfigureAwait(false);
            if (shouldReportProgress)
            {
                model.UpdateStatus = waitingTooLongString;
                progress.Report(model);
            }
        }

        /// <summary>
        /// Returns true when the full wait elapses and false when any token cancels it first. Any
        /// other exception from the delay is swallowed and also returns true.
        /// </summary>
        protected async Task<bool> WaitingTooLongCompletion(SensorModel model, TimeSpan wait,
            IEnumerable<CancellationToken> ctxList)
        {
            Func<CancellationToken, CancellationTokenRegistration> reg;

            var retCode = true;
            var cancelTokenSource = new CancellationTokenSource();
            reg = t => t.Register(() =>
            {
                try
                {
                    cancelTokenSource.Cancel();
                }
                catch
                {
                }
            });
            var regs = ctxList.Select(reg).ToList();

            try
            {
                await Task.Delay(wait, cancelTokenSource.Token).ConfigureAwait(false);
            }
            catch (TaskCanceledException)
            {
                retCode = false;
            }
            catch
            {
            }
            regs.ForEach(c => c.Dispose());
            return retCode;
        }

        /// <summary>
        /// Sends a new SensorModel built from update, so the Updating, UpdateProgress and
        /// UpdateStatus values set here go onto the report and not onto update. Percentages above
        /// 100 are reported as 100, while negative values pass through unchanged. Passing false for
        /// logThis skips the log line.
        /// </summary>
        protected void ReportProgress(SensorModel update, IProgress<SensorModel> progress, string msg, int percent,
            bool logThis = true)
        {
            if (logThis)
            {
                GetLogger(update).Log(update, "Progress Report {0}, {1}% Complete", msg, percent);
            }
            var transmit = new SensorModel(update);
            transmit.Updating = true;
            transmit.UpdateProgress = Math.Min(percent, 100);
            transmit.UpdateStatus = msg;
            progress.Report(transmit);
        }

        /// <summary>
        /// Uses the sensor's own log file once GetBackup or PutBackup has created it, and the
        /// service logger for a null sensor or one without a Logger.
        /// </summary>
        protected Logger GetLogger(SensorModel update)
        {
            if (update == null || update.Logger == null)
            {
                return mLogger;
            }
            return update.Logger;
        }
    }
}
