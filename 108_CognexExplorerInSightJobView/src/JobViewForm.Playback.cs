using System.Windows.Forms;
using Cognex.InSight;

namespace Cognex.Explorer.InSight.JobView {
  /// <summary>
  ///   Job view form.
  /// </summary>
  public partial class JobViewForm {
    #region Protected, Private Methods --------------------------------------------------
    #endregion Protected, Private Methods ------------------------------------------------
  }
}
