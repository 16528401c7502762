using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Cognex.Telvaren;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight
{
    //**********************************************************************
    /// <Summary>
    /// Represents a rectangular block of spreadsheet cells.
    /// </Summary>
    [Serializable]
    [Guid("67CD8580-77E3-4B37-9134-F362BFD8C2A6")]
    public struct SolmetorCellRange : IEnumerable<SolmetorCellLocation>
    {
        //**********************************************************************
        /// <Summary>
        /// A cell range which is invalid.
        /// </Summary>
        //----------------------------------------------------------------------
        public static readonly SolmetorCellRange Invalid = new SolmetorCellRange(Int32.MinValue, Int32.MinValue, 0, 0);
        //**********************************************************************
        /// <Summary>
        /// A cell range which is empty.
        /// </Summary>
        //----------------------------------------------------------------------
        public static readonly SolmetorCellRange Empty = new SolmetorCellRange();

        /// <summary>
        /// The range is stored as its top-left corner plus counts. Last row and column are always
        /// derived, so moving Location shifts the whole block without changing its size.
        /// </summary>
        private SolmetorCellLocation location;
        private int rows;
        private int columns;

        //**********************************************************************
        /// <Summary>
        /// Constructs a cell range from a string.
        /// </Summary>
        /// <Remarks>
        /// The input string must be of the form "A1" or "A1:B2" with an optional dollar signs"$)". The minimum row is 0 and the minmum column is A
        /// There must be no embedded whitespace and the values must be valid.
        ///
        /// <example>Examples of valid input are:
        /// <code>
        /// "A1", "$A1", "A$1", "$A$1", "A1:Q8", "$A$1:$Q$8", "A$1:Q8$", etc.
        /// </code></example>
        /// <example>
        /// Here are some examples:
        /// <code>
        /// SolmetorCellRange range = new SolmetorCellRange("A1:B2");            // range A1:B2 will be created.
        /// SolmetorCellRange range = new SolmetorCellRange("$c8");              // range C8 will be created.
        /// SolmetorCellRange range = new SolmetorCellRange(" A1:Q8");           // exception will be raised because of leading whitespace.
        /// SolmetorCellRange range = new SolmetorCellRange("A");                // exception will be raised because range uses number for rows..
        /// </code>
        /// </example>
        /// </Remarks>
        //----------------------------------------------------------------------
        public SolmetorCellRange(string range) 
        {
            // Splitting on ':' gives one piece for "A1" and two for "A1:B2". Any further pieces
            // after a second colon are ignored, and a null string throws before any parsing.
            string[] corners = range.Split(':');
            if (1 == corners.Length)
            {
                location = new SolmetorCellLocation(corners[0]);
                columns = 1;
                rows = 1;
            }
            else
            {
                location = new SolmetorCellLocation(corners[0]);
                SolmetorCellLocation last = new SolmetorCellLocation(corners[1]);
                // Sizes are inclusive counts: "A1:C4" gives columns = 2 - 0 + 1 = 3 and rows = 4 -
                // 1 + 1 = 4. A reversed pair such as "C4:A1" yields negative sizes, which
                // Normalize can later flip.
                columns = last.Column - location.Column + 1;
                rows  = last.Row - location.Row + 1;
            }
        }
        //**********************************************************************
        /// <Summary>
        /// Constructs a cell range from a cell location (results in a
        /// cell range containing a single cell).
        /// </Summary>
        //----------------------------------------------------------------------
        public SolmetorCellRange(SolmetorCellLocation location)
        {
            this.location = location;
            columns = 1;
            rows = 1;
        }
        //**********************************************************************
        /// <Summary>
        /// Constructs a cell range from a cell location and size.
        /// </Summary>
        //----------------------------------------------------------------------
        public SolmetorCellRange(SolmetorCellLocation location, Size size)
        {
            this.location = location;
            columns = size.Width;
            rows = size.Height;
        }
        //**********************************************************************
        /// <Summary>
        /// Constructs a cell range from two cell locations.
        /// </Summary>
        //----------------------------------------------------------------------
        public SolmetorCellRange(SolmetorCellLocation location, SolmetorCellLocation lastLocation)
        {
            this.location = location;
            // Both corners are inclusive, so equal locations give a 1x1 range. A last location
            // above or left of the first gives a zero or negative count.
            columns = lastLocation.Column - location.Column + 1;
            rows = lastLocation.Row - location.Row + 1;
        }
        //**********************************************************************
        /// <Summary>
        /// Constructs a cell range from a row and column.
        /// </Summary>
        //----------------------------------------------------------------------
        public SolmetorCellRange(int row, char column, int rows, int columns)
        {
            location = new SolmetorCellLocation(row, column);
            this.rows = rows;
            this.columns = columns;
        }
        //**********************************************************************
        /// <Summary>
        /// Constructs a cell range from a row and column.
        /// </Summary>
        //----------------------------------------------------------------------
        public SolmetorCellRange(int row, int column, int rows, int columns)
        {
            location = new SolmetorCellLocation(row, column);
            this.rows = rows;
            this.columns = columns;
        }
        //**********************************************************************
        /// <Summary>
        /// Returns a valid <see cref="SolmetorCellRange"/> given a string in the format of "A1" or "A1:B2".
        /// Returns <see cref="SolmetorCellRange.Empty"/> if the input string is invalid.
        /// </Summary>
        //----------------------------------------------------------------------
        public static SolmetorCellRange TryParse(string range)
        {
            // Start from Empty so that any parse failure, or a string with more than one colon,
            // returns a range whose IsEmpty is true instead of throwing.
            SolmetorCellRange ret = Empty;
            string[] corners = range.Split(':');
            // Three or more corners fall through the switch and return Empty unchanged.
            switch (corners.Length)
            {
                case 1:
                    {
                        SolmetorCellLocation location = SolmetorCellLocation.TryParse(corners[0]);
                        if (location.IsValid)
                        {
                            ret.location = location;
                            ret.columns = 1;
                            ret.rows = 1;
                        }
                    }
                    break;

                case 2:
                    {
                        SolmetorCellLocation first = SolmetorCellLocation.TryParse(corners[0]);
                        SolmetorCellLocation last = SolmetorCellLocation.TryParse(corners[1]);
                        if (first.IsValid && last.IsValid)
                        {
                            ret.location = first;
                            ret.columns = last.Column - first.Column + 1;
                            ret.rows = last.Row - first.Row + 1;
                        }
                    }
                    break;
            }

            return ret;
        }

        //**********************************************************************
        /// <Summary>
        /// The first row in the range.
        /// </Summary>
        /// <Remarks>
        /// Note that row may be negative for reference cells.
        /// </Remarks>
        //----------------------------------------------------------------------
        public int Row
        { 
            get
            {
                return location.Row;
            }
            set
            {
                location.Row = value;
            }
        }
        //**********************************************************************
        /// <Summary>
        /// The first column in the range.
        /// </Summary>
        /// <Remarks>
        /// Note that column may be negative for reference cells.
        /// </Remarks>
        //----------------------------------------------------------------------
        public int Column
        { 
            get
            {
                return location.Column;
            }
            set
            {
                location.Column = value;
            }
        }
        //**********************************************************************
        /// <Summary>
        /// The last row in the range.
        /// </Summary>
        /// <Remarks>
        /// Note that row may be negative for reference cells.
        /// </Remarks>
        //----------------------------------------------------------------------
        public int LastRow
        { 
            get
            {
                // Inclusive end: Row 2 with 3 rows ends at row 4. With 0 rows the result is one
                // less than Row, so ContainsRow fails for every row.
                return location.Row + rows - 1;
            }
            set
            {
                // Setting LastRow keeps the first row fixed and changes the count. Assigning a
                // value below Row makes the count zero or negative.
                rows = value - location.Row + 1;
            }
        }
        //**********************************************************************
        /// <Summary>
        /// The last column in the range.
        /// </Summary>
        /// <Remarks>
        /// Note that column may be negative for reference cells.
        /// </Remarks>
        //----------------------------------------------------------------------
        public int LastColumn
        { 
            get
            {
                return location.Column + columns - 1;
            }
            set
            {
                columns = value - location.Column + 1;
            }
        }
        //**********************************************************************
        /// <Summary>
        /// The last cell location in the range
        /// </Summary>
        //----------------------------------------------------------------------
        public SolmetorCellLocation LastLocation
        {
            get
            {
                return new SolmetorCellLocation(LastRow, LastColumn);
            }
            set
            {
                // Only the count fields change, so the top-left corner stays where it was.
                LastRow = value.Row;
                LastColumn = value.Column;
            }
        }
        //**********************************************************************
        /// <Summary>
        /// The number of rows in the range.
        /// </Summary>
        //----------------------------------------------------------------------
        public int Rows
        { 
            get
            {
                return rows;
            }
            set
            {
                rows = value;
            }
        }
        //**********************************************************************
        /// <Summary>
        /// The number of columns in the range.
        /// </Summary>
        //----------------------------------------------------------------------
        public int Columns
        { 
            get
            {
                return columns;
            }
            set
            {
                columns = value;
            }
        }
        //**********************************************************************
        /// <Summary>
        /// The top-left cell location of the range.
        /// </Summary>
        //----------------------------------------------------------------------
        public SolmetorCellLocation Location
        { 
            get
            {
                return location;
            }
            set
            {
                location = value;
            }
        }
        //**********************************************************************
        /// <Summary>
        /// The width and height of the range.
        /// </Summary>
        //----------------------------------------------------------------------
        public Size Size
        {
            get
            {
                return new Size(columns, rows);
            }
            set
            {
                columns = value.Width;
                rows = value.Height;
            }
        }

        // override object.Equals
        public override bool Equals(object obj)
        {
            if (obj is SolmetorCellRange)
            {
                SolmetorCellRange that = (SolmetorCellRange)obj;
                // This compares the same fields as operator ==. GetHashCode uses only the
                // location, which is consistent because equal ranges share a location.
                if (that.Location == this.Location && that.Columns == this.Columns && that.Rows == this.Rows)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Tests if two SolmetorCellRange objects are equivalent
        /// </summary>
        public static bool operator ==(SolmetorCellRange left, SolmetorCellRange right)
        {
            return left.Location == right.Location && left.Size == right.Size;
        }

        /// <summary>
        /// Tests if two SolmetorCellRange objects are inequivalent
        /// </summary>
        public static bool operator !=(SolmetorCellRange left, SolmetorCellRange right)
        {
            return left.Location != right.Location || left.Size != right.Size;
        }

        // override object.GetHashCode
        public override int GetHashCode()
        {
            // Ranges at the same corner but of different sizes share a hash. That is allowed,
            // because equality still separates them.
            return location.GetHashCode();
        }

        //**********************************************************************
        /// <Summary>
        /// Indicates that at least one of the dimensions (Row, Column, Rows,Columns), is unspecified..
        /// </Summary>
        //----------------------------------------------------------------------
        public bool IsEmpty
        {
            get
            {
                // A zero-sized range counts as empty, including Empty and Invalid. Negative counts
                // are not empty here, but IsValid rejects them.
                return (rows == 0 ||
                        columns == 0);
            }
        }
        //**********************************************************************
        /// <Summary>
        /// Indicates that all dimensions (Row, Column, Rows,Columns), are in a valid state.
        /// </Summary>
        //----------------------------------------------------------------------
        public bool IsValid
        {
            get
            {
                // Zero sizes still pass, so an Empty range at a valid location is valid and simply
                // enumerates no cells.
                return (location.IsValid && rows >= 0 && columns >= 0);
            }
        }
        //**********************************************************************
        /// <Summary>
        /// Returns a string representation of this range in A1 form.  May not
        /// include $ for absolute cells.
        /// </Summary>
        //----------------------------------------------------------------------
        public override string ToString()
        {
            return ToString(false, false, false, false);
        }
        //**********************************************************************
        /// <Summary>
        /// Returns a string representation of this range in A1 form with or 
        /// without the $ for absolute rows and columns.
        /// </Summary>
        //----------------------------------------------------------------------
        public string ToString(bool absoluteRow, bool absoluteColumn, bool absoluteLastRow, bool absoluteLastColumn)
        {
            string ret;
            
            // A single cell is written without a colon, e.g. "B3" rather than "B3:B3".
            if (Rows == 1 && Columns == 1)
            {
                ret = Location.ToString(absoluteRow, absoluteColumn);
            }
            else
            {
                string first = Location.ToString(absoluteRow, absoluteColumn);
                string last = LastLocation.ToString(absoluteLastRow, absoluteLastColumn);
                // If either corner cannot be written in A1 form, the whole result is an empty
                // string rather than a half-formed "A1:" text.
                if (first.Length > 0 && last.Length > 0)
                {
                    ret = first + Strings.NL(":") + last;
                }
                else
                {
                    ret = "";
                }
            }            
            return ret;
        }
        //**********************************************************************
        /// <Summary>
        /// Returns true if this range contains the specified cell location.
        /// </Summary>
        //----------------------------------------------------------------------
        public bool Contains(SolmetorCellLocation location)
        {
            // Check that the cell location is in the range of rows and columns
            return ContainsRow(location.Row) && ContainsColumn(location.Column);
        }
        //**********************************************************************
        /// <Summary>
        /// Returns true if this range contains the specified range
        /// </Summary>
        //----------------------------------------------------------------------
        public bool Contains(SolmetorCellRange range)
        {
            // An empty range has no meaningful last cell, so only its corner is tested.
            if (range.IsEmpty)
            {
                return Contains(range.Location);
            }
            return (Contains(range.Location) && Contains(range.LastLocation));
        }
        //**********************************************************************
        /// <Summary>
        /// Returns true if this range contains the specified row and column
        /// </Summary>
        //----------------------------------------------------------------------
        public bool Contains(int row, int column)
        {
            // Check that the cell location is in the range of rows and columns
            return ContainsRow(row) && ContainsColumn(column);
        }
        //**********************************************************************
        /// <Summary>
        /// Returns true if this range contains the specified row.
        /// </Summary>
        //----------------------------------------------------------------------
        public bool ContainsRow(int row)
        {
            // Check that the cell location is in the range of rows and columns
            return Row <= row && row <= LastRow;
        }
        //**********************************************************************
        /// <Summary>
        /// Returns true if this range contains the specified column.
        /// </Summary>
        //----------------------------------------------------------------------
        public bool ContainsColumn(int column)
        {
            // Check that the cell location is in the range of rows and columns
            return Column <= column && column <= LastColumn;
        }
        //**********************************************************************
        /// <Summary>
        /// Returns the location in this range closest to the specified location.
        /// If the location is already in this range, it is returned unchanged.
        /// </Summary>
        //----------------------------------------------------------------------
        public SolmetorCellLocation GetNearest(SolmetorCellLocation location)
        {
            // The column is clamped to the last column first and then to the first column. If the
            // range has zero or negative width the lower bound wins, giving Column.
            if (location.Column > LastColumn)
            {
                location.Column = LastColumn;
            }
            if (location.Column < Column)
            {
                location.Column = Column;
            }
            if (location.Row > LastRow)
            {
                location.Row = LastRow;
            }
            // The row follows the same order, so a degenerate range clamps to its first row.
            if (location.Row < Row)
            {
                location.Row = Row;
            }
            return location;
        }
        //**********************************************************************
        /// <Summary>
        /// Returns an enumerator which enumerates all the cell locations
        /// within this range.
        /// </Summary>
        //----------------------------------------------------------------------
        public IEnumerator<SolmetorCellLocation> GetEnumerator()
        {
            // Invalid ranges enumerate nothing. Empty ones also yield nothing, because LastRow is
            // below Row.
            if (IsValid)
            {
                for (int row = Row; row <= LastRow; ++row)
                {
                    for (int column = Column; column <= LastColumn; ++column)
                    {
                        yield return new SolmetorCellLocation(row, column);
                    }
                }
            }
        }
        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        //**********************************************************************
        /// <Summary>
        /// Returns the minimum range which contains both specified ranges.
        /// </Summary>
        //----------------------------------------------------------------------
        public static SolmetorCellRange Union(SolmetorCellRange a, SolmetorCellRange b)
        {
            // Empty operands are skipped so that their meaningless corners do not stretch the
            // union.
            if (a.IsEmpty && b.IsEmpty)
            {
                return Empty;
            }
            if (a.IsEmpty)
            {
                return b;
            }
            if (b.IsEmpty)
            {
                return a;
            }
            // Extending by both of b's corners covers all of b, since the union of two rectangles
            // is fixed by their extreme corners.
            return Union(Union(a, b.Location), b.LastLocation);
        }
        //**********************************************************************
        /// <Summary>
        /// Returns the minimum range which contains both the original range
        /// and the specified location.
        /// </Summary>
        //----------------------------------------------------------------------
        public static SolmetorCellRange Union(SolmetorCellRange range, SolmetorCellLocation location)
        {
            if (range.IsEmpty)
            {
                return new SolmetorCellRange(location);
            }
            SolmetorCellRange ret = new SolmetorCellRange();
            // For example, B2:C3 extended by E1 gives row 1, column B, 3 rows and 4 columns.
            ret.Row = Math.Min(range.Row, location.Row);
            ret.Column = Math.Min(range.Column, (int)location.Column);
            ret.Rows = Math.Max(range.LastRow, location.Row) - ret.Row + 1;
            ret.Columns = Math.Max(range.LastColumn, (int)location.Column) - ret.Column + 1;
            return ret;
        }
        //**********************************************************************
        /// <Summary>
        /// Returns the maximum range contained in both specified ranges.
        /// </Summary>
        //----------------------------------------------------------------------
        public static SolmetorCellRange Intersect(SolmetorCellRange a, SolmetorCellRange b)
        {
            int columnMinA = a.Column;
            int columnMinB = b.Column;
            int columnMin = Math.Max(columnMinA, columnMinB);

            int columnMaxA = a.LastColumn;
            int columnMaxB = b.LastColumn;
            int columnMax = Math.Min(columnMaxA, columnMaxB);
            // With no column overlap the result is Empty and the rows are never examined.
            if (columnMax < columnMin)
            {
                return Empty;
            }

            int rowMinA = a.Row;
            int rowMinB = b.Row;
            int rowMin = Math.Max(rowMinA, rowMinB);

            int rowMaxA = a.LastRow;
            int rowMaxB = b.LastRow;
            int rowMax = Math.Min(rowMaxA, rowMaxB);
            if (rowMax < rowMin)
            {
                return Empty;
            }

            // For example, A1:C3 intersected with B2:D4 gives B2:C3, 2 rows by 2 columns.
            SolmetorCellRange range = new SolmetorCellRange(rowMin, columnMin, rowMax - rowMin + 1, columnMax - columnMin + 1);
            return range;
        }
        //**********************************************************************
        /// <Summary>
        /// Subtracts b from a, and returns the set of ranges covered by a but not by b.
        /// May return null if b covers a entirely, or an empty array if there are no 
        /// parts of a that aren't in b.  Otherwise, will return 1, 2, or 3 ranges.
        /// </Summary>
        //----------------------------------------------------------------------
        public static SolmetorCellRange[] Subtract(SolmetorCellRange a, SolmetorCellRange b)
        {
            SolmetorCellRange intersection = SolmetorCellRange.Intersect(a, b);

            // No overlap means nothing of a is removed, so a is returned whole in a one-element
            // array.
            if (intersection.IsEmpty)
            {
                return new SolmetorCellRange[] { a };
            }

            // Returns null, not an empty array, when b covers a entirely. Callers must check for
            // null before enumerating.
            if (intersection == a)
            {
                return null;
            }

            // Up to four strips are built: a full-width strip above, left and right strips at the
            // intersection's height, and a full-width strip below. The strips never overlap.
            SolmetorCellRange[] ret = new SolmetorCellRange[4];
            int count = 0;

            if (intersection.Row > a.Row)
            {
                ret[count++] = new SolmetorCellRange(  a.Row,
                                                  a.Column,
                                                  intersection.Row - a.Row,
                                                  a.Columns);
            }

            if (intersection.Column > a.Column)
            {
                ret[count++] = new SolmetorCellRange(  intersection.Row,
                                                  a.Column,
                                                  intersection.Rows,
                                                  intersection.Column - a.Column);
            }

            if (a.LastColumn > intersection.LastColumn)
            {
                ret[count++] = new SolmetorCellRange(  intersection.Row,
                                                  intersection.LastColumn + 1,
                                                  intersection.Rows,
                                                  a.LastColumn - intersection.LastColumn);
            }

            if (a.LastRow > intersection.LastRow)
            {
                ret[count++] = new SolmetorCellRange(  intersection.LastRow+1,
                                                  a.Column,
                                                  a.LastRow - intersection.LastRow,
                                                  a.Columns);
            }

            // The result array is trimmed to the strips actually produced.
            if (4 == count)
            {
                return ret;
            }

            SolmetorCellRange[] ret2 = new SolmetorCellRange[count];
            Array.Copy(ret, 0, ret2, 0, count);
            return ret2;
        }
        //**********************************************************************
        /// <Summary>
        /// Normalizes the range by making all locations and counts positive (if necessary).
        /// </Summary>
        //----------------------------------------------------------------------
        public static SolmetorCellRange Normalize(SolmetorCellRange value)
        {
            // Ranges with non-negative counts are returned unchanged, even if empty.
            if (value.columns >= 0 && value.rows >= 0)
            {
                return value;
            }

            int columnMinA = value.location.Column;
            int columnMinB = value.LastColumn;
            int rowMinA = value.location.Row;
            int rowMinB = value.LastRow;

            // For example, C4 with -2 rows and -2 columns has last cell A2, so it becomes A2 with
            // 3 rows and 3 columns.
            return new SolmetorCellRange( Math.Min(rowMinA, rowMinB),
                                     Math.Min(columnMinA, columnMinB),
                                     Math.Abs(rowMinA - rowMinB) + 1,
                                     Math.Abs(columnMinA - columnMinB) + 1);
        }
    }
}
