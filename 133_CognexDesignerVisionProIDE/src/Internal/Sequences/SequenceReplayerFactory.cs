/*
 * Exports an ISequenceReplayerFactory to the composition container, handing out a fresh
 * SequenceReplayer per sequence.
 */
using System.Composition;

using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.Internal;


namespace Cognex.Designer.VisionPro.IDE.Internal.Sequences
{
    [Export(typeof(ISequenceReplayerFactory))]
    internal class SequenceReplayerFactory : ISequenceReplayerFactory
    {
        /// <summary>
        /// A new replayer per call, so replayers never share state.
        /// </summary>
        public ISequenceReplayer CreateSequenceReplayerFor(Sequence sequence)
        {
            return new SequenceReplayer(sequence);
        }
    }
}
