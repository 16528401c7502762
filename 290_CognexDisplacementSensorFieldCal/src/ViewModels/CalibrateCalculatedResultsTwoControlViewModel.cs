
namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    /// <summary>
    /// Summary of the last calibration: its file, date, comment, sensors, accuracy level and frustums.
    /// </summary>
    public class CalibrateCalculatedResultsTwoControlViewModel : ViewModelBase
    {
        private MainViewControlViewModel _mainViewControlViewModel;
        private string _textBoxOneText;
        private string _fieldCalComment;
        private string _fieldCalFileName;
        private string _fieldCalFileDate;
        private string _fieldCalSensorsInfo;
        private string _fieldCalAccuracyLevel;
        private string _fieldCalFrustums;

        public CalibrateCalculatedResultsTwoControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            _mainViewControlViewModel = mainViewControlViewModel;
        }

        public string TextBoxOneText
        {
            get { return _textBoxOneText; }
            set
            {
                _textBoxOneText = value;
                RaisePropertyChangedEvent("TextBoxOneText");
            }
        }

        public string FieldCalComment
        {
            get { return _fieldCalComment; }
            set
            {
                _fieldCalComment = value;
                RaisePropertyChangedEvent("FieldCalComment");
            }
        }

        public string FieldCalFileName
        {
            get { return _fieldCalFileName; }
            set
            {
                _fieldCalFileName = value;
                RaisePropertyChangedEvent("FieldCalFileName");
            }
        }

        public string FieldCalFileDate
        {
            get { return _fieldCalFileDate; }
            set
            {
                _fieldCalFileDate = value;
                RaisePropertyChangedEvent("FieldCalFileDate");
            }
        }

        public string FieldCalSensorsInfo
        {
            get { return _fieldCalSensorsInfo; }
            set
            {
                _fieldCalSensorsInfo = value;
                RaisePropertyChangedEvent("FieldCalSensorsInfo");
            }
        }

        public string FieldCalAccuracyLevel
        {
            get { return _fieldCalAccuracyLevel; }
            set
            {
                _fieldCalAccuracyLevel = value;
                RaisePropertyChangedEvent("FieldCalAccuracyLevel");
            }
        }

        public string FieldCalFrustums
        {
            get { return _fieldCalFrustums; }
            set
            {
                _fieldCalFrustums = value;
                RaisePropertyChangedEvent("FieldCalFrustums");
            }
        }
    }
}
