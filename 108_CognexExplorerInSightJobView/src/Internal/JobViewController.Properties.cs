using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Internal;
using Cognex.InSight.Internal;
using Cognex.Explorer;

namespace Cognex.Explorer.InSight.JobView.Internal {
  /// <summary>
  ///   Summary description for JobViewController.
  /// </summary>
  public partial class JobViewController {

    #region Public Properties -----------------------------------------------------------
    #endregion Public Properties --------------------------------------------------------
  }
}
