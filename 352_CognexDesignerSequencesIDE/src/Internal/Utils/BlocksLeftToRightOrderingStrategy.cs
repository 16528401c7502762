using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.Sequences.IDE.Internal.Utils
{
    /// <summary>
    /// Orders blocks by their horizontal position, from left to right
    /// </summary>
    internal class BlocksLeftToRightOrderingStrategy
    {
        /// <summary>
        /// Gives an ordering to views.
        /// </summary>
        /// <param name="blocks">Views that need sorting</param>
        /// <returns>Sorted list of views</returns>
        public IEnumerable<IBlockViewModel<IBlock>> Order(IEnumerable<IBlockViewModel<IBlock>> blocks)
        {
            // OrderBy is a stable sort, so blocks with equal PositionX keep their input order. The
            // query is deferred, so positions are read only when the result is enumerated.
            var orderedList = from i in blocks orderby i.PositionX select i;
            return orderedList;
       }
    }
}
