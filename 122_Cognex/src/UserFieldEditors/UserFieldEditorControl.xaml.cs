/*
 * A WPF user control that edits a list of UserField entries in a DataGrid bound to an observable
 * collection of UserFieldViewModel wrappers. SetUserFields stores the incoming list, and
 * LoadUserFields rebuilds the view models from it. ToUserFieldArray builds fresh models from the
 * current rows, while GetUserFields returns the stored list as it was passed in. The Insert,
 * Remove and Edit buttons and the Delete key drive grid edits, and each of them sets the
 * ColumnDefinitionModified dependency property. Row validation runs ValidateUserField, and
 * edit-state changes raise PropertyChanged for CanAddNew, CanDelete and CanEditTag so that
 * bindings refresh.
 */
using System;
using System.Windows.Controls;
using Cognex.Designer.Authentication.Internal;
using System.Collections.Generic;
using Cognex.Designer.Core.ObjectModel.Internal;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Authentication.IDE.Properties;
using Cognex.Designer.IDE.Controls.Common;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using UserFieldViewModels;

namespace UserFieldEditors
{
    internal partial class UserFieldEditor : UserControl, INotifyPropertyChanged
    {
        #region Attributes

        /// <summary>
        /// Rows the grid binds to, one view model per UserField; its CollectionChanged handler
        /// raises a FieldCount change notification.
        /// </summary>
        private readonly ObservableCollection<UserFieldViewModel> _observableUserFieldList;

        /// <summary>
        /// Delegates to ValidateUserField; because it sits in RowValidationRules, it runs when a
        /// row edit is committed rather than per cell.
        /// </summary>
        private readonly DynamicValidationRule<UserFieldViewModel> _validationRule;

        /// <summary>
        /// Becomes true after any insert, remove, edit click, Delete key or row edit end; the
        /// setter is private and this class never sets it back to false.
        /// </summary>
        public static readonly DependencyProperty ColumnDefinitionModifiedProperty =
            DependencyProperty.Register(nameof(ColumnDefinitionModified), typeof(bool),
                typeof(UserFieldEditor));

        /// <summary>
        /// Guards SubscribeEvents so grid and button handlers are attached only once.
        /// </summary>
        private bool _eventsSubscribed;

        /// <summary>
        /// True from BeginningEdit until RowEditEnding; while it is set, CanAddNew, CanDelete and
        /// CanEditTag all report false.
        /// </summary>
        private bool _defaultItemAdded;

        /// <summary>
        /// The list last given to SetUserFields, or an empty list if null was given; grid edits are
        /// not written back into it.
        /// </summary>
        private List<UserField> _userFields;

        /// <summary>
        /// Set only inside StartEditing, so that OnCurrentCellChanged, fired by its own CurrentCell
        /// assignment, does not overwrite the remembered column index.
        /// </summary>
        private bool _startEdit;
        
        /// <summary>
        /// Display index of the column the user last moved to, which StartEditing reopens; it
        /// starts at 0, the first column.
        /// </summary>
        private int _selectededColumnIndex;

        /// <summary>
        /// Outcome of the most recent ValidateUserField call, so it reflects only the last row
        /// validated.
        /// </summary>
        private bool _nameInvalid;

        #endregion Attributes

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first because dataGrid and the buttons come from the XAML.
        /// The collection must exist before SetUserFields, since LoadUserFields clears and refills
        /// it.
        /// </summary>
        public UserFieldEditor()
        {
            this.InitializeComponent();

            this._validationRule = new DynamicValidationRule<UserFieldViewModel>();
            this._validationRule.ValidateObject = this.ValidateUserField;
            this.dataGrid.RowValidationRules.Add(this._validationRule);

            this._observableUserFieldList =
                new ObservableCollection<UserFieldViewModel>();
            this._observableUserFieldList.CollectionChanged += this.OnUserFieldsCollectionChanged;

            this.SetUserFields(new List<UserField>());

            this.SubscribeEvents();
        }

        #endregion Constructors

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        private event EventHandler SelectedItemChanged;

        /// <summary>
        /// The handler receives the grid's selected item as sender, not this control.
        /// </summary>
        public void AddSelectedItemChanged(EventHandler value)
        {
            this.SelectedItemChanged += value;
        }

