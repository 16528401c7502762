/*
 * Serves as the abstract base for tree nodes whose children are filled in at runtime. A derived
 * class overrides OnDynamicUpdate to add or remove children through AddDynamicNode and
 * RemoveDynamicNode, and calls BeginDynamicUpdate from any thread to run that refresh. The refresh
 * runs on the control's UI thread, between the controller's BeginUpdate and EndUpdate, and ends
 * with a DynamicUpdateCompleted event to the view. Both events go out only when a controller is
 * attached.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Controls;

namespace Cognex.InSight.Opc.Controls
{
    public abstract class DynamicNetworkTreeNode : NetworkTreeNode
    {
        private delegate void BeginDynamicUpdateHandler();
        /// <summary>
        /// Starts true, so the first update that yields children expands the node; after that it
        /// stays false until set again.
        /// </summary>
        private bool m_ExpandOnNextUpdate = true;
        private int mDynamicNodeImageIndex = -1;
        private int mDynamicNodeSelectedImageIndex = -1;

        protected DynamicNetworkTreeNode(string name)
            : base(name)
        {
            this.ImageIndex = 12;
            this.SelectedImageIndex = 12;
        }

        public bool ExpandOnNextUpdate
        {
            get { return m_ExpandOnNextUpdate; }
            set { m_ExpandOnNextUpdate = value; }
        }

        public int DynamicNodeImageIndex
        {
            get { return mDynamicNodeImageIndex; }
            set { mDynamicNodeImageIndex = value; }
        }

        public int DynamicNodeSelectedImageIndex
        {
            get { return mDynamicNodeSelectedImageIndex; }
            set { mDynamicNodeSelectedImageIndex = value; }
        }

        /// <summary>
        /// Does nothing without a controller. Invoke is synchronous, so a background caller waits
        /// while the UI thread runs this same method again and takes the else branch.
        /// </summary>
        protected void BeginDynamicUpdate()
        {
            if (m_controller == null)
            {
                return;
            }
            if (m_controller.m_Control.InvokeRequired)
            {
                BeginDynamicUpdateHandler handler = BeginDynamicUpdate;
                try
                {
                    m_controller.m_Control.Invoke(handler);
                }
                catch (ObjectDisposedException)
                {
                    // We ignore this exception as we are most likely
                    // trying to previously execute an async method
                    // after the control has been disposed.  That is
                    // unfortunately not a great way to manage the
                    // sometimes frequent updates.
                }
            }
            else
            {
                m_controller.BeginUpdate();
                OnDynamicUpdate();
                // For example, if the first update yields no children the flag stays true, and a
                // later update that yields three children expands the node and clears the flag.
                if (m_ExpandOnNextUpdate && Nodes.Count > 0)
                {
                    Expand();
                    m_ExpandOnNextUpdate = false;
                }
                OnNodesChanged();
                OnDynamicUpdateComplete();
                m_controller.EndUpdate();
            }
        }

        protected virtual void OnDynamicUpdate()
        {
        }

        protected void AddDynamicNode(NetworkTreeNode node)
        {
            // The event is raised before the node is added, so handlers see it before it appears
            // in the tree.
            OnAddingDynamicHost(node);
            InternalTreeNode.Nodes.Add(node);
        }

        protected void RemoveDynamicNode(NetworkTreeNode node)
        {
            InternalTreeNode.Nodes.Remove(node);
        }

        protected virtual void OnDynamicUpdateComplete()
        {
            if (m_controller != null)
            {
                m_controller.m_View.OnEvent("DynamicUpdateCompleted", new NetworkTreeEventArgs(this));
            }
        }

        protected virtual void OnAddingDynamicHost(NetworkTreeNode node)
        {
            if (m_controller != null)
            {
                m_controller.m_View.OnEvent("AddingDynamicHost", new NetworkTreeEventArgs(node));
            }
        }
    }
}
