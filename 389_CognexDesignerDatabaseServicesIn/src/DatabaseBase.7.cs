using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Threading;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Database.Services.Properties;

namespace Cognex.Designer.Database.Services.Internal
{
	/// <summary>
	/// Abstract implementation for IDatabase interface.
	/// </summary>
	public abstract class DatabaseBase : ProjectComponentContainer, IDatabaseComponent, IInternalObjectAccess
	{
		private static readonly ILogger log = LogManager.GetLogger(typeof(DatabaseBase));

		private readonly IComponentFactory componentFactory;
		private readonly IRegister register;
		private readonly IDatabaseRecorderService recorder;
		private readonly ObservableCollection<ITableProxy> tables = new ObservableCollection<ITableProxy>();
		private readonly object syncLock = new object();
		private string[] tableNames = null;
		private string connectionString = null;
		private TableDefinition[] expectedTables = null;
		private bool isConnected = false;
		private bool autoPublish = true;
		private DbConnection connection;
		private bool restoreDataBaseIfNotFound = true;

		/// <summary>
		/// Constructor.
		/// </summary>
		protected DatabaseBase()
		{
		}

		/// <summary>
		/// Gets or sets a value indicating whether registered queries are published automatically.
		/// </summary>
		public bool AutoPublish
		{
			get { return autoPublish; }
			set { autoPublish = value; }
		}

		/// <summary>
		/// When implemented in a derived class, gets an array of all tables in the database.
		/// </summary>
		public string[] AvailableTables
		{
			get { return tableNames ?? new string[0]; }
		}

		/// <summary>
		/// When implemented in a derived class, gets a database connection object.
		/// </summary>
		public DbConnection Connection
		{
			get { return connection; }
			private set { connection = value; }
		}

		/// <summary>
		/// When implemented in a derived class, gets or sets a connection string.
		/// </summary>
		public string ConnectionString
		{
			get { return connectionString; }
			set
			{
				connectionString = value;
				OnPropertyChanged("AvailableTables");
			}
		}

		/// <summary>
		/// Gets a collection containing all current tables.
		/// </summary>
		public ObservableCollection<ITableProxy> CurrentTables
		{
			get { return tables; }
		}

		/// <summary>
		/// Gets a value indicating whether the this database connection is currently open.
		/// </summary>
		[Published]
		public bool IsConnected
		{
			get { return isConnected; }
			protected set
			{
				isConnected = value;

				OnPropertyChanged("IsConnected");
			}
		}

		/// <summary>
		/// Gets a value indicating whether the database is editable (not like access runtime).
		/// </summary>
		public bool IsEditable
		{
			get { return GetIsEditable(); }
		}

		/// <summary>
		/// Gets if the database is based on T-SQL.
		/// </summary>
		public bool IsTSql
		{
			get { return this.GetIsTsql(); }
		}

		/// <summary>
		/// Gets the synchronization object for database access. Use this object with a lock statement when doing cross-table operations.
		/// </summary>
		public object Lock
		{
			get { return syncLock; }
		}

		/// <summary>
		/// Gets or sets the predefined table information.
		/// </summary>
		[Saved]
		public TableDefinition[] Tables
		{
			// Built from the live proxies, so saving reflects the current tables. The setter only
			// records the expected set, which is used later when restoring or when the connection
			// fails.
			get { return CurrentTables.Select(t => new TableDefinition { Name = t.Name, BufferSize = t.BufferSize, DataColumns = t.DataColumns.ToArray() }).ToArray(); }
			set { expectedTables = value; }
		}

		/// <summary>
		/// Gets or sets whether the database should be restored if it is not found
		/// </summary>
		protected bool RestoreDataBaseIfNotFound { get => restoreDataBaseIfNotFound; set => restoreDataBaseIfNotFound = value; }

		/// <summary>
		/// When implemented in a derived class, creates a new database parameter.
		/// </summary>
		public abstract DbParameter CreateParameter();

		/// <summary>
		/// When implemented in a derived class, gets whether the database is based on T-SQL.
		/// </summary>
		public abstract bool GetIsTsql();

