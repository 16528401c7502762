/*
 * Code-behind for a tree view of template nodes that handles in-place renaming and registration
 * with a multi-select context menu provider. The tree is registered when the control loads and
 * unregistered when it unloads, and both steps are skipped in design mode. Key handlers on the
 * rename text box commit with Enter or cancel with Escape. A double-click clears the node's
 * renaming flag. Keypad minus and plus are typed into the new-folder name box as literal
 * characters.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Microsoft.WindowsAPICodePack.Shell;

namespace Cognex.Designer.Templates.IDE.Internal.View
{
    /// <summary>
    /// Interaction logic for TemplateBrowserView.xaml
    /// </summary>
    public partial class TemplateBrowserView : UserControl
    {
        public TemplateBrowserView()
        {
            InitializeComponent();

            // Registering on Loaded and removing on Unloaded keeps the tree in the provider only
            // while the control is in the visual tree, so reloading registers it again.
            this.Loaded += (c, d) => // Loaded is required to stay up to date on design changes
            {
                if (!UI.Utils.WpfApplication.IsInDesignMode())
                {
                    MultiSelectContextMenuProvider.AddControl(this.ExtendedTreeView); // Should be called after InitializeComponent()
                }
            };

            this.Unloaded += (c, d) => 
            {
                if (!UI.Utils.WpfApplication.IsInDesignMode())
                {
                    MultiSelectContextMenuProvider.RemoveControl(this.ExtendedTreeView); // Should be called after InitializeComponent()
                }
            };
        }

        private void NameTextBox_SubmitRename(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (sender is TextBox)
                {
                    // The key event comes from inside the item's template, so this walks up to the
                    // enclosing TreeViewItem, whose Header is the bound node.
                    var treeVieItem = TreeHelper.TryFindParentOrSelf<TreeViewItem>(e.OriginalSource as DependencyObject);
                    if (treeVieItem?.Header is IBaseNode node && node.IsRenameValid)
                    {
                        // Focus moves back to the item only for a valid name, so an invalid name
                        // leaves the text box focused. Enter is marked handled either way.
                        treeVieItem.Focus();
                    }
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.Escape)
            {
                if (sender is TextBox)
                {
                    var treeVieItem = TreeHelper.TryFindParentOrSelf<TreeViewItem>(e.OriginalSource as DependencyObject);
                    if (treeVieItem?.Header is IBaseNode node)
                    {
                        // Cancelling copies the node's current Text back over the edit buffer,
                        // which discards what was typed.
                        node.RenameTempText = node.Text;
                    }
                    treeVieItem.Focus();
                    e.Handled = true;
                }
            }
        }

        private void TreeViewItem_PreviewMouseDoubleClick(object sender, RoutedEventArgs e)
        {
            var item = TreeHelper.TryFindParentOrSelf<TreeViewItem>(e.OriginalSource as DependencyObject);
            if (item?.Header is IBaseNode node)
            {
                // Double-clicking an item turns off renaming for the node under the pointer.
                node.IsRenaming = false;
            }
        }

        private void NewFolderNameTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Subtract || e.Key == Key.Add)
            {
                // Keypad Subtract and Add are inserted by hand and marked handled, so no other
                // handler processes them.
                string insertedText = e.Key == Key.Subtract ? "-" : "+";

                if (sender is TextBox textBox)
                {
                    int selectionLeftIndex = textBox.SelectionStart;
                    int selectionRightIndex = selectionLeftIndex + textBox.SelectionLength;
                    // This replaces the selection with the character. For example, with "abcd",
                    // start 1 and length 2, the text becomes "a" + "-" + "d" = "a-d" and the caret
                    // moves to 2.
                    textBox.Text = (textBox.Text).Substring(0, selectionLeftIndex)
                         + insertedText + textBox.Text.Substring(selectionRightIndex, textBox.Text.Length - selectionRightIndex);
                    textBox.SelectionStart = selectionLeftIndex + insertedText.Length;

                    e.Handled = true;
                }
            }
        }
    }
}
