namespace Cognex.Designer.Database.Internal
{
    #region Using Directives

    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Data.Common;
    using System.Linq;

    #endregion

    /// <summary>
    /// The base of all project components that have a connection string.
    /// </summary>
    ///
    public abstract partial class Database : Core.ObjectModel.Internal.ProjectComponentContainer, IDatabase
    {
        #region Public Properties

        /// <summary>
        /// Gets the list of all available tables (table information that is available from the host application or using hard-coded 
        /// table information that is provided by the connector add-in).
        /// </summary>
        /// <value>
        /// The available tables.
        /// </value>
        public string[] AvailableTables
        {
            get { return tableDefinitions ?? new string[0]; }
        }

        /// <summary>
        /// Gets the list of all tables (proxies to all available tables) the database currently has and which can be accessed.
        /// </summary>
        /// <value>
        /// The current tables.
        /// </value>
        public ObservableCollection<ITableProxy> CurrentTables
        {
            get { return tableProxies; }
        }

        /// <summary>
        /// Gets a value indicating whether the database can be edited.
        /// </summary>
        public bool IsEditable
        {
            get
            {
                return GetIsEditable();
            }
        }

        /// <summary>
        /// Gets the database connection.
        /// </summary>
        /// <value>The database connection.</value>
        public DbConnection Connection
        {
            get
            {
                return connection;
            }
        }

        /// <summary>
        /// Gets/sets a value indicating whether data queries should be automatically published.
        /// </summary>
        /// <value>
        /// <c>true</c> if data queries should be published when they are registered; <c>false</c> if data queries 
        /// should not be automatically published.
        /// </value>
        public bool AutoPublish
        {
            get { return autoPublish; }
            set { autoPublish = value; }
        }

