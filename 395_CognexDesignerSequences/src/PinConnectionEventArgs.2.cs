/*
 * Event data for pin-connection events, carrying the SequenceLink that was passed to the
 * constructor.
 */
using System;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences
{
    public class PinConnectionEventArgs : EventArgs
    {
        public PinConnectionEventArgs(SequenceLink sl)
        {
			Link = sl;
        }

		public SequenceLink Link { get; }
    }
}