		/// <summary>
		/// When implemented in a derived class, gets the names of all tables in the database.
		/// </summary>
		public abstract string[] GetTableListFromDatabase();

		/// <summary>
		/// When implemented in a derived class, renames a table in the database.
		/// </summary>
		/// <param name="currentTableName">The current name of the table.</param>
		/// <param name="newTableName">The new name of the table.</param>
		public abstract void RenameTable(string currentTableName, string newTableName);

		/// <summary>
		/// Adds columns to a database table.
		/// </summary>
		/// <param name="tableName">Name of the table containing the columns to be updated.</param>
		/// <param name="columnsToAdd">Array of columns to update.</param>
		public virtual void AddColumns(string tableName, IEnumerable<DataColumn> columnsToAdd)
		{
			// Only tables already known by name are changed. Unknown names are ignored silently.
			if (AvailableTables.Contains(tableName) == false)
			{
				return;
			}

			Queries.AddColumns(Connection, tableName, columnsToAdd, null);
		}

		/// <summary>
		/// When implemented in a derived class, begins a database transaction.
		/// </summary>
		public virtual DbTransaction BeginTransaction()
		{
			return Connection.BeginTransaction();
		}

		/// <summary>
		/// Connects to the database data source.
		/// </summary>
		public void Connect()
		{
			try
			{
				// When opening fails, the table list falls back to placeholder proxies built from
				// the saved definitions, so the project still shows its expected tables.
				this.Connection?.Dispose();
				this.Connection = this.CreateConnection();
				this.Connection.Open();
				this.IsConnected = true;
				this.RefreshQueries();
				this.OnConnect();
			}
			catch (Exception ex)
			{
				log.WarnException(Resources.ConnectFailed + this.ConnectionString, ex);
				this.UpdateTableNamesVirtual();
			}
		}

		/// <summary>
		/// When implemented in a derived class, creates a new database command.
		/// </summary>
		public virtual DbCommand CreateCommand()
		{
			return Connection.CreateCommand();
		}

		/// <summary>
		/// Creates the specified table in the database.
		/// </summary>
		/// <param name="tableName">Name of the table to be created.</param>
		/// <param name="columns">Columns to create in the database table.</param>
		public void CreateTable(string tableName, params DataColumn[] columns)
		{
			this.CreateDatabaseTable(tableName, columns);
			this.SynchronizeTables();
		}

		/// <summary>
		/// Deletes the specified table from the database.
		/// </summary>
		/// <param name="tableName">Name of the table to be deleted.</param>
		public virtual void DeleteTable(string tableName)
		{
			if (this.AvailableTables.Contains(tableName))
			{
				foreach (var query in this.ChildComponents.OfType<Query>().ToArray())
				{
					if (query.SelectedTable == tableName)
					{
						this.RemoveChild(query);
					}
				}

				using (var command = this.CreateCommand())
				{
					command.CommandType = CommandType.Text;

					command.CommandText = string.Format(Constants.DeleteTableSql, tableName);
					command.ExecuteNonQuery();
				}

				this.SynchronizeTables();
			}
		}

		/// <summary>
		/// Disconnects from the database data source.
		/// </summary>
		public virtual void Disconnect()
		{
			DbConnection conn = this.Connection;
			if (null != conn)
			{
				conn.Close();
			}

			this.IsConnected = false;

			this.OnDisconnected();
		}

		/// <summary>
		/// Gets the internal object from implementation.
		/// </summary>
		public object GetInternalObject()
		{
			return this.Connection;
		}

