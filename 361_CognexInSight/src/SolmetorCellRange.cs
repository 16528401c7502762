using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;
using Cognex.Telvaren.Data;
using Cognex.InSight.Internal;
using Cognex.InSight.Resources;
namespace Cognex.InSight
{
  /// <summary>
  /// The SolmetorCellRange structure defines a rectangular region of cells in a spreadsheet.
  /// </summary>
  /// <remarks>
  /// The SolmetorCellRange structure a rectangular region within a spreadsheet.  The
  /// SolmetorCellRange will contain information about the starting cell and how many 
  /// columns and rows the range represents. If the range only represents a single
  /// cell, then the size value will be 1 row by one column.  A range can represent
  /// an entire sheet.  By convention a negative size value will be
  /// interpreted as an entire sheet or job request.  Row indices will show up
  /// as -1 instead of -2147483648 and column indices as 65535 instead of 32768.
  /// Normally this won't be important unless you are passing the cell
  /// reference information directly to the sheet object marshalling functions
  /// inside a sensor or property filter.  In those instances you may need to
  /// make a case for the entire sheet reference type.
  /// </remarks>
  /// <example>
  /// This example demonstrates a few ways to compose a cell range and shows
  /// the resulting strings return by the ToString() method.
  /// 
  /// SolmetorCellRange range;
  /// 
  /// // Create a range given two cells.
  /// range = new SolmetorCellRange(new SolmetorCellLocation("A1"), new SolmetorCellLocation("B10"));
  /// range.ToString(); ("A1:B10")
  /// 
  /// // Create a range by specifying a string composed of two cell locations separated by a ':'
  /// range = new SolmetorCellRange("A1:B10"
  /// range.ToString(); ("A1:B10") 
  /// 
  /// // Create another range
  /// range = new SolmetorCellRange(new SolmetorCellLocation("C11"), 4, 6);
  /// range.ToString(); ("C11:H14")
  /// </example>
  [Guid("67CD8580-77E3-4B37-9134-F362BFD8C2A6")]
  [Serializable()]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  // The collection range should be the cell range, not the ArrayList<bool>
  [SuppressMessage("Microsoft.Design", "CA1035:ICollectionImplementationsHaveStronglyTypedMembers")]
  public struct SolmetorCellRange : IEnumerable<SolmetorCellLocation>, IEquatable<SolmetorCellRange>
  {
    /// <summary>
    /// A range is a start cell plus a signed size; rows and columns may be zero (empty) or negative
    /// (corners given swapped) until Normalize is applied.
    /// </summary>
    private SolmetorCellLocation location;
    private int rows;
    private int columns;

    /// <summary>
    /// A zero sized range
    /// </summary>
    /// <example>
    /// This example shows an empty range compared to a normal range.
    /// <code>
    /// SolmetorCellRange range;
    /// 
    /// range = new SolmetorCellRange("A1:B10");
    /// range.ToString(); // A1:B10
    /// 
    /// range = InSightDatalogging.SolmetorCellRange.Empty;
    /// range.ToString(); // A1
    /// </code>
    /// </example>
    public static readonly SolmetorCellRange Empty = new SolmetorCellRange();

    /// <summary>
    /// An entire sheet.
    /// </summary>
    public static SolmetorCellRange EntireJob
    {
      get { return sEntireJob; }
    }

    /// <summary>
    /// Row and column -1 with a 1x1 size is the whole-job marker; the -1/-1 pair is also what makes
    /// the start cell report the property sheet.
    /// </summary>
    private static readonly SolmetorCellRange sEntireJob =
      new SolmetorCellRange(SolmetorSheetDefinition.Undefined, -1, -1, 1, 1);

    /// <summary>
    /// An invalid range, uses invalid constructor.
    /// </summary>
    /// <example>
    /// This example shows an empty range compared to a normal range.
    /// <code>
    /// SolmetorCellRange range;
    /// 
    /// range = new SolmetorCellRange("A1:B10");
    /// range.ToString(); // A1:B10
    /// 
    /// range = InSightDatalogging.SolmetorCellRange.Empty;
    /// range.ToString(); // A1
    /// </code>
    /// </example>
    public static readonly SolmetorCellRange Invalid = new SolmetorCellRange(
      int.MinValue, int.MinValue, 0, 0);
    #region Constructors
    /// <summary>
    /// Construct a SolmetorCellRange given a range string.
    /// </summary>
    /// <remarks>
    /// The range string should consist of two cell locations separated by a ':'
    /// in cell address notation.
    /// </remarks>
    /// <param name="range">a range string in cell address notation, such as "A1:B10".</param>
    /// <example>
    /// This example shows how to parse a range string on construction.
    /// <code>
    /// SolmetorCellRange range;
    /// 
    /// range = new SolmetorCellRange("A1:B10");
    /// range.ToString(); // A1:B10
    /// </code>
    /// </example>
    public SolmetorCellRange(string range)
      : this(range, new SolmetorSheetContext())
    {
    }

