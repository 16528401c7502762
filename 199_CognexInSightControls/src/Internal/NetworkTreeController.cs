using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight.Sensor;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Internal
{
    /// <summary>
    /// Owns the node list of a NetworkTreeControl: inserts nodes, keeps the selection, and turns the
    /// tree's own events into the named NetworkTree events that the view raises.
    /// </summary>
    internal class NetworkTreeController
    {
        internal readonly Control m_Control;

        internal readonly INetworkTreeView m_View;

        private readonly NetworkTreeNodeCollection m_Nodes;

        internal NetworkTreeController(Control control, RadTreeNodeCollection rootNodes, INetworkTreeView view)
        {
            m_Control = control;
            m_View = view;
            m_Nodes = new NetworkTreeNodeCollection(this, rootNodes);
        }

        public NetworkTreeNodeCollection Nodes
        {
            get { return m_Nodes; }
        }

        public NetworkTreeNode SelectedNode
        {
            get { return m_View.SelectedNode as NetworkTreeNode; }
        }

        /// <summary>
        /// The host of the selected node: the node itself or its nearest host ancestor.
        /// </summary>
        public SolmetorHost SelectedHost
        {
            get
            {
                for (NetworkTreeNode node = SelectedNode; node != null; node = node.Parent)
                {
                    NetworkTreeHostNode hostNode = node as NetworkTreeHostNode;
                    if (hostNode != null)
                        return hostNode.Host;
                }
                return null;
            }
        }

        /// <summary>
        /// The sensor of the selected node: the node itself or its nearest device ancestor.
        /// </summary>
        public ISolmetorDevice SelectedSensor
        {
            get
            {
                for (NetworkTreeNode node = SelectedNode; node != null; node = node.Parent)
                {
                    NetworkTreeDeviceNode deviceNode = node as NetworkTreeDeviceNode;
                    if (deviceNode != null)
                        return deviceNode.Sensor;
                }
                return null;
            }
        }

        public void SelectNode(NetworkTreeNode node)
        {
            m_View.SelectedNode = node;
        }

        public void BeginUpdate()
        {
            m_View.BeginUpdate();
        }

        public void EndUpdate()
        {
            m_View.EndUpdate();
        }

        /// <summary>
        /// Inserts the nodes under <paramref name="parent"/>, or at the root when it is null, in one
        /// repaint.
        /// </summary>
        public void AddRange(NetworkTreeNode parent, NetworkTreeNode[] values)
        {
            BeginUpdate();
            try
            {
                RadTreeNodeCollection target = parent != null ? parent.InternalTreeNode.Nodes : m_Nodes.m_treeNodeCollection;
                foreach (NetworkTreeNode value in values)
                    target.Add(value);
            }
            finally
            {
                EndUpdate();
            }
            if (parent != null)
                parent.OnNodesChanged();
        }

        /// <summary>
        /// Raises the named event on the view with the NetworkTree arguments that match the tree's
        /// own arguments; a cancel or an edit cancel set by a handler goes back to the tree.
        /// </summary>
        public void OnEvent(string eventName, EventArgs e)
        {
            TreeNodeEditingEventArgs editing = e as TreeNodeEditingEventArgs;
            if (editing != null)
            {
                NetworkTreeNode node = editing.Node as NetworkTreeNode;
                NetworkTreeNodeLabelEditEventArgs args = new NetworkTreeNodeLabelEditEventArgs(node, node != null ? node.Text : null, editing.Cancel);
                m_View.OnEvent(eventName, args);
                editing.Cancel = args.CancelEdit;
                return;
            }

            TreeNodeEditedEventArgs edited = e as TreeNodeEditedEventArgs;
            if (edited != null)
            {
                NetworkTreeNode node = edited.Node as NetworkTreeNode;
                m_View.OnEvent(eventName, new NetworkTreeNodeLabelEditEventArgs(node, node != null ? node.Text : null, edited.Canceled));
                return;
            }

            RadTreeViewCancelEventArgs cancel = e as RadTreeViewCancelEventArgs;
            if (cancel != null)
            {
                NetworkTreeNode node = cancel.Node as NetworkTreeNode;
                if (eventName == "BeforeCheck")
                {
                    NetworkTreeCancelEventArgs args = new NetworkTreeCancelEventArgs(node, cancel.Cancel);
                    m_View.OnEvent(eventName, args);
                    cancel.Cancel = args.Cancel;
                }
                else
                {
                    m_View.OnEvent(eventName, new NetworkTreeEventArgs(node));
                }
                return;
            }

            RadTreeViewEventArgs plain = e as RadTreeViewEventArgs;
            if (plain != null)
            {
                m_View.OnEvent(eventName, new NetworkTreeEventArgs(plain.Node as NetworkTreeNode));
                return;
            }

            m_View.OnEvent(eventName, e);
        }

        /// <summary>
        /// A double click on a node activates it.
        /// </summary>
        public void OnDoubleClick(RadTreeNode node)
        {
            NetworkTreeNode networkNode = node as NetworkTreeNode;
            if (networkNode != null)
                m_View.OnEvent("ItemActivated", new NetworkTreeEventArgs(networkNode));
        }

        /// <summary>
        /// Enter activates the selected node; the context menu key or Shift+F10 shows its context
        /// menu.
        /// </summary>
        public void OnKeyDown(NetworkTreeNode node, KeyEventArgs e)
        {
            if (node == null)
                return;

            if (e.KeyCode == Keys.Enter)
            {
                m_View.OnEvent("ItemActivated", new NetworkTreeEventArgs(node));
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Apps || (e.KeyCode == Keys.F10 && e.Shift))
            {
                m_View.OnEvent("ShowingContextMenu", new NetworkTreeEventArgs(node));
                e.Handled = true;
            }
        }

        /// <summary>
        /// A mouse press selects the node under the pointer before the tree handles the click, so
        /// that a right click's context menu acts on that node; a press on empty space changes
        /// nothing.
        /// </summary>
        public void OnBeforeSelect(RadTreeNode node)
        {
            NetworkTreeNode networkNode = node as NetworkTreeNode;
            if (networkNode != null && networkNode != SelectedNode)
                SelectNode(networkNode);
        }
    }
}
