/*
 * Holds a break position and a completion flag for a sequence's execution results. It is exported
 * through ExportAsBlockViewModel against SequenceExecutionResults. Each setter stores its value
 * and raises a change notification under the property's name.
 */
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    [System.Composition.Shared]
    [ExportAsBlockViewModel(typeof(ViewModelBase), typeof(SequenceExecutionBreakViewModel), typeof(Sequences.Internal.SequenceExecutionResults))]
    public class SequenceExecutionBreakViewModel : ViewModelBase
    {
        private double _executionBreak;
        private bool _isComplete;

        /// <summary>
        /// A new instance starts as complete, so IsComplete stays true until something sets it to
        /// false.
        /// </summary>
        public SequenceExecutionBreakViewModel()
        {
            _isComplete = true;
        }

        public double ExecutionBreak
        {
            get { return _executionBreak; }
            set
            {
                // The setter raises ExecutionBreak, so
                // bindings to that name are refreshed whenever the break position is set.
                _executionBreak = value;
                OnPropertyChanged(nameof(ExecutionBreak));
            }
        }

        public bool IsComplete
        {
            get { return _isComplete; }
            set
            {
                _isComplete = value;
                OnPropertyChanged(nameof(IsComplete));
            }
        }
    }
}
