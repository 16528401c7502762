/*
 * A top-level tree node for one EasyBuilderTool that holds property nodes; it is neither draggable
 * nor droppable itself. While a drag hovers over it, a 500 ms timer expands the node once the
 * dragged data resolves to a tree node, and leaving the node stops the timer. Its context menu is
 * whatever was assigned through ContextMenuStrip. Up and Down move the selection between tools and
 * into or out of expanded tools' properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Cell;

using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.EZBuilderView.LinksTreeView
{
    class LinksTreeViewToolNode : SolmetorTreeNode
    {
        private bool mToolEnabled;
        /// <summary>
        /// Created empty and never filled by this class; callers receive this same list instance.
        /// </summary>
        private List<LinksTreeViewPropertyNode> mPropertyNodes;
        private ContextMenuStrip mContextMenuStrip;
        /// <summary>
        /// Between DragEnter and DragLeave its Tag holds the dragged IDataObject.
        /// </summary>
        private Timer mDragOverTimer;
        
        public LinksTreeViewToolNode(LinksTreeView treeView)
            : base(treeView, false, false)
        {
            
            mPropertyNodes = new List<LinksTreeViewPropertyNode>() ;
            mContextMenuStrip = null;
            mDragOverTimer = new Timer();
            // Ticks repeat while the drag hovers, but ExpandAll runs only while the node is
            // collapsed, so later ticks do nothing.
            mDragOverTimer.Interval = 500;
            mDragOverTimer.Tick += new EventHandler(mDragOverTimer_Tick);
        }

        /// <summary>
        /// Hides the base Value with a typed getter; the cast throws if the base holds any other
        /// type. Setting null clears the value.
        /// </summary>
        new public EasyBuilderTool Value
        {
            get
            {
                return (EasyBuilderTool)base.Value;
            }
            set
            {
                if (value == null)
                {
                    base.Value = null;
                }
                else
                {
                    EasyBuilderTool parent = value as EasyBuilderTool;
                    if (parent != null)
                    {
                        base.Value = parent;
                    }
                }
            }
        }

        public bool ToolEnabled
        {
            get
            {
                return mToolEnabled;
            }
            set
            {
                mToolEnabled = value;

            }
        }

        public List<LinksTreeViewPropertyNode> PropertyNodes
        {
            get
            {
                return mPropertyNodes;
            }
        }

        public ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return mContextMenuStrip;
            }
            set
            {
                mContextMenuStrip = value;
            }
        }

        /// <summary>
        /// Returns the assigned menu, which may be null.
        /// </summary>
        protected override ContextMenuStrip GetContextMenuStrip()
        {
            return mContextMenuStrip;
        }
        
        #region Internal Events

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);

            mDragOverTimer.Tag = e.Data;
            mDragOverTimer.Start();
        }

        protected override void OnDragLeave(EventArgs e)
        {
            base.OnDragLeave(e);

            mDragOverTimer.Stop();
            mDragOverTimer.Tag = null;
        }

        void mDragOverTimer_Tick(object sender, EventArgs e)
        {
            // A null Tag means the drag has left, so the tick does nothing.
            if (mDragOverTimer.Tag != null)
	        {
                SolmetorTreeNode node = GetNodeFromDataObject((IDataObject)mDragOverTimer.Tag);
                if (node != null && !IsExpanded)
                {
                    ExpandAll();
                }
            }
        }

        
        #endregion

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.KeyData.Equals(Keys.Apps))
            {
                // Show is called on the result directly, so a menu must have been assigned first;
                // with none assigned this throws NullReferenceException.
                GetContextMenuStrip().Show(this.TreeView, Bounds.X + 10, Bounds.Y + Bounds.Height / 2);
            }
            else if (e.KeyData.Equals(Keys.Up))
            {
                // Up on the first tool does nothing.
                if (this.Index > 0)
                {
                    // Up from a tool goes to the last property of an expanded previous tool,
                    // otherwise to that tool itself; an expanded tool with no children counts as
                    // the tool itself.
                    if (this.SiblingNodes[this.Index - 1].IsExpanded && this.SiblingNodes[this.Index - 1].Nodes.Count > 0)
                    {
                        SolmetorTreeNodeCollection siblings = this.SiblingNodes;
                        int nodeId = siblings[this.Index - 1].Nodes.Count - 1;
                        siblings[this.Index - 1].Nodes[nodeId].Selected = true;
                    }
                    else
                    {
                        this.SiblingNodes[this.Index - 1].Selected = true;
                    }
                    this.Selected = false;
                }
            }
            else if (e.KeyData.Equals(Keys.Down))
            {
                // Down from an expanded tool with properties enters its first property.
                if (this.IsExpanded && this.Nodes.Count > 0)
                {
                    // Down from an expanded tool enters its first property; an expanded tool with
                    // no children moves on to the next tool.
                    this.Nodes[0].Selected = true;
                    this.Selected = false;
                }
                else
                {
                    // Down on the last tool, when collapsed or empty, does nothing.
                    if (this.Index < this.SiblingNodes.Count - 1)
                    {
                        this.SiblingNodes[this.Index + 1].Selected = true;
                        this.Selected = false;
                    }
                }
            }
        }
    }
}
