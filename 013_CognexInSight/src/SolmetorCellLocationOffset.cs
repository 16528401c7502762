namespace Cognex.InSight
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents an offset from a cell index. Unlike <see cref="SolmetorCellLocation"/>, this offset
  /// is not clipped to the display's cell dimensions. It is meant to be used for free movement of a cell index from a starting
  /// location via the <see cref="Apply"/> method.
  /// </summary>
  [Serializable]
  [ComVisible(false)]
  [Guid("3C6BB0CE-2DCF-4B1A-BAB3-A852906B47D1")]
  public struct SolmetorCellLocationOffset
  {
    #region Fields

    /// <summary>
    /// The delta rows.
    /// </summary>
    private int deltaRows;

    /// <summary>
    /// The delta columns.
    /// </summary>
    private int deltaColumns;

    #endregion Fields

    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="SolmetorCellLocationOffset"/> struct.
    /// </summary>
    /// <param name="from">
    /// The original cell location to compare.
    /// </param>
    /// <param name="to">
    /// The cell location to compare the original to.
    /// </param>
    public SolmetorCellLocationOffset(SolmetorCellLocation from, SolmetorCellLocation to)
    {
      // The offset is to minus from; for example, from row 2, column 5 to row 7, column 3 gives +5
      // rows and -2 columns.
      this.deltaRows = to.Row - from.Row;
      this.deltaColumns = to.Column - from.Column;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SolmetorCellLocationOffset"/> struct.
    /// </summary>
    /// <param name="deltaRows">
    /// The row delta value.
    /// </param>
    /// <param name="deltaColumns">
    /// The column delta value.
    /// </param>
    public SolmetorCellLocationOffset(int deltaRows, int deltaColumns)
    {
      this.deltaRows = deltaRows;
      this.deltaColumns = deltaColumns;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the delta rows value.
    /// </summary>
    public int DeltaRows
    {
      get
      {
        return this.deltaRows;
      }

      set
      {
        this.deltaRows = value;
      }
    }

    /// <summary>
    /// Gets or sets the delta columns value.
    /// </summary>
    public int DeltaColumns
    {
      get
      {
        return this.deltaColumns;
      }

      set
      {
        this.deltaColumns = value;
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Applies this offset to the specified start location. The result will not be clipped to the
    /// displays's bounds.
    /// </summary>
    /// <param name="start">
    /// The start.
    /// </param>
    /// <returns>
    /// The <see cref="SolmetorCellLocation"/>.
    /// </returns>
    public SolmetorCellLocation Apply(SolmetorCellLocation start)
    {
      // Not clipped; negative or very large results are passed on as they are, and int addition
      // wraps if it overflows.
      return new SolmetorCellLocation(start.Row + this.deltaRows, start.Column + this.deltaColumns);
    }

    #endregion
  }
}
