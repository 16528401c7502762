// RegisterBrowser, the register browser that part 303's script panes and toolboxes host: no part holds it; it is
// part 117's register browser (RegisterBrowserFlatTree: the same view model, filters, zone and columns) under the
// name its callers use, with the two settings their XAML gives it: whether the tree opens expanded, and to how many
// levels; and the two options the script browser shows above the tree: listing script points without a script, and
// the script language to list.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Cognex.Designer.IDE.Controls.ViewModel;

namespace Cognex.Designer.IDE.Controls
{
    public class RegisterBrowser : RegisterBrowserFlatTree
    {
        private int treeExpandCollapseLevel = 1;
        private bool isExpanded;
        private StackPanel options;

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

        /// <summary>
        /// Shows above the tree the check box that lists script points without a script too (the view model's
        /// <see cref="RegisterBrowserViewModel.EnableEmptyScripts"/>).
        /// </summary>
        public void ShowEmptyNodeOption()
        {
            var check = new CheckBox { Content = Cognex.Designer.IDE.Properties.Resources.ShowEmptyScripts, Margin = new Thickness(2) };
            check.SetBinding(ToggleButton.IsCheckedProperty, new Binding("ViewModel.EnableEmptyScripts") { Source = this, Mode = BindingMode.TwoWay });
            this.Options.Children.Add(check);
        }

        /// <summary>
        /// Shows above the tree the script languages to choose from; the chosen one is the view model's
        /// <see cref="RegisterBrowserViewModel.ScriptLanguageFilter"/> (none chosen at first).
        /// </summary>
        public void ShowScriptLanguageFilterOption(List<string> scriptLanguages)
        {
            if (this.ViewModel != null)
            {
                this.ViewModel.ScriptLanguageFilterOptions = scriptLanguages;
            }

            var panel = new DockPanel { Margin = new Thickness(2) };
            panel.Children.Add(new Label { Content = Cognex.Designer.IDE.Properties.Resources.ScriptLanguageFilter });
            var combo = new ComboBox { ItemsSource = scriptLanguages };
            combo.SetBinding(Selector.SelectedItemProperty, new Binding("ViewModel.ScriptLanguageFilter") { Source = this, Mode = BindingMode.TwoWay });
            panel.Children.Add(combo);
            this.Options.Children.Add(panel);
        }

        /// <summary>
        /// The panel of options above the tree: made, with the tree below it, when the first option is shown.
        /// </summary>
        private StackPanel Options
        {
            get
            {
                if (this.options == null)
                {
                    this.options = new StackPanel();
                    var tree = (UIElement)this.Content;
                    this.Content = null;
                    var dock = new DockPanel();
                    DockPanel.SetDock(this.options, Dock.Top);
                    dock.Children.Add(this.options);
                    if (tree != null)
                    {
                        dock.Children.Add(tree);
                    }

                    this.Content = dock;
                }

                return this.options;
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
