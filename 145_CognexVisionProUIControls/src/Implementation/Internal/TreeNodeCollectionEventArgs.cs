using System;
namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    /// <summary>
    /// Event data for a node inserted into a collection at the given zero-based index.
    /// </summary>
    public class TreeNodeCollectionInsertEventArgs : EventArgs
    {
        public TreeNodeCollectionInsertEventArgs(int index, TreeNode node)
        {
            Node = node;
            Index = index;
        }

        public readonly int Index;
        public readonly TreeNode Node;
    }

    /// <summary>
    /// Event data for a node removed from a collection; no index is given.
    /// </summary>
    public class TreeNodeCollectionRemoveEventArgs : EventArgs
    {
        public TreeNodeCollectionRemoveEventArgs(TreeNode node)
        {
            Node = node;
        }

        public readonly TreeNode Node;
    }
}
