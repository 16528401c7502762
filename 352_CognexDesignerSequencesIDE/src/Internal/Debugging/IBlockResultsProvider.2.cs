/*
 * Disposable source of a block's BlockStatus results, raising ResultsChanged when they change.
 */
using System;

namespace Cognex.Designer.Sequences.IDE.Internal.Debugging
{
    public interface IBlockResultsProvider : IDisposable
    {
        event EventHandler ResultsChanged;

        BlockStatus Results { get; }
    }
}
