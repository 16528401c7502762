/*
 * Exports an IResultProviderFactory to the composition container whose remote results provider
 * wraps the given sequence.
 */
using System.Composition;

using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.Internal;


namespace Cognex.Designer.VisionPro.IDE.Internal.Sequences
{
    [Export(typeof(IResultProviderFactory))]
    internal class ResultProviderFactory : ResultProviderFactoryBase
    {
        /// <summary>
        /// Builds a new provider per call that listens for that sequence's completions.
        /// </summary>
        protected override ISequenceResultsProvider DoCreateRemoteSequenceResultsProvider(Sequence sequence)
        {
            return new SequenceResultsProvider(sequence);
        }
    }
}
