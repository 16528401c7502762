/*
 * Wraps a WPF TreeView bound to an IRootNode and turns mouse, keyboard and drag-drop input into
 * calls on the root's selection model and on the nodes' own delete, rename, drop and default
 * actions. Selection is deferred while the left button is held: OnSelectedItemChanged parks the
 * node in _mouseNode, and then either mouse-up commits it or the first move past the system drag
 * distance selects it and starts a drag of the whole selection. OnDragEnter decides the drop
 * effect, and OnDraggingOver reports it until the next enter.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using Cognex.Designer.UI.Utils;
using Properties = Cognex.Designer.IDE.Explorer.Properties;

namespace Cognex.Designer.IDE.Explorer {
	/// <summary>
	/// Interaction logic for ExtendedTreeView.xaml
	/// </summary>
	public partial class ExtendedTreeView : UserControl, INotifyPropertyChanged, IMultiSelectContextMenuConsumer {
		/// <summary>
		/// Position relative to treeView, captured at left-button down on an item; both drag start
		/// and drag enter measure movement from it.
		/// </summary>
		private Point _startPoint;
		/// <summary>
		/// Node whose selection is pending while the left button is down; committed on button up or
		/// at drag start, then cleared.
		/// </summary>
		private IBaseNode _mouseNode;
		/// <summary>
		/// TreeViewItem that last raised Selected; its visual selection is cleared when a click
		/// lands outside every item.
		/// </summary>
		private TreeViewItem _mouseItem;
		/// <summary>
		/// True only around the programmatic right-click selection, so OnSelectedItemChanged
		/// ignores that change.
		/// </summary>
		private bool _isMouseDown;
		/// <summary>
		/// Reentrancy guard: it stays true through the blocking DoDragDrop call, so move events
		/// raised meanwhile return at once.
		/// </summary>
		private bool _isMouseDragged;
		private DragDropEffects _targetDropEffect;

		#region Dependency Properties
		public static readonly DependencyProperty RootNodeProperty = DependencyProperty.Register("RootNode", typeof(IRootNode), typeof(ExtendedTreeView), new PropertyMetadata(null));
		public static readonly DependencyProperty TreeItemTemplateProperty = DependencyProperty.Register("TreeItemTemplate", typeof(DataTemplate), typeof(ExtendedTreeView), new PropertyMetadata(null));
		#endregion

		#region events

		public event EventHandler<ContextMenuEventArgs> ContextMenuIsOpening;
		public event PropertyChangedEventHandler PropertyChanged;

		public IRootNode RootNode {
			get { return (IRootNode)GetValue(RootNodeProperty); }
			set {
				SetValue(RootNodeProperty, value);
				// A binding or style that sets the value through SetValue skips this setter and
				// raises no PropertyChanged.
				NotifyPropertyChanged("RootNode");
			}
		}

		public IBaseNode[] SelectedObjects {
			// Returns a copied array, so callers that delete while iterating are not affected by
			// changes to SelectedItems.
			get { return RootNode.SelectedItems.ToArray(); }
		}

		public DataTemplate TreeItemTemplate {
			get { return (DataTemplate)GetValue(TreeItemTemplateProperty); }
			set { SetValue(TreeItemTemplateProperty, value); }
		}


		#endregion
		public ExtendedTreeView() {		
			InitializeComponent();
			// listeners for track clicks...
			ContextMenuOpening += OnContextMenuOpening;
		}

		public static void DeleteNodes(IBaseNode[] selectedNodes) {
			// The prompt appears only when at least one node needs confirmation; otherwise every
			// node is deleted silently.
			if (selectedNodes.Any(n => n.RemoveRequiresConfirmation())) {
				string message = selectedNodes.First().RemoveConfirmationMessage;

				// The shared message is reused only if the first node's message is non-empty and
				// every node has exactly that text. Otherwise a generic prompt is built: for six
				// nodes it has the header, the first four names and then "...".
				if (string.IsNullOrEmpty(message) || !selectedNodes.All(n => n.RemoveConfirmationMessage != null && n.RemoveConfirmationMessage.Equals(message))) {
					if (selectedNodes.Length == 1) {
						message = string.Format(Properties.Resources.DoYouWantToDelete0, selectedNodes.First().Text);
					} else {
						message = Properties.Resources.DoYouWantToDeleteTheseItems + Environment.NewLine;
						if (selectedNodes.Length > 4) {
							message += string.Join(Environment.NewLine, selectedNodes.Take(4).Select(n => n.Text));
							message = message + Environment.NewLine + "...";
						} else {
							message += string.Join(Environment.NewLine, selectedNodes.Select(n => n.Text));
						}
					}
				}

				// Any answer other than Yes cancels the whole batch, so no node is deleted.
				if (MessageBoxHelper.ShowQuestion(message, Properties.Resources.DeleteConfirmationRequired) != MessageBoxResult.Yes)
					return;
			}

			foreach (var node in selectedNodes) {
				node.Delete();
			}
		}

		private void OnContextMenuOpening(object sender, ContextMenuEventArgs e) {
			if (ContextMenuIsOpening != null) {
				ContextMenuIsOpening(this, e);
			}
		}


		private void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
			// By handling SelectedItemChanged, we bypass the irritating behavior of the TreeView:
			// if a TreeViewItem is selected and you left-click on it again, it won't update the 
			// existing binding.
			if (_isMouseDown)
				return;
			// Only BaseNode instances are handled here; other selected values are ignored.
			var item = e.NewValue as BaseNode;
			if (item == null)
				return;

			// May be a drag operation... select only if they're not trying to drag multiple items
			if (Mouse.LeftButton == MouseButtonState.Pressed) {
				_mouseNode = item;
				return;
			}

			RootNode.SelectedItemChangedHandler(item);
			_mouseNode = null;
		}

		private void OnPreviewMouseUp(object sender, MouseButtonEventArgs e) {
			base.OnMouseUp(e);

			// A click outside any item clears both the model selection and the last item's visual
			// selection.
			var sourceItem = TreeHelper.TryFindParentOrSelf<TreeViewItem>(e.OriginalSource as DependencyObject);

			if (sourceItem == null) {
				RootNode.DeselectAll();
				if (_mouseItem != null) {
					_mouseItem.IsSelected = false;
					treeView.Focus();
				}
				_mouseNode = null;
			} else if (e.ChangedButton == MouseButton.Right && !sourceItem.IsSelected) {
				_isMouseDown = true;
				sourceItem.IsSelected = true;
				_isMouseDown = false;

				var header = sourceItem.Header as IBaseNode;
				if (!RootNode.SelectedItems.Contains(header))
					RootNode.SelectedItemChangedHandler(header);
			}
		}

		private void OnPreviewMouseDoubleClick(object sender, MouseButtonEventArgs e) {
			try {
				var item = TreeHelper.TryFindParentOrSelf<TreeViewItem>(e.OriginalSource as DependencyObject);
				if (item != null) {
					var node = item.Header as IBaseNode;
					// Only leaf nodes run their default action. Exceptions are shown in a message
					// box instead of propagating.
					if (node != null && node.Children.Count == 0) {
						node.ExecuteDefaultAction();
					}
				}
			} catch (Exception ex) {
				MessageBox.Show(ex.Message, "Node Not Found", MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		private void OnSelected(object sender, RoutedEventArgs e) {
			var styleInstance = e.OriginalSource as TreeViewItem;
			_mouseItem = styleInstance;
		}

		private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if (sender is TreeViewItem) {
				_startPoint = e.GetPosition(treeView);
			}
		}

		/// <summary>
		/// Because of how treeview works, you will always have MouseMove up until you either move up or down one item.
		/// Make sure you check for mouse down and drag coordinates before starting dragdrop
		/// </summary>
		private void OnPreviewMouseMove(object sender, MouseEventArgs e) {
			if (_isMouseDragged)
				return;
			_isMouseDragged = true;

			// A held Ctrl key means a multi-select click, so no drag starts.
			if (e.LeftButton == MouseButtonState.Pressed && (!Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl))) {
				Point mousePoint = e.GetPosition(treeView);
				// With a 4-pixel minimum, a move from (10,10) to (13,16) starts a drag, because
				// the vertical change of 6 exceeds 4.
				if (Math.Abs(mousePoint.X - _startPoint.X) > SystemParameters.MinimumHorizontalDragDistance ||
					Math.Abs(mousePoint.Y - _startPoint.Y) > SystemParameters.MinimumVerticalDragDistance) {
					// Dragging an unselected node replaces the selection with that node alone.
					if (_mouseNode != null && !_mouseNode.IsSelected) {
						this.RootNode.DeselectAll();
						this.RootNode.SelectedItemChangedHandler(_mouseNode);
					}
					_mouseNode = null;

					// A drag starts only if every selected node can be dragged and none is being
					// renamed.
					if (this.RootNode.SelectedItems.All(n => n.CanDrag() && !n.IsRenaming)) {
						var data = new DragDropDataObject("SelectedItems", this.RootNode.SelectedItems);

						// File nodes are also offered as FileDrop paths, so targets that accept
						// files can take them.
						string[] strings = this.RootNode.SelectedItems.OfType<IFileNode>().Select(n => n.FilePath).ToArray();
						data.SetData(DataFormats.FileDrop, strings);

						DragDrop.DoDragDrop(treeView, data, DragDropEffects.All);
					}
				}
			}
			_isMouseDragged = false;
		}

		private void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
			// A click that never became a drag commits the deferred selection here.
			if (_mouseNode != null) {
				this.RootNode.SelectedItemChangedHandler(_mouseNode);
			}
			_mouseNode = null;
		}

		private void OnDragEnter(object sender, DragEventArgs e) {
			System.Windows.Point mousePoint = e.GetPosition(treeView);
			// An enter still within drag distance of the start point counts as no drop.
			if (Math.Abs(mousePoint.X - _startPoint.X) > SystemParameters.MinimumHorizontalDragDistance ||
				Math.Abs(mousePoint.Y - _startPoint.Y) > SystemParameters.MinimumVerticalDragDistance) {

				var item = TreeHelper.TryFindParentOrSelf<TreeViewItem>(e.OriginalSource as DependencyObject);
				var node = item.Header as IBaseNode;
				if (node != null && node.CanDrop(e)) {
					_targetDropEffect = DragDropEffects.Move;
				} else {
					_targetDropEffect = DragDropEffects.None;
				}
			} else {
				_targetDropEffect = DragDropEffects.None;
			}
		}

		private void OnDraggingOver(object sender, DragEventArgs e) {
			e.Effects = this._targetDropEffect;
			// Marking the event handled keeps the effect chosen in OnDragEnter from being
			// replaced.
			e.Handled = true;
		}

		private void OnDrop(object sender, DragEventArgs e) {
			var sourceItem = TreeHelper.TryFindParentOrSelf<TreeViewItem>(e.OriginalSource as DependencyObject);
			var node = sourceItem.Header as IBaseNode;

			if (node != null && node.CanDrop(e)) {
				// The target node becomes the event source before its Drop runs.
				e.Source = node;
				node.Drop(e);
			}
			// After any drop, even a refused one, the target node becomes the sole selection.
			this.RootNode.DeselectAll();
			this.RootNode.SelectedItemChangedHandler(node);
			// don't set the item selected here... 
			sourceItem.Focus();
		}

		private void OnPreviewKeyUp(object sender, KeyEventArgs e) {
			if (e.Key == Key.Delete) {
				var selectedNodes = SelectedObjects;
				// Delete is swallowed while a node is being renamed and deletes nothing.
				if (selectedNodes.Any(n => n.IsRenaming)) {
					e.Handled = true;
					return;
				}

				// If even one selected node cannot be deleted, none are.
				if (selectedNodes.All(n => n.CanDelete())) {
					DeleteNodes(selectedNodes);
				}
				e.Handled = true;
			} else if (e.Key == Key.F2) {
				// F2 renames only the first selected node.
				var node = RootNode.SelectedItems.FirstOrDefault();
				if (node != null && node.CanRename) {
					node.StartRename();
				}
				e.Handled = true;
			}
		}

		private void OnRequestBringIntoView(object sender, RequestBringIntoViewEventArgs e) {
			// This keeps the horizontal scrollbar where it is instead of jumping around the window. 
			e.Handled = true;
		}

		private void NotifyPropertyChanged(String info) {
			// Copying the delegate to a local first means an unsubscribe between the null check
			// and the call cannot cause a null invocation.
			var handler = PropertyChanged;
			if (handler != null) {
				handler(this, new PropertyChangedEventArgs(info));
			}
		}

		/// <summary>
		/// Explicit interface member that reads and writes the control's own ContextMenu.
		/// </summary>
		System.Windows.Controls.ContextMenu IMultiSelectContextMenuConsumer.ContextMenu { get => this.ContextMenu; set => this.ContextMenu = value; }
	}
}
