namespace Cognex.Designer.IDE.Explorer
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// RootNode class.
    /// </summary>
    public class RootNode : BaseNode, IRootNode
    {
        /// <summary>
        /// A collection of the selected nodes.
        /// </summary>
        private readonly List<IBaseNode> selectedNodes;

        /// <summary>
        /// Initializes a new instance of the <see cref="RootNode"/> class.
        /// </summary>
        public RootNode()
        {
            this.selectedNodes = new List<IBaseNode>();
        }

        /// <summary>
        /// Gets the list of selected items.
        /// </summary>
        public List<IBaseNode> SelectedItems
        {
            get
            {
                return this.selectedNodes;
            }
        }

        /// <summary>
        /// Gets the selected item.
        /// </summary>
        public IBaseNode SelectedItem
        {
            get
            {
                // The node selected first while Ctrl was held, or null when nothing is selected.
                return this.selectedNodes.FirstOrDefault();
            }
        }

        /// <inheritdoc />
        public override string Text => string.Empty;

        /// <inheritdoc />
        public override string Description => string.Empty;

        /// <inheritdoc />
        public override ImageSource Icon => null;

        /// <summary>
        /// Selection changed action.
        /// </summary>
        /// <param name="node">The node.</param>
        public void SelectedItemChangedHandler(IBaseNode node)
        {
            if (node == null)
            {
                this.DeselectAll();
            }
            else
            {
                // Holding either Ctrl key adds to or toggles within the current selection. Without
                // it the click replaces the selection.
                if (!this.CtrlKeyPressed())
                {
                    this.DeselectAll();
                }

                // Without Ctrl, DeselectAll has already cleared the flag of every node in the
                // list, so clicking a node that was selected keeps it as the only selection. Only
                // a Ctrl click on a selected node removes it.
                if (node.IsSelected)
                {
                    this.selectedNodes.Remove(node);
                    node.IsSelected = false;
                }
                else
                {
                    this.selectedNodes.Add(node);
                    node.IsSelected = true;
                }
            }

            // SelectedItems always returns the same list instance, so bindings only see changes
            // through this explicit notification.
            OnPropertyChanged(nameof(SelectedItems));
            OnPropertyChanged(nameof(SelectedItem));
        }

        /// <summary>
        /// Deselect all.
        /// </summary>
        public void DeselectAll()
        {
            // The flags must be reset before Clear, since after Clear there is nothing left to
            // reset.
            this.selectedNodes.ForEach(n => n.IsSelected = false);
            this.selectedNodes.Clear();
        }

        /// <inheritdoc />
        public override bool CanHaveChildren()
        {
            return true;
        }

        /// <summary>
        /// Is the Ctrl key pressed.
        /// </summary>
        /// <returns>True if pressed.</returns>
        private bool CtrlKeyPressed()
        {
            return Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
        }
    }
}