		/// <summary>
		/// Refreshes changes in table structure and updates the table column information in available table query components.
		/// </summary>
		public void UpdateColumns(string tableName, IEnumerable<DataColumn> newColumns, Action<string, int> progress = null)
		{
			// tableNames is filled by connecting or synchronizing. Before that AvailableTables is
			// empty, and the request is ignored.
			if (AvailableTables.Contains(tableName) == false)
			{
				return;
			}

			// BeginInvoke runs the progress callback asynchronously, so the steps are not
			// guaranteed to be reported in order. The numbers are percentages of the whole update.
			progress?.BeginInvoke(Resources.PreparingTableUpdate, 0, null, null);

			var tableNameString = tableName;

			var oldColumns = GetColumnList(tableNameString).ToList();

			var columnsToAdd = newColumns.ToList();
			// Set differences depend on how DataColumn defines equality. A column with the same
			// name but a changed type counts as removed and also as added.
			var columnsToRemove = oldColumns.Except(columnsToAdd).ToList();
			var columnsToUpdateTypeOrOrder = columnsToAdd.Except(oldColumns).ToList();

			// Equal counts can still hide a reorder or a type change, so the loop below compares
			// the two lists position by position.
			var columnsHaveChanged = oldColumns.Count != columnsToAdd.Count;
			if (!columnsHaveChanged)
            {
				for (int i = 0; i < oldColumns.Count; i++)
                {
					if (!oldColumns[i].Equals(columnsToAdd[i]))
                    {
						columnsHaveChanged = true;
						break;
                    }
                }
            }

			if (columnsToRemove.Any() || columnsHaveChanged)
			{
				progress?.BeginInvoke(Resources.UpdatingTableStructure, 2, null, null);
				// Need to create a new table and copy the data.
				RenameTable(tableNameString, Constants.TemporaryTableName);
				Queries.CreateTable(Connection, tableNameString, columnsToAdd);

				var columnsToCopy = new List<DataColumn>();

				// A column is copied only when a column of the same name existed before and the
				// old type can be converted to the new one. New columns and columns with no known
				// conversion start out empty in the rebuilt table.
				for (int i = 0; i < columnsToAdd.Count; i++)
				{
					var newColumn = columnsToAdd[i];

					var oldColumn = oldColumns.FirstOrDefault(col => col.Name.Equals(newColumn.Name));

					if (oldColumn != null && DataTypeConverter(newColumn.DataType, oldColumn.DataType))
					{
						columnsToCopy.Add(newColumn);
					}
				}

				progress?.BeginInvoke(Resources.CopyingDataToNewTable, 5, null, null);
				var copyData = Queries.SelectAndConvertData(this, Constants.TemporaryTableName, columnsToCopy);
				// When the old table has no rows to copy, the insert step is skipped entirely.
				if(copyData.Count > 0)
                {
					// The insert reports 0 to 100 percent, which is mapped onto the 5 to 95 band
					// of the overall progress. For example, 50 percent of the insert becomes 5 +
					// 45 = 50.
					Queries.InsertInfo(Connection, this, tableName, columnsToCopy, copyData, (m, p) => progress?.BeginInvoke(m, 5 + (int)(90.0 * p / 100.0), null, null));
				}

				progress?.BeginInvoke(Resources.DeletingTemporaryTable, 95, null, null);
				Queries.DeleteTable(Connection, Constants.TemporaryTableName);
			}
			else
			{
				progress?.BeginInvoke(Resources.UpdatingTableStructure, 10, null, null);
				Queries.AddColumns(Connection, tableName, columnsToUpdateTypeOrOrder, progress);
			}

			// The queries bound to the old proxy are detached before the proxy is removed and
			// re-added afterwards. This keeps them as children while the handle is replaced by a
			// fresh proxy for the rebuilt table.
			var currentProxyTable = GetTableProxy(tableName);
			var queryComponents = this.GetAll<Query>().Where(p => p.Table == currentProxyTable).ToList();

			foreach (var query in queryComponents)
			{
				this.RemoveChild(query);
			}

			this.RemoveTableProxy(tableName);
			this.SynchronizeTables();

			var newTableProxy = GetTableProxy(tableName);

			foreach (var query in queryComponents)
			{
				this.AddChild(query);
			}

			progress?.BeginInvoke(Resources.CompletedTableUpdate, 100, null, null);
		}

		/// <summary>
		/// Creates a new Table in the database.
		/// </summary>
		/// <param name="tableName">The name of the new table.</param>
		/// <param name="columns">The columns of the new table.</param>
		protected virtual void CreateDatabaseTable(string tableName, params DataColumn[] columns)
		{
			Queries.CreateTable(Connection, tableName, columns);
		}

		/// <summary>
		/// Gets whether or not the database is editable.
		/// </summary>
		/// <returns></returns>
		protected virtual bool GetIsEditable()
		{
			return true;
		}

