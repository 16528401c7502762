/*
 * Presents the alarms held by an AlarmEventService as rows in a WPF DataGrid and keeps the two in
 * step in both directions. A readonly ObservableCollection of AlarmViewModel is the grid's item
 * source. When the view models change, OnAlarmsCollectionChanged adds new alarms to the service or
 * removes them. When the service changes, OnEventServerChanged receives those changes in 100 ms
 * batches on the dispatcher and merges them into the grid by name. The syncRoot lock covers the
 * swap of the service in OnSubjectChanged and OnSubjectChanging and both merge paths. Methods that
 * use eventserver depend on a service subject having been set first.
 */
namespace Cognex.Designer.Alarms.IDE.Documents
{
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.Expressions;
	using Cognex.Designer.Core.Internal;
	using Cognex.Designer.Core.ObjectModel;
	using Cognex.Designer.Core.ObjectModel.Internal;
	using Cognex.Designer.Editor.Modes;
	using Cognex.Designer.IDE.Controls.Internal;
	using Cognex.Designer.IDE.Documents;
	using Cognex.Designer.IDE.Explorer;
	using Cognex.Designer.IDE.Internal;
	using Cognex.Designer.IDE.Internal.Templating;
	using Cognex.Designer.UI.Utils;
	using Cognex.Diagnostics.Logging;
    using Cognex.Designer.Alarms.IDE.Properties;

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Reactive;
    using System.Reactive.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    ///     Interaction logic for AlarmsEditor.xaml
    /// </summary>
    public partial class AlarmsEditor : DocumentEditor
	{
		#region Static Members

		/// <summary>
		/// Only ApplyFilter writes to this logger, when setting the filter throws.
		/// </summary>
		private static readonly ILogger Logger = LogManager.GetLogger(typeof(AlarmsEditor));

		#endregion Static Members

		#region Public Members

        /// <summary>
        /// Event handler for <see cref="SelectedItem"/> changed.
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        ///     Gets the number of items in the collection.
        /// </summary>
        public int CollectionCount =>
			this.alarms == null ? -1 : this.alarms.Count;

        /// <summary>
        /// Gets a value indicating whether it is possible to add a new Alarm item.
        /// </summary>
        public bool CanAddNew => !this.IsEditing();

        /// <summary>
        /// Gets a value indicating whether it is possible to copy or delete the selected Alarm item.
        /// </summary>
        public bool CanCopyOrDelete =>
            !this.IsEditing() && this.IsItemSelected && (this.dataGrid.SelectedItem as AlarmViewModel).HasModel;

        /// <summary>
        /// Gets a value indicating whether it is possible to edit the selected Alarm item.
        /// </summary>
        public bool CanEdit =>
            !this.IsEditing() && this.IsItemSelected;

        /// <summary>
        /// Only AlarmViewModel rows count as a selection; any other kind of row item gives false.
        /// </summary>
        public bool IsItemSelected =>
            this.dataGrid.SelectedItem == null ? false : this.dataGrid.SelectedItem is AlarmViewModel;

        /// <summary>
        /// Gets the command used to open the expression editor for an Alarm.
        /// </summary>
		public RelayCommand OpenExpressionEditorCommand { get; } = new RelayCommand();

        /// <summary>
        ///     Gets/sets the currently selected item in the collection.
        /// </summary>
        public Alarm SelectedItem
        {
            get
            {
                // A row with no backing model yet, such as a new row not yet committed to the
                // service, reads as no selection.
                var item = this.dataGrid.SelectedItem as AlarmViewModel;
                if (item != null && item.HasModel)
                    return item.Model;

                return null;
            }
            set
            {
                // The match ignores case, as the duplicate check in ValidateName does; if no row
                // matches, FirstOrDefault yields null and the grid selection is cleared.
                var item = this.alarms.FirstOrDefault(rowItem => rowItem.Name.Equals(value.Name, StringComparison.OrdinalIgnoreCase));
                this.dataGrid.SelectedItem = item;
            }
        }

