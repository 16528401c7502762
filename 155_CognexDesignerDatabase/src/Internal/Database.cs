using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
#if NETCOREAPP3_0
#else
using NLog;
#endif
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Data;

namespace Cognex.Designer.Database.Internal
{
    /// <summary>
    /// Represents a DataBase and manages the tables it has. The instance of [IDatabase`2] ensures that tables have unique name in current Database and database file consistency.
    /// </summary>
    public abstract partial class Database : ProjectComponentContainer, IDatabase
    {
        /// <summary>
        /// Gets the name of the tables defined in the database.
        /// </summary>
        /// <returns>An array containing the names of the database tables.</returns>
        public string[] AvailableTables => availableTables ?? new string[0];

        /// <summary>
        /// Returns collection of tables
        /// </summary>
        public ObservableCollection<ITableProxy> CurrentTables => _tableCollection;

        /// <summary>
        /// If [`AutoPublish` is set to `true`] all the associated queries will be published automatic.
        /// </summary>
        public bool AutoPublish { get; set; }

        /// <summary>
        /// Gets the database connection.
        /// </summary>
        /// <returns>The connection to the database.</returns>
        public System.Data.Common.DbConnection Connection => connection;

        /// <summary>
        /// Data source for ADO.NET 
        /// </summary>
        public string ConnectionString
        {
            get => _connectionString;
            set => _connectionString = value;
        }

        /// <summary>
        /// Returns true if the Database uses TSQL database.
        /// </summary>
        public bool IsTSql => GetIsTSQL();

        /// <summary>
        /// Indicates whether you're connected to the database.
        /// </summary>
        public virtual bool IsConnected => true;

        /// <summary>
        /// The structure of the tables in the associated database.
        /// </summary>
        [SavedAttribute]
        public TableDefinition[] Tables
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _tableCollection.Select(m => new TableDefinition() 
            {
                Name = m.Name,
                BufferSize = m.BufferSize,
                DataColumns = m.DataColumns.ToArray()
            }).ToArray();

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _expectedTables = value;
        }

        /// <summary>
        /// Returns true if database can edit
        /// </summary>
        public bool IsEditable => GetIsEditable();

