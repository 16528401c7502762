using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.Explorer.InSight.JobView.Internal {
  /// <summary>
  ///   Summary description for JobViewController.
  /// </summary>
  public partial class JobViewController {

    #region Private Methods -------------------------------------------------------------
    #endregion Private Methods ----------------------------------------------------------
  }
}
