using System.Collections.Generic;

namespace Cognex.Designer.Sequences
{
    /// <summary>
    /// Defines a collection of sequences blocks (simple blocks and loop blocks).
    /// </summary>
    public interface IBlockContainer
    {
        /// <summary>
        /// Gets collection of <see cref="IBlock"/>s.
        /// </summary>
        IEnumerable<IBlock> Blocks { get; }
    }
}
