/*
 * Extends the WPF DataGrid with switches that gate editing, adding and deleting, a click-to-edit
 * mode, a bindable selection list kept in step with SelectedItems, and validation that gathers
 * invalid items into InvalidItems. Validation flows from three sources (ItemsSource replacement,
 * collection changes, and per-item PropertyChanged or ErrorsChanged notifications) through
 * ForceValidationResult or OnItemAfterValidationStateChange into ValidateSingleLines. That method
 * refills InternalInvalidItems and calls OnValidationResultChanged, which raises
 * ValidationResultChanged and shows or hides _validationAdorner. The adorner must exist before the
 * first validation pass, and OnLoaded places it in the adorner layer once.
 */
namespace Cognex.Designer.Controls
{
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

    public class ExtendedDataGrid : DataGrid
    {
        #region events

        /// <summary>
        /// Raised by OnValidationResultChanged after a validation pass reports a result; the
        /// arguments carry whether any item is currently invalid.
        /// </summary>
        public event EventHandler<DataGridValidationResultEventArgs> ValidationResultChanged;

        #endregion

        #region static

        /// <summary>
        /// No-op delegate that BeginFastEdit sends to the dispatcher at Background priority, so
        /// queued work of higher priority runs before editing continues.
        /// </summary>
        private static readonly Action EmptyAction;

        /// <summary>
        /// Changing this attaches or detaches the click-to-edit mouse handler through
        /// IsFastEditAllowedChanged.
        /// </summary>
        public static readonly DependencyProperty IsFastEditAllowedProperty;
        public static readonly DependencyProperty IsEditingAllowedProperty;
        public static readonly DependencyProperty IsAddingNewAllowedProperty;
        public static readonly DependencyProperty IsDeletingAllowedProperty;
        public static readonly DependencyProperty BindableSelectedItemsProperty;
        /// <summary>
        /// HasValidationError and InvalidItems are read-only to binding clients and are written
        /// only through these keys.
        /// </summary>
        public static readonly DependencyPropertyKey HasValidationErrorKey;
        public static readonly DependencyProperty HasValidationErrorProperty;
        public static readonly DependencyPropertyKey InvalidItemsKey;
        public static readonly DependencyProperty InvalidItemsProperty;
        /// <summary>
        /// The default enables three flags, so plain property changes, error-change notifications
        /// and changes to an IDataErrorInfo "Error" property all trigger validation.
        /// </summary>
        public static readonly DependencyProperty DataGridLevelValidationProperty;
        /// <summary>
        /// When true, change notifications validate only the items that changed; when false, every
        /// change revalidates all Items.
        /// </summary>
        public static readonly DependencyProperty IsSingleLineValidationOnlyProperty;
        /// <summary>
        /// Set to true by the begin-edit command and back to false only after a row edit ends with
        /// no invalid items; while true it blocks InsertNewItem and the Delete command.
        /// </summary>
        public static readonly DependencyProperty IsEditingProperty;

        static ExtendedDataGrid()
        {
            EmptyAction = () => { };

            IsFastEditAllowedProperty = DependencyProperty.Register(
                "IsFastEditAllowed",
                typeof(bool),
                typeof(ExtendedDataGrid),
                new PropertyMetadata(false, IsFastEditAllowedChanged));

            IsEditingAllowedProperty = DependencyProperty.Register(
                "IsEditingAllowed",
                typeof(bool),
                typeof(ExtendedDataGrid),
                new PropertyMetadata(true));

            IsAddingNewAllowedProperty = DependencyProperty.Register(
                "IsAddingNewAllowed",
                typeof(bool),
                typeof(ExtendedDataGrid),
                new PropertyMetadata(true));

            IsDeletingAllowedProperty = DependencyProperty.Register(
                "IsDeletingAllowed",
                typeof(bool),
                typeof(ExtendedDataGrid),
                new PropertyMetadata(true));

            BindableSelectedItemsProperty = DependencyProperty.Register(
                "BindableSelectedItems",
                typeof(IList),
                typeof(ExtendedDataGrid),
                new FrameworkPropertyMetadata(new ObservableCollection<object>(), BindableSelectedItemsChanged));

            HasValidationErrorKey = DependencyProperty.RegisterReadOnly(
                "HasValidationError",
                typeof(bool),
                typeof(ExtendedDataGrid),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None));

