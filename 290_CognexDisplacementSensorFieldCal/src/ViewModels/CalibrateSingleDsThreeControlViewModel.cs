
namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    /// <summary>
    /// Third step of a single-sensor calibration: shows the error of the last scan.
    /// </summary>
    public class CalibrateSingleDsThreeControlViewModel : ViewModelBase
    {
        private MainViewControlViewModel _mainViewControlViewModel;
        private string _errorMessage;

        public CalibrateSingleDsThreeControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            _mainViewControlViewModel = mainViewControlViewModel;
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
                RaisePropertyChangedEvent("ErrorMessage");
            }
        }
    }
}
