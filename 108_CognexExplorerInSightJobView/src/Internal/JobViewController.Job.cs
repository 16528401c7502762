using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Explorer;
using Cognex.InSight.Internal;

namespace Cognex.Explorer.InSight.JobView.Internal {
  /// <summary>
  ///   Summary description for JobViewController.
  /// </summary>
  public partial class JobViewController {
  }
}
