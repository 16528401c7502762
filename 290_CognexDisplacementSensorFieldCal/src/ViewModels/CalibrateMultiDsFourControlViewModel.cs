using System.Windows;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    /// <summary>
    /// Fourth step of a multi-sensor calibration: the horizontal scans collected and whether to collect another or calibrate.
    /// </summary>
    public class CalibrateMultiDsFourControlViewModel : ViewModelBase
    {
        private MainViewControlViewModel _mainViewControlViewModel;
        private string _textBoxNumScansCompletedText;
        private string _textBoxAboveContinueButtonText;
        private string _textBoxAboveRepeatButtonText;
        private string _continueButtonText = "Continue";
        private Visibility _showNumberOfScansVisibility = Visibility.Hidden;
        private Visibility _repeatButtonVisibility = Visibility.Hidden;

        public CalibrateMultiDsFourControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            _mainViewControlViewModel = mainViewControlViewModel;
        }

        public string TextBoxNumScansCompletedText
        {
            get { return _textBoxNumScansCompletedText; }
            set
            {
                _textBoxNumScansCompletedText = value;
                RaisePropertyChangedEvent("TextBoxNumScansCompletedText");
            }
        }

        public string TextBoxAboveContinueButtonText
        {
            get { return _textBoxAboveContinueButtonText; }
            set
            {
                _textBoxAboveContinueButtonText = value;
                RaisePropertyChangedEvent("TextBoxAboveContinueButtonText");
            }
        }

        public string TextBoxAboveRepeatButtonText
        {
            get { return _textBoxAboveRepeatButtonText; }
            set
            {
                _textBoxAboveRepeatButtonText = value;
                RaisePropertyChangedEvent("TextBoxAboveRepeatButtonText");
            }
        }

        public string ContinueButtonText
        {
            get { return _continueButtonText; }
            set
            {
                _continueButtonText = value;
                RaisePropertyChangedEvent("ContinueButtonText");
            }
        }

        public Visibility ShowNumberOfScansVisibility
        {
            get { return _showNumberOfScansVisibility; }
            set
            {
                _showNumberOfScansVisibility = value;
                RaisePropertyChangedEvent("ShowNumberOfScansVisibility");
            }
        }

        public Visibility RepeatButtonVisibility
        {
            get { return _repeatButtonVisibility; }
            set
            {
                _repeatButtonVisibility = value;
                RaisePropertyChangedEvent("RepeatButtonVisibility");
            }
        }
    }
}
