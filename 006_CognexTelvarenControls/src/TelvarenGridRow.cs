/*
 * Holds one grid row, a header label plus cells in the order AddCell adds them, which
 * TelvarenGridControl reads to draw and hit-test that row.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.Telvaren.Controls
{
    public class TelvarenGridRow
    {
        private readonly string _rowHeaderText;
        private readonly List<TelvarenGridCell> _cells;

        public string RowHeaderText
        {
            get { return _rowHeaderText; }
        }

        public TelvarenGridCell[] Cells
        {
            // ToArray returns a new array on each call, so changing the array leaves the row
            // unchanged; only AddCell adds cells.
            get { return _cells.ToArray(); }
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public TelvarenGridRow(string rowHeader)
        {
            // Null becomes an empty string, so RowHeaderText is never null.
            _rowHeaderText = string.IsNullOrEmpty(rowHeader) ? string.Empty : rowHeader;
            _cells = new List<TelvarenGridCell>();
        }

        public void AddCell(TelvarenGridCell cell)
        {
            _cells.Add(cell);
        }
    }
}
