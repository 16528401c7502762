using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Debugging
{
    /// <summary>
    /// Factory used to create an ISequenceReplayer for a given sequence.
    /// </summary>
    public interface ISequenceReplayerFactory
    {
        /// <summary>
        /// Returns a replayer bound to the given sequence; each call may yield a separate replayer.
        /// </summary>
        ISequenceReplayer CreateSequenceReplayerFor(Sequence sequence);
    }
}
