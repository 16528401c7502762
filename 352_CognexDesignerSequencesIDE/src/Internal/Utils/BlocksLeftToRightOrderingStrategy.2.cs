/*
 * Sorts block view models by ascending PositionX for a left-to-right order; the sort is deferred
 * and stable, so equal-X blocks keep input order.
 */
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Sequences.IDE.Internal.Utils
{
    /// <summary>
    /// Blocks ordering strategy from left to right
    /// </summary>
    internal class BlocksLeftToRightOrderingStrategy
    {
        public IEnumerable<IBlockViewModel<IBlock>> Order(IEnumerable<IBlockViewModel<IBlock>> blocks)
        {
            return blocks.OrderBy(block => block.PositionX);
        }
    }
}