		/// <summary>
		/// Abstract method for creating a connection used by the connect method.
		/// </summary>
		/// <returns></returns>
		protected abstract DbConnection CreateConnection();

		/// <summary>
		/// When implemented in a derived class, gets an array of available data columns for the requested table.
		/// </summary>
		/// <param name="tableName">The name of the requested table.</param>
		public abstract DataColumn[] GetColumnList(string tableName);

		/// <summary>
		/// Called when connection to database is opened successfully.
		/// </summary>
		protected virtual void OnConnect()
		{
		}

		/// <summary>
		/// Called when connection is disconnected.
		/// </summary>
		protected virtual void OnDisconnected()
		{
		}

		/// <summary>
		/// Called when component is imported and when component is registered.
		/// </summary>
		/// <param name="component">The component.</param>
		protected override void OnRegisterChild(IProjectComponent component)
		{
			var query = component as Query;

			if (query != null)
			{
				// Queries without a selected table are registered by the base container only. They
				// are neither bound to a table nor published.
				if (!(query.SelectedTable is null) && !String.IsNullOrEmpty(query.SelectedTable))
				{
					var table = GetTableProxy(query.SelectedTable);

					this.register.RegisterComponent(query, query.QueryName, table);
				}
				else
				{
					base.OnRegisterChild(component);
					return;
				}

				if (AutoPublish)
				{
					query.Publish();
				}
			}
		}

		protected override void OnRegisterComplete()
		{
			if (!this.IsConnected)
			{
				this.Connect();
			}

			base.OnRegisterComplete();
		}

		protected void RestoreDeletedExpectedTables()
		{
			if (expectedTables is null)
            {
				return;
            }

			var databaseTableNames = GetTableListFromDatabase();

			// This is a lazy query, so it is evaluated again by Any and by the loop. Tables
			// created inside the loop do not change the sequence, because databaseTableNames is a
			// fixed array taken before the loop.
			var missingTables = expectedTables.Where(t => !databaseTableNames.Contains(t.Name));
			if (!missingTables.Any())
            {
				return;

            }

            foreach (var table in missingTables)
            {
				// When a proxy already exists, only the database table is recreated from that
				// proxy's columns. Otherwise CreateTable also synchronizes the proxies, and Single
				// then requires exactly one proxy with that name.
				var ourTable = CurrentTables.FirstOrDefault(t => t.Name == table.Name);
				if (ourTable != null)
				{
					CreateDatabaseTable(ourTable.Name, ourTable.DataColumns.ToArray());
					continue;
				}

				CreateTable(table.Name, table.DataColumns);

				ourTable = CurrentTables.Single(t => t.Name == table.Name);
				log.Warn($"Failed to find {table.Name} in {this.Name}. Restoring. Note that the column ordering may be different than the original.");
            }

			// Refreshed because tables may have been recreated above.
			this.tableNames = GetTableListFromDatabase();
        }

		protected void SetName(string name)
		{
		}

		/// <summary>
		/// Updates the table names and creates handles for all new tables.
		/// </summary>
		private void UpdateTableNames()
		{
			this.tableNames = this.GetTableListFromDatabase();

			for (int i = 0; i < this.tableNames.Length; i++)
			{
				var tableName = this.tableNames[i];

				if (ContainsTableProxy(tableName))
                {
					continue;
                }

				var table = new TableProxy(this, tableName, recorder);
				this.CurrentTables.Add(table);

				// Proxies are registered only once this component has a handle. Before that, they
				// just join the collection.
				if (this.Handle != null)
				{
					this.register.RegisterComponent(table, tableName, this);
				}
			}
		}

