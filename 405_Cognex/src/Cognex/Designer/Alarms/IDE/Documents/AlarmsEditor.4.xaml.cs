/*
 * Edits the alarms held by an AlarmEventService in a WPF data grid, wrapping each Alarm in an
 * AlarmViewModel inside a local observable collection that is the grid's items source. When the
 * subject changes, the list is rebuilt sorted by name. The service's CollectionChanged events are
 * then buffered in 100 ms batches and replayed on the dispatcher, so alarms added or removed
 * elsewhere appear in or leave the list. Edits flow the other way: a committed, valid row creates
 * or updates its model and adds new ones to the service, while confirmed removals drop rows and
 * their models. A shared lock guards the service reference and list updates, and a hydrating flag
 * keeps rebuilds from being treated as user edits.
 */
namespace Cognex.Designer.Alarms.IDE.Documents
{
   using System;
   using System.Collections;
   using Cognex.Designer.Alarms.IDE;
   using System.Collections.Generic;
   using System.Collections.ObjectModel;
   using System.Collections.Specialized;
   using System.ComponentModel;
   using System.Diagnostics.CodeAnalysis;
   using System.Linq;
   using System.Reactive;
   using System.Reactive.Linq;
   using System.Windows;
   using System.Windows.Controls;
   using System.Windows.Data;
   using System.Windows.Input;
   using System.Windows.Media;
   using Cognex.Designer.Core;
   using Cognex.Designer.Core.Internal;
   using Cognex.Designer.Core.ObjectModel;
   using Cognex.Designer.Core.ObjectModel.Internal;
   using Cognex.Designer.Editor.Modes;
   using Cognex.Designer.IDE.Controls;
   using Cognex.Designer.IDE.Controls.Internal;
   using Cognex.Designer.IDE.Documents;
   using Cognex.Designer.IDE.Explorer;
   using Cognex.Designer.IDE.Internal;
   using Cognex.Designer.IDE.Internal.Templating;
   using Cognex.Designer.Utils;
   using Cognex.Designer.UI.Utils;
   using Cognex.Diagnostics.Logging;

