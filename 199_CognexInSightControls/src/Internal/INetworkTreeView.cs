/*
 * Network tree contract over a Telerik tree. It offers BeginUpdate and EndUpdate to batch changes,
 * OnEvent to forward named events with their args, and access to the cursor and selected node.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Internal
{
  public interface INetworkTreeView
  {
    void BeginUpdate();

    void EndUpdate();

    void OnEvent(string eventName, EventArgs e);

    Cursor Cursor { get; set; }

    RadTreeNode SelectedNode { get; set; }
  }
}
