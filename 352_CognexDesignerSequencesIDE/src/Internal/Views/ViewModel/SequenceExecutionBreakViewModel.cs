/*
 * Holds a numeric break value and a completion flag for SequenceExecutionResults blocks, raising a
 * property change on every set.
 */
using System.Composition;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
	/// <summary>
	/// With Shared, the composition container returns one instance instead of creating a new one
	/// per request.
	/// </summary>
	[Shared]
	[ExportAsBlockViewModel(typeof(ViewModelBase), typeof(SequenceExecutionBreakViewModel), typeof(SequenceExecutionResults))]
	public class SequenceExecutionBreakViewModel : ViewModelBase
	{
		private double _executionBreak;

		public double ExecutionBreak
		{
			get { return _executionBreak; }
			set
			{
				_executionBreak = value;
				OnPropertyChanged(nameof(ExecutionBreak));
			}
		}

		private bool _isComplete;

		public bool IsComplete
		{
			get { return _isComplete; }
			set
			{
				_isComplete = value;
				OnPropertyChanged(nameof(IsComplete));
			}
		}

		public SequenceExecutionBreakViewModel():base()
		{
			// The flag starts true. Assigning the field directly raises no change notification
			// during construction.
			_isComplete = true;
		}
	}
}
