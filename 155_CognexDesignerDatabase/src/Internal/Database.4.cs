using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Data;
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;

using NLog;

namespace Cognex.Designer.Database.Internal
{
    public abstract partial class Database : ProjectComponentContainer, IDatabase
    {
        static Database()
        {
            logger = SystemLog.GetCurrentClassLogger();
        }

        #region Properties

        public string[] AvailableTables
        {
            get
            {
                return tableNames ?? new string[0];
            }
        }

        public ObservableCollection<ITableProxy> CurrentTables
        {
            get
            {
                return tables;
            }
        }

        public bool IsEditable
        {
            get
            {
                return GetIsEditable();
            }
        }

        public DbConnection Connection
        {
            get
            {
                return connection;
            }
        }

        public bool AutoPublish
        {
            get
            {
                return autoPublish;
            }

            set
            {
                autoPublish = value;
            }
        }

        public string ConnectionString
        {
            get
            {
                return connectionString;
            }

            set
            {
                connectionString = value;
            }
        }

        public bool IsTSql
        {
            get
            {
                return GetIsTSQL();
            }
        }

        public virtual bool IsConnected
        {
            get
            {
                return true;
            }
        }

        [Saved]
        public TableDefinition[] Tables
        {
            get
            {
                return CurrentTables.Select(
                    tableProxy =>
                    {
                        var table = new TableDefinition();
                        table.Name = tableProxy.Name;
                        table.BufferSize = tableProxy.BufferSize;
                        table.DataColumns = tableProxy.DataColumns.ToArray();
                        return table;
                    }).ToArray();
            }

            set
            {
                expectedTables = value;
            }
        }

        #endregion Properties

        #region Methods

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
            catch (Exception ex)
            {
                logger.WarnException("Failed to connect to database: " + ConnectionString, ex);
                Restore();
            }
        }

        public void CreateTable(string tableName, params DataColumn[] columns)
        {
            CreateDatabaseTable(tableName, columns);
            UpdateTables();
        }

        public virtual void Disconnect()
        {
            connection.Close();
        }

        public virtual void DeleteTable(string tableName)
        {
            if (!(AvailableTables as IList<string>).Contains(tableName))
                return;

            var tableList = base.ChildComponents.OfType<Query>().ToArray();

            for (int i = 0; i < tableList.Length; ++i)
            {
                Query query = tableList[i];

                if (query.SelectedTable == tableName)
                {
                    RemoveChild(query);
                }
            }

            using (DbCommand cmd = CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = string.Format(Resources.DeleteTableCommand, tableName);
                cmd.ExecuteNonQuery();
            }

            UpdateTables();
        }

        public void AddColumns(string tableName, IEnumerable<DataColumn> columnsToAdd)
        {
            if (!(AvailableTables as IList<string>).Contains(tableName))
                return;

            Queries.AddColumns(connection, tableName, columnsToAdd, null);
        }

