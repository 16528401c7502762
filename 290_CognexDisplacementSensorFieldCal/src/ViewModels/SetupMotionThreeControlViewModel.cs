/*
 * Backs a motion setup screen whose panels switch between manual and automatic stage control,
 * decided by Utility.IsManualControl_LinearStage on each read. Its commands hand view-model names
 * to the shared MainViewControlViewModel through MyContentString, move the stage to its start
 * position, or open the shared image viewer. Menu commands enable themselves from
 * SystemConfig.Instance.EnableMenuButton, while the step commands are always enabled. Every
 * command object is created lazily on first access and then reused.
 */
using System.Windows;
using System.Windows.Input;

using Cognex.VisionPro;

using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Models;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    public class SetupMotionThreeControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Receives every navigation call; it stays null under the parameterless constructor, where
        /// the navigation commands throw NullReferenceException.
        /// </summary>
        private MainViewControlViewModel _mainViewControlViewModel;

        private DelegateCommand _runSetupCommand;
        private DelegateCommand _runCalibrateCommand;
        private DelegateCommand _runValidateCommand;
        private DelegateCommand _runHelpMeMyStageIsNotAtStartPositionCommand;
        private DelegateCommand _runGoBackCommand;
        private DelegateCommand _runContinueCommand;
        private DelegateCommand _runLaunchImageViewerCommand;

        public SetupMotionThreeControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            int i = 0;
            i++;

            _mainViewControlViewModel = mainViewControlViewModel;
        }
        public SetupMotionThreeControlViewModel() { }

        /// <summary>
        /// Always the opposite of AutoStageVisibility. Hidden keeps the layout space reserved, and
        /// because no PropertyChanged is raised, the value updates only when the binding reads it
        /// again.
        /// </summary>
        public Visibility ManualStageVisibility
        {
            get
            {
                if (Utility.IsManualControl_LinearStage())
                    return Visibility.Visible;

                return Visibility.Hidden;
            }
        }

        public Visibility AutoStageVisibility
        {
            get
            {
                if (Utility.IsManualControl_LinearStage())
                    return Visibility.Hidden;

                return Visibility.Visible;
            }
        }

        public ICommand RunSetupCommand
        {
            get
            {
                // Lazily created and cached so that bindings see one command instance; the other
                // command getters follow the same pattern.
                if (_runSetupCommand == null)
                {
                    _runSetupCommand = new DelegateCommand(RunSetupCommandExecuted, RunSetupCommandCanExecute);
                }
                return _runSetupCommand;
            }
        }

        /// <summary>
        /// NotSet counts as enabled, so all three menu commands start enabled before any
        /// restriction is set. Validate is the only one of them that rejects SetupAndCalibrate.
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
            // Setting All before navigating re-enables Setup, Calibrate and Validate for later
            // CanExecute checks.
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
        /// With CalibrateOnly, only this menu command is enabled; with SetupOnly, only Setup is.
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
        /// Narrower than the other two: SetupOnly, CalibrateOnly and SetupAndCalibrate all disable
        /// it.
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
        /// Calls Utility.MoveToStartPosition rather than showing help, and makes no navigation
        /// call, so the screen stays where it is.
        /// </summary>
        public void RunHelpMeMyStageIsNotAtStartPositionCommandExecuted()
        {
            Utility.MoveToStartPosition();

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

        /// <summary>
        /// Always enabled, as is Continue; neither depends on the menu setting.
        /// </summary>
        public bool RunGoBackCommandCanExecute()
        {
            return true;
        }

        public void RunGoBackCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("SetupDistanceCalibrationTargetControlViewModel");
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
            return true;
        }

        /// <summary>
        /// Only navigates; no scan or stage move happens on this step, so the next name is handed
        /// over immediately.
        /// </summary>
        public void RunContinueCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("SetupMotionFourControlViewModel");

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
        /// Shows the shared SystemImageViewer window, taken from SystemImageViewer.Instance, which
        /// is reused across screens.
        /// </summary>
        public void RunLaunchImageViewerCommandExecuted()
        {
            SystemImageViewer.Instance.ImageViewer.Show();

            int i = 0;
            i++;
        }
    }
}
