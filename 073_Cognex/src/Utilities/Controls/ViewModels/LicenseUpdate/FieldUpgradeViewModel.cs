/*
 * Runs a device license field-upgrade workflow and publishes each step's outcome as a status
 * message. Initialization reads the device's license configuration report and fills
 * LicenseDetails. Creating a request file fetches the upgrade context from the device, writes its
 * request bytes to a temp file, asks the user where to save it, and copies it there. Applying an
 * upgrade asks for a file, loads its bytes into the device's field-upgrade data, sends that data
 * to the device, stores the returned data and refreshes the license details. Every service call
 * passes the device's one FieldUpgradeControllerData and the shared _cancelSrc token, and every
 * message goes through BroadcastLatest.
 */
namespace Cognex.Utilities.Controls.ViewModels.LicenseUpdate
{
	using System;
	using System.Collections.ObjectModel;
	using System.IO;
	using System.Reactive;
	using System.Threading.Tasks;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using Cognex.CogNamer.Client.Attributes;
	using Cognex.Mvvm;
	using Cognex.Utilities.Sdk;
	using Cognex.Utilities.Sdk.InSightController;
	using Cognex.Utilities.Controls.ViewModels.Properties;
	using Cognex.Foundations.Mvvm.Common;
	using Cognex.Extensions;
	
	
	public partial class FieldUpgradeViewModel : BaseSingleDeviceActionViewModel<FieldUpgradeControllerViewModel>
	{
        public override async Task Initialize()
        {
            // The base initialization completes before the license report is read, so the refresh
            // runs against the device state that initialization leaves behind.
            await base.Initialize();
            await RefreshLicenseInfo();
        }

		public string RetrievalStatus {
			get {
				return GetBaggedField<string>();
			}
			set {
				SetBaggedField(value, true);
			}
		}

		public override string Heading { get { return this.heading; } }

		public ObservableCollection<ILicenseItemDetails> LicenseDetails { get {
 return this.licenseDetails; } }

        protected partial class CustomProgress : Progress<InSightController>, IDisposable
		{
			public bool IsEnabled { get; set; } = true;

			/// <summary>
			/// Progress&lt;T&gt; posts reports to the synchronization context it captured, so a
			/// report can arrive after the operation's using block has ended. Dispose clears
			/// IsEnabled so such late reports are dropped instead of overwriting the final status.
			/// </summary>
			protected override void OnReport(InSightController value)
			{
				if (!this.IsEnabled) {
					return;
				}
				// Forwards only the controller's Status to the owning view model, which was passed
				// in as the constructor argument.
				this.viewModel.ReportStatus(value.Status);
			}

			public void Dispose()
			{
				this.IsEnabled = false;
			}
		}

		public Cognex.Mvvm.AsyncDelegateCommand CreateLicenseUpdateFileCommand { get {
            return this.createLicenseUpdateFile; } }
		
		public Cognex.Mvvm.AsyncDelegateCommand ApplyLicenseUpgradeFileCommand { get {
            return this.applyLicenseUpgradeFile; } }

		public Cognex.Mvvm.AsyncDelegateCommand ShowLogsCommand { get; set; }

		public bool HasWibuDetails {
			get { return GetBaggedField<bool>(); }
			set { SetBaggedField(value, true); }
		}

		public string WibuFWVersion {
			get { return GetBaggedField<string>(); }
			set { SetBaggedField(value, true); }
		}

		public InSightController.LastOperationStatus LastStatus {
			get { return GetBaggedField<InSightController.LastOperationStatus>(); }
			set { SetBaggedField(value, true); }
		}

		public string CognexSupportUrl { get { return "https://support.example/"; } }

        /// <summary>
        /// Special use broadcast handler for confirming if device restart for dialogs in
        /// FieldUpgrade workflow.
        /// </summary>
        async Task<bool> ConfirmRestart()
        {
            bool value = false;

            var message = new Cognex.Foundations.Mvvm.Common.YesNoPromptViewModel() {
                Heading = this.Heading,
                Message = Resources.DeviceWillBeRestarted,
            };

            // A false result from the prompt leaves value false, and the callers then treat the
            // restart as declined and cancel.
            if (await this.Broadcast(message)) {
                value = true;
            }

            return value;
        }

