using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Controls;

using Cognex.InSight.Internal;
using Cognex.Explorer.InSight.JobView.Internal;

using Cognex.Explorer;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using Cognex.InSight.Controls.UI.Internal;

namespace Cognex.Explorer.InSight.JobView {
  /// <summary>
  ///   Job view form.
  /// </summary>
  public partial class JobViewForm : ViewForm, IJobView, IPaletteOwner, IToolWindowProvider, Demos.IDemoConfigurationViewForm, Cognex.InSight.Internal.ISolmetorEasyBuilderConnectionModeProvider {

    #region Public Methods --------------------------------------------------------------

    #endregion Public Methods -------------------------------------------------------------

    #region Protected, Private Methods --------------------------------------------------
    #endregion Protected, Private Methods -----------------------------------------------
  }
}
