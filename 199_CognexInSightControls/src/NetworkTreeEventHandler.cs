/*
 * Handler signature for network tree events carrying NetworkTreeEventArgs.
 */
using System;

namespace Cognex.InSight.Controls
{
  public delegate void NetworkTreeEventHandler(Object sender, NetworkTreeEventArgs e);
}
