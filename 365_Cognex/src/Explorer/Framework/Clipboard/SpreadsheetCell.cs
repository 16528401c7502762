namespace Cognex.Explorer.Framework.Clipboard
{
    /// <summary>
    /// Encapsulation of information related to one cell in a two dimensional spreadsheet.
    /// </summary>
    public class SpreadsheetCell
    {
        /// <summary>
        /// Constructor for spreadsheet cells.
        /// </summary>
        /// <param name="rowOffset">
        /// Zero based row offset from the top of a spreadsheet.
        /// </param>
        /// <param name="columnOffset">
        /// Zero based column offset from the left of a spreadsheet.
        /// </param>
        /// <param name="value">
        /// The content of the cell.
        /// </param>
        /// <param name="valueIsNumber">
        /// True of the value of the cell is interpreted to be numeric.
        /// </param>
        public SpreadsheetCell(int rowOffset, int columnOffset, string value, bool valueIsNumber)
        {
            // The setters are private and set only here, so a cell never changes after it is
            // built. Offsets are stored as given, with no range check.
            RowOffset = rowOffset;
            ColumnOffset = columnOffset;
            Value = value;
            ValueIsNumber = valueIsNumber;
        }

        /// <summary>
        /// Create an empty cell at a provided offset.
        /// </summary>
        /// <param name="rowOffset">
        /// Zero based row offset from the top of a spreadsheet.
        /// </param>
        /// <param name="columnOffset">
        /// Zero based column offset from the left of a spreadsheet.
        /// </param>
        /// <returns>
        /// A cell object of an empty cell at the provided offset.
        /// </returns>
        public static SpreadsheetCell CreateEmptyCell(int rowOffset, int columnOffset)
        {
            // This matches a cell that the XML lists with no content, which also gets an empty
            // value and false, so the two cannot be told apart.
            return new SpreadsheetCell(rowOffset, columnOffset, string.Empty, false);
        }

        /// <summary>
        /// Zero based vertical distance from the top of a spreadsheet.
        /// </summary>
        public int RowOffset { get; private set; }

        /// <summary>
        /// Zero based horizontal distance from the left of a spreadsheet.
        /// </summary>
        public int ColumnOffset { get; private set; }

        /// <summary>
        /// The content of the cell.
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// True if the content of the cell is numeric.
        /// </summary>
        public bool ValueIsNumber { get; private set; }
    }
}