        /// <summary>
        /// Connects to the database.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Connect()
        {
            try
            {
                connection?.Dispose();
                connection = CreateConnection();
                connection.Open();
                UpdateTables();

                OnConnect();
            }
            catch (Exception exc)
            {
                _logger.WarnException("Failed to connect to database.", exc);
                CatchTestTables();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CatchTestTables()
        {
            if (_expectedTables == null)
                return;

            foreach (var table in _expectedTables)
            {
                if (IsTableProxyExist(table.Name))
                    continue;

                VirtualTableProxy newTable = new VirtualTableProxy(this, table);
                _tableCollection.Add(newTable);
                if (Handle != null)
                    Host.Register.RegisterComponent(newTable, table.Name, this);
            }
        }

        /// <summary>
        /// Creates the specified table
        /// </summary>
        /// <param name="tableName">The table name to create.</param>
        /// <param name="columns">An array of [`DataColumn` structures]`s comprising the schema of the table being created.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateTable(string tableName, params DataColumn[] columns)
        {
            CreateDatabaseTable(tableName, columns);
            UpdateTables();
        }

        /// <summary>
        /// Disconnects the database.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Disconnect()
        {
            connection.Close();
        }

        /// <summary>
        /// Deletes the specified table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void DeleteTable(string tableName)
        {
            if (!AvailableTables.Contains(tableName))
                return;

            var queries = this.ChildComponents.OfType<Query>().ToArray();
            for (var i = 0; i < queries.Length; i++)
            {
                var query = queries[i];
                if (query.SelectedTable == tableName)
                {
                    base.RemoveChild(query);
                    continue;
                }
            }

            using (var command = CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = string.Format(_deleteTableFormat, tableName);
                command.ExecuteNonQuery();
            }
            UpdateTables();
        }

        /// <summary>
        /// Adds new columns to the specified table.
        /// </summary>
        /// <param name="tableName">The table name for columns to add.</param>
        /// <param name="columnsToAdd">An array of [`DataColum` structures`] comprising the schema of the table being edited.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddColumns(string tableName, IEnumerable<DataColumn> columnsToAdd)
        {
            if (!AvailableTables.Contains(tableName))
                return;

            Queries.AddColumns(connection, tableName, columnsToAdd);
        }

        /// <summary>
        /// Updates columns of the the specified table.
        /// </summary>
        /// <param name="tableName">The table name for columns to update.</param>
        /// <param name="newColumns">An array of new [`DataColumn` structures`] comprising the schema of the table being edited.</param>
        /// <param name="progress">An optional parameter for action that runs on any step it does</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateColumns(string tableName, IEnumerable<DataColumn> newColumns, 
            Action<string, int> progress = null)
        {
            if (!AvailableTables.Contains(tableName))
                return;

            if(progress != null)
                progress.Invoke("", 0);

            var oldColumnsList = GetColumnList(tableName).ToList();
            var newColumnsList = newColumns.ToList();
            var columnsToDelete = oldColumnsList.Where(col => !newColumns.Any(m => m.Equals(col))).ToList();
            var columnsToAdd = newColumnsList.Where(col => !oldColumnsList.Any(m => m.Equals(col))).ToList();

            bool isColumnsChanged = false;
            if (oldColumnsList.Count != newColumnsList.Count)
            {
                isColumnsChanged = true;
            }
            else
            {
                for (var i = 0;i < oldColumnsList.Count; ++i)
                {
                    if(!oldColumnsList[i].Equals(newColumnsList[i]))
                    {
                        isColumnsChanged = true;
                        break;
                    }
                }
            }

            if (columnsToDelete.Count() > 0 || isColumnsChanged)
            {
                if (progress != null)
                    progress.Invoke("Delete columns ... Step 1 of 3", 2);

                RenameTable(tableName, "temp_table");
                Queries.CreateTable(connection, tableName, newColumnsList);

                List<DataColumn> dataColumnsToInsert = new List<DataColumn>();
                for (var i = 0; i < newColumnsList.Count; ++i)
                {
                    var newColumn = newColumnsList[i];
                    var oldColumn = oldColumnsList.FirstOrDefault(col => col.Name == newColumn.Name);
                    if (oldColumn != null && SimilarSystemType(newColumn.DataType, oldColumn.DataType))
                    {
                        dataColumnsToInsert.Add(newColumn);
                    }
                }

                if (progress != null)
                    progress.Invoke("Delete columns ... Step 2 of 3", 5);

                var listOfValues = Queries.SelectAndConvertData(this, "temp_table", dataColumnsToInsert);

                if(listOfValues.Count > 0)
                    Queries.InsertInto(connection, this, tableName, dataColumnsToInsert, listOfValues, (m, p) => { progress?.Invoke(m, 5 + (int)(90d * p / 100d)); });

                if (progress != null)
                    progress.Invoke("Delete columns ... Step 3 of 3", 95);

                Queries.DeleteTable(connection, "temp_table");
            }
            else
            {
                if (progress != null)
                    progress.Invoke("Add new columns ...", 10);

                Queries.AddColumns(connection, tableName, columnsToAdd, progress);
            }

            {
                // The table may be recreated, so we need to update queries table.
                var oldProxy = CurrentTables.FirstOrDefault(m => m.Name == tableName);
                var queriesRelatedToOldTable = this.GetAll<Query>().Where(p => p.Table == oldProxy).ToList();
                foreach (var query in queriesRelatedToOldTable)
                {
                    ((IProjectComponentContainer)oldProxy.Parent).RemoveChild(query);
                }

                DeleteTableProxy(tableName);
                UpdateTables();

                var actualProxy = CurrentTables.FirstOrDefault(m => m.Name == tableName);
                foreach (var query in queriesRelatedToOldTable)
                {
                    ((IProjectComponentContainer)actualProxy.Parent).AddChild(query);
                }

                if (progress != null)
                    progress.Invoke("Columns updated.", 100);
            }
        }

        /// <summary>
        /// Reset the database.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            foreach (var table in AvailableTables.ToArray())
            {
                DeleteTable(table);
            }
        }

        /// <summary>
        /// Creates an instance of a [DbCommand] class..
        /// </summary>
        /// <returns>An instance of [DbCommand] class.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.Data.Common.DbCommand CreateCommand()
        {
            return Connection.CreateCommand();
        }

        /// <summary>
        /// Use this instance to make your calls thread-safe, but please avoid blocking your thread for a long period of time.
        /// </summary>
        public object Lock => _lock;

        /// <summary>
        /// Restore database if not found
        /// </summary>
        protected bool RestoreDataBaseIfNotFound
        {
            get => _restoreDataBaseIfNotFound;
            set => _restoreDataBaseIfNotFound = value;
        }

        /// <summary>
        /// Registers a child query under the proxy of its selected table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnRegisterChild(IProjectComponent component)
        {
            var query = component as Query;
            if (query == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(query.SelectedTable))
            {
                base.OnRegisterChild(component);
                return;
            }

            var tableProxy = GetTableProxyIfExist(query.SelectedTable);
            Host.Register.RegisterComponent(query, query.QueryName, tableProxy);

            // Make publish to ensure the result will be saved.
            if (AutoPublish)
            {
                query.Publish();
            }
        }

