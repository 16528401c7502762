/*
 * Extends the component runner with asynchronous partial runs: from one block to the end, between
 * two blocks, or over an explicit list, with blocks named by strings.
 */
using System;
using System.Threading.Tasks;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Debugging
{
    public interface ISequenceRunner : IComponentRunner, IDisposable
    {
        Task RunBlocksToEnd(String blockFrom);

        Task RunBlocksFromTo(String blockFrom, String blockTo);
        
        Task RunBlocks(String[] blocks);
    }
}
