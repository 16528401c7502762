/*
 * Drives the results screen shown after a calibration has been calculated, letting the user
 * annotate it, save it as a .car archive, jump to other stages or quit. Each button binds to a
 * lazily created DelegateCommand whose enablement comes from the shared
 * SystemConfig.EnableMenuButton mode. Navigation works by passing a view model name to
 * MainViewControlViewModel.MyContentString. Continue runs SaveCalibrationFile first and only moves
 * on to the second results screen if the save succeeds. A successful save records the file in the
 * persisted application preferences and in SystemConfig, so later screens see a loaded
 * calibration.
 */
namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
	using System;
	using System.Windows.Input;
	using Cognex.DisplacementSensorFieldCalibrator.Models;
	using Cognex.DisplacementSensorFieldCalibrator.Helpers;

	public class CalibrateCalculatedResultsOneControlViewModel : ViewModelBase
	{

		/// <summary>
		/// Navigation host passed to the main constructor; every navigation command calls
		/// MyContentString on it.
		/// </summary>
		private MainViewControlViewModel _mainViewControlViewModel;
		private string _textBoxOneText;
		private string _NumberOfScansText;

		private DelegateCommand _runSetupCommand;
		private DelegateCommand _runCalibrateCommand;
		private DelegateCommand _runValidateCommand;

		private DelegateCommand _runHelpMeMyStageIsNotAtStartPositionCommand;
		private DelegateCommand _runGoBackCommand;
		private DelegateCommand _runQuitCommand;
		private DelegateCommand _runContinueCommand;
		private DelegateCommand _runLaunchImageViewerCommand;

		public CalibrateCalculatedResultsOneControlViewModel(MainViewControlViewModel mainViewControlViewModel)
		{
			_mainViewControlViewModel = mainViewControlViewModel;
			// Stamps the screen with the moment the view model is built, not with any time read
			// from the calibration itself.
			TextBoxOneText = "Calibration Date: " + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();
		}

		public CalibrateCalculatedResultsOneControlViewModel() { }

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
		/// <summary>
		/// Has no backing field: the comment lives in the SystemConfig singleton, so it survives
		/// this view model being replaced and is what SaveCalibrationFile writes into the archive.
		/// </summary>
		public string FieldCalComment
		{
			get
			{
				return SystemConfig.Instance.FieldCalComment;
			}
			set
			{
					SystemConfig.Instance.FieldCalComment = value;
					base.RaisePropertyChangedEvent("FieldCalComment");
			}
		}

		public string NumberOfScansText
		{
			get
			{
				return _NumberOfScansText;
			}
			set
			{
				_NumberOfScansText = value;
				base.RaisePropertyChangedEvent("NumberOfScansText");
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
				// Commands are built once and cached, so the binding gets the same instance on
				// every get.
				if (_runSetupCommand == null)
				{
					_runSetupCommand = new DelegateCommand(RunSetupCommandExecuted, RunSetupCommandCanExecute);
				}
				return _runSetupCommand;
			}
		}

		/// <summary>
		/// Setup is allowed in the none, All, SetupOnly and SetupAndCalibrate modes and blocked in
		/// any other, such as CalibrateOnly or ValidateOnly.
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
			// Switching to All before navigating means every menu command's CanExecute returns
			// true from then on.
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
		/// Calibrate is blocked only when the mode is neither none, All, CalibrateOnly nor
		/// SetupAndCalibrate, for example SetupOnly or ValidateOnly.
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
		/// Unlike Setup and Validate, this leaves the menu mode unchanged.
		/// </summary>
		public void RunCalibrateCommandExecuted()
		{
			{
				_mainViewControlViewModel.MyContentString("CalibrateOneControlViewModel");
			}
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
		/// Validate has a narrower list: SetupAndCalibrate mode disables it, even though it enables
		/// both Setup and Calibrate.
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
		/// Frame grabbers are disconnected with false before Shutdown so their connections are
		/// released while the application is still running.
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

		/// <summary>
		/// If the user cancels the dialog or the save throws, the user stays on this screen.
		/// </summary>
		public void RunContinueCommandExecuted()
		{
			if (SaveCalibrationFile())
			{
				_mainViewControlViewModel.MyContentString("CalibrateCalculatedResultsTwoControlViewModel");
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
			// Shows the shared viewer owned by the SystemImageViewer singleton rather than
			// creating a new window.
			SystemImageViewer.Instance.ImageViewer.Show();
		}

		/// <summary>
		/// ask the user where to save the calibration and save it as a CVT calibration archive file
		/// </summary>
		/// <returns></returns>
		private bool SaveCalibrationFile()
		{

			// The dialog is prefilled with the folder and file name Utility supplies, and the
			// filter offers only .car files.
			Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
			dialog.Title = "Save calibration info archive file";

			dialog.Filter = "CVT Archive files (*.car)|*.car";
			dialog.FilterIndex = 1;

			dialog.InitialDirectory = Utility.GetCalibrationDirectory();
			dialog.FileName = Utility.GetCalibrationFilename();

			// ShowDialog returns a nullable bool; comparing with true treats both Cancel (false)
			// and null as a refusal.
			if (dialog.ShowDialog() != true) return false;

			string calDesc = "Phys3D";
			string calComment = FieldCalComment;
			// The accuracy mode saved is whatever SystemConfig currently holds, set elsewhere
			// during calibration.
			Cognex.FieldCalibration.Core.CogFieldCalibrateAccuracyMode calFieldCalibrateAccuracyMode = SystemConfig.Instance.CurrentCogFieldCalibrateAccuracyMode;
			try
			{
				FieldCalibrationApi.Instance.SaveCalibrationInfo(dialog.FileName, calDesc, calComment, calFieldCalibrateAccuracyMode, false);
			}
			catch (Exception)
			{
				// On failure, nothing is written to preferences or SystemConfig, so the previous
				// calibration state stays as it was.
				System.Windows.MessageBox.Show("Unable to save calibration file", "Saving Calibration File Error");
				return false;
			}

			// Only the folder is kept as the default directory, so a save to a file named "a.car"
			// in "D:\cal" stores "D:\cal" here and the full path below.
			ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_Directory = System.IO.Path.GetDirectoryName(dialog.FileName);
			ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_FilePath = dialog.FileName;
			// Writes the preferences to disk right away, so the chosen location is remembered on
			// the next run.
			ApplicationPreferences.Instance.SaveApplicationPreferences(SystemConfig.Instance.ApplicationPreferencesFile_FilePath);

			SystemConfig.Instance.FieldCalibrationFileLoaded = true;
			SystemConfig.Instance.FieldCalibrationFilepath = dialog.FileName;
			// The file name is derived from the path just stored: "D:\cal\a.car" gives "a.car".
			SystemConfig.Instance.FieldCalibrationFilename = System.IO.Path.GetFileName(SystemConfig.Instance.FieldCalibrationFilepath);

			return true;
		}

	}
}
