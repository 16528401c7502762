/*
 * Decides when the context menu entry for creating a new script appears in the explorer. The entry
 * shows only for a script category node whose children are not fixed, or for a node beneath such a
 * category. IsVisible finds that category through the type that GetCategoryTypeNode returns.
 */
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Properties;
using System;
using System.Composition;
using System.Linq;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;

namespace ScriptExplorerMenus
{
	/// <summary>スクリプトを新規作成する <see cref="CategoryNodeNewMenuItem"/> 派生のコンテキストメニュー項目.</summary>
	[Cognex.Designer.IDE.ExportContextMenuEntry(typeof(Resources), nameof(Resources._NewScript), null, OrderSet = 1d, CategorySet = "1New")]
    [System.Composition.SharedAttribute]
    internal class ScriptNewMenuItem : CategoryNodeNewMenuItem
    {
		/// <summary>コンストラクター</summary>
		/// <param name="editModeProvider">EditMode</param>
		[ImportingConstructor]
        public ScriptNewMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider editModeProvider)
            : base(editModeProvider)
        {
        }

        ///<summary>コンテキストメニューの表示可否を判定する</summary>
        /// <param name="nodes">ノード</param>
        /// <returns>メニューがvisibleならtrue</returns>
        public override bool IsVisible(Cognex.Designer.IDE.Explorer.IBaseNode[] nodes)
        {
            if (!base.IsVisible(nodes))
                return false;
            // If several nodes are passed, the first script category node among them decides the
            // result alone, and the rest are not checked.
            var scriptCategoryNode = nodes.OfType<ScriptCategoryNode>().FirstOrDefault();
            if (scriptCategoryNode != null)
                return !scriptCategoryNode.ChildrenFixed;
            // Single throws unless the array holds exactly one node.
            var node = nodes.Single();
            if (!(base.GetCategoryNode(node) is ScriptCategoryNode))
                return false;
            // A null result, meaning no script category ancestor, hides the entry.
            var nodeInstant = CategoryNodeNewMenuItem.FindAncestor(node, GetCategoryTypeNode()) as ScriptCategoryNode;
            return nodeInstant != null && !nodeInstant.ChildrenFixed;
        }

        /// <summary>カテゴリノードの型を返却する</summary>
        protected override Type GetCategoryTypeNode()
        {
            // IsVisible uses this as the ancestor type to search for.
            return typeof(ScriptCategoryNode);
        }
    }
}
