/*
 * Collects the scan distance and its units, the scan time in seconds, and the H and Z calibration
 * target parameters for one setup step. Each setter parses its text and writes the result straight
 * into the SystemConfig singleton, so the other steps read these values from there rather than
 * from this object. PopulateDistanceCalibrationTargetParameters seeds the H and Z defaults and
 * valid ranges from the current sensor. The Continue command checks H and Z against those ranges
 * and requires Z to exceed H. It may push coarse heights into FieldCalibrationApi, then asks the
 * main view model to show the acquisition-detection step. Go Back clears the scan-completed flags
 * and returns to the motion setup step.
 */
using Cognex.DisplacementSensorFieldCalibrator.Dialogs;
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Models;
using Cognex.FieldCalibrationApplication.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    public class SetupDistancePerCycleWorkingSectionViewModel : ViewModelBase
    {
        /// <summary>
        /// Set only by the first constructor; both commands navigate through it, so a view model
        /// built with the parameterless constructor cannot run them.
        /// </summary>
        private MainViewControlViewModel _mainViewControlViewModel = null;
        /// <summary>
        /// Backing value for SelectedIndexDistanceUnits; the getter reports any negative index,
        /// such as -1 for no selection, as 0.
        /// </summary>
        private int _selectedIndexDistanceUnits;
        private StageMotionDistanceUnitsCriteria _selectedDistanceUnits;

        private string _distanceValueText = null;       // Distance moved by stage (DUT) passing each sensor.
        private string _HValueText = null;
        private string _ZValueText = null;
        private string _secondsValueText = null;        // Time taken for stage to move by each sensor.

        public DispatchingObservableCollection<StageMotionDistanceUnitsCriteria> DistanceUnitsList { get; set; }
        public eStageMotionDistanceUnits Value { get; set; }
        private bool _isFindAutomaticallyChecked = false;
        /// <summary>
        /// Starts true and is recomputed from the configured motion system type each time
        /// SetupVisibilityScanOption runs.
        /// </summary>
        private bool _isLinearStage = true;

        /// <summary>
        /// The units list must be built before it is indexed, and assigning SelectedDistanceUnits
        /// also writes the unit into SystemConfig.
        /// </summary>
        public SetupDistancePerCycleWorkingSectionViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            _mainViewControlViewModel = mainViewControlViewModel;
            SetupDistanceUnitsList();
            SelectedDistanceUnits = DistanceUnitsList[0]; // Default to millimeters "mm".
        }

        /// <summary>
        /// Same setup as the other constructor, but with no main view model, so navigation is
        /// unavailable.
        /// </summary>
        public SetupDistancePerCycleWorkingSectionViewModel()
        {
            SetupDistanceUnitsList();
            SelectedDistanceUnits = DistanceUnitsList[0]; // Default to millimeters "mm".
        }

        //-----------------------------------------------------------------------------------------------
        public void SetupVisibilityScanOption()
        {
            // Multi-axis robots are grouped with linear stages here, so any other motion type,
            // such as a conveyor belt, clears IsLinearStage.
            if ( (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.LinearStage)
              || (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.MultiAxisRobot) )
            {
                IsLinearStage = true;
            }
            else
            {
                IsLinearStage = false;
            }

            // The Options for Encoders and the Graphics are only needed for the DS-906-xxx sensors.
            if (DoesNotUse_DS_925_Sensors)
            {
                // Visibility depends only on DoesNotUse_DS_925_Sensors, and
                // IsFindAutomaticallyChecked later overrides it when toggled.
                WorkSectionGraphicsVisible = Visibility.Visible;
            }
            else
            {
                WorkSectionGraphicsVisible = Visibility.Hidden;
            }
        }
        public bool IsLinearStage
        {
            get
            {
                return _isLinearStage;
            }
            set
            {
                _isLinearStage = value;
                RaisePropertyChangedEvent("IsLinearStage");
            }
        }
        public bool ShowTimeTextBox
        {
            get
            {
                // Because && binds tighter than ||, this reads as (linear stage and manually
                // controlled) or conveyor belt, so a conveyor shows the time box even though
                // IsLinearStage is false for it.
                return IsLinearStage && ( (SystemConfig.Instance.LinearStageType == eLinearStageType.ControlledManually) ) ||
                       (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.ConveyorBelt);
            }
        }

        private Visibility _workSectionGraphicsVisible;
        public Visibility WorkSectionGraphicsVisible
        {
            get
            {
                return _workSectionGraphicsVisible;
            }
            set
            {
                _workSectionGraphicsVisible = value;
                RaisePropertyChangedEvent("WorkSectionGraphicsVisible");
            }
        }

        // Desired SelectedIndexDistanceUnits = 0     // mm
        public int SelectedIndexDistanceUnits
        {
            get
            {
                // Clamping keeps callers from indexing DistanceUnitsList with -1.
                if (_selectedIndexDistanceUnits < 0)
                {
                    return 0;
                }
                return _selectedIndexDistanceUnits;
            }
            set
            {
                _selectedIndexDistanceUnits = value;
                RaisePropertyChangedEvent("SelectedIndexDistanceUnits");
            }
        }
        // Desired SelectedDistanceUnits = mm
        public StageMotionDistanceUnitsCriteria SelectedDistanceUnits
        {
            get
            {
                // With nothing selected, a new mm entry is returned on each read; it is not stored
                // and does not update SystemConfig.
                if (_selectedDistanceUnits == null)
                {
                    return new StageMotionDistanceUnitsCriteria()
                    {
                        Text = "mm",
                        Value = eStageMotionDistanceUnits.StageMotionDistanceUnits_mm,
                    };
                }
                return _selectedDistanceUnits;
            }
            set
            {
                _selectedDistanceUnits = value;
                // The value is read right away, so the assigned entry must not be null; each
                // selection immediately changes the configured units.
                SystemConfig.Instance.StageMotionDistanceUnits = _selectedDistanceUnits.Value;
                RaisePropertyChangedEvent("SelectedDistanceUnits");
            }
        }

        public string DistanceValueText
        {
            get
            {
                return _distanceValueText;
            }
            set
            {
                // A result of -1 is treated as a parse failure, so typing "-1" is rejected like
                // non-numeric text.
                double doubleValue = Utility.ConvertStringToDouble(value);
                if (doubleValue != -1)
                {
                    SystemConfig.Instance.StageMotionDistanceValue = doubleValue;
                    _distanceValueText = value;
                    RaisePropertyChangedEvent("DistanceValueText");
                }
                else
                {
                    // On failure the configured distance becomes 0 and the stored text is cleared;
                    // this branch raises no property change.
                    SystemConfig.Instance.StageMotionDistanceValue = 0;
                    _distanceValueText = "";
                }
            }
        }

        private void SetupDistanceUnitsList()
        {
            // Index 0 must stay mm because both constructors select DistanceUnitsList[0] as the
            // default, with inches at index 1.
            DistanceUnitsList = new DispatchingObservableCollection<StageMotionDistanceUnitsCriteria>()
            {
                new StageMotionDistanceUnitsCriteria()
                {
                    Text = "mm",
                    Value = eStageMotionDistanceUnits.StageMotionDistanceUnits_mm,
                },
                new StageMotionDistanceUnitsCriteria()
                {
                    Text = "inches",
                    Value = eStageMotionDistanceUnits.StageMotionDistanceUnits_inch,
                },
            };
        }
        //-----------------------------------------------------------------------
        public string HValueText
        {
            get
            { return _HValueText;  }
          set
            {
                // Blank input is stored as "0", so the bound text never stays empty after an edit.
                if (String.IsNullOrEmpty(value) || String.IsNullOrWhiteSpace(value))   // Equal Null or empty string
                  _HValueText = "0";
                else
                  _HValueText = value;

                // Only text that parses updates the configured H; non-numeric text is still stored
                // and shown, and the old configured value stays until Valid_H_Entered reports it
                // on Continue.
                if (double.TryParse(_HValueText, out double enteredH))
                    SystemConfig.Instance.DistanceCalTarget_Param_H_mm = enteredH;
                // Raised in every case so the view picks up the "0" substitution.
                RaisePropertyChangedEvent("HValueText");
            }
        }

        public string ZValueText
        {
            get
            { return _ZValueText; }
            set
            {
                // Same rule as HValueText: blank input becomes "0" and only parseable text reaches
                // the configured Z.
                if (String.IsNullOrEmpty(value) || String.IsNullOrWhiteSpace(value))   // Equal Null or empty string
                    _ZValueText = "0";
                else
                    _ZValueText = value;

                if (double.TryParse(_ZValueText, out double enteredZ))
                    SystemConfig.Instance.DistanceCalTarget_Param_Z_mm = enteredZ;
                RaisePropertyChangedEvent("ZValueText");
            }
        }
        //------------------------------------------------------------------------
        public void PopulateDistanceCalibrationTargetParameters()
        {
            double zMinDetectionHeightMM, zDetectionRangeMM;
            double top_ZParam = 0.0;

            // The two outputs give the sensor's lowest detection height and the height of its
            // detection range, and all Z limits below are built from them.
            SensorHandler.GetZ(SystemConfig.Instance.CognexSensor, out zMinDetectionHeightMM, out zDetectionRangeMM);
            // Clearance and minimum Z are both the lowest detection height.
            SystemConfig.Instance.DistanceCalTarget_Clearance_Z_mm = zMinDetectionHeightMM;

            top_ZParam = zMinDetectionHeightMM;
            SystemConfig.Instance.DistanceCalTarget_Min_Z_mm = top_ZParam;

            // Maximum Z is the top of the detection range, for example 20 + 30 = 50 mm, and the
            // same sum later becomes the default Z.
            top_ZParam = zMinDetectionHeightMM + zDetectionRangeMM;
            SystemConfig.Instance.DistanceCalTarget_Max_Z_mm = top_ZParam;

            // find the min and max H heights
            var minFrustum = SensorHandler.GetFrustumDescriptors(SystemConfig.Instance.CognexSensor).First();
            // The descriptor list is fetched twice and its first and last entries are used as the
            // smallest and largest frustums, so it must hold at least one entry.
            var maxFrustum = SensorHandler.GetFrustumDescriptors(SystemConfig.Instance.CognexSensor).Last();
            // H parameter is 1.5 times max stand-off distance
            var paramH = (maxFrustum.zFrustumHeight + maxFrustum.zBaseHeight) * 1.50;

            // H is valid from the smallest frustum height up to the detection range height.
            var minH = minFrustum.zFrustumHeight;
            var maxH = zDetectionRangeMM;
            SystemConfig.Instance.DistanceCalTarget_Min_H_mm = minH;    // Parameter #1 valid range, minimum
            SystemConfig.Instance.DistanceCalTarget_Max_H_mm = maxH;    // Parameter #1 valid range, maximum

            SystemConfig.Instance.DistanceCalTarget_Param_H_mm = paramH;
            SystemConfig.Instance.DistanceCalTarget_DefaultParam_H_mm = paramH;

            // The default Z is the top of the detection range computed above. These assignments do
            // not update HValueText or ZValueText, so the shown text changes only when set through
            // those properties.
            SystemConfig.Instance.DistanceCalTarget_Param_Z_mm = top_ZParam;
            SystemConfig.Instance.DistanceCalTarget_DefaultParam_Z_mm = top_ZParam;
        }

        //------------------------------------------------------------------------
        private bool Valid_H_Entered(string sEntered_H)
        {
            // Returns false after showing a message, and on a range failure it also resets the H
            // text to the default.
            double H_latest_mm;
            bool fReturn = true;        // Assume all Valid

            // Non-numeric H text is reported here, before any range check runs.
            try
            {
                H_latest_mm = Convert.ToDouble(sEntered_H);
            }
            catch (FormatException)
            {
                MessageBox.Show("Value entered for H is not a valid number.", "Notification");
                return false;
            }

            // Above the maximum is tested first, so a value outside both limits is reported as too
            // large.
            if (H_latest_mm > SystemConfig.Instance.DistanceCalTarget_Max_H_mm)
            {
                // The limits are shown rounded to whole numbers; Convert.ToInt16 rounds halves to
                // even, so 12.5 appears as 12.
                Int16 minH = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_Min_H_mm);
                Int16 maxH = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_Max_H_mm);
                MessageBox.Show("Value entered for H is too large.\r\nIt needs to be between:  " + minH.ToString()
                + "  and  " + maxH.ToString(), "Notification");

                Int16 defH = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_DefaultParam_H_mm);
                // Goes through the HValueText setter, so the rounded default also becomes the
                // configured H; for example, a default of 75.6 is stored as 76.
                HValueText = defH.ToString();

                fReturn = false;
            }
            else if (H_latest_mm < SystemConfig.Instance.DistanceCalTarget_Min_H_mm)
            {
                Int16 minH = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_Min_H_mm);
                Int16 maxH = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_Max_H_mm);
                MessageBox.Show("Value entered for H is too small.\r\nIt needs to be between:  " + minH.ToString()
                + "  and  " + maxH.ToString(), "Notification");

                Int16 defH = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_DefaultParam_H_mm);
                HValueText = defH.ToString();

                fReturn = false;
            }

            return fReturn;
        }

        private bool Valid_Z_Entered(string sEntered_Z)
        {
            double Z_latest_mm, min_Z_mm, max_Z_mm;
            bool fReturn = true;        // Assume all Valid

            try
            {
                // Same parse rule as H: non-numeric text shows a message and stops before any
                // range is looked up.
                Z_latest_mm = Convert.ToDouble(sEntered_Z);
            }
            catch (FormatException)
            {
                MessageBox.Show("Value entered for Z is not a valid number.", "Notification");
                return false;
            }

            // For DS900 sensors the valid Z range depends on the configured H;
            // RunContinueCommandExecuted stores the checked H just before this runs, so the range
            // follows the entered H.
            if (SensorHandler.GetSensorFamily(SystemConfig.Instance.CognexSensor) == SensorFamily.DS900)
            {
                SensorHandler.GetZRange(SystemConfig.Instance.CognexSensor, SystemConfig.Instance.DistanceCalTarget_Param_H_mm, out min_Z_mm, out max_Z_mm);
            }
            else
            {
                // Other sensor families use the fixed limits written by
                // PopulateDistanceCalibrationTargetParameters.
                min_Z_mm = SystemConfig.Instance.DistanceCalTarget_Min_Z_mm;
                max_Z_mm = SystemConfig.Instance.DistanceCalTarget_Max_Z_mm;
            }

            if (Z_latest_mm > max_Z_mm)
            {
                Int16 minZ = Convert.ToInt16(min_Z_mm);
                Int16 maxZ = Convert.ToInt16(max_Z_mm);
                MessageBox.Show("Value entered for Z is too large.\r\nIt needs to be between:  " + minZ.ToString()
                + "  and  " + maxZ.ToString(), "Notification");

                Int16 defZ = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_DefaultParam_Z_mm);
                // Resets through the ZValueText setter, which also writes the rounded default into
                // the configured Z.
                ZValueText = defZ.ToString();

                fReturn = false;
            }
            else if (Z_latest_mm < min_Z_mm)
            {
                Int16 minZ = Convert.ToInt16(min_Z_mm);
                Int16 maxZ = Convert.ToInt16(max_Z_mm);
                MessageBox.Show("Value entered for Z is too small.\r\nIt needs to be between:  " + minZ.ToString()
                + "  and  " + maxZ.ToString(), "Notification");

                Int16 defZ = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_DefaultParam_Z_mm);
                ZValueText = defZ.ToString();

                fReturn = false;
            }

            return fReturn;
        }

        private bool ValidEntryForSeconds(string sSeconds )
        {
            double dbSeconds;
            if (!double.TryParse(sSeconds, out dbSeconds))
            {
                return false;
            }

            // The range is open at zero and closed at the timeout; with a timeout of 60, "0"
            // fails, "60" passes and "60.5" fails.
            if ((dbSeconds > 0.0) && (dbSeconds <= SystemConfig.Instance.DetectParametersTimeout ))
            {
                return true;
            }

            return false;
        }

        public string SecondsValueText
        {
            get
            {
                return _secondsValueText;
            }
            set
            {
                if (!ValidEntryForSeconds(value))
                {
                    string message = "Seconds must be between 1.0 and " + SystemConfig.Instance.DetectParametersTimeout.ToString() ;

                    double dbValue = 0;
                    try
                    {
                        // Non-numeric text leaves dbValue at 0, which sends it to the reset branch
                        // below.
                        dbValue = Convert.ToDouble(value);
                    }
                    catch
                    {
                    }

                    // With a timeout of 60, entering "75" sets the text and the scan duration to
                    // 60; zero, negative or non-numeric input instead clears the text and sets the
                    // duration to 0.
                    if (dbValue > SystemConfig.Instance.DetectParametersTimeout)
                    {
                        message += ". Clamping the value to " + SystemConfig.Instance.DetectParametersTimeout;
                        _secondsValueText = SystemConfig.Instance.DetectParametersTimeout.ToString();
                        SystemConfig.Instance.ScanDurationInSeconds = SystemConfig.Instance.DetectParametersTimeout;
                    }
                    else
                    {
                        message += ". Value is reset.";
                        _secondsValueText = string.Empty;
                        SystemConfig.Instance.ScanDurationInSeconds = (double)0.0;
                    }
                    MessageBox.Show(message, "Warning");

                    // The backing field was changed directly, so this tells the view to replace
                    // what the user typed with the clamped or cleared text.
                    RaisePropertyChangedEvent("SecondsValueText");
                    return;
                }

                _secondsValueText = value;
                // This parse cannot fail because ValidEntryForSeconds has already accepted the
                // same text.
                double dbSeconds = Convert.ToDouble(_secondsValueText);
                SystemConfig.Instance.ScanDurationInSeconds = dbSeconds;
                RaisePropertyChangedEvent("SecondsValueText");
            }
        }

        public bool IsFindAutomaticallyChecked
        {
            get
            {
                return _isFindAutomaticallyChecked;
            }
            set
            {
                _isFindAutomaticallyChecked = value;

                // The Options for Encoders and the Graphics are only needed for the DS-906-xxx sensors.
                if (value == true || !DoesNotUse_DS_925_Sensors)
                {
                    WorkSectionGraphicsVisible = Visibility.Hidden;
                }
                else
                {
                    WorkSectionGraphicsVisible = Visibility.Visible;
                }
                RaisePropertyChangedEvent("IsFindAutomaticallyChecked");
            }
        }

        public string CalibrationTimePrompt
        {
            get
            {
                // On a multi-axis robot the sensor moves past the target; for the other motion
                // types the target moves past the sensor.
                if (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.MultiAxisRobot)
                    return "seconds for the sensor to pass by my calibration target.";
                return "seconds for my calibration target to pass by the sensor.";
            }
        }
        public string CalibrationDistancePrompt
        {
            get
            {
                if (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.MultiAxisRobot)
                    return "The distance travelled by the sensor during the scan is about";

                // Conveyor belts get no distance prompt, matching ShowDistanceTravelledVisibility,
                // which collapses the distance entry for them.
                if (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.ConveyorBelt)
                    return string.Empty;

                return "The distance travelled by the calibration target during the scan is about";
            }
        }
        public Visibility ShowDistanceTravelledVisibility
        {
            get
            {
                if (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.ConveyorBelt)
                    return Visibility.Collapsed;

                return Visibility.Visible;              // This is only for LinearStage or MultiAxisRobot.
            }
        }


        //------------------------------------------------------------------------
        private DelegateCommand _runContinueCommand;
        public ICommand RunContinueCommand
        {
            get
            {
                // Created on first read and reused after that, so the view always binds to the
                // same command instance.
                if (_runContinueCommand == null)
                {
                    _runContinueCommand = new DelegateCommand(RunContinueCommandExecuted, RunContinueCommandCanExecute);
                }
                return _runContinueCommand;
            }
        }
        public bool RunContinueCommandCanExecute()
        {
            // While the distance entry is visible, Continue needs whole-number distance text
            // greater than zero.
            if (ShowDistanceTravelledVisibility == Visibility.Visible && !ValidIntegerEntered(DistanceValueText))
            {
                return false;
            }

            // While the time box is shown, the seconds text must also be a whole number greater
            // than zero.
            if (ShowTimeTextBox && !ValidIntegerEntered(SecondsValueText))
            {
                return false;
            }

            // Linear stages and robots skip the duration check; for other motion types the
            // configured scan duration must be positive.
            if (IsLinearStage)
            {
                return true;
            }
            else if (SystemConfig.Instance.ScanDurationInSeconds <= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        private bool ValidIntegerEntered(string value)
        {
            // For example "10" passes, while "0", "-3", "abc" and blank text fail.
            if (string.IsNullOrWhiteSpace(value)) return false;

            int temp;
            if (!int.TryParse(value, out temp)) return false;

            return temp > 0;
        }

        public void RunContinueCommandExecuted()
        {
            // Test the H value & Z value to make certain they are valid
            if (!Valid_H_Entered(HValueText))
            {
                // Validation has already shown its message, so the step just stays on this page.
                return;
            }
            // The H text is stored before Z is checked because the DS900 Z range is looked up from
            // the configured H.
            SystemConfig.Instance.DistanceCalTarget_Param_H_mm = Convert.ToDouble(HValueText);

            if (! Valid_Z_Entered(ZValueText))
            {
                return;
            }
            SystemConfig.Instance.DistanceCalTarget_Param_Z_mm = Convert.ToDouble(ZValueText);

            // CheckHAndVValues returns true when the pair is invalid, so true means stop here.
            if ( CheckHAndVValues(SystemConfig.Instance.DistanceCalTarget_Param_H_mm, SystemConfig.Instance.DistanceCalTarget_Param_Z_mm) )
            {
                return;
            }

            // Coarse heights are pushed only when entered distance calibration values are in use
            // and the sensor is not a DS900.
            bool process = SystemConfig.Instance.UseEnteredDistanceCalibrationValues;
            if  ( SystemConfig.Instance.IsDS900Sensor)
            {
                process = false;
            }
            if (process && !ProcessDistanceCalibrationTargetParameters())
            {
                return;
            }

            // The next step is chosen by its view model name.
            _mainViewControlViewModel.MyContentString("SetupAcquisitionDetectionViewModel");
        }

        private bool CheckHAndVValues(double hParam, double zParam)
        {
            // H equal to Z is rejected as well; for example H 75 with Z 50 gives 25, which fails,
            // while H 30 with Z 50 gives -20, which passes.
            if ((hParam - zParam) >= 0)
            {
                CognexMessageBox cmb = new CognexMessageBox("The Z parameter must be greater than the H parameter.",
                    "Invalid data entered");
                cmb.ShowDialog();
                return true;
            }
            return false;
        }
        //------------------------------------------------------------------------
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
            // Going back is always allowed.
            return true;
        }
        public void RunGoBackCommandExecuted()
        {
            // The flags are cleared before navigating so that earlier scan results are not treated
            // as complete once the user goes back.
            ResetScan();
            _mainViewControlViewModel.MyContentString("SetupMotionViewModel");
        }

        private void ResetScan()
        {
            // If User resets to go back to segment with scan process, then set the scan process is not completed..
            SystemConfig.Instance.EncoderScanCompletedSuccessfully = false;
            // All four scan-completed flags are cleared together, whichever scan type ran.
            SystemConfig.Instance.HorizontalScanCompletedSuccessfully = false;
            SystemConfig.Instance.VerticalScanCompletedSuccessfully = false;
            SystemConfig.Instance.SimulationScanCompletedSuccessfully = false;
        }
        //---------------------------------------------------------------------------
        public bool ProcessDistanceCalibrationTargetParameters()
        {
            // The base height comes from the configured Z clearance, and the top height is that
            // base plus H; for example, base 20 with H 30 gives a top of 50 mm.
            double distanceBase_mm = SensorHandler.CalculateZDetectionHeightFromClearance(SystemConfig.Instance.CognexSensor,
                SystemConfig.Instance.DistanceCalTarget_Param_Z_mm);
            double distanceTop_mm = distanceBase_mm + SystemConfig.Instance.DistanceCalTarget_Param_H_mm;

            List<double> distanceListBase_mm = new List<double>();
            List<double> distanceListTop_mm = new List<double>();
            // Clear the sensor list, then copy in the current list of sensors to avoid adding multiple entries.
            FieldCalibrationApi.Instance.SetupSensorList = ApplicationSensorList.Instance.SensorList;
            FieldCalibrationApi.Instance.SetupSubjects = SystemConfig.Instance.List_ICogAcqFifos;

            // Each acquisition subject gets the same base and top height, so with no subjects both
            // lists stay empty.
            for (int i = 0; i < FieldCalibrationApi.Instance.SetupSubjects.Count; i++)
            {
                distanceListBase_mm.Add(distanceBase_mm);
                distanceListTop_mm.Add(distanceTop_mm);
            }
            try
            {
                // Only these three API assignments are guarded; any exception is shown in a
                // dialog, and returning false keeps RunContinueCommandExecuted from navigating.
                FieldCalibrationApi.Instance.SetupCoarseBotHeight = distanceListBase_mm;
                FieldCalibrationApi.Instance.SetupCoarseTopHeight = distanceListTop_mm;
                FieldCalibrationApi.Instance.SetupCoarseHeightAvailable = true;
            }
            catch (Exception ex)
            {
                CognexMessageBox cmb = new CognexMessageBox(ex.ToString(),
                    "Processing Parameters Error");
                cmb.ShowDialog();
                return false;
            }
            return true;
        }
        //---------------------------------------------------------------------------

    }
}