        public void UpdateColumns(string tableName, IEnumerable<DataColumn> newColumns, Action<string, int> progress = null)
        {
            if (!(AvailableTables as IList<string>).Contains(tableName))
                return;

            if (progress != null)
                progress.BeginInvoke(Resources.SavingData, 0, null, null);

            var oldColumnsList = GetColumnList(tableName).ToList();
            var columns = newColumns.ToList();
            var columnsToDeleteOrRename = oldColumnsList.Where(oldColumn => !columns.Any(newColumn => newColumn.Equals(oldColumn))).ToList();
            var columnsToAdd = columns.Where(newColumn => !oldColumnsList.Any(oldColumn => oldColumn.Equals(newColumn))).ToList();
            bool columnIndicesChanged = oldColumnsList.Count != columns.Count;

            // Compare starting columns to ending columns if there are the same number of columns
            if (!columnIndicesChanged)
            {
                for (int i = 0; i < oldColumnsList.Count; i++)
                {
                    var oldCol = oldColumnsList[i];
                    if (!oldCol.Equals(columns[i]))
                    {
                        columnIndicesChanged = true;
                        break;
                    }
                }
            }

            // We have to delete and re-create the table if some existing columns were deleted or renamed
            if (columnsToDeleteOrRename.Count() > 0 || columnIndicesChanged)
            {
                if (progress != null)
                    progress.BeginInvoke(Resources.CreatingTable, 2, null, null);
                RenameTable(tableName, "BackupTable");

                Queries.CreateTable(connection, tableName, columns);

                var validColumns = new List<DataColumn>();
                foreach (var newColumn in columns)
                {
                    var oldCol = oldColumnsList.FirstOrDefault(col => col.Name.Equals(newColumn.Name));
                    if (oldCol != null && CouldBeConverted(newColumn.DataType, oldCol.DataType))
                    {
                        validColumns.Add(newColumn);
                    }
                }

                if (progress != null)
                    progress.BeginInvoke(Resources.LoadingPreviousData, 5, null, null);
                var data = Queries.SelectAndConvertData(this, "BackupTable", validColumns);

                if (data.Count > 0)
                {
                    Queries.InsertInto(connection, this, tableName, validColumns, data,
                        (row, percent) => { if (progress != null) progress.Invoke(row, 5 + (int)(90.0 * percent / 100.0)); });
                }

                if (progress != null)
                    progress.BeginInvoke(Resources.DeletingBackupTable, 95, null, null);
                Queries.DeleteTable(connection, "BackupTable");
            }
            else
            {
                if (progress != null)
                    progress.BeginInvoke(Resources.AddingColumns, 10, null, null);
                Queries.AddColumns(connection, tableName, columnsToAdd, progress);
            }

            {
                // Update references in queries/reports using the table
                var oldProxy = GetTableProxy(tableName);
                var queriesWithOldTableProxies = base.GetAll<Query>().Where(query => query.Table == oldProxy).ToList();
                foreach (var queryToRemove in queriesWithOldTableProxies)
                {
                    ((IProjectComponentContainer)oldProxy.Parent).RemoveChild(queryToRemove);
                }

                RemoveTableProxy(tableName);
                UpdateTables();

                // Update references in queries/reports using the table
                var newProxy = GetTableProxy(tableName);
                foreach (var queryToReAdd in queriesWithOldTableProxies)
                {
                    ((IProjectComponentContainer)newProxy.Parent).AddChild(queryToReAdd);
                }

                if (progress != null)
                    progress.BeginInvoke(Resources.SavingData, 100, null, null);
            }
        }

        public void Reset()
        {
            foreach (var table in AvailableTables.ToArray())
            {
                DeleteTable(table);
            }
        }

        public virtual DbCommand CreateCommand()
        {
            return Connection.CreateCommand();
        }

        #endregion Methods
        #region Public Properties

        public object Lock
        {
            get
            {
                return lockObject;
            }
        }

        #endregion Public Properties

        #region Private Methods

        private void Restore()
        {
            if (expectedTables == null)
                return;

            foreach (var table in expectedTables)
            {
                if (TableProxyExist(table.Name))
                    continue;

                var tableProxy = new VirtualTableProxy(this, table);
                tables.Add(tableProxy);

                if (Handle != null)
                {
                    Host.Register.RegisterComponent(tableProxy, table.Name, this);
                }
            }
        }

        #endregion Private Methods

        #region Protected Properties

        /// <summary>
        /// Whether expected tables that no longer exist are re-created when registration completes.
        /// </summary>
        protected bool RestoreDataBaseIfNotFound { get; set; }

        #endregion Protected Properties

        #region Protected Methods

        /// <summary>
        /// Called by the designer whenever a new component is added to the project.
        /// This is used to implement automatic publishing of changed Query components.
        /// </summary>
        /// <param name="component"></param>
        protected override void OnRegisterChild(IProjectComponent component)
        {
            var query = component as Query;

            if (query == null)
                return;

            if (string.IsNullOrEmpty(query.SelectedTable))
            {
                base.OnRegisterChild(component);
                return;
            }

            ITableProxy table = GetTableProxy(query.SelectedTable);

            Host.Register.RegisterComponent(query, query.QueryName, table);

            if (AutoPublish)
            {
                query.Publish();
            }
        }

        protected virtual void OnConnect()
        {
        }

