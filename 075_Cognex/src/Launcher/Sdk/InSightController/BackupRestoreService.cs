using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Cognex.CogNamer.Client;
using Cognex.Launcher.Sdk.Internal;
using Cognex.Launcher.Sdk.Properties;
using Newtonsoft.Json;
using Resources = Cognex.Launcher.Sdk.Properties.Resources;

namespace Cognex.Launcher.Sdk.InSightController
{
	/// <summary>
	/// This service handles backup and restore.
	///
	/// A backup can be requested only if the system is in a state such as program or edit and nothing else is running at the time.
	/// During the backup a backup/restore state is set so that nothing else can attempt to change state or start an update of restore.
	///  (For example changing jobs or attempting to change device settings would fail during backup and restore.)
	/// </summary>
	internal class BackupRestoreService : NetworkService, IBackupRestoreService
	{
		/// <summary>
		/// Maximum number extension that the backup directory name can have (XXXX.bak is limited to 999)
		/// </summary>
		private const int MAX_BACKUP_DIRECTORY_EXTENSION = 999;

		/// <summary>
		/// When set, the firmware update status messages are used instead of the backup and restore ones.
		/// </summary>
		protected bool _useFirmwareUpdateErrors;

		/// <summary>
		/// The timeouts between the SDK and the service can be changed
		/// Timeout defaults to 120 seconds <seealso cref="DefaultBackupRestoreTimeout"/>
		/// </summary>
		protected TimeSpan BackupRestoreTimeout { get; set; }

		/// <summary>
		/// Default timeout for devices on the local subnet
		/// </summary>
		private static readonly TimeSpan DefaultBackupRestoreTimeout = TimeSpan.FromSeconds(120);

		/// <summary>
		/// Timeout for devices that aren't on the local subnet
		/// </summary>
		private static readonly TimeSpan RemoteBackupRestoreTimeout = TimeSpan.FromSeconds(240);

		#region Constructor

		public BackupRestoreService(Factory factory) : base(factory)
		{
			// Local devices start with 120 seconds. GetTimeout overrides this for remote devices.
			BackupRestoreTimeout = DefaultBackupRestoreTimeout;
		}

		/// <summary>
		/// There are no resources to release
		/// </summary>
		/// <param name="dispose"></param>
		protected override void Disposing(bool dispose)
		{
		}

		#endregion

		#region Interface implementations

		/// <summary>
		/// This will return all of the backup files (.bak) in the requested directory.
		/// It is run in a separate thread, as scanning the files may take awhile.
		/// </summary>
		/// <param name="directory"></param>
		/// <param name="cts"></param>
		/// <returns></returns>
		public Task<List<BackupFileModel>> GetAllBackupFiles(string directory, CancellationToken cts)
		{
			//run file search in a separate task as it often takes awhile
			return Task.Run(() => GetBackupFileModels(directory, cts));
		}

		/// <summary>
		/// Maintenance service will return only the backup and restore state (not the state of the whole device.)
		/// </summary>
		/// <param name="device">The device to check</param>
		/// <param name="availableFiles">All of the backup files (backup file can be used to update multiple devices) </param>
		public BackupRestoreModel GetDeviceBackup(DeviceModel device, List<BackupFileModel> availableFiles)
		{
			if (device == null || availableFiles == null)
			{
				throw new ArgumentNullException(device == null ? "The device is null" : "The available file list is null");
			}
			//device networking must be known to be able to create a backup (the id is included in the backup)
			if (device.ProductId == 0)
			{
				GetLogger().Log(device, "Missing product Id");
				device.OperationError = new SdkException((int)SdkStatus.SdkError, Properties.Resources.DeviceIsIncompatible);
			}
			else if (device.IPAddress == null)
			{
				GetLogger().Log(device, "Missing IPAddress");
				device.OperationError = new SdkException((int)SdkStatus.SdkError, Properties.Resources.DeviceIsIncompatible);
			}
			else if (device.MacAddressLong == 0)
			{
				GetLogger().Log(device, "Missing MacId");
				device.OperationError = new SdkException((int)SdkStatus.SdkError, Properties.Resources.DeviceIsIncompatible);
			}
			//not only does the base device has to support backup restore, but the maintenance service has to be available
			else if (!device.BackupRestoreSupported)
			{
				GetLogger().Log(device, "Device doesn't support backup service.");
				device.OperationError = new SdkException((int)SdkStatus.SdkError, Properties.Resources.DeviceIsIncompatible);
			}
			BackupRestoreModel model;
			// An error already set on the device before this call also takes this branch, giving a
			// model with no files that is marked unsupported.
			if (device.OperationError == null)
			{
				model = new BackupRestoreModel
				{
					Device = new DeviceModel(device),
					//only devices with the same Mac address with the maintenance service installed or
					//devices that have matching product id are compatible. 
					AvailableBackupFiles = availableFiles.Where(bk => Match(bk.Id, device)).
						Select(file =>
						{
							var result = new BackupFileModel(file);
							result.CreatedBy = true;
							return result;
						}).
					Union(availableFiles.Where(bk => !Match(bk.Id, device) && Compatible(bk.Id, device)).
						Select(file => new BackupFileModel(file)), EqualityComparer<BackupFileModel>.Default).
						ToList()
				};
				//if there are backups available select the most recent one
				if (model.AvailableBackupFiles.Any())
				{
					// DateAndTime comes from the manifest's BackupTime, so "most recent" is
					// measured in the local clock time written by SetManifest.
					model.SelectedBackupFile = model.AvailableBackupFiles.OrderByDescending(file => file.DateAndTime).First();
				}
			}
			else
			{
				model = new BackupRestoreModel { Device = new DeviceModel(device) };
				model.SelectedBackupFile = null;
				model.Device.BackupRestoreSupported = false;
			}
			return model;
		}