   /// <summary>
   /// Interaction logic for AlarmsEditor.xaml
   /// </summary>
   [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed.")]
   public partial class AlarmsEditor : DocumentEditor
   {
      /// <summary>
      /// Shared logger, used here only when the grid filter cannot be applied.
      /// </summary>
      private static readonly ILogger Logger = LogManager.GetLogger(typeof(AlarmsEditor));
      /// <summary>
      /// Row source for the grid, ordinal-sorted by name on rebuild and on service inserts; copy,
      /// remove and grid add-new change it directly.
      /// </summary>
      private readonly ObservableCollection<AlarmViewModel> AlarmViewModels = new ObservableCollection<AlarmViewModel>();
      /// <summary>
      /// Taken around subject changes, service-event replays and row commits so they do not
      /// interleave on the service or the list.
      /// </summary>
      private readonly object syncRoot = new object();
      /// <summary>
      /// The subject cast to AlarmEventService; null when the subject is another type, which leaves
      /// the grid empty and skips service-event handling.
      /// </summary>
      private AlarmEventService AlarmEvtService;
      /// <summary>
      /// Buffered service-event subscription; disposed in OnSubjectChanging, which detaches the
      /// handler from the old service.
      /// </summary>
      private IDisposable eventSubscription;
      private RelayCommand openExpressionEditorCommand;
      /// <summary>
      /// Rule whose ValidateObject result gates every create or update of an alarm from a row.
      /// </summary>
      private RowValidationRule rowValidationRule;
      /// <summary>
      /// Effect computed once in DragEnter and reported again on every DragOver.
      /// </summary>
      private DragDropEffects dragEffect;
      /// <summary>
      /// hydrating mutes list-change handling during rebuilds; isEditing spans BeginningEdit to
      /// RowEditEnding; selectingForEdit stops column tracking while Edit moves the current cell;
      /// eventsAttached makes handler wiring run once.
      /// </summary>
      private bool hydrating, isEditing, selectingForEdit, eventsAttached;
      /// <summary>
      /// Display index of the last current column, so Edit re-enters the column the user was on.
      /// </summary>
      private int currentColumn;

      /// <summary>
      /// Raised with the grid's selected item as sender, not the editor.
      /// </summary>
      public event EventHandler SelectionChanged;

      /// <summary>
      /// False while the grid holds a pending add or a pending item edit.
      /// </summary>
      public bool CanAddNew => !EditingNewItem();

      /// <summary>
      /// Also needs the selected row to be backed by a model, so a row not yet committed cannot be
      /// copied or removed through this flag.
      /// </summary>
      public bool CanCopyOrDelete => !this.EditingNewItem() && this.IsItemSelected && ((AlarmViewModel)this.dataGrid.SelectedItem).HasModel;

      public bool CanEdit => !this.EditingNewItem() && this.IsItemSelected;

      /// <summary>
      /// Counts all rows, including those hidden by the name filter.
      /// </summary>
      public int CollectionCount => this.AlarmViewModels != null ? this.AlarmViewModels.Count : -1;

      public bool IsItemSelected => this.dataGrid.SelectedItem is AlarmViewModel;

      /// <summary>
      /// Gets a command used to open the ExpressionEditor.
      /// </summary>
      public RelayCommand OpenExpressionEditorCommand => this.openExpressionEditorCommand;

      /// <summary>
      /// Gets the selected item in the datagrid. Null if no item is selected.
      /// </summary>
      public Alarm SelectedItem
      {
         get
         {
            // Null when nothing is selected, the selection is not an alarm row, or the row has no
            // model yet.
            return (this.dataGrid.SelectedItem is AlarmViewModel model && model.HasModel)
                ? (Alarm)model.Model
                : default;
         }

         set
         {
            // Matches names case-insensitively and selects nothing when no row matches; value must
            // not be null since its Name is read.
            this.dataGrid.SelectedItem = this.AlarmViewModels.FirstOrDefault(rowItem => rowItem.Name.Equals(value.Name, StringComparison.OrdinalIgnoreCase));
         }
      }

      public void OpenAlarmsExpressionEditor(object sender)
      {
         // The sender is the row view model whose expression is edited.
         var model = (AlarmViewModel)sender;
         var expressionEditor = new ExpressionEditorWindow { ExpectedType = typeof(bool), ExpressionData = model.Expression };
         if (model.Model != null)
         {
            // The dialog's zone comes from the alarm's handle so the expression is edited in that
            // alarm's zone; new rows without a model keep the dialog default.
            expressionEditor.Zone = ((ApplicationComponent)model.Model).Handle.Zone;
         }

         var result = WindowHelper.ShowCenteredDialog(expressionEditor);
         // ShowCenteredDialog returns a nullable bool; null and false are both treated as a
         // cancel.
         if (result ?? false)
         {
            model.Expression = expressionEditor.ExpressionData;
            // Committing the row raises RowEditEnding with a commit action, which is what saves
            // the new expression into the alarm.
            this.dataGrid.CommitEdit(DataGridEditingUnit.Row, true);
         }
      }

      protected override bool GetIsVisibleInTestMode()
      {
          return true;
      }

      protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
      {
          // Leaving design mode cancels any pending edit and rebuilds from the service, discarding
          // uncommitted row changes.
          if (args.Mode != DevEnvMode.Design && this.AlarmEvtService != null)
          {
              this.dataGrid.CancelEdit();
              this.HydrateDataGrid();
          }

          // The whole editor area is only usable in design mode.
          this.MyGrid.IsEnabled = args.Mode == DevEnvMode.Design;
      }

      protected override void OnSubjectChanged()
      {
         base.OnSubjectChanged();
         this.Title = Properties.Resources.Alarms;
         // Held so a buffered event replay cannot run against a half-switched service or list.
         lock (this.syncRoot)
         {
            this.AlarmEvtService = this.Subject as AlarmEventService;
            if (this.AlarmEvtService != null)
            {
               this.HydrateDataGrid();
               this.dataGrid.ItemsSource = this.AlarmViewModels;
               // Buffer groups bursts into 100 ms lists and emits even when nothing arrived, hence
               // the count check; ObserveOnDispatcher moves replay to the UI thread, and the
               // remove handler checks for null because the service field may already be cleared.
               this.eventSubscription = Observable.FromEventPattern<NotifyCollectionChangedEventHandler, NotifyCollectionChangedEventArgs>(x => this.AlarmEvtService.CollectionChanged += x, x => { if (this.AlarmEvtService != null) this.AlarmEvtService.CollectionChanged -= x; }).Buffer(TimeSpan.FromMilliseconds(100)).ObserveOnDispatcher().Subscribe(x => { if (x.Count > 0) this.OnServiceChangeReceived(x); });
            }
            else
            {
                // A subject that is not an alarm service shows an empty grid.
                this.dataGrid.ItemsSource = null;
            }
         }
      }

      protected override void OnSubjectChanging(object value)
      {
         lock (this.syncRoot)
         {
            if (this.AlarmEvtService != null)
            {
               // Runs before OnSubjectChanged replaces the service, so the old service stops
               // feeding this list.
               this.eventSubscription.Dispose();
            }
         }
      }

      private void CreateOrUpdateAlarm(AlarmViewModel vm)
      {
         // While a cell edit is active nothing is saved; RowEditEnding clears isEditing before
         // calling here so commits go through.
         if (this.isEditing)
         {
            return;
         }

         if (!vm.HasModel)
         {
            // A row without a model gets a new alarm object, which is added as a child of the
            // service.
            IProjectComponent component = vm.CreateOrUpdateObject();
            this.AlarmEvtService.AddChild(component);
         }

         // Rows whose fields or name changed push those values into their existing model.
         if (vm.HasChanged)
         {
            vm.CreateOrUpdateObject();
         }

         if (vm.HasNameChanged || vm.HasChanged)
         {
            vm.CreateOrUpdateObject();
         }
      }

      private void AlarmViewModels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         // List changes made by a rebuild mirror the service already and must not be written back.
         if (this.hydrating)
         {
            return;
         }

         lock (this.syncRoot)
         {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
               foreach (var vm in e.NewItems.OfType<AlarmViewModel>())
               {
                  // Only rows passing the row rule become alarms; invalid added rows stay local.
                  if (this.rowValidationRule.ValidateObject(vm).IsValid)
                  {
                     this.CreateOrUpdateAlarm(vm);
                  }
               }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
               foreach (var vm in e.OldItems.OfType<AlarmViewModel>())
               {
                  // Only if it has a model do we attempt to remove it from our container.
                  if (vm.HasModel && ((Alarm)vm.Model).Parent != null)
                  {
                     // Removal is by model name; the service's own remove event arrives later,
                     // finds no matching row, and does nothing.
                     this.AlarmEvtService.RemoveChild(vm.Model.Name);
                  }
               }
            }
         }

         // Bound views read the count from this notification, which is raised for both user adds
         // and removes.
         this.RaisePropertyChanged(nameof(this.CollectionCount));
      }