        /// <summary>
        /// Event raised when the application tries to connect the database.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnConnect() { }

        /// <summary>
        /// Creates the specified table in the database.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CreateDatabaseTable(string tableName, params DataColumn[] columns)
        {
            Queries.CreateTable(connection, tableName, columns);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool GetIsEditable()
        {
            return true;
        }
      
        /// <summary>
        /// Setting name is disallowe due to Name synchronization with ConnectionString
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetName(string name)
        {
        }

        /// <summary>
        /// Restore database tables if the datasource exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnRegisterComplete()
        {
            Connect();

            if (RestoreDataBaseIfNotFound)
            {
                RestoreDeletedExpectedTables();
            }

            if (_expectedTables != null)
            {
                foreach (var table in _expectedTables)
                {
                    var tableProxy = this.CurrentTables.FirstOrDefault(m => m.Name == table.Name);
                    if (tableProxy != null)
                    {
                        tableProxy.BufferSize = table.BufferSize;
                    }
                }
            }

            base.OnRegisterComplete();
        }

        /// <summary>
        /// Restores the tables that were expected in the data source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void RestoreDeletedExpectedTables()
        {
            Func<ITableProxy, bool> predicate;
            if (_expectedTables == null)
            {
                return; 
            }
            foreach (var expectedTable in _expectedTables)
            {
                predicate = m => m.Name == expectedTable.Name;
                var table = this.CurrentTables.FirstOrDefault(predicate);
                if (table == null)
                {
                    CreateTable(expectedTable.Name, expectedTable.DataColumns);
                    _logger.Warn($"{expectedTable.Name} cannot be null since it is populated from loading project file. Error in {this.Name}");
                }
            }
        }

        /// <summary>
        /// Convert type to other type in the context of this database
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SimilarSystemType(Type newColumnsType, Type oldColumnType)
        {
            if (newColumnsType == oldColumnType)
                return true;

            if (newColumnsType == typeof(bool))
            {
                return oldColumnType == typeof(int) || oldColumnType == typeof(double) || oldColumnType == typeof(string);
            }
            else if (newColumnsType == typeof(int))
            {
                return oldColumnType == typeof(double) || oldColumnType == typeof(string) || oldColumnType == typeof(bool);
            }
            else if (newColumnsType == typeof(double))
            {
                return oldColumnType == typeof(int) || oldColumnType == typeof(string) || oldColumnType == typeof(bool);
            }
            else if (newColumnsType == typeof(string))
            {
                return oldColumnType == typeof(bool) || oldColumnType == typeof(int) || oldColumnType == typeof(double) || oldColumnType == typeof(DateTime);
            }
            else if (newColumnsType == typeof(DateTime))
            {
                return oldColumnType == typeof(string);
            }

            _logger.Warn($"SimilarSystemType for the type {newColumnsType.Name} not provided so its always false. Please implement this function and retry.");
            return false;
        }

        /// <summary>
        /// Returns true if a proxy for the table exists
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsTableProxyExist(string tableName)
        {
            return this._tableCollection.Any(m => m.Name == tableName);
        }

        /// <summary>
        /// Returns the proxy of the table, or null if it does not exist
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ITableProxy GetTableProxyIfExist(string tableName)
        {
            return this._tableCollection.FirstOrDefault(m => m.Name == tableName);
        }

        /// <summary>
        /// Deletes table proxy
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteTableProxy(string tableName)
        {
            var proxy = this.GetTableProxyIfExist(tableName);

            Core.Internal.Host.Addins.DeleteComponent(proxy);
            _tableCollection.Remove(proxy);
        }

        /// <summary>
        /// Updates tables for the current Database object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateTables()
        {
            availableTables = GetTableList();

            // Create new tables that apeared
            foreach (var tableName in availableTables)
            {
                if (IsTableProxyExist(tableName))
                    continue;

                var proxy = new TableProxy(this, tableName);
                _tableCollection.Add(proxy);
                if (Handle != null)
                    Host.Register.RegisterComponent(proxy, tableName, this);
            }

            // Delete proxies that doesnt exist
            ITableProxy[] tables = _tableCollection.ToArray();
            for (var i = 0; i < tables.Length; i++)
            {
                var table = tables[i];
                if (availableTables.All(tbl => tbl != table.Name))
                {
                    DeleteTableProxy(table.Name);
                }
            }
        }

        private static NLog.Logger _logger = SystemLog.GetCurrentClassLogger();
    }
}
