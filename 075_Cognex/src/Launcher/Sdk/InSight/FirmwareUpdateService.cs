/*
 * Finds In-Sight firmware files on disk, matches them to discovered cameras, and pushes the chosen
 * file to each camera, with optional backup, restore and online-state handling.
 * GetAllFirmwareFiles parses .upd and .pkg files into FirmwareFileModel entries bounded by
 * sMinVersion and sMaxVersion. GetDeviceFirmware reads each device and picks the highest
 * compatible file, and UpdateFirmware validates each request and hands it to DoUpdate. A device in
 * fail-safe mode is first recovered over a DMCC socket with a package file, then rediscovered and
 * updated normally with the .upd file from the same folder. Normal downloads run on a scheduler
 * capped at a set number of concurrent updates, and prepared package copies are cached in
 * mPackageFiles, shared under a lock with Disposing, which deletes them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Cognex.CogNamer.Client;
using Cognex.Launcher.Sdk.Internal;
using Cognex.Launcher.Sdk.InSight.Internal;
using Cognex.Launcher.Sdk.Properties;
namespace Cognex.Launcher.Sdk.InSight
{
    using Logger = Cognex.Launcher.Sdk.Internal.Logger;

    /// <summary>
    /// Provides services to discover and update firmware on a camera.
    /// </summary>
    internal class FirmwareUpdateService : BackupRestoreService, IFirmwareUpdateService
    {
        /// <summary>
        /// Hardware type codes compared against DeviceModel.HwType in GetDeviceFirmware. For the
        /// 56xx members, the file is chosen by a fixed .upd name instead of by UpdType. The numbers
        /// must equal what the device reports, so they cannot be renumbered.
        /// </summary>
        private enum InSightHardwareTypesThatWeNeed : uint
        {
            IN5610_C6455_1_GHZ = 73,
            IN5613_C6455_1_GHZ = 72,
            IN5600_C6455_1_GHZ = 61,
            IN5603_C6455_1_GHZ = 68,
            IN5604_C6455_1_GHZ = 88,
            IN5614_C6455_1_GHZ = 98,
            INSERIES7_DM6435 = 134
        }

        /// <summary>
        /// Upper bound for accepted firmware: the major and minor of the max tested version, with
        /// build and revision at int.MaxValue, so every build of that major.minor passes.
        /// </summary>
        private static readonly Version sMaxVersion;
        /// <summary>
        /// Lower bound applied to firmware found on disk in GetAllFirmwareFiles, unless
        /// verification checks are overridden.
        /// </summary>
        private static readonly Version sMinVersion;
        /// <summary>
        /// Maps a package file's original path to the temporary prepared copy made by
        /// GetDownloadPackage. The dictionary is also the lock object, and Disposing deletes every
        /// temp file listed in it.
        /// </summary>
        private readonly Dictionary<string, string> mPackageFiles = new Dictionary<string, string>(); 
        /// <summary>
        /// Built on a limited concurrency scheduler. StdDownloadFirmware runs the blocking native
        /// download through it, which bounds how many device downloads run at once.
        /// </summary>
        private readonly TaskFactory _taskFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareUpdateService"/> class.
        /// </summary>
        /// <param name="factory">The factory.</param>
        public FirmwareUpdateService(Factory factory)
            : base(factory)
        {
            // The scheduler width is the helper's maximum unless the factory sets a nonzero
            // override that differs from it. For example, with a maximum of 4: override 0 gives 4,
            // override 2 gives 2, and override 4 gives 4.
            var maximumConcurrentRequests = FirmwareUpdateHelper.MaxNumberOfConcurrentUpdates();
            var scheduler = new 
                LimitedConcurrencyLevelTaskScheduler(Factory.OverriddenNumberOfConcurrentUpdates != 0 && Factory.OverriddenNumberOfConcurrentUpdates != maximumConcurrentRequests
                                                         ? Factory.OverriddenNumberOfConcurrentUpdates
                                                         : maximumConcurrentRequests);
            _taskFactory = new TaskFactory(scheduler);
        }
        
        /// <summary>
        /// Runs once, before the type is first used. If Resource.MaxTestedVersion cannot be parsed,
        /// Version.Parse throws and the type fails to initialize with a
        /// TypeInitializationException.
        /// </summary>
        static FirmwareUpdateService()
        {
            var maxTested = Version.Parse(Resource.MaxTestedVersion);
            // Only Major and Minor are kept. A max tested value of 5.1 gives the bound
            // 5.1.2147483647.2147483647.
            sMaxVersion = new Version(maxTested.Major, maxTested.Minor, int.MaxValue, int.MaxValue);

            sMinVersion = new Version(4, 3, 0, 0);
        }

        /// <summary>
        /// Deletes the cached package files when disposing.
        /// </summary>
        /// <param name="dispose">If true, delete the cached package files.</param>
        protected override void Disposing(bool dispose)
        {
            // Temp files are deleted only on an explicit dispose; the base class is called in both
            // cases.
            if (dispose)
            {
                // Locked because GetDownloadPackage may add entries from parsing or DMCC tasks at
                // the same time.
                lock (mPackageFiles)
                {
                    foreach (var file in mPackageFiles)
                    {
                        // A failed delete is ignored, so the remaining temp files are still
                        // removed and base disposal still runs.
                        try
                        {
                            File.Delete(file.Value);
                        }
                        catch (Exception)
                        {

                        }
                    }
                                
                }
            }
            base.Disposing(dispose);
        }
        /// <summary>
        /// Gets a list of the supported functionality in this service.
        /// </summary>
        public FirmwareUpdateCapablities Capablities
        {
            // A new capabilities object is built on each get, so a caller that changes its copy
            // does not affect other callers.
            get
            {
                return new FirmwareUpdateCapablities
                    {
                        BackupSupported = true,
                        RestoreRequired = true,
                        StateSwitchAllowed = true
                    };
            }
        }
        /// <summary>
        /// Gets a list of files that fit InSight formatting reqirements
        /// </summary>
        /// <param name="directory">The directory to search, including its subdirectories.</param>
        /// <param name="progress">The progress monitor output.</param>
        /// <param name="cancel">Callback to stop the update process. Token should be set to Canceled if we want to stop the update sooner.</param>
        /// <returns>List of file paths that are formatted for InSight firmware updates</returns>
        public Task<List<FirmwareFileModel>> GetAllFirmwareFiles(string directory, IProgress<double> progress, CancellationToken cancel)
        {
            // Captured once before the worker starts, so every file parsed in this scan is checked
            // against the same bound.
            var maxVersion = GetMaxAllowedVersion();

            GetLogger(null).Log(null, string.Format("Looking for firmware in {0}. Max version allowed is: {1}", directory, maxVersion.ToString()));
            
            // The scan and parsing run on a thread pool task, so the caller gets a Task at once.
            // If the directory does not exist, Directory.GetFiles throws inside the task and
            // faults the returned Task.
            return Task.Run(async () =>
            {
                // Subdirectories are searched too. The pattern is matched by the file system,
                // separately from the EndsWith check in ParseUPDFile.
                var fup = Directory.GetFiles(directory, "*.upd", SearchOption.AllDirectories);
                GetLogger(null).Log(null, string.Format("Found {0} upd files", fup.Length));

                var pkg = Directory.GetFiles(directory, "*.pkg", SearchOption.AllDirectories);
                GetLogger(null).Log(null, string.Format("Found {0} pkg files", pkg.Length));


                // Used only for the progress ratio. When it is zero the loop below never runs, so
                // no division by zero takes place.
                int totalFiles = fup.Length + pkg.Length;
                // Each .upd file is parsed on its own task. Cancellation and parse errors are
                // logged and turned into a null result, so one bad file does not fault the scan.
                // The token passed to Task.Run also lets a task that has not yet started end as
                // canceled.
                var tasks = fup.Select(@file => Task.Run(async () =>
                                                             {
                                                                 try
                                                                 {
                                                                     return await ParseUPDFile(@file, cancel);
                                                                 }
                                                                 catch (OperationCanceledException)
                                                                 {
                                                                     GetLogger(null).Log(null, "UPD parse cancelled\n");
                                                                     return null;
                                                                 }
                                                                 catch (Exception e)
                                                                 {
                                                                     GetLogger(null).Log(null, "Unable to parse UPD\n" + e);
                                                                     return null;
                                                                 }
                                                             }, cancel)).ToList();

                // The .pkg tasks need no try here because ParsePackageFile catches its own errors
                // and returns null. Its GetDownloadPackage call prepares and caches a temp copy,
                // which a later DMCC recovery of the same path reuses.
                tasks.AddRange(pkg.Select(@file => Task.Run(async () => await ParsePackageFile(@file, cancel, GetLogger(null)))));

                var firmwares = new List<FirmwareFileModel>();

                // Results are consumed in completion order. If cancellation is requested, the loop
                // stops and returns the files gathered so far, while any unfinished parse tasks
                // are left running.
                while (tasks.Count > 0 && !cancel.IsCancellationRequested)
                {
                    // WhenAny yields the finished task. Removing it shrinks the list, so the next
                    // pass waits only on the rest.
                    var task = await Task.WhenAny(tasks);
                    tasks.Remove(task);

                    // Canceled tasks and null results (failed, cancelled or unreadable files) are
                    // skipped, and they also report no progress.
                    if (!task.IsCanceled && task.Result != null)
                    {
                        var version = task.Result.Version;

                        // Keeps files that CompareVersions places no higher than the max and no
                        // lower than sMinVersion. With OverrideVerificationChecks set, any version
                        // is accepted.
                        if ((CompareVersions(maxVersion, version) >= 0 && CompareVersions(sMinVersion, version) <= 0) || Factory.OverrideVerificationChecks)
                        {
                            firmwares.Add(task.Result);

                            // Package files get a detailed multi-line log entry that lists each
                            // supported product; .upd files get a one-line summary.
                            if (!task.Result.IsPackageFile)
                            {
                                GetLogger(null).Log(null, string.Format("UPD Firmware File {0} Version {1} for {2} hw types", task.Result.Name, version, task.Result.SupportedTypes.Count));
                            }
                            else
                            {
                                var sb = new StringBuilder();
                                sb.AppendLine(string.Format("Name: {0}", task.Result.Name));
                                sb.AppendLine(string.Format("Path: {0}", task.Result.Path));
                                sb.AppendLine(string.Format("Description: {0} ", task.Result.Description));
                                sb.AppendLine(string.Format("Version: {0} ", task.Result.Version));
                                sb.AppendLine(string.Format("Version String: {0} ", task.Result.VersionString));
                                sb.AppendLine("Supported Products");
                                // SupportedTypes holds raw numeric ids, and ProductId turns each
                                // one into its display form for the log.
                                task.Result.SupportedTypes.ForEach(t => sb.AppendLine(string.Format("Type: {0}", new ProductId(t).ToString())));
                                GetLogger(null).Log(null, sb.ToString());
                            }
                        }

                        // Percent of files done, rounded to one decimal. With 8 files and 5 tasks
                        // left: (1 - 5/8) * 100 = 37.5.
                        progress.Report(Math.Round((1 - tasks.Count / (double)totalFiles) * 100, 1));
                    }
                }                
                return firmwares;
            });
        }

        /// <summary>
        /// Gets the device firmware.
        /// </summary>
        /// <param name="sensors">
        ///   The sensor.
        /// </param>
        /// <param name="progress">
        /// The progress.
        /// </param>
        /// <param name="cts">
        /// The cts.
        /// </param>
        /// <param name="availableFiles">
        /// The available Files.
        /// </param>
        /// <param name="credentials">
        /// The credentials.
        /// </param>
        /// <returns>
        /// The <see cref="FirmwareUpdateModel"/>.
        /// </returns>
        public IEnumerable<Task<FirmwareUpdateModel>> GetDeviceFirmware(IEnumerable<DeviceModel> sensors, IProgress<DeviceModel> progress, CancellationToken cts, IEnumerable<FirmwareFileModel> availableFiles, NetworkCredential credentials)
        {
            // Read once and shared by every sensor task created below.
            var maxVersion = GetMaxAllowedVersion();
            // Returns one task per sensor, created lazily: nothing starts until the sequence is
            // enumerated, and each new enumeration starts new tasks.
            return sensors.Select(sensor => Task<FirmwareUpdateModel>.Run(async () =>
                                                                              {
                                                                                  var update = new FirmwareUpdateModel();
                                                                                  // Works on a copy, so ReadInfo and the error fields
                                                                                  // do not change the caller's DeviceModel.
                                                                                  update.Device = new DeviceModel(sensor);
                                                                                  // A misconfigured device returns at once with an
                                                                                  // error and no file list.
                                                                                  if (update.Device.NetworkScope == DeviceModel.Scope.Misconfigured)
                                                                                  {
                                                                                      update.Device.OperationError = new SdkException(0, Resource.MisconfiguredDevicesArentSupported);
                                                                                      return update;                                                                                      
                                                                                  }

                                                                                  /////////////
                                                                                  // Update      
                                                                                  ////////////
                                                                                  try
                                                                                  {
                                                                                      // The matching below depends on device fields such
                                                                                      // as UpgradeSupported, UpdType and HwType. Errors
                                                                                      // from this read are stored in OperationError rather
                                                                                      // than thrown, and the method then carries on to the
                                                                                      // file matching.
                                                                                      await ReadInfo(update.Device, progress, cts, GetUserCredentials(credentials), false, false, false);
                                                                                  }
                                                                                  catch (CogNamerCommunicationException e)
                                                                                  {
                                                                                      // Unable to figure out if dmcc is running
                                                                                      update.Device.OperationError = new Exception(Resource.FirmwareUpdateService_GetDeviceFirmware_Unabled_to_connect_to_determine_the_upgrade_type_, e);
                                                                                  }
                                                                                  catch (SdkException e)
                                                                                  {
                                                                                      // Error code 3 is rewrapped with a message about
                                                                                      // invalid user credentials; any other SdkException
                                                                                      // is kept as it is.
                                                                                      if (e.ErrorCode == 3)
                                                                                          update.Device.OperationError = new SdkException(3, Resource.FirmwareUpdateService_GetDeviceFirmware_Unabled_to_connect_to_determine_the_upgrade_type_because_of_invalid_user_credentials_, e);
                                                                                      else
                                                                                          update.Device.OperationError = e;
                                                                                  }
                                                                                
                                                                                  // Because && binds before ||, this reads
                                                                                  // (UpgradeSupported && UpdType > 0) ||
                                                                                  // OverrideVerificationChecks. With the override set,
                                                                                  // files are matched even for a device that reports
                                                                                  // no upgrade support.
                                                                                  if (update.Device.UpgradeSupported && update.Device.UpdType > 0 || Factory.OverrideVerificationChecks)
                                                                                  {
                                                                                      // Tested on the caller's sensor, not on the copy.
                                                                                      // Fail-safe devices are offered only package files,
                                                                                      // matched by ProductId rather than by UpdType.
                                                                                      if (sensor.InFailSafeMode)
                                                                                      {
                                                                                          // A package qualifies when CompareVersions ranks it
                                                                                          // at or above the device minimum, no higher than the
                                                                                          // max (unless overridden), and it lists the device's
                                                                                          // ProductId. The nested ifs fall through to false
                                                                                          // when either version test fails.
                                                                                          update.AvailableFirmwareFiles = availableFiles.Where(file =>
                                                                                                                                                   {
                                                                                                                                                       if (file.IsPackageFile && CompareVersions(file.Version, update.Device.MinVersion) >= 0)
                                                                                                                                                           if (CompareVersions(maxVersion, file.Version) >= 0 || Factory.OverrideVerificationChecks)
                                                                                                                                                               return file.SupportedTypes.Any(id => update.Device.ProductId == id);
                                                                                                                                                       return false;
                                                                                                                                                   }).ToList();

                                                                                          // Aggregate throws on an empty sequence, so it runs
                                                                                          // only when a file matched. Every match here is a
                                                                                          // package, so the IsPackageFile filter keeps them
                                                                                          // all.
                                                                                          if (update.AvailableFirmwareFiles.Any())
                                                                                          {
                                                                                              // Picks the highest version. The test is a strict >,
                                                                                              // so a tie keeps the file that came earlier.
                                                                                              update.SelectedFirmwareFile =
                                                                                                  update.AvailableFirmwareFiles.Where(file => file.IsPackageFile)
                                                                                                      .Aggregate((agg,next) => CompareVersions(next.Version, agg.Version) > 0 ? next : agg);
                                                                                          }
                                                                                      }
                                                                                      else
                                                                                      {
                                                                                          // Default match: any file, .upd or .pkg, whose
                                                                                          // SupportedTypes lists the device's UpdType.
                                                                                          List<FirmwareFileModel> matchingFiles = availableFiles.Where(file => file.SupportedTypes.Contains(update.Device.UpdType)).ToList();
                                                                                          // File name to search for in paths; null means no
                                                                                          // fixed name applies.
                                                                                          String legacyLookup5600 = null;
                                                                                          // For these hardware types, a path match on a fixed
                                                                                          // .upd name replaces the UpdType match. 5614 and
                                                                                          // 5604 share one file, as do 5603 and 5600. Other
                                                                                          // types, including INSERIES7_DM6435, keep the
                                                                                          // UpdType match.
                                                                                          switch (update.Device.HwType)
                                                                                          {
                                                                                              case (uint)InSightHardwareTypesThatWeNeed.IN5614_C6455_1_GHZ:
                                                                                              case (uint)InSightHardwareTypesThatWeNeed.IN5604_C6455_1_GHZ:
                                                                                                  legacyLookup5600 = "5604.upd";
                                                                                                  break;

                                                                                              case (uint)InSightHardwareTypesThatWeNeed.IN5603_C6455_1_GHZ:
                                                                                              case (uint)InSightHardwareTypesThatWeNeed.IN5600_C6455_1_GHZ:
                                                                                                  legacyLookup5600 = "5600.upd";
                                                                                                  break;

                                                                                              case (uint)InSightHardwareTypesThatWeNeed.IN5610_C6455_1_GHZ:
                                                                                                  legacyLookup5600 = "5610.upd";
                                                                                                  break;

                                                                                              case (uint)InSightHardwareTypesThatWeNeed.IN5613_C6455_1_GHZ:
                                                                                                  legacyLookup5600 = "5613.upd";
                                                                                                  break;
                                                                                              default:
                                                                                                  break;
                                                                                          }

                                                                                          // When a name is set, it replaces the UpdType list
                                                                                          // entirely. String.Contains is case-sensitive and
                                                                                          // tests the whole path, so a folder name that
                                                                                          // contains the text also matches.
                                                                                          if (!string.IsNullOrEmpty(legacyLookup5600))
                                                                                          {
                                                                                              matchingFiles = availableFiles.Where(file => file.Path.Contains(legacyLookup5600)).ToList();
                                                                                          }

                                                                                          update.AvailableFirmwareFiles = matchingFiles;                                                                                                  
                                                                                          if (update.AvailableFirmwareFiles.Any())
                                                                                          {                                                                                                  
                                                                                              // Highest version wins, and ties keep list order.
                                                                                              // When nothing matched, SelectedFirmwareFile is left
                                                                                              // unset.
                                                                                              update.SelectedFirmwareFile = update.AvailableFirmwareFiles.Aggregate((agg, next) => CompareVersions(next.Version, agg.Version) > 0 ? next : agg);
                                                                                          }
                                                                                      }
                                                                                  }
                                                                                  // Every path returns the model, and errors travel in
                                                                                  // Device.OperationError rather than as exceptions.
                                                                                  return update;
                                                                              }, cts));
        }

        /// <summary>
        /// Checks the state of devices. The support structure that does this says that
        /// upon receiving argument exceptions during a single check in the device we
        /// should actually abort the whole operation as opposed to continuing to service 
        /// the rest of the requests. Thus whenever this occurs clients most stop calling
        /// calls to this function until the bad data has been fixed.
        /// </summary>
        /// <param name="toUpdate">The sensor.</param>
        /// <param name="progress">The progress.</param>
        /// <param name="cancel">The cancel.</param>
        /// <param name="userCredentials">The user credentials.</param>
        /// <returns>the state of the device </returns>
        public override IEnumerable<Task<DeviceModel>> CheckState(IEnumerable<DeviceModel> toUpdate, IProgress<DeviceModel> progress, CancellationToken cancel, NetworkCredential userCredentials)
        {
            // As in GetDeviceFirmware, returns lazily started tasks, one per device, each of which
            // reads into a copy of its request.
            return toUpdate.Select(readRequest => Task.Run(async () =>
            {
                var result = new DeviceModel(readRequest);
                // The first flag is true here, unlike the discovery read in GetDeviceFirmware.
                // Exceptions from ReadInfo are not caught, so they fault that device's task.
                await ReadInfo(result, progress, cancel, userCredentials, true, false, false);
                return result;
          }));        
        }
        
        /// <summary>
        /// Updates the firmware.
        /// </summary>
        /// <param name="toUpdate">The IPs to update. All the info needed to make the decision is in the model.</param>
        /// <param name="progress">The progress monitor output.</param>
        /// <param name="cancel">The cancel token source to abort the operation.</param>
        /// <param name="userCredentials">The user credentials.</param>
        /// <param name="ignoreErrors">if set to <c>true</c> [ignore errors].</param>
        /// <returns>The update result of the whole operation.</returns>
        public IEnumerable<Task<FirmwareUpdateModel>> UpdateFirmware(IEnumerable<FirmwareUpdateModel> toUpdate, IProgress<DeviceModel> progress, CancellationToken cancel, NetworkCredential userCredentials, bool ignoreErrors = false)
        {
            // Each request becomes its own task. Failures during the update become an
            // OperationError on a copy of the request, but a null Device throws and faults the
            // task.
            return toUpdate.Select(request => Task.Run(async() =>
                         {
                             // The first log line needs both the device and the selected file, so
                             // it is skipped when either one is missing.
                             if (request.Device != null && request.SelectedFirmwareFile != null)
                             {
                                 GetLogger(request.Device).Log(request.Device, "Start update {0} {1} {2} from {3} to {4} using files from {5}, SDK Version {6}",
                                                       request.Device.HostName,
                                                       request.Device.IPAddress,
                                                       request.Device.MacAddress,
                                                       request.Device.Version,
                                                       request.SelectedFirmwareFile.Version,
                                                       Path.GetDirectoryName(request.SelectedFirmwareFile.Path),
                                                       Assembly.GetExecutingAssembly().GetName().Version);
                             }
                             if (request.Device != null)
                             {
                                 GetLogger(request.Device).Log(request.Device, "Update starting with following arguments Username:{0} IgnoreErrors: {1} ToggleOffline {2} Restore {3} Ignore Connected Users {4}",
                                                       userCredentials.UserName, ignoreErrors, request.Device.AllowStateChange, request.BackupRestore != null, request.Device.IgnoreConnectedUsers);
                             }

                             // A missing device has nowhere to hold an OperationError, so this
                             // case throws instead of returning.
                             if (request.Device == null)
                             {
                                 throw new ArgumentException(Resource.FirmwareUpdateService_UpdateFirmware_Sensor_to_update_not_properly_configured, Resource.FirmwareUpdateService_UpdateFirmware_Sensor);
                             }

                             // The checks from here on set OperationError on the request's own
                             // device and return the request without contacting the camera.
                             if (request.SelectedFirmwareFile == null)
                             {
                                 request.Device.OperationError = new NotSupportedException(Resource.FirmwareUpdateService_IsUpgradeSupported_No_firmware_found);
                                 return request;
                             }

                             if (request.Device.NetworkScope == DeviceModel.Scope.Misconfigured)
                             {
                                 request.Device.OperationError = new SdkException(0, Resource.MisconfiguredDevicesArentSupported);
                                 return request;
                             }
                             // The selected file must be one of the files offered for this device,
                             // compared by path, so a file taken from another device's list is
                             // rejected.
                             if (!(request.AvailableFirmwareFiles.Exists(fw => fw.Path == request.SelectedFirmwareFile.Path)))
                             {
                                 request.Device.OperationError = new SdkException(0, Resource.FirmwareUpdateService_UpdateFirmware_The_firmware_selected_is_not_supported);
                                 return request;
                             }

                             FirmwareUpdateModel result;
#pragma warning disable 168
                             FirmwareUpdateModel update = null;
#pragma warning restore 168
                             try
                             {
                                 // The update works on a copy, and the copy's device gets its own
                                 // logger for the run.
                                 update = new FirmwareUpdateModel(request);
                                 update.Device.CreateLogger(mFactory);

                                 result = await DoUpdate(update, progress, cancel, userCredentials, ignoreErrors);
                                 // Reached only when DoUpdate returns. If it throws, the catch
                                 // below builds the result and ClearLogger is not called.
                                 update.Device.ClearLogger();
                             }
                             catch (Exception e)
                             {
                                 // Built from the original request, so changes made on the copy
                                 // are dropped and only the exception is attached.
                                 result = new FirmwareUpdateModel(request);
                                 result.Device.OperationError = e;
                             }
                             return result;
                         }));
        }

        #region Internals

        /// <summary>
        /// Gets the default FUP version.
        /// </summary>
        private static Version DefaultFupVersion
        {
            get
            {
                // A new instance is built on each get, with build and revision set to
                // int.MaxValue.
                return new Version(1, 0, int.MaxValue, int.MaxValue); // Fix Update packages will always be compatible with the current firmware.
            }
        }

        /// <summary>
        /// Execute the update.
        /// </summary>
        /// <param name="model">The firmware update.</param>
        /// <param name="progress">The progress monitor output.</param>
        /// <param name="cts">Callback to stop the update process. Token should be set to Canceled if we want to stop the update sooner.</param>
        /// <param name="userCredentials">The user username and password to use with the sensor.</param>
        /// <param name="ignoreErrors">if set to <c>true</c> [ignore errors].</param>
        /// <returns>The update result</returns>
        protected async Task<FirmwareUpdateModel> DoUpdate(FirmwareUpdateModel model, IProgress<DeviceModel> progress, CancellationToken cts, NetworkCredential userCredentials, bool ignoreErrors = false)
        {
            // An error left over from earlier checks stops the update before the device is
            // contacted.
            if (model.Device.OperationError != null)
            {
                GetLogger(model.Device).Log(model.Device, "Update Argument error for {0} error {1}", model.Device.HostName, model.Device.OperationErrorMessage);
                return new FirmwareUpdateModel(model);
            }

            // Fail-safe recovery runs first. On success the method goes on to a normal update with
            // a .upd file.
            if (model.Device.InFailSafeMode)
            {
                // Backup and restore are dropped for recovery, so the normal update that follows
                // neither backs up nor restores.
                model.BackupRestore = null;
                // The returned copy is ignored. Success or failure is read from model.Device,
                // which DmccDownloadFirmware changes in place.
                await DmccDownloadFirmware(progress, cts, model);
                // Without a recovery error the device is rediscovered; with one, the copy is
                // returned and no normal update runs.
                if (model.Device.OperationError == null)
                {
                    // Cleared before rediscovery, so GetDeviceFirmware, which tests InFailSafeMode
                    // on the device it is given, takes the .upd branch instead of the package
                    // branch.
                    model.Device.InFailSafeMode = false;
                    // Firmware name in the dir of the recovered upd
                    var folder = Path.GetDirectoryName(model.SelectedFirmwareFile.Path).ToLowerInvariant();
                    // at this point the device is back in normal form and the available firmware list is empty
                    // Do another discovery to get the new device state and available firmware files
                    var files = await GetAllFirmwareFiles(folder, new Progress<double>(percent => { }), cts);
                    // GetDeviceFirmware gets a one-item list, using the default user name and an
                    // empty password. .Result binds before await, so it yields that single device
                    // task, which is then awaited for its model.
                    var check = await Task.WhenAny(GetDeviceFirmware(new List<DeviceModel> { model.Device }, progress, cts, files, new NetworkCredential(DefaultUserName, ""))).Result;
                    model.AvailableFirmwareFiles = check.AvailableFirmwareFiles;
                    // Picks a .upd file from the same folder as the recovered package. Both paths
                    // are lower-cased, so the comparison ignores case.
                    model.SelectedFirmwareFile = check.AvailableFirmwareFiles.Where(file => !file.IsPackageFile).FirstOrDefault(file => Path.GetDirectoryName(file.Path).ToLowerInvariant() == folder);
                    if (model.SelectedFirmwareFile != null)
                    {                        
                        GetLogger(model.Device).Log(model.Device, "Fail safe recovery completed, starting a firmware update to complete the process with file {0}", model.SelectedFirmwareFile);
                    }
                    else
                    {
                        // Recovery cannot finish without a matching .upd, so the method returns
                        // with an error instead of starting a normal update.
                        GetLogger(model.Device).Log(model.Device, "Unable to find an associated upd file for {0}. Aborting failsafe recovery", model.SelectedFirmwareFile);
                        model.Device.OperationError = new SdkException(0, Resource.FirmwareUpdateService_UpdateFirmware_Missing_file__Unable_to_fully_recover_the_vision_system);
                        return new FirmwareUpdateModel(model);
                    }
                }
                else
                {
                    return new FirmwareUpdateModel(model);
                }
            }

            // The normal path, also reached after a successful recovery. AllowStateChange decides
            // whether an online device may be taken offline.
            return await StdDownloadFirmware(progress, cts, userCredentials, ignoreErrors, model.Device.AllowStateChange, model);
        }

        /// <summary>
        /// Recovers a fail-safe device. It listens on a DMCC socket for the camera to connect,
        /// writes the prepared package over it, then restarts the device. On a timeout it retries
        /// with a restart, and it returns a copy of the model with the outcome in
        /// Device.OperationError or OperationStatus.
        /// </summary>
        protected async Task<FirmwareUpdateModel> DmccDownloadFirmware(IProgress<DeviceModel> progress, CancellationToken cts, FirmwareUpdateModel update)
        {
            // If the device is in fail safe mode we need to bypass all normal updates
            // and allow the user to send us another firmware update

            // Open a socket, the sensor should recieve the update from the active client                                 
            var restartCnt = 0;
            GetLogger(update.Device).Log(update.Device, "Start Fail Safe update {0} from {1} to {2}", update.Device.HostName, update.Device.Version, update.SelectedFirmwareFile.Version);
            ReportProgress(update.Device, progress, Resource.FirmwareUpdateService_DmccDownloadFirmware_Start_fault_vision_system_recovery_, 0, true);
            // Each pass is one connect attempt, and cancellation ends the loop at the next check.
            while (!cts.IsCancellationRequested)
            {
                var restart = false;
                try
                {


                    // If we are in failsafe mode open the DMCC port and wait for a camera to call in for an update
                    using (var dmcc = new DmccSocket(GetLogger(update.Device)))
                    {
                        // Starts waiting for the camera's handshake, which is raced against a
                        // five-second delay below.
                        var telvarenTask = dmcc.Connect(update.Device);

                        // Timeout if no camera calls back in 5 seconds
                        var completedTask = await Task.WhenAny(telvarenTask, Task.Delay(5000, cts));

                        // If the delay finished first, or was cancelled, the else branch
                        // disconnects and asks for a restart.
                        if (completedTask == telvarenTask)
                        {
                            // Awaiting the finished connect task rethrows any exception it ended
                            // with, so a failed handshake reaches the catches below.
                            await telvarenTask;

                            // Make a filename for the binary copy for the package
                            using (var cancelRegister = cts.Register(() => dmcc.Disconnect()))
                            {
                                // If we got the DMCC handshake from a camera dump the firmware into the buffer on the socket and close the socket
                                await dmcc.WriteFirmware(update, await GetDownloadPackage(update.SelectedFirmwareFile.Path, cts), progress, cts);

                                // Disconnect the DMCC port so that the camera can free the port and restart and pick up the firmware
                                GetLogger(update.Device).Log(update.Device, "Firmware written, disconnecting DMCC");
                                dmcc.Disconnect();

                                // Attempt to restart the device
                                GetLogger(update.Device).Log(update.Device, "Restarting");
                                // The restart uses the default user name and an empty password.
                                await CogNamerOrNativeRestart(update.Device, DefaultUserName, "", progress, cts, false);

                                // Firmware is either written or we've waited long enough lets finalize the update
                                var success = Resource.FirmwareUpdateService_DmccDownloadFirmware_Successfully_completed_the_recovery_of_the_faulted_vision_system_;
                                // The success fields are set only after the write and the restart
                                // both return; an exception from either one skips them.
                                update.Device.OperationStatus = success;
                                update.Device.OperationProgress = 100;
                                update.Device.InFailSafeMode = false;
                                ReportProgress(update.Device, progress, success, 100, true);
                            }

                            // Leaves the retry loop after a successful recovery.
                            break;
                        }
                        else
                        {
                            // Couldnt talk to it disconnect and retry
                            dmcc.Disconnect();
                            // Asks for a restart below, after which the loop tries to connect
                            // again.
                            restart = true;
                        }
                    }
                }
                catch (SdkException e)
                {
                    // General Device errors
                    update.Device.OperationError = e;
                    // Every catch stores an error and leaves the loop; only a timeout leads to
                    // another attempt.
                    break;
                }
                catch (TaskCanceledException)
                {
                    GetLogger(update.Device).Log(update.Device, "Dmcc firmware update cancelled");
                    update.Device.OperationError = new OperationCanceledException(Resource.FirmwareUpdateService_DoUpdate_Cancelled);
                    break;
                }
                catch (ObjectDisposedException)
                {
                    GetLogger(update.Device).Log(update.Device, "Dmcc firmware update cancelled via dispose");
                    update.Device.OperationError = new OperationCanceledException(Resource.FirmwareUpdateService_DoUpdate_Cancelled);
                    break;
                }
                catch (Exception e)
                {
                    GetLogger(update.Device).Log(update.Device, "Dmcc Read Exception: {0} ", e.ToString());
                    // Any other exception is logged in full, while the device gets a generic
                    // connection error.
                    update.Device.OperationError = new SdkException(0, Properties.Resources.UnableToConnectToFaultedVisionSystem);
                    break;
                }

                // After a timeout, up to two restarts are tried, for three connect attempts in
                // all. The third timeout ends the loop with an error set.
                if (restart)
                {
                    // Try restarting the camera a few times if its stuck listening nothing should work
                    if (restartCnt++ < 2)
                        await CogNamerOrNativeRestart(update.Device, DefaultUserName, "", progress, cts, false);
                    else
                    {
                        update.Device.OperationError = new SdkException(0, Properties.Resources.UnableToConnectToFaultedVisionSystem);
                        break;
                    }
                }
            }

            // Cancellation can end the loop without any catch running, for example a cancelled
            // delay followed by a restart. An error is set here only when none has been stored
            // yet.
            if (cts.IsCancellationRequested && update.Device.OperationError == null)
            {
                GetLogger(update.Device).Log(update.Device, "Dmcc firmware update cancelled after while");
                update.Device.OperationError = new OperationCanceledException(Resource.FirmwareUpdateService_DoUpdate_Cancelled);
            }

            // The returned model is a copy; DoUpdate ignores it and reads model.Device instead.
            return new FirmwareUpdateModel(update);
        }

        /// <summary>
        /// Runs a standard update: reads the device, may take it offline, checks permission and
        /// file compatibility, backs up, downloads, waits for reboot, restores and may set it back
        /// online. Errors raised in these steps end up in Device.OperationError, and the backup
        /// folder is deleted unless a failure sets keepBackup.
        /// </summary>
        protected async Task<FirmwareUpdateModel> StdDownloadFirmware(IProgress<DeviceModel> progress, CancellationToken cts, NetworkCredential userCredentials, bool ignoreErrors, bool toggleOffline, FirmwareUpdateModel model)
        {
            // Set to true when the update or the restore fails, so the backup folder is not
            // deleted at the end.
            bool keepBackup = false;

            try
            {
                 GetLogger(model.Device).Log(model.Device, "Start update {0} from {1} to {2}", model.Device.HostName, model.Device.Version, model.SelectedFirmwareFile.Version);
                 GetLogger(model.Device).Log(model.Device, "Update file {0}", model.SelectedFirmwareFile.Path);
                
                GetLogger(model.Device).Log(model.Device,"Update starting with following arguments Username:{0} IgnoreErrors: {1} ToggleOffline {2} Restore {3}",
                    userCredentials.UserName, ignoreErrors, toggleOffline, model.BackupRestore != null);
                
                // CurrentState and OperationAuthorized are checked right after this read. The last
                // two flags pass IgnoreConnectedUsers and AllowStateChange.
                await ReadInfo(model.Device, progress, cts, userCredentials, true, model.Device.IgnoreConnectedUsers, model.Device.AllowStateChange); 
                    
                // A read error returns early with UpgradeSupported set to true, unlike the
                // NotSupportedException path below, which sets it to false.
                if (model.Device.OperationError != null)
                {
                    model.Device.UpgradeSupported = true;
                    return new FirmwareUpdateModel(model);
                }

                // A running device is either taken offline or the update aborts, depending on
                // toggleOffline, which DoUpdate passes as AllowStateChange.
                if (model.Device.CurrentState == DeviceModel.State.Run)
                {
                    if (toggleOffline)
                    {
                        GetLogger(model.Device).Log(model.Device, "Online, toggling offline for update");
                        // Progress stays at 0 while going offline. SetOnlineState gives up
                        // silently after three tries, so the update goes on even if the state did
                        // not change.
                        SetOnlineState(model, progress, 0, cts, false, userCredentials.UserName, userCredentials.Password);
                        // SetOnlineState does not change CurrentState, so this records Run. The
                        // end of the method uses it to decide whether to go back online.
                        model.Device.ReturnToState = model.Device.CurrentState;
                    }
                    else
                    {
                        GetLogger(model.Device).Log(model.Device, "Online aborting update");
                        throw new SdkException(0, Resource.FirmwareUpdateService_UpdateFirmware_Sensor_is_online_);
                    }
                }

                // Thrown here and caught by the outer general catch, which stores it in
                // OperationError.
                if (!model.Device.OperationAuthorized)
                {
                    throw new SdkException(0, Resource.FirmwareUpdateService_UpdateFirmware_No_permission_to_update_the_fimrware_);
                }

                // check to see if the firmware supports the type of update we are trying to perform
                IsUpgradeSupported(model);

                // Errors from here on are caught by this try rather than the typed outer catches,
                // so a NotSupportedException raised here does not clear UpgradeSupported.
                try
                {
                    // Backup Restore
                    bool restoreSystem = model.BackupRestore != null && model.BackupRestore.SelectedBackupFile != null && string.IsNullOrEmpty(model.BackupRestore.SelectedBackupFile.Path);
                    // restoreSystem needs a selected backup file whose Path is still empty. Before
                    // DoBackup runs, that Path gets a new backup folder under the factory's backup
                    // folder, named from the host name.
                    if (restoreSystem)
                    {
                        if (string.IsNullOrEmpty(model.BackupRestore.SelectedBackupFile.Path))
                        {
                            model.BackupRestore.SelectedBackupFile.Path = GetNewBackupDir(model.Device.HostName, mFactory.BackupFolder);
                        }
                        DoBackup(model.BackupRestore, progress, cts, userCredentials);
                    }
                    else
                    {
                        GetLogger(model.Device).Log(model.Device, "No BackupRestore - BackupRestore/Restore disabled");
                    }

                    GetLogger(model.Device).Log(model.Device, "BackupRestore complete, starting update");
                    // StartNew runs the synchronous DoUpdate overload on the limited scheduler.
                    // Awaiting it waits for the native download to finish, so no more devices
                    // download at once than the scheduler's width.
                    await _taskFactory.StartNew(() => DoUpdate(model, cts, progress, userCredentials));
                    // A failed download marks the backup folder to be kept.
                    keepBackup = model.Device.OperationError != null;
                    // wait for reboot and restore
                    if (model.Device.OperationError == null && restoreSystem)
                    {
                        GetLogger(model.Device).Log(model.Device, "Update complete, starting restore, waiting for reboot");

                        if (!cts.IsCancellationRequested && model.Device.OperationError == null)
                        {
                            // The restore needs the rebooted device, so the reboot wait comes
                            // first.
                            await WaitForReboot(model.Device, progress, cts);
                            if (!cts.IsCancellationRequested)
                            {
                                // The restore uses the default user name and an empty password,
                                // not the caller's credentials.
                                await DoRestore(model.BackupRestore, progress, cts, new NetworkCredential(DefaultUserName, ""), true);

                                // After a restore, the backup is kept only if the restore itself
                                // failed.
                                keepBackup = model.Device.OperationError != null;

                                // The restore may cause another reboot, which is awaited before
                                // the state handling below.
                                if (model.Device.Rebooting)
                                {
                                    await WaitForReboot(model.Device, progress, cts);
                                }
                            }
                            else
                            {
                                model.Device.OperationError = new SdkException(0, Resource.FirmwareUpdateService_DoUpdate_Cancelled);
                                GetLogger(model.Device).Log(model.Device, "Restore was cancelled by the user");
                            }
                        }
                        else
                        {
                            // Reached only on cancellation, because the enclosing check already
                            // requires no error. The backup is kept because nothing was restored.
                            keepBackup = true;
                            GetLogger(model.Device).Log(model.Device, model.Device.OperationError == null ? "Restore was cancelled by the user" : "Firmware update error occurred restore aborted");
                        }
                    }
                    else
                    {
                        GetLogger(model.Device).Log(model.Device, "No Restore - BackupRestore/Restore disabled");
                        // Even without a restore, a reboot started by the download is awaited
                        // before the state handling.
                        if (model.Device.Rebooting)
                        {
                            GetLogger(model.Device).Log(model.Device, "No Restore - BackupRestore/Restore disabled, waiting for reboot");
                            await WaitForReboot(model.Device, progress, cts);
                        }
                    }
                    // A device taken offline above has ReturnToState Run. It goes back online only
                    // when a restore ran without error; otherwise the model reports it as offline.
                    if (model.Device.ReturnToState == DeviceModel.State.Run)
                    {
                        if (model.Device.OperationError == null && restoreSystem)
                        {
                            GetLogger(model.Device).Log(model.Device, "Sensor was online, restoring to online state");
                            // Progress stays at 100 while going online. The model's state is then
                            // set directly, since SetOnlineState does not update it.
                            SetOnlineState(model, progress, 100, cts, true, userCredentials.UserName, userCredentials.Password);
                            model.Device.CurrentState = DeviceModel.State.Run;
                            model.Device.CurrentStateString = Properties.Resources.Online;
                        }
                        else
                        {
                            model.Device.CurrentState = DeviceModel.State.Program;
                            model.Device.CurrentStateString = Properties.Resources.Offline;
                            GetLogger(model.Device).Log(model.Device, "Sensor was online, but wasn't restored because " + (model.Device.OperationError != null ? "there was an error" : "the option to restore wasn't chosen"));
                        }
                    }

                }
                catch (Exception e)
                {
                    // Each handler checks GetLogger for null before logging.
                    if (GetLogger(model.Device) != null) GetLogger(model.Device).Log(model.Device, "Failure during update" + e);
                    model.Device.OperationError = e;
                }
            }
            catch (CogNamerCommandFailedException e)
            {
                if (GetLogger(model.Device) != null) { GetLogger(model.Device).Log(model.Device, e.Message); }
                model.Device.OperationError = e;
            }
            catch (NotSupportedException e)
            {
                // Failures from IsUpgradeSupported land here and mark the device as not
                // upgradable.
                if (GetLogger(model.Device) != null) { GetLogger(model.Device).Log(model.Device, "Not Supported Exception " + e); }
                model.Device.OperationError = e;
                model.Device.UpgradeSupported = false;
            }
            catch (Exception e)
            {
                if (GetLogger(model.Device) != null) { GetLogger(model.Device).Log(model.Device, "General error " + e); }
                model.Device.OperationError = e;
            }

            // Cleanup runs after every outcome above, and errors while deleting are ignored.
            try
            {
                // The folder is removed with all its contents unless keepBackup was set by a
                // failure or a cancelled restore.
                if (!keepBackup && model.BackupRestore != null && Directory.Exists(model.BackupRestore.SelectedBackupFile.Path))
                {
                    Directory.Delete(model.BackupRestore.SelectedBackupFile.Path, true);
                }
            }
            catch (Exception)
            {
            }
            return new FirmwareUpdateModel(model);
        }

        /// <summary>
        /// Download image to sensor
        /// </summary>
        protected void DoUpdate(FirmwareUpdateModel model, CancellationToken cts, IProgress<DeviceModel> progress, NetworkCredential userCredentials)
        {
            // Synchronous: UpdateSensor blocks until the native download ends and reports through
            // the callbacks below.
            ReportProgress(model.Device, progress, Resource.FirmwareUpdateService_DoUpdate_Starting_firmware_update, 0, true);
            // Cancels the simulated progress ticker started by the phase callback. It is replaced
            // each time a new timed phase begins.
            CancellationTokenSource endProgress = null;
            byte[] ip;
            // The device address is converted into a byte array for the native helper.
            ToByteArray(model.Device.IPAddress.ToString(), out ip);
            Exception exception = null;
            // Holds the last status from the phase callback, so an error can name the phase it
            // happened in. Each real percent report clears it.
            string progressState = null;

            try
            {
                // Passes the file's version, the device's UpdType and its telnet port. The three
                // callbacks handle timed phases, direct percent reports and log lines.
                FirmwareUpdateHelper.UpdateSensor(ip, model.SelectedFirmwareFile.Path, userCredentials.UserName,
                    userCredentials.Password, model.SelectedFirmwareFile.Version, model.Device.UpdType,
                    model.Device.TelnetPort,
                    (endPercent, taskSeconds, status) =>
                        {
                            // A new timed phase stops the previous ticker before starting its own.
                            if (endProgress != null)
                            {
                                endProgress.Cancel();
                            }
                            endProgress = new CancellationTokenSource();
                            if (!cts.IsCancellationRequested)
                            {
                                model.Device.OperationStatus = GetProgressString(status);
                                // Starts a fire-and-forget ticker that adds one percent per tick,
                                // for endPercent ticks spread over taskSeconds. With taskSeconds
                                // 30 and endPercent 10 it ticks every 3 seconds and raises
                                // progress by 10 points.
                                DelayWithProgresss(TimeSpan.FromSeconds(taskSeconds / (double)endPercent), endPercent, model.Device, progress, endProgress.Token);
                            }
                            progressState = status; // cache error info
                            // Hands the cancellation flag back to UpdateSensor; the percent
                            // callback below does the same.
                            return cts.IsCancellationRequested;
                        },
                    (percent, status) =>
                        {
                            // A real percent report stops any running ticker, so the two do not
                            // both move the progress value.
                            if (endProgress != null)
                            {
                                endProgress.Cancel();
                                endProgress = null;
                            }
                            // Prior to R4 back to back periodic downloads would step on each other, this is no 
                            // longer the case it is always safe to report progress
                            progressState = null; // clear the cache
                            // The percent is truncated to an int when stored.
                            model.Device.OperationProgress = (int)percent;
                            ReportProgress(model.Device, progress, GetProgressString(status), (int)percent, false);

                            return cts.IsCancellationRequested;
                        },
                    logMsg =>
                    {
                        // Log lines from the native helper go to this device's logger.
                        GetLogger(model.Device).LogFromFirmwareUpdate(model.Device, logMsg);
                    }
                    );
                    // Set only when UpdateSensor returns normally; StdDownloadFirmware waits for a
                    // reboot based on this flag.
                    model.Device.Rebooting = true;
            }
            catch (Exception e)
            {
                // Stops the ticker, so it does not keep raising progress after a failure.
                if (endProgress != null)
                {
                    endProgress.Cancel();
                }
                exception = e;
            }

            // Progress is forced to 100 and Updating is cleared on every outcome, so the final
            // report marks the operation finished.
            model.Device.OperationProgress = 100;
            model.Device.Updating = false;
            var sdkException = exception as SdkException;
            var cancelException = exception as OperationCanceledException;
            // For an SdkException the status shows an error, and the message names the phase when
            // one is cached. For a cancellation only the status changes and OperationError is left
            // as it was. Any other exception is stored as a general error.
            if (sdkException != null)
            {
                model.Device.OperationStatus = Resource.FirmwareUpdateService_DoUpdate_Error_during_update;

                // include the state machine state  in the error message
                if (!string.IsNullOrEmpty(progressState))
                {
                    // Keeps the original error code; the message comes from CreateErrorString.
                    exception = new SdkException(sdkException.ErrorCode, CreateErrorString(sdkException, progressState));
                }

                model.Device.OperationError = exception;
            }
            else if (cancelException != null)
            {
                model.Device.OperationStatus = Resource.FirmwareUpdateService_DoUpdate_Cancelled;
            }
            else if (exception != null)
            {
                model.Device.OperationStatus = Resource.FirmwareUpdateService_DoUpdate_General_Error;
                model.Device.OperationError = exception;
            }
            else
            {
                model.Device.OperationStatus = Resource.FirmwareUpdateService_DoUpdate_Firwmare_update_complete;
            }

            if (model.Device.OperationError != null)
            {
                GetLogger(model.Device).Log(model.Device, "Firmware update error--------------------");
                GetLogger(model.Device).Log(model.Device, model.Device.OperationError.ToString());
            }

            ReportProgress(model.Device, progress, model.Device.OperationStatus, model.Device.OperationProgress, true);
        }

        /// <summary>
        /// Returns a prepared temporary copy of a package file, cached by its original path.
        /// Preparation runs outside the lock, so two callers may prepare the same file; the second
        /// to finish discards its copy and returns the cached one. If preparation reports failure,
        /// the original path is returned.
        /// </summary>
        private async Task<string> GetDownloadPackage(string path, CancellationToken cts)
        {
            lock (mPackageFiles)
            {
                if (mPackageFiles.ContainsKey(path))
                {
                    return mPackageFiles[path];
                }
            }
            // GetTempFileName creates an empty temp file, which the finally block deletes if
            // preparation does not succeed.
            var tempPath = Path.GetTempFileName();
            var prepared = false;
            try
            {
                // An exception here still runs the finally cleanup, then propagates to the caller.
                prepared = await Package.PrepareForDownload(path, tempPath, GetLogger(null), false, cts);
            }
            finally
            {
                if (!prepared)
                {
                    try
                    {
                        File.Delete(tempPath);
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
                    // Checked again under the lock because another caller may have cached this
                    // path while preparation ran unlocked.
                    if (mPackageFiles.ContainsKey(path))
                    {
                        GetLogger(null).Log(null, "Package file was created but one already existed");
                        try
                        {
                            File.Delete(tempPath);
                        }
                        catch (Exception e)
                        {
                            GetLogger(null).Log(null, "Failure to clear up package file: " + e);
                        }
                        return mPackageFiles[path];
                    }

                    mPackageFiles.Add(path, tempPath);
                }
                        
                return tempPath;
            }
            // When preparation reports failure, callers get the original file path.
            return path;
        }

        /// <summary>
        /// Sets the online state.
        /// </summary>
        /// <param name="update">The update.</param>
        /// <param name="progress">The progress to set on error.</param>
        /// <param name="currentProgressPercent">The current progress percent.</param>
        /// <param name="cts">The cancellation token.</param>
        /// <param name="online">If set to <c>true</c> set online.</param>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        private void SetOnlineState(FirmwareUpdateModel update, IProgress<DeviceModel> progress, int currentProgressPercent, CancellationToken cts, bool online, string username, string password)
        {
            // Makes up to three attempts and stops early on cancellation. After each failure it
            // waits up to one second, or less if the token is cancelled. After three failures it
            // gives up and leaves no error on the model.
            for (var i = 0; i < 3 && !cts.IsCancellationRequested; i++)
            {
                try
                {
                    // Each attempt opens a new native connection, disposed at the end of that try.
                    using (var native = new NativeModeClient(update.Device.GetEncoding()))
                    {
                        ReportProgress(update.Device, progress, Resource.FirmwareUpdateService_SetOnlineState_Changing_online_state, currentProgressPercent, true);
                        native.Connect(update.Device.IPAddress, username, password, update.Device.TelnetPort);
                        native.SetNativeOnline(online);
                        ReportProgress(update.Device, progress, Resource.FirmwareUpdateService_SetOnlineState_Changing_online_state, currentProgressPercent, true);
                    }
                }
                catch (Exception)
                {
                    cts.WaitHandle.WaitOne(1000);
                    continue;
                }
                // Reached only after the online state call succeeds.
                break;
            }
        }

        /// <summary>
        /// Read the filename to determine the version and that its an upd
        /// </summary>
        /// <param name="file">The file to check</param>
        /// <returns>The version for the sensor</returns>
        private async Task<FirmwareFileModel> ParseUPDFile(string file, CancellationToken cancel)
        {
            // These stay zero when no $info line has a '(' to parse, so the Version set at the end
            // reads 0.0.0.0.
            var major = 0;
            var minor = 0;
            var release = 0;
            var build = 0;

            // The check is case-sensitive. GetAllFirmwareFiles catches the thrown
            // ArgumentException, logs it and records no file.
            if (!file.EndsWith(".upd"))
            {
                throw new ArgumentException("Wrong file extension: needs to be .upd");
            }

            var ffFile = new FirmwareFileModel();
            ffFile.Path = file;
           
            // Read line by line, with cancellation checked before each line is handled.
            using (var sr = File.OpenText(file))
            {
            
                string line;
                while ((line = await sr.ReadLineAsync()) != null)
                {
                    cancel.ThrowIfCancellationRequested();
                    if (line.StartsWith("$info"))
                    {
                        // Drops the five characters of "$info" and the one after them.
                        line = line.Substring(6); // skip to the Name and version after the $info
                        ffFile.Name = line.Replace("In-Sight (v", string.Empty).Replace(") Update via Ethernet", string.Empty);
                        // parse version string
                        var start = line.IndexOf('(');
                        // For a line such as "In-Sight (v4.5.0 (123)) Update via Ethernet", start
                        // is the first '(' and end is 7, the offset of the first space after it.
                        // VersionString becomes "4.5.0 ", which int.Parse accepts despite the
                        // trailing space, giving major 4, minor 5 and release 0.
                        if (start != -1)
                        {
                            var end = line.Substring(start).IndexOf(' ');
                            if (end != -1)
                            {
                                var longstyle = ffFile.VersionString = line.Substring(start + 2, end - 1);
                                // Major
                                var str = longstyle.Split('.');
                                major = int.Parse(str[0]);
                                minor = int.Parse(str[1]);
                                release = int.Parse(str[2]);
                            }
                            // The second number is the build number
                            var buildStart = line.IndexOf('(', start + 1);
                            // In the same example, buildStart is the second '(' and buildEnd the
                            // ')' after it, so build is 123.
                            var buildEnd = buildStart != -1 ? line.IndexOf(')', buildStart) : -1;
                            if (buildStart != -1 && buildEnd != -1)
                            {
                                var buildStr = line.Substring(buildStart + 1, buildEnd - buildStart - 1);
                                build = int.Parse(buildStr);
                            }
                            // Version takes the build as its third part and the release as its
                            // fourth, so the example becomes 4.5.123.0.
                            ffFile.Version = new Version(major, minor, build, release);
                        }
                    }
                    else if (line.StartsWith("$system"))
                    {
                        // Json shows that this is an array  of all the hw types that this will run on
                        line = line.Substring(7); // skip past the text

                        // The hardware types are '/'-separated unsigned numbers after "$system".
                        // Any entry that is not a number throws, and the caller drops the whole
                        // file.
                        ffFile.SupportedTypes = line.Split('/').Select(s => uint.Parse(s.Trim())).ToList();
                    }
                }
            }
          
            // Set again after reading, so the model has a Version even when no $info line supplied
            // one.
            ffFile.Version = new Version(major, minor, build, release);
            return ffFile;
        }

        /// <summary>
        /// Prepares the package, cached for later DMCC writes, and reads its header from the
        /// prepared copy, while the model keeps the original path. Any failure or a null header
        /// gives null, which GetAllFirmwareFiles skips.
        /// </summary>
        private async Task<FirmwareFileModel> ParsePackageFile(string filename, CancellationToken cancel, Logger logger)
        {
            try
            {
                var packagefile = await GetDownloadPackage(filename, cancel);
                var info = FirmwareUpdateHelper.ReadPackageHeader(packagefile);
                if (info != null)
                {
                    // Name Version Description SupportedTypes
                    // "Cognex In-Sight Software" "v4.5.0 build 19867" "Cognex In-Sight Software v4.5.0 build 19867" [Type 1 Version 1.2, Type 73 Version 1.1]
                    return new FirmwareFileModel
                    {
                        IsPackageFile = true,
                        Path = filename,
                        Name = info.Description.Replace("Cognex In-Sight Software v", string.Empty).Replace("build ", string.Empty),
                        SupportedTypes = info.SupportedProducts.Select(prodId => prodId.All).ToList(),
                        Version = info.Version,
                        VersionString = info.Version.ToString(),
                        Description = info.Description
                    };
                }
            }
            catch (SdkException exception)
            {
                // An SdkException logs only its message, while any other exception is logged in
                // full.
                logger.Log(null, string.Format("Failed to read file {0} Error: {1}", filename, exception.Message));
            }
            catch (Exception e)
            {
                logger.Log(null, string.Format("Exception reading file {0}\n", filename) + e);
            }
            return null;
        }

        /// <summary>
        /// After each delay it adds one to OperationProgress and reports it. Cancelling the token
        /// ends it, either through the loop check or because Task.Delay throws a cancellation that
        /// ends the method's task.
        /// </summary>
        private async Task DelayWithProgresss(TimeSpan tickTime, int totalTicks, DeviceModel state, IProgress<DeviceModel> progress, CancellationToken cancelToken)
        {
            for (var i = 0; i < totalTicks && !cancelToken.IsCancellationRequested; i++)
            {
                await Task.Delay(tickTime, cancelToken);
                ReportProgress(state, progress, state.OperationStatus, ++state.OperationProgress, false);
            }
        }

        /// <summary>
        /// Maps the native helper's phase names to display strings. The start and end of a phase
        /// get separate texts, and any unknown name falls back to a generic in-progress text.
        /// </summary>
        private string GetProgressString(string fromNative)
        {             
            switch (fromNative)
            {
                case "BinDownloadStart":
                    return Resource.FirmwareUpdateService_GetProgressString_Start_bin_file_update;

                case "BinDownloadEnd":
                    return Resource.FirmwareUpdateService_GetProgressString_Completed_bin_file_update;

                case "At70PackageStart":
                case "CoffDownloadStart":
                    return Resource.FirmwareUpdateService_GetProgressString_Start_primary_firmware_file_update;

                case "At70PackageEnd":
                case "CoffDownloadEnd":
                    return Resource.FirmwareUpdateService_GetProgressString_Completed_primary_firmware_file_update;

                case "DwarfDownloadStart":
                    return Resource.FirmwareUpdateService_GetProgressString_Start_support_file_update;

                case "DwarfDownloadEnd":
                    return Resource.FirmwareUpdateService_GetProgressString_Completed_support_file_update;

                case "DDelEnd":
                    return Resource.FirmwareUpdateService_GetProgressString_File_processing_complete;

                case "InfoEnd":
                    return Resource.FirmwareUpdateService_GetProgressString_Confirm_complete;

                case "IoBinDownloadStart":
                    return Resource.FirmwareUpdateService_GetProgressString_Start_I_O_support_file_update;

                case "IoBinDownloadEnd":
                    return Resource.FirmwareUpdateService_GetProgressString_Completed_I_O_support_file_update;

                case "phLoaderStart":
                    return Resource.FirmwareUpdateService_GetProgressString_Writing_to_flash;

                case "phLoaderEnd":
                    return Resource.FirmwareUpdateService_GetProgressString_Completed_flash_write;

                case "CleanStart":
                    return Resource.FirmwareUpdateService_GetProgressString_Preparing_for_update;

                case "CleanEnd":
                    return Resource.FirmwareUpdateService_GetProgressString_Completed_preperations;

                case "ValidationEnd":
                    return Resource.FirmwareUpdateService_GetProgressString_Pre_update_checks_complete;

                case "Reboot":
                    return Resource.FirmwareUpdateService_GetProgressString_Firmware_download_complete__rebooting_sensor;

                default:
                    return Resource.FirmwareUpdateService_GetProgressString_Firmware_Update_Underway;
            }
        }

        /// <summary>
        /// Only start phases have texts. For example, "phLoaderStart" wraps the message as a
        /// flash-write error, while any other state, end phases included, returns ex.Message
        /// unchanged.
        /// </summary>
        private string CreateErrorString(SdkException ex, string progressStateFromNative)
        {
            switch (progressStateFromNative)
            {
                case "BinDownloadStart":
                    return string.Format(Resource.FirmwareUpdateService_CreateErrorString_The_following_error_occurred_while_downloading_a_bin_file___0__, ex.Message);

                case "At70PackageStart":
                case "CoffDownloadStart":
                    return string.Format(Resource.FirmwareUpdateService_CreateErrorString_The_following_error_occurred_while_downloading_the_primary_firmware_file___0__, ex.Message);

                case "DwarfDownloadStart":
                    return string.Format(Resource.FirmwareUpdateService_CreateErrorString_The_following_error_occurred_while_downloading_a_support_file___0__, ex.Message);

                case "IoBinDownloadStart":
                    return string.Format(Resource.FirmwareUpdateService_CreateErrorString_The_following_error_occurred_while_downloading_an_I_O_support_file___0__, ex.Message);

                case "phLoaderStart":
                    return string.Format(Resource.FirmwareUpdateService_CreateErrorString_The_following_error_occurred_during_the_flash_write___0__, ex.Message);

                case "CleanStart":
                    return string.Format(Resource.FirmwareUpdateService_CreateErrorString_The_following_error_occurred_preparing_for_the_update___0__, ex.Message);

                default:
                    return ex.Message;
            }
        }
        #endregion

        /// <summary>
        /// It throws if the sensor operation isn't supported
        /// </summary>
        /// <param name="update">The update request.</param>
        /// <exception cref="System.NotSupportedException">When a specific update action isn't supported in the context of a device type and firmware.</exception>
        protected void IsUpgradeSupported(FirmwareUpdateModel update)
        {
            // With the override set, every check below is skipped.
            if (Factory.OverrideVerificationChecks) return;
            // The checks run in order, and the first one that fails throws NotSupportedException,
            // which StdDownloadFirmware turns into an OperationError with UpgradeSupported set to
            // false.
            if (!ItIsSupported(update.SelectedFirmwareFile, update.Device))
            {
                GetLogger(update.Device).Log(update.Device, "This hardware type is not supported");
                throw new NotSupportedException(Resource.FirmwareUpdateService_IsUpgradeSupported_Selected_firmware_file_is_invalid_);                
            }

            // The file name must equal the name the sensor reported, ignoring case; the directory
            // part is not compared.
            if (string.Compare(Path.GetFileName(update.SelectedFirmwareFile.Path), update.Device.UpgradeFileFromSensor, true) != 0)
            {
                GetLogger(update.Device).Log(update.Device, "The upgrade file selected {0} doesn't match the name returned by the camera {1}", Path.GetFileName(update.SelectedFirmwareFile.Path), update.Device.UpgradeFileFromSensor);
                throw new NotSupportedException(Resource.FirmwareUpdateService_IsUpgradeSupported_Selected_firmware_file_doesn_t_match_upgrade_file_from_the_In_Sight_sensor_);
            }
            // This test is strict: a version that CompareVersions ranks equal to the device
            // minimum is rejected here, while the fail-safe filter in GetDeviceFirmware accepts
            // it.
            if (CompareVersions(update.SelectedFirmwareFile.Version, update.Device.MinVersion) <= 0)
            {
                GetLogger(update.Device).Log(update.Device, "The selected version is {0} which is less than the min version {1}", update.SelectedFirmwareFile.Version, update.Device.MinVersion);
                throw new NotSupportedException(Resource.FirmwareUpdateService_IsUpgradeSupported_Selected_firmware_file_is_not_supported_on_this_In_Sight_sensor_);
            }
        }

        /// <summary>
        /// Needs both a hardware type the native helper can update and the device's UpdType listed
        /// in the file's SupportedTypes.
        /// </summary>
        private bool ItIsSupported(FirmwareFileModel file, DeviceModel upgrade)
        {
            return FirmwareUpdateHelper.UpdateSupported(upgrade.HwType) && file.SupportedTypes.Contains(upgrade.UpdType);
        }

        /// <summary>
        /// Every caller reads the same static bound; no instance has its own limit.
        /// </summary>
        private static Version GetMaxAllowedVersion()
        {
            return sMaxVersion;
        }
    }
}
