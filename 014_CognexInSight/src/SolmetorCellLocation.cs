namespace Cognex.InSight
{
  using System;
  using System.ComponentModel;
  using System.Runtime.InteropServices;
  using System.IO;
  using Cognex.Telvaren.Data;
  using Res = Cognex.InSight.Internal.Resources.Strings;

  ///<summary>
  /// A location using row and column coordinates.
  ///</summary>
  ///<remarks>
  /// Rows and columns are 0-based i.e. the first row and column are 0. However, when
  /// converted to text, the first row is 1 and the first column is A.
  ///</remarks>
  [Guid ("56E0FE07-D1FB-406C-B461-63966C68F2C0")]
  [Serializable]
  public struct SolmetorCellLocation
  {
    ///<summary>
    /// The maximum allowable row.
    ///</summary>
    public const int MaxRow    = 32766;

    ///<summary>
    /// The maximum allowable column.
    ///</summary>
    public const int MaxColumn = 16383;

    private int row;
    private int column;

    ///<summary>
    /// A new cell location from a string location such as "A1"
    ///</summary>
    ///<remarks>
    /// Throws an ArgumentException if the parameter does not specify a valid cell.
    ///</remarks>
    public SolmetorCellLocation(string location)
    {
      TelvarenTableLocation cell = new TelvarenTableLocation (location);
      if (cell.IsValid)
      {
        this.row = cell.Row;
        this.column = cell.Column;
      }
      else
      {
        throw new ArgumentException (Res.InvalidCell ());
      }
    }

    /// <summary>
    /// The column must parse to a nonnegative index; the row is not checked.
    /// </summary>
    public SolmetorCellLocation (int row, string column)
    {
      this.row    = row;
      this.column = TelvarenTableLocation.ColumnFromString (column);
      if (this.column < 0)
      {
        throw new ArgumentException (Res.InvalidCell ());
      }
    }

    public SolmetorCellLocation (int row, char column)
    : this (row, column.ToString ())
    {
    }

    ///<summary>
    /// A new cell location from a row and column. The row and column are 0-based, with
    /// 0 being the first row and column.
    ///</summary>
    public SolmetorCellLocation(int row, int column)
    {
      this.row = row;
      this.column = column;
    }

    [EditorBrowsable (EditorBrowsableState.Never)]
    public SolmetorCellLocation (BinaryReader reader)
    {
      row    = reader.ReadInt32 ();
      column = reader.ReadInt32 ();
    }

    /// <summary>
    /// Provides an alternate method for creating a new SolmetorCellLocation.
    /// </summary>
    [ComVisible (false)]
    public static SolmetorCellLocation Parse (string location)
    {
      return new SolmetorCellLocation (location);
    }

    [ComVisible (false)]
    public static SolmetorCellLocation TryParse (string location)
    {
      TelvarenTableLocation cell = new TelvarenTableLocation (location);
      if (cell.IsValid)
      {
        return new SolmetorCellLocation (cell.Row, cell.Column);
      }
      else
      {
        return Invalid;
      }
    }
    
    internal void Write (System.IO.BinaryWriter writer)
    {
      writer.Write (row);
      writer.Write (column);
    }

    /// <summary>
    /// A literal representing an invalid location.
    /// </summary>
    public static readonly SolmetorCellLocation Invalid = new SolmetorCellLocation (int.MinValue, int.MinValue);

    [ComVisible (false)]
    internal static readonly SolmetorCellLocation PropertySheet = new SolmetorCellLocation (-1, -1);

    /// <summary>
    /// Gets or sets the row coordinate.
    /// </summary>
    public int Row
    {
      get { return row; }
      set { row = value; }
    }

    /// <summary>
    /// Gets or sets the column coordinate.
    /// </summary>
    public int Column
    {
      get { return column; }
      set { column = value; }
    }

    public override bool Equals(object obj)
    {
      if (obj is SolmetorCellLocation)
      {
        SolmetorCellLocation rhs = (SolmetorCellLocation) obj;
        return   (rhs.Row == Row &&
                  rhs.Column == Column);
      }

      // Also equal to an TelvarenTableLocation with the same row and column, though operator ==
      // only compares two SolmetorCellLocation values.
      if (obj is TelvarenTableLocation)
      {
        TelvarenTableLocation rhs = (TelvarenTableLocation) obj;
        return   (rhs.Row == Row &&
                  rhs.Column == Column);
      }

      return false;
    }

    public static bool operator ==(SolmetorCellLocation left, SolmetorCellLocation right)
    {
      return   (left.Row == right.Row &&
                left.Column == right.Column);
    }

    public static bool operator !=(SolmetorCellLocation left, SolmetorCellLocation right)
    {
      return   (left.Row != right.Row ||
                left.Column != right.Column);
    }

    public override int GetHashCode()
    {
      // Row fills the high 16 bits and column the low 16 bits; columns up to MaxColumn fit
      // exactly, e.g. row 2, column 3 gives 0x00020003.
      return (row << 16) | ((int)((ushort) column));
    }

    public static int GetHashCode(int row, int column)
    {
      return (row << 16) | ((int)((ushort) column));
    }

    ///<summary>
    /// Determines if the receiving instance refers to a valid cell.
    ///</summary>
    public bool IsValid
    {
      get { return row != int.MinValue && row != int.MaxValue &&
                   column != int.MinValue && column != int.MaxValue; }
    }

    ///<summary>
    /// A user-readable cell address, for example, "A1".
    ///</summary>
    public override string ToString()
    {
      return ToString (false, false);
    }

    ///<summary>
    /// A user-readable  cell address described by the given parameters, for example, "$A$1".
    ///</summary>
    public string ToString(bool absoluteRow, bool absoluteColumn)
    {
      return TelvarenTableLocation.ToString (column, row, absoluteColumn, absoluteRow);
    }

    ///<summary>
    /// Creats a new cell address given by <paramref name="location"/> that can be compared
    /// to other cell locations.
    ///</summary>
    public static string NormalizeCell (string location)
    {
      string cell = TryNormalizeCell (location);
      if (cell != null)
      {
        return cell;
      }

      throw new ArgumentException (Res.InvalidCell ());
    }

    public static string TryNormalizeCell (string location)
    {
      bool relativeColumn, relativeRow;
      int end;
      TelvarenTableLocation cell = new TelvarenTableLocation (location, 0,
        out relativeColumn, out relativeRow, out end);
      // Succeeds only if the whole string was consumed as one cell, so trailing text gives null;
      // the result is the cell's normalized text.
      if (cell.IsValid && end == location.Length)
      {
        return cell.ToString ();
      }

      return null;
    }
  }
}
