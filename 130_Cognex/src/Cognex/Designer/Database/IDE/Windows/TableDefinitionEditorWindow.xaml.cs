/*
 * A WPF dialog for defining a table's columns: their names, data types and order. The constructor
 * wires the button handlers, and the dialog starts in new-table mode. SetTable switches it to edit
 * mode: it binds the name entry to an existing table, locks rename and type change, and fills the
 * bound DataColumns list from the table proxy. The add, remove, up and down handlers change that
 * list. OkButton_Click validates the names, warns about data loss when an existing table's columns
 * were changed or reordered, and only then sets DialogResult to true.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database.IDE.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Designer.Themes.Controls;
using System.Linq;
using System.Text.RegularExpressions;

namespace Cognex.Designer.Database.IDE.Windows
{
	internal partial class TableDefinitionEditorWindow : DesignerDialogWindow, INotifyPropertyChanged
	{
		public TableDefinitionEditorWindow(IDatabaseTypesProvider typesProvider)
		{
			_typesProvider = typesProvider;
			// False means a new table; SetTable sets it to true, and only then does OK compare the
			// edited columns against the proxy's original ones.
			_isInitializing = false;
			_dataColumns = new ObservableCollection<DataColumn>();
			InitializeComponent();
			
			AllowDataTypeChange = true;
			AllowRename = true;
			HookEvents();
		}

        public event PropertyChangedEventHandler PropertyChanged;

		public bool AllowDataTypeChange
		{
			get { return _allowDataTypeChange; }
			set
			{
				_allowDataTypeChange = value;
				RaisePropertyChanged(nameof(AllowDataTypeChange));
			}
		}

		public bool AllowRename
		{
			// There is no backing field; the rename flag is the name text box's IsEnabled state.
			get { return txtName.IsEnabled; }
			set
			{
				txtName.IsEnabled = value;
				RaisePropertyChanged(nameof(AllowRename));
			}
		}

		public ObservableCollection<DataColumn> DataColumns
		{
			get { return _dataColumns; }
		}

		public bool DownButtonEnabled
		{
			// True only when the selected column is not the last one; with 3 columns, index 1
			// gives 1 < 2, so true, and index 2 gives false.
			get { return IsItemSelected && Convert.ToBoolean(DataColumns.IndexOf(SelectedItem) < (DataColumns.Count - 1)); }
		}

		public bool IsItemSelected
		{
			get { return _isItemSelected; }
			private set
			{
				_isItemSelected = value;
				RaisePropertyChanged(nameof(IsItemSelected));
				// Both move-button flags depend on whether something is selected, so they are
				// re-raised whenever selection changes.
				RaisePropertyChanged(nameof(UpButtonEnabled));
				RaisePropertyChanged(nameof(DownButtonEnabled));
			}
		}

		public bool OrderChanged
		{
			get { return _orderChanged; }
			set { _orderChanged = value; }
		}

		public string ParentPath
		{
			get { return NameEntryViewModel.ParentPath; }
			set { NameEntryViewModel.ParentPath = value; }
		}

		public IEnumerable<Type> PredefinedTypes
		{
			get { return _typesProvider.Types; }
		}

		public DataColumn SelectedItem
		{
			get { return _selectedItem; }
			set
			{
				_selectedItem = value;
				IsItemSelected = (value != null);
				RaisePropertyChanged(nameof(SelectedItem));
			}
		}

		public string TableName
		{
			get { return NameEntryViewModel.ShortName; }
			set
			{
				NameEntryViewModel.ShortName = value;
				RaisePropertyChanged(nameof(TableName));
			}
		}

		public bool UpButtonEnabled
		{
			get { return IsItemSelected && Convert.ToBoolean(DataColumns.IndexOf(SelectedItem) > 0); }
		}

		public void SetTable(ITableProxy tableProxy)
		{
            _isInitializing = true;
            _tableProxy = tableProxy;
            ((ViewModelBase)NameEntryViewModel).SetModel(tableProxy.Handle);
            AllowRename = false;

			AllowDataTypeChange = false;
			DataColumns.Clear();

			// Each original column gets a new DataColumn instance, so the dialog edits its own
			// list while _tableProxy.DataColumns keeps the original set for the comparison done on
			// OK.
			var oldDataColumns = tableProxy.DataColumns.ToArray();
			foreach (var dataColumn in oldDataColumns)
				DataColumns.Add(new DataColumn(dataColumn));
		}
		
        private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			// Checks run in order: each column name through ObjectRegister, then the table name,
			// then the column count, then empty and duplicate names; the first failure shows a
			// message and leaves the dialog open.
			foreach (var dataColumn in DataColumns)
			{
				string reason = "";
				if (!ObjectRegister.IsShortNameValid(dataColumn.Name, ref reason))
				{
					MessageBoxHelper.ShowWarning(reason, Properties.Resources.InvalidColumnName);
					return;
				}
			}

			if (NameEntryViewModel.HasError)
			{
				MessageBoxHelper.ShowError(NameEntryViewModel.Error, Properties.Resources.ValidationFailed);
				return;
			}

			if (DataColumns.Count == 0)
			{
				MessageBoxHelper.ShowError(Properties.Resources.YouMustAddAtLeastOneColumn, Properties.Resources.ValidationFailed);
				return;
			}

			var checkedColumns = new List<DataColumn>();
			foreach (var column in DataColumns)
			{
				DataColumn columnLocal = column;
				if (string.IsNullOrWhiteSpace(columnLocal.Name))
				{
					MessageBoxHelper.ShowError(Properties.Resources.YouMustEnterANameForTheColumn, Properties.Resources.ValidationFailed);
					return;
				}
				
				// The comparison ignores case, so "Id" and "ID" clash; the message names the later
				// of the two.
				if (checkedColumns.Any(c => String.Compare(c.Name, columnLocal.Name, StringComparison.OrdinalIgnoreCase) == 0))
				{
					MessageBoxHelper.ShowError(string.Format(Properties.Resources.DuplicateColumnsNamesExist0ColumnName1, Environment.NewLine, column.Name), Properties.Resources.ValidationFailed);
					return;
				}

				checkedColumns.Add(columnLocal);
			}

			if (_isInitializing)
			{
				// An original column with no edited column of the same name and data type means it
				// was renamed, retyped or removed, which triggers the stronger warning. New
				// columns alone never trigger it, because only the original side is checked.
				if (_tableProxy.DataColumns.Except(DataColumns, (x, y) => x.Name == y.Name && x.DataType == y.DataType).Any())
				{
					// Prompt warning about possible data loss.
					if (MessageBoxHelper.ShowQuestion(Properties.Resources.OneOrMoreColumnsHaveBeenChanged0WARNINGData,
						    Properties.Resources.DataLossIsLikely) != MessageBoxResult.Yes)
						return;
				}
				else
				{
					OrderChanged = false;
					// This branch is reached only when every original column still has a match.
					// The loop walks the original positions, so new columns appended after them do
					// not set OrderChanged.
					for (int i = 0; i < _tableProxy.DataColumns.Count; i++)
					{
						if (!_tableProxy.DataColumns[i].Equals(DataColumns[i]))
						{
							OrderChanged = true;
							break;
						}
					}

					// Prompt warning about possible data loss.
					if (OrderChanged &&
					    MessageBoxHelper.ShowQuestion(Properties.Resources.TheOrderHasChangedOnOneOrMoreColumns0WARNING, Properties.Resources.DataLossMayOccur) !=
					    MessageBoxResult.Yes)
						return;
				}
			}
			
			// Setting DialogResult to true ends the modal dialog with success; every earlier
			// return keeps it open.
			DialogResult = true;
		}
		
		private void AddButton_Click(object sender, RoutedEventArgs e)
		{
			DataColumn newDataColumn;
			// find a unique name
			var newColumnNumber = 0;

			// The new name uses the highest trailing number found in any column name, plus 1. For
			// "NewColumn3" and "Speed5", that gives "NewColumn6". A name like "Temp" matches with
			// an empty number group, so TryParse fails and the name is ignored. An empty list
			// gives "NewColumn1".
			foreach (var dataColumn in DataColumns)
			{
				var match = _numericalNameExpression.Match(dataColumn.Name);
				if (!match.Success)
					continue;
				
				var numberMatch = match.Groups["number"];
				int number;
				if (numberMatch.Success && int.TryParse(numberMatch.Value, out number))
					newColumnNumber = Math.Max(number, newColumnNumber);
			}

			var newName = string.Format(CultureInfo.InvariantCulture, "{0}{1}", "NewColumn", newColumnNumber + 1);

			// New columns default to the double type.
			newDataColumn = new DataColumn(newName, typeof (double));
			DataColumns.Add(newDataColumn);
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}

		private void btnDown_Click(object sender, RoutedEventArgs e)
		{
			// With no row selected, the move is skipped.
			if(dataGrid.SelectedItem == null)
				return;
			MoveDown((DataColumn)dataGrid.SelectedItem);
		}

		private void btnUp_Click(object sender, RoutedEventArgs e)
		{
			if (dataGrid.SelectedItem == null)
				return;
			MoveUp((DataColumn)dataGrid.SelectedItem);
		}

        private void btnRemove_Click(object sender, RoutedEventArgs e)
		{
			if (dataGrid.SelectedItem == null)
				return;
			DataColumns.Remove((DataColumn)dataGrid.SelectedItem);
		}

		private void DataTypeComboBox_GotFocus(object sender, RoutedEventArgs e)
		{
			SelectRowOf(sender);
		}

		private NameEntryViewModel NameEntryViewModel
		{
			get
			{
				// The view model is created lazily on first access, so ParentPath and TableName
				// can be set before the dialog loads.
				if (txtName.ViewModel == null)
					txtName.ViewModel = new NameEntryViewModel();
				return (NameEntryViewModel)txtName.ViewModel;
			}
		}

		private void RaisePropertyChanged(string name)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		}
		
		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			DialogResult = null;
			NameEntryViewModel.ParentPath = ParentPath;
			txtName.Focus();
		}

		private void MoveDown(DataColumn item)
		{
			int i = DataColumns.IndexOf(item);
			// The last item cannot move down, and neither can an index past the end.
			if (DataColumns.Count - 1 <= i) 
				return;
			DataColumns.RemoveAt(i);
			DataColumns.Insert(i + 1, item);
			// Removing the item drops it from the grid selection, so it is reselected and scrolled
			// into view after the reinsert.
			dataGrid.SelectedItem = item;
			dataGrid.ScrollIntoView(SelectedItem);
		}

		private void MoveUp(DataColumn item)
		{
			int i = DataColumns.IndexOf(item);
			// Also covers -1 from IndexOf, so an item that is not in the list is ignored.
			if (i <= 0)
				return;
			DataColumns.RemoveAt(i);
			DataColumns.Insert(i - 1, item);
			dataGrid.SelectedItem = item;
			dataGrid.ScrollIntoView(SelectedItem);
		}

		private void HookEvents()
		{
			// Guards against attaching the handlers twice, which would run each click handler
			// twice.
			if (_eventsHooked)
				return;
			_eventsHooked = true;

			Loaded += OnLoaded;
			btnAdd.Click += AddButton_Click;
			OkButtonClicked += OkButton_Click;
			CancelButtonClicked += CancelButton_Click;
			btnRemove.Click += btnRemove_Click;
		}

		private void ColumnNameTextBox_GotFocus(object sender, RoutedEventArgs e)
		{
			SelectRowOf(sender);
		}

		private void SelectRowOf(object sender)
		{
			// Focusing an editor inside a row selects that row, so Remove and the move buttons act
			// on the row being edited; non-DataColumn contexts are ignored.
			var element = sender as FrameworkElement;
			if (element == null || element.DataContext == null)
				return;
			if (element.DataContext is DataColumn)
				dataGrid.SelectedItem = element.DataContext;
		}

		private readonly IDatabaseTypesProvider _typesProvider;
		/// <summary>
		/// Greedy matching takes the digits after the last letter; "Col12" yields 12, while a name
		/// of only digits does not match.
		/// </summary>
		private static readonly Regex _numericalNameExpression = new Regex(@".*[A-Z](?<number>\d*)", RegexOptions.IgnoreCase);
		private bool _allowDataTypeChange;
		private bool _eventsHooked;
		private bool _isItemSelected;
		private DataColumn _selectedItem;
		private ITableProxy _tableProxy;
		private bool _isInitializing;
        private readonly ObservableCollection<DataColumn> _dataColumns;
		private bool _orderChanged;
	}
}
