using System.Windows.Forms;

using Cognex.InSight;

using Cognex.Explorer.InSight.JobView.Internal;

using Cognex.Explorer;
using Telerik.WinControls.UI;

namespace Cognex.Explorer.InSight.JobView {
  public partial class JobViewForm {
  }
}
