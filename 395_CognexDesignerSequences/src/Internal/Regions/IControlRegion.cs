using System.Collections.Generic;
using Cognex.Designer.Core;

namespace Cognex.Designer.Sequences.Internal.Regions {

    /// <summary>
    /// Defines the control region interface.
    /// </summary>
    public interface IControlRegion : Sequences.IBlock, IApplicationComponent, ITaskPoint
    {
        /// <summary>
        /// Gets the blocks.
        /// </summary>
        IEnumerable<IBlock> Blocks { get; }

        /// <summary>
        /// Adds a block.
        /// </summary>
        /// <param name="block"> Block to add. </param>
        void AddBlock(IBlock block);

        /// <summary>
        /// Clears.
        /// </summary>
        void Clear();

        /// <summary>
        /// Removes a block.
        /// </summary>
        /// <param name="block"> Block to remove. </param>
        void RemoveBlock(IBlock block);

        /// <summary>
        /// Checks whether it contains the point.
        /// </summary>
        /// <param name="x"> x coordinate. </param>
        /// <param name="y"> y coordinate. </param>
        /// <returns> If true, then it contains; otherwise, false. </returns>
        bool Contains(double x, double y);
    }
}