		private async Task CreateLicenseUpdateFile()
		{
            ClearUpgradeResult();

            // The variable first holds whether the service requires a restart confirmation for
            // this device type. It becomes true only if the user then declines the prompt; when no
            // confirmation is required, the flow continues without asking.
            bool cancelled = this.upgradeService.ShouldConfirmDeviceRestart(this.Device.CogNamerType);
            if (cancelled) {
                cancelled = !(await ConfirmRestart());
            }
            if (cancelled) {
                BroadcastLatest(Resources.LicenseRetreivalCancelled);
                return;
            }

            // The using scope keeps the in-progress indicator active through the download, the
            // save dialog and the copy. Disposal ends the operation on the early returns as well.
            using (OperationsInProgressIndicator.CreateOperation()) {
                // download the request file from device
                var requestFile = await TryDownloadRequestFileAsync();
                // A null result means the download failed and TryDownloadRequestFileAsync has
                // already reported why, so the method returns without adding another message.
                if (requestFile == null) return;

                var saveFile = new SaveFileViewModel() {
                    Message = Resources.SaveLicenseUpgradeRequestFile,
                    Heading = Resources.SaveLicenseUpgradeRequestFile,
                    DefaultFileName = this.upgradeService.GetDefaultRequestFileName(this.requestFileNameContext),
                    Filters = new List<FileViewModel.FileFilter>() { this.requestFileFilter },
                };

                if (!(await Broadcast(saveFile))) {
                    // The user dismissed the save dialog, so the empty string clears both the
                    // indicator message and RetrievalStatus.
                    BroadcastLatest("");
                    return;
                }

                var targetFile = new FileInfo(saveFile.ChosenFile);
                // The request is first written to a temp file and copied here with overwrite
                // allowed, so an existing file the user picked is replaced; the temp copy is
                // deleted whether or not the copy succeeds.
                try {
                    requestFile.CopyTo(targetFile.FullName, true);
                    RetrievalStatus = string.Format(Resources.UpgradeRequestFileSavedTo0, targetFile.FullName);
                } catch (Exception ex) {
                    ReportStatus(new InSightController.LastOperationStatus() {
                        Error = ex, Status = ex.Message, Type = InSightController.StatusType.Error
                    });
                } finally {
                    requestFile.Delete();
                }
            }

            // Execution reaches this only when the flow gets past the save dialog. The early
            // returns above skip it.
            RejectCommand.RaiseCanExecuteChanged();
		}