    /// <summary>
    /// Construct a SolmetorCellRange given a range string.
    /// </summary>
    /// <remarks>
    /// The range string should consist of two cell locations separated by a ':'
    /// in cell address notation.
    /// </remarks>
    /// <param name="range">a range string in cell address notation, such as "A1:B10".</param>
    /// <param name="context">The sheet context used to resolve sheet references of the form
    /// "Sheet2!A1". If omitted, the string will be treated as being on a single sheet.</param>
    public SolmetorCellRange(string range, SolmetorSheetContext context)
    {
      // Only the first two ':'-separated parts are read; any further parts are ignored.
      string[] locations = range.Split(new char[] { ':' });
      if (locations.Length == 1)
      {
        location = new SolmetorCellLocation(locations[0], context);
        columns = 1;
        rows = 1;
      }
      else
      {
        location = new SolmetorCellLocation(locations[0], context);
        // The second corner is parsed without the context, so it cannot resolve a sheet name of
        // its own.
        SolmetorCellLocation lastLocation = new SolmetorCellLocation(locations[1]);
        // Size counts both ends: "A1:B10" gives columns 2 - 1 + 1 = 2 and rows 10 - 1 + 1 = 10.
        // Swapped corners give a zero or negative size, which Normalize can repair.
        columns = lastLocation.Column - location.Column + 1;
        rows = lastLocation.Row - location.Row + 1;
      }
    }


    /// <summary>
    /// Construct a SolmetorCellRange given a starting location.
    /// </summary>
    /// <param name="location">The starting cell location</param>
    public SolmetorCellRange(SolmetorCellLocation location)
    {
      this.location = location;
      columns = 1;
      rows = 1;
    }


    /// <summary>
    /// Construct a SolmetorCellRange given a starting location and a size.
    /// </summary>
    /// <param name="location">The starting cell location</param>
    /// <param name="size">A size structure describing how many columns and rows the
    /// range represents.</param>
    public SolmetorCellRange(SolmetorCellLocation location, Size size)
    {
      this.location = location;
      columns = size.Width;
      rows = size.Height;
    }

    /// <summary>
    /// Construct a cell range from two cell locations.
    /// </summary>
    /// <param name="location">The starting cell of the range, or upper left corner.</param>
    /// <param name="lastLocation">The last cell of the range, or lower right corner.</param>
    /// <example>
    /// This example shows how to construct a cell range from two locations and what
    /// will happen if they are specified corner or swapped.
    /// <code>
    /// SolmetorCellRange range;
    /// range = new SolmetorCellRange(new SolmetorCellLocation("A1"), new SolmetorCellLocation("B10"));
    /// range.ToString(); // A1:B10 
    /// 
    /// range = new SolmetorCellRange(new SolmetorCellLocation("A10"), new SolmetorCellLocation("B1"));
    /// range.ToString(); // A1:B10 
    /// 
    /// range = new SolmetorCellRange(new SolmetorCellLocation("B1"), new SolmetorCellLocation("A10"));
    /// range.ToString(); // B1:B10 
    /// </code>
    /// </example>
    public SolmetorCellRange(SolmetorCellLocation location, SolmetorCellLocation lastLocation)
    {
      // Sheets compare by index and by case-insensitive name.
      if (location.Sheet != lastLocation.Sheet)
      {
        throw new ArgumentException("A cell range may not span multiple sheets.");
      }
      this.location = location;
      // Inclusive count, as in the string constructor: C11 to H14 gives 6 columns and 4 rows.
      columns = lastLocation.Column - location.Column + 1;
      rows = lastLocation.Row - location.Row + 1;
    }

    /// <summary>
    /// Construct a cell range from a row, column, number of rows and number of columns.
    /// </summary>
    /// <param name="row">The starting row.</param>
    /// <param name="column">The starting column as a letter.</param>
    /// <param name="rows">The number of rows to cover.</param>
    /// <param name="columns">The number of columns to cover.</param>
    public SolmetorCellRange(int row, char column, int rows, int columns)
      : this(SolmetorSheetDefinition.Default, row, column, rows, columns)
    {

    }

