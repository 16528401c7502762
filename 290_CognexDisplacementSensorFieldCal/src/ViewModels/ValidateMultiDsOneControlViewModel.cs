/*
 * Drives the validation screen of the calibrator, where a horizontal scan of the calibration
 * target is taken and checked. The instruction text is chosen from two flags: manual stage control
 * and single-sensor setup. Menu commands are enabled from SystemConfig.Instance.EnableMenuButton
 * and switch the main view's content by passing a view-model name as a string. The Continue path
 * runs strictly in order: reset the error flags, acquire the scan (with a prompt dialog that
 * depends on the motion type), render, meld, then validate the generated image. It stops at the
 * first failure and only moves to the results screen if every step succeeds.
 */
using Cognex.DisplacementSensorFieldCalibrator.Models;
using System;
using System.Windows;
using System.Windows.Input;
using Cognex.DisplacementSensorFieldCalibrator.Dialogs;
using Cognex.DisplacementSensorFieldCalibrator.Views;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    public class ValidateMultiDsOneControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Every navigation method dereferences this, and only the first constructor sets it, so an
        /// instance built with the parameterless constructor must not run those commands.
        /// </summary>
        private MainViewControlViewModel _mainViewControlViewModel;
        /// <summary>
        /// Holds the result of the most recent AcquireScan call; it is written and read only inside
        /// RunContinueCommandExecuted.
        /// </summary>
        private bool _bAcquireSuccessful;

        /// <summary>
        /// Each command is created on the first read of its property and cached, so every binding
        /// gets the same DelegateCommand instance.
        /// </summary>
        private Helpers.DelegateCommand _runSetupCommand;
        private Helpers.DelegateCommand _runCalibrateCommand;
        private Helpers.DelegateCommand _runValidateCommand;
        private Helpers.DelegateCommand _runHelpMeMyStageIsNotAtStartPositionCommand;
        private Helpers.DelegateCommand _runGoBackCommand;
        private Helpers.DelegateCommand _runContinueCommand;
        private Helpers.DelegateCommand _runLaunchImageViewerCommand;

        public ValidateMultiDsOneControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            _mainViewControlViewModel = mainViewControlViewModel;
        }

        /// <summary>
        /// Leaves _mainViewControlViewModel null, so only members that do not navigate can be used
        /// on this instance.
        /// </summary>
        public ValidateMultiDsOneControlViewModel()
        {
        }

        private void ShowMyStageIsNotAtStartPositionHelpMessageBox()
        {
            MessageBox.Show("My Stage is Not at Start Position Help Screen", "To Do",
                            MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Computed on every read, with no stored value. Manual control decides whether the user is
        /// told to move the system to the start position. Single-sensor decides between "the
        /// sensor" and "each sensor". For example, a motorised stage with two sensors gets the
        /// "With the system at the start position ... each sensor" text.
        /// </summary>
        public string CalibrationInfoText
        {
            get
            {
                bool ManualControl = Utility.IsManualControl_LinearStage();
                bool SingleSensorSetup = Utility.IsSingleSensorSetup;

                if (ManualControl)
                {
                    if (SingleSensorSetup)
                    {
                        return "Move the system to the start position, then place the calibration target as shown (horizontal scan). Make sure that the target is positioned so that at least one frustum on the target will pass under the sensor.";
                    }
                    else
                    {
                        return "Move the system to the start position, place the calibration target as shown (horizontal scan). Make sure that the target is positioned so that at least one frustum on the target will pass under each sensor.";
                    }
                }
                else
                {
                    if (SingleSensorSetup)
                    {
                        return "With the system at the start position, place the calibration target as shown (horizontal scan). Make sure that the target is positioned so that at least one frustum on the target will pass under the sensor.";
                    }
                    else
                    {
                        return "With the system at the start position, place the calibration target as shown (horizontal scan). Make sure that the target is positioned so that at least one frustum on the target will pass under each sensor.";
                    }
                }
            }
        }

        #region Commands

        #region Menu buttons

        public ICommand RunSetupCommand
        {
            get
            {
                if (null == _runSetupCommand)
                {
                    _runSetupCommand = new Helpers.DelegateCommand(
                        new Action(RunSetupCommandExecuted), new Func<Boolean>(RunSetupCommandCanExecute));
                }

                return _runSetupCommand;
            }
        }
        /// <summary>
        /// The unnamed value 0 enables the button just as All does. Setup is enabled for All,
        /// SetupOnly and SetupAndCalibrate. For example, CalibrateOnly or ValidateOnly falls
        /// through to default and returns false.
        /// </summary>
        public bool RunSetupCommandCanExecute()
        {
            eEnableMenuButton enableMenuButton = SystemConfig.Instance.EnableMenuButton;
            switch (enableMenuButton)
            {
                case 0:
                case eEnableMenuButton.All:
                case eEnableMenuButton.SetupOnly:
                case eEnableMenuButton.SetupAndCalibrate:
                    return true;
                default:
                    return false;
            }
        }

        public void RunSetupCommandExecuted()
        {
            // Setting All here means the three menu CanExecute methods return true from now on,
            // because each one lists All.
            SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;

            // Navigation is by view-model name, so this string must match the name the main view
            // model recognises.
            _mainViewControlViewModel.MyContentString("FirstScreenSingleScreenControlViewModel");
        }

        public ICommand RunCalibrateCommand
        {
            get
            {
                if (null == _runCalibrateCommand)
                {
                    _runCalibrateCommand = new Helpers.DelegateCommand(
                        new Action(RunCalibrateCommandExecuted), new Func<Boolean>(RunCalibrateCommandCanExecute));
                }

                return _runCalibrateCommand;
            }
        }
        /// <summary>
        /// Enabled for 0, All, CalibrateOnly and SetupAndCalibrate, so SetupOnly and ValidateOnly
        /// disable Calibrate.
        /// </summary>
        public bool RunCalibrateCommandCanExecute()
        {
            eEnableMenuButton enableMenuButton = SystemConfig.Instance.EnableMenuButton;
            switch (enableMenuButton)
            {
                case 0:
                case eEnableMenuButton.All:
                case eEnableMenuButton.CalibrateOnly:
                case eEnableMenuButton.SetupAndCalibrate:
                    return true;
                default:
                    return false;
            }
        }

        public void RunCalibrateCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("CalibrateOneControlViewModel");
        }

        public ICommand RunValidateCommand
        {
            get
            {
                if (null == _runValidateCommand)
                {
                    _runValidateCommand = new Helpers.DelegateCommand(
                        new Action(RunValidateCommandExecuted), new Func<Boolean>(RunValidateCommandCanExecute));
                }

                return _runValidateCommand;
            }
        }
        /// <summary>
        /// Narrower than the other two: only 0, All and ValidateOnly enable it. SetupAndCalibrate
        /// therefore disables Validate.
        /// </summary>
        public bool RunValidateCommandCanExecute()
        {
            eEnableMenuButton enableMenuButton = SystemConfig.Instance.EnableMenuButton;
            switch (enableMenuButton)
            {
                case 0:
                case eEnableMenuButton.All:
                case eEnableMenuButton.ValidateOnly:
                    return true;
                default:
                    return false;
            }
        }

        public void RunValidateCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("ValidateOneControlViewModel");
        }

        #endregion

        #region Body buttons

        public ICommand RunHelpMeMyStageIsNotAtStartPositionCommand
        {
            get
            {
                if (null == _runHelpMeMyStageIsNotAtStartPositionCommand)
                {
                    _runHelpMeMyStageIsNotAtStartPositionCommand = new Helpers.DelegateCommand(
                        new Action(RunHelpMeMyStageIsNotAtStartPositionCommandExecuted), new Func<Boolean>(RunHelpMeMyStageIsNotAtStartPositionCommandCanExecute));
                }

                return _runHelpMeMyStageIsNotAtStartPositionCommand;
            }
        }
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
                if (null == _runGoBackCommand)
                {
                    _runGoBackCommand = new Helpers.DelegateCommand(
                        new Action(RunGoBackCommandExecuted), new Func<Boolean>(RunGoBackCommandCanExecute));
                }

                return _runGoBackCommand;
            }
        }
        public bool RunGoBackCommandCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Returns to the calibration results page in two cases: a manual linear stage, or a
        /// LinearStage or MultiAxisRobot motion type. Any other motion type, such as ConveyorBelt,
        /// matches neither check, so the command does nothing and the screen stays put.
        /// </summary>
        public void RunGoBackCommandExecuted()
        {
            if (Utility.IsManualControl_LinearStage())
            {
                // Go back to the calibrate page
                _mainViewControlViewModel.MyContentString("CalibrateCalculatedResultsTwoControlViewModel");
                return;
            }

            if (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.LinearStage || SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.MultiAxisRobot) 
            {
                // Go back to the calibrate page
                _mainViewControlViewModel.MyContentString("CalibrateCalculatedResultsTwoControlViewModel");
                return;
            }
        }

        public ICommand RunContinueCommand
        {
            get
            {
                if (null == _runContinueCommand)
                {
                    _runContinueCommand = new Helpers.DelegateCommand(
                        new Action(RunContinueCommandExecuted), new Func<Boolean>(RunContinueCommandCanExecute));
                }

                return _runContinueCommand;
            }
        }
        public bool RunContinueCommandCanExecute()
        {
            return true;
        }

        public void RunContinueCommandExecuted()
        {
            bool bRet;

            // Both flags are cleared before this run so that values set by an earlier run do not
            // remain when this acquisition starts.
            SystemConfig.Instance.ValidationErrorOccurred = false;

            bRet = true;

            SystemConfig.Instance.CogAcqTimeoutExceptionOccurred = false;
            // A failed acquisition returns at once, so no rendering, melding or navigation happens
            // and the user stays on this screen to retry.
            _bAcquireSuccessful = AcquireScan();
            if (!_bAcquireSuccessful)
            {
                return;
            }

            // Show "Please wait..." dialog via Render
            {
                // The dialog is shown modelessly and not kept on top. Render runs on the same
                // thread while the dialog is open, and the dialog is closed once Render returns.
                PleaseWaitDialog pleaseWaitDialog = new PleaseWaitDialog("Rendering Images...");

                pleaseWaitDialog.Topmost = false;

                pleaseWaitDialog.Show();
                bRet = Utility.Render();
                pleaseWaitDialog.Close();
            }

            // bRet now holds Render's result, so melding is attempted only on successful rendered
            // images.
            if (bRet)
            {
                // Show "Please wait..." dialog via MeldImages
                {
                    // Same modeless wait-dialog pattern as the render step, wrapped around
                    // MeldImages.
                    PleaseWaitDialog pleaseWaitDialog = new PleaseWaitDialog("Melding Images...");

                    pleaseWaitDialog.Topmost = false;

                    pleaseWaitDialog.Show();
                    bRet = Utility.MeldImages();
                    pleaseWaitDialog.Close();
                }
            }

            // Short-circuit evaluation means ValidateGeneratedImage is called only when render and
            // meld both succeeded. If any check is false, the method ends without navigating.
            if (bRet && Utility.ValidateGeneratedImage())
            {
                _mainViewControlViewModel.MyContentString("ValidateCalculatedResultsOneControlViewModel");
            }
        }
        #endregion

        #region Other

        public ICommand RunLaunchImageViewerCommand
        {
            get
            {
                if (null == _runLaunchImageViewerCommand)
                {
                    _runLaunchImageViewerCommand = new Helpers.DelegateCommand(
                        new Action(RunLaunchImageViewerCommandExecuted), new Func<Boolean>(RunLaunchImageViewerCommandCanExecute));
                }

                return _runLaunchImageViewerCommand;
            }
        }
        public bool RunLaunchImageViewerCommandCanExecute()
        {
            return true;
        }

        public void RunLaunchImageViewerCommandExecuted()
        {
            // Shows the window held by the SystemImageViewer singleton, so every screen shares the
            // same viewer instance.
            SystemImageViewer.Instance.ImageViewer.Show();
        }

        #endregion

        #endregion

        #region Acquisition

        /// <summary>
        /// The two prompts are checked independently, so a manual linear stage and a conveyor belt
        /// each add their own modal dialog before the scan. Neither dialog's result is read, so
        /// acquisition proceeds however the dialog was closed. The method's return value is
        /// AcquireHorizontalScan's result, which decides whether Continue goes on.
        /// </summary>
        private bool AcquireScan()
        {
            if (Utility.IsManualControl_LinearStage())
            {
                // Show my custom dialog box prior to acquisition
                MoveStageToEndPromptDialog dlg = new MoveStageToEndPromptDialog();
                // The three numbered instructions give the user the sequence for syncing
                // hand-driven motion with the acquisition timer.
                dlg.Title = "Motion and image acquisition...";
                dlg.Prompt.Text = "Synchronize motion and image acquisition using the following steps:";
                dlg.Instruction1.Text = "1.   Reset the motion to the start position";
                dlg.Instruction2.Text = "2.   Activate the timer";
                dlg.Instruction3.Text = "3.   Begin moving to the end position once the timer reaches zero";
                dlg.ShowDialog();
            }

            if (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.ConveyorBelt)
            {
                // Show my custom dialog box prior to acquisition
                CognexMessageBox dialog = new CognexMessageBox("When the calibration target is before the Sensors,\r\nHit OK to begin the horizontal scan.","Notification");
                dialog.ShowDialog();
            }
            return Utility.AcquireHorizontalScan(true);
        }

        #endregion
    }
}
