/*
 * View model for the fourth step of the conveyor multi-sensor calibration flow. It exposes
 * bindable texts and visibilities, and commands that are created lazily and cached. Their
 * can-execute checks read either SystemConfig.Instance.EnableMenuButton or the shared
 * _bEnableButtons flag. Navigation passes a view model name string to the main view model's
 * MyContentString. Continue sends the user back to the first step while horizontal scans are still
 * short of the required count; otherwise CalculateResults runs the field calibration on a worker
 * thread inside a nested dispatcher frame, then moves to the results screen on success or to the
 * calibration start screen on failure.
 */
using System;
using System.Linq;
using System.Windows.Input;
using System.Windows;
using Cognex.VisionPro;
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Models;
using Cognex.DisplacementSensorFieldCalibrator.Views;
using Cognex.FieldCalibrationApplication.Core;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    public class CalibrateConveyorMultiDsFourControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Every navigating command goes through this reference, so those commands need an instance
        /// built with the constructor that takes the main view model.
        /// </summary>
        private MainViewControlViewModel _mainViewControlViewModel;
        private string _textBoxFiveText;
        private string _textBoxNumScansCompletedText;
        private string _textBoxAboveContinueButtonText;
        private string _textBoxAboveRepeatButtonText;
        private string _continueButtonText;
        private Visibility _showNumberOfScansVisibility = Visibility.Hidden;
        private Visibility _repeatButtonVisibility = Visibility.Hidden;

        public CalibrateConveyorMultiDsFourControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            _mainViewControlViewModel = mainViewControlViewModel;
        }

        /// <summary>
        /// Leaves the main view model unset, so on such an instance only members that do not
        /// navigate can run.
        /// </summary>
        public CalibrateConveyorMultiDsFourControlViewModel()
        {
        }

        /// <summary>
        /// Each command is built on the first read of its property and then returned from this
        /// cache, so a bound control always sees the same instance.
        /// </summary>
        DelegateCommand _runSetupCommand;
        DelegateCommand _runCalibrateCommand;
        DelegateCommand _runValidateCommand;
        DelegateCommand _runHelpMeMyStageIsNotAtStartPositionCommand;
        DelegateCommand _runGoBackCommand;
        DelegateCommand _runContinueCommand;
        DelegateCommand _runLaunchImageViewerCommand;

        /// <summary>
        /// Shows a fixed informational message box with only an OK button.
        /// </summary>
        private void ShowMyStageIsNotAtStartPositionHelpMessageBox()
        {
            MessageBoxResult result = MessageBox.Show("My Stage is Not at Start Position Help Screen", "To Do", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Recomputed from Utility on every read, and no change notification is raised for it.
        /// </summary>
        public String VerticalFrustumIDs
        {
            get { return Utility.GetVerticalFrustumIDs(); }
        }

        /// <summary>
        /// Like the other text and visibility setters here, it raises the change notification on
        /// every assignment, even when the value is unchanged.
        /// </summary>
        public String TextBoxFiveText
        {
            get { return this._textBoxFiveText; }
            set
            {
                this._textBoxFiveText = value;
                this.RaisePropertyChangedEvent("TextBoxFiveText");
            }
        }

        public String TextBoxNumScansCompletedText
        {
            get { return this._textBoxNumScansCompletedText; }
            set
            {
                this._textBoxNumScansCompletedText = value;
                this.RaisePropertyChangedEvent("TextBoxNumScansCompletedText");
            }
        }

        public String TextBoxAboveContinueButtonText
        {
            get { return this._textBoxAboveContinueButtonText; }
            set
            {
                this._textBoxAboveContinueButtonText = value;
                this.RaisePropertyChangedEvent("TextBoxAboveContinueButtonText");
            }
        }

        public String TextBoxAboveRepeatButtonText
        {
            get { return this._textBoxAboveRepeatButtonText; }
            set
            {
                this._textBoxAboveRepeatButtonText = value;
                this.RaisePropertyChangedEvent("TextBoxAboveRepeatButtonText");
            }
        }

        public String ContinueButtonText
        {
            get { return this._continueButtonText; }
            set
            {
                this._continueButtonText = value;
                this.RaisePropertyChangedEvent("ContinueButtonText");
            }
        }

        /// <summary>
        /// Gates GoBack and Continue. CalculateResults clears it while the calibration runs and
        /// sets it again on success. RunContinueCommandExecuted sets it true at its end on both
        /// outcomes.
        /// </summary>
        private bool _bEnableButtons = true;

        /// <summary>
        /// Both visibilities start Hidden, and nothing in this class changes them.
        /// </summary>
        public Visibility ShowNumberOfScansVisibility
        {
            get { return this._showNumberOfScansVisibility; }
            set
            {
                this._showNumberOfScansVisibility = value;
                this.RaisePropertyChangedEvent("ShowNumberOfScansVisibility");
            }
        }
        public Visibility RepeatButtonVisibility
        {
            get { return this._repeatButtonVisibility; }
            set
            {
                this._repeatButtonVisibility = value;
                this.RaisePropertyChangedEvent("RepeatButtonVisibility");
            }
        }
        // ------------------------------------------------------
        // Begin Command Setup and Callback Methods
        // ------------------------------------------------------
        public System.Windows.Input.ICommand RunSetupCommand
        {
            get
            {
                if (this._runSetupCommand == null)
                {
                    this._runSetupCommand = new DelegateCommand(RunSetupCommandExecuted, RunSetupCommandCanExecute);
                }

                return this._runSetupCommand;
            }
        }

        /// <summary>
        /// Setup is allowed for None, All, SetupOnly and SetupAndCalibrate. For example,
        /// CalibrateOnly or ValidateOnly disables it.
        /// </summary>
        public Boolean RunSetupCommandCanExecute()
        {
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupOnly ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public void RunSetupCommandExecuted()
        {
            // Setting All before leaving re-enables every menu button for the setup flow.
            SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;
            _mainViewControlViewModel.MyContentString("FirstScreenSingleScreenControlViewModel");
        }
        public System.Windows.Input.ICommand RunCalibrateCommand
        {
            get
            {
                if (this._runCalibrateCommand == null)
                {
                    this._runCalibrateCommand = new DelegateCommand(RunCalibrateCommandExecuted, RunCalibrateCommandCanExecute);
                }

                return this._runCalibrateCommand;
            }
        }

        /// <summary>
        /// Calibrate is allowed for None, All, CalibrateOnly and SetupAndCalibrate, so ValidateOnly
        /// and SetupOnly disable it.
        /// </summary>
        public Boolean RunCalibrateCommandCanExecute()
        {
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.CalibrateOnly ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public void RunCalibrateCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("CalibrateOneControlViewModel");
        }
        public System.Windows.Input.ICommand RunValidateCommand
        {
            get
            {
                if (this._runValidateCommand == null)
                {
                    this._runValidateCommand = new DelegateCommand(RunValidateCommandExecuted, RunValidateCommandCanExecute);
                }

                return this._runValidateCommand;
            }
        }

        /// <summary>
        /// Validate is allowed only for None, All and ValidateOnly. SetupAndCalibrate, the mode
        /// Continue sets after a successful calibration, disables it.
        /// </summary>
        public Boolean RunValidateCommandCanExecute()
        {
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All ||
                SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.ValidateOnly)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public void RunValidateCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("ValidateOneControlViewModel");
        }

        public System.Windows.Input.ICommand RunHelpMeMyStageIsNotAtStartPositionCommand
        {
            get
            {
                if (this._runHelpMeMyStageIsNotAtStartPositionCommand == null)
                {
                    this._runHelpMeMyStageIsNotAtStartPositionCommand = new DelegateCommand(RunHelpMeMyStageIsNotAtStartPositionCommandExecuted, RunHelpMeMyStageIsNotAtStartPositionCommandCanExecute);
                }

                return this._runHelpMeMyStageIsNotAtStartPositionCommand;
            }
        }

        /// <summary>
        /// Always enabled, even while a calibration is running.
        /// </summary>
        public Boolean RunHelpMeMyStageIsNotAtStartPositionCommandCanExecute()
        {
            return true;
        }
        public void RunHelpMeMyStageIsNotAtStartPositionCommandExecuted()
        {
            ShowMyStageIsNotAtStartPositionHelpMessageBox();
        }
        public System.Windows.Input.ICommand RunGoBackCommand
        {
            get
            {
                if (this._runGoBackCommand == null)
                {
                    this._runGoBackCommand = new DelegateCommand(RunGoBackCommandExecuted, RunGoBackCommandCanExecute);
                }

                return this._runGoBackCommand;
            }
        }
        /// <summary>
        /// Shares the flag with Continue, so both are disabled together during the calculation.
        /// </summary>
        public Boolean RunGoBackCommandCanExecute()
        {
            return _bEnableButtons;
        }
        public void RunGoBackCommandExecuted()
        {
            // Returns to the first step of the conveyor multi-sensor flow.
            _mainViewControlViewModel.MyContentString("CalibrateConveyorMultiDsOneControlViewModel");
        }
        public System.Windows.Input.ICommand RunContinueCommand
        {
            get
            {
                if (this._runContinueCommand == null)
                {
                    this._runContinueCommand = new DelegateCommand(RunContinueCommandExecuted, RunContinueCommandCanExecute);
                }

                return this._runContinueCommand;
            }
        }
        public Boolean RunContinueCommandCanExecute()
        {
            return _bEnableButtons;
        }
        /// <summary>
        /// Example: with RequiredNumberHorizontalScans 3 and NumberHorizontalScans 2, 2 &lt; 3, so
        /// the user goes back to step one for another scan. With 3 of 3, the test fails and the
        /// calibration is calculated.
        /// </summary>
        public void RunContinueCommandExecuted()
        {

            // Check if more scans are required
            if (SystemConfig.Instance.NumberHorizontalScans < SystemConfig.Instance.RequiredNumberHorizontalScans)
            {
                // There are more scans required, the user clicked repeat, cause us to run those scans.
                SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.SetupAndCalibrate; // Only allow Setup and Calibrate menu buttons
                _mainViewControlViewModel.MyContentString("CalibrateConveyorMultiDsOneControlViewModel");
                return;
            }

            // Returns only after the calibration task has finished, because CalculateResults runs
            // a nested dispatcher loop until the task ends.
            Boolean bIsSuccessful = CalculateResults();
            
            if (bIsSuccessful)
            {
                // The timestamp is recorded only when the calculation succeeded.
                var lastCalibrationDateTime = DateTime.Now;
                SystemConfig.Instance.LastCalibrationDateTime = lastCalibrationDateTime;
                // Only allow Setup and Calibrate menu buttons
                SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.SetupAndCalibrate;
                _mainViewControlViewModel.MyContentString("CalibrateCalculatedResultsOneControlViewModel");
            }
            else
            {
                // On failure the flow restarts from the calibration start screen, after
                // CalculateResults has already shown the error and saved diagnostics.
                _mainViewControlViewModel.MyContentString("CalibrateOneControlViewModel");
            }

            // Needed because CalculateResults returns false without restoring the flag, which
            // would otherwise leave GoBack and Continue disabled.
            _bEnableButtons = true;
        }
        public System.Windows.Input.ICommand RunLaunchImageViewerCommand
        {
            get
            {
                if (this._runLaunchImageViewerCommand == null)
                {
                    this._runLaunchImageViewerCommand = new DelegateCommand(RunLaunchImageViewerCommandExecuted, RunLaunchImageViewerCommandCanExecute);
                }

                return this._runLaunchImageViewerCommand;
            }
        }
        public Boolean RunLaunchImageViewerCommandCanExecute()
        {
            return true;
        }
        public void RunLaunchImageViewerCommandExecuted()
        {
            // Shows the shared image viewer window held by the SystemImageViewer singleton.
            SystemImageViewer.Instance.ImageViewer.Show();
        }

        // ------------------------------------------------------
        // End Command Setup and Callback Methods
        // ------------------------------------------------------

        // ------------------------------------------------------
        // Begin Common Routines
        // ------------------------------------------------------
        private Boolean CalculateResults()
        {
            // Clearing the flag and then asking WPF to re-query CanExecute disables GoBack and
            // Continue before the long calculation starts, so they cannot be invoked again from
            // the nested loop.
            _bEnableButtons = false; // !!IMPORTANT
            // Refreshes the GUI
            CommandManager.InvalidateRequerySuggested();

            // Create the dialog/spinner and display it
            PleaseWaitDialog w = new PleaseWaitDialog("The calibration may take a few minutes to calculate...");
            // The dialog is shown non-modally and not topmost. Blocking is done below by disabling
            // the other windows instead.
            w.Topmost = false;
            w.Title = "Calibration in progress...";
            w.Show();

            // Set only in the catch block. It decides both which window-closing path runs and the
            // return value.
            bool is_calibration_failed = false;
            try
            {
                // First() throws when no acquisition FIFO is configured. The catch block below
                // then handles this like any other calibration failure.
                var l_ICogAcqFifo = SystemConfig.Instance.List_ICogAcqFifos.First();
                // The sensor is resolved from the frame grabber name of the first FIFO and stored
                // on SystemConfig for later screens.
                var l_cognexSensor = ApplicationSensorList.GetDynamicSensor(l_ICogAcqFifo.FrameGrabber.Name);
                SystemConfig.Instance.CognexSensor = l_cognexSensor;
                var l_frustrumDescriptors = SensorHandler.GetFrustumDescriptors(l_cognexSensor);
                var l_SensorFamily = SensorHandler.GetSensorFamily(l_cognexSensor);
                const bool c_bCompensateSkew = true;
                // High precision is requested only when the sensor family is PGV.
                var l_bCalibrationPrecision = l_SensorFamily == SensorFamily.PGV;
                // The machine's logical processor count is passed to the calibration.
                var l_processorCount = Environment.ProcessorCount;
                // The calibration runs on a worker thread while this thread keeps dispatching, so the
                // wait dialog and its spinner stay responsive.
                var l_calibrationTask = System.Threading.Tasks.Task.Run(() => FieldCalibrationApi.Instance.Calibrate(l_frustrumDescriptors, c_bCompensateSkew, l_processorCount, l_bCalibrationPrecision));
                var l_frame = new System.Windows.Threading.DispatcherFrame();
                // The continuation runs whether the task completed or faulted, so the nested frame
                // ends in both cases. It uses the default scheduler so it does not depend on the
                // busy UI thread.
                l_calibrationTask.ContinueWith(t => l_frame.Continue = false, System.Threading.Tasks.TaskScheduler.Default);
                // The other windows are disabled meanwhile, as a modal dialog would do, so no menu or
                // viewer command reaches the scans that the calibration reads.
                var l_otherWindows = Application.Current.Windows.Cast<Window>().Where(l_window => l_window != w && l_window.IsEnabled).ToList();
                l_otherWindows.ForEach(l_window => l_window.IsEnabled = false);
                try
                {
                    // Runs a nested message loop on the UI thread until the continuation sets
                    // Continue to false.
                    System.Windows.Threading.Dispatcher.PushFrame(l_frame);
                }
                finally
                {
                    // The finally block restores the windows even if the nested loop throws.
                    l_otherWindows.ForEach(l_window => l_window.IsEnabled = true);
                }
                // By now the task has finished. Wait rethrows a calibration exception wrapped in
                // an AggregateException, which the catch below handles.
                l_calibrationTask.Wait();
            }
            catch (Exception)
            {
                // The dialog is closed here for failures and in the success branch below
                // otherwise, so it is closed exactly once.
                w.Close();
                is_calibration_failed = true;
                var acq = SystemConfig.Instance.ApplicationPreferences_Cognex_FieldCalibrator_Directory;
                // The diagnostics archive goes in the configured application directory, joined
                // with a backslash.
                var c_diagnosticsFile = acq + @"\" + "Diagnostics_CalibrationFailure.zip";
                var c_cogFieldCalibrateAccuracyMode = SystemConfig.Instance.CurrentCogFieldCalibrateAccuracyMode;
                FieldCalibrationApi.Instance.SaveDiagnostics(c_diagnosticsFile, SystemConfig.Instance.List_ICogAcqFifos, c_cogFieldCalibrateAccuracyMode);
                MessageBox.Show("Computing calibration failed, restarting the calibration process. Diagnostic file can be found at: " + c_diagnosticsFile, "Calibration Error");
            }

            double? l_accuracy_result = 0.0;
            if (!is_calibration_failed)
            {
                w.Close();
                // Stores the overall RMS of the sensor residuals from the API singleton, which the
                // calculation just filled.
                SystemConfig.Instance.CalibrationResidualRMS = FieldCalibrationApi.Instance.CalibrationResidualsSensor3D0.overall.rms;
                l_accuracy_result = SystemConfig.Instance.CalibrationResidualRMS;
            }

            if (!is_calibration_failed)
            {
                // Re-enables GoBack and Continue and re-queries CanExecute, the counterpart to the
                // disabling at the start.
                _bEnableButtons = true; // !!IMPORTANT
                // Refreshes the GUI
                CommandManager.InvalidateRequerySuggested();
            }
            else
            {
                // Returns with _bEnableButtons still false, leaving the caller to restore it.
                return false;
            }
            return true;
        }
        // ------------------------------------------------------
        // End Common Routines
        // ------------------------------------------------------
    }
}
