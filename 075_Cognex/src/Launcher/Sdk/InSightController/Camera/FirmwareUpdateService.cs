/*
 * Reads firmware package manifests, queries cameras for their current state, matches each camera
 * to the newest compatible package and runs the update by forcing the camera into failsafe,
 * writing the firmware over a DMCC connection and restarting it. The expected order is
 * GetAllFirmwareFiles, then GetDeviceFirmware to fill AvailableFirmwareFiles and
 * SelectedFirmwareFile, then UpdateFirmware. Every method returns one task per input item, so
 * callers can track devices individually. Prepared package files are cached in mPackageFiles,
 * shared by concurrent updates, and deleted on dispose. Updates run through a scheduler that caps
 * how many run at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Cognex.Launcher.Sdk.Internal;
using System.Threading;
using System.Threading.Tasks;
using Cognex.InSight.FirmwareUpdate;
using System.Collections.Concurrent;
using Cognex.Launcher.Sdk.InSight.Internal;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
namespace Cognex.Launcher.Sdk.InSightController.Camera
{
	class FirmwareUpdateService : NetworkService, IFirmwareUpdateService
	{
		/// <summary>
		/// Maps a selected package's source path to the temporary file prepared from it, so cameras
		/// updated with the same package reuse one prepared file. Every access locks on this
		/// dictionary itself.
		/// </summary>
		private readonly Dictionary<String, String> mPackageFiles = new Dictionary<String, String>();
		private static readonly System.Version sMaxVersion;
		private static readonly System.Version sMinVersion;
		/// <summary>
		/// Enumerated values of the InSightHardwareTypes that we need
		/// </summary>
		enum InSightHardwareTypesThatWeNeed : uint
		{
			//QVGA Architecture
			IN5600_C6455_1_GHZ = 61, //InSight5600, C6455, 133Hz, QVGA
			IN5603_C6455_1_GHZ = 68, //InSight5603, C6455, 1000MHz, QVGA
			IN5613_C6455_1_GHZ = 72, //InSight5613, C6455, 1000MHz, QVGA 
			IN5610_C6455_1_GHZ = 73, //InSight5610, C6455, 1000MHz, QVGA
			IN5604_C6455_1_GHZ = 88, //InSight5604, C6455, 1000MHz, QVGA
			IN5614_C6455_1_GHZ = 98, //InSight5614, C6455, 1000MHz, QVGA
			//VGA Architecture
			INSERIES7_DM6435 = 134 //Any of InSight 7000 series, TMS320DM6446 (pre-production silicon), 648MHz, VGA
		}
		/// <summary>
		/// Builds the version bounds once per type: the maximum takes the assembly's major and
		/// minor with build and revision at int.MaxValue, so assembly 6.2.x gives
		/// 6.2.MaxValue.MaxValue; the minimum is fixed at 4.3.0.0.
		/// </summary>
		static FirmwareUpdateService()
		{
			var assemblyVer = System.Reflection.Assembly.GetAssembly(typeof(FirmwareUpdateService)).GetName().Version;
			sMaxVersion = new System.Version(assemblyVer.Major, assemblyVer.Minor, int.MaxValue, int.MaxValue);
			sMinVersion = new System.Version(4, 3, 0, 0);
		}
		public FirmwareUpdateService(Factory factory)
			: base(factory)
		{
			var maxConcurency = FirmwareUpdateHelper.MaxNumberOfConcurrentUpdates();
			// The override wins only when it is non-zero and differs from the helper's value. If
			// the helper returns 4, an override of 0 or 4 gives 4 and an override of 2 gives 2.
			var scheduler = new LimitedConcurrencyLevelTaskScheduler((Factory.OverriddenNumberOfConcurrentUpdates != 0) && (Factory.OverriddenNumberOfConcurrentUpdates != maxConcurency) ? Factory.OverriddenNumberOfConcurrentUpdates : maxConcurency);
			_taskFactory = new TaskFactory(scheduler);
		}
		/// <summary>
		/// Temporary package files are deleted only on an explicit dispose. Each delete failure is
		/// swallowed so one locked file does not stop the rest from being removed.
		/// </summary>
		protected override void Disposing(bool dispose)
		{
			if (dispose)
			{
				lock (mPackageFiles)
				{
					foreach (var package in mPackageFiles)
					{
						try
						{
							File.Delete(package.Value);
						}
						catch (Exception)
						{
						}
					}
				}
			}
			base.Disposing(dispose);
		}
		public IEnumerable<Task<PackageFileInfoModel>> ReadPackageFileVerInfo(IEnumerable<string> files, IProgress<double> progress, CancellationToken cancel)
		{
			// Select is lazy, so no task starts until the caller enumerates the result, and
			// enumerating it twice reads every manifest again. A file whose manifest comes back
			// null yields an entry marked Valid = false instead of a fault.
			return files.Select(file => Task.Run(async () =>
			{
				var manifest = await Package.ReadManifest(file, GetLogger(null), cancel);
				if (manifest != null)
				{
					// Name falls back to the description when the manifest has no version string.
					return new PackageFileInfoModel { Path = file, Name = !string.IsNullOrEmpty(manifest.VersionString) ? manifest.VersionString : manifest.Description, Valid = true, Version = manifest.Version, SupportedUpdateTypes = manifest.SupportedProducts.Select(id => id.All).ToList(), Description = manifest.Description, VersionString = manifest.VersionString };
				}
				return new PackageFileInfoModel { Path = file, Valid = false };
			}));
		}
		public IEnumerable<Task<DeviceModel>> ReadSensor(IEnumerable<String> sensorsAddress, String username, String password, IProgress<DeviceModel> progress, CancellationToken cancel)
		{
			return sensorsAddress.Select(sensor => Task.Run(async () =>
			{
				// IPAddress.Parse throws FormatException on a malformed address, which the
				// SdkException handler below does not catch, so that task faults.
				var update = new FirmwareUpdateModel { Device = new DeviceModel { IPAddress = (IPAddress.Parse(sensor)) } };
				try
				{
					await ReadInfo(update.Device, progress, cancel);
				}
				catch (SdkException e)
				{
					// A credential failure reported as the inner exception gets an
					// authentication-specific message. Any other SDK failure is wrapped with the
					// original as its inner exception. The device is still returned in both cases.
					if (e.InnerException is System.Security.Authentication.InvalidCredentialException)
					{
						update.Device.OperationError = new System.Security.Authentication.AuthenticationException(Properties.Resource.FirmwareUpdateService_GetDeviceFirmware_Unabled_to_connect_to_determine_the_upgrade_type_because_of_invalid_user_credentials_);
					}
					else
					{
						update.Device.OperationError = new Exception(Properties.Resource.FirmwareUpdateService_GetDeviceFirmware_Unabled_to_connect_to_determine_the_upgrade_type_, e);
					}
				}
				return update.Device;
			}, cancel));
		}
		/// <summary>
		/// Reports that this service supports no backup, needs no restore and allows no state
		/// switching; a new object is built on every read.
		/// </summary>
		public FirmwareUpdateCapablities Capablities
		{
			get
			{
				return new FirmwareUpdateCapablities
				{
					BackupSupported = false,
					RestoreRequired = false,
					StateSwitchAllowed = false
				};
			}
		}
		public Task<List<FirmwareFileModel>> GetAllFirmwareFiles(string directory, IProgress<double> progress, CancellationToken cancel)
		{
			GetLogger(null).Log(null, string.Format("Looking for AA firmware in {0}. ", directory));
			return Task.Run(async () => 
			{
				var cameraFirmware = new List<FirmwareFileModel>();
				// Searches all subdirectories. A missing directory makes GetFiles throw inside
				// Task.Run, so the returned task faults.
				var pkgFiles = Directory.GetFiles(directory, "*.pkg", SearchOption.AllDirectories);
				GetLogger(null).Log(null, string.Format("Found {0} pkg files", pkgFiles.Length));
				var tasks = pkgFiles.Select(file => Task.Run(async () =>
				{
					var manifest = await Package.ReadManifest(file, GetLogger(null), cancel);
					if (manifest != null)
					{
						return new FirmwareFileModel { IsPackageFile = true, Path = file, Name = !string.IsNullOrEmpty(manifest.VersionString) ? manifest.VersionString : manifest.Description, SupportedTypes = manifest.SupportedProducts.Select(prodId => prodId.All).ToList(), Version = manifest.Version, PatchVersion = manifest.PatchVersion, ApploaderVersion = manifest.AppLoadVersion, FailSafeVersion = manifest.FailSafeVersion, Description = manifest.Description, Meta = manifest.Meta, VersionString = manifest.VersionString };
					}
					return null;
				}));
				var allPackages = await Task.WhenAll(tasks);
				// Packages whose manifest could not be read come back as null and are dropped
				// here.
				cameraFirmware.AddRange(allPackages.Where(result => result != null));
				return cameraFirmware;
			});
		}
		public IEnumerable<Task<FirmwareUpdateModel>> GetDeviceFirmware(IEnumerable<DeviceModel> sensors, IProgress<DeviceModel> progress, CancellationToken cts, IEnumerable<FirmwareFileModel> availableFiles, NetworkCredential credentials)
		{
			return sensors.Select(sensor => Task.Run(async () =>
			{
				var update = new FirmwareUpdateModel { Device = new DeviceModel(sensor) };
				try
				{
					// A failed read leaves OperationError set, but filtering below still runs
					// using whatever MinVersion and ProductId the copied device holds.
					await ReadInfo(update.Device, progress, cts);
				}
				catch (SdkException e)
				{
					if (e.InnerException is System.Security.Authentication.InvalidCredentialException)
					{
						update.Device.OperationError = new System.Security.Authentication.AuthenticationException(Properties.Resource.FirmwareUpdateService_GetDeviceFirmware_Unabled_to_connect_to_determine_the_upgrade_type_because_of_invalid_user_credentials_);
					}
					else
					{
						update.Device.OperationError = new Exception(Properties.Resource.FirmwareUpdateService_GetDeviceFirmware_Unabled_to_connect_to_determine_the_upgrade_type_, e);
					}
				}
				// A file qualifies only when it is a package, its version is at least the device's
				// minimum and one of its product ids supports the device's product.
				update.AvailableFirmwareFiles = availableFiles.Where(file => file.IsPackageFile 
					&& CompareVersions(file.Version, update.Device.MinVersion) >= 0
					&& file.SupportedTypes.Any(id => new ProductId(id).IsProductSupported(update.Device.ProductId))).ToList(); 
				// Picks the highest version, seeded with null so an empty list yields null. For
				// 5.1, 5.3 and 5.2 the result is 5.3; on equal versions the earlier file is kept
				// because the comparison is strict.
				update.SelectedFirmwareFile = update.AvailableFirmwareFiles.Aggregate((FirmwareFileModel)null, (agg, next) => agg == null || CompareVersions(next.Version, agg.Version) > 0 ? next : agg);
				return update;
			}, cts));
		}
		public IEnumerable<Task<DeviceModel>> CheckState(IEnumerable<DeviceModel> toUpdate, IProgress<DeviceModel> progress, CancellationToken cancel, NetworkCredential userCredentials)
		{
			// Determine if device is in failsafe mode.
			return toUpdate.Select(readRequest => Task.Run(async () =>
			{
				DeviceModel result = new DeviceModel(readRequest);
				await ReadInfo(result, progress, cancel);
				// A device whose info read failed is returned with OperationAuthorized set and
				// UpgradeSupported left untouched.
				if (result.OperationError != null)
				{
					result.OperationAuthorized = true;
					return result;
				}
				result.UpgradeSupported = true;
				return result;
			}));
		}
		public IEnumerable<Task<FirmwareUpdateModel>> UpdateFirmware(IEnumerable<FirmwareUpdateModel> toUpdate, IProgress<DeviceModel> progress, CancellationToken cancel, NetworkCredential userCredentials, bool ignoreErrors = false)
		{
			// StartNew with an async lambda returns a task of a task. Unwrap makes the returned
			// task finish when the update itself finishes, not when the lambda first yields.
			return toUpdate.Select(request => _taskFactory.StartNew(async () =>
			{
				GetLogger(request.Device).Log(request.Device, "Start update {0} {1} {2} from {3} to {4} using files from {5}, SDK Version {6}", request.Device.HostName, request.Device.IPAddress, request.Device.MacAddress, request.Device.Version, request.SelectedFirmwareFile != null ? (object)request.SelectedFirmwareFile.Version : null, request.SelectedFirmwareFile != null ? Path.GetDirectoryName(request.SelectedFirmwareFile.Path) : null, Assembly.GetExecutingAssembly().GetName().Version);
				GetLogger(request.Device).Log(request.Device, "Update starting with following arguments Username:{0} IgnoreErrors: {1} ToggleOffline {2} Restore {3} Ignore Connected Users {4}", userCredentials.UserName, ignoreErrors, request.Device.AllowStateChange, request.BackupRestore != null, request.Device.IgnoreConnectedUsers);
				if (request.Device == null && request.BackupRestore != null && request.BackupRestore.Device.IsEqual(request.Device))
				{
					request.Device.OperationError = new ArgumentException(Properties.Resource.FirmwareUpdateService_UpdateFirmware_Sensor_to_update_not_properly_configured, Properties.Resource.FirmwareUpdateService_UpdateFirmware_Sensor);
				}
				// Without a selected file there is nothing to write, so the request is returned
				// with a not-supported error and DoUpdate is never called.
				if (request.SelectedFirmwareFile == null)
				{
					request.Device.OperationError = new NotSupportedException(Properties.Resource.FirmwareUpdateService_IsUpgradeSupported_No_firmware_found);
					return request;
				}
				// The selection must be one of the files GetDeviceFirmware found compatible,
				// matched by path.
				if (!request.AvailableFirmwareFiles.Exists(fw => fw.Path == request.SelectedFirmwareFile.Path))
				{
					request.Device.OperationError = new SdkException(SdkResults.Success, Properties.Resource.FirmwareUpdateService_UpdateFirmware_The_firmware_selected_is_not_supported);
					return request;
				}
				try
				{
					// The update works on a copy that has its own logger. On any exception a fresh
					// copy of the original request carries the error, so the caller's request
					// object is not used as the result.
					var requestCopy = new FirmwareUpdateModel(request);
					requestCopy.Device.CreateLogger(mFactory);
					FirmwareUpdateModel ret = await DoUpdate(requestCopy, progress, cancel, userCredentials.UserName, userCredentials.Password, ignoreErrors);
					requestCopy.Device.ClearLogger();
					return ret;
				}
				catch (Exception e)
				{
					var ret = new FirmwareUpdateModel(request);
					ret.Device.OperationError = e;
					return ret;
				}
			}).Unwrap());
		}
		protected async Task<FirmwareUpdateModel> DoUpdate(FirmwareUpdateModel model, IProgress<DeviceModel> progress, CancellationToken cts, String username, String password, bool ignoreErrors = false)
		{
			// An error already on the device, such as one from an earlier info read, stops the
			// update before the camera is contacted.
			if (model.Device.OperationError != null)
			{
				GetLogger(model.Device).Log(model.Device, "Update Argument error for {0} error {1}", model.Device.HostName, model.Device.OperationErrorMessage);
				return new FirmwareUpdateModel(model);
			}
			model.Device.RebootReconnectDelay = 10;
			if (!model.Device.InFailSafeMode)
			{
				// Put camera into failsafe
				try
				{
					// Sends the failsafe command over a WebSocket on port 8083. The socket is
					// disposed as soon as the post completes, before the camera reboots.
					using (Cognex.Remoting.CogSocket.CogSocket cog = new Remoting.CogSocket.CogSocket(string.Format("ws://{0}:{1}", model.Device.IPAddress, 8083), null, this.GetJsonSettings().Settings))
					{
						await cog.Connect();
						await cog.Post("/cam/firmware/forceIntoFailsafe");
					}
					ReportProgress(model.Device, progress, Properties.Resources.CommandSentToForceIntoFailSafe, 5);
					// Give the sensor a second to get a consumable state.
					await Task.Delay(TimeSpan.FromSeconds(1), cts);
				}
				catch (OperationCanceledException)
				{
					model.Device.OperationError = new SdkException(SdkResults.Success, Properties.Resources.UpdateAbortedUserCancelled);
					GetLogger(model.Device).Log(model.Device, model.Device.OperationErrorMessage);
					return new FirmwareUpdateModel(model);
				}
				catch (Exception e)
				{
					GetLogger(model.Device).Log(model.Device, "Failure sending forceIntoFailsafe command.\n" + e.ToString());
					model.Device.OperationError = new SdkException(SdkResults.Success, Properties.Resources.FailureSendingForceIntoFailsafeCommand);
					return new FirmwareUpdateModel(model);
				}
				//Verify that the camera is in failsafe
				model.Device.Rebooting = false;
				// Waits for the camera to reboot into failsafe before its state is read again.
				await WaitForReboot(model.Device, progress, cts);
			}
			else
			{
				GetLogger(model.Device).Log(model.Device, "Already in failsafe");
			}
			model.Device.RebootComplete = null;
			// Re-reads the device to confirm it really entered failsafe; a camera that was already
			// in failsafe is checked the same way.
			await ReadInfo(model.Device, progress, cts);
			if (model.Device.OperationError != null)
			{
				GetLogger(model.Device).Log(model.Device, "Error getting the camera to fail safe, bailing out.");
				return new FirmwareUpdateModel(model);
			}
			if (model.Device.InFailSafeMode)
			{
				//The only possible state at this point is failsafe so everything goes through dmcc
				model.BackupRestore = null;
				// DmccDownloadFirmware records failures on the device rather than throwing them,
				// so the flags are cleared only when no error was set.
				await DmccDownloadFirmware(progress, cts, model);
				if (model.Device.OperationError == null)
				{
					model.Device.InFailSafeMode = false;
					model.Device.Updating = false;
				}
				return new FirmwareUpdateModel(model);
			}
			else
			{
				model.Device.OperationError = new SdkException(SdkResults.Success, Properties.Resources.CameraIsNotInFailSafe);
				GetLogger(model.Device).Log(model.Device, model.Device.OperationErrorMessage);
				return new FirmwareUpdateModel(model);
			}
		}
		private Cognex.Remoting.CogSocket.JsonSerializer GetJsonSettings()
		{
			return new Remoting.CogSocket.JsonSerializer(false);
		}
		protected async Task<FirmwareUpdateModel> DmccDownloadFirmware(IProgress<DeviceModel> progress, CancellationToken cts, FirmwareUpdateModel update)
		{
			int restartCnt = 0;
			GetLogger(update.Device).Log(update.Device, "Start Fail Safe update {0} from {1} to {2}", update.Device.HostName, update.Device.Version, update.SelectedFirmwareFile.Version);
			ReportProgress(update.Device, progress, Properties.Resource.FirmwareUpdateService_DmccDownloadFirmware_Start_fault_vision_system_recovery_, 0);
			// The package is prepared once before the retry loop. An exception here, including a
			// failed preparation, propagates out of this method.
			string filePath = await GetDownloadPackage(update, cts);
			// DMCC can be a slow in failsafe or upgrade situations. Retry until we are cancelled. Unless there is a fatal error.
			while (!cts.IsCancellationRequested)
			{
				bool restart = false;
				try
				{
					using (var dmcc = new DmccSocket(update.Device.Logger))
					{
						var telvarenTask = dmcc.Connect(update.Device);
						// The connect is raced against a five-second delay. If the delay wins, the
						// half-open connection is dropped and the camera is restarted before the
						// next try.
						var t = await Task.WhenAny(telvarenTask, Task.Delay(5000, cts));
						if (t == telvarenTask)
						{
							// Awaiting the completed connect task again surfaces any exception it
							// ended with.
							await telvarenTask;
							// Cancelling mid-write disconnects the socket to break out of the
							// write. The resulting ObjectDisposedException is caught below and
							// reported as a cancellation.
							using (CancellationTokenRegistration cancelRegister = cts.Register(() => { dmcc.Disconnect(); }))
							{
								await dmcc.WriteFirmware(update, filePath, progress, cts);
								GetLogger(update.Device).Log(update.Device, "Firmware written, disconnecting DMCC");
								dmcc.Disconnect();
								GetLogger(update.Device).Log(update.Device, "Restarting");
								// Restarts the camera with the default user name and an empty
								// password so it boots the newly written firmware.
								await CogNamerRestart(update.Device, DefaultUserName, "", progress, cts);
								var statusUpdComplete = Properties.Resources.FirmwareUpdateComplete__2;
								update.Device.OperationStatus = statusUpdComplete;
								update.Device.OperationProgress = 100;
								update.Device.InFailSafeMode = false;
								ReportProgress(update.Device, progress, statusUpdComplete, 100);
								break;
							}
						}
						else
						{
							dmcc.Disconnect();
							restart = true;
						}
					}
				}
				catch (SdkException e)
				{
					update.Device.OperationError = e;
					break;
				}
				catch (OperationCanceledException e)
				{
					GetLogger(update.Device).Log(update.Device, "Dmcc firmware update cancelled");
					update.Device.OperationError = new SdkException(SdkResults.Success, Properties.Resource.FirmwareUpdateService_DoUpdate_Cancelled, e);
					break;
				}
				catch (ObjectDisposedException)
				{
					GetLogger(update.Device).Log(update.Device, "Dmcc firmware update cancelled via dispose");
					update.Device.OperationError = new SdkException(SdkResults.Success, Properties.Resource.FirmwareUpdateService_DoUpdate_Cancelled, new OperationCanceledException());
					break;
				}
				catch (Exception e)
				{
					GetLogger(update.Device).Log(update.Device, "Dmcc Read Exception: {0} ", e.ToString());
					update.Device.OperationError = new SdkException(SdkResults.Success, Properties.Resources.UnableToConnectToFaultedVisionSystem);
					break;
				}
				if (restart)
				{
					// The post-increment allows two restarts. The first timeout sees 0 and
					// restarts, the second sees 1 and restarts, and the third sees 2 and gives up
					// with UpgradeSupported cleared and no OperationError set.
					if (restartCnt++ < 2) //Restart the camera if 5 seconds pass and conection failed or timeout 
					{
						await CogNamerRestart(update.Device, DefaultUserName, "", progress, cts);
					}
					else
					{
						update.Device.UpgradeSupported = false;
						break;
					}
				}
			}
			// Cancellation noticed by the loop condition leaves no error behind, so one is set
			// here to keep a cancelled update from looking successful.
			if (cts.IsCancellationRequested && (update.Device.OperationError == null))
			{
				GetLogger(update.Device).Log(update.Device, "Dmcc firmware update cancelled after while");
				update.Device.OperationError = new SdkException(SdkResults.Success, Properties.Resource.FirmwareUpdateService_DoUpdate_Cancelled, new OperationCanceledException());
			}
			return new FirmwareUpdateModel(update);
		}
		private async Task<string> GetDownloadPackage(FirmwareUpdateModel model, CancellationToken cts)
		{
			//Keep lock on scope for as short time as possible
			lock (mPackageFiles)
			{
				if (mPackageFiles.ContainsKey(model.SelectedFirmwareFile.Path))
				{
					return mPackageFiles[model.SelectedFirmwareFile.Path];
				}
			}
			var tempPath = Path.GetTempFileName();
			try
			{
				// A failed preparation deletes the half-written temporary file and rethrows the
				// original exception to the caller.
				await Package.PrepareForDownload(model.SelectedFirmwareFile.Path, tempPath, GetLogger(model.Device), true, cts);
			}
			catch (Exception)
			{
				try
				{
					File.Delete(tempPath);
				}
				catch (Exception)
				{
				}
				throw;
			}
			//Keep lock on scope for as short time as possible
			lock (mPackageFiles)
			{
				// Two updates using the same package can both reach this point. The one that
				// arrives second discards its own file and returns the path already cached.
				if (mPackageFiles.ContainsKey(model.SelectedFirmwareFile.Path))
				{
					//This can happen and is fine if 2 cameras that are identical are updated
					GetLogger(model.Device).Log(model.Device, "Package file was created but one already existed");
					try
					{
						File.Delete(tempPath);
					}
					catch (Exception e)
					{
						GetLogger(model.Device).Log(model.Device, "Failure to clear up package file: " + e);
					}
					return mPackageFiles[model.SelectedFirmwareFile.Path];
				}
				mPackageFiles.Add(model.SelectedFirmwareFile.Path, tempPath);
			}
			return tempPath;
		}
		/// <summary>
		/// Used only by UpdateFirmware, so only the updates themselves are limited by the
		/// concurrency cap; reads and manifest scans use Task.Run.
		/// </summary>
		private readonly TaskFactory _taskFactory;
	}
}
