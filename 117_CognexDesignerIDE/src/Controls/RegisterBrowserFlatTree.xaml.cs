/*
 * A WPF user control that shows the view model's register tree as a flat ListView of rows, using a
 * FlatTreeSource built from the view model's Root. Which columns appear comes from a
 * comma-separated ColumnConfiguration matched against the columns declared in XAML. Filter and
 * feature settings pass straight through to the ViewModel. The node the user selected is
 * remembered and selected again after every rebuild of the rows, with a guard flag so that this
 * reselection is not mistaken for a user choice. Mouse handlers start a drag of the selected node,
 * and context menus are built from the node's info provider; Cleanup unsubscribes and disposes the
 * flat tree and the view model.
 */
namespace Cognex.Designer.IDE.Controls
{
	using System;
    using System.Collections.Generic;
    using System.IO;
	using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Automation;
	using System.Windows.Controls;
	using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
	using Cognex.Designer.Core;
	using Cognex.Designer.IDE.Controls.Internal.FlatTree;
	using Cognex.Designer.IDE.Controls.ViewModel;
	using Cognex.Designer.UI.Utils;
    using Cognex.Diagnostics.Logging;
    using Image = System.Windows.Controls.Image;

    /// <summary>
	/// Interaction logic for RegisterBrowserFlatTree.xaml
	/// </summary>
	public partial class RegisterBrowserFlatTree : UserControl
    {
        /// <summary>
        /// Only used to log exceptions thrown by a node's default action on double-click.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(Assembly.GetExecutingAssembly());

        /// <summary>
        /// A mapping of column automation IDs to their columns.
        /// </summary>
        private readonly Dictionary<string, GridViewColumn> mAutomationIDColumnMap;

        /// <summary>
        /// Created once in the constructor; its Rows collection is the list's ItemsSource, and its
        /// root is replaced whenever ViewModel changes.
        /// </summary>
        private readonly FlatTreeSource mFlatTree;
        /// <summary>
        /// Holds the normalized form produced by the setter, not necessarily the string that was
        /// assigned.
        /// </summary>
        private string mColumnConfiguration;
        /// <summary>
        /// Window-relative position of the last single left click, compared with later mouse moves
        /// to apply the drag threshold.
        /// </summary>
        private Point mLastMouseDown;
        /// <summary>
        /// Armed by a single click, disarmed by a double-click or once a drag starts, so one press
        /// starts at most one drag.
        /// </summary>
        private bool mIsAboutToStartDrag;
        private IApplicationComponent mSelectedItem;
        /// <summary>
        /// Set only from user selections; OnFlatTreeRebuilt looks for this node by reference among
        /// the new rows.
        /// </summary>
        private RegisterTreeNodeViewModel mCurrentSelectedNode;
        /// <summary>
        /// True only while OnFlatTreeRebuilt assigns the selection, so that reselection does not
        /// overwrite mCurrentSelectedNode.
        /// </summary>
        private bool mIgnoreSelectionChange;

        /// <summary>
        /// The ViewModel setter goes through this key, and its change callback rebinds the flat
        /// tree's root.
        /// </summary>
        private static readonly DependencyPropertyKey ViewModelPropertyKey;

        static RegisterBrowserFlatTree()
        {
            ViewModelPropertyKey = DependencyProperty.RegisterReadOnly(
                nameof(ViewModel), typeof(RegisterBrowserViewModel), typeof(RegisterBrowserFlatTree),
                new PropertyMetadata(null, ViewModelPropertyChanged));
        }

