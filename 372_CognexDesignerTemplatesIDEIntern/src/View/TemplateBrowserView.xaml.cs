/*
 * Code-behind for a tree of template nodes. It registers the tree with the shared multi-select
 * context menu provider while the control is loaded, and it handles keys and focus in the inline
 * rename text box. Enter and Escape both end editing by moving focus to the owning tree item, and
 * the resulting LostFocus clears the node's IsRenaming flag. Escape first copies the node's
 * current Text back into RenameTempText, which discards the typed name.
 */
namespace Cognex.Designer.Templates.IDE.Internal.View
{
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;
  using Cognex.Designer.IDE.Explorer;
  using Cognex.Designer.IDE.Explorer.ContextMenu;
  using Cognex.Designer.UI.Utils;

  /// <summary>
  /// Interaction logic for TemplateBrowserView.xaml.
  /// </summary>
  public partial class TemplateBrowserView : UserControl
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TemplateBrowserView"/> class.
    /// </summary>
    public TemplateBrowserView()
    {
      this.InitializeComponent();
      this.Loaded += this.UserControl_Loaded;
      this.Unloaded += this.UserControl_Unloaded;
    }

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      // Skipped in the designer; the add in Loaded and the remove in Unloaded pair up so the
      // provider only holds the tree while the control is loaded.
      if (!WpfApplication.IsInDesignMode())
      {
        MultiSelectContextMenuProvider.AddControl(this.ExtendedTreeView);
      }
    }

    private void UserControl_Unloaded(object sender, RoutedEventArgs e)
    {
      if (!WpfApplication.IsInDesignMode())
      {
        MultiSelectContextMenuProvider.RemoveControl(this.ExtendedTreeView);
      }
    }

    private void RenameTextBox_OnKeyUp(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Return && sender is TextBox)
      {
        var treeViewItem = TreeHelper.TryFindParentOrSelf<TreeViewItem>(e.OriginalSource as DependencyObject);
        var baseNode = treeViewItem.Header as IBaseNode;
        // Focus stays in the text box when the rename is invalid, so the user can correct it, but
        // the Enter key is still marked handled.
        if (baseNode != null && baseNode.IsRenameValid)
        {
          // Set focus on the tree item to close the TextEdit box.
          treeViewItem.Focus();
        }

        e.Handled = true;
        return;
      }

      if (e.Key == Key.Escape && sender is TextBox)
      {
        var tvi = TreeHelper.TryFindParentOrSelf<TreeViewItem>(e.OriginalSource as DependencyObject);
        var baseNode = tvi.Header as IBaseNode;
        if (baseNode != null)
        {
          // Restore the current name, discarding the typed one.
          baseNode.RenameTempText = baseNode.Text;
        }

        // Focus moves even when the header is not a node, so the edit box always closes on Escape.
        tvi.Focus();
        e.Handled = true;
      }
    }

    private void RenameTextBox_OnLostFocus(object sender, RoutedEventArgs e)
    {
      var treeViewItem = TreeHelper.TryFindParentOrSelf<TreeViewItem>(e.OriginalSource as DependencyObject);
      if (treeViewItem != null)
      {
        var baseNode = treeViewItem.Header as IBaseNode;
        if (baseNode != null)
        {
          baseNode.IsRenaming = false;
        }
      }
    }

    private void RenameTextBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
    {
      var textBox = sender as TextBox;
      if (textBox != null)
      {
        // Key.Add and Key.Subtract are the numeric keypad keys; the character is inserted here by
        // hand and the key is marked handled. For example, with text "ab12", SelectionStart 1 and
        // SelectionLength 2, the remaining text is "a2", inserting "-" at 1 gives "a-2", and the
        // caret goes to 2.
        if (e.Key == Key.Add || e.Key == Key.Subtract)
        {
          // Replace the selected text by the typed '-' or '+' character.
          var text = e.Key == Key.Subtract ? "-" : "+";
          var selectionStart = textBox.SelectionStart;
          var selectionEnd = selectionStart + textBox.SelectionLength;
          var excludedSelectionText = textBox.Text.Substring(0, selectionStart) +
                                      textBox.Text.Substring(selectionEnd, textBox.Text.Length - selectionEnd);
          textBox.Text = excludedSelectionText.Insert(selectionStart, text);
          textBox.SelectionStart = selectionStart + 1;
          e.Handled = true;
        }
      }
    }
  }
}
