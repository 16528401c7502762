/*
 * A WPF view model for the distance calibration target page: the user enters H and Z in
 * millimetres, picks stage-motion units and a move distance, and moves between pages. Text box
 * setters write parsed values straight into the shared SystemConfig singleton. Continue re-checks
 * H and Z against the min, max and default values that PopulateDistanceCalibrationTargetParameters
 * stores in SystemConfig. It can then push per-FIFO coarse heights to FieldCalibrationApi before
 * choosing the next page by motion system type. Every page change goes through
 * MainViewControlViewModel.MyContentString with a view model name. The menu commands are enabled
 * or disabled by SystemConfig.EnableMenuButton.
 */
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Models;
using Cognex.FieldCalibrationApplication.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Cognex.FieldCalibration.Core;
using Cognex.VisionPro.Interop;
using Cognex.VisionPro;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
	public class SetupDistanceCalibrationTargetControlViewModel : ViewModelBase
	{
		/// <summary>
		/// Only the one-argument constructor sets this, and every navigation method dereferences
		/// it, so pages that navigate need that constructor.
		/// </summary>
		private MainViewControlViewModel _mainViewControlViewModel;

		/// <summary>
		/// RunContinueCommandCanExecute reads these two radio-button flags.
		/// </summary>
		private bool _isFindAutomaticallyChecked;
		private bool _isFindManuallyChecked;

		private Visibility _enterDistanceComponentsVisiblilty;
		/// <summary>
		/// These raw strings keep exactly what was typed, while SystemConfig keeps the parsed
		/// numbers.
		/// </summary>
		private string _textBoxEnter_H_ValueText;
		private string _textBoxEnter_Z_ValueText;

		/// <summary>
		/// This may hold a negative index, such as -1 from a selector with nothing selected, and
		/// the getter clamps that to 0.
		/// </summary>
		private int _selectedIndexStageMotionDistanceUnits;
		private StageMotionDistanceUnitsCriteria _selectedStageMotionDistanceUnits;
		private string _textBoxEnterStageMotionDistanceValueText;

		private DelegateCommand _runSetupCommand;
		private DelegateCommand _runCalibrateCommand;
		private DelegateCommand _runValidateCommand;

		private DelegateCommand _runGoBackCommand;
		private DelegateCommand _runContinueCommand;
		private DelegateCommand _runQuitCommand;

		/// <summary>
		/// The list must be built before index 0 is read. Assigning through the property setter
		/// also writes "mm" into SystemConfig.StageMotionDistanceUnits.
		/// </summary>
		public SetupDistanceCalibrationTargetControlViewModel(MainViewControlViewModel mainViewControlViewModel)
		{
			_mainViewControlViewModel = mainViewControlViewModel;

			SetupStageMotionDistanceUnitsList();
			SelectedStageMotionDistanceUnits = this.StageMotionDistanceUnitsList[0];

			SystemConfig.Instance.PluginLoaded = false;
		}

		/// <summary>
		/// This leaves the unit list, the navigation host and all text fields null.
		/// </summary>
		public SetupDistanceCalibrationTargetControlViewModel()
		{

		}

		/// <summary>
		/// This is computed on every read. It is Visible only for LinearStage; any other motion
		/// system gives Hidden, which still reserves layout space.
		/// </summary>
		public Visibility IsLinearStageVisibility
		{
			get
			{
				Visibility visibility;

				if (SystemConfig.Instance.MotionControlSystemType != eMotionControlSystemType.LinearStage)
					visibility = Visibility.Hidden;
				else
					visibility = Visibility.Visible;

				return visibility;
			}
		}

		public bool IsFindAutomaticallyChecked
		{
			get { return _isFindAutomaticallyChecked; }
			set
			{
				_isFindAutomaticallyChecked = value;
				RaisePropertyChangedEvent("IsFindAutomaticallyChecked");
			}
		}
		public bool IsFindManuallyChecked
		{
			get { return _isFindManuallyChecked; }
			set
			{
				_isFindManuallyChecked = value;
				RaisePropertyChangedEvent("IsFindManuallyChecked");
			}
		}

		public Visibility EnterDistanceComponentsVisiblilty
		{
			get
			{
				return _enterDistanceComponentsVisiblilty;
			}
			set
			{
				_enterDistanceComponentsVisiblilty = value;
				RaisePropertyChangedEvent("EnterDistanceComponentsVisiblilty");
			}
		}

		public string TextBoxEnter_H_ValueText
		{
			get
			{
				return _textBoxEnter_H_ValueText;
			}
			set
			{
				_textBoxEnter_H_ValueText = value;

				// The text is converted with the current culture and stored as H on every edit
				// that parses, before any range check runs.
				if (double.TryParse(_textBoxEnter_H_ValueText, out double enteredH))
					SystemConfig.Instance.DistanceCalTarget_Param_H_mm = enteredH;

				RaisePropertyChangedEvent("TextBoxEnter_H_ValueText");
			}
		}
		public string TextBoxEnter_Z_ValueText
		{
			get
			{
				return _textBoxEnter_Z_ValueText;
			}
			set
			{
				_textBoxEnter_Z_ValueText = value;

				// As with H, text that fails to parse leaves the previously stored Z in
				// SystemConfig untouched while the text field still changes.
				if (double.TryParse(_textBoxEnter_Z_ValueText, out double enteredZ))
					SystemConfig.Instance.DistanceCalTarget_Param_Z_mm = enteredZ;

				RaisePropertyChangedEvent("TextBoxEnter_Z_ValueText");
			}
		}

		#region Move Stage In Z Direct

		public DispatchingObservableCollection<StageMotionDistanceUnitsCriteria> StageMotionDistanceUnitsList { get; set; }
		public int SelectedIndexStageMotionDistanceUnits
		{
			get
			{
				// A negative stored index reads as 0, the "mm" entry.
				if (_selectedIndexStageMotionDistanceUnits < 0)
					return 0;
				else
					return _selectedIndexStageMotionDistanceUnits;
			}
			set
			{
				_selectedIndexStageMotionDistanceUnits = value;
				RaisePropertyChangedEvent("SelectedIndexStageMotionDistanceUnits");
			}
		}
		public StageMotionDistanceUnitsCriteria SelectedStageMotionDistanceUnits
		{
			get
			{
				// The fallback is a new "mm" object built on each read. It is not stored and does
				// not update SystemConfig.
				if (_selectedStageMotionDistanceUnits == null)
					return new StageMotionDistanceUnitsCriteria() { Text = "mm", Value = eStageMotionDistanceUnits.StageMotionDistanceUnits_mm };
				else
					return _selectedStageMotionDistanceUnits;
			}
			set
			{
				_selectedStageMotionDistanceUnits = value;

				// The value must be non-null, because its Value is read here to keep
				// SystemConfig's units in step with the selection.
				SystemConfig.Instance.StageMotionDistanceUnits = _selectedStageMotionDistanceUnits.Value;

				RaisePropertyChangedEvent("SelectedStageMotionDistanceUnits");
			}
		}

		public string TextBoxEnterStageMotionDistanceValueText
		{
			get
			{
				return _textBoxEnterStageMotionDistanceValueText;
			}
			set
			{
				double? doubleValue = Utility.ConvertStringToDouble(value);
				// A result of -1 is treated as rejection. For example, "2.5" stores 2.5, while any
				// rejected text (including a literal -1) stores 0 and clears the field. No change
				// event is raised on the rejected path.
				if (doubleValue != -1)
				{
					SystemConfig.Instance.StageMotionDistanceValue = (double)doubleValue;
					_textBoxEnterStageMotionDistanceValueText = value;
					RaisePropertyChangedEvent("TextBoxEnterStageMotionDistanceValueText");
				}
				else
				{
					SystemConfig.Instance.StageMotionDistanceValue = 0;
					_textBoxEnterStageMotionDistanceValueText = "";
				}
			}
		}

		#endregion


		#region Page Navigation Commands

		//--- Setup Functional Button-Commands
		public ICommand RunSetupCommand
		{
			get
			{
				// The command is built once on first read and the same instance is returned
				// afterwards. The other commands follow the same pattern.
				if (_runSetupCommand == null)
				{
					_runSetupCommand = new DelegateCommand(RunSetupCommandExecuted, RunSetupCommandCanExecute);
				}
				return _runSetupCommand;
			}
		}

		public bool RunSetupCommandCanExecute()
		{
			// Setup stays enabled for None, All, SetupOnly and SetupAndCalibrate, and is disabled
			// for any other menu state.
			if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None ||
				SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All ||
				SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupOnly ||
				SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate)
				return true;
			else
				return false;
		}

		public void RunSetupCommandExecuted()
		{
			// Setting All before navigating makes Setup, Calibrate and Validate all executable
			// from then on.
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
			// Calibrate is enabled for None, All, CalibrateOnly and SetupAndCalibrate.
			if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None ||
				SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All ||
				SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.CalibrateOnly ||
				SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.SetupAndCalibrate)
				return true;
			else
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
			// Unlike Calibrate, Validate is not enabled for SetupAndCalibrate.
			if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.None ||
				SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.All ||
				SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.ValidateOnly)
				return true;
			else
				return false;
		}
		public void RunValidateCommandExecuted()
		{
			_mainViewControlViewModel.MyContentString("ValidateOneControlViewModel");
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
			_mainViewControlViewModel.MyContentString("SetupMotionOneControlViewModel");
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
			// Continue is allowed once either find option is chosen, or whenever
			// DoesNotUse_DS_925_Sensors is false.
			if (IsFindAutomaticallyChecked == true || IsFindManuallyChecked == true || !DoesNotUse_DS_925_Sensors)
				return true;
			else
				return false;
		}

		public void RunContinueCommandExecuted()
		{


			// Verify that user parameters for H and Z have been entered and are valid

			if (!Valid_H_Entered(TextBoxEnter_H_ValueText))
				return;
			// Validation already proved the text parses with the current culture, so this
			// conversion succeeds. H is checked and stored before Z, so an invalid H stops the
			// method before Z is looked at.
			SystemConfig.Instance.DistanceCalTarget_Param_H_mm = Convert.ToDouble(TextBoxEnter_H_ValueText);

			if (!Valid_Z_Entered(TextBoxEnter_Z_ValueText))
				return;
			SystemConfig.Instance.DistanceCalTarget_Param_Z_mm = Convert.ToDouble(TextBoxEnter_Z_ValueText);

			bool updateSuccessful;
			// Coarse heights are sent only when this flag is set. If sending them fails, the
			// method returns and the page does not change.
			if (SystemConfig.Instance.UseEnteredDistanceCalibrationValues)
			{
				updateSuccessful = ProcessDistanceCalibrationTargetParameters();
				if (!updateSuccessful)
					return;
			}

			// Conveyor belts go to their own page. Both other branches open the same page, but a
			// manually controlled linear stage first shows a blocking prompt so the stage can be
			// positioned.
			if (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.ConveyorBelt)
				_mainViewControlViewModel.MyContentString("SetupMotionConveyorThreeControlViewModel");
			else if (Utility.IsManualControl_LinearStage())
			{
				MessageBox.Show("Move the stage to the start position then click OK.", "Notification");
				_mainViewControlViewModel.MyContentString("SetupMotionThreeControlViewModel");
			}
			else
				_mainViewControlViewModel.MyContentString("SetupMotionThreeControlViewModel");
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
		public void RunQuitCommandExecuted()
		{
			// The null check is made on List_ICogFrameGrabbers, while the loop walks
			// List_ICogFrameGrabbersToDispose. Each entry must implement the interop interface or
			// the cast throws, and every grabber is disconnected before the application shuts
			// down.
			if (SystemConfig.Instance.List_ICogFrameGrabbers != null)
			{
				foreach (Cognex.VisionPro.ICogFrameGrabber iCogFrameGrabbers in SystemConfig.Instance.List_ICogFrameGrabbersToDispose)
				{
					Cognex.VisionPro.Interop.ICogFrameGrabber cogFrameGrabber = (Cognex.VisionPro.Interop.ICogFrameGrabber)iCogFrameGrabbers;
					cogFrameGrabber.Disconnect(false);
				}
			}

			Application.Current.Shutdown();
		}

		#endregion


		#region Private Methods

		public eStageMotionDistanceUnits Value { get; set; }

		private void SetupStageMotionDistanceUnitsList()
		{
			// The order matters: "mm" is index 0, which the constructor selects and which matches
			// the getter's fallback; "inches" is index 1.
			StageMotionDistanceUnitsList = new DispatchingObservableCollection<StageMotionDistanceUnitsCriteria>
			{
				new StageMotionDistanceUnitsCriteria
				{
					Text = "mm",
					Value =  eStageMotionDistanceUnits.StageMotionDistanceUnits_mm
				},
				new StageMotionDistanceUnitsCriteria
				{
					Text = "inches",
					Value = eStageMotionDistanceUnits.StageMotionDistanceUnits_inch
				},
			};
		}

		#endregion


		#region Distance Calibration Target - Setup

		/// <summary>
		/// The stored bounds and defaults feed the range checks in Valid_H_Entered and
		/// Valid_Z_Entered. For example, clearance 100 and dof 50 give Z bounds 100..150 and a
		/// default Z of 150. If the last frustum has height 20 and base 10, default H is
		/// (20+10)*1.5 = 45. Min H is the first frustum's height and max H is dof (50). Default H
		/// is not clamped into that range.
		/// </summary>
		public void PopulateDistanceCalibrationTargetParameters()
		{
			// Get "Clearance"
			SensorHandler.GetZ(SystemConfig.Instance.CognexSensor, out double clearance, out double dof);
			SystemConfig.Instance.DistanceCalTarget_Clearance_Z_mm = clearance;

			// "Clearance" is the minimum distance to the top of the box
			double min_Z_mm = clearance;
			SystemConfig.Instance.DistanceCalTarget_Min_Z_mm = min_Z_mm;

			// DOF is the working depth
			// "Clearance" + DOF is the maximum distance to the top of the box
			double max_Z_mm = clearance + dof;
			SystemConfig.Instance.DistanceCalTarget_Max_Z_mm = max_Z_mm;

			// The "frustum" refers to the region considered when scanning the target
			CogFieldCalibrateFrustumDescriptor frustumDescriptor_Min = SensorHandler.GetFrustumDescriptors(SystemConfig.Instance.CognexSensor).First();
			// The descriptors are fetched a second time for Last(). First() and Last() throw if
			// the sensor returns no descriptors.
			CogFieldCalibrateFrustumDescriptor frustumDescriptor_Max = SensorHandler.GetFrustumDescriptors(SystemConfig.Instance.CognexSensor).Last();

			// Allow for the target to the tested outside of the calibration region
			double default_H = (frustumDescriptor_Max.zFrustumHeight + frustumDescriptor_Max.zBaseHeight) * 1.5;

			double min_H = frustumDescriptor_Min.zFrustumHeight;
			SystemConfig.Instance.DistanceCalTarget_Min_H_mm = min_H;

			double max_H = dof;
			SystemConfig.Instance.DistanceCalTarget_Max_H_mm = max_H;

			SystemConfig.Instance.DistanceCalTarget_Param_H_mm = default_H;
			SystemConfig.Instance.DistanceCalTarget_DefaultParam_H_mm = default_H;


			// Allow for the target to the tested outside of the calibration region
			double default_Z = max_Z_mm;
			SystemConfig.Instance.DistanceCalTarget_Param_Z_mm = default_Z;
			SystemConfig.Instance.DistanceCalTarget_DefaultParam_Z_mm = default_Z;
		}
		public bool ProcessDistanceCalibrationTargetParameters()
		{
			// This is called if we are using user entered distance calibration values
			// It pulls all of these values from SystemConfig.Instance
			// and sends them to the FieldCalibrationApi coarse parameters

			double detectionHeight = SensorHandler.CalculateZDetectionHeightFromClearance(SystemConfig.Instance.CognexSensor, SystemConfig.Instance.DistanceCalTarget_Param_Z_mm);
			// The bottom of the target is the detection height derived from Z, and the top adds H.
			// For example, a detection height of 40 with H 45 gives a top of 85.
			double topHeight = detectionHeight + SystemConfig.Instance.DistanceCalTarget_Param_H_mm;

			List<double> tempCoarseBotHeight = new List<double>();
			List<double> tempCoarseTopHeight = new List<double>();

			FieldCalibrationApi.Instance.SetupSubjects = SystemConfig.Instance.List_ICogAcqFifos;

			// Each setup subject gets the same pair of heights, so with three FIFOs the lists are
			// [40,40,40] and [85,85,85]. This loop runs outside the try block.
			for (int i = 0; i < FieldCalibrationApi.Instance.SetupSubjects.Count; i++)
			{
				tempCoarseBotHeight.Add(detectionHeight);
				tempCoarseTopHeight.Add(topHeight);
			}

			try
			{
				FieldCalibrationApi.Instance.SetupCoarseBotHeight = tempCoarseBotHeight;
				FieldCalibrationApi.Instance.SetupCoarseTopHeight = tempCoarseTopHeight;
				// The availability flag is set only after both height lists are assigned.
				FieldCalibrationApi.Instance.SetupCoarseHeightAvailable = true;
			}
			catch (Exception ex)
			{
				// The full exception text is shown, and returning false makes Continue stay on
				// this page.
				MessageBox.Show(ex.ToString(), "Processing Parameters Error");
				return false;
			}

			return true;
		}


		private bool Valid_H_Entered(string sEntered_H)
		{
			// Bounds are inclusive: a value equal to the stored min or max passes.
			if (!double.TryParse(sEntered_H, out double dEntered_H))
			{
				MessageBox.Show("Value entered for H is not a valid number.", "Notification");
				return false;
			}

			if (dEntered_H > SystemConfig.Instance.DistanceCalTarget_Max_H_mm)
			{
				// Bounds in the message are rounded to whole numbers by Convert.ToInt16, which
				// rounds halves to even and throws for values beyond the Int16 range.
				int iMin_H = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_Min_H_mm);
				int iMax_H = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_Max_H_mm);
				string sMessage = "Value entered for H is too large." + "\r\n" + "It needs to be between:  " + iMin_H + "  and  " + iMax_H;
				MessageBox.Show(sMessage, "Notification");

				int iDefaultParam_H = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_DefaultParam_H_mm);
				// The field is reset to the rounded default. Through the H setter this also writes
				// the rounded value back into SystemConfig, so a default of 37.6 becomes "38" and
				// H becomes 38.
				TextBoxEnter_H_ValueText = iDefaultParam_H.ToString();

				return false;
			}
			else if (dEntered_H < SystemConfig.Instance.DistanceCalTarget_Min_H_mm)
			{
				int iMin_H = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_Min_H_mm);
				int iMax_H = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_Max_H_mm);
				string sMessage = "Value entered for H is too small." + "\r\n" + "It needs to be between:  " + iMin_H + "  and  " + iMax_H;
				MessageBox.Show(sMessage, "Notification");

				int iDefaultParam_H = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_DefaultParam_H_mm);
				TextBoxEnter_H_ValueText = iDefaultParam_H.ToString();

				return false;
			}

			return true;
		}
		private bool Valid_Z_Entered(string sEntered_Z)
		{
			// This mirrors the H check, using the Z min, max and default stored in SystemConfig.
			if (!double.TryParse(sEntered_Z, out double dEntered_Z))
			{
				MessageBox.Show("Value entered for Z is not a valid number.", "Notification");
				return false;
			}

			if (dEntered_Z > SystemConfig.Instance.DistanceCalTarget_Max_Z_mm)
			{
				int iMin_Z = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_Min_Z_mm);
				int iMax_Z = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_Max_Z_mm);
				string sMessage = "Value entered for Z is too large." + "\r\n" + "It needs to be between:  " + iMin_Z + "  and  " + iMax_Z;
				MessageBox.Show(sMessage, "Notification");

				int iDefaultParam_Z = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_DefaultParam_Z_mm);
				// The rounded default Z is written back to SystemConfig through the Z setter, just
				// as for H.
				TextBoxEnter_Z_ValueText = iDefaultParam_Z.ToString();

				return false;
			}
			else if (dEntered_Z < SystemConfig.Instance.DistanceCalTarget_Min_Z_mm)
			{
				int iMin_Z = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_Min_Z_mm);
				int iMax_Z = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_Max_Z_mm);
				string sMessage = "Value entered for Z is too small." + "\r\n" + "It needs to be between:  " + iMin_Z + "  and  " + iMax_Z;
				MessageBox.Show(sMessage, "Notification");

				int iDefaultParam_Z = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_DefaultParam_Z_mm);
				TextBoxEnter_Z_ValueText = iDefaultParam_Z.ToString();

				return false;
			}

			return true;
		}



		private bool Valid_Z_Clearance()
		{
			// The top of the scan region is too close to bottom of detected box
			// Z-H is higher than the sensor clearance

			if (SystemConfig.Instance.DistanceCalTarget_Param_Z_mm - SystemConfig.Instance.DistanceCalTarget_Param_H_mm > SystemConfig.Instance.DistanceCalTarget_Clearance_Z_mm)
			{
				// Convert.ToInt32 rounds the clearance for display only; the comparison above used
				// the unrounded value.
				int iMinimum = Convert.ToInt32(SystemConfig.Instance.DistanceCalTarget_Clearance_Z_mm);
				string sMessage = "The top of the scan region is outside of the working section." + "\r\n" + "Z minus H should be greater than: " + iMinimum;
				MessageBox.Show(sMessage, "Notification");

				return false;
			}

			return true;
		}
		#endregion

	}
}
