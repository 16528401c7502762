/*
 * Reports a sequence's execution results and raises ResultsChanged each time that sequence
 * completes. The constructor subscribes to SequenceComplete and Dispose removes that subscription.
 * Without Dispose, the sequence's event keeps the provider reachable. Results reads
 * Sequence.Status on each access.
 */
using System;

using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.Internal;


namespace Cognex.Designer.VisionPro.IDE.Internal.Sequences
{
    internal class SequenceResultsProvider : ISequenceResultsProvider, IDisposable
    {
        public SequenceResultsProvider(Sequence sequence)
        {
            _sequence = sequence;

            Sequence.SequenceComplete += _sequence_SequenceComplete;
        }

        public void Dispose()
        {
            Sequence.SequenceComplete -= _sequence_SequenceComplete;
        }

        public event EventHandler ResultsChanged;

        public SequenceExecutionResults Results
        {
            get { return Sequence.Status;}
        }

        public Sequence Sequence
        {
            get { return _sequence;}
        }

        void _sequence_SequenceComplete(object sender, SequenceCompleteEventArgs e)
        {
            // Copying to a local keeps a subscriber removed after the null check from causing a
            // null call.
            var handler = ResultsChanged;
            if (handler != null)
            {
                // Forwards the sequence's sender, not this provider.
                handler(sender, EventArgs.Empty);
            }
        }

        private readonly Sequence _sequence;
    }
}
