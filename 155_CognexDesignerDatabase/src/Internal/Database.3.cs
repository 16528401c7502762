using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Data;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;

// Disable warning CS1591 - "Missing XML comment for publicly visible type or member"
#pragma warning disable 1591

namespace Cognex.Designer.Database.Internal
{
    /// <summary>
    /// Manages the base behavior of a database within an application.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The current implementation supports only one instance of a <b>Database</b> within an
    /// application.
    /// </para>
    /// <para>
    /// To fully implement an extensible <b>Database</b>:
    /// </para>
    /// <list type="Number">
    /// <item>
    /// <description>Inherit from the <b>Database</b> class.</description>
    /// </item>
    /// <item>
    /// <description>
    /// Implement a constructor that has a parameter of
    /// type <b>System.Data.Common.DbConnectionStringBuilder System.Data.Common.DbConnectionStringBuilder</b>.
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// Ensure that your constructor calls the <b>Database</b> base constructor, passing appropriate values.
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// Override the <b>CreateDatabaseTable</b> method of <b>Database</b> if you are creating a non-standard database.
    /// </description>
    /// </item>
    /// <item>
    /// <description>
    /// Create a <b>Database Wrapper</b> and install.
    /// </description>
    /// </item>
    /// </list>
    /// <para>
    /// Once this is known to be working properly, you may want to override additional methods
    /// by either implementing methods with a <b>new</b> lexical modifier, or by overriding if the
    /// base method is declared <b>virtual</b>.
    /// </para>
    /// </remarks>
    /// <seealso cref="IDatabase" />
    /// <include file='apidocs.xml' path='items[@data = "IIdentifiableComponentContainerXMLComments"]/*' />
    public abstract partial class Database : ProjectComponentContainer, IDatabase
    {
        /// <summary>
        /// Gets an array of all tables available in the database.
        /// </summary>
        /// <value>All available database tables in the application.</value>
        public string[] AvailableTables => availableTables;

        /// <summary>
        /// Gets all database tables that are currently defined.
        /// </summary>
        /// <value>All current database tables defined in the application.</value>
        public ObservableCollection<ITableProxy> CurrentTables => tables;

        /// <summary>
        /// Gets whether the database is editable.
        /// </summary>
        /// <value>True if the database is editable.</value>
        public bool IsEditable => GetIsEditable();

        /// <summary>
        /// Gets the underlying database connection.
        /// </summary>
        /// <value>An instance of the <b>System.Data.Common.DbConnection</b> object that connects and services calls to the underlying database.</value>
        public DbConnection Connection => hDbConn;

        /// <summary>
        /// Gets or sets whether to enable automatic publishing.
        /// </summary>
        /// <value>When <c>true</c>, Queries will automatically publish their settings every time they change without requiring Query author to explicitly call <see cref="Query.Publish"/>.</value>
        public bool AutoPublish { get; set; }

        /// <summary>
        /// Gets or sets the database connection string.
        /// </summary>
        /// <value>The database connection string.</value>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Gets whether the database is a T-SQL database.
        /// </summary>
        /// <value>True if the database is a T-SQL database; false if not.</value>
        public bool IsTSql => GetIsTSQL();

        /// <summary>
        /// Gets a value indicating whether this database is connected to a database.
        /// </summary>
        /// <value>True if this database is connected; false if the database is disconnected.</value>
        public virtual bool IsConnected => true;

        /// <summary>
        /// Gets the table definitions of database tables to open.
        /// </summary>
        /// <value>
        /// Defines the table name and expected columns.  When connected to a database, these definitions are used to
        /// recreate missing tables and to apply the buffer size of each table.  If the database cannot be reached,
        /// the definitions are used to provide placeholder tables.
        /// </value>
        [Saved]
        public TableDefinition[] Tables
        {
            // Built from the live proxies, so saving reflects the tables actually present and
            // their current buffer sizes, not the definitions that were loaded.
            get
            {
                return CurrentTables.Select(t => new TableDefinition
                {
                    Name = t.Name,
                    DataColumns = t.DataColumns.ToArray(),
                    BufferSize = t.BufferSize,
                }).ToArray();
            }

            // Only stored here; the definitions take effect later, when registration completes, a
            // connection fails or missing tables are restored.
            set { expectedTables = value; }
        }

