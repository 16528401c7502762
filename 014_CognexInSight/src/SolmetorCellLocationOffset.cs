namespace Cognex.InSight
{
  using System;
  using System.Runtime.InteropServices;

  ///<summary>
  /// The location of a cell relative to another cell.
  ///</summary>
  ///<remarks>
  /// <see cref="DeltaRows"/> and <see cref="DeltaColumns"/> are both zero for no offset, greater
  /// than zero for after and less than zero for before.
  ///</remarks>
  [Guid ("3C6BB0CE-2DCF-4B1A-BAB3-A852906B47D1")]
  [ComVisible (false)]
  [Serializable]
  public struct SolmetorCellLocationOffset
	{
    private int deltaRows;
    private int deltaColumns;

    ///<summary>
    /// A new instance of <see cref="SolmetorCellLocationOffset"/> using <paramref name="from"/> as
    /// the starting point and <paramref name="to"/> as the ending point.
    ///</summary>
    public SolmetorCellLocationOffset (SolmetorCellLocation from, SolmetorCellLocation to)
    {
      // Signs follow the direction of travel; e.g. from B2 to A4 gives +2 rows and -1 column.
      this.deltaRows    = to.Row    - from.Row;
      this.deltaColumns = to.Column - from.Column;
    }

    ///<summary>
    /// A new instance of <see cref="SolmetorCellLocationOffset"/> given metrics from a known starting point.
    ///</summary>
    public SolmetorCellLocationOffset (int deltaRows, int deltaColumns)
    {
      this.deltaRows    = deltaRows;
      this.deltaColumns = deltaColumns;
    }

    ///<summary>
    /// The change in the number of rows from a starting cell location.
    ///</summary>
    public int DeltaRows
    {
      get { return deltaRows; }
      set { deltaRows = value; }
    }

    ///<summary>
    /// The change in the number of columns from a starting cell location.
    ///</summary>
    public int DeltaColumns
    {
      get { return deltaColumns; }
      set { deltaColumns = value; }
    }

    public SolmetorCellLocation Apply (SolmetorCellLocation start)
    {
      // The result is not range-checked and can be negative or past MaxRow or MaxColumn.
      return new SolmetorCellLocation (start.Row + this.deltaRows, start.Column + this.deltaColumns);
    }
  }
}
