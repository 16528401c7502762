using System.Windows.Forms;

using Cognex.InSight;

using Cognex.Explorer.InSight.JobView.Internal;

using Cognex.Explorer;
using Telerik.WinControls.UI;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls;
using Telerik.WinControls;
using Cognex.InSight.Controls.UI;

namespace Cognex.Explorer.InSight.JobView {
  public partial class JobViewForm {
  
    #region Protected, Private Methods --------------------------------------------------
    #endregion Protected, Private Methods -----------------------------------------------
  }
}
