/*
 * Keeps an ordered list of table bands that is addressed from a movable first index, raising
 * Changed whenever a band is added.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cognex.Telvaren.Data.Implementation
{
    [CoverageExclude]
    public class TelvarenTableBandCollection : ITelvarenTableBandCollection
    {
        public TelvarenTableBandCollection(int firstIndex) : this(firstIndex, 0) { }

        public TelvarenTableBandCollection(int firstIndex, int offset) {
            _firstIndex = firstIndex;
            _offset = offset;
        }

        private readonly List<ITelvarenTableBand> _list = new List<ITelvarenTableBand>();

        public void Add(ITelvarenTableBand item) {
            _list.Add(item);
            OnChanged();
        }

        protected void OnChanged() {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }


        #region ITelvarenTableBandCollection members

        public event EventHandler Changed;

        private int _firstIndex;
        /// <summary>
        /// Changing FirstIndex does not raise Changed.
        /// </summary>
        public int FirstIndex
        {
            get { return _firstIndex; }
            set { _firstIndex = value; }
        }

        public int Count
        {
            get { return _list.Count; }
        }

        /// <summary>
        /// Shifts by FirstIndex: with FirstIndex 3, this[3] is the first band and this[0] throws
        /// ArgumentOutOfRangeException from the list.
        /// </summary>
        public ITelvarenTableBand this[int index]
        {
            get { return _list[index - _firstIndex]; }
        }

        private readonly int _offset;
        /// <summary>
        /// Fixed at construction and read-only afterwards.
        /// </summary>
        public int Offset
        {
            get { return _offset; }
        }
        #endregion

        #region IEnumerable members
        /// <summary>
        /// Non-generic enumeration over the bands in insertion order, ignoring FirstIndex.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return ((IEnumerable)_list).GetEnumerator();
        }
        #endregion


    }
}