        /// <summary>
        /// This method will ask the user for a license upgrade file and apply it to the device.
        /// </summary>
        private async Task ApplyLicenseUpgradeFile()
        {
            // Smart cameras never prompt. Any other device type prompts only when HasWibuDetails
            // is true, so a different type with HasWibuDetails false proceeds straight to the file
            // dialog.
            bool cancelled = this.Device.CogNamerType == CogNamerNetworkDeviceType.InSightSmartCamera ? false : HasWibuDetails;
            if (cancelled) {
                cancelled = !(await ConfirmRestart());
            }
            if (cancelled) {
                BroadcastLatest(Resources.LicenseRetreivalCancelled);
                return;
            }

            using (OperationsInProgressIndicator.CreateOperation()) {
                var file = new OpenFileViewModel() { 
                    Message = Resources.SelectLicenseUpdateFile, 
                    Heading = Resources.SelectLicenseUpdateFile,
                    Filters = new List<FileViewModel.FileFilter>() { this.upgradeFileFilter },
                };

                if (!(await Broadcast(file))) {
                    BroadcastLatest("");
                    return;
                }

                // LoadLicenseUpgradeFile catches and reports its own errors, so nothing is caught
                // here.
                await LoadLicenseUpgradeFile(new FileInfo(file.ChosenFile));
            }

            RejectCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// This method will read the license upgrade data from file and attempt to set it
        /// <see cref="InSightControllerFieldUpgradeData.LicenseUpgradeData" /> then attempt to apply the upgrade.
        /// </summary>
        /// <param name="fileInfo">file that contains license upgrade data</param>
        private async Task LoadLicenseUpgradeFile(FileInfo fileInfo)
        {
            try {
                BroadcastLatest(Resources.UnpackingLicenseData);
                // The whole file becomes the device's LicenseUpgradeData. ApplyUpgrade sends it,
                // because it passes this same FieldUpgradeControllerData to the service.
                using ( FileStream stream = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.Read) )
                using ( BinaryReader reader = new BinaryReader(stream) )
                    this.Device.FieldUpgradeControllerData.LicenseUpgradeData = reader.ReadBytes((int)stream.Length);
            } catch (Exception ex) {
                ReportStatus(new InSightController.LastOperationStatus() {
                    Error = ex, Status = Resources.CouldNotUnpackUpdateFile, Type = InSightController.StatusType.Error
                });
                return;
            }

            try {
                // The data returned by the service replaces the device data before its error is
                // checked, so the refresh sees the state after the apply even when it failed. The
                // apply error is reported after the refresh, which makes it the last message
                // shown.
                var data = await ApplyUpgrade();
                this.Device.FieldUpgradeControllerData = data;
                await RefreshLicenseInfo();
                if (data.Status.Error != null) {
                    ReportStatus(data.Status);
                    return;
                }

                BroadcastLatest(Resources.LicenseUpgradeApplied);
            } catch (Exception ex) {
                ReportStatus(new InSightController.LastOperationStatus() {
                    Error = ex, Status = Resources.CouldNotUnpackUpdateFile, Type = InSightController.StatusType.Error
                });
                return;
            }
        }

		/// <summary>
		/// This method will gather the license details of the device and its license container information.
		/// </summary>
		private async Task RefreshLicenseInfo()
		{
			try {
				// GetConfigReport returns the first result of the batch. An error in that result
				// is shown as is, and the license details are left untouched.
				var data = await GetConfigReport();
				if (data.Status.Error != null) {
					ReportStatus(data.Status);
					return;
				}

				// If the report data does not implement the interface, the cast throws. The catch
				// below then reports it as CouldNotRetrieveUpdateFile.
				var licenseContainerInfo = (IFieldUpgradeLicenseContainerInfo)data.LicenseConfigReportData;
				// The service fills the bound LicenseDetails collection in place, so views bound
				// to it update without the property changing.
				this.upgradeService.PopulateLicenseContainerInfo(licenseContainerInfo, LicenseDetails);
				WibuFWVersion = this.upgradeService.GetWibuFWVersion(licenseContainerInfo);
			} catch (Exception ex) {
				ReportStatus(new InSightController.LastOperationStatus() {
					Error = ex, Status = Resources.CouldNotRetrieveUpdateFile, Type = InSightController.StatusType.Error
				});
			}
		}

		/// <summary>
		/// This method will attempt to gather the current device configuration related to 
		/// intelligent device licensing.
		/// </summary>
		protected async Task<InSightControllerFieldUpgradeData> GetConfigReport()
		{
			// The service works on arrays, so the device data is wrapped in a one-element array.
			// WhenAll awaits the batch, and First takes its single result.
			var results = await this.upgradeService.GetConfigReport(
				new InSightControllerFieldUpgradeData[] { this.Device.FieldUpgradeControllerData },
				this._cancelSrc.Token).WhenAll();
			return results.First();
		}

		/// <summary>
		/// This method will attempt to gather the current update context for the device.
		/// </summary>
		/// <returns>updated context from device</returns>
		public async Task<InSightControllerFieldUpgradeData> GetUpgradeContext()
		{
			// Disposing the progress object when the call returns turns off any reports that
			// arrive late.
			using (var progress = new CustomProgress(this)) {
				var results = await this.upgradeService.GetUpgradeContext(
					new InSightControllerFieldUpgradeData[] { this.Device.FieldUpgradeControllerData },
					progress,
					this._cancelSrc.Token).WhenAll();
				return results.First();
			}
		}