      private void BtnCopyClick(object sender, RoutedEventArgs e)
      {
         this.AddCopy();
      }

      private void BtnEditClick(object sender, RoutedEventArgs e)
      {
         this.BeginEditingSelectedItem();
      }

      private void BtnIsertClick(object sender, RoutedEventArgs e)
      {
         this.InsertNewItem();
      }

      private void Validate_Alarm(AlarmViewModel vm, ref bool resultValid, ref string resultDescription)
      {
         // Check for duplicates
         if (this.AlarmViewModels.Count(a => a.Name.Equals(vm.Name, StringComparison.OrdinalIgnoreCase)) > 1)
         {
            resultValid = false;
            resultDescription = string.Concat(resultDescription, Properties.Resources.NameIsAlreadyInUse, System.Environment.NewLine);
            return;
         }

         if (vm.HasModel)
         {
            // A saved alarm keeping its name already owns that registration, so the register check
            // is skipped.
            if (!vm.HasNameChanged)
            {
               return;
            }

            // A renamed alarm must not take a name already registered in the system.
            if (Host.Register.Exists(vm.Name))
            {  // Check for duplicate name.
               resultValid = false;
               resultDescription = string.Concat(resultDescription, Properties.Resources.NameConflictWithAnExistingObjectInTheSystem);
               return;
            }
         }
         else
         {
            // A new row must not take any registered name.
            if (Host.Register.Exists(vm.Name))
            {
               resultValid = false;
               resultDescription = resultDescription + Properties.Resources.NameConflictWithAnExistingObjectInTheSystem;
               return;
            }
         }

         // Reached only when every earlier check passed; the out parameter replaces the
         // description with the name-format result.
         resultValid = ObjectRegister.IsFullyQualifiedNameValid(vm.Name, out resultDescription);
      }

