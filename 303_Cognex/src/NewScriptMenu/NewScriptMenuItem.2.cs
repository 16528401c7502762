/*
 * Context menu entry for creating a new script in the explorer. It passes the base visibility
 * check first. It then takes a ScriptCategoryNode from the selection, or else climbs from the
 * single selected node to its ScriptCategoryNode ancestor. The entry is hidden when that
 * category's children are fixed.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Properties;
using System;
using Cognex.Designer.IDE.Explorer;

namespace NewScriptMenu
{
    [Shared]
    [ExportContextMenuEntry( typeof( Resources ), "_NewScript", CategorySet = "1New", OrderSet = 1.0 )]
    class NewScriptMenuItem : CategoryNodeNewMenuItem
    {
        [ImportingConstructor] public NewScriptMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        public override bool IsVisible( IBaseNode[] nodes )
        {
            if( !base.IsVisible(nodes) ) {
                return false;
            }

            // A selected ScriptCategoryNode decides the answer directly. When several are
            // selected, the first one wins.
            var linqScriptNodes = nodes.OfType<ScriptCategoryNode>( );
            ScriptCategoryNode scriptCategoryNode = linqScriptNodes.FirstOrDefault( );

            if( scriptCategoryNode != null ) {
                return !scriptCategoryNode.ChildrenFixed;
            }

            // Single() requires exactly one node in the array and throws InvalidOperationException
            // for any other count.
            var baseNode = nodes.Single( );

            // Only a node whose category is a script category goes on to the ancestor lookup. The
            // ancestor's ChildrenFixed flag then decides.
            if( this.GetCategoryNode( baseNode ) is ScriptCategoryNode ) {
                ScriptCategoryNode other = FindAncestor( baseNode, this.GetCategoryTypeNode( ) ) as ScriptCategoryNode;
                if (other != null) {
                    return !other.ChildrenFixed;
                }
            }

            return false;
        }

        /// <summary>
        /// Supplies the node type that FindAncestor searches for above.
        /// </summary>
        protected override Type GetCategoryTypeNode()
        {
            return typeof(ScriptCategoryNode);
        }
    }
}
