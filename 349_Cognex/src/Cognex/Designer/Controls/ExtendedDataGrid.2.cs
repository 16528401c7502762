/*
 * A WPF DataGrid subclass that gates adding, editing and deleting behind bindable flags, validates
 * its items, reports invalid rows through a read-only collection and an adorner, mirrors the grid
 * selection into a bindable list, and can enter edit mode on a single click. When ItemsSource
 * changes, it subscribes to the source collection and to each item's ErrorsChanged and
 * PropertyChanged, then validates every item. Later changes flow through the handlers into
 * Validate or OnRangeValidation, which rebuild InternalInvalidItems; that collection's change
 * handler keeps HasValidationError in step, and OnValidationResultChanged raises the event and
 * shows or hides the adorner. Non-public DataGrid members are reached through reflection for the
 * new-item placeholder, adding a new row and key processing. Styles load once into a static
 * dictionary shared by every instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using Cognex.Designer.Sequences.IDE.Internal;

namespace Cognex.Designer.Controls
{
    /// <summary>
    /// Extends the WPF Datagrid
    /// </summary>
    public class ExtendedDataGrid : DataGrid
    {
        /// <summary>
        /// A no-op run through Dispatcher.Invoke at Background priority in ProcessCellInteraction,
        /// so that call blocks until queued work of higher priority has been processed.
        /// </summary>
        private static readonly Action EmptyDelegate = () => { };

        /// <summary>
        /// Defaults to false; its change callback adds or removes the single-click edit handler, so
        /// OnPreviewMouseDown is attached only while the value is true.
        /// </summary>
        public static readonly DependencyProperty IsFastEditAllowedProperty = DependencyProperty.Register(nameof(IsFastEditAllowed), typeof(bool), typeof(ExtendedDataGrid), new PropertyMetadata(false, OnIsFastEditAllowedChanged));
        /// <summary>
        /// These three flags default to true and are checked in OnBeginningEdit and
        /// OnPreviewMouseDown (editing), OnAddingNewItem (adding) and OnCanExecuteDelete
        /// (deleting).
        /// </summary>
        public static readonly DependencyProperty IsEditingAllowedProperty = DependencyProperty.Register(nameof(IsEditingAllowed), typeof(bool), typeof(ExtendedDataGrid), new PropertyMetadata(true));
        public static readonly DependencyProperty IsAddingNewAllowedProperty = DependencyProperty.Register(nameof(IsAddingNewAllowed), typeof(bool), typeof(ExtendedDataGrid), new PropertyMetadata(true));
        public static readonly DependencyProperty IsDeletingAllowedProperty = DependencyProperty.Register(nameof(IsDeletingAllowed), typeof(bool), typeof(ExtendedDataGrid), new PropertyMetadata(true));
        /// <summary>
        /// Setting this runs OnBindableSelectedItemSource, which moves the collection-changed
        /// subscription to the new list and copies its items into SelectedItems.
        /// </summary>
        public static readonly DependencyProperty BindableSelectedItemsProperty = DependencyProperty.Register(nameof(BindableSelectedItems), typeof(IList), typeof(ExtendedDataGrid), new FrameworkPropertyMetadata(new ObservableCollection<object>(), OnBindableSelectedItemSource));
        /// <summary>
        /// Read-only to outside code: only holders of the key can set it, which the protected
        /// setter does from OnInternalInvalidItemsChanged.
        /// </summary>
        public static readonly DependencyPropertyKey HasValidationErrorKey = DependencyProperty.RegisterReadOnly(nameof(HasValidationError), typeof(bool), typeof(ExtendedDataGrid), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None));
        public static readonly DependencyProperty HasValidationErrorProperty = HasValidationErrorKey.DependencyProperty;
        /// <summary>
        /// The metadata default is replaced by a new collection in the constructor, so each grid
        /// fills and observes its own instance.
        /// </summary>
        public static readonly DependencyPropertyKey InvalidItemsKey = DependencyProperty.RegisterReadOnly(nameof(InvalidItems), typeof(IEnumerable<object>), typeof(ExtendedDataGrid), new FrameworkPropertyMetadata(new ObservableCollection<object>(), FrameworkPropertyMetadataOptions.None));
        public static readonly DependencyProperty InvalidItemsProperty = InvalidItemsKey.DependencyProperty;
        /// <summary>
        /// By default all three flags are set; PropertyChangedEventHandler tests
        /// ItemPropertyChanged first, so with the default every property change of an item triggers
        /// validation.
        /// </summary>
        public static readonly DependencyProperty DataGridLevelValidationProperty = DependencyProperty.Register(nameof(DataGridLevelValidation), typeof(DataGridLevelValidation), typeof(ExtendedDataGrid), new PropertyMetadata(DataGridLevelValidation.ItemPropertyChanged | DataGridLevelValidation.INotifyDataErrorInfoChanged | DataGridLevelValidation.INotifyDataChange));
        /// <summary>
        /// When false, each validation trigger revalidates the whole grid through Validate(); when
        /// true, OnRangeValidation validates only the items involved and ErrorsChangedEventHandler
        /// adds just the sender.
        /// </summary>
        public static readonly DependencyProperty IsSingleLineValidationOnlyProperty = DependencyProperty.Register(nameof(IsSingleLineValidationOnly), typeof(bool), typeof(ExtendedDataGrid), new PropertyMetadata(false));
        /// <summary>
        /// Set true by OnExecutedBeginEdit and set false by RowEditEndingHandler only when
        /// validation passes; while true, InsertNewItem does nothing and the delete command is
        /// disabled.
        /// </summary>
        public static readonly DependencyProperty IsEditingProperty = DependencyProperty.Register(nameof(IsEditing), typeof(bool), typeof(ExtendedDataGrid), new PropertyMetadata(false));

        /// <summary>
        /// Created collapsed in the constructor, attached to the adorner layer on the first Loaded,
        /// and made visible only while OnValidationResultChanged reports an error.
        /// </summary>
        private readonly DataGridValidationAdorner _dataGridValidationAdorner;

        /// <summary>
        /// The four base keys are looked up in application resources and become the BasedOn parents
        /// of the four styles named by the Extended keys below, which live in the shared
        /// dictionary.
        /// </summary>
        public const string DataGridBaseStyleKey = "ExtendedDataGridBaseStyle";
        public const string DataGridRowBaseStyleKey = "ExtendedDataRowBaseStyle";
        public const string DataGridCellBaseStyleKey = "ExtendedDataGridCellBaseStyle";
        public const string DataGridRowHeaderBaseStyleKey = "ExtendedDataGridRowHeaderBaseStyle";
        public const string ExtendedDataGridStyleKey = "ExtendedDataGridStyle";
        public const string ExtendedDataRowStyleKey = "ExtendedDataRowStyle";
        public const string ExtendedDataGridCellStyleKey = "ExtendedDataGridCellStyle";
        public const string ExtendedDataGridRowHeaderStyleKey = "ExtendedDataGridRowHeaderStyle";

        /// <summary>
        /// Shared style resources of all the grids
        /// </summary>
        private static ResourceDictionary _viewStyles;

        #region Properties

        /// <summary>
        /// Get/Set the editing state of the data grid
        /// </summary>
        public bool IsEditing
        {
            get => (bool)GetValue(IsEditingProperty);
            set => SetValue(IsEditingProperty, value);
        }

        /// <summary>
        /// Controls Whether validation will happen when the cell loses focus (false) or when the row loses focus (true)
        /// </summary>
        public bool IsSingleLineValidationOnly
        {
            get => (bool)GetValue(IsSingleLineValidationOnlyProperty);
            set => SetValue(IsSingleLineValidationOnlyProperty, value);
        }


        /// <summary>
        /// The level of data grid validation to perform
        /// </summary>
        public DataGridLevelValidation DataGridLevelValidation
        {
            get => (DataGridLevelValidation)GetValue(DataGridLevelValidationProperty);
            set => SetValue(DataGridLevelValidationProperty, value);
        }

        /// <summary>
        /// With MVVM and SelectedItems you cannot get access to specific items without using messy casting. Instead bind this property to a list and gain direct access
        /// </summary>
        public IList BindableSelectedItems
        {
            get => (IList)GetValue(BindableSelectedItemsProperty);
            set => SetValue(BindableSelectedItemsProperty, value);
        }


        /// <summary>
        /// Flag to allow deletion
        /// </summary>
        public bool IsDeletingAllowed
        {
            get => (bool)GetValue(IsDeletingAllowedProperty);
            set => SetValue(IsDeletingAllowedProperty, value);
        }


        /// <summary>
        /// Flag to allow adding new entries
        /// </summary>
        public bool IsAddingNewAllowed
        {
            get => (bool)GetValue(IsAddingNewAllowedProperty);
            set => SetValue(IsAddingNewAllowedProperty, value);
        }


        /// <summary>
        /// Flag to allow entering in edit mode
        /// </summary>
        public bool IsFastEditAllowed
        {
            get => (bool)GetValue(IsFastEditAllowedProperty);
            set => SetValue(IsFastEditAllowedProperty, value);
        }


        /// <summary>
        /// Flag to allow editing the content of the grid
        /// </summary>
        public bool IsEditingAllowed
        {
            get => (bool)GetValue(IsEditingAllowedProperty);
            set => SetValue(IsEditingAllowedProperty, value);
        }


        /// <summary>
        /// Dependency property that has the datagrid has a validation error
        /// </summary>
        public bool HasValidationError
        {
            get => (bool)GetValue(HasValidationErrorProperty);
            // The property is registered read-only, so the value has to be written through
            // HasValidationErrorKey.
            protected set => SetValue(HasValidationErrorKey, value);
        }

        /// <summary>
        /// Bindable property of all the rows that have errors
        /// </summary>
        public IEnumerable<object> InvalidItems => (IEnumerable<object>)GetValue(InvalidItemsProperty);

        /// <summary>
        /// Internal property to bind to
        /// </summary>
        protected ObservableCollection<object> InternalInvalidItems { get => InvalidItems as ObservableCollection<object>; set => SetValue(InvalidItemsKey, value); }

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public ExtendedDataGrid()
        {
            // Fetches the non-public NewItemPlaceholder getter of DataGrid once per instance; the
            // exclusion criterion below invokes it for every item it checks.
            _getNewItemPlaceholder = typeof(DataGrid).GetMethod("get_NewItemPlaceholder", BindingFlags.Instance | BindingFlags.NonPublic);
            // Runs before anything else so that CellStyle and RowHeaderStyle are already assigned
            // when the grid is constructed.
            SetUpStyles();
            // Validation at the end of a row edit decides whether IsEditing is cleared.
            RowEditEnding += RowEditEndingHandler;
            _dataGridValidationAdorner = new DataGridValidationAdorner(this) { Visibility = Visibility.Collapsed };

            _dataGridValidationAdorner.MoveToErrorClicked += MoveToValidationErrorClicked;

            Loaded += DataGrid_Loaded;

            // Gives this grid its own invalid-item collection and watches it weakly, so every add,
            // remove or clear refreshes HasValidationError.
            InternalInvalidItems = new ObservableCollection<object>();
            WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(InternalInvalidItems, nameof(INotifyCollectionChanged.CollectionChanged), OnInternalInvalidItemsChanged);

            SelectedCellsChanged += OnSelectedCellChanged;

            // Compares an item with the placeholder the grid shows for a new row, reading the
            // placeholder again on each call, so the blank add-row is never counted as invalid.
            _isExcludedFromValidation = item => Equals(item, _getNewItemPlaceholder.Invoke(this, null));
        }


        /// <summary>
        /// Monitor when there are no more invalid objects
        /// </summary>
        private void OnInternalInvalidItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Recomputed on every change to the collection: the Clear at the start of Validate
            // sets it false and the first Add sets it back to true.
            HasValidationError = InternalInvalidItems.Any();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Fires the ValidationResultChanged event handler
        /// </summary>
        protected virtual void OnValidationResultChanged(DataGridValidationResultEventArgs e)
        {
            // Subscribers are notified before the adorner visibility is updated from the same
            // flag.
            ValidationResultChanged?.Invoke(this, e);
            _dataGridValidationAdorner.Visibility = e.HasValidationError ? Visibility.Visible : Visibility.Collapsed;
        }


        /// <summary>
        /// Scroll to the item and make sure its selected
        /// </summary>
        public void ScrollIntoViewWithSelection(object item, DataGridColumn column = null)
        {
            // With no column the row alone is scrolled into view; with a column the grid also
            // scrolls horizontally to that column.
            if (column == null)
            {
                ScrollIntoView(item);
            }
            else
            {
                ScrollIntoView(item, column);
            }

            // Selecting the item after scrolling raises the selection events, which also rebuild
            // BindableSelectedItems through OnSelectedCellChanged.
            SelectedItem = item;
        }


        /// <summary>
        /// Add a new blank row for new entry
        /// </summary>
        public void InsertNewItem()
        {
            // A row still being edited blocks insertion; BeginAddingNewItem applies further checks
            // before adding anything.
            if (!IsEditing)
            {
                BeginAddingNewItem();
            }
        }

        /// <summary>
        /// The event handler for the validation result
        /// </summary>
        public event EventHandler<DataGridValidationResultEventArgs> ValidationResultChanged;
        #endregion

        #region Events

        /// <summary>
        /// Called when beginning to edit
        /// </summary>
        protected override void OnExecutedBeginEdit(ExecutedRoutedEventArgs e)
        {
            // The flag is raised before the base begins the edit, so code reacting to the edit
            // already sees IsEditing as true.
            IsEditing = true;
            base.OnExecutedBeginEdit(e);
        }

        /// <summary>
        /// Monitor when the selected cells have been altered
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // While a UI Automation listener for selection item events exists and nothing is
            // selected, the base handling is skipped for this change; in every other case it runs
            // as usual.
            if ((AutomationPeer.ListenerExists(AutomationEvents.SelectionItemPatternOnElementSelected)
                 || AutomationPeer.ListenerExists(AutomationEvents.SelectionItemPatternOnElementAddedToSelection)
                 || AutomationPeer.ListenerExists(AutomationEvents.SelectionItemPatternOnElementRemovedFromSelection))
                && SelectedItem == null)
            {
                return;
            }

            base.OnSelectionChanged(e);
        }


        /// <summary>
        /// Called when the datagrid items source has changed
        /// </summary>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            // The base runs first so that Items reflects the new source before the validation at
            // the end of this method.
            base.OnItemsSourceChanged(oldValue, newValue);

            // The weak subscription moves from the old source to the new one, so later adds and
            // removes reach SourceCollectionChangedHandler.
            if (oldValue is INotifyCollectionChanged oldNotify)
            {
                WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler(oldNotify, nameof(INotifyCollectionChanged.CollectionChanged), SourceCollectionChangedHandler);
            }

            if (newValue is INotifyCollectionChanged newNotify)
            {
                WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(newNotify, nameof(INotifyCollectionChanged.CollectionChanged), SourceCollectionChangedHandler);
            }

            // Handlers are removed from the old items before they are attached to the new items,
            // then the whole new source is validated in one pass.
            ClearOldValidationRows(oldValue);
            ClearOldPropertyChangedRows(oldValue);
            AddNewValidationRows(newValue);
            AddNewPropertyChangedRows(newValue);
            Validate();
        }


        /// <summary>
        /// Override to decide when we use an extended data row or not
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Only items that are already ExtendedDataRow instances act as their own containers;
            // any other item gets a generated row.
            return item is ExtendedDataRow;
        }


        /// <summary>
        /// Return a new ExtendedDataRow
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Generated rows are ExtendedDataRow, which the implicit row style registered in
            // SetUpStyles targets.
            return new ExtendedDataRow();
        }

        /// <summary>
        /// Called when adding a new item
        /// </summary>
        protected override void OnAddingNewItem(AddingNewItemEventArgs e)
        {
            // When adding is not allowed the base is not called, so the AddingNewItem event is not
            // raised for this add.
            if (!IsAddingNewAllowed)
            {
                return;
            }
            base.OnAddingNewItem(e);
        }


        /// <summary>
        /// The beginning edit event handler
        /// </summary>
        protected override void OnBeginningEdit(DataGridBeginningEditEventArgs e)
        {
            // When editing is not allowed the base is not called, so the BeginningEdit event is
            // not raised.
            if (IsEditingAllowed)
            {
                base.OnBeginningEdit(e);
            }
        }

        /// <summary>
        /// Called when prompting if an item can be deleted
        /// </summary>
        protected override void OnCanExecuteDelete(CanExecuteRoutedEventArgs e)
        {
            // The base result is computed first and then overwritten. For example, with
            // CanUserDeleteRows true, one selected row and IsEditing false, the command is still
            // disabled when IsDeletingAllowed is false.
            base.OnCanExecuteDelete(e);
            e.Handled = true;
            e.CanExecute = CanUserDeleteRows && (SelectedItems.Count > 0 || SelectedItem != null) && !IsEditing;
            e.CanExecute &= IsDeletingAllowed;
        }


        /// <summary>
        /// Handle the new keydown
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // The base handles the key first; then a bare Insert, with no Ctrl, Shift or Alt held,
            // starts a new row.
            base.OnPreviewKeyDown(e);

            if ((Keyboard.Modifiers == 0) && (e.Key == Key.Insert))
            {
                InsertNewItem();
            }
        }

        #endregion


        #region Helpers

        /// <summary>
        /// Monitor when editing has finished
        /// </summary>
        private void RowEditEndingHandler(object sender, DataGridRowEditEndingEventArgs e)
        {
            // Validation runs whether the edit is committed or cancelled; if any item stays
            // invalid, IsEditing remains true, which keeps InsertNewItem and delete blocked.
            if (Validate())
            {
                IsEditing = false;
            }
        }


        /// <summary>
        /// Monitor when the collection changes
        /// </summary>
        private void SourceCollectionChangedHandler(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Per-item subscriptions follow the change. On a Reset, OldItems is null, so no
            // handlers are removed here.
            ClearOldValidationRows(e.OldItems);
            ClearOldPropertyChangedRows(e.OldItems);
            AddNewValidationRows(e.NewItems);
            AddNewPropertyChangedRows(e.NewItems);

            // Only a Remove checks whether one of the removed items was listed as invalid; the
            // first match is enough.
            var removedInvalidItem = false;
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var item in e.OldItems)
                {
                    if (InvalidItems.Contains(item))
                    {
                        removedInvalidItem = true;
                        break;
                    }
                }
            }

            // With single-line validation, a Remove passes a null NewItems, so Validate returns
            // true right away and leaves InvalidItems as it was.
            OnRangeValidation(e.NewItems);

            if (removedInvalidItem)
            {
                // Rebinding runs OnItemsSourceChanged again, which revalidates every remaining
                // item and so drops the removed item from InvalidItems.
                SetupItemSource();
            }
        }


        /// <summary>
        /// Set up the databinding
        /// </summary>
        private void SetupItemSource()
        {
            // This only has an effect when ItemsSource comes from a binding; a directly assigned
            // source yields null here and nothing happens.
            var itemsSource = BindingOperations.GetBinding(this, ItemsSourceProperty);

            if (itemsSource == null)
            {
                return;
            }
            // Clearing to null first makes the rebind a real value change, so the property change
            // callback runs for both steps instead of seeing the same value again.
            ItemsSource = null;
            SetBinding(ItemsSourceProperty, itemsSource);
        }


        /// <summary>
        /// Add a set of new validation rows
        /// </summary>
        private void AddNewValidationRows(IEnumerable e)
        {
            // A null set, such as NewItems on a Remove, is ignored.
            if (e == null)
            {
                return;
            }

            foreach (var item in e)
            {
                AddNewValidationRow(item);
            }
        }


        /// <summary>
        /// Add a new validation row
        /// </summary>
        private void AddNewValidationRow(object o)
        {
            // Only items that implement INotifyDataErrorInfo are subscribed; other items get no
            // error tracking.
            if (o is INotifyDataErrorInfo errorInfo)
            {
                errorInfo.ErrorsChanged += ErrorsChangedEventHandler;
            }
        }


        /// <summary>
        /// Clear the validation on each row
        /// </summary>
        private void ClearOldValidationRows(IEnumerable e)
        {
            if (e != null)
            {
                foreach (var o in e)
                {
                    ClearOldValidationRow(o);
                }
            }
        }


        /// <summary>
        /// Clear the validation on each row
        /// </summary>
        private void ClearOldValidationRow(object o)
        {
            if (o is INotifyDataErrorInfo errorInfo)
            {
                // Removing a handler that was never added leaves the event unchanged, so items
                // from any source can pass through here.
                errorInfo.ErrorsChanged -= ErrorsChangedEventHandler;
            }
        }


        /// <summary>
        /// Monitor the property changes of a set of rows
        /// </summary>
        private void AddNewPropertyChangedRows(IEnumerable e)
        {
            if (e == null)
            {
                return;
            }

            foreach (var item in e)
            {
                AddNewPropertyChangedRow(item);
            }
        }


        /// <summary>
        /// Monitor the property changes of a row
        /// </summary>
        private void AddNewPropertyChangedRow(object o)
        {
            if (o is INotifyPropertyChanged notifyPropertyChanged)
            {
                // Each item that implements INotifyPropertyChanged reports its property changes to
                // the grid's validation handler.
                notifyPropertyChanged.PropertyChanged += PropertyChangedEventHandler;
            }
        }


        /// <summary>
        /// Stop monitoring the property changes of a set of rows
        /// </summary>
        private void ClearOldPropertyChangedRows(IEnumerable e)
        {
            if (e != null)
            {
                foreach (var o in e)
                {
                    ClearOldPropertyChangedRow(o);
                }
            }
        }


        /// <summary>
        /// Stop monitoring the property changes of a row
        /// </summary>
        private void ClearOldPropertyChangedRow(object o)
        {
            if (o is INotifyPropertyChanged notifyPropertyChanged)
            {
                // Undoes the subscription made in AddNewPropertyChangedRow for items leaving the
                // grid.
                notifyPropertyChanged.PropertyChanged -= PropertyChangedEventHandler;
            }
        }


        /// <summary>
        /// Monitor when data error changes
        /// </summary>
        private void ErrorsChangedEventHandler(object sender, DataErrorsChangedEventArgs e)
        {
            // Error notifications are ignored unless the INotifyDataChange flag is set.
            if (!DataGridLevelValidation.HasFlag(DataGridLevelValidation.INotifyDataChange))
            {
                return;
            }

            // Without single-line validation, any error change in any item revalidates the whole
            // grid.
            if (!IsSingleLineValidationOnly)
            {
                Validate();
                return;
            }

            // In single-line mode this path only adds: an item whose errors are gone is taken out
            // of InvalidItems by a later Validate call, which rebuilds the collection.
            if (NewRowValidationResults(sender).Any(p => !p.IsValid))
            {
                // Duplicates are avoided, and the event is raised only when the item is actually
                // added.
                if (!InternalInvalidItems.Contains(sender))
                {
                    InternalInvalidItems.Add(sender);
                    OnValidationResultChanged(new DataGridValidationResultEventArgs(InvalidItems.Any()));
                }
            }
        }


        /// <summary>
        /// Monitor whewn the property changes
        /// </summary>
        private void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            // ItemPropertyChanged revalidates on any property change. Otherwise, an IDataErrorInfo
            // item is revalidated only when INotifyDataChange is set and the property name is
            // exactly "Item.[Error]".
            if (DataGridLevelValidation.HasFlag(DataGridLevelValidation.ItemPropertyChanged))
            {
                OnRangeValidation(new[] { sender });
            }
            else if (DataGridLevelValidation.HasFlag(DataGridLevelValidation.INotifyDataChange) && sender is IDataErrorInfo && e.PropertyName == $"Item.[{nameof(IDataErrorInfo.Error)}]")
            {
                OnRangeValidation(new[] { sender });
            }
        }


        /// <summary>
        /// Validate either the whole grid or only the given items
        /// </summary>
        private void OnRangeValidation(IEnumerable items)
        {
            // Routes a validation request: the whole grid by default, or only the given items when
            // IsSingleLineValidationOnly is true.
            if (!IsSingleLineValidationOnly)
            {
                Validate();
            }
            else
            {
                Validate(items);
            }
        }

        /// <summary>
        /// Called when the datagrid's item source has changed
        /// </summary>
        private static void OnBindableSelectedItemSource(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = d as ExtendedDataGrid;
            if (grid == null)
            {
                return;
            }

            // Assigning the same list again does nothing, so the subscription is not moved and
            // SelectedItems is not touched.
            if (Equals(e.NewValue, e.OldValue))
            {
                return;
            }

            // The weak collection-changed handler moves from the old list to the new one.
            if (e.OldValue is System.Collections.Specialized.INotifyCollectionChanged oldCollection)
            {
                WeakEventManager<System.Collections.Specialized.INotifyCollectionChanged, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.RemoveHandler(oldCollection, nameof(INotifyCollectionChanged.CollectionChanged), grid.BindableSelectedItemsCollection);
            }

            if (e.NewValue is System.Collections.Specialized.INotifyCollectionChanged newCollection)
            {
                WeakEventManager<System.Collections.Specialized.INotifyCollectionChanged, System.Collections.Specialized.NotifyCollectionChangedEventArgs>.AddHandler(newCollection, nameof(INotifyCollectionChanged.CollectionChanged), grid.BindableSelectedItemsCollection);
            }

            // The old list's items are taken out of SelectedItems and the new list's items are
            // added, so the grid selection takes on the new list.
            grid.BindableSelectedItemsCollection(e.OldValue as IList, e.NewValue as IList);
        }

        /// <summary>
        /// Handle when fast edit is changed
        /// </summary>
        private static void OnIsFastEditAllowedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = d as ExtendedDataGrid;
            if (grid == null)
            {
                return;
            }

            // The mouse handler is added on a change to true and removed on a change to false; any
            // other assignment leaves it as it is.
            if (!Equals(e.NewValue, e.OldValue))
            {
                if (Convert.ToBoolean(e.NewValue))
                {
                    WeakEventManager<ExtendedDataGrid, MouseButtonEventArgs>.AddHandler(grid, nameof(PreviewMouseDown), grid.OnPreviewMouseDown);
                }
                else
                {
                    WeakEventManager<ExtendedDataGrid, MouseButtonEventArgs>.RemoveHandler(grid, nameof(PreviewMouseDown), grid.OnPreviewMouseDown);
                }
            }
        }

        /// <summary>
        /// Process the collection changed event
        /// </summary>
        private void BindableSelectedItemsCollection(IList oldItems, IList newItems)
        {
            // Removals happen before additions, so an item that appears in both lists ends up
            // selected.
            if (oldItems != null)
            {
                foreach (var item in oldItems)
                {
                    SelectedItems.Remove(item);
                }
            }

            if (newItems != null)
            {
                foreach (var item in newItems)
                {
                    SelectedItems.Add(item);
                }
            }
        }


        /// <summary>
        /// Process the collection changed event
        /// </summary>
        private void BindableSelectedItemsCollection(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A Reset supplies no item lists, so the grid selection is cleared outright.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                SelectedItems.Clear();
            }
            else
            {
                BindableSelectedItemsCollection(e.OldItems, e.NewItems);
            }
        }

        /// <summary>
        /// Monitor when the loaded event is triggered. Use this to trigger validation
        /// </summary>
        private void DataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire each time the grid enters the visual tree; once the adorner has a
            // visual parent, the method returns before adding it again or validating.
            var adornerLayer = AdornerLayer.GetAdornerLayer(this);
            if (System.Windows.Media.VisualTreeHelper.GetParent(_dataGridValidationAdorner) != null)
            {
                return;
            }

            adornerLayer.Add(_dataGridValidationAdorner);
            // Validating right after the adorner is attached gives it the correct visibility from
            // the start.
            Validate();
        }

        /// <summary>
        /// Monitor when selected cells has changed
        /// </summary>
        private void OnSelectedCellChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            if (BindableSelectedItems != null)
            {
                // Detaching the handler while the list is rebuilt keeps the Clear and Add calls
                // below from feeding back into SelectedItems.
                var notifyCollection = BindableSelectedItems as INotifyCollectionChanged;
                if (notifyCollection != null)
                {
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler(notifyCollection, nameof(INotifyCollectionChanged.CollectionChanged), BindableSelectedItemsCollection);
                }

                // The bindable list is rebuilt in full from SelectedItems on every selection
                // change, not updated by difference.
                BindableSelectedItems.Clear();
                foreach (object item in this.SelectedItems)
                {
                    BindableSelectedItems.Add(item);
                }

                if (notifyCollection != null)
                {
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(notifyCollection, nameof(INotifyCollectionChanged.CollectionChanged), BindableSelectedItemsCollection);
                }
            }
        }

        /// <summary>
        /// Add a new row and start editing its first cell
        /// </summary>
        private void BeginAddingNewItem()
        {
            // Nothing happens when the grid itself forbids adding rows.
            if (!CanUserAddRows)
            {
                return;
            }

            // Reads the non-public IsAddingNewItem flag so that a second new row is not started
            // while one is already pending.
            if (ReflectionHelpers.GetPrivateProperty<DataGrid, bool>(this, "IsAddingNewItem"))
            {
                return;
            }

            // Calls the non-public AddNewItem and then selects whatever item the grid reports as
            // current after that call.
            ReflectionHelpers.InvokePrivateFunction<DataGrid, object>(this, "AddNewItem", Array.Empty<object>());
            SelectedItem = CurrentItem;
            // With at least one column, the first cell of the current item becomes the current
            // cell and editing begins there; with no columns the item is only selected.
            if (Columns.Count > 0)
            {
                CurrentCell = new DataGridCellInfo(CurrentItem, Columns[0]);
                BeginEdit();
            }
        }

        /// <summary>
        /// The handler for when the mouse has been pressed in the viee grid
        /// </summary>
        private void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clicks with Ctrl or Shift held are left to normal handling so that multi-selection
            // keeps working.
            if (!IsEditingAllowed)
            {
                return;
            }

            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                return;
            }
            if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
            {
                return;
            }

            ProcessCellInteraction(e.OriginalSource, e);
        }


        /// <summary>
        /// Put the clicked cell into edit mode with a single click
        /// </summary>
        private static void ProcessCellInteraction(object eventTrigger, RoutedEventArgs routedEventArgs)
        {
            // The clicked element is walked up to its DataGridCell; clicks outside a cell, or on
            // an element that is not a UIElement, are ignored.
            DataGridCell dataGridCell = null;
            if (eventTrigger is UIElement uiElement)
            {
                dataGridCell = uiElement.FindAncestorOrSelf<DataGridCell>();
            }

            // Cells already editing or read-only are left alone, as are template columns without
            // an editing template, since they have no edit view to switch to.
            if (dataGridCell == null || dataGridCell.IsEditing || dataGridCell.IsReadOnly)
            {
                return;
            }

            if (dataGridCell.Column is DataGridTemplateColumn templateColumn && templateColumn.CellEditingTemplate == null)
            {
                return;
            }

            var dataGrid = dataGridCell.FindAncestorOrSelf<DataGrid>();
            if (dataGrid == null)
            {
                return;
            }

            // The cell is focused before editing so that BeginEdit and the key processing act on
            // this cell.
            if (!dataGridCell.IsFocused)
            {
                dataGridCell.Focus();
            }

            // Checkbox cells are only selected, as the whole row under FullRow selection or as the
            // single cell otherwise, and never enter edit mode from this handler.
            if (dataGridCell.Content is CheckBox)
            {
                if (dataGrid.SelectionUnit == DataGridSelectionUnit.FullRow)
                {
                    var dataGridRow = dataGridCell.FindAncestorOrSelf<DataGridRow>();
                    if (dataGridRow != null && !dataGridRow.IsSelected)
                    {
                        dataGridRow.IsSelected = true;
                    }
                }
                else if (!dataGridCell.IsSelected)
                {
                    dataGridCell.IsSelected = true;
                }

                return;
            }

            // Enters edit mode on the clicked cell, passing the mouse event arguments to the grid.
            dataGrid.BeginEdit(routedEventArgs);

            //Sometimes we move away from a control so we have to do a dummy call to reset the operation state
            dataGridCell.Dispatcher.Invoke(DispatcherPriority.Background, EmptyDelegate);

            // Invokes the non-public ProcessKeyDown of DataGrid with the cell and three false
            // flags.
            typeof(DataGrid).GetMethod("ProcessKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dataGrid, new object[] { dataGridCell, false, false, false });

            // A combo box inside the cell opens its drop-down; otherwise the first focusable child
            // of the cell's content receives focus.
            var comboBox = dataGridCell.FindVisualChild<ComboBox>();
            if (comboBox != null)
            {
                comboBox.IsDropDownOpen = true;
            }
            else if (dataGridCell.Content is FrameworkElement frameworkElement && frameworkElement.FindFirstFocusableChild() is UIElement controller)
            {
                controller.Focus();
            }

            // Marking the event handled stops the mouse press from being processed further.
            routedEventArgs.Handled = true;
        }


        /// <summary>
        /// Set up the default styles
        /// </summary>
        private void SetUpStyles()
        {
            // Only the first grid constructed loads the dictionary, links each style to its parent
            // and registers the implicit styles; later grids reuse the cached dictionary.
            // Application.Current must exist at that point.
            if (_viewStyles == null)
            {
                _viewStyles = new ResourceDictionary { Source = new Uri("/UICommons;component/designerControls/ExtendedDataGridStyle.xaml", UriKind.RelativeOrAbsolute) };

                // Each call sets the BasedOn of one shared style, here for the grid, rows, cells
                // and row headers in turn.
                HandleStyle(_viewStyles, ExtendedDataGridStyleKey, DataGridBaseStyleKey, typeof(DataGrid));

                HandleStyle(_viewStyles, ExtendedDataRowStyleKey, DataGridRowBaseStyleKey, typeof(DataGridRow));

                HandleStyle(_viewStyles, ExtendedDataGridCellStyleKey, DataGridCellBaseStyleKey, typeof(DataGridCell));

                HandleStyle(_viewStyles, ExtendedDataGridRowHeaderStyleKey, DataGridRowHeaderBaseStyleKey, typeof(DataGridRowHeader));

                // Registering the styles under the grid and row types makes them implicit styles
                // for all ExtendedDataGrid and ExtendedDataRow instances in the application.
                Application.Current.Resources[typeof(ExtendedDataGrid)] = _viewStyles[ExtendedDataGridStyleKey];

                Application.Current.Resources[typeof(ExtendedDataRow)] = _viewStyles[ExtendedDataRowStyleKey];
            }

            // Cell and row-header styles are assigned to each instance directly instead of being
            // registered application-wide.
            CellStyle = _viewStyles[ExtendedDataGridCellStyleKey] as Style;
            RowHeaderStyle = _viewStyles[ExtendedDataGridRowHeaderStyleKey] as Style;
        }


        /// <summary>
        /// Find the resource
        /// </summary>
        private void HandleStyle(ResourceDictionary resourceDictionary, string localresource, string applicationResource, Type typeFallback)
        {
            // The parent is the application style found under the base key, or, when there is
            // none, the application's implicit style for the standard WPF type passed in.
            var style = resourceDictionary[localresource] as Style;
            var applicationStyle = Application.Current.TryFindResource(applicationResource) as Style;

            if (applicationStyle != null)
            {
                style.BasedOn = applicationStyle;
            }
            else
            {
                style.BasedOn = Application.Current.TryFindResource(typeFallback) as Style;
            }
        }


        /// <summary>
        /// Synchronous implementation of a range validation
        /// </summary>
        private List<ValidationResult> NewRowValidationResults(object newRow)
        {
            // Collects results from three sources: every RowValidationRule, including rules that
            // pass, the IDataErrorInfo Error text and each INotifyDataErrorInfo error. Callers
            // treat a row as invalid when any result is invalid. For example, one passing rule
            // plus a non-blank Error gives two results, one invalid, so the row is invalid.
            var rowValidationResults = new List<ValidationResult>();

            // Base rules
            foreach (var validationRule in RowValidationRules)
            {
                var item = newRow;
                var validationResult = validationRule.Validate(item, CultureInfo.CurrentCulture);
                rowValidationResults.Add(validationResult);
            }

            //IDataErrorInfo
            if (newRow is IDataErrorInfo dataInfo)
            {
                // A blank or whitespace Error string counts as no error.
                if (!string.IsNullOrWhiteSpace(dataInfo.Error))
                {
                    rowValidationResults.Add(new ValidationResult(false, dataInfo.Error));
                }
            }

            // INotifyDataErrorInfo
            if (newRow is INotifyDataErrorInfo errorInfo)
            {
                if (errorInfo.HasErrors)
                {
                    // Errors are requested with a null property name and each one becomes its own
                    // failed result.
                    foreach (var error in errorInfo.GetErrors(null))
                    {
                        rowValidationResults.Add(new ValidationResult(false, error));
                    }
                }
            }

            return rowValidationResults;
        }


        /// <summary>
        /// Validate all the items of the grid
        /// </summary>
        private bool Validate() => Validate(Items);


        /// <summary>
        /// Validate an entire list of object
        /// </summary>
        private bool Validate(IEnumerable source)
        {
            // A null source returns true without touching InvalidItems or raising the event.
            if (source == null)
            {
                return true;
            }

            // The collection is rebuilt from source alone, so after a call with only some items
            // InvalidItems holds only the invalid members of that subset.
            InternalInvalidItems.Clear();

            foreach (var row in source)
            {
                if (_isExcludedFromValidation(row))
                {
                    continue;
                }

                if (NewRowValidationResults(row).Any(p => !p.IsValid))
                {
                    InternalInvalidItems.Add(row);
                }
            }

            // The event is raised on every completed call, whether or not the result changed.
            OnValidationResultChanged(new DataGridValidationResultEventArgs(InvalidItems.Any()));

            return !InvalidItems.Any();
        }




        /// <summary>
        /// When the MoveToValidationError is clicked
        /// </summary>
        private void MoveToValidationErrorClicked(object sender, EventArgs e)
        {
            // Scrolls to the first invalid item without changing the selection; with no invalid
            // items the click does nothing.
            if (InvalidItems.Any())
            {
                ScrollIntoView(InvalidItems.First());
            }
        }

        /// <summary>
        /// Grid method that tells which items are skipped by the validation
        /// </summary>
        private readonly MethodInfo _getNewItemPlaceholder;

        /// <summary>
        /// Delegate bound to the grid method that tells which items are skipped by the validation
        /// </summary>
        private readonly Criterion _isExcludedFromValidation;

        #endregion

        #region Nested type: Criterion

        /// <summary>
        /// Predicate type used by _isExcludedFromValidation to tell Validate which items to skip.
        /// </summary>
        private delegate bool Criterion(object item);

        #endregion
    }
}
