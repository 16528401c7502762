/*
 * Disposable runner whose methods each return a Task: a full run, or runs given one block name,
 * two block names or an array of names.
 */
using System;
using System.Threading.Tasks;

namespace Cognex.Designer.Sequences.IDE.Internal.Debugging;

public interface ISequenceRunner : IDisposable
{
	Task Run();

	Task RunBlocksToEnd(string blockFrom);

	Task RunBlocksFromTo(string blockFrom, string blockTo);

	Task RunBlocks(string[] blocks);
}