      private void AddCopy()
      {
         // Done this way as the result could be a IList<object>, IList<IProjectComponent>, IList<Alarm>
         var sels = new object[dataGrid.SelectedItems.Count];
         // The selection is snapshotted before rows are added, since adding and reselecting
         // changes SelectedItems.
         this.dataGrid.SelectedItems.CopyTo(sels, 0);

         AlarmViewModel lastClone = null;
         foreach (AlarmViewModel vm in sels.OfType<AlarmViewModel>())
         {
            AlarmViewModel clone = vm.Clone();
            // The clone's name is made unique against the service's current child names, which
            // include clones added earlier in this loop.
            clone.Name = ObjectRegister.GenerateUniqueName(clone.Name, this.AlarmEvtService.ChildComponents.Select(c => c.Name).ToList(), true);
            IProjectComponent component = clone.CreateOrUpdateObject();
            // The model is added to the service before the row is listed, so the later service
            // event finds the row and skips inserting a duplicate.
            this.AlarmEvtService.AddChild(component);
            this.AlarmViewModels.Add(clone);
            lastClone = clone;
         }

         // When nothing copyable was selected, lastClone is null and the selection is cleared.
         this.dataGrid.SelectedItem = lastClone;
         if (lastClone != null)
         {
            this.dataGrid.ScrollIntoView(lastClone);
         }
      }

      private void OnServiceChangeReceived(IEnumerable<EventPattern<NotifyCollectionChangedEventArgs>> eventPatterns)
      {
         lock (this.syncRoot)
         {
            // Buffered batches can arrive after the subject was cleared, so they are dropped then.
            if (this.AlarmEvtService == null)
            {
               return;
            }

            foreach (var ep in eventPatterns)
            {
               var e = ep.EventArgs;
               if (e.Action == NotifyCollectionChangedAction.Add)
               {
                  foreach (var alarm in e.NewItems.OfType<Alarm>())
                  {
                     // Alarms that already have a row, such as ones added from this editor, are
                     // skipped.
                     if (this.GetViewModelFromModelName(alarm.Name) == null)
                     {
                        // Insert it alphabetically into our list.
                        int index = AlarmViewModels.Count;
                        // Finds the first row whose model name sorts after the new alarm; for rows
                        // A, C and new alarm B, index becomes 1; with no larger name it appends.
                        for (int i = 0; i < AlarmViewModels.Count; i++)
                        {
                           if (string.CompareOrdinal(AlarmViewModels[i].ModelName, alarm.Name) > 0)
                           {
                              index = i;
                              break;
                           }
                        }
                        AlarmViewModels.Insert(index, new AlarmViewModel(alarm));
                     }
                  }
               }
               else if (e.Action == NotifyCollectionChangedAction.Remove)
               {
                  foreach (var alarm in e.OldItems.OfType<Alarm>())
                  {
                     // Alarms removed elsewhere drop their row; rows already removed locally are
                     // not found and are ignored.
                     AlarmViewModel vm = this.GetViewModelFromModelName(alarm.Name);
                     if (vm != null)
                     {
                        AlarmViewModels.Remove(vm);
                     }
                  }
               }
            }
         }
      }

      private AlarmViewModel GetViewModelFromModelName(string modelName)
      {
         // Exact, case-sensitive match on the model name, unlike the case-insensitive name checks
         // used in validation.
         return this.AlarmViewModels.FirstOrDefault(vm => vm.ModelName.Equals(modelName));
      }

