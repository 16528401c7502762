/*
 * Holds the layout values for drawing concurrent blocks: two vertical coordinates and a collection
 * of horizontal positions. Each setter raises a change notification whenever it runs.
 */
using System.Collections.ObjectModel;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    public class SequenceConcurrentBlocksViewModel : ViewModelBase
    {
        private double _y1;
        private double _y2;
        private ObservableCollection<double> _blockEndPositions;

        public double Y1
        {
            get { return _y1; }
            set
            {
                _y1 = value;
                OnPropertyChanged(nameof(Y1));
            }
        }

        public double Y2
        {
            get { return _y2; }
            set
            {
                _y2 = value;
                OnPropertyChanged(nameof(Y2));
            }
        }

        public ObservableCollection<double> XPositions
        {
            get { return _blockEndPositions; }
            // Replacing the collection raises XPositions. Adding to or removing from the same
            // collection relies on ObservableCollection's own change events instead.
            set
            {
                _blockEndPositions = value;
                OnPropertyChanged(nameof(XPositions));
            }
        }
    }
}
