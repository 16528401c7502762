using Cognex.Designer.AuditTrail;
using Cognex.Designer.AuditTrail.IDE.Properties;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using Cognex.Designer.Core.ObjectModel;
using AuditTrailUiDatabases;
using TableViewModels;

namespace AuditTrailUi
{
    /// <summary>
    /// A ViewModel that handles the interaction with the AuditTrailSettings class.
    /// </summary>
    [global::System.Composition.Export(typeof(AuditTrailViewModel))]
    internal class AuditTrailViewModel : ViewModelBase<Cognex.Designer.AuditTrail.AuditTrailSettings>, IApplyCancelCommands
    {
        #region Private Properties

        /// <summary>
        /// A reference to the Register Singleton class.
        /// </summary>
        private readonly IRegister Register;

        /// <summary>
        /// Backing property for the Apply Command.
        /// </summary>
        private RelayCommand _applyCommand;

        /// <summary>
        /// Backing property for the Cancel Command.
        /// </summary>
        private RelayCommand _cancelCommand;

        /// <summary>
        /// Stores the backing state for the IsEnabled property.
        /// </summary>
        private bool _isEnabled;

        /// <summary>
        /// The user selected database.
        /// </summary>
        private DatabaseViewModel _selectedDatabase;

        /// <summary>
        /// The user selected table.
        /// </summary>
        private TableViewModel _selectedTable;

        /// <summary>
        /// Holds the name of the selected username tag.
        /// </summary>
        private string _userTagName;

        /// <summary>
        /// Holds the collection of tables.
        /// </summary>
        private ObservableCollection<TableViewModel> _tables;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="AuditTrailViewModel"/> class.
        /// </summary>
        /// <param name="register">The Componentized Framework Register.</param>
        [global::System.Composition.ImportingConstructor]
        public AuditTrailViewModel(IRegister register)
        {
            Register = register;

            CreateAuditTrailTableCmd = new RelayCommand(CreateAuditTrailTableCommandHandler, CreateAuditTrailTableCommandIsValid);
            BrowseForTagCmd = new RelayCommand(BrowseForTagCommandHandler);

            // create an internal database viewmodel for each database 
            AvailableDatabases = new ObservableCollection<DatabaseViewModel>();

            // The register's result is cast to an array of application components and then
            // iterated as IDatabase.
            var databases = (Cognex.Designer.Core.IApplicationComponent[])Register.FindComponents(typeof(IDatabase));
            foreach (IDatabase dbmodel in databases)
            {
                // The "_Designer" database is never offered as a destination.
                if (((Cognex.Designer.Core.IProjectComponent)dbmodel).Name != "_Designer")
                {
                    AvailableDatabases.Add(new DatabaseViewModel(dbmodel));
                }
            }
        }

        #region Public Properties

        /// <summary>
        /// Gets the Apply Command.
        /// </summary>
        public ICommand ApplyCommand => _applyCommand ?? (_applyCommand = new RelayCommand(ApplyCommandHandler, ApplyCommandIsValid));

        /// <summary>
        /// Gets a collection of Available Databases.
        /// </summary>
        public ObservableCollection<DatabaseViewModel> AvailableDatabases { get; private set; }

        /// <summary>
        /// Gets the Browse For Tag Command.
        /// </summary>
        public ICommand BrowseForTagCmd { get; private set; }

        /// <summary>
        /// Gets the Cancel Command.
        /// </summary>
        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(CancelCommandHandler));

        /// <summary>
        /// Returns true if the CreateAuditTrailTableCommand can be executed.
        /// </summary>
        public bool CanCreateAuditTrailTable()
        {
            return CreateAuditTrailTableCmd.CanExecute(null);
        }

        /// <summary>
        /// Returns the collection of tables.
        /// </summary>
        public ObservableCollection<TableViewModel> GetTables()
        {
            return _tables;
        }

        /// <summary>
        /// Sets the collection of tables.
        /// </summary>
        /// <param name="tables">The collection of tables.</param>
        private void SetTables(ObservableCollection<TableViewModel> tables)
        {
            _tables = tables;
        }

        /// <summary>
        /// Gets the Create Audit trail Table Command.
        /// </summary>
        public ICommand CreateAuditTrailTableCmd { get; private set; }

