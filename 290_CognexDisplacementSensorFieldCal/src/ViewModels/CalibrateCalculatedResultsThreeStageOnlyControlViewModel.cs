/*
 * Drives the results screen that lets the user open a different calibration archive, move to the
 * setup, calibrate or validate stages, or quit. Commands are created lazily and gated by the
 * shared SystemConfig.EnableMenuButton mode. Navigation happens through
 * MainViewControlViewModel.MyContentString. LoadCalibrationFile reads a chosen .car file through
 * the FieldCalibrationApi singleton and, on success, records the accuracy mode and file location
 * in SystemConfig. Continue moves to the multi-sensor validation screen without saving anything.
 */
namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    using System;
    using System.Windows.Input;
    using Cognex.DisplacementSensorFieldCalibrator.Models;
    using Cognex.DisplacementSensorFieldCalibrator.Helpers;

    public class CalibrateCalculatedResultsThreeStageOnlyControlViewModel : ViewModelBase
    {

        /// <summary>
        /// Navigation host supplied by the main constructor; the navigation commands all route
        /// through it.
        /// </summary>
        private MainViewControlViewModel _mainViewControlViewModel;
        private string _textBoxOneText;
        private string _textBoxOne2Text;
		private string _textBoxThreeText;

		private DelegateCommand _runSetupCommand;
        private DelegateCommand _runCalibrateCommand;
        private DelegateCommand _runValidateCommand;

        private DelegateCommand _runOpenAnotherCalibrationCommand;
        private DelegateCommand _runGoBackCommand;
        private DelegateCommand _runQuitCommand;
        private DelegateCommand _runContinueCommand;
		private DelegateCommand _runLaunchImageViewerCommand;

		public CalibrateCalculatedResultsThreeStageOnlyControlViewModel(MainViewControlViewModel mainViewControlViewModel)
		{
			_mainViewControlViewModel = mainViewControlViewModel;
			// Both captions are built from the current clock when the view model is created.
			TextBoxOneText = "Last calibration: Field Cal 234 " + System.DateTime.Now.ToShortDateString();
			TextBoxOne2Text = "created on: " + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();
		}
		public CalibrateCalculatedResultsThreeStageOnlyControlViewModel() { }

		public string TextBoxOneText
		{
			get
			{
				return _textBoxOneText;
			}
			set
			{
					_textBoxOneText = value;
					base.RaisePropertyChangedEvent("TextBoxOneText");
			}
		}
		public string TextBoxOne2Text
		{
			get
			{
				return _textBoxOne2Text;
			}
			set
			{
					_textBoxOne2Text = value;
					base.RaisePropertyChangedEvent("TextBoxOne2Text");
			}
		}
		public string TextBoxThreeText
		{
			get
			{
				return _textBoxThreeText;
			}
			set
			{
					_textBoxThreeText = value;
					base.RaisePropertyChangedEvent("TextBoxThreeText");
			}
		}
		private void ShowMyStageIsNotAtStartPositionHelpMessageBox()
		{
			System.Windows.MessageBox.Show("My Stage is Not at Start Position Help Screen", "To Do",
				System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
		}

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
		/// Enabled in none, All, SetupOnly and SetupAndCalibrate modes; CalibrateOnly, ValidateOnly
		/// or any other mode disables Setup.
		/// </summary>
		public bool RunSetupCommandCanExecute()
		{
			if ((SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.none)
				|| (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All)
				|| (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupOnly)
				|| (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate))
			{ return true; }
			else { return false; }
		}

		public void RunSetupCommandExecuted()
		{
			// Resetting the mode to All before leaving re-enables all three menu commands on later
			// screens.
			SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;
			{
				_mainViewControlViewModel.MyContentString("FirstScreenSingleScreenControlViewModel");
			}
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
        /// Disabled when the mode is SetupOnly, ValidateOnly or any value outside the four listed.
        /// </summary>
        public bool RunCalibrateCommandCanExecute()
        {
			if ((SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.none)
				|| (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All)
				|| (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.CalibrateOnly)
				|| (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate))
			{ return true; }
			else { return false; }
		}

        /// <summary>
        /// Leaves the menu mode untouched, unlike Setup and Validate.
        /// </summary>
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
        /// SetupAndCalibrate mode turns Validate off, so in that mode only Setup and Calibrate are
        /// available.
        /// </summary>
        public bool RunValidateCommandCanExecute()
        {
			if ((SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.none)
				|| (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All)
				|| (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.ValidateOnly))
			{ return true; }
			else { return false; }
		}

        public void RunValidateCommandExecuted()
        {
			SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;
			{
				_mainViewControlViewModel.MyContentString("ValidateOneControlViewModel");
            }
        }

        public ICommand RunOpenAnotherCalibrationCommand
        {
            get
            {
                if (_runOpenAnotherCalibrationCommand == null)
                {
					_runOpenAnotherCalibrationCommand = new DelegateCommand(RunOpenAnotherCalibrationCommandExecuted, RunOpenAnotherCalibrationCommandCanExecute);
                }
                return _runOpenAnotherCalibrationCommand;
            }
        }

        public bool RunOpenAnotherCalibrationCommandCanExecute()
        {
            return true;
        }

        /// <summary>
        /// The bool result is discarded: whether or not the load works, the user stays on this
        /// screen, and errors are reported only by the message box inside LoadCalibrationFile.
        /// </summary>
        public void RunOpenAnotherCalibrationCommandExecuted()
        {
			LoadCalibrationFile();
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
            _mainViewControlViewModel.MyContentString("CalibrateSingleDsOneControlViewModel");
        }

        public ICommand RunQuitCommand
        {
            get
            {
                if (_runQuitCommand == null)
                {
                    _runQuitCommand = new DelegateCommand(RunQuitCommandExecuted, RunQuitCommandCanExecute);
                }
                return _runQuitCommand;
            }
        }

        public bool RunQuitCommandCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Disconnecting the frame grabbers with false precedes Shutdown so the connections are
        /// closed while the app still runs.
        /// </summary>
        public void RunQuitCommandExecuted()
        {
            {
				// Close the frame grabber connections before shutting down
				if (SystemConfig.Instance.List_ICogFrameGrabbers != null)
				{
					foreach (VisionPro.ICogFrameGrabber iCogFrameGrabber in SystemConfig.Instance.List_ICogFrameGrabbersToDispose)
					{
						iCogFrameGrabber.Disconnect(false);
					}
				}

				System.Windows.Application.Current.Shutdown();
            }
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
            // Moves on directly, with no save step, in contrast to the first results screen.
            _mainViewControlViewModel.MyContentString("ValidateMultiDsOneControlViewModel");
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
			// Reuses the single viewer window held by the SystemImageViewer singleton.
			SystemImageViewer.Instance.ImageViewer.Show();
		}

		/// <summary>
		/// Returns true only when a file was picked and loaded, and false when the user cancels or
		/// the load throws.
		/// </summary>
		private bool LoadCalibrationFile()
		{
			Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
			openFileDialog.Title = "Load calibration info archive file";
			// FilterIndex 1 selects the first entry, .car files, while still letting the user
			// switch to all files.
			openFileDialog.Filter = "CVT Archive files (*.car)|*.car|All files (*.*)|*.*";
			openFileDialog.FilterIndex = 1;

			// A nullable result of false or null both mean no file was chosen, so nothing is
			// changed.
			if (openFileDialog.ShowDialog() != true) return false;

			// The field calibration needs the application's sensor list before the calibration file is read
			FieldCalibrationApi.Instance.SetupSensorList = ApplicationSensorList.Instance.SensorList;

			string caDescription;
			string validationDateTime;
			string calDateTime;
			Cognex.FieldCalibration.Core.CogFieldCalibrateAccuracyMode calFieldCalibrateAccuracyMode;

			try
			{
				// The compatibility update runs against the current acquisition FIFOs before the
				// archive is read, and the sensor list set above must already be in place.
				FieldCalibrationApi.Instance.UpdateCalibrationCompatibility(SystemConfig.Instance.List_ICogAcqFifos, false);
				FieldCalibrationApi.Instance.LoadCalibrationInfo(openFileDialog.FileName, true,
					out caDescription, out validationDateTime, out calDateTime, out calFieldCalibrateAccuracyMode);
				// The accuracy mode is copied only after LoadCalibrationFile returns, so a failing
				// load keeps the previous mode.
				SystemConfig.Instance.CurrentCogFieldCalibrateAccuracyMode = calFieldCalibrateAccuracyMode;
			}

			catch (Exception e)
			{
				// Shows the full exception text, including its stack trace, and leaves the loaded
				// calibration state as it was.
				System.Windows.MessageBox.Show(e.ToString());
				return false;
			}

			// update the application status
			SystemConfig.Instance.FieldCalibrationFileLoaded = true;
			SystemConfig.Instance.FieldCalibrationFilepath = openFileDialog.FileName;
			// The displayed name is taken from the stored path, so "D:\cal\a.car" becomes "a.car".
			SystemConfig.Instance.FieldCalibrationFilename = System.IO.Path.GetFileName(SystemConfig.Instance.FieldCalibrationFilepath);

			return true;
		}
	}
}
