/*
 * Wraps a database connection as a project component. It opens the connection, keeps one table
 * proxy per table the server reports, and changes the schema (create, drop, alter tables) while
 * keeping the proxies and the queries attached to them in step. Subclasses supply the connection,
 * commands, table and column listings and renaming. After each schema change this class calls
 * UpdateTableList to bring the proxies back in line. Table definitions given to the Tables setter
 * are used when registration completes: to recreate missing tables, to reapply buffer sizes, or to
 * build virtual proxies when connecting fails.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Database.Internal
{
    public abstract class Database : ProjectComponentContainer, IDatabase
    {
        protected bool RestoreDataBaseIfNotFound { get; set; }
        /// <summary>
        /// Returns a dedicated object for callers to lock on; the methods in this class do not take
        /// it themselves.
        /// </summary>
        public object Lock { get { return dataBaseLock; } }
        /// <summary>
        /// Before the first successful table listing this is an empty array, so the Contains checks
        /// in DeleteTable, AddColumns and UpdateColumns return early instead of throwing.
        /// </summary>
        public string[] AvailableTables { get { return tableList ?? new string[0]; } }
        public ObservableCollection<ITableProxy> CurrentTables { get { return tables; } }
        public bool IsEditable { get { return GetIsEditable(); } }
        public DbConnection Connection { get { return connection; } }
        public bool AutoPublish { get; set; }
        public String ConnectionString { get; set; }
        public bool IsTSql { get { return GetIsTSQL(); } }
        public virtual bool IsConnected { get { return true; } }
        
        [Saved]
        public TableDefinition[] Tables
        {
            // The getter builds definitions from the live proxies, not from the field the setter
            // fills. What gets saved therefore matches the current tables, while the assigned
            // value only feeds the restore and buffer-size steps at registration.
            get { return CurrentTables.Select(proxy => TableDefinitionFromProxy(proxy)).ToArray(); }
            set { tableDefinitions = value; }
        }
        
        public void Connect()
        {
            try
            {
                // Disposes the previous connection before replacing it, so calling Connect again
                // does not leave the old one open.
                connection?.Dispose();
                connection = CreateConnection();
                connection.Open();
                UpdateTableList();

                // The subclass hook runs only after the proxies reflect the server's table list.
                OnConnect();
            }
            catch(Exception ex)
            {
                // A failure at any step (creating, opening or listing) is logged and swallowed.
                // Saved definitions then become virtual proxies so the tables still appear, and
                // tableList keeps its earlier value.
                log.WarnException(Name, ex);
                LoadTablesFromApplicationComponentContainer();
            }
        }

        public void CreateTable(string tableName, params DataColumn[] columns)
        {
            CreateDatabaseTable(tableName, columns);
            // The refresh adds a proxy for the table just created.
            UpdateTableList();
        }
        
        public virtual void Disconnect()
        {
            connection.Close();
        }
       
        public virtual void DeleteTable(string tableName)
        {
            // Names not in the last listing are ignored without error.
            if (!AvailableTables.Contains(tableName))
            {
                return;
            }
            // Copied to an array because RemoveChild changes ChildComponents while the loop runs.
            var queries = ChildComponents.OfType<Query>().ToArray();
            
            for(int i = 0; i < queries.Length; i ++)
            {
                var query = queries[i];
                if(query.SelectedTable == tableName)
                {
                    RemoveChild(query);
                }
            }

            using (var cmd = CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // The drop only runs if the name exists as a user table, so a table removed since
                // the last listing raises no error.
                cmd.CommandText = string.Format("IF OBJECT_ID('{0}', 'U') IS NOT NULL DROP TABLE {0}", tableName);
                cmd.ExecuteNonQuery();
            }
            // The refresh removes the dropped table's proxy.
            UpdateTableList();
        }
        
        public void AddColumns(string tableName, IEnumerable<DataColumn> columnsToAdd)
        {
            if(!AvailableTables.Contains(tableName))
            {
                return;
            }

            // No progress callback is passed here.
            Queries.AddColumns(connection, tableName, columnsToAdd, null);

        }

        public void UpdateColumns(string tableName, IEnumerable<DataColumn> newColumns, Action<string, int> progress = null)
        {
            if (!AvailableTables.Contains(tableName))
            {
                return;
            }

           
            if (progress != null)
            {
                progress.BeginInvoke("Configuring columns...", 0, null, null);
            }

            var oldColumnsList = GetColumnList(tableName).ToList();       
            var newColumnList = newColumns.ToList();

           
            // A column counts as removed when no new column is Equal to it; added columns are
            // found the same way in reverse.
            var removedColumns = oldColumnsList.Where(col => !newColumns.Any(newCol => col.Equals(newCol))).ToList();
            var addedColumns = newColumnList.Where(col => !oldColumnsList.Any(oldCol => col.Equals(oldCol))).ToList();

            // Different counts are treated as a layout change at once; otherwise columns are
            // compared by position. Example: old [A,B], new [B,A] differ at index 0 and take the
            // rebuild path. Old [A], new [A,C] differ in count, so appending also takes the
            // rebuild path.
            var columnOrderChanged = oldColumnsList.Count != newColumnList.Count;

            if (!columnOrderChanged)
            {
                for (int i = 0; i < oldColumnsList.Count; i++)
                {
                    var oldColumn = oldColumnsList[i];

                    if (!oldColumn.Equals(newColumnList[i]))
                    {
                        columnOrderChanged = true;
                        break;
                    }
                }
            }

            if (removedColumns.Count() > 0 || columnOrderChanged) // Column ordering or deletion change.  Need to drop table and add new table
            {
                if (progress != null)
                {
                    progress.BeginInvoke("Preserving data...", 2, null, null);
                }

                // The existing table is moved aside under a fixed name and an empty table with the
                // new layout is created under the original name.
                RenameTable(tableName, "__TempTable");
                Queries.CreateTable(connection, tableName, newColumnList);

                var columnsToMove = new List<DataColumn>();
                for (int i = 0; i < newColumnList.Count; i++)
                {
                    var newColumn = newColumnList[i];
                    // Old columns are matched by name, not by Equals, so a column whose type
                    // changed can still carry its data when CompareDataColumnType accepts the
                    // pair.
                    var oldColumn = oldColumnsList.FirstOrDefault(col => col.Name == newColumn.Name);

                    // The new type is passed as the first argument. For example, new int with old
                    // string is accepted through the int branch.
                    if ((oldColumn != null) && CompareDataColumnType(newColumn.DataType, oldColumn.DataType))
                        columnsToMove.Add(newColumn);
                }

                if (progress != null)
                {
                    progress.BeginInvoke("Reinserting data...", 5, null, null);
                }

                // Only the carried columns are read back from the moved-aside table.
                var data = Queries.SelectAndConvertData(this, "__TempTable", columnsToMove);
                if (data.Count > 0)
                    Queries.InsertInto(connection, this, tableName, columnsToMove, data, (m, p) => { if (progress != null) progress(m, 5 + (int)(90.0 * p / 100.0)); });

                if (progress != null)
                {
                    progress.BeginInvoke("Cleaning up...", 95, null, null);
                }

                // Dropping the moved-aside table discards any column that was not carried over.
                Queries.DeleteTable(connection, "__TempTable");
            }
            else // Only adding new columns were done.  Append columns
            {
                if (progress != null)
                {
                    progress.BeginInvoke("Appending new columns...", 10, null, null);
                }

                Queries.AddColumns(connection, tableName, addedColumns, progress);
            }

            // Queries bound to the old proxy are detached first, the proxy is removed and
            // recreated by UpdateTableList, and then the same queries are attached to the new
            // proxy, so they keep their identity.
            {
                // The old proxy has to be looked up before it is removed, so its queries can be
                // found.
                var oldProxy = this.tableProxy(tableName);
                var queries = this.GetAll<Query>().Where(q => q.Table == oldProxy).ToList();

                foreach (var q in queries)
                    ((IProjectComponentContainer)oldProxy.Parent).RemoveChild(q);
                
                RemoveTableProxy(tableName);

                // The table is still listed, so the refresh creates a fresh TableProxy for it
                // under the same name.
                UpdateTableList();

                var proxy = this.tableProxy(tableName);
                // The same query objects are re-added under the new proxy's parent container.
                foreach(var q in queries)
                    ((IProjectComponentContainer)proxy.Parent).AddChild(q);

                if (progress != null)
                    progress.BeginInvoke("Done!", 100, null, null);
            }
        }

        public void Reset()
        {
            // A snapshot is taken so the loop does not rely on tableList, which each DeleteTable
            // replaces.
            var currentTables = AvailableTables.ToArray();
            foreach(var tableName in currentTables)
            {
                DeleteTable(tableName);
            }
        }

        /// <summary>
        /// Provider-specific pieces each subclass must supply.
        /// </summary>
        public abstract DbParameter CreateParameter();
        public abstract DbConnection CreateConnection();
        public abstract string[] GetTableList();
        public abstract bool GetIsTSQL();
        public abstract DataColumn[] GetColumnList(string tableName);

        public virtual DbCommand CreateCommand()
        {
            // Uses the current Connection, so Connect must have succeeded first.
            return (DbCommand)Connection.CreateCommand();
        }

        public abstract void RenameTable(string currentTableName, string newTableName);

        /// <summary>
        /// A Query with a selected table is registered under that table's proxy with its QueryName,
        /// and is published immediately when AutoPublish is set. A Query without a table goes
        /// through the base registration.
        /// </summary>
        protected override void OnRegisterChild(IProjectComponent component)
        {
            var query = component as Query;
            if(query != null)
            {
                if (!String.IsNullOrEmpty(query.SelectedTable))
                {
                    var proxy = this.tableProxy(query.SelectedTable);
                    Host.Register.RegisterComponent(query, query.QueryName, (IApplicationComponent)proxy);
                    if (AutoPublish)
                    {
                        query.Publish();
                    }
                }
                else
                {
                    base.OnRegisterChild(component);
                }
            }
        }

        /// <summary>
        /// Hook for subclasses; it runs only after a successful connect and table refresh.
        /// </summary>
        protected virtual void OnConnect()
        {
        }

        /// <summary>
        /// Virtual so subclasses can change how tables are created. CreateTable always refreshes
        /// the proxies afterwards.
        /// </summary>
        protected virtual void CreateDatabaseTable(string tableName, params DataColumn[] columns)
        {
            Queries.CreateTable(connection, tableName, columns);
        }
        protected virtual bool GetIsEditable()
        {
            return true;
        }

        protected void SetName( string name )
        {
        }

        /// <summary>
        /// Connect runs first so CurrentTables is filled before missing tables are restored. Buffer
        /// sizes are then copied from saved definitions onto proxies with matching names;
        /// definitions with no matching proxy are skipped.
        /// </summary>
        protected override void OnRegisterComplete()
        {
            Connect();
            if (RestoreDataBaseIfNotFound)
            {
                RestoreDeletedExpectedTables();
            }

            if (tableDefinitions != null)
            {
                foreach (var definition in tableDefinitions)
                {
                    var proxy = CurrentTables.FirstOrDefault(t => t.Name == definition.Name);
                    if (proxy != null)
                    {
                        proxy.BufferSize = definition.BufferSize;
                    }
                }
            }

            base.OnRegisterComplete();
        }

        /// <summary>
        /// Missing tables go through CreateTable, so each one also gets a proxy. The warning is
        /// logged after creation.
        /// </summary>
        protected void RestoreDeletedExpectedTables()
        {
            if (tableDefinitions != null)
            {
                foreach (var expectedTable in tableDefinitions)
                {
                   var proxy = CurrentTables.FirstOrDefault(t => t.Name == expectedTable.Name);
                   if (proxy == null)
                   {
                        CreateTable(expectedTable.Name, expectedTable.DataColumns);
                        log.Warn(String.Format("Creating missing table '{0}' from database {1} because it does not exist",  expectedTable.Name, Name));
                   }
                }
            }
        }

        /// <summary>
        /// Returns true for identical types and for set pairs among bool, int, double, string and
        /// DateTime. (DateTime, string) passes. (DateTime, int) fails without logging. A first type
        /// outside these five, such as float, is logged and rejected.
        /// </summary>
        private bool CompareDataColumnType(Type oldDataColumnDataType, Type newDataColumnDataType)
        {
            if (oldDataColumnDataType == newDataColumnDataType)
                return true;

            if(oldDataColumnDataType == typeof(bool))
            {
                if (newDataColumnDataType == typeof(int))
                    return true;
                if (newDataColumnDataType == typeof(double))
                    return true;
                return newDataColumnDataType == typeof(string);
            }
            else if(oldDataColumnDataType == typeof(int))
            {
                if (newDataColumnDataType == typeof(double))
                    return true;
                if (newDataColumnDataType == typeof(string))
                    return true;
                return newDataColumnDataType == typeof(bool);
            }
            else if (oldDataColumnDataType == typeof(double))
            {
                if (newDataColumnDataType == typeof(int) || newDataColumnDataType == typeof(string))
                    return true;
                return newDataColumnDataType == typeof(bool);
            }
            else if (oldDataColumnDataType == typeof(string))
            {
                if (newDataColumnDataType == typeof(bool))
                    return true;
                if (newDataColumnDataType == typeof(int))
                    return true;
                if (newDataColumnDataType == typeof(double))
                    return true;
                return newDataColumnDataType == typeof(DateTime);
            }
            else if (oldDataColumnDataType == typeof(DateTime))
            {
                return newDataColumnDataType == typeof(string);
            }

            log.Warn("Column Type is unrecognized: " + oldDataColumnDataType.Name);
            return false;
        }

        #region Private Methods

        /// <summary>
        /// Only definitions without an existing proxy get a VirtualTableProxy. It is registered
        /// with the host only when this component already has a Handle.
        /// </summary>
        private void LoadTablesFromApplicationComponentContainer()
        {
            if (tableDefinitions != null)
            {
                foreach (var definition in tableDefinitions)
                {
                    if (DoesTableExist(definition.Name))
                    {
                        continue;
                    }

                    var proxy = new VirtualTableProxy(this, definition);
                    tables.Add(proxy);
                    if (this.Handle != null)
                    {
                        Host.Register.RegisterComponent((IApplicationComponent)proxy, definition.Name, this);
                    }
                }
            }
        }

        /// <summary>
        /// The proxy is deleted from the host before being removed from the local collection.
        /// </summary>
        private void RemoveTableProxy(string tableName)
        {
            var proxy = this.tableProxy(tableName);
            Host.Addins.DeleteComponent((IApplicationComponent)proxy);
            tables.Remove(proxy);
        }

        /// <summary>
        /// Works in two passes: first it adds proxies for newly listed names, then it removes
        /// proxies whose names are no longer listed, virtual ones included.
        /// </summary>
        private void UpdateTableList()
        {
            tableList = GetTableList();
            foreach(var tableName in tableList)
            {
                if (DoesTableExist(tableName))
                {
                    continue;
                }

                var tableProxy = new TableProxy(this, tableName);
                tables.Add(tableProxy);
                if (this.Handle != null)
                {
                    Host.Register.RegisterComponent((IApplicationComponent)tableProxy, tableName, this);
                }
            }

            // Copied because RemoveTableProxy changes tables during the loop.
            var currentTables = tables.ToArray();
            foreach(var proxy in currentTables)
            {
                var tableName = proxy.Name;
                if(tableList.All(t => t != tableName))
                {
                    RemoveTableProxy(tableName);
                }
            }
           
        }

        private bool DoesTableExist(string tableName)
        {
            return tables.Any(t => t.Name == tableName);
        }

        private ITableProxy tableProxy(string tableName)
        {
            return tables.FirstOrDefault(t => t.Name == tableName);
        }

        /// <summary>
        /// Builds a saveable snapshot of a proxy's name, buffer size and columns.
        /// </summary>
        private static TableDefinition TableDefinitionFromProxy(ITableProxy proxy)
        {
            var result = new TableDefinition();
            result.Name = proxy.Name;
            result.BufferSize = proxy.BufferSize;
            result.DataColumns = proxy.DataColumns.ToArray();
            return result;
        }
        
        #region Properties

        private object dataBaseLock = new object();
        DbConnection connection;
        string[] tableList;
        /// <summary>
        /// CurrentTables hands out this same instance, so observers see every add and remove made
        /// here.
        /// </summary>
        private readonly ObservableCollection<ITableProxy> tables = new ObservableCollection<ITableProxy>();
        private static readonly NLog.Logger log = SystemLog.GetCurrentClassLogger();
        /// <summary>
        /// Stays null until the Tables setter runs. Every reader checks for null first.
        /// </summary>
        private TableDefinition[] tableDefinitions = null;
        #endregion

        #endregion
    }
}
