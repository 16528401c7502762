/*
 * Backs one screen of a conveyor motion setup sequence. Its properties choose which panels show
 * from the sensor count and the trigger wiring, and its commands either hand a view-model name to
 * the shared MainViewControlViewModel through MyContentString or open dialogs. Every command
 * object is built lazily on first read and then cached, and the menu commands' CanExecute methods
 * read SystemConfig.Instance.EnableMenuButton each time WPF re-queries them. Continue runs a
 * blocking acquisition scan behind a wait dialog, then picks the next name from the scan result
 * and from whether SystemConfig.Instance.EnelbeVexrunCount grew during the scan.
 */
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

using Cognex.VisionPro;

using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Models;
using Cognex.DisplacementSensorFieldCalibrator.Views;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    public class SetupMotionConveyorSixControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Shared main view model that receives every navigation name; it stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private MainViewControlViewModel _mainViewControlViewModel;
        private string _theStageHasTravelledString;
        private DelegateCommand _runSetupCommand;
        private DelegateCommand _runCalibrateCommand;
        private DelegateCommand _runValidateCommand;
        private DelegateCommand _runHelpMeMyStageIsNotAtStartPositionCommand;
        private DelegateCommand _runGoBackCommand;
        private DelegateCommand _runContinueCommand;
        private DelegateCommand _runLaunchImageViewerCommand;
        /// <summary>
        /// Returned by both RunGoBackCommandCanExecute and RunContinueCommandCanExecute; it starts
        /// true.
        /// </summary>
        private bool _bEnableButtons = true;

        public SetupMotionConveyorSixControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            int i = 0;
            i++;

            _mainViewControlViewModel = mainViewControlViewModel;
        }
        /// <summary>
        /// Leaves _mainViewControlViewModel null, so any command that calls MyContentString throws
        /// NullReferenceException on an instance built this way.
        /// </summary>
        public SetupMotionConveyorSixControlViewModel() { }

        void ShowMyStageIsNotAtStartPositionHelpMessageBox()
        {
            MessageBox.Show("My Stage is Not at Start Position Help Screen", "To Do", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Hidden, unlike Collapsed, keeps the panel's layout space in WPF. This property and
        /// SingleSensorVisibility are always opposite, and neither raises PropertyChanged, so a
        /// change to Utility.IsSingleSensorSetup shows only when the binding is read again.
        /// </summary>
        public Visibility MultiSensorVisibility
        {
            get
            {
                if (Utility.IsSingleSensorSetup)
                    return Visibility.Hidden;

                return Visibility.Visible;
            }
        }

        public Visibility SingleSensorVisibility
        {
            get
            {
                if (Utility.IsSingleSensorSetup)
                    return Visibility.Visible;

                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// Paired with UseSoftwareTriggerVisibility so that exactly one trigger panel is Visible,
        /// decided by SystemConfig.Instance.SensorsConnectedToHardwareTrigger.
        /// </summary>
        public Visibility UseHardwareTriggerVisibility
        {
            get
            {
                if (SystemConfig.Instance.SensorsConnectedToHardwareTrigger)
                    return Visibility.Visible;

                return Visibility.Hidden;
            }
        }


        public Visibility UseSoftwareTriggerVisibility
        {
            get
            {
                if (SystemConfig.Instance.SensorsConnectedToHardwareTrigger)
                    return Visibility.Hidden;

                return Visibility.Visible;
            }
        }

        public string TheStageHasTravelledString
        {
            get { return _theStageHasTravelledString; }
            set
            {
                _theStageHasTravelledString = value;
                // The name literal must match the property name for bindings to refresh, so
                // renaming the property means updating this string too.
                RaisePropertyChangedEvent("TheStageHasTravelledString");
            }
        }
        
        public ICommand RunSetupCommand
        {
            get
            {
                // Built once and cached so the view always binds to the same command instance;
                // every other command getter here uses the same pattern.
                if (_runSetupCommand == null)
                {
                    _runSetupCommand = new DelegateCommand(RunSetupCommandExecuted, RunSetupCommandCanExecute);
                }
                return _runSetupCommand;
            }
        }

        /// <summary>
        /// Enabled when EnableMenuButton is NotSet, All, SetupOnly or SetupAndCalibrate. For
        /// example, SetupAndCalibrate enables Setup and Calibrate here, but Validate stays disabled
        /// because RunValidateCommandCanExecute does not accept that value.
        /// </summary>
        public bool RunSetupCommandCanExecute()
        {
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.NotSet ||
                    SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All ||
                    SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupOnly ||
                    SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate)
                return true;

            return false;
        }

        public void RunSetupCommandExecuted()
        {
            // Widening the setting to All makes every menu CanExecute in this class return true
            // afterwards, since each of them accepts All.
            SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;

            _mainViewControlViewModel.MyContentString("FirstScreenSingleScreenControlViewModel");
        }

        public ICommand RunCalibrateCommand
        {
            get
            {
                if (_runCalibrateCommand == null)
                {
                    _runCalibrateCommand = new DelegateCommand(RunCalibrateCommandExecuted, RunCalibrateCommandCanExecute);
                }
                return _runCalibrateCommand;
            }
        }

        /// <summary>
        /// Accepts CalibrateOnly and SetupAndCalibrate besides NotSet and All, so SetupOnly or
        /// ValidateOnly disables it.
        /// </summary>
        public bool RunCalibrateCommandCanExecute()
        {
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.NotSet ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.CalibrateOnly ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate)
                return true;

            return false;
        }

        public void RunCalibrateCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("CalibrateOneControlViewModel");
        }

        public ICommand RunValidateCommand
        {
            get
            {
                if (_runValidateCommand == null)
                {
                    _runValidateCommand = new DelegateCommand(RunValidateCommandExecuted, RunValidateCommandCanExecute);
                }
                return _runValidateCommand;
            }
        }

        /// <summary>
        /// Only NotSet, All and ValidateOnly qualify, so SetupAndCalibrate leaves Validate
        /// disabled.
        /// </summary>
        public bool RunValidateCommandCanExecute()
        {
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.NotSet ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.ValidateOnly)
                return true;

            return false;
        }

        public void RunValidateCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("ValidateOneControlViewModel");
        }

        public ICommand RunHelpMeMyStageIsNotAtStartPositionCommand
        {
            get
            {
                if (_runHelpMeMyStageIsNotAtStartPositionCommand == null)
                {
                    _runHelpMeMyStageIsNotAtStartPositionCommand = new DelegateCommand(RunHelpMeMyStageIsNotAtStartPositionCommandExecuted, RunHelpMeMyStageIsNotAtStartPositionCommandCanExecute);
                }
                return _runHelpMeMyStageIsNotAtStartPositionCommand;
            }
        }

        public bool RunHelpMeMyStageIsNotAtStartPositionCommandCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Only shows the help message box; nothing here moves the stage or navigates.
        /// </summary>
        public void RunHelpMeMyStageIsNotAtStartPositionCommandExecuted()
        {
            ShowMyStageIsNotAtStartPositionHelpMessageBox();

            int i = 0;
            i++;
        }

        public ICommand RunGoBackCommand
        {
            get
            {
                if (_runGoBackCommand == null)
                {
                    _runGoBackCommand = new DelegateCommand(RunGoBackCommandExecuted, RunGoBackCommandCanExecute);
                }
                return _runGoBackCommand;
            }
        }

        public bool RunGoBackCommandCanExecute()
        {
            return _bEnableButtons;
        }

        public void RunGoBackCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("SetupMotionConveyorFourControlViewModel");

            int i = 0;
            i++;
        }

        public ICommand RunContinueCommand
        {
            get
            {
                if (_runContinueCommand == null)
                {
                    _runContinueCommand = new DelegateCommand(RunContinueCommandExecuted, RunContinueCommandCanExecute);
                }
                return _runContinueCommand;
            }
        }

        public bool RunContinueCommandCanExecute()
        {
            return _bEnableButtons;
        }

        public void RunContinueCommandExecuted()
        {
            bool bStatus = false;
            // Snapshot of EnelbeVexrunCount taken before the scan, so the comparison afterwards
            // can tell whether the scan raised the counter.
            int count = 0;

            count = SystemConfig.Instance.EnelbeVexrunCount;

            // Cleared before the scan so that the flag reflects only this acquisition.
            SystemConfig.Instance.CogAcqTimeoutExceptionOccurred = false;
            bStatus = DetectAcquisitionParameters();

            // On failure the screen always goes to SetupMotionConveyorTwoVCControlViewModel; the
            // inner branch only decides what the user sees first.
            if (bStatus == false)
            {
                // A grown counter, such as 4 before the scan and 5 after it, selects the
                // encoder-variability message. An unchanged counter, such as 4 and 4, turns on
                // setup images instead.
                if (count < SystemConfig.Instance.EnelbeVexrunCount)
                {
                    MessageBox.Show(
                        "The application cannot complete the target scan because the encoder pulses are too irregular.\r\n\r\nClick OK, specify your conveyor motion speed in the setup window, and then repeat this scan.",
                        "Encoder rate variability is too high"
                        );
                }
                else
                {
                    // The flag is set before the two viewer refreshes, so both refreshes run with
                    // ShowSetupImages already true; the list boxes are refreshed before the
                    // display.
                    SystemConfig.Instance.ShowSetupImages = true;

                    SystemImageViewer.Instance.ImageViewerDialog_ViewModel.UpdateImageViewerListBoxes();
                    SystemImageViewer.Instance.ImageViewerDialog_ViewModel.UpdateImageViewerDisplay();
                }

                _mainViewControlViewModel.MyContentString("SetupMotionConveyorTwoVCControlViewModel");
            }
            else
            {
                _mainViewControlViewModel.MyContentString("SetupMotionConveyorEightControlViewModel");
            }

            int i = 0;
            i++;
        }

        public ICommand RunLaunchImageViewerCommand
        {
            get
            {
                if (_runLaunchImageViewerCommand == null)
                {
                    _runLaunchImageViewerCommand = new DelegateCommand(RunLaunchImageViewerCommandExecuted, RunLaunchImageViewerCommandCanExecute);
                }
                return _runLaunchImageViewerCommand;
            }
        }

        public bool RunLaunchImageViewerCommandCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Shows the shared SystemImageViewer window. Its CanExecute always returns true, so it can
        /// be opened from this step at any time.
        /// </summary>
        public void RunLaunchImageViewerCommandExecuted()
        {
            SystemImageViewer.Instance.ImageViewer.Show();

            int i = 0;
            i++;
        }

        /// <summary>
        /// Wraps Utility.DetectAcquisitionParameters(false) in a non-modal wait dialog. The call
        /// runs synchronously, so the dialog closes only after the scan has returned its status.
        /// </summary>
        bool DetectAcquisitionParameters()
        {
            PleaseWaitDialog pleaseWaitDialog = new PleaseWaitDialog("Acquiring scan to determine acquisition parameters...");
            pleaseWaitDialog.Topmost = false;               // Keep the wait dialog from staying on top of error dialogs raised during acquisition
            pleaseWaitDialog.Show();

            bool bStatus = Utility.DetectAcquisitionParameters(false);

            pleaseWaitDialog.Close();

            return bStatus;
        }
    }
}
