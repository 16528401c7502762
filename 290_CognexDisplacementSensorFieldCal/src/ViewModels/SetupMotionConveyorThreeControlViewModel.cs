/*
 * Backs a conveyor motion setup screen by exposing button commands that mostly switch the
 * application's main content. Each command is built lazily as a DelegateCommand and cached in a
 * private field. Each navigation Execute method passes a view model name string to the
 * MainViewControlViewModel given to the constructor, which selects the next screen. The Setup,
 * Calibrate and Validate buttons are enabled or disabled by reading EnableMenuButton on the shared
 * SystemConfig singleton, and Setup also writes to it. The Back target depends on the configured
 * motion system type and the sensor family.
 */
using System.Windows;
using System.Windows.Input;
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Models;
using Cognex.FieldCalibrationApplication.Core;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    public class SetupMotionConveyorThreeControlViewModel : ViewModelBase
    {
        #region Constructors

        /// <summary>
        /// Keeps the main view model that every navigation Execute method calls. Use this
        /// constructor whenever the screen must navigate.
        /// </summary>
        public SetupMotionConveyorThreeControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            _mainViewControlViewModel = mainViewControlViewModel;
        }

        /// <summary>
        /// Leaves the main view model field null, so only members that don't touch it work with
        /// this instance: the CanExecute methods and the help and image viewer commands.
        /// </summary>
        public SetupMotionConveyorThreeControlViewModel()
        {
        }
        #endregion

        #region methods.
        /// <summary>
        /// Shows a fixed placeholder text in a modal message box, which blocks until the user
        /// presses OK.
        /// </summary>
        private void ShowMyStageIsNotAtStartPositionHelpMessageBox()
        {
            MessageBox.Show("My Stage is Not at Start Position Help Screen", "To Do", 
                MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        #endregion

        #region Commands

        /// <summary>
        /// RunSetupCommand
        /// </summary>
        public ICommand RunSetupCommand
        {
            get
            {
                // The command is created on first access and reused after that, so every binding
                // that reads the property gets the same instance.
                if (_runSetupCommand == null)
                {
                    _runSetupCommand = new DelegateCommand(
                        RunSetupCommandExecuted, RunSetupCommandCanExecute);
                }

                return _runSetupCommand;
            }
        }

        ///<summary>
        ///RunSetupCommand's CanExecute method
        ///</summary>
        public bool RunSetupCommandCanExecute()
        {
            // Setup is enabled for None, All, SetupOnly and SetupAndCalibrate. Any other value,
            // such as CalibrateOnly or ValidateOnly, disables it.
            if ((SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None)
               || (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All)
               || (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupOnly)
               || (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate))
            {
                return true;
            }

            return false;
        }

        ///<summary>
        ///RunSetupCommand's Execute method
        ///</summary>
        public void RunSetupCommandExecuted()
        {
            // Writing All before switching screens means that afterwards the Setup, Calibrate and
            // Validate CanExecute methods all return true, because each of them accepts All.
            SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;
            _mainViewControlViewModel.MyContentString("FirstScreenSingleScreenControlViewModel");
        }

        /// <summary>
        /// RunCalibrateCommand
        /// </summary>
        public ICommand RunCalibrateCommand
        {
            get
            {
                if (_runCalibrateCommand == null)
                {
                    _runCalibrateCommand = new DelegateCommand(
                        RunCalibrateCommandExecuted, RunCalibrateCommandCanExecute);
                }

                return _runCalibrateCommand;
            }
        }

        ///<summary>
        ///RunCalibrateCommand's CanExecute method
        ///</summary>
        public bool RunCalibrateCommandCanExecute()
        {
            // Uses the same set as Setup, with CalibrateOnly in place of SetupOnly. For example,
            // SetupOnly returns false here, while SetupAndCalibrate returns true.
            if ((SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None)
                || (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All)
                || (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.CalibrateOnly)
                || (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate))
            {
                return true;
            }
            return false;
        }

        ///<summary>
        ///RunCalibrateCommand's Execute method
        ///</summary>
        public void RunCalibrateCommandExecuted()
        {
            // Unlike Setup, this leaves EnableMenuButton unchanged, so the menu keeps its current
            // restriction.
            _mainViewControlViewModel.MyContentString("CalibrateOneControlViewModel");
        }

        /// <summary>
        /// RunValidateCommand
        /// </summary>
        public ICommand RunValidateCommand
        {
            get
            {
                if (_runValidateCommand == null)
                {
                    _runValidateCommand = new DelegateCommand(
                        RunValidateCommandExecuted, RunValidateCommandCanExecute);
                }

                return _runValidateCommand;
            }
        }

        ///<summary>
        ///RunValidateCommand's CanExecute method
        ///</summary>
        public bool RunValidateCommandCanExecute()
        {
            // Validate accepts only None, All and ValidateOnly. SetupAndCalibrate therefore
            // disables Validate, even though it enables both Setup and Calibrate.
            if ((SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None)
                || (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All)
                || (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.ValidateOnly))
            {
                return true;
            }

            return false;
        }

        ///<summary>
        ///RunValidateCommand's Execute method
        ///</summary>
        public void RunValidateCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("ValidateOneControlViewModel");
        }

        /// <summary>
        /// RunHelpMeMyStageIsNotAtStartPositionCommand is Command
        /// </summary>
        public ICommand RunHelpMeMyStageIsNotAtStartPositionCommand
        {
            get
            {
                if (_runHelpMeMyStageIsNotAtStartPositionCommand == null)
                {
                    _runHelpMeMyStageIsNotAtStartPositionCommand = new DelegateCommand(
                        RunHelpMeMyStageIsNotAtStartPositionCommandExecuted, RunHelpMeMyStageIsNotAtStartPositionCommandCanExecute);
                }
                return _runHelpMeMyStageIsNotAtStartPositionCommand;
            }
        }

        ///<summary>
        ///RunHelpMeMyStageIsNotAtStartPositionCommand's CanExecute method
        ///</summary>
        public bool RunHelpMeMyStageIsNotAtStartPositionCommandCanExecute()
        {
            // The help button is always enabled, whatever the menu restriction.
            return true;
        }

        ///<summary>
        ///RunHelpMeMyStageIsNotAtStartPositionCommand's Execute method
        ///</summary>
        public void RunHelpMeMyStageIsNotAtStartPositionCommandExecuted()
        {
            // Displays only a local message box, with no navigation or change to the
            // configuration.
            ShowMyStageIsNotAtStartPositionHelpMessageBox();
        }

        /// <summary>
        /// Command for back button
        /// </summary>
        public ICommand RunGoBackCommand
        {
            get
            {
                if (_runGoBackCommand == null)
                {
                    _runGoBackCommand = new DelegateCommand(
                        RunGoBackCommandExecuted, RunGoBackCommandCanExecute);
                }
                return _runGoBackCommand;
            }
        }

        ///<summary>
        ///RunGoBack's CanExecute method
        ///</summary>
        public bool RunGoBackCommandCanExecute()
        {
            // Back is always enabled.
            return true;
        }

        ///<summary>
        ///RunGoBack's Execute method
        ///</summary>
        public void RunGoBackCommandExecuted()
        {
            // Gets the sensor family from the currently configured sensor, because the previous
            // screen differs by family.
            SensorFamily family = SensorHandler.GetSensorFamily(SystemConfig.Instance.CognexSensor);
            // Both conditions must hold. For example, a ConveyorBelt system with an InSight8000
            // sensor goes back to the TwoVC conveyor step. A conveyor with any other family, or
            // any other motion type, goes back to the distance calibration target screen.
            if ((SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.ConveyorBelt) && (family == SensorFamily.InSight8000))
            {
                _mainViewControlViewModel.MyContentString("SetupMotionConveyorTwoVCControlViewModel");
                // Returning here stops the fallback navigation below from replacing the screen
                // that was just selected.
                return;
            }
            _mainViewControlViewModel.MyContentString("SetupDistanceCalibrationTargetControlViewModel");
        }

        /// <summary>
        /// Command for continue button
        /// </summary>
        public ICommand RunContinueCommand
        {
            get
            {
                if (_runContinueCommand == null)
                {
                    _runContinueCommand = new DelegateCommand(
                        RunContinueCommandExecuted, RunContinueCommandCanExecute);
                }
                return _runContinueCommand;
            }
        }

        ///<summary>
        ///RunContinue's CanExecute method
        ///</summary>
        public bool RunContinueCommandCanExecute()
        {
            // Continue is always enabled, so this screen has no condition that must be met before
            // moving on.
            return true;
        }

        ///<summary>
        ///RunContinue's Execute method
        ///</summary>
        public void RunContinueCommandExecuted()
        {
            // Always moves forward to the fourth conveyor setup step, whatever the sensor or
            // motion type.
            _mainViewControlViewModel.MyContentString("SetupMotionConveyorFourControlViewModel");
        }

        #region RunLaunchImageViewerCommand Is Command which launches the Image Viewer Window

        /// <summary>
        /// Command for launching the Image Viewer Window
        /// </summary>
        public ICommand RunLaunchImageViewerCommand
        {
            get
            {
                if (_runLaunchImageViewerCommand == null)
                {
                    _runLaunchImageViewerCommand = new DelegateCommand(
                        RunLaunchImageViewerCommandExecuted, RunLaunchImageViewerCommandCanExecute);
                }
                return _runLaunchImageViewerCommand;
            }
        }

        ///<summary>
        ///RunLaunchImageViewer's CanExecute method
        ///</summary>
        public bool RunLaunchImageViewerCommandCanExecute()
        {
            return true;
        }

        ///<summary>
        ///RunLaunchImageViewer's Execute method
        ///</summary>
        public void RunLaunchImageViewerCommandExecuted()
        {
            // Shows the image viewer held by the shared SystemImageViewer singleton. No new viewer
            // is created, so repeated presses use the same viewer.
            SystemImageViewer.Instance.ImageViewer.Show();
        }

        #endregion

        #endregion

        #region private fields.
        /// <summary>
        /// Set only by the constructor that takes a parameter, and used by every navigation
        /// command.
        /// </summary>
        private MainViewControlViewModel _mainViewControlViewModel;
        /// <summary>
        /// Each command field starts null and is filled on the first read of its matching property.
        /// </summary>
        private DelegateCommand _runSetupCommand;
        private DelegateCommand _runCalibrateCommand;
        private DelegateCommand _runValidateCommand;
        private DelegateCommand _runHelpMeMyStageIsNotAtStartPositionCommand;
        private DelegateCommand _runGoBackCommand;
        private DelegateCommand _runContinueCommand;
        private DelegateCommand _runLaunchImageViewerCommand;
        #endregion
    }
}
