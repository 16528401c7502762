/*
 * Drives one step of the conveyor motion setup and the shared Setup, Calibrate and Validate menu.
 * Each action is a DelegateCommand created on first use, and its CanExecute reads either
 * SystemConfig.Instance.EnableMenuButton or the local _bEnableButtons flag. Every screen change
 * goes through the MainViewControlViewModel passed to the constructor, which selects screens by
 * view-model name. DetectEncoderParameters hands the configured acquisition FIFOs and line speed
 * to FieldCalibrationApi and runs encoder detection. It then moves forward to the sixth conveyor
 * step on success or back to the third on failure.
 */
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Models;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    public class SetupMotionConveyorFourControlViewModel : ViewModelBase
    {
        // Declare all sub-Views here
        MainViewControlViewModel _mainViewControlViewModel;

        // Member data
        DelegateCommand _runSetupCommand;
        DelegateCommand _runCalibrateCommand;
        DelegateCommand _runValidateCommand;
        DelegateCommand _runHelpMeMyStageIsNotAtStartPositionCommand;

        DelegateCommand _runGoBackCommand;
        DelegateCommand _runContinueCommand;
        DelegateCommand _runLaunchImageViewerCommand;

        /// <summary>
        /// Gates only the Go Back and Continue commands; it starts true, and
        /// DetectEncoderParameters sets it true again on success.
        /// </summary>
        bool _bEnableButtons = true;

        public SetupMotionConveyorFourControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            // Create any sub-Views here
            _mainViewControlViewModel = mainViewControlViewModel;
        }
        /// <summary>
        /// Leaves _mainViewControlViewModel null.
        /// </summary>
        public SetupMotionConveyorFourControlViewModel() : base()
        {

        }


        /// <summary>
        /// Both outcomes change the screen before returning, so the returned bool reports what has
        /// already happened rather than deciding where to go.
        /// </summary>
        public bool DetectEncoderParameters()
        {
            // pass selected acqFifos to the field calibration api
            FieldCalibrationApi.Instance.SetupSubjects = SystemConfig.Instance.List_ICogAcqFifos;

            // Detect the input parameters, check them for correctness and 
            // make them available for display
            bool bResult = Utility.DetectEncoderParameters(true, SystemConfig.Instance.ScanDurationInSeconds);

            // A zero line speed skips the assignment and leaves whatever SetupMotionSpeed the API
            // already held.
            if (SystemConfig.Instance.LineSpeed_mm_per_sec != 0)
            {
                // pass the speed we're using to the field calibration api
                FieldCalibrationApi.Instance.SetupMotionSpeed =
                    SystemConfig.Instance.LineSpeed_mm_per_sec;
            }

            // Success advances to the sixth conveyor step and failure returns to the third.
            if (bResult)
            {
                _bEnableButtons = true;

                // Asks WPF's CommandManager to raise RequerySuggested, so commands listening to it
                // re-evaluate CanExecute after the flag change.
                CommandManager.InvalidateRequerySuggested();

                _mainViewControlViewModel.MyContentString("SetupMotionConveyorSixControlViewModel");
            }
            else
            {
                _mainViewControlViewModel.MyContentString("SetupMotionConveyorThreeControlViewModel");
            }

            return bResult;
        }

        /// <summary>
        /// MessageBox.Show is modal, so this blocks until the user presses the single OK button.
        /// </summary>
        void ShowMyStageIsNotAtStartPositionHelpMessageBox()
        {
            System.Windows.MessageBox.Show("My Stage is Not at Start Position Help Screen",
                            "To Do",
                              MessageBoxButton.OK,
                              MessageBoxImage.Information);
        }

        /// <summary>
        /// Created on first get and then cached, so every binding receives the same command
        /// instance; the other command properties follow the same pattern.
        /// </summary>
        public ICommand RunSetupCommand
        {
            get
            {
                if (_runSetupCommand == null)
                {
                    _runSetupCommand = new DelegateCommand(RunSetupCommandExecuted,
                                                            RunSetupCommandCanExecute);
                }
                return _runSetupCommand;
            }
        }

        public bool RunSetupCommandCanExecute()
        {
            // Enabled for None, All, SetupOnly and SetupAndCalibrate; for example, CalibrateOnly
            // or ValidateOnly disables it.
            if ((SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None) ||
               (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All) ||
               (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupOnly) ||
               (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate))
            {
                return true;
            }
            return false;
        }

        public void RunSetupCommandExecuted()
        {
            // Setting All enables Setup, Calibrate and Validate, since each of their CanExecute
            // checks accepts All.
            SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;

            _mainViewControlViewModel.MyContentString("FirstScreenSingleScreenControlViewModel");
        }

        public ICommand RunCalibrateCommand
        {
            get
            {
                if (_runCalibrateCommand == null)
                {
                    _runCalibrateCommand = new DelegateCommand(RunCalibrateCommandExecuted,
                                                              RunCalibrateCommandCanExecute);
                }
                return _runCalibrateCommand;
            }
        }

        public bool RunCalibrateCommandCanExecute()
        {
            // Enabled for None, All, CalibrateOnly and SetupAndCalibrate, and disabled for
            // SetupOnly and ValidateOnly.
            if ((SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None) ||
               (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All) ||
               (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.CalibrateOnly) ||
               (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate))
            {
                return true;
            }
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
                    _runValidateCommand = new DelegateCommand(RunValidateCommandExecuted,
                                                              RunValidateCommandCanExecute);
                }
                return _runValidateCommand;
            }
        }

        public bool RunValidateCommandCanExecute()
        {
            // Unlike Setup and Calibrate, this check does not accept SetupAndCalibrate: with that
            // value Validate is disabled while the other two stay enabled.
            if ((SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None) ||
               (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All) ||
               (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.ValidateOnly))
            {
                return true;
            }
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
                    _runHelpMeMyStageIsNotAtStartPositionCommand = new DelegateCommand(RunHelpMeMyStageIsNotAtStartPositionCommandExecuted,
                                                              RunHelpMeMyStageIsNotAtStartPositionCommandCanExecute);
                }
                return _runHelpMeMyStageIsNotAtStartPositionCommand;
            }
        }

        /// <summary>
        /// Help stays available whatever the menu state.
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
                {
                    _runGoBackCommand = new DelegateCommand(RunGoBackCommandExecuted,
                                                            RunGoBackCommandCanExecute);
                }
                return _runGoBackCommand;
            }
        }

        /// <summary>
        /// Go Back and Continue share _bEnableButtons, so they enable and disable together.
        /// </summary>
        public bool RunGoBackCommandCanExecute()
        {
            return _bEnableButtons;
        }

        public void RunGoBackCommandExecuted()
        {
            // Returns to the same third step that DetectEncoderParameters uses on failure.
            _mainViewControlViewModel.MyContentString("SetupMotionConveyorThreeControlViewModel");
        }

        public ICommand RunContinueCommand
        {
            get
            {
                if (_runContinueCommand == null)
                {
                    _runContinueCommand = new DelegateCommand(RunContinueCommandExecuted,
                                                             RunContinueCommandCanExecute);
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
        }
        public ICommand RunLaunchImageViewerCommand
        {
            get
            {
                if (_runLaunchImageViewerCommand == null)
                {
                    _runLaunchImageViewerCommand = new DelegateCommand(RunLaunchImageViewerCommandExecuted,
                                                              RunLaunchImageViewerCommandCanExecute);
                }
                return _runLaunchImageViewerCommand;
            }
        }

        /// <summary>
        /// The image viewer can be opened whatever the menu state or the button flag.
        /// </summary>
        public bool RunLaunchImageViewerCommandCanExecute()
        {
            return true;
        }

        public void RunLaunchImageViewerCommandExecuted()
        {
            SystemImageViewer.Instance.ImageViewer.Show();
        }
    }
}
