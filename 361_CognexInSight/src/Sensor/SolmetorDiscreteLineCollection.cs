namespace Cognex.InSight.Sensor
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Holds lines in the order they are added; the index is a position, and GetSettings finds a
    /// line by its hardware number.
    /// </summary>
    [Serializable, Guid("DDBC11A0-0B44-45A8-A005-2C70F8E32EC4")]
	public abstract class SolmetorDiscreteLineCollection<T> : IEnumerable where T : ISolmetorDiscreteLine
    {
        private readonly List<T> mLines;

        /// <summary>
        ///     Returns the number of lines in this collection.
        /// </summary>
        public int Count
        {
            get { return this.mLines.Count; }
        }

        /// <summary>
        ///     Returns the line corresponding to the specified index in this collection.
        /// </summary>
        public T this[int index]
        {
            get { return this.mLines[index]; }
        }

        /// <summary>
        ///     Returns the line corresponding to the specified index in this collection or null
        ///     if the index is not valid.
        /// </summary>
        public T At(int index)
        {
            // An out-of-range index gives default(T), which is null for the interface types used
            // here, instead of throwing as the indexer does.
            if (-1 >= index || index >= this.mLines.Count)
            {
                return default(T);
            }
            T mine = this.mLines[index];
            return mine;
        }

        public T GetSettings(int line)
        {
            // If several entries share a line number, the first one added wins; if none matches,
            // the result is null.
            return this.mLines.FirstOrDefault(l => l.Line == line);
        }

        /// <summary>
        ///     For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal T[] Items
        {
            // Returns a copy, so callers cannot add to or remove from the collection through it.
            get { return this.mLines.ToArray(); }
        }

        public IEnumerator GetEnumerator()
        {
            return this.mLines.GetEnumerator();
        }

        internal void Add(T value)
        {
            // Null entries are dropped, so Count reflects only real lines.
            if(value != null)
            {
                this.mLines.Add(value);
            }
        }

        internal void Clear()
        {
            this.mLines.Clear();
        }

        protected SolmetorDiscreteLineCollection()
        {
            this.mLines = new List<T>();
        }
    }
}
