/*
 * Keeps a database connection for a project component and mirrors the database's tables as proxy
 * objects in CurrentTables, updating them after every schema change. Connect opens a new
 * connection and calls RefreshTables, which reloads the table names and adds or removes proxies to
 * match. If connecting fails, placeholders built from the saved table definitions stand in so that
 * links still load. OnRegisterComplete reads the saved definitions that arrive through the Tables
 * setter: it connects, may recreate missing tables, then reapplies buffer sizes. UpdateColumns
 * either appends columns or rebuilds a table through a temporary copy, then moves the table's
 * queries from the old proxy to the new one.
 */
namespace Cognex.Designer.Database.Services.Internal
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Database.Internal;
    using Cognex.Designer.Database.Services.Properties;
    using Cognex.Diagnostics.Logging;
    using DbConnectionExtensions;

    public abstract partial class DatabaseBase : ProjectComponentContainer, IDatabaseComponent
    {
        private static readonly ILogger Log;

        /// <summary>
        /// Names from the last RefreshTables. This stays null until the first successful refresh,
        /// so until then AvailableTables is empty and the table-changing methods return early.
        /// </summary>
        private string[] tableNames;

        /// <summary>
        /// Definitions set through Tables during loading. CreatePlaceholders,
        /// RestoreDeletedExpectedTables and OnRegisterComplete read them; the Tables getter does
        /// not.
        /// </summary>
        private TableDefinition[] savedTables;

        static DatabaseBase()
        {
            Log = LogManager.GetLogger(typeof(DatabaseBase));
        }

        /// <summary>
        /// Gets or sets a value indicating whether queries should be published automatically when they are registered.
        /// </summary>
        public bool AutoPublish { get; set; }

        public string[] AvailableTables =>
            this.tableNames ?? new string[0];

        public DbConnection Connection { get; private set; }

        /// <summary>
        /// Gets or sets connection string for database.
        /// </summary>
        /// <remarks>
        /// 'this.Connection.ConnectionString' cannot be used because it breaks TSql connections.
        /// </remarks>
        public string ConnectionString { get; set; }

        public ObservableCollection<ITableProxy> CurrentTables { get; } = new ObservableCollection<ITableProxy>();

        public virtual bool IsConnected
            => true;

        public bool IsEditable
            => this.GetIsEditable();

        public bool IsTSql
            => this.GetIsTsql();

        /// <summary>
        /// Gets a lock object to synchronize changes in runtime mode.
        /// </summary>
        public object Lock { get; } = new object();

        /// <summary>
        /// Gets or sets list of contained tables for collection and serialization.
        /// </summary>
        [Saved]
        public TableDefinition[] Tables
        {
            // Each read builds new definitions from the live proxies, so what is saved reflects
            // the current tables rather than what was last set. DataColumns is copied into a new
            // array.
            get => CurrentTables.Select(t => new TableDefinition
            {
                Name = t.Name,
                BufferSize = t.BufferSize,
                DataColumns = t.DataColumns.ToArray(),
            }).ToArray();
            set => this.savedTables = value;
        }

        /// <summary>
        /// Do not enable for datafiles or in cases where the database files will not be always present as expected.
        /// </summary>
        protected bool RestoreDataBaseIfNotFound { get; set; } = true;

        public virtual void AddColumns(string tableName, IEnumerable<DataColumn> columnsToAdd)
        {
            // Unknown tables are ignored silently; AvailableTables is empty until a successful
            // refresh, so calling this before a connection returns without changes.
            if (!this.AvailableTables.Contains(tableName))
            {
                return;
            }

            DbConnectionHelpers.CreateTable(this.Connection, tableName, columnsToAdd, null);
        }

        public void Connect()
        {
            try
            {
                // The previous connection is disposed before a replacement is created, so calling
                // Connect again does not leave the earlier connection open.
                this.Connection?.Dispose();
                this.Connection = (DbConnection)this.CreateConnection();
                this.Connection.Open();
                // Proxies are refreshed only after Open succeeds, and OnConnect runs after that,
                // so overrides already see a filled CurrentTables.
                this.RefreshTables();
                this.OnConnect();
            }
            catch (Exception e)
            {
                // Any exception from creating, opening, refreshing or OnConnect ends up here.
                // Connection keeps whatever was assigned before the failure.
                Log.WarnException(Resources.ConnectionFailed + this.ConnectionString, e);

                // Add placeholders to continue loading database on failed connection
                this.CreatePlaceholders();
            }
        }

        public virtual DbCommand CreateCommand()
        {
            return (DbCommand)this.Connection.CreateCommand();
        }

        public void CreateTable(string tableName, params DataColumn[] columns)
        {
            this.CreateDatabaseTable(tableName, columns);
            // The refresh gives the new table a proxy and makes it appear in AvailableTables,
            // which the other table methods check first.
            this.RefreshTables();
        }

        public virtual void DeleteTable(string tableName)
        {
            if (!this.AvailableTables.Contains(tableName))
            {
                return;
            }

            // The children are snapshotted with ToArray because RemoveChild changes the collection
            // while the loop runs.
            foreach (var query in this.ChildComponents.OfType<Query>().ToArray())
            {
                if (query.SelectedTable != tableName)
                {
                    continue;
                }

                this.RemoveChild(query);
            }

            using (var command = (DbCommand)this.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // Closing brackets are doubled so the name stays inside the bracket-quoted
                // identifier; for example, a]b becomes [a]]b].
                command.CommandText = string.Format(@"drop table [{0}]", tableName.Replace("]", "]]"));
                command.ExecuteNonQuery();
            }

            // The refresh drops the deleted table's proxy through RemoveDeletedTables.
            this.RefreshTables();
        }

        public virtual void Disconnect()
        {
            this.Connection?.Close();
            this.OnDisconnected();
        }

        public void Reset()
        {
            // The loop works on a copy because each DeleteTable call refreshes and replaces
            // tableNames.
            var tables = this.AvailableTables.ToArray();
            for (var i = 0; i < tables.Length; i++)
            {
                var t = tables[i];
                this.DeleteTable(t);
            }
        }

        /// <summary>
        /// The progress callback receives a message and a percentage from 0 to 100. Unknown table
        /// names return before any progress is reported.
        /// </summary>
        public void UpdateColumns(string tableName, IEnumerable<DataColumn> newColumns, Action<string, int> progress = null)
        {
            if (!this.AvailableTables.Contains(tableName))
            {
                return;
            }

            progress?.BeginInvoke("Connecting to working database.", 0, null, null);
            var colList = this.GetColumnList(tableName).ToList();
            var newColList = newColumns.ToList();

            // Check if main column changed (but keep table) OR check if data type changed
            var toRemove = colList.Except(newColList).ToList();
            var toAdd = newColList.Except(colList).ToList();
            // A rebuild is chosen when the counts differ or any position holds a column that is
            // not Equal. For example, with old [A,B] and new [A,B,C], the counts differ, so the
            // table is rebuilt even though nothing is removed.
            bool dataTypeChanged = colList.Count != newColList.Count;
            if (!dataTypeChanged)
            {
                for (int i = 0; i < colList.Count; i++)
                {
                    if (!colList[i].Equals(newColList[i]))
                    {
                        dataTypeChanged = true;
                        break;
                    }
                }
            }

            if (toRemove.Any() || dataTypeChanged)
            {
                progress?.BeginInvoke("Updating tables.", 2, null, null);

                // Move the existing table to a temp table and recreate it with the new columns
                this.RenameTable(tableName, "Temp_");
                DbConnectionHelpers.CreateTableStrict(this.Connection, tableName, newColList);

                var toPreserve = new List<DataColumn>();
                for (int i = 0; i < newColList.Count; i++)
                {
                    var newColumn = newColList[i];
                    // Columns are matched by a case-sensitive name comparison. A column that is
                    // new by name, or whose type change IsValidTypeChange rejects, is not copied
                    // and starts empty.
                    var oldColumn = colList.FirstOrDefault(col => col.Name.Equals(newColumn.Name));
                    if (oldColumn != null && IsValidTypeChange(newColumn.DataType, oldColumn.DataType))
                    {
                        toPreserve.Add(newColumn);
                    }
                }

                progress?.BeginInvoke("Moving data to updated table", 5, null, null);
                var movedColumns = DbConnectionHelpers.SelectRows(this, "Temp_", toPreserve);
                if (movedColumns.Count > 0)
                {
                    // Insert progress p from 0 to 100 is mapped into the 5 to 95 range; for
                    // example, p=50 reports 5+45=50.
                    DbConnectionHelpers.InsertRows(this.Connection, this, tableName, toPreserve, movedColumns, (m, p) => progress?.BeginInvoke(m, 5 + (int)(90d * p / 100d), null, null));
                }

                progress?.BeginInvoke("Cleaning up temp tables", 95, null, null);
                DbConnectionHelpers.DropTable(this.Connection, "Temp_");
            }
            else
            {
                progress?.BeginInvoke("Updating table structure", 10, null, null);
                // This branch keeps the existing table and hands the remaining columns and the
                // progress callback to the helper.
                DbConnectionHelpers.CreateTable(this.Connection, tableName, toAdd, progress);
            }

            // The proxy must be fetched before DeleteProxy removes it, because the queries are
            // found by reference to it.
            var oldProxy = this.GetProxy(tableName);

            // Temporarily take the queries off the tableProxy.  Re-add at a later time.
            var queries = this.GetAll<Query>().Where(q => q.Table == oldProxy).ToList();
            foreach (var query in queries)
            {
                oldProxy.Parent.RemoveChild(query);
            }

            this.DeleteProxy(tableName);
            this.RefreshTables();
            var proxy = this.GetProxy(tableName);
            foreach (var query in queries)
            {
                proxy.Parent.AddChild(query);
            }

            progress?.BeginInvoke(Resources.CompletedTableUpdate, 100, null, null);
        }

        /// <summary>
        /// Create a table in the working database.
        /// </summary>
        /// <param name="tableName">Name of table to create.</param>
        /// <param name="columns">List of columns to create in the table.</param>
        protected virtual void CreateDatabaseTable(string tableName, params DataColumn[] columns)
        {
            DbConnectionHelpers.CreateTableStrict(this.Connection, tableName, columns);
        }

        protected virtual bool GetIsEditable()
        {
            return true;
        }

        /// <summary>
        /// Create missing tables to continue loading the database with placeholder settings.
        /// </summary>
        /// <remarks>
        /// Serialization detects tables that currently do not exist and creates placeholders to keep existing links.
        /// </remarks>
        private void CreatePlaceholders()
        {
            var tables = this.savedTables;
            if (tables == null)
            {
                return;
            }

            // Create missing tables before session to allow queries to properly serialize into their link fields even with session failure
            foreach (var savedTable in tables)
            {
                // Only names missing from CurrentTables get placeholders, so proxies that already
                // exist are left untouched.
                var table = this.CurrentTables.FirstOrDefault(t => t.Name == savedTable.Name);
                if (table == null)
                {
                    var proxy = new PlaceholderTableProxy(this, savedTable);
                    this.CurrentTables.Add(proxy);
                    // Placeholders join the global register only when this component already has a
                    // Handle, in the same way RefreshTables treats real proxies.
                    if (this.Handle != null)
                    {
                        GlobalComponentRegister.Instance.RegisterComponent(proxy, savedTable.Name, this);
                    }
                }
            }
        }

        protected virtual void OnConnect()
        {
        }

        protected virtual void OnDisconnected()
        {
        }

        protected override void OnRegisterChild(IProjectComponent component)
        {
            switch (component)
            {
                // Components that are not queries match no case and are not passed to the base
                // registration.
                case Query query:
                {
                    // A query without a table is registered as an ordinary child and is never
                    // auto-published.
                    if (string.IsNullOrEmpty(query.SelectedTable))
                    {
                        base.OnRegisterChild(component);
                        break;
                    }

                    ITableProxy proxy = this.GetProxy(query.SelectedTable);
                    // A query that names a table is registered under its table proxy, using
                    // QueryName as its name.
                    GlobalComponentRegister.Instance.RegisterComponent(query, query.QueryName, proxy);

                    if (this.AutoPublish)
                    {
                        query.Publish();
                    }

                    break;
                }
            }
        }

        protected override void OnRegisterComplete()
        {
            // Connecting first means CurrentTables holds either the real tables or the
            // placeholders before the restore and buffer-size steps look at it.
            this.Connect();
            if (this.RestoreDataBaseIfNotFound)
            {
                this.RestoreDeletedExpectedTables();
            }

            // Buffer sizes are reapplied from the saved definitions to proxies with the same name,
            // placeholders included. Saved tables that have no proxy are skipped.
            var tables = this.savedTables;
            if (tables != null)
            {
                for (var i = 0; i < tables.Length; i++)
                {
                    var expectedTable = tables[i];
                    var table = this.CurrentTables.FirstOrDefault(t => t.Name == expectedTable.Name);
                    if (table != null)
                    {
                        table.BufferSize = expectedTable.BufferSize;
                    }
                }
            }

            base.OnRegisterComplete();
        }

        protected void RestoreDeletedExpectedTables()
        {
            var tables = this.savedTables;
            if (tables == null)
            {
                return;
            }

            for (var i = 0; i < tables.Length; i++)
            {
                var expectedTable = tables[i];
                // Tables already present are skipped. For example, with saved [A,B] and current
                // [A], only B is created. After a failed connection, every saved name has a
                // placeholder, so nothing is recreated.
                if (this.CurrentTables.FirstOrDefault(t => t.Name == expectedTable.Name) != null)
                {
                    continue;
                }

                // CreateTable refreshes the proxies, so later iterations find the table just
                // created.
                this.CreateTable(expectedTable.Name, expectedTable.DataColumns);
                Log.Warn($"Failed to restore table '{expectedTable.Name}' for database '{this.Name}'");
            }
        }

        protected void SetName(string name)
        {
        }

        /// <summary>
        /// Values may move among bool, Int32, double and string, while DateTime converts only to
        /// and from string. For example, an old DateTime with a new Int32 returns false, and that
        /// column is not copied. Any other new type returns false unless it is identical to the old
        /// type.
        /// </summary>
        private static bool IsValidTypeChange(Type newType, Type oldType)
        {
            if (newType == oldType)
            {
                return true;
            }

            if (newType == typeof(bool))
            {
                return oldType == typeof(Int32) || oldType == typeof(double) || oldType == typeof(string);
            }

            if (newType == typeof(Int32))
            {
                return oldType == typeof(double) || oldType == typeof(string) || oldType == typeof(bool);
            }

            if (newType == typeof(double))
            {
                return oldType == typeof(Int32) || oldType == typeof(string) || oldType == typeof(bool);
            }

            if (newType == typeof(string))
            {
                return oldType == typeof(bool) || oldType == typeof(Int32) || oldType == typeof(double) || oldType == typeof(DateTime);
            }

            if (newType == typeof(DateTime))
            {
                return oldType == typeof(string);
            }

            Log.Warn("Database Schema Generation using type not previously handled: " + newType.Name);
            return false;
        }

        private bool HasTableProxy(string tableName)
        {
            return this.CurrentTables.Any(t => t.Name == tableName);
        }

        private ITableProxy GetProxy(string tableName)
        {
            return this.CurrentTables.FirstOrDefault(t => t.Name == tableName);
        }

        private void DeleteProxy(string tableName)
        {
            var proxy = this.GetProxy(tableName);
            // Only proxies with a Handle go through the component factory, but every proxy is
            // removed from CurrentTables. The name is expected to have a proxy.
            if (proxy.Handle != null)
            {
                this.componentFactory.DeleteComponent(proxy);
            }

            this.CurrentTables.Remove(proxy);
        }

        /// <summary>
        /// Create missing table proxies and remove those of deleted tables.
        /// </summary>
        private void RefreshTables()
        {
            // The name list is reloaded from the database on each refresh, and AvailableTables
            // reads it directly.
            this.tableNames = this.GetTableList();

            // Create missing table proxies
            foreach (var name in this.tableNames)
            {
                if (this.HasTableProxy(name))
                {
                    continue;
                }

                var tableProxy = new TableProxy(this, name);
                this.CurrentTables.Add(tableProxy);
                // Registration waits for a Handle, so proxies created before the component is
                // registered are only added to CurrentTables.
                if (this.Handle != null)
                {
                    GlobalComponentRegister.Instance.RegisterComponent(tableProxy, name, this);
                }
            }

            // Remove deleted tables
            this.RemoveDeletedTables();
        }

        /// <summary>
        /// Look for proxies that no longer have a matching table in the database.
        /// </summary>
        private void RemoveDeletedTables()
        {
            // The proxies are snapshotted because DeleteProxy removes entries from CurrentTables.
            // Placeholders whose names are not among the database tables are removed here as well.
            var tableProxies = this.CurrentTables.ToArray();
            for (var i = 0; i < tableProxies.Length; i++)
            {
                var t = tableProxies[i];
                if (this.tableNames.All(n => n != t.Name))
                {
                    this.DeleteProxy(t.Name);
                }
            }
        }
    }
}