        /// <summary>
        /// Sets or returns whether the audit trail is enabled.
        /// </summary>
        public bool IsEnabled
        {
            get => _isEnabled; set
            {
                _isEnabled = value;
                // Validation of the database, table and tag depends on IsEnabled, so their change
                // notifications are raised too, letting bound error states refresh when logging is
                // toggled.
                OnPropertyChanged(nameof(IsEnabled));
                OnPropertyChanged(nameof(SelectedDatabase));
                OnPropertyChanged(nameof(SelectedTable));
                OnPropertyChanged(nameof(UserTagName));
                OnPropertyChanged(nameof(SelectedTable));
            }
        }

        /// <summary>
        /// Sets or returns a the currently selected Database.
        /// </summary>
        public DatabaseViewModel SelectedDatabase
        {
            get => _selectedDatabase; set
            {
                // Assigning the same database again returns early and raises no notifications.
                if (_selectedDatabase == value) { 
                    return;
                } 
                _selectedDatabase = value;

                OnPropertyChanged(nameof(SelectedDatabase));
                OnPropertyChanged("Tables");
                OnPropertyChanged(nameof(SelectedTable));
            }
        }
        
        /// <summary>
        /// Sets or returns a the currently selected Table.
        /// </summary>
        public TableViewModel SelectedTable
        {
            get => _selectedTable; set
            {
                if (_selectedTable != value)
                {
                    _selectedTable = value;
                    OnPropertyChanged(nameof(SelectedTable));
                    OnPropertyChanged(nameof(SelectedTable));
                }
            }
        }

        /// <summary>
        /// Sets or returns the name of the selected username tag.
        /// </summary>
        public string UserTagName
        {
            get => _userTagName; set
            {
                _userTagName = value;
                OnPropertyChanged(nameof(UserTagName));
                OnPropertyChanged(nameof(SelectedTable));
            }
        }

        #endregion

        #region Public Methods

        public override void RefreshFromModel()
        {
            // IsEnabled is restored first because every validator checks it before judging the
            // other properties.
            IsEnabled = Model.Enabled;

            UserTagName = Model.SelectedUsernameTag;

            // An empty or whitespace destination means nothing was chosen, so both selections are
            // cleared.
            if (string.IsNullOrWhiteSpace(Model.DestinationTable))
            {
                SelectedDatabase = null;
                SelectedTable    = null;
                return;
            }

            // Split on '.' and accept exactly two parts, database then table. For example,
            // "Db1.Audit_Trail" gives ["Db1", "Audit_Trail"]. A name that contains its own dot
            // gives more than two parts and clears the selection below.
            var destinationValues = Model.DestinationTable.Split(new char[] { '.' });
                
            // Ensure the value got split into its database and table values
            if (destinationValues.Length == 2)
            {
                // Database and table names are matched with ==, which is case-sensitive. If no
                // match is found, the selection becomes null.
                SelectedDatabase = AvailableDatabases.FirstOrDefault(db => db.Name == destinationValues[0]);

                if (SelectedDatabase != null)
                {
                    SelectedTable = SelectedDatabase.Tables.FirstOrDefault(t => t.Name == destinationValues[1]);
                }
                else
                {
                    SelectedTable = null;
                }
            }
            else
            {
                SelectedDatabase = null;
                SelectedTable = null;
            }
        }

        public override AuditTrailSettings UpdateModel(bool UsePropertyLocking = true)
        {
            if (Model != null)
            {
                Model.Enabled = IsEnabled;
                Model.SelectedUsernameTag = UserTagName;
                if (SelectedDatabase != null && SelectedTable != null)
                {
                    // Stored as "database.table", the same form RefreshFromModel splits. If either
                    // selection is null, the stored destination keeps its previous value rather
                    // than being cleared.
                    Model.DestinationTable = SelectedDatabase.Name + "." + SelectedTable.Name;
                }
            }
            else
            {
                // A null Model throws rather than silently skipping the write.
                throw new NullReferenceException("Unexpectedly, Model is null.");
            }
            return Model;
        }
        #endregion

        #region Overriden Methods

