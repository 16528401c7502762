/*
 * Offers a Rename entry for one selected explorer node whose runtime type is ExplorerBaseNode or a
 * subtype. It is visible when the node's ShowRename flag is set, is enabled when CanRename holds
 * and the environment is in design mode, and executing it starts in-place renaming on the node.
 */
using System.Composition;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
  [Shared]
  [ExportContextMenuEntry(typeof(Resources), "_Rename", null, OrderSet = 2, CategorySet = "3Standard", IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/63-Rename_6779.png")]
  class RenameMenuItem : SingleNodeMenuItem
  {
    [ImportingConstructor]
    public RenameMenuItem(IDevEnvModeProvider modeProvider)
      : base(modeProvider)
    {
    }
    protected override bool GetIsVisible(IBaseNode node)
    {
      // The && makes the type check in the base run first, so the cast is reached only for nodes
      // already confirmed as ExplorerBaseNode subtypes.
      return base.GetIsVisible(node) && ((ExplorerBaseNode)node).ShowRename;
    }

    protected override void ExecuteDefault(IBaseNode node)
    {
      ((ExplorerBaseNode)node).StartRename();
    }

    protected override bool GetIsEnabled(IBaseNode node)
    {
      return ((ExplorerBaseNode)node).CanRename && ModeProvider.Mode == DevEnvMode.Design;
    }

    protected override System.Type GetNodeType()
    {
      // This type drives the visibility filter in SingleNodeMenuItem.
      return typeof(ExplorerBaseNode);
    }
  }
}
