/*
 * Creates an ISequenceRunner for a given Sequence.
 */
using Cognex.Designer.Sequences.Internal;
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Internal.Debugging;

public interface ISequenceRunnerFactory
{
	ISequenceRunner CreateSequenceRunnerFor(Sequence sequence);
}