        /// <summary>
        /// Returns an enumerable of properties to validate in this object.
        /// </summary>
        protected override IEnumerable<string> GetPropertiesToValidate()
        {
            return new string[] { nameof(SelectedDatabase), nameof(SelectedTable), nameof(UserTagName) };
        }

        /// <summary>
        /// Called by the validation framework to get the errors for a property. All classes that are derived from this 
        /// base class should override this method of property validation.
        /// </summary>
        /// <param name="propertyName">The name of the property to get the error message for.</param>
        /// <param name="error">Out value that holds the error message for a property.</param>
        protected override bool ValidateProperty(string propertyName, out string error)
        {
            error = string.Empty;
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
            }
            // Validators return null when a property is fine, and both null and empty count as
            // valid.
            return string.IsNullOrEmpty(error);
        }
        #endregion

        #region Handlers

        /// <summary>
        /// Handles the browse for Tag command.
        /// </summary>
        /// <param name="arg">Type:object command parameter.</param>
        private void BrowseForTagCommandHandler(object arg)
        {
            TagBrowserWindow sdw = new TagBrowserWindow();
            // The username is written into the log as text, so the browser is given string as the
            // target type.
            sdw.ToDataType = typeof(string); 
            var service = Register.FindComponents<AuditTrailService>().FirstOrDefault();
            if (service != null)
            {
                // With no AuditTrailService registered, the browser's zone is left at its default.
                sdw.Zone = ((ApplicationComponent)service).Handle.Zone; 
            }
            // The browser is shown without an owner window. The tag name changes only when the
            // user confirms a choice.
            if (sdw.ShowTags((Window)null))
            {
                UserTagName = sdw.ResolvedTag;
            }
        }

        /// <summary>
        /// Handles the Create Audit Trail Table command.
        /// </summary>
        /// <param name="arg">Type:object command parameter.</param>
        private void CreateAuditTrailTableCommandHandler(object arg)
        { 
            CreateAuditTrailTable();
        }

        /// <summary>
        /// Returns true if an audit trail table can be created in the selected database.
        /// </summary>
        /// <param name="arg">Type:object command parameter.</param>
        private bool CreateAuditTrailTableCommandIsValid(object arg)
        {
            // Creating a table requires a selected database that reports itself editable.
            return SelectedDatabase != null && SelectedDatabase.IsEditable();
        }

        /// <summary>
        /// Creates the audit trail table in the selected database, or selects an existing valid one.
        /// </summary>
        private void CreateAuditTrailTable()
        {
            // The command's CanExecute already requires a database, but this guard also covers
            // direct calls.
            if (SelectedDatabase == null)
            {
                return;
            }

            var destinationTableName = "Audit_Trail";
            // The table lookup ignores case, so an existing "audit_trail" is found and then judged
            // by its columns rather than created again.
            var destinationTable = SelectedDatabase.Tables.FirstOrDefault(t => t.Name.Equals(destinationTableName, StringComparison.OrdinalIgnoreCase));

            // There are three outcomes: a valid existing table is reused, a missing table is
            // created, and an existing table with the wrong shape is left untouched with an error.
            if (CheckTableIsValid(destinationTable))
            {
                MessageBoxHelper.ShowInformation(
                    string.Format(Resources.ATableCalled0AlreadyExistsAndIsInAValidFormIt, destinationTableName),
                    string.Format(Resources._0TableAlreadyExists, destinationTableName));

                SelectedTable = destinationTable;
            }
            else if (destinationTable == null)
            {
                destinationTable = CreateTableInDatabase(SelectedDatabase, destinationTableName);

                SelectedTable = destinationTable;
            }
            else
            {
                MessageBoxHelper.ShowError(
                    string.Format(Resources.ATableCalled0AlreadyExistsYouNeedToDeleteThis, destinationTableName),
                    string.Format(Resources.UnableToCreate0Table, destinationTableName));
            }
        }

        /// <summary>
        /// Helper method that handles creating a database table in the given data base.
        /// </summary>
        /// <param name="database">The database to create the table in.</param>
        /// <param name="tableName">Name of the table to create.</param>
        /// <returns>The created table.</returns>
        private TableViewModel CreateTableInDatabase(DatabaseViewModel database, string tableName)
        {
            // Column order and names are the shape CheckTableIsValid demands. Changing either here
            // without changing it there makes freshly created tables fail validation.
            var htColumns = new DataColumn[4];

            htColumns[0] = new DataColumn("DateTime", typeof(DateTime));
            htColumns[1] = new DataColumn("User Tag Value", typeof(string));
            htColumns[2] = new DataColumn("Action Description", typeof(string));
            htColumns[3] = new DataColumn("Extended Data", typeof(string));

            return database.CreateTable(tableName, htColumns);
        }

        /// <summary>
        /// Checks if the table is in the correct, valid format for the Audit Trail. Returns true if it is.
        /// </summary>
        /// <param name="selectedTable">The user selected table.</param>
        private bool CheckTableIsValid(TableViewModel selectedTable)
        {
            // The && chain stops at the first false term, so the null test must stay first, and
            // the count test must come before the indexed column reads. Names, order and types
            // must match CreateTableInDatabase exactly. Names are compared case-sensitively, so a
            // column named "datetime" fails.
            return
                (selectedTable != null) &&
                (selectedTable.GetColumns().Count == 4) &&
                (selectedTable.GetColumns()[0].Name == "DateTime") &&
                (selectedTable.GetColumns()[0].DataType == typeof(DateTime)) &&
                (selectedTable.GetColumns()[1].Name == "User Tag Value") &&    
                (selectedTable.GetColumns()[1].DataType == typeof(string)) &&
                (selectedTable.GetColumns()[2].Name == "Action Description") &&    
                (selectedTable.GetColumns()[2].DataType == typeof(string)) &&
                (selectedTable.GetColumns()[3].Name == "Extended Data") &&    
                (selectedTable.GetColumns()[3].DataType == typeof(string));
        }

        /// <summary>
        /// Handles the Apply Command.
        /// </summary>
        /// <param name="arg">Type:object command parameter. </param>
        private void ApplyCommandHandler(object arg)
        {
            UpdateModel();
        }

        /// <summary>
        /// Returns true if the properties dialog is in a valid state.
        /// </summary>
        /// <param name="arg">Type:object command parameter.</param>
        private bool ApplyCommandIsValid(object arg)
        {
            // Apply stays disabled while any validated property has an error.
            return !HasError;
        }

        /// <summary>
        /// Handles the Cancel command
        /// </summary>
        /// <param name="arg">Type:object command parameter.</param>
        private void CancelCommandHandler(object arg)
        { 
            // Cancel discards unsaved edits by reloading every field from the model.
            RefreshFromModel();
        }
        #endregion

        #region Validation

        /// <summary>
        /// Validates the selected database property.
        /// </summary>
        /// <returns>If the property fails validation it returns an error message describing the error.</returns>
        private string ValidateSelectedDatabase()
        {
            // With logging off, no database is required.
            if (IsEnabled)
            {
                if (SelectedDatabase == null)
                {
                    return Resources.YouMustSelectADatabase;
                }
            }
            return null;
        }

        /// <summary>
        /// Validates the selected table property.
        /// </summary>
        /// <returns>If the property fails validation it returns an error message describing the error.</returns>
        private string ValidateSelectedTable()
        {
            // With logging off, the table is neither required nor shape-checked.
            if (IsEnabled)
            {
                if (SelectedTable == null)
                {
                    return Resources.YouMustSelectATable;
                }
                if (!CheckTableIsValid(SelectedTable))
                {
                   return Resources.TheSelectedTableDoesNotHaveTheCorrectStructureFor + "'Audit_Trail'. \n\n Click the button \"Create Table\" to create the table you need.";
                }
            }
            return null;
        }

        /// <summary>
        /// Validates the userTagName property.
        /// </summary>
        /// <returns>If the property fails validation it returns an error message describing the error.</returns>
        private string ValidateUserTagName()
        {
            if (IsEnabled)
            {
                if (string.IsNullOrWhiteSpace(UserTagName))
                {
                    return Resources.YouMustSelectATagThatWillStoreTheUsername;
                }
                // The tag must exist in the register, not just be non-blank.
                if (!Register.Exists(UserTagName))
                {
                    return Resources.TheEnteredTagDoesNotExist;
                }
            }
            return null;
        }
        #endregion
    }
}
