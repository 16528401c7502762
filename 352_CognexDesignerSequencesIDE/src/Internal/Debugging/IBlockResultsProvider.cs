/*
 * Disposable source of a block's BlockStatus results with a ResultsChanged event.
 */
using System;
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Internal.Debugging;

public interface IBlockResultsProvider : IDisposable
{
	event EventHandler ResultsChanged;

	BlockStatus Results { get; }
}
