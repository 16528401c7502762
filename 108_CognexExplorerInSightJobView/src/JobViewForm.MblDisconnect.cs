using System.Windows.Forms;

using Cognex.Explorer.InSight.JobView.Internal;

namespace Cognex.Explorer.InSight.JobView {
  public partial class JobViewForm {

  }
}
