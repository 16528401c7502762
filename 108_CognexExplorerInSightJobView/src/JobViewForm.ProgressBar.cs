using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Primitives;
using Telerik.WinControls;

namespace Cognex.Explorer.InSight.JobView {
  /// <summary>
  ///   Job view form.
  /// </summary>
  public partial class JobViewForm {
    #region Protected, Private Methods --------------------------------------------------
    #endregion Protected, Private Methods -----------------------------------------------
  }
}
