using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.Internal;
using System.ComponentModel;
using System.Composition;


namespace Cognex.Designer.VisionPro.IDE.Internal.Sequences
{

    /// <summary>
    /// Exported as the ISequenceRunnerFactory and keeps no state, so each call builds a separate
    /// runner.
    /// </summary>
    [Export(typeof(ISequenceRunnerFactory))]
    internal class SequenceRunnerFactory : ISequenceRunnerFactory
    {

        /// <summary>
        /// Creates a sequence runner for debugging.
        /// </summary>
        /// <param name="sequence">The sequence to debug.</param>
        /// <returns>Result sequence running.</returns>
        public ISequenceRunner CreateSequenceRunnerFor(Sequence sequence)
        {
            // A new runner every call; runners share nothing.
            return new SequenceRunner(sequence);
        }

    }

}
