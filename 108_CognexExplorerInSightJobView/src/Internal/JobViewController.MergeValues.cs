using Cognex.InSight.Controls.UI.Internal;
using Cognex.InSight;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using Cognex.InSight.Sensor;

namespace Cognex.Explorer.InSight.JobView.Internal
{
  /// <summary>
  ///   Summary description for JobViewController.
  /// </summary>
  public partial class JobViewController
  {
  }
}
