using System.Windows.Forms;

using Cognex.Explorer.InSight.JobView.Internal;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Cwl.Forms;
using Cognex.InSight.Internal;
using Cognex.InSight.OpenGlobal.Forms;
using Cognex.InSight.Cwl;
using Cognex.InSight.Controls.Internal;
using Cognex.Explorer;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Explorer;
using Cognex.SolmetorService;

namespace Cognex.Explorer.InSight.JobView {
  public partial class JobViewForm : ViewForm, Cognex.InSight.Internal.ISolmetorEasyBuilderConnectionModeProvider {
  }
}
