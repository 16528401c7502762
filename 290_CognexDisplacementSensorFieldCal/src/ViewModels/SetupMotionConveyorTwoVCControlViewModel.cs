#region Using Directives

using System;
using System.Windows;
using System.Windows.Input;
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Models;
using Cognex.DisplacementSensorFieldCalibrator.Views;
using Cognex.FieldCalibrationApplication.Core;
using Cognex.VisionPro;

#endregion Using Directives

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    /// <summary>
    /// Second conveyor setup step. Scan duration, trigger start mode and the direct-cable input
    /// line are written into SystemConfig.Instance as the user edits them. Continue applies the
    /// trigger settings to every acquisition FIFO and then moves to the next screen.
    /// </summary>
    public class SetupMotionConveyorTwoVCControlViewModel : ViewModelBase
    {
        #region Variables

        /// <summary>
        /// Used only to switch screens by view model name. It is null after the parameterless
        /// constructor, so the navigation commands need the other constructor.
        /// </summary>
        MainViewControlViewModel _mainViewControlViewModel;
        /// <summary>
        /// Set only by ProcessHardwareTriggerSettings. RunContinueCommandExecuted reads it to
        /// decide whether to change screens.
        /// </summary>
        bool mBool_ErrorsFound;
        private Visibility _moreThanOneScannerVisibility;

        private int _selectedIndexInputLine;
        private InputLineTypeCriteria _selectedInputLine;
        private int _selectedIndexLineSpeedUnits;
        private LineSpeedUnitsCriteria _selectedLineSpeedUnits;
        private int _selectedIndexDistanceBetweenFirstAndLastFrutrumsUnits;
        private DistanceBetweenFirstAndLastFrutrumsUnitsCriteria _selectedDistanceBetweenFirstAndLastFrutrumsUnits;
        private bool _isUsingDirectConnectCable=false;
        private Visibility _usingDirectCableVisibility=Visibility.Hidden;
        private Visibility _inputLineUsedForTriggeringVisibility= Visibility.Hidden;
        private bool _isTriggerWillStartImageAcquisitionChecked;
        private bool _isImageAcquisitionWillStartWithFirstEncoderTick;
        private string _textBoxEnterSecondsValueText;
        private string _textBoxEnterLineSpeedValueText;
        private string _textBoxEnterDistanceBetweenFirstAndLastFrutrumsValueText;

        private DelegateCommand _runSetupCommand, _runCalibrateCommand, _runValidateCommand,
            _runGoBackCommand, _runContinueCommand, _runCalculateCommand;
        #endregion Variables
        #region Constructor

        public SetupMotionConveyorTwoVCControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            _mainViewControlViewModel = mainViewControlViewModel;

            // Going through the property also hides the input line picker.
            IsUsingDirectConnectCable = false;
            //Populate various things
            SetupSecondsList();
            // Each list must exist before its first item is selected. Selecting the unit items
            // also writes mm/sec and mm into SystemConfig, so building this view model resets both
            // unit settings.
            SetupInputLineList();
            //Before loading the listbox, set a default value
            SelectedInputLine = InputLineList[0];
            SetupLineSpeedUnitsList();
            SelectedLineSpeedUnits = LineSpeedUnitsList[0];
            SetupDistanceBetweenFirstAndLastFrutrumsUnitsList();
            SelectedDistanceBetweenFirstAndLastFrutrumsUnits = DistanceBetweenFirstAndLastFrutrumsUnitsList[0];

            SystemConfig.Instance.PluginLoaded = false;
        }

        /// <summary>
        /// This constructor added for use with unit test only.
        /// Do not use this constructor.
        /// This constructor is needed because the only constructor created
        /// above this constructor takes an argument.
        /// For unit tests to work, there needs to be a default constructor
        /// (one that does not take any arguments).
        /// </summary>
        public SetupMotionConveyorTwoVCControlViewModel()
        {
        }

        #endregion Constructor
        #region Properties

        public bool RadioButton_HardwareTriggerYes_Enabled
        {
            // Yes for hardware trigger is turned off only for the TriSpector1000/DS1000 family on
            // a conveyor belt. Every other family or motion type leaves it enabled.
            get
            {
                //If the sensor model is a TriSpector1000/DS1000
                //and we have a conveyor type motion control, we need to
                //ask for line speed which means a second velocity
                //vision computer

                SensorFamily sensorFamily;
                sensorFamily = SensorHandler.GetSensorFamily(SystemConfig.Instance.CognexSensor);
                if (sensorFamily == SensorFamily.TriSpector1000_DS1000)
                {
                    if (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.ConveyorBelt)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        public Visibility MoreThanOneScannerVisibility
        {
            get
            {
                // Visibility is recomputed from the FIFO count on every read: Visible only with
                // two or more FIFOs. A value set through the setter is overwritten on the next
                // read. The setter serves to raise the change so bindings read it again.
                if (SystemConfig.Instance.List_ICogAcqFifos.Count > 1)
                {
                    _moreThanOneScannerVisibility = Visibility.Visible;

                }
                else
                {
                    _moreThanOneScannerVisibility = Visibility.Hidden;
                }//endif

                return _moreThanOneScannerVisibility;
            }
            set
            {
                _moreThanOneScannerVisibility = value;
                RaisePropertyChangedEvent("MoreThanOneScannerVisibility");
            }
        }
        public DispatchingObservableCollection<SecondsTypeCriteria> SecondsList
        {
            get;
            set;
        }
        public DispatchingObservableCollection<InputLineTypeCriteria> InputLineList
        {
            get;
            set;
        }
        public int SelectedIndexInputLine
        {
            get
            {
                // A selector reports -1 when nothing is selected. That is read as 0, the first
                // item.
                if (_selectedIndexInputLine < 0)
                    return 0;
                else
                    return _selectedIndexInputLine;
            }
            set
            {
                _selectedIndexInputLine = value;
                RaisePropertyChangedEvent("SelectedIndexInputLine");
            }
        }
        //When nothing is selected yet, a default value is returned
        //so that null values do not cause exceptions to be thrown.
        public InputLineTypeCriteria SelectedInputLine
        {
            get
            {
                // The fallback is a new object with Unknown on each read. It is never one of the
                // items in InputLineList.
                if (_selectedInputLine == null)
                {
                    return new InputLineTypeCriteria() { Text = " ", Value = eInputLine.Unknown };
                }
                return _selectedInputLine;


            }
            // Nothing is written to SystemConfig here. When the trigger line is set, only
            // SelectedIndexInputLine is used.
            set
            {
                _selectedInputLine = value;
                RaisePropertyChangedEvent("SelectedInputLine");
            }
        }
        public DispatchingObservableCollection<LineSpeedUnitsCriteria> LineSpeedUnitsList
        {
            get;
            set;
        }
        public int SelectedIndexLineSpeedUnits
        {
            get
            {
                // Same mapping of -1 to 0 as SelectedIndexInputLine.
                if (_selectedIndexLineSpeedUnits < 0)
                    return 0;
                else
                    return _selectedIndexLineSpeedUnits;
            }
            set
            {
                _selectedIndexLineSpeedUnits = value;
                RaisePropertyChangedEvent("SelectedIndexLineSpeedUnits");
            }
        }
        //When nothing is selected yet, a default value is returned
        //so that null values do not cause exceptions to be thrown.
        public LineSpeedUnitsCriteria SelectedLineSpeedUnits
        {
            get
            {
                // The fallback matches LineSpeedUnitsList[0] in text and value, but it is a new
                // object on each read.
                if (_selectedLineSpeedUnits == null)
                {
                    return new LineSpeedUnitsCriteria() { Text = "mm/sec", Value = eLineSpeedUnits.LineSpeedUnits_mm_per_sec };
                }
                return _selectedLineSpeedUnits;
            }
            set
            {
                _selectedLineSpeedUnits = value;
                // Every selection is written straight into SystemConfig. The setter reads
                // value.Value, so value must not be null.
                SystemConfig.Instance.LineSpeedUnits = _selectedLineSpeedUnits.Value;
                RaisePropertyChangedEvent("SelectedLineSpeedUnits");
            }
        }
        public DispatchingObservableCollection<DistanceBetweenFirstAndLastFrutrumsUnitsCriteria> DistanceBetweenFirstAndLastFrutrumsUnitsList
        {
            get;
            set;
        }
        public int SelectedIndexDistanceBetweenFirstAndLastFrutrumsUnits
        {
            get
            {
                // Same mapping of -1 to 0 as SelectedIndexInputLine.
                if (_selectedIndexDistanceBetweenFirstAndLastFrutrumsUnits < 0)
                    return 0;
                else
                    return _selectedIndexDistanceBetweenFirstAndLastFrutrumsUnits;
            }
            set
            {
                _selectedIndexDistanceBetweenFirstAndLastFrutrumsUnits = value;
                RaisePropertyChangedEvent("SelectedIndexDistanceBetweenFirstAndLastFrutrumsUnits");
            }
        }

        //When nothing is selected yet, a default value is returned
        //so that null values do not cause exceptions to be thrown.
        public DistanceBetweenFirstAndLastFrutrumsUnitsCriteria SelectedDistanceBetweenFirstAndLastFrutrumsUnits
        {
            get
            {
                if (_selectedDistanceBetweenFirstAndLastFrutrumsUnits == null)
                {
                    return new DistanceBetweenFirstAndLastFrutrumsUnitsCriteria()
                    {
                        Text = "mm",
                        Value = eDistanceBetweenFirstAndLastFrutrumsUnits.DistanceBetweenFirstAndLastFrutrumsUnits_mm
                    };
                }


                return _selectedDistanceBetweenFirstAndLastFrutrumsUnits;
            }
            set
            {
                _selectedDistanceBetweenFirstAndLastFrutrumsUnits = value;
                // Every selection is written straight into SystemConfig. The setter reads
                // value.Value, so value must not be null.
                SystemConfig.Instance.DistanceBetweenFirstAndLastFrutrumsUnits = _selectedDistanceBetweenFirstAndLastFrutrumsUnits.Value;
                RaisePropertyChangedEvent("SelectedDistanceBetweenFirstAndLastFrutrumsUnits");
            }
        }
        public bool IsUsingDirectConnectCable
        {
            get { return _isUsingDirectConnectCable; }
            set
            {
                _isUsingDirectConnectCable = value;


                // Here the input line picker follows only this flag. Unchecking trigger start
                // hides it again regardless of the flag.
                if (_isUsingDirectConnectCable)
                {
                    InputLineUsedForTriggeringVisibility = Visibility.Visible;
                }
                else
                {
                    InputLineUsedForTriggeringVisibility = Visibility.Hidden;
                }
                RaisePropertyChangedEvent("IsUsingDirectConnectCable");
            }
        }
        public bool IsTriggerWillStartImageAcquisitionChecked
        {
            get { return _isTriggerWillStartImageAcquisitionChecked; }
            set
            {
                _isTriggerWillStartImageAcquisitionChecked = value;
                if (_isTriggerWillStartImageAcquisitionChecked)
                {
                    //If Trigger is selected, it requires Trigger Vertical to be enabled
                    SystemConfig.Instance.TriggerWillStartImageAcquisition = true;
                    // Trigger start and first-encoder-tick start are kept exclusive in
                    // SystemConfig. Assigning the property as well raises its change, so the other
                    // control updates.
                    SystemConfig.Instance.ImageAcquisitionWillStartWithFirstEncoderTick = false;
                    IsImageAcquisitionWillStartWithFirstEncoderTick = false;

                    // The direct-cable option is offered only when a vision controller comm card
                    // was found. The input line choice appears only if the cable option was
                    // already on.
                    if (SystemConfig.Instance.VisionControlCommCardFound)
                    {
                        UsingDirectCableVisibility = Visibility.Visible;

                        if(IsUsingDirectConnectCable)
                        {
                            InputLineUsedForTriggeringVisibility = Visibility.Visible;
                        }
                    }


                }
                else
                {
                    // Unchecking restores encoder-tick start and hides both the cable and input
                    // line options.
                    SystemConfig.Instance.TriggerWillStartImageAcquisition = false;
                    SystemConfig.Instance.ImageAcquisitionWillStartWithFirstEncoderTick = true;
                    UsingDirectCableVisibility = Visibility.Hidden;
                    InputLineUsedForTriggeringVisibility = Visibility.Hidden;
                }

                RaisePropertyChangedEvent("IsTriggerWillStartImageAcquisitionChecked");

            }
        }
        public bool IsImageAcquisitionWillStartWithFirstEncoderTick
        {
            get { return _isImageAcquisitionWillStartWithFirstEncoderTick; }
            set
            {
                _isImageAcquisitionWillStartWithFirstEncoderTick = value;
                if (_isImageAcquisitionWillStartWithFirstEncoderTick)
                {
                    SystemConfig.Instance.ImageAcquisitionWillStartWithFirstEncoderTick = true;
                }
                else
                {
                    SystemConfig.Instance.ImageAcquisitionWillStartWithFirstEncoderTick = false;
                }

                RaisePropertyChangedEvent("IsImageAcquisitionWillStartWithFirstEncoderTick");

            }
        }
        public Visibility UsingDirectCableVisibility
        {
            get
            {
                return _usingDirectCableVisibility;
            }
            set
            {
                _usingDirectCableVisibility = value;
                RaisePropertyChangedEvent("UsingDirectCableVisibility");
            }
        }
        public Visibility InputLineUsedForTriggeringVisibility
        {
            get
            {
                return _inputLineUsedForTriggeringVisibility;
            }
            set
            {
                _inputLineUsedForTriggeringVisibility = value;
                RaisePropertyChangedEvent("InputLineUsedForTriggeringVisibility");
            }
        }
        public string TextBoxEnterSecondsValueText
        {
            get { return _textBoxEnterSecondsValueText; }
            // Accepted entries are whole numbers from 1 to 70. A number above 70 puts 70 in both
            // the box and ScanDurationInSeconds. Any other invalid text clears the box and stores
            // 0: 0, negatives, empty, non-numeric, or too large for an int, since TryParse then
            // leaves 0. A warning is shown in both cases.
            set
            {
                String sResultingText;
                int iSeconds;
                //Here is a good place to insert data validation before setting the TextBox value
                if (!ValidEntryForSeconds(value))
                {
                    //message that tells what the acceptable values are
                    sResultingText = String.Concat("Seconds must be between 1 and " + 70.ToString());
                    //Now to get the entered number of seconds; text that is not a number counts as 0
                    int.TryParse(value, out iSeconds);
                    //Test if the entered value is greater than 70
                    //Now depending on whether the value entered is greater or
                    //less than 70, set the only the default display value, show the message
                    //to the user, and leave it to the user to enter a good value.
                    //Case 1: The value entered is greater than 70. This is OK, clamp the ScanDuration to 70.
                    //Set the TextBox to 70. Show a message that the value must be between 1 and 70
                    //This may leave two message boxes displaying. That is OK.
                    if (iSeconds > 70)
                    {
                        // For example, "95" leaves "70" in the box and 70 in
                        // ScanDurationInSeconds.
                        sResultingText = String.Concat(sResultingText, ". Clamping the value to ", 70);
                        _textBoxEnterSecondsValueText = 70.ToString();
                        SystemConfig.Instance.ScanDurationInSeconds = 70;
                    }
                    else// the value entered was 0 or less. Set the TextBox to empty to clear the value and show the user message.
                    //Leave it to the user to enter a value and complete the clearing process.
                    {
                        sResultingText = sResultingText + ". Value is reset.";
                        _textBoxEnterSecondsValueText = string.Empty;
                        SystemConfig.Instance.ScanDurationInSeconds = 0;
                    }//endif
                    // The message box is modal, so the change for the box text is raised only
                    // after the user closes it.
                    System.Windows.MessageBox.Show(sResultingText, "Warning");
                    RaisePropertyChangedEvent("TextBoxEnterSecondsValueText");
                }
                else
                {
                    _textBoxEnterSecondsValueText = value;
                    // ValidEntryForSeconds has already read this text as 1..70, so this conversion
                    // gives that same value.
                    int iScanDurationSeconds = Convert.ToInt32(_textBoxEnterSecondsValueText);
                    SystemConfig.Instance.ScanDurationInSeconds = iScanDurationSeconds;
                    RaisePropertyChangedEvent("TextBoxEnterSecondsValueText");
                }//endif
            }
        }
        public string TextBoxEnterLineSpeedValueText
        {
            get
            {
                return _textBoxEnterLineSpeedValueText;
            }
            set
            {
                // A result of -1 is taken as a failed conversion. On failure the entered text
                // stays in the box for correction, and LineSpeedValue becomes 0, which disables
                // Calculate. Any other result, including 0 or a negative, is stored as it is.
                int iLineSpeedValue = Utility.ConvertStringToInt(value);
                if (iLineSpeedValue != -1)//There were no errors
                {
                    SystemConfig.Instance.LineSpeedValue = iLineSpeedValue;
                    _textBoxEnterLineSpeedValueText = value;
                    RaisePropertyChangedEvent("TextBoxEnterLineSpeedValueText");
                }
                else
                {
                    //If there were any errors, assign 0
                    //to the hidden value in SystemConfig;
                    //The user needs an opportunity to correct the
                    //problem.
                    SystemConfig.Instance.LineSpeedValue = 0;
                    _textBoxEnterLineSpeedValueText = value;
                    RaisePropertyChangedEvent("TextBoxEnterLineSpeedValueText");
                }
            }
        }
        public string TextBoxEnterDistanceBetweenFirstAndLastFrutrumsValueText
        {
            get
            {
                return _textBoxEnterDistanceBetweenFirstAndLastFrutrumsValueText;
            }
            set
            {
                // Uses the same -1 check as line speed, but a failed entry clears the box instead
                // of keeping the text. The stored distance value becomes 0.
                int iDistanceBetweenFirstAndLastFrutrumsValue = Utility.ConvertStringToInt(value);
                if (iDistanceBetweenFirstAndLastFrutrumsValue != -1)//There were no errors
                {
                    SystemConfig.Instance.DistanceBetweenFirstAndLastFrutrumsValue = iDistanceBetweenFirstAndLastFrutrumsValue;
                    _textBoxEnterDistanceBetweenFirstAndLastFrutrumsValueText = value;
                    RaisePropertyChangedEvent("TextBoxEnterDistanceBetweenFirstAndLastFrutrumsValueText");
                }
                else
                {
                    //If there were any errors, empty the string value and
                    //assign to the hidden value in SystemConfig;
                    //The user needs an opportunity to correct the
                    //problem.
                    SystemConfig.Instance.DistanceBetweenFirstAndLastFrutrumsValue = 0;
                    _textBoxEnterDistanceBetweenFirstAndLastFrutrumsValueText = string.Empty;
                    RaisePropertyChangedEvent("TextBoxEnterDistanceBetweenFirstAndLastFrutrumsValueText");
                }
            }
        }
        #endregion Properties
        #region Commands
        public ICommand RunSetupCommand
        {
            get
            {
                // The command is created once and cached, so the view always binds to the same
                // instance.
                if (_runSetupCommand == null)
                    _runSetupCommand = new DelegateCommand(RunSetupCommandExecuted, RunSetupCommandCanExecute);
                return _runSetupCommand;
            }
        }
        /// <summary>
        /// Unknown counts as no restriction. Setup is offered for Unknown, All, SetupOnly and
        /// SetupAndCalibrate.
        /// </summary>
        public bool RunSetupCommandCanExecute()
        {
            //The application will launch with the Setup button
            //enabled unless the Run Calibrate.exe file is launched.
            //If the Run Calibrate.exe file is launched
            //it will determine which functions are available on the main user screen:
            //Option 1: If the user launches the Run Calibrate.exe with no parameters the 
            //Calibrate, Validate, and Setup Buttons will all be available
            //Option 2: If the user launches the Run Calibrate.exe and enters either the word
            //– SetupOnly, - CalibrateOnly, or -ValidateOnly followed by the Setup password
            //as the command line argument, the user will have the Setup Button,
            //the Calibrate Button or the 
            //Validate Button respectively and access to those functions.
            //If the user enters anything else
            //that does not match the above
            //for the command line argument,
            //the user will have the Setup and Calibrate functions
            //with the Setup and Calibrate Buttons
            //only as they currently do.
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.Unknown ||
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
            // After this, EnableMenuButton is All, so Setup, Calibrate and Validate all report
            // they can execute, whatever restriction was in place before.
            SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;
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
        /// Calibrate is offered for Unknown, All, CalibrateOnly and SetupAndCalibrate.
        /// </summary>
        public bool RunCalibrateCommandCanExecute()
        {
            //The application will launch with the Setup button
            //enabled unless the Run Calibrate.exe file is launched.
            //If the Run Calibrate.exe file is launched
            //it will determine which functions are available on the main user screen:
            //Option 1: If the user launches the Run Calibrate.exe with no parameters the 
            //Calibrate, Validate, and Setup Buttons will all be available
            //Option 2: If the user launches the Run Calibrate.exe and enters either the word
            //– SetupOnly, - CalibrateOnly, or -ValidateOnly followed by the Setup password
            //as the command line argument, the user will have the Setup Button,
            //the Calibrate Button or the 
            //Validate Button respectively and access to those functions.
            //If the user enters anything else
            //that does not match the above
            //for the command line argument,
            //the user will have the Setup and Calibrate functions
            //with the Setup and Calibrate Buttons
            //only as they currently do.
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.Unknown ||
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
        /// Validate is offered only for Unknown, All and ValidateOnly. SetupAndCalibrate does not
        /// include it.
        /// </summary>
        public bool RunValidateCommandCanExecute()
        {
            //The application will launch with the Setup button
            //enabled unless the Run Calibrate.exe file is launched.
            //If the Run Calibrate.exe file is launched
            //it will determine which functions are available on the main user screen:
            //Option 1: If the user launches the Run Calibrate.exe with no parameters the 
            //Calibrate, Validate, and Setup Buttons will all be available
            //Option 2: If the user launches the Run Calibrate.exe and enters either the word
            //– SetupOnly, - CalibrateOnly, or -ValidateOnly followed by the Setup password
            //as the command line argument, the user will have the Setup Button,
            //the Calibrate Button or the 
            //Validate Button respectively and access to those functions.
            //If the user enters anything else
            //that does not match the above
            //for the command line argument,
            //the user will have the Setup and Calibrate functions
            //with the Setup and Calibrate Buttons
            //only as they currently do.
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.Unknown ||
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
        public void RunGoBackCommandExecuted()
        {
            _mainViewControlViewModel.MyContentString("SetupMotionOneControlViewModel");
        }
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
        /// Continue needs a scan duration above 0 and an answer to the hardware-trigger question.
        /// The seconds setter stores 0 for any rejected entry below 1 or non-numeric, so Continue
        /// stays disabled until a valid value is entered.
        /// </summary>
        public bool RunContinueCommandCanExecute()
        {
            //If no value for ScanDuration was given
            //Don't allow the Continue command because
            //no data for scan duration was entered
            if (SystemConfig.Instance.ScanDurationInSeconds > 0)
            {
                //If no selection is made 
                //for Is there a hardware trigger connection
                //yes or no, then nothing more can proceed
                if (SystemConfig.Instance.SelectionMadeFor_SensorsConnectedToHardwareTrigger)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        public void RunContinueCommandExecuted()
        {
            // Must be cleared on every run, because ProcessHardwareTriggerSettings only ever sets
            // it to true. Otherwise a failure on an earlier attempt would block navigation on
            // every later one.
            mBool_ErrorsFound = false;

            ProcessHardwareTriggerSettings();
            if (!mBool_ErrorsFound)
            {
                //If the sensor type is a TriSpector1000/DS1000
                //and we have a conveyor type motion control, switch
                //the view to include a velocity vision computer

                SensorFamily sensorFamily;
                sensorFamily = SensorHandler.GetSensorFamily(SystemConfig.Instance.CognexSensor);
                // TriSpector1000/DS1000 on a conveyor goes to the third conveyor screen. This is
                // the same combination for which RadioButton_HardwareTriggerYes_Enabled turns off
                // the hardware-trigger Yes option. Every other case goes to the calibration target
                // distance setup.
                if (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.ConveyorBelt
                    && sensorFamily == SensorFamily.TriSpector1000_DS1000)
                {
                    _mainViewControlViewModel.MyContentString("SetupMotionConveyorThreeControlViewModel");
                }
                else
                {
                    _mainViewControlViewModel.MyContentString("SetupDistanceCalibrationTargetControlViewModel");
                }
            }
        }
        public ICommand RunCalculateCommand
        {
            get
            {
                if (_runCalculateCommand == null)
                    _runCalculateCommand = new DelegateCommand(RunCalculateCommandExecuted, RunCalculateCommandCanExecute);
                return _runCalculateCommand;
            }
        }
        /// <summary>
        /// Calculate needs a line speed above 0. A failed line speed entry stores 0, which keeps
        /// Calculate disabled.
        /// </summary>
        public bool RunCalculateCommandCanExecute()
        {
            if (SystemConfig.Instance.LineSpeedValue > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public void RunCalculateCommandExecuted()
        {
            CalculateScanDuration();
        }
        #endregion Commands
        #region Methods
        /// <summary>
        /// True only for text that int.TryParse reads as 1 through 70 inclusive. Null, empty,
        /// non-numeric and out-of-range text give false. Leading or trailing spaces and a sign are
        /// accepted by the default integer parse.
        /// </summary>
        private bool ValidEntryForSeconds(string sSeconds)
        {
            int iSeconds;
            bool bTest = int.TryParse(sSeconds, out iSeconds);
            if (!bTest)
            { return false; }

            if (iSeconds > 0 && iSeconds <= 70)
            {
                return true;
            }

            return false;
        }
        private void SetupSecondsList()
        {
            SecondsList = new DispatchingObservableCollection<SecondsTypeCriteria>();
            SecondsList.Add(new SecondsTypeCriteria() { Text = " ", Value = eTimeForObjectAsWideAsSensorArrayToPassUnderSensor.Unknown });
            SecondsList.Add(new SecondsTypeCriteria() { Text = "1", Value = eTimeForObjectAsWideAsSensorArrayToPassUnderSensor.Seconds_1 });
            SecondsList.Add(new SecondsTypeCriteria() { Text = "5", Value = eTimeForObjectAsWideAsSensorArrayToPassUnderSensor.Seconds_5 });
            SecondsList.Add(new SecondsTypeCriteria() { Text = "10", Value = eTimeForObjectAsWideAsSensorArrayToPassUnderSensor.Seconds_10 });
            SecondsList.Add(new SecondsTypeCriteria() { Text = "20", Value = eTimeForObjectAsWideAsSensorArrayToPassUnderSensor.Seconds_20 });
            SecondsList.Add(new SecondsTypeCriteria() { Text = "30", Value = eTimeForObjectAsWideAsSensorArrayToPassUnderSensor.Seconds_30 });
        }
        /// <summary>
        /// Each item's index equals its line number. SetTriggerLine is given the index, so this
        /// order must stay.
        /// </summary>
        private void SetupInputLineList()
        {
            InputLineList = new DispatchingObservableCollection<InputLineTypeCriteria>();
            InputLineList.Add(new InputLineTypeCriteria() { Text = "0", Value = eInputLine.InputLine_0 });
            InputLineList.Add(new InputLineTypeCriteria() { Text = "1", Value = eInputLine.InputLine_1 });
            InputLineList.Add(new InputLineTypeCriteria() { Text = "2", Value = eInputLine.InputLine_2 });
            InputLineList.Add(new InputLineTypeCriteria() { Text = "3", Value = eInputLine.InputLine_3 });
            InputLineList.Add(new InputLineTypeCriteria() { Text = "4", Value = eInputLine.InputLine_4 });
            InputLineList.Add(new InputLineTypeCriteria() { Text = "5", Value = eInputLine.InputLine_5 });
            InputLineList.Add(new InputLineTypeCriteria() { Text = "6", Value = eInputLine.InputLine_6 });
            InputLineList.Add(new InputLineTypeCriteria() { Text = "7", Value = eInputLine.InputLine_7 });
        }
        /// <summary>
        /// The first item must stay mm/sec. It is the one the constructor selects, and it matches
        /// the null fallback of SelectedLineSpeedUnits.
        /// </summary>
        private void SetupLineSpeedUnitsList()
        {
            LineSpeedUnitsList = new DispatchingObservableCollection<LineSpeedUnitsCriteria>();
            LineSpeedUnitsList.Add(new LineSpeedUnitsCriteria() { Text = "mm/sec", Value = eLineSpeedUnits.LineSpeedUnits_mm_per_sec });
            LineSpeedUnitsList.Add(new LineSpeedUnitsCriteria() { Text = "ft/min", Value = eLineSpeedUnits.LineSpeedUnits_ft_per_min });
        }
        /// <summary>
        /// The first item must stay mm. It is the one the constructor selects, and it matches the
        /// null fallback of SelectedDistanceBetweenFirstAndLastFrutrumsUnits.
        /// </summary>
        private void SetupDistanceBetweenFirstAndLastFrutrumsUnitsList()
        {
            DistanceBetweenFirstAndLastFrutrumsUnitsList = new DispatchingObservableCollection<DistanceBetweenFirstAndLastFrutrumsUnitsCriteria>();
            DistanceBetweenFirstAndLastFrutrumsUnitsList.Add(new DistanceBetweenFirstAndLastFrutrumsUnitsCriteria() { Text = "mm", Value = eDistanceBetweenFirstAndLastFrutrumsUnits.DistanceBetweenFirstAndLastFrutrumsUnits_mm });
            DistanceBetweenFirstAndLastFrutrumsUnitsList.Add(new DistanceBetweenFirstAndLastFrutrumsUnitsCriteria() { Text = "inches", Value = eDistanceBetweenFirstAndLastFrutrumsUnits.DistanceBetweenFirstAndLastFrutrumsUnits_inch });
        }
        private void ProcessHardwareTriggerSettings()
        {
            //For models <> TriSpector1000/DS1000, return.
            if (!Utility.Are_Sensors_A_DS1000_Model(SystemConfig.Instance.List_ICogFrameGrabbers))
            {
                // For sensors that are not DS1000 models, the trigger types are left untouched and
                // Continue proceeds with no error.
                return;
            }
            
            //At this point, we know what sensor type we are using. However
            //we may or may not have a connection to the sensors tied to
            //a hardware trigger. So if the selection question
            // 'Are the sensors connected to a hardware trigger' has not been answered
            //return - nothing to do. This may not have been set yet.
            if (!SystemConfig.Instance.SelectionMadeFor_SensorsConnectedToHardwareTrigger)
            {
                // Continue's CanExecute also requires this answer. Returning here leaves the
                // trigger settings unchanged and reports no error.
                return;
            }

            //If using a direct cable connection from the communications
            //card, we need to set the input line
            if (IsUsingDirectConnectCable && SystemConfig.Instance.SensorsConnectedToHardwareTrigger)
            {
                // Reached only when the direct cable is chosen and the sensors are on a hardware
                // trigger. The comm card must be selected before any FIFO is switched to hardware
                // triggering and before the line is set. A failure here stops Continue before any
                // FIFO is changed.
                if (!FieldCalibrationApi.Instance.VisionControllerCommCard.SelectCommCard())
                {
                    System.Windows.MessageBox.Show("Cognex Communication card found was not found.", "Selecting Comm Card");
                    mBool_ErrorsFound = true;
                    return;
                }
                // If setting one FIFO fails, the loop stops. The FIFOs before it keep the hardware
                // trigger already set, and the input line is not set.
                for (int i = 0; i < SystemConfig.Instance.List_ICogAcqFifos.Count; i++)
                {
                    try
                    {
                        //Did find the communications card so use it
                        AcqFifoHandler.SetTriggerType(SystemConfig.Instance.List_ICogAcqFifos[i], ApplicationSensorList.Instance.SensorList, TriggerType.Hardware);
                    }
                    catch (Exception)
                    {
                        System.Windows.MessageBox.Show("Unable to set the trigger type.", "Setting Trigger Type");
                        mBool_ErrorsFound = true;
                        return;
                    }
                }//end for

                try
                {
                    FieldCalibrationApi.Instance.VisionControllerCommCard.SetTriggerLine(SelectedIndexInputLine, SystemConfig.Instance.List_ICogAcqFifos);
                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show("Unable to set the trigger line.", "Setting Trigger Line");
                    mBool_ErrorsFound = true;
                    return;
                }//end try
            }
            //We can get to this point if either the person selected no for the question
            // 'Are the sensors connected to a hardware trigger'
            // or the person selected Yes to the question
            // 'Are the sensors connected to a hardware trigger'
            else
            {
                // Reached when the direct cable is not chosen or the sensors are not on a hardware
                // trigger. Each FIFO gets Hardware when SensorsConnectedToHardwareTrigger is true,
                // otherwise Software. No comm card is selected and no input line is set on this
                // path.
                for (int i = 0; i < SystemConfig.Instance.List_ICogAcqFifos.Count; i++)
                {
                    //If SensorsConnectedToHardwareTrigger is true, we'll be using
                    //the hardware trigger type.
                    //Otherwise, software trigger type will be used.
                    if (SystemConfig.Instance.SelectionMadeFor_SensorsConnectedToHardwareTrigger)
                    {
                        if (SystemConfig.Instance.SensorsConnectedToHardwareTrigger)
                        {
                            try
                            {
                                AcqFifoHandler.SetTriggerType(SystemConfig.Instance.List_ICogAcqFifos[i], ApplicationSensorList.Instance.SensorList, TriggerType.Hardware);
                            }
                            catch (Exception)
                            {
                                System.Windows.MessageBox.Show("Unable to set the trigger type.", "Setting Trigger Type");
                                mBool_ErrorsFound = true;
                                return;
                            }
                        }
                        else
                        {
                            try
                            {
                                AcqFifoHandler.SetTriggerType(SystemConfig.Instance.List_ICogAcqFifos[i], ApplicationSensorList.Instance.SensorList, TriggerType.Software);
                            }
                            catch (Exception)
                            {
                                System.Windows.MessageBox.Show("Unable to set the trigger type.", "Setting Trigger Type");
                                mBool_ErrorsFound = true;
                                return;
                            }
                        }//endsif
                    }
                    else
                    {
                        try
                        {
                            AcqFifoHandler.SetTriggerType(SystemConfig.Instance.List_ICogAcqFifos[i], ApplicationSensorList.Instance.SensorList, TriggerType.Software);
                        }
                        catch (Exception)
                        {
                            System.Windows.MessageBox.Show("Unable to set the trigger type.", "Setting Trigger Type");
                            mBool_ErrorsFound = true;
                            return;
                        }
                    }//end if
                }//end for
            }//endif
        }
        /// <summary>
        /// Sets the scan duration from belt speed and the distance between the first and last
        /// Frutrums. The result is stored the same way typed text would be.
        /// </summary>
        private void CalculateScanDuration()
        {
            //Option 1: If the user does not select an item from the
            //List of Distance Between First and Last Frutrums,
            //then the DistanceBetweenFirstAndLastFrutrumsValue will be 0.
            //What do we use for the distance?
            //We can use the "distance between frustrums" value in MotionControlSystemSettings.xml
            //as DistanceBetweenFirstAndLastFrutrums_mm
            //or assign a default value of 100 mm.
            //I'm going with the second suggestion
            if(SystemConfig.Instance.List_ICogAcqFifos.Count==1||
                SystemConfig.Instance.DistanceBetweenFirstAndLastFrutrums_mm == 0)
            {
                // With a single acquisition FIFO the stored distance is always replaced by 100 mm,
                // even when another value was stored. With more FIFOs only a stored 0 is replaced.
                // The 100 is written back into SystemConfig, so it stays after this calculation.
                SystemConfig.Instance.DistanceBetweenFirstAndLastFrutrums_mm = 100;
            }

            //Number of seconds it takes to scan a distance
            //is [Distance Between First And Last Frutrums] / [Conveyor Speed].
            //Take that calcultated value and then multiply by margin of error of 1.5
            //to give an ample number.
            //Round up the final value of [Number of seconds] times [Margin of error].
            double dSeconds;

            // Scan time is distance over belt speed, times 1.5, rounded up. For example, 100 mm at
            // 40 mm/sec gives 2.5 s, times 1.5 is 3.75, which rounds up to 4. The result goes
            // through TextBoxEnterSecondsValueText, so it is held to 1..70. For example, 100 mm at
            // 2 mm/sec gives 75, which is clamped to 70 with a warning.
            dSeconds = SystemConfig.Instance.DistanceBetweenFirstAndLastFrutrums_mm / (double)SystemConfig.Instance.LineSpeed_mm_per_sec;
            //For ft/min or mm/sec, the algorithm would be the same even though the units are different. We still divide: D/R=time
            dSeconds = dSeconds * 1.5;

            //Scan Duration in Seconds is rounded up
            int iDurationInSeconds = Convert.ToInt32(Math.Ceiling(dSeconds));

            //Set the dropdown listbox with the selected duration value
            //This is the same thing that happens if the person selects
            //from the dropdown box. So we'll simulate
            //this behavior.
            //Setting the value will also fire
            //the property changed event.
            TextBoxEnterSecondsValueText = iDurationInSeconds.ToString();
        }
        #endregion Methods
    }
}
