/*
 * Edits audit trail settings: whether the trail is on, which database table receives its entries,
 * and which tag supplies the user name. The constructor lists the registered databases, and
 * choosing one rebuilds the table list from that database's tables. RefreshFromModel copies the
 * model into the properties and UpdateModel writes them back; the Cancel and Apply commands call
 * these two. Each property's validation only demands a value while the trail is enabled. A table
 * is accepted only with exactly four columns of fixed names, types and order, and the create-table
 * command either reuses a matching default table or creates one with that layout.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Cognex.Designer.AuditTrail;
using Cognex.Designer.Core;
using Cognex.Designer.Database;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE.Controls.Internal;
using System.Runtime.CompilerServices;

/// <summary>
/// This is the sample ViewModel object for the AuditTrailIDE extension.
/// </summary>
namespace AuditTrailIDE
{   
	/// <summary>
	/// Meets IApplyCancelCommands through the CancelCommand and ApplyCommand properties; the
	/// settings object it edits is the base class Model.
	/// </summary>
	class AuditTrailIDEViewModel : ViewModelBase<AuditTrailSettings>, IApplyCancelCommands
	{
		#region Private Fields		
        private RelayCommand applyCommand;
        private RelayCommand cancelCommand;
        private bool isEnabled;
        private DatabaseModels.DatabaseViewModel selectedDatabase;
        private TableModels.TableViewModel selectedTable;
        private string userTagName;
        private ObservableCollection<DatabaseModels.DatabaseViewModel> availableDatabases;
        private ICommand browseForTagCmd;
        private ICommand createAuditTrailTableCmd;
        private ObservableCollection<TableModels.TableViewModel> availableTables;
        #endregion

		#region Constructor

        /// <summary>
		/// Initializes a new instance of the <see cref="AuditTrailIDEViewModel"/> class.
		/// </summary>
		public AuditTrailIDEViewModel()
		{
            BrowseForTagCmd = new RelayCommand(this.BrowseForTag);
            AvailableDatabases = new ObservableCollection<DatabaseModels.DatabaseViewModel>();
            // The create command can only run once a database is selected and that database
            // reports it can create tables.
            CreateAuditTrailTableCmd = new RelayCommand(this.OnCreateAuditTrailTable, this.CanExecuteCreateAuditTrailTable);

			// Get a list of all available databases
            var dbList = Cognex.Designer.Core.Internal.Host.Register.FindComponents(typeof(IDatabase));

            // Add the databases to our combobox list
			foreach (IDatabase db in dbList)
			{
                // The database named by PreviewSettings.DatabaseName is left out, so it can never
                // be chosen as the destination or matched in RefreshFromModel.
                if (db.Name != PreviewSettings.DatabaseName)
                {
                    AvailableDatabases.Add(new DatabaseModels.DatabaseViewModel(db));
                }
			}
		}
        
        public ObservableCollection<DatabaseModels.DatabaseViewModel> AvailableDatabases
        {
            get { return availableDatabases; }
            private set { availableDatabases = value; }
        }

        /// <summary>
        /// Has no setter and stays null until a database is selected; SelectedDatabase replaces it
        /// through SetAvailableTables and raises its change notification by hand.
        /// </summary>
        public ObservableCollection<TableModels.TableViewModel> AvailableTables
        {
            get { return availableTables; }
        }

        public ObservableCollection<TableModels.TableViewModel> GetAvailableTables() { return availableTables; }
        private void SetAvailableTables(ObservableCollection<TableModels.TableViewModel> tables) { availableTables = tables; }

        public ICommand BrowseForTagCmd
        {
            get { return browseForTagCmd; }
            private set { browseForTagCmd = value; }
        }

        public ICommand CreateAuditTrailTableCmd
        {
            get { return createAuditTrailTableCmd; }
            private set { createAuditTrailTableCmd = value; }
        }

        /// <summary>
        /// Gives the same answer as the create command's CanExecute, so callers and the bound
        /// button agree.
        /// </summary>
        public bool CanCreateAuditTrailTable() { return CreateAuditTrailTableCmd.CanExecute(null); }

		#endregion

		#region Public Properties

        /// <summary>
        /// Besides its own notification, the setter raises notifications for the other three fields
        /// and HasError, because their validation results change with IsEnabled. It does this even
        /// when the value is unchanged.
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                OnPropertyChanged("IsEnabled");
                OnPropertyChanged("SelectedDatabase");
                OnPropertyChanged("SelectedTable");
                OnPropertyChanged("UserTagName");
                OnPropertyChanged("HasError");
            }
        }
        
        public DatabaseModels.DatabaseViewModel SelectedDatabase
        {
            get { return selectedDatabase; }
            set
            {
                if (selectedDatabase != value)
                {
                    selectedDatabase = value;
                    // Copies the database's tables into a new collection, so edits to
                    // AvailableTables do not touch the database's own list; a null database leaves
                    // the list null.
                    SetAvailableTables(value == null ? null : new ObservableCollection<TableModels.TableViewModel>(value.Tables));
                    OnPropertyChanged("SelectedDatabase");
                    // Raises a change notification for AvailableTables, which now holds the
                    // tables of the selected database.
                    OnPropertyChanged("AvailableTables");
                    OnPropertyChanged("HasError");
                }
            }
        }

        public TableModels.TableViewModel SelectedTable
        {
            get { return selectedTable; }
            set
            {
                if (selectedTable != value)
                {
                    selectedTable = value;
                    OnPropertyChanged("SelectedTable");
                    OnPropertyChanged("HasError");
                }
            }
        }
        
        /// <summary>
        /// Unlike the selection properties there is no equality check, so every assignment raises
        /// both notifications.
        /// </summary>
        public string UserTagName
        {
            get { return userTagName; }
            set
            {
                userTagName = value;
                OnPropertyChanged("UserTagName");
                OnPropertyChanged("HasError");
            }
        }
		
		#endregion
        /// <summary>
        /// Gets the property holding cancel command for this view. (view model requirement)
        /// </summary>
        public ICommand CancelCommand
        {
            // Created on first access and reused after that.
            get { return cancelCommand ?? (cancelCommand = new RelayCommand(OnCancel)); }
        }

        /// <summary>
        /// Gets the property holding save command for this view. (view model requirement)
        /// </summary>
        public ICommand ApplyCommand
        {
            // Apply can only run while HasError is false.
            get { return applyCommand ?? (applyCommand = new RelayCommand(OnApply,CanApply)); }
        }
		
		#region Binding Support

		#region Update Model
		/// <summary>
		/// Update the view model back to the model.
		/// </summary>
		/// <returns> The updated model.</returns>
		public override AuditTrailSettings UpdateModel(bool validate = true)
		{
            // Throws instead of returning a half-filled result when no model is attached.
            if (Model == null)
            {
                throw new NullReferenceException("Model cannot be null");
            }

            Model.Enabled = IsEnabled;

            // DestinationTable is written only when both parts are chosen, as "database.table";
            // for example database "Plant" and table "AuditTrail" give "Plant.AuditTrail".
            // Otherwise the model keeps its earlier value.
            if (SelectedDatabase != null && SelectedTable != null)
            {
                Model.DestinationTable = SelectedDatabase.Name + "." + SelectedTable.Name;
            }

            Model.SelectedUsernameTag = UserTagName;

			return Model;
		}
		#endregion


		#region Refresh from Model
		/// <summary>
		/// This method updates the view model from the supplied model.
		/// </summary>
		public override void RefreshFromModel()
		{
            // IsEnabled is set first, so the selections assigned after it are validated against
            // the loaded enabled state.
            IsEnabled = Model.Enabled;
            UserTagName = Model.SelectedUsernameTag;

            if (string.IsNullOrWhiteSpace(Model.DestinationTable))
            {
                SelectedDatabase = null;
                SelectedTable = null;
                return;
            }

            // Any name that does not split into exactly two parts clears both selections; for
            // example "A.B.C" splits into three parts.
            var parts = Model.DestinationTable.Split('.');
            if (parts.Length != 2)
            {
                SelectedDatabase = null;
                SelectedTable = null;
                return;
            }

            // The match is an exact, case-sensitive comparison against the databases collected by
            // the constructor; an unknown database clears both selections.
            SelectedDatabase = AvailableDatabases.FirstOrDefault(d => d.Name == parts[0]);
            if (SelectedDatabase == null)
            {
                SelectedTable = null;
                return;
            }

            // The table is looked up in the database's own Tables list and becomes null when no
            // name matches.
            SelectedTable = SelectedDatabase.Tables.FirstOrDefault(t => t.Name == parts[1]);
        }
		#endregion

        #region Validate

        /// <summary>
        /// Property names not listed here always count as valid. A null or empty message means
        /// success.
        /// </summary>
        protected override bool ValidateProperty(string propertyName, out string error)
        {
            error = string.Empty;
            if (propertyName == "SelectedDatabase")
            {
                error = ValidateSelectedDatabase();
            }
            else if (propertyName == "SelectedTable")
            {
                error = ValidateSelectedTable();
            }
            else if (propertyName == "UserTagName")
            {
                error = ValidateUserTagName();
            }
            return string.IsNullOrEmpty(error);
        }

        /// <summary>
        /// While enabled, the tag name is required and must exist in the host register; while
        /// disabled, any value passes.
        /// </summary>
        private string ValidateUserTagName()
        {
            if (IsEnabled)
            {
                if (string.IsNullOrWhiteSpace(UserTagName))
                {
                    return "Required Field";
                }
                if (!Cognex.Designer.Core.Internal.Host.Register.Exists(UserTagName))
                {
                    return "No tag with the specified name";
                }
                return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// While enabled, a table must be chosen and must have the layout that
        /// IsValidAuditTrailTable checks.
        /// </summary>
        private string ValidateSelectedTable()
        {
            if (IsEnabled)
            {
                if (SelectedTable == null)
                {
                    return "Required Field";
                }
                if (IsValidAuditTrailTable(SelectedTable))
                {
                    return null;
                }
                return "Selected table " + "does not contact correct columns for audit trail" + Environment.NewLine + "See the Audit Trail Dialog for detail";
            }

            return null;
        }

        /// <summary>
        /// While enabled, a database must be chosen; while disabled, null passes.
        /// </summary>
        private string ValidateSelectedDatabase()
        {
            if (IsEnabled)
            {
                if (SelectedDatabase == null)
                {
                    return "Required Field";
                }
                return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Checks names, types and position together, so a table with the same four columns in a
        /// different order, or with an extra column, fails. A null table also fails, which lets
        /// callers pass the result of a lookup that found nothing.
        /// </summary>
        private bool IsValidAuditTrailTable(TableModels.TableViewModel table)
        {
            if (table == null)
            {
                return false;
            }

            var columns = table.GetColumns();
            if (columns.Count != 4)
            {
                return false;
            }
            if (columns[0].Name != PreviewSettings.DefaultTimeStampField || columns[0].DataType != typeof(DateTime))
            {
                return false;
            }
            if (columns[1].Name != PreviewSettings.DefaultWfIdField || columns[1].DataType != typeof(string))
            {
                return false;
            }
            if (columns[2].Name != PreviewSettings.DefaultMessageField || columns[2].DataType != typeof(string))
            {
                return false;
            }
            if (columns[3].Name != PreviewSettings.DefaultFailField || columns[3].DataType != typeof(string))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Looks for the default audit trail table without regard to case. A valid match is
        /// selected after an information message; an invalid match shows an error and leaves the
        /// selection unchanged; only when no such table exists is a new one created and selected.
        /// </summary>
        private void CreateAuditTrailTable()
        {
            if (SelectedDatabase == null)
            {
                return;
            }

            var tableFound = SelectedDatabase.Tables.FirstOrDefault(t => t.Name.Equals(PreviewSettings.DefaultAuditTrailTable, StringComparison.OrdinalIgnoreCase));
            if (IsValidAuditTrailTable(tableFound))
            {
                MessageBoxHelper.ShowInformation("The configured audit trail table was found in the database " + "AuditTrail" + ".", "Existing Table Found");
                SelectedTable = tableFound;
                return;
            }

            if (tableFound != null)
            {
                MessageBoxHelper.ShowError("An existing audit trail table does not contain the correct columns.", "Invalid Existing Table");
                return;
            }

            tableFound = CreateTable(SelectedDatabase, PreviewSettings.DefaultAuditTrailTable);
            SelectedTable = tableFound;
        }


        private TableModels.TableViewModel CreateTable(DatabaseModels.DatabaseViewModel database, string tableName)
        {
            // The slots are filled out of order, but the indexes put the columns in the order
            // IsValidAuditTrailTable requires, so a table created here passes that check.
            var table = new DataColumn[4];
            table[3] = new DataColumn(PreviewSettings.DefaultFailField, typeof(string));
            table[1] = new DataColumn(PreviewSettings.DefaultWfIdField, typeof(string));
            table[2] = new DataColumn(PreviewSettings.DefaultMessageField, typeof(string));
            table[0] = new DataColumn(PreviewSettings.DefaultTimeStampField, typeof(DateTime));

            return database.CreateTable(tableName, table);
        }
        #endregion

        #region Validate All
        /// <summary>
        /// Collects the messages from the same three checks into one string through AddIfError; the
        /// result is valid only when nothing was added.
        /// </summary>
        protected override bool ValidateAll(out string error)
        {
            var builder = new StringBuilder();
            AddIfError("SelectedDatabase", ref builder);
            AddIfError("SelectedTable", ref builder);
            AddIfError("UserTagName", ref builder);
            error = builder.ToString();
            return string.IsNullOrEmpty(error);
        }

        #endregion

		#endregion
        #region Command Actions
        /// <summary>
        /// Opens the tag browser as a modal dialog with ToDataType set to string. UserTagName
        /// changes only when the dialog returns true; a cancelled or closed dialog leaves the
        /// current name.
        /// </summary>
        private void BrowseForTag(object parameter)
        {
            var browser = new TagBrowserWindow();
            browser.ToDataType = typeof(string);
            var dialogResult = browser.ShowDialog();
            if (dialogResult.HasValue && dialogResult.Value)
            {
                UserTagName = browser.SelectedTag;
            }
        }

        private void OnCreateAuditTrailTable(object parameter)
        {
            CreateAuditTrailTable();
        }

        /// <summary>
        /// Controls whether the create-table command can run.
        /// </summary>
        private bool CanExecuteCreateAuditTrailTable(object parameter)
        {
            return SelectedDatabase != null && SelectedDatabase.CanCreateTables();
        }

        /// <summary>
        /// Cancel throws away unapplied edits by reloading everything from the model, and Apply
        /// writes the properties back with the default validate argument.
        /// </summary>
        private void OnCancel(object parameter) { RefreshFromModel(); }
		private void OnApply(object parameter) { UpdateModel(); }
        private bool CanApply(object parameter) { return !HasError; }
        #endregion
    }
}
