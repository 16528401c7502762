/*
 * Holds a vertical span Y1 to Y2 and a collection of horizontal positions for bound views. Each
 * setter raises a property change, even when the new value equals the old one.
 */
using System.Collections.ObjectModel;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
	public class SequenceConcurrentBlocksViewModel : ViewModelBase
	{
		private double _y1;

		public double Y1
		{
			get { return _y1; }
			set
			{
				_y1 = value;
				OnPropertyChanged(nameof(Y1));
			}
		}

		private double _y2;

		public double Y2
		{
			get { return _y2; }
			set
			{
				_y2 = value;
				OnPropertyChanged(nameof(Y2));
			}
		}

		/// <summary>
		/// Assigning a new collection raises XPositions. Items added to or removed from the current
		/// collection are announced only by the collection itself.
		/// </summary>
		private ObservableCollection<double> _xPositions;

		public ObservableCollection<double> XPositions
		{
			get { return _xPositions; }
			set
			{
				_xPositions = value;
				OnPropertyChanged(nameof(XPositions));
			}
		}

		public SequenceConcurrentBlocksViewModel():base()
		{
		}
	}
}