		public RegisterBrowserFlatTree()
        {
            // The map must exist before the column loop below fills it.
            this.mAutomationIDColumnMap = new Dictionary<string, GridViewColumn>();

            // Creates the list, grid view and XAML columns that the following steps use.
            this.InitializeComponent();

            // Create the flattened meta-tree.
            this.mFlatTree = new FlatTreeSource(this.Dispatcher);
            // Subscribed here and removed in Cleanup; the handler restores the selected node after
            // rows are rebuilt.
            this.mFlatTree.Rebuilt += this.OnFlatTreeRebuilt;
            this._listView.ItemsSource = this.mFlatTree.Rows;

            // Each XAML column whose automation ID starts with "Column_" is keyed by the rest of
            // the ID, e.g. "Column_Name" becomes "Name" (Substring(7) skips the seven-character
            // prefix). Columns without such an ID are skipped and disappear for good once the
            // setter clears the grid. Two columns with the same ID would make Dictionary.Add
            // throw.
            foreach (GridViewColumn column in this._gridView.Columns)
            {
                string cc = AutomationProperties.GetAutomationId(column);
                if (string.IsNullOrEmpty(cc))
                {
                    continue;
                }

                const string prefix = "Column_";
                if (!cc.StartsWith(prefix))
                {
                    continue;
                }

                this.mAutomationIDColumnMap.Add(cc.Substring(7), column);
            }

            this.expandAllButtonImage.Source = new BitmapImage(
                new Uri("/Cognex.Designer.IDE;component/Images/tree_expand.png", UriKind.Relative));
            this.collapseAllButtonImage.Source = new BitmapImage(
                new Uri("/Cognex.Designer.IDE;component/Images/tree_collapse.png", UriKind.Relative));

            // Clears the XAML column set and adds back the named columns in this order; names not
            // in the map are dropped.
            this.ColumnConfiguration = "DisplayName,Name,Type,Description,Path";
        }

		public string ColumnConfiguration
		{
			get => this.mColumnConfiguration;
            set
            {
                // Compares the raw value with the stored normalized one, so "Name,Type" assigned
                // twice does nothing, but " Name,Type" rebuilds the columns every time.
                if (this.mColumnConfiguration == value)
                {
                    return;
                }

				// Remove all columns.
				this._gridView.Columns.Clear();
                this.mColumnConfiguration = value;

                // Null or empty leaves the grid with no columns and stores the value unchanged.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

				string[] automationIDs = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				// Entries are trimmed and unknown IDs dropped, e.g. " Name, Foo,Type" becomes
				// "Name,Type". Duplicates are removed, keeping the first occurrence.
				string[] names = automationIDs.Select(c => c.Trim()).Where(this.IsKnownColumn).Distinct().ToArray();

                // Reformat the string to normalize it.
                this.mColumnConfiguration = string.Join(",", names);

                foreach (string name in names)
                {
                    // Every name passed IsKnownColumn, so the lookup always finds its column.
                    this._gridView.Columns.Add(this.mAutomationIDColumnMap[name]);
                }
            }
		}

		public RegisterBrowserViewModel ViewModel
		{
			get => (RegisterBrowserViewModel)this.GetValue(ViewModelPropertyKey.DependencyProperty);
            set => this.SetValue(ViewModelPropertyKey, value);
        }

        /// <summary>
        /// This and the following pass-through properties read ViewModel without a null check, so
        /// ViewModel must be set before they are used.
        /// </summary>
        public bool EnableTags
        {
            get => this.ViewModel.EnableTags;
            set => this.ViewModel.EnableTags = value;
        }

        public bool EnableFunctions
        {
            get => this.ViewModel.EnableFunctions;
            set => this.ViewModel.EnableFunctions = value;
        }

        public bool EnableScripts
        {
            get => this.ViewModel.EnableScripts;
            set => this.ViewModel.EnableScripts = value;
        }

        public bool EnableWebPages
        {
            get => this.ViewModel.EnableWebPages;
            set => this.ViewModel.EnableWebPages = value;
        }

        public Func<ITreeNodeInfoProvider, bool> IncludeNode
        {
            get => this.ViewModel.IncludeNode;
            set => this.ViewModel.IncludeNode = value;
        }

        public bool FilterByWriteAccess
        {
            get => this.ViewModel.FilterByWriteAccess;
            set => this.ViewModel.FilterByWriteAccess = value;
        }

        public Type FilterByToDataType
        {
            get => this.ViewModel.FilterByToDataType;
            set => this.ViewModel.FilterByToDataType = value;
        }

