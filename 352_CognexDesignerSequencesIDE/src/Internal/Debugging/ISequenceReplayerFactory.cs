/*
 * Creates an ISequenceReplayer for a given Sequence.
 */
using Cognex.Designer.Sequences.Internal;
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Internal.Debugging;

public interface ISequenceReplayerFactory
{
	ISequenceReplayer CreateSequenceReplayerFor(Sequence sequence);
}
