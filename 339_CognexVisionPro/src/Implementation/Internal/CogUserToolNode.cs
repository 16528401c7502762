/*
 * A tree node for a CogUserTool that shows each of the tool's sub-tools as a child tool node and
 * keeps the two lists in step in both directions. OnLoaded builds a node for each sub-tool, then
 * attaches two sets of listeners. The Nodes_Sync handlers write node changes into SubTools, and
 * the SubTools handlers rebuild nodes when the tool list changes. Each direction wraps its edits
 * in a disposable guard that unhooks the opposite listeners, so a change is not echoed back. The
 * child list can also hold non-tool nodes such as terminals, so two mapping functions translate
 * positions while skipping those nodes.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation.Internal
{
    public class CogUserToolNode : CogToolNode
    {
        /// <summary>
        /// The base constructor runs first. The check then rejects any tool that is not a
        /// CogUserTool, including a null tool, because the 'as' cast yields null for both.
        /// </summary>
        public CogUserToolNode(CogTreeView treeView, Cognex.VisionPro.ICogTool userTool)
            : base(treeView, userTool)
        {
            if (null == userTool as CogUserTool)
            {
                throw new ArgumentException(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys.RkCogUserToolNodeConstructor), "userTool"); //GUInoloc
            }
        }

        protected internal override void OnLoaded()
        {
            // These tracking handlers stay attached for the whole loaded lifetime; only the
            // separate sync handlers are switched on and off by the guards.
            Nodes.Clearing += new EventHandler(Nodes_Clearing);
            Nodes.InsertedItem += new CogTreeNodeCollectionInsertEventHandler(Nodes_InsertedItem);
            Nodes.RemovedItem += new CogTreeNodeCollectionRemoveEventHandler(Nodes_RemovedItem);

            if (null != SubTools)
            {
                // Node sync listeners are not attached yet, so these inserts do not write back
                // into SubTools. The tracking handler does run, though, and starts tracking each
                // node and gives it the shared ToolSyncObject.
                foreach (Cognex.VisionPro.ICogTool tool in SubTools)
                {
                    CogToolNode node = CogToolTreeView.CreateToolNode(this.TreeView_, tool);
                    node.ShowContextMenu += new CogTreeNode.ShowContextMenuEventHandler(node_ShowContextMenu);
                    // IndexOf returns a tool's first position, so a tool listed twice maps both of
                    // its nodes from that one position.
                    Nodes.Insert(MapToolIndexToNodeIndex(SubTools.IndexOf(tool)), node);
                }

                ExpandAll();

                // Tool listeners are attached only when a sub-tool list exists, while node
                // listeners below are always attached; OnUnloaded mirrors this pairing.
                StartMonitoringToolCollection();
            }
            StartMonitoringNodeCollection();

            base.OnLoaded();
        }

        protected internal override void OnUnloaded()
        {
            // Removing with a freshly created delegate works because delegates compare equal when
            // their target and method match.
            Nodes.Clearing -= new EventHandler(Nodes_Clearing);
            Nodes.InsertedItem -= new CogTreeNodeCollectionInsertEventHandler(Nodes_InsertedItem);
            Nodes.RemovedItem -= new CogTreeNodeCollectionRemoveEventHandler(Nodes_RemovedItem);

            if (null != SubTools)
            {
                StopMonitoringToolCollection();
            }
            StopMonitoringNodeCollection();

            base.OnUnloaded();
        }

        protected override Type[] SupportedSubNodeTypes()
        {
            return new Type[] { typeof(CogToolTerminalManagerNode.CogTerminalNode), typeof(CogToolNode) };
        }

        #region OnShowSubToolContextMenu
        /// <summary>
        /// Hook for derived classes to add items to a sub-tool node's menu; it is reached through
        /// node_ShowContextMenu for each tool node subscribed in this class.
        /// </summary>
        protected virtual void OnShowSubToolContextMenu(CogToolNode subToolNode, ContextMenu contextMenu)
        {
            // do nothing
        }
        #endregion

        #region CogDisposeMethod
        /// <summary>
        /// Base for scope guards used with 'using'. The flag makes OnDispose run at most once,
        /// whether it is reached through Dispose or the finalizer. OnDispose runs before the flag
        /// is set, so if it throws, a later call retries it.
        /// </summary>
        private abstract class CogDisposeMethod : IDisposable
        {
            private bool isDisposed_;

            public void Dispose()
            {
                if (!isDisposed_)
                {
                    OnDispose();
                    isDisposed_ = true;
                }
            }

            protected abstract void OnDispose();

            protected CogDisposeMethod()
            { }

            ~CogDisposeMethod()
            {
                if (!isDisposed_)
                {
                    Dispose();
                }
            }
        }
        #endregion

        #region CogTemporarilyIgnoreNodeCollectionEvents
        /// <summary>
        /// Unhooks the node sync listeners on construction and rehooks them on Dispose, so node
        /// edits made inside the using block do not flow back into SubTools.
        /// </summary>
        private class CogTemporarilyIgnoreNodeCollectionEvents : CogDisposeMethod
        {
            public CogTemporarilyIgnoreNodeCollectionEvents(CogUserToolNode node)
            {
                if (null == node)
                {  
                    throw new ArgumentNullException("node");
                }
                node_ = node;
                node_.StopMonitoringNodeCollection();
            }

            protected override void OnDispose()
            {
                node_.StartMonitoringNodeCollection();
            }

            // Member variables
            private readonly CogUserToolNode node_;

        }
        #endregion

        #region CogTemporarilyIgnoreToolCollectionEvents
        /// <summary>
        /// Unhooks the tool collection listeners on construction and rehooks them on Dispose, so
        /// SubTools edits made inside the using block do not rebuild nodes.
        /// </summary>
        private class CogTemporarilyIgnoreToolCollectionEvents : CogDisposeMethod
        {
            public CogTemporarilyIgnoreToolCollectionEvents(CogUserToolNode node)
            {
                if (null == node)
                {
                    throw new ArgumentNullException("node");
                }
                node_ = node;
                node_.StopMonitoringToolCollection();
            }

            protected override void OnDispose()
            {
                node_.StartMonitoringToolCollection();
            }

            // Member variables
            private readonly CogUserToolNode node_;
        }
        #endregion

        #region Node Collection Event Handlers
        private void Nodes_Clearing(object sender, EventArgs e)
        {
            // Runs before the clear, so the sender still holds every child; only tool nodes are
            // untracked.
            foreach (CogTreeNode node in (CogTreeNodeCollection)sender)
            {
                if (node is CogToolNode)
                {
                    this.StopTracking(node as CogToolNode, false);
                }
            }
        }

        private void Nodes_InsertedItem(object sender, CogTreeNodeCollectionInsertEventArgs e)
        {
            if (e.Node is CogToolNode)
            {
                // Derived tool node types also pass the 'is' test and are tracked here.
                StartTracking(e.Node as CogToolNode);

                // note that e.Node may be an instance of a class that inherits from
                // CogToolNode so we must use the "as CogToolNode" cast.

                (e.Node as CogToolNode).ToolSyncObject = ToolSyncObject;
            }
        }

        private void Nodes_RemovedItem(object sender, CogTreeNodeCollectionRemoveEventArgs e)
        {
            if (e.Node is CogToolNode)
            {
                StopTracking(e.Node as CogToolNode, false);
            }
        }

        private void Nodes_SyncCleared(object sender, EventArgs e)
        {
            // We don't want to clear out the tool if the node is getting unloaded
            // (because of serialization).
            if (((CogTreeNodeCollection)sender).Unloading || null == SubTools)
            {
                return;
            }

            // The guard keeps SubTools_Clearing from trying to remove nodes that the node clear
            // has already removed.
            using (CogTemporarilyIgnoreToolCollectionEvents disable = new CogTemporarilyIgnoreToolCollectionEvents(this))
            {
                SubTools.Clear();
            }
        }

        private void Nodes_SyncInsertedItem(object sender, CogTreeNodeCollectionInsertEventArgs e)
        {
            // Toggle our event-listening state so that we won't pick up the
            // changes we're about to make.

            CogToolNode cogToolNode = e.Node as CogToolNode;
            if (null == cogToolNode || null == SubTools)
            {
                return;   // only sync CogToolNodes
            }

            using (CogTemporarilyIgnoreToolCollectionEvents disable = new CogTemporarilyIgnoreToolCollectionEvents(this))
            {
                // InsertedItem fires after the insert, so the node is already in place and its
                // position maps to a tool position. For example, with Nodes [Terminal, A, New],
                // node index 2 maps to tool index 1, so the tool goes between A and anything after
                // it.
                SubTools.Insert(MapNodeIndexToToolIndex(Nodes.IndexOf(cogToolNode)), cogToolNode.Tool);
            }
        }

        /// <summary>
        /// RemovingItem fires before the removal, so the node is still present and its index can
        /// still be mapped; the event is never cancelled here.
        /// </summary>
        private void Nodes_SyncRemovingItem(object sender, CogTreeNodeCollectionRemoveEventArgs e)
        {
            // Toggle our event-listening state so that we won't pick up the
            // changes we're about to make.

            CogToolNode cogToolNode = e.Node as CogToolNode;
            if (null == cogToolNode || null == SubTools)
            {
                return;   // only sync CogToolNodes
            }

            // We don't want to remove any tools if the node is getting unloaded
            // (because of serialization).
            if (((CogTreeNodeCollection)sender).Unloading)
            {
                return;
            }

            using (CogTemporarilyIgnoreToolCollectionEvents disable = new CogTemporarilyIgnoreToolCollectionEvents(this))
            {
                // Removes by mapped position rather than by value, so the tool removed is the one
                // aligned with this node.
                SubTools.RemoveAt(MapNodeIndexToToolIndex(Nodes.IndexOf(cogToolNode)));
            }
        }
        #endregion

        #region Node Event Handlers
        private void node_ShowContextMenu(object sender, CogTreeNode.ShowContextMenuEventArgs e)
        {
            // Let the derived class add more context menu items.

            CogToolNode cogToolNode = (CogToolNode)sender;
            ContextMenu contextMenu = e.ContextMenu;

            // The sender is cast directly, which assumes only tool nodes subscribe this handler,
            // as every subscription in this class does.
            OnShowSubToolContextMenu(cogToolNode, contextMenu);
        }
        #endregion

        #region Tool Collection Event Handlers
        private void SubTools_Clearing(object sender, EventArgs e)
        {
            // The node guard keeps these removals out of SubTools, but the tracking handler
            // Nodes_RemovedItem still runs and untracks each node.
            using (CogTemporarilyIgnoreNodeCollectionEvents disable = new CogTemporarilyIgnoreNodeCollectionEvents(this))
            {
                // make a list of of all the tool nodes (not including exception nodes)
                ArrayList copy = new ArrayList(Nodes);	            

                foreach (object child in copy)
                {
                    CogToolNode cogToolNode = child as CogToolNode;
                    if (cogToolNode != null)
                    {
                        this.Nodes.Remove(cogToolNode);

                        // Remove the node event handler.
                        cogToolNode.ShowContextMenu -= new CogTreeNode.ShowContextMenuEventHandler(node_ShowContextMenu);
                    }
                }
            }
        }

        /// <summary>
        /// Fires before the tool leaves SubTools, so e.Index is still its position there, and
        /// mapping it finds the matching node.
        /// </summary>
        private void SubTools_RemovingItem(object sender, Cognex.VisionPro.CogCollectionRemoveEventArgs e)
        {
            using (CogTemporarilyIgnoreNodeCollectionEvents disable = new CogTemporarilyIgnoreNodeCollectionEvents(this))
            {
                Cognex.VisionPro.ICogTool removedTool = (Cognex.VisionPro.ICogTool)e.Value;

                // look for the node the maps to the tool that was removed
                CogToolNode expectedNode = (CogToolNode)Nodes[MapToolIndexToNodeIndex(e.Index)];

                Nodes.RemoveAt(MapToolIndexToNodeIndex(e.Index));

                // Untrack it
                expectedNode.ShowContextMenu -= new CogTreeNode.ShowContextMenuEventHandler(node_ShowContextMenu);
            }
        }

        /// <summary>
        /// Fires after the tool is in SubTools. e.Index is mapped to the node that now holds that
        /// tool position. For example, with Nodes [A, Terminal, B], tool index 1 maps to node index
        /// 2 and goes before B, while tool index 2 maps to Nodes.Count and goes at the end.
        /// </summary>
        private void SubTools_InsertedItem(object sender, Cognex.VisionPro.CogCollectionInsertEventArgs e)
        {
            using (CogTemporarilyIgnoreNodeCollectionEvents disable = new CogTemporarilyIgnoreNodeCollectionEvents(this))
            {
                // Update the tree view to match new tools
                Cognex.VisionPro.ICogTool newTool = (Cognex.VisionPro.ICogTool)e.Value;

                CogToolNode node = CogToolTreeView.CreateToolNode(this.TreeView_, newTool);
                Nodes.Insert(MapToolIndexToNodeIndex(e.Index), node);

                // Track the new node
                node.ShowContextMenu += new CogTreeNode.ShowContextMenuEventHandler(node_ShowContextMenu);
                // The tracking handler has already set this during the insert; setting it here as
                // well makes the node share the parent's sync object either way.
                node.ToolSyncObject = this.ToolSyncObject;
            }
        }

        /// <summary>
        /// A replace is done as a remove followed by an insert at the same mapped position, so the
        /// new node takes the old node's place among any terminal nodes.
        /// </summary>
        private void SubTools_ReplacedItem(object sender, Cognex.VisionPro.CogCollectionReplaceEventArgs e)
        {
            using (CogTemporarilyIgnoreNodeCollectionEvents disable = new CogTemporarilyIgnoreNodeCollectionEvents(this))
            {
                // Remove old node
                CogToolNode oldNode = (CogToolNode)Nodes[MapToolIndexToNodeIndex(e.Index)];
                Nodes.RemoveAt(MapToolIndexToNodeIndex(e.Index));

                // Untrack old node
                oldNode.ShowContextMenu -= new CogTreeNode.ShowContextMenuEventHandler(node_ShowContextMenu);

                // Create new node
                Cognex.VisionPro.ICogTool newTool = (Cognex.VisionPro.ICogTool)e.NewValue;
                CogToolNode newNode = CogToolTreeView.CreateToolNode(this.TreeView_, newTool);
                Nodes.Insert(MapToolIndexToNodeIndex(e.Index), newNode);

                // Track it
                newNode.ShowContextMenu += new CogTreeNode.ShowContextMenuEventHandler(node_ShowContextMenu);
                newNode.ToolSyncObject = this.ToolSyncObject;
            }
        }
        #endregion

        #region Tool Collection / Node Collection Monitoring
        /// <summary>
        /// Does nothing without a sub-tool list. Each call adds another subscription, so Start and
        /// Stop must stay paired, as the guards and the load and unload methods keep them.
        /// </summary>
        internal void StartMonitoringToolCollection()
        {
            if (null != SubTools)
            {
                SubTools.Clearing += new EventHandler(SubTools_Clearing);
                SubTools.RemovingItem += new Cognex.VisionPro.CogCollectionRemoveEventHandler(SubTools_RemovingItem);
                SubTools.InsertedItem += new Cognex.VisionPro.CogCollectionInsertEventHandler(SubTools_InsertedItem);
                SubTools.ReplacedItem += new Cognex.VisionPro.CogCollectionReplaceEventHandler(SubTools_ReplacedItem);
            }
        }

        internal void StopMonitoringToolCollection()
        {
            if (null != SubTools)
            {
                SubTools.Clearing -= new EventHandler(SubTools_Clearing);
                SubTools.RemovingItem -= new Cognex.VisionPro.CogCollectionRemoveEventHandler(SubTools_RemovingItem);
                SubTools.InsertedItem -= new Cognex.VisionPro.CogCollectionInsertEventHandler(SubTools_InsertedItem);
                SubTools.ReplacedItem -= new Cognex.VisionPro.CogCollectionReplaceEventHandler(SubTools_ReplacedItem);
            }
        }

        /// <summary>
        /// Insert is heard after the change and removal before it, so each sync handler sees the
        /// node at its real position; a clear is heard once it is complete.
        /// </summary>
        internal void StartMonitoringNodeCollection()
        {
            Nodes.Cleared += new EventHandler(Nodes_SyncCleared);
            Nodes.InsertedItem += new CogTreeNodeCollectionInsertEventHandler(Nodes_SyncInsertedItem);
            Nodes.RemovingItem += new CogTreeNodeCollectionRemoveCancelEventHandler(Nodes_SyncRemovingItem);
        }

        internal void StopMonitoringNodeCollection()
        {
            Nodes.Cleared -= new EventHandler(Nodes_SyncCleared);
            Nodes.InsertedItem -= new CogTreeNodeCollectionInsertEventHandler(Nodes_SyncInsertedItem);
            Nodes.RemovingItem -= new CogTreeNodeCollectionRemoveCancelEventHandler(Nodes_SyncRemovingItem);
        }
        #endregion

        #region Internal Stuff

        private CogUserTool ToolGroup
        {
            get
            {
                return (CogUserTool)Tool;
            }
        }

        /// <summary>
        /// Reads the list afresh on every access and may return null, which every caller checks
        /// for.
        /// </summary>
        private Cognex.VisionPro.CogToolCollection SubTools
        {
            get
            {
                return CogUserTool.GetSubTools(Tool);
            }
        }

        /// <summary>
        /// Get position in the node collection that corresponds to a position
        /// in the tool collection.
        /// </summary>
        private int MapToolIndexToNodeIndex(int toolIndex)
        {
            // Counts only tool nodes and stops at the one whose zero-based rank equals toolIndex.
            // If there are too few tool nodes, it returns Nodes.Count, which makes an insert
            // append. For example, with Nodes [Terminal, A, B], toolIndex 1 stops at i = 2.
            int i;

            //	we could have some exception nodes in the nodes collection,
            //	which need to be skipped over in this mapping
            int numToolNodes = 0;
            for (i = 0; i < Nodes.Count; ++i)
            {
                if (Nodes[i] is CogToolNode)
                {
                    if (toolIndex == numToolNodes)
                    {
                        break;
                    }

                    ++numToolNodes;
                }
            }

            return i;
        }

        private int MapNodeIndexToToolIndex(int nodeIndex)
        {
            if (nodeIndex < 0 || nodeIndex >= Nodes.Count)
                  throw new ArgumentOutOfRangeException("nodeIndex", nodeIndex, 
                           String.Format(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys.RkMapNodeIndexToToolIndexUserTool), Nodes.Count.ToString())); //GUInoloc

            // Counts the tool nodes up to and including nodeIndex, starting from -1, so a tool
            // node yields its zero-based rank. A non-tool node with k tool nodes before it yields
            // k when k is at least 1, or -1 when none precede it. For example, [A, Terminal] at
            // index 1 gives 1, and [Terminal] at index 0 gives -1.
            int toolIndex = -1;

            for (int i = 0; i <= nodeIndex; ++i)
            {
                if (Nodes[i] is CogToolNode)
                {
                    ++toolIndex;
                }
                else if (i == nodeIndex)
                {
                    if (toolIndex >= 0)
                    {
                        ++toolIndex;
                    }
                }
            }

            return toolIndex;
        }
        #endregion
    }
}
