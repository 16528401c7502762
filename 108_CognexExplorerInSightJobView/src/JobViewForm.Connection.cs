using System.Windows.Forms;

using Cognex.InSight;

using Cognex.Explorer.InSight.JobView.Internal;
using Cognex.InSight.Controls;

using Cognex.Explorer;
using Telerik.WinControls.UI;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Sensor;

namespace Cognex.Explorer.InSight.JobView {
  public partial class JobViewForm {
  }
}