        /// <summary>
        ///  Cracks a database connection.
        /// </summary>
        /// <remarks>
        ///  If the connection cannot be established, the expected tables are
        ///  provided as placeholder tables instead.
        /// </remarks>
        public void Connect()
        {
            try
            {
                // Any failure from creating the connection, opening it or reading the table list
                // falls through to placeholder proxies, so a missing database still gives the
                // project its expected tables.
                hDbConn?.Dispose();
                hDbConn = CreateConnection();
                hDbConn.Open();
                CreateTableProxies();

                OnConnect();
            }
            catch (Exception ex)
            {
                // The connection string is logged with any password removed.
                Log.WarnException("Error connecting to database '" + HidePassword(ConnectionString), ex);
                // Proxies already present keep their place; only the missing expected tables get
                // placeholders.
                CreateVirtualTableProxies();
            }
        }

        /// <summary>
        ///  Creates a table in the database.  The new table contains the columns specified in the array.
        /// </summary>
        /// <param name="tableName">The name of the table to create.</param>
        /// <param name="columns">The columns that the table contains.</param>
        /// <example>
        /// <para>Create a new table with three columns.  The first is the name and would be 100 characters in length.
        /// The second is the size and is an integer.
        /// The third is the date and time.
        /// <code>
        /// hDB.CreateTable("MyTable",
        ///     new DataColumn("Name", typeof(string), 100),
        ///     new DataColumn("Size", typeof(int)),
        ///     new DataColumn("Date", typeof(DateTime)));
        /// </code>
        /// </para>
        /// </example>
        /// <exception cref="InvalidOperationException">Operation is not valid at this time.</exception>
        /// <exception cref="ArgumentException">The columns could not be created.</exception>
        /// <exception cref="ArgumentNullException">Invalid table specfied.</exception>
        /// <exception cref="ArgumentNullException">Non-existing column specified.</exception>
        public void CreateTable(string tableName, params DataColumn[] columns)
        {
            CreateDatabaseTable(tableName, columns);
            // The proxy list is refreshed so the new table gets a proxy at once.
            CreateTableProxies();
        }

        /// <summary>
        ///  Disconnects from the database.  Generally cracking the connection should only
        ///  be done at the conclusion of a run and only if the template does not expect a
        ///  great deal of table activity in the near future.
        /// </summary>
        public virtual void Disconnect()
        {
            hDbConn.Close();
        }

        /// <summary>
        /// Drops the specified database table.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        public virtual void DeleteTable(string tableName)
        {
            // An unknown table name is ignored rather than raising an error.
            if (!AvailableTables.Contains(tableName))
            {
                return;
            }

            // Queries on the table are removed before it is dropped. The list is copied first
            // because RemoveChild changes the child collection.
            foreach (var query in ChildComponents.OfType<Query>().ToArray())
            {
                if (query.SelectedTable == tableName)
                {
                    RemoveChild(query);
                }
            }

            using (var cmd = CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // Closing brackets in the name are doubled so the name stays one bracketed
                // identifier; for example a]b becomes [a]]b].
                cmd.CommandText = $"DROP TABLE [{tableName.Replace("]", "]]")}]";
                cmd.ExecuteNonQuery();

