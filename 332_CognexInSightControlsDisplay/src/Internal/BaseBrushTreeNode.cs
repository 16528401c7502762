/*
 * Base for tree nodes that each select a display brush: invoking a node clears every other brush
 * node in its tree, then lets the subclass apply its own brush.
 */
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
    abstract class BaseBrushTreeNode : RadTreeNode
    {
        private void ClearNodes( RadTreeNodeCollection nodes )
        {
            foreach( RadTreeNode node in nodes )
            {
                var guiNodes = node as BaseBrushTreeNode;
                if( guiNodes != null && guiNodes != this )
                {
                    guiNodes.Clear();
                }
                // Recursion also descends into this node's children, so only this exact instance
                // is skipped.
                ClearNodes( node.Nodes );
            }
        }

        public void Invoke()
        {
            var treeView = TreeView;

            if( treeView != null )
            {
                ClearNodes( treeView.Nodes );
            }

            InternalInvoke();
        }

        protected abstract void InternalInvoke();
        protected abstract void Clear();
        public abstract void Dispose();
    }
}
