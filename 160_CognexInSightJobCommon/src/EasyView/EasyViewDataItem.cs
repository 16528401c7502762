namespace Cognex.InSight.Job.Common.EasyView {
  /// <summary>
  /// A source of user-adjustable data in a job's EasyView mimic.
  /// </summary>
  public class EasyViewDataItem : IEasyViewItem {
    /// <summary>
    /// The label for this input.
    /// </summary>
    public string Caption { get; set; }

    /// <summary>
    /// The cell name to which this input is bound.
    /// </summary>
    public string CellName { get; set; }

    /// <summary>
    /// True if the user is prevented from modifying this input.
    /// </summary>
    public bool IsReadOnly { get; set; }

    /// <summary>
    /// Constructs a new EasyViewDataItem bound to the given cell name.
    /// </summary>
    public EasyViewDataItem(string caption, string cellName, bool isReadOnly) {
      // The binding is by name, not by location. The name is stored as given, and nothing here
      // checks that a cell carries it.
      this.Caption = caption;
      this.CellName = cellName;
      this.IsReadOnly = isReadOnly;
    }
  }
}
