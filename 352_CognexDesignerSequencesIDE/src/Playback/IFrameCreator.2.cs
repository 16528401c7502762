using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    /// <summary>
    /// Interface from which frame creators should inherit. Frame creators allow converting the results of sequence
    /// executions (<see cref="SequenceExecutionResults"/>) into <see cref="Frame"/>s.
    /// </summary>
    public interface IFrameCreator
    {
        /// <summary>
        /// Converts the sequence execution results into a frame.
        /// </summary>
        Frame CreateFrame(SequenceExecutionResults results);
    }
}
