/*
 * A WPF view model for a multi-sensor conveyor calibration screen that exposes show/hide
 * properties and lazily built commands. The visibility properties read Utility.IsSingleSensorSetup
 * and SystemConfig.Instance.SensorsConnectedToHardwareTrigger each time they are read. Whether a
 * command is enabled depends on the shared SystemConfig.Instance.EnableMenuButton mode. The
 * navigation commands switch screens by passing a view-model name string to the
 * MainViewControlViewModel supplied to the constructor. The Continue command runs one horizontal
 * scan and picks the next screen from whether it succeeded.
 */
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Models;
using System.Windows;
using System.Windows.Input;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    /// <summary>
    /// This class contains properties that the CalibrateConveyorMultiDsOneControlView's DataContext may be set to.
    /// </summary>
    public class CalibrateConveyorMultiDsOneControlViewModel : ViewModelBase
    {
        #region Private Member Variables
        /// <summary>
        /// Used by every navigation command. The parameterless constructor leaves it null, so
        /// navigation needs the constructor that takes the main view model.
        /// </summary>
        private MainViewControlViewModel _mainViewControlViewModel = null;
        /// <summary>
        /// Holds the result of the latest Continue acquisition and is read right after it is set.
        /// </summary>
        private bool _bAcquireSuccessful = false;

        /// <summary>
        /// Each backing field is filled on the first read of its command property, so later reads
        /// return the same command instance to the binding.
        /// </summary>
        private DelegateCommand _runSetupCommand;
        private DelegateCommand _runCalibrateCommand;
        private DelegateCommand _runValidateCommand;
        private DelegateCommand _runHelpMeMyStageIsNotAtStartPositionCommand;
        private DelegateCommand _runGoBackCommand;
        private DelegateCommand _runContinueCommand;
        private DelegateCommand _runLaunchImageViewerCommand;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the CalibrateConveyorMultiDsOneControlViewModel class.
        /// </summary>
        public CalibrateConveyorMultiDsOneControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            // Set Main View Control View Model
            _mainViewControlViewModel = mainViewControlViewModel;
        }

        /// <summary>
        /// Initializes a new instance of the CalibrateConveyorMultiDsOneControlViewModel class.
        /// </summary>
        public CalibrateConveyorMultiDsOneControlViewModel()
        {
        }
        #endregion

        #region Private Member Functions
        /// <summary>
        /// Shows a fixed informational message with only an OK button and changes no state.
        /// </summary>
        private void ShowMyStageIsNotAtStartPositionHelpMessageBox()
        {
            var result = MessageBox.Show("My Stage is Not at Start Position Help Screen"
                , "To Do", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// This property and SingleSensorVisibility are opposites, so exactly one of them is
        /// Visible. Hidden keeps the element's layout space, unlike Collapsed. No change
        /// notification is raised here, so a binding sees the value from the time it reads.
        /// </summary>
        public Visibility MultiSensorVisibility
        {
            get
            {
                if (!Utility.IsSingleSensorSetup)
                    return Visibility.Visible;
                else
                    return Visibility.Hidden;
            }
        }
        public Visibility SingleSensorVisibility
        {
            get
            {
                if (!Utility.IsSingleSensorSetup)
                    return Visibility.Hidden;
                else
                    return Visibility.Visible;
            }
        }
        /// <summary>
        /// Shown when sensors are not wired to a hardware trigger, which is the case where the
        /// Continue command prompts the user before scanning.
        /// </summary>
        public Visibility UseSoftwareTriggerVisibility
        {
            get
            {
                if (!SystemConfig.Instance.SensorsConnectedToHardwareTrigger)
                    return Visibility.Visible;
                else
                    return Visibility.Hidden;
            }
        }
        /// <summary>
        /// The opposite of UseSoftwareTriggerVisibility, so only one of the two trigger hints
        /// shows.
        /// </summary>
        public Visibility UseHardwareTriggerVisibility
        {
            get
            {
                if (!SystemConfig.Instance.SensorsConnectedToHardwareTrigger)
                    return Visibility.Hidden;
                else
                    return Visibility.Visible;
            }
        }
        #endregion

        #region ICommand Interface Functions
        public ICommand RunSetupCommand
        {
            get
            {
                if (_runSetupCommand == null)
                    _runSetupCommand = new DelegateCommand(RunSetupCommandExecuted, RunSetupCommandCanExecute);

                return _runSetupCommand;
            }
        }
        /// <summary>
        /// Setup is enabled when the menu mode is the zero value, All, SetupOnly or
        /// SetupAndCalibrate. For example, ValidateOnly returns false.
        /// </summary>
        public bool RunSetupCommandCanExecute()
        {
            if (SystemConfig.Instance.EnableMenuButton == 0 ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupOnly ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate)
                return true;
            else
                return false;
        }
        public void RunSetupCommandExecuted()
        {
            // The menu mode is widened to All before switching screens, so afterwards every
            // CanExecute check in this class returns true.
            SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;
            _mainViewControlViewModel.MyContentString("FirstScreenSingleScreenControlViewModel");
        }
        public ICommand RunCalibrateCommand
        {
            get
            {
                if (_runCalibrateCommand == null)
                    _runCalibrateCommand = new DelegateCommand(RunCalibrateCommandExecuted, RunCalibrateCommandCanExecute);

                return _runCalibrateCommand;
            }
        }
        /// <summary>
        /// Calibrate is enabled for the zero value, All, CalibrateOnly or SetupAndCalibrate.
        /// SetupOnly returns false.
        /// </summary>
        public bool RunCalibrateCommandCanExecute()
        {
            if (SystemConfig.Instance.EnableMenuButton == 0 ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.CalibrateOnly ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate)
                return true;
            else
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
                    _runValidateCommand = new DelegateCommand(RunValidateCommandExecuted, RunValidateCommandCanExecute);

                return _runValidateCommand;
            }
        }
        /// <summary>
        /// Validate uses a narrower set than Calibrate: SetupAndCalibrate returns false here, and
        /// only the zero value, All or ValidateOnly enable it.
        /// </summary>
        public bool RunValidateCommandCanExecute()
        {
            if (SystemConfig.Instance.EnableMenuButton == 0 ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.ValidateOnly)
                return true;
            else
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
                    _runHelpMeMyStageIsNotAtStartPositionCommand = new DelegateCommand(RunHelpMeMyStageIsNotAtStartPositionCommandExecuted, RunHelpMeMyStageIsNotAtStartPositionCommandCanExecute);

                return _runHelpMeMyStageIsNotAtStartPositionCommand;
            }
        }
        /// <summary>
        /// Help is always enabled, whatever the menu mode.
        /// </summary>
        public bool RunHelpMeMyStageIsNotAtStartPositionCommandCanExecute()
        {
            return true;
        }
        public void RunHelpMeMyStageIsNotAtStartPositionCommandExecuted()
        {
            ShowMyStageIsNotAtStartPositionHelpMessageBox();
        }

        public ICommand RunGoBackCommand
        {
            get
            {
                if (_runGoBackCommand == null)
                    _runGoBackCommand = new DelegateCommand(RunGoBackCommandExecuted, RunGoBackCommandCanExecute);

                return _runGoBackCommand;
            }
        }
        public bool RunGoBackCommandCanExecute()
        {
            return true;
        }
        public void RunGoBackCommandExecuted()
        {
            // The system state is set before the screen switch, so the previous screen starts with
            // the state already changed.
            SetSystemState(SystemStateMachine.eState.State_36);
            _mainViewControlViewModel.MyContentString("CalibrateConveyorSingleDsFourControlViewModel");
        }

        public ICommand RunContinueCommand
        {
            get
            {
                if (_runContinueCommand == null)
                    _runContinueCommand = new DelegateCommand(RunContinueCommandExecuted, RunContinueCommandCanExecute);

                return _runContinueCommand;
            }
        }
        public bool RunContinueCommandCanExecute()
        {
            return true;
        }
        public void RunContinueCommandExecuted()
        {
            // With a software trigger, this modal box blocks until the user clicks OK. The scan
            // therefore starts only after that click. With a hardware trigger, no prompt appears
            // and the scan starts at once.
            if (!SystemConfig.Instance.SensorsConnectedToHardwareTrigger)
            {
                var result = MessageBox.Show("Before to the target reaches the sensor position, click OK to begin the scan.", "Start horizontal scan...");
            }

            // The timeout flag is cleared before the acquisition, so afterwards it reflects only
            // this scan and not one from an earlier attempt.
            SystemConfig.Instance.CogAcqTimeoutExceptionOccurred = false;
            Utility.ClearInvalidScanID();
            // Acquisition runs on the UI thread inside the command, so the screen stays
            // unresponsive until it returns.
            _bAcquireSuccessful = Utility.AcquireHorizontalScan(false);
            if (_bAcquireSuccessful)
            {
                // The shared scan count rises only on success; a failed scan leaves it unchanged.
                // For example, the count goes from 2 to 3 after a good scan and stays at 2 after a
                // failed one.
                SystemConfig.Instance.NumberHorizontalScans = SystemConfig.Instance.NumberHorizontalScans + 1;
                _mainViewControlViewModel.MyContentString("CalibrateConveyorMultiDsFourControlViewModel");
            }
            else
            {
                // On failure, control goes to a different screen than on success, and the scan
                // count is not touched.
                _mainViewControlViewModel.MyContentString("CalibrateConveyorMultiDsThreeControlViewModel");
            }
        }

        public ICommand RunLaunchImageViewerCommand
        {
            get
            {
                if (_runLaunchImageViewerCommand == null)
                    _runLaunchImageViewerCommand = new DelegateCommand(RunLaunchImageViewerCommandExecuted, RunLaunchImageViewerCommandCanExecute);

                return _runLaunchImageViewerCommand;
            }
        }
        public bool RunLaunchImageViewerCommandCanExecute()
        {
            return true;
        }
        public void RunLaunchImageViewerCommandExecuted()
        {
            // Shows the image viewer held by the SystemImageViewer singleton, so each click reuses
            // that same viewer instance.
            SystemImageViewer.Instance.ImageViewer.Show();
        }
        #endregion
    }
}
