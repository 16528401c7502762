using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Used to cache things so we aren't recreating collections on every WillBeDrawn call.
    /// </summary>
    public static class TreeViewHelper
    {
        [ThreadStatic]
        private static Stack<RadTreeNode> mHiearchy;

        /// <summary>
        /// Gets the first visible node in the specified node's parent hierarchy.  If the node is visible,
        /// that node is returned, otherwise it walks up the hierarchy of parents until it finds
        /// a visible node (or not).  If a visible node is found, it must first walk through to
        /// ensure that each node is expanded.
        /// </summary>
        /// <param name="node">Any node in the <see cref="RadTreeView" />.</param>
        /// <returns>The first visible node and expand in the specified <see cref="RadTreeNode.Parent" /> hierarchy.  If there is never such a node, null is returned.</returns>
        public static RadTreeNode GetNodeInHierarchyThatIsShown(RadTreeNode node)
        {
            if (node == null)
                return null;

            // A root node is shown exactly when it is Visible. It returns null rather than a
            // parent when it is hidden.
            if (node.Parent == null)
            {
                if (!node.Visible)
                    return null;

                return node;
            }

            // Set up the stack that we'll use to walk to the top.
            // We do this to reuse the same collection
            var hiearchy = mHiearchy ?? (mHiearchy = new Stack<RadTreeNode>());
            hiearchy.Clear();

            while (node != null)
            {
                hiearchy.Push(node);
                node = node.Parent;
            }

            // go back down from the top to find the first node that is visible, but if
            // at any point along the way it is no longer visible, end
            RadTreeNode current;
            // Walks down from the root and stops at the first node that is hidden or collapsed, or
            // at the node itself. E.g. for root>a>b with a collapsed, it returns a.
            do
            {
                current = hiearchy.Pop();

                // If the node is no longer visible, it will NEVER
                // be drawn no matter what, because one of its
                // parents is not visible.
                if (current.Visible)
                    node = current;
            }
            while (current.Visible && current.Expanded && hiearchy.Count > 0);

            // A hidden node is never returned; its nearest visible ancestor, or null, is returned instead.
            return node;
        }

        /// <summary>
        /// Determines whether <paramref name="node"/> will be drawn given its parent's
        /// expanded state and its own visibility.
        /// <para>
        /// A value of <b>true</b> is given for nullable nodes.
        /// </para>
        /// </summary>
        public static bool WillBeDrawn(RadTreeNode node)
        {
            // True only when the walk reaches the node itself, i.e. every ancestor is visible and
            // expanded. Null input gives null == null, so it returns true.
            return GetNodeInHierarchyThatIsShown(node) == node;
        }


        /// <summary>
        /// Gets the RadTreenode instances within this <see cref="RadTreeView"/> that is associated
        /// with <paramref name="data"/>, where it is compared by reference.
        /// </summary>
        public static RadTreeNode GetNodeForData(this RadTreeView treeView, object data)
        {
            // Lookup compares DataBoundItem by reference and returns the first depth-first match,
            // or null.
            if (data == null)
                return null;

            return YieldAllTreeNodes(treeView)
                .FirstOrDefault(n => n.DataBoundItem == data);
        }

        /// <summary>
        /// Enumerates all of the <see cref="RadTreeNode"/> instances within a <see cref="RadTreeView"/> in a
        /// depth-first order.
        /// </summary>
        public static IEnumerable<RadTreeNode> YieldAllTreeNodes(RadTreeView treeView)
        {
            if (treeView == null)
                throw new System.ArgumentNullException("treeView");

            return YieldAllTreeNodesSafe(treeView.Nodes);
        }

        /// <summary>
        /// Enumerates all of the <see cref="RadTreeNode"/> instances within a <see cref="RadTreeView"/> in a
        /// depth-first order (Assumes that collection not null).
        /// </summary>
        private static IEnumerable<RadTreeNode> YieldAllTreeNodesSafe(IEnumerable<RadTreeNode> treeNodes)
        {
            foreach (RadTreeNode node in treeNodes)
            {
                yield return node;

                if (node.Nodes.Count > 0)
                {
                    foreach (RadTreeNode childNode in YieldAllTreeNodesSafe(node.Nodes))
                    {
                        yield return childNode;
                    }
                }
            }
        }

        public static IEnumerable<RadTreeNode> IterateNodesBetweenThatWillBeDrawn(
            RadTreeNode first, RadTreeNode last)
        {
            // The Visible filter skips the hierarchy walk for hidden nodes before WillBeDrawn is
            // checked.
            return IterateNodesBetween(first, last)
                .Where(n => n.Visible)
                .Where(WillBeDrawn);
        }

        /// <summary>
        /// Iterates all of the nodes between <paramref name="first"/> and <paramref name="last"/> inclusively
        /// in a depth-first order.
        /// </summary>
        public static IEnumerable<RadTreeNode> IterateNodesBetween(RadTreeNode first, RadTreeNode last)
        {
            // The range ends before the node following last's subtree, so last's descendants are
            // included. If first is not in the tree, nothing is yielded. If neither last nor any of
            // its ancestors has a next sibling, the range runs to the end of the tree.
            RadTreeNode end = GetNodeAfterSubtree(last);
            return YieldAllTreeNodes(first.TreeView)
                .SkipWhile(n => n != first)
                .TakeWhile(n => n != end);
        }

        private static RadTreeNode GetNodeAfterSubtree(RadTreeNode node)
        {
            while (node != null && node.NextNode == null)
                node = node.Parent;

            return node == null ? null : node.NextNode;
        }
    }

}
