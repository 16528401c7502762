/*
 * Shows the alarms of an alarm event service as editable rows in a data grid and keeps a local
 * list of row view models in step with that service in both directions. When the subject is set,
 * UpdateAlarm rebuilds the rows from the service, sorted by name, and a subscription gathers the
 * service's collection-change events into 100 ms batches and replays them on the dispatcher
 * through RefreshFavoriteList. Changes going the other way pass through the row list's
 * CollectionChanged handler, which adds or removes model children unless a rebuild has set the
 * suppression flag. Buttons, a context menu, drag and drop and a text filter drive the grid, and
 * one lock is shared by subject swaps and row updates. The Can* properties are raised again after
 * selection or edit changes so bound controls refresh.
 */
using Cognex.Designer.Alarms.IDE.Properties;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections;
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
using ObjectRegister = Cognex.Designer.Core.ObjectModel.Internal.ObjectRegister;

namespace Cognex.Designer.Alarms.IDE.Documents
{
    /// <summary>
    /// Interaction logic for AlarmsEditor.xaml
    /// </summary>
    public partial class AlarmsEditor : DocumentEditor
    {
        #region Fields

        /// <summary>
        /// Used only by RefreshColumnFilter to trace errors from applying the filter.
        /// </summary>
        private static readonly ILogger _log = LogManager.GetLogger(typeof(AlarmsEditor));

        /// <summary>
        /// Raised after each grid selection change, with the grid's selected item as sender.
        /// </summary>
        public event EventHandler SelectionChanged;
        /// <summary>
        /// Rows bound to the grid. Each addition or removal raises AlarmRows_CollectionChanged,
        /// which carries user-made changes to the service.
        /// </summary>
        private readonly ObservableCollection<AlarmViewModel> _alarmRows = new ObservableCollection<AlarmViewModel>();
        /// <summary>
        /// Shared by OnSubjectChanged, OnSubjectChanging, AlarmRows_CollectionChanged and
        /// RefreshFavoriteList. Monitor locks are reentrant, so row changes made inside
        /// RefreshFavoriteList can take it again in the row handler on the same thread.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Null when the subject is not an alarm event service; the grid then has no items source.
        /// </summary>
        private AlarmEventService _alarmEventService;
        /// <summary>
        /// True only while UpdateAlarm clears and refills the rows, so AlarmRows_CollectionChanged
        /// ignores those changes instead of writing the service's own alarms back into it.
        /// </summary>
        private bool _isEnabled;
        /// <summary>
        /// True from BeginningEdit until RowEditEnding; while set, AddModelIfNew does nothing.
        /// </summary>
        private bool _isEditing;
        /// <summary>
        /// Set while PerformEdit moves the current cell, so dataGrid_CurrentCellChanged keeps the
        /// remembered column index.
        /// </summary>
        private bool _isRefreshing;
        /// <summary>
        /// Keeps RegisterEvents from attaching the same handlers twice.
        /// </summary>
        private bool _eventsRegistered;
        /// <summary>
        /// Display index of the last current column, 0 until a cell is chosen; PerformEdit starts
        /// editing in this column.
        /// </summary>
        private int _columnDisplayIndex;
        /// <summary>
        /// Batched subscription to the service's change events; disposed in OnSubjectChanging
        /// before the subject is replaced.
        /// </summary>
        private IDisposable _subscription;
        /// <summary>
        /// Effect worked out once in DragEnter and reused on every DragOver that follows.
        /// </summary>
        private DragDropEffects _dragEffectsResul;

        #endregion

        #region Properties

        public bool CanAddNew
        {
            // False while the grid is adding or editing an item, so a second new row can't be
            // started.
            get { return !IsEditMode(); }
        }

        public bool CanCopyOrDelete
        {
            // The cast holds because IsItemSelected checks the type first and && short-circuits;
            // rows not yet backed by a model can't be copied or deleted.
            get { return !IsEditMode() && IsItemSelected && ((AlarmViewModel) dataGrid.SelectedItem).HasModel; }
        }

        public bool CanEdit
        {
            get { return !IsEditMode() && IsItemSelected; }
        }

