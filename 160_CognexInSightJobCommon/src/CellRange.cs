using System;
using System.Linq;

namespace Cognex.InSight.Job.Common {
  /// <summary>
  /// A rectangular range of cell locations in a sheet defined by
  /// two extreme cell locations. The <see cref="First" /> cell location
  /// must be up and to the left of the <see cref="Last" /> cell location.
  /// </summary>
  public struct CellRange {
    /// <summary>
    /// A special cell range that includes no cell locations.
    /// </summary>
    public static CellRange Empty {
      get {
        // Last is one before First on both axes, which makes Columns and Rows both 0. Any range
        // shaped that way, such as (5,5)-(4,4), also counts as empty.
        return new CellRange(new CellLocation(0,0), new CellLocation(-1, -1));
      }
    }

    /// <summary>
    /// Returns the number of columns in this range.
    /// </summary>
    public int Columns {
      get {
        // Both ends are inclusive, so A0:C0 has 3 columns.
        return Last.Column - First.Column + 1;
      }
    }

    /// <summary>
    /// Returns the number of rows in this range.
    /// </summary>
    public int Rows {
      get {
        return Last.Row - First.Row + 1;
      }
    }

    /// <summary>
    /// Returns true if this is the empty cell range.
    /// </summary>
    public bool IsEmpty {
      get {
        return (Columns == 0) && (Rows == 0);
      }
    }

    /// <summary>
    /// The upper-left cell location of this range.
    /// </summary>
    public CellLocation First {
      get;
    }

    /// <summary>
    /// The lower-right cell location of this range.
    /// </summary>
    public CellLocation Last {
      get;
    }

    /// <summary>
    /// Initializes a CellRange, first must be up and to the left of last.
    /// </summary>
    public CellRange(CellLocation first, CellLocation last) {
      First = first;
      Last = last;
    }

    /// <summary>
    /// Initializes a CellRange where upper left = lower right.
    /// </summary>
    public CellRange(CellLocation location)
      : this(location, location) {
    }

    /// <summary>
    /// Initializes a CellRange where upper left = lower right.
    /// </summary>
    public CellRange(int column, int row)
      : this(new CellLocation(column, row)) {
    }

    /// <summary>
    /// Tests equality for two ranges.
    /// </summary>
    public static bool operator ==(CellRange a, CellRange b) {
      // Both corners are compared. Two empty ranges at different places are therefore unequal.
      return a.First == b.First && a.Last == b.Last; 
    }

    /// <summary>
    /// Tests equality for two ranges.
    /// </summary>
    public static bool operator !=(CellRange a, CellRange b) {
      return !(a == b);
    }

    /// <summary>
    /// Tests equality of this range with another objects, considering this
    /// range equal only if the other object is a CellRange matching this one.
    /// </summary>
    public override bool Equals(object obj) {
      if (obj is CellRange range) {
        return range == this;
      }
      return false;
    }

    public override int GetHashCode() {
      // Equal ranges always share First, so hashing First alone stays consistent with ==.
      return First.GetHashCode();
    }

    /// <summary>
    /// Gets a string representing this CellRange, containing a single latter-number
    /// cell designator if it includes a single cell, or two designators joined by a
    /// colon &quot;:&quot; if it includes multiple cells.
    /// This means that a range including one cell will be represented the same
    /// as the location within that range.
    /// </summary>
    public override string ToString() {
      // A single-cell range prints exactly as its location, for example "B2". Otherwise it prints
      // as "A0:C2".
      if (this.First == this.Last) {
        return this.First.ToString();
      } else {
        return string.Format("{0}:{1}", First, Last);
      }     
    }

    /// <summary>
    /// Tests whether a cell is contaied in this range.
    /// </summary>
    public bool Contains(CellLocation location) {
      return ContainsRow(location.Row) && ContainsColumn(location.Column);
    }

    /// <summary>
    /// Tests whether a cell range is contained by (or equal to) this range.
    /// </summary>
    public bool Contains(CellRange range) {
      // An empty range counts as contained wherever its First lies.
      if (range.IsEmpty) {
        return Contains(range.First);
      }
      return Contains(range.First) && Contains(range.Last);
    }

    /// <summary>
    /// Tests whether a column is contained in this range.
    /// </summary>
    public bool ContainsColumn(int column) {
      if (IsEmpty) {
        return false;
      }
      // Also handles a Last column left of First by testing the span between them either way.
      if (Last.Column >= First.Column) {
        if (column >= First.Column) {
          return column <= Last.Column;
        } else {
          return false;
        }
      } else {
        if (column <= First.Column) {
          return column >= Last.Column;
        } else {
          return false;
        }
      }
    }

    /// <summary>
    /// Tests whether a row is contained in this range.
    /// </summary>
    public bool ContainsRow(int row) {
      if (IsEmpty) {
        return false;
      }
      // Also handles a Last row above First by testing the span between them either way.
      if (Last.Row >= First.Row) {
        if (row >= First.Row) {
          return row <= Last.Row;
        } else {
          return false;
        }
      } else {
        if (row <= First.Row) {
          return row >= Last.Row;
        } else {
          return false;
        }
      }
    }

    /// <summary>
    /// Calculates the intersection of two ranges.
    /// </summary>
    public static CellRange Intersect(CellRange a, CellRange b) {
      // Assumes each range has First up and left of Last. For example, A0:C2 ∩ B1:D3 = B1:C2.
      // Disjoint ranges give Empty.
      var left = Math.Max(a.First.Column, b.First.Column);
      var right = Math.Min(a.Last.Column, b.Last.Column);
      var top = Math.Max(a.First.Row, b.First.Row);
      var bottom = Math.Min(a.Last.Row, b.Last.Row);
      if (right >= left && bottom >= top) {
        return new CellRange(new CellLocation(left, top), new CellLocation(right, bottom));
      } else {
        return CellRange.Empty;
      }
    }

    /// <summary>
    /// Returns a cell location that is contained in this range which is closest
    /// to the given cell location.
    /// </summary>
    public CellLocation GetNearest(CellLocation location) {
      // Each coordinate is clamped into [First, Last] independently. For example, range B1:C2 with
      // E0 gives C1.
      int column;
      if (location.Column > Last.Column) {
        column = Last.Column;
      } else if (location.Column < First.Column) {
        column = First.Column;
      } else {
        column = location.Column;
      }
      int row;
      if (location.Row > Last.Row) {
        row = Last.Row;
      } else if (location.Row < First.Row) {
        row = First.Row;
      } else {
        row = location.Row;
      }
      return new CellLocation(column, row);
    }
  }
}
