/*
 * Backs the motion-setup screen, where the user picks the motion system type, how a linear stage
 * is driven, the trigger mode and an input line, and can load, test or unload a motion plug-in.
 * Most properties read and write SystemConfig.Instance directly instead of local fields, so these
 * choices are shared state seen by other screens. The commands are lazily built DelegateCommands
 * whose can-execute checks read PluginLoaded, the motion type and the stage type from that same
 * singleton. Continue first applies trigger settings to the acquisition FIFOs and moves to the
 * distance-per-cycle screen only if that succeeds. Go Back clears the scan-completed flags and
 * returns to sensor setup.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.IO;
using Microsoft.Win32;
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Models;
using Cognex.DisplacementSensorFieldCalibrator.Views;
using Cognex.FieldCalibrationApplication.Core;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    public class SetupMotionViewModel : ViewModelBase
    {
        /// <summary>
        /// Navigation target: RunContinueCommandExecuted and RunGoBackCommandExecuted switch
        /// screens by passing a view model name string to its MyContentString method.
        /// </summary>
        private MainViewControlViewModel _mainViewControlViewModel;

        private string _pluginFilename;
        private bool _isUsingDirectConnectCable;
        /// <summary>
        /// Local mirror of the loaded state for binding; the can-execute checks read
        /// SystemConfig.Instance.PluginLoaded instead.
        /// </summary>
        private bool _isPlugginLoaded;
        private int _selectedIndexInputLine;
        private InputLineTypeCriteria _selectedInputLine;
        private string _txtLoadPlugIn;

        private DelegateCommand _runLoadPlugInCommand;
        private DelegateCommand _runTestPlugInCommand;
        private DelegateCommand _runManualControlCommand;
        private DelegateCommand _runContinueCommand;
        private DelegateCommand _runGoBackCommand;

        public DispatchingObservableCollection<InputLineTypeCriteria> InputLineList { get; set; }

        /// <summary>
        /// Starts true, but the three SystemConfig trigger flags are only written once the
        /// IsManuallyTriggered setter runs.
        /// </summary>
        private bool _isManuallyTriggered = true;
        private bool _isRadioButtonYesEnabled = true;

        public SetupMotionViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            _mainViewControlViewModel = mainViewControlViewModel;

            TxtLoadPlugIn = "<--- Click to load a plug-in";

            SystemConfig.Instance.PluginLoaded = false;

            SetupInputLineList();

            SelectedInputLine = InputLineList[0];

            SetEnabledStateForYesButton(true);
        }

        /// <summary>
        /// Builds only the input line list and the Yes button state; it leaves the navigation
        /// target unset and does not touch the prompt text or PluginLoaded.
        /// </summary>
        public SetupMotionViewModel()
        {
            SetupInputLineList();

            SelectedInputLine = InputLineList[0];

            SetEnabledStateForYesButton(true);
        }

        /// <summary>
        /// With setup true the button is always enabled. With setup false it is disabled only when
        /// the sensor family is DS1000 and the motion type is ConveyorBelt. For example, DS1000
        /// with LinearStage enables it, and a non-DS1000 family with ConveyorBelt falls through to
        /// the final line and also enables it.
        /// </summary>
        public void SetEnabledStateForYesButton(bool setup)
        {
            if (!setup)
            {
                if (SensorHandler.GetSensorFamily(SystemConfig.Instance.CognexSensor) == SensorFamily.DS1000)
                {
                    if (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.ConveyorBelt)
                    {
                      RadioButtonYesEnabled = false;
                      return;
                    }
                    RadioButtonYesEnabled = true;
                    return;
                }
            }

            RadioButtonYesEnabled = true;
        }

        public bool RadioButtonYesEnabled
        {
            get
            {
                return _isRadioButtonYesEnabled;
            }
            set
            {
                _isRadioButtonYesEnabled = value;
                RaisePropertyChangedEvent("RadioButtonYesEnabled");
            }
        }

        public int SelectedIndexInputLine
        {
            get
            {
                //Needed this line because combobox adds an extra event at the end and it would clear out the SelectedInputLine.
                if (_selectedIndexInputLine < 0)
                {
                    return 0;
                }
                return _selectedIndexInputLine;
            }
            set
            {
                _selectedIndexInputLine = value;
                RaisePropertyChangedEvent("SelectedIndexInputLine");
            }
        }

        public InputLineTypeCriteria SelectedInputLine
        {
            get
            {
                // A null selection yields a new Unknown placeholder on every read; it is not
                // stored, so the field stays null until a real item is set.
                if (_selectedInputLine == null)
                {
                    return new InputLineTypeCriteria { Text = " ", Value = eInputLine.Unknown };
                }
                return _selectedInputLine;
            }
            set
            {
                _selectedInputLine = value;
                RaisePropertyChangedEvent("SelectedInputLine");
            }
        }

        private void SetupInputLineList()
        {
            InputLineList = new DispatchingObservableCollection<InputLineTypeCriteria>() 
            { 
                new InputLineTypeCriteria() { Text = "0", Value = eInputLine.InputLine_0 },
                new InputLineTypeCriteria() { Text = "1", Value = eInputLine.InputLine_1 },
                new InputLineTypeCriteria() { Text = "2", Value = eInputLine.InputLine_2 },
                new InputLineTypeCriteria() { Text = "3", Value = eInputLine.InputLine_3 },
                new InputLineTypeCriteria() { Text = "4", Value = eInputLine.InputLine_4 },
                new InputLineTypeCriteria() { Text = "5", Value = eInputLine.InputLine_5 },
                new InputLineTypeCriteria() { Text = "6", Value = eInputLine.InputLine_6 },
                new InputLineTypeCriteria() { Text = "7", Value = eInputLine.InputLine_7 } 
            };
        }

        public bool IsUsingDirectConnectCable
        {
            get { return _isUsingDirectConnectCable; }
            set
            {
                _isUsingDirectConnectCable = value;
                RaisePropertyChangedEvent("IsUsingDirectConnectCable");
            }
        }

        public bool IsPlugginLoaded
        {
            get { return _isPlugginLoaded; }
            set 
            { 
                _isPlugginLoaded = value;
                RaisePropertyChangedEvent("IsPlugginLoaded");
            }
        }

        /// <summary>
        /// Expects a non-null path, since Length is read directly. An empty string clears the
        /// prompt to empty rather than restoring the placeholder. A path such as
        /// C:\plugins\Stage.dll is shown as "File:  Stage.dll", a new line, then "Path:
        /// C:\plugins".
        /// </summary>
        public string PluginFilename
        {
            get { return _pluginFilename; }
            set
            {
                _pluginFilename = value;

                if (value.Length == 0)
                {
                    TxtLoadPlugIn = value;
                }
                else
                {
                    TxtLoadPlugIn = string.Format("File:  {0}{1}Path:  {2}",
                                                    Path.GetFileName(value),
                                                    Environment.NewLine,
                                                    Path.GetDirectoryName(value));
                }
            }
        }

        public string TxtLoadPlugIn
        {
            get
            {
                return _txtLoadPlugIn;
            }
            set
            {
                _txtLoadPlugIn = value;
                RaisePropertyChangedEvent("TxtLoadPlugIn");
            }
        }

        /// <summary>
        /// Stored only in SystemConfig. Choosing ConveyorBelt also resets the stage type to
        /// Unknown, and every change re-evaluates the Yes button with setup false, so DS1000 on a
        /// conveyor disables it.
        /// </summary>
        public eMotionControlSystemType MotionType
        {
            get
            {
                return SystemConfig.Instance.MotionControlSystemType;
            }
            set
            {
                SystemConfig.Instance.MotionControlSystemType = value;

                if (value == eMotionControlSystemType.ConveyorBelt)
                {
                    // Goes through the LinearStageType property so its own change notification
                    // fires when the value really changes.
                    LinearStageType = eLinearStageType.Unknown;
                }

                SetEnabledStateForYesButton(false);

                // Raised last, after the stage type and button state are updated, so bindings read
                // consistent values.
                RaisePropertyChangedEvent("MotionType");
            }
        }

        /// <summary>
        /// Writes and notifies only on an actual change; setting the same value does nothing.
        /// </summary>
        public eLinearStageType LinearStageType
        {
            get { return SystemConfig.Instance.LinearStageType; }
            set
            {
                if (SystemConfig.Instance.LinearStageType != value)
                {
                    SystemConfig.Instance.LinearStageType = value;
                    RaisePropertyChangedEvent("LinearStageType");
                }
            }
        }

        /// <summary>
        /// The three SystemConfig flags are always written as a set. True means acquisition starts
        /// on the first encoder tick, with no hardware trigger. False means the trigger starts
        /// acquisition and the sensors are treated as wired to a hardware trigger.
        /// </summary>
        public bool IsManuallyTriggered
        {
            get { return _isManuallyTriggered; }
            set 
            { 
                _isManuallyTriggered = value;

                if (_isManuallyTriggered)
                {
                    SystemConfig.Instance.TriggerWillStartImageAcquisition = false;
                    SystemConfig.Instance.ImageAcquisitionWillStartWithFirstEncoderTick = true;
                    SystemConfig.Instance.SensorsConnectedToHardwareTrigger = false;
                }
                else
                {
                    SystemConfig.Instance.TriggerWillStartImageAcquisition = true;
                    SystemConfig.Instance.ImageAcquisitionWillStartWithFirstEncoderTick = false;
                    SystemConfig.Instance.SensorsConnectedToHardwareTrigger = true;
                }

                RaisePropertyChangedEvent("IsManuallyTriggered");
            }
        }

        #region Plugin Controls

        /// <summary>
        /// Created on first read and cached, so every binding shares one command instance.
        /// </summary>
        public ICommand RunLoadPlugInCommand
        {
            get
            {
                if (_runLoadPlugInCommand == null)
                {
                    _runLoadPlugInCommand = new DelegateCommand(RunLoadPlugInCommandExecuted, RunLoadPlugInCommandCanExecute);
                }

                return _runLoadPlugInCommand;
            }
        }

        /// <summary>
        /// Loading is offered only while no plug-in is loaded, the opposite of the test command's
        /// condition.
        /// </summary>
        public bool RunLoadPlugInCommandCanExecute()
        {
            return (SystemConfig.Instance.PluginLoaded == false);
        }

        public void RunLoadPlugInCommandExecuted()
        {
            // The success value returned by LoadPluginFile is not used here.
            LoadPluginFile();
        }

        public ICommand RunTestPlugInCommand
        {
            get
            {
                if (_runTestPlugInCommand == null)
                {
                    _runTestPlugInCommand = new DelegateCommand(RunTestPlugInCommandExecuted, RunTestPlugInCommandCanExecute);
                }

                return _runTestPlugInCommand;
            }
        }

        public bool RunTestPlugInCommandCanExecute()
        {
            if (SystemConfig.Instance.PluginLoaded)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Shown modally and topmost, so this call blocks until the test dialog closes.
        /// </summary>
        public void RunTestPlugInCommandExecuted()
        {
            TestPluginDialog _testPluginDialog = new TestPluginDialog() { Topmost = true };
            _testPluginDialog.ShowDialog();
        }

        public ICommand RunManualControlCommand
        {
            get
            {
                if (_runManualControlCommand == null)
                {
                    _runManualControlCommand = new DelegateCommand(RunManualControlCommandExecuted, RunManualControlCommandCanExecute);
                }

                return _runManualControlCommand;
            }
        }

        public bool RunManualControlCommandCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Despite its name, this unloads the current plug-in when one is loaded and empties the
        /// file name, which also clears the prompt text. When nothing is loaded it does nothing.
        /// </summary>
        public void RunManualControlCommandExecuted()
        {
            if (SystemConfig.Instance.PluginLoaded)
            {
                Utility.UnLoadPlugin();
                PluginFilename = "";
            }
        }
        #endregion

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
        /// <summary>
        /// For LinearStage or MultiAxisRobot, ControlledByPlugin needs a loaded plug-in and
        /// ControlledManually is always allowed; any other stage type, such as Unknown, returns
        /// false. ConveyorBelt is always allowed, and any other motion type returns false.
        /// </summary>
        public bool RunContinueCommandCanExecute()
        {
            bool bReturn = false;

            if (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.LinearStage || SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.MultiAxisRobot)
            {
                if (SystemConfig.Instance.LinearStageType == eLinearStageType.ControlledByPlugin)
                {
                    if (SystemConfig.Instance.PluginLoaded)
                    {
                        bReturn = true;
                    }
                    else
                    {
                        bReturn = false;
                    }
                }
                else if (SystemConfig.Instance.LinearStageType == eLinearStageType.ControlledManually)
                {
                    bReturn = true;
                }
            }
            else if (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.ConveyorBelt)
            {
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// Navigation happens only when the trigger settings were applied; on failure the user
        /// stays on this screen after the error message.
        /// </summary>
        public void RunContinueCommandExecuted()
        {
            if (ProcessHardwareTriggerSettings())
            {
                _mainViewControlViewModel.MyContentString("SetupDistancePerCycleWorkingSectionViewModel");
            }
        }

        /// <summary>
        /// Returns true without changing anything unless the sensors are a DS1000 model. Each
        /// failure shows a message and returns false at once, and FIFOs already changed earlier in
        /// the loop keep their new trigger type.
        /// </summary>
        private bool ProcessHardwareTriggerSettings()
        {
            if (!Utility.Are_Sensors_A_DS1000_Model(SystemConfig.Instance.List_ICogFrameGrabbers))
            {
                return true;
            }

            // The comm card path needs both the direct-connect cable and hardware-triggered
            // acquisition. With the cable but IsManuallyTriggered true, control goes to the else
            // branch and every FIFO is set to Freerun.
            if (IsUsingDirectConnectCable && SystemConfig.Instance.TriggerWillStartImageAcquisition)
            {
                if (!FieldCalibrationApi.Instance.VisionControllerCommCard.SelectCommCard())
                {
                    MessageBox.Show("Cognex Communication card found was not found.", "Selecting Comm Card");
                    return false;
                }

                // Each FIFO is switched to the hardware/software trigger type before the trigger
                // line is set on the comm card.
                for (int i = 0; i < SystemConfig.Instance.List_ICogAcqFifos.Count; i++)
                {
                    try
                    {
                        AcqFifoHandler.SetTriggerType(SystemConfig.Instance.List_ICogAcqFifos[i], ApplicationSensorList.Instance.SensorList, TriggerType.HardwareSW);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Unable to set the trigger type.", "Setting Trigger Type");
                        return false;
                    }
                }

                try
                {
                    // Uses the clamped index from SelectedIndexInputLine, which never goes below
                    // 0.
                    FieldCalibrationApi.Instance.VisionControllerCommCard.SetTriggerLine(SelectedIndexInputLine, SystemConfig.Instance.List_ICogAcqFifos, ApplicationSensorList.Instance.SensorList);
                }
                catch (Exception)
                {
                    MessageBox.Show("Unable to set the trigger line.", "Setting Trigger Line");
                    return false;
                }
            }
            else
            {
                // The flag does not change inside the loop, so every FIFO gets the same type:
                // HardwareSW when the trigger starts acquisition, otherwise Freerun.
                for (int i = 0; i < SystemConfig.Instance.List_ICogAcqFifos.Count; i++)
                {
                    if (SystemConfig.Instance.TriggerWillStartImageAcquisition)
                    {
                        try
                        {
                            AcqFifoHandler.SetTriggerType(SystemConfig.Instance.List_ICogAcqFifos[i], ApplicationSensorList.Instance.SensorList, TriggerType.HardwareSW);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Unable to set the trigger type.", "Setting Trigger Type");
                            return false;
                        }
                    }
                    else
                    {
                        try
                        {
                            AcqFifoHandler.SetTriggerType(SystemConfig.Instance.List_ICogAcqFifos[i], ApplicationSensorList.Instance.SensorList, TriggerType.Freerun);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Unable to set the trigger type.", "Setting Trigger Type");
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Runs in this order: confirm the warning, pick a file, call Utility.LoadPlugin, then
        /// record success in both this view model and SystemConfig. It returns true only when a
        /// file was chosen and loaded without error.
        /// </summary>
        private bool LoadPluginFile()
        {
            bool result = false;

            MessageBoxResult loadPluginResult = MessageBox.Show("When the Plug-in is loaded, the system will move to the start position.\r\n\r\nAre you sure that you want to load the Plug-in?", "Warning", MessageBoxButton.OKCancel);

            bool continueLoadingPlugin = false;

            if (loadPluginResult == MessageBoxResult.OK)
            {
                continueLoadingPlugin = true;
            }

            // Cancelling the warning returns before any state changes, so the current file name
            // and prompt are kept.
            if (!continueLoadingPlugin)
            {
                return false;
            }

            OpenFileDialog openFileDialogLoadPlugin = new OpenFileDialog();
            openFileDialogLoadPlugin.Title = "Load Plug-in File";

            openFileDialogLoadPlugin.DefaultExt = ".dll";
            openFileDialogLoadPlugin.Filter = "DAT files (*.dll)|*.dll|All files (*.*)|*.*";
            openFileDialogLoadPlugin.FilterIndex = 1;

            bool? fileOpenDialogResult1 = openFileDialogLoadPlugin.ShowDialog();

            bool fileOpenSuccess1 = true;

            if (fileOpenDialogResult1 == true)
            {
                try
                {
                    // A false return and a thrown exception both count as failure, and neither
                    // changes the file name or the loaded flags.
                    if (!Utility.LoadPlugin(openFileDialogLoadPlugin.FileName))
                    {
                        fileOpenSuccess1 = false;
                    }
                }
                catch (Exception exceptionLoadPlugin)
                {
                    // The error text is kept in SystemConfig as well as shown, so it remains
                    // readable after the message box closes.
                    SystemConfig.Instance.LoadPluginErrorMessage = exceptionLoadPlugin.ToString() + ": " + exceptionLoadPlugin.Message;

                    MessageBox.Show(exceptionLoadPlugin.ToString() + ": " + exceptionLoadPlugin.Message, "Load Plugin Error");

                    fileOpenSuccess1 = false;
                }

                if (fileOpenSuccess1)
                {
                    string filePath = openFileDialogLoadPlugin.FileName;

                    PluginFilename = filePath;

                    result = true;

                    IsPlugginLoaded = true;

                    // Both SystemConfig values are written only after a successful load;
                    // PluginLoaded then disables the load command and enables the test command.
                    SystemConfig.Instance.PluginLoaded = true;
                    SystemConfig.Instance.PluginFilename = filePath;
                }
            }
            else
            {
                // Cancelling the file dialog empties the file name, which leaves the prompt blank
                // instead of showing the placeholder.
                PluginFilename = string.Empty;
            }

            return result;
        }

        #region Go Back and All of the Go To Commands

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
            // Flags are cleared before navigating, so the sensor setup screen never sees any scan
            // marked as completed.
            ResetScan();
            _mainViewControlViewModel.MyContentString("SetupSensorsControlViewModel");
        }

        /// <summary>
        /// Clears all four scan-completed flags (encoder, horizontal, vertical and simulation) in
        /// SystemConfig.
        /// </summary>
        private void ResetScan()
        {
            SystemConfig.Instance.EncoderScanCompletedSuccessfully = false;
            SystemConfig.Instance.HorizontalScanCompletedSuccessfully = false;
            SystemConfig.Instance.VerticalScanCompletedSuccessfully = false;
            SystemConfig.Instance.SimulationScanCompletedSuccessfully = false;
        }
        #endregion
    }
}
