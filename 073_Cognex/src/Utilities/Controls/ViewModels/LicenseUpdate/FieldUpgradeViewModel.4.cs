/*
 * Drives a single device's license field upgrade in two user-started steps: getting a license
 * request from the device and saving it to a file the user picks, and loading an upgrade file the
 * user picks and applying it to the device. Both command methods may first ask the user to confirm
 * a restart. They then run inside an in-progress operation scope, broadcast file dialog view
 * models, and call SDK methods with the device's FieldUpgradeControllerData, storing each returned
 * result back on the device. Exceptions from the SDK calls are caught by their callers and passed
 * to OnProgressChanged, which writes the same text to the operations indicator and
 * RetrievalStatus. After a retrieval or an apply, RefreshLicenseDetails reads the configuration
 * report again to refill LicenseDetails and WibuFWVersion.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Extensions;
using Cognex.Foundations.Mvvm.Common;
using Cognex.Mvvm;
using Cognex.Utilities.Controls.ViewModels.Properties;
using Cognex.Utilities.Sdk;
using Cognex.Utilities.Sdk.InSightController;

namespace Cognex.Utilities.Controls.ViewModels.LicenseUpdate
{
    ///<summary>
    ///Class to manage field upgrade process
    ///</summary>
    public partial class FieldUpgradeViewModel : BaseSingleDeviceActionViewModel<FieldUpgradeControllerViewModel>
    {
        /// <summary>
        /// Device type that applies a license upgrade without asking to restart
        /// </summary>
        private const CogNamerNetworkDeviceType DeviceTypeWithoutRestartPrompt = (CogNamerNetworkDeviceType)3074;

        /// <summary>
        /// Initialize the field upgrade process
        /// </summary>
        /// <returns></returns>
        public override async Task Initialize()
        {
            // The base initialization runs first so the device and SDK state used by the refresh
            // are ready. RefreshLicenseDetails catches its own errors, so a device that can't be
            // read shows a status message instead of failing initialization.
            await base.Initialize();
            await this.RefreshLicenseDetails();
        }

        /// <summary>
        /// Creates a CustomProgress
        /// </summary>
        protected partial class CustomProgress : Progress<InSightController>, IDisposable
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="owner"></param>
            public CustomProgress(FieldUpgradeViewModel owner)
            {
                // The owner receives every forwarded status, so a progress object belongs to
                // exactly one view model.
                this._owner = owner;
                // Starts enabled so reports are forwarded as soon as the SDK call begins.
                this.IsEnabled = true;
            }

            /// <summary>
            /// Getter/Setter for IsEnabled
            /// </summary>
            public bool IsEnabled {get; set;}

            /// <summary>
            /// OnReport
            /// </summary>
            /// <param name="value"></param>
            protected override void OnReport(InSightController value)
            {
                // Progress<T> posts reports to the synchronization context it captured when it was
                // built, so a report can arrive after the using block that created it has ended.
                // Once Dispose has run, such late reports are dropped here.
                if (!this.IsEnabled) return;

                // Only the status part of the reported controller is shown. The rest of the
                // controller data is taken from the awaited result, not from progress reports.
                _owner.OnProgressChanged(value.Status);
            }

            /// <summary>
            /// Disposes of this
            /// </summary>
            public void Dispose()
            {
                // Disposing only turns forwarding off and releases nothing, which lets a using
                // block fence the reports that belong to one SDK call.
                this.IsEnabled = false;
            }
        }

        /// <summary>
        /// Getter/Setter for RetrievalStatus
        /// </summary>
        public string RetrievalStatus
        {
            get => GetBaggedField<string>();
            set => this.SetBaggedField(value);
        }

        /// <summary>
        /// Getter for this view's heading
        /// </summary>
        public override string Heading => this._heading;

        /// <summary>
        /// Getter for LicenseDetails
        /// </summary>
        public ObservableCollection<ILicenseItemDetails> LicenseDetails => this._licenseDetails;

        /// <summary>
        /// Getter for CreateLicenseUpdateFileCommand
        /// </summary>
        public AsyncDelegateCommand CreateLicenseUpdateFileCommand => this._createLicenseUpdateFileCommand;

        /// <summary>
        /// Getter for ApplyLicenseUpgradeFileCommand
        /// </summary>
        public AsyncDelegateCommand ApplyLicenseUpgradeFileCommand => this._applyLicenseUpgradeFileCommand;

        /// <summary>
        /// Getter/Setter for ShowLogsCommand
        /// </summary>
        public AsyncDelegateCommand ShowLogsCommand
        {
            get => _showLogsCommand;
            set => _showLogsCommand = value;
        }

        /// <summary>
        /// Getter/Setter for HasWibuDetails
        /// </summary>
        public bool HasWibuDetails
        {
            get => GetBaggedField<bool>();
            set => this.SetBaggedField(value);
        }

        /// <summary>
        /// Getter/Setter for WibuFWVersion
        /// </summary>
        public string WibuFWVersion
        {
            get => GetBaggedField<string>();
            set => this.SetBaggedField(value);
        }

        /// <summary>
        /// Getter/Setter for LastStatus
        /// </summary>
        public InSightController.LastOperationStatus LastStatus
        {
            get => GetBaggedField<InSightController.LastOperationStatus>();
            set => this.SetBaggedField(value);
        }

        /// <summary>
        /// Getter for the support address
        /// </summary>
        public string CognexSupportUrl => "";

        #region Command Methods

        /// <summary>
        ///  Method for _createLicenseUpdateFileCommand
        /// </summary>
        /// <returns></returns>
        private async Task CreateLicenseUpdateFile()
        {
            this.ResetStatus();

            // The variable first holds whether the SDK wants a restart confirmation for this
            // device type. If no confirmation is needed it stays false and the request goes ahead
            // without a prompt.
            var cancelled = this._sdk.ShouldConfirmDeviceRestart(Device.CogNamerType);
            if (cancelled)
            {
                // When confirmation is needed, declining the prompt turns the flag into a cancel.
                // For example, if the SDK asks for confirmation and the user answers no, the flag
                // becomes true and the retrieval stops with the cancelled message.
                cancelled = !await PromptRestart();
            }
            if (cancelled)
            {
                OnProgressChanged(Resources.LicenseRetreivalCancelled);
                return;
            }

            // The operation scope wraps the device retrieval, the save dialog and the copy, so the
            // indicator stays busy until the file is saved or the user gives up.
            using (this.OperationsInProgressIndicator.CreateOperation())
            {
                // A null result means GetLicenseRequestFile has already shown why it failed, so
                // nothing more is reported here.
                var requestFile = await this.GetLicenseRequestFile();
                if (requestFile == null)
                {
                    return;
                }

                var fileVm = new SaveFileViewModel { Message = Resources.SaveLicenseUpgradeRequestFile, Heading = Resources.SaveLicenseUpgradeRequestFile };
                // The suggested file name comes from the SDK and depends on the stored device
                // type, not on anything the user entered.
                fileVm.DefaultFileName = this._sdk.GetDefaultRequestFileName(this._deviceType);
                fileVm.Filters = new List<FileViewModel.FileFilter> { _requestFileFormat };

                // A false result from the save dialog means no file was chosen. The temporary
                // request file is not deleted on this path.
                if (!await this.Broadcast(fileVm))
                {
                    OnProgressChanged("");
                    return;
                }

                var file = new FileInfo(fileVm.ChosenFile);
                // Overwrites any existing file at the chosen path. The temporary file is deleted
                // whether or not the copy succeeds.
                try
                {
                    requestFile.CopyTo(file.FullName, true);
                    // The success message names the full path that was written, so the user can
                    // find the saved request.
                    this.RetrievalStatus = string.Format(Resources.UpgradeRequestFileSavedTo0, file.FullName);
                }
                catch (Exception ex)
                {
                    // Copy errors such as access denied are shown with the exception's own message
                    // and an Error type, so FormatStatus treats them as errors.
                    OnProgressChanged(new InSightController.LastOperationStatus
                    {
                        Error = ex,
                        Status = ex.Message,
                        Type = InSightController.StatusType.Error
                    });
                }
                finally
                {
                    requestFile.Delete();
                }
            }

            // The reject command's can-execute state is rechecked once the operation scope has
            // closed and the indicator no longer reports this operation.
            this.RejectCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Method for _applyLicenseUpgradeFileCommand
        /// </summary>
        /// <returns></returns>
        private async Task ApplyLicenseUpgradeFile()
        {
            // A restart prompt is only considered when Wibu details are present and the device
            // isn't the one type that applies upgrades without a restart. For that type, or
            // without Wibu details, the flag stays false and no prompt is shown.
            var promptRestart = Device.CogNamerType != DeviceTypeWithoutRestartPrompt && this.HasWibuDetails;
            if (promptRestart)
            {
                // Declining the prompt makes the flag true, which cancels the apply before any
                // file is chosen.
                promptRestart = !await PromptRestart();
            }
            if (promptRestart)
            {
                OnProgressChanged(Resources.LicenseRetreivalCancelled);
                return;
            }

            using (this.OperationsInProgressIndicator.CreateOperation())
            {
                var fileVm = new OpenFileViewModel { Message = Resources.SelectLicenseUpdateFile, Heading = Resources.SelectLicenseUpdateFile };
                // Only the upgrade file format is offered, so the user can't pick a request file
                // here by mistake.
                fileVm.Filters = new List<FileViewModel.FileFilter> { _upgradeFileFormat };

                if (!await this.Broadcast(fileVm))
                {
                    OnProgressChanged("");
                    return;
                }

                // UploadLicenseFile reports its own failures, so a failed read or apply still
                // leaves the flow here and closes the operation scope normally.
                await this.UploadLicenseFile(new FileInfo(fileVm.ChosenFile));
            }

            this.RejectCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Method for _showLogsCommand
        /// </summary>
        /// <returns></returns>
        private async Task ShowLogs()
        {
            await this.Broadcast(new FieldUpgradeLogsViewModel());
        }

        #endregion

        /// <summary>
        /// Clears the status of the current field upgrade data
        /// </summary>
        private void ResetStatus()
        {
            // This clears the previous outcome on the device's stored status before a new
            // retrieval starts, so an earlier error doesn't carry into the new attempt.
            Device.FieldUpgradeControllerData.Status.Error = null;
            Device.FieldUpgradeControllerData.Status.Type = InSightController.StatusType.InProgress;
            Device.FieldUpgradeControllerData.Status.Status = "";
        }

        /// <summary>
        /// Stores the updated controller data and shows its status
        /// </summary>
        /// <param name="controller"></param>
        private void OnControllerUpdated(InSightController controller)
        {
            // The cast assumes the SDK returns field upgrade data. Any other controller type
            // throws here before the status is shown.
            Device.FieldUpgradeControllerData = (InSightControllerFieldUpgradeData)controller;
            OnProgressChanged(controller.Status);
        }

        /// <summary>
        /// Shows the given operation status
        /// </summary>
        /// <param name="status"></param>
        private void OnProgressChanged(InSightController.LastOperationStatus status)
        {
            // The status object is turned into display text first, so every status takes the same
            // path as plain messages.
            OnProgressChanged(FormatStatus(status));
        }

        /// <summary>
        /// Shows the given message
        /// </summary>
        /// <param name="message"></param>
        private void OnProgressChanged(string message)
        {
            // Both targets always receive the same text, which keeps the progress indicator and
            // the bound RetrievalStatus in step.
            this.OperationsInProgressIndicator.LatestMessage = message;
            this.RetrievalStatus = message;
        }

        /// <summary>
        /// Builds the text shown for an operation status
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private string FormatStatus(InSightController.LastOperationStatus status)
        {
            // Error and failure types share one branch, and warning types share another. Any other
            // type, such as InProgress, falls to the default branch.
            switch (status.Type)
            {
                case InSightController.StatusType.Error:
                case InSightController.StatusType.OperationFailed:
                    return "" + status.Status;
                case InSightController.StatusType.Warning:
                case InSightController.StatusType.OperationWarning:
                    return "" + status.Status;
                default:
                    return status.Status;
            }
        }

        /// <summary>
        /// Retrieves the license upgrade request from the device into a temporary file
        /// </summary>
        /// <returns>The temporary file, or null if the request could not be retrieved</returns>
        private async Task<FileInfo> GetLicenseRequestFile()
        {
            // The status is reset again because this method can be called on its own, not only
            // from CreateLicenseUpdateFile.
            this.ResetStatus();
            try
            {
                OnProgressChanged(Resources.RetrievingLicenseData);

                var context = await this.GetUpgradeContext();
                // SDK failures come back as an error on the returned status rather than as
                // exceptions. In that case the device data is not replaced and no temporary file
                // is created.
                if (context.Status.Error != null)
                {
                    OnProgressChanged(context.Status);
                    return null;
                }

                // The returned context replaces the device data, so the request bytes read next
                // come from this retrieval.
                Device.FieldUpgradeControllerData = context;
                // Path.GetTempFileName already creates an empty file. FileMode.Create then
                // truncates it, and FileShare.None keeps other processes out while the bytes are
                // written.
                var tempFile = new FileInfo(Path.GetTempFileName());
                var data = Device.FieldUpgradeControllerData.LicenseRequestData;
                using (var outStream = tempFile.Open(FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    outStream.Write(data, 0, data.Length);
                }

                OnProgressChanged(Resources.UpgradeFileDownloaded);
                // The license details are refreshed after the request is read, so the list
                // reflects the device state seen during this operation.
                await this.RefreshLicenseDetails();
                return tempFile;
            }
            catch (Exception ex)
            {
                // Exceptions from the SDK call, the cast or the file write all end up here. A null
                // return tells the caller the failure has already been shown.
                OnProgressChanged(
                    new InSightController.LastOperationStatus
                    {
                        Error = ex,
                        Status = Resources.CouldNotRetrieveUpdateFile,
                        Type = InSightController.StatusType.OperationFailed
                    });
                return null;
            }
        }

        /// <summary>
        /// Reads the license upgrade file and applies it to the device
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private async Task UploadLicenseFile(FileInfo file)
        {
            OnProgressChanged(Resources.UnpackingLicenseData);
            try
            {
                using (var inStream = file.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
                using (var reader = new BinaryReader(inStream))
                {
                    // The whole file is read into memory in one call and stored on the device
                    // data, where ApplyUpgrade picks it up.
                    Device.FieldUpgradeControllerData.LicenseUpgradeData = reader.ReadBytes((int)inStream.Length);
                }
            }
            catch (Exception ex)
            {
                OnProgressChanged(new InSightController.LastOperationStatus
                {
                    Error = ex,
                    Status = Resources.CouldNotUnpackUpdateFile,
                    Type = InSightController.StatusType.OperationFailed
                });
                // Returning here means a file that can't be read never reaches the device.
                return;
            }

            try
            {
                // ApplyUpgrade sends the bytes stored above, so this step has to come after the
                // read.
                var result = await this.ApplyUpgrade();
                // The result is stored before the refresh, so GetConfigReport runs with the data
                // returned by the apply.
                Device.FieldUpgradeControllerData = result;
                await this.RefreshLicenseDetails();

                // Success is decided by the absence of an error on the returned status. Otherwise
                // the device's own status text is shown.
                if (result.Status.Error == null)
                {
                    OnProgressChanged(Resources.LicenseUpgradeApplied);
                }
                else
                {
                    OnProgressChanged(result.Status);
                }
            }
            catch (Exception ex)
            {
                OnProgressChanged(new InSightController.LastOperationStatus
                {
                    Error = ex,
                    Status = Resources.CouldNotUnpackUpdateFile,
                    Type = InSightController.StatusType.OperationFailed
                });
            }
        }

        /// <summary>
        /// Reads the license details from the device
        /// </summary>
        /// <returns></returns>
        private async Task RefreshLicenseDetails()
        {
            try
            {
                var data = await this.GetConfigReport();

                if (data.Status.Error == null)
                {
                    // The cast throws if the report data doesn't implement the container
                    // interface, and the catch below reports that as a retrieval failure.
                    var licenseData = (IFieldUpgradeLicenseContainerInfo)data.LicenseConfigReportData;
                    // The SDK fills the bound LicenseDetails collection, so the view shows the new
                    // entries without a separate property change.
                    this._sdk.PopulateLicenseContainerInfo(licenseData, LicenseDetails);
                    this.WibuFWVersion = _sdk.GetWibuFWVersion(licenseData);
                }
                else
                {
                    OnProgressChanged(data.Status);
                }
            }
            catch (Exception ex)
            {
                OnProgressChanged(
                    new InSightController.LastOperationStatus
                    {
                        Error = ex,
                        Status = Resources.CouldNotRetrieveUpdateFile,
                        Type = InSightController.StatusType.OperationFailed
                    });
            }
        }

        /// <summary>
        /// Gets the configuration report of the device
        /// </summary>
        /// <returns></returns>
        protected async Task<InSightControllerFieldUpgradeData> GetConfigReport()
        {
            // The SDK takes a collection of devices, so this one device's data is wrapped in an
            // array and the first result belongs to it. The shared cancellation source lets
            // pending calls be cancelled.
            var results = await this._sdk.GetConfigReport(new[] { Device.FieldUpgradeControllerData }, _cancelSrc.Token).WhenAll();
            return results.First();
        }

        /// <summary>
        /// Gets the upgrade context of the device
        /// </summary>
        /// <returns></returns>
        public async Task<InSightControllerFieldUpgradeData> GetUpgradeContext()
        {
            // Disposing the progress object when the call returns stops late reports from
            // overwriting the messages shown after the upgrade context has been retrieved.
            using (var progress = new CustomProgress(this))
            {
                var results = await this._sdk.GetUpgradeContext(new[] { Device.FieldUpgradeControllerData }, progress, _cancelSrc.Token).WhenAll();
                return results.First();
            }
        }

        /// <summary>
        /// Applies the loaded license upgrade to the device
        /// </summary>
        /// <returns></returns>
        private async Task<InSightControllerFieldUpgradeData> ApplyUpgrade()
        {
            // As with the upgrade context, progress is forwarded only while the apply call is
            // running.
            using (var progress = new CustomProgress(this))
            {
                var results = await this._sdk.ApplyUpgrade(new[] { Device.FieldUpgradeControllerData }, progress, _cancelSrc.Token).WhenAll();
                return results.First();
            }
        }

        /// <summary>
        /// Asks the user to confirm that the device will be restarted
        /// </summary>
        /// <returns></returns>
        private async Task<bool> PromptRestart()
        {
            // The prompt reuses this view's heading, so it appears under the same title as the
            // field upgrade view.
            var prompt = new YesNoPromptViewModel { Heading = this.Heading, Message = Resources.DeviceWillBeRestarted };
            // The broadcast result is the user's answer, and true means the restart was accepted.
            return await this.Broadcast(prompt);
        }
    }
}
