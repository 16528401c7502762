/*
 * Exposes the main window's five commands (calibrate, validate, image viewer, help and about) as
 * DelegateCommands that are each created on first read and then cached. Calibrate and validate are
 * enabled or disabled by the EnableMenuButton setting on the shared SystemConfig singleton. When
 * they run, they change the main content area by passing a view model name string to
 * MainViewControlViewModel.MyContentString. The other three commands are always enabled and open
 * the shared image viewer, the help file or a modal About dialog.
 */
using System.Windows.Input;
using Microsoft.Win32;
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Models;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.DisplacementSensorFieldCalibrator.Views;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    public class MainWindowViewModel : ViewModelBase
    {
        /// <summary>
        /// Each command field stays null until its property is first read, then holds one
        /// DelegateCommand for the view model's lifetime, so every binding gets the same instance.
        /// </summary>
        private DelegateCommand _runCalibrateCommand;
        private DelegateCommand _runValidateCommand;
        private DelegateCommand _runLaunchImageViewerCommand;
        private DelegateCommand _runLaunchHelpCommand;
        private DelegateCommand _runLaunchAboutCommand;
        /// <summary>
        /// Kept across help requests and replaced only when it is null or has been disposed.
        /// </summary>
        private System.Windows.Forms.Form _helpOwnerForm;

        public MainWindowViewModel()
        {
        }

        /// <summary>
        /// Gets the command that starts a new calibration.
        /// </summary>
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

        /// <summary>
        /// Checks whether the RunCalibrateCommand can be executed.
        /// </summary>
        /// <returns>Operation CanExecute status</returns>
        public bool RunCalibrateCommandCanExecute()
        {
            // Calibrate is enabled for None, All, CalibrateOnly and SetupAndCalibrate; any other
            // value, for example ValidateOnly, disables it.
            if(SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All
                             || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.CalibrateOnly || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Executes the RunCalibrateCommand operation.
        /// </summary>
        public void RunCalibrateCommandExecuted()
        {
            // The loaded flag and the file path, name and comment are reset before the content
            // switch below, so anything the calibration view reads from SystemConfig shows no
            // field calibration file loaded.
            SystemConfig.Instance.FieldCalibrationFileLoaded = false;
            SystemConfig.Instance.FieldCalibrationFilepath = "";
            SystemConfig.Instance.FieldCalibrationFilename = "";
            SystemConfig.Instance.FieldCalComment = "";

            // The next view is chosen by a view model name string, not by an instance.
            SystemConfig.Instance.MainViewControlViewModel.MyContentString("CalibrateOneControlViewModel");
        }

        /// <summary>
        /// Gets the command that starts a validation.
        /// </summary>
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

        /// <summary>
        /// Checks whether the RunValidateCommand can be executed.
        /// </summary>
        /// <returns>Operation CanExecute status</returns>
        public bool RunValidateCommandCanExecute()
        {
            // Validate is enabled for None, All and ValidateOnly; unlike calibrate, CalibrateOnly
            // and SetupAndCalibrate disable it, while None and All enable both buttons.
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All
                || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.ValidateOnly)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Executes the RunValidateCommand operation.
        /// </summary>
        public void RunValidateCommandExecuted()
        {
            // Validation goes straight to the calculated-results view and, unlike calibrate,
            // leaves any loaded field calibration file settings in SystemConfig as they are.
            SystemConfig.Instance.MainViewControlViewModel.MyContentString("CalibrateCalculatedResultsTwoControlViewModel");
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
        /// Always enabled, whatever the EnableMenuButton setting.
        /// </summary>
        public bool RunLaunchImageViewerCommandCanExecute()
        {
            return true;
        }

        public void RunLaunchImageViewerCommandExecuted()
        {
            // Shows the one viewer held by the SystemImageViewer singleton instead of creating a
            // new viewer on each click.
            SystemImageViewer.Instance.ImageViewer.Show();
        }

        public ICommand RunLaunchHelpCommand
        {
            get
            {
                if (_runLaunchHelpCommand == null)
                {
                    _runLaunchHelpCommand = new DelegateCommand(RunLaunchHelpCommandExecuted,
                        RunLaunchHelpCommandCanExecute);
                }
                return _runLaunchHelpCommand;
            }
        }

        private bool RunLaunchHelpCommandCanExecute()
        {
            return true;
        }

        private void RunLaunchHelpCommandExecuted()
        {
            // A single cached Windows Forms form is passed as the owner for the help window, and the help
            // file is named relative to the application.
            if (_helpOwnerForm == null || _helpOwnerForm.IsDisposed)
                _helpOwnerForm = new System.Windows.Forms.Form();
            // The help file is given by name only, with no directory.
            CogBrowsigator.ShowHelpHelper(_helpOwnerForm, "Cognex.DisplacementSensorFieldCalibrator.chm", null);
        }

        public ICommand RunLaunchAboutCommand
        {
            get
            {
                if (_runLaunchAboutCommand == null)
                {
                    _runLaunchAboutCommand = new DelegateCommand(RunLaunchAboutCommandExecuted,
                        RunLaunchAboutCommandCanExecute);
                }
                return _runLaunchAboutCommand;
            }
        }

        private bool RunLaunchAboutCommandCanExecute()
        {
            return true;
        }

        private void RunLaunchAboutCommandExecuted()
        {
            // A new dialog is created on each click, and ShowDialog blocks until it closes, so the
            // About window is modal.
            AboutDialog aboutDialog = new AboutDialog();
            aboutDialog.ShowDialog();
        }
    }
}
