/*
 * Backs the motion setup step that runs a target scan on Continue and exposes placement
 * instructions chosen by stage control mode and sensor count. Continue disables its own command
 * for the whole run and scans behind a wait dialog. It then hands MyContentString
 * SetupMotionEightControlViewModel on success or SetupDistanceCalibrationTargetControlViewModel on
 * failure. State comes from Utility and SystemConfig.Instance on every access.
 */
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

using Cognex.VisionPro;

using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Models;
using System.Windows.Threading;
using Cognex.DisplacementSensorFieldCalibrator.Views;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    public class SetupMotionSixControlViewModel : ViewModelBase
    {
        private MainViewControlViewModel _mainViewControlViewModel;
        private string _theStageHasTravelledString;
        private DelegateCommand _runContinueCommand;
        /// <summary>
        /// Gate for RunContinueCommandCanExecute; it is cleared for the duration of
        /// RunContinueCommandExecuted and set back at its end.
        /// </summary>
        private bool _bEnableButtons = true;

        public SetupMotionSixControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            int i = 0;
            i++;

            _mainViewControlViewModel = mainViewControlViewModel;
        }
        /// <summary>
        /// Leaves _mainViewControlViewModel null, so Continue throws at its MyContentString calls
        /// on an instance built this way.
        /// </summary>
        public SetupMotionSixControlViewModel() { }

        public string TheStageHasTravelledString
        {
            get { return _theStageHasTravelledString; }
            set
            {
                _theStageHasTravelledString = value;
                RaisePropertyChangedEvent("TheStageHasTravelledString");
            }
        }

        /// <summary>
        /// Recomputed on every read from two flags, which give four texts: manual single-sensor,
        /// manual multi-sensor, automatic single-sensor and automatic multi-sensor. The manual
        /// texts tell the user to move the stage, while the automatic ones assume it is already at
        /// the start. No PropertyChanged is raised for this property.
        /// </summary>
        public string FrustumInstructionText
        {
            get
            {
                bool isManualControl_LinearStage = Utility.IsManualControl_LinearStage();
                bool isSingleSensorSetup = Utility.IsSingleSensorSetup;

                if (isManualControl_LinearStage)
                {
                    if (isSingleSensorSetup)
                        return "Move the stage to the start position, then place the calibration target as shown. Make sure that the target is positioned so that at least one frustum on the target will pass under the sensor.";
                    else
                        return "Move the stage to the start position, place the calibration target as shown. Make sure that the target is positioned so that at least one frustum on the target will pass under each sensor.";
                }
                else
                {
                    if (isSingleSensorSetup)
                        return "With the stage at the start position, place the calibration target as shown. Make sure that the target is positioned so that at least one frustum on the target will pass under the sensor.";
                    else
                        return "With the stage at the start position, place the calibration target as shown. Make sure that the target is positioned so that at least one frustum on the target will pass under each sensor.";
                }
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
            return _bEnableButtons;
        }

        public void RunContinueCommandExecuted()
        {
            bool bStatus = false;
            int count = 0;

            // Disables the command first and asks WPF to re-query CanExecute, so Continue reports
            // itself disabled while the scan runs.
            _bEnableButtons = false;
            CommandManager.InvalidateRequerySuggested();

            // Snapshot used after the scan to detect whether EnelbeVexrunCount grew.
            count = SystemConfig.Instance.EnelbeVexrunCount;
                       
            // Manual stage: two blocking message boxes walk the user to the start position before
            // the scan begins, and the timeout flag is cleared just before the scan.
            if (Utility.IsManualControl_LinearStage())
            {
                MessageBox.Show("Move the stage to the start position then click OK.", "Notification");
                MessageBox.Show("After you click OK, move the stage to the end position.", "Notification");

                PleaseWaitDialog pleaseWaitDialog = new PleaseWaitDialog("Target scan in progress...");
                pleaseWaitDialog.Topmost = false;               // Keep the wait dialog from staying on top of error dialogs raised during acquisition
                pleaseWaitDialog.Show();

                SystemConfig.Instance.CogAcqTimeoutExceptionOccurred = false;
                bStatus = Utility.DetectAcquisitionParameters(true);

                pleaseWaitDialog.Close();
            }
            else
            {

                // Automatic stage: the scan runs first, then Utility.MoveToStartPosition returns
                // the stage whether or not the scan succeeded.
                PleaseWaitDialog pleaseWaitDialog = new PleaseWaitDialog("Target scan in progress...");
                pleaseWaitDialog.Topmost = false;               // Keep the wait dialog from staying on top of error dialogs raised during acquisition
                pleaseWaitDialog.Show();

                bStatus = Utility.DetectAcquisitionParameters(true);

                pleaseWaitDialog.Close();

                Utility.MoveToStartPosition();
            }

            // Both failure cases go to SetupDistanceCalibrationTargetControlViewModel. A grown
            // counter, such as 7 becoming 8, shows the encoder message first; otherwise
            // ShowSetupImages is set and the viewer is refreshed.
            if (bStatus == false)
            {
                if (count < SystemConfig.Instance.EnelbeVexrunCount)
                {
                    MessageBox.Show(
                        "The application cannot complete the target scan because the encoder pulses are too irregular.\r\n\r\nClick OK, specify your stage travel distance in the setup window, and then repeat this scan.",
                        "Encoder rate variability is too high"
                        );

                    _mainViewControlViewModel.MyContentString("SetupDistanceCalibrationTargetControlViewModel");
                }
                else
                {
                    SystemConfig.Instance.ShowSetupImages = true;

                    SystemImageViewer.Instance.ImageViewerDialog_ViewModel.UpdateImageViewerListBoxes();
                    SystemImageViewer.Instance.ImageViewerDialog_ViewModel.UpdateImageViewerDisplay();

                    _mainViewControlViewModel.MyContentString("SetupDistanceCalibrationTargetControlViewModel");
                }
            }
 
            // Exclusive with the branch above, since bStatus is a plain bool.
            if (bStatus == true)
            {        
                _mainViewControlViewModel.MyContentString("SetupMotionEightControlViewModel");
            }

            // Re-enabled after navigation, followed by another re-query so that Continue becomes
            // clickable again.
            _bEnableButtons = true;
            CommandManager.InvalidateRequerySuggested();

            int i = 0;
            i++;
        }
    }
}
