/*
 * Carries a finished sequence's results to completion event handlers; the constructor stores the
 * given results object, and Results returns that same reference.
 */
using System;

using JetBrains.Annotations;

namespace Cognex.Designer.Sequences.Internal
{
    public class SequenceCompleteEventArgs : EventArgs
    {
        private readonly SequenceExecutionResults sequenceResults;

        public SequenceCompleteEventArgs([NotNull] SequenceExecutionResults sequenceResults)
        {
            this.sequenceResults = sequenceResults;
        }

        public SequenceExecutionResults Results
        {
            get { return sequenceResults; }
        }
    }
}
