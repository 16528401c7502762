/*
 * Context menu entry "_New Script" that appears only for script categories that accept new
 * children. IsVisible first defers to the base rule, then checks whether a ScriptCategoryNode is
 * selected directly or, failing that, finds the script category above the single selected node,
 * and hides the entry when that category's ChildrenFixed is true.
 */
using System;
using System.Composition;
using System.Linq;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;

namespace ScriptContextMenu
{
    #region ScriptNewMenuItem
    [Shared]
    [ExportContextMenuEntry(
        HeaderSet = "_New Script",
        OrderSet = 1,
        CategorySet = "1New")]
    internal class ScriptNewMenuItem : CategoryNodeNewMenuItem
    {
        [ImportingConstructor] public ScriptNewMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            if (!base.IsVisible(selectedNodes))
                return false;

            // When several script categories are selected, only the first one's ChildrenFixed
            // decides.
            ScriptCategoryNode categoryNode = selectedNodes.OfType<ScriptCategoryNode>().FirstOrDefault();
            if (categoryNode != null)
                return categoryNode.ChildrenFixed == false;

            // Single throws unless exactly one node is selected, so this path expects a one-node
            // selection.
            IBaseNode selectNode = selectedNodes.Single();
            if (!(GetCategoryNode(selectNode) is ScriptCategoryNode))
                return false;

            // The ancestor search uses GetCategoryTypeNode, so any node type derived from
            // ScriptCategoryNode matches.
            ScriptCategoryNode categoryNodeObj = FindAncestor(selectNode, GetCategoryTypeNode())
                as ScriptCategoryNode;
            if (categoryNodeObj == null)
                return false;
            return categoryNodeObj.ChildrenFixed == false;
        }

        protected override Type GetCategoryTypeNode()
        {
            return typeof(ScriptCategoryNode);
        }
    }
    #endregion
}
