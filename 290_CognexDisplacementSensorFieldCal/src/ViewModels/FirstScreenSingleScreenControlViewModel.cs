/*
 * Drives the application's first screen as a view model whose commands the view binds to, for
 * setup, calibration, validation, loading or creating a setup, autoloading the remembered setup,
 * opening the image viewer and quitting. The commands share global state.
 * SystemConfig.Instance.EnableMenuButton decides which of setup, calibrate and validate can
 * execute, and SystemConfig.Instance.SetupFileLoaded blocks a second load or create. Navigation
 * goes through MyContentString on the main view model, which receives a view model name. Both load
 * paths show a wait dialog and call Utility.LoadSetupFile. On success they enable all menu
 * buttons, move the state machine to State_10 and open CalibrateOneControlViewModel.
 */
using Cognex.DisplacementSensorFieldCalibrator.Dialogs;
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Models;
using Cognex.DisplacementSensorFieldCalibrator.Views;
using Cognex.VisionPro;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    public class FirstScreenSingleScreenControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Parent view model passed in by the constructor; every navigation in this class goes
        /// through its MyContentString method.
        /// </summary>
        private MainViewControlViewModel _mainViewControlViewModel;
        private bool _prefsFileFound;
        private bool _prefsFileNotFound;
        private Visibility _prefsFileFoundVisibility;
        private Visibility _prefsFileNotFoundVisibility;
        private DelegateCommand _runSetupCommand;
        private DelegateCommand _runCalibrateCommand;
        private DelegateCommand _runValidateCommand;
        private DelegateCommand _runLoadSetupCommand;
        private DelegateCommand _runCreateNewSetupCommand;
        private DelegateCommand _runQuitCommand;
        private DelegateCommand _runLaunchImageViewerCommand;
        private DelegateCommand _runOkToAutoloadSetupCommand;

        public FirstScreenSingleScreenControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            _mainViewControlViewModel = mainViewControlViewModel;
        }

        /// <summary>
        /// Setting this also sets PrefsFileFoundVisibility, so the view can bind to either the flag
        /// or the Visibility. False maps to Hidden, not Collapsed, so the hidden element still
        /// takes up layout space.
        /// </summary>
        public bool PrefsFileFound
        {
            get
            {
                return _prefsFileFound;
            }
            set
            {
                _prefsFileFound = value;

                if (_prefsFileFound)
                {
                    PrefsFileFoundVisibility = Visibility.Visible;
                }
                else
                {
                    PrefsFileFoundVisibility = Visibility.Hidden;
                }

                // Raised after the Visibility property, so a listener on this flag sees the
                // matching Visibility already set.
                RaisePropertyChangedEvent("PrefsFileFound");
            }
        }

        /// <summary>
        /// Mirror of PrefsFileFound for the opposite case. The two flags are independent, so the
        /// caller must set both for exactly one panel to show.
        /// </summary>
        public bool PrefsFileNotFound
        {
            get
            {
                return _prefsFileNotFound;
            }
            set
            {
                _prefsFileNotFound = value;

                if (_prefsFileNotFound)
                {
                    PrefsFileNotFoundVisibility = Visibility.Visible;
                }
                else
                {
                    PrefsFileNotFoundVisibility = Visibility.Hidden;
                }

                RaisePropertyChangedEvent("PrefsFileNotFound");
            }
        }

        /// <summary>
        /// Normally written only by the PrefsFileFound setter. A direct write is not reflected back
        /// into the boolean.
        /// </summary>
        public Visibility PrefsFileFoundVisibility
        {
            get
            {
                return _prefsFileFoundVisibility;
            }
            set
            {
                _prefsFileFoundVisibility = value;
                RaisePropertyChangedEvent("PrefsFileFoundVisibility");
            }
        }

        public Visibility PrefsFileNotFoundVisibility
        {
            get
            {
                return _prefsFileNotFoundVisibility;
            }
            set
            {
                _prefsFileNotFoundVisibility = value;
                RaisePropertyChangedEvent("PrefsFileNotFoundVisibility");
            }
        }

        /// <summary>
        /// Every command property creates its DelegateCommand lazily on first get and caches it, so
        /// repeated bindings share one instance.
        /// </summary>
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
        /// Setup is enabled unless EnableMenuButton is CalibrateOnly or ValidateOnly. For example,
        /// after RunCreateNewSetupCommandExecuted sets SetupOnly, this returns true while the
        /// calibrate and validate checks return false.
        /// </summary>
        public bool RunSetupCommandCanExecute()
        {
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupOnly ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reopens all menu buttons before navigating. Whether the view re-queries CanExecute
        /// depends on DelegateCommand, which is not shown here.
        /// </summary>
        public void RunSetupCommandExecuted()
        {
            SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;

            // Passes this class's own name, unlike the other navigation calls, which name a
            // different screen.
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
        /// Enabled for None, All, CalibrateOnly and SetupAndCalibrate. SetupOnly and ValidateOnly
        /// disable it.
        /// </summary>
        public bool RunCalibrateCommandCanExecute()
        {
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.CalibrateOnly ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate)
            {
                return true;
            }
            return false;
        }
        public void RunCalibrateCommandExecuted()
        {
            // Resets the gate to All, so every gated command becomes executable again after this
            // point.
            SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;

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
        /// Narrower than the other two gates. Only None, All and ValidateOnly enable it, so
        /// SetupAndCalibrate disables validation.
        /// </summary>
        public bool RunValidateCommandCanExecute()
        {
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.ValidateOnly)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Unlike setup and calibrate, this leaves EnableMenuButton unchanged before navigating.
        /// </summary>
        public void RunValidateCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("ValidateOneControlViewModel");
        }

        public ICommand RunLoadSetupCommand
        {
            get
            {
                if (_runLoadSetupCommand == null)
                    _runLoadSetupCommand = new DelegateCommand(RunLoadSetupCommandExecuted, RunLoadSetupCommandCanExecute);
                return _runLoadSetupCommand;
            }
        }
        public bool RunLoadSetupCommandCanExecute()
        {
            return true;
        }
        /// <summary>
        /// Refuses when a setup is already loaded, because the only way to load a different one is
        /// to restart. On a successful load it opens the whole menu, sets the state machine to
        /// State_10 and goes to calibration. On a cancelled or failed load it stays on this screen
        /// without changing state.
        /// </summary>
        public void RunLoadSetupCommandExecuted()
        {
            if (SystemConfig.Instance.SetupFileLoaded)
            {
                MessageBox.Show("A setup has already been loaded.\r\nQuit the application to load a different setup.",
                                 "Load Setup Error");

                return;
            }

            if (LoadSetupFile())
            {
                SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;
                SystemStateMachine.Instance.CurrentState = SystemStateMachine.eState.State_10;
                _mainViewControlViewModel.MyContentString("CalibrateOneControlViewModel");
            }
        }

        public ICommand RunCreateNewSetupCommand
        {
            get
            {
                if (_runCreateNewSetupCommand == null)
                    _runCreateNewSetupCommand = new DelegateCommand(RunCreateNewSetupCommandExecuted, RunCreateNewSetupCommandCanExecute);
                return _runCreateNewSetupCommand;
            }
        }
        public bool RunCreateNewSetupCommandCanExecute()
        {
            return true;
        }
        /// <summary>
        /// Uses the same already-loaded guard as loading. It then restricts the menu to SetupOnly,
        /// so calibrate and validate stay disabled until some later code widens EnableMenuButton.
        /// </summary>
        public void RunCreateNewSetupCommandExecuted()
        {
            if (SystemConfig.Instance.SetupFileLoaded)
            {
                MessageBox.Show("A setup has already been loaded.\r\nQuit the application to create a new setup.",
                                 "Load Setup Error");

                return;
            }

            SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.SetupOnly;

            _mainViewControlViewModel.MyContentString("SetupMotionInitialViewModel");
        }

        public ICommand RunQuitCommand
        {
            get
            {
                if (_runQuitCommand == null)
                    _runQuitCommand = new DelegateCommand(RunQuitCommandExecuted, RunQuitCommandCanExecute);
                return _runQuitCommand;
            }
        }
        public bool RunQuitCommandCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Disconnects each grabber in List_ICogFrameGrabbersToDispose, but only when
        /// List_ICogFrameGrabbers is non-null; the null check and the loop read two different
        /// lists. The application shuts down afterwards either way.
        /// </summary>
        public void RunQuitCommandExecuted()
        {
            if (SystemConfig.Instance.List_ICogFrameGrabbers != null)
            {
                foreach (ICogFrameGrabber cogFrameGrabber in SystemConfig.Instance.List_ICogFrameGrabbersToDispose)
                {
                    cogFrameGrabber.Disconnect(false);
                }
            }

            Application.Current.Shutdown();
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
        /// <summary>
        /// Shows the shared viewer window held by the SystemImageViewer singleton, so repeated use
        /// shows the same window instance.
        /// </summary>
        public void RunLaunchImageViewerCommandExecuted()
        {
            SystemImageViewer.Instance.ImageViewer.Show();
        }

        public ICommand RunOkToAutoloadSetupCommand
        {
            get
            {
                if (_runOkToAutoloadSetupCommand == null)
                    _runOkToAutoloadSetupCommand = new DelegateCommand(RunOkToAutoloadSetupCommandExecuted, RunOkToAutoloadSetupCommandCanExecute);
                return _runOkToAutoloadSetupCommand;
            }
        }
        public bool RunOkToAutoloadSetupCommandCanExecute()
        {
            return true;
        }
        /// <summary>
        /// Loads the setup whose path is stored in the persisted preferences. Pending error
        /// messages are cleared first, so only those raised during this attempt are handled on
        /// failure. Success leads to the same state and navigation as a manual load.
        /// </summary>
        public void RunOkToAutoloadSetupCommandExecuted()
        {
            if (SystemConfig.Instance.SetupFileLoaded)
            {
                MessageBox.Show("A setup has already been loaded.\r\nQuit the application to load a different setup.",
                                 "Load Setup Error");

                return;
            }

            Utility.ClearErrorMessages();

            if (OkToAutoloadSetupFile())
            {
                SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;
                SystemStateMachine.Instance.CurrentState = SystemStateMachine.eState.State_10;
                _mainViewControlViewModel.MyContentString("CalibrateOneControlViewModel");
            }
            else
            {
                Utility.HandleErrorMessages();
            }
        }

        /// <summary>
        /// Returns true when the setup load reported success. A missing calibration file only
        /// brings a warning and does not fail the load. The already-loaded check repeats the
        /// caller's guard, so this method is also guarded when called on its own.
        /// </summary>
        private bool OkToAutoloadSetupFile()
        {
            if (SystemConfig.Instance.SetupFileLoaded)
            {
                MessageBox.Show("A setup has already been loaded.\r\nQuit the application to load a different setup.",
                                 "Load Setup Error");

                return false;
            }

            PleaseWaitDialog pleaseWaitDialog = new PleaseWaitDialog("Loading setup file...");
            pleaseWaitDialog.Topmost = false;
            // Show is not modal, so loading continues while the dialog is visible. Topmost false
            // lets the warning boxes below appear above it.
            pleaseWaitDialog.Show();

            bool setupFileWasLoaded = false;
            try
            {
                // When Utility.LoadSetupFile returns false, the code treats it as a missing file
                // and shows the not-found warning below.
                setupFileWasLoaded = Utility.LoadSetupFile(ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_SetupFile_FilePath);

                if (setupFileWasLoaded)
                {
                    // The calibration file is optional. It is loaded only when the remembered path
                    // exists on disk, and only after the setup has loaded.
                    if (File.Exists(ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_FilePath))
                    {
                        Utility.LoadCalibrationFile(ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_FilePath);
                    }
                    else
                    {
                        CognexMessageBox cognexMessageBox = new CognexMessageBox("Field calibration file was not found.\r\nIt may have been renamed or deleted.", "Warning");
                        cognexMessageBox.ShowDialog();

                        // Clears the stale calibration path and directory in memory only. Nothing
                        // here saves the preferences, so the cleared values persist only if other
                        // code saves them later.
                        ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_FilePath = string.Empty;
                        ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_Directory = string.Empty;
                    }
                }
                else
                {
                    CognexMessageBox cognexMessageBox = new CognexMessageBox("Setup file was not found.\r\nIt may have been renamed or deleted.", "Warning");
                    cognexMessageBox.ShowDialog();
                }
            }
            catch (Exception)
            {
                // The flag keeps whatever value it had when the exception was thrown. For example,
                // if LoadCalibrationFile throws after the setup loaded, the flag is still true and
                // the method returns true after this message.
                MessageBox.Show("Unable to load setup file.",
                                 "Load Setup Error");
            }

            // Reached on both success and caught failure, so the wait dialog is always closed
            // before returning.
            pleaseWaitDialog.Close();

            if (!setupFileWasLoaded)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Asks the user for a setup file, defaulting to the ZIP filter, loads it, and on success
        /// remembers its directory and path in the preferences file. Returns false on cancel or on
        /// a load failure.
        /// </summary>
        private bool LoadSetupFile()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Load file";
            openFileDialog.Filter = "ZIP files (*.zip)|*.zip|All files (*.*)|*.*";
            openFileDialog.FilterIndex = 1;
            // ShowDialog returns a nullable bool, so comparing with true treats both false and
            // null as a cancel.
            if (openFileDialog.ShowDialog() != true)
            {
                // user cancelled
                return false;
            }

            bool wasCalibrateFileLoaded = false;

            PleaseWaitDialog pleaseWaitDialog = new PleaseWaitDialog("Loading setup file...");
            pleaseWaitDialog.Topmost = false;
            pleaseWaitDialog.Show();

            try
            {
                // The name of this flag aside, it holds the result of loading the setup file.
                wasCalibrateFileLoaded = Utility.LoadSetupFile(openFileDialog.FileName);

                if (wasCalibrateFileLoaded)
                {
                    ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_SetupFile_Directory = Path.GetDirectoryName(openFileDialog.FileName);
                    ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_SetupFile_FilePath = openFileDialog.FileName;
                    // Saves right away, so the next start's autoload path points at this file. If
                    // saving throws, the flag is already true, so the method still reports success
                    // after showing the error.
                    ApplicationPreferences.Instance.SaveApplicationPreferences(SystemConfig.Instance.ApplicationPreferencesFile_FilePath);
                }
            }
            catch (Exception exc)
            {
                // Shows the exception's own message rather than a fixed text, unlike the autoload
                // path.
                MessageBox.Show(exc.Message,
                                 "Load Setup Error");
            }

            pleaseWaitDialog.Close();

            return wasCalibrateFileLoaded;
        }
    }
}
