using Cognex.InSight;
using Cognex.Explorer.InSight.JobView.Internal;
using Cognex.InSight.Controls;

using Cognex.Explorer;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Explorer;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display.Scripting.Internal;

namespace Cognex.Explorer.InSight.JobView {
  /// <summary>
  ///   Job view form.
  /// </summary>
  public partial class JobViewForm {

    #region Protected, Private Properties ------------------------------------------------
    #endregion Protected, Private Properties ---------------------------------------------
  }
}
