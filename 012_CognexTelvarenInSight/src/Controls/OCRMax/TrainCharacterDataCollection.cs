/*
 * Keeps a sparse map from measurement-region index to train label, raises CollectionChanged after
 * every indexer write, and builds the labelled entries into a new TrainCharacterData array on
 * request.
 */
using System.Collections.Generic;
using Cognex.InSight.Internal.OcrMaxFont;

namespace Cognex.Telvaren.InSight.Controls.OCRMax
{
    internal class TrainCharacterDataCollection
    {
        /// <summary>
        /// Notification when a character data changes.  Gets the index of the measurement region
        /// and its new train label.
        /// </summary>
        internal delegate void CollectionChangedHandler(int index, char value);

        public event CollectionChangedHandler CollectionChanged;

        public char this[int i]
        {
            get
            {
                // Reading an index with no label throws KeyNotFoundException rather than returning
                // char.MinValue.
                return _trainedCharacterData[i];
            }

            set
            {
                // char.MinValue clears the label by removing the entry, so Items no longer reports
                // that index.
                if (value == char.MinValue)
                {
                    if (_trainedCharacterData.ContainsKey(i))
                    {
                        _trainedCharacterData.Remove(i);
                    }
                }
                else
                {
                    _trainedCharacterData[i] = value;
                }

                // Raised on every write, including clears and unchanged values; a clear passes
                // char.MinValue.
                if (CollectionChanged != null)
                {
                    CollectionChanged(i, value);
                }
            }
        }

        public TrainCharacterData[] Items
        {
            get
            {
                List<TrainCharacterData> trainedCharacters = new List<TrainCharacterData>();
                // Order follows dictionary enumeration, not necessarily ascending index; changing
                // the returned objects does not change this collection.
                foreach (int key in _trainedCharacterData.Keys)
                {
                    TrainCharacterData trainCharacterData = new TrainCharacterData();
                    trainCharacterData.SegmentIndex = key;
                    trainCharacterData.Label = _trainedCharacterData[key];
                    trainedCharacters.Add(trainCharacterData);
                }

                return trainedCharacters.ToArray();
            }
        }

        private readonly Dictionary<int, char> _trainedCharacterData = new Dictionary<int, char>();
    }
}