        public int CollectionCount
        {
            get { return _alarmRows != null ? _alarmRows.Count : -1; }
        }

        public bool IsItemSelected
        {
            // True only for a row view model, not for other items in the grid such as the new-item
            // placeholder.
            get { return dataGrid.SelectedItem != null && dataGrid.SelectedItem is AlarmViewModel; }
        }

        /// <summary>
        /// Assigned in the constructor; its parameter is passed on as the row to edit.
        /// </summary>
        public RelayCommand OpenExpressionEditorCommand { get; private set; }

        /// <summary>
        /// Gets or sets the selected Alarm after translation to the private alarm column.
        /// </summary>
        public Alarm SelectedItem
        {
            get
            {
                if (dataGrid.SelectedItem == null)
                {
                    return null;
                }

                AlarmViewModel viewModel = dataGrid.SelectedItem as AlarmViewModel;

                // New rows without a model give null, as does a selection that isn't a row view
                // model.
                return viewModel != null && viewModel.HasModel ? viewModel.Model : null;
            }
            set
            {
                // The row is found by name ignoring case, and no match clears the selection. The
                // value must not be null because its Name is read.
                AlarmViewModel selectedItem = _alarmRows.FirstOrDefault(rowItem => rowItem.Name.Equals(value.Name, StringComparison.OrdinalIgnoreCase));
                dataGrid.SelectedItem = selectedItem;
            }
        }

        #endregion

        #region Methods

        public void OpenAlarmsExpressionEditor(object sender)
        {
            // The command parameter must be a row view model; anything else throws on the cast.
            var viewModel = (AlarmViewModel) sender;

            // The editor expects a boolean expression and starts from the row's current
            // expression, plus the model's zone when the row has a model.
            ExpressionEditorWindow editorWindow = new ExpressionEditorWindow() { ExpectedType = typeof(bool) };
            editorWindow.ExpressionData = viewModel.Expression;

            if (viewModel.Model != null)
            {
                editorWindow.Zone = viewModel.Model.Handle.Zone;
            }

            var buttonPressed = _dialogService.ShowCenteredDialog(editorWindow);
            // The dialog result is a nullable bool, so only an explicit true applies the edit;
            // cancel or close leaves the row unchanged.
            if (buttonPressed == true)
            {
                viewModel.Expression = editorWindow.ExpressionData;
                // Commits the whole row so the new expression ends the edit like a normal row
                // commit.
                dataGrid.CommitEdit(DataGridEditingUnit.Row, true);
            }
        }

        protected override bool GetIsVisibleInTestMode()
        {
            // The editor stays visible in test mode.
            return true;
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Leaving Edit mode drops any open grid edit and rebuilds the rows from the service,
            // so unsaved row changes are lost.
            if (args.Mode != DevEnvMode.Edit && _alarmEventService != null)
            {
                dataGrid.CancelEdit();
                UpdateAlarm();
            }

            // The grid can only be used in Edit mode.
            MyGrid.IsEnabled = args.Mode == DevEnvMode.Edit;
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            Title = Resources.Alarms;
            lock (_lock)
            {
                _alarmEventService = Subject as AlarmEventService;
                if (_alarmEventService != null)
                {
                    // Rows are filled before the items source is assigned, so the grid binds to a
                    // full list.
                    UpdateAlarm();
                    dataGrid.ItemsSource = _alarmRows;

                    // The add handler attaches when subscribed and the remove handler detaches on
                    // dispose. The remove handler reads the field at dispose time, which
                    // OnSubjectChanging reaches before the field is reassigned.
                    _subscription = Observable
                        .FromEventPattern<NotifyCollectionChangedEventHandler, NotifyCollectionChangedEventArgs>(
                            handler => _alarmEventService.CollectionChanged += handler,
                            handler =>
                            {
                                if (_alarmEventService != null)
                                {
                                    _alarmEventService.CollectionChanged -= handler;
                                }
                            })
                        .Buffer(TimeSpan.FromMilliseconds(100))
                        .ObserveOnDispatcher()
                        .Subscribe(list =>
                        {
                            // Empty lists from quiet windows are skipped.
                            if (list.Count > 0)
                            {
                                RefreshFavoriteList(list);
                            }
                        });
                }
                else
                {
                    dataGrid.ItemsSource = null;
                }
            }
        }