        public void RemoveSelectedItemChanged(EventHandler value)
        {
            this.SelectedItemChanged -= value;
        }

        #endregion Events

        #region Properties

        public bool CanAddNew
        {
            get { return !this._defaultItemAdded; }
        }

        /// <summary>
        /// Returns false during a row edit or when nothing usable is selected.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                if (this._defaultItemAdded)
                {
                    return false;
                }

                return this.HasSelectedField();
            }
        }

        public bool CanEditTag
        {
            get { return !this._defaultItemAdded && this.HasSelectedField(); }
        }

        public bool ColumnDefinitionModified
        {
            // Convert.ToBoolean turns the unset default into false.
            get { return Convert.ToBoolean(this.GetValue(ColumnDefinitionModifiedProperty)); }
            private set { this.SetValue(ColumnDefinitionModifiedProperty, value); }
        }

        /// <summary>
        /// The value types offered for a field, in this fixed order; each enumeration yields a new
        /// sequence.
        /// </summary>
        public IEnumerable<Type> DefinedTypes
        {
            get
            {
                yield return typeof(string);
                yield return typeof(bool);
                yield return typeof(int);
                yield return typeof(DateTime);
            }
        }

        /// <summary>
        /// Returns -1 only when the collection is null; otherwise it returns the row count.
        /// </summary>
        public int FieldCount
        {
            get
            {
                if (this._observableUserFieldList == null)
                {
                    return -1;
                }

                return this._observableUserFieldList.Count;
            }
        }

        public List<UserField> GetUserFields()
        {
            return this._userFields;
        }

        /// <summary>
        /// A null argument is replaced by an empty list. Reloading discards the current grid rows
        /// along with any edits made in them.
        /// </summary>
        public void SetUserFields(List<UserField> value)
        {
            if (value == null)
            {
                value = new List<UserField>();
            }

            this._userFields = value;

            this.LoadUserFields();
        }

        /// <summary>
        /// Creates a new UserField from each row through CreateModel, in collection order, so the
        /// result reflects grid edits, unlike GetUserFields.
        /// </summary>
        public UserField[] ToUserFieldArray()
        {
            return this._observableUserFieldList.Select(x => x.CreateModel()).ToArray();
        }

        public bool IsNameInvalid()
        {
            return this._nameInvalid;
        }

        /// <summary>
        /// Returns false for an empty selection or for any selected item that is not a
        /// UserFieldViewModel.
        /// </summary>
        public bool HasSelectedField()
        {
            if (this.dataGrid.SelectedItem == null)
            {
                return false;
            }

            return this.dataGrid.SelectedItem is UserFieldViewModel;
        }

        #endregion Properties

        #region Event Handling

        protected void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied to a local before the null check, so a concurrent unsubscribe
            // cannot leave it null at the call.
            var handler = this.PropertyChanged;
            if (handler == null)
            {
                return;
            }

            handler(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnUserFieldsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.OnPropertyChanged(nameof(this.FieldCount));
        }

        #region Datagrid

        /// <summary>
        /// Marks an edit in progress and tells bindings that the Can* properties have changed.
        /// </summary>
        private void OnBeginningEdit(object sender, EventArgs e)
        {
            this._defaultItemAdded = true;
            this.NotifyEditStateChanged();
        }

        /// <summary>
        /// Runs for both commit and cancel. On cancel, the row's view model is reset through
        /// ResetToDefaults, and the control is still flagged as modified.
        /// </summary>
        private void OnRowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            this._defaultItemAdded = false;
            this.NotifyEditStateChanged();
            if (e.EditAction == DataGridEditAction.Cancel)
            {
                var mt = e.Row.DataContext as UserFieldViewModel;
                if (mt != null)
                {
                    mt.ResetToDefaults();
                }
            }

            this.ColumnDefinitionModified = true;
        }

        /// <summary>
        /// Skipped while StartEditing moves the cell itself. A null Column occurs when the current
        /// cell is cleared, and the stored index is then kept.
        /// </summary>
        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            if (this._startEdit == true)
            {
                return;
            }

            var selectedCell = this.dataGrid.CurrentCell;
            if (selectedCell.Column == null)
            {
                return;
            }

            this._selectededColumnIndex = selectedCell.Column.DisplayIndex;
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.NotifyEditStateChanged();
            this.SelectedItemChanged?.Invoke(this.dataGrid.SelectedItem, new EventArgs());
        }

        #region Modification tracking

        /// <summary>
        /// Flags the control as modified even if the edit is later cancelled.
        /// </summary>
        private void OnEditButtonClick(object sender, RoutedEventArgs e)
        {
            this.StartEditing();
            this.ColumnDefinitionModified = true;
        }

        #endregion Modification tracking

        #region Edit & Tags

        /// <summary>
        /// Focuses the grid and makes the remembered column current before BeginEdit, so editing
        /// opens in that cell. For example, after the user clicked the column at display index 2,
        /// editing starts there.
        /// </summary>
        private void StartEditing()
        {
            this._startEdit = true;
            this.dataGrid.Focus();
            this.dataGrid.ScrollIntoView(this.dataGrid.SelectedItem);
            this.dataGrid.CurrentCell = new DataGridCellInfo(this.dataGrid.SelectedItem,
                this.dataGrid.ColumnFromDisplayIndex(this._selectededColumnIndex));
            this.dataGrid.BeginEdit();
            this._startEdit = false;
        }

        private bool IsInvalidShortName(string name)
        {
            return !ObjectRegister.IsShortNameValid(name);
        }

        #endregion Edit & Tags

        #endregion Datagrid

        #endregion Event Handling

        #region Member functions

        /// <summary>
        /// ItemsSource is detached during the refill and reattached afterwards, so the grid binds
        /// once to the complete list. FieldCount is raised explicitly in addition to the per-item
        /// notifications.
        /// </summary>
        private void LoadUserFields()
        {
            this._observableUserFieldList.Clear();
            this.dataGrid.ItemsSource = null;

            foreach (var item in this.GetUserFields())
            {
                this._observableUserFieldList.Add(new UserFieldViewModel(item));
            }

            this.dataGrid.ItemsSource = this._observableUserFieldList;

            this.OnPropertyChanged("FieldCount");
        }

        private void OnInsertButtonClick(object sender, RoutedEventArgs e)
        {
            this.InsertFieldAndStartEdit();
            this.ColumnDefinitionModified = true;
        }

        /// <summary>
        /// Nothing is added to the collection here. It selects the last entry in the grid's Items
        /// (index 3 when there are 4 items), makes column 0 current and starts editing; with no
        /// items, SelectedIndex becomes -1.
        /// </summary>
        private void InsertFieldAndStartEdit()
        {
            this.dataGrid.Focus();
            this.dataGrid.SelectedIndex = this.dataGrid.Items.Count - 1;
            this.dataGrid.CurrentCell = new DataGridCellInfo(this.dataGrid.SelectedItem, this.dataGrid.Columns[0]);
            this.dataGrid.ScrollIntoView(this.dataGrid.SelectedItem);
            this.dataGrid.BeginEdit();
        }

        private void NotifyEditStateChanged()
        {
            this.OnPropertyChanged(nameof(this.CanAddNew));
            this.OnPropertyChanged(nameof(this.CanDelete));
            this.OnPropertyChanged(nameof(this.CanEditTag));
        }

        /// <summary>
        /// The modified flag is set even when the user declines the confirmation.
        /// </summary>
        private void OnRemoveButtonClick(object sender, RoutedEventArgs e)
        {
            this.RemoveFieldAndCopyOptions();

            this.ColumnDefinitionModified = true;
        }

        /// <summary>
        /// A multi-row selection gets the plural question and a single view model the singular one;
        /// otherwise the result stays None and nothing is removed. SelectedItems is copied to an
        /// array first, because removing from the bound collection changes SelectedItems.
        /// Afterwards the same index is reselected if it still exists, else the last row. For
        /// example, with 5 rows and SelectedIndex 3, removing two rows leaves 3, so index 2 is
        /// chosen; an emptied list gives -1.
        /// </summary>
        private void RemoveFieldAndCopyOptions()
        {
            var result = MessageBoxResult.None;
            if (this.dataGrid.SelectedItems.Count > 1)
            {
                result = Cognex.Designer.UI.Utils.MessageBoxHelper.ShowQuestion(
                    Cognex.Designer.Authentication.IDE.Properties.Resources.AreYouSureYouWishToDeleteTheHighlightedFields, Cognex.Designer.Authentication.IDE.Properties.Resources.ConfirmDelete);
            }
            else if (this.dataGrid.SelectedItem is UserFieldViewModel)
            {
                result = Cognex.Designer.UI.Utils.MessageBoxHelper.ShowQuestion(
                    Cognex.Designer.Authentication.IDE.Properties.Resources.AreYouSureYouWishToDeleteTheHighlightedField, Cognex.Designer.Authentication.IDE.Properties.Resources.ConfirmDelete);
            }

            if (result != MessageBoxResult.Yes)
            {
                return;
            }

            var copiedElements = new object[this.dataGrid.SelectedItems.Count];
            this.dataGrid.SelectedItems.CopyTo(copiedElements, 0);

            var selectedIndex = this.dataGrid.SelectedIndex;

            foreach (var item in copiedElements.OfType<UserFieldViewModel>())
            {
                this._observableUserFieldList.Remove(item);
            }

            if (this._observableUserFieldList.Count > selectedIndex)
            {
                this.dataGrid.SelectedIndex = selectedIndex;
                this.dataGrid.ScrollIntoView(this.dataGrid.SelectedItem);
            }
            else
            {
                this.dataGrid.SelectedIndex = this._observableUserFieldList.Count - 1;
            }
        }

        private void SubscribeEvents()
        {
            if (this._eventsSubscribed)
            {
                return;
            }

            this._eventsSubscribed = true;

            this.dataGrid.BeginningEdit += this.OnBeginningEdit;
            this.dataGrid.RowEditEnding += this.OnRowEditEnding;

            this.dataGrid.CurrentCellChanged += this.OnCurrentCellChanged;
            this.dataGrid.SelectionChanged += this.OnSelectionChanged;
            this.dataGrid.PreviewKeyDown += this.OnDataGridPreviewKeyDown;

            this.InsertButton.Click += this.OnInsertButtonClick;
            this.RemoveButton.Click += this.OnRemoveButtonClick;
            this.EditButton.Click += this.OnEditButtonClick;
        }

        /// <summary>
        /// Acts only on Delete pressed while a DataGridCell is the source, not an editing text box.
        /// Setting Handled stops the grid's own Delete handling. The modified flag is set whatever
        /// the confirmation answer.
        /// </summary>
        private void OnDataGridPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Delete)
            {
                return;
            }

            if (!(e.OriginalSource is DataGridCell))
            {
                return;
            }

            this.RemoveFieldAndCopyOptions();
            this.ColumnDefinitionModified = true;
            e.Handled = true;
        }

        #region Validation functions

        /// <summary>
        /// The checks form an else-if chain, so only the first failure is reported. The duplicate
        /// test counts every row, including this one, case-insensitively, so "Speed" and "speed"
        /// give a count of 2 and fail. Trim drops the trailing newline from the message.
        /// </summary>
        private ValidationResult ValidateUserField(UserFieldViewModel value)
        {
            var errorMessage = string.Empty;
            var allOk = true;

            if (string.IsNullOrEmpty(value.Name))
            {
                errorMessage = string.Concat(errorMessage, Cognex.Designer.Authentication.IDE.Properties.Resources.YouMustEnterAName, Environment.NewLine);
                allOk = false;
            }
            else if (this._observableUserFieldList
                .Where(vm => vm.Name.Equals(value.Name, StringComparison.OrdinalIgnoreCase)).Count() > 1)
            {
                errorMessage = string.Concat(errorMessage, Cognex.Designer.Authentication.IDE.Properties.Resources.FieldNameIsAlreadyInUse, Environment.NewLine);
                allOk = false;
            }
            else if (this.IsInvalidShortName(value.Name))
            {
                errorMessage = string.Concat(errorMessage, Cognex.Designer.Authentication.IDE.Properties.Resources.NameContainsSomeCharactersThatArentLetters,
                    Environment.NewLine);
                allOk = false;
            }

            this._nameInvalid = !allOk;

            return new ValidationResult(allOk, errorMessage.Trim());
        }

        #endregion

        #endregion Member functions
    }
}
