/*
 * Keeps a database connection and an observable set of table proxies in step with the tables the
 * database reports. Connect opens a new connection and refreshes the proxies. If any step fails,
 * it logs the error and builds proxies from saved table definitions instead. The Tables setter
 * only stores definitions, and OnRegisterComplete applies them after connecting to restore missing
 * tables and buffer sizes. UpdateColumns rebuilds a table through a temporary copy whenever its
 * column list changes, then moves the queries bound to the old proxy onto the new one.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Database.Services.Internal.FlexibleTest;
using Cognex.Designer.Database.Services.Properties;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Cognex.Designer.Database.Services.Internal
{
    public abstract partial class DatabaseBase : ProjectComponentContainer, IDatabaseComponent
    {
        /// <summary>
        /// Names from the last GetTableList call; null until the first refresh, which
        /// AvailableTables turns into an empty array.
        /// </summary>
        private string[] TableList;

        /// <summary>
        /// Definitions loaded through the Tables setter, held apart from CurrentTables so they can
        /// be applied after Connect by the restore and buffer-size steps.
        /// </summary>
        private TableDefinition[] _tempTables;

        /// <summary>
        /// Sets the shared logger once, before any instance can log through it.
        /// </summary>
        static DatabaseBase()
        {
            Log = LogManager.GetLogger(typeof(DatabaseBase));
        }

        public bool AutoPublish { get; set; }

        public string[] AvailableTables => TableList ?? new string[0];

        public DbConnection Connection { get; private set; }

        public string ConnectionString { get; set; }

        public ObservableCollection<ITableProxy> CurrentTables { get; } = new ObservableCollection<ITableProxy>();

        public virtual bool IsConnected => true;

        public bool IsEditable => GetIsEditable();

        public bool IsTSql => GetIsTsql();

        public object Lock { get; } = new object();

        /// <summary>
        /// The getter builds fresh definitions from the live proxies on each read, so saving
        /// reflects current state. The setter never touches CurrentTables, so reading after a write
        /// does not return the written array.
        /// </summary>
        [Saved]
        public TableDefinition[] Tables
        {
            get
            {
                return CurrentTables.Select(t =>
                {
                    TableDefinition table = new TableDefinition
                    {
                        Name = t.Name,
                        BufferSize = t.BufferSize
                    };
                    // ToArray gives each definition its own array of the proxy's columns at the
                    // time of the read.
                    table.DataColumns = t.DataColumns.ToArray();
                    return table;
                }).ToArray();
            }

            set
            {
                _tempTables = value;
            }
        }

        protected bool RestoreDataBaseIfNotFound { get; set; }

        public virtual void AddColumns(string tableName, IEnumerable<DataColumn> columnsToAdd)
        {
            // Membership is checked against the cached list, so a table created elsewhere since
            // the last refresh is treated as absent and the call silently returns.
            if (!AvailableTables.Contains(tableName))
            {
                return;
            }

            Microsoft.DataBase.TableModificationMethods.AddColumns(Connection, tableName, columnsToAdd, null);
        }

        public void Connect()
        {
            try
            {
                // Connection is replaced on every call; any earlier connection is disposed first.
                Connection?.Dispose();
                Connection = CreateConnection();
                Connection.Open();

                RefreshTableList();
                OnConnect();
            }
            catch (Exception ex)
            {
                // Failures from creating, opening, refreshing or OnConnect all end here without
                // rethrowing. RestoreDatabase then supplies proxies for saved definitions even
                // though no live table backs them.
                Log.WarnException(
                    string.Format(Resources.CannotConnectToDatabase, ConnectionString),
                    ex);

                RestoreDatabase();
            }
        }

        public virtual DbCommand CreateCommand()
        {
            return Connection.CreateCommand();
        }

        public void CreateTable(
            string tableName,
            params DataColumn[] columns)
        {
            CreateDatabaseTable(tableName, columns);
            RefreshTableList();
        }

        public virtual void DeleteTable(string tableName)
        {
            if (AvailableTables.Contains(tableName))
            {
                // The queries are copied to an array first so RemoveChild does not change the
                // sequence being enumerated.
                var queryToDelete = ChildComponents.OfType<Query>().ToArray();
                foreach (var query in queryToDelete)
                {
                    if (query.SelectedTable == tableName)
                    {
                        RemoveChild(query);
                    }
                }

                using (DbCommand command = CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Embedded double quotes are doubled so the name stays a single quoted
                    // identifier, for example a"b becomes "a""b".
                    command.CommandText = $"DROP TABLE \"{tableName.Replace("\"", "\"\"")}\" IF EXISTS";
                    command.ExecuteNonQuery();
                }

                // The refresh removes the proxy of the dropped table, because its name is no
                // longer reported.
                RefreshTableList();
            }
        }

        public virtual void Disconnect()
        {
            Connection?.Close();
            OnDisconnected();
        }

        public void Reset()
        {
            // A snapshot is needed because each DeleteTable call replaces TableList through
            // RefreshTableList.
            string[] tables = AvailableTables.ToArray();
            foreach (string table in tables)
            {
                DeleteTable(table);
            }
        }

        public void UpdateColumns(string tableName, IEnumerable<DataColumn> newColumns, Action<string, int> progress = null)
        {
            if (!AvailableTables.Contains(tableName))
            {
                return;
            }

            // Progress receives a message and a percent. The rebuild path reports 0, 2, 5, then 5
            // to 95 while copying, then 95 and 100. The other path reports 0, then 10, then
            // whatever AddColumns reports, then 100.
            progress?.BeginInvoke(Cognex.Designer.Database.Services.Properties.Resources.UpdatingTable, 0, null, null);
            List<DataColumn> currentColumns = GetColumnList(tableName).ToList();
            List<DataColumn> newColumnsList = newColumns.ToList();
            // Except compares with DataColumn equality, so a column whose definition changed can
            // appear in both removedColumns and addedColumns.
            List<DataColumn> removedColumns = currentColumns.Except(newColumnsList).ToList();
            List<DataColumn> addedColumns = newColumnsList.Except(currentColumns).ToList();
            // Comparing counts and then positions also catches reordering. For current [A,B] and
            // new [B,A], both Except results are empty and the counts match, but index 0 differs,
            // so isChanged becomes true.
            bool isChanged = currentColumns.Count != newColumnsList.Count;

            if (!isChanged)
            {
                for (int i = 0; i < currentColumns.Count; i++)
                {
                    if (!currentColumns[i].Equals(newColumnsList[i]))
                    {
                        isChanged = true;
                        break;
                    }
                }
            }

            // Any change in count sends the code down the rebuild path. Appending C to [A,B] gives
            // counts 2 and 3, so the table is rebuilt rather than altered in place.
            if (removedColumns.Any() || isChanged)
            {
                progress?.BeginInvoke(Cognex.Designer.Database.Services.Properties.Resources.SavingData, 2, null, null);
                // The old table is renamed to the fixed name TempTable and a new one is created
                // under the original name. Old rows are then read from TempTable, and TempTable is
                // dropped at the end.
                RenameTable(tableName, "TempTable");
                Microsoft.DataBase.TableModificationMethods.CreateTable(Connection, tableName, newColumnsList);

                List<DataColumn> copyColumns = new List<DataColumn>();
                for (int i = 0; i < newColumnsList.Count; i++)
                {
                    DataColumn newColumn = newColumnsList[i];
                    // Columns are matched by name, and CheckType must accept the type conversion.
                    // New columns with no old match, or with an incompatible type, are left out
                    // and receive no copied values.
                    DataColumn columnToCopy = currentColumns.FirstOrDefault(col => col.Name.Equals(newColumn.Name));
                    if (columnToCopy != null && CheckType(newColumn.DataType, columnToCopy.DataType))
                    {
                        copyColumns.Add(newColumn);
                    }
                }

                progress?.BeginInvoke(Cognex.Designer.Database.Services.Properties.Resources.CopyingData, 5, null, null);
                // Only the values of copyColumns are read from the old table.
                var currentTable = Microsoft.DataBase.TableModificationMethods.GetRows(this, "TempTable", copyColumns);
                if (currentTable.Count > 0)
                {
                    // The copier's 0 to 100 progress is mapped onto 5 to 95. For example, 50 gives
                    // 5 + 45 = 50, and 100 gives 95.
                    Microsoft.DataBase.TableModificationMethods.CopyTableColumns(Connection, this, tableName, copyColumns, currentTable, (message, percent) => progress?.BeginInvoke(message, 5 + (int)((90.0 * percent) / 100), null, null));
                }

                progress?.BeginInvoke(Cognex.Designer.Database.Services.Properties.Resources.RemovingTemporaryData, 95, null, null);
                Microsoft.DataBase.TableModificationMethods.DeleteTable(Connection, "TempTable");
            }
            else
            {
                // This path runs only when the two lists match position by position.
                progress?.BeginInvoke(Cognex.Designer.Database.Services.Properties.Resources.UpdatingTable, 10, null, null);
                Microsoft.DataBase.TableModificationMethods.AddColumns(Connection, tableName, addedColumns, progress);
            }

            // Queries bound to the old proxy are detached before it is deleted. They are attached
            // again to the proxy that RefreshTableList creates, so they survive the proxy swap.
            var oldProxy = GetProxyForTable(tableName);
            var queries = this.GetAll<Query>().Where(q => q.Table == oldProxy).ToList();
            foreach (var query in queries)
            {
                ((IProjectComponentContainer)oldProxy.Parent).RemoveChild(query);
            }

            // The proxy is deleted first because RefreshTableList skips names that already have a
            // proxy. Deleting it forces a new TableProxy to be built for the updated table.
            DeleteProxy(tableName);
            RefreshTableList();
            var newProxy = GetProxyForTable(tableName);
            foreach (var query in queries)
            {
                ((IProjectComponentContainer)newProxy.Parent).AddChild(query);
            }

            progress?.BeginInvoke(Cognex.Designer.Database.Services.Properties.Resources.CompletedTableUpdate, 100, null, null);
        }

        protected virtual void CreateDatabaseTable(
                    string tableName,
                    params DataColumn[] columns)
        {
            Microsoft.DataBase.TableModificationMethods.CreateTable(Connection, tableName, columns);
        }

        protected virtual bool GetIsEditable()
        {
            return true;
        }

        protected virtual void OnConnect()
        {
        }

        protected virtual void OnDisconnected()
        {
        }

        /// <summary>
        /// Children that are not queries are neither registered here nor passed to the base. A
        /// query without a selected table uses the base registration. Any other query is registered
        /// under its table's proxy and published when AutoPublish is set.
        /// </summary>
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

            var proxy = GetProxyForTable(query.SelectedTable);

            LifecycleService.RegisterComponent(query, query.QueryName, proxy);

            if (!this.AutoPublish)
            {
                return;
            }

            query.Publish();
        }

        protected override void OnRegisterComplete()
        {
            // Connecting here, after registration, means the definitions stored by the Tables
            // setter are already available for the restore steps below.
            Connect();

            if (RestoreDataBaseIfNotFound)
            {
                RestoreDeletedExpectedTables();
            }

            // Only BufferSize is carried over from the saved definitions. Definitions whose table
            // has no proxy are skipped.
            if (_tempTables != null)
            {
                var tempTables = _tempTables;

                foreach (var table in tempTables)
                {
                    var proxy = this.CurrentTables.FirstOrDefault(t => t.Name == table.Name);
                    if (proxy == null)
                    {
                        continue;
                    }

                    proxy.BufferSize = table.BufferSize;
                }
            }

            base.OnRegisterComplete();
        }

        /// <summary>
        /// Creates each saved table that has no proxy. Because CreateTable refreshes the list,
        /// later iterations see the new table.
        /// </summary>
        protected void RestoreDeletedExpectedTables()
        {
            if (_tempTables == null)
            {
                return;
            }

            var tables = _tempTables;

            for (var i = 0; i < tables.Length; i++)
            {
                var expectedTable = tables[i];

                if (CurrentTables.FirstOrDefault(t => t.Name == expectedTable.Name) != null)
                {
                    continue;
                }

                this.CreateTable(expectedTable.Name, expectedTable.DataColumns);
                Log.Warn(string.Format(Resources.ExpectedTableIsMissing, expectedTable.Name, this.Name));
            }
        }

        protected void SetName(string name)
        {
        }

        /// <summary>
        /// Decides whether values of a column of currentType may be copied into a column of
        /// newType. Equal types always pass, int to double passes, and DateTime to double fails. A
        /// newType outside the handled set is logged and rejected.
        /// </summary>
        private bool CheckType(Type newType, Type currentType)
        {
            if (newType == currentType)
            {
                return true;
            }

            if (newType == typeof(bool))
            {
                return currentType == typeof(int) || currentType == typeof(double) || currentType == typeof(string);
            }

            if (newType  == typeof(string))
            {
                return currentType == typeof(int) || currentType == typeof(double) || currentType == typeof(bool) || currentType == typeof(DateTime);
            }

            if (newType == typeof(double))
            {
                if (currentType == typeof(int))
                {
                    return true;
                }

                return currentType == typeof(bool) || currentType == typeof(string);
            }

            if (newType == typeof(int))
            {
                return currentType == typeof(double) || currentType == typeof(string) || currentType == typeof(bool);
            }

            if (newType == typeof(DateTime))
            {
                return currentType == typeof(string);
            }

            Log.Warn($"{newType.Name} type is not handled.");
            return false;
        }

        private bool ContainsTableProxy(string tableName)
        {
            return CurrentTables.Any(x => x.Name == tableName);
        }

        /// <summary>
        /// Adds an unbacked proxy for each saved definition whose name has no proxy. No database
        /// table is created.
        /// </summary>
        private void RestoreDatabase()
        {
            if (_tempTables == null)
            {
                return;
            }

            var tables = _tempTables;
            for (var i = 0; i < tables.Length; i++)
            {
                var table = tables[i];

                if (this.ContainsTableProxy(table.Name))
                {
                    continue;
                }

                var tableProxy = new TableProxy(this, table);
                CurrentTables.Add(tableProxy);

                // Before this container has a Handle, proxies are only added to the collection and
                // are not registered.
                if (this.Handle != null)
                {
                    LifecycleService.RegisterComponent(tableProxy, table.Name, this);
                }
            }
        }

        private ITableProxy GetProxyForTable(string tableName)
        {
            return this.CurrentTables.FirstOrDefault(x => x.Name == tableName);
        }

        private void DeleteProxy(string tableName)
        {
            var proxy = GetProxyForTable(tableName);
            // Only registered proxies go through DeleteComponent. The proxy leaves CurrentTables
            // either way.
            if (proxy.Handle != null)
            {
                ComponentFactory.DeleteComponent(proxy);
            }

            CurrentTables.Remove(proxy);
        }

        /// <summary>
        /// Runs two passes: the first adds proxies for newly reported names, and the second removes
        /// proxies whose names are no longer reported.
        /// </summary>
        private void RefreshTableList()
        {
            TableList = GetTableList();
            var availableTables = TableList;

            foreach (var table in availableTables)
            {
                if (ContainsTableProxy(table))
                {
                    continue;
                }

                var tableProxy = new TableProxy(this, table);
                CurrentTables.Add(tableProxy);

                if (this.Handle != null)
                {
                    LifecycleService.RegisterComponent(tableProxy, table, this);
                }
            }

            // The second pass iterates a copy because DeleteProxy removes items from
            // CurrentTables.
            foreach (var unnecessaryTable in CurrentTables.ToArray())
            {
                if (TableList.All(t => t != unnecessaryTable.Name))
                {
                    DeleteProxy(unnecessaryTable.Name);
                }
            }
        }

        private static ILogger Log { get; }
    }
}
