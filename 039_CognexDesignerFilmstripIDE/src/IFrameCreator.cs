/*
 * Contract for building a filmstrip Frame from sequence execution results, with a
 * FrameNameGenerator supplied for naming.
 */
using Cognex.Designer.Sequences.Internal;
using Cognex.Filmstrip;

namespace Cognex.Designer.Filmstrip.IDE
{
	/// <summary>
	/// Creates a frame
	/// </summary>
	public interface IFrameCreator
	{
		Frame CreateFrame(SequenceExecutionResults results, FrameNameGenerator frameNameGenerator);
	}
}