        /// <summary>
        /// Gets or sets the connection string.
        /// </summary>
        /// <value>The connection string.</value>
        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the database is a T-SQL database.
        /// </summary>
        /// <value><c>true</c> if this instance is T SQL; otherwise, <c>false</c>.</value>
        public bool IsTSql
        {
            get { return GetIsTSQL(); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsConnected
        {
            // The base class always reports connected; derived classes may override this.
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the current tables of this <see cref="Database"/>.
        /// </summary>
        /// <value>The tables.</value>
        [Core.Saved]
        public TableDefinition[] Tables
        {
            get
            {
                // The getter builds definitions from the live proxies, while the setter only
                // stores the desired tables. Reading after a set therefore does not return the
                // assigned value.
                return CurrentTables.Select(t => ToTableDefinition(t)).ToArray();
            }
            set
            {
                tables = value;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Connects the database.
        /// </summary>
        public void Connect()
        {
            // Any failure while connecting, listing tables or in OnConnect is logged rather than
            // thrown. Placeholder proxies are then created for the saved tables so the design
            // stays usable.
            try
            {
                connection?.Dispose();
                connection = CreateConnection();
                connection.Open();
                UpdateTableProxies();
                OnConnect();
            }
            catch (Exception ex)
            {
                logger.WarnException("Connection to database failed.", ex);
                AddDummyEntity();
            }
        }

        /// <summary>
        /// Creates the table.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="columns">The columns.</param>
        public void CreateTable(string tableName, params DataColumn[] columns)
        {
            CreateDatabaseTable(tableName, columns);
            UpdateTableProxies();
        }

        /// <summary>
        /// Disconnects this <see cref="Database"/> instance.
        /// </summary>
        public virtual void Disconnect()
        {
            connection.Close();
        }

        /// <summary>
        /// Deletes the table.
        /// </summary>
        /// <param name="tableName">The name of the table.</param>
        public virtual void DeleteTable(string tableName)
        {
            // Names that are not in the current table list are ignored silently, so no DROP is
            // issued for them.
            if (!AvailableTables.Contains(tableName))
            {
                return;
            }

            // delete affected queries in design
            Query[] affectedQueries = ChildComponents.OfType<Query>().ToArray();
            // Queries on the table are removed before it is dropped. The children are copied to an
            // array first because RemoveChild changes the collection.
            for (int i = 0; i < affectedQueries.Length; ++i)
            {
                Query query = affectedQueries[i];
                if (query.SelectedTable == tableName)
                {
                    RemoveChild(query);
                }
            }

            using (var dbCommand = CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                dbCommand.CommandText = string.Format("DROP TABLE {0}", tableName);
                dbCommand.ExecuteNonQuery();
            }

            UpdateTableProxies();
        }

        /// <summary>
        /// Adds new <see cref="DataColumn"/>s to a table without changing any existing columns.
        /// </summary>
        /// <param name="tableName">The database table to add the columns to.</param>
        /// <param name="columnsToAdd">The columns to add.</param>
        public void AddColumns(string tableName, IEnumerable<DataColumn> columnsToAdd)
        {
            if (!AvailableTables.Contains(tableName))
            {
                return;
            }

            Queries.AddColumns(connection, tableName, columnsToAdd, null);
        }

        /// <summary>
        /// Applies new <see cref="DataColumn"/>s to a table and upgrades or converts any existing data to fit them.
        /// </summary>
        /// <param name="tableName">The database table to update with the new columns.</param>
        /// <param name="newColumns">The new columns.</param>
        /// <param name="progress">If provided, this will be called with a progress value (ranging from 0 to 100, inclusive) as the update progresses.</param>
        public void UpdateColumns(string tableName, IEnumerable<DataColumn> newColumns, Action<string, int> progress = null)
        {
            if (!AvailableTables.Contains(tableName))
            {
                return;
            }

            if (progress != null)
            {
                // Progress is reported at fixed points: 0, then 2/5/95 on the rebuild path or 10
                // on the append path, and 100 at the end.
                progress.BeginInvoke("Retrieving table schema...", 0, null, null);
            }

            var oldColumnsList = GetColumnList(tableName).ToList();
            
            var newColumnsList = newColumns.ToList();

            // Differences are found with DataColumn equality, so a column whose type changed
            // counts as both deleted and added.
            var deletedColumns = oldColumnsList.Where(p => !newColumnsList.Any(col => col.Equals(p))).ToList();
            var addedColumns = newColumnsList.Where(p => !oldColumnsList.Any(col => col.Equals(p))).ToList();
   
            // A full rebuild is needed when the column count differs or any column at the same
            // position differs, so a pure reordering also counts as a change even if no column was
            // added or removed.
            bool newColumnsNotOldInOrder = oldColumnsList.Count != newColumnsList.Count;
            if (!newColumnsNotOldInOrder)
            {
                for(int i = 0; i < oldColumnsList.Count; ++i)
                {
                    var oldColumn = oldColumnsList[i];
                    var newColumn = newColumnsList[i];
                    if (!oldColumn.Equals(newColumn))
                    {
                        newColumnsNotOldInOrder = true;
                        break;
                    }
                }
            }

            // Removed or reordered columns cannot be handled by appending, so the table is rebuilt
            // and compatible data copied. Otherwise only the added columns are appended in place
            // and existing rows stay untouched.
            if (deletedColumns.Count() > 0 || newColumnsNotOldInOrder)
            {
                if (progress != null)
                {
                    progress.BeginInvoke("Copying table...", 2, null, null);
                }
                // The old table is moved aside under a fixed name so the new table can be created
                // under the original name. A table already named like that would collide with this
                // step.
                RenameTable(tableName, "oldTableBeforeTypeUpdate");
                Queries.CreateTable(connection, tableName, newColumnsList);

                // We can only copy data between columns that already existed and whose types are compatible.
                var unchangedColumns = new List<DataColumn>();
                for(int i = 0; i < newColumnsList.Count; ++i)
                {
                    var newColumn = newColumnsList[i];
                    // Columns are matched by name only. A column is copied when it existed before
                    // and the type pair passes DataTypesAreCompatible; renamed or incompatible
                    // columns start empty in the new table.
                    var oldColumn = oldColumnsList.FirstOrDefault( col => { return (col.Name.Equals(newColumn.Name)); } );
                    if (oldColumn != null && DataTypesAreCompatible(newColumn.DataType, oldColumn.DataType))
                    {
                        unchangedColumns.Add(newColumn);
                    }
                }

                if (progress != null)
                {
                    progress.BeginInvoke("Copying selected data in table...", 5, null, null);
                }
                // Select all data from the old table using only columns that are compatible with the new table.
                // The rows returned from the select have fewer columns that might not be in the proper order that they are needed in the INSERT statement below.
                var data = Queries.SelectAndConvertData(this, "oldTableBeforeTypeUpdate", unchangedColumns);
                // An empty old table skips the insert, so progress jumps from 5 to 95.
                if (data.Count > 0)
                {
                    Queries.InsertInto(connection, this, tableName, unchangedColumns, data, (string statusText, int percentComplete) => 
                        {
                            if (progress != null)
                            {
                                // Maps the copy's 0–100 progress into the 5–95 band between the
                                // copy and delete steps, e.g. 50% copied reports 5 + 45 = 50, and
                                // 100% reports 95.
                                progress(statusText, 5 + (int)(90d * percentComplete / 100d));
                            }
                        } );
                }
                if (progress != null)
                {
                    progress.BeginInvoke("Deleting old table...", 95, null, null);
                }
                // The renamed copy is dropped only after all selected data has been inserted into
                // the new table.
                Queries.DeleteTable(connection, "oldTableBeforeTypeUpdate");
            }
            else
            {
                if (progress != null)
                {
                    progress.BeginInvoke("Upgrading table...", 10, null, null);
                }
                Queries.AddColumns(connection, tableName, addedColumns, progress);
            }

           // Need to refresh Tables to get correct schema.
            {
                // Queries bound to the old proxy are collected first so they can be moved to the
                // new one.
                var oldProxy = GetTableProxy(tableName);
                var affectedQueries = GetAll<Query>().Where(query => query.Table == oldProxy).ToList();

                // Must remove first since table name hasn't changed, and will not be removed by the base class
                foreach (var query in affectedQueries)
                {
                    ((Core.IProjectComponentContainer)oldProxy.Parent).RemoveChild(query);
                }

                // The proxy must be removed explicitly. UpdateTableProxies keeps any proxy whose
                // name still exists, so without this the stale proxy with the old schema would
                // survive.
                RemoveTableProxy(tableName);
                UpdateTableProxies();
                // Re-add with new table proxy
                var proxy = GetTableProxy(tableName);
                // Queries are re-parented under the newly created proxy so they see the updated
                // columns.
                foreach (var query in affectedQueries)
                {
                    ((Core.IProjectComponentContainer)proxy.Parent).AddChild(query);
                }
                if (progress != null)
                {
                    progress.BeginInvoke("Update complete.", 100, null, null);
                }
            }
        }

        /// <summary>
        /// Resets this database.
        /// </summary>
        public void Reset()
        {
            // The names are copied first because each DeleteTable call refreshes the proxies and
            // reassigns tableDefinitions while the loop is still running.
            var originalSchema = AvailableTables.ToArray();
            foreach (var tableName in originalSchema)
            {
                DeleteTable(tableName);
            }
        }

        /// <summary>
        /// Creates the command.
        /// </summary>
        /// <returns></returns>
        public virtual DbCommand CreateCommand()
        {
            return Connection.CreateCommand();
        }
        #endregion

        #region Protected Properties

        public object Lock { get; } = new object();

        /// <summary>
        /// Gets or sets a value indicating whether [restore data base if not found].
        /// </summary>
        protected bool RestoreDataBaseIfNotFound { get; set; }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Called when [register child].
        /// </summary>
        /// <param name="component">The component.</param>
        ///
        protected override void OnRegisterChild(Core.IProjectComponent component)
        {
            var query = component as Query;
            // Components that are not queries are not passed to the base registration.
            if (query == null)
            {
                return;
            }

            // Queries without a selected table use the base registration. The others are
            // registered under their table's proxy instead of this database.
            if (string.IsNullOrEmpty(query.SelectedTable))
            {
                base.OnRegisterChild(component);
                return;
            }

            var table = GetTableProxy(query.SelectedTable);

            Core.Internal.Host.Register.RegisterComponent(query, query.QueryName, table);

            // Publishing happens only at registration time, so changing AutoPublish later does not
            // affect queries already registered.
            if (AutoPublish)
            {
                query.Publish();
            }
        }

        /// <summary>
        /// Called when [connect].
        /// </summary>
        protected virtual void OnConnect()
        {
        }

        /// <summary>
        /// Creates the database table.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="columns">The columns of the table.</param>
        protected virtual void CreateDatabaseTable(string tableName, params DataColumn[] columns)
        {
            Queries.CreateTable(connection, tableName, columns);
        }

        /// <summary>
        /// Gets a value indicating whether the database can be edited.
        /// </summary>
        protected virtual bool GetIsEditable()
        {
            return true;
        }

        /// <summary>
        /// Sets the name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <remarks>This currently does nothing.</remarks>
        protected void SetName(string name)
        {
        }

        #endregion

        /// <summary>
        /// Called when [register complete].
        /// </summary>
        protected override void OnRegisterComplete()
        {
            // Connecting first fills CurrentTables, which both the restore step and the
            // buffer-size step below depend on.
            Connect();

            if (RestoreDataBaseIfNotFound)
            {
                RestoreDeletedExpectedTables();
            }

            if (this.tables != null)
            {
                foreach (var table in this.tables)
                {
                    // Saved buffer sizes are applied only to tables that have a proxy; saved
                    // tables without one are skipped.
                    var proxy = (from t in CurrentTables where t.Name == table.Name select t).FirstOrDefault();

                    if (proxy != null)
                    {
                        proxy.BufferSize = table.BufferSize;
                    }
                }
            }

            base.OnRegisterComplete();
        }

        /// <summary>
        /// Re-creates the expected tables that are missing from the database.
        /// </summary>
        protected void RestoreDeletedExpectedTables()
        {
            if (this.tables == null)
            {
                return;
            }

            foreach (var expectedTable in this.tables)
            {
                var tableproxy =
                    (from t in CurrentTables where t.Name == expectedTable.Name select t).FirstOrDefault();

                if (tableproxy != null)
                {
                    continue;
                }

                // CreateTable refreshes the proxies, so tables restored earlier in this loop are
                // found by later checks.
                this.CreateTable(expectedTable.Name, expectedTable.DataColumns);

                logger.Warn(string.Format("Table {0} has been deleted in database: {1}", expectedTable.Name, this.Name));
            }
        }

        #region Private Methods - Data Management

        /// <summary>
        /// Returns true if data of the 'from' type can be converted when it is inserted into a column of the 'to' data type.
        /// </summary>
        /// <param name="fromType">Type of from.</param>
        /// <param name="toType">Type of to.</param>
        /// <returns></returns>
        private bool DataTypesAreCompatible(Type fromType, Type toType)
        {
            // Equal types are always compatible. DateTime converts only to string, and string is
            // the only type that converts to DateTime. Any other source type is logged and treated
            // as incompatible.
            if (fromType == toType)
            {
                return true;
            }
            else if (fromType == typeof(bool))
            {
                return toType == typeof(int) || toType == typeof(double) || toType == typeof(string);
            }
            else if (fromType == typeof(int))
            {
                return toType == typeof(double) || toType == typeof(string) || toType == typeof(bool);
            }
            else if (fromType == typeof(double))
            {
                return toType == typeof(int) || toType == typeof(string) || toType == typeof(bool);
            }
            else if (fromType == typeof(string))
            {
                return toType == typeof(bool) || toType == typeof(int) || toType == typeof(double) || toType == typeof(DateTime);
            }
            else if (fromType == typeof(DateTime))
            {
                return toType == typeof(string);
            }

            logger.Warn("Unknown type: " + fromType.Name);
            return false;
        }

        #endregion

        #region Private Methods - Schema Management

        /// <summary>
        /// Adds a placeholder proxy for each saved table that has no proxy yet. It is registered
        /// with the host only when a Handle exists.
        /// </summary>
        void AddDummyEntity()
        {
            if (tables == null)
            {
                return;
            }

            foreach (var table in tables)
            {
                if (TableExists(table.Name))
                {
                    continue;
                }

                var proxy = new VirtualTableProxy(this, table);
                tableProxies.Add(proxy);

                if (Handle != null)
                {
                    Core.Internal.Host.Register.RegisterComponent(proxy, table.Name, this);
                }
            }
        }

        /// <summary>
        /// The table list is re-read first, then missing proxies are added, then proxies for
        /// vanished tables are removed. Proxies already present by name are kept as they are.
        /// </summary>
        void UpdateTableProxies()
        {
            // retrieve new table schema
            tableDefinitions = GetTableList();

            // add newly created tables
            foreach (var tableName in AvailableTables)
            {
                if (TableExists(tableName))
                {
                    continue;
                }

                var proxy = new TableProxy(this, tableName);
                tableProxies.Add(proxy);

                if (Handle != null)
                {
                    Core.Internal.Host.Register.RegisterComponent(proxy, tableName, this);
                }
            }

            // remove outdated tables (and all related objects)
            foreach (var tableProxy in tableProxies.ToArray())
            {
                if (AvailableTables.Contains(tableProxy.Name))
                {
                    continue;
                }

                RemoveTableProxy(tableProxy.Name);
            }
        }

        private bool TableExists(string tableName)
        {
            return tableProxies.Any(t => t.Name == tableName);
        }

        private ITableProxy GetTableProxy(string tableName)
        {
            return tableProxies.FirstOrDefault(t => t.Name == tableName);
        }

        private void RemoveTableProxy(string tableName)
        {
            var table = GetTableProxy(tableName);

            Core.Internal.Host.Addins.DeleteComponent(table);

            tableProxies.Remove(table);
        }

        static TableDefinition ToTableDefinition(ITableProxy table)
        {
            var t = new TableDefinition();
            t.Name = table.Name;
            t.BufferSize = table.BufferSize;
            t.DataColumns = table.DataColumns.ToArray();
            return t;
        }

        #endregion

    }
}
