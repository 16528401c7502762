/*
 * View model for a validation screen that scans a target moving on a conveyor and checks the
 * generated image. Buttons bind to lazily created DelegateCommand properties, each pairing an
 * Executed method with a CanExecute method. Navigation works by passing a view-model name string
 * to the MainViewControlViewModel given at construction. The setup, calibrate and validate
 * commands are enabled from the shared SystemConfig.Instance.EnableMenuButton value. The continue
 * command drives the whole run: prompt, acquire, render, meld images when there is more than one
 * sensor, validate, and move to the results screen only if every step succeeded.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Models;
using Cognex.DisplacementSensorFieldCalibrator.Views;
using Cognex.VisionPro;


namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    public class ValidateConveyorMultiDsOneControlViewModel : ViewModelBase
    {
        #region private members

        /// <summary>
        /// Set only by the one-argument constructor; every navigating command calls through it, so
        /// those commands need an instance built that way.
        /// </summary>
        private MainViewControlViewModel _mainViewControlViewModel;
        /// <summary>
        /// Holds the result of the most recent AcquireScan; it is set and checked straight away in
        /// RunContinueCommandExecuted.
        /// </summary>
        private bool _bAcquireSuccessful;

        private DelegateCommand _runSetupCommand;
        private DelegateCommand _runCalibrateCommand;
        private DelegateCommand _runValidateCommand;
        private DelegateCommand _runHelpMeMyStageIsNotAtStartPositionCommand;
        private DelegateCommand _runGoBackCommand;
        private DelegateCommand _runContinueCommand;
        private DelegateCommand _runLaunchImageViewerCommand;

        #endregion private members

        #region Constructor

        public ValidateConveyorMultiDsOneControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            this._mainViewControlViewModel = mainViewControlViewModel;
        }

        /// <summary>
        /// Leaves _mainViewControlViewModel null, so the navigating commands cannot be run on an
        /// instance made with this constructor.
        /// </summary>
        public ValidateConveyorMultiDsOneControlViewModel()
        {
        }

        #endregion Constructor

        #region private methods

        private void ShowMyStageIsNotAtStartPositionHelpMessageBox()
        {
            MessageBox.Show("My Stage is Not at Start Position Help Screen", "To Do", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        #endregion

        #region public properties

        /// <summary>
        /// Built on the first get and cached, so every later read returns the same command
        /// instance.
        /// </summary>
        public ICommand RunSetupCommand
        {
            get
            {
                if (_runSetupCommand == null)
                {
                    _runSetupCommand = new DelegateCommand(RunSetupCommandExecuted, RunSetupCommandCanExecute);
                }

                return _runSetupCommand;
            }
        }

        /// <summary>
        /// True for None, All, SetupOnly and SetupAndCalibrate; for example CalibrateOnly or
        /// ValidateOnly gives false.
        /// </summary>
        public Boolean RunSetupCommandCanExecute()
        {
            if (SystemConfig.Instance.EnableMenuButton==eEnableMenuButton.None ||
                SystemConfig.Instance.EnableMenuButton==eEnableMenuButton.All ||
                SystemConfig.Instance.EnableMenuButton==eEnableMenuButton.SetupOnly ||
                SystemConfig.Instance.EnableMenuButton==eEnableMenuButton.SetupAndCalibrate )
            {
                return true;
            }

            return false;
       }

        public void RunSetupCommandExecuted()
        {
            // Widens the menu state to All before leaving, so afterwards the setup, calibrate and
            // validate CanExecute checks all return true.
            SystemConfig.Instance.EnableMenuButton=eEnableMenuButton.All;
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

        public Boolean RunCalibrateCommandCanExecute()
        {
            // True for None, All, CalibrateOnly and SetupAndCalibrate; SetupOnly or ValidateOnly
            // gives false.
            if (SystemConfig.Instance.EnableMenuButton==eEnableMenuButton.None ||
                SystemConfig.Instance.EnableMenuButton==eEnableMenuButton.All ||
                SystemConfig.Instance.EnableMenuButton==eEnableMenuButton.CalibrateOnly ||
                SystemConfig.Instance.EnableMenuButton==eEnableMenuButton.SetupAndCalibrate)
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
                    _runValidateCommand = new DelegateCommand(RunValidateCommandExecuted, RunValidateCommandCanExecute);
                }

                return _runValidateCommand;
            }
        }

        public Boolean RunValidateCommandCanExecute()
        {
            // Narrower than the other two checks: only None, All and ValidateOnly allow it, so
            // SetupAndCalibrate gives false here.
            if (SystemConfig.Instance.EnableMenuButton==eEnableMenuButton.None ||
                SystemConfig.Instance.EnableMenuButton==eEnableMenuButton.All ||
                SystemConfig.Instance.EnableMenuButton==eEnableMenuButton.ValidateOnly)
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
                    _runHelpMeMyStageIsNotAtStartPositionCommand = new DelegateCommand(RunHelpMeMyStageIsNotAtStartPositionCommandExecuted, RunHelpMeMyStageIsNotAtStartPositionCommandCanExecute);
                }

                return _runHelpMeMyStageIsNotAtStartPositionCommand;
            }
        }
        public Boolean RunHelpMeMyStageIsNotAtStartPositionCommandCanExecute()
        {
            return true;
        }

        public void RunHelpMeMyStageIsNotAtStartPositionCommandExecuted()
        {
            this.ShowMyStageIsNotAtStartPositionHelpMessageBox();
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

        public Boolean RunGoBackCommandCanExecute()
        {
            return true;
        }

        public void RunGoBackCommandExecuted()
        {
            // Puts the state machine into State_36 through the base-class helper before switching
            // back to the calibrate results screen.
            SetSystemState(SystemStateMachine.eState.State_36);
            _mainViewControlViewModel.MyContentString("CalibrateCalculatedResultsTwoControlViewModel");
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
        public Boolean RunContinueCommandCanExecute()
        {
            return true;
        }

        public void RunContinueCommandExecuted()
        {
            // Starts true but is replaced by Render's result, so it stays true only if each later
            // step succeeds.
            Boolean Status = true;

            // Without a hardware trigger the user has to time the target release; the message box
            // blocks until OK, so acquisition starts only after that click.
            if (!SystemConfig.Instance.SensorsConnectedToHardwareTrigger)
            {
                MessageBox.Show("Release the target on the conveyor.\r\nWhen it reaches the start position click OK.","Start horizontal scan...");
            }

            // Clear previous value
            SystemConfig.Instance.CogAcqTimeoutExceptionOccurred = false;

            // On a failed acquisition the method returns early, leaving the screen unchanged and
            // skipping render and validation.
            _bAcquireSuccessful = AcquireScan();
            if (!_bAcquireSuccessful)
            {
                return;
            }
            // Render
            PleaseWaitDialog msg = new PleaseWaitDialog("Validation in progress...", "Combining images...");
            // The dialog is created for any sensor count but is shown only when there is more than
            // one sensor.
            msg.Topmost = false;
            
            // Only show meld message box if we have a multi-ds setup
            if (Utility.NumberOfSensors() > 1)
            {
                msg.Topmost = false;
                // Show is non-modal, so rendering goes on while the dialog is on screen.
                msg.Show();
            }

            // Rendering runs for every sensor count; with a single sensor its result alone decides
            // Status.
            Status = Utility.Render();

            // If we have multiple image displays, render them here by melding images together

            if (Status && Utility.NumberOfSensors() > 1)
            {
                // Runs only after a successful render with several sensors; with two sensors and
                // Render true, Status becomes MeldImages' result.
                Status = Utility.MeldImages();
            }

            if (Utility.NumberOfSensors() > 1)
            {
                // Uses the same sensor-count test as the Show call, so the dialog is closed only
                // when it was shown, even if Render or MeldImages failed.
                msg.Close();
            }
            
            // Validate displacement
            if ((Status) && (Utility.ValidateGeneratedImage()))
            {
                // The && stops early, so ValidateGeneratedImage is not called when render or meld
                // failed; on any failure the screen stays as it is.
                _mainViewControlViewModel.MyContentString("ValidateCalculatedResultsOneControlViewModel");
            }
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
        public Boolean RunLaunchImageViewerCommandCanExecute()
        {
            return true;
        }

        public void RunLaunchImageViewerCommandExecuted()
        {
            // Shows the one shared viewer held by the SystemImageViewer singleton rather than
            // creating a new window.
            SystemImageViewer.Instance.ImageViewer.Show();
        }

        #endregion public properties

        #region private methods

        private Boolean AcquireScan()
        {
            // With a manually controlled linear stage the user is asked to move it; because the
            // box blocks, AcquireHorizontalScan starts right after OK is clicked.
            if (Utility.IsManualControl_LinearStage())
            {
                MessageBox.Show("After you click OK, move the system to the end position.", "Notification");
            }
            return Utility.AcquireHorizontalScan(true);
        }

        #endregion private methods
    }

}
