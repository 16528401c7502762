using System.Collections.Generic;

namespace Cognex.InSight.Job.Common.EasyView {
  /// <summary>
  /// Defines an EasyView mimic using an abstract representation convenient
  /// for loaded jobs.
  /// </summary>
  public class EasyViewTable {
    /// <summary>
    /// A list of the items presented in this mimic.
    /// </summary>
    public IList<IEasyViewItem> Items { get; set; }

    /// <summary>
    /// Items starts empty and non-null, so items can be added at once.
    /// </summary>
    public EasyViewTable() {
      this.Items = new List<IEasyViewItem>();
    }
  }
}
