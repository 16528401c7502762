/*
 * Turns the field-calibration validation residuals into on-screen text for a results screen, and
 * handles that screen's menu, navigation, save and quit buttons. CalculateScore reads RMS
 * residuals from FieldCalibrationApi.Instance, stores them and a derived score in the
 * SystemConfig.Instance singleton, then formats them into the bound string properties. The
 * commands read and set SystemConfig.Instance.EnableMenuButton, which decides which menu buttons
 * are enabled. They switch screens by passing a view-model name string to the
 * MainViewControlViewModel given to the constructor. CalculateScore is meant to run after a
 * validation pass has filled the residuals, because it reads them without checking.
 */
using System;
using System.Windows.Input;
using Microsoft.Win32;
using System.Windows;
using Cognex.DisplacementSensorFieldCalibrator.Models;
using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using System.IO;
using Ionic.Zip;
using System.Windows.Controls;
using System.IO.Ports;
using System.Windows.Threading;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.FGGigE;
using Cognex.DisplacementSensorFieldCalibrator.Views;
using System.Diagnostics;



namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    public class ValidateCalculatedResultsOneControlViewModel : ViewModelBase
    {
        #region Class Members

        /// <summary>
        /// Navigation host for this screen. Every screen change here goes through its
        /// MyContentString with a view-model name, so an object built with the parameterless
        /// constructor has no host, and any navigation command on it would throw.
        /// </summary>
        private MainViewControlViewModel _mainViewControlViewModel;
        public Cognex.VisionPro.Display.CogDisplay CogDisplayValidate;

        public ValidateCalculatedResultsOneControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            _mainViewControlViewModel = mainViewControlViewModel;

            
        }


        public ValidateCalculatedResultsOneControlViewModel()
        {


        }

        /// <summary>
        /// Fills the score, combined and per-axis text boxes from the latest validation residuals.
        /// It also writes the raw RMS values and the score into SystemConfig, where other code
        /// reading the singleton can use them.
        /// </summary>
        public void CalculateScore()
        {

            // With this flag set, the five result boxes are cleared and the method returns before
            // touching the API. TextBoxAccuracyValue and the SystemConfig result values keep
            // whatever they held before.
            if (SystemConfig.Instance.ShowEmptyValidationResults == true)
            {
                TextBoxScoreValue = string.Empty;
                TextBoxCombinedValue = string.Empty;
                TextBox_X_Value = string.Empty;
                TextBox_Y_Value = string.Empty;
                TextBox_Z_Value = string.Empty;

          

                return;
            }

            // Only the calibration residual of the sensor exposed as CalibrationResidualsSensor3D0
            // is used as the calibration RMS in the score.
            SystemConfig.Instance.CalibrationResidualRMS = FieldCalibrationApi.Instance.CalibrationResidualsSensor3D0.overall.rms;

            SystemConfig.Instance.ValidationResidual_Overall_RMS = FieldCalibrationApi.Instance.ValidationResiduals.overall.rms;

            SystemConfig.Instance.ValidationResidual_X_RMS = FieldCalibrationApi.Instance.ValidationResiduals.x.rms;
            SystemConfig.Instance.ValidationResidual_Y_RMS = FieldCalibrationApi.Instance.ValidationResiduals.y.rms;
            SystemConfig.Instance.ValidationResidual_Z_RMS = FieldCalibrationApi.Instance.ValidationResiduals.z.rms;

            // The score compares the calibration RMS against the overall validation RMS under the
            // current accuracy mode. Both inputs must be stored above before this call, because it
            // reads them back from SystemConfig.
            SystemConfig.Instance.ValidationScore_Double = FieldCalibrationApplication.Core.ValidationTool.CalculateScore(SystemConfig.Instance.CalibrationResidualRMS, SystemConfig.Instance.ValidationResidual_Overall_RMS, SystemConfig.Instance.CurrentCogFieldCalibrateAccuracyMode);


            // Converts the score to a whole percentage. Convert.ToInt32 rounds to the nearest
            // integer and sends halves to the even neighbour. For example 0.873 gives 87.3 and
            // shows "87", while 0.125 gives 12.5 and shows "12".
            int ScoreDisplay1 = Convert.ToInt32(SystemConfig.Instance.ValidationScore_Double * 100.0);
            SystemConfig.Instance.ValidationScore_DisplayString = ScoreDisplay1.ToString();


            // Any accuracy level other than Minimum or Maximum, including values added to the enum
            // later, is shown as "Typical".
            if (SystemConfig.Instance.CalibrationAccuracyLevel == eCalibrationAccuracyLevel.Minimum)
            {
                TextBoxAccuracyValue = "Minimum";
            }
            else if (SystemConfig.Instance.CalibrationAccuracyLevel == eCalibrationAccuracyLevel.Maximum)
            {
                TextBoxAccuracyValue = "Maximum";
            }
            else
            {
                TextBoxAccuracyValue = "Typical";
            }

            TextBoxScoreValue = SystemConfig.Instance.ValidationScore_DisplayString;
            string Mu = '\u00B5'.ToString();
            // Residuals are multiplied by 1000 and labelled µm, so the API values are treated as
            // millimetres. The "0.#####" format keeps up to five decimals, drops trailing zeros
            // and uses the current culture's separator. For example 0.0025 becomes "2.5 µm" and
            // 0.0123456 becomes "12.3456 µm".
            double CombinedNumberDisplay = SystemConfig.Instance.ValidationResidual_Overall_RMS * 1000.0;
            TextBoxCombinedValue = CombinedNumberDisplay.ToString("0.#####") + " " + Mu + "m";

            // The same variable is reused for each axis, so each format call must directly follow
            // its own assignment.
            CombinedNumberDisplay = SystemConfig.Instance.ValidationResidual_X_RMS * 1000.0;
            TextBox_X_Value = CombinedNumberDisplay.ToString("0.#####") + " " + Mu + "m";

            CombinedNumberDisplay = SystemConfig.Instance.ValidationResidual_Y_RMS * 1000.0;
            TextBox_Y_Value = CombinedNumberDisplay.ToString("0.#####") + " " + Mu + "m";

            CombinedNumberDisplay = SystemConfig.Instance.ValidationResidual_Z_RMS * 1000.0;
            TextBox_Z_Value = CombinedNumberDisplay.ToString("0.#####") + " " + Mu + "m";

        }

        /// <summary>
        /// Shows the warning used when the validation scan has no sub-object in every sensor. The
        /// same condition, held in SystemConfig.ValidationToolNoSubobjectExceptionCaught, disables
        /// the save-report command.
        /// </summary>
        public void ShowValidationToolNoSubobjectExceptionCaughtWarning()
        {
            MessageBox.Show("Validation scan does not have a frustrum visible in every sensor.", "Warning");
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each bound property below stores its value and then raises PropertyChanged with its own
        /// name. The string must match the property name exactly, or bound controls will not
        /// refresh. MeldError starts as an empty string, while the other backing fields start as
        /// null.
        /// </summary>
        private string _meldError_Text = "";
        public string MeldError
        {
            get { return _meldError_Text; }
            set
            {
                _meldError_Text = value;
                RaisePropertyChangedEvent("MeldError");
            }
        }

        private string _textBoxValidationRMS_Text;
        public string TextBoxValidationRMS_Text
        {
            get { return _textBoxValidationRMS_Text; }
            set
            {
                _textBoxValidationRMS_Text = value;
                RaisePropertyChangedEvent("TextBoxValidationRMS_Text");
            }
        }

        private string _textBoxCalibrationRMS_Text;
        public string TextBoxCalibrationRMS_Text
        {
            get { return _textBoxCalibrationRMS_Text; }
            set
            {
                _textBoxCalibrationRMS_Text = value;
                RaisePropertyChangedEvent("TextBoxCalibrationRMS_Text");
            }
        }

        private string _textBoxDifferenceRMS_Text;
        public string TextBoxDifferenceRMS_Text
        {
            get { return _textBoxDifferenceRMS_Text; }
            set
            {
                _textBoxDifferenceRMS_Text = value;
                RaisePropertyChangedEvent("TextBoxDifferenceRMS_Text");
            }
        }

        private string _textBoxScore_Text;
        public string TextBoxScore_Text
        {
            get { return _textBoxScore_Text; }
            set
            {
                _textBoxScore_Text = value;
                RaisePropertyChangedEvent("TextBoxScore_Text");
            }
        }

        private string _textBoxOneText;
        public string TextBoxOneText
        {
            get { return _textBoxOneText; }
            set
            {
                _textBoxOneText = value;
                RaisePropertyChangedEvent("TextBoxOneText");
            }
        }

        private string _textBoxThreeText;
        public string TextBoxThreeText
        {
            get { return _textBoxThreeText; }
            set
            {
                _textBoxThreeText = value;
                RaisePropertyChangedEvent("TextBoxThreeText");
            }
        }

        private string _textBoxAccuracyValue;
        public string TextBoxAccuracyValue
        {
            get { return _textBoxAccuracyValue; }
            set
            {
                _textBoxAccuracyValue = value;
                RaisePropertyChangedEvent("TextBoxAccuracyValue");
            }
        }

        private string _textBoxScoreValue;
        public string TextBoxScoreValue
        {
            get { return _textBoxScoreValue; }
            set
            {
                _textBoxScoreValue = value;
                RaisePropertyChangedEvent("TextBoxScoreValue");
            }
        }

        private string _textBoxCombinedValue;
        public string TextBoxCombinedValue
        {
            get { return _textBoxCombinedValue; }
            set
            {
                _textBoxCombinedValue = value;
                RaisePropertyChangedEvent("TextBoxCombinedValue");
            }
        }

        private string _textBox_X_Value;
        public string TextBox_X_Value
        {
            get { return _textBox_X_Value; }
            set
            {
                _textBox_X_Value = value;
                RaisePropertyChangedEvent("TextBox_X_Value");
            }
        }

        private string _textBox_Y_Value;
        public string TextBox_Y_Value
        {
            get { return _textBox_Y_Value; }
            set
            {
                _textBox_Y_Value = value;
                RaisePropertyChangedEvent("TextBox_Y_Value");
            }
        }

        private string _textBox_Z_Value;
        public string TextBox_Z_Value
        {
            get { return _textBox_Z_Value; }
            set
            {
                _textBox_Z_Value = value;
                RaisePropertyChangedEvent("TextBox_Z_Value");
            }
        }

        private void ShowMyStageIsNotAtStartPositionHelpMessageBox()
        {
            string Message = "My Stage is Not at Start Position Help Screen";
            string Caption = "To Do";

            MessageBox.Show(Message, Caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Each command is created on first read and cached, so every binding to the property gets
        /// the same DelegateCommand instance with the same execute and can-execute methods.
        /// </summary>
        private DelegateCommand _runSetupCommand;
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
        /// Setup is allowed in the Init_Default, All, SetupOnly and SetupAndCalibrate menu states.
        /// Any other EnableMenuButton value disables it.
        /// </summary>
        public bool RunSetupCommandCanExecute()
        {
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.Init_Default ||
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
        /// <summary>
        /// Sets the menu state to All before leaving, so every menu button's can-execute check
        /// passes on the next screen.
        /// </summary>
        public void RunSetupCommandExecuted()
        {
            //Menu Config button is enabled during the Validation stage.
            SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;

            _mainViewControlViewModel.MyContentString("FirstScreenSingleScreenControlViewModel");

        }

        private DelegateCommand _runCalibrateCommand;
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
        /// Calibrate is allowed in the Init_Default, All, CalibrateOnly and SetupAndCalibrate menu
        /// states.
        /// </summary>
        public bool RunCalibrateCommandCanExecute()
        {
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.Init_Default ||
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

        private DelegateCommand _runValidateCommand;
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
        /// Validate is allowed only in Init_Default, All and ValidateOnly. Unlike Setup and
        /// Calibrate, it is off in SetupAndCalibrate.
        /// </summary>
        public bool RunValidateCommandCanExecute()
        {
            if (SystemConfig.Instance.EnableMenuButton == eEnableMenuButton.Init_Default ||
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
            //Menu Config button is enabled during the Validation stage.
            SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;

            _mainViewControlViewModel.MyContentString("ValidateOneControlViewModel");

        }

        private DelegateCommand _runHelpMeMyStageIsNotAtStartPositionCommand;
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

        private DelegateCommand _runGoBackCommand;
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
        /// <summary>
        /// Returns to the single-sensor calibration screen that fits the motion system.
        /// ConveyorBelt goes to the conveyor screen, and LinearStage or any other type goes to the
        /// linear-stage screen.
        /// </summary>
        public void RunGoBackCommandExecuted()
        {

            if (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.LinearStage)
            {
                _mainViewControlViewModel.MyContentString("CalibrateSingleDsOneControlViewModel");
            }
            else if (SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.ConveyorBelt)
            {
                _mainViewControlViewModel.MyContentString("CalibrateConveyorSingleDsOneControlViewModel");
            }
            else
            {
                _mainViewControlViewModel.MyContentString("CalibrateSingleDsOneControlViewModel");
            }



        }

        private DelegateCommand _runQuitCommand;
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
        /// Disconnects each frame grabber in the dispose list before asking WPF to shut the
        /// application down.
        /// </summary>
        public void RunQuitCommandExecuted()
        {

            if (SystemConfig.Instance.List_ICogFrameGrabbers != null)
            {
                foreach (ICogFrameGrabber x in SystemConfig.Instance.List_ICogFrameGrabbersToDispose)
                {
                    x.Disconnect(false);
                }
            }
            
            Application.Current.Shutdown();

        }

        private DelegateCommand _runSaveValidationReportCommand;
        public ICommand RunSaveValidationReportCommand
        {
            get
            {
                if (_runSaveValidationReportCommand == null)
                {
                    _runSaveValidationReportCommand = new DelegateCommand(RunSaveValidationReportCommandExecuted, RunSaveValidationReportCommandCanExecute);
                }
                return _runSaveValidationReportCommand;
            }
        }
        /// <summary>
        /// Saving the report is disabled while the no-sub-object flag is set, so a scan missing a
        /// sensor's frustum cannot be reported.
        /// </summary>
        public bool RunSaveValidationReportCommandCanExecute()
        {
            if (SystemConfig.Instance.ValidationToolNoSubobjectExceptionCaught == false)
                return true;
            else
                return false;
        }
        public void RunSaveValidationReportCommandExecuted()
        {
            // The true or false result of the save is ignored here. Failures are reported to the
            // user inside SaveValidationReport.
            SaveValidationReport();
        }

        private DelegateCommand _runContinueCommand;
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
        /// Moves on to the second calculated-results screen only when the user confirms the .fcd
        /// dialog. If the dialog is cancelled, the screen and the menu state stay as they are.
        /// </summary>
        public void RunContinueCommandExecuted()
        {
            bool result = SaveCalibrationFile();

            if (result == true)
            {
                SystemConfig.Instance.EnableMenuButton = eEnableMenuButton.All;
                _mainViewControlViewModel.MyContentString("CalibrateCalculatedResultsTwoControlViewModel");
            }


        }

        private DelegateCommand _runLaunchImageViewerCommand;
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
        /// <summary>
        /// Shows the viewer held by SystemImageViewer.Instance.
        /// </summary>
        public void RunLaunchImageViewerCommandExecuted()
        {
            SystemImageViewer.Instance.ImageViewer.Show();
        }
        #endregion

        #region Program Functions


        /// <summary>
        /// Ask the user for a field calibration data (.fcd) file location.
        /// </summary>
        private bool SaveCalibrationFile()
        {
            // Returns true only when the dialog result is true. A cancelled or closed dialog,
            // which gives false or null, returns false.
            var retVal = false;

            Microsoft.Win32.SaveFileDialog saveFileDialog_Calibration = new Microsoft.Win32.SaveFileDialog();
            saveFileDialog_Calibration.Title = "Save Field Calibration Data File";
            // When the user types a name without an extension, the WPF dialog appends ".fcd" by
            // default.
            saveFileDialog_Calibration.DefaultExt = ".fcd";
            saveFileDialog_Calibration.Filter = "Field Calibration Data files (*.fcd)|*.fcd|All files (*.*)|*.*";

            // Show save file dialog box
            bool? result = saveFileDialog_Calibration.ShowDialog();

            // Process save file dialog box results 
            if (result == true)
            {
                retVal = true;
            }

            return retVal;
        }


        /// <summary>
        /// Save the validation report in xml format file.
        /// </summary>
        private bool SaveValidationReport()
        {

            // Stops before any dialog opens when the API holds no valid validation residuals, so a
            // report is never requested without a validation run.
            bool validationResidualValid = FieldCalibrationApi.Instance.IsValidationResidualsValid;
            if (!validationResidualValid)
            {

                MessageBox.Show("Must validate first.", "Warning");
                return false;
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Save Validation Report";
            saveFileDialog.Filter = "XML files (*.xml)|*.xml";
            saveFileDialog.FilterIndex = 1;
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            // The starting folder and the suggested file name both come from Utility.
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.InitialDirectory = Utility.GetValidationDirectory();
            saveFileDialog.FileName = Utility.GetValidationFilename();
            bool? result = saveFileDialog.ShowDialog();

            if (result == true)
            {
                try
                {
                    // Writes the report to the chosen path using the current accuracy mode. Any
                    // exception from the write becomes a message box and a false result, so a
                    // failed save never ends the application.
                    FieldCalibrationApi.Instance.SaveValidationReportXML(saveFileDialog.FileName, true, SystemConfig.Instance.CurrentCogFieldCalibrateAccuracyMode);
                }
                catch (Exception)
                {
                    MessageBox.Show("Unable to save the validation report.", "Save Validation Report Error");
                    return false;
                }
                // Reached only after the write call returns without throwing. A cancelled dialog
                // takes the else branch and returns false without any message.
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

  

    }//End Class



}