        public Type FilterByFromDataType
        {
            get => this.ViewModel.FilterByFromDataType;
            set => this.ViewModel.FilterByFromDataType = value;
        }

        public Func<IApplicationComponent, bool> CustomFilter
        {
            get => this.ViewModel.CustomFilter;
            set => this.ViewModel.CustomFilter = value;
        }

        public string Zone
        {
            get => this.ViewModel.Zone;
            set => this.ViewModel.Zone = value;
        }

        public Func<IApplicationComponent, IEnumerable<ITreeNodeInfoProvider>> InfoProviderFactory
        {
            get => this.ViewModel.InfoProviderFactory;
            set => this.ViewModel.InfoProviderFactory = value;
        }

        /// <summary>
        /// Component of the last selected row's node; null when nothing is selected or the node has
        /// no info provider.
        /// </summary>
        internal IApplicationComponent SelectedItem => this.mSelectedItem;

        /// <summary>
        /// The returned object comes straight from the view model.
        /// </summary>
        public IDisposable SuspendFilterUpdates()
        {
            return this.ViewModel.SuspendFilterUpdates();
        }

        private static void ViewModelPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var control = (RegisterBrowserFlatTree)dependencyObject;
            // A null new value passes a null root to SetRoot.
            control.mFlatTree.SetRoot((e.NewValue as RegisterBrowserViewModel)?.Root);
        }

		public void Cleanup()
		{
			// The handler is removed before the flat tree is disposed; the view model is disposed
			// as well, so the control is not usable afterwards.
			this.mFlatTree.Rebuilt -= this.OnFlatTreeRebuilt;
			this.mFlatTree.Dispose();

			RegisterBrowserViewModel vm = this.ViewModel;
			if (vm == null)
			{
				return;
			}

			vm.Dispose();
		}

        public void SetTextboxToFocus()
        {
	        try
	        {
		        // Any exception from Focus is swallowed, so the call never fails.
		        this.FilterText.Focus();
	        }
	        catch (Exception)
	        {
		        //Do nothing, can't focus
	        }
        }

        private void OnFlatTreeRebuilt(object sender, EventArgs e)
        {
            if (this.mCurrentSelectedNode == null)
            {
                return;
            }

            // If the remembered node is no longer among the rows, e.g. it was filtered out, the
            // list's selection is left as it is.
            FlatTreeRow matchingRow = this.mFlatTree.Rows.FirstOrDefault(row => ReferenceEquals(row.Node, this.mCurrentSelectedNode));
            if (matchingRow == null)
            {
                return;
            }

			// Assigning SelectedItem raises SelectionChanged at once, so the guard must surround
			// the assignment.
			this.mIgnoreSelectionChange = true;
            this._listView.SelectedItem = matchingRow;
            this.mIgnoreSelectionChange = false;
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var row = this._listView.SelectedItem as FlatTreeRow;
            // A null row, e.g. a selection cleared by a rebuild, keeps mCurrentSelectedNode so the
            // node can still be restored later.
            if (row != null && !this.mIgnoreSelectionChange)
            {
                this.mCurrentSelectedNode = row.Node;
            }

            // Updated on every change, including guarded reselections and cleared selections.
            this.mSelectedItem = row?.Node?.InfoProvider?.Component;
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
		    try
		    {
				// Acts on the selected row, not on the row under the cursor.
				if (!(this._listView.SelectedItem is FlatTreeRow row))
				{
					return;
				}

				if (row.Node.InfoProvider != null)
				{
					row.Node.InfoProvider?.ExecuteDefaultAction();
				}
			}
			catch (Exception ex)
			{
			    // Exceptions from the default action are logged and not rethrown.
			    Logger.ErrorException(ex.Message, ex);
			}
        }

		private void OnExpandAllClicked(object sender, RoutedEventArgs e)
		{
			RegisterBrowserViewModel viewModel = this.ViewModel;
			if (viewModel == null)
			{
				return;
			}

			RegisterTreeNodeViewModel root = viewModel.Root;
			if (root == null)
			{
				return;
			}

			// Expands the whole tree from the root; OnCollapseAllClicked does the reverse.
			root.Expand(recurse:true);
		}

