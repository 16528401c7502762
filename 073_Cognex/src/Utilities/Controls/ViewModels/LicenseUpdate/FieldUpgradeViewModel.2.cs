/*
 * Reads license information from one device, saves a license request file taken from it, and
 * applies a license upgrade file the user picks, turning every outcome into a single status line.
 * Initialize loads the license details through GetConfigReport. The save path asks about a
 * restart, then runs GetUpgradeContext, writes the request bytes to a temporary file and copies it
 * to the place chosen in a save dialog. The apply path asks about a restart, reads the chosen file
 * into the device data, calls ApplyUpgradeFile and reloads the license details.
 * Device.FieldUpgradeControllerData is shared: it is the input to each service call and is
 * replaced by the results, and every message ends up in OnFUStatusReport.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Extensions;
using Cognex.Foundations.Mvvm.Common;
using Cognex.Mvvm;
using Cognex.Utilities.Controls.ViewModels.Properties;
using Cognex.Utilities.Sdk;
using Cognex.Utilities.Sdk.InSightController;
using CogNamer = Cognex.CogNamer.Client;

namespace Cognex.Utilities.Controls.ViewModels.LicenseUpdate
{
    public partial class FieldUpgradeViewModel : BaseSingleDeviceActionViewModel<FieldUpgradeControllerViewModel>
    {
        /// <summary>
        /// Progress sink handed to the context and upgrade service calls; while IsEnabled it
        /// forwards the Status of each reported controller to the owner's status line.
        /// </summary>
        protected class CustomProgress : Progress<InSightController>, IDisposable
        {
            private readonly FieldUpgradeViewModel _owner;

            public CustomProgress(FieldUpgradeViewModel owner)
            {
                this._owner = owner;
                this.IsEnabled = true;
            }

            public bool IsEnabled { get; set; }

            /// <summary>
            /// Overrides Progress&lt;T&gt;.OnReport, so each reported status reaches the owner.
            /// </summary>
            protected override void OnReport(InSightController value)
            {
                if (!this.IsEnabled)
                    return;
                this._owner.OnFUStatusReport(value.Status);
            }

            /// <summary>
            /// Progress&lt;T&gt; posts reports to the context captured at construction, so one can
            /// still run after the awaited call has returned; turning IsEnabled off here makes
            /// those late reports do nothing, so they cannot overwrite the final status.
            /// </summary>
            public void Dispose()
            {
                this.IsEnabled = false;
            }
        }
        
        /// <summary>
        /// License info is loaded only after the base initialization has finished.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();

            await _LoadLicenseInfo();
        }

        /// <summary>
        /// Errors never leave this method: a device-reported error or a thrown exception only
        /// changes the status line, and LicenseDetails and WibuFWVersion then keep their previous
        /// values. It is also run again after a request file is retrieved and after an upgrade is
        /// applied.
        /// </summary>
        private async Task _LoadLicenseInfo()
        {
            try
            {
                var data = await GetConfigReport();

                // might have an error reported by the device
                if (data.Status.Error != null)
                {
                    OnFUStatusReport(data.Status);
                    return;
                }

                var licenseContainerInfo = data.LicenseConfigReportData;

                // The service fills the same collection instance that LicenseDetails exposes, so
                // views bound to that property stay attached to it.
                this._fieldUpgradeService.PopulateLicenseContainerInfo(licenseContainerInfo, this.LicenseDetails);

                this.WibuFWVersion = this._fieldUpgradeService.GetWibuFWVersion(licenseContainerInfo);
            }
            catch (Exception ex)
            {
                OnFUStatusReport(new InSightController.LastOperationStatus
                {
                    Error = ex,                    
                    Status = Resources.CouldNotRetrieveUpdateFile,
                    Type = InSightController.StatusType.Error
                });
            }
        }

        /// <summary>
        /// Text of the latest status, set by OnFUStatusReport and directly by the save path.
        /// </summary>
        public string RetrievalStatus
        {
            get { return this.GetBaggedField<string>(); }
            set { this.SetBaggedField(value); }
        }

        

        /// <summary>
        /// Returns this view model's own heading, while the restart prompt uses base.Heading
        /// instead.
        /// </summary>
        public override string Heading
        {
            get
            {
                return this._heading;
            }
        }

        public ObservableCollection<ILicenseItemDetails> LicenseDetails
        {
            get { return this._licenseDetails; }
        }

        public AsyncDelegateCommand CreateLicenseUpdateFileCommand
        {
            get { return this._createLicenseUpdateFileCommand; }
        }

        public AsyncDelegateCommand ApplyLicenseUpgradeFileCommand
        {
            get { return this._applyLicenseUpgradeFileCommand; }
        }

        public AsyncDelegateCommand ShowLogsCommand
        {
            get { return this._showLogsCommand; }
            set { this._showLogsCommand = value; }
        }

        /// <summary>
        /// When true, and the device is not a seed holder device, applying an upgrade first asks
        /// for restart consent.
        /// </summary>
        public bool HasWibuDetails
        {
            get { return this.GetBaggedField<bool>(); }
            set { this.SetBaggedField(value); }
        }        

        /// <summary>
        /// Firmware version string taken from the license container info in _LoadLicenseInfo.
        /// </summary>
        public string WibuFWVersion
        {
            get { return this.GetBaggedField<string>(); }
            set { this.SetBaggedField(value); }
        }

        private async Task _saveLicenseUpgradeRequestFile()
        {
            ClearStaleStatus();

            //ask the user whether the device may be restarted
            if (this._fieldUpgradeService.ShouldConfirmDeviceRestart(this.Device.CogNamerType)
                && !await this._requestUserConfirmsLicenseDeviceRestart())
            {
                this.OnFUStatusReport(Resources.LicenseRetreivalCancelled);
                return;
            }

            // The disposable operation marks the indicator busy for the whole retrieval and save
            // dialog, and it is ended on the early returns too.
            using (this.OperationsInProgressIndicator.CreateOperation())
            {
                var licenseRequestFile = await this._retrieveLicenseRequestFile();
                // A null result means retrieval failed and has already reported its own status, so
                // there is nothing to save.
                if (licenseRequestFile == null)
                    return;

                var createLicenseUpgradeRequestFileViewModel = new SaveFileViewModel
                {
                    Message = Resources.SaveLicenseUpgradeRequestFile,
                    Heading = Resources.SaveLicenseUpgradeRequestFile,
                };

                createLicenseUpgradeRequestFileViewModel.DefaultFileName =
                    this._fieldUpgradeService.GetDefaultRequestFileName(this._deviceType);
                createLicenseUpgradeRequestFileViewModel.Filters =
                    new List<FileViewModel.FileFilter>
                            {
                                this._outputFilterModel,
                            };

                // Broadcast returns false when the dialog is dismissed; the empty status clears
                // the message line.
                if (!await Broadcast(createLicenseUpgradeRequestFileViewModel))
                {
                    //cancel? clear out messages and exit
                    this.OnFUStatusReport("");
                    return;
                }

                //grab the file information associated with file that the user wants to
                //save
                var requestFile = new FileInfo(createLicenseUpgradeRequestFileViewModel.ChosenFile);

                // The temp file from Path.GetTempFileName is copied over any existing file the
                // user chose, then deleted whether or not the copy succeeds, so no temporary copy
                // of the request data is left behind.
                try
                {
                    licenseRequestFile.CopyTo(requestFile.FullName, true);

                    // Only RetrievalStatus is set on success, so the indicator's LatestMessage
                    // keeps the last message sent through OnFUStatusReport.
                    this.RetrievalStatus = String.Format(Resources.UpgradeRequestFileSavedTo0, requestFile.FullName);
                }
                catch (Exception ex)
                {
                    OnFUStatusReport(new InSightController.LastOperationStatus
                    {
                        Error = ex,
                        Status = ex.Message,
                        Type = InSightController.StatusType.Error
                    });
                }
                finally
                {
                    licenseRequestFile.Delete();
                }
            }

            // Runs once the operation scope has ended, so the command re-queries CanExecute while
            // not busy; the return paths inside the block skip this call.
            this.RejectCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Mutates the existing status object of the device data, leaving an empty Unknown status,
        /// before a new operation starts.
        /// </summary>
        private void ClearStaleStatus()
        {
            this.Device.FieldUpgradeControllerData.Status.Error = null;
            this.Device.FieldUpgradeControllerData.Status.Status = "";
            this.Device.FieldUpgradeControllerData.Status.Type = InSightController.StatusType.Unknown;
        }

        /// <summary>
        /// The cast requires the result to be an InSightControllerFieldUpgradeData, or it throws
        /// InvalidCastException; the stored result's status is then shown.
        /// </summary>
        private void SetFieldUpgradeData(InSightController result)
        {
            this.Device.FieldUpgradeControllerData = (InSightControllerFieldUpgradeData)result;
            this.OnFUStatusReport(result.Status);
        }

        /// <summary>
        /// Formats a structured status with GetStatusMessage and sends the text on to both status
        /// targets.
        /// </summary>
        private void OnFUStatusReport(InSightController.LastOperationStatus arg)
        {
            this.OnFUStatusReport(this.GetStatusMessage(arg));
        }

        /// <summary>
        /// Sets the busy indicator's message and RetrievalStatus to the same text.
        /// </summary>
        private void OnFUStatusReport(string status)
        {
            this.OperationsInProgressIndicator.LatestMessage = status;

            this.RetrievalStatus = status;
        }

        /// <summary>
        /// Progress, Error, Warning and ProcessingComplete get the prefix "Last operation: ", while
        /// Unknown, Succeeded and any other value return the text as it is; for example Error with
        /// Status "Timeout" gives "Last operation: Timeout".
        /// </summary>
        private String GetStatusMessage(InSightController.LastOperationStatus lastStatus)
        {
            switch (lastStatus.Type)
            {
                case InSightController.StatusType.Progress:
                case InSightController.StatusType.Error:
                    return "Last operation: " + lastStatus.Status;
                case InSightController.StatusType.Warning:
                case InSightController.StatusType.ProcessingComplete:
                    return "Last operation: " + lastStatus.Status;
                case InSightController.StatusType.Unknown:
                case InSightController.StatusType.Succeeded:
                    return lastStatus.Status;
                default:
                    return lastStatus.Status;
            }
        }

        public InSightController.LastOperationStatus LastStatus
        {
            get { return this.GetBaggedField<InSightController.LastOperationStatus>(); }
            set { this.SetBaggedField(value); }
        }

        /// <summary>
        /// Url to the support site
        /// </summary>
        public string CognexSupportUrl { get => "https://support.cognex.com/"; }

        /// <summary>
        /// Returns a temporary file holding the device's license request bytes, or null once a
        /// failure has been reported.
        /// </summary>
        private async Task<FileInfo> _retrieveLicenseRequestFile()
        {
            ClearStaleStatus();
            try
            {
                //device is busy
                OnFUStatusReport(Resources.RetrievingLicenseData);

                // Progress reports from the device update the status line while this call runs.
                var data = await GetUpgradeContext();

                // might have an error reported by the device
                if (data.Status.Error != null)
                {
                    OnFUStatusReport(data.Status);
                    return null;
                }

                // The returned data replaces the device data whose status was just cleared, and
                // the request bytes are read from it.
                this.Device.FieldUpgradeControllerData = data;

                // Path.GetTempFileName creates an empty file; FileMode.Create truncates it and the
                // request bytes are written, with FileShare.None keeping other handles out while
                // writing.
                var requestFile = new FileInfo(Path.GetTempFileName());
                var requestData = this.Device.FieldUpgradeControllerData.LicenseRequestData;

                using (var requestFileStream = requestFile.Open(FileMode.Create, FileAccess.Write, FileShare.None))
                    requestFileStream.Write(requestData, 0, requestData.Length);

                OnFUStatusReport(Resources.UpgradeFileDownloaded);

                // A failure while reloading replaces the downloaded message with an error, yet the
                // request file is still returned and saved.
                await this._LoadLicenseInfo();

                return requestFile;
            }
            catch (Exception ex)
            {
                OnFUStatusReport(new InSightController.LastOperationStatus
                {
                    Error = ex,
                    Status = Resources.CouldNotRetrieveUpdateFile,
                    Type = InSightController.StatusType.Error
                });
                return null;
            }
        }

        /// <summary>
        /// Confirmation is asked only for devices other than seed holder devices and only when
        /// HasWibuDetails is true; a refusal ends the flow before any file dialog.
        /// </summary>
        private async Task _applyLicenseUpgradeFile()
        {
            //ask the user whether the device may be restarted
            if (this.Device.CogNamerType != CogNamer.Attributes.CogNamerNetworkDeviceType.SeedholderDevice
                && this.HasWibuDetails
                && !await this._requestUserConfirmsLicenseDeviceRestart())
            {
                this.OnFUStatusReport(Resources.LicenseRetreivalCancelled);
                return;
            }

            using (this.OperationsInProgressIndicator.CreateOperation())
            {
                //prompt for file name
                var openFileViewModel = new OpenFileViewModel
                {
                    Message = Resources.SelectLicenseUpdateFile
                };
                openFileViewModel.Heading = Resources.SelectLicenseUpdateFile;
                openFileViewModel.Filters = new List<FileViewModel.FileFilter>
                                {
                                    this._inputFilterModel,
                                };

                if (!await Broadcast(openFileViewModel))
                {
                    //cancel? clear out messages and exit
                    this.OnFUStatusReport("");
                    return;
                }

                await this._installLicenseUpgradeFile(new FileInfo(openFileViewModel.ChosenFile));
            }

            this.RejectCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Reads the upgrade file, then sends it to the device; a read failure reports
        /// CouldNotUnpackUpdateFile and returns before any device call.
        /// </summary>
        private async Task _installLicenseUpgradeFile(FileInfo file)
        {
            this.OnFUStatusReport(Resources.UnpackingLicenseData);

            try
            {
                // The bytes are stored on the device data because ApplyUpgradeFile sends
                // Device.FieldUpgradeControllerData, so this step must come first. The whole file
                // is read in one ReadBytes call of the stream's length.
                using (var licenseUpgradeFileStream = file.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
                using (var reader = new BinaryReader(licenseUpgradeFileStream))
                    this.Device.FieldUpgradeControllerData.LicenseUpgradeData = reader.ReadBytes((int)licenseUpgradeFileStream.Length);
            }
            catch (Exception ex)
            {
                OnFUStatusReport(new InSightController.LastOperationStatus
                {
                    Error = ex,
                    Status = Resources.CouldNotUnpackUpdateFile,
                    Type = InSightController.StatusType.Error
                });
                return;
            }

            try
            {
                var result = await ApplyUpgradeFile();

                // The result replaces the device data even when it carries an error, and the
                // license info is reloaded before the final message, so that message is the one
                // left showing.
                this.Device.FieldUpgradeControllerData = result;

                //refresh license info
                await this._LoadLicenseInfo();

                // might have an error reported by the device
                if (result.Status.Error != null)
                    OnFUStatusReport(result.Status);
                else
                    this.OnFUStatusReport(Resources.LicenseUpgradeApplied);
            }
            catch (Exception ex)
            {
                OnFUStatusReport(new InSightController.LastOperationStatus
                {
                    Error = ex,
                    Status = Resources.CouldNotUnpackUpdateFile,
                    Type = InSightController.StatusType.Error
                });
            }
        }

        /// <summary>
        /// Wraps the single device in an array, awaits all returned tasks through WhenAll and keeps
        /// the first result; the shared token allows cancellation, and an empty result makes First
        /// throw, which the caller's catch turns into an error status.
        /// </summary>
        protected async Task<InSightControllerFieldUpgradeData> GetConfigReport()
        {
            var device = this.Device.FieldUpgradeControllerData;
            var results = await this._fieldUpgradeService
                .GetConfigReport(new[] { device }, this._cancelSrc.Token)
                .WhenAll();
            return results.First();
        }

        /// <summary>
        /// Same single-device pattern as GetConfigReport, adding a progress sink that is disposed
        /// once the results are in.
        /// </summary>
        public async Task<InSightControllerFieldUpgradeData> GetUpgradeContext()
        {
            using (var progress = new CustomProgress(this))
            {
                var device = this.Device.FieldUpgradeControllerData;
                var results = await this._fieldUpgradeService
                    .GetUpgradeContext(new[] { device }, progress, this._cancelSrc.Token)
                    .WhenAll();

                return results.First();
            }
        }

        /// <summary>
        /// Sends the device data, including LicenseUpgradeData, to the service's upgrade call, with
        /// the same progress and single-result handling as GetUpgradeContext.
        /// </summary>
        async Task<InSightControllerFieldUpgradeData> ApplyUpgradeFile()
        {
            using (var progress = new CustomProgress(this))
            {
                var device = this.Device.FieldUpgradeControllerData;
                var results = await this._fieldUpgradeService
                    .ApplyUpgrade(new[] { device }, progress, this._cancelSrc.Token)
                    .WhenAll();
                return results.First();
            }
        }

        /// <summary>
        /// True means the user agreed to the restart; the Broadcast result carries the yes or no
        /// answer of the prompt.
        /// </summary>
        private async Task<bool> _requestUserConfirmsLicenseDeviceRestart()
        {
            YesNoPromptViewModel informationalMessage = (new YesNoPromptViewModel
            {
                Heading = base.Heading,
                Message = Resources.DeviceWillBeRestarted
            });

            //await user's affirmation
            return await Broadcast(informationalMessage);
        }

        /// <summary>
        /// Shows a new logs view model each time and ignores the Broadcast result.
        /// </summary>
        private async Task _showLogs()
        {
            await Broadcast(new FieldUpgradeLogsViewModel());
        }
    }
}
