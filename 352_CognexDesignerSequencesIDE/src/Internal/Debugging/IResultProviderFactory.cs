/*
 * Creates result providers, one overload for a whole Sequence and one for a single IBlock.
 */
using Cognex.Designer.Sequences.Internal;
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Internal.Debugging;

public interface IResultProviderFactory
{
	ISequenceResultsProvider CreateResultsProviderFor(Sequence sequence);

	IBlockResultsProvider CreateResultsProviderFor(IBlock block);
}