      private System.Windows.Controls.ValidationResult GetValidationResult(AlarmViewModel vm)
      {
         var result = true;
         var description = string.Empty;
         // An empty name fails immediately; otherwise Validate_Alarm may clear result and append
         // messages.
         if (!string.IsNullOrEmpty(vm.Name))
         {
            this.Validate_Alarm(vm, ref result, ref description);
         }
         else
         {
            result = false;
            description = Properties.Resources.YouMustEnterAName + System.Environment.NewLine;
         }

         if (!result)
         {
            // Trimming removes the trailing newline that some messages append.
            return new ValidationResult(result, description.Trim());
         }
         else
         {
            return new ValidationResult(true, description.Trim());
         }
      }

      private void HydrateDataGrid()
      {
         // Suppresses write-back in AlarmViewModels_CollectionChanged while the list is refilled
         // from the service.
         this.hydrating = true;
         this.AlarmViewModels.Clear();
         // Sorts ordinally so order matches the inserts made by OnServiceChangeReceived.
         foreach (Alarm alarm in ((ProjectComponentContainer)this.AlarmEvtService).GetAll<Alarm>().OrderBy(m => m.Name, StringComparer.Ordinal).ToList())
         {
            this.AlarmViewModels.Add(new AlarmViewModel(alarm));
         }

         this.hydrating = false;
         // Selection and count-dependent bindings are refreshed once after the rebuild.
         this.RaisePropertyChanged(nameof(CanCopyOrDelete));
         this.RaisePropertyChanged(nameof(CollectionCount));
      }

