using System.Collections;
using System.Collections.Generic;

namespace Cognex.InSight.Job.Common
{
    /// <summary>
    /// A read-only sheet within a job.
    /// </summary>
    public interface IReadOnlySheet<TCell> : IEnumerable<TCell>
        where TCell : IReadOnlyCell
    {
        /// <summary>
        /// The cells in this sheet indexed by CellLocation. Since <see cref="CellLocation"/> is a
        /// simple comparable value, the cell location used by the cell itself is also used as the
        /// index.
        /// </summary>
        IReadOnlyDictionary<CellLocation, TCell> Cells { get; }

        /// <summary>
        /// The user-defined name of this sheet, or null if none. (The null condition is recommended.)
        /// </summary>
        string Name { get; }
    }
}