		/// <summary>
		/// The backup will only work if the maintenance service is installed and the service state isn't blocking
		/// the backup (for example a firmware update that has completed and the camera is rebooting) 
		/// This method will always return a task for each request
		/// </summary>
		/// <param name="toBackup">The list of backups to run (each request must have a valid device</param>
		/// <param name="progress">Progress events</param>
		/// <param name="cts">Cancellation</param>
		/// <param name="userCredentials">User's credentials to log in</param>
		/// <returns>The results</returns>
		public IEnumerable<Task<BackupRestoreModel>> GetBackup(IEnumerable<BackupRestoreModel> toBackup,
			IProgress<DeviceModel> progress, CancellationToken cts, NetworkCredential userCredentials)
		{
			return toBackup.Select(request => Task.Run(async () =>
			{
				if (request.Device == null)
				{
					request.Device = new DeviceModel();
					request.Device.OperationError = new SdkException((int)SdkStatus.InvalidDeviceInformation, Resource.NoDeviceProvided);
					return request;
				}
				var model = new BackupRestoreModel(request);
				// At least one of host name, IP address or MAC must be present, or the device
				// cannot be addressed.
				if (string.IsNullOrEmpty(model.Device.HostName) && model.Device.IPAddress == null && model.Device.MacAddressLong == 0)
				{
					request.Device.OperationError =
						new SdkException((int)SdkStatus.InvalidDeviceInformation, Resource.InternalErrorDeviceNotIdentified);
					return request;
				}
				if (request.Device.NetworkScope == DeviceModel.Scope.Misconfigured)
				{
					request.Device.OperationError = new SdkException((int)SdkStatus.SdkError, Resource.MisconfiguredDevicesArentSupported);
					return request;
				}
				//check the backup restore status
				if (!model.Device.BackupRestoreSupported || model.Device.MaintenancePort == 0)
				{
					request.Device.OperationError = new SdkException((int)SdkStatus.InvalidDeviceInformation, Resource.BackupAndRestoreNotSupported);
					return request;
				}
				GetLogger(model.Device).Log(model.Device, "Start backup {0} ", model.Device.HostName);
				model.Device.Logger = CreateLogger(model.Device);
				try
				{
					await DoBackup(model, progress, cts, userCredentials);
				}
				catch (Exception ex)
				{
					GetLogger(model.Device).Log(model.Device, ex.ToString());
					model.Device.OperationError = new SdkException((int)SdkStatus.SdkError, Properties.Resources.UnexpectedException);
				}
				return new BackupRestoreModel(model);
			}));
		}

		/// <summary>
		/// Update the device state with a login to maintenance service
		/// </summary>
		/// <param name="toUpdate"></param>
		/// <param name="progress"></param>
		/// <param name="cancel"></param>
		/// <param name="userCredentials"></param>
		/// <returns></returns>
		public IEnumerable<Task<DeviceModel>> CheckState(IEnumerable<DeviceModel> toUpdate, IProgress<DeviceModel> progress, CancellationToken cancel,
			NetworkCredential userCredentials)
		{
			return toUpdate.Select(readRequest => Task.Run(async () =>
			{
				var workingModel = new DeviceModel(readRequest);
				// A device in fail-safe mode is authorized without reading its state or logging
				// in.
				if (workingModel.InFailSafeMode)
				{
					workingModel.OperationStatus = Resources.FaultedDevice;
					workingModel.OperationAuthorized = true;
					return workingModel;
				}
				var readState = new StateService(mFactory);
				//create a task for reading the state out of a controller
				var controller = new InSightControllerState { Device = workingModel };
				var firstRead = await Task.WhenAll(readState.ReadState(new List<InSightControllerState> { controller }, userCredentials,
					new Progress<InSightController>((ctrlProgress) =>
				{
					ctrlProgress.Device.OperationStatus = ctrlProgress.Status.Status;
					progress.Report(ctrlProgress.Device);
				}), cancel, false));
				var read = firstRead.FirstOrDefault();
				// A missing result and a result with an error are both final. The model is
				// returned with progress at 100.
				if (read == null || read.Status.Error != null)
				{
					workingModel.OperationError = read != null ? read.Status.Error : new SdkException((int)SdkStatus.NotCompatible, Resources.NoResponseToReadingTheState);
					workingModel.OperationStatus = workingModel.OperationErrorMessage;
					workingModel.OperationProgress = 100;
					ReportProgress(workingModel, progress, workingModel.OperationStatus, workingModel.OperationProgress);
					//devices that are rebooting can't be checked, these can usually be restored if warned
					return workingModel;
				}
				// The state read here is also kept as the state to return to after the job.
				workingModel.CurrentState = workingModel.ReturnToState = read.Device.CurrentState;
				workingModel.CurrentStateString = read.Device.CurrentStateString;
				workingModel.CurrentlyRunningProjectOrJob = read.CurrentProjectPath;
				//show the name of the user logged in
				if (read.PrimaryConnection != null)
				{
					workingModel.User = read.PrimaryConnection.User;
					workingModel.UserLocation = read.PrimaryConnection.UserLocation;
					workingModel.UserLocationAddress = read.PrimaryConnection.Address;
					workingModel.CurrentUserUse = (DeviceModel.UsageType)(read.PrimaryConnection.Client == InSightController.ClientType.Desktop ? DeviceModel.UsageType.Editing : DeviceModel.UsageType.Viewing);
					if (read.PrimaryConnection.Client == InSightController.ClientType.Desktop)
					{
						workingModel.OperationStatus = string.Format(Resources.Warning0From1IsCurrentlyEditingTheProject,
							read.PrimaryConnection.User, read.PrimaryConnection.UserLocation);
					}
					else if (read.PrimaryConnection.Client == InSightController.ClientType.WebHMI)
					{
						workingModel.OperationStatus = string.Format(Resources._0From1IsCurrentlyViewingTheStatus,
							read.PrimaryConnection.User, read.PrimaryConnection.UserLocation);
					}
				}
				// An operator login is only tried when no desktop client is editing. A desktop
				// editor blocks the job in the else branch below.
				if (read.PrimaryConnection == null || read.PrimaryConnection.Client != InSightController.ClientType.Desktop)
				{
					var loginCtrl = await readState.Login(controller, InSightController.UserClass.Operator, userCredentials,
						new Progress<InSightController>((ctrlProgress) =>
						{
							ctrlProgress.Device.OperationStatus = ctrlProgress.Status.Status;
							progress.Report(ctrlProgress.Device);
						}), cancel);
					workingModel.OperationAuthorized = true;
					if (loginCtrl.Status.Type == InSightController.ResultType.SdkError)
					{
						workingModel.OperationStatus = Resources.CommunicationFailureWhileAttemptingToLogin;
						workingModel.OperationError = new SdkException((int)SdkStatus.SdkError, loginCtrl.Status.Error.Message, loginCtrl.Status.Error);
					}
					else if (loginCtrl.Status.Type <= InSightController.ResultType.WebProtocolError)
					{
						workingModel.OperationStatus = Resources.FailureToLogin;
						workingModel.OperationError = new SdkException((int)SdkStatus.InvalidUserCredentials, loginCtrl.Status.Error.Message, loginCtrl.Status.Error);
						workingModel.OperationAuthorized = false;
					}
					else
					{
						//check to see if any other info has been returned from state request
						if (workingModel.CurrentState == DeviceModel.State.Run)
						{
							//if update or restore is allowed while device is in run
							if (workingModel.AllowStateChange)
							{
								workingModel.OperationStatus =
									_useFirmwareUpdateErrors ? Resource.WarningSystemInRunModeFirmwareUpdateNotAllowed : Resource.WarningSystemInRunMode;
							}
							else
							{
								workingModel.OperationError =
									new SdkException((int)SdkStatus.InvalidDeviceState,
										_useFirmwareUpdateErrors ? Resource.SystemInRunModeFirmwareUpdateNotAllowed : Resource.SystemInRunMode);
								workingModel.OperationStatus = workingModel.OperationErrorMessage;
								workingModel.OperationProgress = 100;
								ReportProgress(workingModel, progress, workingModel.OperationStatus, workingModel.OperationProgress);
							}
						}
						//if the update state isn't correct or the device is sceduled for reset stop the update (only checked on firmware update reporting)
						else if (_useFirmwareUpdateErrors)
						{
							if (workingModel.LastFirmwareUpdateState.State != FirmwareUpdateStates.UpdateAllowed
								&& workingModel.LastFirmwareUpdateState.State != FirmwareUpdateStates.ReadyForUpdate)
							{
								GetLogger(workingModel).Log(workingModel, string.Format("The firmware update is not allowed because the mainteneance service is in the {0}",
									workingModel.LastFirmwareUpdateState.State));
								workingModel.OperationError = new SdkException((int)SdkStatus.InvalidDeviceState, Resources.TheServiceIsNotInAStateWhichWillAllowAFirmware);
							}
							else if (workingModel.CurrentState != DeviceModel.State.Fault && workingModel.CurrentState != DeviceModel.State.Installing)
							{
								workingModel.OperationError = new SdkException((int)SdkStatus.InvalidDeviceState,
									string.Format(Resource.SystemInStateFirmwareUpdateNotAllowed, workingModel.CurrentState));
							}
						}
						//and if backup restore status isn't correct stop the backup
						else if (workingModel.LastBackupRestoreState.State != BackupRestoreStates.Allowed)
						{
							GetLogger(workingModel).Log(workingModel, string.Format("The backup or restore is not allowed because the mainteneance service is in the {0}",
								workingModel.LastBackupRestoreState.State));
							workingModel.OperationError = new SdkException((int)SdkStatus.InvalidDeviceState, Resource.BackupRestoreWrongState);
						}
						else if (workingModel.CurrentState != DeviceModel.State.Installing)
						{
							workingModel.OperationError = new SdkException((int)SdkStatus.InvalidDeviceState, string.Format(Resource.BackupRestoreNotAvailableInState, workingModel.CurrentState));
						}
						// The logout happens only after a successful login. It runs whether or not
						// a state error was found.
						await readState.Logout(controller, new Progress<InSightController>(), cancel);
					}
				}
				else
				{
					workingModel.OperationError = new SdkException((int)SdkStatus.InvalidDeviceState,
						string.Format(Resource._0On1IsMakingChangesToThisControllerWhich, workingModel.User, workingModel.UserLocation));
					workingModel.OperationStatus = workingModel.OperationErrorMessage;
					workingModel.OperationProgress = 100;
					ReportProgress(workingModel, progress, workingModel.OperationStatus, workingModel.OperationProgress);
				}
				return workingModel;
			}));
		}

