using System.Windows.Forms;

using Cognex.Explorer.InSight.JobView.Internal;

using Cognex.Explorer;
using Telerik.WinControls.UI;
using Cognex.InSight.Controls;

namespace Cognex.Explorer.InSight.JobView {
  public partial class JobViewForm {
  
    #region Protected, Private Methods --------------------------------------------------
    #endregion Protected, Private Methods -----------------------------------------------
  }
}
