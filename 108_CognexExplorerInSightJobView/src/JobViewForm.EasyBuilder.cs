using System.Windows.Forms;

using Cognex.Explorer.InSight.JobView.Internal;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Internal;
using Cognex.Explorer;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Explorer;

namespace Cognex.Explorer.InSight.JobView {
  public partial class JobViewForm : ViewForm, Cognex.InSight.Internal.ISolmetorEasyBuilderConnectionModeProvider {
  }
}