		private async Task ChangeToProgramState(IProgress<DeviceModel> progress, CancellationToken cancel, NetworkCredential userCredentials, StateService readState,
			InSightControllerState controller, DeviceModel workingModel)
		{
			//now move the device into prograam mode 
			var setStateOn = await Task.WhenAll(readState.PutState(new List<InSightControllerState> { controller }, DeviceModel.State.Program,
				userCredentials, new Progress<InSightController>((ctrlProgress) =>
			{
				ctrlProgress.Device.OperationStatus = ctrlProgress.Status.Status;
				progress.Report(ctrlProgress.Device);
			}), cancel));
			var set = setStateOn.FirstOrDefault();
			if (set == null || set.Status.Error != null)
			{
				workingModel.OperationError = set != null ? set.Status.Error : new SdkException((int)SdkStatus.NotCompatible, Resources.NoResponseToSettingTheState);
				workingModel.OperationStatus = Resources.ErrorSettingTheState;
				workingModel.OperationProgress = 100;
				ReportProgress(workingModel, progress, workingModel.OperationStatus, workingModel.OperationProgress);
			}
		}

		/// <summary>
		/// The put backup/restores the device from a backup file. The file must be on the machine running the SDK.
		/// </summary>
		/// <param name="toRestore">Users call in Not null. Call DeviceModel.ReadDevice to update the device model first</param>
		/// <param name="progress">The SDK will use this to report of all levels</param>
		/// <param name="cts">Cancellation token that will cancel the restore (this may take many seconds to work, and noe will not end in a reboot)</param>
		/// <param name="userCredentials">Credentials required to log into the device</param>
		/// <returns>The updated device. Not null. Check the OperationError to determine if it was successful.</returns>
		public IEnumerable<Task<BackupRestoreModel>> PutBackup(IEnumerable<BackupRestoreModel> toRestore, IProgress<DeviceModel> progress, CancellationToken cts,
			NetworkCredential userCredentials)
		{
			return toRestore.Select(request => Task.Run(async () =>
			{
				if (request.Device == null)
				{
					request.Device = new DeviceModel();
					request.Device.OperationError = new SdkException((int)SdkStatus.InvalidDeviceInformation, Resource.NoDeviceProvided);
					return request;
				}
				var model = new BackupRestoreModel(request);
				model.Device.Logger = CreateLogger(model.Device);
				GetLogger(model.Device).Log(model.Device, "Start restore {0} from using backup file {1}", model.Device.HostName,
					model.SelectedBackupFile == null ? null : model.SelectedBackupFile.Path);
				if (string.IsNullOrEmpty(model.Device.HostName) && model.Device.IPAddress == null && model.Device.MacAddressLong == 0)
				{
					request.Device.OperationError =
						new SdkException((int)SdkStatus.InvalidDeviceInformation, Resource.InternalErrorDeviceNotIdentified);
					return request;
				}
				if (request.Device.NetworkScope == DeviceModel.Scope.Misconfigured)
				{
					request.Device.OperationError = new SdkException((int)SdkStatus.SdkError, Resource.MisconfiguredDevicesArentSupported);
					return request;
				}
				//check the backup restore status
				if (!model.Device.BackupRestoreSupported || model.Device.MaintenancePort == 0)
				{
					request.Device.OperationError = new SdkException((int)SdkStatus.InvalidDeviceInformation, Resource.BackupAndRestoreNotSupported);
					return request;
				}
				if (model.SelectedBackupFile == null)
				{
					request.Device.OperationError = new SdkException((int)SdkStatus.InvalidDeviceInformation, Resource.NoSelectedBackupFile);
					return request;
				}
				if (model.SelectedBackupFile.Id == null || model.SelectedBackupFile.Id.ProductId == 0)
				{
					request.Device.OperationError = new SdkException((int)SdkStatus.InvalidDeviceInformation, Resource.InvalidBackupFileInformation);
					return request;
				}
				try
				{
					await DoRestore(model, progress, cts, userCredentials);
				}
				catch (Exception ex)
				{
					GetLogger(model.Device).Log(model.Device, ex.ToString());
					model.Device.OperationError = new SdkException((int)SdkStatus.SdkError, Properties.Resources.UnexpectedException, ex);
				}
				return new BackupRestoreModel(model);
			}));
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Take a backup of the system. The files are not on the machine running the SDK service so they are moved to a backup folder on the localdrive.
		/// </summary>
		/// <param name="model">The model with the device state filled in</param>
		/// <param name="progress">Progress from the backup is reported here</param>
		/// <param name="cts">Cancellation</param>
		/// <param name="userCredentials">The user credentials to use to log into the system</param>
		/// <returns></returns>
		protected async Task DoBackup(BackupRestoreModel model, IProgress<DeviceModel> progress, CancellationToken cts, NetworkCredential userCredentials)
		{
			GetLogger(model.Device).Log(model.Device, "Internal backup {0} ", model.Device.HostName);
			//start by make sure the backup folder exists
			string name;
			try
			{
				if (!Directory.Exists(mFactory.BackupFolder))
				{
					Directory.CreateDirectory(mFactory.BackupFolder);
				}
			}
			catch (Exception e)
			{
				GetLogger(model.Device).Log(model.Device, "Directory error  " + e);
				model.Device.OperationError = new SdkException((int)SdkStatus.SdkError, Resources.UnableToCreateTheBackupDirectory);
			}
			using (var wc = new HttpClient())
			{
				wc.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
					Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(string.Format("{0}:{1}", userCredentials.UserName, userCredentials.Password))));
				wc.Timeout = GetTimeout(model.Device);
				//check whether allowed to perform this operation
				await GetBackupRestoreStatus(wc, model.Device, cts);
				// Each step leaves its error on the device model, so returning here passes the
				// failure to the caller.
				if (model.Device.OperationError != null)
				{
					return;
				}
				//step 2 request a backup
				ReportProgress(model.Device, progress, Resources.RequestingBackup, 0);
				await PostStateChange(wc, model, new BackupRestoreState
				{
					State = BackupRestoreStates.CreateBackup,
					User = userCredentials.UserName,
					UserLocation = Dns.GetHostName()
				}, userCredentials, cts);
				if (model.Device.OperationError != null)
				{
					return;
				}
				//step 3 wait for the backup complete
				await MonitorBackup(model, progress, cts);
				if (model.Device.OperationError != null)
				{
					// Device log files are fetched only when creation fails. A failed download
					// does not fetch them.
					await DownloadLogFiles(wc, "BackupFailure", model.Device, cts);
					return;
				}
				//step 4 download backup files
				name = await DownloadBackupFile(model, progress, wc, cts);
				if (model.Device.OperationError != null)
				{
					return;
				}
			}
			//the file download was sucessful (it will download the app manifest (exclude backup files from the file backup)
			ReportProgress(model.Device, progress, Resources.UpdatingTheBackupFile, 100);
			// The manifest is written after the HTTP client is released. It is added locally to
			// the downloaded archive.
			SetManifest(name, model.Device.GetManifestId(), cts);
			ReportProgress(model.Device, progress, Resources.BackupComplete, 100);
			if (model.Device.OperationError == null)
			{
				model.Device.OperationProgress = 100;
				model.Device.OperationStatus = Resources.BackupComplete;
			}
		}

