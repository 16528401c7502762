/*
 * Callback with a parent node's children, or the exception that stopped listing them.
 */
using System;
using Cognex.Explorer;

namespace Cognex.InSight.Controls.Internal
{
  internal delegate void UpdateChildrenHandler(IFileNode parent, IFileNode[] children, Exception exception);
}
