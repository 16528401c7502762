// RegisterBrowser, the register browser that part 303's script panes and toolboxes host: no part holds it; it is
// part 117's register browser (RegisterBrowserFlatTree: the same view model, filters, zone and columns) under the
// name its callers use, with the two settings their XAML gives it: whether the tree opens expanded, and to how many
// levels.
using System.Windows;
using Cognex.Designer.IDE.Controls.ViewModel;

namespace Cognex.Designer.IDE.Controls
{
    public class RegisterBrowser : RegisterBrowserFlatTree
    {
        private int treeExpandCollapseLevel = 1;
        private bool isExpanded;

        /// <summary>How many levels below the root are opened when the tree opens expanded.</summary>
        public int TreeExpandCollapseLevel
        {
            get => this.treeExpandCollapseLevel;
            set
            {
                this.treeExpandCollapseLevel = value;
                this.ApplyExpansion();
            }
        }

        /// <summary>Whether the tree opens expanded (to <see cref="TreeExpandCollapseLevel"/> levels) or collapsed.</summary>
        public bool IsExpanded
        {
            get => this.isExpanded;
            set
            {
                this.isExpanded = value;
                this.ApplyExpansion();
            }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property.Name == nameof(this.ViewModel))
            {
                this.ApplyExpansion();
            }
        }

        private void ApplyExpansion()
        {
            RegisterTreeNodeViewModel root = this.ViewModel?.Root;
            if (root != null)
            {
                Expand(root, this.isExpanded ? this.treeExpandCollapseLevel : 0);
            }
        }

        private static void Expand(RegisterTreeNodeViewModel node, int levels)
        {
            node.IsExpanded = levels > 0;
            if (levels <= 1)
            {
                return;
            }

            foreach (object child in node.Children)
            {
                if (child is RegisterTreeNodeViewModel childNode)
                {
                    Expand(childNode, levels - 1);
                }
            }
        }
    }
}
