/*
 * A WPF user control that shows a tree of nodes under a root node and adds multi-selection
 * handling, drag-and-drop, context-menu forwarding, delete confirmation and Delete/F2 keys on top
 * of a TreeView. Tree selection changes are passed to RootNode.SelectedItemChangedHandler. While
 * the left button is held, though, the newly selected node is parked in
 * _newlySelectedNodeOfMouseDown and only committed when a drag starts or the context menu gets a
 * mouse down. A click on empty space discards it. Drag starts in mouse move once the pointer
 * passes the system drag distance from _startPoint. The drop effect is computed in the drag
 * handler and reported back in DragOver.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Explorer
{
    public partial class ExtendedTreeView : UserControl, INotifyPropertyChanged, IMultiSelectContextMenuConsumer
    {
        #region Statics
        /// <summary>
        /// Defaults to null, yet most handlers and SelectedObjects dereference RootNode, so it must
        /// be set before the control receives input.
        /// </summary>
        public static readonly DependencyProperty RootNodeProperty = DependencyProperty.Register("RootNode", typeof(IRootNode), typeof(ExtendedTreeView), new PropertyMetadata(null));
        public static readonly DependencyProperty TreeItemTemplateProperty = DependencyProperty.Register("TreeItemTemplate", typeof(DataTemplate),
            typeof(ExtendedTreeView), new PropertyMetadata(null));
        #endregion

        #region fields

        /// <summary>
        /// Pointer position relative to treeView, recorded when a TreeViewItem gets a mouse down;
        /// it is the origin for the drag-distance test in both onTreeMouseMove and
        /// dataManagerMouseMoveHandler.
        /// </summary>
        private Point _startPoint;
        /// <summary>
        /// Node the tree selected while the left button was down; its commit is deferred so
        /// pressing on an already selected item keeps the whole multi-selection for dragging.
        /// </summary>
        private IBaseNode _newlySelectedNodeOfMouseDown;
        private TreeViewItem _selectedTreeViewItem;
        /// <summary>
        /// Set only around the programmatic IsSelected assignment on right click, so
        /// onTreeSelectionChanged ignores that change.
        /// </summary>
        private bool _isSelectingNewNode;
        /// <summary>
        /// Guards onTreeMouseMove against re-entry, since DragDrop.DoDragDrop blocks while pumping
        /// messages and mouse moves can arrive during it.
        /// </summary>
        private bool _isDragging;
        /// <summary>
        /// Written by dataManagerMouseMoveHandler and reported as the drag effect by
        /// OnTreeDragOver.
        /// </summary>
        private DragDropEffects _allowedEffects = DragDropEffects.None;

        #endregion

        #region events

        public event EventHandler<ContextMenuEventArgs> ContextMenuIsOpening;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        public IRootNode RootNode
        {
            get { return (IRootNode)GetValue(RootNodeProperty); }
            // PropertyChanged is raised only when this CLR setter is used; bindings and direct
            // SetValue calls bypass it.
            set { SetValue(RootNodeProperty, value); RaisePropertyChanged("RootNode"); }
        }

        public IBaseNode[] SelectedObjects
        {
            // Returns a snapshot array, so later selection changes do not alter a copy already
            // taken, as in the Delete key handler.
            get { return RootNode.SelectedItems.ToArray(); }
        }

        public DataTemplate TreeItemTemplate
        {
            get { return (DataTemplate)GetValue(TreeItemTemplateProperty); }
            set { SetValue(TreeItemTemplateProperty, value); }
        }

        /// <summary>
        /// Explicit interface member that forwards to this control's own ContextMenu property.
        /// </summary>
        System.Windows.Controls.ContextMenu IMultiSelectContextMenuConsumer.ContextMenu
        {
            get { return this.ContextMenu; }
            set { this.ContextMenu = value; }
        }

        #endregion

        #region constructor

        public ExtendedTreeView()
        {
            InitializeComponent();
            ContextMenuOpening += contextMenuOpeningHandler;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Deletes every given node, asking once for confirmation only if at least one node
        /// requires it. An empty array does nothing, since Any is false and the loop has no items.
        /// </summary>
        public static void DeleteNodes(IBaseNode[] selectedNodes)
        {
            if (selectedNodes.Any(n => n.RemoveRequiresConfirmation()))
            {
                // First is safe here because Any returned true, so the array is non-empty.
                string message = selectedNodes.First().RemoveConfirmationMessage;

                // The first node's message is shown only if it is non-empty and every node carries
                // exactly the same message; otherwise a generic message is built.
                if (string.IsNullOrEmpty(message) ||
                    !selectedNodes.All(n => n.RemoveConfirmationMessage != null && n.RemoveConfirmationMessage.Equals(message)))
                {
                    if (selectedNodes.Length == 1)
                    {
                        message = string.Format(Properties.Resources.DoYouWantToDelete0, selectedNodes.First().Text);
                    }
                    else
                    {
                        message = Properties.Resources.DoYouWantToDeleteTheseItems + Environment.NewLine;

                        // With six nodes the text lists the first four names, one per line, then a
                        // line with "..."; with four or fewer all names are listed.
                        if (selectedNodes.Length > 4)
                        {
                            message = message + string.Join(Environment.NewLine, selectedNodes.Take(4).Select(n => n.Text));
                            message = message + Environment.NewLine + "...";
                        }
                        else
                        {
                            message = message + string.Join(Environment.NewLine, selectedNodes.Select(n => n.Text));
                        }
                    }
                }

                // Any answer other than Yes cancels the whole batch, so no node is deleted.
                if (MessageBoxHelper.ShowQuestion(message, Properties.Resources.DeleteConfirmationRequired) != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            foreach (var node in selectedNodes)
            {
                node.Delete();
            }
        }

        #endregion

        #region Methods

        private void contextMenuOpeningHandler(object sender, ContextMenuEventArgs e)
        {
            // Copying the delegate first avoids a null call if the last subscriber detaches
            // between the check and the invocation.
            var localHandler = ContextMenuIsOpening;
            if (localHandler != null)
            {
                localHandler(this, e);
            }
        }

        #region TreeViewItem events

        /// <summary>
        /// Values that are not BaseNode are ignored. While the left button is pressed, the node is
        /// only remembered and committed later by drag start or context-menu mouse down.
        /// </summary>
        private void onTreeSelectionChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (_isSelectingNewNode)
            {
                return;
            }

            BaseNode node = e.NewValue as BaseNode;
            if (node == null)
            {
                return;
            }

            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                _newlySelectedNodeOfMouseDown = node;
                return;
            }

            // Keyboard or other non-mouse selection commits immediately and clears any pending
            // mouse-down node.
            RootNode.SelectedItemChangedHandler(node);
            _newlySelectedNodeOfMouseDown = null;
        }

        /// <summary>
        /// Runs the default action only for leaf nodes (no children); any exception it throws is
        /// shown in an error box instead of propagating.
        /// </summary>
        private void onTreeViewItemSelected(object sender, MouseButtonEventArgs e)
        {
            try
            {
                TreeViewItem treeViewItem = TreeHelper.TryFindParentOrSelf<TreeViewItem>(e.OriginalSource as DependencyObject);
                IBaseNode node = null;
                if (treeViewItem != null)
                {
                    node = treeViewItem.Header as IBaseNode;

                    if (node != null && node.Children.Count == 0)
                    {
                        node.ExecuteDefaultAction();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void onTreeViewItemFocus(object sender, RoutedEventArgs e)
        {
            // Remembers the last focused item so a click on empty space can clear its visual
            // selection.
            _selectedTreeViewItem = e.OriginalSource as TreeViewItem;
        }

        private void onTreeViewItemPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);

            TreeViewItem clickedItem = TreeHelper.TryFindParentOrSelf<TreeViewItem>(e.OriginalSource as DependencyObject);

            // A release outside any item clears the model selection and the visual one, then
            // refocuses the tree and drops the pending node.
            if (clickedItem == null)
            {
                RootNode.DeselectAll();

                if (_selectedTreeViewItem != null)
                {
                    _selectedTreeViewItem.IsSelected = false;
                    treeView.Focus();
                }

                _newlySelectedNodeOfMouseDown = null;
            }
            else if (e.ChangedButton == MouseButton.Right && !clickedItem.IsSelected)
            {
                // Right click on an unselected item selects it visually under the guard flag, then
                // adds it to the model only if not already there.
                _isSelectingNewNode = true;
                clickedItem.IsSelected = true;
                _isSelectingNewNode = false;

                IBaseNode node = clickedItem.Header as IBaseNode;

                if (!RootNode.SelectedItems.Contains(node))
                    RootNode.SelectedItemChangedHandler(node);
            }
        }

        #endregion
        #region TreeView events

        private void onTreeMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only mouse downs on tree items set the drag origin.
            if (!(sender is TreeViewItem)) 
            {
                return;
            }

            _startPoint = e.GetPosition(treeView);
        }

        private void onTreeMouseMove(object sender, MouseEventArgs e)
        {
            Point mousePos;

            if (_isDragging)
            {
                return;
            }

            _isDragging = true;

            // A drag begins only with the left button held and neither Ctrl key down.
            if (e.LeftButton == MouseButtonState.Pressed &&
                !Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl))
            {
                mousePos = e.GetPosition(treeView);

                // Either axis alone can trigger: with a threshold of 4, moving from (10,10) to
                // (12,16) starts a drag because 6 exceeds 4 vertically.
                if (Math.Abs(mousePos.X - _startPoint.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(mousePos.Y - _startPoint.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    // If the pressed node is outside the current selection, the selection is
                    // replaced by it; if it is already selected, the existing multi-selection is
                    // dragged.
                    if (_newlySelectedNodeOfMouseDown != null && !_newlySelectedNodeOfMouseDown.IsSelected)
                    {
                        RootNode.DeselectAll();
                        RootNode.SelectedItemChangedHandler(_newlySelectedNodeOfMouseDown);
                    }

                    _newlySelectedNodeOfMouseDown = null;

                    // Every selected node must be draggable and not being renamed, or no drag
                    // starts.
                    if (RootNode.SelectedItems.All(n => n.CanDrag() && !n.IsRenaming))
                    {
                        // Assign the source of the drag operation.
                        string[] filesToExport = RootNode.SelectedItems.OfType<IFileNode>().Select(fn => fn.FilePath).ToArray();

                        // The data object carries the selected nodes under a custom format plus
                        // the paths of selected file nodes as FileDrop, so file targets outside
                        // the tree also receive data.
                        DragDropDataObject dragObject = new DragDropDataObject("CustomDragSource", RootNode.SelectedItems);
                        dragObject.SetData(DataFormats.FileDrop, filesToExport);

                        // Start the drag-and-drop operation with our DataObject subclass DragDropDataObject.
                        DragDrop.DoDragDrop(treeView, dragObject, DragDropEffects.All);
                    }
                }
            }

            // Reset after DoDragDrop returns, re-enabling drag detection.
            _isDragging = false;
        }

        private void contextMenuMouseDownHandler(object sender, MouseButtonEventArgs eMouseButton)
        {
            // Commits the selection deferred during the left-button press.
            if (_newlySelectedNodeOfMouseDown != null)
            {
                RootNode.SelectedItemChangedHandler(_newlySelectedNodeOfMouseDown);
            }

            _newlySelectedNodeOfMouseDown = null;
        }

        #endregion

        #region Data transfer

        private void dataManagerMouseMoveHandler(object sender, DragEventArgs e)
        {
            Point mousePoint = e.GetPosition(treeView);

            // Move is allowed only when the pointer is past the drag distance from _startPoint and
            // the node under it accepts the drop; every other case yields None.
            if (Math.Abs(mousePoint.X - _startPoint.X) > SystemParameters.MinimumHorizontalDragDistance ||
                Math.Abs(mousePoint.Y - _startPoint.Y) > SystemParameters.MinimumVerticalDragDistance)
            {
                IBaseNode node = TreeHelper.TryFindParentOrSelf<TreeViewItem>(e.OriginalSource as DependencyObject).Header as IBaseNode;

                if (node != null && node.CanDrop(e))
                {
                    // Set only Move as the allowed effect. We do not allow Copy.
                    _allowedEffects = DragDropEffects.Move;
                    return;
                }
            }

            _allowedEffects = DragDropEffects.None;
        }

        private void OnTreeDragOver(object sender, DragEventArgs e)
        {
            // Marking the event handled makes the computed effect the one reported.
            e.Effects = _allowedEffects;
            e.Handled = true;
        }

        private void dataManagerDropHandler(object sender, DragEventArgs e)
        {
            TreeViewItem treeViewItem = TreeHelper.TryFindParentOrSelf<TreeViewItem>(e.OriginalSource as DependencyObject);
            IBaseNode node = treeViewItem.Header as IBaseNode;

            if (node != null)
            {
                // Source is replaced by the target node before Drop is called.
                if (node.CanDrop(e))
                {
                    e.Source = node;
                    node.Drop(e);
                }
            }

            //deselect and select focused item
            RootNode.DeselectAll();
            // Whether or not the drop was accepted, the selection is reset to the target node,
            // which is then focused.
            RootNode.SelectedItemChangedHandler(node);

            treeViewItem.Focus();
        }

        #endregion

        #region Keyboard event

        private void manageKeyboardPressHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                IBaseNode[] selectedNodeList = this.SelectedObjects;

                // Deletion needs every selected node to be deletable and none renaming; the key is
                // marked handled either way.
                if (!selectedNodeList.Any(selectedNode2 => selectedNode2.IsRenaming) &&
                    selectedNodeList.All(selectedNode2 => selectedNode2.CanDelete()))
                {
                    DeleteNodes(selectedNodeList);
                }

                e.Handled = true;
            }
            else if (e.Key == Key.F2)
            {
                // F2 renames only the first selected node, if it allows renaming.
                IBaseNode selectedNode = RootNode.SelectedItems.FirstOrDefault();

                if (selectedNode != null && selectedNode.CanRename)
                {
                    selectedNode.StartRename();
                }

                e.Handled = true;
            }
        }

        #endregion

        private void RaisePropertyChanged(string prop)
        {
            if (PropertyChanged != null)
            { PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(prop)); }
        }

        private void onFrameworkElementRequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            // Marking the request handled stops the tree from scrolling items into view when they
            // ask for it.
            e.Handled = true;
        }

        #endregion
    }
}
