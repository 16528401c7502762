/*
 * Hosts a WPF data grid for editing the alarms of an AlarmEventService, and keeps an
 * ObservableCollection of AlarmViewModel rows in step with that service in both directions. When
 * the subject is set, UpdateState fills the rows sorted by name. A Reactive Extensions
 * subscription then collects the service's collection-changed events into 100 ms buffers and
 * applies each batch on the dispatcher, inserting or removing rows. Changes made in the grid flow
 * the other way: CollectionChangedHandler pushes rows added to or removed from the local
 * collection to the service, and the row validation rule pushes edited rows once they validate.
 * The blockRefresh and inEdit flags hold back those write-backs while the list is being rebuilt or
 * a row is still being edited, and syncRoot guards the service reference and both sync paths.
 */
using System;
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
using Cognex.Designer.Alarms.IDE.Properties;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Alarms.IDE.Documents
{
    using Resources = Cognex.Designer.Alarms.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public partial class AlarmsEditor : DocumentEditor
    {
        /// <summary>
        /// Shared logger, used only when applying the name filter throws.
        /// </summary>
        private static readonly ILogger logger = LogManager.GetLogger(typeof(AlarmsEditor));
        /// <summary>
        /// Rows shown in the grid. It is the grid's ItemsSource while a service is the subject, and
        /// CollectionChangedHandler forwards its changes to the service.
        /// </summary>
        private readonly ObservableCollection<AlarmViewModel> collection;
        /// <summary>
        /// Lock held while iService is swapped, while the subscription is disposed and during both
        /// directions of synchronization, so a buffered service batch and a local change are not
        /// applied at the same time.
        /// </summary>
        private readonly object syncRoot = new object();
        /// <summary>
        /// Row validation rule added to the grid. It calls ValidateModel, and on success
        /// OnDynamicValidationSuccessful writes the row into the service.
        /// </summary>
        private readonly DynamicValidationRule<AlarmViewModel> dynamicValidationRule;
        private readonly IWindowManager windowManager;
        /// <summary>
        /// Drag effect computed once on DragEnter and then reported on every DragOver, so the node
        /// check is not repeated for each mouse move.
        /// </summary>
        private DragDropEffects allowedEffect = DragDropEffects.None;
        /// <summary>
        /// Set by UpdateState while it clears and refills the collection, so that
        /// CollectionChangedHandler neither removes alarms from the service on the clear nor
        /// re-adds them on the refill.
        /// </summary>
        private bool blockRefresh;
        /// <summary>
        /// True from BeginningEdit until RowEditEnding. While it is set, a successful validation
        /// neither creates nor updates the alarm.
        /// </summary>
        private bool inEdit;
        /// <summary>
        /// Display index of the last current column, so the Edit button resumes in the column the
        /// user was last in. Starts at the first column.
        /// </summary>
        private int editColumn = 0;
        /// <summary>
        /// Guard that keeps AttachEvents from wiring the same handlers twice.
        /// </summary>
        private bool eventAttached = false;
        /// <summary>
        /// Set during StartEdit so that the CurrentCellChanged it causes does not overwrite
        /// editColumn.
        /// </summary>
        private bool startingEdit;
        /// <summary>
        /// The subject when it is an AlarmEventService, otherwise null. Most grid actions assume it
        /// is set.
        /// </summary>
        private AlarmEventService iService;
        /// <summary>
        /// Subscription to the buffered service events. Disposing it when the subject changes also
        /// detaches the handler from the service.
        /// </summary>
        private IDisposable observableSubscription;
        private EventHandler selectionChanged;
        private readonly RelayCommand openExpressionEditorCommand;

        /// <summary>
        /// Order matters: InitializeComponent must run before dataGrid and the other named controls
        /// are used. The validation rule is wired to ValidateModel and its success handler before
        /// it is added to the grid's row rules, and events are attached once here.
        /// </summary>
        public AlarmsEditor( IDevEnvModeProvider modeProvider, IWindowManager windowManager ) : base( modeProvider )
        {
            this.windowManager = windowManager;
            this.InitializeComponent();
            this.collection = new ObservableCollection<AlarmViewModel>();
            this.collection.CollectionChanged += this.CollectionChangedHandler;
            this.dynamicValidationRule = new DynamicValidationRule<AlarmViewModel>();
            this.dynamicValidationRule.ValidateObject = this.ValidateModel;
            this.dynamicValidationRule.ValidationSuccessful += this.OnDynamicValidationSuccessful;
            this.dataGrid.RowValidationRules.Add( this.dynamicValidationRule );
            this.IconSource = AssemblyResourceLoader.GetImage( new Uri( "AlarmSet.png", UriKind.Relative ) );
            this.AttachEvents();
            this.openExpressionEditorCommand = new RelayCommand( this.OpenAlarmsExpressionEditor );
        }

        /// <summary>
        /// Raised after the grid selection changes. The sender is the grid's selected item (an
        /// AlarmViewModel, the new-item placeholder or null), not this editor. Both accessors use a
        /// lock-free compare-and-swap loop: they build the combined or reduced delegate from a
        /// snapshot and retry if another thread replaced the field in between, so no concurrent
        /// subscription is lost.
        /// </summary>
        public event EventHandler SelectionChanged
        {
            add
            {
                EventHandler previous;
                do
                {
                    previous = this.selectionChanged;

                    EventHandler updated = ( EventHandler )Delegate.Combine( previous, value );

                    // Succeeds only if the field still holds the snapshot. Otherwise the loop
                    // rereads the field and tries again.
                    if ( Interlocked.CompareExchange(
                        ref this.selectionChanged,
                        updated,
                        previous ) == previous )
                    {
                        break;
                    }
                } while ( true );
            }

            remove
            {
                EventHandler previous;
                do
                {
                    previous = this.selectionChanged;

                    // Delegate.Remove yields null once the last handler is gone, which leaves the
                    // field empty and makes the later null-conditional invoke a no-op.
                    EventHandler updated = ( EventHandler )Delegate.Remove( previous, value );

                    if ( Interlocked.CompareExchange(
                        ref this.selectionChanged,
                        updated,
                        previous ) == previous )
                    {
                        break;
                    }
                } while ( true );
            }
        }

        /// <summary>
        /// Gets a value indicating whether a new empty item may be added to the collection.
        /// </summary>
        public bool CanAddNew
        {
            get
            {
                return !this.IsDataGridAddingOrEditing();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the currently selected row may be copied or deleted.
        /// </summary>
        public bool CanCopyOrDelete
        {
            get
            {
                // IsItemSelected has already checked that the selection is an AlarmViewModel, so
                // the cast holds. HasModel excludes rows whose alarm has not been created in the
                // service yet.
                return !this.IsDataGridAddingOrEditing() && this.IsItemSelected &&
                    ( ( AlarmViewModel )this.dataGrid.SelectedItem ).HasModel;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the currently selected row may be edited.
        /// </summary>
        public bool CanEdit
        {
            get
            {
                return !this.IsDataGridAddingOrEditing() && this.IsItemSelected;
            }
        }

        /// <summary>
        /// Gets the number of AlarmViewModels in the collection.
        /// </summary>
        public int CollectionCount
        {
            get
            {
                if ( this.collection == null )
                {
                    return -1;
                }

                return this.collection.Count;
            }
        }

        /// <summary>
        /// Gets a value indicating whether there is a currently selected alarm (as opposed to an item that is in
        /// the process of being added in the UI).
        /// </summary>
        public bool IsItemSelected
        {
            get
            {
                if ( this.dataGrid.SelectedItem == null )
                {
                    return false;
                }

                // False for the grid's new-item placeholder, which is not an AlarmViewModel.
                return this.dataGrid.SelectedItem is AlarmViewModel;
            }
        }

        /// <summary>
        /// Gets the command for opening the alarm expression editor.
        /// </summary>
        public RelayCommand OpenExpressionEditorCommand
        {
            get
            {
                return this.openExpressionEditorCommand;
            }
        }

        /// <summary>
        /// Gets or sets the currently selected alarm.
        /// </summary>
        public Alarm SelectedItem
        {
            get
            {
                if ( this.dataGrid.SelectedItem == null )
                {
                    return null;
                }

                AlarmViewModel item = this.dataGrid.SelectedItem as AlarmViewModel;
                // Rows still being entered have no model yet, so they also yield null.
                if ( item == null || !item.HasModel )
                {
                    return null;
                }

                return item.Model;
            }

            set
            {
                if ( value == null )
                {
                    this.dataGrid.SelectedItem = null;
                    return;
                }

                // Matches on Name, ignoring case. If no row matches, FirstOrDefault yields null
                // and the selection is cleared.
                this.dataGrid.SelectedItem = this.collection.FirstOrDefault(
                    rowItem => rowItem.Name.Equals( value.Name, StringComparison.OrdinalIgnoreCase ) );
            }
        }

        /// <summary>
        /// Command handler whose parameter is the row's AlarmViewModel. It opens a modal editor for
        /// a boolean expression, seeded with the row's expression and scoped to the alarm's zone
        /// when the alarm exists. On OK it writes the result back and commits the row edit, which
        /// runs the row validation rule and so can push the change to the service.
        /// </summary>
        public void OpenAlarmsExpressionEditor( object sender )
        {
            AlarmViewModel alarmViewModel = ( AlarmViewModel )sender;
            var expressionEditorWindow = new ExpressionEditorWindow()
            {
                ExpectedType = typeof( bool ),
                ExpressionData = alarmViewModel.Expression
            };
            if ( alarmViewModel.Model != null )
            {
                expressionEditorWindow.Zone = alarmViewModel.Model.Handle.Zone;
            }
            if ( this.windowManager.ShowCenteredDialog( expressionEditorWindow ) == true )
            {
                alarmViewModel.Expression = expressionEditorWindow.ExpressionData;
                this.dataGrid.CommitEdit( DataGridEditingUnit.Row, true );
            }
        }

        /// <summary>
        /// The editor stays visible in test mode. OnDevEnvModeChanged disables editing there
        /// instead.
        /// </summary>
        protected override bool GetIsVisibleInTestMode()
        {
            return true;
        }

        /// <summary>
        /// Leaving Create mode cancels any pending edit and reloads the rows from the service,
        /// which discards unsaved input. The grid is enabled only in Create mode.
        /// </summary>
        protected override void OnDevEnvModeChanged( object sender, DevEnvModeChangedEventArgs args )
        {
            if ( args.Mode != DevEnvMode.Create && this.iService != null )
            {
                this.dataGrid.CancelEdit();
                this.UpdateState();
            }

            this.MyGrid.IsEnabled = ( args.Mode == DevEnvMode.Create );
        }

        /// <summary>
        /// Under the lock, a service subject resets the rows, binds the grid and subscribes to
        /// service changes. Any other subject leaves iService null and unbinds the grid.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            this.Title = Properties.Resources.Alarms;

            lock ( this.syncRoot )
            {
                this.iService = this.Subject as AlarmEventService;

                if ( this.iService != null )
                {
                    this.UpdateState();
                    this.dataGrid.ItemsSource = this.collection;
                    // FromEventPattern attaches the handler on subscribe and detaches it on
                    // dispose. Buffer emits a list every 100 ms, even an empty one, which is why
                    // OnServiceCollectionChangedBuffered checks the count. ObserveOnDispatcher
                    // moves each batch onto the UI thread, so the bound collection is only changed
                    // there.
                    this.observableSubscription = Observable
                        .FromEventPattern<NotifyCollectionChangedEventHandler, NotifyCollectionChangedEventArgs>(
                            this.AddServiceCollectionChangedHandler,
                            this.RemoveServiceCollectionChangedHandler )
                        .Buffer( TimeSpan.FromMilliseconds( 100.0 ) )
                        .ObserveOnDispatcher()
                        .Subscribe( this.OnServiceCollectionChangedBuffered );
                }
                else
                {
                    this.dataGrid.ItemsSource = null;
                }
            }
        }

        /// <summary>
        /// Runs before the subject changes. Disposing the subscription here detaches the handler
        /// from the old service while iService still refers to it.
        /// </summary>
        protected override void OnSubjectChanging( object value )
        {
            lock ( this.syncRoot )
            {
                if ( this.iService != null )
                {
                    this.observableSubscription.Dispose();
                }
            }
        }

        /// <summary>
        /// Used by FromEventPattern to attach to the service. iService is cast to
        /// ProjectComponentContainer to reach its CollectionChanged event.
        /// </summary>
        private void AddServiceCollectionChangedHandler( NotifyCollectionChangedEventHandler handler )
        {
            ( ( ProjectComponentContainer )this.iService ).CollectionChanged += handler;
        }

        /// <summary>
        /// When iService is already null, nothing is detached.
        /// </summary>
        private void RemoveServiceCollectionChangedHandler( NotifyCollectionChangedEventHandler handler )
        {
            if ( this.iService != null )
            {
                ( ( ProjectComponentContainer )this.iService ).CollectionChanged -= handler;
            }
        }

        /// <summary>
        /// Skips empty 100 ms buffers, so the lock and the loops run only when the service actually
        /// reported changes.
        /// </summary>
        private void OnServiceCollectionChangedBuffered( IList<EventPattern<NotifyCollectionChangedEventArgs>> events )
        {
            if ( events.Count > 0 )
            {
                this.CollectionChangedCallback( events );
            }
        }

        /// <summary>
        /// Writes a valid row to the service. A row without a model gets a new alarm, which is
        /// created and added as a child of the service. A row with pending changes or a changed
        /// name is written back through CreateOrUpdateObject. It returns without doing anything
        /// while inEdit is set.
        /// </summary>
        private void OnDynamicValidationSuccessful( AlarmViewModel alarmViewModel )
        {
            if ( this.inEdit )
            {
                return;
            }

            if ( !alarmViewModel.HasModel )
            {
                // create
                IProjectComponent component = ( IProjectComponent )alarmViewModel.CreateOrUpdateObject();
                this.iService.AddChild( component );
            }

            if ( alarmViewModel.HasChanged )
            {
                // update
                alarmViewModel.CreateOrUpdateObject();
            }

            if ( alarmViewModel.HasNameChanged || alarmViewModel.HasChanged )
            {
                alarmViewModel.CreateOrUpdateObject();
            }
        }

        private void CopyButton( object sender, RoutedEventArgs e )
        {
            this.CopyRows();
        }

        private void EditButton( object sender, RoutedEventArgs e )
        {
            this.StartEdit();
        }

        private void InsertButton( object sender, RoutedEventArgs e )
        {
            this.AddNewRow();
        }

        private void RemoveButton( object sender, RoutedEventArgs e )
        {
            this.RemoveRows();
        }

        /// <summary>
        /// A null or empty name fails at once with only that message. Otherwise ValidateName adds
        /// its checks. Messages end with a new line, so the text is trimmed before it is returned.
        /// </summary>
        private ValidationResult ValidateModel( AlarmViewModel alarmViewModel )
        {
            bool valid = true;
            string errorMessage = string.Empty;
            if ( string.IsNullOrEmpty( alarmViewModel.Name ) )
            {
                valid = false;
                errorMessage += Properties.Resources.YouMustEnterAName + Environment.NewLine;
                return new ValidationResult( valid, errorMessage.Trim() );
            }

            this.ValidateName( alarmViewModel, ref valid, ref errorMessage );
            return new ValidationResult( valid, errorMessage.Trim() );
        }

        /// <summary>
        /// Runs its checks in order and stops at the first failure. First comes a case-insensitive
        /// duplicate among the rows: the count must exceed one, because the row itself is in the
        /// collection, so "Alarm1" next to "alarm1" gives 2 and fails. For a new alarm, or an
        /// existing one whose name changed, it then checks for a clash with any name in the host
        /// register and finally applies the fully qualified name rules. An existing alarm with an
        /// unchanged name passes after the duplicate check.
        /// </summary>
        private void ValidateName( AlarmViewModel alarmViewModel, ref bool valid, ref string errorMessage )
        {
            if ( this.collection.Count( vm => vm.Name.Equals( alarmViewModel.Name, StringComparison.OrdinalIgnoreCase ) ) > 1 )
            {
                valid = false;
                errorMessage += Properties.Resources.NameIsAlreadyInUse + Environment.NewLine;
                return;
            }

            if ( alarmViewModel.HasModel )
            {
                if ( !alarmViewModel.HasNameChanged )
                {
                    return;
                }

                if ( Host.Register.Exists( alarmViewModel.Name ) )
                {
                    valid = false;
                    errorMessage += Properties.Resources.NameConflictWithAnExistingObjectInTheSystem;
                    return;
                }

                // Replaces valid with the result of the name rules, which may append their own
                // message to errorMessage.
                valid = ObjectRegister.IsFullyQualifiedNameValid( alarmViewModel.Name, ref errorMessage );
                return;
            }

            if ( Host.Register.Exists( alarmViewModel.Name ) )
            {
                valid = false;
                errorMessage += Properties.Resources.NameConflictWithAnExistingObjectInTheSystem;
                return;
            }

            valid = ObjectRegister.IsFullyQualifiedNameValid( alarmViewModel.Name, ref errorMessage );
        }

        /// <summary>
        /// Copies the selected rows and adds the copies with unique names.
        /// </summary>
        private void CopyRows()
        {
            // newVm ends as the last copy made and stays null when no AlarmViewModel was selected.
            AlarmViewModel newVm = null;
            string newName;
            object[] selectedItems = new object[ this.dataGrid.SelectedItems.Count ];
            // The selection is copied into an array first, so the loop works on a fixed list while
            // rows are added.
            this.dataGrid.SelectedItems.CopyTo( selectedItems, 0 );
            foreach ( AlarmViewModel viewModel in selectedItems.OfType<AlarmViewModel>() )
            {
                AlarmViewModel alarmToCopy = viewModel.Clone();
                // The service's child names are reread on each pass, after the earlier copies were
                // added, so copying the same alarm twice gives two different names.
                newName = ObjectRegister.GenerateUniqueName(
                    alarmToCopy.Name,
                    this.iService.ChildComponents.Select( t => t.Name ).ToList(),
                    true );
                alarmToCopy.Name = newName;
                IProjectComponent newChild = alarmToCopy.CreateOrUpdateObject();
                this.iService.AddChild( newChild );
                // The service child is added before the row. When the buffered service event
                // arrives later on the dispatcher, FindAlarmViewModel looks for an existing row by
                // ModelName before inserting one.
                this.collection.Add( alarmToCopy );
                newVm = alarmToCopy;
            }

            // Selects the last copy. With nothing copied, newVm is null and the selection is
            // cleared.
            this.dataGrid.SelectedItem = newVm;
            if ( newVm != null )
            {
                this.dataGrid.ScrollIntoView( newVm );
            }
        }

        /// <summary>
        /// Forwards local changes to the service. Added rows that pass validation take the same
        /// create-or-update path as edited rows. Removed rows that have a stored alarm still
        /// attached to a parent are removed from the service by name. It does nothing while
        /// blockRefresh is set, and otherwise always raises the CollectionCount change.
        /// </summary>
        private void CollectionChangedHandler( object sender, NotifyCollectionChangedEventArgs args )
        {
            if ( this.blockRefresh )
            {
                return;
            }

            lock ( this.syncRoot )
            {
                if ( args.Action == NotifyCollectionChangedAction.Add )
                {
                    foreach ( AlarmViewModel viewModel in args.NewItems.OfType<AlarmViewModel>() )
                    {
                        if ( this.dynamicValidationRule.ValidateObject( viewModel ).IsValid )
                        {
                            this.OnDynamicValidationSuccessful( viewModel );
                        }
                    }
                }
                else if ( args.Action == NotifyCollectionChangedAction.Remove )
                {
                    foreach ( AlarmViewModel viewModel in args.OldItems.OfType<AlarmViewModel>() )
                    {
                        // The Parent check leaves alone alarms that are no longer attached to a
                        // container.
                        if ( viewModel.HasModel && viewModel.Model.Parent != null )
                        {
                            ( ( ProjectComponentContainer )this.iService ).RemoveChild( viewModel.Model.Name );
                        }
                    }
                }
            }

            this.RaisePropertyChanged( nameof( this.CollectionCount ) );
        }

        /// <summary>
        /// Applies one batch of service events on the dispatcher. Added alarms that have no row yet
        /// get a new row at their sorted position, and removed alarms lose their row. Other
        /// actions, such as Reset, Replace or Move, are ignored. Because this changes the local
        /// collection, CollectionChangedHandler runs for each insert and remove as well.
        /// </summary>
        private void CollectionChangedCallback( IEnumerable<EventPattern<NotifyCollectionChangedEventArgs>> events )
        {
            lock ( this.syncRoot )
            {
                // The subject may have become something other than a service between buffering and
                // dispatch, which leaves iService null.
                if ( this.iService == null )
                {
                    return;
                }

                foreach ( EventPattern<NotifyCollectionChangedEventArgs> eventPattern in events )
                {
                    NotifyCollectionChangedEventArgs args = eventPattern.EventArgs;
                    if ( args.Action == NotifyCollectionChangedAction.Add )
                    {
                        foreach ( Alarm alarm in args.NewItems.OfType<Alarm>() )
                        {
                            if ( this.FindAlarmViewModel( alarm.Name ) == null )
                            {
                                // The insert position is the first row whose ModelName sorts after
                                // the new name by the culture-aware comparison UpdateState sorts
                                // with, or the end if there is none. For example, with rows "A"
                                // and "C", "B" goes to index 1.
                                var alarmsSorted = this.collection.Count;
                                for ( int viewModelIndex = 0; viewModelIndex < this.collection.Count; viewModelIndex++ )
                                {
                                    if ( string.Compare( this.collection[ viewModelIndex ].ModelName, alarm.Name, StringComparison.CurrentCulture ) > 0 )
                                    {
                                        alarmsSorted = viewModelIndex;
                                        break;
                                    }
                                }

                                this.collection.Insert( alarmsSorted, new AlarmViewModel( alarm ) );
                            }
                        }
                    }
                    else if ( args.Action == NotifyCollectionChangedAction.Remove )
                    {
                        foreach ( Alarm alarm in args.OldItems.OfType<Alarm>() )
                        {
                            AlarmViewModel viewModel = this.FindAlarmViewModel( alarm.Name );
                            if ( viewModel != null )
                            {
                                this.collection.Remove( viewModel );
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches on ModelName with ordinal, case-sensitive equality, unlike the case-insensitive
        /// Name checks used elsewhere.
        /// </summary>
        private AlarmViewModel FindAlarmViewModel( string name )
        {
            return this.collection.FirstOrDefault( vm => vm.ModelName.Equals( name ) );
        }

        /// <summary>
        /// Walks up the visual tree from the clicked element to the enclosing cell, focuses that
        /// cell, then continues up to the row and returns the row's data item. Returns null when
        /// the click was not inside a cell, for example on a column header.
        /// </summary>
        private static object GetRowItem( MouseButtonEventArgs e )
        {
            var dep = ( DependencyObject )e.OriginalSource;

            while ( dep != null && !( dep is DataGridCell ) )
            {
                dep = VisualTreeHelper.GetParent( dep );
            }

            if ( dep == null )
            {
                return null;
            }

            ( dep as DataGridCell ).Focus();

            while ( dep != null && !( dep is DataGridRow ) )
            {
                dep = VisualTreeHelper.GetParent( dep );
            }

            DataGridRow row = dep as DataGridRow;
            if ( row == null )
            {
                return null;
            }

            return row.DataContext;
        }

        /// <summary>
        /// Rebuilds every row from the service's alarms, ordered by name. blockRefresh is set
        /// during the rebuild so that the clear does not delete alarms from the service and the
        /// refill does not add them back. Requires iService to be non-null.
        /// </summary>
        private void UpdateState()
        {
            this.blockRefresh = true;
            this.collection.Clear();

            foreach ( Alarm item in ( ( ProjectComponentContainer )this.iService ).GetAll<Alarm>().OrderBy( m => m.Name ).ToList() )
            {
                this.collection.Add( new AlarmViewModel( item ) );
            }

            this.blockRefresh = false;

            this.RaisePropertyChanged( nameof( this.CollectionCount ) );
        }

        /// <summary>
        /// Asks for confirmation first, using the plural message when more than one row is
        /// selected. When only the placeholder or nothing is selected, no question is asked and
        /// remove stays None, so the method returns. Removing rows from the collection deletes
        /// their alarms through CollectionChangedHandler.
        /// </summary>
        private void RemoveRows()
        {
            MessageBoxResult remove = MessageBoxResult.None;
            if ( this.dataGrid.SelectedItems.Count > 1 )
            {
                remove = MessageBoxHelper.ShowQuestion( Properties.Resources.AreYouSureYouWishToDeleteTheHighlightedAlarms, Properties.Resources.ConfirmDelete );
            }
            else
            {
                if ( this.dataGrid.SelectedItem is AlarmViewModel )
                {
                    remove = MessageBoxHelper.ShowQuestion( Properties.Resources.AreYouSureYouWishToDeleteTheHighlightedAlarm, Properties.Resources.ConfirmDelete );
                }
            }

            if ( remove != MessageBoxResult.Yes )
            {
                return;
            }

            // The selection is copied into an array first, because removing rows changes
            // SelectedItems.
            object[] copiedList = new object[ this.dataGrid.SelectedItems.Count ];
            this.dataGrid.SelectedItems.CopyTo( copiedList, 0 );
            int selectedIndex = this.dataGrid.SelectedIndex;
            foreach ( AlarmViewModel item in copiedList.OfType<AlarmViewModel>() )
            {
                this.collection.Remove( item );
            }

            this.dataGrid.Items.Refresh();

            // Keeps the same selected index where possible. If that index is now past the end, the
            // last row is chosen instead: deleting the last of 5 rows at index 4 selects index 3.
            // Removing every row sets -1, which clears the selection.
            if ( this.collection.Count <= selectedIndex )
            {
                this.dataGrid.SelectedIndex = this.collection.Count - 1;
                return;
            }

            this.dataGrid.SelectedIndex = selectedIndex;
            this.dataGrid.ScrollIntoView( this.dataGrid.SelectedItem );
        }

        /// <summary>
        /// Selects the last grid item, which is the new-item row when the grid shows one. It then
        /// makes that item's first column current and begins editing, so typing starts a new row.
        /// </summary>
        private void AddNewRow()
        {
            this.dataGrid.Focus();
            this.dataGrid.SelectedIndex = this.dataGrid.Items.Count - 1;
            this.dataGrid.CurrentCell = new DataGridCellInfo( this.dataGrid.SelectedItem, this.dataGrid.Columns[0] );
            this.dataGrid.ScrollIntoView( this.dataGrid.SelectedItem );
            this.dataGrid.BeginEdit();
        }

        /// <summary>
        /// Views the grid's Items as an IEditableCollectionView to tell whether a new row or an
        /// existing row is in an uncommitted edit.
        /// </summary>
        private bool IsDataGridAddingOrEditing()
        {
            IEditableCollectionView iEditableView = this.dataGrid.Items;
            return iEditableView.IsAddingNew || iEditableView.IsEditingItem;
        }

        /// <summary>
        /// Notifies bindings of the count and of the properties that depend on the selection or
        /// editing state.
        /// </summary>
        private void RaisePropertyChanges()
        {
            this.RaisePropertyChanged( nameof( this.CollectionCount ) );
            this.RaisePropertyChanged( nameof( this.IsItemSelected ) );
            this.RaisePropertyChanged( nameof( this.CanCopyOrDelete ) );
        }

        /// <summary>
        /// Sets FilterAlarm on the default view of the rows. Assigning Filter makes the view
        /// refresh. Any exception is logged and not rethrown.
        /// </summary>
        private void SetDataFilter()
        {
            try
            {
                ICollectionView view = CollectionViewSource.GetDefaultView( this.dataGrid.ItemsSource );
                if ( view != null )
                {
                    view.Filter = this.FilterAlarm;
                }
            }
            catch ( Exception ex )
            {
                logger.TraceException( "Failed to apply the alarm filter.", ex );
            }
        }

        /// <summary>
        /// Keeps rows whose name contains the filter text, ignoring case. Rows with no name, such
        /// as one still being entered, always stay visible. An empty filter matches every name,
        /// because IndexOf of an empty string is 0.
        /// </summary>
        private bool FilterAlarm( object item )
        {
            AlarmViewModel viewModel = item as AlarmViewModel;
            if ( viewModel == null || string.IsNullOrEmpty( viewModel.Name ) )
            {
                return true;
            }

            return viewModel.Name.IndexOf( this.TxtFilter.Text, StringComparison.OrdinalIgnoreCase ) >= 0;
        }

        /// <summary>
        /// Wires the grid, filter box and button handlers, and enables dropping on the grid.
        /// </summary>
        private void AttachEvents()
        {
            if ( this.eventAttached )
            {
                return;
            }

            this.eventAttached = true;
            this.dataGrid.BeginningEdit += this.DataGrid_OnBeginningEdit;
            this.dataGrid.RowEditEnding += this.DataGrid_OnRowEditEnding;
            this.dataGrid.SelectionChanged += this.DataGrid_OnSelectionChanged;
            this.dataGrid.CurrentCellChanged += this.DataGrid_CurrentCellChanged;
            this.dataGrid.MouseRightButtonUp += this.DataGrid_OnPreviewMouseRightButtonUp;
            this.dataGrid.AllowDrop = true;
            this.dataGrid.Drop += this.Grid_OnDrop;
            this.dataGrid.DragOver += this.DataGrid_OnDragOver;
            this.dataGrid.DragEnter += this.DataGrid_OnDragEnter;
            this.TxtFilter.DelayedTextChanged += this.FilterBox_DelayedTextChanged;
            this.BtnInsert.Click += this.InsertButton;
            this.BtnCopy.Click += this.CopyButton;
            this.BtnEdit.Click += this.EditButton;
            this.BtnRemove.Click += this.RemoveButton;
        }

        /// <summary>
        /// Explorer node data gets its effect from TemplateUtils.GetDragEffect, checked against the
        /// service. Any other data gets None. The event is marked handled so the grid does not
        /// apply its own effect.
        /// </summary>
        private void DataGrid_OnDragEnter( object sender, DragEventArgs e )
        {
            if ( e.Data.GetDataPresent( DropDataFormat.Node ) )
            {
                List<IBaseNode> nodes = DropDataFormat.GetBaseNodeList( e.Data );
                this.allowedEffect = TemplateUtils.GetDragEffect( nodes, this.iService );
            }
            else
            {
                this.allowedEffect = DragDropEffects.None;
            }

            e.Effects = this.allowedEffect;
            e.Handled = true;
        }

        /// <summary>
        /// Repeats the effect chosen on DragEnter.
        /// </summary>
        private void DataGrid_OnDragOver( object sender, DragEventArgs e )
        {
            e.Effects = this.allowedEffect;
            e.Handled = true;
        }

        /// <summary>
        /// Imports the dropped explorer nodes into the alarm service.
        /// </summary>
        /// <param name="sender">Source object.</param>
        /// <param name="e">Event data for the event.</param>
        private void Grid_OnDrop( object sender, DragEventArgs e )
        {
            // Drops that carry no explorer nodes are ignored. Importing the nodes into the service
            // is left to TemplateUtils.DefaultNodeImport.
            if ( !e.Data.GetDataPresent( DropDataFormat.Node ) )
            {
                return;
            }

            List<IBaseNode> control = DropDataFormat.GetBaseNodeList( e.Data );
            TemplateUtils.DefaultNodeImport( this.iService, control );
        }

        /// <summary>
        /// Acts only in Create mode. Right-clicking an unselected row without Ctrl selects just
        /// that row, while Ctrl or an already selected row keeps the current selection. The menu is
        /// built from the selected rows that have stored alarms, wrapped as explorer nodes, and
        /// opens only when the provider returns a ContextMenu.
        /// </summary>
        private void DataGrid_OnPreviewMouseRightButtonUp( object sender, MouseButtonEventArgs e )
        {
            if ( this.DevEnvModeProvider.Mode != DevEnvMode.Create )
            {
                return;
            }

            object rowItem = GetRowItem( e );
            if ( !( ( Keyboard.Modifiers & ModifierKeys.Control ) != 0 ||
                    this.dataGrid.SelectedItems.Contains( rowItem ) ) )
            {
                this.dataGrid.SelectedItem = rowItem;
            }

            var nodes = this.dataGrid.SelectedItems.OfType<AlarmViewModel>()
                .Where( vm => vm.HasModel )
                .Select( vm => new SubjectNodeWrapper( vm.Model ) )
                .OfType<IBaseNode>()
                .ToArray();

            if ( ContextMenuProvider.CreateMenu( nodes ) is ContextMenu contextMenu )
            {
                contextMenu.PlacementTarget = this.dataGrid;
                contextMenu.IsOpen = true;
            }
        }

        /// <summary>
        /// Marks a row edit as in progress, which holds back OnDynamicValidationSuccessful, and
        /// refreshes the dependent properties.
        /// </summary>
        private void DataGrid_OnBeginningEdit( object sender, EventArgs e )
        {
            this.inEdit = true;
            this.RaisePropertyChanges();
        }

        /// <summary>
        /// Clears the edit flag first. On Cancel, the row's values are reverted through
        /// RevertToModelOrDefault. On commit nothing more happens here, and row validation decides
        /// whether the alarm is written.
        /// </summary>
        private void DataGrid_OnRowEditEnding( object sender, DataGridRowEditEndingEventArgs e )
        {
            this.inEdit = false;
            this.RaisePropertyChanges();

            if ( e.EditAction != DataGridEditAction.Cancel )
            {
                return;
            }

            if ( !( e.Row.DataContext is AlarmViewModel rowItem ) )
            {
                return;
            }

            rowItem.RevertToModelOrDefault();
        }

        private void DataGrid_OnSelectionChanged( object sender, SelectionChangedEventArgs e )
        {
            this.RaisePropertyChanges();
            // The handler receives the selected item as its sender.
            this.selectionChanged?.Invoke( this.dataGrid.SelectedItem, new EventArgs() );
        }

        /// <summary>
        /// Remembers the column of the current cell so StartEdit reopens there. It is ignored while
        /// StartEdit itself moves the current cell.
        /// </summary>
        private void DataGrid_CurrentCellChanged( object sender, EventArgs e )
        {
            if ( this.startingEdit )
            {
                return;
            }

            if ( this.dataGrid.CurrentCell.Column != null )
            {
                this.editColumn = this.dataGrid.CurrentCell.Column.DisplayIndex;
            }
        }

        /// <summary>
        /// Cancels any edit before filtering, because a collection view rejects a new Filter during
        /// an add or edit transaction. It then returns focus to the filter box.
        /// </summary>
        private void FilterBox_DelayedTextChanged( object sender, EventArgs eventArgs )
        {
            this.dataGrid.CancelEdit();
            this.SetDataFilter();
            this.TxtFilter.Focus();
        }

        /// <summary>
        /// Begins editing the selected row in the remembered column. startingEdit stays true while
        /// CurrentCell is set, so DataGrid_CurrentCellChanged leaves editColumn unchanged.
        /// </summary>
        private void StartEdit()
        {
            this.startingEdit = true;
            this.dataGrid.Focus();
            this.dataGrid.ScrollIntoView( this.dataGrid.SelectedItem );
            // editColumn holds a DisplayIndex, so the column is looked up by display index.
            this.dataGrid.CurrentCell = new DataGridCellInfo( this.dataGrid.SelectedItem, this.dataGrid.ColumnFromDisplayIndex( this.editColumn ) );
            this.dataGrid.BeginEdit();
            this.startingEdit = false;
        }
    }
}
