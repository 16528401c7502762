// Stands in for the commercial WinForms control suite Telerik.WinControls: the tree view's further settings, events
// and parts (context menu, editing state, scroll bars, node mouse events), built on the TreeView.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public delegate void RadTreeViewMouseEventHandler(object sender, RadTreeViewMouseEventArgs e);

    /// <summary>A scroll bar of the tree: hiding both makes the tree not scrollable.</summary>
    public class TreeViewScrollBarElement : RadScrollBarElement
    {
        readonly RadTreeView tree;
        internal TreeViewScrollBarElement(RadTreeView tree) { this.tree = tree; }
        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == VisibilityProperty) tree.UpdateScrollable();
        }
    }

    public partial class RadTreeView : IElementHitTest, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() => SuspendLayout();
        /// <summary>Drawing waits until the returned object is disposed.</summary>
        public IDisposable DeferRefresh() { BeginUpdate(); return new DeferredTreeRefresh(this); }
        sealed class DeferredTreeRefresh : IDisposable
        {
            readonly RadTreeView tree;
            public DeferredTreeRefresh(RadTreeView tree) { this.tree = tree; }
            public void Dispose() => tree.EndUpdate();
        }
        public void EndInit() => ResumeLayout();
        public event TreeNodeEditedEventHandler Edited;
        public event RadTreeViewMouseEventHandler NodeMouseDown;
        public event ToolTipTextNeededEventHandler ToolTipTextNeeded;

        protected virtual RadTreeViewElement CreateTreeViewElement() => new RadTreeViewElement(this);
        public ComponentThemableElementTree ElementTree => ComponentThemableElementTree.For(this);
        /// <summary>The menu shown on a right click over the tree.</summary>
        public RadContextMenu RadContextMenu { get; set; }
        /// <summary>The suite's own edit/expand menu; the plain TreeView has none, so this only keeps the setting.</summary>
        public bool AllowDefaultContextMenu { get; set; }
        public bool AllowDragDrop { get => AllowDrop; set => AllowDrop = value; }
        /// <summary>One node is selected at a time in the TreeView; the setting is kept.</summary>
        public bool MultiSelect { get; set; }
        public bool EnableKineticScrolling { get; set; }
        public bool EnableDeferredScrolling { get; set; }
        public bool EnableGestures { get; set; }
        public bool EnableAnalytics { get; set; }
        public bool IsEditing { get; private set; }
        public SortOrder SortOrder
        {
            get => Sorted ? SortOrder.Ascending : SortOrder.None;
            set { Sorted = value != SortOrder.None; if (Sorted) Sort(); }
        }
        TreeViewScrollBarElement hScrollBar, vScrollBar;
        public RadScrollBarElement HScrollBar => hScrollBar ?? (hScrollBar = new TreeViewScrollBarElement(this));
        public RadScrollBarElement VScrollBar => vScrollBar ?? (vScrollBar = new TreeViewScrollBarElement(this));
        internal void UpdateScrollable() => Scrollable = HScrollBar.Visibility == ElementVisibility.Visible || VScrollBar.Visibility == ElementVisibility.Visible;

        public void ClearSelection() => base.SelectedNode = null;
        public bool EndEdit() { var node = base.SelectedNode; if (node != null && node.IsEditing) node.EndEdit(false); return true; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            var node = GetNodeAt(e.X, e.Y);
            if (node != null) NodeMouseDown?.Invoke(this, new RadTreeViewMouseEventArgs(node, e));
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right && RadContextMenu != null) RadContextMenu.Show(this, e.Location);
        }
        RadElement IElementHitTest.ElementAt(Point point) => TreeViewElement.GetElement(GetNodeAt(point));
    }
}
