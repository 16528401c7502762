/*
 * Builds a playback Frame from sequence execution results.
 */
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Playback;

public interface IFrameCreator
{
	Frame CreateFrame(Cognex.Designer.Sequences.Internal.SequenceExecutionResults results);
}
