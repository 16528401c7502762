/*
 * Offers a "new script" entry in the explorer context menu for script categories. The entry must
 * first pass the base visibility checks. It then finds the script category either in the selection
 * or as an ancestor of the single selected node. It hides the entry when that category's children
 * are fixed. GetCategoryTypeNode tells the base and the ancestor search which node type counts as
 * the category.
 */
namespace NewScriptMenu
{
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.Scripting.IDE.Properties;
    using Cognex.Designer.IDE;
    using System.Linq;
    using System.Composition;
    using System;

    [ExportContextMenuEntry(typeof(Resources), "_NewScript", null, OrderSet = 1, CategorySet = "1New")]
    [Shared]
    internal class NewUserScriptMenuItem : CategoryNodeNewMenuItem
    {
        [ImportingConstructor]
        public NewUserScriptMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            if (base.IsVisible(selectedNodes))
            {
                // When a script category is itself selected, it alone decides visibility; the
                // other selected nodes are not checked.
                var selectedCategoryNode = selectedNodes.OfType<ScriptCategoryNode>().FirstOrDefault();
                if (selectedCategoryNode != null)
                {
                    return selectedCategoryNode.ChildrenFixed == false;
                }

                // Single throws unless exactly one node is selected.
                var node = selectedNodes.Single();
                if (this.GetCategoryNode(node) is ScriptCategoryNode)
                {
                    // The as-cast yields null when no ancestor of the category type exists, and
                    // the entry is then hidden.
                    var category = CategoryNodeNewMenuItem.FindAncestor(node, this.GetCategoryTypeNode()) as ScriptCategoryNode;
                    if (category != null)
                    {
                        return category.ChildrenFixed == false;
                    }
                }
            }
            return false;
        }

        protected override Type GetCategoryTypeNode()
        {
            return typeof(ScriptCategoryNode);
        }
    }
}
