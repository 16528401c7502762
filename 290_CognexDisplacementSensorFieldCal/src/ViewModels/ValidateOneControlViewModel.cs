/*
 * Backs a validation screen that lets the user pick a calibration archive, loads it into
 * FieldCalibrationApi, records it in SystemConfig and the persisted preferences, and flips
 * visibility properties so the view shows either a found-file or a not-found-file text box.
 * Navigation commands switch the main view by passing a view-model name string to
 * MainViewControlViewModel.MyContentString, and their CanExecute checks read
 * SystemConfig.Instance.EnableMenuButton. Continue is enabled only when the persisted calibration
 * path names an existing file; before navigating it reloads that file unless the open dialog
 * already loaded one, and picks the next screen by motion control type. The parameterless
 * constructor leaves _mainViewControlViewModel null, so the navigating commands need the other
 * constructor.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Cognex.FieldCalibration.Core;
using Cognex.DisplacementSensorFieldCalibrator.Models;
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Views;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    public class ValidateOneControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Keeps the main view model so the commands can swap the displayed screen through it.
        /// </summary>
        public ValidateOneControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            _mainViewControlViewModel = mainViewControlViewModel;
        }

        /// <summary>
        /// Leaves _mainViewControlViewModel null; any command that calls MyContentString would then
        /// throw a NullReferenceException.
        /// </summary>
        public ValidateOneControlViewModel()
        {

        }

        private void ShowMyStageIsNotAtStartPositionHelpMessageBox()
        {
            System.Windows.MessageBox.Show("My Stage is Not at Start Position Help Screen", "To Do", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Set true only after LoadCalibrationFile succeeds; RunContinueCommandExecuted reads it to
        /// skip reloading the persisted path, because the dialog load has already pushed the file
        /// into FieldCalibrationApi. It is never reset, so once set, every later Continue on this
        /// instance skips the reload.
        /// </summary>
        bool _fileLoadedFromOpenFileDialog = false;
        private MainViewControlViewModel _mainViewControlViewModel;
 
        private string _textBoxCalFileFoundFilePath_Text;
        /// <summary>
        /// Text for the found-file box; LoadCalibrationFile fills it with a label, a CRLF line
        /// break and the full path.
        /// </summary>
        public string TextBoxCalFileFoundFilePath_Text
        {
            get
            {
                return _textBoxCalFileFoundFilePath_Text;
            }
            set
            {
                _textBoxCalFileFoundFilePath_Text = value;
                RaisePropertyChangedEvent("TextBoxCalFileFoundFilePath_Text");
            }
        }

        private string _textBoxCalFileNotFoundFilePath_Text;
        /// <summary>
        /// Text for the not-found box; LoadCalibrationFile clears it to an empty string after a
        /// successful load.
        /// </summary>
        public string TextBoxCalFileNotFoundFilePath_Text
        {
            get
            {
                return _textBoxCalFileNotFoundFilePath_Text;
            }
            set
            {
                _textBoxCalFileNotFoundFilePath_Text = value;
                RaisePropertyChangedEvent("TextBoxCalFileNotFoundFilePath_Text");
            }
        }

        private Visibility _showTextBoxClickValidateVisibility;
        /// <summary>
        /// Master switch for the two text boxes: Visible shows the found-file box and hides the
        /// not-found box, and any other value (Hidden or Collapsed) does the reverse, so after this
        /// setter runs the two are opposite. The dependent properties raise their own notifications
        /// before this one does.
        /// </summary>
        public Visibility ShowTextBoxClickValidateVisibility
        {
            get
            {
                return _showTextBoxClickValidateVisibility;
            }
            set
            {
                _showTextBoxClickValidateVisibility = value;
                if (_showTextBoxClickValidateVisibility == Visibility.Visible)
                {
                    ShowTextBoxCalFileFoundFilePathVisibility = Visibility.Visible;
                    ShowTextBoxCalFileNotFoundFilePathVisibility = Visibility.Hidden;
                }
                else
                {
                    ShowTextBoxCalFileFoundFilePathVisibility = Visibility.Hidden;
                    ShowTextBoxCalFileNotFoundFilePathVisibility = Visibility.Visible;
                }
                RaisePropertyChangedEvent("ShowTextBoxClickValidateVisibility");
            }
        }

        private Visibility _showTextBoxCalFileFoundFilePathVisibility;
        /// <summary>
        /// Can also be set on its own, which bypasses the pairing kept by
        /// ShowTextBoxClickValidateVisibility.
        /// </summary>
        public Visibility ShowTextBoxCalFileFoundFilePathVisibility
        {
            get
            {
                return _showTextBoxCalFileFoundFilePathVisibility;
            }
            set
            {
                _showTextBoxCalFileFoundFilePathVisibility = value;
                RaisePropertyChangedEvent("ShowTextBoxCalFileFoundFilePathVisibility");
            }
        }

        private Visibility _showTextBoxCalFileNotFoundFilePathVisibility;
        public Visibility ShowTextBoxCalFileNotFoundFilePathVisibility
        {
            get
            {
                return _showTextBoxCalFileNotFoundFilePathVisibility;
            }
            set
            {
                _showTextBoxCalFileNotFoundFilePathVisibility = value;
                RaisePropertyChangedEvent("ShowTextBoxCalFileNotFoundFilePathVisibility");
            }
        }

        private DelegateCommand _runLaunchImageViewerCommand;
        /// <summary>
        /// Created on first get and cached, so bindings always receive the same DelegateCommand
        /// instance; every command in this class follows the same pattern.
        /// </summary>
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

        /// <summary>
        /// Shows the viewer window held by the SystemImageViewer singleton.
        /// </summary>
        public void RunLaunchImageViewerCommandExecuted()
        {
            Models.SystemImageViewer.Instance.ImageViewer.Show();
        }

        private DelegateCommand _runSetupCommand;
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
        /// Enabled for Default, All, SetupOnly and SetupAndCalibrate; for any other
        /// EnableMenuButton value, such as CalibrateOnly or ValidateOnly, setup is disabled.
        /// </summary>
        public bool RunSetupCommandCanExecute()
        {
            if ((SystemConfig.Instance.EnableMenuButton == Models.eEnableMenuButton.Default) ||
                (SystemConfig.Instance.EnableMenuButton == Models.eEnableMenuButton.All) ||
                (SystemConfig.Instance.EnableMenuButton == Models.eEnableMenuButton.SetupOnly) ||
                (SystemConfig.Instance.EnableMenuButton == Models.eEnableMenuButton.SetupAndCalibrate))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Widens the menu mode to All before navigating; All is accepted by every CanExecute check
        /// in this class, so afterwards setup, calibrate and validate are all enabled.
        /// </summary>
        public void RunSetupCommandExecuted()
        {
            SystemConfig.Instance.EnableMenuButton = Models.eEnableMenuButton.All;
            _mainViewControlViewModel.MyContentString("FirstScreenSingleScreenControlViewModel");
        }

        private DelegateCommand _runCalibrateCommand;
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
        /// Same test as setup with CalibrateOnly in place of SetupOnly; for example ValidateOnly
        /// disables it.
        /// </summary>
        public bool RunCalibrateCommandCanExecute()
        {
            if ((SystemConfig.Instance.EnableMenuButton == Models.eEnableMenuButton.Default) ||
                (SystemConfig.Instance.EnableMenuButton == Models.eEnableMenuButton.All) ||
                (SystemConfig.Instance.EnableMenuButton == Models.eEnableMenuButton.CalibrateOnly) ||
                (SystemConfig.Instance.EnableMenuButton == Models.eEnableMenuButton.SetupAndCalibrate))
                return true;
            else
                return false;
        }

        public void RunCalibrateCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("CalibrateOneControlViewModel");
        }

        private DelegateCommand _runValidateCommand;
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
        /// Narrower than the other two: SetupAndCalibrate is not accepted, so in that mode validate
        /// is disabled while setup and calibrate stay enabled.
        /// </summary>
        public bool RunValidateCommandCanExecute()
        {
            if ((SystemConfig.Instance.EnableMenuButton == Models.eEnableMenuButton.Default) ||
                (SystemConfig.Instance.EnableMenuButton == Models.eEnableMenuButton.All) ||
                (SystemConfig.Instance.EnableMenuButton == Models.eEnableMenuButton.ValidateOnly))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Requests the ValidateOneControlViewModel content by name, the same name as this class.
        /// </summary>
        public void RunValidateCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("ValidateOneControlViewModel");
        }

        private DelegateCommand _runOpenAnotherCalibrationCommand;
        public ICommand RunOpenAnotherCalibrationCommand
        {
            get
            {
                if (_runOpenAnotherCalibrationCommand == null)
                    _runOpenAnotherCalibrationCommand = new DelegateCommand(RunOpenAnotherCalibrationCommandExecuted, RunOpenAnotherCalibrationCommandCanExecute);
                return _runOpenAnotherCalibrationCommand;
            }
        }

        public bool RunOpenAnotherCalibrationCommandCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Every effect of a successful pick (API load, config, preferences, text boxes) happens
        /// inside LoadCalibrationFile; cancelling the dialog changes nothing.
        /// </summary>
        public void RunOpenAnotherCalibrationCommandExecuted()
        {
            bool fileLoaded = LoadCalibrationFile();
        }

        private DelegateCommand _runGoBackCommand;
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

        /// <summary>
        /// Goes to the calibrate screen, the same target as RunCalibrateCommand, but without its
        /// EnableMenuButton gate.
        /// </summary>
        public void RunGoBackCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("CalibrateOneControlViewModel");
        }

        private DelegateCommand _runContinueCommand;
        public ICommand RunContinueCommand
        {
            get
            {
                if (_runContinueCommand == null)
                    _runContinueCommand = new DelegateCommand(RunContinueCommandExecuted, RunContinueCommandCanExecute);
                return _runContinueCommand;
            }
        }

        /// <summary>
        /// Enabled only when persisted preferences exist, the stored calibration path is not the
        /// empty string, and a file exists at that path; a successful LoadCalibrationFile sets that
        /// path, so it can enable this command.
        /// </summary>
        public bool RunContinueCommandCanExecute()
        {
            if ((ApplicationPreferences.Instance.Persisted_Application_Preferences != null) &&
                (ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_FilePath != string.Empty))
            {
                if (Utility.FileExists(ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_FilePath) == false)
                {
                    return false;
                }
                else
                    return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Takes one of three routes: manual linear stage control, a LinearStage or MultiAxisRobot
        /// system, or any other type, which goes to the conveyor screen. Each route loads the
        /// persisted calibration file unless the open dialog already did, then switches the main
        /// view.
        /// </summary>
        public void RunContinueCommandExecuted()
        {
            // Tested first, so when it returns true the MotionControlSystemType test below is not
            // reached.
            if (Utility.IsManualControl_LinearStage())
            {
                // The wait dialog is shown modeless and not topmost, and is closed right after the
                // load call returns.
                PleaseWaitDialog pwDialog1 = new PleaseWaitDialog("Loading calibration file...");
                pwDialog1.Topmost = false;
                pwDialog1.Show();
                if (_fileLoadedFromOpenFileDialog == false)
                    Utility.LoadCalibrationFile(ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_FilePath);
                pwDialog1.Close();

                _mainViewControlViewModel.MyContentString("ValidateMultiDsOneControlViewModel");
            }
            else if ((SystemConfig.Instance.MotionControlSystemType == Models.eMotionControlSystemType.LinearStage) ||
                 (SystemConfig.Instance.MotionControlSystemType == Models.eMotionControlSystemType.MultiAxisRobot))
            {
                // This route loads without a wait dialog, yet ends at the same screen as the
                // manual route.
                if (_fileLoadedFromOpenFileDialog == false)
                    Utility.LoadCalibrationFile(ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_FilePath);

                _mainViewControlViewModel.MyContentString("ValidateMultiDsOneControlViewModel");
            }
            else
            {
                // Any other motion type, for example one that is neither LinearStage nor
                // MultiAxisRobot, lands here and goes to the conveyor validation screen.
                PleaseWaitDialog pwDialog2 = new PleaseWaitDialog("Loading calibration file...");
                pwDialog2.Topmost = false;
                pwDialog2.Show();
                if (_fileLoadedFromOpenFileDialog == false)
                    Utility.LoadCalibrationFile(ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_FilePath);
                pwDialog2.Close();

                _mainViewControlViewModel.MyContentString("ValidateConveyorMultiDsOneControlViewModel");
            }
        }

        /// <summary>
        /// Returns false when the dialog is cancelled, or when the API calls throw (after showing
        /// the exception text); in both cases the SystemConfig file fields, the preferences and the
        /// text boxes keep their previous values. On success it records the file in SystemConfig,
        /// persists its directory and path, saves the preferences and switches the view to the
        /// found-file state.
        /// </summary>
        private bool LoadCalibrationFile()
        {
            // LoadCalibrationInfo returns these through out parameters; of them only accuracy is
            // stored, in SystemConfig.
            string TestInfoNotes;
            string FieldCalibrationSerializationVersion;
            string UserVariableNames;
            CogFieldCalibrateAccuracyMode accuracy;

            Microsoft.Win32.OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Load calibration info archive file";
            openFileDialog.Filter = "CVT Archive files (*.car)|*.car|All files (*.*)|*.*";
            // FilterIndex is 1-based, so 1 preselects the .car entry.
            openFileDialog.FilterIndex = 1;
            // Starts in the directory of the last successful load, which this method saves further
            // down.
            openFileDialog.InitialDirectory = ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_Directory;

            // ShowDialog returns a nullable bool; comparing with true treats both false and null
            // as a cancel.
            if (openFileDialog.ShowDialog() == true)
            {
                try
                {
                    // The application sensor list is handed to the API before loading; its
                    // Instance getter reads the sensors file on first use.
                    FieldCalibrationApi.Instance.SetupSensorList = ApplicationSensorList.Instance.SensorList;
                    FieldCalibrationApi.Instance.UpdateCalibrationCompatibility(SystemConfig.Instance.List_ICogAcqFifos, false);
                    FieldCalibrationApi.Instance.LoadCalibrationInfo(openFileDialog.FileName, true, out TestInfoNotes, out FieldCalibrationSerializationVersion, out UserVariableNames, out accuracy);
                    // Stored only after LoadCalibrationInfo returns without throwing.
                    SystemConfig.Instance.CurrentCogFieldCalibrateAccuracyMode = accuracy;
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.ToString());
                    return false;
                }

                // Reached only when none of the API calls threw.
                SystemConfig.Instance.FieldCalibrationFileLoaded = true;
                SystemConfig.Instance.FieldCalibrationFilepath = openFileDialog.FileName;
                SystemConfig.Instance.FieldCalibrationFilename = Path.GetFileName(SystemConfig.Instance.FieldCalibrationFilepath);

                // Both values are stored: the directory seeds the next dialog's InitialDirectory,
                // and the path is what RunContinueCommandCanExecute checks and
                // RunContinueCommandExecuted reloads.
                ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_Directory = Path.GetDirectoryName(openFileDialog.FileName);
                ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_FilePath = openFileDialog.FileName;
                // Writes the preferences to the file named by SystemConfig, so the chosen path is
                // kept in that file.
                ApplicationPreferences.Instance.SaveApplicationPreferences(SystemConfig.Instance.ApplicationPreferencesFile_FilePath);

                // Makes a later Continue skip its own reload of this same file.
                _fileLoadedFromOpenFileDialog = true;
                // Setting the master switch to Visible already shows the found box and hides the
                // other; the next two lines set those same values again.
                ShowTextBoxClickValidateVisibility = Visibility.Visible;
                ShowTextBoxCalFileFoundFilePathVisibility = Visibility.Visible;
                ShowTextBoxCalFileNotFoundFilePathVisibility = Visibility.Hidden;
                // For a picked file D:\cal\a.car the box shows "Calibration File: ", a CRLF line
                // break, then D:\cal\a.car.
                TextBoxCalFileFoundFilePath_Text = "Calibration File: " + "\r\n" + ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_FilePath;
                TextBoxCalFileNotFoundFilePath_Text = string.Empty;
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