        /// <summary>
        /// Opens the Alarms expression editor.
        /// </summary>
        /// <param name="sender">The AlarmViewModel for which to open the expression editor.</param>
        public void OpenAlarmsExpressionEditor(object sender)
		{
			// The command parameter must be an AlarmViewModel; any other object makes the cast
			// throw.
			var l_AlarmViewModel = (AlarmViewModel)sender;

			// Alarm conditions must evaluate to bool, so the editor is limited to that type and
			// opens with the row's current expression.
			ExpressionEditorWindow expressionEditor = new ExpressionEditorWindow
			{
				ExpectedType = typeof(bool),
				ExpressionData = l_AlarmViewModel.Expression,
			};
			// The Zone is only set for rows that already have a model; a new row opens the editor
			// without one.
			if (l_AlarmViewModel.Model != null)
				expressionEditor.Zone = l_AlarmViewModel.Model.Handle.Zone;
			// ShowCenteredDialog returns a nullable bool, so only an explicit true (accepted)
			// applies the result; a cancelled or closed dialog leaves the row unchanged.
			if (expressionEditor.ShowCenteredDialog() == true)
			{
				l_AlarmViewModel.Expression = expressionEditor.ExpressionData;
				// Committing the whole row runs RowEditEnding, so the edited expression goes
				// through the same end-of-edit path as typed changes.
				this.dataGrid.CommitEdit(DataGridEditingUnit.Row, true);
			}
        }

        #endregion Public Members

        #region Protected Members

        /// <inheritdoc />
        protected override bool GetIsVisibleInTestMode() => true;

        /// <inheritdoc />
        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Leaving Edit mode throws away any half-finished row edit and reloads from the
            // service, so the grid shows the stored alarms; with no service there is nothing to
            // reload.
            if (args.Mode != DevEnvMode.Edit && this.eventserver != null)
            {
                this.dataGrid.CancelEdit();
                this.ReloadItems();
            }

            // The grid only accepts input in Edit mode.
            this.MyGrid.IsEnabled = args.Mode == DevEnvMode.Edit;
        }

        /// <inheritdoc />
        protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();

			this.Title = Properties.Resources.Alarms;

