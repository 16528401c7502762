/*
 * Finds firmware files, works out which of them fit each In-Sight vision system, and runs the
 * update of one or more systems, each on its own task. GetAllFirmwareFiles parses .upd files and
 * reads .pkg headers into FirmwareFileModel entries. GetDeviceFirmware probes each sensor through
 * ReadInfo, using CogNamer, machine status, native mode and ISP, or DMCC for a system in fail-safe
 * mode, and then filters those entries for it. UpdateFirmware runs DoUpdate for each request. A
 * fail-safe system is first recovered over DMCC with a package file and then updated with a
 * matching .upd file; every other system goes through StdDownloadFirmware, which can back up, run
 * one or two update passes, restore, verify and put the system back online. Prepared package files
 * are cached in mPackageFiles across calls and deleted on dispose, and a rebooting sensor is
 * registered in mRestartingDevices before any wait for its reboot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Cognex.CogNamer.Client;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Net;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Cognex.Launcher.Sdk;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    /// <summary>
    /// Backup, restore, logging, ReportProgress and WaitForReboot come from BackupRestoreService. A
    /// model must pass through ReadInfo before any update step, because the support checks and the
    /// native update depend on the HwType, UpdType, MinVersion, ports and Authorized values that
    /// reading fills in.
    /// </summary>
    class FirmwareUpdateService : BackupRestoreService, IFirmwareUpdateService, IDisposable
    {
        #region Static Constants
        /// <summary>
        /// Login used for CogNamer restarts, the fail-safe rescan and the restore after an update.
        /// It is also the fallback login when the caller's credentials are refused between update
        /// passes.
        /// </summary>
        const string DefaultUserName = "admin";
        const string DefaultPassword = "";
        /// <summary>
        /// Upper bound for the version filters. The static constructor builds it so that only the
        /// major and minor parts of the tested version limit the range.
        /// </summary>
        static readonly System.Version sMaxVersion;
        /// <summary>
        /// Lower bound. GetAllFirmwareFiles drops .upd files that compare below it unless
        /// Factory.OverrideIsSupportedChecks is set.
        /// </summary>
        static readonly System.Version sMinVersion;
        /// <summary>
        /// Threshold used in RequiresFileSystemChanges to decide whether an update crosses a file
        /// system change and needs two passes.
        /// </summary>
        static readonly System.Version sMinFileSystemVersion;

        /// <summary>
        /// Hardware type codes compared against SensorModel.HwType. The IN56xx entries select a
        /// legacy .upd file by name in GetDeviceFirmware. The IS8402, IS8405, IS2000 and IS2000C
        /// entries are the only types to which the file system rule in RequiresFileSystemChanges
        /// applies.
        /// </summary>
        enum SpecialCaseInSightHardwareTypes : uint
        {
            IN5600_C6455_1_GHZ = 61,
            IN5603_C6455_1_GHZ = 68,
            IN5613_C6455_1_GHZ = 72,
            IN5610_C6455_1_GHZ = 73,
            IN5604_C6455_1_GHZ = 88,
            IN5614_C6455_1_GHZ = 98,
            INSERIES7_DM6435 = 134,
            IS8405 = 138,
            IS8402 = 141,
            IS2000 = 143,
            IS2000C = 147,
        }

        /// <summary>
        /// Device-specific CogNamer attribute ids read in ReadCogNamer; the value is cast to int
        /// when passed to GetDeviceSpecificAttribute.
        /// </summary>
        enum SpecialCaseInSightCogNamerAttributes
        {
            Hwtype = 72,
        }
        #endregion

        #region Fields

        /// <summary>
        /// Maps a package's source path to the temporary file prepared for it, so each package is
        /// prepared once per service instance and a retried fail-safe recovery reuses the file.
        /// Update tasks run in parallel, so every access locks the dictionary. Disposing deletes
        /// the files.
        /// </summary>
        private readonly Dictionary<string, string> mPackageFiles = new Dictionary<string, string>();

        /// <summary>
        /// Runs the blocking DoUpdate overload for each update pass in StdDownloadFirmware. Which
        /// scheduler it uses is decided by the code that constructs the service.
        /// </summary>
        readonly TaskFactory _taskFactory;

        #endregion

        /// <summary>
        /// The backup directory, logger, CogNamer listener and language go to BackupRestoreService;
        /// only the task factory is kept here.
        /// </summary>
        public FirmwareUpdateService(TaskFactory firmwareTaskFactory, string directory, Logger systemLogger, CogNamerListener cogNamer, CognexLanguage language)
            : base(cogNamer, directory, systemLogger, language)
        {
            _taskFactory = firmwareTaskFactory;
        }

        static FirmwareUpdateService()
        {
            var strestedVersion = System.Version.Parse(Properties.Resource.MaxTestedVersion);
            sMaxVersion = new Version(strestedVersion.Major, strestedVersion.Minor, int.MaxValue, int.MaxValue);
            sMinVersion = new Version(4, 3, 0, 0);
            sMinFileSystemVersion = new Version(5, 6, 140, 0);
        }

        #region Disposable
        /// <summary>
        /// Cached package files are deleted only on an explicit dispose. Each deletion is tried on
        /// its own, so a file that is locked or already gone does not stop the others or the base
        /// cleanup.
        /// </summary>
        protected override void Disposing(bool dispose)
        {
            if (dispose)
            {
                lock (mPackageFiles)
                {
                    foreach (var entry in mPackageFiles)
                    {
                        try
                        {
                            File.Delete(entry.Value);
                        }
                        catch (Exception)
                        {
                            //Who cares?
                        }
                    }
                }
            }
            base.Disposing(dispose);
        }
        #endregion

        /// <summary>
        /// Returns a task that scans the directory and all its subfolders. Every .upd file is
        /// parsed on its own task, and the .pkg files are then read one after another. .upd results
        /// are kept only between sMinVersion and the max allowed version unless the support checks
        /// are overridden. Package files are not filtered by version here; GetDeviceFirmware does
        /// that for fail-safe systems. A file that fails to parse is logged and left out of the
        /// result, and the task does not fail because of it.
        /// </summary>
        public Task<List<FirmwareFileModel>> GetAllFirmwareFiles(string directory, IProgress<double> progress, CancellationToken cts)
        {
            // Read once before the scan, so every file in this call is tested against the same
            // bound.
            var maxVersion = GetMaxAllowedVersion();
            this.GetLogger(null).Log(null, string.Format("Looking for firmware in {0}. Max version allowed is: {1}", directory, maxVersion.ToString()));
            return Task.Run(async () =>
            {
                var results = new List<FirmwareFileModel>();
                var allFiles = Directory.GetFiles(directory, "*.upd", SearchOption.AllDirectories);
                this.GetLogger(null).Log(null, string.Format("Found {0} upd files", allFiles.Length));
                // Each parse runs on its own task with exceptions caught inside it, so one bad
                // file turns into a null result instead of a faulted task. Passing cts to Task.Run
                // cancels only tasks that have not started yet.
                var runningTasks = allFiles.Select(t => Task.Run(async () =>
                {
                    try
                    {
                        return await ParseUPDFile(t);
                    }
                    catch (Exception ex)
                    {
                        this.GetLogger(null).Log(null, "Unable to parse UPD\n" + ex.ToString());
                        return null;
                    }
                }, cts)).ToList();
                // Takes parse tasks as they finish, in no fixed order. On cancellation the loop
                // stops, and tasks still running are left out of the result without being awaited.
                while (runningTasks.Count > 0 && !cts.IsCancellationRequested)
                {
                    var task = await Task.WhenAny(runningTasks);
                    runningTasks.Remove(task);

                    // A task that was cancelled before it started, or that returned null after
                    // logging an exception, is skipped and reports no progress. Progress is the
                    // share of tasks already taken off the list: with 10 files and 3 still
                    // running, the report is (1 - 3/10) * 100 = 70.0.
                    if (task.Status == TaskStatus.RanToCompletion && task.Result != null)
                    {
                        var ver = task.Result.Version;
                        // Keeps a file when sMinVersion <= version <= maxVersion by
                        // CompareVersions. With a max of 5.7.MAX.MAX, a 5.7 file of any build is
                        // kept, a 5.8 file is dropped, and a 4.2 file fails the minimum of 4.3.
                        if (((CompareVersions(maxVersion, ver) >= 0 && CompareVersions(sMinVersion, ver) <= 0) || Factory.OverrideIsSupportedChecks))
                        {
                            results.Add(task.Result);
                            this.GetLogger(null).Log(null, string.Format("Firmware File {0} Version {1} for {2} hw types", task.Result.Name, ver, task.Result.SupportedTypes.Count));

                        }
                        //Report percent done
                        progress.Report(Math.Round((1.0 - ((double)runningTasks.Count / (double)allFiles.Count())) * 100d, 1));

                    }
                }

                // Package files are read only after all .upd parsing is done, and one at a time.
                // Each one goes through GetDownloadPackage, which caches its prepared temporary
                // file for a later fail-safe recovery.
                var pkgFiles = Directory.GetFiles(directory, "*.pkg", SearchOption.AllDirectories);
                this.GetLogger(null).Log(null, string.Format("Found {0} pkg files", pkgFiles.Length));
                // Despite its name, this builder collects a report for every package, read or
                // failed, and is logged once after the loop.
                var failedPkg = new StringBuilder();
                foreach (var pkg in pkgFiles)
                {
                    try
                    {
                        // Passing cts lets a cancellation stop package preparation. That surfaces
                        // as an exception, which the general catch below records for this file
                        // before the loop moves on.
                        var downloaded = await GetDownloadPackage(pkg, cts);
                        // The header is read from the prepared file, or from the original path
                        // when preparation returned false. A null header leaves the package out
                        // without adding an entry to the report.
                        var header = FirmwareUpdateHelper.ReadPackageHeader(downloaded);
                        if (header != null)
                        {
                            var model = new FirmwareFileModel();
                            model.IsPackageFile = true;
                            model.Path = pkg;

                            // The display name is the description with its fixed product prefix
                            // and the word "build " removed.
                            model.Name = header.Description.Replace("Cognex In-Sight Software v", string.Empty).Replace("build ", string.Empty);
                            // A package's supported types are combined product id values
                            // (ProductId.All), the same form GetProductId and ReadDmcc store in
                            // DmccProductId, so the fail-safe filter can compare them directly.
                            model.SupportedTypes = header.SupportedProducts.Select(prodId => prodId.All).ToList();
                            model.Version = header.Version;
                            model.VersionString = header.Version.ToString();
                            results.Add(model);

                            failedPkg.AppendLine("---------------------------");
                            failedPkg.AppendLine(string.Format("Read file {0}", pkg));
                            failedPkg.AppendLine(string.Format("Name: {0}", model.Name));
                            failedPkg.AppendLine(string.Format("Path: {0}", model.Path));
                            failedPkg.AppendLine(string.Format("Description: {0} ", model.Description));
                            failedPkg.AppendLine(string.Format("Version: {0} ", model.Version));
                            failedPkg.AppendLine(string.Format("Version String: {0} ", model.VersionString));
                            failedPkg.AppendLine("Supported Products");
                            // Writes each product id as four dotted bytes, most significant first.
                            // BitConverter gives the bytes low byte first on a little-endian
                            // machine, and the reverse puts the high byte first, so a value
                            // 0xAABBCCDD prints as AA.BB.CC.DD in decimal. That is the text layout
                            // ReadDmcc parses back.
                            model.SupportedTypes.ForEach(t => failedPkg.AppendLine(string.Format("Type: {0}", new IPAddress(BitConverter.GetBytes(t).Reverse().ToArray()).ToString())));
                        }
                    }
                    catch (FirmwareUpdateException error)
                    {
                        failedPkg.AppendLine("---------------------------");
                        failedPkg.AppendLine(string.Format("Failed to read file {0}", pkg));
                        failedPkg.AppendLine(error.ToString());
                    }
                    catch (Exception error)
                    {
                        failedPkg.AppendLine(string.Format("Exception reading file {0}", pkg));
                        failedPkg.AppendLine(error.ToString());
                    }
                }
                failedPkg.AppendLine("---------------------------");
                failedPkg.AppendLine("End reading files");
                this.GetLogger(null).Log(null, failedPkg.ToString());
                return results;
            });
        }

        /// <summary>
        /// Returns one task per sensor, created lazily by Select. The tasks start only when the
        /// sequence is enumerated, and enumerating it a second time starts them again. Each task
        /// reads information into a new SensorModel built from the sensor and, when the sensor can
        /// be upgraded, fills AvailableFirmwareFiles from availableFiles. Read errors are kept in
        /// update.Error and the model is still returned.
        /// </summary>
        public IEnumerable<Task<FirmwareUpdateModel>> GetDeviceFirmware(IEnumerable<SensorModel> sensors, IProgress<SensorModel> progress, CancellationToken cts, IEnumerable<FirmwareFileModel> availableFiles, String username, String password)
        {
            var maxVersion = GetMaxAllowedVersion();
            return sensors.Select(sensor => Task.Run(async () =>
            {
                FirmwareUpdateModel update = new FirmwareUpdateModel();
                update.Sensor = new SensorModel(sensor);
                try
                {
                    // With all and forceConnection false, only CogNamer, machine status and native
                    // mode are used, and only while no hardware type is known yet. A sensor that
                    // already carries a hardware type is not contacted, and no ISP settings are
                    // read.
                    await ReadInfo(update, progress, cts, username, password, false, false);
                }
                catch (CogNamerCommunicationException error)
                {
                    update.Error = new Exception(Properties.Resource.FirmwareUpdateService_GetDeviceFirmware_Unabled_to_connect_to_determine_the_upgrade_type_, error);
                }
                catch (FirmwareUpdateException error)
                {
                    // An authentication failure becomes an AuthenticationException, so callers can
                    // tell bad credentials apart from other read errors by type.
                    if (error.ErrorCode == FirmwareUpdateError.AuthenitcationFailed)
                    {
                        update.Error = new AuthenticationException(Properties.Resource.FirmwareUpdateService_GetDeviceFirmware_Unabled_to_connect_to_determine_the_upgrade_type_because_of_invalid_user_credentials_);
                    }
                    else
                    {
                        update.Error = error;
                    }
                }

                // UpdType must be positive. ReadInfo sets it only when it found a hardware type.
                // The override flag skips both tests, even after a read error.
                if ((update.Sensor.UpgradeSupported && update.Sensor.UpdType > 0) || Factory.OverrideIsSupportedChecks)
                {
                    if (sensor.InFailSafeMode)
                    {
                        // For a fail-safe system only package files qualify. A file must be at or
                        // above the sensor's MinVersion, not above maxVersion unless overridden,
                        // and must list a product id equal to DmccProductId.
                        update.AvailableFirmwareFiles = availableFiles.Where(file => file.IsPackageFile && CompareVersions(file.Version, update.Sensor.MinVersion) >= 0
                            && (CompareVersions(maxVersion, file.Version) >= 0 || Factory.OverrideIsSupportedChecks)
                            && file.SupportedTypes.Any(id => update.Sensor.DmccProductId == id)).ToList();
                    }
                    else
                    {
                        // For a running system, a file qualifies when its supported types contain
                        // the sensor's UpdType.
                        var files = availableFiles.Where(file => file.SupportedTypes.Contains(update.Sensor.UpdType)).ToList();

                        // Hardware types in the legacy list are matched by file name instead of by
                        // type. When one is set, the list is rebuilt from all available files
                        // whose path contains the chosen .upd name, and the supported types are
                        // ignored.
                        string legacyLookup5600 = null;
                        if (update.Sensor.HwType == (uint)SpecialCaseInSightHardwareTypes.IN5604_C6455_1_GHZ || update.Sensor.HwType == (uint)SpecialCaseInSightHardwareTypes.IN5614_C6455_1_GHZ)
                        {
                            //In-Sight 5604 or 5614 requires 5604 support files
                            legacyLookup5600 = "5604.upd";
                        }
                        else if (update.Sensor.HwType == (uint)SpecialCaseInSightHardwareTypes.IN5600_C6455_1_GHZ || update.Sensor.HwType == (uint)SpecialCaseInSightHardwareTypes.IN5603_C6455_1_GHZ)
                        {
                            //In-Sight 5600 or 5603 requires 5600 support files
                            legacyLookup5600 = "5600.upd";
                        }
                        else if (update.Sensor.HwType == (uint)SpecialCaseInSightHardwareTypes.IN5610_C6455_1_GHZ)
                        {
                            //In-Sight 5610 C6455 requires 5610 support files
                            legacyLookup5600 = "5610.upd";
                        }
                        else if (update.Sensor.HwType == (uint)SpecialCaseInSightHardwareTypes.IN5613_C6455_1_GHZ || update.Sensor.HwType == (uint)SpecialCaseInSightHardwareTypes.IN5614_C6455_1_GHZ)
                        {
                            //In-Sight 5613 or 5614 XGA C6455 requires 5613 support files
                            legacyLookup5600 = "5613.upd";
                        }

                        if (!String.IsNullOrEmpty(legacyLookup5600))
                        {
                            // This searches all of availableFiles, not the type-filtered list, and
                            // matches on any part of the path.
                            files = availableFiles.Where(file => file.Path.Contains(legacyLookup5600)).ToList();
                        }

                        // Picks out files that compare at or above maxVersion and are not newer
                        // than the factory installed version. This is a deferred query, evaluated
                        // again on each use below.
                        var fupLimitedVersions = files.Where(file => CompareVersions(file.Version, maxVersion) >= 0 && !(CompareVersions(file.Version, update.Sensor.FactoryInstalledVersion) > 0));

                        // When UpdType is 134, FupLimited keeps its previous value; the matching
                        // files are still taken out of the list below.
                        if (update.Sensor.UpdType != 134)
                        {
                            update.FupLimited = fupLimitedVersions.Any();
                        }

                        // The files picked out above are removed by path, so a duplicate entry
                        // with the same path is removed with them.
                        update.AvailableFirmwareFiles = files.Where(file => !fupLimitedVersions.Any(fuppedFile => fuppedFile.Path == file.Path)).ToList();
                    }
                }
                return update;
            }, cts));
        }

        /// <summary>
        /// Returns one lazily started task per request. Each task copies the request, gives the
        /// sensor a per-sensor Logger in mBackupDirectory if it has none, runs DoUpdate and then
        /// closes that logger. Any exception, including a failure to create the log, comes back as
        /// a copy of the request with Error set and the sensor marked complete at 100 percent, so
        /// failures are returned as data.
        /// </summary>
        public IEnumerable<Task<FirmwareUpdateModel>> UpdateFirmware(IEnumerable<FirmwareUpdateModel> toUpdate, IProgress<SensorModel> progress, CancellationToken cts, string username, string password, bool ignoreErrors = false, bool toggleOffline = false)
        {
            return toUpdate.Select(request => Task.Run(async () =>
            {
                if (request.Sensor == null && request.BackupRestore != null && request.BackupRestore.Sensor == request.Sensor)
                {
                    request.Error = new ArgumentException(Properties.Resource.FirmwareUpdateService_UpdateFirmware_Sensor_to_update_not_properly_configured, Properties.Resource.FirmwareUpdateService_UpdateFirmware_Sensor);
                }
                if (request.SelectedFirmwareFile == null)
                {
                    request.Error = new NotSupportedException(Properties.Resource.FirmwareUpdateService_IsUpgradeSupported_No_firmware_found);
                }

                try
                {
                    var model = new FirmwareUpdateModel(request);
                    if (model.Sensor.Logger == null)
                    {
                        try
                        {
                            model.Sensor.Logger = new Logger(mBackupDirectory, model.Sensor.HostName, model.Sensor.MacAddress);
                        }
                        catch (Exception ex)
                        {
                            GetLogger(null).Log(null, "Log file creation failed\n" + ex.ToString());
                            // Rethrown so the outer catch returns the request with this error
                            // instead of updating without a sensor log.
                            throw;
                        }
                    }

                    var result = await DoUpdate(model, progress, cts, username, password, ignoreErrors, toggleOffline);
                    // On success the logger is disposed and cleared, so a later update of the same
                    // sensor model opens a fresh log. On the failure path the logger is not
                    // disposed here.
                    model.Sensor.UpdateProgress = 100;
                    model.Sensor.IsCompleted = true;
                    model.Sensor.Logger.Dispose();
                    model.Sensor.Logger = null;
                    return result;
                }
                catch (Exception error)
                {
                    // A new copy of the original request is made here, so changes DoUpdate made to
                    // its own copy are not carried into this result apart from what the copy
                    // shares.
                    var model = new FirmwareUpdateModel(request);
                    model.Error = error;
                    if (model.Sensor != null)
                    {
                        model.Sensor.UpdateProgress = 100;
                        model.Sensor.IsCompleted = true;
                    }
                    return model;
                }
            }));
        }

        /// <summary>
        /// Returns true only for IS8402, IS8405, IS2000 and IS2000C, and only when the current and
        /// target versions are on opposite sides of sMinFileSystemVersion. It uses
        /// System.Version.CompareTo (major, minor, build, revision), not CompareVersions, so the
        /// threshold is 5.6 with build 140. Moving from a 5.5 version to a 5.7 file returns true,
        /// and so does the reverse; 5.7 to 5.8 returns false. A hardware type outside the enum also
        /// returns false. DoUpdate then runs two update passes.
        /// </summary>
        protected bool RequiresFileSystemChanges(FirmwareUpdateModel model)
        {
            var hardware = (SpecialCaseInSightHardwareTypes)model.Sensor.HwType;

            if (hardware == SpecialCaseInSightHardwareTypes.IS8402 || hardware == SpecialCaseInSightHardwareTypes.IS8405 ||
                hardware == SpecialCaseInSightHardwareTypes.IS2000 || hardware == SpecialCaseInSightHardwareTypes.IS2000C)
            {
                var version = model.Sensor.Version;
                var updateVersion = model.SelectedFirmwareFile.Version;
                if (version.CompareTo(sMinFileSystemVersion) >= 0 && updateVersion.CompareTo(sMinFileSystemVersion) < 0)
                {
                    //From 5.6.X.X to old version
                    return true;
                }
                else if (version.CompareTo(sMinFileSystemVersion) < 0 && updateVersion.CompareTo(sMinFileSystemVersion) >= 0)
                {
                    //From old version to 5.6.X.X
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Chooses the update path for one model. A model that already carries an error is returned
        /// as a copy without touching the device. A fail-safe system is first recovered over DMCC.
        /// The folder of its package is then rescanned for a .upd file the recovered system
        /// accepts, and that file is passed on to StdDownloadFirmware. Every other system goes
        /// straight to StdDownloadFirmware.
        /// </summary>
        protected async Task<FirmwareUpdateModel> DoUpdate(FirmwareUpdateModel model, IProgress<SensorModel> progress, CancellationToken cts, string username, string password, bool ignoreErrors = false, bool toggleOffline = false)
        {
            if (model.Error != null)
            {
                this.GetLogger(model.Sensor).Log(model.Sensor, "Update Argument error for {0} error {1}", model.Sensor.HostName, model.ErrorMessage);
                return new FirmwareUpdateModel(model);
            }

            // Runs before the fail-safe branch, so SelectedFirmwareFile must be set here; a null
            // file throws before any device access.
            this.GetLogger(model.Sensor).Log(model.Sensor, "Start update {0} from {1} to {2} using files from {3}", model.Sensor.HostName, model.Sensor.Version, model.SelectedFirmwareFile.Version, Path.GetDirectoryName(model.SelectedFirmwareFile.Path));
            this.GetLogger(model.Sensor).Log(model.Sensor, "Update starting with following arguments Username:{0} IgnoreErrors: {1} ToggleOffline {2} Restore {3}", username, ignoreErrors, toggleOffline, model.BackupRestore != null);

            int fwUpdateCount = 1;
            // Two passes are needed when the file system changes. A fail-safe system always uses a
            // single pass.
            if (!model.Sensor.InFailSafeMode && RequiresFileSystemChanges(model))
            {
                this.GetLogger(model.Sensor).Log(model.Sensor, "File system upgrade is required for {0}", model.Sensor.HostName);
                fwUpdateCount = 2;
            }

            if (model.Sensor.InFailSafeMode)
            {
                // Backup and restore are dropped for a fail-safe recovery, so the doBackup test in
                // StdDownloadFirmware is false later.
                model.BackupRestore = null;
                await DmccDownloadFirmware(progress, cts, model);

                if (model.Error == null)
                {
                    // Cleared before the rescan, so GetDeviceFirmware takes the normal .upd branch
                    // for this sensor instead of offering package files again.
                    model.Sensor.InFailSafeMode = false;
                    var updateDir = Path.GetDirectoryName(model.SelectedFirmwareFile.Path);

                    // The rescan covers only the package's own folder, ignores its progress, and
                    // GetDeviceFirmware is given the default credentials.
                    var fups = await GetAllFirmwareFiles(updateDir, new Progress<double>((percent) => { }), cts);
                    var upds = await GetDeviceFirmware(new List<SensorModel> { model.Sensor }, progress, cts, fups, "admin", "");
                    // Task.WhenAny(upds).Result blocks until the single sensor task finishes and
                    // yields that task; the await then takes its model.
                    var update = await Task.WhenAny(upds).Result;

                    model.AvailableFirmwareFiles = update.AvailableFirmwareFiles;
                    // The first non-package file offered is picked, because the next step is the
                    // standard .upd update, not another DMCC write.
                    model.SelectedFirmwareFile = model.AvailableFirmwareFiles.FirstOrDefault(file => !file.IsPackageFile);

                    if (model.SelectedFirmwareFile != null)
                    {
                        this.GetLogger(model.Sensor).Log(model.Sensor, "Fail safe recovery completed, starting a firmware update to complete the process with file {0}", model.SelectedFirmwareFile);
                        //Update to the new file
                    }
                    else
                    {
                        this.GetLogger(model.Sensor).Log(model.Sensor, "Unable to find an associated upd file for {0}. Aborting failsafe recovery", model.SelectedFirmwareFile);
                        // Raised with FirmwareUpdateError.NoError and a user-facing message, the
                        // same form this class uses for its other failures that show text to the
                        // user.
                        model.Error = new FirmwareUpdateException(FirmwareUpdateError.NoError, Properties.Resource.FirmwareUpdateService_UpdateFirmware_Missing_file__Unable_to_fully_recover_the_vision_system);
                        return new FirmwareUpdateModel(model);
                    }
                }
                else
                {
                    // A failed recovery returns at once; no standard update is attempted.
                    return new FirmwareUpdateModel(model);
                }
            }

            // fwUpdateCount is 1 after a recovery, or 2 when RequiresFileSystemChanges returned
            // true.
            var result = await StdDownloadFirmware(progress, cts, username, password, ignoreErrors, toggleOffline, model, fwUpdateCount);
            return result;
        }

        #region Update DMCC (aka V5635F_1) Firmware
        /// <summary>
        /// Writes the selected package to a fail-safe system over a DMCC socket, then restarts the
        /// system through CogNamer. Each attempt waits at most 5 seconds for the connection. A
        /// timeout restarts the system and tries again; after the third timed-out attempt the loop
        /// gives up with UpgradeSupported false and no error. An exception ends the loop with
        /// update.Error set: cancellation or disposal becomes OperationCanceledException, and any
        /// other failure except a FirmwareUpdateException becomes a connection error.
        /// </summary>
        protected async Task<FirmwareUpdateModel> DmccDownloadFirmware(IProgress<SensorModel> progress, CancellationToken cts, FirmwareUpdateModel update)
        {
            int retries = 0;

            this.GetLogger(update.Sensor).Log(update.Sensor, "Start Fail Safe update {0} from {1} to {2}", update.Sensor.HostName, update.Sensor.Version, update.SelectedFirmwareFile.Version);
            this.ReportProgress(update.Sensor, progress, Properties.Resource.FirmwareUpdateService_DmccDownloadFirmware_Start_fault_vision_system_recovery_, 0, true);
            while (!cts.IsCancellationRequested)
            {
                var useUpgradeDefaults = false;
                try
                {
                    using (var dmcc = new DmccSocket(update.Sensor.Logger))
                    {
                        var connected = dmcc.Connect(update.Sensor);
                        // If cts is cancelled while connecting, the cancelled delay wins the race
                        // and the attempt is handled like a timeout.
                        if (await Task.WhenAny(connected, Task.Delay(5000, cts)) == connected)
                        {
                            // Awaited again so that a connect that faulted throws here instead of
                            // being ignored.
                            await connected;

                            // Cancelling cts now disconnects the socket, so a pending write is
                            // interrupted. The catches below map TaskCanceledException and
                            // ObjectDisposedException to cancellation.
                            using (cts.Register(() => dmcc.Disconnect()))
                            {
                                // The package is prepared, or taken from the cache, so a retried
                                // recovery reuses the same temporary file.
                                var package = await GetDownloadPackage(update.SelectedFirmwareFile.Path, cts);

                                await dmcc.WriteFirmware(update, package, progress, cts);
                                GetLogger(update.Sensor).Log(update.Sensor, "Firmware written, disconnecting DMCC");
                                dmcc.Disconnect();
                                GetLogger(update.Sensor).Log(update.Sensor, "Restarting");

                                // The restart uses the default login and waits for the reboot
                                // before the recovery is reported as done.
                                await CogNamerRestart(update.Sensor, DefaultUserName, "", progress, cts);
                                var doneMsg = Properties.Resource.FirmwareUpdateService_DmccDownloadFirmware_Successfully_completed_the_recovery_of_the_faulted_vision_system_;
                                update.Sensor.UpdateStatus = doneMsg;
                                update.Sensor.UpdateProgress = 100;
                                update.Sensor.InFailSafeMode = false;
                                this.ReportProgress(update.Sensor, progress, doneMsg, 100, true);
                            }
                            break;
                        }
                        else
                        {
                            dmcc.Disconnect();
                            useUpgradeDefaults = true;
                        }
                    }

                }
                catch (FirmwareUpdateException ee)
                {
                    update.Error = ee;
                    break;
                }
                catch (System.Threading.Tasks.TaskCanceledException)
                {
                    this.GetLogger(update.Sensor).Log(update.Sensor, "Dmcc firmware update cancelled");
                    update.Error = new OperationCanceledException(Properties.Resource.FirmwareUpdateService_DoUpdate_Cancelled);
                    break;
                }
                catch (System.ObjectDisposedException)
                {
                    this.GetLogger(update.Sensor).Log(update.Sensor, "Dmcc firmware update cancelled via dispose");
                    update.Error = new OperationCanceledException(Properties.Resource.FirmwareUpdateService_DoUpdate_Cancelled);
                    break;
                }
                catch (Exception error)
                {
                    this.GetLogger(update.Sensor).Log(update.Sensor, "Dmcc Read Exception: {0} ", error.ToString());
                    update.Error = new FirmwareUpdateException(FirmwareUpdateError.NoError, Properties.Resource.UnableToConnectToFaultedVisionSystem);
                    break;
                }

                if (useUpgradeDefaults)
                {
                    // retries is 0, then 1, for the first two timeouts, which each send a restart;
                    // the third timeout finds 2 and ends the loop.
                    if (retries++ < 2)
                    {
                        await CogNamerRestart(update.Sensor, DefaultUserName, "", progress, cts);
                    }
                    else
                    {
                        update.Sensor.UpgradeSupported = false;
                        break;
                    }
                }
            }

            // Covers a loop that ended through its own condition, where no catch ran and no error
            // was recorded.
            if (cts.IsCancellationRequested && update.Error == null)
            {
                this.GetLogger(update.Sensor).Log(update.Sensor, "Dmcc firmware update cancelled after while");
                update.Error = new OperationCanceledException(Properties.Resource.FirmwareUpdateService_DoUpdate_Cancelled);
            }

            return new FirmwareUpdateModel(update);
        }
        #endregion

        #region Update Using FUP
        /// <summary>
        /// Runs the standard update of a running system. It rereads the full information with
        /// unlock set, takes the system offline when allowed, and checks authorization and file
        /// compatibility. It then optionally backs up, runs fwUpdateCount update passes, restores
        /// and verifies. The system is put back online only when it was online and a restore ran.
        /// Failures end in model.Error. The backup folder is deleted at the end unless keepBackup
        /// was set by an error during the passes or the restore, or by a skipped restore.
        /// </summary>
        protected async Task<FirmwareUpdateModel> StdDownloadFirmware(IProgress<SensorModel> progress, CancellationToken cts, string username, string password, bool ignoreErrors, bool toggleOffline, FirmwareUpdateModel model, int fwUpdateCount)
        {
            var keepBackup = false;
            try
            {
                this.GetLogger(model.Sensor).Log(model.Sensor, "Start update {0} from {1} to {2}", model.Sensor.HostName, model.Sensor.Version, model.SelectedFirmwareFile.Version);
                this.GetLogger(model.Sensor).Log(model.Sensor, "Update file {0}", model.SelectedFirmwareFile.Path);
                this.GetLogger(model.Sensor).Log(model.Sensor, "Update starting with following arguments Username:{0} IgnoreErrors: {1} ToggleOffline {2} Restore {3}", username, ignoreErrors, toggleOffline, model.BackupRestore != null);

                // Reads with all, forceConnection equal to ignoreErrors, and unlock set. This also
                // fetches the ISP settings (UpgradeFileFromSensor, used by IsUpgradeSupported) and
                // unlocks the camera in native mode.
                await ReadInfo(model, progress, cts, username, password, true, ignoreErrors, true);
                if (model.Error != null)
                {
                    // ReadInfo clears UpgradeSupported on most read errors; it is set back to true
                    // here before the copy is returned.
                    model.Sensor.UpgradeSupported = true;
                    return new FirmwareUpdateModel(model);
                }

                // An online system is updated only when toggleOffline is set. WasOnline records
                // that it has to be put back online later.
                if (model.Sensor.SensorOnline)
                {
                    if (toggleOffline)
                    {
                        this.GetLogger(model.Sensor).Log(model.Sensor, "Online, toggling offline for update");
                        // SetOnlineState reports no failure, so the update goes on even if the
                        // system stayed online.
                        SetOnlineState(model, progress, 0, cts, false, username, password);
                        model.Sensor.WasOnline = true;
                    }
                    else
                    {
                        this.GetLogger(model.Sensor).Log(model.Sensor, "Online aborting update");
                        throw new FirmwareUpdateException(FirmwareUpdateError.NoError, Properties.Resource.FirmwareUpdateService_UpdateFirmware_Sensor_is_online_);
                    }
                }

                // Authorized is set only by a successful native mode login in ReadNativeMode.
                if (!model.Sensor.Authorized)
                {
                    throw new FirmwareUpdateException(FirmwareUpdateError.NoError, Properties.Resource.FirmwareUpdateService_UpdateFirmware_No_permission_to_update_the_fimrware_);
                }

                // Throws NotSupportedException outside the inner try. It lands in the outer catch,
                // which also clears UpgradeSupported.
                IsUpgradeSupported(model);

                try
                {
                    //Only backup the sensor only if requested and the upgrade is already to run. Restore too
                    bool doBackup = model.BackupRestore != null && model.BackupRestore.BackupFile != null && String.IsNullOrEmpty(model.BackupRestore.BackupFile.DirectoryPath);
                    // A backup runs only when a BackupFile is given with an empty DirectoryPath. A
                    // path that is already set counts as no backup, and the restore is then
                    // skipped too. The folder is created with GetNewBackupDir under
                    // mBackupDirectory.
                    if (doBackup)
                    {
                        if (string.IsNullOrEmpty(model.BackupRestore.BackupFile.DirectoryPath))
                        {
                            model.BackupRestore.BackupFile.DirectoryPath = GetNewBackupDir(model.Sensor.HostName, mBackupDirectory);
                        }
                        DoBackup(model.BackupRestore, progress, cts, username, password);
                    }
                    else
                    {
                        this.GetLogger(model.Sensor).Log(model.Sensor, "No BackupRestore - BackupRestore/Restore disabled");
                    }

                    this.GetLogger(model.Sensor).Log(model.Sensor, "BackupRestore complete, starting udpate");
                    //The update is always enabled to run
                    fwUpdateCount = Math.Max(fwUpdateCount, 1);
                    // Set to true between passes when the caller's credentials are refused but the
                    // defaults work, so the later passes log in with the defaults. The local
                    // DefaultPassword has the same empty value as the class constant.
                    bool useDefaultUsername = false;
                    const string DefaultPassword = "";

                    // fwCount keeps the total while fwUpdateCount counts down, so the pass number
                    // is fwCount - fwUpdateCount + 1. With two passes, the first logs "1 of 2" and
                    // the second "2 of 2".
                    for (var fwCount = fwUpdateCount; fwUpdateCount > 0; fwUpdateCount--)
                    {
                        this.GetLogger(model.Sensor).Log(model.Sensor, string.Format("Starting update {0} of {1}", fwCount - fwUpdateCount + 1, fwCount));
                        // The synchronous DoUpdate overload runs on _taskFactory. The lambda
                        // returns nothing, so the awaited task finishes when that call returns,
                        // and update errors arrive through model.Error rather than as an
                        // exception.
                        await this._taskFactory.StartNew(() => DoUpdate(model, cts, progress, useDefaultUsername ? DefaultUserName : username, useDefaultUsername ? DefaultPassword : password));

                        if (model.Error != null)
                        {
                            break;
                        }

                        // Only between passes: the reboot is awaited and the information reread
                        // before the next pass starts. After the last pass the reboot is awaited
                        // further down.
                        if (fwUpdateCount > 1)
                        {
                            model.Sensor.Updating = true;
                            model.Sensor.UpdateProgress = 0;
                            if (model.Sensor.Rebooting)
                            {
                                this.GetLogger(model.Sensor).Log(model.Sensor, string.Format("Update {0} complete, waiting for reboot", (fwCount - fwUpdateCount + 1)));
                                await this.WaitForReboot(model.Sensor, progress, cts);
                            }
                            else
                            {
                                this.GetLogger(model.Sensor).Log(model.Sensor, string.Format("Update {0} complete", (fwCount - fwUpdateCount + 1)));
                            }

                            this.GetLogger(model.Sensor).Log(model.Sensor, string.Format("Attempting to reach {0}...", model.Sensor.HostName));

                            // Attempt to connect with the new username/password if provided from GUI
                            useDefaultUsername = false;
                            // useDefaultUsername is reset first, so every reread tries the
                            // caller's credentials before the defaults.
                            await this.ReadInfo(model, progress, cts, username, password, true, ignoreErrors, true);

                            if (model.Error != null)
                            {
                                var fex = model.Error as FirmwareUpdateException;
                                // Falls back to the default login only for an authentication
                                // failure, and only when the caller's credentials are not already
                                // the defaults (compared ignoring case). InformationRead and Error
                                // are cleared so the second read starts fresh.
                                if (fex != null && fex.ErrorCode == FirmwareUpdateError.AuthenitcationFailed &&
                                    !(DefaultUserName.Equals(username, StringComparison.CurrentCultureIgnoreCase) &&
                                        DefaultPassword.Equals(password, StringComparison.CurrentCultureIgnoreCase)))
                                {
                                    model.Sensor.InformationRead = false;
                                    model.Error = null;

                                    // If failed, attempt with default creds
                                    await this.ReadInfo(model, progress, cts, DefaultUserName, DefaultPassword, true, ignoreErrors, true);

                                    // If success (default creds), use those for the rest of the process
                                    if (model.Error == null)
                                    {
                                        useDefaultUsername = true;
                                    }
                                }
                            }

                            // A reread that left InformationRead false or any error stops the
                            // passes with a generic read error.
                            if (!model.Sensor.InformationRead || model.Error != null)
                            {
                                model.Error = new FirmwareUpdateException(FirmwareUpdateError.NoError, Properties.Resource.UnableToReadTheVisionSystemInformation);
                                break;
                            }
                        }
                    }

                    // The backup folder is kept whenever the passes ended in an error; otherwise
                    // it is deleted at the end.
                    keepBackup = model.Error != null;

                    // The restore runs only after a successful update that had a backup. It starts
                    // after the reboot and uses the default login, and a second reboot wait
                    // follows if the sensor is flagged as rebooting.
                    if (model.Error == null && doBackup)
                    {
                        this.GetLogger(model.Sensor).Log(model.Sensor, "Update complete, starting restore, waiting for reboot");
                        if (!cts.IsCancellationRequested && model.Error == null)
                        {
                            await this.WaitForReboot(model.Sensor, progress, cts);
                            if (!cts.IsCancellationRequested)
                            {
                                await this.DoRestore(model.BackupRestore, progress, cts, DefaultUserName, "", true);
                                keepBackup = model.Error != null;
                                if (model.Sensor.Rebooting)
                                {
                                    await this.WaitForReboot(model.Sensor, progress, cts);
                                }
                            }
                            else
                            {
                                model.Error = new FirmwareUpdateException(FirmwareUpdateError.NoError, Properties.Resource.FirmwareUpdateService_DoUpdate_Cancelled);
                                this.GetLogger(model.Sensor).Log(model.Sensor, "Restore was cancelled by the user");
                            }
                        }
                        else
                        {
                            // Reached only when cts is already cancelled here. The backup is then
                            // kept, and the log message follows the error state.
                            keepBackup = true;
                            this.GetLogger(model.Sensor).Log(model.Sensor, (model.Error == null ? "Restore was cancelled by the user" : "Firmware update error occurred restore aborted"));
                        }
                    }
                    else
                    {
                        // Without a restore, the reboot from the last pass is still awaited, so
                        // the caller gets the model only after the system has restarted.
                        this.GetLogger(model.Sensor).Log(model.Sensor, "No Restore - BackupRestore/Restore disabled");
                        if (model.Sensor.Rebooting)
                        {
                            this.GetLogger(model.Sensor).Log(model.Sensor, "No Restore - BackupRestore/Restore disabled, waiting for reboot");
                            await this.WaitForReboot(model.Sensor, progress, cts);
                        }
                    }

                    // Verification is switched on through Factory.VerifyUpdate and reconnects over
                    // ISP with the caller's credentials, not with the defaults a later pass may
                    // have used.
                    if (model.Error == null && Factory.VerifyUpdate)
                    {
                        await this.VerifyUpdate(model, username, password, progress, cts, ignoreErrors);
                    }

                    // The online state is restored only when a backup and restore ran without
                    // error. Otherwise WasOnline stays true and the system is left offline.
                    if (model.Sensor.WasOnline)
                    {
                        if (model.Error == null && doBackup)
                        {
                            this.GetLogger(model.Sensor).Log(model.Sensor, "Sensor was online, restoring to online state");
                            SetOnlineState(model, progress, 100, cts, true, username, password);
                            model.Sensor.WasOnline = false;
                        }
                        else
                        {
                            this.GetLogger(model.Sensor).Log(model.Sensor, "Sensor was online, but wasn't restored because " + ((model.Error != null) ? "there was an error" : "the option to restore wasn't chosen"));
                        }
                    }
                }
                catch (Exception error)
                {
                    // Errors inside the backup, update and restore steps are recorded without
                    // changing UpgradeSupported, and keepBackup keeps the value it last had.
                    if (GetLogger(model.Sensor) != null)
                    {
                        GetLogger(model.Sensor).Log(model.Sensor, "Failure during update" + error);
                    }
                    model.Error = error;
                }
            }
            catch (CogNamerCommandFailedException error)
            {
                if (GetLogger(model.Sensor) != null)
                {
                    GetLogger(model.Sensor).Log(model.Sensor, error.Message);
                }
                model.Error = error;
            }
            catch (NotSupportedException error)
            {
                if (GetLogger(model.Sensor) != null)
                {
                    GetLogger(model.Sensor).Log(model.Sensor, "Not Supported Exception " + error);
                }
                model.Error = error;
                // Only a NotSupportedException raised before the inner try, such as from
                // IsUpgradeSupported, marks the sensor as not upgradeable.
                model.Sensor.UpgradeSupported = false;
            }
            catch (Exception error)
            {
                if (GetLogger(model.Sensor) != null)
                {
                    GetLogger(model.Sensor).Log(model.Sensor, "General error " + error);
                }
                model.Error = error;
            }

            try
            {
                // The backup folder is removed after success or an early failure. A failed delete
                // is ignored, since the result is already decided.
                if (!keepBackup && model.BackupRestore != null && Directory.Exists(model.BackupRestore.BackupFile.DirectoryPath))
                {
                    Directory.Delete(model.BackupRestore.BackupFile.DirectoryPath, true);
                }
            }
            catch (Exception)
            {
                //Don't care if this fails
            }

            return new FirmwareUpdateModel(model);
        }

        /// <summary>
        /// Runs one blocking firmware update pass through FirmwareUpdateHelper.UpdateSensor and
        /// turns its callbacks into progress reports. The start callback keeps an estimated
        /// progress ticker running for the step, the end callback sets the real percent, and
        /// progressState remembers the step in progress so that a failure can name it. On success
        /// the sensor is marked Rebooting and registered in mRestartingDevices. Errors are stored
        /// in model.Error and logged, while a cancellation only sets the status text and leaves
        /// model.Error unset.
        /// </summary>
        protected void DoUpdate(FirmwareUpdateModel model, CancellationToken cts, IProgress<SensorModel> progress, string username, string password)
        {
            {
                ReportProgress(model.Sensor, progress, Properties.Resource.FirmwareUpdateService_DoUpdate_Starting_firmware_update, 0, true);
                // Shared by both callbacks and the catch, so whichever runs last can stop the
                // current ticker.
                CancellationTokenSource endProgress = null;

                byte[] ip;
                // The helper takes the IPv4 address as four bytes. Text that is not four dotted
                // integers throws ArgumentException here, outside the try below, so it does not
                // reach model.Error in this method.
                ToByteArray(model.Sensor.IPAddress.ToString(), out ip);

                Exception error = null;
                string progressState = null;
                try
                {
                    FirmwareUpdateHelper.UpdateSensor(ip, model.SelectedFirmwareFile.Path,
                                                      username, password, model.SelectedFirmwareFile.Version,
                                                      model.Sensor.UpdType, model.Sensor.TelnetPort,
                                                      // ProgressStartCallback
                                                      (endPercent, taskSeconds, status) =>
                                                      {
                                                          // Each new step cancels the previous step's ticker
                                                          // before starting its own, so only one ticker
                                                          // advances UpdateProgress at a time.
                                                          if (endProgress != null)
                                                          {
                                                              endProgress.Cancel();
                                                          }
                                                          endProgress = new CancellationTokenSource();
                                                          if (!cts.IsCancellationRequested)
                                                          {
                                                              model.Sensor.UpdateStatus = GetProgressString(status);
                                                              // Spreads the step's expected duration over
                                                              // endPercent ticks, each adding one percent.
                                                              // taskSeconds of 30 with endPercent 60 gives a tick
                                                              // every 0.5 s for 60 ticks. The call is not awaited,
                                                              // so the callback returns at once while the ticks
                                                              // continue until the end callback or the next step
                                                              // cancels them.
                                                              DelayWithProgresss(TimeSpan.FromSeconds((double) taskSeconds/(double) endPercent), endPercent, model.Sensor, progress, endProgress.Token);
                                                          }
                                                          progressState = status;
                                                          // Each callback returns the cancellation state of
                                                          // cts to the helper.
                                                          return cts.IsCancellationRequested;
                                                      },
                        // ProgressEndCallback
                                                      (percent, status) =>
                                                      {
                                                          if (endProgress != null)
                                                          {
                                                              endProgress.Cancel();
                                                              endProgress = null;
                                                          }
                                                          // Cleared so that an error after a finished step is
                                                          // reported with the plain exception message.
                                                          progressState = null;
                                                          // The real percent from the helper replaces whatever
                                                          // the ticker had counted up to.
                                                          model.Sensor.UpdateProgress = percent;
                                                          ReportProgress(model.Sensor, progress, GetProgressString(status), percent, false);
                                                          return cts.IsCancellationRequested;
                                                      },
                        // LoggingCallback
                                                      logMsg =>
                                                      {
                                                          // The helper's own log lines go into the sensor's
                                                          // log through LogFromFirmwareUpdate.
                                                          GetLogger(model.Sensor).LogFromFirmwareUpdate(model.Sensor, logMsg);
                                                      });
                    // Set only when UpdateSensor returned without throwing.
                    model.Sensor.Rebooting = true;

                }
                catch (Exception caught)
                {
                    if (endProgress != null)
                    {
                        endProgress.Cancel();
                    }
                    error = caught;
                }

                // Updating is cleared and progress is forced to 100 whatever the outcome.
                model.Sensor.UpdateProgress = 100;
                model.Sensor.Updating = false;

                var ex = error as FirmwareUpdateException;
                var canceled = error as OperationCanceledException;
                if (ex != null)
                {
                    model.Sensor.UpdateStatus = Properties.Resource.FirmwareUpdateService_DoUpdate_Error_during_update;
                    // A failure during a step that had started but not ended gets a step-specific
                    // message from CreateErrorString, with the original error code kept.
                    if (!string.IsNullOrEmpty(progressState))
                    {
                        error = new FirmwareUpdateException(ex.ErrorCode, CreateErrorString(ex, progressState));
                    }
                    model.Error = error;
                }
                else if (canceled != null)
                {
                    model.Sensor.UpdateStatus = Properties.Resource.FirmwareUpdateService_DoUpdate_Cancelled;
                }
                else if (error != null)
                {
                    model.Sensor.UpdateStatus = Properties.Resource.FirmwareUpdateService_DoUpdate_General_Error;
                    model.Error = error;
                }
                else
                {
                    model.Sensor.UpdateStatus = Properties.Resource.FirmwareUpdateService_DoUpdate_Firwmare_update_complete;
                }
            }

            // Registers the sensor with a fresh RebootComplete source under the mRestartingDevices
            // lock. CogNamerRestart does the same before it calls WaitForReboot, and
            // StdDownloadFirmware waits for this reboot afterwards.
            if (model.Sensor.Rebooting)
            {
                lock (mRestartingDevices)
                {
                    model.Sensor.RebootComplete = new TaskCompletionSource<SensorModel>();
                    mRestartingDevices.Add(model.Sensor);
                }
            }

            if (model.Error != null)
            {
                GetLogger(model.Sensor).Log(model.Sensor, "Firmware update error--------------------");
                GetLogger(model.Sensor).Log(model.Sensor, model.Error.ToString());
            }
            // The final report carries the status text chosen above and the forced 100 percent.
            ReportProgress(model.Sensor, progress, model.Sensor.UpdateStatus, model.Sensor.UpdateProgress, true);
        }
        #endregion

        #region Reading device information
        /// <summary>
        /// Fills update.Sensor from whichever sources apply, and read failures are caught here.
        /// Errors go to update.Error and clear UpgradeSupported, except a bad login, which only
        /// clears Authorized and UpgradeSupported and sets InvalidLoginToDetermineSupport. With all
        /// false, a sensor that already has a hardware type is not contacted; with all true, every
        /// source is read, including the ISP settings. InformationRead is set at the end even when
        /// reading failed.
        /// </summary>
        protected async Task ReadInfo(FirmwareUpdateModel update, IProgress<SensorModel> progress, CancellationToken cts, string username, string password, bool all, bool forceConnection, bool unlock = false)
        {
            if (update.Sensor.IPAddress == null)
            {
                update.Error = new ArgumentNullException(Properties.Resource.FirmwareUpdateService_ReadInfo_The_IP_address_is_missing_);
            }

            this.GetLogger(update.Sensor).Log(update.Sensor, "Reading the information for: {0}", update.Sensor.HostName);

            // Starts from the caller's hardware type. Each source may replace it, and it is
            // written back to the sensor only if it ends up positive.
            uint hwType = update.Sensor.HwType;

            if (!all)
            {
                this.GetLogger(update.Sensor).Log(update.Sensor, "Hardware type reported by the client as: {0}", hwType);
            }

            try
            {
                ReportProgress(update.Sensor, progress, Properties.Resource.FirmwareUpdateService_ReadInfo_Reading_sensoring_information, 0, all);

                // A fail-safe system is read over DMCC only while no file is selected; with a file
                // already selected, nothing is read here.
                if (update.Sensor.InFailSafeMode)
                {
                    if (update.SelectedFirmwareFile == null)
                    {
                        await ReadDmcc(update, progress, cts);
                    }
                }
                else
                {
                    // CogNamer runs first because it can supply the hardware type, telnet port, IP
                    // address and fail-safe flag that the later steps use. ReadMonitor runs only
                    // when CogNamer gave no telnet port.
                    if (hwType < 1 || all)
                    {
                        hwType = await Task.Run(() => ReadCogNamer(update, hwType, progress, cts), cts);

                        if (update.Sensor.TelnetPort <= 0)
                        {
                            await Task.Run(() => ReadMonitor(update, progress, cts), cts);
                        }

                        // Native mode is the last source for the hardware type and is always used
                        // when all is set. An error inside it returns 0, which ends up marking the
                        // sensor unsupported below.
                        if (hwType < 1 || all)
                        {
                            hwType = await Task.Run(() => ReadNativeMode(update, all, unlock, hwType, username, password, progress), cts);
                        }
                    }

                    if (hwType > 0)
                    {
                        update.Sensor.HwType = hwType;
                        // UpdType and SysType are derived from the hardware type by
                        // FirmwareUpdateHelper. A hardware type of 0 leaves them as they were.
                        update.Sensor.SysType = update.Sensor.UpdType = FirmwareUpdateHelper.ConvertHWType(hwType);
                        update.Sensor.UpgradeSupported = (FirmwareUpdateHelper.UpdateSupported(hwType)) || Factory.OverrideIsSupportedChecks;
                    }
                    else
                    {
                        update.Sensor.UpgradeSupported = false;
                    }

                    if (all)
                    {
                        ReportProgress(update.Sensor, progress, Properties.Resource.FirmwareUpdateService_ReadInfo_Getting_sensor_update_file_, 0, true);
                        // ISP settings are read only for a full read. Their failures go to
                        // update.Error without throwing.
                        await Task.Run(() => this.ReadIsp(update, progress, username, password, forceConnection), cts);
                    }
                }

                ReportProgress(update.Sensor, progress, Properties.Resource.FirmwareUpdateService_ReadInfo_Read_information_complete, 0, all);
            }
            catch (FirmwareUpdateException error)
            {
                // A bad login is not stored in update.Error here; callers see only the cleared
                // flags.
                if (error.ErrorCode == FirmwareUpdateError.AuthenitcationFailed)
                {
                    this.GetLogger(update.Sensor).Log(update.Sensor, "Invalid credentials in readinfo\\n {0}", error.ToString());
                    update.Sensor.InvalidLoginToDetermineSupport = true;
                    update.Sensor.Authorized = false;
                    update.Sensor.UpgradeSupported = false;
                }
                else
                {
                    this.GetLogger(update.Sensor).Log(update.Sensor, "Exception in readinfo\\n {0}", error.ToString());
                    update.Error = error;
                    update.Sensor.UpgradeSupported = false;
                }
            }
            catch (OperationCanceledException)
            {
                // A cancellation from any step, including the Task.Run calls given cts, is
                // reported with its own message and sets Cancelled.
                update.Error = new OperationCanceledException(Properties.Resource.FirmwareUpdateService_ReadInfo_Reading_sensor_information_has_been_cancelled__unable_to_update);
                update.Sensor.UpgradeSupported = false;
                update.Sensor.Cancelled = true;
            }
            catch (Exception error)
            {
                this.GetLogger(update.Sensor).Log(update.Sensor, "Exception in readinfo\\n {0}", error.ToString());
                update.Error = error;
                update.Sensor.UpgradeSupported = false;
            }
            // Set after every attempt, success or not. StdDownloadFirmware clears it before a
            // retry with other credentials and checks it together with model.Error.
            update.Sensor.InformationRead = true;
        }

        /// <summary>
        /// Resolves the sensor through the CogNamer listener and copies what the device reports
        /// into the sensor: the hardware type (preferred over the caller's), MAC address, host
        /// name, version if missing, product id, minimum version, fail-safe flag, and DMCC and
        /// telnet ports. A missing IP address is resolved from the host name first; with neither,
        /// ArgumentException is thrown. A device that cannot be resolved is only logged, and the
        /// sensor's values and hwType stay as given.
        /// </summary>
        private uint ReadCogNamer(FirmwareUpdateModel update, uint hwType, IProgress<SensorModel> progress, CancellationToken cts)
        {
            if (update.Sensor.IPAddress == null && !string.IsNullOrEmpty(update.Sensor.HostName))
            {
                this.ReportProgress(update.Sensor, progress, Properties.Resource.FirmwareUpdateService_ReadInfo_Resolving_the_sensor_address_by_hostname_, 0, true);
                update.Sensor.IPAddress = DnsSupport.Resolve(update.Sensor.HostName);
            }
            else if (update.Sensor.IPAddress == null)
            {
                throw new ArgumentException();
            }

            CogNamerDevice device = null;
            try
            {
                device = this.mListener.Resolve(update.Sensor.IPAddress);
            }
            catch (CogNamerCommunicationException ex)
            {
            }
            if (device != null)
            {
                // The attribute holds the hardware type as a variable-length integer, decoded by
                // ToInt.
                var rawHwType = device.GetDeviceSpecificAttribute((int)SpecialCaseInSightCogNamerAttributes.Hwtype);

                if (rawHwType != null)
                {
                    var hwType2 = (uint)ToInt(rawHwType);
                    if (hwType2 != hwType)
                    {
                        var logMsg = string.Format("Hardware type from CogNamer {0} doesn't match the hwType reported by the client {1}. Using the CogNamer Value {0}", hwType2, hwType);
                        GetLogger(update.Sensor).Log(update.Sensor, logMsg);

                        hwType = hwType2;
                    }
                }

                // A MAC address of 0 means none was given, and the device's is taken. A different
                // non-zero MAC aborts the read with a communication error.
                if (update.Sensor.MacAddressLong == 0)
                {
                    this.GetLogger(update.Sensor).Log(update.Sensor, "MacId was not provided, using {0}", device.MacAddress);
                    update.Sensor.MacAddressLong = device.MacAddressLong;
                    update.Sensor.MacAddress = device.MacAddress;
                }
                else if (update.Sensor.MacAddressLong != device.MacAddressLong)
                {
                    this.GetLogger(update.Sensor).Log(update.Sensor, "MacId provided {0} doesn't match {1}. Aborting", update.Sensor.MacAddress, device.MacAddress);
                    throw new FirmwareUpdateException(FirmwareUpdateError.NoError, Properties.Resource.FirmwareUpdateException_CreateFromErrorCode_A_communication_error);
                }
                else
                {
                    this.GetLogger(update.Sensor).Log(update.Sensor, "MacId provided {0} matches {1}.", update.Sensor.MacAddress, device.MacAddress);
                }

                if (string.IsNullOrEmpty(update.Sensor.HostName))
                {
                    this.GetLogger(update.Sensor).Log(update.Sensor, "Hostname was not provided, using {0}", device.HostName);
                    update.Sensor.HostName = device.HostName;
                }

                // The device's version is used only when the sensor has none, so a caller-supplied
                // version wins.
                if (update.Sensor.Version == null)
                {
                    update.Sensor.Version = device.Version;
                }

                update.Sensor.DmccProductId = GetProductId(device, update.Sensor);

                update.Sensor.MinVersion = GetMinimumVersion(device, update.Sensor);

                update.Sensor.InFailSafeMode = device.InFailSafeMode();
                GetLogger(update.Sensor).Log(update.Sensor, update.Sensor.InFailSafeMode ? "The camera is in failsafe as reported through Cognamer" : "The camera is running InSight as reported through Cognamer");

                // Both ports come from the device's service list. A positive TelnetPort set here
                // lets ReadInfo skip ReadMonitor.
                update.Sensor.DmccPort = device.GetServicePort("dmccconsole");
                GetLogger(update.Sensor).Log(update.Sensor, "The DMCC port {0} reported through Cognamer", update.Sensor.DmccPort);

                update.Sensor.TelnetPort = device.GetServicePort("telnet");
                GetLogger(update.Sensor).Log(update.Sensor, "The telnet port {0} reported through Cognamer", update.Sensor.TelnetPort);
            }
            else
            {
                var logMsg = "Failed to resolve the device via CogNamer. Assuming the defaults.";
                GetLogger(update.Sensor).Log(update.Sensor, logMsg);
                this.ReportProgress(update.Sensor, progress, Properties.Resource.FirmwareUpdateService_ReadCogNamer_Vision_system_not_found_, 0, true);
            }
            return hwType;
        }

        /// <summary>
        /// Attribute 48 must be exactly four bytes. They are reversed before the ProductId is
        /// built, and its All value is returned. Any other length, or a missing attribute, gives 0.
        /// </summary>
        protected uint GetProductId(CogNamerDevice device, SensorModel model)
        {
            var results = device.GetDeviceSpecificAttribute(48);
            if (results != null && results.Length == 4)
            {
                var product = new ProductId(results.Reverse().ToArray());
                GetLogger(model).Log(model, "The product ID {0} reported through Cognamer", product);
                return product.All;
            }
            else
            {
                GetLogger(model).Log(model, "The product ID was not reported through Cognamer");
                return 0;
            }
        }

        /// <summary>
        /// Attribute 49, when exactly four bytes, holds the version last byte first: bytes [a, b,
        /// c, d] give new Version(d, c, b, a), so d is Major, b lands in Build and a in Revision.
        /// Any other case gives 0.0.0.0.
        /// </summary>
        protected Version GetMinimumVersion(CogNamerDevice device, SensorModel model)
        {
            var results = device.GetDeviceSpecificAttribute(49);
            if (results != null && results.Length == 4)
            {
                var min = new Version(results[3], results[2], results[1], results[0]);
                GetLogger(model).Log(model, "The minimum version {0} reported through Cognamer", min);
                return min;
            }
            else
            {
                GetLogger(model).Log(model, "The minimum version was not reported through Cognamer assuming 0.0.0.0");
                return new Version(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Reads the product id and minimum version of a fail-safe system over DMCC. Each
        /// connection attempt is bounded by 5 seconds. After a timeout the system is restarted
        /// through CogNamer, up to two restarts, and a third timeout ends the read with
        /// UpgradeSupported false and no exception. Unlike DmccDownloadFirmware it throws: disposal
        /// becomes OperationCanceledException, invalid data a FirmwareUpdateException, and any
        /// other failure a CogNamerCommunicationException. ReadInfo catches all three.
        /// </summary>
        protected async Task ReadDmcc(FirmwareUpdateModel update, IProgress<SensorModel> progress, CancellationToken cts)
        {
            int retries = 0;
            this.ReportProgress(update.Sensor, progress, Properties.Resource.FirmwareUpdateService_ReadInfo_Reading_sensor_status_information_, 0, true);
            while (!cts.IsCancellationRequested)
            {
                var useUpgradeDefaults = false;
                try
                {
                    // This socket logs to the service logger mLogger, not to the sensor's own log.
                    using (var dmcc = new DmccSocket(mLogger))
                    {
                        var connected = dmcc.Connect(update.Sensor);
                        if (await Task.WhenAny(connected, Task.Delay(5000, cts)) == connected)
                        {
                            await connected;

                            String productId = await dmcc.GetProductId();
                            if (!String.IsNullOrEmpty(productId))
                            {
                                try
                                {
                                    // The product id arrives as dotted decimal bytes, most
                                    // significant first. They are reversed so that BitConverter,
                                    // reading low byte first on a little-endian machine, rebuilds
                                    // the value: parts p0.p1.p2.p3 become p0*2^24 + p1*2^16 +
                                    // p2*2^8 + p3. The result is used as both UpdType and
                                    // DmccProductId.
                                    update.Sensor.UpdType = update.Sensor.DmccProductId = BitConverter.ToUInt32(productId.Split('.').Select<String, Byte>(byte.Parse).Reverse().ToArray(), 0);
                                }
                                catch (Exception)
                                {
                                    // Reached for a non-numeric part, a part above 255, or fewer
                                    // than four parts.
                                    throw new FirmwareUpdateException(FirmwareUpdateError.NoError, Properties.Resource.FirmwareUpdateService_ReadDmcc_Invalid_data_returned_from_the_faulted_vision_system_);
                                }
                            }
                            else
                            {
                                throw new FirmwareUpdateException(FirmwareUpdateError.NoError, Properties.Resource.FirmwareUpdateService_ReadDmcc_Invalid_data_returned_from_the_faulted_vision_system_);
                            }
                            GetLogger(update.Sensor).Log(update.Sensor, "Product ID for faulted sensor {0}", update.Sensor.DmccProductId);

                            var minVersion = await dmcc.GetMinVersion();
                            GetLogger(update.Sensor).Log(update.Sensor, "Min version for faulted sensor {0}", minVersion);
                            System.Version version;
                            if (System.Version.TryParse(minVersion, out version))
                            {
                                // Moves the parsed third field into the revision slot and the
                                // fourth into the build slot, so the result compares like the
                                // versions built from UPD files. A text with no fourth field is used as is.
                                update.Sensor.MinVersion = version.Revision < 0 ? version : new System.Version(version.Major, version.Minor, version.Revision,
                                                                              version.Build);
                                update.Sensor.UpgradeSupported = true;
                            }
                            else
                            {
                                GetLogger(update.Sensor).Log(update.Sensor, "Failed to parse Min version for faulted sensor {0}", minVersion);
                                throw new FirmwareUpdateException(FirmwareUpdateError.NoError, Properties.Resource.FirmwareUpdateService_ReadDmcc_Invalid_data_returned_from_the_faulted_vision_system_);
                            }
                            break;
                        }
                        else
                        {
                            dmcc.Disconnect();
                            // A timeout caused by cancellation does not lead to a restart; the
                            // loop condition ends the read with nothing set.
                            if (!cts.IsCancellationRequested)
                            {
                                useUpgradeDefaults = true;
                            }
                        }
                    }
                }
                catch (ObjectDisposedException exp)
                {
                    GetLogger(update.Sensor).Log(update.Sensor, "Dmcc Read Cancelled");
                    throw new OperationCanceledException();
                }
                catch (FirmwareUpdateException fex)
                {
                    update.Sensor.UpgradeSupported = true;
                    // Rethrown unchanged, including those raised above for invalid data.
                    throw;
                }
                catch (Exception error)
                {
                    GetLogger(update.Sensor).Log(update.Sensor, "Dmcc Read Exception: {0} ", error.ToString());
                    throw new CogNamerCommunicationException(Properties.Resource.FirmwareUpdateService_ReadDmcc_Unable_to_connect_to_faulted_vision_system_);
                }

                if (useUpgradeDefaults)
                {
                    if (retries++ < 2)
                    {
                        await CogNamerRestart(update.Sensor, DefaultUserName, "", progress, cts);
                    }
                    else
                    {
                        update.Sensor.UpgradeSupported = false;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Asks the machine status service for the telnet port and falls back to port 23 when no
        /// status buffer comes back. A failed connect propagates to ReadInfo.
        /// </summary>
        protected void ReadMonitor(FirmwareUpdateModel update, IProgress<SensorModel> progress, CancellationToken cts)
        {
            this.ReportProgress(update.Sensor, progress, Properties.Resource.FirmwareUpdateService_ReadInfo_Reading_sensor_status_information_, 0, true);

            using (var statusClient = new MachineStatusClient())
            {
                statusClient.Connect(update.Sensor.IPAddress);
                TelvarenMachineStatus status = statusClient.GetStatusBuffer(0);

                // if we can't get a status buffer it usually means that its not an Insight device.
                // so we'll just use the default telnet port.
                if (status == null)
                {
                    this.ReportProgress(update.Sensor, progress, Properties.Resource.FirmwareUpdateService_ReadInfo_Unable_to_read_sensor_status_information__Assuming_TelNet_on_port_23_, 0, true);
                    update.Sensor.TelnetPort = 23;
                }
                else
                {
                    update.Sensor.TelnetPort = status.TelnetPort;
                }
            }
        }

        /// <summary>
        /// Logs into the native mode port with the given credentials, and a successful connect sets
        /// Authorized. With no known hardware type, it is read in diagnostic mode, falling back to
        /// the product configuration query when that gives 0. With all set, the factory, minimum,
        /// boot and fail-safe versions, flash size, and online and lock state are read too. Errors
        /// are stored in update.Error and 0 is returned, which ReadInfo treats as no hardware type;
        /// a bad login therefore reaches the caller through update.Error, where
        /// StdDownloadFirmware's credential fallback looks for it.
        /// </summary>
        protected uint ReadNativeMode(FirmwareUpdateModel update, bool all, bool unlock, uint hwType, string username, string password, IProgress<SensorModel> progress)
        {
            try
            {
                using (NativeModeClient nativeClient = new NativeModeClient(update.Sensor.GetEncoding()))
                {
                    nativeClient.Connect(update.Sensor.IPAddress, username, password, update.Sensor.TelnetPort);
                    this.GetLogger(update.Sensor).Log(update.Sensor, "Connected NativeMode to {0}", update.Sensor.IPAddress);
                    update.Sensor.Authorized = true;

                    if (hwType < 1)
                    {
                        //This should only be done if we are trying to update the device not just scan all devices as this increates traffic
                        nativeClient.SetDiagMode();
                        try
                        {
                            hwType = nativeClient.GetHwTypeViaDiag();
                            if (hwType == 0)
                            {
                                hwType = nativeClient.GetHwTypeViaGetProdConfigInfo();
                            }
                        }
                        finally
                        {
                            // Diagnostic mode is reset in a finally block, so a failed query does
                            // not leave the camera in that mode.
                            nativeClient.ResetDiagMode();
                        }
                    }

                    if (all)
                    {
                        nativeClient.SetDiagMode();
                        try
                        {
                            update.Sensor.FactoryInstalledVersion = nativeClient.GetSoxVersionViaDiag();
                        }
                        finally
                        {
                            nativeClient.ResetDiagMode();
                        }
                        this.GetLogger(update.Sensor).Log(update.Sensor, "ReadInfo {0} Factory Version {1}", update.Sensor.IPAddress, update.Sensor.FactoryInstalledVersion);

                        update.Sensor.MinVersion = nativeClient.GetMinVersion();
                        this.GetLogger(update.Sensor).Log(update.Sensor, "ReadInfo {0} Min Version {1}", update.Sensor.IPAddress, update.Sensor.MinVersion);

                        // A minimum version with major 0 is taken as not reported and replaced by
                        // the table value for the hardware type.
                        if (update.Sensor.MinVersion.Major == 0)
                        {
                            update.Sensor.MinVersion = FirmwareUpdateHelper.LookupMinVersion(hwType);
                            this.GetLogger(update.Sensor).Log(update.Sensor, "Used Lookup for {0} Min Version {1}", update.Sensor.IPAddress, update.Sensor.MinVersion);
                        }

                        update.Sensor.FlashSize = nativeClient.GetFlashSize();
                        this.GetLogger(update.Sensor).Log(update.Sensor, "ReadInfo {0} Flash Size {1}", update.Sensor.IPAddress, update.Sensor.FlashSize);

                        update.Sensor.BootVersion = nativeClient.GetApploaderVersion();
                        this.GetLogger(update.Sensor).Log(update.Sensor, "ReadInfo {0} Boot Version {1}", update.Sensor.IPAddress, update.Sensor.BootVersion);

                        update.Sensor.FailSafeVersion = nativeClient.GetFailSafeVersion();
                        this.GetLogger(update.Sensor).Log(update.Sensor, "ReadInfo {0} FailSafe Version {1}", update.Sensor.IPAddress, update.Sensor.FailSafeVersion);

                        update.Sensor.SensorOnline = nativeClient.IsNativeOnline();
                        this.GetLogger(update.Sensor).Log(update.Sensor, "ReadInfo {0} IsOnline {1}", update.Sensor.IPAddress, update.Sensor.SensorOnline);

                        update.Sensor.Locked = nativeClient.IsCameraLocked();
                        this.GetLogger(update.Sensor).Log(update.Sensor, "ReadInfo {0} IsLocked {1}", update.Sensor.IPAddress, update.Sensor.Locked);
                    }

                    this.GetLogger(update.Sensor).Log(update.Sensor, "ReadInfo {0} HwType {1}", update.Sensor.IPAddress, hwType);

                    // Only StdDownloadFirmware's reads pass unlock as true.
                    if (unlock)
                    {
                        nativeClient.SetCameraLock(false);
                    }

                    this.ReportProgress(update.Sensor, progress, Properties.Resource.FirmwareUpdateService_ReadInfo_Completed_reading_the_sensor_information, 0, all);
                }
                return hwType;
            }
            catch (FirmwareUpdateException ex)
            {
                update.Error = ex;
            }
            catch (Exception error)
            {
                update.Error = new FirmwareUpdateException(FirmwareUpdateError.Unspecified, Properties.Resource.UnableToReadTheVisionSystemInformation, error);
            }

            return 0;
        }

        /// <summary>
        /// Decodes a little-endian base-128 variable-length integer. Each byte adds its low 7 bits,
        /// shifted 7 places further than the previous byte's, and a byte with the high bit clear
        /// ends the value. Bytes 0x96 0x01 give 0x16 | (0x01 &lt;&lt; 7) = 150. Running out of
        /// bytes before the end marker throws EndOfStreamException from BinaryReader.
        /// </summary>
        internal static int ReadVarInt(BinaryReader br)
        {
            int i = 0;
            int j = 0;
            while (true)
            {
                var b = br.ReadByte();
                i |= (b & 0x7F) << j;
                j += 7;
                if ((b & 0x80) == 0) break;
            }
            return i;
        }

        /// <summary>
        /// Wraps the attribute bytes in a reader for ReadVarInt; bytes after the ending byte are
        /// ignored.
        /// </summary>
        private int ToInt(byte[] data)
        {
            using (var stream = new MemoryStream(data))
            using (var reader = new BinaryReader(stream))
            {
                return ReadVarInt(reader);
            }
        }

        /// <summary>
        /// Splits dotted text into four bytes. Fewer or more parts, or a part that int.Parse
        /// rejects, is rethrown as ArgumentException with a resource message.
        /// </summary>
        private void ToByteArray(string ipaddress, out byte[] ip)
        {
            try
            {
                ip = null;
                var parts = ipaddress.Split('.');
                if (parts.Length != 4)
                {
                    throw new Exception();
                }
                ip = new byte[4];
                for (int i = 0; i < 4; i++)
                {
                    ip[i] = (byte)int.Parse(parts[i]);
                }
            }
            catch (Exception)
            {
                throw new ArgumentException(Properties.Resource.FirmwareUpdateService_ToByteArray_An_invalid_IP_address_was_specified_);
            }
        }

        /// <summary>
        /// Reads the upgrade file name and reconnect delay from the ISP channel, connecting as this
        /// host with the given credentials. With the support checks overridden, the channel is
        /// skipped and a 30 second reconnect delay is used. Missing settings and failures are
        /// stored in update.Error. Failures also clear UpgradeSupported, while missing settings
        /// leave it unchanged.
        /// </summary>
        protected async Task ReadIsp(FirmwareUpdateModel update, IProgress<SensorModel> progress, string username, string password, bool forceConnection)
        {
            if (Factory.OverrideIsSupportedChecks)
            {
                //This shouldn't happen, but just in testing so use the default
                this.GetLogger(update.Sensor).Log(update.Sensor, "Abort ISP read, safeties are off");
                update.Sensor.FirmwareUpgradeReconnectDelay = 30;
            }
            else
            {
                try
                {
                    var isp = new IspConnection(Dns.GetHostName(), username, password, update.Sensor, GetLogger(update.Sensor));
                    this.GetLogger(update.Sensor).Log(update.Sensor, "Isp Connection {0}", update.Sensor.IPAddress);
                    var solmetor = await isp.GetSettingsFromIsp(update.Sensor.IPAddress, progress, forceConnection);
                    if (solmetor != null)
                    {
                        update.Sensor.UpgradeFileFromSensor = solmetor.FirmwareUpgradeFilename;
                        this.GetLogger(update.Sensor).Log(update.Sensor, "ReadInfo {0} Update Filename {1}", update.Sensor.IPAddress, update.Sensor.UpgradeFileFromSensor);

                        update.Sensor.FirmwareUpgradeReconnectDelay = solmetor.FirmwareUpgradeReconnectDelay;
                        this.GetLogger(update.Sensor).Log(update.Sensor, "ReadInfo {0} Reconnect Delay {1}", update.Sensor.IPAddress,
                                                       update.Sensor.FirmwareUpgradeReconnectDelay);
                    }
                    else
                    {
                        update.Error = new Exception(Properties.Resource.FirmwareUpdateService_GetIspInfo_Get_ISP_upgrade_no_settings);
                    }
                }
                catch (FirmwareUpdateException ex)
                {
                    update.Sensor.UpgradeSupported = false;
                    update.Error = ex;
                    this.GetLogger(update.Sensor).Log(update.Sensor, "ReadIsp FirmwareUpdateException {0}", ex);
                }
                catch (AggregateException ex)
                {
                    update.Sensor.UpgradeSupported = false;
                    // Only the first inner exception's message goes into the error text; the whole
                    // exception is logged.
                    update.Error = new Exception(Properties.Resource.FirmwareUpdateService_GetIspInfo_Unabled_to_connect_ISP_channel_ + ex.InnerExceptions[0].Message);
                    this.GetLogger(update.Sensor).Log(update.Sensor, "ReadIsp AggregateException {0}", ex);
                }
                catch (Exception ex)
                {
                    update.Sensor.UpgradeSupported = false;
                    update.Error = new Exception(Properties.Resource.FirmwareUpdateService_GetIspInfo_Unabled_to_connect_ISP_channel_ + ex.Message);
                    this.GetLogger(update.Sensor).Log(update.Sensor, "ReadIsp Exception {0}", ex);
                }
            }
        }
        #endregion

        #region Verification
        /// <summary>
        /// Reconnects over ISP after the update and compares the version the system reports with
        /// the selected file, setting VerificationResults to Verified or VerificationFailure. Any
        /// failure, including missing settings, becomes a FirmwareUpdateException in update.Error.
        /// </summary>
        protected async Task VerifyUpdate(FirmwareUpdateModel update, string username, string password, IProgress<SensorModel> progress, CancellationToken cts, bool forceConnection)
        {
            try
            {
                IspConnection ispConn = new IspConnection(Dns.GetHostName(), username, password, update.Sensor, GetLogger(update.Sensor));
                GetLogger(update.Sensor).Log(update.Sensor, "Isp Connection {0}", update.Sensor.IPAddress);
                var solmetor = await ispConn.GetSettingsFromIsp(update.Sensor.IPAddress, progress, forceConnection);
                if (solmetor != null)
                {
                    var fileversion = update.SelectedFirmwareFile.Version;
                    GetLogger(update.Sensor).Log(update.Sensor, "Version read in verification: " + fileversion);
                    // The file's Version holds the .upd third dotted field in Revision and the
                    // parenthesized number in Build (see ParseUPDFile), so they are passed here in
                    // that order.
                    if (solmetor.Version.CompareTo(fileversion.Major, fileversion.Minor, fileversion.Revision, -1, fileversion.Build) != 0)
                    {
                        update.Error = new FirmwareUpdateException(FirmwareUpdateError.NoError, Properties.Resource.FirmwareUpdateService_VerifyUpdate_The_vision_system_version_was_different_than_the_expected_version_);
                        update.VerificationResults = FirmwareUpdateModel.FirmwareUpdateVerification.VerificationFailure;
                    }
                    else
                    {
                        update.VerificationResults = FirmwareUpdateModel.FirmwareUpdateVerification.Verified;
                    }
                }
                else
                {
                    update.Error =   new FirmwareUpdateException(FirmwareUpdateError.NoError, Properties.Resource.FirmwareUpdateService_VerifyUpdate_Unabled_to_reconnect_to_the_vision_system_);
                    update.VerificationResults = FirmwareUpdateModel.FirmwareUpdateVerification.VerificationFailure;
                }
            }
            catch (AggregateException ex)
            {
                update.Error = new FirmwareUpdateException(FirmwareUpdateError.NoError, Properties.Resource.FirmwareUpdateService_VerifyUpdate_An_error_occurred_attempting_to_reconnect_to_the_vision_system_);
                update.VerificationResults = FirmwareUpdateModel.FirmwareUpdateVerification.VerificationFailure;
                GetLogger(update.Sensor).Log(update.Sensor, "Exception in VerifyUpdate: " + ex.InnerExceptions[0]);
            }
            catch (Exception error)
            {
                update.Error =  new FirmwareUpdateException(FirmwareUpdateError.NoError, Properties.Resource.FirmwareUpdateService_VerifyUpdate_An_error_occurred_attempting_to_reconnect_to_the_vision_system_);
                update.VerificationResults = FirmwareUpdateModel.FirmwareUpdateVerification.VerificationFailure;
                GetLogger(update.Sensor).Log(update.Sensor, "Exception in VerifyUpdate: " + error);
            }
        }
        #endregion

        #region Misc Helpers
        /// <summary>
        /// This function will download the package, return the temporary file location, and keep track of packages downloaded
        /// so that in the event of future failsafe mode failures we can cache the file.   This will also cleanup after itself
        /// when the FirmwareUpdateService is disposed
        /// </summary>
        /// <param name="path"></param>
        private async Task<string> GetDownloadPackage(string path, CancellationToken cts)
        {
            // Fast path: a path prepared earlier returns its cached temporary file. The lock is
            // not held during preparation, so two tasks may prepare the same package at once; the
            // second check below keeps only one result.
            lock (mPackageFiles)
            {
                if (mPackageFiles.ContainsKey(path))
                {
                    return mPackageFiles[path];
                }
            }

            // GetTempFileName creates an empty file right away. That file is deleted when
            // preparation fails and the original path is returned instead.
            string tempFile =  System.IO.Path.GetTempFileName();
            bool prepared = false;
            try
            {
                // A false result or an exception deletes the temporary file in the finally block;
                // an exception still propagates to the caller.
                prepared = await Package.PrepareForDownload(path, tempFile, GetLogger(null), cts);
            }
            finally
            {
                if (!prepared)
                {
                    try
                    {
                        File.Delete(tempFile);
                    }
                    catch (Exception e)
                    {
                        GetLogger(null).Log(null, "Failure to clear up package file: " + e);
                    }
                }
            }
            if (prepared)
            {
                lock (mPackageFiles)
                {
                    // Another task finished first. Its file is kept and this one deleted, so each
                    // path maps to a single temporary file.
                    if (mPackageFiles.ContainsKey(path))
                    {
                        GetLogger(null).Log(null, "Package file was created but one already existed");
                        try
                        {
                            File.Delete(tempFile);
                        }
                        catch (Exception e)
                        {
                            GetLogger(null).Log(null, "Failure to clear up package file: " + e);
                        }
                        return mPackageFiles[path];
                    }
                    else
                    {
                        mPackageFiles.Add(path, tempFile);
                    }
                }
                return tempFile;
            }
            // Unprepared packages are not cached, so each call tries preparation again and reads
            // the original file.
            return path;
        }

        /// <summary>
        /// Switches native online mode with up to three attempts. After a failed attempt it waits
        /// one second, or less if cts is cancelled, before trying again. When all attempts fail, or
        /// cts is cancelled first, it returns without reporting an error.
        /// </summary>
        private void SetOnlineState(FirmwareUpdateModel update, IProgress<SensorModel> progress, int currentProgressPercent, CancellationToken cts, bool online, string username, string password)
        {
            int numTries = 3;

            for(int tryCount = 0; tryCount < numTries && !cts.IsCancellationRequested; tryCount++)
            {
                try
                {
                    using (NativeModeClient nativeClient = new NativeModeClient(update.Sensor.GetEncoding()))
                    {

                        ReportProgress(update.Sensor, progress, Properties.Resource.FirmwareUpdateService_SetOnlineState_Changing_online_state, currentProgressPercent, true);
                        nativeClient.Connect(update.Sensor.IPAddress, username, password, update.Sensor.TelnetPort);
                        nativeClient.SetNativeOnline(online);
                        ReportProgress(update.Sensor, progress, Properties.Resource.FirmwareUpdateService_SetOnlineState_Changing_online_state, currentProgressPercent, true);
                    }
                }
                catch(Exception)
                {
                    // back off and retry apparently sometimes the device cannot handle
                    // multiple connections happening in short succession so try again
                    // after a second.
                    cts.WaitHandle.WaitOne(1000);
                    continue;
                }
                
                // it worked
                break;
            }
        }

        /// <summary>
        /// Throws NotSupportedException unless three checks pass. The hardware type must be
        /// updatable and the file must list the sensor's UpdType. The file name must match,
        /// ignoring case, the name the sensor reported over ISP. The file version must not be below
        /// the sensor's MinVersion by CompareVersions. Factory.OverrideIsSupportedChecks skips all
        /// of them.
        /// </summary>
        protected void IsUpgradeSupported(FirmwareUpdateModel update)
        {
            if (Factory.OverrideIsSupportedChecks)
            {
                return;
            }
            
            if (!ItIsSupported(update.SelectedFirmwareFile, update.Sensor))
            {
                GetLogger(update.Sensor).Log(update.Sensor, "This hardware type is not supported");
                throw new NotSupportedException(Properties.Resource.FirmwareUpdateService_IsUpgradeSupported_Selected_firmware_file_is_invalid_);
            }

            var filename = Path.GetFileName(update.SelectedFirmwareFile.Path);
            if (string.Compare(filename, update.Sensor.UpgradeFileFromSensor, true) != 0)
            {
                GetLogger(update.Sensor).Log(update.Sensor, "The upgrade file selected {0} doesn't match the name returned by the camera {1}", filename, update.Sensor.UpgradeFileFromSensor);
                throw new NotSupportedException(Properties.Resource.FirmwareUpdateService_IsUpgradeSupported_Selected_firmware_file_doesn_t_match_upgrade_file_from_the_In_Sight_sensor_);
            }

            if (CompareVersions(update.SelectedFirmwareFile.Version, update.Sensor.MinVersion) < 0)
            {
                GetLogger(update.Sensor).Log(update.Sensor, "The selected version is {0} which is less than the min version {1}", update.SelectedFirmwareFile.Version, update.Sensor.MinVersion);
                throw new NotSupportedException(Properties.Resource.FirmwareUpdateService_IsUpgradeSupported_Selected_firmware_file_is_not_supported_on_this_In_Sight_sensor_);
            }
        }

        /// <summary>
        /// Restarts a sensor. CogNamer's restart command is tried first and native mode ResetSystem
        /// if that fails; then, unless dontWait is set, the sensor is registered in
        /// mRestartingDevices and the reboot is awaited. If CogNamer cannot resolve the device,
        /// nothing is sent and the method returns at once. Only CogNamerCommunicationException is
        /// caught, so any other failure from either path propagates.
        /// </summary>
        protected async Task CogNamerRestart(SensorModel model, string username, string password, IProgress<SensorModel> progress, CancellationToken cts, bool dontWait = false)
        {
            GetLogger(model).Log(model, "Sending CogNamer Restart");

            CogNamerDevice device = null;
            try
            {
                device = CogNamerListener.ResolveDevice(model.IPAddress);
            }
            catch (CogNamerCommunicationException ex)
            {
                GetLogger(model).Log(model, "Error finding device");
            }

            if (device != null)
            {
                bool restartSent = false;
                try
                {
                    mListener.SendRestartCommand(device, username, password);
                    restartSent = true;
                }
                catch (CogNamerCommunicationException ex)
                {
                    GetLogger(model).Log(model, "CogNamer Restart Failed, attempting native mode");
                }

                if (!restartSent)
                {
                    try
                    {
                        using (var nativeClient = new NativeModeClient(model.GetEncoding()))
                        {
                            nativeClient.Connect(model.IPAddress, username, password, model.TelnetPort);
                            GetLogger(model).Log(model, "Connected NativeMode to {0}", model.IPAddress);
                            nativeClient.ResetSystem();
                            restartSent = true;
                        }
                    }
                    catch (CogNamerCommunicationException exp)
                    {
                    }
                }

                if (restartSent && !dontWait)
                {
                    GetLogger(model).Log(model, "Waiting for reboot");

                    // The same registration that DoUpdate makes after a successful pass: a fresh
                    // RebootComplete source is set and the sensor added under the lock before
                    // waiting.
                    lock (mRestartingDevices)
                    {
                        model.RebootComplete = new TaskCompletionSource<SensorModel>();

                        mRestartingDevices.Add(model);
                    }

                    await WaitForReboot(model, progress, cts);
                }
            }
        }

        /// <summary>
        /// Orders versions by Major, Minor, Revision, then Build, whereas System.Version.CompareTo
        /// checks Build before Revision. This matches ParseUPDFile, which puts the third dotted
        /// field in Revision. For example, new Version(5,6,0,140) against new Version(5,6,1,0)
        /// returns 1 here because Revision 140 &gt; 0, while Version.CompareTo returns -1 because
        /// Build 0 &lt; 1. A null sorts below any version, and two nulls are equal.
        /// </summary>
        protected static int CompareVersions(Version lhs, Version rhs)
        {
            if (lhs == null && rhs == null)
            {
                return 0;
            }

            if (lhs == null)
            {
                return -1;
            }

            if (rhs == null)
            {
                return 1;
            }

            int result;
            result = lhs.Major.CompareTo(rhs.Major);
            if (result == 0)
            {
                result = lhs.Minor.CompareTo(rhs.Minor);
            }

            if (result == 0)
            {
                result = lhs.Revision.CompareTo(rhs.Revision);
            }

            if (result == 0)
            {
                result = lhs.Build.CompareTo(rhs.Build);
            }
            return result;
        }

        /// <summary>
        /// Reads a .upd text file line by line. A line starting with $info gives the name, with its
        /// fixed prefix and suffix removed, and the version. A line starting with $system gives the
        /// supported hardware types as slash-separated unsigned integers. Malformed numbers throw,
        /// and GetAllFirmwareFiles logs and skips such a file.
        /// </summary>
        private async Task<FirmwareFileModel> ParseUPDFile(string file)
        {
            if (!file.EndsWith(".upd"))
            {
                throw new ArgumentException("Wrong file extension: needs to be .upd");
            }

            var result = new FirmwareFileModel();
            result.Path = file;

            using (var textReader = File.OpenText(file))
            {
                int versionMajor = 0, versionMinor = 0, versionBuild = 0, versionRevision = 0;

                String textLine;
                while ((textLine = await textReader.ReadLineAsync()) != null)
                {
                    if (textLine.StartsWith("$info"))
                    {
                        // Drops the tag and the one character after it.
                        textLine = textLine.Substring(6);
                        result.Name = textLine.Replace("In-Sight (v", String.Empty).Replace(") Update via Ethernet", String.Empty);

                        // The dotted version starts two characters after the first '(' and ends
                        // before the next space. Its first three parts become major, minor and
                        // build, and the integer inside the next parenthesized group becomes the
                        // revision.
                        var temp1 = textLine.IndexOf('(');

                        if (temp1 != -1)
                        {
                            var temp2 = textLine.Substring(temp1).IndexOf(' ');
                            if (temp2 != -1)
                            {
                                var temp3 = textLine.Substring(temp1 + 2, temp2 - 1);
                                result.VersionString = temp3;
                                var parts = temp3.Split('.');
                                versionMajor = int.Parse(parts[0]);
                                versionMinor = int.Parse(parts[1]);
                                versionBuild = int.Parse(parts[2]);
                            }

                            var temp4 = textLine.IndexOf('(', temp1 + 1);
                            var temp5 = temp4 != -1 ? textLine.IndexOf(')', temp4) : -1;

                            if (temp4 != -1 && temp5 != -1)
                            {
                                var temp6 = textLine.Substring(temp4 + 1, temp5 - temp4 - 1);
                                versionRevision = int.Parse(temp6);
                            }

                            // Version takes (major, minor, build, revision), so this call puts the
                            // parenthesized number in Build and the third dotted field in
                            // Revision. CompareVersions and VerifyUpdate are written for that
                            // layout.
                            result.Version = new Version(versionMajor, versionMinor, versionRevision, versionBuild);
                        }
                    }
                    else if (textLine.StartsWith("$system"))
                    {
                        textLine = textLine.Substring(7);

                        result.SupportedTypes = textLine.Split('/').Select(s => uint.Parse(s.Trim())).ToList();
                    }
                }

                // Rebuilt after the loop from the last parsed values, so a later $info line wins
                // and a file without one ends up as 0.0.0.0.
                result.Version = new Version(versionMajor, versionMinor, versionRevision, versionBuild);
            }

            return result;
        }

        /// <summary>
        /// Adds one percent to state.UpdateProgress per tick and reports it. It stops after
        /// totalTicks or on cancellation; cancellation makes Task.Delay throw TaskCanceledException
        /// inside this task, which DoUpdate does not await.
        /// </summary>
        private async Task DelayWithProgresss(TimeSpan tickTime, int totalTicks, SensorModel state, IProgress<SensorModel> progress, CancellationToken cancelToken)
        {
            for (int i = 0; i < totalTicks && !cancelToken.IsCancellationRequested; i++)
            {
                await Task.Delay(tickTime, cancelToken);
                ReportProgress(state, progress, state.UpdateStatus, ++state.UpdateProgress, false);
            }
        }

        private static Version DefaultFupVersion
        {
            get
            {
                return new Version(1, 0, int.MaxValue, int.MaxValue);
            }
        }

        private bool ItIsSupported(FirmwareFileModel file, SensorModel upgrade)
        {
            // Both the helper's hardware type check and the file's type list must accept the
            // sensor.
            return FirmwareUpdateHelper.UpdateSupported(upgrade.HwType) && file.SupportedTypes.Contains(upgrade.UpdType);
        }

        private static Version GetMaxAllowedVersion()
        {
            return sMaxVersion;
        }
        #endregion

        #region Specific String And Error Support
        /// <summary>
        /// Maps the status tokens from the native updater to resource texts. The start and end
        /// tokens of a step get paired messages, and any unknown token gives the generic "update
        /// underway" text.
        /// </summary>
        private string GetProgressString(string fromNative)
        {
            switch (fromNative)
            {
                case "BinDownloadStart":
                    return Properties.Resource.FirmwareUpdateService_GetProgressString_Start_bin_file_update;
                case "BinDownloadEnd":
                    return Properties.Resource.FirmwareUpdateService_GetProgressString_Completed_bin_file_update;
                case "At70PackageStart":
                case "CoffDownloadStart":
                    return Properties.Resource.FirmwareUpdateService_GetProgressString_Start_primary_firmware_file_update;
                case "At70PackageEnd":
                case "CoffDownloadEnd":
                    return Properties.Resource.FirmwareUpdateService_GetProgressString_Completed_primary_firmware_file_update;
                case "DwarfDownloadStart":
                    return Properties.Resource.FirmwareUpdateService_GetProgressString_Start_support_file_update;
                case "DwarfDownloadEnd":
                    return Properties.Resource.FirmwareUpdateService_GetProgressString_Completed_support_file_update;
                case "DDelEnd":
                    return Properties.Resource.FirmwareUpdateService_GetProgressString_File_processing_complete;
                case "InfoEnd":
                    return Properties.Resource.FirmwareUpdateService_GetProgressString_Confirm_complete;
                case "IoBinDownloadStart":
                    return Properties.Resource.FirmwareUpdateService_GetProgressString_Start_I_O_support_file_update;
                case "IoBinDownloadEnd":
                    return Properties.Resource.FirmwareUpdateService_GetProgressString_Completed_I_O_support_file_update;
                case "phLoaderStart":
                    return Properties.Resource.FirmwareUpdateService_GetProgressString_Writing_to_flash;
                case "phLoaderEnd":
                    return Properties.Resource.FirmwareUpdateService_GetProgressString_Completed_flash_write;
                case "CleanStart":
                    return Properties.Resource.FirmwareUpdateService_GetProgressString_Preparing_for_update;
                case "CleanEnd":
                    return Properties.Resource.FirmwareUpdateService_GetProgressString_Completed_preperations;
                case "ValidationEnd":
                    return Properties.Resource.FirmwareUpdateService_GetProgressString_Pre_update_checks_complete;
                case "Reboot":
                    return Properties.Resource.FirmwareUpdateService_GetProgressString_Firmware_download_complete__rebooting_sensor;
                default:
                    return Properties.Resource.FirmwareUpdateService_GetProgressString_Firmware_Update_Underway;
            }
        }

        /// <summary>
        /// Only step-start tokens get a step-specific message, because DoUpdate clears
        /// progressState when a step ends; any other token returns the exception's own message.
        /// </summary>
        private string CreateErrorString(FirmwareUpdateException ex, string progressStateFromNative)
        {
            var progressState = progressStateFromNative;

            //We passed the pre-checks so if we get an error while doing a crusial operation we abort as we may have already wiped the sensor out and can't undo it anymore.
            switch (progressState)
            {
                case "BinDownloadStart":
                    return string.Format(Properties.Resource.FirmwareUpdateService_CreateErrorString_The_following_error_occurred_while_downloading_a_bin_file___0__, ex.Message);
                case "At70PackageStart":
                case "CoffDownloadStart":
                    return string.Format(Properties.Resource.FirmwareUpdateService_CreateErrorString_The_following_error_occurred_while_downloading_the_primary_firmware_file___0__, ex.Message);
                case "DwarfDownloadStart":
                    return string.Format(Properties.Resource.FirmwareUpdateService_CreateErrorString_The_following_error_occurred_while_downloading_a_support_file___0__, ex.Message);
                case "IoBinDownloadStart":
                    return string.Format(Properties.Resource.FirmwareUpdateService_CreateErrorString_The_following_error_occurred_while_downloading_an_I_O_support_file___0__, ex.Message);
                case "phLoaderStart":
                    return string.Format(Properties.Resource.FirmwareUpdateService_CreateErrorString_The_following_error_occurred_during_the_flash_write___0__, ex.Message);
                case "CleanStart":
                    return string.Format(Properties.Resource.FirmwareUpdateService_CreateErrorString_The_following_error_occurred_preparing_for_the_update___0__, ex.Message);
                default:
                    return ex.Message;
            }
        }
        #endregion
    }
}
