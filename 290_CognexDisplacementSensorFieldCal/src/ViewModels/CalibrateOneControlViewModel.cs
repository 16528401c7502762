/*
 * Drives the first calibration screen, where the user picks an accuracy level (Minimum, Typical or
 * Maximum). Each pick writes that level, and the vertical and horizontal scan counts it needs,
 * into the shared SystemConfig singleton, and updates a text giving the total. Navigation commands
 * ask the main view model to switch content by view-model name. Their CanExecute checks read
 * SystemConfig.EnableMenuButton to decide which menu buttons are active. Continue recomputes the
 * required scan counts and picks the next screen from the motion control system type.
 */
using System.Windows;
using System.Windows.Input;
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Models;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
	public class CalibrateOneControlViewModel : ViewModelBase
	{
		#region Private Members

		/// <summary>
		/// Navigation target: every screen change in this class goes through its MyContentString
		/// with a view-model name.
		/// </summary>
		private MainViewControlViewModel _mainViewControlViewModel;
		/// <summary>
		/// Index bound to the accuracy list; a negative value, as a selector gives when nothing is
		/// selected, is stored but reported as 0.
		/// </summary>
		private int _selectedIndexCalibrationAccuracyLevel;
		private CalibrationAccuracyLevelCriteria _selectedCalibrationAccuracyLevel;
		private string _textBoxNumberScansRequiredText;
		/// <summary>
		/// Command fields stay null until their property is first read, then hold one cached
		/// DelegateCommand each.
		/// </summary>
		private DelegateCommand _runSetupCommand;
		private DelegateCommand _runCalibrateCommand;
		private DelegateCommand _runValidateCommand;
		private DelegateCommand _runHelpMeMyStageIsNotAtStartPositionCommand;
		private DelegateCommand _runGoBackCommand;
		private DelegateCommand _runContinueCommand;
		private DelegateCommand _runOpenAnotherCalibrationCommand;
		private DelegateCommand _runLaunchImageViewerCommand;
		/// <summary>
		/// Starts true and gates only the Go Back and Continue commands.
		/// </summary>
		private bool _bEnableButtons = true;		

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Zeroes the global counts of scans taken before building the three-entry accuracy list.
		/// </summary>
		public CalibrateOneControlViewModel(MainViewControlViewModel mainViewControlViewModel)
		{
			SystemConfig.Instance.NumberHorizontalScans = 0;
			SystemConfig.Instance.NumberVerticalScans = 0;
			_mainViewControlViewModel = mainViewControlViewModel;
			SetupCalibrationAccuracyLevelList();
			// Entry 1 is Typical. Assigning the field rather than the property skips the setter,
			// so SystemConfig's level, the required scan counts and the scans-required text are
			// not computed here.
			_selectedCalibrationAccuracyLevel = CalibrationAccuracyLevelList[1];

		}

		/// <summary>
		/// Leaves every field at its default, so the accuracy list and navigation target stay null
		/// and SelectedCalibrationAccuracyLevel falls back to a new Typical entry.
		/// </summary>
		public CalibrateOneControlViewModel()
		{
			
		}		

		#endregion Constructor

		#region Private Methods

		private void ShowMyStageIsNotAtStartPositionHelpMessageBox()
		{
			MessageBox.Show("Continue Creating the Calibrate Screens", "To Do", MessageBoxButton.OK, MessageBoxImage.Asterisk);
		}

		#endregion Private Methods

		#region Public Properties

		public DispatchingObservableCollection<CalibrationAccuracyLevelCriteria> CalibrationAccuracyLevelList { get; set; }


		public int SelectedIndexCalibrationAccuracyLevel
		{
			// Clamps to 0 so a binding never reads back -1; the setter below still stores the raw
			// value.
			get { return (_selectedIndexCalibrationAccuracyLevel < 0) ? 0 : _selectedIndexCalibrationAccuracyLevel; }
			set 
			{
				_selectedIndexCalibrationAccuracyLevel = value;
				// A negative index leaves the selected level unchanged, and a value past the list
				// end throws from the indexer.
				if (value >= 0)
				{
					SelectedCalibrationAccuracyLevel = CalibrationAccuracyLevelList[value];
				}
				RaisePropertyChangedEvent("SelectedIndexCalibrationAccuracyLevel");
			}
		}

		public CalibrationAccuracyLevelCriteria SelectedCalibrationAccuracyLevel
		{
			get 
			{ 
				// With no level stored, a fresh Typical entry is returned each time and nothing is
				// written to SystemConfig.
				return _selectedCalibrationAccuracyLevel ?? new CalibrationAccuracyLevelCriteria { Text = "Typical", Value = eCalibrationAccuracyLevel.Typical }; 
			}
			set
			{ 
				// The value must be non-null, since its Value is read straight away.
				_selectedCalibrationAccuracyLevel = value;

				SystemConfig.Instance.CalibrationAccuracyLevel = _selectedCalibrationAccuracyLevel.Value;
				// The scanner count is the number of acquisition FIFOs in SystemConfig, and the
				// required scan counts depend on it as well as on the level.
				int nNumberOfScanners = SystemConfig.Instance.List_ICogAcqFifos.Count;
				SystemConfig.Instance.RequiredNumberVerticalScans = Utility.GetRequiredNumberVerticalScans(SystemConfig.Instance.CalibrationAccuracyLevel, nNumberOfScanners);
				SystemConfig.Instance.RequiredNumberHorizontalScans = Utility.GetRequiredNumberHorizontalScans(SystemConfig.Instance.CalibrationAccuracyLevel, nNumberOfScanners);
				int nNumberTotalScansRequired = SystemConfig.Instance.RequiredNumberVerticalScans + SystemConfig.Instance.RequiredNumberHorizontalScans;
				// For example, 3 vertical plus 2 horizontal scans gives "A total of 5 scans will
				// be required."
				TextBoxNumberScansRequiredText = "A total of " + nNumberTotalScansRequired.ToString() + " scans will be required.";

				RaisePropertyChangedEvent("SelectedCalibrationAccuracyLevel");
			}
		}

		public string TextBoxNumberScansRequiredText
		{
			get
			{
				return _textBoxNumberScansRequiredText;
			}
			set
			{
				_textBoxNumberScansRequiredText = value;
				RaisePropertyChangedEvent("TextBoxNumberScansRequiredText");
			}
		}
	

		#endregion Public Properties

		#region Public Methods
		/// <summary>
		/// Keeps this view model's own state and the global state machine's current state in step.
		/// </summary>
		public override void SetSystemState(SystemStateMachine.eState state)
		{
			SystemState = state;
			SystemStateMachine.Instance.CurrentState = state;
		}

		private void SetupCalibrationAccuracyLevelList()
		{
			CalibrationAccuracyLevelList = new DispatchingObservableCollection<CalibrationAccuracyLevelCriteria>()
			{
				new CalibrationAccuracyLevelCriteria {Text = "Minimum", Value = eCalibrationAccuracyLevel.Minimum},
				new CalibrationAccuracyLevelCriteria {Text = "Typical", Value = eCalibrationAccuracyLevel.Typical},
				new CalibrationAccuracyLevelCriteria {Text = "Maximum", Value = eCalibrationAccuracyLevel.Maximum},
			};
		}
		#endregion Public Methods

		#region View Commands

		#region RunSetupCommand		
		/// <summary>
		/// Built on first read and then reused, so every binding gets the same command instance.
		/// </summary>
		public ICommand RunSetupCommand
		{
			get
			{
				if (_runSetupCommand is null)
				{
					_runSetupCommand = new DelegateCommand(RunSetupCommandExecuted, RunSetupCommandCanExecute);
				}
				return _runSetupCommand;
			}
		}
		
		public bool RunSetupCommandCanExecute()
		{
			// Setup is active when EnableMenuButton is None, All, SetupOnly or SetupAndCalibrate.
			if(SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupOnly || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate)
            {
				return true;
			}

			return false;
		}

		public void RunSetupCommandExecuted()
		{
			// Unlocks every menu button before leaving for the first setup screen.
			SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;
			_mainViewControlViewModel.MyContentString("FirstScreenSingleScreenControlViewModel");
		}
		#endregion RunSetupCommand

		#region RunCalibrateCommand
		public ICommand RunCalibrateCommand
		{
			get
			{
				if (_runCalibrateCommand is null)
				{
					_runCalibrateCommand = new DelegateCommand(RunCalibrateCommandExecuted, RunCalibrateCommandCanExecute);
				}
				return _runCalibrateCommand;
			}
		}

		public bool RunCalibrateCommandCanExecute()
		{
			// Calibrate is active for None, All, CalibrateOnly or SetupAndCalibrate, so SetupOnly
			// and ValidateOnly disable it.
			if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.CalibrateOnly || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate)
			{
				return true;
			}

			return false;
		}

		public void RunCalibrateCommandExecuted()
		{
			// Navigates to this same screen by name.
			_mainViewControlViewModel.MyContentString("CalibrateOneControlViewModel");
		}
		#endregion RunCalibrateCommand

		#region RunValidateCommand
		public ICommand RunValidateCommand
		{
			get
			{
				if (_runValidateCommand is null)
				{
					_runValidateCommand = new DelegateCommand(RunValidateCommandExecuted, RunValidateCommandCanExecute);
				}
				return _runValidateCommand;
			}
		}

		public bool RunValidateCommandCanExecute()
		{
			// Validate is active only for None, All or ValidateOnly.
			if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All || SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.ValidateOnly)
			{
				return true;
			}

			return false;
		}

		public void RunValidateCommandExecuted()
		{
			_mainViewControlViewModel.MyContentString("ValidateOneControlViewModel");
		}
		#endregion RunValidateCommand

		#region RunHelpMeMyStageIsNotAtStartPositionCommand

		public ICommand RunHelpMeMyStageIsNotAtStartPositionCommand
		{
			get
			{
				if (_runHelpMeMyStageIsNotAtStartPositionCommand is null)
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
		#endregion RunHelpMeMyStageIsNotAtStartPositionCommand

		#region RunGoBackCommand		
		public ICommand RunGoBackCommand
		{
			get
			{
				if (_runGoBackCommand is null)
				{
					_runGoBackCommand = new DelegateCommand(RunGoBackCommandExecuted, RunGoBackCommandCanExecute);
				}
				return _runGoBackCommand;
			}
		}

		/// <summary>
		/// Go Back and Continue both follow _bEnableButtons.
		/// </summary>
		public bool RunGoBackCommandCanExecute()
		{
			return _bEnableButtons;
		}

		public void RunGoBackCommandExecuted()
		{
			// Go Back returns to the sixth motion setup screen.
			_mainViewControlViewModel.MyContentString("SetupMotionSixControlViewModel");
		}
		#endregion RunGoBackCommand

		#region RunContinueCommand		
		public ICommand RunContinueCommand
		{
			get
			{
				if (_runContinueCommand is null)
				{
					_runContinueCommand = new DelegateCommand(RunContinueCommandExecuted, RunContinueCommandCanExecute);
				}
				return _runContinueCommand;
			}
		}

		public bool RunContinueCommandCanExecute()
		{
			return _bEnableButtons;
		}

		public void RunContinueCommandExecuted()
		{
			// Recomputes the required counts from the stored level and the current scanner count.
			// This covers the case where no level was ever picked through the setter, or the
			// scanner count has changed since.
			int nNumberOfScanners = SystemConfig.Instance.List_ICogAcqFifos.Count;
			SystemConfig.Instance.RequiredNumberVerticalScans = Utility.GetRequiredNumberVerticalScans(SystemConfig.Instance.CalibrationAccuracyLevel, nNumberOfScanners);
			SystemConfig.Instance.RequiredNumberHorizontalScans = Utility.GetRequiredNumberHorizontalScans(SystemConfig.Instance.CalibrationAccuracyLevel, nNumberOfScanners);

			// When using a single Displacement Sensor
			if (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.LinearStage || SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.MultiAxisRobot)
			{
				_mainViewControlViewModel.MyContentString("CalibrateSingleDsOneControlViewModel");
			}
			// When using a Convyor Belt
			else if(SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.ConveyorBelt)
			{
				_mainViewControlViewModel.MyContentString("CalibrateConveyorSingleDsOneControlViewModel");
			}
		}
		#endregion RunContinueCommand

		#region RunOpenAnotherCalibrationCommand

		public ICommand RunOpenAnotherCalibrationCommand
		{
			get
			{
				if (_runOpenAnotherCalibrationCommand is null)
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

		public void RunOpenAnotherCalibrationCommandExecuted()
		{
			// The file load comes first, then all menu buttons are unlocked and the validate
			// screen is shown.
			LoadCalibrationFile();
			SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;
			_mainViewControlViewModel.MyContentString("ValidateOneControlViewModel");
		}
		#endregion RunOpenAnotherCalibrationCommand

		#region RunLaunchImageViewerCommand

		public ICommand RunLaunchImageViewerCommand
		{
			get
			{
				if (_runLaunchImageViewerCommand is null)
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
			// Shows the window of the shared image viewer singleton; no state on this screen
			// changes.
			SystemImageViewer.Instance.ImageViewer.Show();
		}
		#endregion RunLaunchImageViewerCommand

		#endregion View Commands

		#region Temporary

		bool LoadCalibrationFile()
		{
			return true;
		}

		#endregion Temporary



	}
}
