/*
 * Creates result providers by overload; an argument typed as Sequence binds to the sequence
 * overload at compile time, any other IBlock to the block one.
 */
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Debugging
{
    public interface IResultProviderFactory
    {
        ISequenceResultsProvider CreateResultsProviderFor(Sequence sequence);
        IBlockResultsProvider CreateResultsProviderFor(IBlock block);        
    }
}