        protected virtual void CreateDatabaseTable(string tableName, params DataColumn[] columns)
        {
            Queries.CreateTable(Connection, tableName, columns);
        }

        protected virtual bool GetIsEditable()
        {
            return true;
        }

        protected void SetName(string name)
        {
        }


        protected override void OnRegisterComplete()
        {
            Connect();

            if (RestoreDataBaseIfNotFound)
                RestoreDeletedExpectedTables();

            if (expectedTables != null)
            {
                foreach (var table in expectedTables)
                {
                    var tableProxy = CurrentTables.FirstOrDefault(t => t.Name == table.Name);
                    if (tableProxy != null)
                    {
                        tableProxy.BufferSize = table.BufferSize;
                    }
                }
            }

            base.OnRegisterComplete();
        }

        /// <summary>
        /// Restore any deleted tables that are expected to still exist.
        /// </summary>
        protected void RestoreDeletedExpectedTables()
        {
            if (expectedTables == null)
                return;

            foreach (var expectedTable in expectedTables)
            {
                var currentTableProxy = CurrentTables.FirstOrDefault(t => t.Name == expectedTable.Name);
                if (currentTableProxy == null)
                {
                    CreateTable(expectedTable.Name, expectedTable.DataColumns);
                    logger.Warn(string.Format(Resources.TableWasDeleted, expectedTable.Name, Name));
                }
            }
        }

        #endregion Protected Methods

        #region Private Methods

        private bool CouldBeConverted(Type to, Type replacing)
        {
            if (to == replacing)
                return true;

            if (to == typeof(bool))
            {
                if (replacing == typeof(int))
                    return true;

                if (replacing == typeof(double))
                    return true;

                if (replacing == typeof(string))
                    return true;

                return false;
            }
            else if (to == typeof(int))
            {
                if (replacing == typeof(double))
                    return true;

                if (replacing == typeof(string))
                    return true;

                if (replacing == typeof(bool))
                    return true;

                return false;
            }
            else if (to == typeof(double))
            {
                if (replacing == typeof(int))
                    return true;

                if (replacing == typeof(string))
                    return true;

                if (replacing == typeof(bool))
                    return true;

                return false;
            }
            else if (to == typeof(string))
            {
                if (replacing == typeof(bool))
                    return true;

                if (replacing == typeof(int))
                    return true;

                if (replacing == typeof(double))
                    return true;

                if (replacing == typeof(DateTime))
                    return true;

                return false;
            }
            else if (to == typeof(DateTime))
            {
                if (replacing == typeof(string))
                    return true;

                return false;
            }
            else
            {
                logger.Warn(Resources.WarnDataTypeConversion + to.Name);
                return false;
            }
        }

        private void UpdateTables()
        {
            tableNames = GetTableList();

            // Create a proxy if a table has been added
            foreach (var tableName in tableNames)
            {
                if (TableProxyExist(tableName))
                    continue;

                var tableProxy = new TableProxy(this, tableName);
                tables.Add(tableProxy);

                if (Handle != null)
                {
                    Host.Register.RegisterComponent(tableProxy, tableName, this);
                }
            }

            // Remove a proxy if a table has been deleted
            foreach (var tableProxy in tables.ToArray())
            {
                if (tableNames.All(tableName => tableName != tableProxy.Name))
                    RemoveTableProxy(tableProxy.Name);
            }
        }

        private void RemoveTableProxy(string tableName)
        {
            var proxy = GetTableProxy(tableName);
            Host.Addins.DeleteComponent(proxy);
            tables.Remove(proxy);
        }

        private bool TableProxyExist(string tableName)
        {
            return tables.Any(proxy => proxy.Name == tableName);
        }

        private ITableProxy GetTableProxy(string tableName)
        {
            return tables.FirstOrDefault(proxy => proxy.Name == tableName);
        }
        #endregion Private Methods

        #region Private Fields

        private static readonly Logger logger;

        private readonly ObservableCollection<ITableProxy> tables = new ObservableCollection<ITableProxy>();

        private readonly object lockObject = new object();

        private string[] tableNames;

        private DbConnection connection;

        private bool autoPublish;

        private string connectionString;

        private TableDefinition[] expectedTables;

        #endregion Private Fields
    }
}
