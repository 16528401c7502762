/*
 * Wraps a Telerik RadTreeView inside a plain WinForms control and gives it a WinForms-style
 * surface. The inner tree is docked to fill the wrapper. Its properties and methods are forwarded
 * directly. Its expand, collapse, select and formatting events are turned into the wrapper's own
 * events. For the cancelable Before events, the subscriber's Cancel value is copied back into the
 * Telerik arguments, so a subscriber can veto the change. A nested subclass selects the first root
 * node when the tree gains focus with nothing selected. It also passes double clicks on only when
 * they land on a node.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using EventArgs = System.EventArgs;

using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.Controls
{
    public class TreeView : Control, ICognexControl
    {
        /// <summary>
        /// Inner tree type; it is private, so callers reach it only through the wrapper's
        /// forwarding members.
        /// </summary>
        private class RadTreeViewEx : RadTreeView
        {
            /// <summary>
            /// Returned from ThemeClassName so theming looks up styles registered for RadTreeView
            /// rather than for this nested type's name.
            /// </summary>
            private static readonly string themeClassName;

            private DeferredAction mSelectFirstNode;

            static RadTreeViewEx()
            {
                themeClassName = typeof (RadTreeView).FullName;
            }

            public RadTreeViewEx()
            {
                DoubleBuffered = true;
                // Entering the tree runs SelectFirstNode through this DeferredAction rather than
                // calling it directly.
                mSelectFirstNode = new DeferredAction(SelectFirstNode);
                // Nodes enter edit mode only when code starts editing, not on user clicks.
                TreeViewElement.EditMode = TreeNodeEditMode.EditProgrammatically;
                this.AllowDefaultContextMenu = false;
            }

            public override string ThemeClassName
            {
                get { return themeClassName; }
                // The empty setter discards assignments, so the theme class always stays
                // RadTreeView's.
                set { }
            }

            private void SelectFirstNode()
            {
                // An existing selection is kept when focus returns; an empty Nodes collection
                // leaves SelectedNode null.
                if ((Nodes != null) && (SelectedNode == null))
                {
                    RadTreeNode node = Nodes.FirstOrDefault();
                    if (node != null)
                        SelectedNode = node;
                }
            }

            protected override void OnEnter(EventArgs e)
            {
                base.OnEnter(e);
                mSelectFirstNode.Invoke();
            }

            protected override void OnMouseDoubleClick(MouseEventArgs e)
            {
                // The double-click is forwarded only when the element under the pointer is a
                // TreeNodeElement; a double-click on any other element, such as empty space, is
                // swallowed.
                var element = ElementTree.GetElementAtPoint(e.Location);
                if (element is TreeNodeElement)
                    base.OnMouseDoubleClick(e);
            }
        }

        //
        // Variables
        //
        private RadTreeViewEx radTreeView;

        /// <summary>
        /// Delegate fields back the explicit event accessors below and are invoked by the matching
        /// OnXxx methods.
        /// </summary>
        private TreeViewExCancelEventHandler beforeExpand;
        
        private TreeViewExEventHandler afterExpand;
        
        private TreeViewExCancelEventHandler beforeCollapse;
        
        private TreeViewExEventHandler afterCollapse;
        
        private TreeViewExCancelEventHandler beforeSelect;
        
        private TreeViewExEventHandler afterSelect;
        
        private TreeNodeFormattingEventHandler formatNode;
        
        // 
        // Constructor
        // 
        public TreeView()
        {
            this.radTreeView = new RadTreeViewEx();
            this.radTreeView.Dock = DockStyle.Fill;
            this.radTreeView.MultiSelect = false;
            // Kinetic and deferred scrolling are both turned off here.
            this.radTreeView.EnableKineticScrolling = false;
            this.radTreeView.EnableDeferredScrolling = false;
            // Repeats the inner constructor's edit-mode setting.
            this.radTreeView.TreeViewElement.EditMode = TreeNodeEditMode.EditProgrammatically;
            // These subscriptions are the only path from Telerik's events to the wrapper's events
            // and OnPaint.
            this.radTreeView.NodeExpandedChanging += radTreeView_NodeExpandedChanging;
            this.radTreeView.NodeExpandedChanged += radTreeView_NodeExpandedChanged;
            this.radTreeView.SelectedNodeChanging += radTreeView_SelectedNodeChanging;
            this.radTreeView.SelectedNodeChanged += radTreeView_SelectedNodeChanged;
            this.radTreeView.NodeFormatting += radTreeView_NodeFormatting;
            this.radTreeView.Paint += radTreeView_Paint;
            this.DoubleBuffered = true;
            this.Controls.Add(this.radTreeView);
        }

        // 
        // Dispose
        // 
        protected override void Dispose(bool disposing)
        {
            // The inner tree is in Controls, so base Control.Dispose disposes it along with this
            // control.
            base.Dispose(disposing);
        }

        // 
        // Properties
        // 
        public bool ShowBorder
        {
            get { return radTreeView.TreeViewElement.DrawBorder; }
            set { radTreeView.TreeViewElement.DrawBorder = value; }
        }

        public RadTreeNodeCollection Nodes
        {
            // Returns the inner tree's live collection; nodes added here appear in the tree
            // immediately.
            get { return this.radTreeView.Nodes; }
        }

        public bool FullRowSelect
        {
            get { return this.radTreeView.FullRowSelect; }
            set { this.radTreeView.FullRowSelect = value; }
        }

        public bool HideSelection
        {
            get { return this.radTreeView.HideSelection; }
            set { this.radTreeView.HideSelection = value; }
        }

        public bool HotTracking
        {
            get { return this.radTreeView.HotTracking; }
            set { this.radTreeView.HotTracking = value; }
        }

        /// <summary>
        /// Hidden from the property grid and not serialized, because a selected node exists only at
        /// run time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RadTreeNode SelectedNode
        {
            get { return this.radTreeView.SelectedNode; }
            set { this.radTreeView.SelectedNode = value; }
        }

        public bool ShowNodeToolTips
        {
            get { return this.radTreeView.ShowNodeToolTips; }
            set { this.radTreeView.ShowNodeToolTips = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RadTreeViewElement TreeViewElement
        {
            get { return this.radTreeView.TreeViewElement; }
        }

        // 
        // Events
        // 
        public event TreeViewExCancelEventHandler BeforeExpand
        {
            add { beforeExpand += value; }
            remove { beforeExpand -= value; }
        }

        public event TreeViewExEventHandler AfterExpand
        {
            add { afterExpand += value; }
            remove { afterExpand -= value; }
        }

        public event TreeViewExCancelEventHandler BeforeCollapse
        {
            add { beforeCollapse += value; }
            remove { beforeCollapse -= value; }
        }

        public event TreeViewExEventHandler AfterCollapse
        {
            add { afterCollapse += value; }
            remove { afterCollapse -= value; }
        }

        public event TreeViewExCancelEventHandler BeforeSelect
        {
            add { beforeSelect += value; }
            remove { beforeSelect -= value; }
        }

        public event TreeViewExEventHandler AfterSelect
        {
            add { afterSelect += value; }
            remove { afterSelect -= value; }
        }

        public event TreeNodeFormattingEventHandler FormatNode
        {
            add { formatNode += value; }
            remove { formatNode -= value; }
        }

        // 
        // Methods
        // 
        public void BeginUpdate()
        {
            // Each BeginUpdate should be balanced by EndUpdate; both go straight to the inner
            // tree.
            this.radTreeView.BeginUpdate();
        }

        public void EndUpdate()
        {
            this.radTreeView.EndUpdate();
        }

        public void CollapseAll()
        {
            this.radTreeView.CollapseAll();
        }

        public void ExpandAll()
        {
            this.radTreeView.ExpandAll();
        }

        public RadTreeNode GetNodeAt(Point pt)
        {
            // The point is handed to the inner tree unchanged; it fills this control, so both use
            // the same client area.
            return this.radTreeView.GetNodeAt(pt);
        }

        public RadTreeNode GetNodeAt(int x, int y)
        {
            return this.radTreeView.GetNodeAt(x, y);
        }

        // 
        // Event-related methods
        // 
        protected virtual void OnBeforeExpand(TreeViewExCancelEventArgs e)
        {
            // The null check makes raising the event a no-op when nothing is subscribed; derived
            // classes can override these methods to react before subscribers.
            if (this.beforeExpand != null)
                this.beforeExpand(this, e);
        }

        protected virtual void OnAfterExpand(TreeViewExEventArgs e)
        {
            if (this.afterExpand != null)
                this.afterExpand(this, e);
        }

        protected virtual void OnBeforeCollapse(TreeViewExCancelEventArgs e)
        {
            if (this.beforeCollapse != null)
                this.beforeCollapse(this, e);
        }

        protected virtual void OnAfterCollapse(TreeViewExEventArgs e)
        {
            if (this.afterCollapse != null)
                this.afterCollapse(this, e);
        }

        protected virtual void OnBeforeSelect(TreeViewExCancelEventArgs e)
        {
            if (this.beforeSelect != null)
                this.beforeSelect(this, e);
        }

        protected virtual void OnAfterSelect(TreeViewExEventArgs e)
        {
            if (this.afterSelect != null)
                this.afterSelect(this, e);
        }

        protected virtual void OnFormatNode(TreeNodeFormattingEventArgs e)
        {
            if (this.formatNode != null)
                this.formatNode(this, e);
        }

        // 
        // Event handlers
        // 
        private void radTreeView_NodeExpandedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            // Cancel starts from Telerik's value, so a change Telerik already cancelled stays
            // cancelled unless a subscriber resets it.
            TreeViewExCancelEventArgs ex = new TreeViewExCancelEventArgs(e.Node, e.Cancel);

            // While the change is pending, Expanded still holds the old state. For example, an
            // expanded node (true) is about to collapse, so BeforeCollapse is raised.
            if (ex.Node.Expanded)
                this.OnBeforeCollapse(ex);
            else
                this.OnBeforeExpand(ex);
            // Copying Cancel back is what lets a subscriber stop Telerik from expanding or
            // collapsing the node.
            e.Cancel = ex.Cancel;
        }

        private void radTreeView_NodeExpandedChanged(object sender, RadTreeViewEventArgs e)
        {
            TreeViewExEventArgs ex = new TreeViewExEventArgs(e.Node);
            // After the change, Expanded holds the new state, so false means the node has just
            // collapsed.
            if (!ex.Node.Expanded)
                this.OnAfterCollapse(ex);
            else
                this.OnAfterExpand(ex);
        }

        private void radTreeView_SelectedNodeChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            TreeViewExCancelEventArgs ex = new TreeViewExCancelEventArgs(e.Node, e.Cancel);
            this.OnBeforeSelect(ex);
            // Setting Cancel in a BeforeSelect handler keeps the previous selection.
            e.Cancel = ex.Cancel;
        }

        private void radTreeView_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            this.OnAfterSelect(new TreeViewExEventArgs(e.Node));
        }
        
        private void radTreeView_NodeFormatting(object sender, TreeNodeFormattingEventArgs e)
        {
            // The Telerik arguments are passed on unchanged, so FormatNode handlers style the node
            // element directly.
            this.OnFormatNode(e);
        }

        private void radTreeView_Paint(object sender, PaintEventArgs e)
        {
            // Painting of the inner tree is routed to this control's OnPaint, which raises the
            // wrapper's Paint event with the inner tree's PaintEventArgs.
            this.OnPaint(e);
        }
    }

    /// <summary>
    /// Node is fixed at construction; only Cancel can change as handlers run.
    /// </summary>
    public class TreeViewExCancelEventArgs : CancelEventArgs
    {
        public TreeViewExCancelEventArgs(RadTreeNode node, bool cancel)
            : base(cancel)
        {
            this.Node = node;
        }

        public RadTreeNode Node { get; private set; }
    }

    public class TreeViewExEventArgs : EventArgs
    {
        public TreeViewExEventArgs(RadTreeNode node)
        {
            this.Node = node;
        }

        public RadTreeNode Node { get; private set; }
    }
}
