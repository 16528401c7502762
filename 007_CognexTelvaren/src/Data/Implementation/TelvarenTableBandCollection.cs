using System;
using System.Collections;
using System.Collections.Generic;

namespace Cognex.Telvaren.Data.Implementation
{
    /// %SDK del
    /// <summary>
    /// Represents the collection of TelvarenTableBand objects.
    /// </summary>
    [global::CoverageExclude]
    public class TelvarenTableBandCollection : ITelvarenTableBandCollection
    {
        /// <summary>
        /// The index callers use for the first band; the indexer subtracts it to reach the list
        /// position. Changing it renumbers every band and raises no Changed notice.
        /// </summary>
        private int _firstIndex;
        private readonly int _offset;

        private readonly List<ITelvarenTableBand> _list = new List<ITelvarenTableBand>();

        /// <summary>
        /// Constructs a new Table_Band collection.
        /// Sets the starting index of collection to the firstIndex and the index offset to zero.
        /// </summary>
        public TelvarenTableBandCollection(int firstIndex) : this(firstIndex, 0)
        {
        }

        /// <summary>
        /// Constructs a new Table_Band collection.
        /// Sets the starting index of collection to the firstIndex and the index offset to the offset.
        /// </summary>
        public TelvarenTableBandCollection(int firstIndex, int offset)
        {
            _firstIndex = firstIndex;
            _offset = offset;
        }

        /// <summary>
        /// Appends the specified object to the end of the collection.
        /// </summary>
        /// <param name="item">
        /// The Object to be added to the end of the Table_BandCollection.
        /// The value can be null.
        /// </param>
        public void Add(ITelvarenTableBand item)
        {
            // Null entries are accepted and counted. Changed is raised after each Add.
            _list.Add(item);
            OnChanged();
        }

        private EventHandler _changed;

        /// <summary>
        /// Occurs when the items of collection change.
        /// </summary>
        public event EventHandler Changed
        {
            add
            {
                _changed += value;
            }
            remove
            {
                _changed -= value;
            }
        }

        protected void OnChanged()
        {
            if (_changed != null)
            {
                _changed(this, EventArgs.Empty);
            }
        }

        /// %SDK Property
        /// <summary>
        /// Gets or sets the index (in the collection) of the first TelvarenTableBand object.
        /// </summary>
        public int FirstIndex
        {
            get
            {
                return _firstIndex;
            }
            set
            {
                _firstIndex = value;
            }
        }

        /// %SDK Property
        /// <summary>
        /// Returns the number of TelvarenTableBand objects in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                return _list.Count;
            }
        }

        /// <summary>
        /// Gets the TelvarenTableBand object from the collection.
        /// </summary>
        /// <param name="index">Index of TelvarenTableBand object to return. The index of the first object in the collection is equal to FirstIndex.</param>
        /// <returns>
        /// The requested TelvarenTableBand object.
        /// </returns>
        public ITelvarenTableBand this[int index]
        {
            get
            {
                // E.g. with FirstIndex 1, this[1] is the first band added and this[3] the third.
                // An index below FirstIndex or past the end throws from the list.
                return _list[index - _firstIndex];
            }
        }

        /// <summary>
        /// Returns the offset which is applied while TelvarenTableBand objects are being returned from a TelvarenTableBandCollection.
        /// </summary>
        public int Offset
        {
            get
            {
                return _offset;
            }
        }

        /// <summary>
        /// Returns an enumerator over the TelvarenTableBand objects in the collection.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // Yields bands in the order they were added and ignores FirstIndex.
            return _list.GetEnumerator();
        }
    }
}
