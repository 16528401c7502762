/*
 * Shows a dockable explorer tree whose top-level nodes come from the imported dev services, with
 * expand/collapse buttons and inline renaming of nodes. The constructor stores the services, sets
 * the button icons and pane identity, and attaches the Loaded and Unloaded handlers. On the first
 * Loaded it builds a new root node, adds the service nodes, applies the startup expansion setting
 * and registers the tree with the multi-select context menu provider. Each Unloaded unregisters
 * the tree and each later Loaded registers it again. Key and focus handlers end or cancel a rename
 * typed into a node's text box.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Views.Internal.ViewModels;

namespace Cognex.Designer.IDE.Explorer
{
	[ExportToolWindow(ToolWindowName = ToolName)]
	public partial class DevExplorerTwo : ToolViewModelBase
	{
		public const string ToolName = "explorer";

		/// <summary>
		/// Only services that also implement IBaseNode become tree nodes; the rest are dropped in
		/// LoadServices.
		/// </summary>
		private readonly IEnumerable<IDevService> m_DevServices;

		/// <summary>
		/// Ensures the Loaded and Unloaded handlers are attached only once.
		/// </summary>
		private bool m_EventsSubscribed;
		/// <summary>
		/// Set after the first Loaded so the tree is built once, even though WPF may raise Loaded
		/// again for the same control.
		/// </summary>
		private bool m_DevExplorerLoaded;

		private IRootNode m_RootNode;

		[ImportingConstructor]
		public DevExplorerTwo(IDevEnvModeProvider modeProvider, [ImportMany] IEnumerable<IDevService> devServices) 
			: base(modeProvider) 
		{
			m_DevServices = devServices;
			InitializeComponent();

			this.expandAllButtonImage.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("/Cognex.Designer.IDE;component/Explorer/Images/expand-all-icon.png", System.UriKind.Relative));

            this.collapseAllButtonImage.Source =
                new System.Windows.Media.Imaging.BitmapImage(new System.Uri("/Cognex.Designer.IDE;component/Explorer/Images/collapse-all-icon.png", System.UriKind.Relative));
            Title = Cognex.Designer.IDE.Properties.Resources.ProjectExplorer;
            Name = @"DevExplorerDockPane";
            ContentId = @"DevExplorerDockPane";

            SubscribeToEvents();
        }

		public IRootNode RootNode
		{
			get { return m_RootNode; }
			set
			{
				m_RootNode = value;
				RaisePropertyChanged(@"RootNode");
			}
		}

		protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
		{
			
		}

		private void SubscribeToEvents()
		{
			if (m_EventsSubscribed)
				return;

			m_EventsSubscribed = true;
			Loaded += Explorer_Loaded;
			Unloaded += Explorer_Unloaded;
		}

		private void Explorer_Loaded(object sender, RoutedEventArgs e)
		{
			if (!m_DevExplorerLoaded)
			{
				RootNode = new RootNode();
				// The view gets the same root object, so children added by LoadServices appear in
				// it.
				ExtendedTreeView.RootNode = RootNode;
				LoadServices();
				// Expansion runs after LoadServices because the new root has no children before
				// that.
				SetExpandedHelper(ExtendedTreeView.RootNode, EnvironmentSettings.GetSetting<WorkspaceSettings>(@"WorkspaceSettings").ExplorerTreeNodesExpandedOnStartup);
				MultiSelectContextMenuProvider.AddControl(ExtendedTreeView);
				m_DevExplorerLoaded = true;
			}
			else
			{
				// Needed on every later load because Explorer_Unloaded removed the control.
				MultiSelectContextMenuProvider.AddControl(ExtendedTreeView);
			}
		}

		private void Explorer_Unloaded(object sender, RoutedEventArgs e)
		{
			MultiSelectContextMenuProvider.RemoveControl(ExtendedTreeView);
		}

		private void LoadServices()
		{
			// Sorts ascending by Index, so a service with Index 0 is added before one with Index
			// 2.
			foreach (IBaseNode node in from d in m_DevServices orderby d.Index select d as IBaseNode into n where n != null select n)
				RootNode.AddChild(node);
		}

		private void ExplorerTree_OnKeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return && sender is System.Windows.Controls.TextBox)
			{
				var treeViewItem = TreeHelper.TryFindParentOrSelf<System.Windows.Controls.TreeViewItem>(e.OriginalSource as DependencyObject);
				var baseNode = treeViewItem.Header as IBaseNode;
				// When the rename is not valid, focus stays in the text box so the user can
				// correct the name.
				if (baseNode != null && baseNode.IsRenameValid)
				{
					treeViewItem.Focus();
				}
				// Enter is marked handled even for an invalid name, so it goes no further.
				e.Handled = true;
			}
			else if (e.Key == Key.Escape)
			{
				if (sender is System.Windows.Controls.TextBox)
				{
					var treeViewItem = TreeHelper.TryFindParentOrSelf<System.Windows.Controls.TreeViewItem>(e.OriginalSource as DependencyObject);

					var baseNode = (treeViewItem.Header as IBaseNode);
					if (baseNode != null)
					{
						// Resets the edit buffer to the current name, discarding what was typed.
						baseNode.RenameTempText = baseNode.Text;
					}
					treeViewItem.Focus();
				}
			}
		}

        private void ExplorerTree_FocusableTextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            var treeViewItem = TreeHelper.TryFindParentOrSelf<System.Windows.Controls.TreeViewItem>(e.OriginalSource as DependencyObject);
            if (treeViewItem != null)
            {
                var baseNode = treeViewItem.Header as IBaseNode;
                if (baseNode != null)
                {
                    // Leaving the text box always ends rename mode, whether or not the name was
                    // committed.
                    baseNode.IsRenaming = false;
                }
            }
        }

        private void NameTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Numeric keypad plus and minus are typed into the name
			if (e.Key != Key.Add && e.Key != Key.Subtract)
				return;

			var insertedText = e.Key == Key.Subtract ? "-" : "+";

			var textBox = sender as System.Windows.Controls.TextBox;
			if (textBox == null) return;

			var index = textBox.SelectionStart;
			var text = textBox.Text.Substring(0, index);
			// Despite its name, this holds the text after the selection. For "abcd" with
			// SelectionStart 1 and SelectionLength 2, the prefix is "a" and this is "d", so
			// pressing plus gives "a+d" with the caret at 2.
			var selection = textBox.Text.Substring(index + textBox.SelectionLength, textBox.Text.Length - index - textBox.SelectionLength);

			textBox.Text = text + insertedText + selection;
			textBox.SelectionStart = index + 1;
			e.Handled = true;
		}

		// Update the UI of the explorer tree
		private void ExpandAll_Click(object sender, RoutedEventArgs e)
		{
			SetExpandedHelper(ExtendedTreeView.RootNode, true);
		}

		private void CollapseAll_Click(object sender, RoutedEventArgs e)
		{
			SetExpandedHelper(ExtendedTreeView.RootNode, false);
		}

		private static void SetExpandedHelper(IBaseNode thisNode, bool expanded)
		{
			// Null children end the recursion at leaf nodes.
			if (thisNode.Children == null)
			{
				return;
			}

			foreach (var child in thisNode.Children)
			{
				// Only descendants are changed; the node passed in, such as the root, keeps its
				// own state.
				child.IsExpanded = expanded;
				SetExpandedHelper(child, expanded);
			}
		}
	}
}
