/*
 * Represents an input image tool as a top-anchored tree node that has output terminals but no
 * input terminals, no context menu of its own and no dragging. A double-click calls the tool's
 * selection notification callback when one is assigned. Once loaded, the node subscribes to the
 * context-menu event of each child node and disables the remove and modify items there, so those
 * terminals can be shown but not removed or modified.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Core;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.Controls.Resources;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    public class CogInputImageToolNode : CogToolNode
    {
        public CogInputImageToolNode(CogTreeView treeView, ICogTool tool) : base (treeView, tool, CogTreeView.CogNodeAnchorConstants.Top)
        {
            // The check makes the cast below non-null, so the rest of the class relies on _tool
            // holding a CogInputImageTool.
            if (!(tool is CogInputImageTool))
            {
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkInputImageToolNodeToolType"));
            }

            _tool = tool as CogInputImageTool;
        }
            

        protected override ContextMenu GetContextMenu()
        {
            return null;
        }

        #region Protected methods

        protected override bool AreInputTerminalsSupported()
        {
            return false;
        }
        
        protected override bool AreOutputTerminalsSupported()
        {
            return true;
        }
        #endregion

        #region Protected methods

        protected internal override void OnDoubleClick(EventArgs e)
        {
            // SelectionNotification is a delegate that may be unassigned, so it is invoked only
            // when set.
            if (_tool != null && _tool.SelectionNotification != null)
            {
                _tool.SelectionNotification();
            }
        }
        protected internal override void OnItemDrag(ItemDragEventArgs e)
        {
            // don't do anything -- this prevents the user from dragging this node
        }
        #endregion

        protected internal override void OnLoaded()
        {
            base.OnLoaded();
            // Only the child nodes present at load time get the handler; children added later keep
            // their full menus.
            foreach (CogTreeNode node in Nodes)
            {
                node.ShowContextMenu += new CogTreeNode.ShowContextMenuEventHandler(node_ShowContextMenu);
            }
        }

        // Event handler for the top output node enabling/disabling objects in its context menu
        private void node_ShowContextMenu(object sender, CogTreeNode.ShowContextMenuEventArgs e)
        {
            foreach(MenuItem item in e.ContextMenu.MenuItems)
            {
                // Items are matched by exact runtime type name, so a subclass of these menu items
                // would not match, and every other item keeps its enabled state.
                if(item.GetType().FullName == "Cognex.VisionPro.Implementation.Internal.CogToolTerminalManagerNode+CogTerminalNode+CogRemoveMenuItem" ||
                    item.GetType().FullName == "Cognex.VisionPro.Implementation.Internal.CogToolTerminalManagerNode+CogTerminalNode+CogModifyMenuItem")
                {
                    item.Enabled = false;
                }
            }
        }

        private CogInputImageTool _tool;
    }
}
