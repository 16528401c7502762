/*
 * Drives the whole run as one async sequence: pick a device, gather report data into a staging
 * directory, wait for the user to continue, write the zipped report, then hand it to the export
 * step. Each stage is a child view model placed in CurrentViewModel so the view shows it, and
 * Start awaits that child's completion before moving on. Options decide whether the selection
 * screen appears and whether the run waits for input or fills the report fields itself. The
 * continue step is gated by CanContinueToExportStep and released through a task completion source
 * that the command completes.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Cognex.Mvvm;
using Cognex.SupportUtility.Framework;
using Cognex.SupportUtility.Services;
using Cognex.SupportUtility.ViewModels;

namespace Cognex.SupportUtility
{
    /// <summary>
    /// Main view model - managing which child controls are available
    /// </summary>
    public class OverallViewModel : BaseViewModel
    {
        #region Constructor

        private readonly IEmailSenderProvider _emailService;
        private readonly IMessageProvider _messageProvider;
        private readonly ConfigurationSettings _settings;
        private readonly ITempFileProvider _tempFileProvider;

        /// <summary>
        /// Only stores the services and builds the command. The command exists from construction
        /// but stays disabled until Start sets CanContinueToExportStep.
        /// </summary>
        public OverallViewModel(ConfigurationSettings settings,
                                IMessageProvider messageProvider,
                                ITempFileProvider tempFileProvider,
                                IEmailSenderProvider emailService)
        {
            _settings = settings;
            _messageProvider = messageProvider;
            _tempFileProvider = tempFileProvider;
            _emailService = emailService;
            ContinueToExportCommand = new DelegateCommand(DoContinueToExport, CanContinueToExport);
        }
        #endregion

        #region Public Methods

        public async Task Start(Options options)
        {
            var selectViewModel = new SelectDeviceViewModel(_messageProvider, options.DesignatedDevice);
            // The selection screen is shown only when neither bypass nor headless mode is set.
            // Headless mode with a designated device just waits for the device list to initialize.
            // Every other case goes straight on, possibly with no device selected.
            if (!options.BypassDeviceSelection && !options.ShouldContinueWithoutUserInput)
            {
                CurrentViewModel = selectViewModel;
                await selectViewModel.Completed;
            }
            else if(options.ShouldContinueWithoutUserInput && options.DesignatedDevice != null)
            {
                await selectViewModel.InitializationComplete;
            }


            // Null when nothing was selected; the report and the action parameters then carry no
            // device.
            var selectedDevice = selectViewModel.SelectedDevice?.Device;
            
            ReportViewModel = new BugReportInfoViewModel(selectViewModel.SelectedDevice,
                                                         _settings, 
                                                         options.DesignatedApplication);
            var actionParameters = new ActionParameters(selectedDevice);
            var gatherReportInformationViewModel = new GatherReportInformationViewModel(_tempFileProvider.GetTempDirectory(),
                                                                                     actionParameters, _settings);
            CurrentViewModel = gatherReportInformationViewModel;
            // The command is invoked and Completed is then awaited separately, so the run
            // continues only after the child signals completion.
            await gatherReportInformationViewModel.GatherReportInformationCommand.Invoke();
            await gatherReportInformationViewModel.Completed;

            CanContinueToExportStep = true;
            ContinueToExportCommand.RaiseCanExecuteChanged();

            // In interactive mode this waits until ContinueToExportCommand completes
            // _continueToExport. In headless mode the four text fields get fixed placeholder text
            // instead.
            if (!options.ShouldContinueWithoutUserInput)
            {
                await _continueToExport.Task;
            }
            else
            {
                ReportViewModel.CompanyName = "<Generated without a GUI>";
                ReportViewModel.IssueDescription = "<Generated without a GUI>";
                ReportViewModel.ProjectName = "<Generated without a GUI>";
                ReportViewModel.StepsToReproduce = "<Generated without a GUI>";
            }

            // An explicit output file wins; otherwise a unique timestamped name is generated. The
            // manifest is built only after the text fields are final, because WriteReportToFile
            // places it in the staging directory before zipping.
            var outputFile = options.OutputFile ?? FindUniqueSupportInfoFileInfo();
            var manifest = ReportViewModel.ToManifest(selectedDevice);
            gatherReportInformationViewModel.WriteReportToFile(outputFile, manifest);
            Console.WriteLine("SupportInfo written to: " + outputFile.FullName);

            var exportReportViewModel = new HandleExportedReportViewModel(_tempFileProvider, _emailService,
                                                                          outputFile, manifest,
                                                                          gatherReportInformationViewModel.Results);
            CurrentViewModel = exportReportViewModel;
            // Headless runs complete the export step themselves; interactive runs wait for the
            // user to complete it.
            if (options.ShouldContinueWithoutUserInput)
            {
                exportReportViewModel.CompleteCommand.Invoke();
            }
            await exportReportViewModel.Completed;
        }
        #endregion

        #region Commands

        /// <summary>
        /// Created once per instance, so the continue gate can open only once; TrySetResult keeps
        /// repeated command executions from throwing.
        /// </summary>
        private readonly TaskCompletionSource<bool> _continueToExport = new TaskCompletionSource<bool>();
        public DelegateCommand ContinueToExportCommand { get; }

        public BaseViewModel CurrentViewModel
        {
            get => GetBaggedField<BaseViewModel>();
            set => SetBaggedField(value);
        }

        public BugReportInfoViewModel ReportViewModel
        {
            get => GetBaggedField<BugReportInfoViewModel>();
            set => SetBaggedField(value);
        }

        public bool CanContinueToExportStep
        {
            get => GetBaggedField<bool>();
            private set
            {
                SetBaggedField(value);
                ContinueToExportCommand.RaiseCanExecuteChanged();
            }
        }

        private bool CanContinueToExport()
        {
            return CanContinueToExportStep;
        }

        private void DoContinueToExport()
        {
            _continueToExport.TrySetResult(true);
        }

        /// <summary>
        /// Builds the name from the current local time to the second, then adds a counter until no
        /// file with that name exists. For a stamp S in directory D it tries D/S.supportInfo, then
        /// D/S.1.supportInfo, then D/S.2.supportInfo, and so on.
        /// </summary>
        private FileInfo FindUniqueSupportInfoFileInfo()
        {
            DirectoryInfo dir = _tempFileProvider.GetTempPath();
            string baseFileName = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");

            string outputPath;
            var attempt = 0;

            do
            {
                if (attempt == 0)
                {
                    outputPath = Path.Combine(dir.FullName, baseFileName + ".supportInfo");
                }
                else
                {
                    outputPath = Path.Combine(dir.FullName, string.Format("{0}.{1}.{2}", baseFileName, attempt, "supportInfo"));
                }
                attempt++;
            } while (File.Exists(outputPath));

            return new FileInfo(outputPath);
        }

        #endregion

    }
}