            HasValidationErrorProperty = HasValidationErrorKey.DependencyProperty;
            InvalidItemsKey = DependencyProperty.RegisterReadOnly(
                "InvalidItems",
                typeof(IEnumerable<object>),
                typeof(ExtendedDataGrid),
                new FrameworkPropertyMetadata(new ObservableCollection<object>(), FrameworkPropertyMetadataOptions.None));

            InvalidItemsProperty = InvalidItemsKey.DependencyProperty;

            DataGridLevelValidationProperty = DependencyProperty.Register(
                "DataGridLevelValidation",
                typeof(DataGridLevelValidation),
                typeof(ExtendedDataGrid),
                new PropertyMetadata((DataGridLevelValidation.ItemPropertyChanged | DataGridLevelValidation.INotifyDataErrorInfoChanged | DataGridLevelValidation.INotifyDataChange)));

            IsSingleLineValidationOnlyProperty = DependencyProperty.Register(
                "IsSingleLineValidationOnly",
                typeof(bool),
                typeof(ExtendedDataGrid),
                new PropertyMetadata(false));

            IsEditingProperty = DependencyProperty.Register(
                "IsEditing",
                typeof(bool),
                typeof(ExtendedDataGrid),
                new PropertyMetadata(false));
        }

        /// <summary>
        /// Reacts only to a real value change, so the mouse handler is never added twice: true
        /// subscribes PreviewMouseLeftDown to PreviewMouseLeftButtonDown, false unsubscribes it.
        /// </summary>
        private static void IsFastEditAllowedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var dataGrid = dependencyObject as ExtendedDataGrid;

            if (dataGrid == null)
            {
                return;
            }

            if (object.Equals(e.NewValue, e.OldValue))
            {
                return;
            }

