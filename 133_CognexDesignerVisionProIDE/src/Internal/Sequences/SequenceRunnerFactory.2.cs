using System.Composition;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.VisionPro.IDE.Internal.Sequences
{
    /// <summary>
    /// Factory class for Vision Pro sequence runners.
    /// </summary>
    [Export(typeof(ISequenceRunnerFactory))]
    internal class SequenceRunnerFactory : ISequenceRunnerFactory
    {
        /// <summary>
        /// Constructor of this factory class.
        /// </summary>
        public SequenceRunnerFactory()
        {
        }

        /// <inheritdoc />
        public ISequenceRunner CreateSequenceRunnerFor(Sequence sequence)
        {
            // Each call builds a new runner bound to the given sequence, so runners are never
            // shared between sequences or between calls.
            return new SequenceRunner(sequence);
        }
    }
}
