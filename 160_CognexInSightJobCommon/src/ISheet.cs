using Cognex.InSight.Job.Common;

using System.Collections;
using System.Collections.Generic;

namespace Cognex.InSight.Job.Common
{
    /// <summary>
    /// A sheet in a job.
    /// </summary>
    public interface ISheet<TCell> : IReadOnlySheet<TCell> where TCell : IReadOnlyCell
    {
        /// <summary>
        /// The cells in this sheet indexed by CellLocation. Since <see cref="CellLocation"/> is a
        /// simple comparable value, the cell location used by the cell itself is also used as the
        /// index.
        /// </summary>
        new IDictionary<CellLocation, TCell> Cells { get; }
    }
}