      private void InsertNewItem()
      {
         dataGrid.Focus();
         // Selects the grid's last item and starts editing its first column.
         this.dataGrid.SelectedIndex = this.dataGrid.Items.Count - 1;
         this.dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.SelectedItem, dataGrid.Columns[0]);
         this.dataGrid.ScrollIntoView(this.dataGrid.SelectedItem);
         this.dataGrid.BeginEdit();
      }

      private void BeginEditingSelectedItem()
      {
         // Keeps DataGrid_CurrentCellChanged from overwriting the remembered column while the
         // current cell is moved.
         this.selectingForEdit = true;
         this.dataGrid.Focus();
         this.dataGrid.ScrollIntoView(this.dataGrid.SelectedItem);
         this.dataGrid.CurrentCell = new DataGridCellInfo(this.dataGrid.SelectedItem, this.dataGrid.ColumnFromDisplayIndex(this.currentColumn));
         this.dataGrid.BeginEdit();
         this.selectingForEdit = false;
      }

      private bool EditingNewItem()
      {
         // True while the grid has an uncommitted new row or item edit.
         IEditableCollectionView item = this.dataGrid.Items;
         return item.IsAddingNew || item.IsEditingItem;
      }

      private void AlarmEditor_Loaded()
      {
         // Guards against attaching every handler again if this runs more than once.
         if (!this.eventsAttached)
         {
            this.eventsAttached = true;
            this.BtnEdit.Click += this.BtnEditClick;
            this.BtnCopy.Click += this.BtnCopyClick;
            this.BtnRemove.Click += this.BtnRemoveClick;
            this.BtnInsert.Click += this.BtnIsertClick;
            this.TxtFilter.DelayedTextChanged += this.TxtFilter_DelayedTextChanged;

            this.dataGrid.BeginningEdit += this.DataGrid_BeginningEdit;
            this.dataGrid.RowEditEnding += this.DataGrid_RowEditEnding;
            this.dataGrid.CurrentCellChanged += this.DataGrid_CurrentCellChanged;
            this.dataGrid.SelectionChanged += this.DataGrid_SelectionChanged;
            this.dataGrid.AllowDrop = true;

            this.dataGrid.DragEnter += this.DataGrid_DragEnter;
            this.dataGrid.DragOver += this.DataGrid_DragOver;
            this.dataGrid.Drop += this.DataGrid_Drop;

            // Define context menu
            this.dataGrid.MouseRightButtonUp += this.DataGrid_MouseRightButtonUp;
         }
      }

      private void TxtFilter_DelayedTextChanged(object sender, EventArgs e)
      {
         // WPF does not allow setting a filter during an add or edit transaction, so the pending
         // edit is cancelled first; focus then returns to the filter box.
         this.dataGrid.CancelEdit();
         this.ApplyDataGridFilter();
         this.TxtFilter.Focus();
      }

      private bool DataGrid_Filter(object item)
      {
         // Non-alarm items and unnamed rows always show; otherwise a case-insensitive substring
         // test, so empty filter text matches every row.
         return !(item is AlarmViewModel alarm) ||
                 string.IsNullOrEmpty(alarm.Name) ||
                 alarm.Name.IndexOf(this.TxtFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0;
      }

      private void ApplyDataGridFilter()
      {
         try
         {
             // A fresh predicate is set each time so the view re-evaluates all rows with the
             // current text.
             ICollectionView defaultView = CollectionViewSource.GetDefaultView(this.dataGrid.ItemsSource);
             if (defaultView != null)
             {
                 defaultView.Filter = new Predicate<object>(this.DataGrid_Filter);
             }
         }
         catch (Exception ex)
         {
            // Filter failures are logged and swallowed, leaving the previous view.
            Logger.TraceException("Could not apply filter.", ex);
         }
      }

      private void DataGrid_CurrentCellChanged(object sender, EventArgs e)
      {
         // Cell moves made by BeginEditingSelectedItem are not remembered.
         if (this.selectingForEdit)
         {
            return;
         }

         DataGridCellInfo dataGridCellInfo = this.dataGrid.CurrentCell;
         if (dataGridCellInfo.Column != null)
         {
            this.currentColumn = this.dataGrid.CurrentCell.Column.DisplayIndex;
         }
      }

      private void DataGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
      {
         // Selection changes alter whether add, copy, delete and edit are allowed.
         this.RaiseAllCanExecuteChanged();
         this.SelectionChanged?.Invoke(this.dataGrid.SelectedItem, new EventArgs());
      }

      private void BtnRemoveClick(object sender, RoutedEventArgs e)
      {
         var messageBoxResult = MessageBoxResult.None;
         // More than one selected row uses the plural prompt; with nothing selected no prompt
         // shows and the result stays None.
         if (this.dataGrid.SelectedItems.Count > 1)
         {
            messageBoxResult = MessageBoxHelper.ShowQuestion(Properties.Resources.AreYouSureYouWishToDeleteTheHighlightedAlarms, Properties.Resources.ConfirmDelete);
         }
         else if (this.dataGrid.SelectedItem is AlarmViewModel)
         {
            messageBoxResult = MessageBoxHelper.ShowQuestion(Properties.Resources.AreYouSureYouWishToDeleteTheHighlightedAlarm, Properties.Resources.ConfirmDelete);
         }

         if (messageBoxResult == MessageBoxResult.Yes)
         {
            var index = this.dataGrid.SelectedIndex;

            // Done this way as the result could be a IList<object>, IList<IProjectComponent>, IList<Alarm>
            var sels = new object[dataGrid.SelectedItems.Count];
            // The selection is snapshotted because removing rows changes SelectedItems during the
            // loop.
            this.dataGrid.SelectedItems.CopyTo(sels, 0);

            foreach (AlarmViewModel vm in sels.OfType<AlarmViewModel>())
            {
               this.AlarmViewModels.Remove(vm);
            }

            ((CollectionView)this.dataGrid.Items).Refresh();

            // If we can select the item at our original index, do so. Otherwise selected the last item.
            if (this.AlarmViewModels.Count > index)
            {
               // The earlier index is reused if still in range; for example removing index 4 of 5
               // rows leaves 4 rows, so index 3, the last one, is chosen.
               this.dataGrid.SelectedIndex = index;
               this.dataGrid.ScrollIntoView(this.dataGrid.SelectedItem);
            }
            else
            {
               this.dataGrid.SelectedIndex = this.AlarmViewModels.Count - 1;
            }
         }
      }

      private void DataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
      {
         // Marks the edit as active so CreateOrUpdateAlarm does not save mid-edit.
         this.isEditing = true;
         this.RaiseAllCanExecuteChanged();
      }

      private void DataGrid_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
      {
         this.isEditing = false;
         this.RaiseAllCanExecuteChanged();
         // Cancelled edits restore the row from its model or its defaults and save nothing.
         if (e.EditAction != DataGridEditAction.Commit)
         {
            var viewmodel = (e.Row.DataContext as AlarmViewModel);
            viewmodel?.RevertToModelOrDefault();
            return;
         }

         // Only valid committed rows are saved, under the lock so they cannot interleave with a
         // service-event replay.
         if (e.Row.DataContext is AlarmViewModel vm && this.rowValidationRule.ValidateObject(vm).IsValid)
         {
            lock (this.syncRoot)
            {
               this.CreateOrUpdateAlarm(vm);
            }
         }
      }

      private void DataGrid_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
      {
         // Context menus are offered only in design mode.
         if (DevEnvModeProvider.Mode != DevEnvMode.Design)
         {
            return;
         }

         var clickedItem = GetCurrentRowFromMouseEvent(e);

         //not ctrl + clicked on a row and wasn't a part of selection already
         if (((Keyboard.Modifiers & ModifierKeys.Control) <= 0) && !this.dataGrid.SelectedItems.Contains(clickedItem))
         {
            this.dataGrid.SelectedItem = clickedItem;
         }

         // Only rows backed by a model take part in the menu.
         var nodeList = (from m in this.dataGrid.SelectedItems.OfType<AlarmViewModel>().Where(vm => vm.HasModel)
                         select new SubjectNodeWrapper(m.Model))
                         .OfType<IBaseNode>();

         var menu = ContextMenuProvider.CreateMenu(nodeList.ToArray());

         // No menu opens when the provider returns none.
         if (menu != null)
         {
            menu.PlacementTarget = this.dataGrid;
            menu.IsOpen = true;
         }
      }

      private static object GetCurrentRowFromMouseEvent(MouseButtonEventArgs e)
      {
         var element = (DependencyObject)e.OriginalSource;
         // Walks up the visual tree from the clicked element to its cell, and returns null when
         // the click was not on a cell.
         while (element != null && !(element is DataGridCell))
         {
            element = VisualTreeHelper.GetParent(element);
         }

         if (!(element is DataGridCell cell))
         {
            return null;
         }

         // The cell is focused before the walk continues up to its row, whose data item is
         // returned.
         cell.Focus();
         while (element != null && !(element is DataGridRow))
         {
            element = VisualTreeHelper.GetParent(element);
         }

         var row = element as DataGridRow;
         return row?.DataContext;
      }

      private void DataGrid_DragOver(object sender, DragEventArgs e)
      {
         // Keeps reporting the effect decided on entry instead of recomputing it for every mouse
         // move.
         e.Effects = this.dragEffect;
         e.Handled = true;
      }

      private void DataGrid_DragEnter(object sender, DragEventArgs e)
      {
         // Only node lists in the template drag format can drop here; the service decides which
         // effect applies.
         if (e.Data.GetDataPresent(TemplateUtils.BaseNodeListDragFormat))
         {
            var baseNodeList = DropDataFormat.GetBaseNodeList(e.Data);
            this.dragEffect = TemplateUtils.GetDragEffect(baseNodeList, this.AlarmEvtService);
         }
         else
         {
            this.dragEffect = DragDropEffects.None;
         }

         e.Effects = this.dragEffect;
         e.Handled = true;
      }

      private void DataGrid_Drop(object sender, DragEventArgs e)
      {
         if (e.Data.GetDataPresent(TemplateUtils.BaseNodeListDragFormat) == false)
         {
            return;
         }

         var droppedNodes = DropDataFormat.GetBaseNodeList(e.Data);
         // Imported nodes reach the list through the service's collection events, not by adding
         // rows here.
         TemplateUtils.DefaultNodeImport(this.AlarmEvtService, droppedNodes);
      }

      private void RaiseAllCanExecuteChanged()
      {
            // Notifies the bindings for all three action flags together, since edits and selection
            // affect each of them.
            this.RaisePropertyChanged(nameof(this.CanAddNew));
            this.RaisePropertyChanged(nameof(this.CanCopyOrDelete));
            this.RaisePropertyChanged(nameof(this.CanEdit));
      }
   }
}
