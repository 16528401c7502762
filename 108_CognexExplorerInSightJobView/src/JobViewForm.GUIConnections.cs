using Cognex.InSight;

namespace Cognex.Explorer.InSight.JobView {
  public partial class JobViewForm {
  }
}
