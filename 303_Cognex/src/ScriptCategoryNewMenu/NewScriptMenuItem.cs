/*
 * Decides when the new-script entry shows on explorer nodes. The base visibility check must pass
 * first. After that, the nearest script category node must not have ChildrenFixed set.
 * GetCategoryTypeNode tells the inherited ancestor search which node type to look for.
 */
using System;
using System.Composition;
using System.Linq;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Properties;

namespace ScriptCategoryNewMenu
{
    [ExportContextMenuEntry(typeof (Resources), "_NewScript",
        CategorySet = "1New",
        OrderSet = 1d)]
    [Shared]
    internal class NewScriptMenuItem : CategoryNodeNewMenuItem //-V3072
    {
        [ImportingConstructor] public NewScriptMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        public override bool IsVisible(params IBaseNode[] subjects)
        {
            var isVisibleBase = base.IsVisible(subjects);
            if (!isVisibleBase)
                return false;

            // A script category node among the subjects decides the result directly, without the
            // ancestor search.
            var firstScriptCategoryNode = subjects.OfType<ScriptCategoryNode>().FirstOrDefault();
            if (firstScriptCategoryNode != null)
                return !firstScriptCategoryNode.ChildrenFixed;

            // Single requires exactly one subject here and throws if there are several.
            var baseNode = subjects.Single();
            var categoryNode = GetCategoryNode(baseNode);
            if (!(categoryNode is ScriptCategoryNode))
                return false;

            // A found ancestor that is not a ScriptCategoryNode becomes null through the cast,
            // which hides the entry.
            var scriptCategoryNode = FindAncestor(baseNode, GetCategoryTypeNode()) as ScriptCategoryNode;
            if (scriptCategoryNode == null)
                return false;

            return !scriptCategoryNode.ChildrenFixed;
        }

        protected override Type GetCategoryTypeNode()
        {
            return typeof (ScriptCategoryNode);
        }
    }
}