            if ((bool)e.NewValue)
            {
                WeakEventManager<ExtendedDataGrid, MouseButtonEventArgs>.AddHandler(
                    dataGrid,
                    nameof(PreviewMouseLeftButtonDown),
                    dataGrid.PreviewMouseLeftDown);
            }
            else
            {
                WeakEventManager<ExtendedDataGrid, MouseButtonEventArgs>.RemoveHandler(
                    dataGrid,
                    nameof(PreviewMouseLeftButtonDown),
                    dataGrid.PreviewMouseLeftDown);
            }
        }

        /// <summary>
        /// Moves the CollectionChanged subscription from the old list to the new one, then swaps
        /// the old list's items for the new list's items in the grid's SelectedItems.
        /// </summary>
        private static void BindableSelectedItemsChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var dataGrid = dependencyObject as ExtendedDataGrid;

            if (dataGrid == null)
            {
                return;
            }

            if (!object.Equals(e.NewValue, e.OldValue))
            {
                INotifyCollectionChanged oldColl = e.OldValue as INotifyCollectionChanged;
                INotifyCollectionChanged newColl = e.NewValue as INotifyCollectionChanged;
                if (oldColl != null)
                {
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler(oldColl, nameof(INotifyCollectionChanged.CollectionChanged), dataGrid.OnSelectionCollectionChanged);
                }

                if (newColl != null)
                {
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(newColl, nameof(INotifyCollectionChanged.CollectionChanged), dataGrid.OnSelectionCollectionChanged);
                }

                // For example, old [A, B] and new [B, C] removes A and B, then adds B and C, so
                // SelectedItems ends with B, C and any other items that were already selected.
                dataGrid.UpdatePublicSelectedItems(e.OldValue as IList, e.NewValue as IList);
            }
        }
        #endregion

        #region public styles

        /// <summary>
        /// Keys of base styles looked up in application resources; CreateStyleImplicitKeyOnce uses
        /// each one as the BasedOn of the matching derived style in the embedded dictionary.
        /// </summary>
        public const string DataGridBaseStyleKey = "ExtendedDataGridBaseStyle";
        public const string DataGridRowBaseStyleKey = "ExtendedDataRowBaseStyle";
        public const string DataGridCellBaseStyleKey = "ExtendedDataGridCellBaseStyle";
        public const string DataGridRowHeaderBaseStyleKey = "ExtendedDataGridRowHeaderBaseStyle";

        public const string ExtendedDataGridStyleKey = "ExtendedDataGridStyle";
        public const string ExtendedDataRowStyleKey = "ExtendedDataRowStyle";
        public const string ExtendedDataGridCellStyleKey = "ExtendedDataGridCellStyle";
        public const string ExtendedDataGridRowHeaderStyleKey = "ExtendedDataGridRowHeaderStyle";

        #endregion

        #region ctor, fields

        /// <summary>
        /// Shown while validation errors exist; OnValidationResultChanged dereferences it, so it
        /// must be created before any validation pass runs.
        /// </summary>
        private DataGridValidationAdorner _validationAdorner;
        private MethodInfo _editAction;
        /// <summary>
        /// Per-item predicate consulted by ValidateSingleLines; it is invoked without a null check,
        /// and an item can be counted invalid only when it returns false.
        /// </summary>
        private ValidationItemsMethod _validItemsFunction;

        /// <summary>
        /// Static, so SetFocusOnRowHeader loads it on the first call and every instance shares it
        /// afterwards.
        /// </summary>
        private static ResourceDictionary _defaultResourceDictionary;

        private delegate bool ValidationItemsMethod(object item);

        public bool IsEditing
        {
            get { return (bool)(GetValue(IsEditingProperty)); }
            set { SetValue(IsEditingProperty, value); }
        }

        public bool IsSingleLineValidationOnly
        {
            get { return (bool)(GetValue(IsSingleLineValidationOnlyProperty)); }
            set { SetValue(IsSingleLineValidationOnlyProperty, value); }
        }

        public DataGridLevelValidation DataGridLevelValidation
        {
            get { return (DataGridLevelValidation)(GetValue(DataGridLevelValidationProperty)); }
            set { this.SetValue(DataGridLevelValidationProperty, value); }
        }

        public IList BindableSelectedItems
        {
            get { return (IList)(GetValue(BindableSelectedItemsProperty)); }
            set { this.SetValue(BindableSelectedItemsProperty, value); }
        }

        public bool IsDeletingAllowed
        {
            get { return (bool)(GetValue(IsDeletingAllowedProperty)); }
            set { this.SetValue(IsDeletingAllowedProperty, value); }
        }

        public bool IsAddingNewAllowed
        {
            get { return (bool)GetValue(IsAddingNewAllowedProperty); }
            set { this.SetValue(IsAddingNewAllowedProperty, value); }
        }

        public bool IsFastEditAllowed
        {
            get { return (bool)(GetValue(IsFastEditAllowedProperty)); }
            set { this.SetValue(IsFastEditAllowedProperty, value); }
        }

        public bool IsEditingAllowed
        {
            get { return (bool)GetValue(IsEditingAllowedProperty); }
            set { this.SetValue(IsEditingAllowedProperty, value); }
        }

        /// <summary>
        /// Scrolls first so the row is realized, then selects it; passing a column also brings that
        /// column into view.
        /// </summary>
        public void ScrollIntoViewWithSelection(object item, DataGridColumn column = null)
        {
            if (column == null)
            {
                ScrollIntoView(item);
            }
            else
            {
                ScrollIntoView(item, column);
            }

            SelectedItem = item;
        }

        /// <summary>
        /// Adds a new row and begins editing its first cell, unless a row is being edited.
        /// </summary>
        public void InsertNewItem()
        {
            if (IsEditing)
            {
                return;
            }

            BeginEditOrFocusAddedRow();
        }

        /// <summary>
        /// The event is raised before the adorner's visibility changes, so handlers run while the
        /// adorner still shows the previous state.
        /// </summary>
        protected virtual void OnValidationResultChanged(DataGridValidationResultEventArgs e)
        {
            this.ValidationResultChanged?.Invoke(this, e);

            _validationAdorner.Visibility = e.HasValidationError
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        /// <summary>
        /// IsEditing is set before the base begins the edit, so handlers running during the edit
        /// already see it as true.
        /// </summary>
        protected override void OnExecutedBeginEdit(ExecutedRoutedEventArgs e)
        {
            IsEditing = true;
            base.OnExecutedBeginEdit(e);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // While UI Automation listens for selection events, a change that leaves no selected
            // item skips the base handling entirely.
            if (AutomationPeer.ListenerExists(AutomationEvents.SelectionItemPatternOnElementSelected)
                || AutomationPeer.ListenerExists(AutomationEvents.SelectionItemPatternOnElementAddedToSelection)
                || AutomationPeer.ListenerExists(AutomationEvents.SelectionItemPatternOnElementRemovedFromSelection))
            {
                if (SelectedItem == null)
                {
                    return;
                }
            }

            base.OnSelectionChanged(e);
        }

        /// <summary>
        /// This is called when the ItemsSource property changes. Notice that this indicates that a new ItemsSource instance
        /// is set, not when the items in the source changes.
        /// </summary>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            // The base runs first. Then the weak collection subscription moves to the new source,
            // per-item handlers are stripped from the old items and attached to the new ones, and
            // all Items are validated.
            base.OnItemsSourceChanged(oldValue, newValue);

            var oldCollection = oldValue as INotifyCollectionChanged;
            if (oldCollection != null)
            {
                WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler(oldCollection, nameof(INotifyCollectionChanged.CollectionChanged), this.OnCollectionChanged);
            }

            var newCollection = newValue as INotifyCollectionChanged;
            if (newCollection != null)
            {
                WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(newCollection, nameof(INotifyCollectionChanged.CollectionChanged), this.OnCollectionChanged);
            }

            this.RemoveErrorInfoEventHandlers(oldValue);
            this.RemovePropertyChangedEventHandlers(oldValue);
            this.AddErrorInfoEventHandlers(newValue);
            this.AddPropertyChangedEventHandlers(newValue);

            this.OnItemAfterValidationStateChange();
        }

        /// <summary>
        /// Containers are ExtendedDataRow; an item that is already one is used directly as its own
        /// row.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is ExtendedDataRow;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ExtendedDataRow();
        }

        /// <summary>
        /// The base, which raises AddingNewItem, runs only while adding is allowed.
        /// </summary>
        protected override void OnAddingNewItem(AddingNewItemEventArgs e)
        {
            if (!IsAddingNewAllowed)
            {
                return;
            }

            base.OnAddingNewItem(e);
        }

        /// <summary>
        /// The base, which raises BeginningEdit, runs only while editing is allowed.
        /// </summary>
        protected override void OnBeginningEdit(DataGridBeginningEditEventArgs e)
        {
            if (!IsEditingAllowed)
            {
                return;
            }
            
            base.OnBeginningEdit(e);
        }

        /// <summary>
        /// The base result is replaced: deletion needs CanUserDeleteRows, a selection, no edit in
        /// progress and IsDeletingAllowed. For example, one selected row while IsEditing is true
        /// gives false. Handled stops further evaluation.
        /// </summary>
        protected override void OnCanExecuteDelete(CanExecuteRoutedEventArgs e)
        {
            base.OnCanExecuteDelete(e);

            e.CanExecute = CanUserDeleteRows && (SelectedItems.Count > 0 || SelectedItem != null) && !IsEditing;
            e.CanExecute = e.CanExecute & IsDeletingAllowed;
            e.Handled = true;
        }

        /// <summary>
        /// The base runs first; only a bare Insert key adds a row, so Shift+Insert and Ctrl+Insert
        /// keep their usual meaning.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            if (e.Key == Key.Insert)
            {
                if (Keyboard.Modifiers == ModifierKeys.None)
                {
                    InsertNewItem();
                }
            }
        }

        /// <summary>
        /// Keeps HasValidationError in step with the internal list; an empty list gives false.
        /// </summary>
        private void OnInvalidItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.HasValidationError = this.InternalInvalidItems.Any();
        }

        /// <summary>
        /// IsEditing clears only if a full pass over Items finds nothing invalid, so a failed row
        /// keeps deletion and insertion blocked.
        /// </summary>
        private void OnRowEditEnded(object sender, DataGridRowEditEndingEventArgs e)
        {
            if (this.OnItemAfterValidationStateChange())
            {
                IsEditing = false;
            }
        }

        /// <summary>
        /// Handlers move from removed items to added ones before validation runs, so added items
        /// are already subscribed when they are checked.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.RemoveErrorInfoEventHandlers(e.OldItems);
            this.RemovePropertyChangedEventHandlers(e.OldItems);
            this.AddErrorInfoEventHandlers(e.NewItems);
            this.AddPropertyChangedEventHandlers(e.NewItems);

            var invalidItemRemoved = false;
            // Only Remove actions are checked; for example, deleting an item listed in
            // InvalidItems sets the flag and breaks out at the first match.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var item in e.OldItems)
                {
                    if (this.InvalidItems.Contains(item))
                    {
                        invalidItemRemoved = true;
                        break;
                    }
                }
            }

            // For a Remove, NewItems is null: single-line mode then returns at once without
            // touching the list, while full mode revalidates every item.
            this.ForceValidationResult(e.NewItems);

            if (invalidItemRemoved)
            {
                // A removed invalid item triggers a rebind, which re-runs OnItemsSourceChanged
                // with null and then with the bound source, resubscribing and revalidating all
                // items.
                this.ForceValidationEvaluation();
            }
        }

        private void ForceValidationEvaluation()
        {
            // GetBinding returns only a plain Binding, so a directly assigned ItemsSource, or one
            // bound through another binding type, is left unchanged here.
            Binding itemsSourceBinding = BindingOperations.GetBinding(this, ItemsControl.ItemsSourceProperty);
            if (itemsSourceBinding == null)
            {
                return;
            }

            // Setting a local value replaces the binding and clears the rows; SetBinding restores
            // the same binding, which reloads the source.
            this.ItemsSource = null;
            this.SetBinding(ItemsSourceProperty, itemsSourceBinding);
        }

        /// <summary>
        /// Accepts null because the OldItems and NewItems of a collection change can be null; the
        /// same holds for the three helpers below.
        /// </summary>
        private void RemovePropertyChangedEventHandlers(IEnumerable e)
        {
            if (e == null)
            {
                return;
            }

            foreach (object item in e)
            {
                this.RemoveItemPropertyChangedEventHandler(item);
            }
        }

        private void AddPropertyChangedEventHandlers(IEnumerable e)
        {
            if (e == null)
            {
                return;
            }

            foreach (object item in e)
            {
                this.AddItemPropertyChangedEventHandler(item);
            }
        }

        private void AddErrorInfoEventHandlers(IEnumerable e)
        {
            if (e == null)
            {
                return;
            }

            foreach (object item in e)
            {
                this.AddErrorInfoEventHandler(item);
            }
        }

        private void RemoveErrorInfoEventHandlers(IEnumerable e)
        {
            if (e == null)
            {
                return;
            }

            foreach (object item in e)
            {
                this.TryRemoveItemErrorInfoEventHandler(item);
            }
        }

        /// <summary>
        /// Removes existing PropertyChanged event handler from given item, if it implements INotifyPropertyChanged.
        /// Used to remove the validation when new value is set, so multiple events won't be caused upon set.
        /// </summary>
        private void RemoveItemPropertyChangedEventHandler(object item)
        {
            var notifyPropertyChanged = item as INotifyPropertyChanged;

            if (notifyPropertyChanged != null)
            {
                // Removing a handler that was never attached does nothing on a standard event, so
                // this may be called for any item.
                notifyPropertyChanged.PropertyChanged -= OnItemPropertyChanged;
            }
        }

        private void AddItemPropertyChangedEventHandler(object item)
        {
            var notifyPropertyChanged = item as INotifyPropertyChanged;

            if (notifyPropertyChanged == null)
            {
                return;
            }

            // Each call adds one subscription, so every add must be matched by exactly one remove,
            // or changes will be handled more than once.
            notifyPropertyChanged.PropertyChanged += OnItemPropertyChanged;
        }

        /// <summary>
        /// With the ItemPropertyChanged flag, any property change revalidates the sender. Without
        /// it, only an "Error" change from an IDataErrorInfo item counts, and only when
        /// INotifyDataChange is set.
        /// </summary>
        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.DataGridLevelValidation.HasFlag(DataGridLevelValidation.ItemPropertyChanged))
            {
                this.ForceValidationResult(new object[] { sender });
            }
            else if (this.DataGridLevelValidation.HasFlag(DataGridLevelValidation.INotifyDataChange)
                && sender is IDataErrorInfo
                && e.PropertyName == "Error")
            {
                this.ForceValidationResult(new object[] { sender });
            }
        }

        private void AddErrorInfoEventHandler(object item)
        {
            if (item is INotifyDataErrorInfo errorInfoItem)
            {
                errorInfoItem.ErrorsChanged += OnRowErrorsChanged;
            }
        }

        private void TryRemoveItemErrorInfoEventHandler(object item)
        {
            if (item is INotifyDataErrorInfo errorInfoItem)
            {
                errorInfoItem.ErrorsChanged -= OnRowErrorsChanged;
            }
        }

        private void OnRowErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            // Handled only when DataGridLevelValidation includes the INotifyDataChange flag.
            if (!this.DataGridLevelValidation.HasFlag(DataGridLevelValidation.INotifyDataChange))
            {
                return;
            }

            // In single-line mode this path only adds items: a sender with at least one failed
            // result is appended once. An item whose errors clear stays listed until the next
            // ValidateSingleLines pass, and _validItemsFunction is not consulted here.
            if (this.IsSingleLineValidationOnly)
            {
                if (!this.GetRowValidationResult(sender).Any(p => !p.IsValid))
                {
                    return;
                }

                if (this.InternalInvalidItems.Contains(sender))
                {
                    return;
                }

                this.InternalInvalidItems.Add(sender);
                this.OnValidationResultChanged(new DataGridValidationResultEventArgs(this.InvalidItems.Any()));
            }
            else
            {
                // Outside single-line mode, any error change revalidates all Items.
                this.OnItemAfterValidationStateChange();
            }
        }

        /// <summary>
        /// Tolerates a null list on either side; removals run before additions, so an item in both
        /// lists stays selected.
        /// </summary>
        private void UpdatePublicSelectedItems(IList oldItems, IList newItems)
        {
            if (oldItems != null)
            {
                foreach (var item in oldItems)
                {
                    SelectedItems.Remove(item);
                }
            }

            if (newItems == null)
            {
                return;
            }

            foreach (var item in newItems)
            {
                SelectedItems.Add(item);
            }
        }

        /// <summary>
        /// A Reset carries no OldItems, so the whole grid selection is cleared instead of being
        /// diffed.
        /// </summary>
        private void OnSelectionCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                SelectedItems.Clear();
            }
            else
            {
                UpdatePublicSelectedItems(e.OldItems, e.NewItems);
            }
        }

        /// <summary>
        /// Brings the first entry of InvalidItems into view; an empty list leaves scrolling
        /// unchanged.
        /// </summary>
        private void ScrollToFirstInvalidItem(object sender, EventArgs e)
        {
            if (!this.InvalidItems.Any())
            {
                return;
            }

            ScrollIntoView(this.InvalidItems.First());
        }

        /// <summary>
        /// A parent in the visual tree means an earlier Loaded already added the adorner, which
        /// prevents adding it twice. Full validation then sets the adorner's visibility for the
        /// initial data.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var adornerLayer = AdornerLayer.GetAdornerLayer(this);

            if (System.Windows.Media.VisualTreeHelper.GetParent(_validationAdorner) != null)
            {
                return;
            }

            adornerLayer.Add(_validationAdorner);
            this.OnItemAfterValidationStateChange();
        }

        /// <summary>
        /// Copies the grid's selection into BindableSelectedItems. The list is unsubscribed during
        /// the copy, because its Clear raises a Reset that OnSelectionCollectionChanged would turn
        /// into clearing SelectedItems.
        /// </summary>
        private void DefaultDataGrid_SelectionChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            if (this.BindableSelectedItems == null)
            {
                return;
            }
            else
            {
                var coll = this.BindableSelectedItems as INotifyCollectionChanged;
                if (coll != null)
                {
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler(coll, nameof(INotifyCollectionChanged.CollectionChanged), this.OnSelectionCollectionChanged);
                }

                this.BindableSelectedItems.Clear();

                foreach (var item in this.SelectedItems)
                {
                    this.BindableSelectedItems.Add(item);
                }

                if (coll != null)
                {
                    WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(coll, nameof(INotifyCollectionChanged.CollectionChanged), this.OnSelectionCollectionChanged);
                }
            }
        }

        /// <summary>
        /// Nothing happens unless CanUserAddRows is true. The helpers call DataGrid's non-public
        /// AddNewItem, then the current item is selected and, if there are columns, editing starts
        /// in the first column.
        /// </summary>
        private void BeginEditOrFocusAddedRow()
        {
            if (!CanUserAddRows)
            {
                return;
            }

            if (ReflectionHelpers.GetPrivateProperty<DataGrid, bool>(this, "HasPendingAdd"))
            {
                // A new item is already being added
                return;
            }

            ReflectionHelpers.InvokePrivateFunction<DataGrid, object>(this, "AddNewItem", Array.Empty<object>());
            SelectedItem = CurrentItem;

            if (Columns.Count > 0)
            {
                // switch to the first cell of the new item
                CurrentCell = new DataGridCellInfo(CurrentItem, Columns[0]);

                BeginEdit();
            }
        }

        /// <summary>
        /// Shift- and Ctrl-clicks are left to the normal extended-selection handling, so only a
        /// plain click starts editing.
        /// </summary>
        private void PreviewMouseLeftDown(object sender, MouseButtonEventArgs e)
        {
            if (!IsEditingAllowed)
            {
                return;
            }

            if (Keyboard.IsKeyDown(Key.LeftShift))
            {
                return;
            }

            if (Keyboard.IsKeyDown(Key.RightShift))
            {
                return;
            }

            if (Keyboard.IsKeyDown(Key.LeftCtrl))
            {
                return;
            }

            if (Keyboard.IsKeyDown(Key.RightCtrl))
            {
                return;
            }

            BeginFastEdit(e.OriginalSource, e);
        }

        /// <summary>
        /// Finds the clicked cell and skips cells that are editing, read-only, or template cells
        /// without an editing template. After focusing the cell, a checkbox is only selected; any
        /// other cell is put into edit mode, a combo box is opened or its first focusable child is
        /// focused, and the click is marked handled.
        /// </summary>
        private static void BeginFastEdit(object source, RoutedEventArgs e)
        {
            var element = source as UIElement;
            var cell = element != null
                ? DependencyObjectExtensions.FindAncestorOrSelf<DataGridCell>(element)
                : null;

            if (cell == null || cell.IsEditing || cell.IsReadOnly)
            {
                return;
            }

            var templateColumn = cell.Column as DataGridTemplateColumn;
            if (templateColumn != null && templateColumn.CellEditingTemplate == null)
            {
                return;
            }

            var dataGrid = DependencyObjectExtensions.FindAncestorOrSelf<DataGrid>(cell);
            if (dataGrid == null)
            {
                return;
            }

            if (!cell.IsFocused)
            {
                cell.Focus();
            }

            // A checkbox cell returns before the click is marked handled, so the click still
            // reaches the checkbox and toggles it; with full-row selection its row is selected
            // instead of the cell.
            if (cell.Content is CheckBox)
            {
                if (dataGrid.SelectionUnit == DataGridSelectionUnit.FullRow)
                {
                    var row = DependencyObjectExtensions.FindAncestorOrSelf<DataGridRow>(cell);
                    if (row != null && !row.IsSelected)
                    {
                        row.IsSelected = true;
                    }
                }
                else if (!cell.IsSelected)
                {
                    cell.IsSelected = true;
                }

                return;
            }

            // Begins the edit, lets the dispatcher process pending work, then calls DataGrid's
            // non-public BeginEdit overload with the cell and three false flags.
            dataGrid.BeginEdit(e);
            cell.Dispatcher.Invoke(DispatcherPriority.Background, EmptyAction);
            typeof(DataGrid).GetMethod("BeginEdit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dataGrid, new object[] { cell, false, false, false });

            var comboBox = DependencyObjectExtensions.FindVisualChild<ComboBox>(cell);
            if (comboBox != null)
            {
                comboBox.IsDropDownOpen = true;
            }
            else
            {
                var content = cell.Content as FrameworkElement;
                if (content != null)
                {
                    var focusableChild = FrameworkElementExtensions.FindFirstFocusableChild(content);
                    if (focusableChild != null)
                    {
                        focusableChild.Focus();
                    }
                }
            }

            e.Handled = true;
        }

        /// <summary>
        /// The first call loads the embedded dictionary, bases its four styles on application
        /// styles and registers the grid and row styles in application resources under their types
        /// as implicit styles. Each call then applies the cell and row-header styles.
        /// Application.Current must exist.
        /// </summary>
        private void SetFocusOnRowHeader()
        {
            if (ExtendedDataGrid._defaultResourceDictionary == null)
            {
                _defaultResourceDictionary = new ResourceDictionary()
                {
                    Source = new System.Uri("/Cognex.Designer.Controls;component/UserControls/ExtendedDataGridStyling.xaml", UriKind.RelativeOrAbsolute),
                };

                CreateStyleImplicitKeyOnce(_defaultResourceDictionary, ExtendedDataGridStyleKey, DataGridBaseStyleKey, typeof(DataGrid));

                CreateStyleImplicitKeyOnce(_defaultResourceDictionary, ExtendedDataRowStyleKey, DataGridRowBaseStyleKey, typeof(DataGridRow));

                CreateStyleImplicitKeyOnce(_defaultResourceDictionary, ExtendedDataGridCellStyleKey, DataGridCellBaseStyleKey, typeof(DataGridCell));

                CreateStyleImplicitKeyOnce(_defaultResourceDictionary, ExtendedDataGridRowHeaderStyleKey, DataGridRowHeaderBaseStyleKey, typeof(DataGridRowHeader));

                Application.Current.Resources[typeof(ExtendedDataGrid)] = _defaultResourceDictionary[ExtendedDataGridStyleKey];

                Application.Current.Resources[typeof(ExtendedDataRow)] = _defaultResourceDictionary[ExtendedDataRowStyleKey];
            }

            this.CellStyle = _defaultResourceDictionary[ExtendedDataGridCellStyleKey] as Style;

            this.RowHeaderStyle = _defaultResourceDictionary[ExtendedDataGridRowHeaderStyleKey] as Style;
        }

        /// <summary>
        /// Bases the derived style on the application resource under periodKey when one exists,
        /// otherwise on the implicit style for targetType; when neither is found, BasedOn becomes
        /// null.
        /// </summary>
        private void CreateStyleImplicitKeyOnce(ResourceDictionary resourceDictionary, string derivedKey, string periodKey, Type targetType)
        {
            var derivedStyle = resourceDictionary[derivedKey] as Style;
            var periodStyle = Application.Current.TryFindResource(periodKey) as Style;

            if (periodStyle != null)
            {
                derivedStyle.BasedOn = periodStyle;
            }
            else
            {
                derivedStyle.BasedOn = Application.Current.TryFindResource(targetType) as Style;
            }
        }
        #endregion

        #region Validation

        /// <summary>
        /// Gets a value indicating whether there is any validation error in the datagrid.
        /// </summary>
        public bool HasValidationError
        {
            get { return (bool)GetValue(HasValidationErrorProperty); }
            protected set { this.SetValue(HasValidationErrorKey, value); }
        }

        /// <summary>
        /// Gets the collection of Items that are marked as invalid.
        /// </summary>
        public IEnumerable<object> InvalidItems
        {
            get { return (IEnumerable<object>)GetValue(InvalidItemsProperty); }
        }


        /// <summary>
        /// Gets or sets the collection of Items that are marked as invalid.
        /// </summary>
        protected ObservableCollection<object> InternalInvalidItems
        {
            // Returns null if InvalidItems holds anything other than an ObservableCollection; the
            // setter swaps in a new collection through the read-only key.
            get { return this.InvalidItems as ObservableCollection<object>; }
            set { this.SetValue(InvalidItemsKey, value); }
        }

        /// <summary>
        /// Validates the given items when only single lines are validated, otherwise validates all items.
        /// </summary>
        private void ForceValidationResult(IEnumerable e)
        {
            if (this.IsSingleLineValidationOnly)
            {
                this.ValidateSingleLines(e);
            }
            else
            {
                // The full path still goes through ValidateSingleLines, only over all Items
                // instead of the changed ones.
                this.OnItemAfterValidationStateChange();
            }
        }

        /// <summary>
        /// Returns true when nothing is invalid. A null input returns true without clearing the
        /// list or raising the event. Otherwise the list is cleared and refilled from the given
        /// items only; for example, passing A (invalid) and B (valid) leaves [A], reports true and
        /// returns false.
        /// </summary>
        private bool ValidateSingleLines(IEnumerable e)
        {
            if (e == null)
            {
                return true;
            }

            this.InternalInvalidItems.Clear();

            foreach (var item in e)
            {
                // Row rules and error interfaces are evaluated only for items that the predicate
                // rejects.
                if (!this._validItemsFunction.Invoke(item) && GetRowValidationResult(item).Any(p => !p.IsValid))
                {
                    this.InternalInvalidItems.Add(item);
                }
            }

            this.OnValidationResultChanged(new DataGridValidationResultEventArgs(this.InvalidItems.Any()));

            return !this.InvalidItems.Any();
        }

        /// <summary>
        /// Collects one result per RowValidationRule, each run with the current culture, then adds
        /// a failure for a non-blank IDataErrorInfo.Error and one for each entity-level error,
        /// which GetErrors returns for a null property name. Passing results are kept too, so
        /// callers must test with Any.
        /// </summary>
        private List<ValidationResult> GetRowValidationResult(object item)
        {
            List<ValidationResult> result = new List<ValidationResult>();
            foreach (ValidationRule validationRule in this.RowValidationRules)
            {
                ValidationResult validationResult = validationRule.Validate(item, CultureInfo.CurrentCulture);
                result.Add(validationResult);
            }

            if (item is IDataErrorInfo dataErrorInfo && !string.IsNullOrWhiteSpace(dataErrorInfo.Error))
            {
                result.Add(new ValidationResult(false, dataErrorInfo.Error));
            }

            if (item is INotifyDataErrorInfo notifyDataErrorInfo && notifyDataErrorInfo.HasErrors)
            {
                foreach (object error in notifyDataErrorInfo.GetErrors(null))
                {
                    result.Add(new ValidationResult(false, error));
                }
            }

            return result;
        }

        /// <summary>
        /// Validates every entry in Items and returns true when none is invalid; OnRowEditEnded
        /// uses the result to decide whether editing has ended.
        /// </summary>
        private bool OnItemAfterValidationStateChange()
        {
            return this.ValidateSingleLines(this.Items);
        }

        #endregion
    }
}
