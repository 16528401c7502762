using System.Collections.Generic;
using Cognex.Designer.Core;

namespace Cognex.Designer.Sequences.Internal.Regions
{
    /// <summary>
    /// Base interface for control regions which contain sequence blocks.
    /// </summary>
    public interface IControlRegion : IBlock, IApplicationComponent, ITaskPoint
    {
        /// <summary>
        /// Collection of blocks within region.
        /// </summary>
        IEnumerable<IBlock> Blocks { get; }

        /// <summary>
        /// Adds a block to the region.
        /// </summary>
        /// <param name="block">Block to be added within region.</param>
        void AddBlock(IBlock block);

        /// <summary>
        /// Clears the control region.
        /// </summary>
        void Clear();

        /// <summary>
        /// Removes the block from the region.
        /// </summary>
        /// <param name="block">Block to be removed from region.</param>
        void RemoveBlock(IBlock block);

        /// <summary>
        /// Determines whether the region contains specified coordinates.
        /// </summary>
        /// <param name="x">X coordinate to be checked.</param>
        /// <param name="y">Y coordinate to be checked.</param>
        /// <returns>True if the region contains specified coordinate; false otherwise.</returns>
        bool Contains(double x, double y);
    }
}