        /// <summary>
        /// Runs before the new subject is stored, so the old service's subscription is disposed
        /// while the field still points at it.
        /// </summary>
        protected override void OnSubjectChanging(object value)
        {
            lock (_lock)
            {
                if (_alarmEventService != null)
                {
                    _subscription?.Dispose();
                }
            }
        }

        /// <summary>
        /// Writes a validated row to the service: a row without a model gets a new object that is
        /// added as a child, and changed rows update their object. Called for rows added to the
        /// list, and skipped while a row is being edited.
        /// </summary>
        private void AddModelIfNew(AlarmViewModel viewModel)
        {
            if (_isEditing)
            {
                return;
            }

            if (!viewModel.HasModel)
            {
                IProjectComponent newObject = viewModel.CreateOrUpdateObject();
                _alarmEventService.AddChild(newObject);
            }

            if (viewModel.HasChanged)
            {
                viewModel.CreateOrUpdateObject();
            }

            // Rows with neither a name change nor another change stop here.
            if (!viewModel.HasNameChanged && !viewModel.HasChanged)
            {
                return;
            }

            viewModel.CreateOrUpdateObject();
        }

        /// <summary>
        /// Carries row additions and removals to the service; rows that RefreshFavoriteList inserts
        /// or removes also pass through here, and the HasModel and Parent checks decide whether the
        /// service is touched.
        /// </summary>
        private void AlarmRows_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Ignores the Clear and Add calls of a rebuild.
            if (_isEnabled)
            {
                return;
            }

