/*
 * Acts as the invisible top of the explorer tree, with empty text and description and no icon, and
 * tracks which nodes are selected. SelectedItemChangedHandler toggles a node's selection and first
 * clears all other selections unless a Ctrl key is held, so Ctrl-click builds a multi-selection.
 * It then raises change notifications for SelectedItem and SelectedItems. The list keeps the order
 * in which nodes were added, so SelectedItem is the earliest node that is still selected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Cognex.Designer.IDE.Explorer
{
    public class RootNode : BaseNode, IRootNode
    {
        private readonly List<IBaseNode> _selectedItems;

        public RootNode()
        {
            _selectedItems = new List<IBaseNode>();
        }

        public override string Text
        {
            get { return string.Empty; }
        }

        public override string Description
        {
            get { return string.Empty; }
        }

        public override System.Windows.Media.ImageSource Icon
        {
            get { return null; }
        }

        public void SelectedItemChangedHandler(IBaseNode node)
        {
            if (node == null)
                DeselectAll();
            else
            {
                // Without Ctrl, DeselectAll also clears node.IsSelected if the node was in the
                // list, so the toggle below re-selects it: clicking a selected node on its own
                // leaves it as the only selection.
                if (!IsCtrlKeyDown())
                    DeselectAll();

                if (node.IsSelected)
                {
                    _selectedItems.Remove(node);
                    node.IsSelected = false;
                }
                else
                {
                    _selectedItems.Add(node);
                    node.IsSelected = true;
                }
            }

            // Both notifications are raised even for a null node, so bindings refresh after a full
            // deselect.
            OnPropertyChanged("SelectedItem");
            OnPropertyChanged("SelectedItems");
        }

        public void DeselectAll()
        {
            _selectedItems.ForEach(f => f.IsSelected = false);
            _selectedItems.Clear();
        }

        public override bool CanHaveChildren()
        {
            return true;
        }

        private bool IsCtrlKeyDown()
        {
            return Keyboard.IsKeyDown(Key.LeftCtrl) ||
                   Keyboard.IsKeyDown(Key.RightCtrl);
        }

        public List<IBaseNode> SelectedItems
        {
            get { return _selectedItems; }
        }

        public IBaseNode SelectedItem
        {
            get { return _selectedItems.FirstOrDefault(); }
        }
    }
}
