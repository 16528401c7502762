/*
 * Runs the acquisition-detection page of a displacement-sensor setup flow as a WPF view model. One
 * Continue command runs the next pending scan in a fixed order: encoder, coarse horizontal, coarse
 * vertical, then fine horizontal (the simulation step). A final click saves the setup to a zip
 * file. Progress is kept in four completion flags on the shared SystemConfig singleton. DoScanning
 * and ProcessScanResultsForUiDisplay test those flags in the same order: the first picks and runs
 * a scan, and the second updates the page for that step and sets its flag on success. Go Back
 * clears all four flags and navigates away.
 */
using Cognex.FieldCalibrationApplication.Core;
using Cognex.VisionPro;
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Cognex.DisplacementSensorFieldCalibrator.Dialogs;
using Cognex.DisplacementSensorFieldCalibrator.Models;
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Views;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    /// <summary>
    /// Holds only page state; scan progress is read from and written to SystemConfig.Instance. A
    /// new instance starts every row at "Not started" with the encoder row highlighted, whatever
    /// the shared flags already hold.
    /// </summary>
    public class SetupAcquisitionDetectionViewModel : ViewModelBase
    {
        #region Declarations

            /// <summary>
            /// Navigation host. Passing a view model name to MyContentString switches the visible
            /// page, which happens after a successful save and on Go Back.
            /// </summary>
            private MainViewControlViewModel _mainViewControlViewModel;

            /// <summary>
            /// Labels reused by the process methods. NextScan and BeginScanning hold the same text,
            /// so the Continue button reads the same before the first scan and between later scans.
            /// </summary>
            private static readonly string processingMessage = "Processing...";
            private static readonly string NextScan = "Perform Highlighted Scan";
            private static readonly string RetryScan = "Retry Scan";
            private static readonly string BeginScanning = "Perform Highlighted Scan";
            private static readonly string SaveSensorSettings = "Save Sensor Settings...";

            /// <summary>
            /// Starts true so the first Continue click is accepted. It is cleared for the whole of
            /// a run and restored in a finally block.
            /// </summary>
            private bool _bEnableButtons = true;
            private string _AcquisitionDetectionMessage;
            private string _AcquisitionDetectionInstruction;
            private string _ContinueButtonContent;

            private string _EncoderScanInfo;
            private string _HorizontalScanInfo;
            private string _VerticalScanInfo;
            private string _SimulationScanInfo;

            private Visibility _GoBackEnabled;
            private Visibility _ContinueEnabled;
            /// <summary>
            /// Not set in the constructor, so it starts at the enum's default value. Only
            /// ProcessFineHorizontalScan changes it, after an overrun, and BackEndCall passes it
            /// into the fine horizontal detection on the next attempt.
            /// </summary>
            private AutoConfigurationMode _ConfigurationMode;

            /// <summary>
            /// Mark the highlighted row, which is the step the next click runs. The transitions in
            /// this class move a single highlight from row to row; SetScanMessage uses the first
            /// flag that is true to decide which row shows "Processing...".
            /// </summary>
            private bool _encoderScanEnabled;
            private bool _horizontalScanEnabled;
            private bool _verticalScanEnabled;
            private bool _simulationScanEnabled;
            /// <summary>
            /// The horizontal image is shown before the coarse and fine horizontal scans, and the
            /// vertical image before the vertical scan. Both are hidden after the fine scan
            /// succeeds.
            /// </summary>
            private Visibility _isHorizontalImageVisible;
            private Visibility _isVerticalImageVisible;

        #endregion Declarations

        #region Constructors

            /// <summary>
            /// Sets the same row texts and highlight that ResetScan restores. Both images stay
            /// hidden until the encoder scan succeeds, and Go Back stays collapsed until a coarse
            /// horizontal scan fails.
            /// </summary>
            public SetupAcquisitionDetectionViewModel(MainViewControlViewModel mainViewControlViewModel)
            {
                // Initialize the main view interface control view model.
                _mainViewControlViewModel = mainViewControlViewModel;

                // Setup the initial string content.
                _AcquisitionDetectionMessage = "";
                _AcquisitionDetectionInstruction = "Click Perform Highlighted Scan to start the scan in bold.";

                _EncoderScanInfo = "Not started";
                _HorizontalScanInfo = "Not started";
                _VerticalScanInfo = "Not started";
                _SimulationScanInfo = "Not started";

                _ContinueButtonContent = SetupAcquisitionDetectionViewModel.BeginScanning;

                // Hide the "Go Back" button and make sure the "Continue..." buttons is visible.
                _GoBackEnabled = Visibility.Collapsed;
                _ContinueEnabled = Visibility.Visible;

                // Hide the horizontal and vertical scan images as needed.
                _isHorizontalImageVisible = Visibility.Hidden;
                _isVerticalImageVisible = Visibility.Hidden;

                // Begin by encoder detection and enable just that step in the current configuration.
                _encoderScanEnabled = true;
                _horizontalScanEnabled = false;
                _verticalScanEnabled = false;
                _simulationScanEnabled = false;
            }

            /// <summary>
            /// Chains to the main constructor without a navigation host, so
            /// _mainViewControlViewModel is null for instances built this way.
            /// </summary>
            public SetupAcquisitionDetectionViewModel()
                : this(null)
            {
            }

        #endregion Constructors

        #region Properties

            /// <summary>
            /// Each setter in this region raises PropertyChanged with the literal property name.
            /// The string must match the property exactly, or bound controls will not refresh.
            /// </summary>
            public bool EncoderScanEnabled
            {
                get
                {
                    return _encoderScanEnabled;
                }

                set
                {
                    _encoderScanEnabled = value;
                    RaisePropertyChangedEvent("EncoderScanEnabled");
                }
            }

            public bool HorizontalScanEnabled
            {
                get
                {
                    return _horizontalScanEnabled;
                }

                set
                {
                    _horizontalScanEnabled = value;
                    RaisePropertyChangedEvent("HorizontalScanEnabled");
                }
            }

            public bool VerticalScanEnabled
            {
                get
                {
                    return _verticalScanEnabled;
                }

                set
                {
                    _verticalScanEnabled = value;
                    RaisePropertyChangedEvent("VerticalScanEnabled");
                }
            }

            public bool SimulationScanEnabled
            {
                get
                {
                    return _simulationScanEnabled;
                }

                set
                {
                    _simulationScanEnabled = value;
                    RaisePropertyChangedEvent("SimulationScanEnabled");
                }
            }

            /// <summary>
            /// Computed on every read and never raises a change notification. It returns Collapsed
            /// only for a MultiAxisRobot system whose plugin is not loaded; every other motion type
            /// sees Visible.
            /// </summary>
            public Visibility EncoderScanVisibility
            {
                get
                {
                    if (SystemConfig.Instance.MotionControlSystemType.Equals(eMotionControlSystemType.MultiAxisRobot))
                    {
                        if (SystemConfig.Instance.PluginLoaded == false)
                        {
                            return Visibility.Collapsed;
                        }
                        else
                        {
                            return Visibility.Visible;
                        }
                    }
                    else
                    {
                        return Visibility.Visible;
                    }
                }
            }

            public Visibility IsVerticalImageVisible
            {
                get
                {
                    return _isVerticalImageVisible;
                }

                set
                {
                    _isVerticalImageVisible = value;
                    RaisePropertyChangedEvent("IsVerticalImageVisible");
                }
            }

            public Visibility IsHorizontalImageVisible
            {
                get
                {
                    return _isHorizontalImageVisible;
                }

                set
                {
                    _isHorizontalImageVisible = value;
                    RaisePropertyChangedEvent("IsHorizontalImageVisible");
                }
            }

            public string ContinueButtonContent
            {
                get
                {
                    return _ContinueButtonContent;
                }

                set
                {
                    _ContinueButtonContent = value;
                    RaisePropertyChangedEvent("ContinueButtonContent");
                }
            }

            public string AcquisitionDetectionMessage
            {
                get
                {
                    return _AcquisitionDetectionMessage;
                }

                set
                {
                    _AcquisitionDetectionMessage = value;
                    RaisePropertyChangedEvent("AcquisitionDetectionMessage");
                }
            }

            public string AcquisitionDetectionInstruction
            {
                get
                {
                    return _AcquisitionDetectionInstruction;
                }

                set
                {
                    _AcquisitionDetectionInstruction = value;
                    RaisePropertyChangedEvent("AcquisitionDetectionInstruction");
                }
            }

            /// <summary>
            /// The setter is private, so only the Continue command toggles it. The same value feeds
            /// RunContinueCommandCanExecute, which disables the button while a run is in progress.
            /// </summary>
            public bool EnableButtons
            {
                get
                {
                    return _bEnableButtons;
                }

                private set
                {
                    _bEnableButtons = value;
                    RaisePropertyChangedEvent("EnableButtons");
                }
            }

            public string EncoderScanInfo
            {
                get
                {
                    return _EncoderScanInfo;
                }

                set
                {
                    _EncoderScanInfo = value;
                    RaisePropertyChangedEvent("EncoderScanInfo");
                }
            }

            public string HorizontalScanInfo
            {
                get
                {
                    return _HorizontalScanInfo;
                }

                set
                {
                    _HorizontalScanInfo = value;
                    RaisePropertyChangedEvent("HorizontalScanInfo");
                }
            }

            public string VerticalScanInfo
            {
                get
                {
                    return _VerticalScanInfo;
                }

                set
                {
                    _VerticalScanInfo = value;
                    RaisePropertyChangedEvent("VerticalScanInfo");
                }
            }

            public string SimulationScanInfo
            {
                get
                {
                    return _SimulationScanInfo;
                }

                set
                {
                    _SimulationScanInfo = value;
                    RaisePropertyChangedEvent("SimulationScanInfo");
                }
            }

            public Visibility GoBackEnabled
            {
                get
                {
                    return _GoBackEnabled;
                }

                set
                {
                    _GoBackEnabled = value;
                    RaisePropertyChangedEvent("GoBackEnabled");
                }
            }

            public Visibility ContinueEnabled
            {
                get
                {
                    return _ContinueEnabled;
                }

                set
                {
                    _ContinueEnabled = value;
                    RaisePropertyChangedEvent("ContinueEnabled");
                }
            }
        #endregion Properties

        #region Commands
            private DelegateCommand _runContinueCommand;
            /// <summary>
            /// The command is created on first access and cached, so the view always binds to the
            /// same instance.
            /// </summary>
            public ICommand RunContinueCommand
            {
                get
                {
                    return _runContinueCommand ?? (_runContinueCommand = new DelegateCommand(RunContinueCommandExecuted, RunContinueCommandCanExecute));
                }
            }
            public bool RunContinueCommandCanExecute()
            {
                return EnableButtons;
            }
            /// <summary>
            /// Order of work: save if every scan is done; otherwise capture the counter, reset the
            /// texts, run one scan step, and then show its result.
            /// </summary>
            public void RunContinueCommandExecuted()
            {
                // Check whether action was initiated before (re-)entering the call.
                if (!EnableButtons)
                {
                    return;
                }

                // Set the Enable flag to false to prevent re-entry until execution is complete.
                EnableButtons = false;

                try
                {
                    // When all four flags are set, this click saves the setup instead of scanning.
                    // The early return still passes through the finally block, so the buttons are
                    // re-enabled.
                    if (ScansCompleteSaveDialog())
                        return;

                    int nInitialOverrunCount;
                    // The counter is read before the scan so that the process methods can compare
                    // it afterwards. A rise in the counter during the scan is reported as an
                    // overrun. For example, a count captured as 3 that reads 4 afterwards takes
                    // the overrun branch.
                    SetAcquisitionUiParameters(out nInitialOverrunCount);

                    bool okToProceed = DoScanning();

                    // Must run after DoScanning, because it chooses the step from the flags as
                    // they stand once the scan has returned.
                    ProcessScanResultsForUiDisplay(nInitialOverrunCount, okToProceed);
                }
                finally
                {
                    // Reset the indicator flag to allow button actions to initiate.
                    EnableButtons = true;
                }
            }

            /// <summary>
            /// Picks the first unset flag, in the same order DoScanning uses, and hands the scan
            /// result to that step's process method. That method sets the flag on success, which
            /// makes the next click move on. For example, with the encoder and horizontal flags set
            /// and the vertical flag clear, the result goes to ProcessCoarseVerticalScan.
            /// </summary>
            private void ProcessScanResultsForUiDisplay(int nInitialOverrunCount, bool okToProceed)
            {
                if (SystemConfig.Instance.EncoderScanCompletedSuccessfully == false)
                {
                    // Process the encoder scan.
                    ProcessEncoderScan(okToProceed);
                }
                else if (SystemConfig.Instance.HorizontalScanCompletedSuccessfully == false)
                {
                    // Process the horizontal coarse detection scan.
                    ProcessCoarseHorizontalScan(okToProceed, nInitialOverrunCount);
                }
                else if (SystemConfig.Instance.VerticalScanCompletedSuccessfully == false)
                {
                    // Process the vertical coarse detection scan.
                    ProcessCoarseVerticalScan(okToProceed);
                }
                else if (SystemConfig.Instance.SimulationScanCompletedSuccessfully == false)
                {
                    // Process the horizontal fine detection scan.
                    ProcessFineHorizontalScan(okToProceed, nInitialOverrunCount);
                }
            }

            /// <summary>
            /// Returns the result of the one step it attempts. With the encoder flag clear it runs
            /// the encoder scan; otherwise BackEndCall runs whichever target scan is pending.
            /// </summary>
            private bool DoScanning()
            {
                if (SystemConfig.Instance.EncoderScanCompletedSuccessfully == false)
                {
                    bool scanOk = EncoderScan();

                    // For a manual linear-instruction MultiAxisRobot system, a successful encoder
                    // scan is processed here, which sets its flag, and the coarse horizontal scan
                    // runs in the same click. ProcessScanResultsForUiDisplay then sees the encoder
                    // flag set and applies BackEndCall's result to the horizontal step.
                    if (scanOk && Utility.GetMotionInstructionType() == eMotionSystemInstructionType.LinearManual && SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.MultiAxisRobot)
                    {
                        ProcessEncoderScan(true);

                        return BackEndCall();
                    }
                    else
                    {
                        return scanOk;
                    }
                }
                else
                {
                    return BackEndCall();
                }
            }

            /// <summary>
            /// Clears the message and instruction, then runs UpdateStrings followed by
            /// SetScanMessage. In that order, completed rows show ticks and the highlighted row
            /// shows "Processing..." while the scan runs.
            /// </summary>
            private void SetAcquisitionUiParameters(out int nInitialOverrunCount)
            {
                nInitialOverrunCount = SystemConfig.Instance.EnelbeVexrunCount;

                AcquisitionDetectionInstruction = "";
                AcquisitionDetectionMessage = "";

                // Hide GoBack and keep Continue visible for duration of processing.
                GoBackEnabled = Visibility.Collapsed;
                ContinueEnabled = Visibility.Visible;

                UpdateStrings();
                SetScanMessage();
            }

            /// <summary>
            /// Returns true whenever all four scans are complete, even if the save was cancelled or
            /// failed, so such a click never starts a scan. Navigation to the calibration page
            /// happens only after a successful save.
            /// </summary>
            private bool ScansCompleteSaveDialog()
            {
                if (SystemConfig.Instance.EncoderScanCompletedSuccessfully &&
                    SystemConfig.Instance.HorizontalScanCompletedSuccessfully &&
                    SystemConfig.Instance.VerticalScanCompletedSuccessfully &&
                    SystemConfig.Instance.SimulationScanCompletedSuccessfully)
                {
                    // Display the "save" dialog.
                    bool saved = SaveSetup();
                    if (saved)
                    {
                        _mainViewControlViewModel.MyContentString("CalibrateOneControlViewModel");
                    }

                    return true;
                }
                return false;
            }

            private DelegateCommand _runGoBackCommand;
            public ICommand RunGoBackCommand
            {
                get
                {
                    return _runGoBackCommand ?? (_runGoBackCommand = new DelegateCommand(RunGoBackCommandExecuted, RunGoBackCommandCanExecute));
                }
            }

            /// <summary>
            /// Always true, so Go Back stays usable even while EnableButtons is false.
            /// </summary>
            public bool RunGoBackCommandCanExecute()
            {
                return true;
            }

            /// <summary>
            /// Clears progress before navigating, so coming back to this page restarts at the
            /// encoder scan.
            /// </summary>
            public void RunGoBackCommandExecuted()
            {
                ResetScan();

                _mainViewControlViewModel.MyContentString("SetupDistancePerCycleWorkingSectionViewModel");
            }

            /// <summary>
            /// Clears the shared completion flags together with the row texts and highlight. The
            /// image visibility, Continue label and instruction are left as they are.
            /// </summary>
            private void ResetScan()
            {
                SystemConfig.Instance.EncoderScanCompletedSuccessfully = false;
                SystemConfig.Instance.HorizontalScanCompletedSuccessfully = false;
                SystemConfig.Instance.VerticalScanCompletedSuccessfully = false;
                SystemConfig.Instance.SimulationScanCompletedSuccessfully = false;

                AcquisitionDetectionMessage = string.Empty;
                EncoderScanInfo = "Not started";
                HorizontalScanInfo = "Not started";
                VerticalScanInfo = "Not started";
                SimulationScanInfo = "Not started";

                EncoderScanEnabled = true;
                HorizontalScanEnabled = false;
                VerticalScanEnabled = false;
                SimulationScanEnabled = false;
            }

        #endregion Commands

        #region Code

            /// <summary>
            /// Only writes ticks for completed steps. Rows that are not complete keep their current
            /// text, such as "Failed", until SetScanMessage overwrites the highlighted row.
            /// </summary>
            public void UpdateStrings()
            {
                if (SystemConfig.Instance.EncoderScanCompletedSuccessfully)
                {
                    EncoderScanInfo = "√";
                }

                if (SystemConfig.Instance.HorizontalScanCompletedSuccessfully)
                {
                    HorizontalScanInfo = "√";
                }

                if (SystemConfig.Instance.VerticalScanCompletedSuccessfully)
                {
                    VerticalScanInfo = "√";
                }

                if (SystemConfig.Instance.SimulationScanCompletedSuccessfully)
                {
                    SimulationScanInfo = "√";
                }
            }

            /// <summary>
            /// When the encoder row is not visible, moves the highlight straight to the horizontal
            /// row.
            /// </summary>
            public void SetEncoderScanDisplay()
            {
                if (EncoderScanVisibility != Visibility.Visible)
                {
                    EncoderScanEnabled = false;
                    HorizontalScanEnabled = true;
                }
            }

            /// <summary>
            /// Hands the sensor list and the acquisition FIFO list to FieldCalibrationApi before
            /// detection. The move prompt is skipped for MultiAxisRobot here; in that manual path,
            /// BackEndCall shows it before the horizontal scan that follows in the same click.
            /// </summary>
            public bool EncoderScan()
            {
                SystemConfig systemConfiguration = SystemConfig.Instance;

                bool encoderScan = false;

                FieldCalibrationApi.Instance.SetupSensorList = ApplicationSensorList.Instance.SensorList;
                FieldCalibrationApi.Instance.SetupSubjects = systemConfiguration.List_ICogAcqFifos;

                if (Utility.GetMotionInstructionType() == eMotionSystemInstructionType.LinearManual && SystemConfig.Instance.MotionControlSystemType != eMotionControlSystemType.MultiAxisRobot)
                {
                    ShowMoveStagePrompt();
                }

                // The first argument is true only for a ConveyorBelt system. Both calls pass the
                // configured scan duration.
                if (systemConfiguration.MotionControlSystemType == eMotionControlSystemType.ConveyorBelt)
                {
                    encoderScan = Utility.DetectEncoderParameters(true, systemConfiguration.ScanDurationInSeconds);
                }
                else
                {
                    encoderScan = Utility.DetectEncoderParameters(false, systemConfiguration.ScanDurationInSeconds);
                }

                // If using a linear stage move the start position back to zero.
                if (systemConfiguration.MotionControlSystemType == eMotionControlSystemType.LinearStage
                    || systemConfiguration.MotionControlSystemType == eMotionControlSystemType.MultiAxisRobot)
                {
                    // Only plugin-controlled stages are moved back to the start position after
                    // detection, so the next scan begins there. Manually moved systems are left
                    // where they are.
                    if (systemConfiguration.LinearStageType == eLinearStageType.ControlledByPlugin)
                    {
                        Utility.MoveToStartPosition();
                    }
                }

                return encoderScan;
            }

            /// <summary>
            /// Both branches show a modal dialog and block until it is closed. In the format
            /// string, {2} inserts the newline between step one ({0}) and step two ({1}).
            /// </summary>
            private static void ShowMoveStagePrompt()
            {
                if (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.LinearStage)
                {
                    string moveStageInstructions = string.Format("{0}{2}{1}", "1.   Move the system to the start position. Wait until system stops moving.",
                                   "2.   Click OK and begin moving system to end position to start acquisition.", Environment.NewLine);
                    var moveStageToEndPositionCognexMessageBox = new CognexMessageBox(moveStageInstructions, "Motion and image acquisition...");
                    moveStageToEndPositionCognexMessageBox.CloseButtonText = "OK";

                    moveStageToEndPositionCognexMessageBox.ShowDialog();
                }
                else
                {
                    MoveStageToEndPromptDialog dlg = new MoveStageToEndPromptDialog();
                    dlg.Title = "Motion and image acquisition...";
                    dlg.Prompt.Text = "Synchronize motion and image acquisition using the following steps:";
                    dlg.Instruction1.Text = "1.   Reset the motion to the start position";
                    dlg.Instruction2.Text = "2.   Activate the timer";
                    dlg.Instruction3.Text = "3.   Begin moving to the end position once the timer reaches zero"; 

                    dlg.ShowDialog();
                }
            }

            /// <summary>
            /// On success, shows the detected encoder values, sets the encoder flag, shows the
            /// horizontal image and moves the highlight. On failure, shows LastErrorMessage, keeps
            /// the flag clear and relabels Continue as Retry.
            /// </summary>
            private void ProcessEncoderScan(bool bOkToProceed)
            {
                if (bOkToProceed)
                {
                    string direction = "Negative";
                    if (SystemConfig.Instance.EncoderPositiveDirection)
                    {
                        direction = "Positive";
                    }

                    EncoderScanInfo = "√";

                    // "0.0000" always prints four decimals. For example, a rate of 1234.5 is shown
                    // as "1234.5000 ticks/sec".
                    string msg = "Encoder ticks: " + SystemConfig.Instance.EncoderCount + Environment.NewLine +
                    "Direction: " + direction + Environment.NewLine +
                    "Encoder Rate: " + SystemConfig.Instance.EncoderRate.ToString("0.0000") + " ticks/sec";
                    AcquisitionDetectionMessage = msg;

                    AcquisitionDetectionInstruction = "Click Perform Highlighted Scan to start the scan in bold.";
                    SystemConfig.Instance.EncoderScanCompletedSuccessfully = true;
                    ContinueButtonContent = NextScan;
                    IsHorizontalImageVisible = Visibility.Visible;

                    SetupEncoderScanVisibility();
                }
                else
                {
                    EncoderScanInfo = "Failed";

                    AcquisitionDetectionMessage = SystemConfig.Instance.LastErrorMessage;
                    AcquisitionDetectionInstruction = "Click to restart scanning.";
                    SystemConfig.Instance.EncoderScanCompletedSuccessfully = false;
                    ContinueButtonContent = RetryScan;
                }
            }

            /// <summary>
            /// If the encoder row is displayed, the highlight moves to the horizontal row. If the
            /// row is collapsed, the encoder row stays highlighted and the horizontal row is not.
            /// </summary>
            private void SetupEncoderScanVisibility()
            {
                if (EncoderScanVisibility != Visibility.Collapsed)
                {
                    HorizontalScanEnabled = true;
                    EncoderScanEnabled = false;
                }
                else
                {
                    HorizontalScanEnabled = false;
                    EncoderScanEnabled = true;
                }
            }

            /// <summary>
            /// Shows the prompt that matches the motion instruction type, runs the first pending
            /// target scan, and returns its result. It returns false when no target scan is
            /// pending.
            /// </summary>
            private bool BackEndCall()
            {
                bool bret = false;

                if (Utility.GetMotionInstructionType() == eMotionSystemInstructionType.LinearManual)
                {
                    ShowMoveStagePrompt();
                }
                else if (Utility.GetMotionInstructionType() == eMotionSystemInstructionType.ConveryorManual)
                {
                    string conveyorConfiguration = "Release the target on the conveyor.\r\nWhen it reaches the start position click OK.";
                    CognexMessageBox conveyorConfigurationCognexMessageBox = new CognexMessageBox(conveyorConfiguration, "Notification");
                    conveyorConfigurationCognexMessageBox.CloseButtonText = "OK";

                    conveyorConfigurationCognexMessageBox.ShowDialog();
                }
                else if (Utility.GetMotionInstructionType() == eMotionSystemInstructionType.ConveyorSemiAuto)
                {
                    string conveyorConfigurationSemiAuto = "Make sure your conveyor system is running at the desired speed then click OK.";
                    CognexMessageBox conveyorConfigurationStartCognexMessageBox = new CognexMessageBox(conveyorConfigurationSemiAuto, "Notification");
                    conveyorConfigurationStartCognexMessageBox.CloseButtonText = "OK";

                    conveyorConfigurationStartCognexMessageBox.ShowDialog();
                }

                // Show, unlike ShowDialog, returns at once, so detection runs on this thread while
                // the dialog is displayed. The dialog is closed as soon as detection returns.
                PleaseWaitDialog dlgPleaseWait = new PleaseWaitDialog("Target scan in progress...");
                dlgPleaseWait.Topmost = false;
                dlgPleaseWait.Show();

                if (SystemConfig.Instance.HorizontalScanCompletedSuccessfully == false)
                {
                    // The scan length is handed over only when it is positive. Zero or a negative
                    // value leaves FieldCalibrationApi's current setting in place.
                    if(SystemConfig.Instance.StageMotionDistance_mm > 0)
                    {
                        FieldCalibrationApi.Instance.SetupScanLength = SystemConfig.Instance.StageMotionDistance_mm;
                    }
                    bret = Utility.DetectCoarseHorizontalAcquisitionParameters();
                }
                else if (SystemConfig.Instance.VerticalScanCompletedSuccessfully == false)
                {
                    bret = Utility.DetectCoarseVerticalAcquisitionParameters();
                }
                else if (SystemConfig.Instance.SimulationScanCompletedSuccessfully == false)
                {
                    bret = Utility.DetectFineHorizontalAcquisitionParameters(_ConfigurationMode);
                }

                dlgPleaseWait.Close();

                // Move the plugin driven stages back to their start positions.
                if (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.LinearStage
                    || SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.MultiAxisRobot)
                {
                    if (SystemConfig.Instance.LinearStageType == eLinearStageType.ControlledByPlugin)
                    {
                        Utility.MoveToStartPosition();
                    }
                }

                return bret;
            }

            /// <summary>
            /// On success, swaps the horizontal image for the vertical one, moves the highlight to
            /// the vertical row and keeps Go Back hidden. On failure, shows Go Back and an
            /// instruction that depends on whether an overrun occurred.
            /// </summary>
            private void ProcessCoarseHorizontalScan(bool bOkToProceed, int initialOverrunCount)
            {
                if (bOkToProceed)
                {
                    HorizontalScanInfo = "√";
                    AcquisitionDetectionInstruction = "Click Perform Highlighted Scan to start the scan in bold.";
                    SystemConfig.Instance.HorizontalScanCompletedSuccessfully = true;
                    IsHorizontalImageVisible = Visibility.Hidden;
                    IsVerticalImageVisible = Visibility.Visible;

                    VerticalScanEnabled = true;
                    HorizontalScanEnabled = false;

                    ContinueButtonContent = NextScan;
                    GoBackEnabled = Visibility.Collapsed;
                }
                else
                {
                    HorizontalScanInfo = "Failed";
                    GoBackEnabled = Visibility.Visible;
                    ContinueButtonContent = RetryScan;

                    // The count rose during the scan, so LastErrorMessage is replaced with overrun
                    // text before it is shown below. The instruction mentions adjusting properties
                    // rather than distance when FieldCalibrationApi reports that
                    // distance-per-cycle setup is available.
                    if (initialOverrunCount < SystemConfig.Instance.EnelbeVexrunCount)
                    {
                        AcquisitionDetectionInstruction = "Click Go Back to specify the distance, or click Retry to restart the current scan.";
                        if(FieldCalibrationApi.Instance.SetupDistancePerCycleAvailable)
                        {
                            AcquisitionDetectionInstruction = "Click Go Back to adjust properties, or click Retry to restart the current scan.";
                        }
                        SystemConfig.Instance.LastErrorMessage = "Overrun error occurred, see troubleshooting guide for guidance.";
                    }
                    else
                    {
                        AcquisitionDetectionInstruction = "Click Go Back to adjust properties, or click Retry to restart the current scan.";
                    }

                    AcquisitionDetectionMessage = SystemConfig.Instance.LastErrorMessage;
                }
            }
            
            /// <summary>
            /// On success, shows the horizontal image again and highlights the fine horizontal row.
            /// On failure, keeps the vertical row highlighted for a retry.
            /// </summary>
            private void ProcessCoarseVerticalScan(bool bOkToProceed)
            {
                if (bOkToProceed)
                {
                    VerticalScanInfo = "√";
                    AcquisitionDetectionInstruction = "Click Perform Highlighted Scan to start the scan in bold.";
                    SystemConfig.Instance.VerticalScanCompletedSuccessfully = true;
                    IsHorizontalImageVisible = Visibility.Visible;
                    IsVerticalImageVisible = Visibility.Hidden;

                    SimulationScanEnabled = true;
                    VerticalScanEnabled = false;

                    ContinueButtonContent = NextScan;
                }
                else
                {
                    VerticalScanInfo = "Failed";

                    AcquisitionDetectionInstruction = "Click to restart scanning.";
                    ContinueButtonContent = RetryScan;
                    // Asks WPF to re-evaluate CanExecute on all commands, so the buttons pick up
                    // the new state at once.
                    System.Windows.Input.CommandManager.InvalidateRequerySuggested();
                    AcquisitionDetectionMessage = SystemConfig.Instance.LastErrorMessage;
                    // Compares exact types, so subclasses of these exception types do not receive
                    // the extra line listing the frustum sets.
                    if (SystemConfig.Instance.LastException != null
                        && (SystemConfig.Instance.LastException.GetType() == typeof(AutoConfigurationToolUnresolvedSensorException)
                        || SystemConfig.Instance.LastException.GetType() == typeof(AutoConfigurationToolNotReevmeVioception)))
                    {
                        AcquisitionDetectionMessage += Environment.NewLine + "One frustum from each set listed below must be seen during the vertical scan:" +
                            Environment.NewLine + SystemConfig.Instance.SetupVerticalScanFrustumIndices;
                    }                 
                }
            }

            /// <summary>
            /// On success, shows the encoder values together with the derived scales and clears the
            /// highlight. On failure, handles an overrun by switching the configuration mode for
            /// the retry.
            /// </summary>
            private void ProcessFineHorizontalScan(bool bOkToProceed, int initialOverrunCount)
            {
                if (bOkToProceed)
                {
                    SimulationScanInfo = "√";
                    AcquisitionDetectionInstruction = "";
                    SystemConfig.Instance.SimulationScanCompletedSuccessfully = true;

                    string direction = "Negative";
                    if (SystemConfig.Instance.EncoderPositiveDirection)
                    {
                        direction = "Positive";
                    }
                    string msg = "Encoder ticks: " + SystemConfig.Instance.EncoderCount + Environment.NewLine +
                    "Direction: " + direction + Environment.NewLine +
                    "Encoder Rate: " + SystemConfig.Instance.EncoderRate.ToString("0.0000") + " ticks/sec";

                    // "0.#####" prints up to five decimals and drops trailing zeros. For example,
                    // 0.0125 prints as "0.0125" and 2 prints as "2".
                    string msgLateralDistance =
                        "Distance / Cycle:  " + SystemConfig.Instance.DistancePerCycle.ToString("0.#####") + " mm" + Environment.NewLine +
                        "X Scale:  " + SystemConfig.Instance.X_Scale.ToString("0.#####") + " mm/pixel" + Environment.NewLine +
                        "Y Scale:  " + SystemConfig.Instance.Y_Scale.ToString("0.#####") + " mm/pixel" + Environment.NewLine +
                        "Z Scale:  " + SystemConfig.Instance.Z_Scale.ToString("0.#####") + " mm/pixel";

                    AcquisitionDetectionMessage = msg + Environment.NewLine + msgLateralDistance;
                    IsHorizontalImageVisible = Visibility.Hidden;
                    IsVerticalImageVisible = Visibility.Hidden;
                    SimulationScanEnabled = false;

                    // All four flags are now set, so the next Continue click goes to
                    // ScansCompleteSaveDialog and saves instead of scanning.
                    ContinueButtonContent = SaveSensorSettings;
                }
                else
                {
                    SimulationScanInfo = "Failed";
                    AcquisitionDetectionMessage = SystemConfig.Instance.LastErrorMessage;
                    AcquisitionDetectionInstruction = "Click to restart scanning.";
                    ContinueButtonContent = RetryScan;

                    // Worked case: on the first overrun in the default mode, the message says
                    // steps per line are changing and the mode becomes SensorImageOverlap, which
                    // BackEndCall passes to the retry. If that retry overruns too, the
                    // troubleshooting message is shown.
                    if (initialOverrunCount < SystemConfig.Instance.EnelbeVexrunCount)
                    {
                        if(_ConfigurationMode != AutoConfigurationMode.SensorImageOverlap)
                        {
                            AcquisitionDetectionMessage = "Overrun occurred, changing steps per line.";
                        }
                        else
                        {
                            AcquisitionDetectionMessage = "Overrun error occurred, see troubleshooting guide for guidance.";
                        }

                        _ConfigurationMode = AutoConfigurationMode.SensorImageOverlap;
                    }                    
                    else
                    {
                        // A failure without an overrun and without a recorded exception keeps Go
                        // Back hidden, leaving Retry as the only way forward.
                        if (SystemConfig.Instance.LastException == null)
                        {
                            this.GoBackEnabled = Visibility.Collapsed;
                            AcquisitionDetectionInstruction = "Click to restart scanning.";
                        }
                    }
                }
            }

            /// <summary>
            /// Returns true only when the user picks a file and saving completes without an
            /// exception. Cancelling the dialog returns false without saving.
            /// </summary>
            private bool SaveSetup()
            {
                Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();

                dlg.InitialDirectory = Utility.GetSetupDirectory();
                dlg.FileName = Utility.GetSetupFilename();

                dlg.Title = "Save Setup Configuration File";
                dlg.DefaultExt = ".zip";
                dlg.Filter = "ZIP files (*.zip)|*.zip|All files (*.*)|*.*";
                dlg.FilterIndex = 1;
                dlg.RestoreDirectory = true;

                // ShowDialog returns a nullable bool; both null and false are treated as a cancel.
                Nullable<bool> result = dlg.ShowDialog();
                if (result == true)
                {
                    PleaseWaitDialog dlgPleaseWait = new PleaseWaitDialog("Saving setup configuration file...");
                    dlgPleaseWait.Topmost = false;
                    dlgPleaseWait.Show();

                    try
                    {
                        // Both values are passed by value, so any text the save routine produces
                        // for messageErrors is not read back here.
                        bool overwriteCfgs = false;
                        string messageErrors = string.Empty;

                        FieldCalibrationApi.Instance.SaveConfiguration(dlg.FileName,
                            SystemConfig.Instance.List_ICogAcqFifos,
                            SystemConfig.Instance.MotionControlSystemType.ToString(),
                            overwriteCfgs,
                            messageErrors);

                        // Clears the current calibration file entries and records the new setup
                        // file, then writes the preferences to the application preferences file.
                        ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_Directory = string.Empty;
                        ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_FilePath = string.Empty;
                        // The folder of the chosen file is stored, so it matches the saved file path
                        // even if the user browsed elsewhere.
                        ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_SetupFile_Directory = Path.GetDirectoryName(dlg.FileName);
                        ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_SetupFile_FilePath = dlg.FileName;
                        ApplicationPreferences.Instance.SaveApplicationPreferences(SystemConfig.Instance.ApplicationPreferencesFile_FilePath);
                    }
                    catch (Exception)
                    {
                        // Any exception from saving or from writing the preferences is reported
                        // with this box and counts as not saved. The finally block closes the wait
                        // dialog on both paths.
                        MessageBox.Show("Unable to save setup file", "Saving Setup File Error");
                        return false;
                    }
                    finally
                    {
                        dlgPleaseWait.Close();
                    }

                    return true;
                }

                return false;
            }

            #region Utility

            /// <summary>
            /// Marks only the first highlighted row as processing, checking in the order encoder,
            /// horizontal, vertical, simulation. When no row is highlighted, nothing changes.
            /// </summary>
            private void SetScanMessage()
            {
                if (EncoderScanEnabled)
                {
                    EncoderScanInfo = processingMessage;
                }
                else if (HorizontalScanEnabled)
                {
                    HorizontalScanInfo = processingMessage;
                }
                else if (VerticalScanEnabled)
                {
                    VerticalScanInfo = processingMessage;
                }
                else if (SimulationScanEnabled)
                {
                    SimulationScanInfo = processingMessage;
                }
            }

            #endregion Utility

        #endregion Code
    }
}
