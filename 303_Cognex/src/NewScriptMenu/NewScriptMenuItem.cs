/*
 * Offers a new-script entry in the explorer context menu and decides when it appears. After the
 * base check passes, it accepts a selection containing a script category node, or a single node
 * whose category is scripts and which has a script-category ancestor; either way that category's
 * children must not be fixed.
 */
namespace NewScriptMenu
{
  using System.Composition;
  using System.Linq;
  using Cognex.Designer.IDE;
  using Cognex.Designer.IDE.Explorer;
  using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
  using Cognex.Designer.Scripting.IDE.Properties;

  [ExportContextMenuEntry(typeof(Resources), nameof(Resources._NewScript), null, OrderSet = 1, CategorySet = "1New")]
  [Shared]
  internal class NewScriptMenuItem : Cognex.Designer.IDE.Explorer.Nodes.Internal.CategoryNodeNewMenuItem
  {
    public override bool IsVisible(IBaseNode[] treeNodeCollection)
    {
      if (!base.IsVisible(treeNodeCollection))
        return false;

      var scriptCategoryNode = treeNodeCollection.OfType<ScriptCategoryNode>().FirstOrDefault();

      if (scriptCategoryNode != null)
        return !scriptCategoryNode.ChildrenFixed;

      // Single throws unless exactly one node is selected.
      var node = treeNodeCollection.Single();

      if (!(GetCategoryNode(node) is ScriptCategoryNode))
        return false;

      var parent = FindAncestor(node, GetCategoryTypeNode()) as ScriptCategoryNode;

      return parent != null && !parent.ChildrenFixed;
    }

    protected override System.Type GetCategoryTypeNode() => typeof(ScriptCategoryNode);
  }
}
