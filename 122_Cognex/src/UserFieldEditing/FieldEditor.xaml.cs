/*
 * Hosts an editable grid of user field definitions. SetUserFields stores a list and rebuilds an
 * observable collection of UserFieldItem wrappers, which becomes the grid's items source, and
 * ToUserFieldArray turns the edited wrappers back into UserField values. Grid events, the Insert,
 * Edit and Remove buttons and the Delete key drive editing and deletion. They toggle a
 * pending-edit flag that the CanAddNew, CanEditTag and CanDelete properties read, and they set
 * ColumnDefinitionModified. A row validation rule checks each committed row's name and records the
 * outcome for HasNameError.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Authentication.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.UI.Utils;
using QtJ1P4yM89FSZgX2ly;
using AuthenticationResources = Cognex.Designer.Authentication.IDE.Properties.Resources;

namespace UserFieldEditing
{
    /// <summary>
    /// Interaction logic for FieldEditor.xaml
    /// </summary>
    internal partial class UserFieldEditor : UserControl, INotifyPropertyChanged
    {
        #region Class Fields

        /// <summary>
        /// Wrappers bound to the grid. Validation and deletion both work on this collection, and
        /// every change to it raises FieldCount.
        /// </summary>
        private readonly ObservableCollection<UserFieldItem> _fields;
        /// <summary>
        /// Row-level rule whose check is delegated to ValidateLevels, so it runs when a row edit is
        /// committed.
        /// </summary>
        private readonly DynamicValidationRule<UserFieldItem> _rowValidationRule;

        /// <summary>
        /// Only the private setter writes this property, and every write in this control sets it to
        /// true. Nothing here resets it to false.
        /// </summary>
        public static readonly DependencyProperty ColumnDefinitionModifiedProperty = DependencyProperty.Register(nameof(ColumnDefinitionModified), typeof(bool), typeof(UserFieldEditor));

        #endregion Class Fields

        #region Private Properties

        /// <summary>
        /// Guards AttachEventHandlers so the grid and button handlers are subscribed only once.
        /// </summary>
        private bool _areEventHandlersAttached;

        /// <summary>
        /// Holds the list last passed to SetUserFields, which turns null into an empty list. Grid
        /// edits do not flow back into it.
        /// </summary>
        private List<UserField> _fieldDefinitions = null;

        /// <summary>
        /// True from BeginningEdit until RowEditEnding, and while set it disables add, edit and
        /// delete.
        /// </summary>
        private bool _isNewChangesPending;

        /// <summary>
        /// Display index of the column that was last current. StartEdit reuses it so that Edit
        /// reopens the same column, and it starts at 0.
        /// </summary>
        private int _selectedColumnDisplayIndex;

        /// <summary>
        /// Set while StartEdit moves the current cell itself, so that CurrentCellChanged does not
        /// record that move.
        /// </summary>
        private bool _isFiringSelectionChanged;

        private EventHandler _selectionChanged;

        /// <summary>
        /// Outcome of the most recent ValidateLevels call only, not of every row.
        /// </summary>
        private bool _hasNameError;

        #endregion Private Properties

        #region Constructor

        public UserFieldEditor()
        {
            // Must run first, because the generated dataGrid and button fields are used below.
            InitializeComponent();

            _fields = new ObservableCollection<UserFieldItem>();
            _fields.CollectionChanged += _FieldEditor_CollectionChanged;

            // We inject 'What to validate on a row' to be an instance of UserFieldItem, which is our customized columns.
            _rowValidationRule = new DynamicValidationRule<UserFieldItem>();
            _rowValidationRule.ValidateObject = ValidateLevels;

            // The grid calls the rule on row commit and shows its error text on the row.
            dataGrid.RowValidationRules.Add(_rowValidationRule);

            // Set the items source for the datagrid
            SetUserFields(new List<UserField>());

            AttachEventHandlers();
        }

        #endregion Constructor

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged

        #region EventHandlers

        private void AttachEventHandlers()
        {
            if (_areEventHandlersAttached) return;

            _areEventHandlersAttached = true;

            dataGrid.BeginningEdit += DataGrid1_BeginningEdit;
            dataGrid.RowEditEnding += DataGrid1_RowEditEnding;
            dataGrid.CurrentCellChanged += _DataGrid1_CurrentCellChanged;
            dataGrid.SelectionChanged += DataGrid1_SelectionChanged;

            InsertButton.Click += InsertButton_Click;
            EditButton.Click += EditButton_Click;
            RemoveButton.Click += RemoveButton_Click;
            dataGrid.PreviewKeyDown += DataGrid1_PreviewKeyDown;
        }

        private void _FieldEditor_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("FieldCount");
        }

        private void DataGrid1_BeginningEdit(object sender, EventArgs e)
        {
            _isNewChangesPending = true;
            NotifyOperationStatesChanged();
        }

        /// <summary>
        /// Clears the pending flag whether the edit was committed or cancelled. On cancel the row's
        /// item is told to Commit, and the modified flag is set in both cases.
        /// </summary>
        private void DataGrid1_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            _isNewChangesPending = false;
            NotifyOperationStatesChanged();

            if (e.EditAction == DataGridEditAction.Cancel)
            {
                var field = ((FrameworkElement)e.Row).DataContext as UserFieldItem;

                if (field != null)
                {
                    field.Commit();
                }
            }

            ColumnDefinitionModified = true;
        }

        private void _DataGrid1_CurrentCellChanged(object sender, EventArgs e)
        {
            // Ignores cell moves made by StartEdit.
            if (_isFiringSelectionChanged) return;

            var currentCell = dataGrid.CurrentCell;
            if (currentCell.Column != null)
            {
                _selectedColumnDisplayIndex = dataGrid.CurrentCell.Column.DisplayIndex;
            }
        }

        private void DataGrid1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            NotifyOperationStatesChanged();

            if (_selectionChanged != null)
            {
                // The selected item, possibly null, is passed as the sender.
                _selectionChanged(dataGrid.SelectedItem, new EventArgs());
            }
        }

        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            StartEdit();
            ColumnDefinitionModified = true;
        }

        private void StartEdit()
        {
            _isFiringSelectionChanged = true;
            dataGrid.Focus();
            dataGrid.ScrollIntoView(dataGrid.SelectedItem);

            // Opens the remembered column on the selected row. For example, if the user last
            // clicked the column at display index 2, Edit starts editing that column.
            dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.SelectedItem, dataGrid.ColumnFromDisplayIndex(_selectedColumnDisplayIndex));
            dataGrid.BeginEdit();
            _isFiringSelectionChanged = false;
        }

        private bool DoesShortNameExist(string shortName)
        {
            // Inverted: a name counts as existing when IsShortNameValid rejects it.
            return !ObjectRegister.IsShortNameValid(shortName);
        }

        private void InsertButton_Click(object sender, RoutedEventArgs e)
        {
            AddNewField();
            ColumnDefinitionModified = true;
        }

        private void AddNewField()
        {
            dataGrid.Focus();
            // Selects the last entry in the grid's Items and begins editing its first column.
            dataGrid.SelectedIndex = dataGrid.Items.Count - 1;

            dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.SelectedItem, dataGrid.Columns[0]);
            dataGrid.ScrollIntoView(dataGrid.SelectedItem);
            dataGrid.BeginEdit();
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void NotifyOperationStatesChanged()
        {
            OnPropertyChanged("CanAddNew");
            OnPropertyChanged("CanEditTag");
            OnPropertyChanged("CanDelete");
        }

        private void RemoveButton_Click(object sender, RoutedEventArgs e)
        {
            DeleteSelectedObject();
            ColumnDefinitionModified = true;
        }

        private void DataGrid1_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Handles only Delete pressed on a cell itself. Delete from any other source, such as
            // an editing element, is left to the grid.
            if (e.Key != Key.Delete || !(e.OriginalSource is DataGridCell)) return;

            DeleteSelectedObject();
            ColumnDefinitionModified = true;
            // Marking the key handled stops the grid's own delete, so deletion always goes through
            // the confirmation prompt.
            e.Handled = true;
        }

        private ValidationResult ValidateLevels(UserFieldItem field)
        {
            bool IsStringValid = true;
            string ResponseString = string.Empty;

            if (string.IsNullOrEmpty(field.Name))
            {
                IsStringValid = false;
                ResponseString += AuthenticationResources.YouMustEnterAName + Environment.NewLine;
            }
            else
            {
                // The count includes the row being validated, so more than one match means another
                // row has the name. For example, "Speed" and "speed" give a count of 2 and fail.
                var result = _fields.Where(vm => vm.Name.Equals(field.Name, StringComparison.OrdinalIgnoreCase)).Count();
                if (result > 1)
                {
                    IsStringValid = false;
                    ResponseString += AuthenticationResources.FieldNameIsAlreadyInUse + Environment.NewLine;
                }
                else if (DoesShortNameExist(field.Name))
                {
                    IsStringValid = false;
                    ResponseString += AuthenticationResources.NameContainsSomeCharactersThatArentLetters + Environment.NewLine;
                }
            }

            SetHasNameError(!IsStringValid);

            // Trim drops the trailing newline added after the message.
            return new ValidationResult(IsStringValid, ResponseString.Trim());

        }

        #endregion EventHandlers

        #region Public Properties

        public void AddSelectionChanged(EventHandler handler)
        {
            _selectionChanged += handler;
        }

        public void RemoveSelectionChanged(EventHandler handler)
        {
            _selectionChanged -= handler;
        }

        public bool CanAddNew
        {
            get
            {
                return !_isNewChangesPending;
            }
        }

        public bool CanDelete
        {
            get
            {
                // Both delete and edit need a UserFieldItem selected and no row edit in progress.
                return !_isNewChangesPending && IsItemSelected();
            }
        }

        public bool CanEditTag
        {
            get
            {
                return !_isNewChangesPending && IsItemSelected();
            }
        }

        public bool ColumnDefinitionModified
        {
            // GetValue returns object, and Convert.ToBoolean turns it back into a bool.
            get { return Convert.ToBoolean(GetValue(ColumnDefinitionModifiedProperty)); }

            private set { SetValue(ColumnDefinitionModifiedProperty, value); }
        }

        public IEnumerable<Type> DefinedTypes
        {
            get
            {
                // The four value types offered for a field.
                yield return typeof(string);
                yield return typeof(int);
                yield return typeof(bool);
                yield return typeof(DateTime);
            }
        }

        public int FieldCount
        {
            get
            {
                if (_fields != null)
                {
                    return _fields.Count;
                }
                else
                {
                    return -1;
                }
            }
        }

        public List<UserField> GetUserFields()
        {
            // Returns the stored list, not the grid's current contents. Use ToUserFieldArray for
            // edited values.
            return _fieldDefinitions;
        }

        public void SetUserFields(List<UserField> value)
        {
            if (value == null)
            {
                value = new List<UserField>();
            }

            _fieldDefinitions = value;

            UpdateFieldSource();
        }

        public UserField[] ToUserFieldArray()
        {
            // Builds a new array from each wrapper's GetUserField, in grid order.
            return _fields.Select(f => f.GetUserField()).ToArray();
        }

        public bool HasNameError()
        {
            return _hasNameError;
        }

        private void SetHasNameError(bool value)
        {
            _hasNameError = value;
        }

        public bool IsItemSelected()
        {
            if (dataGrid.SelectedItem == null)
            {
                return false;
            }

            // False when nothing is selected or when the selected entry is not a UserFieldItem.
            return dataGrid.SelectedItem is UserFieldItem;
        }

        #endregion Public Properties

        #region Private Methods

        private void UpdateFieldSource()
        {
            // Clearing the collection and detaching the grid before refilling means the grid is
            // rebound once to the complete collection.
            _fields.Clear();
            dataGrid.ItemsSource = null;

            foreach (var tag in GetUserFields())
            {
                _fields.Add(new UserFieldItem(tag));
            }

            dataGrid.ItemsSource = _fields;

            OnPropertyChanged("FieldCount");
        }

        private void DeleteSelectedObject()
        {
            // Stays None when nothing deletable is selected, so the method returns without
            // prompting or removing anything.
            var response = MessageBoxResult.None;

            // Multiple selected rows get the plural confirmation and a single field gets the
            // singular one.
            if (dataGrid.SelectedItems.Count > 1)
            {
                response = MessageBoxHelper.ShowQuestion(AuthenticationResources.AreYouSureYouWishToDeleteTheHighlightedFields, AuthenticationResources.ConfirmDelete);
            }
            else if (dataGrid.SelectedItem is UserFieldItem)
            {
                response = MessageBoxHelper.ShowQuestion(AuthenticationResources.AreYouSureYouWishToDeleteTheHighlightedField, AuthenticationResources.ConfirmDelete);
            }

            if (response != MessageBoxResult.Yes)
            {
                return;
            }

            // The selection is copied first because removing items from _fields changes
            // SelectedItems during the loop.
            var selectedItems = new object[dataGrid.SelectedItems.Count];
            dataGrid.SelectedItems.CopyTo(selectedItems, 0);
            var preSelection = dataGrid.SelectedIndex;

            foreach (var obj in selectedItems.OfType<UserFieldItem>())
            {
                _fields.Remove(obj);
            }

            // If the old index now lies past the end, the last row is selected instead. For
            // example, with three rows and index 2 deleted, the count becomes 2 and index 1 is
            // selected. When all rows are gone, the index becomes -1, which clears the selection.
            if (_fields.Count <= preSelection)
            {
                dataGrid.SelectedIndex = _fields.Count - 1;
                return;
            }

            // Otherwise the same index selects the row that moved up into the deleted row's place.
            dataGrid.SelectedIndex = preSelection;
            dataGrid.ScrollIntoView(dataGrid.SelectedItem);
        }

        #endregion Private Methods
    }
}
