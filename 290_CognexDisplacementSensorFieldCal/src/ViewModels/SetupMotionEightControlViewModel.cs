/*
 * View model for the setup screen that ends the motion setup sequence. Each navigating command
 * passes a screen name to MyContentString on the main view model. Setup, Calibrate and Validate
 * are enabled or disabled by the shared SystemConfig.EnableMenuButton value. Continue saves the
 * setup to a file the operator picks. Only when that save succeeds does it set the flag to
 * SetupAndCalibrate and move on to calibration. Commands are built on first read and then cached.
 */
namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    using Cognex.DisplacementSensorFieldCalibrator.Helpers;
    using Cognex.DisplacementSensorFieldCalibrator.Models;
    using Cognex.DisplacementSensorFieldCalibrator.Views;
    using Microsoft.Win32;
    using System.Windows;
    using System.Windows.Input;

    public class SetupMotionEightControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Receives every navigation request from this screen; it is assigned only by the
        /// constructor that takes it.
        /// </summary>
        private MainViewControlViewModel _mainViewControlViewModel;

        /// <summary>
        /// Backing field for bound display text; nothing in this class assigns it, so any text
        /// comes from outside callers.
        /// </summary>
        private string _theStageHasTravelledString;

        private string _theSetupIsCompleteString;

        #region Private Fields

        private DelegateCommand _runSetupCommand;

        private DelegateCommand _runCalibrateCommand;

        private DelegateCommand _runValidateCommand;

        private DelegateCommand _runHelpMeWithThisCommand;

        private DelegateCommand _runGoBackCommand;

        private DelegateCommand _runContinueCommand;

        private DelegateCommand _runLaunchImageViewerCommand;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Navigating commands must be used on an instance built with this constructor, because
        /// they dereference the stored main view model.
        /// </summary>
        public SetupMotionEightControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            _mainViewControlViewModel = mainViewControlViewModel;
        }

        /// <summary>
        /// Leaves the main view model null; only the commands that do not navigate can be used on
        /// such an instance.
        /// </summary>
        public SetupMotionEightControlViewModel()
        {
        }

        #endregion Constructors

        #region Private Methods

        /// <summary>
        /// MessageBox.Show is modal, so the help command returns only after the operator dismisses
        /// the box.
        /// </summary>
        private void ShowErrorHelpScreen()
        {
            MessageBox.Show("Launch Adjust Settings Screen", "To Do", MessageBoxButton.OK,
    MessageBoxImage.Asterisk);
        }

        public string TheStageHasTravelledString
        {
            get
            {
                return _theStageHasTravelledString;
            }
            set
            {
                _theStageHasTravelledString = value;
                // The name passed must match the property name exactly, or bound controls will not
                // refresh.
                RaisePropertyChangedEvent("TheStageHasTravelledString");
            }
        }

        public string TheSetupIsCompleteString
        {
            get
            {
                return _theSetupIsCompleteString;
            }
            set
            {
                _theSetupIsCompleteString = value;
                RaisePropertyChangedEvent("TheSetupIsCompleteString");
            }
        }

        #endregion Private Methods

        #region Public Properties

        public ICommand RunSetupCommand
        {
            get
            {
                // Built once and then reused, so the view binds to a single command object whose
                // CanExecute is re-queried.
                if (_runSetupCommand == null)
                {
                    _runSetupCommand = new DelegateCommand(RunSetupCommandExecuted, RunSetupCommandCanExecute);
                }

                return _runSetupCommand;
            }
        }

        public bool RunSetupCommandCanExecute()
        {
            // Enabled for the zero value and for All, SetupOnly and SetupAndCalibrate;
            // CalibrateOnly and ValidateOnly disable Setup.
            if ((SystemConfig.Instance.EnableMenuButton == 0)
                || (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All)
                 || (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupOnly)
                || (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate))
            {
                return true;
            }
            return false;
        }

        public void RunSetupCommandExecuted()
        {
            // Resetting the flag to All before navigating makes Setup, Calibrate and Validate all
            // report CanExecute true afterwards.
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

        public bool RunCalibrateCommandCanExecute()
        {
            // Enabled for the zero value and for All, CalibrateOnly and SetupAndCalibrate, so
            // Calibrate stays available after Continue sets SetupAndCalibrate.
            if ((SystemConfig.Instance.EnableMenuButton == 0)
                || (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All)
                 || (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.CalibrateOnly)
                || (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate))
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

        public bool RunValidateCommandCanExecute()
        {
            // Only the zero value, All and ValidateOnly enable Validate. After a successful
            // Continue the flag is SetupAndCalibrate, so Validate becomes disabled.
            if ((SystemConfig.Instance.EnableMenuButton == 0)
                 || (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All)
                || (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.ValidateOnly))
            {
                return true;
            }
            return false;
        }

        public void RunValidateCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("ValidateOneControlViewModel");
        }

        public ICommand RunHelpMeWithThisCommand
        {
            get
            {
                if (_runHelpMeWithThisCommand == null)
                {
                    _runHelpMeWithThisCommand = new DelegateCommand(RunHelpMeWithThisCommandExecuted, RunHelpMeWithThisCommandCanExecute);
                }

                return _runHelpMeWithThisCommand;
            }
        }

        public bool RunHelpMeWithThisCommandCanExecute()
        {
            return true;
        }

        public void RunHelpMeWithThisCommandExecuted()
        {
            ShowErrorHelpScreen();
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
            return true;
        }

        public void RunGoBackCommandExecuted()
        {
            // Goes back to the screen registered under the SetupMotionSix name; no state is saved
            // or changed first.
            _mainViewControlViewModel.MyContentString("SetupMotionSixControlViewModel");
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

        public void RunContinueCommandExecuted()
        {
            // A cancelled dialog or a failed save returns false, which leaves the flag unchanged
            // and keeps the operator on this screen to try again.
            var lRetVal = SaveSetup();
            if (lRetVal)
            {
                // The flag is set before navigating, so the next screen's buttons see Setup and
                // Calibrate enabled and Validate disabled.
                SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.SetupAndCalibrate;
                _mainViewControlViewModel.MyContentString("CalibrateOneControlViewModel");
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

        public bool RunLaunchImageViewerCommandCanExecute()
        {
            return true;
        }

        public void RunLaunchImageViewerCommandExecuted()
        {
            // Opens the window of the shared image viewer instance; Show is modeless, so this
            // returns at once.
            SystemImageViewer.Instance.ImageViewer.Show();
        }

        /// <summary>
        /// Returns false when the operator dismisses the dialog or the save fails. Otherwise the file
        /// is written and the preferences are updated before returning true.
        /// </summary>
        private bool SaveSetup()
        {
            // The dialog is only created here. Nothing is written unless the operator confirms it.
            Microsoft.Win32.SaveFileDialog lSaveFileDialog = new Microsoft.Win32.SaveFileDialog();
            // The dialog opens at the stored setup directory and proposes the stored setup file
            // name, both read from Utility.
            lSaveFileDialog.InitialDirectory = Utility.GetSetupDirectory();
            lSaveFileDialog.FileName = Utility.GetSetupFilename();
            lSaveFileDialog.Title = "Save Setup Configuration File";
            lSaveFileDialog.DefaultExt = ".zip";
            // With FilterIndex 1 the ZIP filter is preselected, and DefaultExt adds .zip when the
            // operator types a name without an extension.
            lSaveFileDialog.Filter = "ZIP files (*.zip)|*.zip|All files (*.*)|*.*";
            lSaveFileDialog.FilterIndex = 1;
            // Puts the process's current directory back after the dialog closes, so a folder
            // browsed to in the dialog does not change later relative paths.
            lSaveFileDialog.RestoreDirectory = true;

            // ShowDialog returns a nullable bool; only an explicit true means a file was chosen,
            // and false or null both count as cancelled.
            bool? userClickedOK = lSaveFileDialog.ShowDialog();
            if (userClickedOK == true)
            {
                PleaseWaitDialog lPleaseWaitDialog = new PleaseWaitDialog("Saving setup configuration file...");
                lPleaseWaitDialog.Topmost = false;
                // The wait dialog is shown modelessly, so execution continues into the save while
                // it is displayed.
                lPleaseWaitDialog.Show();

                try
                {
                    //The calibration is not included.
                    bool lIncludeCalibration = false;
                    //No assembly is defined
                    string lAssemblyFolderName = string.Empty;
                    // Writes the acquisition FIFO list and the continuous-motion setting to the
                    // chosen path, with calibration excluded and no assembly folder.
                    FieldCalibrationApi.Instance.SaveConfiguration(lSaveFileDialog.FileName, SystemConfig.Instance.List_ICogAcqFifos, SystemConfig.Instance.ContinuousMotion, lIncludeCalibration, lAssemblyFolderName);

                    //make sure we are empty before we save the application preferences
                    ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_Directory = string.Empty;
                    // Both calibration entries are cleared before the setup entries are written,
                    // so the saved preferences hold a setup path and no calibration path.
                    ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_FilePath = string.Empty;
                    //update the current values
                    ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_SetupFile_Directory = System.IO.Path.GetDirectoryName(lSaveFileDialog.FileName);
                    ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_SetupFile_FilePath = lSaveFileDialog.FileName;
                    // Preferences are written only after SaveConfiguration returns. If that call
                    // throws, the preference fields are never touched. If this call throws, the
                    // in-memory fields are already updated but false is returned.
                    ApplicationPreferences.Instance.SaveApplicationPreferences(SystemConfig.Instance.ApplicationPreferencesFile_FilePath);
                }
                catch (System.Exception)
                {
                    MessageBox.Show("Unable to save setup file", "Saving Setup File Error");
                    return false;
                }
                finally
                {
                    // Runs on both the success and the failure path, so the wait dialog is closed
                    // before either return value reaches the caller.
                    lPleaseWaitDialog.Close();
                }

                return true;
            }

            return false;
        }

        #endregion Public Methods
    }
}
