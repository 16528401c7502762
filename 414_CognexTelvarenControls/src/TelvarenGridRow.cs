using System.Collections.Generic;
namespace Cognex.Telvaren.Controls {
    /// <summary>
    /// Represents a row in the TelvarenGrid. It contains information about the RowHeader and the GridRow itself.
    /// </summary>
    public class TelvarenGridRow {
        /// <summary>
        /// Initializes a new instance of the TelvarenGridRow class with the specified row header text.
        /// </summary>
        /// <param name="rowHeader">The row header text for the row.</param>
        public TelvarenGridRow(string rowHeader) {
            // A null or empty header is stored as the empty string, so RowHeaderText never returns
            // null.
            _rowHeaderText = string.IsNullOrEmpty(rowHeader)? string.Empty: rowHeader;
            _cells=new List<TelvarenGridCell>();       
        }
        readonly string _rowHeaderText;
        /// <summary>
        /// Gets the row header text for this row.
        /// </summary>
        public string RowHeaderText { get { return _rowHeaderText; } }
        /// <summary>
        /// Cells returns a copy of this list, so changing the returned array never adds or removes
        /// cells; use AddCell instead.
        /// </summary>
        readonly List<TelvarenGridCell> _cells;
        /// <summary>
        /// Gets the collection of cells for this row.
        /// </summary>
        public TelvarenGridCell[] Cells { get { return _cells.ToArray(); } }
        
        /// <summary>
        /// Adds a TelvarenGridCell to the collection of cells for this row.
        /// </summary>
        /// <param name="cell">The cell to add.</param>
        public void AddCell(TelvarenGridCell cell) {
            _cells.Add(cell);
        }
    }
}