            lock (_lock)
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    foreach (var viewModel in e.NewItems.OfType<AlarmViewModel>())
                    {
                        // Only rows passing the row validation rule reach the service; invalid new
                        // rows stay only in the grid.
                        if (_rowValidationRule.ValidateObject(viewModel).IsValid)
                        {
                            AddModelIfNew(viewModel);
                        }
                    }
                }
                else if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    foreach (var viewModel in e.OldItems.OfType<AlarmViewModel>())
                    {
                        // Only rows whose model still has a parent are removed from the service by
                        // name; rows never saved are just dropped.
                        if (viewModel.HasModel && viewModel.Model.Parent != null)
                        {
                            _alarmEventService.RemoveChild(viewModel.Model.Name);
                        }
                    }
                }
            }

            // Adding or removing rows can end an add-new, so CanAddNew is raised again.
            RaisePropertyChanged(nameof(CanAddNew));
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            PerformCopyAlarm();
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            PerformEdit();
        }

        private void btnInsert_Click(object sender, RoutedEventArgs e)
        {
            PerformInsert();
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            PerformRemove();
        }

        /// <summary>
        /// A name fails if more than one row has it ignoring case, e.g. rows "Alarm1" and "alarm1"
        /// give a count of 2. A saved row whose name didn't change passes; any other name must not
        /// exist in the host register and must pass the fully qualified name check.
        /// </summary>
        private void CheckDuplicateNamingIssues(AlarmViewModel targetObject, ref bool isValid, ref string error)
        {
            if (_alarmRows.Count(a => a.Name.Equals(targetObject.Name, StringComparison.OrdinalIgnoreCase)) > 1)
            {
                isValid = false;
                error += Resources.NameIsAlreadyInUse + Environment.NewLine;
            }
            else if (targetObject.HasModel)
            {
                if (!targetObject.HasNameChanged)
                {
                    return;
                }

                if (Host.Register.Exists(targetObject.Name))
                {
                    isValid = false;
                    error += Resources.NameConflictWithAnExistingObjectInTheSystem;
                }
                else
                {
                    // The out parameter replaces the error text rather than appending to it.
                    isValid = ObjectRegister.IsFullyQualifiedNameValid(targetObject.Name, out error);
                }
            }
            else
            {
                if (Host.Register.Exists(targetObject.Name))
                {
                    isValid = false;
                    error += Resources.NameConflictWithAnExistingObjectInTheSystem;
                }
                else
                {
                    isValid = ObjectRegister.IsFullyQualifiedNameValid(targetObject.Name, out error);
                }
            }
        }

        private void dataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Marks the edit and raises the Can* properties so buttons reflect the editing state.
            _isEditing = true;
            TypeChanged();
        }

        private void dataGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            if (_isRefreshing)
            {
                return;
            }

            // Column is null when there is no current cell, so the last index is kept.
            if (dataGrid.CurrentCell.Column != null)
            {
                _columnDisplayIndex = dataGrid.CurrentCell.Column.DisplayIndex;
            }
        }

        private void dataGrid_Drop(object sender, DragEventArgs e)
        {
            // Only drags carrying the "DragDropObjects" format are imported into the service.
            if (!e.Data.GetDataPresent(@"DragDropObjects"))
            {
                return;
            }

            List<IBaseNode> droppedNodes = DropDataFormat.GetBaseNodeList(e.Data);
            TemplateUtils.DefaultNodeImport(_alarmEventService, droppedNodes);
        }

        private void dataGrid_PreviewDragEnter(object sender, DragEventArgs e)
        {
            // None unless the drag carries "DragDropObjects"; otherwise the template utilities
            // decide from the dragged nodes and the service.
            DragDropEffects dragEffectsResul = DragDropEffects.None;

            if (e.Data.GetDataPresent(@"DragDropObjects"))
            {
                List<IBaseNode> droppedNodes = DropDataFormat.GetBaseNodeList(e.Data);
                dragEffectsResul = TemplateUtils.GetDragEffect(droppedNodes, _alarmEventService);
            }

            _dragEffectsResul = dragEffectsResul;

            e.Effects = dragEffectsResul;

            // Marked handled so the grid's default drag handling doesn't replace the effect.
            e.Handled = true;
        }

        private void dataGrid_PreviewDragOver(object sender, DragEventArgs e)
        {
            // Repeats the effect from DragEnter rather than reading the drag data on every move.
            e.Effects = _dragEffectsResul;

            e.Handled = true;
        }

        private void dataGrid_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The context menu is only offered in Edit mode.
            if (DevEnvModeProvider.Mode != DevEnvMode.Edit)
            {
                return;
            }

            //Don't use the SelectedItem here because it fails for multiselect.
            var sender2 = GetItemFromMouseEvent(e);

            //Don't change the selection if the item is already selected or the modifier key for multi-select is being used.
            if ((Keyboard.Modifiers & ModifierKeys.Control) <= 0 && !dataGrid.SelectedItems.Contains(sender2))
            {
                dataGrid.SelectedItem = sender2;
            }

            // Only selected rows backed by a model are wrapped as nodes for the menu.
            var contextMenu = ContextMenuProvider.CreateMenu(
                    dataGrid.SelectedItems.OfType<AlarmViewModel>()
                        .Where(vm => vm.HasModel)
                        .Select(vm => new SubjectNodeWrapper(vm.Model))
                        .OfType<IBaseNode>().ToArray());

            // No menu is shown when the provider returns null.
            if (contextMenu == null)
            {
                return;
            }

            contextMenu.PlacementTarget = dataGrid;
            contextMenu.IsOpen = true;
        }

        private void dataGrid_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            // Clears the edit flag and raises the Can* properties before deciding how the edit
            // ended.
            _isEditing = false;
            TypeChanged();

            // Committed edits are kept; only a cancel reverts the row.
            if (e.EditAction != DataGridEditAction.Cancel)
            {
                return;
            }

            AlarmViewModel viewModel = e.Row.DataContext as AlarmViewModel;
            if (viewModel == null)
            {
                return;
            }

            // Restores the row's values from its model, or to defaults for a row never saved.
            viewModel.RevertToModelOrDefault();
        }

        private void dataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TypeChanged();

            if (SelectionChanged != null)
            {
                SelectionChanged(dataGrid.SelectedItem, new EventArgs());
            }
        }

        private bool IsEditMode()
        {
            // The grid's Items view reports whether an add-new or item edit is open.
            IEditableCollectionView view = dataGrid.Items;
            return view.IsAddingNew || view.IsEditingItem;
        }

        private void PerformCopyAlarm()
        {
            IProjectComponent newTemplate = null;
            // The selection is copied first because adding rows and changing the selection alter
            // SelectedItems while the loop runs.
            object[] copySelectedItems = new object[dataGrid.SelectedItems.Count];
            dataGrid.SelectedItems.CopyTo(copySelectedItems, 0);
            AlarmViewModel selectedAlarm = null;
            using (var selectedItems = copySelectedItems.OfType<AlarmViewModel>().GetEnumerator())
            {
                while (selectedItems.MoveNext())
                {
                    AlarmViewModel newAlarm = selectedItems.Current.Clone();

                    // The name is made unique against the service's current child names, which
                    // include copies added earlier in this loop.
                    newAlarm.Name = ObjectRegister.GenerateUniqueName(newAlarm.Name, _alarmEventService.ChildComponents.Select(t => t.Name).ToList(), true);
                    newTemplate = newAlarm.CreateOrUpdateObject();
                    _alarmEventService.AddChild(newTemplate);
                    _alarmRows.Add(newAlarm);
                    selectedAlarm = newAlarm;
                }
            }

            // The last copy made is selected and scrolled into view; with nothing copied the
            // selection is cleared and nothing scrolls.
            dataGrid.SelectedItem = selectedAlarm;

            if (selectedAlarm == null)
            {
                return;
            }

            dataGrid.ScrollIntoView(selectedAlarm);
        }

        private void PerformEdit()
        {
            _isRefreshing = true;
            // The grid gets focus before the current cell is set, so BeginEdit opens in the grid.
            dataGrid.Focus();
            // Ensures the grid will scroll to show the selected item in edit mode
            dataGrid.ScrollIntoView(dataGrid.SelectedItem);
            // The remembered display index picks the column, so it matches after columns are
            // reordered too.
            dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.SelectedItem, dataGrid.ColumnFromDisplayIndex(_columnDisplayIndex));
            dataGrid.BeginEdit();
            _isRefreshing = false;
        }

        private void PerformInsert()
        {
            dataGrid.Focus();
            // Selects the last grid item and starts editing its first column.
            dataGrid.SelectedIndex = dataGrid.Items.Count - 1;
            dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.SelectedItem, dataGrid.Columns[0]);
            dataGrid.ScrollIntoView(dataGrid.SelectedItem);
            dataGrid.BeginEdit();
        }

        private void PerformRemove()
        {
            // A new MessageBoxResult is None, so with no row selected no question is asked and
            // nothing is removed.
            MessageBoxResult result = new MessageBoxResult();
            if (dataGrid.SelectedItems.Count > 1)
            {
                // More than one selected item gets the plural question, a single row the singular
                // one.
                result = MessageBoxHelper.ShowQuestion(Resources.AreYouSureYouWishToDeleteTheHighlightedAlarms, Resources.ConfirmDelete);
            }
            else if (dataGrid.SelectedItem is AlarmViewModel)
            {
                result = MessageBoxHelper.ShowQuestion(Resources.AreYouSureYouWishToDeleteTheHighlightedAlarm, Resources.ConfirmDelete);
            }

            if (result != MessageBoxResult.Yes)
            {
                return;
            }

            object[] copySelectedItems = new object[dataGrid.SelectedItems.Count];
            dataGrid.SelectedItems.CopyTo(copySelectedItems, 0);
            // SelectedIndex is the index of the first selected item, kept to pick the row selected
            // afterwards.
            int selectedIndex = dataGrid.SelectedIndex;

            using (var itemsToRemove = copySelectedItems.OfType<AlarmViewModel>().GetEnumerator())
            {
                while (itemsToRemove.MoveNext())
                {
                    var node = itemsToRemove.Current;
                    // Each removal raises AlarmRows_CollectionChanged, which removes the alarm
                    // from the service.
                    _alarmRows.Remove(node);
                }
            }

            dataGrid.Items.Refresh();

            // E.g. removing index 2 of 5 rows leaves 4 and selects index 2, the next row; removing
            // index 4 of 5 selects index 3; removing all rows sets -1, clearing the selection.
            if (_alarmRows.Count <= selectedIndex)
            {
                dataGrid.SelectedIndex = _alarmRows.Count - 1;
            }
            else
            {
                dataGrid.SelectedIndex = selectedIndex;
                dataGrid.ScrollIntoView(dataGrid.SelectedItem);
            }
        }

        private void RefreshColumnFilter()
        {
            try
            {
                // The filter is set on the default view of the grid's source, so it applies to the
                // grid's display.
                var source = CollectionViewSource.GetDefaultView(dataGrid.ItemsSource);
                if (source != null)
                {
                    source.Filter = IsMatch;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed filter leaves the grid as it
                // was.
                _log.TraceException("Error columnFilter", ex);
            }
        }

        private void RegisterEvents()
        {
            if (_eventsRegistered)
            {
                return;
            }

            // Handlers are wired in code and only once, through the flag.
            _eventsRegistered = true;
            dataGrid.BeginningEdit += dataGrid_BeginningEdit;
            dataGrid.RowEditEnding += dataGrid_RowEditEnding;
            dataGrid.SelectionChanged += dataGrid_SelectionChanged;
            dataGrid.CurrentCellChanged += dataGrid_CurrentCellChanged;
            dataGrid.MouseRightButtonUp += dataGrid_PreviewMouseRightButtonUp;
            dataGrid.AllowDrop = true;
            dataGrid.Drop += dataGrid_Drop;
            dataGrid.DragOver += dataGrid_PreviewDragOver;
            dataGrid.DragEnter += dataGrid_PreviewDragEnter;
            TxtFilter.DelayedTextChanged += txtFilterChanged;
            BtnInsert.Click += btnInsert_Click;
            BtnCopy.Click += btnCopy_Click;
            BtnEdit.Click += btnEdit_Click;
            BtnRemove.Click += btnRemove_Click;
        }

        /// <summary>
        /// Replays a batch of service changes in order: added alarms not already shown get a row at
        /// their sorted place, and removed alarms lose their row. Other change kinds are ignored,
        /// and nothing happens once the service is cleared.
        /// </summary>
        private void RefreshFavoriteList(IEnumerable<EventPattern<NotifyCollectionChangedEventArgs>> list)
        {
            lock (_lock)
            {
                if (_alarmEventService == null)
                {
                    return;
                }

                foreach (var eventPattern in list)
                {
                    var eventArgs = eventPattern.EventArgs;

                    if (eventArgs.Action == NotifyCollectionChangedAction.Add)
                    {
                        foreach (var item in eventArgs.NewItems.OfType<Alarm>())
                        {
                            // Alarms that already have a row, such as ones this editor just added,
                            // are skipped.
                            if (FindAlarmRow(item.Name) != null)
                            {
                                continue;
                            }

                            // Find the first index where the item should be inserted
                            var insertIndex = _alarmRows.Count;
                            // Rows are kept in the culture-aware order of model name that
                            // UpdateAlarm sorts with, and the new row goes before the first row
                            // whose name sorts after it. For example,
                            // inserting "B" into A, C gives A, B, C; if all names sort at or
                            // before it, the row is appended.
                            for (var i = 0; i < _alarmRows.Count; i++)
                            {
                                if (string.Compare(_alarmRows[i].ModelName, item.Name, StringComparison.CurrentCulture) <= 0)
                                {
                                    continue;
                                }

                                insertIndex = i;
                                break;
                            }

                            _alarmRows.Insert(insertIndex, new AlarmViewModel(item));
                        }
                    }
                    else if (eventArgs.Action == NotifyCollectionChangedAction.Remove)
                    {
                        foreach (var item in eventArgs.OldItems.OfType<Alarm>())
                        {
                            AlarmViewModel found = FindAlarmRow(item.Name);
                            if (found != null)
                            {
                                _alarmRows.Remove(found);
                            }
                        }
                    }
                }
            }
        }

        private AlarmViewModel FindAlarmRow(string alarmName)
        {
            // Matches ModelName exactly and case-sensitively, unlike the case-insensitive name
            // checks elsewhere.
            return this._alarmRows.FirstOrDefault(rowItem => rowItem.ModelName.Equals(alarmName));
        }

        /// <summary>
        /// Translates the mouse event to the data alarm that caused the event.
        /// </summary>
        /// <param name="mouseEvent">the mouse event to translate</param>
        /// <returns>the alarm that caused the event, null if it was not a alarm (e.g. empty row)</returns>
        private static object GetItemFromMouseEvent(MouseButtonEventArgs mouseEvent)
        {
            // Walks up the visual tree from the clicked element to the enclosing cell, then on to
            // its row; a click outside any cell gives null.
            DependencyObject dep = (DependencyObject)mouseEvent.OriginalSource;
            while (dep != null && !(dep is DataGridCell))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }

            if (dep == null)
            {
                return null;
            }

            (dep as DataGridCell).Focus();

            while (dep != null && !(dep is DataGridRow))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }

            DataGridRow row = dep as DataGridRow;
            return row != null ? row.DataContext : null;
        }

        private void TypeChanged()
        {
            // Raised together because selection and edit state feed all three.
            RaisePropertyChanged(nameof(CanEdit));
            RaisePropertyChanged(nameof(CanCopyOrDelete));
            RaisePropertyChanged(nameof(CanAddNew));
        }

        private void UpdateAlarm()
        {
            // The flag stops AlarmRows_CollectionChanged from writing the clear and refill back to
            // the service.
            _isEnabled = true;
            _alarmRows.Clear();
            // Initial rows are sorted with the default string comparer, the culture-aware order
            // that later inserts use too.
            var items = _alarmEventService.GetAll<Alarm>().OrderBy(m => m.Name).ToList();

            foreach (var modelItem in items)
            {
                _alarmRows.Add(new AlarmViewModel(modelItem));
            }

            _isEnabled = false;

            // A rebuild can end an add-new, so CanAddNew is raised again.
            RaisePropertyChanged(nameof(CanAddNew));
        }

        /// <summary>
        /// An empty name fails with the enter-a-name message; any other name goes through the
        /// duplicate and register checks. The message is trimmed of its trailing newline.
        /// </summary>
        private ValidationResult ValidateAlarmRow(AlarmViewModel alarmRow)
        {
            string str = string.Empty;
            bool flag = true;
            if (string.IsNullOrEmpty(alarmRow.Name))
            {
                flag = false;
                str += Resources.YouMustEnterAName + Environment.NewLine;
            }
            else
            {
                CheckDuplicateNamingIssues(alarmRow, ref flag, ref str);
            }

            return flag ? new ValidationResult(true, str.Trim()) : new ValidationResult(false, str.Trim());
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmsEditor" /> class.
        /// </summary>
        public AlarmsEditor()
        {
            // The command hands its parameter to OpenAlarmsExpressionEditor as the row to edit.
            OpenExpressionEditorCommand = new RelayCommand(OpenAlarmsExpressionEditor);

            // Required to initialize variables
            InitializeComponent();
            // Needs the named controls that InitializeComponent creates.
            RegisterEvents();
            // Attached after construction, so row changes from the first rebuild already run
            // through the suppression check.
            _alarmRows.CollectionChanged += AlarmRows_CollectionChanged;
        }

        /// <summary>
        /// Applies a column filter to the dataGrid.
        /// </summary>
        private void txtFilterChanged(object sender, EventArgs e)
        {
            // An open add or edit is cancelled first, since a collection view refuses a new filter
            // during an add-new or edit transaction.
            dataGrid.CancelEdit();
            RefreshColumnFilter();
            TxtFilter.Focus();
        }

        /// <summary>
        /// Indicates whether or not the item should be visible based on the name set in the filter.
        /// </summary>
        /// <param name="obj">item to test for match</param>
        /// <returns>true if item is not an alarm row or has no name, or the filter text is contained in its name; false otherwise</returns>
        private bool IsMatch(object obj)
        {
            var eachItem = obj as AlarmViewModel;
            // Rows with empty names, such as new rows, are always shown.
            if (eachItem != null && !string.IsNullOrEmpty(eachItem.Name))
            {
                // Case-insensitive substring match; empty filter text matches every row because
                // IndexOf returns 0 for an empty string.
                return eachItem.Name.IndexOf(this.TxtFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0;
            }

            return true;
        }

        #endregion
    }
}
