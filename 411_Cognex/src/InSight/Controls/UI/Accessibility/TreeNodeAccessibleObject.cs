using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Accessibility
{
    /// <summary>
    /// TreeNodeAccessibleObject implements the Windows Forms accessibility protocol for a TreeView node
    /// element.  It provides a description and name for the element.
    /// </summary>
    [ComVisible(true)]
    internal class TreeNodeAccessibleObject : Control.ControlAccessibleObject
    {
        #region Public Data
        
        /// <summary>
        /// The node index for this node.  The format is Level1 index [. Level2 Index.]
        /// </summary>
        public string NodeIndex
        {
            // Fixed at construction from the node's position then; it is not recalculated if nodes
            // are later inserted or removed.
            get;
        }

        /// <summary>
        /// Get the TreeView control for the node.
        /// </summary>
        public RadTreeView Tree
        {
            get;
        }

        /// <summary>
        /// Get a reference to the node for this accessible object.
        /// </summary>
        public RadTreeNode Node
        {
            get;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Get the accessible name of this node.
        /// </summary>
        public override string Name
        {
            // Built from NodeIndex, for example "Node_2.0" for the first child of the third root
            // node.
            get { return mAccessibleName; }

            // Set is ignored on purpose, so the name always stays tied to the node index.
            set
            {
                // Nobody should set this unless they really 
                // know what they are doing...
            }
        }

        /// <summary>
        /// Get the description of the node.
        /// </summary>
        public override string Description => $"This is the {Name} with value {Value}.";

        /// <summary>
        /// This is an item in a tree structure.
        /// </summary>
        public override AccessibleRole Role => AccessibleRole.OutlineItem;

        /// <summary>
        /// Rather than the standard value, store the text of the underlying
        /// node.  This was done because many consumers of accessibility
        /// information will get the value for a control and not necessarily
        /// call get Text explicitly.  It seemed to make sense to 
        /// automatically get the text of the control rather than the value.
        /// </summary>
        public override string Value
        {
            // Value always gives the node text; a value that is set goes to the base object and is
            // not read back here.
            get { return Node.Text; }
            set { base.Value = value; }
        }

        /// <summary>
        /// Get the rectangle for the node.
        /// </summary>
        public override Rectangle Bounds => GetRectangle();

        /// <summary>
        /// Get the parent element.
        /// </summary>
        public override AccessibleObject Parent => mParentTree == null ? mParentNode : mParentTree;

        #endregion

        #region Member Data

        /// <summary>
        /// Set only for root nodes. For child nodes it is null, and Parent falls back to
        /// mParentNode.
        /// </summary>
        public readonly TreeViewAccessibleObject mParentTree;

        /// <summary>
        /// If we aren't at the root, this is our parent.
        /// </summary>
        private readonly TreeNodeAccessibleObject mParentNode;

        /// <summary>
        /// This accessible name of this node.
        /// </summary>
        private readonly string mAccessibleName;

        /// <summary>
        /// Cache the accessible objects for child nodes.
        /// </summary>        
        private readonly Dictionary<RadTreeNode, TreeNodeAccessibleObject> mChildCache;

        #endregion

        #region Constructor

        /// <summary>
        /// Create an instance based on a node and a parent (tree view).  This is used
        /// when the node is at at the root of the tree view.
        /// </summary>
        public TreeNodeAccessibleObject(RadTreeNode node, RadTreeView tree, TreeViewAccessibleObject parentTree) : base(tree)
        {
            this.Node = node;
            this.Tree = tree;
            this.mParentTree = parentTree;
            this.mParentNode = null;

            // Create an appropriate node index...
            NodeIndex = $"{this.Tree.TreeViewElement.Nodes.IndexOf(this.Node)}";

            mChildCache = new Dictionary<RadTreeNode, TreeNodeAccessibleObject>();

            // Set the access name...
            mAccessibleName = $"Node_{NodeIndex}";
        }

        /// <summary>
        /// Create a node that has a parent node.
        /// </summary>
        public TreeNodeAccessibleObject(RadTreeNode node, RadTreeView tree, TreeNodeAccessibleObject parentNode)
            : base(tree)
        {
            this.Node = node;
            this.Tree = tree;
            this.mParentTree = null;
            this.mParentNode = parentNode;

            // Create an appropriate node index...
            NodeIndex = $"{parentNode.NodeIndex}.{Node.Parent.Nodes.IndexOf(Node)}";

            mChildCache = new Dictionary<RadTreeNode, TreeNodeAccessibleObject>();

            // Set the access name...
            mAccessibleName = $"Node_{NodeIndex}";
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Get the node focused in the tree view.
        /// </summary>
        public override AccessibleObject GetFocused()
        {
            // Reports itself as focused only while the node is in the tree's selection; otherwise
            // it returns null.
            if (!Tree.SelectedNodes.Contains(Node))
            {
                return null;
            }

            return this;
        }

        /// <summary>
        /// Return the child node object if one has been selected.
        /// </summary>
        public override AccessibleObject GetSelected()
        {
            if (!Tree.SelectedNodes.Contains(Node))
            {
                return null;
            }

            return this;
        }

        /// <summary>
        /// Get the state of this tree view node.  This is the primary 
        /// way that members know if the item is expanded, visible, etc.
        /// </summary>
        public override AccessibleStates State
        {
            get
            {
                // A disabled node shows only the base state, without focusable, selectable or
                // expansion flags.
                if (!Node.Enabled)
                {
                    return base.State;
                }

                var aState = AccessibleStates.Focusable | AccessibleStates.Selectable;

                // Expanded and collapsed are reported only for visible nodes that have children;
                // hidden nodes are marked invisible and offscreen instead.
                if (!Node.Visible)
                {
                    aState |= AccessibleStates.Invisible | AccessibleStates.Offscreen;
                }
                else if (Node.Nodes.Count > 0)
                {
                    aState |= Node.Expanded ? AccessibleStates.Expanded : AccessibleStates.Collapsed;
                }

                if (Node.Current)
                {
                    aState |= AccessibleStates.Focused;
                }

                if (Node.Selected)
                {
                    aState |= AccessibleStates.Selected;
                }

                return aState;
            }
        }

        /// <summary>
        /// Return the number of child nodes for this tree view node.
        /// </summary>
        public override int GetChildCount() => Node.Nodes.Count;

        /// <summary>
        /// Get the accessible object for the child based on the index.  For indices
        /// that are bad, return null.
        /// </summary>
        public override AccessibleObject GetChild(int index)
        {
            // An index outside 0 to count-1 returns null instead of throwing, so navigating past
            // either end gives null.
            if ((index >= 0) && (index < GetChildCount()))
            {
                var aNode = Node.Nodes[index];
                return GetChildNodeAccessibleObject(aNode, this);
            }
            
            return null;
        }

        /// <summary>
        /// Given a node, return an accessible object for that node.  Since we don't
        /// know how the tree was constructed, any node has to be checked against two
        /// known potential parents.
        /// </summary>
        public TreeNodeAccessibleObject GetChildNodeAccessibleObject(RadTreeNode node, TreeNodeAccessibleObject parent)
        {
            // A null node or null parent returns null. The parent argument is only checked; the
            // new object always uses this node as its parent.
            if ((null == node) || (null == parent))
            {
                return null;
            }

            // Cached per node, so repeated lookups return the same accessible object and its index
            // stays stable.
            if (!mChildCache.TryGetValue(node, out var aChild))
            {
                aChild = new TreeNodeAccessibleObject(node, Tree, this);
                mChildCache.Add(node, aChild);
            }

            return aChild;
        }

        /// <summary>
        /// Get the index within the parent control (most likely a tree view perhaps
        /// containing other tree nodes). 
        /// </summary>
        private int GetNodeIndex()
        {
            // Finds this node's position by matching names among the parent's children. It returns
            // -1 when there is no parent or no child has the same name.
            AccessibleObject aParent = Parent;

            if (aParent == null)
            {
                return -1;
            }

            // Index through the parent control checking for node name...
            for (int aIndex = 0; aIndex < aParent.GetChildCount(); aIndex++)
            {
                AccessibleObject aChild = aParent.GetChild(aIndex);

                // Names come from NodeIndex, so siblings have different names as long as their
                // indices were unique when they were created.
                if ((aChild != null) && string.Equals(Name, aChild.Name))
                {
                    return aIndex;
                }
            }

            // Invalid index - never found...
            return -1;
        }



        /// <summary>
        /// The default action toggles the expansion of the item.
        /// </summary>
        public override string DefaultAction
        {
            get
            {
                // Always matches what DoDefaultAction will do: "Expand" while collapsed,
                // "Collapse" while expanded.
                if (!Node.Expanded)
                {
                    return "Expand";
                }
                return "Collapse";
            }
        }

        /// <summary>
        /// Expand or collapse the tree view node.
        /// </summary>
        public override void DoDefaultAction()
        {
            if (Node.Expanded)
            {
                Node.Collapse();
            }
            else
            {
                Node.Expand();
            }
        }

        /// <summary>
        /// Navigate to another node either to the child or another TreeViewItem.
        /// </summary>
        public override AccessibleObject Navigate(AccessibleNavigation navdir)
        {
            switch (navdir)
            {
                case AccessibleNavigation.Down:
                    return GetChild(0);

                case AccessibleNavigation.Right:
                case AccessibleNavigation.Next:
                    // If the index lookup gives -1, this asks for child 0; asking past the last
                    // child gives null from GetChild.
                    return Parent?.GetChild(GetNodeIndex() + 1);

                case AccessibleNavigation.Up:
                    // Returns the parent tree for root nodes and the parent node otherwise.
                    return Parent;

                case AccessibleNavigation.Left:
                case AccessibleNavigation.Previous:
                    // At index 0 this asks for child -1, which GetChild turns into null.
                    return Parent?.GetChild(GetNodeIndex() - 1);

                case AccessibleNavigation.FirstChild:
                    return GetChild(0);

                case AccessibleNavigation.LastChild:
                    // With no children this asks for child -1, which gives null.
                    return GetChild(GetChildCount() - 1);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Get the node element associated with the tree node.
        /// </summary>
        public TreeNodeElement GetNodeElement() => Tree.TreeViewElement.GetElement(Node);
        
        /// <summary>
        /// Get the rectangle for the node element.
        /// </summary>
        public Rectangle GetRectangle()
        {
            // A node with no visual element, for example one scrolled out of view, gives an empty
            // rectangle at 0,0.
            var aElement = GetNodeElement();
            var aLocation = new Point(0, 0);
            var aSize = new Size(0, 0);

            if (aElement != null)
            {
                aLocation = aElement.PointToScreen(Point.Empty);
                aSize = aElement.Size;
            }

            // HiDPISupport( Double )
            var aRet = new Rectangle(aLocation.X * 2,    
                                     aLocation.Y * 2, 
                                     aSize.Width * 2,
                                     aSize.Height * 2);
            return aRet;
        }

        /// <summary>
        /// Provide the simple name of this accessible object for logging.
        /// </summary>
        public override string ToString() => "TreeNodeAccessibleObject: '" + Name + "'";

        #endregion
    }
}
