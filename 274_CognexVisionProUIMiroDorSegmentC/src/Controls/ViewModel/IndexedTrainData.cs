/*
 * Pairs a TrainData item with an integer position for use as a view model, and exposes that item's
 * image directly.
 */
using MivaNix;
using MivaNix.ELCore;

namespace Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel {
	public class IndexedTrainData : SegmentViewModel {
		private TrainData _trainDataItem;
		private int _trainDataPosition;

		public IndexedTrainData( TrainData trainData, int position ) {
			TrainDataItem = trainData;
			TrainDataPosition = position;

		}

		public TrainData TrainDataItem {
			get => _trainDataItem;
			set {
				SetBackingField( ref _trainDataItem, value );
			}
		}

		public int TrainDataPosition {
			get => _trainDataPosition;
			set {
				SetBackingField( ref _trainDataPosition, value );
			}
		}

		/// <summary>
		/// Reads through TrainDataItem on every access, so it follows a replaced item, but it
		/// throws NullReferenceException while the item is null.
		/// </summary>
		public IImage Image => TrainDataItem.Image;
	}
}
