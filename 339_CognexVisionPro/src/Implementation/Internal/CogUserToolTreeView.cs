/*
 * A tree of a tool collection that marks each top-level tool node enabled or disabled from a
 * DisabledTools collection and hands each node a shared sync object. Hooks on node insertion and
 * removal attach or detach a context-menu handler and apply the current enabled state and sync
 * object. The DisabledTools setter re-subscribes to the collection's clear, insert, remove and
 * replace events, so each change updates the matching nodes. The context menu's checkable enabled
 * item edits DisabledTools, and the change reaches the nodes back through those events.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;

#endregion

namespace Cognex.VisionPro.Implementation.Internal
{
    [Obsolete("This class is obsolete.  Please use " + "CogUserToolTreeViewV2" + " instead.")]
    class CogUserToolTreeView : CogToolCollectionEdit
    {
        #region Constructors
        public CogUserToolTreeView(): base()
        {
            toolTree_.Nodes.InsertedItem += new CogTreeNodeCollectionInsertEventHandler(Nodes_InsertedItem);
            toolTree_.Nodes.RemovedItem += new CogTreeNodeCollectionRemoveEventHandler(Nodes_RemovedItem);
        }
        #endregion

        #region Protected Methods
        #region OnToolSyncObjectChanging
        /// <summary>
        /// An empty hook that runs before ToolSyncObject is stored; subclasses may override it.
        /// </summary>
        protected virtual void OnToolSyncObjectChanging()
        {
        }
        #endregion

        #region OnToolSyncObjectChanged
        /// <summary>
        /// Only the top-level Nodes collection is walked, not child nodes.
        /// </summary>
        protected virtual void OnToolSyncObjectChanged()
        {
            foreach (CogTreeNode node in this.toolTree_.Nodes)
            {
                if (node is CogToolNode)
                {
                    CogToolNode toolNode = (CogToolNode)node;
                    toolNode.ToolSyncObject = this.ToolSyncObject;
                }
            }
        }
        #endregion

        #region OnSubjectChanged
        /// <summary>
        /// Terminals are refreshed after the base call so they reflect the node set for the new
        /// subject.
        /// </summary>
        protected override void OnSubjectChanged(EventArgs e)
        {
            base.OnSubjectChanged(e);
            CogToolTreeView.RefreshAnonymousDataBindingTerminals(toolTree_.Nodes);
        }
        #endregion
        #endregion

        #region Private Methods
        /// <summary>
        /// A tool is enabled unless disabledTools_ contains it; a null list means every tool is
        /// enabled.
        /// </summary>
        void Nodes_InsertedItem(object sender, CogTreeNodeCollectionInsertEventArgs e)
        {
            if (e.Node is CogToolNode)
            {
                CogToolNode toolNode = (CogToolNode)e.Node;
                toolNode.ShowContextMenu += new CogTreeNode.ShowContextMenuEventHandler(node_ShowContextMenu);
                toolNode.ToolEnabled = disabledTools_ == null || !disabledTools_.Contains(toolNode.Tool);
                toolNode.ToolSyncObject = this.ToolSyncObject;
            }
        }

        void Nodes_RemovedItem(object sender, CogTreeNodeCollectionRemoveEventArgs e)
        {
            if (e.Node is CogToolNode)
            {
                CogToolNode toolNode = (CogToolNode)e.Node;
                // Removing a new delegate instance works because delegates compare equal when
                // target and method match.
                toolNode.ShowContextMenu -= new CogTreeNode.ShowContextMenuEventHandler(node_ShowContextMenu);
                toolNode.ToolSyncObject = null;
            }
        }

        private void node_ShowContextMenu(object sender, CogTreeNode.ShowContextMenuEventArgs e)
        {
            // Without a subject or a disabled list, the menu gets no enabled item.
            if (Subject == null || DisabledTools == null)
                return;

            ContextMenu contextMenu = e.ContextMenu;

            // Add the Enabled Tools menu item
            CogToolNode node = (CogToolNode)sender;
            CogToolNodeMenuItem miEnabled = new CogToolNodeMenuItem(node, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "Rknode_ShowContextMenu"), new EventHandler(ToolEnabled_Click));
            miEnabled.Checked = !DisabledTools.Contains(node.Tool);
            // MergeOrder 1100 for the item and 1110 for the separator place the separator right
            // after the item among the node's other entries.
            miEnabled.MergeOrder = 1100;
            MenuItem miSep = new MenuItem("-");
            miSep.MergeOrder = 1110;

            CogToolNode.MergeMenuItem(miEnabled, contextMenu);
            CogToolNode.MergeMenuItem(miSep, contextMenu);
        }

        /// <summary>
        /// The click only flips the check and edits DisabledTools; the collection events then
        /// update the nodes. The Contains checks keep a tool from being added twice.
        /// </summary>
        private void ToolEnabled_Click(object sender, EventArgs e)
        {
            CogToolNodeMenuItem miEnabled = (CogToolNodeMenuItem)sender;
            bool toolEnabled = !miEnabled.Checked;
            miEnabled.Checked = toolEnabled;
            if (toolEnabled)
            {
                if (DisabledTools.Contains(miEnabled.Node.Tool))
                    DisabledTools.Remove(miEnabled.Node.Tool);
            }
            else
            {
                if (!DisabledTools.Contains(miEnabled.Node.Tool))
                    DisabledTools.Add(miEnabled.Node.Tool);
            }
        }
        /// <summary>
        /// Carries its node so the click handler knows which tool to toggle.
        /// </summary>
        private class CogToolNodeMenuItem : MenuItem
        {

            public readonly CogToolNode Node;
            public CogToolNodeMenuItem(CogToolNode node, string text, EventHandler onClick): base(text, onClick)
            {
                Node = node;
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The changed hook pushes the new value to every top-level tool node.
        /// </summary>
        public CogSyncObject ToolSyncObject
        {
            get
            {
                return _toolSyncObject;
            }
            set
            {
                OnToolSyncObjectChanging();
                _toolSyncObject = value;
                OnToolSyncObjectChanged();
            }
        }

        public CogToolCollection DisabledTools
        {
            get
            {
                return disabledTools_;
            }
            // Setting the same reference does nothing. Handlers on the old collection are removed
            // before the new one is subscribed, so only the current collection drives the tree;
            // every node is then recomputed.
            set
            {
                if (value != disabledTools_)
                {
                    if (disabledTools_ != null)
                    {
                        disabledTools_.Cleared -= new System.EventHandler(disabledTools_Cleared);
                        disabledTools_.InsertedItem -= new Cognex.VisionPro.CogCollectionInsertEventHandler(disabledTools_InsertedItem);
                        disabledTools_.RemovedItem -= new Cognex.VisionPro.CogCollectionRemoveEventHandler(disabledTools_RemovedItem);
                        disabledTools_.ReplacedItem -= new Cognex.VisionPro.CogCollectionReplaceEventHandler(disabledTools_ReplacedItem);
                    }
                    disabledTools_ = value;
                    if (disabledTools_ != null)
                    {
                        disabledTools_.Cleared += new System.EventHandler(disabledTools_Cleared);
                        disabledTools_.InsertedItem += new Cognex.VisionPro.CogCollectionInsertEventHandler(disabledTools_InsertedItem);
                        disabledTools_.RemovedItem += new Cognex.VisionPro.CogCollectionRemoveEventHandler(disabledTools_RemovedItem);
                        disabledTools_.ReplacedItem += new Cognex.VisionPro.CogCollectionReplaceEventHandler(disabledTools_ReplacedItem);
                    }
                    foreach (CogTreeNode node in this.toolTree_.Nodes)
                    {
                        if (node is CogToolNode)
                        {
                            CogToolNode toolNode = (CogToolNode)node;
                            toolNode.ToolEnabled = disabledTools_ == null || !disabledTools_.Contains(toolNode.Tool);
                        }
                    }
                }
            }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// After a clear, no tool is disabled, so every node is enabled.
        /// </summary>
        void disabledTools_Cleared(object sender, EventArgs e)
        {
            foreach (CogTreeNode node in this.toolTree_.Nodes)
            {
                if (node is CogToolNode)
                    ((CogToolNode)node).ToolEnabled = true;
            }
        }

        void disabledTools_InsertedItem(object sender, CogCollectionInsertEventArgs e)
        {
            SetToolEnabled((Cognex.VisionPro.ICogTool)e.Value, false);
        }

        /// <summary>
        /// A tool is re-enabled only if no other copy remains. For example, if a tool is listed
        /// twice and one copy is removed, it stays disabled.
        /// </summary>
        void disabledTools_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
        {
            if (!DisabledTools.Contains((Cognex.VisionPro.ICogTool)e.Value))
                SetToolEnabled((Cognex.VisionPro.ICogTool)e.Value, true);
        }

        /// <summary>
        /// The old value is re-enabled unless another copy remains; the new value is always
        /// disabled.
        /// </summary>
        void disabledTools_ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
        {
            if (!DisabledTools.Contains((Cognex.VisionPro.ICogTool)e.OldValue))
                SetToolEnabled((Cognex.VisionPro.ICogTool)e.OldValue, true);
            SetToolEnabled((Cognex.VisionPro.ICogTool)e.NewValue, false);
        }

        /// <summary>
        /// Inserts before the first item with a larger MergeOrder, so equal orders go after. For
        /// example, with existing orders 1000 and 1200, 1100 goes to index 1.
        /// </summary>
        private static void MergeMenuItem(MenuItem srcMenuItem, Menu destMenu)
        {
            for (int i = 0; i < destMenu.MenuItems.Count; ++i)
            {
                MenuItem targetItem = destMenu.MenuItems[i];
                if (srcMenuItem.MergeOrder < targetItem.MergeOrder)
                {
                    destMenu.MenuItems.Add(i, srcMenuItem);
                    return;
                }
            }

            destMenu.MenuItems.Add(srcMenuItem);
        }

        /// <summary>
        /// Tools are matched by reference, and every matching node is set.
        /// </summary>
        private void SetToolEnabled(Cognex.VisionPro.ICogTool tool, bool enabled)
        {
            foreach (CogTreeNode node in this.toolTree_.Nodes)
            {
                if (node is CogToolNode)
                {
                    CogToolNode toolNode = (CogToolNode)node;
                    if (toolNode.Tool == tool)
                        toolNode.ToolEnabled = enabled;
                }
            }
        }

        CogSyncObject _toolSyncObject = null;
        CogToolCollection disabledTools_ = null;
        #endregion
    }
}
