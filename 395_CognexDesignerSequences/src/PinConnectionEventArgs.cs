using Cognex.Designer.Sequences.Internal;
using System;

namespace Cognex.Designer.Sequences
{
    /// <summary>
    /// An event argument for a new <see cref="SequenceLink"/> in the sequence diagram
    /// </summary>
    public class PinConnectionEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor. Handlers receive the link itself and reach the two
        /// connected pins through it.
        /// </summary>
        private readonly SequenceLink link;

        /// <summary>
        /// Constructor of PinConnectionEventArgs
        /// </summary>
        /// <param name="sl">The <see cref="SequenceLink"/> linked two pins</param>
        public PinConnectionEventArgs(SequenceLink sl)
        {
            link = sl;
        }

        /// <summary>
        /// Gets the new link of two Pins
        /// </summary>
        public SequenceLink Link
        {
            get{ return link; }
        }
    }
}
