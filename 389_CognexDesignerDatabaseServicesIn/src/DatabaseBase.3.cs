using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Database.Services;
using Cognex.Designer.Database.Services.Helpers;
using Cognex.ServiceLocator;
using Cognex.Designer.Database.Services.Properties;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Database.Services.Internal
{
    /// <summary>
    /// Provide abstract database class.
    /// </summary>
    public abstract partial class DatabaseBase : ProjectComponentContainer, IDatabaseComponent
    {
        #region Private Fields
        DbConnection connection;
        static readonly ILogger logger = LogManager.GetLogger(typeof (DatabaseBase));
        string connectionString;
        /// <summary>
        /// Stays null until the tables are first read from a connected database. AvailableTables
        /// reports an empty array in that state.
        /// </summary>
        string[] availableTables = null;
        bool isConnected;
        TableDefinition[] expectedTables;
        bool restoreDataBaseIfNotFound;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether auto publish is enabled.
        /// </summary>
        public bool AutoPublish { get; set; }

        /// <summary>
        /// Gets or sets the list of the available tables of this database
        /// </summary>
        public string[] AvailableTables => availableTables ?? new string[0];

        /// <summary>
        /// Gets the connection of this database
        /// </summary>
        public DbConnection Connection
        {
            get
            {
                return connection;
            }

            private set
            {
                connection = value;
            }
        }

        /// <summary>
        /// Gets or sets the connection string of this database
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return connectionString;
            }

            set
            {
                connectionString = value;
                OnPropertyChanged("ConnectionString");
            }
        }

        /// <summary>
        /// Gets the list of tables of this database
        /// </summary>
        public ObservableCollection<ITableProxy> CurrentTables { get; } = new ObservableCollection<ITableProxy>();

        /// <summary>
        /// Gets a value indicating whether this database is connected
        /// </summary>
        [Published]
        public bool IsConnected
        {
            get
            {
                return isConnected;
            }

            protected set
            {
                isConnected = value;
                OnPropertyChanged("IsConnected");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this database can be edited
        /// </summary>
        public bool IsEditable
        {
            get
            {
                return GetIsEditable();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this database uses T-SQL
        /// </summary>
        public bool IsTSql
        {
            get
            {
                return GetIsTsql();
            }
        }

        /// <summary>
        /// Gets synchronization lock object
        /// </summary>
        public object Lock { get; } = new object();

        /// <summary>
        /// Gets or sets the list of the tables of this database
        /// </summary>
        [Saved]
        public TableDefinition[] Tables
        {
            get
            {
                // Builds a fresh snapshot from the live proxies on every read, so what gets saved
                // reflects the current tables rather than the values last assigned through the
                // setter.
                return CurrentTables.Select(t => new TableDefinition { Name = t.Name, BufferSize = t.BufferSize, DataColumns = t.DataColumns.ToArray()}).ToArray();
            }
            set
            {
                // Only stores the saved definitions. They take effect later: they drive table
                // restoration and buffer sizes after a connect, and offline virtual proxies when
                // connecting fails.
                expectedTables = value;
            }
        }

        #endregion Public Properties

        #region Protected Properties

        protected bool RestoreDataBaseIfNotFound
        {
            get
            {
                return restoreDataBaseIfNotFound;
            }

            set
            {
                restoreDataBaseIfNotFound = value;
            }
        }

        #endregion Protected Properties

        #region Public Methods

        /// <summary>
        /// Add the columns to the specified table using the criteria provided by the user.
        /// </summary>
        /// <param name="tableName">Name of the table to add columns to.</param>
        /// <param name="columnsToAdd">Columns to add to the table.</param>
        public virtual void AddColumns(string tableName, IEnumerable<DataColumn> columnsToAdd)
        {
            // If db already does not have table, ignore request to add columns to table, per FR-DB-9.1.7.
            if (!AvailableTables.Contains(tableName))
            {
                return;
            }

            Queries.AddColumns(Connection, tableName, columnsToAdd, null);
        }

        /// <summary>
        /// Begin a database transaction
        /// </summary>
        /// <returns>Database transaction</returns>
        public virtual DbTransaction BeginTransaction()
        {
            return Connection.BeginTransaction();
        }

        /// <summary>
        /// Connect this database
        /// </summary>
        public void Connect()
        {
            // Any failure here lands in the catch below, including failures from loading tables
            // after the connection has opened. In that case IsConnected has already been set to
            // true.
            try
            {
                Connection?.Dispose();
                Connection = CreateConnection();
                Connection.Open();
                IsConnected = true;
                LoadTablesAndQueries();
                OnConnect();
            }
            catch (Exception e)
            {
                logger.WarnException(Resources.CouldNotConnectToDatabase + Name, e);

               // Without a working connection, the saved table definitions are shown as virtual
               // proxies so the tables stay visible offline.
               TryCreateVirtualTableProxies();
            }
        }

        /// <summary>
        /// Create a command instance for this database
        /// </summary>
        /// <returns>Database command</returns>
        public virtual DbCommand CreateCommand()
        {
            return Connection.CreateCommand();
        }

        /// <summary>
        /// Create table with the given name in the current database instance
        /// </summary>
        /// <param name="tableName">The name of the table to create</param>
        /// <param name="columns">The columns to add to the table</param>
        public void CreateTable(string tableName, params DataColumn[] columns)
        {
            CreateDatabaseTable(tableName, columns);
            RefreshTable();
        }

        /// <summary>
        /// Delete specified table from the database
        /// </summary>
        /// <param name="tableName">Name of the table to be deleted</param>
        public virtual void DeleteTable(string tableName)
        {
            if (!AvailableTables.Contains(tableName))
            {
                return;
            }

            // Get all query elements associated with this table, if any.
            var queriesToDelete = this.ChildComponents.OfType<Query>().ToArray();

            // Queries tied to the dropped table are removed first, so no query remains pointing at
            // a table that no longer exists.
            foreach (var query in queriesToDelete)
            {
                if (query.SelectedTable == tableName)
                {
                    RemoveChild(query);
                }
            }

            // The table name is inserted into the SQL text without quoting. The Contains check
            // above limits it to names read from the database.
            using (var command = CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = string.Format("Drop Table {0}", tableName);
                command.ExecuteNonQuery();
            }
            
            RefreshTable();
        }

        /// <summary>
        /// Disconnect this database
        /// </summary>
        public virtual void Disconnect()
        {
            if (Connection != null)
            {
                Connection.Close();
            }

            IsConnected = false;

            OnDisconnected();
        }

        /// <summary>
        /// Return the native database object implementing the IDatabaseComponent
        /// </summary>
        /// <returns>The current object</returns>
        public object GetInternalObject()
        {
            return Connection;
        }

        /// <summary>
        /// Update the columns of the specified table, keeping the data of convertible columns.
        /// </summary>
        /// <param name="tableName">Name of the table being updated.</param>
        /// <param name="newColumns">List of database column items for the table matching DataGridView row selection.</param>
        /// <param name="progress">Optional callback receiving progress messages and percentages</param>
        public void UpdateColumns(string tableName, IEnumerable<DataColumn> newColumns, Action<string, int> progress = null)
        {
            // If database does not have the table, ignore update request per FR-DB-9.1.13.
            if (!this.AvailableTables.Contains(tableName)) return;

            // Delegate BeginInvoke runs the callback asynchronously on the thread pool, so
            // progress messages are not guaranteed to arrive in the order they are sent.
            progress?.BeginInvoke(Resources.UpdatingStarted, 0, null, null);
            var oldColumns = GetColumnList(tableName).ToList();
            var list = newColumns.ToList();
            // Except and the positional loop below both rely on DataColumn equality. A column
            // whose definition changed therefore appears as both deleted and added.
            var deletedColumns = oldColumns.Except(list).ToList();
            var addedColumns = list.Except(oldColumns).ToList();
            // Besides a different column count, a different column order also counts as a
            // modification. For example, [A,B] becoming [B,A] has the same count but differs at
            // index 0, so the table is rebuilt.
            var modifyFlag = oldColumns.Count != list.Count;

            // if we are making modifications to the columns in the table..
            if (!modifyFlag)
            {
                for (int i = 0; i < oldColumns.Count; i++)
                {
                    if (oldColumns[i].Equals(list[i])) continue;
                    modifyFlag = true;
                    break;
                }
            }

            // Any removal or reordering rebuilds the whole table through a temporary copy. Pure
            // additions at the end take the cheaper path that adds columns to the existing table.
            if (deletedColumns.Any() || modifyFlag)
            {
                progress?.BeginInvoke(Resources.BackupingDataStarted, 2, null, null);

                // Steps must stay in this order: move the old data aside, create the new schema
                // under the original name, copy the convertible data, then drop the temporary
                // table.
                RenameTable(tableName, Resources.DatabaseTemporaryTable);
                Queries.CreateTable(Connection, tableName, list);

                List<DataColumn> columnsInNeedOfMapping = new List<DataColumn>();

                for (int i = 0; i < list.Count; i++)
                {
                    var col = list[i];
                    // Columns are matched by exact, case-sensitive name. A renamed column has no
                    // match, so its old data is not carried over.
                    var prevCol = oldColumns.FirstOrDefault(p => p.Name.Equals(col.Name));
                    if (prevCol != null)
                    {
                        // Only columns whose old type converts to the new type are copied. Every
                        // other new column starts empty in the rebuilt table.
                        if (CanConvert(col.DataType, prevCol.DataType))
                            columnsInNeedOfMapping.Add(col);
                    }
                }

                progress?.BeginInvoke(Resources.ConvertingDataStarted, 5, null, null);

                var data = Queries.SelectAndConvertData(this, Resources.DatabaseTemporaryTable, columnsInNeedOfMapping);

                if (data.Count > 0)
                    Queries.InsertInfo(Connection, this, tableName, columnsInNeedOfMapping, data, (m, p) =>
                    {
                        // Maps the insert's 0–100 progress onto the 5–95 band of the overall
                        // update. For example, p = 50 gives 5 + 45 = 50.
                        progress?.BeginInvoke(m, 5 + (int)(90.0 * p / 100.0), null, null);
                    });

                progress?.BeginInvoke(Resources.BackupingDataStarted, 95, null, null);
                Queries.DeleteTable(Connection, Resources.DatabaseTemporaryTable);
            }
            else
            {
                progress?.BeginInvoke(Resources.AddingColumnsStarted, 10, null, null);
                Queries.AddColumns(Connection, tableName, addedColumns, progress);
            }

            var modifiedTable = this.GetTableProxy(tableName);

            // The column update replaces the table, so any queries that reference columns in the table
            // have been broken. Remember the query objects, and remove them from the database object.
            var queries = this.GetAll<Query>().Where(q => q.Table == modifiedTable).ToList();
            foreach (var query in queries)
            {
                RemoveChild(query);
            }

            // Force recreation of the table proxy that hold all of the column information so we get an accurate
            // picture of the columns when we recreate the queries on the new table.
            this.RemoveTableProxy(tableName);
            this.RefreshTable();
            modifiedTable = this.GetTableProxy(tableName);

            // Restore the deleted queries.
            foreach (var query in queries)
            {
                // Re-adding the queries registers them again through OnRegisterChild, which binds
                // them to the newly created proxy.
                AddChild(query);
            }

            progress?.BeginInvoke(Resources.CompletedTableUpdate, 100, null, null);
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Create table in the database based on specified name and columns
        /// </summary>
        /// <param name="tableName">Name of the table to create</param>
        /// <param name="columns">Columns to assign to the newly created table</param>
        protected virtual void CreateDatabaseTable(string tableName, params DataColumn[] columns)
        {
            Queries.CreateTable(Connection, tableName, columns);
        }

        /// <summary>
        /// Get the editable status of this database
        /// </summary>
        /// <returns>True if this database is editable, otherwise false</returns>
        protected virtual bool GetIsEditable()
        {
            return true;
        }

        /// <summary>
        /// Notify that this database is connected
        /// </summary>
        protected virtual void OnConnect()
        { 
        }

        /// <summary>
        /// Notify that this database is disconnected
        /// </summary>
        protected virtual void OnDisconnected()
        {
        }

        /// <summary>
        /// Register the child components defined within this database.
        /// </summary>
        /// <param name="component">Child component to be registered with the database</param>
        protected override void OnRegisterChild(IProjectComponent component)
        {
            // Only queries are registered here. Other child types are not passed on to the base
            // registration.
            if (!(component is Query query)) return;

            // A query with no table selected has no proxy to attach to, so it is registered
            // through the default container path.
            if (string.IsNullOrEmpty(query.SelectedTable))
            {
                base.OnRegisterChild(component);
                return;
            }

            var table = GetTableProxy(query.SelectedTable);
            // A query with a table is registered under the table's proxy rather than under the
            // database.
            registrar.RegisterComponent(query, query.QueryName, table);
            if (AutoPublish) query.Publish();
        }

        /// <summary>
        /// Finish the register components. Create databse and try to connect.
        /// </summary>
        protected override void OnRegisterComplete()
        {
            // Connecting happens only once registration has finished, so the queries already exist
            // as children when LoadTablesAndQueries initializes them.
            if (!IsConnected)
                Connect();
            base.OnRegisterComplete();
        }

        /// <summary>
        /// Recreate the expected tables that are missing from the database.
        /// </summary>
        protected void RestoreDeletedExpectedTables()
        {
            // Nothing to restore until saved definitions have been assigned through Tables.
            if (expectedTables == null) return;

            var tableNames = GetTableListFromDatabase();
            var deletedTables = expectedTables
                .Where(t => !tableNames.Contains(t.Name));
            if (!deletedTables.Any()) return;

            foreach (var deletedTable in deletedTables)
            {
                // If a proxy already exists for the missing table, for instance one restored from
                // the saved definitions, its columns are used to recreate the table and the proxy
                // list is left unchanged.
                var proxy = CurrentTables.FirstOrDefault(t => t.Name == deletedTable.Name);
                if (proxy != null)
                {
                    CreateDatabaseTable(proxy.Name, proxy.DataColumns.ToArray());
                    continue;
                }

                // With no proxy, CreateTable also refreshes the proxies, so the Single lookup that
                // follows expects exactly one proxy with that name.
                CreateTable(deletedTable.Name, deletedTable.DataColumns);
                proxy = CurrentTables.Single(t => t.Name == deletedTable.Name);
                logger.Warn($"Could not recreate deleted table {deletedTable.Name} as it already exists in {Name}");
            }

            // Re-read because the loop may have created tables the earlier list does not contain.
            availableTables = GetTableListFromDatabase();
        }

        /// <summary>
        /// Set the name of this database
        /// </summary>
        /// <param name="name">The new name</param>
        protected void SetName(string name)
        {
        }

        #endregion Protected Methods


        #region Private Methods

        private void LoadTablesAndQueries()
        {
            // Proxies must exist before their queries are reloaded and before the child queries
            // are initialized.
            CreateTableProxies();

            foreach (var table in CurrentTables.OfType<TableProxy>())
            {
                table.ReloadQueries();
            }

            foreach (var query in ChildComponents.OfType<Query>())
            {
                query.Initialize();
            }

            // Restoration runs before buffer sizes are applied, so recreated tables also receive
            // their saved buffer size.
            if (RestoreDataBaseIfNotFound)
            {
                RestoreDeletedExpectedTables();
            }

            RestoreBufferSizes();
        }

        /// <summary>
        /// Create the table proxies for the tables of the database that have none yet
        /// </summary>
        private void CreateTableProxies()
        {
            availableTables = GetTableListFromDatabase();

            // Add any new tables to the list.
            foreach (string newTableName in availableTables)
            {
                if (TableExists(newTableName))
                {
                    continue;
                }

                var table = new TableProxy(this, newTableName, mappingQualifier);
                CurrentTables.Add(table);

                // A null Handle means this database is not registered yet. In that case the proxy
                // is only added to the list, without being registered.
                if (Handle != null)
                {
                    registrar.RegisterComponent(table, newTableName, this);
                }
            }
        }

        /// <summary>
        /// Check whether the source type can be converted to the target type
        /// </summary>
        /// <param name="newType">Type of the new column</param>
        /// <param name="oldType">Type of the existing column</param>
        /// <returns>True if the data can be converted, otherwise false</returns>
        private bool CanConvert(Type newType, Type oldType)
        {
            // Conversion rules between supported column types: bool, int, double and string
            // convert among one another, and DateTime converts only to and from string. Any other
            // new type is logged and its data is dropped.
            if (newType == oldType)
            {
                return true;
            }

            if (newType == typeof(bool))
            {
                return oldType == typeof(int) || oldType == typeof(double) || oldType == typeof(string);
            }

            if (newType == typeof(int))
            {
                return oldType == typeof(double) || oldType == typeof(string) || oldType == typeof(bool);
            }

            if (newType == typeof(double))
            {
                return oldType == typeof(int) || oldType == typeof(string) || oldType == typeof(bool);
            }

            if (newType == typeof(string))
            {
                return oldType == typeof(bool) || oldType == typeof(int) || oldType == typeof(double) || oldType == typeof(DateTime);
            }

            if (newType == typeof(DateTime))
            {
                return oldType == typeof(string);
            }

            logger.Warn("Unsupported data type: " + newType.Name);
            return false;
        }

        private bool TableExists(string tableName)
        {
            return CurrentTables.Any(t => t.Name == tableName);
        }

        /// <summary>
        /// Unlike CreateTableProxies, no database is read here. The proxies come only from the
        /// saved definitions, and names that already have a proxy are skipped.
        /// </summary>
        private void TryCreateVirtualTableProxies()
        {
            if (expectedTables == null) return;

            // Initialize the proxies sent down from the register queue.
            foreach (var table in expectedTables)
            {
                if (TableExists(table.Name))
                {
                    continue;
                }

                var tableProxy = new VirtualTableProxy(this, table);
                CurrentTables.Add(tableProxy);

                if (Handle != null)
                {
                    registrar.RegisterComponent(tableProxy, table.Name, this);
                }
            }
        }

        /// <summary>
        /// Apply the saved buffer sizes to the table proxies
        /// </summary>
        private void RestoreBufferSizes()
        {
            if (expectedTables == null) return;

            foreach (var expectedTable in expectedTables)
            {
                var table = CurrentTables.FirstOrDefault(t => t.Name == expectedTable.Name);
                // Assigns only when the value differs, which avoids setting BufferSize on proxies
                // that already match.
                if (table != null && table.BufferSize != expectedTable.BufferSize)
                {
                    table.BufferSize = expectedTable.BufferSize;
                }
            }
        }

        private ITableProxy GetTableProxy(string tableName)
        {
            return CurrentTables.FirstOrDefault(t => t.Name == tableName);
        }

        /// <summary>
        /// Remove the proxy of the specified table from the list of tables
        /// </summary>
        /// <param name="tableName">Name of the table</param>
        private void RemoveTableProxy(string tableName)
        {
            var table = GetTableProxy(tableName);
            // Every proxy in CurrentTables is expected to be an IApplicationComponent. Components
            // that were never registered have no Handle and are only removed from the list.
            var component = (IApplicationComponent)table;
            if (component.Handle != null)
            {
                componentFactory.DeleteComponent(component);
            }

            CurrentTables.Remove(table);
        }

        /// <summary>
        /// Synchronize the table proxies with the tables of the database
        /// </summary>
        private void RefreshTable()
        {
            // New tables get proxies first. Proxies whose table is no longer in the database are
            // then removed.
            availableTables = GetTableListFromDatabase();
            var tableNames = availableTables;

            // Add any new tables to the list.
            foreach (string newTableName in tableNames)
            {
                if (TableExists(newTableName))
                {
                    continue;
                }

                var table = new TableProxy(this, newTableName, mappingQualifier);
                CurrentTables.Add(table);

                if (Handle != null)
                {
                    registrar.RegisterComponent(table, newTableName, this);
                }
            }

            // Remove any tables that have been deleted.
            foreach (var table in CurrentTables.ToArray())
            {
                if (availableTables.All(name => name != table.Name))
                {
                    RemoveTableProxy(table.Name);
                }
            }
        }

        #endregion Private Methods
    }
}
