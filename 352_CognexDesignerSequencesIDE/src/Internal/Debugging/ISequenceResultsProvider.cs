/*
 * Disposable source of SequenceExecutionResults with a ResultsChanged event.
 */
using Cognex.Designer.Sequences.Internal;
using System;

namespace Cognex.Designer.Sequences.IDE.Internal.Debugging;

public interface ISequenceResultsProvider : IDisposable
{
	event EventHandler ResultsChanged;

	SequenceExecutionResults Results { get; }
}
