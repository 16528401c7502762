using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Cognex.Launcher.Sdk.InSight.Internal
{
    /// <summary>
    /// Represents a collection of Discrete Outputs
    /// </summary>
    [Serializable, Guid("E716FF67-0722-42bc-AB5D-B837FCBEB06E")]
    public sealed class SolmetorOutputCollection : IEnumerable
    {
        /// <summary>
        /// The insertion order is kept, so the index used by the indexer is unrelated to an
        /// output's line number.
        /// </summary>
        private readonly ArrayList mOutputs;

        internal SolmetorOutputCollection()
        {
            mOutputs = new ArrayList();
        }

        /// <summary>
        /// Gets the number of output line settings in the collection.
        /// </summary>
        public int Count
        {
            get { return mOutputs.Count; }
        }

        /// <summary>
        /// Gets a specified output line being referenced by the zero-based
        /// index (not the line number).
        /// </summary>
        internal SolmetorDiscreteOutputLine this[int index]
        {
            get { return (SolmetorDiscreteOutputLine)mOutputs[index]; }
        }

        /// <summary>
        /// Gets the output line settings for the specified line number
        /// </summary>
        internal SolmetorDiscreteOutputLine GetOutputSettings(int indexOutputLine)
        {
            // This finds the output by its Line value, not by position. When numbers repeat, the
            // earliest added entry is returned.
            foreach (SolmetorDiscreteOutputLine type in mOutputs)
            {
                if (type.Line == indexOutputLine)
                {
                    return type;
                }
            }
            // When no output has the requested number, the caller receives null instead of an
            // exception.
            return null;
        }

        /// <summary>
        /// Gets an array copy of the objects in the current collection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorDiscreteOutputLine[] Items
        {
            get
            {
                // A fresh array is made on each read, so edits to it do not change the stored
                // list.
                var result = new SolmetorDiscreteOutputLine[Count];
                mOutputs.CopyTo(result, 0);
                return result;
            }
        }

        /// <summary>
        /// Returns IEnumerator.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return mOutputs.GetEnumerator();
        }

        /// <summary>
        /// Adds the specified output line to the collection.
        /// </summary>
        internal void Add(SolmetorDiscreteOutputLine output)
        {
            // Null outputs are ignored, so Count only reflects real lines. The same line number
            // may be added twice.
            if (output != null)
            {
                mOutputs.Add(output);
            }
        }

        /// <summary>
        /// Clears all the output lines from the collection.
        /// </summary>
        internal void Clear()
        {
            mOutputs.Clear();
        }
    }
}
