/*
 * Lets a network tree node fill its children on demand. A subclass overrides OnDynamicUpdate and
 * adds or removes children with AddDynamicNode and RemoveDynamicNode. BeginDynamicUpdate runs that
 * hook on the control's UI thread between the controller's BeginUpdate and EndUpdate. After the
 * hook the node may expand once, then reports DynamicUpdateCompleted to the view, and each added
 * child is first reported as AddingDynamicHost, both as event-name strings through
 * INetworkTreeView.OnEvent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using Cognex.InSight.Controls.Internal;

namespace Cognex.InSight.Controls
{
    public abstract class DynamicNetworkTreeNode : NetworkTreeNode
    {
        /// <summary>
        /// Starts true so the first update that yields children expands the node;
        /// BeginDynamicUpdate clears it afterwards, and setting it true again allows one more
        /// automatic expansion.
        /// </summary>
        private bool m_ExpandOnNextUpdate = true;
        private delegate void BeginDynamicUpdateHandler();
        private readonly BeginDynamicUpdateHandler mDynamicUpdateHandler;
        private int mDynamicNodeImageIndex = -1;
        private int mDynamicNodeSelectedImageIndex = -1;

        protected DynamicNetworkTreeNode(string name):base(name)
        {
            mDynamicUpdateHandler = BeginDynamicUpdate;
            ImageIndex = 12; // Load Image
        }

        public bool ExpandOnNextUpdate
        {
            get { return m_ExpandOnNextUpdate;  }
            set {m_ExpandOnNextUpdate = value;}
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


        protected void BeginDynamicUpdate()
        {
            BeginDynamicUpdate(false);
        }
        /// <summary>
        /// With refresh true all children are dropped before OnDynamicUpdate, so the hook rebuilds
        /// the list from empty; with false it works on the existing children. Returns with nothing
        /// done when the node has no controller.
        /// </summary>
        protected void BeginDynamicUpdate(bool refresh)
        {
            if (m_controller == null)
                return;

            // Invoke blocks until the UI thread has run this same method, so the caller resumes
            // only after the update has finished there.
            if (m_controller.m_Control.InvokeRequired)
            {
                try
                {
                    // The marshalled call carries the refresh argument to the UI thread.
                    m_controller.m_Control.Invoke(new Action<bool>(BeginDynamicUpdate), refresh);
                }
                catch (ObjectDisposedException) { } // race on close
                return;
            }

            m_controller.BeginUpdate();

            if (refresh)
                Nodes.Clear();

            OnDynamicUpdate();

            // Example: a first update that adds two hosts expands the node and clears the flag; an
            // update that adds none leaves the flag set for a later one.
            if (m_ExpandOnNextUpdate && Nodes.Count > 0)
            {
                Expand();
                m_ExpandOnNextUpdate = false;
            }

            OnNodesChanged();

            OnDynamicUpdateComplete();
            m_controller.EndUpdate();
        }


        protected virtual void OnDynamicUpdate()
        {
        }

        protected void AddDynamicNode(NetworkTreeNode node)
        {
            // The AddingDynamicHost notice goes out before the child is in the collection.
            OnAddingDynamicHost(node);
            // note public Add() could trigger an infinite loop
            InternalTreeNode.Nodes.Add(node);
        }

        protected void RemoveDynamicNode(NetworkTreeNode node)
        {
            // note public Remove() could trigger an infinite loop
            InternalTreeNode.Nodes.Remove(node);
        }

        protected virtual void OnDynamicUpdateComplete()
        {
            if (m_controller != null)
                (m_controller.m_View as INetworkTreeView).OnEvent("DynamicUpdateCompleted", new NetworkTreeEventArgs(this));
        }

        protected virtual void OnAddingDynamicHost(NetworkTreeNode node)
        {
            if (m_controller != null)
                (m_controller.m_View as INetworkTreeView).OnEvent("AddingDynamicHost", new NetworkTreeEventArgs(node) );
        }

    }
}
