// Stands in for the commercial WinForms control suite Telerik.WinControls: the popup of the multi-column drop-down
// (a drop-down that shows the element's grid, with a sizing grip) and the tree's traverser of visible nodes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>The popup of a multi-column drop-down: it shows the element's grid.</summary>
    public class MultiColumnComboPopupForm : RadPopupControlBase
    {
        readonly RadMultiColumnComboBoxElement owner;

        internal MultiColumnComboPopupForm(RadMultiColumnComboBoxElement owner)
        {
            this.owner = owner;
            AutoSize = false;
            Items.Add(new ToolStripControlHost(owner.EditorControl) { AutoSize = false });
            SizingGrip.Size = new Size(0, 10);
        }

        /// <summary>The grip at the bottom that sizes the popup; shown when the element's sizing mode allows sizing.</summary>
        public SizeGripElement SizingGrip { get; } = new SizeGripElement();

        protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
        {
            SizingGrip.Visibility = owner.DropDownSizingMode == SizingMode.None ? ElementVisibility.Collapsed : ElementVisibility.Visible;
            base.OnOpening(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (Items.Count > 0) Items[0].Size = new Size(Width - Padding.Horizontal, Math.Max(0, Height - Padding.Vertical - (SizingGrip.Visibility == ElementVisibility.Visible ? SizingGrip.Size.Height : 0)));
        }
    }

    /// <summary>The grip that sizes a popup.</summary>
    public class SizeGripElement : LightVisualElement { }

    public partial class RadMultiColumnComboBoxElement
    {
        MultiColumnComboPopupForm popupForm;
        /// <summary>The popup that shows the grid; made when first asked for.</summary>
        public MultiColumnComboPopupForm MultiColumnPopupForm => popupForm ?? (popupForm = new MultiColumnComboPopupForm(this));
    }

    /// <summary>Walks a tree's nodes from the top in the order they show; each walk starts again at the top.</summary>
    public class TreeTraverser : IEnumerable<RadTreeNode>
    {
        readonly TreeView tree;
        internal TreeTraverser(TreeView tree) { this.tree = tree; }

        /// <summary>Starts the walk at the top again: every enumeration reads the tree as it is now, so nothing is kept to reset.</summary>
        public void Reset() { }

        public IEnumerator<RadTreeNode> GetEnumerator()
        {
            for (var n = tree.Nodes.Count > 0 ? tree.Nodes[0] : null; n != null; n = n.NextVisibleNode) yield return (RadTreeNode)n;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