		/// <summary>
		/// Restore the system from a backup file on the machine running the SDK. The file is uploaded to the device, written and the device is restarted.
		/// </summary>
		/// <param name="model">The model with the device state filled in</param>
		/// <param name="progress">Progress from the restore is reported here</param>
		/// <param name="cts">Cancellation</param>
		/// <param name="userCredentials">The user credentials to use to log into the system</param>
		/// <returns></returns>
		protected async Task DoRestore(BackupRestoreModel model, IProgress<DeviceModel> progress, CancellationToken cts, NetworkCredential userCredentials)
		{
			// Information that did not come from CogNamer is resolved by IP address first, so a
			// device on another subnet gets its current details, including the maintenance port.
			if (!model.Device.InformationReadFromCogNamer)
			{
				//try to get the device information first in case the device isn't on the same subnet as the SDK
				CogNamerDevice cameraInformation = null;
				cameraInformation = await mCogNamer.Listener.ResolveAsync(model.Device.IPAddress, cts);
				if (cameraInformation == null)
				{
					model.Device.OperationError = new SdkException((int)SdkStatus.SdkError, Resources.UnableToFindTheDeviceToRestore);
					return;
				}
				model.Device.Copy(DeviceModel.GetModelFromDevice(cameraInformation, null));
			}
			if (model.Device.MaintenancePort < 1)
			{
				GetLogger(model.Device).Log(model.Device, "The Maintenance port not available");
				model.Device.OperationError = new SdkException((int)SdkStatus.SdkError, Resources.DeviceIsNotCompatible);
				return;
			}
			var originalId = model.SelectedBackupFile.Id;
			GetLogger(model.Device).Log(model.Device, "Internal restore {0} from using backup file {1}", model.Device.HostName, model.SelectedBackupFile.Path);
			//product ids must match exactly
			if (!new ProductId(model.Device.ProductId).IsProductSupported(originalId.ProductId, true))
			{
				GetLogger(model.Device).Log(model.Device, "The ProductId of the device {0} doesn't match the one in the backup file {1}", model.Device.ProductId, originalId.ProductId);
				// With OverrideVerificationChecks set, a mismatch is only logged and the restore
				// goes on.
				if (!Factory.OverrideVerificationChecks)
				{
					model.Device.OperationError = new SdkException((int)SdkStatus.SdkError, Resources.BackupIsNotForThisProduct);
					return;
				}
			}
			if (!model.RestoreToDifferentDevice)
			{
				// The numeric MAC is preferred. The text MAC is compared only when the numeric one
				// is zero. With neither known, no identity check is made.
				if (model.Device.MacAddressLong != 0 && originalId.MacIdLong != model.Device.MacAddressLong)
				{
					GetLogger(model.Device).Log(model.Device, "The id of the device {0} doesn't match the one in the backup file {1}", originalId.MacIdLong, model.Device.MacAddressLong);
					if (!Factory.OverrideVerificationChecks)
					{
						model.Device.OperationError = new SdkException((int)SdkStatus.SdkError, Resources.TheDeviceMacIdDoesNotMatchTheOneProvided);
						return;
					}
				}
				else if (!string.IsNullOrEmpty(model.Device.MacAddress) && model.Device.MacAddress != originalId.MacId)
				{
					GetLogger(model.Device).Log(model.Device, "The id of the device {0} doesn't match the one in the backup file {1}", originalId.MacId, model.Device.MacAddress);
					if (!Factory.OverrideVerificationChecks)
					{
						model.Device.OperationError = new SdkException((int)SdkStatus.SdkError, Resources.TheDeviceMacIdDoesNotMatchTheOneProvided);
						return;
					}
				}
			}
			else
			{
				GetLogger(model.Device).Log(model.Device, "Restoring a backup from {0} to {1}", originalId.MacId ?? "NA", model.Device.MacAddress);
			}
			model.Device.User = userCredentials.UserName;
			model.Device.UserLocation = Dns.GetHostName();
			// Updating is cleared on the success path at the end and in HandleRestoreError.
			model.Device.Updating = true;

			using (var wc = new HttpClient())
			{
				wc.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
					Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(string.Format("{0}:{1}", userCredentials.UserName, userCredentials.Password))));
				wc.Timeout = GetTimeout(model.Device);

