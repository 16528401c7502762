/*
 * Shows the alarms of an alarm event service as rows in a data grid, one view model per alarm, and
 * keeps the rows and the service in step in both directions. When the subject changes, the rows
 * are rebuilt sorted by name and bound to the grid. The service's collection events are then
 * collected in 100 ms batches and merged into the rows on the dispatcher. Row additions and
 * removals made in the grid are written back to the service by OnModelCollectionChanged, except
 * during a full reload. Toolbar buttons, a context menu, drag and drop and a name filter drive the
 * add, copy, edit and remove operations, and a shared mutex guards the service reference and the
 * row list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Validation.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using ValidationResult = System.Windows.Controls.ValidationResult;

namespace Cognex.Designer.Alarms.IDE.Documents
{
    /// <summary>
    /// Interaction logic for AlarmsEditor.xaml
    /// </summary>
    public partial class AlarmsEditor : DocumentEditor
    {
        #region Fields
        /// <summary>
        /// Current subject cast to the alarm service; null when the subject is anything else, which
        /// OnSubjectChanged and OnCollectionEventHandler check before touching it.
        /// </summary>
        private AlarmEventService m_service;
        /// <summary>
        /// Subscription to the service's batched collection events; OnSubjectChanging disposes it
        /// before the subject is replaced, which detaches the CollectionChanged handler.
        /// </summary>
        private IDisposable m_eventListener;

        private static readonly ILogger ms_logger = LogManager.GetLogger(typeof (AlarmsEditor));
        /// <summary>
        /// True from BeginningEdit until RowEditEnding; while it is set, OnRowEdit writes nothing
        /// to the service.
        /// </summary>
        private bool m_isEditing;

        /// <summary>
        /// Lock object shared by subject changes, grid-side collection changes and dispatcher event
        /// batches, so none of them sees a half-replaced service or list.
        /// </summary>
        private readonly object m_mutex = new object();
        /// <summary>
        /// Grid ItemsSource, kept in name order: RefreshViewModels sorts on load and
        /// OnCollectionEventHandler inserts at the sorted position.
        /// </summary>
        private readonly ObservableCollection<AlarmViewModel> m_viewModels = new ObservableCollection<AlarmViewModel>();
        private RelayCommand m_expressionEditorCommand;
        /// <summary>
        /// Checked before a newly added row is written to the service; rows that fail it stay in
        /// the grid without a model.
        /// </summary>
        private DataGridItemValidationRule m_validationRule;
        /// <summary>
        /// Set only while PerformEdit moves the current cell, so OnCurrentCellChanged does not
        /// overwrite the remembered column with the one being set.
        /// </summary>
        private bool m_isBeginningEdit;
        /// <summary>
        /// Display index of the last column the user was in; PerformEdit starts editing there, and
        /// the default is 0 (the first displayed column).
        /// </summary>
        private int m_activeColumnIndex;
        /// <summary>
        /// Makes SetUpHandlers run once, so no grid or button event gets a handler attached twice.
        /// </summary>
        private bool m_areHandlersInitialized;
        /// <summary>
        /// True while RefreshViewModels clears and refills the list, so OnModelCollectionChanged
        /// does not treat that as rows the user removed and added.
        /// </summary>
        private bool m_isReloading;
        /// <summary>
        /// Drop effect worked out once on DragEnter and handed back on every DragOver, avoiding a
        /// recomputation for each mouse move.
        /// </summary>
        private DragDropEffects m_effects;

        #endregion

        #region Events
        /// <summary>
        /// Raised from OnSelectionChanged, with the newly selected grid item as the sender.
        /// </summary>
        public event EventHandler SelectionChanged;

        #endregion

        #region Properties

        /// <summary>
        /// False while the grid has a row being edited or a new row being added, so only one row
        /// transaction is open at a time.
        /// </summary>
        public bool CanAddNew
        {
            get
            {
                return !IsEditingOrAddingNew;
            }
        }

        /// <summary>
        /// Also requires the selected row to be backed by a model, so an unsaved new row cannot be
        /// copied or deleted.
        /// </summary>
        public bool CanCopyOrDelete
        {
            get
            {
                return !IsEditingOrAddingNew && IsItemSelected && ((AlarmViewModel)dataGrid.SelectedItem).HasModel;
            }
        }

        public bool CanEdit
        {
            get
            {
                return !IsEditingOrAddingNew && IsItemSelected;
            }
        }

        /// <summary>
        /// The list is readonly and created with the editor, so this returns its count; -1 would
        /// only mark a missing list.
        /// </summary>
        public int CollectionCount
        {
            get
            {
                return m_viewModels != null ? m_viewModels.Count : -1;
            }
        }

        /// <summary>
        /// True only for an AlarmViewModel; other grid items, such as WPF's new-item placeholder,
        /// do not count as a selection.
        /// </summary>
        public bool IsItemSelected
        {
            get
            {
                if (dataGrid.SelectedItem == null)
                    return false;

                return (dataGrid.SelectedItem as AlarmViewModel) != null;
            }
        }

        public RelayCommand OpenExpressionEditorCommand
        {
            get { return m_expressionEditorCommand; }
        }

        /// <summary>
        /// Gets the selected row's alarm, or null for no selection or an unsaved row. The setter
        /// selects the first row whose name matches case-insensitively and clears the selection
        /// when none matches.
        /// </summary>
        public Alarm SelectedItem
        {
            get
            {
                if (dataGrid.SelectedItem != null)
                {
                    var row = dataGrid.SelectedItem as AlarmViewModel;

                    if (row != null)
                    {
                        return row.HasModel ? row.Model : null;
                    }
                }
                return null;
            }
            set
            {
                dataGrid.SelectedItem = m_viewModels.FirstOrDefault(rowItem => rowItem.Name.Equals(value.Name, StringComparison.OrdinalIgnoreCase));
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// This function will allow a user to open the Expression editor with a specific alarm data.
        /// </summary>
        public void OpenAlarmsExpressionEditor(object sender)
        {
            // The sender must be the row's view model; any other object makes this cast throw.
            var vm = (AlarmViewModel) sender;

            // The dialog checks for a boolean expression and opens with the row's current
            // expression.
            var expressionEditor = new ExpressionEditorWindow
            {
                ExpectedType = typeof (bool),
                ExpressionData = vm.Expression
            };

            // Only rows with a saved alarm pass its zone; a new row opens the dialog without one.
            if (vm.Model != null)
            {
                expressionEditor.Zone = vm.Model.Handle.Zone;
            }

            var result = expressionEditor.ShowCenteredDialog();

            // Only an OK result (true) applies the text; cancel (false) or closing without a
            // result (null) leaves the row unchanged. Committing the row then ends the edit
            // through the normal RowEditEnding path.
            if (result.HasValue && result.Value)
            {
                vm.Expression = expressionEditor.ExpressionData;
                dataGrid.CommitEdit(DataGridEditingUnit.Row, true);
            }
        }
        #endregion

        #region Protected Methods

        /// <inheritdoc />
        protected override bool GetIsVisibleInTestMode()
        {
            // Unlike the base default, the editor also stays visible in test mode.
            return true;
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // On leaving edit mode, pending row edits are dropped and the rows are rebuilt from
            // the service, so uncommitted values are not shown.
            if (args.Mode != DevEnvMode.Edit && m_service != null)
            {
                dataGrid.CancelEdit();
                RefreshViewModels();
            }

            // Editing, buttons and menus are usable only in edit mode.
            MyGrid.IsEnabled = (args.Mode == DevEnvMode.Edit);
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            base.Title = Properties.Resources.Alarms;

            // Held while the service and its subscription are swapped, so a dispatcher batch
            // cannot run against a half-set editor.
            lock (m_mutex)
            {
                m_service = Subject as AlarmEventService;

                // A subject that is not an alarm service empties the grid, and no event
                // subscription is made.
                if (m_service == null)
                {
                    dataGrid.ItemsSource = null;
                    return;
                }

                // Rebuilt before binding, so the grid first sees the full sorted list.
                RefreshViewModels();
                dataGrid.ItemsSource = m_viewModels;

                // start receiving events:
                var subscriberListener = Observable.FromEventPattern<NotifyCollectionChangedEventHandler, NotifyCollectionChangedEventArgs>(
                    h => ((ProjectComponentContainer)m_service).CollectionChanged += h,
                    h =>
                    {
                        // Removal uses whatever m_service holds when the subscription is disposed,
                        // and is skipped if that field is null.
                        if (m_service != null)
                            ((ProjectComponentContainer)m_service).CollectionChanged -= h;
                    }
                    )
                                  .Buffer(TimeSpan.FromMilliseconds(100))
                                  .ObserveOnDispatcher()
                                  .Subscribe(a =>
                                                 {
                                                     // Buffer emits a list every 100 ms even when nothing
                                                     // happened, so empty batches are dropped. A burst
                                                     // of, for example, three adds within one window
                                                     // arrives as one list on the UI thread.
                                                     if (a.Count > 0)
                                                         OnCollectionEventHandler(a);
                                                 });

                // Kept so OnSubjectChanging can dispose the subscription before the next subject
                // is set.
                m_eventListener = subscriberListener;
            }
        }

        protected override void OnSubjectChanging(object value)
        {
            lock (m_mutex)
            {
                // A subscription exists only when the previous subject was an alarm service, so
                // disposal is guarded by m_service.
                if (m_service != null)
                {
                    var listener = m_eventListener;
                    listener.Dispose();
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Writes a row's values to the service. A row without a model gets a new alarm object,
        /// which is added as a child; a changed or renamed row updates its object. Nothing happens
        /// while a grid edit is open.
        /// </summary>
        private void OnRowEdit(AlarmViewModel viewModel)
        {
            if (m_isEditing)
            {
                return;
            }

            if (!viewModel.HasModel)
            {
                var child = (IProjectComponent) viewModel.CreateOrUpdateObject();
                m_service.AddChild(child);
            }

            if (viewModel.HasChanged)
            {
                viewModel.CreateOrUpdateObject();
            }

            if (viewModel.HasNameChanged || viewModel.HasChanged)
            {
                viewModel.CreateOrUpdateObject();
            }
        }

        /// <summary>
        /// These toolbar handlers only forward to the Perform methods, which the keyboard and menu
        /// paths can share.
        /// </summary>
        private void OnCopyClick(object sender, RoutedEventArgs e)
        {
            PerformCopy();
        }

        private void OnEditClick(object sender, RoutedEventArgs e)
        {
            PerformEdit();
        }

        private void OnInsertClick(object sender, RoutedEventArgs e)
        {
            PerformAddNew();
        }

        private void OnRemoveClick(object sender, RoutedEventArgs e)
        {
            PerformRemove();
        }

        /// <summary>
        /// Copies the selected alarms under new unique names.
        /// </summary>
        private void PerformCopy()
        {
            // The selection is copied first, because adding rows below changes the grid's
            // selection while the loop runs.
            object[] tmp = new object[dataGrid.SelectedItems.Count];
            dataGrid.SelectedItems.CopyTo(tmp, 0);

            AlarmViewModel viewModel = null;

            foreach (var elem in tmp.OfType<AlarmViewModel>())
            {
                var clonedViewModel = elem.Clone();

                // The name is made unique against the names of the service's current children, so
                // a copy never collides with an existing alarm.
                string uniqueName = ObjectRegister.GenerateUniqueName(clonedViewModel.Name, ((ProjectComponentContainer)m_service).ChildComponents.Select(component => component.Name).ToList(), true);
                clonedViewModel.Name = uniqueName;

                // The clone is created in the service before its row is added, so the row is
                // already backed by a model when it appears.
                IProjectComponent child = (IProjectComponent)clonedViewModel.CreateOrUpdateObject();
                m_service.AddChild(child);
                m_viewModels.Add(clonedViewModel);
                viewModel = clonedViewModel;
            }

            // Selects the last copy and scrolls to it; with no alarm rows selected, viewModel is
            // null and the selection is cleared.
            dataGrid.SelectedItem = viewModel;

            if (viewModel != null)
            {
                dataGrid.ScrollIntoView(viewModel);
            }
        }

        /// <summary>
        /// Mirrors changes of a view-model collection into the service. New rows that pass
        /// validation are saved through OnRowEdit, and removed rows delete their alarm by name.
        /// Nothing happens during a reload.
        /// </summary>
        private void OnModelCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (m_isReloading)
            {
                return;
            }

            lock (m_mutex)
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        foreach (var newAlarm in e.NewItems.OfType<AlarmViewModel>())
                        {
                            // Invalid new rows, such as one with an empty or duplicate name, are
                            // not written to the service.
                            if (m_validationRule.ValidateObject(newAlarm).IsValid)
                            {
                                OnRowEdit(newAlarm);
                            }
                        }
                        break;

                    case NotifyCollectionChangedAction.Remove:
                        foreach (var oldObject in e.OldItems.OfType<AlarmViewModel>())
                        {
                            // Rows never saved, or whose alarm is already detached from a parent,
                            // have nothing to remove from the service.
                            if (!oldObject.HasModel)
                                continue;

                            if (oldObject.Model.Parent == null)
                                continue;

                            m_service.RemoveChild(oldObject.Model.Name);
                        }
                        break;
                }
            }

            // Raised after the lock is released, so the count change is announced on every call,
            // including ones that change nothing.
            RaisePropertyChanged("CollectionCount");
        }

        private void OnBeginEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Starts the edit state that OnRowEdited ends, and refreshes the command states so
            // add, copy and delete turn off.
            m_isEditing = true;
            RaiseCommandStatesChanged();
        }

        private void OnAlarmPreview(object sender, DragEventArgs e)
        {
            // On DragEnter, the drop effect for this service is decided from the dragged model
            // nodes; data in any other format is refused.
            if (e.Data.GetDataPresent(DropDataFormat.ModelNameFormat))
            {
                var nodes = DropDataFormat.GetBaseNodeList(e.Data);
                m_effects = TemplateUtils.GetDragEffect(nodes, m_service);
            }
            else
            {
                m_effects = DragDropEffects.None;
            }

            e.Effects = m_effects;
            e.Handled = true;
        }

        private void OnAlarmDragOver(object sender, DragEventArgs e)
        {
            // Reuses the effect from DragEnter, so the cursor stays consistent for the whole drag.
            e.Effects = m_effects;
            e.Handled = true;
        }

        private void OnAlarmDrop(object sender, DragEventArgs e)
        {
            // Dropped model nodes are imported into the service; other data is ignored.
            if (e.Data.GetDataPresent(DropDataFormat.ModelNameFormat))
            {
                var nodes = DropDataFormat.GetBaseNodeList(e.Data);
                TemplateUtils.DefaultNodeImport(m_service, nodes);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated in base")]
        private void OnContextMenuOpening(object sender, MouseButtonEventArgs e)
        {
            // The context menu is offered only in edit mode.
            if (((IDevEnvModeProvider)DevEnvModeProvider).Mode != DevEnvMode.Edit)
                return;

            object targetObject = GetRowObject(e);

            // Without Ctrl, right-clicking an unselected row selects just that row; on an already
            // selected row, or with Ctrl held, the selection stays. A click outside any cell gives
            // null and clears the selection.
            if ((Keyboard.Modifiers & ModifierKeys.Control) == 0 && !dataGrid.SelectedItems.Contains(targetObject))
                dataGrid.SelectedItem = targetObject;

            // Only rows backed by an alarm become menu nodes, so unsaved rows are left out of menu
            // actions.
            var alarmsNode = dataGrid.SelectedItems.OfType<AlarmViewModel>().Where(alarm => alarm.HasModel).Select(alarm => new SubjectNodeWrapper(alarm.Model)).OfType<IBaseNode>().ToArray();
            var contextMenu = ContextMenuProvider.CreateMenu(alarmsNode);

            // The provider may return no menu for the given nodes, in which case nothing opens.
            if (contextMenu != null)
            {
                contextMenu.PlacementTarget = dataGrid;
                contextMenu.IsOpen = true;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated in base")]
        private void OnRowEdited(object sender, DataGridRowEditEndingEventArgs e)
        {
            // The edit state ends whether the row was committed or cancelled, so commands become
            // available again.
            m_isEditing = false;
            RaiseCommandStatesChanged();

            // On cancel, the row takes its values back from its alarm, or defaults when it has
            // none.
            if (e.EditAction == DataGridEditAction.Cancel)
            {
                var viewModel = e.Row.DataContext as AlarmViewModel;

                viewModel?.RevertToModelOrDefault();
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated in base")]
        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            // Ignores cell moves made by PerformEdit, so the remembered column reflects only the
            // user's own navigation.
            if (!m_isBeginningEdit)
            {
                var cell = dataGrid.CurrentCell;
                // Column is null when the grid has no current cell, and the last index is then
                // kept.
                if (cell.Column != null)
                    m_activeColumnIndex = cell.Column.DisplayIndex;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated in base")]
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RaiseCommandStatesChanged();

            // Copied to a local so an unsubscribe between the null check and the call cannot cause
            // a null call.
            var c = SelectionChanged;
            c?.Invoke(dataGrid.SelectedItem, new EventArgs());
        }

        /// <summary>
        /// Starts editing the selected row at the last active column.
        /// </summary>
        private void PerformEdit()
        {
            // The flag stays set only for the programmatic cell move and BeginEdit, then is
            // cleared.
            m_isBeginningEdit = true;
            dataGrid.Focus();
            dataGrid.ScrollIntoView(dataGrid.SelectedItem);
            // m_activeColumnIndex is a display index, so the column is looked up by display index.
            dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.SelectedItem, dataGrid.ColumnFromDisplayIndex(m_activeColumnIndex));
            dataGrid.BeginEdit();
            m_isBeginningEdit = false;
        }

        private void PerformRemove()
        {
            // Stays None when nothing deletable is selected, so no dialog is shown and the method
            // returns.
            MessageBoxResult quesRes = MessageBoxResult.None;

            // Several selected rows get the plural prompt and a single alarm row the singular one.
            if (dataGrid.SelectedItems.Count > 1)
            {
                quesRes = MessageBoxHelper.ShowQuestion(Properties.Resources.AreYouSureYouWishToDeleteTheHighlightedAlarms, Properties.Resources.ConfirmDelete);
            }
            else if (dataGrid.SelectedItem is AlarmViewModel)
            {
                quesRes = MessageBoxHelper.ShowQuestion(Properties.Resources.AreYouSureYouWishToDeleteTheHighlightedAlarm, Properties.Resources.ConfirmDelete);
            }

            if (quesRes != MessageBoxResult.Yes)
            {
                return;
            }

            // The selection is copied because removing rows changes SelectedItems during the loop.
            object[] tmp = new object[dataGrid.SelectedItems.Count];
            dataGrid.SelectedItems.CopyTo(tmp, 0);

            // Example: with five rows and index 2 deleted, four remain, 4 > 2, so index 2 (the row
            // that followed) is selected. Deleting the last row at index 4 selects index 3, and
            // deleting every row sets -1.
            int selectionIndex = dataGrid.SelectedIndex;

            foreach (AlarmViewModel viewModel in tmp.OfType<AlarmViewModel>())
            {
                // Only the rows leave the list here; removing their alarms from the service is the
                // job of OnModelCollectionChanged's Remove branch.
                m_viewModels.Remove(viewModel);
            }

            dataGrid.Items.Refresh();

            if (m_viewModels.Count > selectionIndex)
            {
                dataGrid.SelectedIndex = selectionIndex;
                dataGrid.ScrollIntoView(dataGrid.SelectedItem);
            }
            else
            {
                dataGrid.SelectedIndex = m_viewModels.Count - 1;
            }
        }

        /// <summary>
        /// Attaches the grid, filter and toolbar handlers; the flag makes repeated calls harmless.
        /// </summary>
        private void SetUpHandlers()
        {
            if (m_areHandlersInitialized)
            {
                return;
            }

            m_areHandlersInitialized = true;

            dataGrid.BeginningEdit += OnBeginEdit;
            dataGrid.RowEditEnding += OnRowEdited;
            dataGrid.SelectionChanged += OnSelectionChanged;
            dataGrid.CurrentCellChanged += OnCurrentCellChanged;
            dataGrid.MouseRightButtonUp += OnContextMenuOpening;
            // Drop events only fire on the grid with AllowDrop set.
            dataGrid.AllowDrop = true;
            dataGrid.Drop += OnAlarmDrop;
            dataGrid.DragOver += OnAlarmDragOver;
            dataGrid.DragEnter += OnAlarmPreview;
            // The filter reacts to the delayed text change rather than to each keystroke.
            TxtFilter.DelayedTextChanged += TxtFilter_OnTextChanged;
            BtnInsert.Click += OnInsertClick;
            BtnCopy.Click += OnCopyClick;
            BtnEdit.Click += OnEditClick;
            BtnRemove.Click += OnRemoveClick;
        }

        private void UpdateSortFiltering()
        {
            try
            {
                // Rows without a name, such as a new row still being typed, are always shown.
                // Other rows match when their name contains the filter text, ignoring case, and
                // empty text matches every row because IndexOf of an empty string returns 0.
                // Failures are logged, not thrown.
                var dataView = CollectionViewSource.GetDefaultView(dataGrid.ItemsSource);

                if (dataView != null)
                    dataView.Filter = item =>
                                         {
                                             var entry = item as AlarmViewModel;

                                             return entry == null || string.IsNullOrEmpty(entry.Name) || entry.Name.IndexOf(TxtFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0;
                                         };
            }
            catch (Exception ex)
            {
                ms_logger.TraceException(Cognex.Designer.Alarms.IDE.Properties.Resources.Alarms, ex);
            }
        }
        private void TxtFilter_OnTextChanged(object sender, EventArgs e)
        {
            // WPF does not allow setting a view's Filter during an AddNew or edit transaction, so
            // any open edit is cancelled first. Focus then returns to the filter box so typing
            // continues.
            dataGrid.CancelEdit();
            UpdateSortFiltering();
            TxtFilter.Focus();
        }
        /// <summary>
        /// Moves to the new item row of the grid and starts editing it.
        /// </summary>
        private void PerformAddNew()
        {
            dataGrid.Focus();
            // The last grid item is selected, which is the new-item row when the grid allows
            // adding rows, and editing starts in its first column.
            dataGrid.SelectedIndex = dataGrid.Items.Count - 1;
            dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.SelectedItem, dataGrid.Columns[0]);
            dataGrid.ScrollIntoView(dataGrid.SelectedItem);
            dataGrid.BeginEdit();
        }
        /// <summary>
        /// Checks whether a cell or row is currently in Edit/AddNew mode
        /// </summary>
        private bool IsEditingOrAddingNew
        {
            get
            {
                // A grid's Items collection implements IEditableCollectionView, so the cast holds
                // for this grid.
                var view = dataGrid.Items as IEditableCollectionView;
                return view.IsAddingNew || view.IsEditingItem;
            }
        }

        private void RaiseCommandStatesChanged()
        {
            RaisePropertyChanged("CanAddNew");
            RaisePropertyChanged("CanEdit");
            RaisePropertyChanged("CanCopyOrDelete");
        }

        private void RefreshViewModels()
        {
            // The flag covers both the clear and the refill, and OnModelCollectionChanged checks
            // it.
            m_isReloading = true;
            m_viewModels.Clear();

            // Rows are ordered by name with the default culture-aware string order, the same order
            // OnCollectionEventHandler uses when it inserts.
            foreach (var alarm in ((ProjectComponentContainer)m_service).GetAll<Alarm>().OrderBy(a => a.Name).ToList())
            {
                m_viewModels.Add(new AlarmViewModel(alarm));
            }

            m_isReloading = false;
            RaisePropertyChanged("CollectionCount");
        }

        /// <summary>
        /// Runs on the dispatcher with one 100 ms batch of service events. Alarms whose names
        /// already have a row are skipped, so rows the editor added itself are not doubled; removed
        /// alarms drop their row by name.
        /// </summary>
        private void OnCollectionEventHandler(IEnumerable<EventPattern<NotifyCollectionChangedEventArgs>> events)
        {
            lock (m_mutex)
            {
                if (m_service == null)
                {
                    return;
                }

                foreach (var pattern in events)
                {
                    var args = pattern.EventArgs;

                    if (args.Action == NotifyCollectionChangedAction.Add)
                    {
                        foreach (var alarm in args.NewItems.OfType<Alarm>())
                        {
                            if (GetViewModelByName(alarm.Name) != null)
                                continue;

                            int index = m_viewModels.Count;
                            // Inserts before the first row whose model name sorts after the new
                            // one by the same culture-aware compare used at load; e.g. adding "B"
                            // to "A","C" puts it at index 1, and a name after all rows goes at the end.
                            for (int i = 0; i < m_viewModels.Count; i++)
                            {
                                if (string.Compare(m_viewModels[i].ModelName, alarm.Name, StringComparison.CurrentCulture) > 0)
                                {
                                    index = i;
                                    break;
                                }
                            }

                            m_viewModels.Insert(index, new AlarmViewModel(alarm));
                        }
                    }
                    else if (args.Action == NotifyCollectionChangedAction.Remove)
                    {
                        foreach (var alarm in args.OldItems.OfType<Alarm>())
                        {
                            var viewModel = GetViewModelByName(alarm.Name);
                            if (viewModel != null)
                                m_viewModels.Remove(viewModel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks up the visual tree from the clicked element to its cell, focuses that cell, then
        /// walks on to the row and returns the row's item. Clicks outside any cell, such as on a
        /// header or empty space, return null.
        /// </summary>
        private static object GetRowObject(MouseButtonEventArgs e)
        {
            DependencyObject originalSourceObject = (DependencyObject)e.OriginalSource;

            while (originalSourceObject != null && !(originalSourceObject is DataGridCell))
            {
                originalSourceObject = VisualTreeHelper.GetParent(originalSourceObject);
            }

            if (originalSourceObject == null)
                return null;

            ((DataGridCell)originalSourceObject).Focus();

            while (originalSourceObject != null && !(originalSourceObject is DataGridRow))
            {
                originalSourceObject = VisualTreeHelper.GetParent(originalSourceObject);
            }

            var row = originalSourceObject as DataGridRow;

            return row?.DataContext;
        }

        private AlarmViewModel GetViewModelByName(string name)
        {
            // Uses an exact, case-sensitive match on the model name, unlike the case-insensitive
            // checks on Name elsewhere.
            return m_viewModels.FirstOrDefault(vm => vm.ModelName.Equals(name));
        }

        /// <summary>
        /// Builds the result for a row: an empty name fails at once, and any other name goes
        /// through ValidateName. The message is trimmed so the trailing newline is not shown.
        /// </summary>
        private ValidationResult OnDataGridItemValidation(AlarmViewModel vm)
        {
            bool returnVal = true;
            string msg = string.Empty;

            if (string.IsNullOrEmpty(vm.Name))
            {
                returnVal = false;

                StringBuilder sb = new StringBuilder(msg);
                sb.Append(Properties.Resources.YouMustEnterAName);
                sb.Append(Environment.NewLine);
                msg = sb.ToString();
            }
            else
            {
                ValidateName(vm, ref returnVal, ref msg);
            }

            return new ValidationResult(returnVal, msg.Trim());
        }

        private void ValidateName(AlarmViewModel viewModel, ref bool isValid, ref string msg)
        {
            // The row itself is in the list, so a count above one means a duplicate; "Pump" and
            // "PUMP" count as the same name.
            if (m_viewModels.Count(other => other.Name.Equals(viewModel.Name, StringComparison.OrdinalIgnoreCase)) > 1)
            {
                isValid = false;

                StringBuilder sb = new StringBuilder(msg);
                sb.Append(Cognex.Designer.Alarms.IDE.Properties.Resources.NameIsAlreadyInUse);
                sb.Append(Environment.NewLine);
                msg = sb.ToString();
                return;
            }

            // A saved alarm whose name has not changed skips the register check, so it is not
            // rejected for the name it already holds.
            if (viewModel.HasModel && !viewModel.HasNameChanged)
            {
                return;
            }

            // A name that is already registered in the host fails. Otherwise the
            // fully-qualified-name check alone decides validity and supplies the message.
            if (Host.Register.Exists(viewModel.Name))
            {
                isValid = false;
                msg = string.Concat(msg, Properties.Resources.NameConflictWithAnExistingObjectInTheSystem);
            }
            else
            {
                isValid = ObjectRegister.IsFullyQualifiedNameValid(viewModel.Name, out msg);
            }
        }

        #endregion
    }
}
