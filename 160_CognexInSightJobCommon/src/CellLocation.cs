using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Cognex.InSight.Job.Common {
  /// <summary>
  /// A location of a cell within a Basic InSight sheet, given as 0-based
  /// column and row numbers.
  /// </summary>
  public struct CellLocation : ICloneable, IComparable<CellLocation>,
                               IComparable, IEquatable<CellLocation> {

    /// <summary>
    /// A special invalid cell location with negative column and row numbers.
    /// </summary>
    public static readonly CellLocation Invalid =
      new CellLocation(int.MinValue, int.MinValue);

    /// <summary>
    /// Maximum valid row value.
    /// </summary>
    public const int MaxRow = 32766;

    /// <summary>
    /// Maximum valid column value, which has three letters.
    /// </summary>
    public const int MaxColumn = 16383;

    /// <summary>
    /// This is equal to the maximum column value that has one letter.
    /// </summary>
    public const int MaxOneLetterColumn = 25;

    /// <summary>
    /// This is equal to the maximum column value that has two letters.
    /// </summary>
    public const int MaxTwoLetterColumn = 701;

    /// <summary>
    /// A column, row location.
    /// </summary>
    /// <param name="column"></param>
    /// <param name="row"></param>
    public CellLocation(int column, int row) {
      // No range check is done here. Out-of-range values are stored as given and only show up
      // through IsValid.
      Column = column;
      Row = row;
    }

    /// <summary>
    /// The column of this location.
    /// </summary>
    public int Column {
      get;
    }

    /// <summary>
    /// The row of this location
    /// </summary>
    public int Row {
      get;
    }

    /// <summary>
    /// Receives the outputs that the string-only constructors discard. Nothing in this struct reads
    /// them.
    /// </summary>
    static int DummyInt;
    static bool DummyBool;

    /// <summary>
    /// Initialize a cell location from a string in the format returned
    /// by <see cref="ToString" />.
    /// </summary>
    /// <param name="str">Cell location in "ColumnRow" format using spreadsheet
    /// naming convention of ColumnRow where Column is represented by capital
    /// letters and Row is a number (starting at 0). Absolute
    /// column and rows are preceded by a "$".</param>
    /// <param name="index">Index of first character of cell location in string</param>
    /// <param name="absoluteColumn">True if column is absolute ($)</param>
    /// <param name="absoluteRow">True if row is absolute ($)</param>
    /// <param name="numChars">Number of chars parsed for cell location name</param>
    public CellLocation(string str, int index, out bool absoluteColumn, out bool absoluteRow, out int numChars) {
      int columnNumChars;
      int rowNumChars;
      var col = ColumnFromString(str, index, out absoluteColumn, out columnNumChars);
      // Row parsing starts right after the characters the column used, so "$B$12" gives column 1,
      // row 12, and numChars 5.
      var row = RowFromString(str, index + columnNumChars, out absoluteRow, out rowNumChars);
      // If either part fails, both are set to int.MinValue, so the result equals Invalid. numChars
      // still counts every character consumed.
      if (col < 0 || row < 0) {
        row = col = int.MinValue;
      }
      numChars = columnNumChars + rowNumChars;
      Column = col;
      Row = row;
    }

    /// <summary>
    /// Parse a column from a string using the Basic column lettering system. Index is the
    /// location where the first letter is expected, the string may optionally begin with
    /// "$" to indicate an absolute column position. The number of characters used to
    /// parse the column is returned.
    /// </summary>
    /// <param name="str"></param>
    /// <param name="index"></param>
    /// <param name="absoluteColumn"></param>
    /// <param name="numChars"></param>
    /// <returns></returns>
    public static int ColumnFromString(string str, int index, out bool absoluteColumn, out int numChars) {
      // Columns use bijective base 26: A=0, Z=25, AA=26, ZZ=701, AAA=702. For example, "AB" is
      // (0+1)*26+1 = 27. At most three letters are read. A fourth letter is left unconsumed.
      absoluteColumn = false;
      if (str == null || str.Length <= index) {
        numChars = 0;
        return int.MinValue;
      }
      int i = index;
      if (str[i] == '$') {
        ++i;
        absoluteColumn = true;
      }
      // A lone '$' fails, but numChars still reports 1.
      if (str.Length == i) {
        numChars = i - index;
        return int.MinValue;
      }
      // ToUpper lets lowercase letters parse. Any non-letter falls outside 0..25.
      var column = char.ToUpper(str[i], CultureInfo.InvariantCulture) - 'A';
      if (column < 0 || column > MaxOneLetterColumn) {
        numChars = i - index;
        return int.MinValue;
      }
      ++i;
      if (str.Length == i) {
        numChars = i - index;
        return column;
      }
      var column2 = char.ToUpper(str[i], CultureInfo.InvariantCulture) - 'A';
      // A non-letter ends the column without error, so "A1" gives column 0 with numChars 1 and
      // leaves "1" for the row.
      if (column2 < 0 || column2 > MaxOneLetterColumn) {
        numChars = i - index;
        return column;
      }
      ++i;
      column = (column + 1) * 26 + column2;
      if (str.Length == i) {
        numChars = i - index;
        return column;
      }
      var column3 = char.ToUpper(str[i], CultureInfo.InvariantCulture) - 'A';
      if (column3 < 0 || column3 > MaxOneLetterColumn) {
        numChars = i - index;
        return column;
      }
      ++i;
      column = (column + 1) * 26 + column3;
      // The largest three-letter value allowed is XFD: (23+1)*26+5 = 629, then (629+1)*26+3 =
      // 16383. Higher three-letter columns give int.MinValue, yet numChars still counts them.
      if (column > MaxColumn) {
        column = int.MinValue;
      }
      numChars = i - index;
      return column;
    }

    /// <summary>
    /// Parse a row from a string using base-10 conversion. Index is the
    /// location where the first digit is expected, the string may optionally begin with
    /// "$" to indicate an absolute row position. The number of characters used to
    /// parse the row is returned.
    /// </summary>
    /// <param name="str"></param>
    /// <param name="index"></param>
    /// <param name="absoluteRow"></param>
    /// <param name="numChars"></param>
    /// <returns></returns>
    public static int RowFromString(string str, int index, out bool absoluteRow, out int numChars) {
      // Rows are written 0-based as stored, so "A0" is the first row. Digits are read until the
      // first non-digit, and leading zeros are accepted.
      absoluteRow = false;
      if (str == null || str.Length <= index) {
        numChars = 0;
        return int.MinValue;
      }
      int i = index;
      if (str[i] == '$') {
        ++i;
        absoluteRow = true;
      }
      bool haveRow = false;
      int row = 0;
      while (i < str.Length) {
        char c = str[i];
        if (c < '0' || c > '9') {
          break;
        }
        ++i;
        haveRow = true;
        row = row * 10 + c - '0';
        // Checking after each digit keeps long digit runs from overflowing int. On failure, the
        // digits after the one that crossed 32766 are not consumed.
        if (row > MaxRow) {
          row = int.MinValue;
          break;
        }
      }
      if (!haveRow) {
        row = int.MinValue;
      }
      numChars = i - index;
      return row;
    }

    /// <summary>
    /// Initialize a cell location from a string in the format returned
    /// by <see cref="ToString" />.
    /// </summary>
    /// <param name="str">Cell location string</param>
    public CellLocation(string str)
        : this(str, 0, out DummyBool, out DummyBool, out DummyInt) {
    }

    /// <summary>
    /// Initialize a cell location from a string in the format returned
    /// by <see cref="ToString" />.
    /// </summary>
    /// <param name="str">Cell location string</param>
    /// <param name="isLimitedToSs">Not used.</param>
    public CellLocation(string str, bool isLimitedToSs)
        : this(str, 0, out DummyBool, out DummyBool, out DummyInt) {
    }

    /// <summary>
    /// True if this is a valid cell location.
    /// </summary>
    public bool IsValid {
      get {
        // Invalid fails this check because both of its parts are negative.
        return (Column >= 0 && Column <= MaxColumn &&
                Row >= 0 && Row <= MaxRow);
      }
    }

    /// <summary>
    /// Check for equality.
    /// </summary>
    public override bool Equals(object obj) {
      if (obj is CellLocation otherLocation) {
        return Equals(otherLocation);
      } else {
        return false;
      }
    }

    /// <summary>
    /// Check for equality.
    /// </summary>
    public bool Equals(CellLocation other) {
      // Equality depends only on column and row. A '$' marker is never stored.
      return (this == other);
    }

    /// <summary>
    /// Check for equality.
    /// </summary>
    public static bool operator ==(CellLocation a, CellLocation b) {
      return (a.Row == b.Row && a.Column == b.Column);
    }

    public static bool operator !=(CellLocation a, CellLocation b) {
      return !(a == b);
    }

    public override int GetHashCode() {
      // Row goes in the upper 16 bits and column in the lower. Column is at most 16383, so the two
      // never overlap for valid locations. For example, B3 gives (3<<16)|1 = 196609.
      return (Row << 16) | Column;
    }

    /// <summary>
    /// Compares this cell location with another.
    /// </summary>
    public int CompareTo(object obj) {
      if (obj is CellLocation otherLocation) {
        return CompareTo(otherLocation);
      } else {
        throw new ArgumentException("Object is not a CellLocation");
      }
    }

    /// <summary>
    /// Compares two cell locations using the default ordering.
    /// </summary>
    public int CompareTo(CellLocation other) {
      // The default order is row first, then column: A0 < B0 < A1.
      return CellLocationComparators.Default.Compare(this, other);
    }

    /// <summary>
    /// Compares two cell locations using the default ordering.
    /// </summary>
    public static bool operator <(CellLocation lhs, CellLocation rhs) {
      return (lhs.CompareTo(rhs) < 0);
    }

    /// <summary>
    /// Compares two cell locations using the default ordering.
    /// </summary>
    public static bool operator >(CellLocation lhs, CellLocation rhs) {
      return (lhs.CompareTo(rhs) > 0);
    }

    /// <summary>
    /// Compares two cell locations using the default ordering.
    /// </summary>
    public static bool operator <=(CellLocation lhs, CellLocation rhs) {
      return (lhs.CompareTo(rhs) <= 0);
    }

    /// <summary>
    /// Compares two cell locations using the default ordering.
    /// </summary>
    public static bool operator >=(CellLocation lhs, CellLocation rhs) {
      return (lhs.CompareTo(rhs) >= 0);
    }

    /// <summary>
    /// Returns the column index for a string consisting of only the
    /// alphabetical letters of the column label.
    /// </summary>
    public static int ColumnFromString(string str) {
      // The whole string must be consumed, so "A1" fails. A leading '$' is still accepted: "$B"
      // gives 1.
      int numChars;
      bool absolute;
      var index = ColumnFromString(str, 0, out absolute, out numChars);
      if (numChars != str.Length) {
        return int.MinValue;
      }
      return index;
    }

    /// <summary>
    /// Returns the Excel-style column for a given column number. If the column
    /// number is outside the valid range, returns the number in brackets.
    /// </summary>
    public static void ColumnToString(int column, StringBuilder sb) {
      // This is the inverse of ColumnFromString. Out-of-range values print bracketed, such as
      // "[-1]", so they never parse back as letters.
      if (column < 0 || column > MaxColumn) {
        sb.Append('[');
        sb.Append(column.ToString());
        sb.Append(']');
        return;
      }
      int left = column;
      // Three letters: after removing the 702 shorter columns, the first letter is left/676, the
      // second is the remainder/26, and the last is what is left. For example, 16383 leaves 15681,
      // which gives 23 (X), 5 (F), 3 (D) → "XFD".
      if (left > MaxTwoLetterColumn) {
        left -= MaxTwoLetterColumn + 1;
        int numTens = left / ((MaxOneLetterColumn + 1) * (MaxOneLetterColumn + 1));
        sb.Append((char)('A' + numTens));
        left -= numTens * (MaxOneLetterColumn + 1) * (MaxOneLetterColumn + 1);
        int numUnits = left / (MaxOneLetterColumn + 1);
        sb.Append((char)('A' + numUnits));
        left -= (MaxOneLetterColumn + 1) * numUnits;
      } else if (left > MaxOneLetterColumn) {
        left -= MaxOneLetterColumn + 1;
        int grouping = left / (MaxOneLetterColumn + 1);
        sb.Append((char)('A' + grouping));
        left -= (MaxOneLetterColumn + 1) * grouping;
      }
      sb.Append((char)('A' + left));
    }

    /// <summary>
    /// Returns the Excel-style column for a given column number. If the column
    /// number is outside the valid range, returns the number in brackets.
    /// </summary>
    public static string ColumnToString(int column) {
      var sb = new StringBuilder();
      ColumnToString(column, sb);
      return sb.ToString();
    }

    /// <summary>
    /// Returns cell location as Basic-style string &quot;ColumnRow&quot; where
    /// Column is represented by capital letters and Row is a
    /// number (starting at 0).
    /// </summary>
    public static string ToString(int column, int row, bool absoluteColumn, bool absoluteRow) {
      // Each '$' precedes its own part, so (1, 12, true, true) gives "$B$12". Negative rows are
      // bracketed like columns, and Invalid prints as "[-2147483648][-2147483648]".
      var sb = new StringBuilder();
      if (absoluteColumn) {
        sb.Append('$');
      }
      ColumnToString(column, sb);
      if (absoluteRow) {
        sb.Append('$');
      }
      if (row < 0) {
        sb.Append('[');
        sb.Append(row.ToString());
        sb.Append(']');
      } else {
        sb.Append(row.ToString());
      }
      return sb.ToString();
    }

    /// <summary>
    /// Returns cell location as Basic-style string &quot;ColumnRow&quot; where
    /// Column is represented by capital letters and Row is a number (starting at 0).
    /// </summary>
    public override string ToString() {
      return ToString(Column, Row, false, false);
    }

    /// <summary>
    /// Returns cell location as Basic-style string &quot;ColumnRow&quot; where
    /// Column is represented by capital letters and Row is a number (starting at 0).
    /// </summary>
    public string ToString(bool absoluteColumn, bool absoluteRow) {
      return ToString(Column, Row, absoluteColumn, absoluteRow);
    }

    object ICloneable.Clone() {
      return Clone();
    }

    /// <summary>
    /// Returns a copy of this cell location.
    /// </summary>
    public CellLocation Clone() {
      // CellLocation is an immutable struct, so this is equivalent to plain assignment.
      return new CellLocation(Column, Row);
    }
  }
}