				//step 1 post ready to restore mode
				ReportProgress(model.Device, progress, Resources.RequestingRestore, 5);
				await PostStateChange(wc, model, new BackupRestoreState
				{
					State = BackupRestoreStates.RestoreReady,
					User = model.Device.User,
					UserLocation = model.Device.UserLocation
				}, userCredentials, cts);
				if (model.Device.OperationError != null)
				{
					await HandleRestoreError(model, "RestoreRequestRejected", progress, wc, userCredentials, cts);
					return;
				}
				//step 2 post/upload the backup file
				await UploadBackup(model, progress, wc, userCredentials, cts);
				if (model.Device.OperationError != null)
				{
					await HandleRestoreError(model, "FileUploadFailed", progress, wc, userCredentials, cts);
					return;
				}
				//step 3 request a restore file
				await PostStateChange(wc, model, new BackupRestoreState
				{
					State = BackupRestoreStates.Restore,
					User = userCredentials.UserName,
					UserLocation = Dns.GetHostName()
				}, userCredentials, cts);
				if (model.Device.OperationError != null)
				{
					await HandleRestoreError(model, "RestoreFileRejected", progress, wc, userCredentials, cts);
					return;
				}
				//step 4 wait for the restore to be written
				await MonitorRestore(model, progress, cts);
				if (model.Device.OperationError != null)
				{
					await HandleRestoreError(model, "RestoreFailed", progress, wc, userCredentials, cts);
					return;
				}
				//last step - restart
				ReportProgress(model.Device, progress, Resources.RestoreWriteCompleteRestarting, 100);
				// The restart is requested only after the device reports RestoreComplete.
				await PostStateChange(wc, model, BackupRestoreStates.Restart, userCredentials, cts);
				if (model.Device.OperationError != null)
				{
					await HandleRestoreError(model, "FailureToRestart", progress, wc, userCredentials, cts);
					return;
				}
				model.Device.Rebooting = true;
				model.Device.OperationProgress = 100;
				//wait for reboot
				await WaitForReboot(model.Device, progress, cts);
				// Cancellation during the reboot wait is turned into a Cancelled error, so
				// HandleRestoreError does not force another restart.
				if (cts.IsCancellationRequested)
				{
					//if the restart is cancelled stop trying to download the file
					model.Device.OperationError = new SdkException((int)SdkStatus.Cancelled, Resources.RestoreCancelled, new OperationCanceledException());
					model.Device.Cancelled = true;
					await HandleRestoreError(model, "AfterRestart", progress, wc, userCredentials, cts);
					return;
				}
				model.Device.Rebooting = false;
				ReportProgress(model.Device, progress, Resources.Restarted, 100);
				if (model.Device.OperationError != null)
				{
					await HandleRestoreError(model, "AfterRestart", progress, wc, userCredentials, cts);
					return;
				}
				//if the identity flag is set - move the network address of the device back to the original address
				if (model.RestoreIdentity)
				{
					ReportProgress(model.Device, progress, Resources.UpdatingNetworkSettings, 100);
					await DoChangeNetworkSettings(model.Device, originalId.Network,
						userCredentials.UserName, userCredentials.Password, progress, cts, false);
					if (model.Device.OperationError != null)
					{
						await HandleRestoreError(model, "SettingsTheNetworkFailed", progress, wc, userCredentials, cts);
						return;
					}
				}
				if (model.Device.OperationError == null)
				{
					//the restart was sucessful (it will download the log file)
					await DownloadLogFiles(wc, "SuccessfulRestore", model.Device, cts);
					model.Device.OperationProgress = 100;
					model.Device.OperationStatus = Resources.RestoreComplete;
					ReportProgress(model.Device, progress, Resources.RestoreComplete, 100);
				}
			}
			model.Device.Updating = false;			
		}

		protected async Task HandleRestoreError(BackupRestoreModel model, string logFilePrefix, 
			IProgress<DeviceModel> progress, HttpClient wc, NetworkCredential userCredentials, CancellationToken cts)
		{
			// Updating is cleared before the logs and restart, so the device no longer shows as
			// updating while it recovers.
			model.Device.Updating = false;
			ReportProgress(model.Device, progress, logFilePrefix, 100);
			await DownloadLogFiles(wc, logFilePrefix, model.Device, cts);
			//restart the device
			ReportProgress(model.Device, progress, model.Device.OperationErrorMessage + Resources.Restarting, 100);
			//a cancellation doesn't restart the device
			var sdk = model.Device.OperationError as SdkException;
			// A cancelled operation is the only error that skips the forced restart and the wait
			// for the reboot.
			var dontRestart = sdk != null && sdk.ErrorCode == (int)SdkStatus.Cancelled;
			if (!dontRestart)
			{
				await Restart(model.Device, userCredentials, progress, cts, true);
				ReportProgress(model.Device, progress, model.Device.OperationErrorMessage + Resources.RestartForcedDueToErrorWaiting, 100);
				//wait for teh device to restart
				await WaitForReboot(model.Device, progress, cts);
			}
			// Cancellation is checked again because the restart and reboot wait may have been
			// cancelled after the original error.
			if (!cts.IsCancellationRequested)
			{
				ReportProgress(model.Device, progress, model.Device.OperationErrorMessage + (dontRestart ? string.Empty : Resources.RestartComplete), 100);
			}
			else
			{
				//if the error was because of a cancellation report this cause
				model.Device.Cancelled = true;
				ReportProgress(model.Device, progress, model.Device.OperationErrorMessage + Resources.ForcedRestartWaitingForTheDeviceToBeRestartWas, 100);
			}
		}

		private async Task DownloadLogFiles(HttpClient wc, string title, DeviceModel model, CancellationToken cts)
		{
			if (model.LastBackupRestoreState != null && model.LastBackupRestoreState.LogFiles != null && model.LastBackupRestoreState.LogFiles.Length > 0)
			{
				foreach (var file in model.LastBackupRestoreState.LogFiles)
				{
					//just log the file
					await DownloadTheUpdateLogFile(wc, UrlEndPoints.BackupRestoreLogFileRoot + file, model, title + file.TrimStart('/'), 
						cts.IsCancellationRequested ? new CancellationTokenSource(TimeSpan.FromSeconds(5)).Token : cts).ConfigureAwait(continueOnCapturedContext: false);
				}
			}
		}

		#region Static Implementation

		/// <summary>
		/// Check the two ids to ensure taht the backup and device can communicate with each other.
		/// </summary>
		/// <param name="id"> Device model must have MacId, PortId and ExtendedId set</param>
		/// <param name="model"></param>
		/// <returns></returns>
		private static bool Match(DeviceId id, DeviceModel model)
		{
			//the mac address is the same
			if (model.MacAddressLong != 0)
			{
				// The first identifier the device has decides the result: MAC first, then IP
				// address, then host name. A device with a MAC is never matched by IP or host
				// name, even if those are equal.
				return id.MacIdLong == model.MacAddressLong;
			}
			else if (model.IPAddress != null)
			{
				//verifies the id by IP address
				return model.IPAddress.ToString() == id.Network.IPAddress.ToString();
			}
			else if (!String.IsNullOrEmpty(model.HostName))
			{
				return String.Compare(model.HostName, id.Network.HostName, StringComparison.CurrentCulture) == 0;
			}
			else
			{
				// A device with no MAC, IP or host name matches no backup file.
				return false;
			}
		}

		/// <summary>
		/// Check the producut id to decide whether to allow the backup file to be used to upgrade the device.
		/// When the backup file is created by the same device, the identity information can also be restored
		/// </summary>
		/// <param name="id"> Device model must have MacId, PortId and ExtendedId set</param>
		/// <param name="model"></param>
		/// <returns></returns>
		private static bool Compatible(DeviceId id, DeviceModel model)
		{
			if (model.ProductId != 0)
			{
				ProductId forId = new ProductId(model.ProductId);
				return forId.IsProductSupported(id.ProductId, true);
			}
			// A device without a product id is compatible with no backup, so only exact matches
			// could be offered for it.
			return false;
		}

		/// <summary>
		/// Create backup file models from the manifests of the backup files in a directory
		/// </summary>
		/// <param name="baseDir">The directory to scan (each file must include a manifest)</param>
		/// <returns>The files and backup manifests</returns>
		internal List<BackupFileModel> GetBackupFileModels(string baseDir, CancellationToken cts)
		{
			var files = new List<BackupFileModel>();
			// A missing directory gives an empty list rather than an exception.
			if (Directory.Exists(baseDir))
			{
				//check all backup files
				foreach (var file in Directory.GetFiles(baseDir, "*.bak"))
				{
					try
					{
						using (var backup = ZipFile.Open(file, ZipArchiveMode.Read))
						{
							// Only the entry name is compared, so a "backup.manifest" in any
							// folder of the archive counts. Archives without one are skipped
							// without a log line.
							var manifestEntry = backup.Entries.FirstOrDefault(e => e.Name == "backup.manifest");
							if (manifestEntry != null)
							{
								using (var manifestStream = manifestEntry.Open())
								{
									//read the manifest and populate the model from it
									var data = new byte[manifestEntry.Length + 10];
									var read = 0;
									int count;
									while (read < data.Length && (count = manifestStream.Read(data, read, data.Length - read)) > 0)
									{
										read += count;
									}
									var manifest = JsonConvert.DeserializeObject<BackupManifest>(System.Text.Encoding.UTF8.GetString(data, 0, read), mJsonSettings);
									//convert
									var model = new BackupFileModel()
									{
										DateAndTime = manifest.BackupTime,
										Path = file
									};
									model.SetManifest(manifest);
									files.Add(model);
								}
							}
						}
					}
					catch (Exception ex)
					{
						// An archive that cannot be opened or parsed is logged and skipped, so one
						// bad file does not hide the others.
						GetLogger().Log(null, "Exception reading log file: " + file + Environment.NewLine + ex);
					}
				}
			}
			return files;
		}

		/// <summary>
		/// The manifest has to be added to the backup after it comes back from teh web server.
		/// </summary>
		internal void SetManifest(string file, DeviceId id, CancellationToken cts)
		{
			//change from read to update mode
			using (var archive = ZipFile.Open(file, ZipArchiveMode.Update))
			{
				//and the manifest
				var old = archive.Entries.FirstOrDefault(e => e.Name == "backup.manifest");
				if (old != null)
				{
					// Any manifest that came with the downloaded archive is removed first. This
					// leaves exactly one "backup.manifest" entry, and that is the entry
					// GetBackupFileModels reads.
					old.Delete();
				}
				var manifestEntry = archive.CreateEntry("backup.manifest");
				//populate it with the product Id
				var json = JsonConvert.SerializeObject(new BackupManifest { BackupTime = DateTime.Now, Id = id }, mJsonSettings);
				using (var manifestStream = manifestEntry.Open())
				{
					byte[] info = System.Text.Encoding.UTF8.GetBytes(json);
					manifestStream.Write(info, 0, info.Length);
				}
			}
		}

		/// <summary>
		/// Returns a new name without messing upsetting the front end.
		/// </summary>
		/// <param name="hostName"></param>
		/// <param name="baseDir"></param>
		/// <returns></returns>
		internal static string GetNewBackupName(string hostName, string baseDir)
		{
			// Colons become '+' and every other invalid file-name character becomes '_'. For
			// example, "cam:1/a" becomes "cam+1_a". The same host name therefore always maps to
			// the same backup series.
			var shortname = hostName.Replace(':', '+');
			foreach (var invalid in Path.GetInvalidFileNameChars())
			{
				shortname = shortname.Replace(invalid, '_');
			}
			var result = Path.Combine(baseDir, shortname);
			//if there are freinds increment 
			var index = 0;
			// Every number from 000 to 999 is probed, and index ends one past the highest number
			// that exists. Gaps are not reused. For example, with host.000.bak and host.002.bak
			// present, the new name is host.003.bak.
			for (var i = 0; i <= MAX_BACKUP_DIRECTORY_EXTENSION; ++i)
			{
				// The "000" format pads to three digits, so 7 becomes "007". This keeps the names
				// in the ".NNN.bak" form.
				var count = i.ToString("000", CultureInfo.CurrentCulture);
				result = Path.Combine(baseDir, shortname + "." + count) + ".bak";
				if (File.Exists(result))
				{
					index = i + 1;
				}
			}
			// The index only passes 999 when host.999.bak already exists. The caller then gets an
			// SdkException and no file is written.
			if (index > MAX_BACKUP_DIRECTORY_EXTENSION)
			{
				result = null;
				//if there are this many a lot of cleaning will have to be done.
				throw new SdkException((int)SdkStatus.SdkError, Resources.TooManyBackups);
			}
			result = Path.Combine(baseDir, shortname + "." + index.ToString("000", CultureInfo.CurrentCulture)) + ".bak";
			return result;
		}

		#endregion

		#region Backup Results handling

		/// <summary>
		/// Simple post state with no file
		/// </summary>
		/// <param name="wc"></param>
		/// <param name="model"></param>
		/// <param name="newState"></param>
		/// <param name="userCredentials"></param>
		/// <param name="cts"></param>
		/// <returns></returns>
		protected async Task PostStateChange(HttpClient wc, BackupRestoreModel model, BackupRestoreStates newState, NetworkCredential userCredentials, CancellationToken cts)
		{
			await PostStateChange(wc, model, new BackupRestoreState { State = newState }, userCredentials, cts);
		}

		/// <summary>
		/// Many operations require a post after the update has succeeded
		/// </summary>
		/// <param name="wc">web client to use</param>
		/// <param name="model">Model containing the data model to post (and storage for returned state)</param>
		/// <returns>task is complete after recevibng server responce</returns>
		/// <remarks>Updates the device model with the operation error</remarks>
		protected async Task PostStateChange(HttpClient wc, BackupRestoreModel model, BackupRestoreState state, NetworkCredential userCredentials, CancellationToken cts)
		{
			bool serverError = false;
			var url = CreateUrl(model.Device, UrlEndPoints.BackupState);
			try
			{
				state.User = model.Device.User;
				state.UserLocation = model.Device.UserLocation;
				// Insert(1, ...) puts the type field right after the opening brace. For example,
				// {"State":...} becomes {"$type": "BackupState","State":...}. This depends on the
				// serialized state being a JSON object, so its first character is '{'.
				var dataToSend = JsonConvert.SerializeObject(state, mJsonSettings).Insert(1, "\"$type\": \"BackupState\",");
				var response = await wc.PostAsync(url, new StringContent(dataToSend, System.Text.Encoding.UTF8, "application/json"), cts);
				if (!response.IsSuccessStatusCode)
				{
					if (response.StatusCode == HttpStatusCode.InternalServerError)
					{
						serverError = true;
					}
					else if (response.StatusCode == HttpStatusCode.Forbidden)
					{
						model.Device.OperationError = new SdkException((int)SdkStatus.InvalidUserCredentials, Resources.InvalidUserCredentials__2);
					}
					else if (response.StatusCode == HttpStatusCode.GatewayTimeout || response.StatusCode == HttpStatusCode.BadGateway)
					{
						GetLogger(model.Device).Log(model.Device, "Timeout error");
						model.Device.OperationError = new SdkException((int)SdkStatus.SdkError, Resources.NoResponseFromDevice);
					}
					else
					{
						GetLogger(model.Device).Log(model.Device, "Unexpected web error, protocol Error {0} {1}", url, response.StatusCode);
						model.Device.OperationError = new SdkException((int)response.StatusCode, Resources.UnexpectedProtocolError);
					}
				}
			}
			catch (TaskCanceledException tex)
			{
				//cancel was not because of us
				HandleTaskCanceledException(model.Device, cts, tex, Resources.OperationWasCancelled);
			}
			catch (HttpRequestException ex)
			{
				HandleWebException(model.Device, ex, Resources.WebExceptionGettingBackupState + ex);
			}
			catch (Exception ex)
			{
				GetLogger(model.Device).Log(model.Device, "Exception posting state {0} {1} {2}", url, state, ex.ToString());
				model.Device.OperationError = new SdkException((int)SdkStatus.SdkError, Resources.UnexpectedErrorWhenAttemptingToChangeStateFor, ex);
			}
			// After a 500 response the device status is read to get its own error. A generic error
			// is used only if that read sets none.
			if (serverError)
			{
				//if there's an internal server error usually the device isn't functioning correctly
				await GetBackupRestoreStatus(wc, model.Device, cts);
				//overwirte the missing or 404 with this error
				if (model.Device.OperationError == null)
				{
					GetLogger(model.Device).Log(model.Device, "Server error without exception when posting state change {0} {1}", url, state);
					model.Device.OperationError = new SdkException((int)SdkStatus.SdkError, Resources.UnexpectedErrorWhenAttemptingToChangeStateFor);
				}
			}
		}

		/// <summary>
		/// Monitor the heartbeat to get notified when the backup is complete
		/// </summary>
		/// <param name="model">The model to update with a timeout or the new backup values</param>
		/// <param name="progress">The progress tracker maintained by the user</param>
		/// <param name="cts">Cancellation</param>
		/// <returns></returns>
		protected async Task MonitorBackup(BackupRestoreModel model, IProgress<DeviceModel> progress, CancellationToken cts)
		{
			try
			{
				using (var wc = new HttpClient())
				{
					wc.Timeout = GetTimeout(model.Device);
					var lastPercent = 0;
					while (true)
					{
						// This is checked before each poll, so cancelling stops the loop within
						// about one second.
						cts.ThrowIfCancellationRequested();
						// A failed status read ends the loop. The "lost connection" error is then
						// set with the status error appended.
						if (!await GetBackupRestoreStatus(wc, model.Device, cts))
						{
							break;
						}
						//check for complete
						if (model.Device.LastBackupRestoreState.State == BackupRestoreStates.BackupReady)
						{
							//flat out finished
							ReportProgress(model.Device, progress, Resources.BackupReady, 100);
							return;
						}
						else if (model.Device.LastBackupRestoreState.State == BackupRestoreStates.CreatingBackup)
						{
							if (model.Device.LastBackupRestoreState.Percent != lastPercent)
							{
								lastPercent = model.Device.LastBackupRestoreState.Percent.GetValueOrDefault();
								// The device reports creation as 0–100, but this phase is shown as
								// 0–75 of the whole job, leaving the rest for the download. For
								// example, 40 becomes 30 and 100 becomes 75. Integer division
								// rounds down, so 1 becomes 0.
								var totalPercent = Math.Min(100, lastPercent * 3 / 4);
								ReportProgress(model.Device, progress, Resources.CreatingBackup, totalPercent);
							}
						}
						await Task.Delay(1000, cts);
					}
					model.Device.OperationError =
						new SdkException((int)SdkStatus.SdkError, Resources.LostConnectionWhileBackingUp + model.Device.OperationErrorMessage);
				}
			}
			catch (TaskCanceledException ex)
			{
				//cancel was not because of us
				HandleTaskCanceledException(model.Device, cts, ex, Resources.BackupWasCancelled);
			}
			catch (HttpRequestException ex)
			{
				HandleWebException(model.Device, ex, Resources.WebExceptionGettingBackupInfoWhileMonitoring + ex);
			}
			catch (Exception ex)
			{
				GetLogger(model.Device).Log(model.Device, "Exception Posting state {0}", ex.ToString());
				model.Device.OperationError = new SdkException((int)SdkStatus.SdkError, Resources.UnexpectedError, ex);
			}
		}

		/// <summary>
		/// Monitor the heartbeat to get notified when the restore is complete
		/// </summary>
		/// <param name="model">The model to update with a timeout or the new backup values</param>
		/// <param name="progress">The progress tracker maintained by the user</param>
		/// <param name="cts">Cancellation</param>
		/// <returns></returns>
		protected async Task MonitorRestore(BackupRestoreModel model, IProgress<DeviceModel> progress, CancellationToken cts)
		{
			try
			{
				using (var wc = new HttpClient())
				{
					wc.Timeout = GetTimeout(model.Device);
					var lastPercent = 0;
					while (true)
					{
						// This is checked before each poll, so cancelling stops the loop within
						// about one second.
						cts.ThrowIfCancellationRequested();
						// A failed status read ends the loop. The "lost connection" error is then
						// set with the status error appended.
						if (!await GetBackupRestoreStatus(wc, model.Device, cts))
						{
							break;
						}
						if (model.Device.LastBackupRestoreState.State == BackupRestoreStates.RestoreComplete)
						{
							ReportProgress(model.Device, progress, Resources.RestoreComplete, 100);
							return;
						}
						else if (model.Device.LastBackupRestoreState.State == BackupRestoreStates.Restoring)
						{
							if (model.Device.LastBackupRestoreState.Percent != lastPercent)
							{
								lastPercent = model.Device.LastBackupRestoreState.Percent.GetValueOrDefault();
								// Creation runs only after the upload, which is shown as 0–50
								// (percent / 2), so this phase starts at 50. Each device percent
								// counts double and the result is capped. For example, 10 becomes
								// 70, and 25 or more becomes 100.
								var totalPercent = Math.Min(100, lastPercent * 2 + 50);
								ReportProgress(model.Device, progress, Resources.Restoring, totalPercent);
							}
						}
						await Task.Delay(1000, cts);
					}
					model.Device.OperationError =
						new SdkException((int)SdkStatus.SdkError, Resources.LostConnectionWhileWaitingForRestoreToBeWritten + model.Device.OperationErrorMessage);
				}
			}
			catch (HttpRequestException ex)
			{
				HandleWebException(model.Device, ex, Resources.WebExceptionGettingWhileMonitoringRestore + ex);
			}
			catch (TaskCanceledException ex)
			{
				//cancel was not because of us
				HandleTaskCanceledException(model.Device, cts, ex, Resources.RestoreWasCancelled);
			}
			catch (Exception ex)
			{
				GetLogger(model.Device).Log(model.Device, "Exception Posting state {0}", ex.ToString());
				model.Device.OperationError = new SdkException((int)SdkStatus.SdkError, Resources.UnexpectedError, ex);
			}
		}


		#endregion

		#region Backup File Operations

		/// <summary>
		/// Downloads the file from the web service and reports progress to the caller's book keeping
		/// </summary>
		/// <param name="model">Model containing device to download from and books to keep track on</param>
		/// <param name="progress">The reporting class to report any progress to</param>
		/// <returns>The path of the downloaded backup file</returns>
		/// <remarks>Wrapped in a try block to interpret and log all web exceptions</remarks>
		protected async Task<string> DownloadBackupFile(BackupRestoreModel model, IProgress<DeviceModel> progress, HttpClient wc, CancellationToken cts)
		{
			bool serverError = false;
			string path = null;
			try
			{
				//compute the name	and folder	
				path = GetNewBackupName(model.Device.HostName, mFactory.BackupFolder);
				var progressHandler = new Progress<int>((percent =>
				{
					// The download is scaled to 0–75, the same range the creation phase used. For
					// example, 60 becomes 45.
					ReportProgress(model.Device, progress, Resources.DownloadingBackup, (int)(percent * .75), false);
				}));
				using (var file = File.OpenWrite(path))
				{
					await wc.DownloadStreamAsync(new Uri(CreateUrl(model.Device, UrlEndPoints.BackupFile)),
						progressHandler, file, cts);
				}
				ReportProgress(model.Device, progress, Resources.BackupFileDownloaded, 75);
			}
			catch (HttpRequestException ex)
			{
				HandleWebException(model.Device, ex, Resources.WebExceptionWhileDownloadingBackupFile + ex);
			}
			catch (TaskCanceledException ex)
			{
				//cancel was not because of us
				HandleTaskCanceledException(model.Device, cts, ex, Resources.BackupWasCancelled);
			}
			catch (SdkException ex)
			{
				GetLogger(model.Device).Log(model.Device, "Error\\n" + ex);
				// A 500 from a large transfer is taken as a device problem. The device status is
				// read instead of keeping this exception.
				if (ex.ErrorCode == (int)HttpStatusCode.InternalServerError)
				{
					//it's quite common for the download of huge files to throw an internal server error
					//probably because vxworks can't cope - if this error is caught it's likely to be a device issue instead
					serverError = true;
				}
				else
				{
					model.Device.OperationError = ex;
				}
			}
			catch (Exception ex)
			{
				GetLogger(model.Device).Log(model.Device, "Unexcepted web error\\n" + ex);
				model.Device.OperationError = new SdkException((int)SdkStatus.SdkError, Resources.UnexpectedError, ex);
			}
			if (serverError)
			{
				//if there's an internal server error usually the device isn't functioning correctly
				await GetBackupRestoreStatus(wc, model.Device, cts);
			}
			// The path is returned even when the download failed. Callers must check
			// OperationError before using it.
			return path;
		}

		/// <summary>
		/// Uploads the backup file to the web service and reports progress to the caller's book keeping
		/// </summary>
		/// <param name="model">Model containing device to upload to and books to keep track on</param>
		/// <param name="progress">The reporting class to report any progress to</param>
		/// <returns></returns>
		/// <remarks>Wrapped in a try block to interpret and log all web exceptions</remarks>
		protected async Task UploadBackup(BackupRestoreModel model, IProgress<DeviceModel> progress, HttpClient wc, NetworkCredential userCredentials, CancellationToken cts)
		{
			bool serverError = false;
			try
			{
				var progressHandler = new Progress<int>((percent =>
				{
					// The upload fills the first half of the restore progress. For example, 80
					// becomes 40. MonitorRestore then starts from 50.
					ReportProgress(model.Device, progress, Resources.UploadingBackup, percent / 2, false);
				}));
				await wc.UploadStreamAsync(new Uri(CreateUrl(model.Device, UrlEndPoints.BackupFile)),
					progressHandler,
					File.OpenRead(model.SelectedBackupFile.Path), cts); 
			}
			catch (HttpRequestException ex)
			{
				HandleWebException(model.Device, ex, Resources.WebExceptionWhileUploadingBackup + ex);
			}
			catch (TaskCanceledException ex)
			{
				//cancel was not because of us
				HandleTaskCanceledException(model.Device, cts, ex, Resources.BackupWasCancelled);
			}
			catch (SdkException ex)
			{
				GetLogger(model.Device).Log(model.Device, "Error\\n" + ex);
				// A 500 from a large transfer is taken as a device problem. The device status is
				// read instead of keeping this exception.
				if (ex.ErrorCode == (int)HttpStatusCode.InternalServerError)
				{
					//it's quite common for the transfer of huge files to throw an internal server error
					//probably because vxworks can't cope - if this error is caught it's likely to be a device issue instead
					serverError = true;
				}
				else
				{
					model.Device.OperationError = ex;
				}
			}
			catch (Exception ex)
			{
				GetLogger(model.Device).Log(model.Device, "Unexpected error uploading backup\\n" + ex);
				model.Device.OperationError = new SdkException((int)SdkStatus.SdkError, Resources.UnexpectedErrorUploadingBackup);
			}
			if (serverError)
			{
				//if there's an internal server error usually the device isn't functioning correctly
				await GetBackupRestoreStatus(wc, model.Device, cts);
			}
		}

		#endregion


		private TimeSpan GetTimeout(DeviceModel model)
		{
			// Any scope other than the default counts as remote and gets the fixed 240 seconds.
			// Only devices in the default scope use BackupRestoreTimeout, which can be changed.
			return model.NetworkScope != default(DeviceModel.Scope) ? RemoteBackupRestoreTimeout : BackupRestoreTimeout;
		}

		#endregion
	}

}
