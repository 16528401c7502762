namespace Cognex.InSight.Job.Common {
  /// <summary>
  /// A cell in a Basic InSight job.
  /// </summary>
  public class Cell : ICell {
    /// <summary>
    /// Location is fixed at construction and cannot be changed. All other members start null and
    /// are set afterwards.
    /// </summary>
    public Cell(CellLocation location) {
      Location = location;
    }

    /// <summary>
    /// The location of this cell in the sheet.
    /// </summary>
    public CellLocation Location { get; }

    /// <summary>
    /// The expression of this cell.
    /// </summary>
    public string Expression { get; set; }

    /// <summary>
    /// The name of this cell, or null.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// The state of this cell, or null.
    /// </summary>
    public string CellState { get; set; }

    /// <summary>
    /// The comment of this cell, or null.
    /// </summary>
    public string Comment { get; set; }

    /// <summary>
    /// The current value of this cell.
    /// </summary>
    public object Value { get; set; }

    /// <summary>
    /// The value last saved as a string, or null to indicate the value was
    /// not saved.
    /// </summary>
    public object Saved { get; set; }
  }
}
