using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Cognex.Launcher.Sdk.InSight.Internal
{
    /// <summary>
    /// Represents a collection of Discrete Inputs.
    /// </summary>
    [Serializable, Guid("EEBF77A8-995E-4a24-B662-B873997F7B60")]
    internal sealed class SolmetorInputCollection : IEnumerable
    {
        /// <summary>
        /// Lines are kept in the order they were added, so a position in this list need not match a
        /// line number.
        /// </summary>
        private readonly ArrayList mInputs;

        internal SolmetorInputCollection()
        {
            mInputs = new ArrayList();
        }

        /// <summary>
        /// Gets the number of input lines currently stored.
        /// </summary>
        public int Count
        {
            get { return mInputs.Count; }
        }

        /// <summary>
        /// Gets a the specified input line
        /// </summary>
        /// <param name="index">This zero-based index is relative to the first item in the collection</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index was less than 0 or greater than the number of inputs.</exception>
        public SolmetorDiscreteInputLine this[int index]
        {
            get { return (SolmetorDiscreteInputLine)mInputs[index]; }
        }

        /// <summary>
        /// Gets the input line settings for the specified input line number
        /// (1 is the first input line)
        /// </summary>
        public SolmetorDiscreteInputLine GetInputSettings(int indexInputLine)
        {
            // This is a linear search on the Line value, not the position. If two entries share a
            // number, the first one added wins.
            foreach (SolmetorDiscreteInputLine type in mInputs)
            {
                if (type.Line == indexInputLine)
                {
                    return type;
                }
            }
            // A null result means no stored line has that number, so callers must check for it.
            return null;
        }

        /// <summary>
        /// Gets an array copy of the objects in the collection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorDiscreteInputLine[] Items
        {
            get
            {
                // A new array is built on each call, so resizing or replacing its entries leaves
                // the collection unchanged.
                var result = new SolmetorDiscreteInputLine[Count];
                mInputs.CopyTo(result, 0);
                return result;
            }
        }

        /// <summary>
        /// Returns IEnumerator.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return mInputs.GetEnumerator();
        }

        /// <summary>
        /// Adds the specified input line to the collection.
        /// </summary>
        internal void Add(SolmetorDiscreteInputLine input)
        {
            // A null line is dropped without error, so Count never includes it. Duplicate line
            // numbers are not rejected here.
            if (input != null)
            {
                mInputs.Add(input);
            }
        }

        /// <summary>
        /// Clears the internal collection.
        /// </summary>
        internal void Clear()
        {
            mInputs.Clear();
        }
    }
}
