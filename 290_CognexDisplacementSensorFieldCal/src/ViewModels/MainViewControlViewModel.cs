/*
 * Acts as the navigation hub of the main window: one view model instance per screen is built up
 * front, and the bound content is swapped to whichever of them a screen name selects. Every screen
 * view model gets this object in its constructor, so screens move on by calling MyContentString
 * with a target name. Before each swap, the branch for that name pushes current values from the
 * SystemConfig, FieldCalibrationApi and ApplicationPreferences singletons into the target view
 * model. Most branches also move the SystemStateMachine state or change which menu buttons are
 * enabled. The MyContent property then raises a change notification so the view shows the new
 * screen.
 */
using Cognex.DisplacementSensorFieldCalibrator.Models;
using System;
using System.Windows;
using static Cognex.DisplacementSensorFieldCalibrator.Models.SystemConfig;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    /// <summary>
    /// Owns the screen view models and the single piece of displayed content. All screen state
    /// outside that content lives in the shared singletons or in the screen view models themselves.
    /// </summary>
    public class MainViewControlViewModel : ViewModelBase
    {
        #region Private Members

        /// <summary>
        /// Each field below holds the one instance of a screen for the life of this object.
        /// Returning to a screen reuses the same instance, so any text or visibility set on an
        /// earlier visit stays until a branch in MyContentString overwrites it.
        /// </summary>
        private FirstScreenSingleScreenControlViewModel _firstScreenSingleScreenControlViewModel;

        private SetupMotionInitialViewModel _setupMotionInitialViewModel;
        private SetupSensorsControlViewModel _SetupSensorsControlViewModel;
        private SetupMotionViewModel _setupMotionViewModel;
        private SetupDistancePerCycleWorkingSectionViewModel _setupDistancePerCycleWorkingSectionViewModel;
        private SetupAcquisitionDetectionViewModel _setupAcquisitionDetectionViewModel;

        private CalibrateOneControlViewModel _calibrateOneControlViewModel;
        private CalibrateSingleDsOneControlViewModel _calibrateSingleDsOneControlViewModel;
        private CalibrateSingleDsThreeControlViewModel _calibrateSingleDsThreeControlViewModel;
        private CalibrateSingleDsFourControlViewModel _calibrateSingleDsFourControlViewModel;

        private CalibrateMultiDsOneControlViewModel _calibrateMultiDsOneControlViewModel;
        private CalibrateMultiDsFourControlViewModel _calibrateMultiDsFourControlViewModel;

        private CalibrateConveyorSingleDsOneControlViewModel _calibrateConveyorSingleDsOneControlViewModel;
        private CalibrateConveyorSingleDsThreeControlViewModel _calibrateConveyorSingleDsThreeControlViewModel;
        private CalibrateConveyorSingleDsFourControlViewModel _calibrateConveyorSingleDsFourControlViewModel;

        private CalibrateConveyorMultiDsOneControlViewModel _calibrateConveyorMultiDsOneControlViewModel;
        private CalibrateConveyorMultiDsThreeControlViewModel _calibrateConveyorMultiDsThreeControlViewModel;
        private CalibrateConveyorMultiDsFourControlViewModel _calibrateConveyorMultiDsFourControlViewModel;

        private CalibrateCalculatedResultsOneControlViewModel _calibrateCalculatedResultsControlOneViewModel;
        private CalibrateCalculatedResultsTwoControlViewModel _calibrateCalculatedResultsControlTwoViewModel;

        private ValidateOneControlViewModel _validateOneControlViewModel;
        private ValidateMultiDsOneControlViewModel _validateMultiDsOneControlViewModel;
        private ValidateCalculatedResultsOneControlViewModel _validateCalculatedResultsControlOneViewModel;
        private ValidateConveyorMultiDsOneControlViewModel _validateConveyorMultiDsOneControlViewModel;

        private CalibrateCalculatedResultsThreeStageOnlyControlViewModel _calibrateCalculatedResultsThreeStageOnlyControlViewModel;

        /// <summary>
        /// Backing store for MyContent. It holds whichever screen view model was assigned last and
        /// starts as null until the constructor navigates.
        /// </summary>
        private object m_content;

        #endregion

        #region Public Members

        /// <summary>
        /// Every screen instance is created here, before the first navigation, so any later
        /// MyContentString call can assign a field that is already set. The first screen to show
        /// comes from SystemConfig.Instance.FirstScreenControlContent rather than being fixed here.
        /// </summary>
        public MainViewControlViewModel()
        {
            //go_back will cause null content error "The content being presented may not be null" in presentation framework if the viewmodel has not been instantiated
            _firstScreenSingleScreenControlViewModel = new FirstScreenSingleScreenControlViewModel(this);
            // The constructors run in this order and each one receives this object, so a screen
            // can navigate back through MyContentString later on.
            _setupMotionInitialViewModel = new SetupMotionInitialViewModel(this);
            _SetupSensorsControlViewModel = new SetupSensorsControlViewModel(this);
            _setupMotionViewModel = new SetupMotionViewModel(this);
            _setupDistancePerCycleWorkingSectionViewModel = new SetupDistancePerCycleWorkingSectionViewModel(this);
            _setupAcquisitionDetectionViewModel = new SetupAcquisitionDetectionViewModel(this);
            _calibrateOneControlViewModel = new CalibrateOneControlViewModel(this);
            _calibrateSingleDsOneControlViewModel = new CalibrateSingleDsOneControlViewModel(this);
            _calibrateSingleDsThreeControlViewModel = new CalibrateSingleDsThreeControlViewModel(this);
            _calibrateSingleDsFourControlViewModel = new CalibrateSingleDsFourControlViewModel(this);
            _calibrateMultiDsOneControlViewModel = new CalibrateMultiDsOneControlViewModel(this);
            _calibrateMultiDsFourControlViewModel = new CalibrateMultiDsFourControlViewModel(this);
            _calibrateConveyorSingleDsOneControlViewModel = new CalibrateConveyorSingleDsOneControlViewModel(this);
            _calibrateConveyorSingleDsThreeControlViewModel = new CalibrateConveyorSingleDsThreeControlViewModel(this);
            _calibrateConveyorSingleDsFourControlViewModel = new CalibrateConveyorSingleDsFourControlViewModel(this);
            _calibrateConveyorMultiDsOneControlViewModel = new CalibrateConveyorMultiDsOneControlViewModel(this);
            _calibrateConveyorMultiDsThreeControlViewModel = new CalibrateConveyorMultiDsThreeControlViewModel(this);
            _calibrateConveyorMultiDsFourControlViewModel = new CalibrateConveyorMultiDsFourControlViewModel(this);
            _calibrateCalculatedResultsControlOneViewModel = new CalibrateCalculatedResultsOneControlViewModel(this);
            _calibrateCalculatedResultsControlTwoViewModel = new CalibrateCalculatedResultsTwoControlViewModel(this);
            _validateOneControlViewModel = new ValidateOneControlViewModel(this);
            _validateMultiDsOneControlViewModel = new ValidateMultiDsOneControlViewModel(this);
            _validateCalculatedResultsControlOneViewModel = new ValidateCalculatedResultsOneControlViewModel(this);
            _calibrateCalculatedResultsThreeStageOnlyControlViewModel = new CalibrateCalculatedResultsThreeStageOnlyControlViewModel(this);
            _validateConveyorMultiDsOneControlViewModel = new ValidateConveyorMultiDsOneControlViewModel(this);

            //Go to first content
            MyContentString(SystemConfig.Instance.FirstScreenControlContent);
        }

        /// <summary>
        /// Picks the screen by comparing the argument to exact, case-sensitive literal screen
        /// names, checked in order, and stops at the first match. A null, empty or unknown name
        /// matches no branch, so MyContent and all state stay as they were and no error is raised.
        /// Each literal is the type name of its target view model, so renaming a class without
        /// changing its literal here makes navigation to it do nothing.
        /// </summary>
        public void MyContentString(string myContentString)
        {
            if (myContentString == "FirstScreenSingleScreenControlViewModel")
            {
                // On the first screen only setup is reachable from the menu. Several later
                // branches widen this to All.
                SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.SetupOnly;

                // The two flags are always set as opposites, so the first screen can bind one
                // element to "found" and another to "not found".
                if (ApplicationPreferences.Instance.HasSetupFile())
                {
                    _firstScreenSingleScreenControlViewModel.PrefsFileFound = true;
                    _firstScreenSingleScreenControlViewModel.PrefsFileNotFound = false;
                }
                else
                {
                    _firstScreenSingleScreenControlViewModel.PrefsFileFound = false;
                    _firstScreenSingleScreenControlViewModel.PrefsFileNotFound = true;
                }

                MyContent = _firstScreenSingleScreenControlViewModel;
            }
            else if (myContentString == "SetupMotionInitialViewModel")
            {
                // Needs no preparation, so it only swaps the content.
                MyContent = _setupMotionInitialViewModel;
            }

            else if (myContentString == "SetupSensorsControlViewModel")
            {
                // The frame grabber list is refreshed on every visit to the sensors screen, not
                // just the first.
                _SetupSensorsControlViewModel.GetFrameGrabbersOnTheNetwork();
                // The sensor selection dialog is set to open by itself only while the screen
                // reports it has not yet been shown. After that, coming back here does not open it
                // again.
                if (_SetupSensorsControlViewModel.SelectSensorsDialogAlreadyDisplayed == false)
                {
                    _SetupSensorsControlViewModel.AutoShowSelectSensorDialog = true;
                }
                MyContent = _SetupSensorsControlViewModel;
            }

            else if (myContentString == "SetupMotionViewModel")
            {
                MyContent = _setupMotionViewModel;
            }

            else if (myContentString == "SetupDistancePerCycleWorkingSectionViewModel")
            {
                // The sensor type flag is refreshed on each visit as the negation of the
                // statically imported member, before the scan options are laid out from it.
                SystemConfig.Instance.IsDS900Sensor = !DoesNotUse_DS_925_Sensors;
                _setupDistancePerCycleWorkingSectionViewModel.SetupVisibilityScanOption();

                // The target parameters are filled only while the H text is empty, which in
                // practice means the first visit. After that, both texts are rewritten from
                // SystemConfig on every visit.
                if (string.IsNullOrEmpty(_setupDistancePerCycleWorkingSectionViewModel.HValueText))
                {
                    _setupDistancePerCycleWorkingSectionViewModel.PopulateDistanceCalibrationTargetParameters();
                }
                // Convert.ToInt16 turns each parameter into a whole number for display and throws
                // OverflowException for a value outside the Int16 range.
                int intHValue = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_Param_H_mm);
                int intZValue = Convert.ToInt16(SystemConfig.Instance.DistanceCalTarget_Param_Z_mm);
                _setupDistancePerCycleWorkingSectionViewModel.HValueText = intHValue.ToString();
                _setupDistancePerCycleWorkingSectionViewModel.ZValueText = intZValue.ToString();

                MyContent = _setupDistancePerCycleWorkingSectionViewModel;
            }
            else if (myContentString == "SetupAcquisitionDetectionViewModel")
            {
                _setupAcquisitionDetectionViewModel.UpdateStrings();
                _setupAcquisitionDetectionViewModel.SetEncoderScanDisplay();
                MyContent = _setupAcquisitionDetectionViewModel;
            }
            else if (myContentString == "CalibrateOneControlViewModel")
            {
                // Starting calibration hands the current sensor list and acquisition list to the
                // calibration API and applies stored preferences before any scan is collected.
                FieldCalibrationApi.Instance.SetupSensorList = ApplicationSensorList.Instance.SensorList;
                FieldCalibrationApi.Instance.SetupSubjects = SystemConfig.Instance.List_ICogAcqFifos;
                Utility.ApplyPreferenceValues();

                //remove all cal scans, and update the listboxes
                for (int iLoop = FieldCalibrationApi.Instance.CalibrationRangeScans.Count - 1; iLoop >= 0; iLoop--)
                {
                    // The loop runs from the last index down to 0. If each discard removes its
                    // entry, the indexes not yet visited do not shift. With three scans the calls
                    // go to 2, then 1, then 0.
                    FieldCalibrationApi.Instance.DiscardCalibrationScan(iLoop, false, 0);
                }
                // Both scan counters go back to zero together with the discarded scans, so later
                // screens that test NumberVerticalScans or NumberHorizontalScans see a fresh
                // calibration. The image viewer lists and display are then refreshed to match.
                SystemConfig.Instance.NumberVerticalScans = 0;
                SystemConfig.Instance.NumberHorizontalScans = 0;
                SystemImageViewer.Instance.ImageViewerDialog_ViewModel.UpdateImageViewerListBoxes();
                SystemImageViewer.Instance.ImageViewerDialog_ViewModel.UpdateImageViewerDisplay();

                // This screen sets its state through its own SetSystemState rather than writing
                // SystemStateMachine directly, as most other branches do.
                _calibrateOneControlViewModel.SetSystemState(SystemStateMachine.eState.State_33);
                // The enum value is cast to int so it can serve as a selection index. This only
                // lines up if the enum values match the order of the selectable items.
                _calibrateOneControlViewModel.SelectedIndexCalibrationAccuracyLevel = (int)SystemConfig.Instance.CalibrationAccuracyLevel;

                // The required total depends on the accuracy level and on how many acquisition
                // entries are in List_ICogAcqFifos. With a total of 12, for example, the text
                // reads "A total of 12 scans will be required."
                int iTotalScans = Utility.GetTotalScansRequired(SystemConfig.Instance.CalibrationAccuracyLevel, SystemConfig.Instance.List_ICogAcqFifos.Count);
                _calibrateOneControlViewModel.TextBoxNumberScansRequiredText = "A total of " + iTotalScans.ToString() + " scans will be required.";

                MyContent = _calibrateOneControlViewModel;
            }

            else if (myContentString == "CalibrateSingleDsOneControlViewModel")
            {
                SystemStateMachine.Instance.CurrentState = SystemStateMachine.eState.State_41;
                // Once at least one vertical scan exists, the "ready to start" element is hidden.
                // Nothing in this branch shows it again, so it stays hidden on later visits until
                // something else resets it.
                if (SystemConfig.Instance.NumberVerticalScans > 0)
                {
                    _calibrateSingleDsOneControlViewModel.ReadyToStartNewCalibrationVisibility = Visibility.Hidden;
                }
                MyContent = _calibrateSingleDsOneControlViewModel;
            }
            else if (myContentString == "CalibrateSingleDsThreeControlViewModel")
            {
                SystemStateMachine.Instance.CurrentState = SystemStateMachine.eState.State_43;
                // The last error recorded in SystemConfig is copied in on each visit, so the
                // screen shows the latest failure.
                _calibrateSingleDsThreeControlViewModel.ErrorMessage = SystemConfig.Instance.LastErrorMessage;
                MyContent = _calibrateSingleDsThreeControlViewModel;
            }
            else if (myContentString == "CalibrateSingleDsFourControlViewModel")
            {
                SystemStateMachine.Instance.CurrentState = SystemStateMachine.eState.State_44;

                // With no vertical scans yet, the progress text is cleared.
                // ShowNumberOfScansVisibility is left as it was in this case.
                if (SystemConfig.Instance.NumberVerticalScans == 0)
                {
                    _calibrateSingleDsFourControlViewModel.TextBoxNumScansCompletedText = string.Empty;
                }
                else
                {
                    // The count is compared with the required number to choose the next step. With
                    // 3 required and 2 collected, the text is "Collect another vertical scan", the
                    // repeat button is hidden, and the progress reads "2 of 3 required vertical
                    // scans collected". At 3 or more collected, the next step is horizontal scans
                    // and extra vertical scans are offered through the repeat button.
                    if (SystemConfig.Instance.NumberVerticalScans >= SystemConfig.Instance.RequiredNumberVerticalScans)
                    {
                        _calibrateSingleDsFourControlViewModel.TextBoxAboveContinueButtonText = "Start collecting horizontal scans";
                        _calibrateSingleDsFourControlViewModel.TextBoxAboveRepeatButtonText = "Add extra vertical scans (optional)";
                        _calibrateSingleDsFourControlViewModel.RepeatButtonVisibility = Visibility.Visible;
                    }
                    else
                    {
                        _calibrateSingleDsFourControlViewModel.TextBoxAboveContinueButtonText = "Collect another vertical scan";
                        _calibrateSingleDsFourControlViewModel.TextBoxAboveRepeatButtonText = string.Empty;
                        _calibrateSingleDsFourControlViewModel.RepeatButtonVisibility = Visibility.Hidden;
                    }

                    string strRequiredNumberVertical = SystemConfig.Instance.RequiredNumberVerticalScans.ToString();
                    _calibrateSingleDsFourControlViewModel.ShowNumberOfScansVisibility = Visibility.Visible;
                    _calibrateSingleDsFourControlViewModel.TextBoxNumScansCompletedText = SystemConfig.Instance.NumberVerticalScans.ToString() + " of " + strRequiredNumberVertical + " required vertical scans collected";
                }
                MyContent = _calibrateSingleDsFourControlViewModel;
            }




            else if (myContentString == "CalibrateMultiDsOneControlViewModel")
            {
                // The multi-sensor start screen only sets its state and swaps in. It reads no scan
                // counts.
                SystemStateMachine.Instance.CurrentState = SystemStateMachine.eState.State_51;
                MyContent = _calibrateMultiDsOneControlViewModel;
            }
            else if (myContentString == "CalibrateMultiDsFourControlViewModel")
            {
                // This horizontal scan screen uses the same state value as the vertical scan
                // progress screens.
                SystemStateMachine.Instance.CurrentState = SystemStateMachine.eState.State_44;

                if (SystemConfig.Instance.NumberHorizontalScans == 0)
                {
                    _calibrateMultiDsFourControlViewModel.TextBoxNumScansCompletedText = string.Empty;
                }
                else
                {
                    // Reaching the required horizontal count turns Continue into "Calibrate" and
                    // offers extra scans as optional. For example, 4 of 4 gives "Calibrate", while
                    // 3 of 4 gives "Continue" with "Collect another horizontal scan" and a hidden
                    // repeat button.
                    if (SystemConfig.Instance.NumberHorizontalScans >= SystemConfig.Instance.RequiredNumberHorizontalScans)
                    {
                        _calibrateMultiDsFourControlViewModel.ContinueButtonText = "Calibrate";
                        _calibrateMultiDsFourControlViewModel.TextBoxAboveContinueButtonText = "Finalize the calibration";
                        _calibrateMultiDsFourControlViewModel.TextBoxAboveRepeatButtonText = "Add extra horizontal scans (optional)";
                        _calibrateMultiDsFourControlViewModel.RepeatButtonVisibility = Visibility.Visible;
                    }
                    else
                    {
                        _calibrateMultiDsFourControlViewModel.ContinueButtonText = "Continue";
                        _calibrateMultiDsFourControlViewModel.TextBoxAboveContinueButtonText = "Collect another horizontal scan";
                        _calibrateMultiDsFourControlViewModel.TextBoxAboveRepeatButtonText = string.Empty;
                        _calibrateMultiDsFourControlViewModel.RepeatButtonVisibility = Visibility.Hidden;
                    }

                    string strRequiredNumberHorizontal = SystemConfig.Instance.RequiredNumberHorizontalScans.ToString();
                    _calibrateMultiDsFourControlViewModel.ShowNumberOfScansVisibility = Visibility.Visible;
                    _calibrateMultiDsFourControlViewModel.TextBoxNumScansCompletedText = SystemConfig.Instance.NumberHorizontalScans.ToString() + " of " + strRequiredNumberHorizontal + " required Horizontal scans collected";
                }
                MyContent = _calibrateMultiDsFourControlViewModel;
            }




            else if (myContentString == "CalibrateConveyorSingleDsOneControlViewModel")
            {
                // The conveyor vertical scan screens use the same state values and the same scan
                // count rules as the non-conveyor single-sensor screens, but each has its own view
                // model instance.
                SystemStateMachine.Instance.CurrentState = SystemStateMachine.eState.State_41;
                if (SystemConfig.Instance.NumberVerticalScans > 0)
                {
                    _calibrateConveyorSingleDsOneControlViewModel.ReadyToStartNewCalibrationVisibility = Visibility.Hidden;
                }
                MyContent = _calibrateConveyorSingleDsOneControlViewModel;
            }
            else if (myContentString == "CalibrateConveyorSingleDsThreeControlViewModel")
            {
                SystemStateMachine.Instance.CurrentState = SystemStateMachine.eState.State_43;
                // The error message is written to _calibrateSingleDsThreeControlViewModel, while
                // the screen shown is the conveyor instance.
                _calibrateSingleDsThreeControlViewModel.ErrorMessage = SystemConfig.Instance.LastErrorMessage;
                MyContent = _calibrateConveyorSingleDsThreeControlViewModel;
            }
            else if (myContentString == "CalibrateConveyorSingleDsFourControlViewModel")
            {
                SystemStateMachine.Instance.CurrentState = SystemStateMachine.eState.State_44;

                if (SystemConfig.Instance.NumberVerticalScans == 0)
                {
                    _calibrateConveyorSingleDsFourControlViewModel.TextBoxNumScansCompletedText = string.Empty;
                }
                else
                {
                    // The rule matches the non-conveyor screen: reaching
                    // RequiredNumberVerticalScans moves the prompt on to horizontal scans and
                    // shows the optional repeat button, while fewer keeps asking for another
                    // vertical scan.
                    if (SystemConfig.Instance.NumberVerticalScans >= SystemConfig.Instance.RequiredNumberVerticalScans)
                    {
                        _calibrateConveyorSingleDsFourControlViewModel.TextBoxAboveContinueButtonText = "Start collecting horizontal scans";
                        _calibrateConveyorSingleDsFourControlViewModel.TextBoxAboveRepeatButtonText = "Add extra vertical scans (optional)";
                        _calibrateConveyorSingleDsFourControlViewModel.RepeatButtonVisibility = Visibility.Visible;
                    }
                    else
                    {
                        _calibrateConveyorSingleDsFourControlViewModel.TextBoxAboveContinueButtonText = "Collect another vertical scan";
                        _calibrateConveyorSingleDsFourControlViewModel.TextBoxAboveRepeatButtonText = string.Empty;
                        _calibrateConveyorSingleDsFourControlViewModel.RepeatButtonVisibility = Visibility.Hidden;
                    }

                    string strRequiredNumberVertical = SystemConfig.Instance.RequiredNumberVerticalScans.ToString();
                    _calibrateConveyorSingleDsFourControlViewModel.ShowNumberOfScansVisibility = Visibility.Visible;
                    _calibrateConveyorSingleDsFourControlViewModel.TextBoxNumScansCompletedText = SystemConfig.Instance.NumberVerticalScans.ToString() + " of " + strRequiredNumberVertical + " required vertical scans collected";
                }
                MyContent = _calibrateConveyorSingleDsFourControlViewModel;
            }




            else if (myContentString == "CalibrateConveyorMultiDsOneControlViewModel")
            {
                // As with the non-conveyor multi-sensor start, only the state and the content
                // change.
                SystemStateMachine.Instance.CurrentState = SystemStateMachine.eState.State_51;
                MyContent = _calibrateConveyorMultiDsOneControlViewModel;
            }
            else if (myContentString == "CalibrateConveyorMultiDsFourControlViewModel")
            {
                SystemStateMachine.Instance.CurrentState = SystemStateMachine.eState.State_44;

                if (SystemConfig.Instance.NumberHorizontalScans == 0)
                {
                    _calibrateConveyorMultiDsFourControlViewModel.TextBoxNumScansCompletedText = string.Empty;
                }
                else
                {
                    // The rule matches the non-conveyor horizontal screen. With 2 of 4 collected,
                    // the button reads "Continue" and the progress reads "2 of 4 required
                    // Horizontal scans collected".
                    if (SystemConfig.Instance.NumberHorizontalScans >= SystemConfig.Instance.RequiredNumberHorizontalScans)
                    {
                        _calibrateConveyorMultiDsFourControlViewModel.ContinueButtonText = "Calibrate";
                        _calibrateConveyorMultiDsFourControlViewModel.TextBoxAboveContinueButtonText = "Finalize the calibration";
                        _calibrateConveyorMultiDsFourControlViewModel.TextBoxAboveRepeatButtonText = "Add extra horizontal scans (optional)";
                        _calibrateConveyorMultiDsFourControlViewModel.RepeatButtonVisibility = Visibility.Visible;
                    }
                    else
                    {
                        _calibrateConveyorMultiDsFourControlViewModel.ContinueButtonText = "Continue";
                        _calibrateConveyorMultiDsFourControlViewModel.TextBoxAboveContinueButtonText = "Collect another horizontal scan";
                        _calibrateConveyorMultiDsFourControlViewModel.TextBoxAboveRepeatButtonText = string.Empty;
                        _calibrateConveyorMultiDsFourControlViewModel.RepeatButtonVisibility = Visibility.Hidden;
                    }

                    string strRequiredNumberHorizontal = SystemConfig.Instance.RequiredNumberHorizontalScans.ToString();
                    _calibrateConveyorMultiDsFourControlViewModel.ShowNumberOfScansVisibility = Visibility.Visible;
                    _calibrateConveyorMultiDsFourControlViewModel.TextBoxNumScansCompletedText = SystemConfig.Instance.NumberHorizontalScans.ToString() + " of " + strRequiredNumberHorizontal + " required Horizontal scans collected";
                }
                MyContent = _calibrateConveyorMultiDsFourControlViewModel;
            }





            else if (myContentString == "CalibrateCalculatedResultsOneControlViewModel")
            {
                SystemStateMachine.Instance.CurrentState = SystemStateMachine.eState.State_60;

                // ToShortDateString and ToShortTimeString follow the current culture, so the exact
                // format of the date and time depends on the machine's regional settings.
                _calibrateCalculatedResultsControlOneViewModel.TextBoxOneText = "Calibration Date: "
                    + SystemConfig.Instance.LastCalibrationDateTime.ToShortDateString()
                    + " "
                    + SystemConfig.Instance.LastCalibrationDateTime.ToShortTimeString();

                // Both counters are shown together, for example "6 vertical / 4 horizontal".
                _calibrateCalculatedResultsControlOneViewModel.NumberOfScansText = SystemConfig.Instance.NumberVerticalScans.ToString() + " vertical / " + SystemConfig.Instance.NumberHorizontalScans.ToString() + " horizontal";
                MyContent = _calibrateCalculatedResultsControlOneViewModel;
            }



            else if (myContentString == "CalibrateCalculatedResultsTwoControlViewModel")
            {
                SystemStateMachine.Instance.CurrentState = SystemStateMachine.eState.State_61;


                _calibrateCalculatedResultsControlTwoViewModel.FieldCalComment = SystemConfig.Instance.FieldCalComment;
                _calibrateCalculatedResultsControlTwoViewModel.FieldCalFileName = SystemConfig.Instance.FieldCalibrationFilepath;
                _calibrateCalculatedResultsControlTwoViewModel.FieldCalFileDate = Utility.GetFieldCalFileCreationDateTime(SystemConfig.Instance.FieldCalibrationFilepath);
                // The sensor summary joins the count and the model, for example 2 sensors of the
                // current model give "2x" followed by the model text.
                _calibrateCalculatedResultsControlTwoViewModel.FieldCalSensorsInfo = Utility.NumberOfSensors().ToString() +"x"+ SystemConfig.Instance.CurrentSensorModel;
                _calibrateCalculatedResultsControlTwoViewModel.FieldCalAccuracyLevel = Utility.GetAccuracyLevel(SystemConfig.Instance.CurrentCogFieldCalibrateAccuracyMode);
                _calibrateCalculatedResultsControlTwoViewModel.FieldCalFrustums = Utility.GetFrustumInfos();
                _calibrateCalculatedResultsControlTwoViewModel.TextBoxOneText = "Last calibration created on: "
                    + SystemConfig.Instance.LastCalibrationDateTime.ToShortDateString()
                    + " "
                    + SystemConfig.Instance.LastCalibrationDateTime.ToShortTimeString();

                // On the final results screen every menu button is enabled again.
                SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;
                MyContent = _calibrateCalculatedResultsControlTwoViewModel;
            }



            else if (myContentString == "ValidateOneControlViewModel")
            {
                // Three outcomes are possible. With no stored preferences or an empty path, every
                // path element is hidden and both texts are cleared. With a stored path whose file
                // is missing, only the "not found" text shows, holding the path. With a file that
                // exists, the validate prompt and the "found" path show.
                if (ApplicationPreferences.Instance.Persisted_Application_Preferences != null
                    && ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_FilePath != string.Empty)
                {
                    bool bFileExists = Utility.FileExists(ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_FilePath);
                    if (bFileExists == false)
                    {
                        _validateOneControlViewModel.ShowTextBoxClickValidateVisibility = Visibility.Hidden;
                        _validateOneControlViewModel.ShowTextBoxCalFileFoundFilePathVisibility = Visibility.Hidden;
                        _validateOneControlViewModel.ShowTextBoxCalFileNotFoundFilePathVisibility = Visibility.Visible;

                        _validateOneControlViewModel.TextBoxCalFileFoundFilePath_Text = string.Empty;
                        _validateOneControlViewModel.TextBoxCalFileNotFoundFilePath_Text = "Calibration File Not Found: \r\n"
                            + ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_FilePath;
                    }
                    else
                    {
                        _validateOneControlViewModel.ShowTextBoxClickValidateVisibility = Visibility.Visible;
                        _validateOneControlViewModel.ShowTextBoxCalFileFoundFilePathVisibility = Visibility.Visible;
                        _validateOneControlViewModel.ShowTextBoxCalFileNotFoundFilePathVisibility = Visibility.Hidden;

                        _validateOneControlViewModel.TextBoxCalFileFoundFilePath_Text = "Calibration File: \r\n"
                            + ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_FilePath;
                        _validateOneControlViewModel.TextBoxCalFileNotFoundFilePath_Text = string.Empty;
                    }
                }
                else
                {
                    _validateOneControlViewModel.ShowTextBoxClickValidateVisibility = Visibility.Hidden;
                    _validateOneControlViewModel.ShowTextBoxCalFileFoundFilePathVisibility = Visibility.Hidden;
                    _validateOneControlViewModel.ShowTextBoxCalFileNotFoundFilePathVisibility = Visibility.Hidden;

                    _validateOneControlViewModel.TextBoxCalFileFoundFilePath_Text = string.Empty;
                    _validateOneControlViewModel.TextBoxCalFileNotFoundFilePath_Text = string.Empty;
                }


                // The state is set after the visibilities are decided. If the "found" element is
                // still visible afterwards, its text is written again with the current path.
                _validateOneControlViewModel.SetSystemState(SystemStateMachine.eState.State_73);
                if (_validateOneControlViewModel.ShowTextBoxCalFileFoundFilePathVisibility == Visibility.Visible)
                    _validateOneControlViewModel.TextBoxCalFileFoundFilePath_Text = "Calibration File: \r\n"
                                                                                + ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_FilePath;
                // The validation screens enable the full menu, as the final calibration result
                // screen does.
                SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;
                MyContent = _validateOneControlViewModel;
            }






            else if (myContentString == "ValidateMultiDsOneControlViewModel")
            {
                SystemStateMachine.Instance.CurrentState = SystemStateMachine.eState.State_91;
                SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;
                MyContent = _validateMultiDsOneControlViewModel;
            }




            else if (myContentString == "ValidateCalculatedResultsOneControlViewModel")
            {
                // The micro sign is built from its code point and added to each value below as a
                // micrometre suffix.
                char mu = (char)956;
                string str_micro = mu.ToString();

                // Any earlier MeldError text is cleared before the new results are shown.
                _validateCalculatedResultsControlOneViewModel.MeldError = "";

                // Each RMS value is multiplied by 1000 and formatted to at most three decimals. A
                // stored 0.0123, for example, is shown as "12.3 µm".
                double dVar2 = SystemConfig.Instance.ValidationResidual_Overall_RMS * 1000;
                _validateCalculatedResultsControlOneViewModel.TextBoxValidationRMS_Text = dVar2.ToString("0.###") + " " + str_micro + "m";

                dVar2 = FieldCalibrationApi.Instance.CalibrationResidualsSensor3D0.overall.rms * 1000;
                _validateCalculatedResultsControlOneViewModel.TextBoxCalibrationRMS_Text = dVar2.ToString("0.###") + " " + str_micro + "m";

                dVar2 = SystemConfig.Instance.ValidationResidual_Overall_RMS * 1000;
                double dVar3 = FieldCalibrationApi.Instance.CalibrationResidualsSensor3D0.overall.rms * 1000;
                // The difference is validation minus calibration, so it comes out negative when
                // validation does better. With validation 15 and calibration 12, the difference is
                // 3 and the percent is 3 / 12 * 100 = 25, shown as "3 µm  (25%)". A calibration
                // RMS of 0 makes the double division give Infinity or NaN in the percent text.
                double dDifference = dVar2 - dVar3;

                double dPercentErrorInValidation = dDifference / dVar3 * 100;
                _validateCalculatedResultsControlOneViewModel.TextBoxDifferenceRMS_Text = dDifference.ToString("0.###") + " " + str_micro + "m  (" + dPercentErrorInValidation.ToString("0.##") + "%)";
                // CalculateScore runs in both cases. The only difference is that
                // ShowEmptyValidationResults is set to true first when either the no-subobject
                // flag or the validation error flag is set.
                SystemConfig.Instance.ShowEmptyValidationResults = false;
                if ((SystemConfig.Instance.ValidationToolNoSubobjectExceptionCaught == false) && (SystemConfig.Instance.ValidationErrorOccurred == false))  //Need for MELD Error
                {
                    _validateCalculatedResultsControlOneViewModel.CalculateScore();
                }
                else
                {
                    SystemConfig.Instance.ShowEmptyValidationResults = true;
                    _validateCalculatedResultsControlOneViewModel.CalculateScore();
                }

                // The warning flag is read before both flags are cleared, so the next validation
                // starts with them false and this visit can still show its warning.
                bool bShowNoSubobjectWarning = SystemConfig.Instance.ValidationToolNoSubobjectExceptionCaught;
                SystemConfig.Instance.ValidationErrorOccurred = false;  //Need for MELD Error
                SystemConfig.Instance.ValidationToolNoSubobjectExceptionCaught = false;
                SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;
                MyContent = _validateCalculatedResultsControlOneViewModel;
                // The warning is raised only after MyContent points to the results screen, so it
                // appears with that screen in place.
                if (bShowNoSubobjectWarning)
                {
                    _validateCalculatedResultsControlOneViewModel.ShowValidationToolNoSubobjectExceptionCaughtWarning();
                }
            }





            else if (myContentString == "CalibrateCalculatedResultsThreeStageOnlyControlViewModel")
            {
                // This results screen is shown as it is, with no state change and no data pushed
                // into it.
                MyContent = _calibrateCalculatedResultsThreeStageOnlyControlViewModel;
            }





            else if (myContentString == "ValidateConveyorMultiDsOneControlViewModel")
            {
                // Only the menu buttons change here. No system state is set for this screen.
                SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;
                MyContent = _validateConveyorMultiDsOneControlViewModel;
            }



        }

        /// <summary>
        /// Bound by the view to show the current screen. The setter raises the change notification
        /// on every assignment, even when the same screen object is assigned again.
        /// </summary>
        public object MyContent
        {
            get { return m_content; }
            set
            {
                m_content = value;
                RaisePropertyChangedEvent("MyContent");
            }
        }

        #endregion

    }
}
