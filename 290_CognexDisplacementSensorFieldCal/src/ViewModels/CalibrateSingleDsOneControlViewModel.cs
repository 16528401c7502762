using System.Windows;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    /// <summary>
    /// First step of a single-sensor calibration: the prompt to start a new calibration, hidden once vertical scans exist.
    /// </summary>
    public class CalibrateSingleDsOneControlViewModel : ViewModelBase
    {
        private MainViewControlViewModel _mainViewControlViewModel;
        private Visibility _readyToStartNewCalibrationVisibility = Visibility.Visible;

        public CalibrateSingleDsOneControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            _mainViewControlViewModel = mainViewControlViewModel;
        }

        public Visibility ReadyToStartNewCalibrationVisibility
        {
            get { return _readyToStartNewCalibrationVisibility; }
            set
            {
                _readyToStartNewCalibrationVisibility = value;
                RaisePropertyChangedEvent("ReadyToStartNewCalibrationVisibility");
            }
        }
    }
}
