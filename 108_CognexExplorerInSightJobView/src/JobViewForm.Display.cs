using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;

using Cognex.Explorer.InSight.JobView.Internal;

using Cognex.Explorer;
using Cognex.InSight.Controls.UI.Controls;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Internal;
using Cognex.InSight.Controls.Display.Internal;

using Telerik.WinControls.UI;

namespace Cognex.Explorer.InSight.JobView {
  public partial class JobViewForm {
  }
}
