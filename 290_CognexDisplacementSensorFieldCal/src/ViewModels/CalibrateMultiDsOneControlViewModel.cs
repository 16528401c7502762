
namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    /// <summary>
    /// First step of a multi-sensor calibration.
    /// </summary>
    public class CalibrateMultiDsOneControlViewModel : ViewModelBase
    {
        private MainViewControlViewModel _mainViewControlViewModel;

        public CalibrateMultiDsOneControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            _mainViewControlViewModel = mainViewControlViewModel;
        }
    }
}
