using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Web;
using Cognex.InSight.Cwl;
using Cognex.Explorer;
using Cognex.InSight.Explorer;

using IPropertyGrid = Cognex.InSight.Controls.IPropertyGrid;

namespace Cognex.Explorer.InSight.JobView.Internal {
  /// <summary>
  ///   Summary description for JobViewController.
  /// </summary>
  public partial class JobViewController {
  }
}
