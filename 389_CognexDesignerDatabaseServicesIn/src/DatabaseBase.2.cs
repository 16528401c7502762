namespace Cognex.Designer.Database.Services.Internal
{
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.ObjectModel.Internal;
  using Cognex.Designer.Database.Internal;
  using Cognex.Diagnostics;
  using Cognex.Diagnostics.Logging;
  using Cognex.ServiceLocator;
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Data;
  using System.Data.Common;
  using System.Linq;
  using Cognex.Designer.Database.Services.Properties;

  /// <summary>
  /// The database base class.
  /// Container for all Database components.
  /// </summary>
  public abstract partial class DatabaseBase : ProjectComponentContainer, IDatabaseComponent, IDatabase
  {
    #region Private Fields

    /// <summary>
    /// The logger
    /// </summary>
    private static readonly Logger logger = LogManager.GetLogger(typeof(DatabaseBase));

    /// <summary>
    /// If this component should restore a database file if not found upon connecting.
    /// </summary>
    private bool restoreDataBaseIfNotFound = true;

    /// <summary>
    /// The expected list of tables to assure exists.
    /// </summary>
    private TableDefinition[] expectedTables;

    /// <summary>
    /// The table names
    /// </summary>
    private string[] tableNames;

    /// <summary>
    /// Should AutoPublish be enabled or disabled
    /// </summary>
    private bool autoPublish;

    /// <summary>
    /// The connection.
    /// </summary>
    private DbConnection connection;

    /// <summary>
    /// The connection string.
    /// </summary>
    private string connectionString;

    /// <summary>
    /// If this instance is connected.
    /// </summary>
    private bool isConnected;

    #endregion Private Fields

    #region Public Properties

    /// <summary>
    /// Gets or sets a value indicating whether [automatic publish].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [automatic publish]; otherwise, <c>false</c>.
    /// </value>
    public bool AutoPublish
    {
      get
      {
        // No lock is used, because there is no UI control.
        return this.autoPublish;
      }

      set
      {
        // No lock is used, because there is no UI control.
        this.autoPublish = value;
      }
    }

    /// <summary>
    /// Gets all tables
    /// </summary>
    /// <value>
    /// The tables
    /// </value>
    public string[] AvailableTables
    {
      get
      {
        // no lock, property doesn't need to be THREAD safe.
        return this.tableNames ?? new string[0];
      }
    }

    /// <summary>
    /// Gets the connection.
    /// </summary>
    /// <value>
    /// The connection.
    /// </value>
    public DbConnection Connection
    {
      get
      {
        return this.connection;
      }

      private set
      {
        this.connection = value;
      }
    }

    /// <summary>
    /// Gets or sets the connection string.
    /// </summary>
    /// <value>
    /// The connection string.
    /// </value>
    public string ConnectionString
    {
      [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "Microsoft.Design",
        "CA1062:Validate arguments of public methods",
        Justification = "Value can have no value.")]
      get
      {
        return this.connectionString;
      }

      [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "Microsoft.Design",
        "CA1062:Validate arguments of public methods",
        Justification = "No Null check needed.")]
      set
      {
        this.connectionString = value;
        this.OnPropertyChanged("ConnectionString");
      }
    }

    /// <summary>
    /// Gets the current tables.
    /// </summary>
    /// <value>
    /// The current tables.
    /// </value>
    public ObservableCollection<ITableProxy> CurrentTables { get; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is connected.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is connected; otherwise, <c>false</c>.
    /// </value>
    [Published]
    public bool IsConnected
    {
      get
      {
        // no lock, property doesn't need to be THREAD safe.
        return this.isConnected;
      }

      protected set
      {
        // no lock, property doesn't need to be THREAD safe.
        this.isConnected = value;
        this.OnPropertyChanged("IsConnected");
      }
    }

    /// <summary>
    /// If we're able to write to this database object
    /// </summary>
    public bool IsEditable
    {
      get { return this.GetIsEditable(); }
    }

    /// <summary>
    /// Gets if we have a TSQL database type (not OleDb/Xls/other).
    /// </summary>
    public bool IsTSql
    {
      get { return this.GetIsTsql(); }
    }

    /// <summary>
    /// Gets the lock.
    /// </summary>
    /// <value>
    /// The lock.
    /// </value>
    public object Lock
    {
      get { return this.SyncRoot; }
    }

    /// <summary>
    /// Gets or sets the tables.
    /// </summary>
    /// <value>
    /// The tables.
    /// </value>
    [Saved]
    public TableDefinition[] Tables
    {
      get
      {
        // A fresh definition snapshot is built from the live proxies each time, so what is saved
        // reflects the connected state. The setter only stores the expected tables and does not
        // touch CurrentTables.
        return this.CurrentTables.Select(t =>
            new TableDefinition
            {
              Name = t.Name,
              BufferSize = t.BufferSize,
              DataColumns = t.DataColumns.ToArray()
            }).ToArray();
      }

      set
      {
        this.expectedTables = value;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [restore data base if not found].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [restore data base if not found]; otherwise, <c>false</c>.
    /// </value>
    protected bool RestoreDataBaseIfNotFound
    {
      get
      {
        // no lock, property doesn't need to be THREAD safe.
        return this.restoreDataBaseIfNotFound;
      }

      set
      {
        // no lock, property doesn't need to be THREAD safe.
        this.restoreDataBaseIfNotFound = value;
      }
    }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// Adds columns to a table.
    /// </summary>
    /// <param name="tableName">Name of the table.</param>
    /// <param name="columnsToAdd">The columns to add.</param>
    /// <remarks>Do not use</remarks>
    public virtual void AddColumns(string tableName, IEnumerable<DataColumn> columnsToAdd)
    {
      // AvailableTables is empty until tables have been loaded, so calling this before a successful
      // connect returns without changes.
      if (!this.AvailableTables.Contains(tableName))
      {
        return;
      }

      Queries.AddColumns(this.Connection, tableName, columnsToAdd, null);
    }

    /// <summary>
    /// Begins the transaction.
    /// Opens the connection if it is not already open.
    /// </summary>
    /// <returns>DbTransaction.</returns>
    public virtual DbTransaction BeginTransaction()
    {
      return this.Connection.BeginTransaction();
    }

    /// <summary>
    /// Connects this instance.
    /// Connect without registering children components.
    /// </summary>
    public void Connect()
    {
      try
      {
        // after configuration, we need to re-validate.
        this.Connection?.Dispose();
        this.Connection = this.CreateConnection();

        this.Connection.Open();
        // IsConnected is set before the table work, so if InternalManageTable or OnConnect throws
        // it stays true even though the catch runs.
        this.IsConnected = true;

        this.InternalManageTable();

        this.OnConnect();
      }
      catch (Exception ex)
      {
        DatabaseBase.logger.WarnException(Resources.ConnectFailed + this.GetLoggableConnectionString(), ex);

        // On failure, virtual proxies are added from the saved definitions so the designer still
        // shows the expected tables while offline.
        this.ManageExpectedTables();
      }
    }

    /// <summary>
    /// Creates the command.
    /// </summary>
    /// <returns>DbCommand.</returns>
    public virtual DbCommand CreateCommand()
    {
      return this.Connection.CreateCommand();
    }

    /// <summary>
    /// Creates a new table
    /// </summary>
    /// <param name="tableName">Name of the table.</param>
    /// <param name="columns">The columns.</param>
    public void CreateTable(string tableName, params DataColumn[] columns)
    {
      this.CreateDatabaseTable(tableName, columns);

      this.ManageTables();
    }

    /// <summary>
    /// Deletes the table.
    /// </summary>
    /// <param name="tableName">Name of the table.</param>
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
      "Microsoft.Security",
      "CA2100:Review SQL queries for security vulnerabilities",
      Justification = "No specific user data required.")]
    public virtual void DeleteTable(string tableName)
    {
      if (!this.AvailableTables.Contains(tableName))
      {
        return;
      }

      // remove any children queries that look up this table.
      var queries = this.ChildComponents.OfType<Query>().ToArray();
      foreach (var query in queries)
      {
        if (query.SelectedTable == tableName)
        {
          this.RemoveChild(query);
        }
      }

      // drop the table on the database.
      using (var command = this.CreateCommand())
      {
      command.CommandType = CommandType.Text;
      // Closing brackets are doubled so the name stays one bracket-quoted identifier. Queries that
      // select this table are removed before the drop, so none is left bound to a missing table.
      command.CommandText = string.Format("DROP TABLE [{0}]", tableName.Replace("]", "]]"));

      command.ExecuteNonQuery();
      }

      // update the internals of this instance
      this.ManageTables();
    }

    /// <summary>
    /// Disconnects this instance.
    /// </summary>
    public virtual void Disconnect()
    {
      if (this.Connection != null)
      {
        this.Connection.Close();
      }

      this.IsConnected = false;
      this.OnDisconnected();
    }

    /// <summary>
    /// Updates the columns.
    /// </summary>
    /// <param name="tableName">Name of the table.</param>
    /// <param name="newColumns">The new columns.</param>
    /// <param name="progress">Callback, That updates the progress bar state</param>
    /// <remarks>Do not use</remarks>
    public void UpdateColumns(string tableName, IEnumerable<DataColumn> newColumns, Action<string, int> progress = null)
    {
      if (!this.AvailableTables.Contains(tableName))
      {
        // this should not occur, since buttons (like Add/Remove column from queries) are disabled.
        // however, we check here to be safe.
        return;
      }

      // Progress is raised with BeginInvoke, so each report runs asynchronously on a pool thread.
      // Reports may arrive out of order and the callback must not touch UI objects directly.
      progress?.BeginInvoke("Start updating table", 0, null, null);

      // The old column list is read before any rename or create, so it reflects the live table; it
      // is the source for both the set differences and the per-position comparison.
      var oldColums = this.GetColumnList(tableName).ToList();
      var list = newColumns.ToList();
      var columnsToDeleteFromOldTable = oldColums.Except(list).ToList();
      var columnsToAddToNewTable = list.Except(oldColums).ToList();

      // A rebuild is needed when the count differs or any column at the same position differs, so
      // a pure reorder or an in-place type change also forces it. Only a tail of new columns with
      // the old prefix unchanged takes the cheaper append path.
      var needToRecreateTable = oldColums.Count != list.Count;
      if (!needToRecreateTable)
      {
        for (var i = 0; i < oldColums.Count; i++)
        {
          if (!oldColums[i].Equals(list[i]))
          {
            needToRecreateTable = true;
            break;
          }
        }
      }

      if (columnsToDeleteFromOldTable.Any() || needToRecreateTable)
      {
        progress?.BeginInvoke("Loading old Data", 2, null, null);

        // The table is renamed first so the new table can be created under the original name. The
        // fixed name "temp" means a leftover table of that name from an earlier failed run would
        // collide here.
        this.RenameTable(tableName, "temp");

        Queries.CreateTable(this.Connection, tableName, list);

        var columnsToInsert = new List<DataColumn>();
        // Only columns present in both versions by name, with a type conversion that
        // IsValidDataConversion allows, are copied. New columns, and columns with a disallowed
        // type change, start empty in the rebuilt table.
        for (var index = 0; index < list.Count; index++)
        {
          var col = list[index];
          var oldColum = oldColums.FirstOrDefault(col2 => col2.Name.Equals(col.Name));
          if (oldColum == null || !this.IsValidDataConversion(col.DataType, oldColum.DataType))
          {
            continue;
          }

          columnsToInsert.Add(col);
        }

        progress?.BeginInvoke("Converting Data", 5, null, null);

        var oldValues = Queries.SelectAndConvertData(this, "temp", columnsToInsert);
        // With no rows in the old table nothing is inserted; the empty new table is kept as is.
        if (oldValues.Count > 0)
        {
          // Insert progress (0..100) is mapped into the 5..95 band of the overall bar, e.g. p = 50
          // gives 5 + 45 = 50, and p = 100 gives 95.
          Queries.InsertInfo(this.Connection, this, tableName, columnsToInsert, oldValues, (m, p) => progress?.BeginInvoke(m, 5 + (int)(90d * p / 100d), null, null));
        }

        progress?.BeginInvoke("Deleting old Data", 95, null, null);
        Queries.DeleteTable(this.Connection, "temp");
      }
      else
      {
        progress?.BeginInvoke("Appending new Columns", 10, null, null);
        Queries.AddColumns(this.Connection, tableName, columnsToAddToNewTable, progress);
      }

      // The old proxy is looked up before it is removed, so queries bound to it can be found and
      // detached. They are re-added after ManageTables has built a proxy for the rebuilt table.
      var oTable = this.GetTableProxyByName(tableName);

      var oQueries = this.GetAll<Query>().Where(i => i.Table == oTable).ToList();
      foreach (var oQuery in oQueries)
      {
        this.RemoveChild(oQuery);
      }

      // The proxy is removed explicitly because ManageTables only drops proxies whose table no
      // longer exists. Without this the stale proxy, with the old column set, would stay in
      // CurrentTables and LoadTables would not replace it.
      this.RemoveTable(tableName);

      this.ManageTables();

      this.GetTableProxyByName(tableName);

      // The same query objects are re-added after the new proxy exists, so OnRegisterChild can
      // bind them to it through GetTableProxyByName.
      foreach (var oQuery in oQueries)
      {
        this.AddChild(oQuery);
      }

      progress?.BeginInvoke(Resources.CompletedTableUpdate, 100, null, null);
    }

    #endregion Public Methods

    #region Protected Methods

    /// <summary>
    /// Creates a database table in the underlying database.
    /// </summary>
    /// <param name="tableName">Name of the table.</param>
    /// <param name="columns">The columns.</param>
    protected virtual void CreateDatabaseTable(string tableName, params DataColumn[] columns)
    {
      Queries.CreateTable(this.Connection, tableName, columns);
    }

    /// <summary>
    /// Gets if we're able to write to this database object.
    /// </summary>
    /// <returns><c>true</c> if editable; otherwise, <c>false</c>.</returns>
    protected virtual bool GetIsEditable()
    {
      return true;
    }

    /// <summary>
    /// Sets the name.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <remarks>Do not use, we absolutely do not want to change the name.</remarks>
    protected void SetName(string name)
    {
    }

    #endregion Protected Methods

    #region Private Methods

    /// <summary>
    /// Adds tables to the database if needed.
    /// </summary>
    protected void RestoreDeletedExpectedTables()
    {
      if (this.expectedTables == null)
      {
        return;
      }

      var existingTables = this.GetTableListFromDatabase();
      // This is a deferred query that is enumerated twice, by Any and by foreach. Both passes use
      // the same existingTables snapshot, so the result is the same.
      var missingTables = this.expectedTables.Where(t => !existingTables.Contains(t.Name));
      if (!missingTables.Any())
      {
        return;
      }

      foreach (var definition in missingTables)
      {
        var table =
            this.CurrentTables.FirstOrDefault(t => t.Name == definition.Name);
        // With no proxy, CreateTable also runs ManageTables, so a proxy is added. With an existing
        // (for example virtual) proxy, only the database table is created from that proxy's
        // columns.
        if (table == null)
        {
          this.CreateTable(definition.Name, definition.DataColumns);
          this.CurrentTables.Single(t => t.Name == definition.Name);

          DatabaseBase.logger.Warn(string.Format(Resources.TableNotFound, definition.Name, this.Name));
        }
        else
        {
          this.CreateDatabaseTable(table.Name, table.DataColumns.ToArray());
        }
      }

      // tableNames is refreshed because the tables created above are not in the list read earlier.
      this.tableNames = this.GetTableListFromDatabase();
    }

    /// <summary>
    /// Determines whether [is valid data conversion] [the specified old column].
    /// </summary>
    /// <param name="old">The old column.</param>
    /// <param name="new">The new column.</param>
    /// <returns>
    /// <c>true</c> if [is valid data conversion] [the specified old column]; otherwise, <c>false</c>.
    /// </returns>
    private bool IsValidDataConversion(Type old, Type @new)
    {
      if (old == @new)
      {
        return true;
      }

      // A conversion is allowed only between the listed primitive types, and identical types
      // always pass. Any other source type is logged and refused, so its column is not copied
      // during a rebuild.
      switch (old)
      {
        case var fromBool when fromBool == typeof(bool):
          return @new == typeof(int) || @new == typeof(double) || @new == typeof(string);

        case var fromString when fromString == typeof(string):
          return @new == typeof(bool) || @new == typeof(int) || @new == typeof(double) || @new == typeof(DateTime);

        case var fromInt when fromInt == typeof(int):
          return @new == typeof(double) || @new == typeof(string) || @new == typeof(bool);

        case var fromDouble when fromDouble == typeof(double):
          return @new == typeof(int) || @new == typeof(string) || @new == typeof(bool);

        case var fromDate when fromDate == typeof(DateTime):
          return @new == typeof(string);

        default:
          DatabaseBase.logger.Warn("Not supported Data Conversion from " + old.Name);
          return false;
      }
    }

    /// <summary>
    /// Determines whether [is valid table name] [the specified name].
    /// </summary>
    /// <param name="name">The name.</param>
    /// <returns>
    /// <c>true</c> if [is valid table name] [the specified name]; otherwise, <c>false</c>.
    /// </returns>
    private bool IsValidTableName(string name)
    {
      return this.CurrentTables.Any(t => t.Name == name);
    }

    /// <summary>
    /// Adds the tables to the database object.
    /// </summary>
    private void ManageExpectedTables()
    {
      if (this.expectedTables == null)
      {
        return;
      }

      foreach (var definition in this.expectedTables)
      {
        // Definitions that already have a proxy are skipped, so repeated failed connects do not
        // add duplicates.
        if (this.IsValidTableName(definition.Name))
        {
          continue;
        }

        var table = new VirtualTableProxy(this, definition);
        this.CurrentTables.Add(table);

        // Registration with the service locator needs a handle on this database; without one the
        // proxy is only kept locally.
        if (this.Handle == null)
        {
          continue;
        }

        // this name is not used, this is just a temporary place holder until the designer is loaded.
        DatabaseBase.ServiceLocator.RegisterComponent(table, definition.Name, this);
      }
    }

    /// <summary>
    /// Reads the table list from the database and adds proxies for tables not yet known.
    /// </summary>
    private void LoadTables()
    {
      this.tableNames = this.GetTableListFromDatabase();

      foreach (var definition in this.tableNames)
      {
        // Names already in CurrentTables are skipped, so existing proxies (including virtual ones
        // for the same name) are kept and not replaced by a TableProxy.
        var ownedByThisDatabase = this.IsValidTableName(definition);
        if (ownedByThisDatabase)
        {
          continue;
        }

        var table = new TableProxy(this, definition, this.proxySettings);

        this.CurrentTables.Add(table);

        if (this.Handle == null)
        {
          continue;
        }

        DatabaseBase.ServiceLocator.RegisterComponent(table, definition, this);
      }
    }

    /// <summary>
    /// Manages the table's internal and this database model objects by updating lists of tables.
    /// </summary>
    private void ManageTables()
    {
      this.LoadTables();

      // A copy is iterated because RemoveTable changes CurrentTables during the loop.
      foreach (var table in this.CurrentTables.ToArray())
      {
        if (this.tableNames.All(name => name != table.Name))
        {
          this.RemoveTable(table.Name);
        }
      }
    }

    /// <summary>
    /// Removes the table proxy with the given name.
    /// </summary>
    /// <param name="name">The name.</param>
    private void RemoveTable(string name)
    {
      var table = this.GetTableProxyByName(name);
      // Only proxies with a handle were registered as components, so only those are deleted
      // through the factory.
      if (table.Handle != null)
      {
        this.componentFactory.DeleteComponent(table);
      }

      this.CurrentTables.Remove(table);
    }

    /// <summary>
    /// Updates the buffer size on all table proxy's to match the one from the designer.
    /// </summary>
    private void UpdateTableSettings()
    {
      if (this.expectedTables == null)
        return;

      foreach (var item in this.expectedTables)
      {
        var match = this.CurrentTables.FirstOrDefault(table => table.Name == item.Name);
        // Only tables that both are expected and exist get the saved buffer size, and equal sizes
        // are skipped so the setter is not run needlessly.
        if (match == null || match.BufferSize == item.BufferSize)
        {
          continue;
        }
        match.BufferSize = item.BufferSize;
      }
    }

    /// <summary>
    /// Gets the table.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <returns>ITableProxy.</returns>
    private ITableProxy GetTableProxyByName(string name)
    {
      return this.CurrentTables.FirstOrDefault(t => t.Name == name);
    }

    /// <summary>
    /// Updates the table proxies.
    /// </summary>
    private void InternalManageTable()
    {
      this.LoadTables();

      foreach (var table in this.CurrentTables.OfType<TableProxy>())
      {
        table.ReloadQueries();
      }

      foreach (var query in this.ChildComponents.OfType<Query>())
      {
        query.Initialize();
      }

      // Deleted tables are restored only after queries are initialized, and buffer sizes are
      // applied last, so restored tables also receive them.
      if (this.RestoreDataBaseIfNotFound)
      {
        this.RestoreDeletedExpectedTables();
      }

      this.UpdateTableSettings();
    }

    /// <summary>
    /// Gets the connection string without password values, for logging.
    /// </summary>
    /// <returns>The connection string without passwords.</returns>
    private string GetLoggableConnectionString()
    {
      try
      {
        // The password keys are removed so credentials are not written to the log. A string the
        // builder cannot parse makes it log an empty string instead.
        var builder = new DbConnectionStringBuilder { ConnectionString = this.ConnectionString };
        builder.Remove("Password");
        builder.Remove("Pwd");
        return builder.ConnectionString;
      }
      catch (ArgumentException)
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Called when [connect]
    /// </summary>
    protected virtual void OnConnect()
    {
    }

    /// <summary>
    /// Called when [disconnected].
    /// </summary>
    protected virtual void OnDisconnected()
    {
    }

    /// <summary>
    /// Called when [register child].
    /// </summary>
    /// <param name="component">The component.</param>
    protected override void OnRegisterChild(IProjectComponent component)
    {
      var query = component as Query;

      if (query == null)
      {
        return;
      }

      // Queries without a selected table are registered under this database by the base class.
      // Those bound to a table are registered under that table's proxy and are not passed to the
      // base.
      if (string.IsNullOrEmpty(query.SelectedTable))
      {
        base.OnRegisterChild(component);
        return;
      }

      var table = this.GetTableProxyByName(query.SelectedTable);
      DatabaseBase.ServiceLocator.RegisterComponent(query, query.QueryName, table);

      if (this.AutoPublish)
      {
        query.Publish();
      }
    }

    /// <summary>
    /// Register complete.
    /// </summary>
    protected override void OnRegisterComplete()
    {
      // after configuration, we need to re-validate.
      if (!this.IsConnected)
      {
        this.Connect();
      }

      base.OnRegisterComplete();
    }

    #endregion Private Methods
  }
}
