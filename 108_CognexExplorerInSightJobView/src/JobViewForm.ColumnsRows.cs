using System.Windows.Forms;

using Cognex.InSight;

using Cognex.Explorer.InSight.JobView.Internal;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;

using Cognex.Explorer;
using Cognex.InSight.Controls.UI.Internal;

namespace Cognex.Explorer.InSight.JobView {
  public partial class JobViewForm {
    #region Protected, Private Methods --------------------------------------------------
    #endregion Protected, Private Methods -----------------------------------------------
  }
}
