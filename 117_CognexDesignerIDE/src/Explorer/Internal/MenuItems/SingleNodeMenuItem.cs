/*
 * Narrows single-selection entries to one node type: subclasses supply it through GetNodeType, and
 * the entry is visible when TypeHelper.IsSubType accepts the selected node's runtime type against
 * it.
 */
using System;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
  public abstract class SingleNodeMenuItem : SingleSelectionMenuItem
  {
    protected SingleNodeMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
    {

    }

    protected abstract Type GetNodeType();

    protected override bool GetIsVisible(IBaseNode node)
    {
      return TypeHelper.IsSubType(node.GetType(), this.GetNodeType());
    }
  }
}
