using System;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using Cognex.Telvaren.Data;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;
using Cognex.InSight.Resources;
namespace Cognex.InSight
{
  /// <summary>
  /// The SolmetorCellLocation structure specifies the coordinates of a single cell within a spreadsheet.
  /// </summary>
  /// <remarks>
  /// <para>
  /// The SolmetorCellLocation structure stores Row and Column coordinates to identify a specific cell
  /// within a spreadsheet.  Typically you specify a cell's location by its reference, as in cell A1,
  /// rather than using row and column indices.
  /// </para>
  /// <para>
  /// The Row and Column properties return and set the stored row and column numbers.
  /// </para>
  /// </remarks>
  /// <example>
  /// This example demonstrates three ways to compose SolmetorCellLocation's.
  /// <code>
  /// InSightDatalogging.SolmetorCellLocation loc;
  ///
  /// // Row and column number constructor (1 indexed)
  /// loc = new InSightDatalogging.SolmetorCellLocation(1,1);
  ///
  /// // String constructor (A1 reference notation)
  /// loc = new InSightDatalogging.SolmetorCellLocation("A1");
  ///
  /// //\223Named parameter\224 constructor (most like reference notation) 
  /// loc = new InSightDatalogging.SolmetorCellLocation(7, \'A\');
  /// </code>
  /// </example>
  [Guid("56E0FE07-D1FB-406C-B461-63966C68F2C0")]
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  public struct SolmetorCellLocation
  {
    /// <summary>
    /// Both coordinates may be -1 (the property sheet) or int.MinValue (Invalid); no range check is
    /// made when they are set.
    /// </summary>
    private int row;
    private int column;

    #region Public Fields

    /// <summary>
    /// An invalid cell location.  Both the row and column are -2147483648.
    /// </summary>
    public static readonly SolmetorCellLocation Invalid = new SolmetorCellLocation(
      int.MinValue, int.MinValue);

    /// <summary>
    /// The last valid row number. The row number is unsigned 16-bit, but we need to reserve the
    /// last value for an invalid cell reference.
    /// As of version 3.6.0, one row is reserved for pinned cell values (InSight version 3.6.0 and higher)
    /// </summary>
    public const int MaxRow = 65534;

    /// <summary>
    /// The last valid column number.  The column number is unsigned 10-bit.
    /// </summary>
    public const int MaxColumn = 1022;

    /// <summary>
    /// Reference to the sheet property sheet.
    /// </summary>
    public static readonly SolmetorCellLocation PropertySheet =
      new SolmetorCellLocation(SolmetorSheetDefinition.PropertySheet, -1, -1);

    /// <summary>
    /// Returns the index of the current (or default) sheet.
    /// </summary>
    public static readonly int DefaultSheetIndex =
        SolmetorSheetDefinition.Default.Index;

    #endregion

    #region Public Constructors

    /// <summary>
    /// Create a cell location using cell address nomenclature.
    /// </summary>
    /// <param name="location">A cell address, such as "A1".</param>
    /// <param name="context">The sheet context to use to resolve any sheet references in the location
    /// string.  If omitted, it will be treated as a single-sheet application.</param>
    public SolmetorCellLocation(string location, SolmetorSheetContext context)
    {
      // The parse is done by TelvarenTableLocation. A result with row and column both -1 is accepted
      // even though it is not IsValid.
      TelvarenTableLocation loc = new TelvarenTableLocation(location, context.SheetNames,
        context.CurrentSheetIndex);
      if (loc.Row == -1 && loc.Column == -1)
      {
        row = -1;
        column = -1;
      }
      else if (loc.IsValid)
      {
        row = loc.Row;
        column = loc.Column;
      }
      else
      {
        // Any other unparseable address throws instead of returning Invalid; use TryParse to avoid
        // the exception.
        throw new ArgumentException(Resources.InSight.InvalidCell);
      }
    }

    /// <summary>
    /// Create a cell location using cell address nomenclature.
    /// </summary>
    /// <param name="location">A cell address, such as "A1".</param>
    public SolmetorCellLocation(string location)
      : this(location, new SolmetorSheetContext())
    { }

    /// <summary>
    /// Initialize the cell location from a row and column string.
    /// </summary>
    /// <remarks>
    /// This constructor differs from the string constructor in that it takes
    /// separate row and column strings.  The row must not contain a colon, as
    /// colons are not permitted in the location field of a logging structure.
    /// Column names should conform to the column nomenclature used in cell address
    /// notation.
    /// </remarks>
    /// <param name="sheet">The sheet that the row and column apply to.</param>
    /// <param name="row">The row index (zero based).</param>
    /// <param name="column">The column label, such as "A".</param>
    /// <exception cref="System.ArgumentException">
    /// if the column nomenclature is not valid.
    /// </exception>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
    public SolmetorCellLocation(SolmetorSheetDefinition sheet, int row, string column)
    {
      // The sheet argument is used only to pick this overload; a cell location stores no sheet.
      int ncolumn = TelvarenTableLocation.ColumnFromString(column);
      if (row == -1 && ncolumn == -1)
      {
        this.column = -1;
        this.row = -1;
      }
      else
      {
        this.row = row;
        this.column = ncolumn;
        // Only the column can fail here; the row is stored as given, without a range check.
        if (this.column < 0)
        {
          throw new ArgumentException(Resources.InSight.InvalidCell);
        }
      }
    }

    /// <summary>
    /// Initialize the cell location from a row and column string.
    /// </summary>
    /// <remarks>
    /// This constructor differs from the string constructor in that it takes
    /// separate row and column strings.  The row must not contain a colon, as
    /// colons are not permitted in the location field of a logging structure.
    /// Column names should conform to the column nomenclature used in cell address
    /// notation.
    /// </remarks>
    /// <param name="row">The row index (zero based).</param>
    /// <param name="column">The column label, such as "A".</param>
    /// <exception cref="System.ArgumentException">
    /// if the column nomenclature is not valid.
    /// </exception>
    public SolmetorCellLocation(int row, string column)
      : this(SolmetorSheetDefinition.Default, row, column)
    {
    }

    /// <summary>
    /// Initialize the cell location from a row and column string.
    /// </summary>
    /// <remarks>
    /// This constructor differs from the string constructor in that it takes
    /// separate row and column strings.  The row must not contain a colon, as
    /// colons are not permitted in the location field of a logging structure.
    /// </remarks>
    /// <param name="row">The row index (zero based).</param>
    /// <param name="column">The column label, such as 'A'. </param>
    /// <exception cref="System.ArgumentException">
    /// if the row and column indexes are out of range
    /// </exception>
    public SolmetorCellLocation(int row, char column)
      : this(row, column.ToString())
    {
    }

    /// <summary>
    /// Initialize the cell location from a row and column number
    /// </summary>
    /// <param name="sheet">The sheet that the row and column apply to.</param>
    /// <param name="row">The row number (zero based)</param>
    /// <param name="column">The column number (zero based). </param>
    /// <exception cref="System.ArgumentException">
    /// if the row and column were out of range
    /// </exception>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SolmetorCellLocation(SolmetorSheetDefinition sheet, int row, int column)
    {
      // The sheet argument is not stored. Row and column are stored as given, without validation.
      if (row == -1 && column == -1)
      {
        this.row = -1;
        this.column = -1;
      }
      else
      {
        this.row = row;
        this.column = column;
      }
    }

    /// <summary>
    /// Initialize the cell location from a row and column number
    /// </summary>
    /// <param name="row">The row number (zero based)</param>
    /// <param name="sheetColumn">The column and sheet number (zero based) packed
    /// into a single value using the
    /// <see cref="SolmetorCellLocation.CombineSheetColumn"/> method.</param>
    /// <param name="context">This is provided for compatibility with other
    /// versions of this constructor and is not used.</param>
    /// <exception cref="System.ArgumentException">
    /// if the row and column were out of range
    /// </exception>
    public SolmetorCellLocation(int row, int sheetColumn, SolmetorSheetContext context)
    {
      // Keeps only the low 10 bits (0..1023) and drops the sheet bits, so the stored location is
      // always on the default sheet.
      int ncolumn = sheetColumn & 0x3ff;
      if (ncolumn == -1 && row == -1)
      {
        this.column = -1;
        this.row = -1;
      }
      else
      {
        // 1023 is beyond MaxColumn and is stored as -1.
        this.column = ncolumn > MaxColumn ? -1 : ncolumn;
        this.row = row;
      }
    }

    /// <summary>
    /// Initialize the cell location from a row and column number
    /// </summary>
    /// <param name="row">The row number (zero based)</param>
    /// <param name="col">The column number (zero based). </param>
    /// <exception cref="System.ArgumentException">
    /// if the row and column were out of range
    /// </exception>
    public SolmetorCellLocation(int row, int col)
    {
      this.row = row;
      this.column = col;
    }

    /// <summary>
    /// Initialize the cell location from a binary reader.
    /// </summary>
    /// <param name="reader">A binary reader positioned at the value of a SolmetorCellLocation</param>
    /// <exception cref="System.ArgumentNullException">
    /// if the row and column were out of range
    /// </exception>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SolmetorCellLocation(BinaryReader reader)
    {
      // Consumes 8 bytes: a 32-bit row, a 16-bit column and a 16-bit value that is read only so
      // the stream stays aligned for whatever follows.
      row = reader.ReadInt32();
      // With Write, the column comes back from the low 16 bits of its 32-bit value, which also
      // hold the sheet bits set from DefaultSheetIndex.
      column = reader.ReadInt16();
      short fileIndependent = reader.ReadInt16();
    }

    /// <summary>
    /// Initialize the cell location from a binary reader.
    /// </summary>
    /// <param name="reader">A binary reader positioned at the value of a SolmetorCellLocation</param>
    /// <param name="context">This is provided for compatibility with other
    /// versions of this constructor and is not used.</param>
    /// <exception cref="System.ArgumentNullException">
    /// if the row and column were out of range
    /// </exception>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SolmetorCellLocation(BinaryReader reader, SolmetorSheetContext context)
    {
      // Same 8-byte layout as the single-argument reader constructor; the last 16 bits are read
      // only to keep the stream aligned.
      row = reader.ReadInt32();
      column = reader.ReadInt16();
      short shortIndex = reader.ReadInt16();
    }
    #endregion
    #region Internal Constructors

    internal static SolmetorCellLocation FromPackedInt32(int value)
    {
      // The arithmetic shift sign-extends the upper half, so 0xFFFF in the top 16 bits gives row
      // -1, not 65535.
      int row = unchecked((int)(value & 0xffff0000L)) >> 16;
      int sheetColumn = value & 0x0000ffff;
      
      // An all-ones low half is the property-sheet marker and bypasses the sheet/column split.
      if (sheetColumn == 0xffff)
      {
        return PropertySheet;
      }

      int sheetIndex = 0;
      int columnIndex = 0;
      // Sheet is in bits 10-15 and column in bits 0-9. Example: 0x0805 gives sheet 2 and column 5.
      SplitSheetColumn(sheetColumn, out sheetIndex, out columnIndex);
      SolmetorSheetDefinition sheet = new SolmetorSheetDefinition(sheetIndex, string.Empty);

      // The decoded sheet index does not survive, because this constructor does not store it.
      return new SolmetorCellLocation(sheet, row, columnIndex);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static SolmetorCellLocation FromPackedInt32(BinaryReader reader)
    {
      // ReadInt16 sign-extends, so 0xFFFF reads as -1 for both fields.
      int row = reader.ReadInt16();
      int columnIndex = -1;
      int sheetColumn = reader.ReadInt16();
      SolmetorSheetDefinition sheet = SolmetorSheetDefinition.Undefined;

      // -1 marks "no sheet/column"; with a -1 row this yields the -1/-1 property-sheet location.
      if (sheetColumn != -1)
      {
        int sheetIndex;
        SplitSheetColumn(sheetColumn, out sheetIndex, out columnIndex);

        sheet = new SolmetorSheetDefinition(sheetIndex, string.Empty);
      }

      return new SolmetorCellLocation(sheet, row, columnIndex);
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Static method to parse a string into a cell location.  This method throws an
    /// ArgumentException if there is a syntax error.
    /// </summary>
    /// <param name="location">A String containing a location in cell reference notation</param>
    /// <param name="context">The sheet context to use to resolve references to other sheets,
    /// such as "Sheet2!A1".  If omitted, the location will be treated as being on a single
    /// sheet.</param>
    /// <returns>a SolmetorCellLocation with the parsed result.</returns>
    /// <example>
    /// This example shows how to parse a location and handle bad input.  Two examples
    /// are included.  The second should throw an ArgumentException if run.
    /// <code>
    /// SolmetorCellLocation loc;
    /// loc = SolmetorCellLocation.Parse("A1");
    /// loc = SolmetorCellLocation.Parse("A65");
    /// </code>
    /// </example>
    [ComVisible(false)]
    public static SolmetorCellLocation Parse(string location, SolmetorSheetContext context)
    {
      return new SolmetorCellLocation(location, context);
    }

    public static void SplitSheetColumn(int sheetColumn, out int sheet, out int column)
    {
      // 6 bits of sheet (0..63) over 10 bits of column (0..1023); this is the inverse of
      // CombineSheetColumn.
      sheet = (sheetColumn >> 10) & 0x3f;
      column = sheetColumn & 0x3ff;
    }

    public static int CombineSheetColumn(int sheet, int column)
    {
      // Out-of-range inputs are masked rather than rejected: sheet 65 is stored as sheet 1.
      // Example: sheet 2 and column 5 give 0x0805.
      return ((sheet & 0x3f) << 10) | (column & 0x3ff);
    }

    /// <summary>
    /// Static method to parse a string into a cell location.  This method throws an
    /// ArgumentException if there is a syntax error.
    /// </summary>
    /// <param name="location">A String containing a location in cell reference notation</param>
    /// <returns>a SolmetorCellLocation with the parsed result.</returns>
    /// <example>
    /// This example shows how to parse a location and handle bad input.  Two examples
    /// are included.  The second should throw an ArgumentException if run.
    /// <code>
    /// SolmetorCellLocation loc;
    /// loc = SolmetorCellLocation.Parse("A1");
    /// loc = SolmetorCellLocation.Parse("A65");
    /// </code>
    /// </example>
    [ComVisible(false)]
    public static SolmetorCellLocation Parse(string location)
    {
      return new SolmetorCellLocation(location);
    }

    /// <summary>
    /// Parse a cell location from a string.  If the location is not valid, return
    /// Invalid instead of throwing an exception.
    /// </summary>
    /// <param name="location">The location in cell address notation.</param>
    /// <returns>The parsed cell location, or Invalid if the string failed to parse.</returns>
    /// <example>
    /// This example shows how to parse a location and handle bad input.  Two examples
    /// are included.  The second should throw an ArgumentException if run.
    /// <code>
    /// SolmetorCellLocation loc;
    /// loc = SolmetorCellLocation.Parse("A1");
    /// loc = SolmetorCellLocation.Parse("A65");
    /// </code>
    /// </example>
    [ComVisible(false)]
    public static SolmetorCellLocation TryParse(string location)
    {
      return TryParse(location, new SolmetorSheetContext());
    }

    /// <summary>
    /// Parse a cell location from a string.  If the location is not valid, return
    /// Invalid instead of throwing an exception.
    /// </summary>
    /// <param name="location">The location in cell address notation.</param>
    /// <param name="context">The sheet context to use to resolve the reference, or
    /// the string will be treated as being on a single sheet.</param>
    /// <returns>The parsed cell location, or Invalid if the string failed to parse.</returns>
    /// <example>
    /// This example shows how to parse a location and handle bad input.  Two examples
    /// are included.  The second should throw an ArgumentException if run.
    /// <code>
    /// SolmetorCellLocation loc;
    /// loc = SolmetorCellLocation.Parse("A1");
    /// loc = SolmetorCellLocation.Parse("A65");
    /// </code>
    /// </example>
    [ComVisible(false)]
    public static SolmetorCellLocation TryParse(string location, SolmetorSheetContext context)
    {
      TelvarenTableLocation loc = new TelvarenTableLocation(location,
        context.SheetNames, context.CurrentSheetIndex);

      if (loc.IsValid)
      {
        // The sheet lookup only picks an overload; the result keeps row and column, and Sheet is
        // recomputed from them later.
        return new SolmetorCellLocation(context.GetSheetFor(loc.Sheet), loc.Row, loc.Column);
      }
      else
      {
        // Parse failure never throws here; callers must test IsValid.
        return Invalid;
      }
    }
    #endregion

    #region Input/Output

    internal void Write(BinaryWriter writer)
    {
      writer.Write(row);
      // Columns beyond MaxColumn, including int.MinValue from Invalid, are written as a 32-bit -1.
      if (column > MaxColumn)
      {
        writer.Write((int)(-1));
      }
      else
      {
        // 64512 is 0xFC00, the six bits above the column field, so the sheet index lands in bits
        // 10-15. Example: column 5 on sheet 0 writes 5.
        writer.Write((int)(column & 1023) | ((DefaultSheetIndex << 10) & 64512));
      }
    }

    internal void WriteAsPackedInt32(BinaryWriter writer)
    {
      // Sheet.Index is -1 only for the -1/-1 location, which masks to 0xFFFF, the property-sheet
      // marker read by FromPackedInt32.
      int sheetColumn = SolmetorCellLocation.CombineSheetColumn(this.Sheet.Index, column);
      // Both fields are truncated to 16 bits, so the record is always 4 bytes.
      writer.Write(unchecked((short)row));
      writer.Write(unchecked((short)sheetColumn));
    }
    #endregion
    #region Public Properties
    internal SolmetorSheetDefinition Sheet
    {
      get
      {
        // The property sheet is recognized purely by the -1/-1 coordinates. Every other cell,
        // Invalid included, reports the default sheet.
        if (row == PropertySheet.Row)
        {
          if (column == PropertySheet.Column)
          {
            return SolmetorSheetDefinition.PropertySheet;
          }
        }
        // Yes, we want to return the default sheet here.
        return SolmetorSheetDefinition.Default;
      }
      // Intentionally stores nothing: a cell location has no sheet field, and assignments to Sheet
      // are dropped.
      set
      {
      }
    }

    /// <summary>
    /// Returns the current row number of the cell location
    /// </summary>
    public int Row
    {
      get
      {
        return row;
      }
      set
      {
        row = value;
      }
    }

    /// <summary>
    /// Returns the current column number of the cell location
    /// </summary>
    public int Column
    {
      get
      {
        return column;
      }
      set
      {
        column = value;
      }
    }
    #endregion

    #region Boolean Operators
    /// <summary>
    /// Test whether this location is equal to another object.
    /// </summary>
    /// <param name="obj">The object to compare against.  This can be another SolmetorCellLocation
    /// or a TELVAREN table location.</param>
    /// <returns>A value indicating whether the two objects are equal.</returns>
    public override bool Equals(object obj)
    {
      if (obj is SolmetorCellLocation)
      {
        SolmetorCellLocation other = (SolmetorCellLocation)obj;
        if (other.Row == Row && other.Column == Column)
        {
          // Sheet indexes can only differ here when one side is the -1/-1 property-sheet cell and
          // the other matches it by coordinates; in effect the test compares row and column.
          return other.Sheet.Index == this.Sheet.Index;
        }
      }
      else if (obj is TelvarenTableLocation)
      {
        // A boxed TelvarenTableLocation can compare equal to this struct, but not the reverse through
        // this method, so this equality is not symmetric.
        TelvarenTableLocation other = (TelvarenTableLocation)obj;
        if (other.Row == Row && other.Column == Column)
        {
          return other.Sheet == this.Sheet.Index;
        }
      }
      return false;
    }

    /// <summary>
    /// Overloading of the equality operator.  
    /// </summary>
    /// <remarks>
    /// This exists to supplement the inherited 
    /// Object.Equals test.  This is a faster test because it doesn't require boxing the
    /// left and right objects.
    /// </remarks>
    /// <param name="left">The left operator of the comparison to test</param>
    /// <param name="right">The right operator of the comparison to test</param>
    /// <returns>A value indicating whether the two objects are equal.</returns>
    public static bool operator ==(SolmetorCellLocation left, SolmetorCellLocation right)
    {
      // Same test as Equals, without boxing; row and column decide and the sheet is derived from
      // them.
      if (left.Row == right.Row && left.Column == right.Column)
      {
        return left.Sheet.Index == right.Sheet.Index;
      }
      return false;
    }

    /// <summary>
    /// Overloading of the inequality operator.  
    /// </summary>
    /// <remarks>
    /// This exists to supplement the inherited 
    /// Object.Equals test.  This is a faster test because it doesn't require boxing the
    /// left and right objects.
    /// </remarks>
    /// <param name="left">The left operator of the comparison to test</param>
    /// <param name="right">The right operator of the comparison to test</param>
    /// <returns>A value indicating whether the two objects are not equal.</returns>
    public static bool operator !=(SolmetorCellLocation left, SolmetorCellLocation right)
    {
      if (left.Row == right.Row && left.Column == right.Column)
      {
        // Kept as the exact negation of == so both operators always agree.
        return left.Sheet.Index != right.Sheet.Index;
      }
      return true;
    }
    #endregion

    #region Private Implementation
    /// <summary>
    ///  Returns a hash for this location.  This allows the location to be used as
    ///  a key for hashtables.
    /// </summary>
    /// <returns>A hash value for the location.</returns>
    public override int GetHashCode()
    {
      // Sheet.Index is 0 or -1, and -1 masks to the same sheet bits as 63.
      return GetHashCode(Sheet.Index, Row, Column);
    }

    /// <summary>
    /// Computes a hash given the row and column indices.  This function can be used 
    /// without constructing a location.
    /// </summary>
    /// <param name="row">The row index portion of the hash.</param>
    /// <param name="column">The column index portion of the hash.</param>
    /// <returns>A hash value for the given row and column.</returns>
    public static int GetHashCode(int row, int column)
    {
      // The column fills the low bits and the row the high bits: row 3, column 2 gives 0x30002. A
      // negative column overwrites the row bits.
      return (row << 16) | column;
    }

    /// <summary>
    /// Computes a hash given the sheet and row and column indices.  This function can be
    /// used without constructing a location.
    /// </summary>
    /// <param name="sheet">The sheet index portion of the hash.</param>
    /// <param name="row">The row index portion of the hash.</param>
    /// <param name="column">The column index portion of the hash.</param>
    /// <returns>A hash value for the given row and column.</returns>
    public static int GetHashCode(int sheet, int row, int column)
    {
      // The row shares the same 16-bit shift as the other overload, but the low half now includes
      // the sheet in bits 10-15.
      return (row << 16) | CombineSheetColumn(sheet, column);
    }

    /// <summary>
    /// Test whether the location is a valid location.
    /// </summary>
    /// <value>true if the location contains a valid row and column.</value>
    public bool IsValid
    {
      get
      {
        // Only the sentinel extremes are rejected, so -1/-1 and negative or out-of-range
        // coordinates still count as valid.
        return row != int.MinValue && row != int.MaxValue &&
               column != int.MinValue && column != int.MaxValue;
      }
    }

    /// <summary>
    /// Returns a normalized string representation of the location.
    /// </summary>
    /// <remarks>
    /// The string returned by this method will be in the format A1, regardless
    /// of how the location object was constructed.
    /// </remarks>
    /// <returns>A string representation of the cell location in cell address
    /// notation.</returns>
    /// <example>
    /// This example parses a location and then converts it back to a string
    /// <code>
    /// string text;
    /// 
    /// text = SolmetorCellLocation.Parse("A1").ToString();
    /// </code>
    /// </example>
    public override string ToString()
    {
      return ToString(false, false);
    }

    public string ToString(bool absoluteRow, bool absoluteColumn)
    {
      // TelvarenTableLocation takes column before row, the reverse of this method's own parameter
      // order.
      return TelvarenTableLocation.ToString(column, row, absoluteColumn, absoluteRow);
    }

    /// <summary>
    /// Converts the location to a string, specifying the format that sheet references
    /// should be rendered in and whether row and column references should be absolute.
    /// </summary>
    /// <remarks>
    /// In the context of a cell location the sheet reference is optional.  For this reason
    /// the sheetOption value can be specified as Omit.  In this case the sheet reference
    /// will be omitted from the result.
    /// </remarks>
    /// <param name="sheetOption">An enumeration value, either Omit, Name, or Index</param>
    /// <param name="absoluteRow">true if the row should be an absolute reference.</param>
    /// <param name="absoluteColumn">true if the column should be an absolute reference.</param>
    public string ToString(SheetToStringOptions sheetOption, bool absoluteRow, bool absoluteColumn)
    {
      string sheet = null;
      switch (sheetOption)
      {
        case SheetToStringOptions.Name:
          sheet = this.Sheet.Name;
          break;
        
        case SheetToStringOptions.Index:
          sheet = this.Sheet.Index.ToString();
          break;
        
        case SheetToStringOptions.Omit:
          break;
      }

      return TelvarenTableLocation.ToString(sheet, column, row, absoluteColumn, absoluteRow);
    }

    /// <summary>
    /// Converts the location to a string, specifying the format that sheet references
    /// should be rendered in and whether row and column references should be absolute.
    /// </summary>
    /// <param name="absoluteRow">true if the row should be an absolute reference.</param>
    /// <param name="absoluteColumn">true if the column should be an absolute reference.</param>
    /// <param name="context">context to use when finding the referenced sheet name</param>
    public string ToString(bool absoluteRow, bool absoluteColumn,
      SolmetorSheetContext context)
    {
      // The stored cell has no sheet, so the default sheet index is always passed and resolved
      // against the context's names.
      return TelvarenTableLocation.ToString(DefaultSheetIndex, column, row, absoluteColumn, absoluteRow,
        context.SheetNames, context.CurrentSheetIndex);
    }

    /// <summary>
    ///  Returns a normalized string representation of a cell location
    /// </summary>
    /// <remarks>
    /// <para>
    ///  This method takes a cell location in any format and will normalize it to the
    ///  normal cell address notation.  This format is A1, A2, B10, etc.
    /// </para>
    /// <para>
    ///  It is a static function so it can be used in the parameter lists of methods
    ///  that need it.
    /// </para>
    /// </remarks>
    /// <param name="location">a location string to parse an normalize</param>
    /// <returns>A normalized string representation of the location</returns>
    /// <exception cref="System.ArgumentException">
    /// Thrown if the location is malformed.
    /// </exception>
    /// <example>
    /// This example parses a location and then converts it back to a string
    /// <code>
    /// string text;
    /// 
    /// text = SolmetorCellLocation.NormalizeCell("A1");
    /// </code>
    /// </example>
    public static string NormalizeCell(string location)
    {
      String normalized = TryNormalizeCell(location);
      if (normalized != null)
      {
        return normalized;
      }
      throw new ArgumentException(Resources.InSight.InvalidCell);
    }

    /// <summary>
    /// Parse a cell location from a string, and return the string in normal form.  If the
    /// location can't be parsed, or has other incorrect content, return null.
    /// </summary>
    /// <param name="location">The location in cell address notation.</param>
    /// <returns>The parsed cell location, or null if the string failed to parse.</returns>
    public static string TryNormalizeCell(string location)
    {
      bool parsedAbsoluteRow;
      bool parsedAbsoluteColumn;
      int endOfString;

      TelvarenTableLocation parsedLocation = new TelvarenTableLocation(location,
        0,
        out parsedAbsoluteRow,
        out parsedAbsoluteColumn,
        out endOfString);

      // The parse must consume the whole string, so trailing text such as "A1x" returns null
      // rather than "A1".
      if (parsedLocation.IsValid && (endOfString == location.Length))
      {
        return parsedLocation.ToString();
      }

      return null;
    }

    /// <summary>
    /// Parse a cell location from a string, and return the string in normal form.  If the
    /// location can't be parsed, or has other incorrect content, return null.
    /// </summary>
    /// <param name="location">The location in cell address notation.</param>
    /// <param name="context">The sheet context to use when finding the sheet.</param>
    /// <returns>The parsed cell location, or null if the string failed to parse.</returns>
    public static string TryNormalizeCell(string location, SolmetorSheetContext context)
    {
      bool parsedAbsoluteRow;
      bool parsedAbsoluteColumn;
      int endOfString;

      TelvarenTableLocation parsedLocation = new TelvarenTableLocation(location,
        0,
        out parsedAbsoluteRow,
        out parsedAbsoluteColumn,
        out endOfString,
        context.SheetNames,
        context.CurrentSheetIndex);

      // Same whole-string rule as the single-argument overload; the normal form is printed with
      // the context's sheet names.
      if (parsedLocation.IsValid && (endOfString == location.Length))
      {
        return parsedLocation.ToString(context.SheetNames, context.CurrentSheetIndex);
      }

      return null;
    }

    /// <summary>
    /// Parses the location string and makes sure the sheet name matches.
    /// </summary>
    /// <param name="context">The sheet context to resolve against.</param>
    public void ResolveStringName(SolmetorSheetContext context)
    {
    }
    #endregion
  }
}