    /// <summary>
    /// Create a cell range from a row, column, number of rows and number of columns.
    /// </summary>
    /// <param name="sheet">The sheet that this range applies to.  Passing null will
    /// result in the range defaulting to the current lock context or, if no locks
    /// exist, to the first sheet.</param>
    /// <param name="row">The row number where the range should start.</param>
    /// <param name="column">The column name as a letter where the range
    /// should start</param>
    /// <param name="rows">The number of rows to cover.</param>
    /// <param name="columns">The number of columns to cover.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SolmetorCellRange(SolmetorSheetDefinition sheet, int row, char column, int rows, int columns)
    {
      location = new SolmetorCellLocation(sheet, row, column.ToString());
      this.rows = rows;
      this.columns = columns;
    }

    /// <summary>
    /// Create a cell range from a row, column, number of rows and number of columns.
    /// </summary>
    /// <param name="row">The starting row.</param>
    /// <param name="column">The starting column as a number.</param>
    /// <param name="rows">The number of rows to cover.</param>
    /// <param name="columns">The number of columns to cover.</param>
    public SolmetorCellRange(int row, int column, int rows, int columns)
      : this(SolmetorSheetDefinition.Default, row, column, rows, columns)
    {
    }

    /// <summary>
    /// Create a cell range from a row, column, number of rows and number of columns.
    /// </summary>
    /// <param name="sheet">The sheet that this range applies to.  Passing null will
    /// result in the range defaulting to the current lock context or, if no locks
    /// exist, to the first sheet.</param>
    /// <param name="row">The row where the range should start.</param>
    /// <param name="column">The column as a number where the range
    /// should start.</param>
    /// <param name="rows">The number of rows to cover.</param>
    /// <param name="columns">The number of columns to cover.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SolmetorCellRange(SolmetorSheetDefinition sheet, int row, int column, int rows, int columns)
    {
      location = new SolmetorCellLocation(sheet, row, column);
      this.rows = rows;
      this.columns = columns;
    }
    #endregion

    #region Static Methods

    /// <summary>
    /// Parse a cell range from a string.  If the range is not valid, return
    /// Invalid instead of throwing an exception.
    /// </summary>
    /// <param name="range">The range in cell address notation.</param>
    /// <param name="context">The sheet context to use when parsing any sheet references
    /// of the form "Sheet1!A2".</param>
    /// <returns>The parsed cell range, or Invalid if the string failed to parse.</returns>
    public static SolmetorCellRange TryParse(string range, SolmetorSheetContext context)
    {
      // Starts from Invalid, so any parse failure, including a string with three or more ':' parts,
      // returns Invalid.
      SolmetorCellRange result = Invalid;

      string[] locations = range.Split(new char[] { ':' });
      if (locations.Length == 1)
      {
        SolmetorCellLocation location = SolmetorCellLocation.TryParse(locations[0], context);
        if (location.IsValid)
        {
          result.location = location;
          result.columns = 1;
          result.rows = 1;
        }
      }
      else if (locations.Length == 2)
      {
        SolmetorCellLocation location = SolmetorCellLocation.TryParse(locations[0], context);
        // SolmetorSheetContext is a struct, so this change of current sheet stays local to this call.
        // It lets a second corner with no sheet prefix resolve on the first corner's sheet.
        SolmetorSheetContext context2 = context;
        context2.CurrentSheetIndex = location.Sheet.Index;
        SolmetorCellLocation lastLocation = SolmetorCellLocation.TryParse(locations[1], context2);
        if (location.IsValid && lastLocation.IsValid)
        {
          // Corners on different sheets are rejected only when the second part names its sheet
          // with '!'.
          if (location.Sheet != lastLocation.Sheet &&
            locations[1].Contains("!"))
          {
            return Invalid;
          }
          result.location = location;
          // Same inclusive count as the constructors; an inverted pair gives a negative size that
          // IsValid reports as invalid.
          result.columns = lastLocation.Column - location.Column + 1;
          result.rows = lastLocation.Row - location.Row + 1;
        }
      }
      return result;
    }

    /// <summary>
    /// Parse a cell range from a string.  If the range is not valid, return
    /// Invalid instead of throwing an exception.
    /// </summary>
    /// <param name="range">The range in cell address notation.</param>
    /// <returns>The parsed cell range, or Invalid if the string failed to parse.</returns>
    public static SolmetorCellRange TryParse(string range)
    {
      return TryParse(range, SolmetorSheetContext.SingleSheetContext);
    }
    #endregion
    #region Public Properties
    /// <summary>
    /// Returns and sets the sheet this range applies to.
    /// </summary>
    internal SolmetorSheetDefinition Sheet
    {
      get
      {
        return this.location.Sheet;
      }
      [EditorBrowsable(EditorBrowsableState.Never)]
      set
      {
        // The cell location's Sheet setter ignores its value, so this has no effect on the stored
        // coordinates.
        this.location.Sheet = value;
      }
    }

