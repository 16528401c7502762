/*
 * Handler signature for label edits on network tree nodes.
 */
using System;

namespace Cognex.InSight.Controls
{
  public delegate void NetworkTreeNodeLabelEditEventHandler(Object sender, NetworkTreeNodeLabelEditEventArgs e);
}