		/// <summary>
		/// This method will apply the loaded license upgrade data to the device.
		/// </summary>
		/// <returns>updated context from device</returns>
		private async Task<InSightControllerFieldUpgradeData> ApplyUpgrade()
		{
			using (var progress = new CustomProgress(this)) {
				var results = await this.upgradeService.ApplyUpgrade(
					new InSightControllerFieldUpgradeData[] { this.Device.FieldUpgradeControllerData },
					progress,
					this._cancelSrc.Token).WhenAll();
				return results.First();
			}
		}

		/// <summary>
		/// This method will attempt to gather the current update context for the device. Once completed
		/// the upgrade is retrieved and saved to file.
		/// </summary>
		/// <returns>file located where the request was stored</returns>
		private async Task<FileInfo> TryDownloadRequestFileAsync()
		{
			ClearUpgradeResult();
			try {
				BroadcastLatest(Resources.RetrievingLicenseData);
                // The device data is replaced only after the error check, so a failed fetch leaves
                // the existing data in place.
                var data = await GetUpgradeContext();
                if (data.Status.Error != null) {
                    ReportStatus(data.Status);
                    return null;
                }

				this.Device.FieldUpgradeControllerData = data;
				// GetTempFileName creates an empty file on disk. FileMode.Create then truncates it
				// and writes the request bytes, and the caller owns deleting it.
				var requestFile = new FileInfo(Path.GetTempFileName());
				var requestData = this.Device.FieldUpgradeControllerData.LicenseRequestData;
				using ( var fs = requestFile.Open(FileMode.Create, FileAccess.Write, FileShare.None) )
				{
					fs.Write(requestData, 0, requestData.Length);
				}
				BroadcastLatest(Resources.UpgradeFileDownloaded);

				// The license details are refreshed after the download so they match the context
				// that was just fetched.
				await RefreshLicenseInfo();
				return requestFile;
			} catch (Exception ex) {
				ReportStatus(new InSightController.LastOperationStatus() {
					Error = ex, Status = Resources.CouldNotRetrieveUpdateFile, Type = InSightController.StatusType.Error
				});
				return null;
			}
		}

		private async Task ShowLogs()
		{
			// The result of the logs dialog is ignored; the call only waits for the dialog to
			// close.
			await Broadcast(new FieldUpgradeLogsViewModel());
		}

		private void OnControllerUpdated(InSightController controller)
		{
			// If the controller is not InSightControllerFieldUpgradeData, the cast throws, and
			// neither the device data nor the status is updated.
			this.Device.FieldUpgradeControllerData = (InSightControllerFieldUpgradeData)controller;
			ReportStatus(controller.Status);
		}

		private void ReportStatus(InSightController.LastOperationStatus status)
		{
			BroadcastLatest(FormatStatus(status));
		}

		private void BroadcastLatest(string message)
		{
			// Both targets get the same text, so the progress indicator and the bound
			// RetrievalStatus always show the latest message together.
			OperationsInProgressIndicator.LatestMessage = message;
			RetrievalStatus = message;
		}

		private string FormatStatus(InSightController.LastOperationStatus status)
		{
			// Every branch yields the Status text. Concat turns a null Status into an empty string
			// for Critical, Error, Warning and Caution, while the default branch returns null
			// unchanged.
			switch (status.Type) {
				case InSightController.StatusType.Critical:
				case InSightController.StatusType.Error:
					return string.Concat("", status.Status);
				case InSightController.StatusType.Warning:
				case InSightController.StatusType.Caution:
					return string.Concat("", status.Status);
				default:
					return status.Status;
			}
		}
		
        private void ClearUpgradeResult()
        {
			// All three status fields are reset so that an earlier run's error, type or message is
			// not carried into the data the next service call receives.
			this.Device.FieldUpgradeControllerData.Status.Error = null;
            this.Device.FieldUpgradeControllerData.Status.Type = InSightController.StatusType.None;
            this.Device.FieldUpgradeControllerData.Status.Status = "";
        }

	}
}
