using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.Explorer;
using Cognex.InSight.Explorer;


namespace Cognex.Explorer.InSight.JobView.Internal {
  /// <summary>
  ///   Summary description for JobViewController.
  /// </summary>
  public partial class JobViewController {
  }
}
