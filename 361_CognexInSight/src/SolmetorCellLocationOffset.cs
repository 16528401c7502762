using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
  /// <summary>
  /// Represents an offset from one location to another, in rows and columns.
  /// </summary>
  [ComVisible(false)]
  [Guid("3C6BB0CE-2DCF-4B1A-BAB3-A852906B47D1")]
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  public struct SolmetorCellLocationOffset
  {
    /// <summary>
    /// Signed deltas; they may be negative, and no bounds are applied.
    /// </summary>
    private int deltaRows;
    private int deltaColumns;

    /// <summary>
    /// Construct an offset given the indexes of two locations.
    /// </summary>
    public SolmetorCellLocationOffset(SolmetorCellLocation from, SolmetorCellLocation to)
    {
      // Sheets are not considered; only row and column differences are kept. Example: from B2 to
      // D5 gives 3 rows and 2 columns.
      deltaRows = to.Row - from.Row;
      deltaColumns = to.Column - from.Column;
    }

    /// <summary>
    /// Construct an offset, explicitly specifying the row and column deltas.
    /// </summary>
    public SolmetorCellLocationOffset(int deltaRows, int deltaColumns)
    {
      this.deltaRows = deltaRows;
      this.deltaColumns = deltaColumns;
    }

    /// <summary>
    /// Get or set the delta in rows covered by this offset.
    /// </summary>
    public int DeltaRows
    {
      get
      {
        return deltaRows;
      }
      set
      {
        deltaRows = value;
      }
    }

    /// <summary>
    /// Get or set the delta in columns covered by this offset.
    /// </summary>
    public int DeltaColumns
    {
      get
      {
        return deltaColumns;
      }
      set
      {
        deltaColumns = value;
      }
    }

    /// <summary>
    /// Get a new location that is represented by this offset, given the starting point.
    /// </summary>
    /// <param name="start">The location to use as the starting point.</param>
    /// <returns>The location one delta offset away from the starting point given.</returns>
    public SolmetorCellLocation Apply(SolmetorCellLocation start)
    {
      // No range or overflow check is made; the result is on the default sheet and may have
      // negative coordinates.
      return new SolmetorCellLocation(start.Row + deltaRows, start.Column + deltaColumns);
    }
  }
}
