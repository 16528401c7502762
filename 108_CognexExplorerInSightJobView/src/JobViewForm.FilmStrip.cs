using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Internal;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.Explorer.InSight.JobView.Internal;
using Cognex.Explorer;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Cognex.InSight.Controls.Display;

namespace Cognex.Explorer.InSight.JobView {
  #region Public Classes --------------------------------------------------------------
  #endregion Public Classes -----------------------------------------------------------
}
