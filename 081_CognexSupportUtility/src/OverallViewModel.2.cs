/*
 * Runs the support-report wizard as one async sequence: device selection (unless bypassed),
 * automatic gathering, a wait for the user to continue, writing the archive, then handling the
 * exported report. Each step's view model is placed in CurrentViewModel, and Start awaits that
 * step's Completed task before building the next one. The continue step is gated by
 * CanContinueToExportStep, which the command's CanExecute reads, and running the command completes
 * _continueToExport to release Start. Because that completion source is readonly and stays
 * completed, a second Start on the same instance would pass the continue wait at once.
 */
using System;
using System.Threading.Tasks;
using Cognex.Mvvm;
using Cognex.SupportUtility.Framework;
using Cognex.SupportUtility.Services;
using Cognex.SupportUtility.ViewModels;

namespace Cognex.SupportUtility
{
    public class OverallViewModel: BaseViewModel
    {
        private readonly IEmailSenderProvider _emailService;
        private readonly Options _options;
        private readonly ConfigurationSettings _settings;
        private readonly IMessageProvider _messageProvider;
        private readonly ITempFileProvider _tempFileProvider;

        public OverallViewModel(Options options, 
                                ConfigurationSettings settings, 
                                IMessageProvider messageProvider, 
                                ITempFileProvider tempFileProvider, 
                                IEmailSenderProvider emailService)
        {
            _options = options;
            _settings = settings;
            _messageProvider = messageProvider;
            _tempFileProvider = tempFileProvider;
            _emailService = emailService;
            // CanExecute reads CanContinueToExportStep, so the command stays disabled until Start
            // has finished the gathering step.
            ContinueToExportCommand = new DelegateCommand(DoContinueToExport, CanContinueToExport);
        }

        public BaseViewModel CurrentViewModel
        {
            get { return this.GetBaggedField<BaseViewModel>();}
            set { this.SetBaggedField(value); }
        }

        public BugReportInfoViewModel ReportViewModel
        {
            get { return this.GetBaggedField<BugReportInfoViewModel>(); }
            set { this.SetBaggedField(value); }
        }

        public DelegateCommand ContinueToExportCommand { get; }

        public bool CanContinueToExportStep
        {
            get { return this.GetBaggedField<bool>(); }
            // The setter is private so that only Start can enable the command, and each change
            // re-raises CanExecuteChanged so bound controls query the command again.
            private set
            {
                this.SetBaggedField(value);
                this.ContinueToExportCommand.RaiseCanExecuteChanged();
            }
        }

        private bool CanContinueToExport()
        {
            return CanContinueToExportStep;
        }

        private void DoContinueToExport()
        {
            // TrySetResult is used because the task can only complete once; a repeated execution
            // of the command after that returns false instead of throwing.
            _continueToExport.TrySetResult(true);
        }

        public async Task Start()
        {

            var selectViewModel = new SelectDeviceViewModel(_messageProvider, _options);
            // When selection is bypassed, the select view model is still created but never shown
            // or awaited, so its SelectedDevice is whatever it holds right after construction.
            if (!_options.BypassDeviceSelection)
            {
                CurrentViewModel = selectViewModel;
                await selectViewModel.Completed;
            }

            // The null-conditional lets a missing selection flow on as a null device, which
            // ActionParameters and ToManifest then receive.
            var selectedDevice = selectViewModel.SelectedDevice?.Device;
            ReportViewModel = new BugReportInfoViewModel(selectViewModel.SelectedDevice, _options, _settings);

            var parameters = new ActionParameters(selectedDevice);
            var actionsViewModel = new GatherReportInformationViewModel(_tempFileProvider, parameters, _settings);
            CurrentViewModel = actionsViewModel;
            // auto invoke
            await actionsViewModel.GatherReportInformationCommand.Invoke();
            await actionsViewModel.Completed;

            CanContinueToExportStep = true;
            this.ContinueToExportCommand.RaiseCanExecuteChanged();

            // Suspends here until the user runs ContinueToExportCommand, so edits made to the
            // report form up to that moment go into the manifest built next.
            await _continueToExport.Task;

            var manifest = ReportViewModel.ToManifest(selectedDevice);
            // Writes the manifest into the gathered directory and zips it; the returned file is
            // handed to the final step for sending or saving.
            var fileInfo = actionsViewModel.WriteReportToFile(manifest);

            var completion = new HandleExportedReportViewModel(_tempFileProvider, _emailService, fileInfo, manifest);
            CurrentViewModel = completion;
            await completion.Completed;
        }

        private readonly TaskCompletionSource<bool> _continueToExport = new TaskCompletionSource<bool>();
    }
}
