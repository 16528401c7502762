/*
 * Lets the user edit audit trail settings through bindable properties. RefreshFromModel copies the
 * model's enabled flag, username tag and "database.table" destination into those properties, and
 * UpdateModel writes them back. Each setter raises change notifications for its own property and
 * for HasError, so validation of the database, the table and the tag runs again as the user edits.
 * All three checks pass while the audit trail is disabled. Apply runs UpdateModel only while
 * HasError is false, and Cancel reloads the properties from the model.
 */
using Cognex.Designer.AuditTrail;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Cognex.Designer.Database;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.AuditTrail.IDE
{
    /// <summary>
    /// Holds the edit state for an AuditTrailSettings model, which comes from ViewModelBase.
    /// Nothing reaches the model until UpdateModel runs.
    /// </summary>
    class AuditTrailSettingsViewModel : ViewModelBase<AuditTrailSettings>, IApplyCancelCommands
    {
        RelayCommand _applyCommand;
        RelayCommand _cancelCommand;
        bool _isEnabled;
        DatabaseInfo _selectedDatabase;
        TableInfo _selectedTable;
        string _userTagName;
        ObservableCollection<TableInfo> _availableTables;

        public ObservableCollection<DatabaseInfo> AvailableDatabases { get; private set; }

        public ObservableCollection<TableInfo> GetAvailableTables()
        {
            return _availableTables;
        }

        private void SetAvailableTables(ObservableCollection<TableInfo> tables)
        {
            _availableTables = tables;
        }

        public ICommand BrowseForTagCmd { get; private set; }

        public ICommand CreateAuditTrailTableCmd { get; private set; }

        public bool IsCreateAuditTrailTableEnabled()
        {
            return CreateAuditTrailTableCmd.CanExecute(null);
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            // Every validator first checks IsEnabled. Changing it therefore also notifies the
            // three validated properties and HasError, so their errors are read again.
            set
            {
                _isEnabled = value;

                OnPropertyChanged(nameof(IsEnabled));
                OnPropertyChanged(nameof(SelectedDatabase));
                OnPropertyChanged(nameof(SelectedTable));
                OnPropertyChanged(nameof(UserTagName));
                OnPropertyChanged(nameof(HasError));
            }
        }

        public DatabaseInfo SelectedDatabase
        {
            get { return _selectedDatabase; }
            set
            {
                // An unchanged selection returns early and raises no notifications.
                if (_selectedDatabase == value)
                    return;

                _selectedDatabase = value;

                OnPropertyChanged(nameof(SelectedDatabase));
                // Notifies IsCreateAuditTrailTableEnabled because table creation depends on the
                // selected database being writable.
                OnPropertyChanged(nameof(IsCreateAuditTrailTableEnabled));
                OnPropertyChanged(nameof(HasError));
            }
        }

        public TableInfo SelectedTable
        {
            get { return _selectedTable; }
            set
            {
                if (_selectedTable == value)
                    return;

                _selectedTable = value;
                OnPropertyChanged(nameof(SelectedTable));
                OnPropertyChanged(nameof(HasError));
            }
        }

        public string UserTagName
        {
            get { return _userTagName; }
            set
            {
                _userTagName = value;

                OnPropertyChanged(nameof(UserTagName));
                OnPropertyChanged(nameof(HasError));
            }
        }

        public ICommand CancelCommand
        {
            // Created on first access and then reused. Cancel discards edits by reloading every
            // property from the model.
            get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(d => RefreshFromModel())); }
        }

        public ICommand ApplyCommand
        {
            // Apply can run only while HasError is false.
            get { return _applyCommand ?? (_applyCommand = new RelayCommand(d => UpdateModel(), d => !HasError)); }
        }

        public override AuditTrailSettings UpdateModel(bool force = true)
        {
            // The model is checked up front so that a missing model fails with a clear message.
            if (Model == null)
                throw new NullReferenceException("Model cannot be null");

            Model.Enabled = IsEnabled;

            Model.SelectedUsernameTag = UserTagName;

            // If the database or table is missing, DestinationTable keeps its old value rather
            // than being cleared. The stored form is "database.table", so database "Plant" with
            // table "Log" gives "Plant.Log".
            if (SelectedDatabase != null && SelectedTable != null)
                Model.DestinationTable = SelectedDatabase.Name + "." + SelectedTable.Name;

            return Model;
        }

        public override void RefreshFromModel()
        {
            // IsEnabled is set first so that the setters that follow are validated against the
            // loaded enabled state.
            IsEnabled = Model.Enabled;

            UserTagName = Model.SelectedUsernameTag;

            if (string.IsNullOrWhiteSpace(Model.DestinationTable))
            {
                SelectedDatabase = null;
                SelectedTable = null;

                return;
            }

            // Only an exact two-part split is accepted. "Plant.Log" gives database "Plant" and
            // table "Log". "A.B.C" gives three parts and clears both selections, and so does a
            // name with no dot.
            var fullTableName = Model.DestinationTable.Split('.');

            if (fullTableName.Length != 2)
            {
                SelectedDatabase = null;
                SelectedTable = null;

                return;
            }

            // The database must be set before the table, because the table is looked up in that
            // database's Tables. A name that is not found leaves both selections null.
            SelectedDatabase = AvailableDatabases.FirstOrDefault(d => d.Name == fullTableName[0]);

            if (SelectedDatabase != null)
                SelectedTable = SelectedDatabase.Tables.FirstOrDefault(t => t.Name == fullTableName[1]);
            else
                SelectedTable = null;
        }

        protected override bool ValidateProperty(string propertyName, out string error)
        {
            switch (propertyName)
            {
                case nameof(SelectedDatabase):
                    error = ValidateSelectedDatabase();
                    break;

                case nameof(SelectedTable):
                    error = ValidateSelectedTable();
                    break;

                case nameof(UserTagName):
                    error = ValidateUserTagName();
                    break;

                default:
                    error = string.Empty;
                    break;
            }

            // A property counts as valid when its error is null or empty. The validators return
            // null on success, and properties that are not validated return the empty string.
            return string.IsNullOrEmpty(error);
        }

        protected override bool ValidateAll(out string error)
        {
            // Runs AddIfError for the database, table and tag in that order, and succeeds only
            // when the combined error text is empty.
            StringBuilder allErrors = new StringBuilder();
            AddIfError(nameof(SelectedDatabase), ref allErrors);
            AddIfError(nameof(SelectedTable), ref allErrors);
            AddIfError(nameof(UserTagName), ref allErrors);

            error = allErrors.ToString();
            return string.IsNullOrEmpty(error);
        }

        private string ValidateUserTagName()
        {
            if (!IsEnabled)
                return null;

            if (string.IsNullOrWhiteSpace(UserTagName))
                return "Tag is required";

            // A tag that is not blank must also exist in Host.Register.
            if (!Host.Register.Exists(UserTagName))
                return "Selected tag is not in the register";

            return null;
        }

        private string ValidateSelectedTable()
        {
            if (!IsEnabled)
                return null;

            if (SelectedTable == null)
                return "Table needs to be specified";

            // FindExistingAuditTable requires exactly four columns, with the names, types and
            // order listed in this message.
            if (!FindExistingAuditTable(SelectedTable))
                return "Table needs to have at least 4 columns in format:" + Environment.NewLine +
                       $"{AuditTrailSettings.TimeColName}(DateTime)," +
                       $"{AuditTrailSettings.UsernameColName}(String)," +
                       $"{AuditTrailSettings.MessageColName}(String)," +
                       $"{AuditTrailSettings.CategoryColName}(String)";

            return null;
        }

        private string ValidateSelectedDatabase()
        {
            if (IsEnabled && SelectedDatabase == null)
                return "Database needs to be specified";

            return null;
        }

        private void CreateAuditTrailTable()
        {
            if (SelectedDatabase == null)
                return;

            // The table name is matched without regard to case, while FindExistingAuditTable
            // compares column names exactly.
            var existingAuditTable = SelectedDatabase.Tables.FirstOrDefault(t => t.Name.Equals(AuditTrailSettings.AuditTrailTableName, StringComparison.OrdinalIgnoreCase));

            // There are three outcomes. A table of the right shape is reused and selected. A table
            // with the audit name but the wrong shape produces an error and changes nothing. If no
            // such table exists, a new one is created and selected.
            if (FindExistingAuditTable(existingAuditTable))
            {
                MessageBoxHelper.ShowInformation("AuditTrail table already exists", "Information");
                SelectedTable = existingAuditTable;
                return;
            }

            if (existingAuditTable != null)
            {
                MessageBoxHelper.ShowError("Unable to create Audit Trail Table", "Error");
                return;
            }

            SelectedTable = CreateNewAuditTable(SelectedDatabase, AuditTrailSettings.AuditTrailTableName);
        }

        /// <summary>
        /// Returns true only for a non-null table with exactly four columns. They must be, in
        /// order, the time column as DateTime and the username, message and category columns as
        /// string. Names are compared case-sensitively.
        /// </summary>
        private bool FindExistingAuditTable(TableInfo table)
        {
            if (table == null)
                return false;

            if (table.Columns.Count != 4)
                return false;

            if (table.Columns[0].DataType != typeof(DateTime) || table.Columns[0].Name != AuditTrailSettings.TimeColName)
                return false;

            if (table.Columns[1].DataType != typeof(string) || table.Columns[1].Name != AuditTrailSettings.UsernameColName)
                return false;

            if (table.Columns[2].DataType != typeof(string) || table.Columns[2].Name != AuditTrailSettings.MessageColName)
                return false;

            if (table.Columns[3].DataType != typeof(string) || table.Columns[3].Name != AuditTrailSettings.CategoryColName)
                return false;

            return true;
        }

        private TableInfo CreateNewAuditTable(DatabaseInfo database, string auditTrailTableName)
        {
            // Builds the same four columns, in the same order, that FindExistingAuditTable checks
            // for, so a table created here passes validation.
            DataColumn[] cols = new DataColumn[4];
            cols[0] = new DataColumn(AuditTrailSettings.TimeColName, typeof(DateTime));
            cols[1] = new DataColumn(AuditTrailSettings.UsernameColName, typeof(string));
            cols[2] = new DataColumn(AuditTrailSettings.MessageColName, typeof(string));
            cols[3] = new DataColumn(AuditTrailSettings.CategoryColName, typeof(string));

            return database.CreateTable(auditTrailTableName, cols);
        }

        private void BrowseForTag(object d)
        {
            var tagBrowser = new TagBrowserWindow();

            // Sets ToDataType to string before the dialog opens; the username tag is later stored
            // in a string column.
            tagBrowser.ToDataType = typeof(string);

            // ShowDialog returns a nullable bool. Both null and false are treated as cancel, and
            // the current tag is kept.
            if (!(tagBrowser.ShowDialog() ?? false))
                return;

            UserTagName = (string)tagBrowser.SelectedTag;
        }

        private void OnCreateAuditTrailTable(object d)
        {
            CreateAuditTrailTable();
        }

        private bool CanCreateAuditTrailTable(object d)
        {
            // Returns false when no database is selected or when the selected database is not
            // writable.
            return SelectedDatabase?.Writable ?? false;
        }
    }
}
