/*
 * Handler signature for network tree events carrying NetworkTreeCancelEventArgs.
 */
using System;

namespace Cognex.InSight.Controls
{
  public delegate void NetworkTreeCancelEventHandler(Object sender, NetworkTreeCancelEventArgs e);
}
