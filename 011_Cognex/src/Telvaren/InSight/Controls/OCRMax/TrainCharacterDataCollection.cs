/*
 * Maps segment indexes to trained characters, notifies listeners on every assignment, and exports
 * the mapping as TrainCharacterData records.
 */
using System.Collections.Generic;

namespace Cognex.Telvaren.InSight.Controls.OCRMax {
	using TrainCharacterData = Cognex.InSight.Internal.OcrMaxFont.TrainCharacterData;
	internal class TrainCharacterDataCollection {
		internal delegate void CollectionChangedHandler(int index, char value);

		public event CollectionChangedHandler CollectionChanged;

		private readonly Dictionary<int, char> _trainedCharacterData = new Dictionary<int, char>();

		public TrainCharacterDataCollection() {
		}

		public char this[int i] {
			get {
				// Throws KeyNotFoundException for an index with no trained character.
				return _trainedCharacterData[i];
			}
			set {
				// Assigning '\0' clears the segment's label instead of storing it; clearing an
				// absent index does nothing.
				if (value == default(char)) {
					if (_trainedCharacterData.ContainsKey(i)) {
						_trainedCharacterData.Remove(i);
					}
				} else {
					_trainedCharacterData[i] = value;
				}

				// Raised even when nothing changed or an entry was removed, passing '\0' in that
				// case.
				if (CollectionChanged != null) {
					CollectionChanged(i, value);
				}
			}
		}

		public TrainCharacterData[] Items {
			get {
				var items = new List<TrainCharacterData>();
				foreach (int idx in _trainedCharacterData.Keys) {
					var item = new TrainCharacterData {SegmentIndex = idx, Label = _trainedCharacterData[idx]};
					items.Add(item);
				}
				return items.ToArray();
			}
		}

	}
}