			// The lock keeps a batch from OnEventServerChanged from running while the service
			// reference and the rows are being replaced.
			lock (this.syncRoot)
			{
				this.eventserver = this.Subject as AlarmEventService;

				if (this.eventserver != null)
				{
                    // Rows are filled before the grid is bound, so the grid first binds to a
                    // complete list.
                    this.ReloadItems();
                    this.dataGrid.ItemsSource = this.alarms;

                    // Service changes are grouped into 100 ms windows and handed to the UI thread.
                    // The detach handler reads the field when the subscription is disposed;
                    // OnSubjectChanging disposes before the subject changes, so it detaches from
                    // the same service.
                    this.dataflowObserverSubscription = Observable
                        .FromEventPattern<NotifyCollectionChangedEventHandler, NotifyCollectionChangedEventArgs>(
                            handler => this.eventserver.CollectionChanged += handler,
                            handler =>
                            {
                                if (this.eventserver != null)
                                    this.eventserver.CollectionChanged -= handler;
                            })
                        .Buffer(TimeSpan.FromMilliseconds(100))
                        .ObserveOnDispatcher()
                        .Subscribe(events =>
                        {
                            // Buffer also emits empty lists for quiet windows, so these are
                            // skipped.
                            if (events.Count > 0)
                                this.OnEventServerChanged(events);
                        });
				}
				else
                {
					// A subject that is not an AlarmEventService leaves the grid empty.
					this.dataGrid.ItemsSource = null;
				}
			}
		}

        /// <inheritdoc />
        protected override void OnSubjectChanging(object value)
        {
			lock (this.syncRoot)
			{
				if (this.eventserver != null)
				{
					// The subscription only exists if a service was set, which is why disposal
					// depends on eventserver.
					this.dataflowObserverSubscription.Dispose();
				}
			}
		}
        #endregion Protected Members

        #region Private Members

		/// <summary>
		/// Guards the eventserver swap and the syncing between the rows and the service.
		/// </summary>
		private readonly object syncRoot = new object();

		/// <summary>
		/// The collection is cleared and refilled, never replaced, so the ItemsSource binding set
		/// in OnSubjectChanged stays valid.
		/// </summary>
		private readonly ObservableCollection<AlarmViewModel> alarms = new ObservableCollection<AlarmViewModel>();

		private AlarmEventService eventserver;

		private IDisposable dataflowObserverSubscription;

		/// <summary>
		/// True from BeginningEdit until RowEditEnding; while set, AddNewDataProvider does nothing.
		/// </summary>
		private bool fullyQualifyNameChecks;

		/// <summary>
		/// Set during ReloadItems so that OnAlarmsCollectionChanged does not push the reloaded rows
		/// back into the service.
		/// </summary>
		private bool isLoading;

		/// <summary>
		/// Keeps OnCurrentCellChanged from overwriting the remembered column while EditDataItem
		/// moves the current cell.
		/// </summary>
		private bool isEditingFromButton;

		/// <summary>
		/// Display index of the column last made current by the user; EditDataItem starts editing
		/// there.
		/// </summary>
		private int currentColumnIndex;

		private bool eventHandlersAttached;

		/// <summary>
		/// Worked out once on DragEnter and repeated on every DragOver.
		/// </summary>
		private DragDropEffects dragDropEffects;

        /// <summary>
        /// Pushes a row into the service. A row with no model gets one created and added as a
        /// child; a changed or renamed row has its model updated through CreateOrUpdateObject.
        /// </summary>
        private void AddNewDataProvider(AlarmViewModel viewModel)
		{
			if (this.fullyQualifyNameChecks)
				return;

			//model is null so create them
			if (!viewModel.HasModel)
			{
				var model = viewModel.CreateOrUpdateObject();
				this.eventserver.AddChild(model);
			}

			if (viewModel.HasChanged)
				viewModel.CreateOrUpdateObject();

			if (viewModel.HasNameChanged || viewModel.HasChanged)
			{
				_ = viewModel.ModelName;
				viewModel.CreateOrUpdateObject();
			}
		}

        private void AddNewItemClick(object sender, RoutedEventArgs e)
        {
            this.CreateAndInsertItem();
        }

        private void DuplicateAlarmClick(object sender, RoutedEventArgs e)
        {
			this.CopyItem();
        }

		/// <summary>
		/// Checks run in order and stop at the first failure. The row counts itself, so more than
		/// one match is a duplicate: rows "Alarm1" and "alarm1" give a count of 2 and fail.
		/// </summary>
		private void ValidateName(AlarmViewModel viewModel, ref bool isValid, ref string errorMessage)
		{
			if (this.alarms.Count(a => a.Name.Equals(viewModel.Name, StringComparison.OrdinalIgnoreCase)) > 1)
			{
				isValid = false;
				errorMessage += Properties.Resources.NameIsAlreadyInUse + Environment.NewLine;
				return;
			}

			// An existing model whose name is unchanged is already registered under that name, so
			// the registry check would always report it.
			if (viewModel.HasModel && !viewModel.HasNameChanged)
				return;

			// A new or renamed name must not clash with any object already in the register.
			if (Host.Register.Exists(viewModel.Name))
			{
				isValid = false;
				errorMessage += Properties.Resources.NameConflictWithAnExistingObjectInTheSystem;
				return;
			}

			// The last check sets isValid outright from the name-format rule.
			isValid = ObjectRegister.IsFullyQualifiedNameValid(viewModel.Name, ref errorMessage);
		}

		/// <summary>
		/// An empty name stops validation at once; otherwise messages pile up one per line and are
		/// trimmed into the result.
		/// </summary>
		private ValidationResult ValidateAlarm(AlarmViewModel viewModel)
		{
			bool isValid = true;
			string errorMessage = string.Empty;

			if (string.IsNullOrEmpty(viewModel.Name))
			{
				isValid = false;
				errorMessage += Properties.Resources.YouMustEnterAName + Environment.NewLine;
				return new ValidationResult(isValid, errorMessage.Trim());
			}

			this.ValidateName(viewModel, ref isValid, ref errorMessage);
			return new ValidationResult(isValid, errorMessage.Trim());
		}

        private void CopyItem()
        {
            // The selection is copied into an array first, so the loop does not walk the live
            // selection while rows are added.
            object[] items = new object[this.dataGrid.SelectedItems.Count];
            this.dataGrid.SelectedItems.CopyTo(items, 0);
            var itemsToCopy = items.OfType<AlarmViewModel>();
			AlarmViewModel viewModel = null;
			foreach (var itemToCopy in itemsToCopy)
			{
				var clone = (AlarmViewModel)itemToCopy.Clone();

                // The unique name is checked against the names in the service on each pass, so two
                // copies of one alarm still get different names.
                var uniqueName = ObjectRegister.GenerateUniqueName(clone.Name, this.eventserver.ChildComponents.Select(c => c.Name).ToList(), true);
                clone.Name = uniqueName;
                var model = clone.CreateOrUpdateObject();
                // The model goes into the service before the row is added; when that service
                // change arrives, OnEventServerChanged finds the name already in the grid and
                // skips it.
                this.eventserver.AddChild(model);
                this.alarms.Add(clone);
                viewModel = clone;
            }

            // The last copy is selected and brought into view; if nothing was copied, the
            // selection is cleared.
            this.dataGrid.SelectedItem = viewModel;
            if (viewModel != null) this.dataGrid.ScrollIntoView(viewModel);
        }

        /// <summary>
        /// Moves to the last row of the grid and starts editing its first column.
        /// </summary>
        private void CreateAndInsertItem()
        {
            this.dataGrid.Focus();
            this.dataGrid.SelectedIndex = this.dataGrid.Items.Count - 1;
            this.dataGrid.CurrentCell = new DataGridCellInfo(this.dataGrid.SelectedItem, this.dataGrid.Columns[0]);
            this.dataGrid.ScrollIntoView(this.dataGrid.SelectedItem);
            this.dataGrid.BeginEdit();
        }

		private void EditAlarmClick(object sender, RoutedEventArgs e)
		{
			this.EditDataItem();
		}

        private void EditDataItem()
        {
            // The flag is set only while the current cell is moved, so the column remembered from
            // the user's last click is kept.
            this.isEditingFromButton = true;
            this.dataGrid.Focus();
            this.dataGrid.ScrollIntoView(this.dataGrid.SelectedItem);
            this.dataGrid.CurrentCell = new DataGridCellInfo(this.dataGrid.SelectedItem, this.dataGrid.ColumnFromDisplayIndex(this.currentColumnIndex));
            this.dataGrid.BeginEdit();
            this.isEditingFromButton = false;
        }

        private bool IsEditing()
        {
            // The grid's Items view is an IEditableCollectionView; an add or edit in progress
            // blocks add, copy, delete and edit.
            var view = (IEditableCollectionView)this.dataGrid.Items;
            return view.IsAddingNew || view.IsEditingItem;
        }

        private void RaiseEditStateChanged()
        {
            this.RaisePropertyChanged("<unreadable:2042>");
            this.RaisePropertyChanged("<unreadable:2064>");
            this.RaisePropertyChanged("<unreadable:2082>");
        }

        /// <summary>
        /// Handles changes to the row list: added rows that pass validation are pushed to the
        /// service, and removed rows with a model that still has a parent are removed from it.
        /// </summary>
        private void OnAlarmsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.isLoading)
                return;

            lock (this.syncRoot)
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        foreach (var viewModel in e.NewItems.OfType<AlarmViewModel>())
                        {
                            // A row that fails validation is not added to the service.
                            if (!this.validationRule.ValidateObject.Invoke(viewModel).IsValid)
                                continue;

                            this.AddNewDataProvider(viewModel);
                        }
                        break;

                    case NotifyCollectionChangedAction.Remove:
                        foreach (var viewModel in e.OldItems.OfType<AlarmViewModel>())
                        {
                            // Rows with no model, or whose model has no parent, are not in the
                            // service, so there is nothing to remove.
                            if (!viewModel.HasModel || viewModel.Model.Parent == null)
                                continue;

                            this.eventserver.RemoveChild(viewModel.Model.Name);
                        }
                        break;
                }
            }

            this.RaisePropertyChanged("<unreadable:1980>");
        }

        /// <summary>
        /// Merges a batch of service changes into the rows; only Add and Remove are handled and
        /// other actions are ignored. A batch that arrives after the service was cleared is
        /// dropped.
        /// </summary>
        private void OnEventServerChanged(IEnumerable<EventPattern<NotifyCollectionChangedEventArgs>> events)
        {
            lock (this.syncRoot)
            {
                if (this.eventserver == null)
                    return;

                foreach (var pattern in events)
                {
                    var args = pattern.EventArgs;
                    if (args.Action == NotifyCollectionChangedAction.Add)
                    {
                        foreach (var alarm in args.NewItems.OfType<Alarm>())
                        {
                            // A name that already has a row, such as one just copied here, is not
                            // added twice.
                            if (this.FindViewModel(alarm.Name) != null)
                                continue;

                            // Inserts in ordinal name order, matching ReloadItems. With rows "A"
                            // and "C", adding "B": "A" compares lower and "C" higher, so the index
                            // is 1. With no higher name, it goes at the end.
                            int index = this.alarms.Count;
                            for (int i = 0; i < this.alarms.Count; i++)
                            {
                                if (string.CompareOrdinal(this.alarms[i].ModelName, alarm.Name) > 0)
                                {
                                    index = i;
                                    break;
                                }
                            }

                            this.alarms.Insert(index, new AlarmViewModel(alarm));
                        }
                        continue;
                    }

                    if (args.Action == NotifyCollectionChangedAction.Remove)
                    {
                        foreach (var alarm in args.OldItems.OfType<Alarm>())
                        {
                            var viewModel = this.FindViewModel(alarm.Name);
                            if (viewModel != null)
                                this.alarms.Remove(viewModel);
                        }
                    }
                }
            }
        }

        private AlarmViewModel FindViewModel(string name)
        {
            // The match is exact and case-sensitive on ModelName, unlike the case-insensitive
            // matches in SelectedItem and ValidateName.
            return this.alarms.FirstOrDefault(vm => vm.ModelName.Equals(name));
        }

        private void OnBeginningEdit(object sender, EventArgs e)
        {
            this.fullyQualifyNameChecks = true;
            this.RaiseEditStateChanged();
        }

        private void OnCellEditEnd(object sender, DataGridRowEditEndingEventArgs e)
		{
			this.fullyQualifyNameChecks = false;
			this.RaiseEditStateChanged();

			// A committed edit keeps its values; only a cancel reverts the row.
			if (e.EditAction != DataGridEditAction.Cancel)
				return;

			if (e.Row.DataContext is AlarmViewModel viewModel)
			{
				// Undoes the cancelled edit by going back to the model's values, or to defaults
				// for a row with no model.
				viewModel.RevertToModelOrDefault();
			}
		}

        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            if (this.isEditingFromButton)
                return;

            var cell = this.dataGrid.CurrentCell;
            // The current cell can have no column, for example after the grid is cleared; the last
            // index is then kept.
            if (cell.Column == null)
                return;

            this.currentColumnIndex = cell.Column.DisplayIndex;
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
			this.RaiseEditStateChanged();
			// Subscribers get the raw grid item as sender, not the Alarm model.
			this.SelectionChanged?.Invoke(this.dataGrid.SelectedItem, new EventArgs());
		}

        private void OnDataGridDragEnter(object sender, DragEventArgs e)
        {
            // Only data that carries node lists can be dropped; the allowed effect depends on
            // those nodes and this service.
            if (e.Data.GetDataPresent("<unreadable:2014>"))
            {
                var nodes = DropDataFormat.GetBaseNodeList(e.Data);
                this.dragDropEffects = TemplateUtils.GetDragEffect(nodes, this.eventserver);
            }
            else
            {
                this.dragDropEffects = DragDropEffects.None;
            }

            e.Effects = this.dragDropEffects;
            e.Handled = true;
        }

        private void OnDataGridDragOver(object sender, DragEventArgs e)
        {
            e.Effects = this.dragDropEffects;
            e.Handled = true;
        }

        private void OnDataGridDrop(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("<unreadable:2014>"))
                return;

            var nodes = DropDataFormat.GetBaseNodeList(e.Data);
            // Imported nodes go into the service; their rows appear when its change batch arrives.
            TemplateUtils.DefaultNodeImport(this.eventserver, nodes);
        }

        private void OnDataGridMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The context menu is only shown in Edit mode.
            if (this.DevEnvModeProvider.Mode != DevEnvMode.Edit)
                return;

            var item = GetRowItem(e);
            // A right-click outside the current selection without Ctrl moves the selection to the
            // clicked row; otherwise the selection is kept, so the menu can act on several rows.
            if ((Keyboard.Modifiers & ModifierKeys.Control) == 0 && !this.dataGrid.SelectedItems.Contains(item))
            {
                this.dataGrid.SelectedItem = item;
            }

            // Only rows with a model take part, each wrapped as a node; a null menu means there is
            // nothing to show.
            var menu = ContextMenuProvider.CreateMenu(
                this.dataGrid.SelectedItems
                    .OfType<AlarmViewModel>()
                    .Where(vm => vm.HasModel)
                    .Select(vm => new SubjectNodeWrapper(vm.Model))
                    .OfType<IBaseNode>()
                    .ToArray());
            if (menu == null)
                return;

            menu.PlacementTarget = this.dataGrid;
            menu.IsOpen = true;
        }

        /// <summary>
        /// Walks up the visual tree from the clicked element to its cell, focuses it, then goes on
        /// to the row and returns that row's data item. A click outside any cell returns null.
        /// </summary>
        private static object GetRowItem(MouseButtonEventArgs e)
        {
            var element = (DependencyObject)e.OriginalSource;
            while (element != null && !(element is DataGridCell))
            {
                element = VisualTreeHelper.GetParent(element);
            }

            if (element == null)
                return null;

            ((DataGridCell)element).Focus();

            while (element != null && !(element is DataGridRow))
            {
                element = VisualTreeHelper.GetParent(element);
            }

            var row = element as DataGridRow;
            return row?.DataContext;
        }

		private void RemoveItemClick(object sender, RoutedEventArgs e)
        {
            this.RemoveItem();
        }

        private void RemoveItem()
        {
            var resultOption = MessageBoxResult.None;

            // The question's wording depends on how many rows are selected; with nothing selected
            // no dialog appears, resultOption stays None and nothing is removed.
            if(dataGrid.SelectedItems.Count > 1)
            {
				resultOption = MessageBoxHelper.ShowQuestion(Properties.Resources.AreYouSureYouWishToDeleteTheHighlightedAlarms, Properties.Resources.ConfirmDelete);

			}
			else if(dataGrid.SelectedItem is AlarmViewModel)
            {
                resultOption = MessageBoxHelper.ShowQuestion(Properties.Resources.AreYouSureYouWishToDeleteTheHighlightedAlarm, Properties.Resources.ConfirmDelete);
            }

            if (resultOption != MessageBoxResult.Yes)
				return;

            object[] items = new object[this.dataGrid.SelectedItems.Count];
            this.dataGrid.SelectedItems.CopyTo(items, 0);
            var selectedIndex = this.dataGrid.SelectedIndex;
            var itemsToRemove = items.OfType<AlarmViewModel>();
            foreach (AlarmViewModel itemToRemove in itemsToRemove)
            {
                // Rows are only removed from the list; taking them out of the service is left to
                // OnAlarmsCollectionChanged.
                this.alarms.Remove(itemToRemove);
            }

            this.dataGrid.Items.Refresh();
            
            // Keeps the selection at the same position. Deleting index 2 of 5 leaves 4 rows, and
            // since 4 > 2 index 2 is selected. Deleting index 4 of 5 selects index 3. Deleting
            // every row gives -1, which clears the selection.
            if (this.alarms.Count > selectedIndex)
            {
                this.dataGrid.SelectedIndex = selectedIndex;
                this.dataGrid.ScrollIntoView(this.dataGrid.SelectedItem);
                return;
            }

            this.dataGrid.SelectedIndex = this.alarms.Count - 1;
        }

        private void ReloadItems()
		{
			// With isLoading set, the Clear and Add calls here are not sent back to the service.
			this.isLoading = true;
			this.alarms.Clear();
			// Sorted by ordinal name, so new alarms can be inserted in order by
			// OnEventServerChanged.
			foreach (var alarm in this.eventserver.GetAll<Alarm>().OrderBy(m => m.Name, StringComparer.Ordinal).ToList())
			{
				this.alarms.Add(new AlarmViewModel(alarm));
			}
			this.isLoading = false;
			this.RaisePropertyChanged("<unreadable:1980>");
		}

        private void ApplyFilter()
		{
			try
			{
				var viewSource = CollectionViewSource.GetDefaultView(this.dataGrid.ItemsSource);

				if (viewSource != null)
				{
					// The name match ignores case and looks anywhere in the name. Rows with an
					// empty name, such as a new row being typed, always stay visible.
					viewSource.Filter = (a) =>
					{
						var rowItem = a as AlarmViewModel;
						if (rowItem == null || string.IsNullOrEmpty(rowItem.Name))
						{
							return true;
						}

						return rowItem.Name.IndexOf(this.TxtFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0;
					};
				}
			}
			catch (Exception ex)
			{
				// A failed filter is logged and the grid stays unfiltered, without an error being
				// shown.
				Logger.TraceException("Failed to filter grid.", ex);
			}
		}

		private void SetupEventHandlers()
        {
			// Grid and button handlers are attached at most once.
			if (this.eventHandlersAttached)
				return;

			this.eventHandlersAttached = true;
			this.dataGrid.BeginningEdit += OnBeginningEdit;
			this.dataGrid.RowEditEnding += OnCellEditEnd;
			this.dataGrid.SelectionChanged += OnSelectionChanged;
			this.dataGrid.CurrentCellChanged += OnCurrentCellChanged;
			this.dataGrid.MouseRightButtonUp += OnDataGridMouseRightButtonUp;
			this.dataGrid.AllowDrop = true;
			this.dataGrid.Drop += OnDataGridDrop;
			this.dataGrid.DragOver += OnDataGridDragOver;
			this.dataGrid.DragEnter += OnDataGridDragEnter;
			this.TxtFilter.DelayedTextChanged += Filter;
			this.BtnInsert.Click += AddNewItemClick;
			this.BtnCopy.Click += DuplicateAlarmClick;
			this.BtnEdit.Click += EditAlarmClick;
			this.BtnRemove.Click += RemoveItemClick;
        }

        private void Filter(object sender, EventArgs e)
        {
            // WPF does not allow a collection view's Filter to be set while an add or edit is in
            // progress, so any edit is cancelled first; focus then goes back to the filter box.
            this.dataGrid.CancelEdit();
            this.ApplyFilter();
            this.TxtFilter.Focus();
        }

		#endregion Private Members
	}
}
