using Cognex.Explorer.InSight.JobView.Internal;
using Cognex.InSight;
using Cognex.InSight.Controls;

using Cognex.Explorer;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Explorer;
using Telerik.WinControls.UI;

namespace Cognex.Explorer.InSight.JobView {
  public partial class JobViewForm {
  }
}
