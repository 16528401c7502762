using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Accessibility
{
    /// <summary>
    /// TreeViewAccessibleObject implements the Windows Forms accessibility protocol for a TreeView element.
    /// It provides a description, name, and role for itself (TreeView or Outline).
    /// </summary>
    [ComVisible(true)]
    internal class TreeViewAccessibleObject : Control.ControlAccessibleObject
    {
        #region Public Properties

        /// <summary>
        /// Get the tree view owner.
        /// </summary>
        public RadTreeView Tree { get; }

        /// <summary>
        /// Get the accessible name.
        /// </summary>
        public override string Name
        {
            // The name is stored on the tree control, so setting it here changes the control's
            // AccessibleName.
            get { return Tree.AccessibleName; }
            set { Tree.AccessibleName = value; }
        }

        /// <summary>
        /// Get the accessible description.
        /// </summary>
        public override string Description => $"This is the {Name}.";

        /// <summary>
        /// The default role for the TreeView element.
        /// </summary>
        public override AccessibleRole Role => AccessibleRole.Outline;

        #endregion
        
        #region Member Data

        /// <summary>
        /// Cache the accessible objects for child nodes.
        /// </summary>        
        private readonly Dictionary<RadTreeNode, TreeNodeAccessibleObject> mChildCache;

        #endregion

        #region Constructor

        /// <summary>
        /// Create an element based on the item.  Yeah, that's pretty bad, but
        /// it's in our best interest to do a better job at this.
        /// </summary>
        public TreeViewAccessibleObject(RadTreeView tree) : base(tree)
        {
            // Overwrites the tree's accessible name and description when the object is built;
            // values set earlier on the control are replaced.
            Tree = tree;

            // Set up accessibility...
            Tree.AccessibleName = AccessibleObjectUtility.GetAccessibleName(Tree);
            Tree.AccessibleDescription = $"This is the TreeView with control name '{tree.Name}'";
            
            // Holds one object per root node, so events and navigation refer to the same
            // instances.
            mChildCache = new Dictionary<RadTreeNode, TreeNodeAccessibleObject>();

            // Handle related events...
            Tree.NodeExpandedChanged += Owner_NodeExpandedChanged;
            // Both handlers stay attached for the life of the tree, since nothing here removes
            // them.
            Tree.SelectedNodeChanged += Owner_SelectedNodeChanged;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Get the number of child nodes (the number of root nodes
        /// in the tree view.
        /// </summary>
        public override int GetChildCount() => Tree.TreeViewElement?.Nodes?.Count ?? 0;

        /// <summary>
        /// Get a child node based on the index.
        /// </summary>
        public override AccessibleObject GetChild(int index)
        {
            // Checked against GetChildCount first, so an empty or missing node collection never
            // gets indexed.
            if ((index >= 0) && (index < GetChildCount()))
            {
                var aNode = Tree?.TreeViewElement?.Nodes[index];
                return GetNodeAccessibleObject(aNode);
            }

            return null;
        }

        /// <summary>
        /// Get an accessible object for a given node.  Cache these so that
        /// any other navigation is easier.
        /// </summary>
        public TreeNodeAccessibleObject GetNodeAccessibleObject(RadTreeNode node)
        {
            if (null == node)
            {
                return null;
            }

            if (!mChildCache.TryGetValue(node, out var aChild))
            {
                aChild = new TreeNodeAccessibleObject(node, Tree, this);
                mChildCache.Add(node, aChild);
            }

            return aChild;
        }

        /// <summary>
        /// Navigate to either the next or previous element.
        /// </summary>
        public override AccessibleObject Navigate(AccessibleNavigation navdir)
        {
            switch (navdir)
            {
                // Only child navigation is supported; sibling and parent directions return null.
                case AccessibleNavigation.Down:
                case AccessibleNavigation.FirstChild:
                    return GetChild(0);

                case AccessibleNavigation.LastChild:
                    return GetChild(GetChildCount() - 1);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Get the index of the child within the tree view control.
        /// </summary>
        public int GetChildIndex(RadTreeNode node)
        {
            // Searches only the root nodes, so a nested node gives -1.
            int aIndex = 0;

            RadTreeNodeCollection aNodes = Tree?.TreeViewElement?.Nodes;
            if (aNodes == null)
            {
                return -1;
            }

            foreach (RadTreeNode aNode in aNodes)
            {
                if (node == aNode)
                {
                    return aIndex;
                }
                aIndex++;
            }

            // Uh-oh...not found...
            return -1;
        }

        /// <summary>
        /// Return the bounds of the tree view element based on the parent's
        /// client location and the element's bounds.
        /// </summary>
        public override Rectangle Bounds => GetRectangle();

        /// <summary>
        /// Get the rectangle that is used to provide the underlying
        /// information for this element's bounds.
        /// </summary>
        public Rectangle GetRectangle()
        {
            var aElement = Tree?.TreeViewElement;

            var aLocation = new Point(0, 0);
            var aSize = new Size(0, 0);

            if (Tree != null && aElement != null)
            {
                // The element location is converted through the tree control to give screen
                // coordinates.
                aLocation = Tree.PointToScreen(aElement.Location);
                aSize = aElement.Size;
            }

            // HiDPISupport( Double )
            var aRet = new Rectangle(aLocation.X * 2,    
                                     aLocation.Y * 2, 
                                     aSize.Width * 2,
                                     aSize.Height * 2);
            return aRet;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reports focus using the root index of the new node; nested nodes pass -1.
        /// </summary>
        private void Owner_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            // Notify that the state has changed to show a node is
            // now focused...(delivered as a callback to MSAA)...
            NotifyClients(AccessibleEvents.Focus, GetChildIndex(e.Node));
        }

        private void Owner_NodeExpandedChanged(object sender, RadTreeViewEventArgs e)
        {
            // When the state changes to or from expanded, notify that the node state has changed.
            // This is looking for AccessibleEvents.StateChange, but I don't think they get them to the object.
            // So, I'm faking the state change notification.
            NotifyClients(AccessibleEvents.SelectionRemove, GetChildIndex(e.Node));
            NotifyClients(AccessibleEvents.SelectionAdd, GetChildIndex(e.Node));
            NotifyClients(AccessibleEvents.Focus, GetChildIndex(e.Node));
        }

        #endregion
    }
}
