namespace Cognex.InSight.Job.Common.EasyView {
  /// <summary>
  /// A non-editable text label in a job's EasyView mimic.
  /// </summary>
  public class EasyViewLabelItem : IEasyViewItem {
    /// <summary>
    /// Just a simple text string as a label.
    /// </summary>
    public string Caption { get; set; }

    /// <summary>
    /// Initializes a new EasyViewLabelItem with the given text.
    /// </summary>
    public EasyViewLabelItem(string caption) {
      // Holds only text and binds to no cell.
      this.Caption = caption;
    }
  }
}
