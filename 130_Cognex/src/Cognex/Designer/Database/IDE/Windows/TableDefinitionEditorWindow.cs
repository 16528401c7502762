using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database.IDE.Internal;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;

namespace Cognex.Designer.Database.IDE.Windows
{
    using Resources = Cognex.Designer.Database.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	/// <summary>
	/// Interaction logic for TableDefinitionEditorWindow.xaml
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "T", Justification = "Cognex Designer did not employ a prefix.")]
	internal partial class TableDefinitionEditorWindow : DesignerDialogWindow, INotifyPropertyChanged
	{

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="typesProvider">Database types provider.</param>
		public TableDefinitionEditorWindow(IDatabaseTypesProvider typesProvider)
		{
			_typesProvider = typesProvider;
			_isInitializing = false;
			_dataColumns = new ObservableCollection<DataColumn>();
			// AllowRename reads and writes txtName, so it must be set after InitializeComponent.
			InitializeComponent();
			AllowDataTypeChange = true;  // By default, the data type for fields can be changed.
			AllowRename = true;
			Initialize();
		}


		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;


		#region Properties

		/// <summary>
		/// Gets or sets a value indicating whether the type of data, of table fields can be changed.
		/// </summary>
		/// <returns>Boolean to indicate whether the type of data, of table fields can be changed.</returns>
		public bool AllowDataTypeChange
		{
			get
			{
				return _allowDataTypeChange;
			}
			set
			{
				_allowDataTypeChange = value;
				OnPropertyChanged("AllowDataTypeChange");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the name property of the object can be changed.
		/// </summary>
		/// <value><c>true</c> if the name property can be changed; otherwise, <c>false</c>.</value>
		public bool AllowRename
		{
			get
			{
				// The rename state lives only in the control's IsEnabled and has no backing field.
				return txtName.IsEnabled;
			}
			set
			{
				txtName.IsEnabled = value;
				OnPropertyChanged("AllowRename");
			}
		}

		/// <summary>
		/// Gets the list of data columns.
		/// </summary>
		/// <value>The data columns.</value>
		public ObservableCollection<DataColumn> DataColumns
		{
			get
			{
				return _dataColumns;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the down button is enabled based on the selected item.
		/// </summary>
		/// <value>
		/// <c>true</c> if the down button is enabled; otherwise, <c>false</c>.
		/// </value>
		public bool DownButtonEnabled
		{
			get
			{
				if (!IsItemSelected)
				{
					return false;
				}

				// Down is disabled on the last row.
				return Convert.ToBoolean(DataColumns.IndexOf(SelectedItem) < DataColumns.Count - 1);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the item is selected.
		/// </summary>
		public bool IsItemSelected
		{
			get
			{
				return _isItemSelected;
			}

			private set
			{
				_isItemSelected = value;
				// The Up and Down states derive from the selection, so they are raised with it.
				OnPropertyChanged("UpButtonEnabled");
				OnPropertyChanged("DownButtonEnabled");
				OnPropertyChanged("IsItemSelected");
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the order changed.
		/// </summary>
		/// <value>
		///   <c>true</c> if order changed; otherwise, <c>false</c>.
		/// </value>
		public bool OrderChanged
		{
			get
			{
				return _orderChanged;
			}
			set
			{
				_orderChanged = value;
			}
		}

		/// <summary>
		/// Gets or sets the path of this object's parent.
		/// </summary>
		/// <value>The path of this object's parent.</value>
		public string ParentPath
		{
			get
			{
				return TxtNameViewModel.ParentPath;
			}
			set
			{
				TxtNameViewModel.ParentPath = value;
			}
		}

		/// <summary>
		/// Gets a list of predefined database types.
		/// </summary>
		/// <value>List of predefined database types.</value>
		public IEnumerable<Type> PredefinedTypes
		{
			get
			{
				return _typesProvider.Types;
			}
		}

		/// <summary>
		/// Gets or sets the selected item.
		/// </summary>
		public DataColumn SelectedItem
		{
			get
			{
				return _selectedItem;
			}

			set
			{
				_selectedItem = value;
				IsItemSelected = value != null;
				OnPropertyChanged("SelectedItem");
			}
		}

		/// <summary>
		/// Gets or sets the name of the table.
		/// </summary>
		/// <value>The name of the table.</value>
		public string TableName
		{
			get
			{
				return (string)TxtNameViewModel.ShortName;
			}
			set
			{
				TxtNameViewModel.ShortName = value;
				OnPropertyChanged("TableName");
			}
		}

		/// <summary>
		/// Gets a value indicating whether the up button is enabled based on the selected item.
		/// </summary>
		/// <value>
		/// <c>true</c> if the up button is enabled; otherwise, <c>false</c>.
		/// </value>
		public bool UpButtonEnabled
		{
			get
			{
				if (!IsItemSelected)
				{
					return false;
				}

				// Up is disabled on the first row.
				return Convert.ToBoolean(DataColumns.IndexOf(SelectedItem) > 0);
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Sets the table.
		/// </summary>
		/// <param name="tableProxy">The table.</param>
		public void SetTable(ITableProxy tableProxy)
		{

			// This flag is set only here and is never cleared, so the data-loss checks on OK run
			// only when an existing table was loaded.
			_isInitializing = true;

			_tableProxy = tableProxy;
			TxtNameViewModel.SetModel(tableProxy.Handle);

			// Don't allow change the name because the table exists.
			AllowRename = false;
			// Data types are locked as well. The type ComboBox binds IsEnabled to
			// AllowDataTypeChange.
			AllowDataTypeChange = false;
			DataColumns.Clear();

			DataColumn[] columns = tableProxy.DataColumns.ToArray();
			for (int i = 0; i < columns.Length; i++)
			{
				DataColumn dataColumn = columns[i];
				// The grid holds new DataColumn objects built from the proxy's columns, which lets
				// the OK checks compare the edited list against _tableProxy.DataColumns.
				DataColumns.Add(new DataColumn(dataColumn));
			}

		}


		private void ButtonOkClicked(object sender, RoutedEventArgs e)
		{

			// Make sure there aren't any invalid shortNames
			string errorMsg = "";
			foreach (DataColumn col in DataColumns)
			{
				// Reset for each column so the warning shows only the message for the first
				// invalid name.
				errorMsg = "";
				if (!ObjectRegister.IsShortNameValid(col.Name, ref errorMsg))
				{
					MessageBoxHelper.ShowWarning(errorMsg, Properties.Resources.InvalidColumnName);
					return;
				}
			}

			if (TxtNameViewModel.HasError)
			{
				MessageBoxHelper.ShowError(TxtNameViewModel.Error, Cognex.Designer.Database.IDE.Properties.Resources.ValidationFailed);
				return;
			}

			List<DataColumn> newColumns = new List<DataColumn>();
			// A table with no columns is rejected.
			if (DataColumns.Count == 0)
			{
				MessageBoxHelper.ShowError(Properties.Resources.YouMustAddAtLeastOneColumn, Cognex.Designer.Database.IDE.Properties.Resources.ValidationFailed);
				return;
			}

			foreach (DataColumn column in DataColumns)
			{
				if (string.IsNullOrWhiteSpace(column.Name))
				{
					MessageBoxHelper.ShowError(Properties.Resources.YouMustEnterANameForTheColumn, Cognex.Designer.Database.IDE.Properties.Resources.ValidationFailed);
					return;
				}

				// Make sure there are no two columns with the same name
				if (newColumns.Any(c => string.Compare(c.Name, column.Name, StringComparison.OrdinalIgnoreCase) == 0))
				{
					MessageBoxHelper.ShowError(string.Format(Properties.Resources.DuplicateColumnsNamesExist0ColumnName1, Environment.NewLine, column.Name), Cognex.Designer.Database.IDE.Properties.Resources.ValidationFailed);
					return;
				}
				newColumns.Add(column);
			}

			if (_isInitializing)
			{
				// Check if any existing columns are deleted
				if (_tableProxy.DataColumns.Except(DataColumns, (x, y) => x.Name == y.Name && x.DataType == y.DataType).Any())
				{
					// Any answer but Yes keeps the dialog open with the edits intact.
					if (MessageBoxHelper.ShowQuestion(Properties.Resources.OneOrMoreColumnsHaveBeenChanged0WARNINGData, Properties.Resources.DataLossIsLikely) != System.Windows.MessageBoxResult.Yes)
					{
						return;
					}
				}
				else
				{
					// Check to see if the order has been modified
					OrderChanged = false;
					// This is reached only when every original column still has a match. Only the
					// first original-count positions are compared, so columns appended at the end
					// do not count as a reorder.
					for (int i = 0; i < _tableProxy.DataColumns.Count; i++)
					{
						if (!_tableProxy.DataColumns[i].Equals(DataColumns[i]))
						{
							OrderChanged = true;
							break;
						}
					}

					// The reorder prompt appears only when no column was lost, so the user never
					// gets both warnings.
					if (OrderChanged)
					{
						// Warn the user the order has changed and data may be lost
						if (MessageBoxHelper.ShowQuestion(Properties.Resources.TheOrderHasChangedOnOneOrMoreColumns0WARNING, Properties.Resources.DataLossMayOccur) != System.Windows.MessageBoxResult.Yes)
						{
							return;
						}
					}
				}
			}

			// Reached only after every check passes and any warning was confirmed with Yes.
			DialogResult = true;
		}

		private void Add_Click(object sender, RoutedEventArgs e)
		{
			// Create a new column based on name
			int nextDigit = 0;

			// The new name is the highest "ColumnName<digits>" suffix plus one, matched
			// case-insensitively and only at the start. For example, ColumnName1 and ColumnName3
			// give ColumnName4. A bare "ColumnName" has an empty suffix, which fails TryParse and
			// is skipped.
			foreach (DataColumn c in DataColumns)
			{
				Match match = ColumNameRegex.Match(c.Name);
				if (match.Success)
				{
					Group lastIndex = match.Groups["lastIndex"];

					int index;
					if (lastIndex.Success && int.TryParse(lastIndex.Value, out index))
					{
						nextDigit = Math.Max(index, nextDigit);
					}
				}
			}

			// New columns always start as double.
			DataColumn newColumn = new DataColumn(String.Format(CultureInfo.InvariantCulture, "{0}{1}", "ColumnName", ++nextDigit), typeof(double));

			DataColumns.Add(newColumn);
		}

		private void ButtonCancelClicked(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}

		private void Dialog_Loaded(object sender, RoutedEventArgs e)
		{
			DialogResult = null;

			TxtNameViewModel.ParentPath = ParentPath;
			txtName.Focus();
		}


		private void BtnDown_Click(object sender, RoutedEventArgs e)
		{
			if (dataGrid.SelectedItem == null)
			{
				return;
			}

			DataColumn column = (DataColumn)dataGrid.SelectedItem;
			SwitchDataColumnsDown(column);
		}

		private void BtnUp_Click(object sender, RoutedEventArgs e)
		{
			// There is no item to manipulate.
			if (dataGrid.SelectedItem == null)
			{
				return;
			}

			DataColumn column = (DataColumn)dataGrid.SelectedItem;
			SwitchDataColumnsUp(column);
		}

		private void BtnRemove_Click(object sender, RoutedEventArgs e)
		{
			// There is no item to manipulate.
			if (dataGrid.SelectedItem == null)
			{
				return;
			}

			DataColumns.Remove((DataColumn)dataGrid.SelectedItem);
		}

		private void DataGrid_GotFocus(object sender, RoutedEventArgs e)
		{
			TryToUpdateSelectedRow(sender);
		}
		#endregion Methods

		#region NotifyPropertyChanged Members

		/// <summary>
		/// Raises the property changed event.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		private void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler == null)
			{
				return;
			}

			handler(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion NotifyPropertyChanged Members

		#region Private members

		private NameEntryViewModel TxtNameViewModel
		{
			get
			{
				// Created on first use so that TableName, ParentPath and SetTable work even when
				// the NameEntry has no view model yet.
				if (txtName.ViewModel == null)
				{
					txtName.ViewModel = new NameEntryViewModel();
				}
				return txtName.ViewModel;
			}
		}

		private void SwitchDataColumnsDown(DataColumn column)
		{
			int idx = DataColumns.IndexOf(column);
			if (idx < DataColumns.Count - 1)
			{
				DataColumns.RemoveAt(idx);
				DataColumns.Insert(idx + 1, column);
				// Removing the row drops the grid's selection, so the moved column is selected
				// again and kept in view.
				dataGrid.SelectedItem = column;
				dataGrid.ScrollIntoView(SelectedItem);
			}
		}

		private void SwitchDataColumnsUp(DataColumn column)
		{
			int idx = DataColumns.IndexOf(column);
			if (idx > 0)
			{
				DataColumns.RemoveAt(idx);
				DataColumns.Insert(idx - 1, column);
				dataGrid.SelectedItem = column;
				dataGrid.ScrollIntoView(SelectedItem);
			}
		}

		private void Initialize()
		{
			// This guard keeps the handlers from being subscribed twice if Initialize runs again.
			if (!_initialized)
			{
				Loaded += Dialog_Loaded;
				OkButtonClicked += ButtonOkClicked;
				CancelButtonClicked += ButtonCancelClicked;
				btnAdd.Click += Add_Click;
				btnRemove.Click += BtnRemove_Click;
			}

			_initialized = true;
		}

		private void TextBox_GotFocus(object sender, RoutedEventArgs e)
		{
			TryToUpdateSelectedRow(sender);
		}

		private void TryToUpdateSelectedRow(object sender)
		{
			FrameworkElement element = sender as FrameworkElement;
			if (element == null || element.DataContext == null)
			{
				return;
			}

			// Focusing an editor inside a cell selects that cell's row, so Up, Down and Remove act
			// on the row being edited.
			if (element.DataContext is DataColumn)
			{
				dataGrid.SelectedItem = element.DataContext;
			}
		}


		#endregion Private members

		private readonly IDatabaseTypesProvider _typesProvider;
		private static readonly Regex ColumNameRegex = new Regex(@"^ColumnName(?<lastIndex>\d*)", RegexOptions.IgnoreCase);
		private bool _allowDataTypeChange;
		private bool _initialized;
		private DataColumn _selectedItem;
		private ITableProxy _tableProxy;
		private bool _isItemSelected;
		private bool _isInitializing;
		private readonly ObservableCollection<DataColumn> _dataColumns;
		private bool _orderChanged;
	}
}