                // Drops the proxy of the removed table and picks up any other change in the table
                // list.
                CreateTableProxies();
            }
        }

        /// <summary>
        ///  Add any column that does not already exist in the table. This code does not remove any
        ///	 column from the table, if extra column exist in the table they will be left unchanged.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="columnsToAdd">The list of columns to add.</param>
        public void AddColumns(string tableName, IEnumerable<DataColumn> columnsToAdd)
        {
            if (!AvailableTables.Contains(tableName))
            {
                return;
            }

            // Columns already in the table are left as they are.
            Internal.Queries.AddColumns(hDbConn, tableName, columnsToAdd, null);
        }

        /// <summary>
        /// Updates the columns.
        /// Making the database table match the desired column definition.
        /// It performs the needed operation, add, remove or resize columns.
        /// </summary>
        /// <param name="tableName">Name of the table to update.</param>
        /// <param name="newColumns">The list of columns desired data types.</param>
        /// <param name="progress">The progress call back.</param>
        public void UpdateColumns(string tableName, IEnumerable<DataColumn> newColumns, Action<string, int> progress = null)
        {
            if (!AvailableTables.Contains(tableName))
            {
                return;
            }

            if (progress != null)
            {
                // BeginInvoke does not wait for the callback, so progress messages may arrive
                // after later work has started.
                progress.BeginInvoke("Loading table current definition...", 0, null, null);
            }

            var oldColumnsList = GetColumnList(tableName).ToList();
            var newColumnsList = newColumns.ToList();

            // Get all the columns that have been removed from the table.
            var columnsToDelete = oldColumnsList.Where(col =>
                !newColumnsList.Any(newcolumn => newcolumn.Equals(col))).ToList();

            // Get all the columns that have been added to the table.
            var columnsToAdd = newColumnsList.Where(newColumn =>
                !oldColumnsList.Any(oldColumn => oldColumn.Equals(newColumn))).ToList();

            // Check if the list sequence is the same.
            var needsTempTable = oldColumnsList.Count != newColumnsList.Count;
            // Equal counts still need a rebuild when any position holds a different column. For
            // example, old (A, B) and new (B, A) match as sets but not in order.
            if (!needsTempTable)
            {
                for (int i = 0; i < oldColumnsList.Count; i++)
                {
                    DataColumn col = oldColumnsList[i];
                    if (!col.Equals(newColumnsList[i]))
                    {
                        needsTempTable = true;
                        break;
                    }
                }
            }

            // Removing, reordering or changing columns rebuilds the table. A list that only adds
            // columns at the end is handled by adding them in place.
            if (columnsToDelete.Count() > 0 || needsTempTable)
            {
                if (progress != null)
                {
                    progress.BeginInvoke("Creating new table with updated structure...", 2, null, null);
                }

                // Temp name
                string renamedtableName = "_temp";

                // Rename table
                this.RenameTable(tableName, renamedtableName);

                // create new table
                Internal.Queries.CreateTable(hDbConn, tableName, newColumnsList);

                // copy old columns into new columns
                List<DataColumn> copiedColumnList = new List<DataColumn>();
                for (int i = 0; i < newColumnsList.Count; i++)
                {
                    DataColumn newColumn = newColumnsList[i];
                    // Columns are matched by name. A column whose type changed is still copied
                    // when the old type can be converted.
                    var oldColumn = oldColumnsList.FirstOrDefault(col => col.Name == newColumn.Name);
                    if (oldColumn != null)
                    {
                        // Columns that are new, or whose old type cannot be converted, are left
                        // out of the copy and take their defaults in the new table.
                        if (IsCompatibleType(newColumn.DataType, oldColumn.DataType))
                        {
                            copiedColumnList.Add(newColumn);
                        }
                    }
                }

                if (progress != null)
                {
                    progress.BeginInvoke("Copying data from temp table...", 5, null, null);
                }

                var copiedData = Queries.SelectAndConvertData(this, renamedtableName, copiedColumnList);

                // An empty table skips the insert, but the temporary table is still dropped.
                if (copiedData.Count > 0)
                {
                    Internal.Queries.InsertInto(hDbConn, this, tableName, copiedColumnList, copiedData, (m, p) =>
                    {
                        // First 5% is done for table creation and setting up, last 5% for clean up and commit
                        progress?.Invoke(m, 5 + (int)(90 * p / 100.0));
                    });
                }

                // drop temp table
                if (progress != null)
                {
                    progress.BeginInvoke("Deleting temp table...", 95, null, null);
                }

                // Dropped last, after the data has been copied into the new table.
                Internal.Queries.DeleteTable(hDbConn, renamedtableName);
            }
            else
            {
                // if there are only new columns, then update the column by adding them
                if (progress != null)
                {
                    progress.BeginInvoke("Adding new columns...", 10, null, null);
                }

                // The progress callback is passed on so adding columns can report its own steps.
                Internal.Queries.AddColumns(hDbConn, tableName, columnsToAdd, progress);
            }

            // re-wire the queries of this table
            {
                var oldProxy = GetTableProxy(tableName);
                // Queries are collected before the old proxy is deleted, since afterwards they can
                // no longer be found through it.
                var oldQueries = this.GetAll<Query>().Where(p => p.Table == oldProxy).ToList();
                foreach (Query query in oldQueries)
                {
                    ((IProjectComponentContainer)oldProxy.Parent).RemoveChild(query);
                }

                // The proxy is removed and created again so it reads the new column layout.
                DeleteTableProxy(tableName);
                this.CreateTableProxies();

                var newProxy = GetTableProxy(tableName);
                // The same query objects are moved under the new proxy, keeping their settings.
                foreach (Query query in oldQueries)
                {
                    ((IProjectComponentContainer)newProxy.Parent).AddChild(query);
                }

                progress?.BeginInvoke("Completed successful update of table...", 100, null, null);
            }
        }

        /// <summary>
        /// Drops the database tables.
        /// </summary>
        public void Reset()
        {
            // The names are copied first because each DeleteTable replaces the list of available
            // tables.
            foreach (var tableName in AvailableTables.ToArray())
            {
                DeleteTable(tableName);
            }
        }

        /// <summary>
        /// Creates a database specific command. See inherited object for detailed implementation.
        /// </summary>
        /// <returns>A database specific command.</returns>
        public virtual DbCommand CreateCommand()
        {
            return this.Connection.CreateCommand();
        }

        /// <summary>
        /// Gets the lock object for this database.
        /// </summary>
        public object Lock { get; } = new object();

        /// <summary>
        /// Gets or sets a value indicating whether to restore database if not found.
        /// </summary>
        /// <value>
        ///   <c>true</c> if restore database if not found; otherwise, <c>false</c>.
        /// </value>
        protected bool RestoreDataBaseIfNotFound { get; set; }

        /// <summary>
        /// Called when child component is registered.
        /// </summary>
        /// <param name="component">Component that has been registered (added to project).</param>
        protected override void OnRegisterChild(IProjectComponent component)
        {
            var query = component as Query;

            // Children other than queries are not passed to the base handler.
            if (query == null)
            {
                return;
            }

            // A query with no table yet gets only the base registration. It is registered under a
            // table once one is selected.
            if (string.IsNullOrEmpty(query.SelectedTable))
            {
                // Query is not inialized. Not much to do.
                base.OnRegisterChild(component);
                return;
            }

            // The query is registered under its table's proxy and named after the query.
            var table = GetTableProxy(query.SelectedTable);
            Host.Register.RegisterComponent(query, query.QueryName, table);

            // With AutoPublish on, each registered query publishes at once so the database matches
            // its settings.
            if (this.AutoPublish)
            {
                // Make sure everything is up to date in the database.
                query.Publish();
            }
        }

        /// <summary>
        /// Called when connection succeeds.
        /// </summary>
        /// <remarks>
        /// You may or may not need to override this. SQL connections do not need to do anything after
        /// OnConnect.
        /// </remarks>
        protected virtual void OnConnect()
        {
        }

        /// <summary>
        /// Creates the table in the underlying database.
        /// </summary>
        /// <param name="tableName">The name of the table to create.</param>
        /// <param name="columns">The columns that the table contains.</param>
        protected virtual void CreateDatabaseTable(string tableName, params DataColumn[] columns)
        {
            Queries.CreateTable(hDbConn, tableName, columns);
        }

        /// <summary>
        /// Gets whether the database is editable.
        /// </summary>
        /// <returns>True if the database is editable.</returns>
        protected virtual bool GetIsEditable()
        {
            return true;
        }

        /// <summary>
        /// Sets the name of the database.
        /// </summary>
        /// <param name="name">The name.</param>
        protected void SetName(string name)
        {
        }

        /// <summary>
        /// Invoked when registration completes.  Connects to the database and applies the expected table settings.
        /// </summary>
        protected override void OnRegisterComplete()
        {
            // Do any database specific initialization.
            Connect();

            // Runs after Connect so the current proxies exist and only tables that are really
            // missing get recreated.
            if (this.RestoreDataBaseIfNotFound)
            {
                this.RestoreDeletedExpectedTables();
            }

            // Buffer sizes are applied after the restore so recreated tables get theirs too.
            // Definitions with no matching proxy are skipped.
            TableDefinition[] tables = this.expectedTables;
            if (tables != null)
            {
                for (int i = 0; i < tables.Length; ++i)
                {
                    TableDefinition table = tables[i];
                    ITableProxy tableProxy = this.GetTableProxy(table.Name);
                    if (tableProxy != null)
                    {
                        tableProxy.BufferSize = table.BufferSize;
                    }
                }
            }

            // The base handler runs last, once the tables and proxies are in place.
            base.OnRegisterComplete();
        }

        /// <summary>
        /// Restores the deleted expected tables.
        /// </summary>
        protected void RestoreDeletedExpectedTables()
        {
            if (this.expectedTables == null)
            {
                return;
            }

            for (int i = 0; i < this.expectedTables.Length; i++)
            {
                TableDefinition table = this.expectedTables[i];
                // Matched by name only; an existing table with different columns is left as it is.
                bool foundTable = this.CurrentTables.FirstOrDefault(t => t.Name == table.Name) != null;

                if (foundTable)
                {
                    continue;
                }

                // The table does not exist in this database, so create a new one.
                this.CreateTable(table.Name, table.DataColumns);
                // Each CreateTable refreshes the proxies, so a restored table has a proxy before
                // the next one is checked.
                Log.Warn(string.Format("Table '{0}' does not exist in database '{1}', so creating a new one.", table.Name, this.Name));
            }
        }

        /// <summary>
        /// Determines whether data of the old column type can be copied into the new column type.
        /// </summary>
        /// <param name="newType">The data type of the new column.</param>
        /// <param name="oldType">The data type of the old column.</param>
        /// <returns>True if the data can be copied.</returns>
        private bool IsCompatibleType(Type newType, Type oldType)
        {
            // The same type can always be copied, including types not listed below.
            if (newType == oldType)
            {
                return true;
            }

            if (newType == typeof(bool))
            {
                // A new boolean column accepts int, double or string data.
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
                // Any listed type can become a string, including DateTime.
                return oldType == typeof(bool) || oldType == typeof(int) || oldType == typeof(double) || oldType == typeof(DateTime);
            }

            if (newType == typeof(DateTime))
            {
                // A DateTime column accepts only string data.
                return oldType == typeof(string);
            }

            // Any other target type is not copied, and a warning is logged.
            Log.Warn("Unsupported column type: " + newType.Name);
            return false;
        }

        /// <summary>
        /// Provides placeholder proxies for the expected tables when the database cannot be reached.
        /// </summary>
        private void CreateVirtualTableProxies()
        {
            if (this.expectedTables == null)
            {
                return;
            }

            foreach (TableDefinition table in this.expectedTables)
            {
                // A name that already has a proxy, real or placeholder, is not added twice.
                if (TableProxyExists(table.Name))
                {
                    continue;
                }

                var tableProxy = new VirtualTableProxy(this, table);
                tables.Add(tableProxy);
                // Before this container has a handle, proxies are only added to the list and are
                // not registered with the host.
                if (Handle != null)
                {
                    Host.Register.RegisterComponent(tableProxy, table.Name, this);
                }
            }
        }

        /// <summary>
        /// Removes the proxy of the specified table.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        private void DeleteTableProxy(string tableName)
        {
            ITableProxy tableProxy = GetTableProxy(tableName);
            // The component is removed from the host before the proxy leaves the list.
            Host.Addins.DeleteComponent(tableProxy);
            tables.Remove(tableProxy);
        }

        /// <summary>
        /// Reads the tables of the database and keeps the table proxies in line with them.
        /// </summary>
        private void CreateTableProxies()
        {
            // The table list from the database is the reference: proxies are added for new names
            // and removed for names that are gone.
            availableTables = GetTableList();

            foreach (string tableName in availableTables)
            {
                if (TableProxyExists(tableName))
                {
                    continue;
                }

                var tableProxy = new TableProxy(this, tableName);
                tables.Add(tableProxy);
                if (Handle != null)
                {
                    Host.Register.RegisterComponent(tableProxy, tableName, this);
                }
            }

            // The list is copied because DeleteTableProxy removes items from it during the loop.
            foreach (ITableProxy tableProxy in tables.ToArray())
            {
                // This also removes placeholder proxies whose tables are not in the database.
                if (availableTables.All(name => name != tableProxy.Name))
                {
                    DeleteTableProxy(tableProxy.Name);
                }
            }
        }

        private bool TableProxyExists(string tableName)
        {
            // Names are compared exactly, so the comparison is case-sensitive.
            return tables.Any(t => t.Name == tableName);
        }

        private ITableProxy GetTableProxy(string tableName)
        {
            // Returns null when no proxy has the name.
            return tables.FirstOrDefault(t => t.Name == tableName);
        }

        private static string HidePassword(string connectionString)
        {
            try
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
                // Both key spellings are removed, so a password given under either one is left
                // out.
                builder.Remove("Password");
                builder.Remove("Pwd");
                return builder.ConnectionString;
            }
            catch (ArgumentException)
            {
                // A connection string that cannot be parsed gives an empty string rather than the
                // raw text, so the log cannot show a password.
                return string.Empty;
            }
        }

        #region Private Members
        private static readonly NLog.Logger Log = SystemLog.GetCurrentClassLogger();

        // Table names last read from the database.
        private string[] availableTables = new string[0];

        private readonly ObservableCollection<ITableProxy> tables = new ObservableCollection<ITableProxy>();

        // Table definitions restored from the project.
        private TableDefinition[] expectedTables;

        // Captured connection object.
        private DbConnection hDbConn;
        #endregion // Private Members
    }
}
