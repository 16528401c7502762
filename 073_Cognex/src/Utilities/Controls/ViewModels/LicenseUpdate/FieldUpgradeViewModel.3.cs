/*
 * Drives a device's license field upgrade in two user-driven flows, and keeps the license details
 * shown for the device current. In the export flow, the device's upgrade context is fetched and
 * its request bytes are written to a temp file, which is then copied to a path the user picks. In
 * the import flow, a chosen upgrade file is read into the device's controller data and sent to the
 * device to apply. Every status line goes through ReportStatus and ReportMessage, so the progress
 * indicator and RetrievalStatus show the same text. Each device call passes the shared
 * cancellation token, and license details are reloaded after each change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Extensions;
using Cognex.Foundations.Mvvm;
using Cognex.Foundations.Mvvm.Common;
using Cognex.Mvvm;
using Cognex.Utilities.Controls.ViewModels.Properties;
using Cognex.Utilities.Sdk;
using Cognex.Utilities.Sdk.InSightController;

namespace Cognex.Utilities.Controls.ViewModels.LicenseUpdate
{
    public partial class FieldUpgradeViewModel
        : BaseSingleDeviceActionViewModel<FieldUpgradeControllerViewModel>
    {
        #region Methods

        public override async Task Initialize()
        {
            // Base initialization must finish before license details load, because the load reads
            // this.Device's controller data.
            await base.Initialize();
            await this.LoadLicenseDetails();
        }

        #endregion Methods

        public override string Heading
        {
            get { return m_Heading; }
        }

        /// <summary>
        /// Bound status text; SetBaggedField with broadcastChange raises change notification so the
        /// view refreshes on each ReportMessage.
        /// </summary>
        public string RetrievalStatus
        {
            get { return this.GetBaggedField<string>(nameof(RetrievalStatus)); }
            set { this.SetBaggedField(value, broadcastChange: true, memberName: nameof(RetrievalStatus)); }
        }

        #region Property LastStatus

        public InSightController.LastOperationStatus LastStatus
        {
            // The getter's literal key matches nameof(LastStatus) in the setter, so both sides use
            // the same bag entry.
            get { return this.GetBaggedField<InSightController.LastOperationStatus>("LastStatus"); }
            set
            {
                this.SetBaggedField(value, broadcastChange: true, memberName: nameof(LastStatus));
            }
        }

        #endregion Property LastStatus

        #region Field CustomProgress

        /// <summary>
        /// Forwards device progress to the owner's status line until disposed. OnReport is
        /// overridden, so the owner's ReportStatus is called from this override rather than through
        /// the base class's handler. Dispose only sets IsEnabled to false. Reports that arrive
        /// after that are dropped, so a finished operation cannot overwrite newer status text.
        /// </summary>
        protected class CustomProgress : Progress<InSightController>, IDisposable
        {
            private readonly FieldUpgradeViewModel owner;

            public CustomProgress(FieldUpgradeViewModel owner)
            {
                this.owner = owner;
                IsEnabled = true;
            }

            public bool IsEnabled { get; set; }

            protected override void OnReport(InSightController value)
            {
                if (IsEnabled == false)
                    return;
                owner.ReportStatus(value.Status);
            }

            public void Dispose()
            {
                IsEnabled = false;
            }
        }

        #endregion Field CustomProgress

        #region Method ReportError

        private void ResetStatus()
        {
            // Clears the previous operation's error, type and text on the current controller data
            // before a new operation starts.
            this.Device.FieldUpgradeControllerData.Status.Error = null;
            this.Device.FieldUpgradeControllerData.Status.Type = InSightController.StatusType.NotSpecified;
            this.Device.FieldUpgradeControllerData.Status.Status = "";
        }

        private void UpdateControllerData(InSightController controller)
        {
            // The cast throws InvalidCastException if the controller is not an
            // InSightControllerFieldUpgradeData.
            this.Device.FieldUpgradeControllerData = (InSightControllerFieldUpgradeData)controller;
            this.ReportStatus(controller.Status);
        }

        private void ReportStatus(InSightController.LastOperationStatus statusReports)
        {
            this.ReportMessage(this.FormattedMessage(statusReports));
        }

        private void ReportMessage(string message)
        {
            // The indicator and RetrievalStatus always receive identical text.
            this.OperationsInProgressIndicator.LatestMessage = message;
            this.RetrievalStatus = message;
        }

        private string FormattedMessage(InSightController.LastOperationStatus lastOperationStatus)
        {
            // Only the severity prefix varies. For example, Type Warn with Status "Low memory"
            // gives "Warning! Low memory", Fatal gives "Error! Low memory", and NotSpecified or
            // any other type returns the text unchanged.
            switch (lastOperationStatus.Type)
            {
                case InSightController.StatusType.Error:
                case InSightController.StatusType.Fatal:
                    {
                        return "Error! " + lastOperationStatus.Status;
                    }
                case InSightController.StatusType.Warn:
                case InSightController.StatusType.Alert:
                    {
                        return "Warning! " + lastOperationStatus.Status;
                    }
                default:
                    return lastOperationStatus.Status;
            }
        }

        #endregion Method ReportError

        #region Property CognexSupportUrl

        public string CognexSupportUrl => "https://support.cognex.com";

        #endregion Property CognexSupportUrl

        #region Method CreateLicenseUpdateFile

        private async Task CreateLicenseUpdateFile()
        {
            this.ResetStatus();

            // The service decides per device type whether a restart prompt is needed. Because of
            // the short-circuit &&, the prompt is shown only when confirmation is required, and
            // declining it ends the flow before any device access.
            bool confirmRestart = this.m_FieldUpgradeService.ShouldConfirmDeviceRestart(Device.CogNamerType);
            if (confirmRestart && await this.RetrieveApproved() == false)
            {
                this.ReportMessage(Properties.Resources.LicenseRetreivalCancelled);
                return;
            }

            // The operation scope covers both the retrieval and the save dialog. The early returns
            // inside it also skip the RaiseCanExecuteChanged call below.
            using (OperationsInProgressIndicator.CreateOperation())
            {
                FileInfo file = await this.RetrieveLicenseRequestFile();

                // A null file means RetrieveLicenseRequestFile has already reported why.
                if (file == null)
                    return;

                var saveFileViewModel = new SaveFileViewModel
                {
                    Message = Properties.Resources.SaveLicenseUpgradeRequestFile,
                    Heading = Properties.Resources.SaveLicenseUpgradeRequestFile,
                    DefaultFileName = this.m_FieldUpgradeService.GetDefaultRequestFileName(this.m_DeviceModel),
                    Filters = new List<FileViewModel.FileFilter> { this.m_RequestFileFilter },
                };

                bool fileSaved = await this.Broadcast(saveFileViewModel);

                if (fileSaved == false)
                {
                    // An empty message clears the "retrieving" text after the user cancels the
                    // save dialog.
                    this.ReportMessage("");
                    return;
                }

                FileInfo target = new FileInfo(saveFileViewModel.ChosenFile);
                // Overwrite is true because the save dialog has already let the user pick an
                // existing file to replace. The temp copy is deleted whether or not the copy
                // succeeds.
                try
                {
                    file.CopyTo(target.FullName, true);
                    // Assigned directly instead of through ReportMessage, so only RetrievalStatus
                    // shows the saved path and the indicator's LatestMessage keeps its previous
                    // text.
                    this.RetrievalStatus = string.Format(Properties.Resources.UpgradeRequestFileSavedTo0, target.FullName);
                }
                catch (Exception exception)
                {
                    // A copy failure, such as an access or path error, is shown as an Error using
                    // the exception's own message.
                    this.ReportStatus(new InSightController.LastOperationStatus
                    {
                        Error = exception,
                        Status = exception.Message,
                        Type = InSightController.StatusType.Error,
                    });
                }
                finally
                {
                    file.Delete();
                }
            }

            ((BaseDelegateCommand)this.RejectCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Returns a temp file holding the device's license request bytes, or null after reporting
        /// a failure. The caller owns the file and must delete it.
        /// </summary>
        private async Task<FileInfo> RetrieveLicenseRequestFile()
        {
            this.ResetStatus();
            try
            {
                this.ReportMessage(Properties.Resources.RetrievingLicenseData);

                var gatheringResults = await this.GetUpgradeContext();
                // Only a non-null Error counts as failure here. A Warn status with no Error still
                // proceeds.
                if (gatheringResults.Status.Error != null)
                {
                    this.ReportStatus(gatheringResults.Status);
                    return null;
                }
                // The fetched context replaces the device's controller data, so later calls send
                // this updated object.
                this.Device.FieldUpgradeControllerData = gatheringResults;
                // GetTempFileName creates an empty file on disk. FileMode.Create then truncates it
                // and writes the request bytes.
                string path = Path.GetTempFileName();
                FileInfo file = new FileInfo(path);

                byte[] content = this.Device.FieldUpgradeControllerData.LicenseRequestData;
                using (var fs = file.Open(FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // If LicenseRequestData is null, this throws; the catch reports it as Fatal
                    // and returns null.
                    fs.Write(content, 0, content.Length);
                }

                this.ReportMessage(Properties.Resources.UpgradeFileDownloaded);

                // Reloading after the context fetch refreshes LicenseDetails and WibuFWVersion
                // from the same device.
                await this.LoadLicenseDetails();

                return file;
            }
            catch (Exception e)
            {
                this.ReportStatus(new InSightController.LastOperationStatus() { Error = e, Status = Properties.Resources.CouldNotRetrieveUpdateFile, Type = InSightController.StatusType.Fatal, });

                return null;
            }
        }

        /// <summary>
        /// Fetches the configuration report and fills LicenseDetails and WibuFWVersion through the
        /// service. Failures are reported rather than thrown, so Initialize and the flows that call
        /// this keep going.
        /// </summary>
        private async Task LoadLicenseDetails()
        {
            try
            {
                var configReport = await this.GetConfigReport();
                // An error leaves LicenseDetails and WibuFWVersion at their previous values.
                if (configReport.Status.Error != null)
                {
                    this.ReportStatus(configReport.Status);
                    return;
                }

                IFieldUpgradeLicenseContainerInfo containerInfo = configReport.LicenseConfigReportData;
                this.m_FieldUpgradeService.PopulateLicenseContainerInfo(containerInfo, this.LicenseDetails);
                this.WibuFWVersion = this.m_FieldUpgradeService.GetWibuFWVersion(containerInfo);
            }
            catch (Exception exception)
            {
                this.ReportStatus(new InSightController.LastOperationStatus
                {
                    Error = exception,
                    Status = Properties.Resources.CouldNotRetrieveUpdateFile,
                    Type = InSightController.StatusType.Fatal,
                });
            }
        }

        private async Task ApplyLicenseUpgrade()
        {
            // Launcher devices never prompt. Other devices prompt only when HasWibuDetails is
            // true. Unlike the export flow, no ResetStatus happens first.
            bool confirmRestart = Device.CogNamerType == CogNamerNetworkDeviceType.Launcher ? false : this.HasWibuDetails;
            if (confirmRestart && await this.RetrieveApproved() == false)
            {
                this.ReportMessage(Properties.Resources.LicenseRetreivalCancelled);
                return;
            }

            using (OperationsInProgressIndicator.CreateOperation())
            {
                var openFileViewModel = new OpenFileViewModel
                {
                    Message = Properties.Resources.SelectLicenseUpdateFile,
                    Heading = Properties.Resources.SelectLicenseUpdateFile,
                    Filters = new List<FileViewModel.FileFilter> { this.m_UpgradeFileFilter },
                };

                bool fileChosen = await this.Broadcast(openFileViewModel);

                if (fileChosen == false)
                {
                    this.ReportMessage("");
                    return;
                }

                // Runs inside the operation scope, so the indicator stays active through reading
                // and applying.
                await this.ApplyLicenseUpgradeFile(new FileInfo(openFileViewModel.ChosenFile));
            }

            ((BaseDelegateCommand)this.RejectCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The two try blocks split file errors from device errors. If reading fails, the method
        /// returns before any call to the device.
        /// </summary>
        private async Task ApplyLicenseUpgradeFile(FileInfo file)
        {
            this.ReportMessage(Properties.Resources.UnpackingLicenseData);

            try
            {
                using (var stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
                using (var reader = new BinaryReader(stream))
                {
                    // The whole file is read in one call, sized by the stream length cast to int.
                    this.Device.FieldUpgradeControllerData.LicenseUpgradeData = reader.ReadBytes((int)stream.Length);
                }
            }
            catch (Exception exception)
            {
                this.ReportStatus(new InSightController.LastOperationStatus
                {
                    Error = exception,
                    Status = Properties.Resources.CouldNotUnpackUpdateFile,
                    Type = InSightController.StatusType.Fatal,
                });
                return;
            }

            try
            {
                var upgradeResult = await this.ApplyChangesIfAny();
                // The result replaces the controller data even when it carries an error.
                this.Device.FieldUpgradeControllerData = upgradeResult;

                // Details reload before the outcome is reported. Any message from the reload is
                // then overwritten, so the applied or error text is what stays visible.
                await this.LoadLicenseDetails();

                if (upgradeResult.Status.Error == null)
                {
                    this.ReportMessage(Properties.Resources.LicenseUpgradeApplied);
                }
                else
                {
                    this.ReportStatus(upgradeResult.Status);
                }
            }
            catch (Exception exception)
            {
                this.ReportStatus(new InSightController.LastOperationStatus
                {
                    Error = exception,
                    Status = Properties.Resources.CouldNotUnpackUpdateFile,
                    Type = InSightController.StatusType.Fatal,
                });
            }
        }

        protected async Task<InSightControllerFieldUpgradeData> GetConfigReport()
        {
            // A single-element array holds the current controller data, and WhenAll awaits the
            // service's tasks. This call passes no progress reporter, unlike the other two device
            // calls.
            var gatheringResultsFiResults = await ThreadingTaskExtensions.WhenAll(this.m_FieldUpgradeService.GetConfigReport(new[] { this.Device.FieldUpgradeControllerData }, this._cancelSrc.Token));

            // First throws if the service yields no results; otherwise it takes the first one.
            return gatheringResultsFiResults.First();
        }

        public async Task<InSightControllerFieldUpgradeData> GetUpgradeContext()
        {
            // The using declaration disposes the reporter when the method returns. This disables
            // it, so late progress callbacks are ignored.
            using var customProgress = new CustomProgress(this);

            var gatheringResultsFiResults = await ThreadingTaskExtensions.WhenAll(this.m_FieldUpgradeService.GetUpgradeContext(new[] { this.Device.FieldUpgradeControllerData }, customProgress, this._cancelSrc.Token));

            return gatheringResultsFiResults.First();
        }

        private async Task<InSightControllerFieldUpgradeData> ApplyChangesIfAny()
        {
            using var customProgress = new CustomProgress(this);

            // The service receives the controller data that already holds the upgrade bytes loaded
            // by ApplyLicenseUpgradeFile.
            var gatheringResultsFiResults = await ThreadingTaskExtensions.WhenAll(this.m_FieldUpgradeService.ApplyUpgrade(new[] { this.Device.FieldUpgradeControllerData }, customProgress, this._cancelSrc.Token));
            return gatheringResultsFiResults.First();
        }

        private async Task<bool> RetrieveApproved()
        {
            // Uses this view model's Heading and the restart warning text. The awaited Broadcast
            // result is the user's answer.
            var yesNoPromptViewModel = new YesNoPromptViewModel()
            {
                Heading = Heading,
                Message = Cognex.Utilities.Controls.ViewModels.Properties.Resources.DeviceWillBeRestarted,
            };

            var yesNoPromptViewModel1 = await this.Broadcast(yesNoPromptViewModel);

            return yesNoPromptViewModel1;
        }

        private async Task ShowLogs()
        {
            // The Broadcast result is ignored, since the logs view needs no answer.
            await this.Broadcast(new FieldUpgradeLogsViewModel());
        }

        #endregion Method CreateLicenseUpdateFile

        public bool HasWibuDetails
        {
            // Read by ApplyLicenseUpgrade to decide whether to prompt for a restart. The literal
            // key matches the property name.
            get => GetBaggedField<bool>("HasWibuDetails");
            set
            {
                SetBaggedField(value, true, "HasWibuDetails");
            }
        }

        public string WibuFWVersion
        {
            // Set by LoadLicenseDetails from the service. The true argument broadcasts the change
            // to the view.
            get => GetBaggedField<string>("WibuFWVersion");
            set
            {
                SetBaggedField(value, true, "WibuFWVersion");
            }
        }

        #region Properties CreateLicenseUpdateFileCommand

        /// <summary>
        /// Read-only exposure of the backing command for binding.
        /// </summary>
        public AsyncDelegateCommand CreateLicenseUpdateFileCommand => m_CreateLicenseUpdateFileCommand;

        #endregion Properties CreateLicenseUpdateFileCommand

        #region Properties ApplyLicenseUpgradeFileCommand

        public AsyncDelegateCommand ApplyLicenseUpgradeFileCommand => m_ApplyLicenseUpgradeFileCommand;

        #endregion Properties ApplyLicenseUpgradeFileCommand

        #region Properties

        /// <summary>
        /// Filled in place by the service's PopulateLicenseContainerInfo, so the bound view sees
        /// changes through the observable collection.
        /// </summary>
        public ObservableCollection<ILicenseItemDetails> LicenseDetails => m_LicenseDetails;

        #endregion Properties

        /// <summary>
        /// Unlike the other commands, this one has a public setter, so it can be replaced after
        /// construction.
        /// </summary>
        public AsyncDelegateCommand ShowLogsCommand { get; set; }
    }
}
