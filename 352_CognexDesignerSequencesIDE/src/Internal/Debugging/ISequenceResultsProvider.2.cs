/*
 * Disposable source of a sequence's SequenceExecutionResults, raising ResultsChanged when the
 * results change.
 */
using System;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Debugging
{
    public interface ISequenceResultsProvider : IDisposable
    {
        event EventHandler ResultsChanged;

        SequenceExecutionResults Results { get; }
    }
}
