/*
 * Adds a readable and writable LargeTreeIcons flag to the partial job view contract.
 */
using System.Windows.Forms;

using Cognex.InSight.Controls.UI;
using Cognex.Explorer.InSight.JobView.Internal;
using Cognex.Explorer;
using Telerik.WinControls.UI;

namespace Cognex.Explorer.InSight.JobView.Internal {
  public partial interface IJobView {
    bool LargeTreeIcons {
      get;
      set;
    }
  }
}
