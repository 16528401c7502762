using System.ComponentModel;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn
{
    /// <summary>
    /// One image of the classify tool: its id on the sensor, the class it is labeled with (or, when not
    /// labeled, the class predicted for it) and the score of that prediction.
    /// </summary>
    public class AutoLearnClassifyImage : INotifyPropertyChanged
    {
        private string _label;
        private bool _isLabeled;
        private double _score;

        public AutoLearnClassifyImage(string imageId)
        {
            ImageId = imageId;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string ImageId { get; }

        public string Label
        {
            get => _label;
            set { if (_label != value) { _label = value; OnPropertyChanged(nameof(Label)); } }
        }

        public bool IsLabeled
        {
            get => _isLabeled;
            set { if (_isLabeled != value) { _isLabeled = value; OnPropertyChanged(nameof(IsLabeled)); } }
        }

        /// <summary>Score of the predicted class; the image lists sort on it.</summary>
        public double Score
        {
            get => _score;
            set { if (_score != value) { _score = value; OnPropertyChanged(nameof(Score)); } }
        }

        private void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
