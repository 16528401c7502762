using System;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// Arguments passed to Selecting, Selected, and Deselecting events
    /// </summary>
    public class NetworkTreeEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor, so the event always refers to the same node.
        /// </summary>
        private readonly NetworkTreeNode m_SelectedNode;

        /// <summary>
        ///  Node which caused the event to occur 
        /// </summary>	
        public NetworkTreeEventArgs(NetworkTreeNode node)
        {
            m_SelectedNode = node;
        }

        /// <summary>
        /// Node which caused the event to occur (read-only)
        /// </summary>
        public NetworkTreeNode SelectedNode
        {
            get { return m_SelectedNode; }
        }
    }
    /// <summary>
    /// Arguments passed to Selecting, Deselecting 
    /// </summary>
    public class NetworkTreeCancelEventArgs : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Handlers set Cancel to stop the selection change; the node itself can't be changed.
        /// </summary>
        private readonly NetworkTreeNode m_SelectedNode;

        /// <summary>
        ///  Node which caused the event to occur 
        /// </summary>	
        public NetworkTreeCancelEventArgs(NetworkTreeNode node, bool cancel)
            : base(cancel)
        {
            m_SelectedNode = node;
        }

        /// <summary>
        /// Node which caused the event to occur (read-only)
        /// </summary>
        public NetworkTreeNode SelectedNode
        {
            get { return m_SelectedNode; }
        }
    }
    /// <summary>
    /// Event data for a node label edit; handlers can set CancelEdit to reject the new label.
    /// </summary>
    public class NetworkTreeNodeLabelEditEventArgs : EventArgs
    {
        private readonly NetworkTreeNode m_SelectedNode;
        private readonly string m_Label;
        /// <summary>
        /// The only mutable field, so handlers can veto the edit.
        /// </summary>
        private bool m_CancelEdit;
        public NetworkTreeNodeLabelEditEventArgs(NetworkTreeNode node, string label, bool cancelEdit)
        {
            m_SelectedNode = node;
            m_Label = label;
            m_CancelEdit = cancelEdit;
        }

        public NetworkTreeNode SelectedNode
        {
            get { return m_SelectedNode; }
        }

        public string Label
        {
            get { return m_Label; }
        }

        public bool CancelEdit
        {
            get { return m_CancelEdit; }
            set { m_CancelEdit = value; }
        }
    }
}
