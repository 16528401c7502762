/*
 * Shows the alarms of an AlarmEventService subject as sorted rows in an editable WPF DataGrid and
 * keeps the grid and the service in step in both directions. Row edits pass through a
 * DynamicValidationRule that calls ValidateObject. On success the row's view model creates or
 * updates its Alarm, and new ones are added as children of the service. Removing rows from the
 * local ObservableCollection removes the matching children, while the service's own
 * CollectionChanged events are buffered for 100 ms, moved to the dispatcher and merged back into
 * the collection in name order. A shared lock object serialises subject swaps, local collection
 * changes and merges, and the _isUpdatingCollection flag keeps a full repopulate from being
 * written back to the service.
 */
using Cognex.Designer.Alarms;
using Cognex.Designer.Alarms.IDE.Properties;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;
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
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Cognex.Designer.Alarms.IDE.Documents
{
    public partial class AlarmsEditor : DocumentEditor
    {
        /// <summary>
        /// Data format name checked on drag and drop; only data offered under it is read as a list
        /// of project nodes for import.
        /// </summary>
        private const string NodeDropFormat = "BaseNodeList";
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(AlarmsEditor));
        /// <summary>
        /// Rows bound to the grid, in name order after PopulateGrid; its CollectionChanged handler
        /// pushes adds and removes back to the service unless _isUpdatingCollection is set.
        /// </summary>
        private readonly ObservableCollection<AlarmViewModel> _collection = new ObservableCollection<AlarmViewModel>();
        /// <summary>
        /// Guards _eventService and _notifyObservable across subject changes, local collection
        /// changes and merges; UpdateRowState holds it while inserting into _collection, which
        /// re-enters it through OnCollectionChanged on the same thread, and Monitor allows that
        /// re-entry.
        /// </summary>
        private readonly object _subjectLock = new object();
        private readonly DynamicValidationRule<AlarmViewModel> _dynamicValidationRule;
        private readonly IWindowManager _windowManager;
        /// <summary>
        /// Effect chosen on DragEnter and reused on each DragOver, so the node check runs once per
        /// drag entry.
        /// </summary>
        private DragDropEffects _dragEffect = DragDropEffects.None;
        private bool _isInitialized;
        /// <summary>
        /// Set while OnButtonEditClick moves the current cell, so CellContentEventHandler doesn't
        /// overwrite _tempDisplayIndex with that programmatic move.
        /// </summary>
        private bool _isSettingCurrentCell;
        /// <summary>
        /// True during PopulateGrid so its Clear and Add calls are not echoed to the service by
        /// OnCollectionChanged.
        /// </summary>
        private bool _isUpdatingCollection;
        /// <summary>
        /// True from BeginningEdit until RowEditEnding; while set, a validation success does not
        /// write the row to its model.
        /// </summary>
        private bool _isEditing;
        /// <summary>
        /// Display index of the column the user last made current; the Edit button reopens editing
        /// in that column, and it is 0 until a cell is chosen.
        /// </summary>
        private int _tempDisplayIndex;
        private AlarmEventService _eventService;
        /// <summary>
        /// Subscription to the service's buffered change events; disposed in OnSubjectChanging
        /// before the subject is replaced.
        /// </summary>
        private IDisposable _notifyObservable;

        /// <inheritdoc />
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Adding is blocked while the grid's editable view has a pending new item or an open edit.
        /// </summary>
        public bool CanAddNew => !IsAddingOrEditingItem();

        /// <summary>
        /// Copy and delete need a selected row already backed by an Alarm, so a row not yet
        /// committed (no model) can't be copied or deleted.
        /// </summary>
        public bool CanCopyOrDelete => !IsAddingOrEditingItem() && IsItemSelected && ((AlarmViewModel)dataGrid.SelectedItem).HasModel;

        public bool CanEdit => !IsAddingOrEditingItem() && IsItemSelected;

        /// <summary>
        /// Raised as a property change after each PopulateGrid and each local collection change so
        /// bindings refresh the count.
        /// </summary>
        public int CollectionCount => _collection == null ? -1 : _collection.Count;

        public bool IsItemSelected => dataGrid.SelectedItem is AlarmViewModel;
        public RelayCommand OpenExpressionEditorCommand { get; }

        public Alarm SelectedItem
        {
            get
            {
                // Returns null both when nothing or a non-alarm item such as the grid's new-item
                // placeholder is selected and when the selected row has no Alarm yet.
                if (!(dataGrid.SelectedItem is AlarmViewModel rowItem) || !rowItem.HasModel) return null;
                return rowItem.Model;
            }
            set
            {
                // Matches by name ignoring case, the same rule ValidateName uses for duplicates;
                // with no match the selection is cleared.
                dataGrid.SelectedItem = _collection.FirstOrDefault(rowItem => rowItem.Name.Equals(value.Name, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmsEditor"/> class.
        /// </summary>
        public AlarmsEditor(IDevEnvModeProvider modeProvider, IWindowManager windowManager)
          : base(modeProvider)
        {
            // Hooked before InitializeComponent so every later change to _collection, including
            // those made by PopulateGrid, reaches OnCollectionChanged.
            this._collection.CollectionChanged += this.OnCollectionChanged;
            this.InitializeComponent();
            this._windowManager = windowManager;
            this._dynamicValidationRule = new DynamicValidationRule<AlarmViewModel>();
            this.OpenExpressionEditorCommand = new RelayCommand(this.OpenAlarmsExpressionEditor);
            this.IconSource = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Alarms.IDE;component/Images/alarms.ico", UriKind.Relative));
            // Wires grid, button and filter events; the _isInitialized guard keeps a second call
            // from attaching the handlers twice.
            this.OnControlInitialized();
            // Row-level rule: ValidateObject decides each row's result, and rows that pass are
            // handed to DynamicValidationRule_ValidationSuccessful.
            this.dataGrid.RowValidationRules.Add(this._dynamicValidationRule);
            this._dynamicValidationRule.ValidationSuccessful += this.DynamicValidationRule_ValidationSuccessful;
            this._dynamicValidationRule.ValidateObject = new DynamicValidationRule<AlarmViewModel>.ValidateObjectDelegate(this.ValidateObject);
        }

        /// <summary>
        /// Edits a row's boolean condition in a modal expression editor; sender must be the row's
        /// AlarmViewModel, or the cast throws.
        /// </summary>
        public void OpenAlarmsExpressionEditor(object sender) {
            var targetVM = (AlarmViewModel)sender;

            var editor = new ExpressionEditorWindow() {
                ExpectedType = typeof(bool),
                ExpressionData = targetVM.Expression,
            };

            // Rows not yet committed have no model, so the editor opens without a zone.
            if (targetVM.Model != null) {
                editor.Zone = targetVM.Model.Handle.Zone;
            }

            var result = _windowManager.ShowCenteredDialog(editor);
            // Compared with true, so a null or false dialog result leaves the row's expression
            // unchanged.
            if (result == true) {
                targetVM.Expression = (ExpressionData)editor.ExpressionData;
                // Committing the row runs row validation, so an accepted expression reaches the
                // model straight away instead of waiting for the user to leave the row.
                dataGrid.CommitEdit(DataGridEditingUnit.Row, true);
            }
        }

        /// <inheritdoc />
        protected override bool GetIsVisibleInTestMode() => true;

        /// <inheritdoc />
        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Leaving design mode discards any open edit and rebuilds the rows from the service,
            // so the grid shows the stored alarms rather than half-edited values.
            if (args.Mode != DevEnvMode.Design && this._eventService != null)
            {
                this.dataGrid.CancelEdit();
                this.PopulateGrid();
            }
            // The grid can be used only in design mode; in other modes it is shown read-only.
            this.MyGrid.IsEnabled = args.Mode == DevEnvMode.Design;
        }

        /// <inheritdoc />
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            bool lockAquired = false;
            // Title is set before the lock and before the subject type check, so it applies even
            // when the subject is not an alarm service.
            this.Title = Properties.Resources.Alarms;
            try
            {
                // Monitor.Enter with a ref flag lets the finally block release the lock only if it
                // was actually taken.
                Monitor.Enter(this._subjectLock, ref lockAquired);
                this._eventService = this.Subject as AlarmEventService;
                // Any other subject type, or null, leaves the grid unbound and makes no
                // subscription.
                if (this._eventService == null)
                {
                    this.dataGrid.ItemsSource = (IEnumerable)null;
                    return;
                }
                // Rows are filled before ItemsSource is bound so the grid first sees the full
                // sorted list.
                this.PopulateGrid();
                this.dataGrid.ItemsSource = (IEnumerable)this._collection;
                // Subscribes to the service's CollectionChanged, batches events in 100 ms windows,
                // and handles each batch on the dispatcher thread so UpdateRowState can change the
                // bound collection; the unsubscribe step is skipped if the service field has been
                // cleared.
                this._notifyObservable = Observable.FromEventPattern<NotifyCollectionChangedEventHandler, NotifyCollectionChangedEventArgs>((Action<NotifyCollectionChangedEventHandler>)(x => ((ProjectComponentContainer)this._eventService).CollectionChanged += x), (Action<NotifyCollectionChangedEventHandler>)(x =>
                {
                    if (this._eventService != null)
                        ((ProjectComponentContainer)this._eventService).CollectionChanged -= x;
                })).Buffer(TimeSpan.FromMilliseconds(100.0)).ObserveOnDispatcher<IList<EventPattern<NotifyCollectionChangedEventArgs>>>().Subscribe<IList<EventPattern<NotifyCollectionChangedEventArgs>>>((Action<IList<EventPattern<NotifyCollectionChangedEventArgs>>>)(es =>
                {
                    // Buffer emits a list at the end of every window even when no event arrived;
                    // empty batches are ignored.
                    if (es.Count <= 0)
                        return;
                    this.UpdateRowState(es);
                }));
            }
            finally
            {
                if (lockAquired)
                    Monitor.Exit(this._subjectLock);
            }
        }

        /// <inheritdoc />
        protected override void OnSubjectChanging(object value)
        {
            bool lockAquired = false;
            try
            {
                Monitor.Enter(this._subjectLock, ref lockAquired);
                // With no current service, no subscription was made, so there is nothing to
                // dispose.
                if (this._eventService == null)
                    return;
                // Disposing unhooks the handler from the outgoing service before the next subject
                // is assigned.
                this._notifyObservable.Dispose();
            }
            finally
            {
                if (lockAquired)
                    Monitor.Exit(this._subjectLock);
            }
        }

        /// <summary>
        /// Receives each row that passes ValidateObject, from the grid's row rule or from
        /// OnCollectionChanged on add. A row without a model gets an Alarm built by
        /// CreateOrUpdateObject and added as a child of the service, and a changed or renamed row
        /// has its model updated.
        /// </summary>
        private void DynamicValidationRule_ValidationSuccessful(AlarmViewModel vm)
        {
            if (this._isEditing)
                return;
            if (!vm.HasModel)
            {
                IProjectComponent projectComponent = (IProjectComponent)vm.CreateOrUpdateObject();
                ((ProjectComponentContainer)this._eventService).AddChild(projectComponent);
            }

            if (vm.HasChanged)
                vm.CreateOrUpdateObject();

            if (!vm.HasNameChanged && !vm.HasChanged)
                return;

            vm.CreateOrUpdateObject();
        }

        private void AddButton_Click(object sender, RoutedEventArgs e) => this.OnButtonAddClick();

        private void CopyButton_Click(object sender, RoutedEventArgs e) => this.OnButtonCopyClick();

        private void EditButton_Click(object sender, RoutedEventArgs e) => this.OnButtonEditClick();

        private void RemoveButton_Click(object sender, RoutedEventArgs e) => this.OnButtonDeleteClick();

        /// <summary>
        /// Case-insensitive name check. A name held by more than one row in _collection fails as
        /// already in use. Otherwise a row with a model and an unchanged name passes without
        /// further checks. Any other row fails if the host register already knows the name, and if
        /// not, the register's naming rules decide. Example: rows "Door" and "door" both fail.
        /// </summary>
        private void ValidateName(AlarmViewModel a, ref bool isValid, ref string errorString)
        {
            if (this._collection.Count((AlarmViewModel alarm) => alarm.Name.Equals(a.Name, StringComparison.OrdinalIgnoreCase)) <= 1)
            {
                if (a.HasModel)
                {
                    if (!a.HasNameChanged)
                        return;
                    if (Host.Register.Exists(a.Name))
                    {
                        isValid = false;
                        errorString = errorString + Properties.Resources.NameConflictWithAnExistingObjectInTheSystem;
                    }
                    else
                        isValid = ObjectRegister.IsFullyQualifiedNameValid(a.Name, ref errorString);
                }
                else
                {
                    if (Host.Register.Exists(a.Name))
                    {
                        errorString = errorString + Properties.Resources.NameConflictWithAnExistingObjectInTheSystem;
                        isValid = false;
                    }
                    else
                        isValid = ObjectRegister.IsFullyQualifiedNameValid(a.Name, ref errorString);
                }
            }
            else
            {
                errorString = errorString + Properties.Resources.NameIsAlreadyInUse + Environment.NewLine;
                isValid = false;
            }
        }

        /// <summary>
        /// Builds the row's ValidationResult; a null or empty name fails with the must-enter-a-name
        /// message, and the collected text is trimmed to drop trailing new lines.
        /// </summary>
        private ValidationResult ValidateObject(AlarmViewModel a)
        {
            bool isValid = true;
            string errorString = string.Empty;
            if (!string.IsNullOrEmpty(a.Name))
            {
                this.ValidateName(a, ref isValid, ref errorString);
                return new ValidationResult(isValid, (object)errorString.Trim());
            }
            isValid = false;
            errorString = errorString + Properties.Resources.YouMustEnterAName + Environment.NewLine;
            return new ValidationResult(isValid, (object)errorString.Trim());
        }

        /// <summary>
        /// Begins editing in the first column of the last grid item; Items includes any new-item
        /// placeholder, so when the grid allows adding, this is where a new row is typed.
        /// </summary>
        private void OnButtonAddClick()
        {
            dataGrid.Focus();
            this.dataGrid.SelectedIndex = this.dataGrid.Items.Count - 1;
            this.dataGrid.CurrentCell = new DataGridCellInfo(this.dataGrid.SelectedItem, this.dataGrid.Columns[0]);
            this.dataGrid.ScrollIntoView(this.dataGrid.SelectedItem);
            this.dataGrid.BeginEdit();
        }

        private void OnButtonCopyClick()
        {
            // The selection is copied to an array so the loop doesn't run over the live selection
            // while rows are added.
            object[] array = new object[this.dataGrid.SelectedItems.Count];
            this.dataGrid.SelectedItems.CopyTo(array, 0);
            AlarmViewModel lastCopy = null;
            foreach (AlarmViewModel alarmViewModel in array.OfType<AlarmViewModel>())
            {
                AlarmViewModel alarmViewModel1 = (AlarmViewModel)alarmViewModel.Clone();
                // The clone gets a name unique among the service's current children, so it passes
                // the duplicate check. The name list is reread on each pass, so several copies
                // made in one click get different names.
                string uniqueName = ObjectRegister.GenerateUniqueName(alarmViewModel1.Name, ((ProjectComponentContainer)this._eventService).ChildComponents.Select(t => t.Name).ToList(), true);
                alarmViewModel1.Name = uniqueName;
                // The model is created and added to the service before the row joins _collection;
                // that Add still passes through OnCollectionChanged validation.
                IProjectComponent projectComponent = alarmViewModel1.CreateOrUpdateObject();
                ((ProjectComponentContainer)this._eventService).AddChild(projectComponent);
                this._collection.Add(alarmViewModel1);
                lastCopy = alarmViewModel1;
            }
            // With nothing copied, lastCopy stays null and the selection is cleared.
            this.dataGrid.SelectedItem = lastCopy;
            if (lastCopy != null)
                this.dataGrid.ScrollIntoView((object)lastCopy);
        }

        private void OnButtonDeleteClick()
        {
            MessageBoxResult messageBoxResult = MessageBoxResult.None;
            // Several selected rows get the plural prompt and a single row the singular one; with
            // no alarm row selected no prompt is shown, the result stays None and nothing is
            // deleted.
            if (this.dataGrid.SelectedItems.Count > 1)
                messageBoxResult = MessageBoxHelper.ShowQuestion(Properties.Resources.AreYouSureYouWishToDeleteTheHighlightedAlarms, Properties.Resources.ConfirmDelete);
            else if (this.dataGrid.SelectedItem is AlarmViewModel)
                messageBoxResult = MessageBoxHelper.ShowQuestion(Properties.Resources.AreYouSureYouWishToDeleteTheHighlightedAlarm, Properties.Resources.ConfirmDelete);
            if (messageBoxResult != MessageBoxResult.Yes)
                return;
            // Removing rows from _collection also drops them from SelectedItems, so the selection
            // is saved to an array first.
            object[] array = new object[this.dataGrid.SelectedItems.Count];
            this.dataGrid.SelectedItems.CopyTo(array, 0);
            // The old index is kept so the row that moves into that place can be selected
            // afterwards.
            int selectedIndex = this.dataGrid.SelectedIndex;
            foreach (AlarmViewModel alarmViewModel in array.OfType<AlarmViewModel>())
                this._collection.Remove(alarmViewModel);
            this.dataGrid.Items.Refresh();
            // If the old index now falls past the end, the last row is selected; for example,
            // deleting row 2 of 3 leaves 2 rows and selects index 1, and an empty collection gives
            // -1, which clears the selection.
            if (this._collection.Count <= selectedIndex)
                this.dataGrid.SelectedIndex = this._collection.Count - 1;
            else
            {
                this.dataGrid.SelectedIndex = selectedIndex;
                this.dataGrid.ScrollIntoView(this.dataGrid.SelectedItem);
            }
        }

        private void ApplyFilter()
        {
            try
            {
                // The filter is set on the default view of the bound collection, which is the view
                // the grid shows; failures are only logged.
                ICollectionView defaultView = CollectionViewSource.GetDefaultView((object)this.dataGrid.ItemsSource);
                if (defaultView != null)
                    defaultView.Filter = new Predicate<object>(this.CollectionViewSource_Filter);
            }
            catch (Exception ex)
            {
                AlarmsEditor.Logger.TraceException("AlarmsEditor.ApplyFilter()", ex);
            }
        }

        /// <summary>
        /// Keeps a row when its name contains the filter text, ignoring case; rows with no name and
        /// non-alarm items always stay visible, and an empty filter text matches every name.
        /// </summary>
        private bool CollectionViewSource_Filter(object item)
        {
            AlarmViewModel alarmViewModel = item as AlarmViewModel;
            if (alarmViewModel == null || string.IsNullOrEmpty(alarmViewModel.Name))
                return true;
            return alarmViewModel.Name.IndexOf(this.TxtFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Reopens editing on the selected row in the column the user last made current; the flag
        /// stops this programmatic CurrentCell change from overwriting _tempDisplayIndex.
        /// </summary>
        private void OnButtonEditClick()
        {
            this._isSettingCurrentCell = true;
            this.dataGrid.Focus();
            this.dataGrid.ScrollIntoView(this.dataGrid.SelectedItem);
            this.dataGrid.CurrentCell = new DataGridCellInfo(this.dataGrid.SelectedItem, this.dataGrid.ColumnFromDisplayIndex(this._tempDisplayIndex));
            this.dataGrid.BeginEdit();
            this._isSettingCurrentCell = false;
        }

        private void OnControlInitialized()
        {
            if (this._isInitialized)
                return;
            this._isInitialized = true;
            this.dataGrid.DragEnter += new DragEventHandler(this.UserControl_DragEnter);
            this.dataGrid.DragOver += new DragEventHandler(this.UserControl_DragOver);
            this.dataGrid.Drop += new DragEventHandler(this.UserControl_Drop);
            this.dataGrid.MouseRightButtonUp += new MouseButtonEventHandler(this.OpenDataGridContextMenu);
            this.dataGrid.AllowDrop = true;
            this.dataGrid.BeginningEdit += new EventHandler<DataGridBeginningEditEventArgs>(this.DataGrid_BeginningEdit);
            this.dataGrid.CurrentCellChanged += new EventHandler<EventArgs>(this.CellContentEventHandler);
            this.dataGrid.RowEditEnding += new EventHandler<DataGridRowEditEndingEventArgs>(this.DataGrid_RowEditEnding);
            this.dataGrid.SelectionChanged += new SelectionChangedEventHandler(this.OnDataGridSelectionChanged);
            this.BtnInsert.Click += new RoutedEventHandler(this.AddButton_Click);
            this.BtnCopy.Click += new RoutedEventHandler(this.CopyButton_Click);
            this.BtnEdit.Click += new RoutedEventHandler(this.EditButton_Click);
            this.BtnRemove.Click += new RoutedEventHandler(this.RemoveButton_Click);
            this.TxtFilter.DelayedTextChanged += new Action<object, EventArgs>(this.txtFilter_TextChanged);
        }

        /// <summary>
        /// Decides the drop effect once per entry from the dragged nodes and the service, via
        /// TemplateUtils; data not in the node format gets None.
        /// </summary>
        private void UserControl_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(NodeDropFormat))
            {
                List<IBaseNode> nodes = DropDataFormat.GetBaseNodeList(e.Data);
                this._dragEffect = TemplateUtils.GetDragEffect(nodes, (IProjectComponentContainer)this._eventService);
            }
            else
                this._dragEffect = DragDropEffects.None;
            e.Effects = this._dragEffect;
            e.Handled = true;
        }

        private void UserControl_DragOver(object sender, DragEventArgs e)
        {
            e.Effects = this._dragEffect;
            e.Handled = true;
        }

        /// <summary>
        /// Reads the node list again from the drop data and hands it to
        /// TemplateUtils.DefaultNodeImport with the service as the target container.
        /// </summary>
        private void UserControl_Drop(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(NodeDropFormat))
                return;
            List<IBaseNode> nodes = DropDataFormat.GetBaseNodeList(e.Data);
            TemplateUtils.DefaultNodeImport((IProjectComponentContainer)this._eventService, (IEnumerable<IBaseNode>)nodes);
        }

        /// <summary>
        /// Open edits are cancelled first because a collection view refuses a new Filter during an
        /// add or edit transaction; focus then returns to the filter box.
        /// </summary>
        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            this.dataGrid.CancelEdit();
            this.ApplyFilter();
            this.TxtFilter.Focus();
        }

        /// <summary>
        /// Rebuilds all rows from the service's alarms, sorted by name with the default string
        /// comparer. The flag keeps the Clear and Adds from being sent back to the service, and the
        /// count change is raised once at the end.
        /// </summary>
        private void PopulateGrid()
        {
            this._isUpdatingCollection = true;
            this._collection.Clear();
            foreach (Alarm Alarm in ((ProjectComponentContainer)this._eventService).GetAll<Alarm>().OrderBy<Alarm, string>(o => o.Name).ToList<Alarm>())
                this._collection.Add(new AlarmViewModel(Alarm));
            this._isUpdatingCollection = false;
            this.RaisePropertyChanged("CollectionCount");
        }

        /// <summary>
        /// Writes local row changes back to the service. Added rows that pass ValidateObject take
        /// the same path as a committed edit, and removed rows whose model still has a parent are
        /// removed from the service by model name. Other actions, such as Reset, are ignored.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this._isUpdatingCollection)
                return;
            bool lockAquired = false;
            try
            {
                Monitor.Enter(this._subjectLock, ref lockAquired);
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        foreach (AlarmViewModel vm in e.NewItems.OfType<AlarmViewModel>())
                            if (this.ValidateObject(vm).IsValid)
                                this.DynamicValidationRule_ValidationSuccessful(vm);
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        foreach (AlarmViewModel alarmViewModel in e.OldItems.OfType<AlarmViewModel>())
                        {
                            if (alarmViewModel.HasModel && alarmViewModel.Model.Parent != null)
                                ((ProjectComponentContainer)this._eventService).RemoveChild(alarmViewModel.Model.Name);
                        }
                        break;
                }
            }
            finally
            {
                if (lockAquired)
                    Monitor.Exit(this._subjectLock);
            }
            this.RaisePropertyChanged("CollectionCount");
        }

        /// <summary>
        /// Opens the context menu on right-click, in design mode only. A right-click without Ctrl
        /// on a row outside the selection selects that row alone; with Ctrl the selection stays.
        /// Only rows backed by an Alarm are wrapped as nodes for the menu provider.
        /// </summary>
        private void OpenDataGridContextMenu(object sender, MouseButtonEventArgs e)
        {
            if (this.DevEnvModeProvider.Mode != DevEnvMode.Design)
                return;
            object dataContextForMouseRightButtonUp = AlarmsEditor.GetDataContextForMouseRightButtonUp(e);
            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.None && !this.dataGrid.SelectedItems.Contains(dataContextForMouseRightButtonUp))
                this.dataGrid.SelectedItem = dataContextForMouseRightButtonUp;
            IBaseNode[] array = this.dataGrid.SelectedItems.OfType<AlarmViewModel>().Where<AlarmViewModel>((Func<AlarmViewModel, bool>)(vm => vm.HasModel)).Select<AlarmViewModel, SubjectNodeWrapper>((Func<AlarmViewModel, SubjectNodeWrapper>)(vm => new SubjectNodeWrapper(vm.Model))).OfType<IBaseNode>().ToArray<IBaseNode>();
            var contextMenu = ContextMenuProvider.CreateMenu(array);
            if (contextMenu == null)
                return;
            contextMenu.PlacementTarget = this.dataGrid;
            contextMenu.IsOpen = true;
        }

        /// <summary>
        /// Ends the edit state and refreshes the selection-dependent bindings. On cancel, the row's
        /// values are reverted to its model, or to defaults when it has none.
        /// </summary>
        private void DataGrid_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            this._isEditing = false;
            this.RaiseSelectionStateChanged();
            if (e.EditAction != DataGridEditAction.Cancel)
                return;
            AlarmViewModel dataContext = e.Row.DataContext as AlarmViewModel;
            if (dataContext == null)
                return;
            dataContext.RevertToModelOrDefault();
        }

        private void DataGrid_BeginningEdit(object sender, EventArgs e)
        {
            this._isEditing = true;
            this.RaiseSelectionStateChanged();
        }

        private void OnDataGridSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.RaiseSelectionStateChanged();
            EventHandler selectionChanged = this.SelectionChanged;
            if (selectionChanged == null)
                return;
            selectionChanged((object)this.dataGrid.SelectedItem, new EventArgs());
        }

        private void RaiseSelectionStateChanged()
        {
            this.RaisePropertyChanged("IsItemSelected");
            this.RaisePropertyChanged("CanCopyOrDelete");
            this.RaisePropertyChanged("CanEdit");
        }

        /// <summary>
        /// Remembers the display index of the column the user moves to, for the Edit button; it is
        /// ignored while the Edit button sets the cell itself or when no column is current.
        /// </summary>
        private void CellContentEventHandler(object sender, EventArgs e)
        {
            if (this._isSettingCurrentCell)
                return;
            DataGridCellInfo currentCell = this.dataGrid.CurrentCell;
            if (currentCell.Column == null)
                return;
            this._tempDisplayIndex = this.dataGrid.CurrentCell.Column.DisplayIndex;
        }

        /// <summary>
        /// Items is the grid's collection view, read here through IEditableCollectionView to detect
        /// a pending add or edit.
        /// </summary>
        private bool IsAddingOrEditingItem()
        {
            IEditableCollectionView editableView = this.dataGrid.Items;
            return editableView.IsAddingNew || editableView.IsEditingItem;
        }

        /// <summary>
        /// Exact, case-sensitive match on ModelName, unlike the case-insensitive name checks in
        /// ValidateName; returns null when no row matches.
        /// </summary>
        private AlarmViewModel FindItemInViewModels(string alarmName) => this._collection.FirstOrDefault(o => o.ModelName.Equals(alarmName));

        /// <summary>
        /// Walks up the visual tree from the clicked element to its DataGridCell, focuses it, then
        /// continues to the DataGridRow and returns the row's data; a click outside any cell
        /// returns null.
        /// </summary>
        private static object GetDataContextForMouseRightButtonUp(MouseButtonEventArgs e)
        {
            DependencyObject parent = (DependencyObject)e.OriginalSource;
            while (parent != null && !(parent is DataGridCell))
                parent = VisualTreeHelper.GetParent(parent);
            if (parent == null)
                return null;
            ((DataGridCell)parent).Focus();
            while (parent != null && !(parent is DataGridRow))
                parent = VisualTreeHelper.GetParent(parent);
            DataGridRow dataGridRow = parent as DataGridRow;
            return dataGridRow == null ? null : dataGridRow.DataContext;
        }

        /// <summary>
        /// Merges batched service changes into _collection on the dispatcher thread. Added alarms
        /// that already have a row are skipped; others are inserted before the first row whose
        /// model name sorts after them. Removed alarms drop their row if one is found. Example:
        /// with rows A and C, an added B goes to index 1 and an added Z goes at the end.
        /// </summary>
        private void UpdateRowState(IEnumerable<EventPattern<NotifyCollectionChangedEventArgs>> entries)
        {
            lock (this._subjectLock)
            {
                // The subject may have been cleared after this batch was queued, so the batch is
                // dropped.
                if (this._eventService == null)
                    return;
                foreach (EventPattern<NotifyCollectionChangedEventArgs> entry in entries)
                {
                    NotifyCollectionChangedEventArgs args = entry.EventArgs;
                    if (args.Action == NotifyCollectionChangedAction.Add)
                    {
                        foreach (Alarm alarm in args.NewItems.OfType<Alarm>())
                        {
                            if (this.FindItemInViewModels(alarm.Name) != null)
                                continue;
                            int insertIndex = this._collection.Count;
                            for (int i = 0; i < this._collection.Count; i++)
                            {
                                // This compares as OrderBy's default string comparer does in
                                // PopulateGrid (culture-aware), so a new row lands where a full
                                // repopulate would put it.
                                if (string.Compare(this._collection[i].ModelName, alarm.Name, StringComparison.CurrentCulture) > 0)
                                {
                                    insertIndex = i;
                                    break;
                                }
                            }
                            this._collection.Insert(insertIndex, new AlarmViewModel(alarm));
                        }
                    }
                    else if (args.Action == NotifyCollectionChangedAction.Remove)
                    {
                        foreach (Alarm alarm in args.OldItems.OfType<Alarm>())
                        {
                            AlarmViewModel alarmViewModel = this.FindItemInViewModels(alarm.Name);
                            if (alarmViewModel != null)
                                this._collection.Remove(alarmViewModel);
                        }
                    }
                }
            }
        }
    }
}
