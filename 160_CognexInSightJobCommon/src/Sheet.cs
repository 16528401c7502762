using System.Collections;
using System.Collections.Generic;

namespace Cognex.InSight.Job.Common
{
    /// <summary>
    /// A sheet within a job.
    /// </summary>
    public class Sheet<TCell> : ISheet<TCell> where TCell : IReadOnlyCell
    {
        public Sheet(string name = null)
        {
            Name = name;
            // The read-only Cells view casts this value to IReadOnlyDictionary. Any replacement
            // assigned to Cells must implement it too, or that view throws InvalidCastException.
            Cells = new Dictionary<CellLocation, TCell>();
        }

        /// <summary>
        /// The cells in this sheet indexed by CellLocation. Since <see cref="CellLocation"/> is a
        /// simple comparable value, the cell location used by the cell itself is also used as the
        /// index.
        /// </summary>
        public IDictionary<CellLocation, TCell> Cells { get; set; }

        ///<inheritdoc/>
        IReadOnlyDictionary<CellLocation, TCell> IReadOnlySheet<TCell>.Cells => (IReadOnlyDictionary<CellLocation, TCell>)Cells;

        /// <summary>
        /// The user-defined name of this sheet, or null if none. (The null condition is recommended.)
        /// </summary>
        public string Name { get; set; }

        #region IEnumerable

        /// <summary>
        /// Yields cells in dictionary order, not in any CellLocation ordering.
        /// </summary>
        IEnumerator<TCell> IEnumerable<TCell>.GetEnumerator()
        { return Cells.Values.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator()
        { return Cells.Values.GetEnumerator(); }

        #endregion
    }
}