		/// <summary>
		/// Updates the table names, creates handles for all new tables and removes the handles of tables no longer in the database.
		/// </summary>
		private void SynchronizeTables()
		{
			this.tableNames = this.GetTableListFromDatabase();

			for (int i = 0; i < this.tableNames.Length; i++)
			{
				var tableName = this.tableNames[i];

				if (ContainsTableProxy(tableName))
				{
					continue;
				}

				var table = new TableProxy(this, tableName, recorder);
				this.CurrentTables.Add(table);

				if (this.Handle != null)
				{
					this.register.RegisterComponent(table, tableName, this);
				}
			}

			// A snapshot array is used because RemoveTableProxy changes CurrentTables while the
			// loop runs.
			foreach (var proxy in this.CurrentTables.ToArray())
			{
				if (this.tableNames.All(name => name != proxy.Name))
				{
					RemoveTableProxy(proxy.Name);
				}
			}
		}

		/// <summary>
		/// Adds virtual handles for the expected tables that have no handle yet.
		/// </summary>
		private void UpdateTableNamesVirtual()
		{
			if (this.expectedTables == null)
				return;

			foreach (var table in expectedTables)
			{
				if (ContainsTableProxy(table.Name))
                {
					continue;
                }

				var currentTable = new VirtualTableProxy(this, table);
				this.CurrentTables.Add(currentTable);

				if (this.Handle != null)
				{
					this.register.RegisterComponent(currentTable, table.Name, this);
				}
			}
		}

		/// <summary>
		/// Restore Row Length after potential corruption.
		/// </summary>
		private void RestoreRowLength()
		{
			if (this.expectedTables == null)
				return;

			foreach (var table in expectedTables)
			{
				var currentTable = this.CurrentTables.FirstOrDefault(tb => tb.Name == table.Name);

				if (currentTable != null)
				{
					// The saved buffer size takes precedence over whatever the live proxy reports.
					if (currentTable.BufferSize != table.BufferSize)
					{
						currentTable.BufferSize = table.BufferSize;
					}
				}
			}
		}

		/// <summary>
		/// Returns whether data of oldType can be carried into a column of newType. Identical types
		/// always qualify. A DateTime column accepts only strings, and an unknown target type is
		/// logged and rejected.
		/// </summary>
		private bool DataTypeConverter(Type newType, Type oldType)
		{
			if(newType == oldType)
            {
				return true;
            }

			if (newType == typeof(bool))
			{
				return oldType == typeof(int) || oldType == typeof(double) || oldType == typeof(string);
			}
			else if(newType == typeof(int))
            {
				return oldType == typeof(double) || oldType == typeof(string) || oldType == typeof(bool);
            }
			else if(newType == typeof(double))
            {
				return oldType == typeof(int) || oldType == typeof(string) || oldType == typeof(bool);
            }
			else if(newType == typeof(string))
            {
				return oldType == typeof(int) || oldType == typeof(double) || oldType == typeof(string) || oldType == typeof(bool) || oldType == typeof(DateTime);
            }
			else if (newType == typeof(DateTime))
			{
				return oldType == typeof(string);
			}

			log.Warn("Conversion not implemented for type " + newType.Name);

			return false;
		}

		private bool ContainsTableProxy(string name)
        {
			return CurrentTables.Any(t => t.Name == name);
        }

		private void RemoveTableProxy(string tableName)
        {
			// Assumes a proxy with this name exists. If none is found, the Handle access throws.
			var currentTable = GetTableProxy(tableName);

			if (currentTable.Handle != null)
            {
				componentFactory.DeleteComponent(currentTable);
            }

			CurrentTables.Remove(currentTable);
		}

		/// <summary>
		/// Refreshes the queries.
		/// </summary>
		private void RefreshQueries()
		{
			UpdateTableNames();

			// Only real TableProxy instances reload their queries. Virtual proxies are skipped.
			var proxies = CurrentTables.OfType<TableProxy>();

			foreach (var proxy in proxies)
			{
				proxy.ReloadQueries();
			}

			foreach (Query query in this.ChildComponents.OfType<Query>())
			{
				query.Initialize();
			}

			// Restoring runs after the queries are initialized, and row lengths are reapplied last
			// so the saved buffer sizes also reach the restored tables.
			if (RestoreDataBaseIfNotFound)
			{
				RestoreDeletedExpectedTables();
			}

			RestoreRowLength();
		}

		private ITableProxy GetTableProxy(string tableName)
        {
			return CurrentTables.FirstOrDefault(t => t.Name == tableName);
        }
	}
}