    /// <summary>
    /// Returns and sets the row number of the top of this range.
    /// </summary>
    public int Row
    {
      [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
      get { return location.Row; }
      set { location.Row = value; }
    }

    /// <summary>
    /// Returns and sets the column number of the left most cell in this range
    /// </summary>
    public int Column
    {
      [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
      get { return location.Column; }
      set { location.Column = value; }
    }

    /// <summary>
    /// Returns and sets the row number of the bottom of this range
    /// </summary>
    public int LastRow
    {
      // Inclusive end: start row 3 with 4 rows gives last row 6. An empty range gives Row - 1.
      get { return location.Row + rows - 1; }
      // Keeps the start fixed and recomputes the count; a value above the start row shrinks or
      // inverts the range instead of moving it.
      set { rows = value - location.Row + 1; }
    }

    /// <summary>
    /// Returns and sets the column number of the right most cell in this range
    /// </summary>
    public int LastColumn
    {
      get { return location.Column + columns - 1; }
      set { columns = value - location.Column + 1; }
    }

    /// <summary>
    /// Returns the location of the bottom right cell of this range.
    /// </summary>
    public SolmetorCellLocation LastLocation
    {
      get
      {
        // Built from the start cell's sheet, so the last corner compares equal on sheet with the
        // start.
        return new SolmetorCellLocation(Location.Sheet, LastRow, LastColumn);
      }
      set
      {
        // Each setter rederives its count from the current start, so Location must be set before
        // LastLocation when both change.
        LastRow = value.Row;
        LastColumn = value.Column;
      }
    }

    /// <summary>
    /// Returns the number of rows spanned by this range.
    /// </summary>
    public int Rows
    {
      get { return rows; }
      set { rows = value; }
    }

    /// <summary>
    /// Returns the number of columns spanned by this range.
    /// </summary>
    public int Columns
    {
      get { return columns; }
      set { columns = value; }
    }
    /// <summary>
    /// Returns the starting location (top left cell) of this range.
    /// </summary>
    public SolmetorCellLocation Location
    {
      [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
      get { return location; }
      [SuppressMessage("Microsoft.Quality", "CA1806:DoNotIgnoreMethodResults",
        Justification="Just want validation of the input")]
      set
      {
        location = value;
      }
    }


    /// <summary>
    /// Accesses the size, or rows and columns in this range.
    /// </summary>
    public Size Size
    {
      get { return new Size(columns, rows); }
      set
      {
        columns = value.Width;
        rows = value.Height;
      }
    }

    #endregion

    #region Boolean Operators
    /// <summary>
    /// Test whether this range is equal to another object.
    /// </summary>
    /// <param name="obj">The object to compare this instance to.</param>
    /// <returns>A value indicating if the object is an equivalent cell range.</returns>
    public override bool Equals(object obj)
    {
      return (obj is SolmetorCellRange && Equals((SolmetorCellRange)obj));
    }

    /// <summary>
    /// Compare two cell ranges for equality.
    /// </summary>
    /// <param name="range">The range to compare this instance to.</param>
    /// <returns>A value indicating if the two cell ranges are equivalent.</returns>
    public bool Equals( SolmetorCellRange range )
    {
      // Compares start cell (row, column, sheet index) and the signed size; an unnormalized range
      // and its normalized form are not equal.
      return Location == range.Location && Columns == range.Columns && Rows == range.Rows;
    }

    /// <summary>
    /// Test two cell ranges for equality.
    /// </summary>
    /// <param name="left">object on the left side of the expession</param>
    /// <param name="right">object on the right side of the expression</param>
    /// <returns>A value indicating if the two cell ranges are equivalent.</returns>
    public static bool operator ==(SolmetorCellRange left, SolmetorCellRange right)
    {
      return left.Equals(right);
    }

    /// <summary>
    /// Test two cell ranges for inequality.
    /// </summary>
    /// <param name="left">object on the left side of the expession</param>
    /// <param name="right">object on the right side of the expression</param>
    /// <returns>A value indicating if the two cell ranges are not equivalent.</returns>
    public static bool operator !=(SolmetorCellRange left, SolmetorCellRange right)
    {
      return !left.Equals(right);
    }

    /// <summary>
    /// Returns a hash value of this object.
    /// </summary>
    /// <remarks>
    /// The hash value is unique given the type of ranges likely to be used
    /// in a spreadsheet.
    /// </remarks>
    /// <returns>A hash value of this object.</returns>
    public override int GetHashCode()
    {
      // Mixes both corners so ranges sharing a start but differing in size usually hash apart;
      // equal ranges always give equal corners and therefore equal hashes.
      return Location.GetHashCode() * 167 + LastLocation.GetHashCode() * 739;
    }
    #endregion

    #region Public Implementation

    /// <summary>
    /// Returns true if the range has zero rows or zero columns.
    /// </summary>
    public bool IsEmpty
    {
      get
      {
        // A negative size does not count as empty; only an exact zero does.
        return (rows == 0) || (columns == 0);
      }
    }

    /// <summary>
    /// Returns true if the range has a valid starting cell and non-negative rows and
    /// columns.
    /// </summary>
    public bool IsValid
    {
      get
      {
        // -1/-1 starts pass the location check, so EntireJob counts as valid.
        return location.IsValid && (rows >= 0) && (columns >= 0);
      }
    }

    /// <summary>
    /// Converts the cell range to a string.
    /// </summary>
    /// <remarks>
    /// The current assumption is that it will only be invoked with upper
    /// left and lower right being assigned correctly, so we don't check
    /// it here.
    /// ToString on an empty range results in "A1".
    /// </remarks>
    /// <returns>A string in standard range format with the upper left and
    /// lower right coordinates separated by a colon, such as B1:D7</returns>
    public override string ToString()
    {
      return ToString(false, false, false, false, SolmetorSheetContext.SingleSheetContext);
    }

    internal string ToString(SolmetorSheetContext context)
    {
      return ToString(false, false, false, false, context);
    }

    /// <summary>
    /// Converts the cell range to a string with specific options for making the references absolute.
    /// </summary>
    /// <remarks>
    /// The string will still show up with upper left and lower right
    /// coordinates separated by a colon, such as B1:D7.
    /// ToString on an empty range results in "A1".
    /// </remarks>
    public string ToString(bool absoluteRow, bool absoluteColumn,
      bool absoluteLastRow, bool absoluteLastColumn)
    {
      return ToString(absoluteRow, absoluteColumn, absoluteLastRow, absoluteLastColumn,
        SolmetorSheetContext.SingleSheetContext);
    }

    /// <summary>
    /// Converts the cell range to a string with specific options for making the references absolute.
    /// </summary>
    /// <remarks>
    /// The string will still show up with upper left and lower right
    /// coordinates separated by a colon, such as B1:D7.
    /// ToString on an empty range results in "A1".
    /// </remarks>
    public string ToString(SheetToStringOptions sheetOption, bool absoluteRow, bool absoluteColumn,
      bool absoluteLastRow, bool absoluteLastColumn)
    {
      string str = Location.ToString(sheetOption, absoluteRow, absoluteColumn);
      // A 1x1 or empty range prints only the start cell. The last corner never carries a sheet
      // reference, whatever sheetOption says.
      if (Rows > 1 || Columns > 1)
      {
        string str2 = LastLocation.ToString(absoluteLastRow, absoluteLastColumn);
        str += @":" + str2;
      }
      return str;
    }

    internal string ToString(bool absoluteRow, bool absoluteColumn,
      bool absoluteLastRow, bool absoluteLastColumn, SolmetorSheetContext context)
    {
      string result;
      // Only an exact 1x1 size prints a single cell here; empty and negative sizes fall through
      // and print two corners.
      if (Rows == 1 && Columns == 1)
      {
        result = Location.ToString(absoluteRow, absoluteColumn, context);
      }
      else
      {
        string upperLeft = Location.ToString(absoluteRow, absoluteColumn, context);
        string lowerRight = LastLocation.ToString(absoluteLastRow, absoluteLastColumn);
        // If either corner formats to an empty string, the whole result is empty rather than a
        // half range.
        if ((upperLeft.Length > 0) && (lowerRight.Length > 0))
        {
          result = upperLeft + @":" + lowerRight;
        }
        else
        {
          result = string.Empty;
        }
      }

      return result;
    }

    /// <summary>
    /// Tests whether the given location is inside this range.
    /// </summary>
    /// <param name="location">A location to test.</param>
    /// <returns>true if the location is inside the range, false otherwise.</returns>
    public bool Contains(SolmetorCellLocation location)
    {
      // Sheet index must match before the bounds are checked, so a cell on the property sheet (row
      // and column -1) is never inside an ordinary range.
      return Sheet.Index == location.Sheet.Index && ContainsRow(location.Row) &&
        ContainsColumn(location.Column);
    }

    /// <summary>
    /// Tests whether the given range is completely contained inside this range.
    /// </summary>
    /// <param name="range">A range to test.</param>
    /// <returns>true if the range is inside this range, false otherwise.</returns>
    public bool Contains(SolmetorCellRange range)
    {
      if (range.IsEmpty)
      {
        // An empty range has no last corner inside itself, so only its start is tested.
        return Contains(range.Location);
      }
      return Contains(range.Location) && Contains(range.LastLocation);
    }

    /// <summary>
    /// Tests whether the given row and column are contained in this range.
    /// </summary>
    /// <param name="row">A row number.</param>
    /// <param name="column">A column number.</param>
    /// <returns>true if the row and column are inside the range, false otherwise.</returns>
    public bool Contains(int row, int column)
    {
      return ContainsRow(row) && ContainsColumn(column);
    }

    /// <summary>
    /// Tests whether the given row is in this range.
    /// </summary>
    /// <param name="row">A row number.</param>
    /// <returns>true if the row is inside the range, false otherwise.</returns>
    public bool ContainsRow(int row)
    {
      // Inclusive at both ends. For an empty range LastRow is Row - 1, so no row matches.
      return Row <= row && row <= LastRow;
    }

    /// <summary>
    /// Tests whether the given column is in this range.
    /// </summary>
    /// <param name="column">A column number.</param>
    /// <returns>true if the column is inside the range, false otherwise.</returns>
    public bool ContainsColumn(int column)
    {
      return Column <= column && column <= LastColumn;
    }

    /// <summary>
    /// Returns the cell location that is nearest to the given location, within
    /// this range.
    /// </summary>
    /// <param name="loc">A cell location to compare.</param>
    /// <returns>The cell that is closest to the given location, within this range.</returns>
    public SolmetorCellLocation GetNearest(SolmetorCellLocation loc)
    {
      // Has no effect on the returned coordinates, since the location's Sheet setter ignores its
      // value.
      loc.Sheet = this.Sheet;
      if (loc.Column > LastColumn)
      {
        loc.Column = LastColumn;
      }
      // The lower bound is applied after the upper one, so when LastColumn < Column (empty or
      // inverted range) the start column wins. Example: range B2:D5 and F1 give D2.
      if (loc.Column < Column)
      {
        loc.Column = Column;
      }
      if (loc.Row > LastRow)
      {
        loc.Row = LastRow;
      }
      if (loc.Row < Row)
      {
        loc.Row = Row;
      }
      return loc;
    }

    /// <summary>
    /// Implements IEnumerator for the SolmetorCellRange type.
    /// </summary>
    /// <returns>an IEnumerator that will iterate through each location with the range.</returns>
    
    /// This is better structured as an iterator.
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    public IEnumerator<SolmetorCellLocation> GetEnumerator()
    {
      // Invalid ranges, including negative sizes, yield nothing; empty ranges also yield nothing
      // because the loop bounds cross.
      if (!IsValid)
      {
        yield break;
      }
      // Row-major order: every column of a row is returned before the next row.
      for (int row = Row; row <= LastRow; ++row)
      {
        for (int column = Column; column <= LastColumn; ++column)
        {
          yield return new SolmetorCellLocation(Sheet, row, column);
        }
      }
    }
    IEnumerator IEnumerable.GetEnumerator()
    {
      return this.GetEnumerator();
    }
    #endregion
    #region Static Implementation

    /// <summary>
    /// Computes the union of two cell ranges.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This method is written to interpret different possibilities of empty ranges.
    /// If both ranges are empty, so is the result.  If one of them is empty, the result
    /// will be the non-empty range.  Otherwise, a rectangular region that contains
    /// both ranges will be returned.  Since all ranges are rectangular, this doesn't
    /// mean that it contains ONLY those cells.  But it does contain the minimum size
    /// rectangle containing the ranges.  
    /// </para>
    /// <para>
    /// This function is non-commutative.  Meaning that Union(a,b) !=
    /// Union(b,a).  The result will be correct either way, but it may have different
    /// orientations depending on the order of arguements.
    /// </para>
    /// </remarks>
    /// <param name="a">first cell range</param>
    /// <param name="b">second cell range</param>
    /// <returns>a rectangular range containing both input ranges.</returns>
    /// <example>
    /// This example shows how to compute the smallest container range given two input ranges
    /// using the static Union member.
    /// <code>
    /// SolmetorCellRange rangeA;
    /// SolmetorCellRange rangeB;
    /// SolmetorCellRange result;
    /// 
    /// rangeA = new SolmetorCellRange("A1:B2");
    /// rangeB = new SolmetorCellRange("H4:K8");
    /// result = InSightDatalogging.SolmetorCellRange.Union(rangeA, rangeB);
    /// result.ToString(); (A1:K8)
    /// </code>
    /// </example>
    public static SolmetorCellRange Union(SolmetorCellRange a, SolmetorCellRange b)
    {
      SolmetorCellRange result;
      // Empty Cases
      if (a.IsEmpty && b.IsEmpty)
      {
        // Emptiness is tested before the sheet check, so an empty range on another sheet never
        // throws.
        result = Empty;
      }
      else if (a.IsEmpty)
      {
        result = b;
      }
      else if (b.IsEmpty)
      {
        result = a;
      }
      else
      {
        if (a.Sheet.Index != b.Sheet.Index)
        {
          throw new ArgumentException("A cell range may not span multiple sheets.");
        }
        // Grows a by b's start cell and then by b's last cell, which covers all of b because
        // ranges are rectangles. Example: A1:B2 with H4:K8 gives A1:K8.
        result = Union(Union(a, b.Location), b.LastLocation);
      }
      return result;
    }

    /// <summary>
    /// Compute the union of a range and a location.
    /// </summary>
    /// <remarks>
    /// The result is the rectangular range in which the location fits.  This range
    /// will have the same smallest dimensions as Union(range,tinyrange(location)).
    /// </remarks>
    /// <param name="range">a range</param>
    /// <param name="location">a location</param>
    /// <returns>the rectangular range that't the smallest container for both input
    /// values.</returns>
    public static SolmetorCellRange Union(SolmetorCellRange range, SolmetorCellLocation location)
    {
      SolmetorCellRange result;
      if (range.IsEmpty)
      {
        return new SolmetorCellRange(location);
      }
      else
      {
        // A location on another sheet is rejected only when the range is non-empty.
        if (range.Sheet.Index != location.Sheet.Index)
        {
          throw new ArgumentException("A cell range may not span multiple sheets.");
        }
        result = new SolmetorCellRange();
      }
      // Has no effect on the coordinates, since Sheet forwards to the cell location's setter,
      // which ignores its value.
      result.Sheet = location.Sheet;
      // The start is the smaller of each coordinate and the size runs to the larger end,
      // inclusive. Example: A1:B2 with D4 gives start A1, rows 4 - 1 + 1 = 4, columns 4.
      result.Row = Math.Min(range.Row, location.Row);
      result.Column = Math.Min(range.Column, location.Column);
      result.Rows = Math.Max(range.LastRow, location.Row) - result.Row + 1;
      result.Columns = Math.Max(range.LastColumn, location.Column) - result.Column + 1;
      return result;
    }

    /// <summary>
    /// Computes the regions where two cell ranges overlap.
    /// </summary>
    /// <remarks>
    /// The input ranges must both be valid or invalid results will be generated.
    /// </remarks>
    /// <param name="a">A range to compare.</param>
    /// <param name="b">A range to compare.</param>
    /// <returns>The range in common between the two input ranges.  May be
    /// empty if they do not overlap.</returns>
    public static SolmetorCellRange Intersect(SolmetorCellRange a, SolmetorCellRange b)
    {
      // Ranges on different sheets never overlap; the empty result is reported on the default
      // sheet.
      if (a.Sheet.Index != b.Sheet.Index)
      {
        return Empty;
      }
      // The overlap runs from the later start to the earlier end. Example: A1:C3 and B2:E5 give
      // columns B..C and rows 2..3, that is B2:C3.
      int column = Math.Max(a.Column, b.Column);
      int lastColumn = Math.Min(a.LastColumn, b.LastColumn);
      int row = Math.Max(a.Row, b.Row);
      int lastRow = Math.Min(a.LastRow, b.LastRow);
      // If the X,Y do not overlap with XWidth,YHeight then we do not
      // intersect
      if (lastColumn < column || lastRow < row)
      {
        return Empty;
      }
      SolmetorCellRange result = new SolmetorCellRange(a.Sheet, row, column, lastRow - row + 1, lastColumn - column + 1);
      return result;
    }

    /// <summary>
    /// Normalize a range whose first corner does not define the upper left or to
    /// whose second corner does not define the lower right.
    /// </summary>
    /// <remarks>
    /// One of the best examples for when to use this is when dragging
    /// to select a series of cell on a spreadsheet.  The first cell that is
    /// clicked upon starts the range and the destination end of the drag will
    /// anchor the end.  No matter what direction the drag is in, this function
    /// will return the upper left and lower right corners of the newly selected region.
    /// </remarks>
    /// <param name="value">A valid range which may or may not be specified in a normal form.</param>
    /// <returns>A cell range that has been normalized.</returns>
    public static SolmetorCellRange Normalize(SolmetorCellRange value)
    {
      // If it's normalized now, than skip it
      if ((value.columns >= 0) && (value.rows >= 0))
      {
        return value;
      }

      int col1 = value.location.Column;
      // Both ends are taken before rebuilding. With a negative count, LastRow lies above Row:
      // start row 5 with rows -2 gives last row 2.
      int col2 = value.LastColumn;
      int row1 = value.location.Row;
      int row2 = value.LastRow;

      int ncol1 = Math.Min(col1, col2);
      int nrow1 = Math.Min(row1, row2);

      // Spans the two derived ends inclusively. Continuing the example: new row 2 and |5 - 2| + 1
      // = 4 rows.
      SolmetorCellRange one = new SolmetorCellRange(value.Sheet, nrow1, ncol1, Math.Abs(row1 - row2) + 1, Math.Abs(col1 - col2) + 1);
      return one;
    }

    /// <summary>
    /// Subtract one region from another
    /// </summary>
    /// <remarks>
    /// This method takes two cell ranges and calculates a set whose union is the first
    /// range with the second one removed.  If the two ranges don't overlap, the first
    /// range is returned as-is.  If the second range contains the first one, no region
    /// results.
    /// 
    /// If there is a partial overlap between the ranges, up to four remaining regions may
    /// be created to fill in the output range.
    /// 
    /// Remaining sections will be formed on the corresponding sides of the range that don't
    /// contain the subtracted range.  If there was no overlap on one side or the other, then
    /// there won't be a result range generated there, since part of the input range was unchanged.
    /// 
    /// There are four possible output ranges, top, right, bottom, and left.  They are calculated
    /// using the following formulas:
    ///    top    = <see cref="SolmetorCellRange(int,int,int,int)"/>( rangeA.X, rangeA.Y,                      rangeB.Y - rangeA.Y, rangeA.XWidth )
    ///    right  = <see cref="SolmetorCellRange(int,int,int,int)"/>( rangeB.X, rangeB.Y,                      rangeB.YHeight,      rangeA.X + rangeA.XWidth - ( rangeB.X + rangeB.X Width ) )
    ///    bottom = <see cref="SolmetorCellRange(int,int,int,int)"/>( rangeA.X, rangeB.Y + rangeB.YHeight,     rangeA.YHeight - ( rangeB.Y - rangeA.Y ), rangea.XWidth )
    ///    left   = <see cref="SolmetorCellRange(int,int,int,int)"/>( rangeA.X, rangeB.Y,                      rangeB.YHeight,      rangeB.X - rangeA.X )
    /// 
    /// </remarks>
    /// <param name="a">The cell range to subtract from.</param>
    /// <param name="b">The cell range to subtract.</param>
    /// <returns>Returns an array of cell ranges which together form the difference.</returns>
    [SuppressMessage("Microsoft.Design", "CA1020:AvoidNamespacesWithFewTypes", MessageId = "Cognex.Scripting.DataLogging")]
    public static SolmetorCellRange[] Subtract(SolmetorCellRange a, SolmetorCellRange b)
    {
      // Subtraction works only on the overlap, so a b extending outside a does not matter.
      SolmetorCellRange intersection = Intersect(a, b);
      if (intersection.IsEmpty)
      {
        return new SolmetorCellRange[] { a };
      }
      // When b covers all of a, the result is null rather than an empty array; callers must check
      // for it.
      if (intersection == a)
      {
        // Entire thing subtracted
        return null;
      }

      SolmetorCellRange[] results = new SolmetorCellRange[4];

      // Up to four regions can result from this operation.
      int valuesSet = 0;
      // Strips are built top, left, right, bottom. Top and bottom span a's full width; left and
      // right span only the overlap rows, so the pieces never overlap each other. Example: A1:E5
      // minus B2:C3 gives A1:E1, A2:A3, D2:E3 and A4:E5.
      if (intersection.Row > a.Row)
      {
        results[valuesSet++] = new SolmetorCellRange(a.Sheet, a.Row,
          a.Column, intersection.Row - a.Row, a.Columns);
      }
      if (intersection.Column > a.Column)
      {
        results[valuesSet++] = new SolmetorCellRange(a.Sheet, intersection.Row,
          a.Column, intersection.Rows, intersection.Column - a.Column);
      }
      if (a.LastColumn > intersection.LastColumn)
      {
        results[valuesSet++] = new SolmetorCellRange(a.Sheet, intersection.Row,
          intersection.LastColumn + 1, intersection.Rows,
          a.LastColumn - intersection.LastColumn);
      }
      if (a.LastRow > intersection.LastRow)
      {
        results[valuesSet++] = new SolmetorCellRange(a.Sheet, intersection.LastRow + 1,
          a.Column, a.LastRow - intersection.LastRow, a.Columns);
      }
      // The array is trimmed to the strips actually created, so it never holds unused default
      // ranges.
      if (valuesSet == 4)
      {
        return results;
      }
      else
      {
        SolmetorCellRange[] shortResult = new SolmetorCellRange[valuesSet];
        Array.Copy(results, 0, shortResult, 0, valuesSet);
        return shortResult;
      }
    }
    #endregion
  }
}
