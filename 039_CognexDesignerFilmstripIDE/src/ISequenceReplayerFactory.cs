/*
 * Contract with one method that returns an IReplayer for a given Sequence.
 */
using Cognex.Designer.Sequences.Internal;
using Cognex.Filmstrip;

namespace Cognex.Designer.Filmstrip.IDE
{
	public interface ISequenceReplayerFactory
	{
		IReplayer CreateSequenceReplayerFor(Sequence sequence);
	}
}