	    private void OnCollapseAllClicked(object sender, RoutedEventArgs e)
	    {
		    RegisterBrowserViewModel viewModel = this.ViewModel;
		    if (viewModel == null)
		    {
			    return;
		    }

		    RegisterTreeNodeViewModel root = viewModel.Root;
		    if (root == null)
		    {
			    return;
		    }

			root.Collapse(recurse: true);
	    }

	    protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
		    // Sometimes when users click on buttons in this control (double-click), they end up
		    // dragging the item and moving it.  This explicitly detects if someone double-clicked
		    // and avoids arming a drag-drop operation.
		    if (e.ClickCount == 1)
		    {
				// Measured relative to the window, the same reference OnMouseMove uses.
				this.mLastMouseDown = e.GetPosition(null);
				this.mIsAboutToStartDrag = true;
		    }
		    else
		    {
				this.mIsAboutToStartDrag = false;
		    }

			base.OnPreviewMouseLeftButtonDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

			Point mousePos = e.GetPosition(null);
			// Moves smaller than the system drag distance on both axes are ignored; with
			// thresholds of 4, a move of (3,3) does nothing while (5,0) may start a drag.
			if ((Math.Abs(mousePos.X - this.mLastMouseDown.X) < SystemParameters.MinimumHorizontalDragDistance) &&
			    (Math.Abs(mousePos.Y - this.mLastMouseDown.Y) < SystemParameters.MinimumVerticalDragDistance))
			{
				base.OnMouseMove(e);
				return;
			}

			// A drag also needs a selected row and a press that is still armed.
			if (!(this._listView.SelectedItem is FlatTreeRow selectedRow) || !this.mIsAboutToStartDrag)
			{
				base.OnMouseMove(e);
				return;
			}

			// Disarmed first so further moves during the same press cannot start a second drag.
			this.mIsAboutToStartDrag = false;
			// Captured so the button release comes back to this control, where OnMouseLeftButtonUp
			// releases it.
			this.CaptureMouse();
			this.ViewModel.StartDragDrop(this, new[] { selectedRow.Node });
			base.OnMouseMove(e);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
			// When captured, the release only ends the capture and base handling is skipped.
			if (this.IsMouseCaptured)
			{
				this.ReleaseMouseCapture();
			}
			else
			{
				base.OnMouseLeftButtonUp(e);
			}
        }

        /// <summary>Raised with the right-clicked selection once its context menu is built and before it opens, so that a host can add entries.</summary>
        public event System.Action<RegisterTreeNodeViewModel[]> ContextMenuCreated;

        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
			// To figure out which node is right-clicked, we have to walk the visual tree looking for
			// a ListViewItem.
			var item = FindAncestor<ListViewItem>(e.OriginalSource as DependencyObject);
			// Cleared first so that right-clicking empty space or a node without an info provider
			// shows no stale menu.
			this.ContextMenu = null;
			if (item == null)
			{
				return;
			}

			// Select the right-clicked node
			item.IsSelected = true;

			// The ListViewItem's DataContext is the FlatTreeRow bound to it.
			RegisterTreeNodeViewModel selectedNode = (item.DataContext as FlatTreeRow)?.Node;
			if (selectedNode?.InfoProvider == null)
			{
				return;
			}

			// The same single-node array is each entry's command parameter and the event argument.
			RegisterTreeNodeViewModel[] selection = new[] { selectedNode };

			// The menu order is Refresh (with a null selection, since it refreshes the whole
			// view), separator, Collapse, Expand, then each provider category preceded by its own
			// separator.
			var menu = new ContextMenu();

			// Insert a "refresh" item to refresh all nodes in this view.
			menu.Items.Add(this.MakeMenuItem(new ContextMenuEntry
			{
				Header = Cognex.Designer.IDE.Properties.Resources.Refresh,
				Tooltip = Cognex.Designer.IDE.Properties.Resources.RefreshNodes,
				Command = new RelayCommand(_ => this.ViewModel.Refresh()),
			}, null));
			menu.Items.Add(new Separator());

			// All nodes get a "Collapse" and "Expand" entry.
			menu.Items.Add(
				this.MakeMenuItem(
					new ContextMenuEntry
					{
						Header = Cognex.Designer.IDE.Properties.Resources.Collapse,
						Tooltip = Cognex.Designer.IDE.Properties.Resources.CollapseNodes,
						Command = new RelayCommand(CollapseSelection),
					}, selection));
			menu.Items.Add(
				this.MakeMenuItem(
					new ContextMenuEntry
					{
						Header = Cognex.Designer.IDE.Properties.Resources.Expand,
						Tooltip = Cognex.Designer.IDE.Properties.Resources.ExpandNodes,
						Command = new RelayCommand(ExpandSelection),
					}, selection));

			// GroupBy keeps categories in order of first appearance and entries in their original
			// order within each.
			foreach (var category in selectedNode.InfoProvider.GetContextMenuItems().GroupBy(entry => entry.Category))
			{
				menu.Items.Add(new Separator());
				foreach (ContextMenuEntry entry in category)
				{
					menu.Items.Add(this.MakeMenuItem(entry, selection));
				}
			}

			this.ContextMenu = menu;
			// Raised after the menu is assigned, so handlers can reach it through ContextMenu.
			this.ContextMenuCreated?.Invoke(selection);
			base.OnContextMenuOpening(e);
        }

        private MenuItem MakeMenuItem(ContextMenuEntry entry, RegisterTreeNodeViewModel[] selection)
        {
	        // Tag keeps the source entry, and the selection travels as CommandParameter to the
	        // command.
	        var item = new MenuItem
	                   {
		                   Header = entry.Header,
		                   ToolTip = entry.Tooltip,
		                   Tag = entry,
		                   CommandParameter = selection,
	                   };

	        // Entries without a command are shown but disabled.
	        if (entry.Command == null)
	        {
		        item.IsEnabled = false;
	        }
	        else
	        {
		        item.Command = entry.Command;
		        // Enabled state is worked out here from CanExecute against the same selection the
		        // command will receive.
		        item.IsEnabled = entry.Command.CanExecute(selection);
	        }

	        if (entry.Icon != null)
	        {
		        item.Icon = new Image
		                    {
			                    Source = entry.Icon,

			                    // Make it not blurry
			                    Width = 16.0,
			                    Height = 16.0,
		                    };
	        }
	        return item;
        }

        private static void CollapseSelection(object o)
        {
            // The parameter is the selection array MakeMenuItem set as CommandParameter; every
            // element is collapsed recursively.
            RegisterTreeNodeViewModel[] selection = (RegisterTreeNodeViewModel[])o;
            for (int i = 0; i < selection.Length; ++i)
            {
                selection[i].Collapse(recurse: true);
            }
        }

        private static void ExpandSelection(object o)
        {
            // Same as CollapseSelection, but expands each node recursively.
            RegisterTreeNodeViewModel[] selection = (RegisterTreeNodeViewModel[])o;
            for (int i = 0; i < selection.Length; ++i)
            {
                selection[i].Expand(recurse: true);
            }
        }

        /// <summary>
        /// Returns the starting element itself if it is a T, otherwise the nearest visual parent of
        /// type T, or null when the walk reaches the top.
        /// </summary>
        private static T FindAncestor<T>(DependencyObject current)
            where T : DependencyObject
        {
            while (current != null)
            {
                if (current is T typed)
                {
                    return typed;
                }

                current = VisualTreeHelper.GetParent(current);
            }

            return null;
        }

        private bool IsKnownColumn(string automationID)
        {
            // Keys are the automation IDs without their "Column_" prefix, compared with the
            // dictionary's default case-sensitive comparer.
            return this.mAutomationIDColumnMap.ContainsKey(automationID);
        }
    }
}
