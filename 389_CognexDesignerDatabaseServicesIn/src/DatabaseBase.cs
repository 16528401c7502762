/*
 * Keeps an observable list of table proxies in step with the tables a concrete provider reports,
 * and rebuilds tables when their column layout changes. Connect replaces the connection with one
 * from the subclass's CreateConnection, then UpdateQueries adds proxies for newly listed tables,
 * reloads and initializes queries, can recreate saved tables missing from the database, and copies
 * saved buffer sizes onto proxies. Saved definitions arrive through the Tables setter and are read
 * by those steps and by AddVirtualTables, which stands in proxies when connecting throws. Create,
 * delete and column edits act on the open connection and then resync CurrentTables. Subclasses
 * supply the connection, parameters, listings, renaming and the T-SQL flag.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Database.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Database.Services.Internal
{
    using System;
    using Properties;

    public abstract class DatabaseBase : Cognex.Designer.Core.ObjectModel.Internal.ProjectComponentContainer, IDatabaseComponent
    {
      private static readonly ILogger logger = LogManager.GetLogger(typeof (DatabaseBase));
      private readonly IComponentFactory componentFactory;
      private readonly Cognex.Designer.Core.Internal.IRegister register;
      private readonly IDatabaseRecorderService databaseRecorderService;
      /// <summary>
      /// Table names from the most recent database listing; null until the first listing.
      /// </summary>
      private string[] tableList;
      private string connectionString;
      /// <summary>
      /// Definitions assigned through the Tables setter; while null, the restore, virtual-table and
      /// buffer-size steps do nothing.
      /// </summary>
      private TableDefinition[] tables;
      private bool isConnected;
      private bool autoPublish;
      private DbConnection connection;
      private readonly ObservableCollection<ITableProxy> currentTables;
      private readonly object dataBaseLock;
      private bool restoreDataBaseIfNotFound;

      protected DatabaseBase(IComponentFactory componentFactory, Cognex.Designer.Core.Internal.IRegister register, IDatabaseRecorderService databaseRecorderService = null)
      {
        this.componentFactory = componentFactory;
        this.register = register;
        this.databaseRecorderService = databaseRecorderService;
        this.currentTables = new ObservableCollection<ITableProxy>();
        this.dataBaseLock = new object();
      }

      public bool AutoPublish
      {
        get => this.autoPublish;
        set => this.autoPublish = value;
      }

      /// <summary>
      /// Reflects the last listing, not a live query, so AddColumns, DeleteTable and UpdateColumns
      /// silently return for a table created outside this component since then.
      /// </summary>
      public string[] AvailableTables => this.tableList ?? new string[0];

      public DbConnection Connection
      {
        get => this.connection;
        private set => this.connection = value;
      }

      public string ConnectionString
      {
        get => this.connectionString;
        set
        {
          this.connectionString = value;
          this.OnPropertyChanged(nameof (ConnectionString));
        }
      }

      public ObservableCollection<ITableProxy> CurrentTables => this.currentTables;

      [PublishedAttribute]
      public bool IsConnected
      {
        get => this.isConnected;
        protected set
        {
          this.isConnected = value;
          this.OnPropertyChanged(nameof (IsConnected));
        }
      }

      public bool IsEditable => this.GetIsEditable();

      public bool IsTSql => this.GetIsTsql();

      public object Lock => this.dataBaseLock;

      [SavedAttribute]
      public TableDefinition[] Tables
      {
        // Built from the current proxies, virtual ones included, not from the value last assigned,
        // so reading this after a set can return a different list.
        get => this.currentTables.Select(t => new TableDefinition()
              {
                  Name = t.Name,
                  BufferSize = t.BufferSize,
                  DataColumns = t.DataColumns.ToArray()
              }).ToArray();
        set => this.tables = value;
      }

      protected bool RestoreDataBaseIfNotFound
      {
        get => this.restoreDataBaseIfNotFound;
        set => this.restoreDataBaseIfNotFound = value;
      }

      public virtual void AddColumns(
        string tableName,
        IEnumerable<DataColumn> columnsToAdd)
      {
        if (!this.AvailableTables.Contains(tableName))
          return;
        Queries.AddColumns(this.Connection, tableName, columnsToAdd, null);
      }

      public virtual DbTransaction BeginTransaction() => this.Connection.BeginTransaction();

      /// <summary>
      /// Any earlier connection is disposed before a new one is made, so calling Connect again is
      /// the way to reconnect.
      /// </summary>
      public void Connect()
      {
        try
        {
          this.Connection?.Dispose();
          this.Connection = this.CreateConnection();
          this.Connection.Open();
          this.IsConnected = true;
          this.UpdateQueries();
          this.OnConnect();
        }

        catch (Exception ex)
        {
          DatabaseBase.logger.WarnException(
              "An exception occurred when connecting to the database " + this.Name, ex);
            // Saved tables with no proxy get virtual proxies so the component still exposes its
            // expected tables without a working database.
            AddVirtualTables();
        }
      }

        public abstract DbParameter CreateParameter();

        public virtual DbCommand CreateCommand() => this.Connection.CreateCommand();

      public void CreateTable(string tableName, params DataColumn[] columns)
      {
        this.CreateDatabaseTable(tableName, columns);
        this.UpdateCurrentTables();
      }

      public virtual void DeleteTable(string tableName)
      {
        if (!this.AvailableTables.Contains(tableName))
          return;

        // Snapshotted with ToArray because RemoveChild changes ChildComponents during the loop.
        foreach (var value in this.ChildComponents.OfType<Query>().ToArray())
        {
          if (value.SelectedTable == tableName)
          {
            this.RemoveChild(value);
          }
        }
        using (var command = this.CreateCommand())
        {
          command.CommandType = CommandType.Text;
          command.CommandText = string.Format("DROP TABLE {0};", (object) tableName);
          command.ExecuteNonQuery();
        }
        // The dropped name is no longer listed, so the resync removes its proxy.
        this.UpdateCurrentTables();
      }

      protected virtual void CreateDatabaseTable(
        string tableName,
        params DataColumn[] columns)
      {
        Queries.CreateTable(this.Connection, tableName, columns);
      }

      public virtual void Disconnect()
      {
        if (this.Connection != null)
        {
          // Closed but not disposed; the next Connect disposes it.
          this.Connection.Close();
        }
        this.IsConnected = false;
        this.OnDisconnected();
      }

      public abstract DataColumn[] GetColumnList(string tableName);

      public object GetInternalObject() => (object) this.Connection;

      protected virtual bool GetIsEditable() => true;

      public abstract bool GetIsTsql();

      public abstract string[] GetTableListFromDatabase();

      protected virtual void OnConnect()
      {
      }

      protected virtual void OnDisconnected()
      {
      }

      protected override void OnRegisterComplete()
      {
        // Skips connecting when already connected, so registration does not reopen a live
        // connection.
        if (!this.IsConnected)
          this.Connect();
        base.OnRegisterComplete();
      }

      public abstract void RenameTable(
        string currentTableName,
        string newTableName);

      /// <summary>
      /// For each saved definition missing from the database, recreates the table from an existing
      /// proxy's columns if one has that name, otherwise from the definition's columns through
      /// CreateTable, which also adds and registers a proxy. The table list is refreshed at the end
      /// so AvailableTables includes the restored tables.
      /// </summary>
      protected void RestoreDeletedExpectedTables()
      {
        if (this.tables == null)
          return;
        var allTablesFromDataBase = this.GetTableListFromDatabase();
        IEnumerable<TableDefinition> source =
            ((IEnumerable<TableDefinition>)this.tables).Where(t => !allTablesFromDataBase.Contains(t.Name));
        if (!source.Any())
          return;
            foreach(TableDefinition description in source)
            {
                var tableProxy =
                    this.CurrentTables.FirstOrDefault<ITableProxy>((Func<ITableProxy, bool>)(t => t.Name == description.Name));
                if (tableProxy != null)
                    this.CreateDatabaseTable(tableProxy.Name, tableProxy.DataColumns.ToArray());
                else
                {
                    this.CreateTable(description.Name, description.DataColumns);

                    tableProxy =
                        this.CurrentTables.Single<ITableProxy>((Func<ITableProxy, bool>)(t => t.Name == description.Name));
                    logger.Warn(string.Format(Resources.MissingTableRestored, (object)description.Name, (object)this.Name));
                }
            }
      this.tableList = this.GetTableListFromDatabase();
    }
      private void AddVirtualTables()
      {
        if (this.tables == null)
          return;
        foreach (TableDefinition table in this.tables)
        {
          // Only definitions without a proxy of the same name get a virtual proxy, so calling this
          // twice adds no duplicates.
          if (!this.TableExists(table.Name))
          {
            VirtualTableProxy tableProxy = new VirtualTableProxy(this, table);
            this.CurrentTables.Add((ITableProxy) tableProxy);
            // Registration needs this component to have a handle; before that the proxy is only
            // added to the list.
            if (this.Handle != null)
              this.register.RegisterComponent((IApplicationComponent) tableProxy, table.Name, (IApplicationComponent) this);
          }
        }
      }
      protected void SetName(string name)
      {
      }

      /// <summary>
      /// Two passes: add proxies for newly listed tables, then drop proxies whose names are no
      /// longer listed. Example: database lists A and B, proxies are A and C; B is added and
      /// registered, C is removed, virtual or not.
      /// </summary>
      private void UpdateCurrentTables()
      {
        this.tableList = this.GetTableListFromDatabase();
        foreach (string tableName in this.tableList)
        {
          if (!this.TableExists(tableName))
          {
            TableProxy tableProxy = new TableProxy(this, tableName);
            this.CurrentTables.Add((ITableProxy) tableProxy);
            if (this.Handle != null)
              this.register.RegisterComponent((IApplicationComponent) tableProxy, tableName, (IApplicationComponent) this);
          }
        }
        // Iterates a copy because removal changes CurrentTables.
        foreach (ITableProxy tableProxy in this.CurrentTables.ToArray<ITableProxy>())
        {
          if (this.tableList.All<string>((Func<string, bool>) (t => t != tableProxy.Name)))
            this.UpdateTableProxyByTableName(tableProxy.Name);
        }
      }

      /// <summary>
      /// Copies each saved BufferSize onto the proxy with the same name, writing only when it
      /// differs; definitions without a proxy are skipped.
      /// </summary>
      private void UpdateDescriptionSupplyTable()
      {
        if (this.tables == null)
          return;
        foreach (TableDefinition table in this.tables)
        {
          ITableProxy tableProxy = this.CurrentTables.FirstOrDefault<ITableProxy>((Func<ITableProxy, bool>) (tp => tp.Name == table.Name));
          if (tableProxy != null)
          {
            if (tableProxy.BufferSize != table.BufferSize)
              tableProxy.BufferSize = table.BufferSize;
          }
        }
      }

      /// <summary>
      /// Proxies must exist before queries reload and initialize, and buffer sizes are applied last
      /// so proxies created by restoring tables also receive them.
      /// </summary>
      private void UpdateQueries()
      {
        this.UpdateCurrentTablesFromDataBase();
        // OfType skips virtual proxies, which do not reload queries here.
        foreach (TableProxy tableProxy in this.CurrentTables.OfType<TableProxy>())
          tableProxy.ReloadQueries();
        foreach (Query child in this.ChildComponents.OfType<Query>())
          child.Initialize();
        if (this.RestoreDataBaseIfNotFound)
          this.RestoreDeletedExpectedTables();
        this.UpdateDescriptionSupplyTable();
      }
      private ITableProxy GetTableProxy(string tableName) => this.CurrentTables.FirstOrDefault<ITableProxy>((Func<ITableProxy, bool>) (t => t.Name == tableName));

      private void UpdateTableProxyByTableName(string tableName)
      {
        // Deleting through the factory is only done for a proxy with a handle; an unregistered one
        // is just removed from the list.
        ITableProxy tableProxy = this.GetTableProxy(tableName);

        if (((IApplicationComponent) tableProxy).Handle != null)
        this.componentFactory.DeleteComponent((IApplicationComponent) tableProxy);
        this.CurrentTables.Remove(tableProxy);
      }
      /// <summary>
      /// Same as the first pass of UpdateCurrentTables but without removal, so Connect never drops
      /// existing proxies.
      /// </summary>
      private void UpdateCurrentTablesFromDataBase()
      {
        this.tableList = this.GetTableListFromDatabase();
        foreach (string tableName in this.tableList)
        {
          if (!this.TableExists(tableName))
          {
            TableProxy tableProxy = new TableProxy(this, tableName);
            this.CurrentTables.Add((ITableProxy) tableProxy);
            if (this.Handle != null)
              this.register.RegisterComponent((IApplicationComponent) tableProxy, tableName, (IApplicationComponent) this);
          }
        }
      }

      private bool TableExists(string tableName) => this.CurrentTables.Any<ITableProxy>((Func<ITableProxy, bool>) (t => t.Name == tableName));

      /// <summary>
      /// Chooses between rebuilding the table and adding columns, then rebinds queries to a fresh
      /// proxy. Progress callbacks are started with BeginInvoke and not waited for.
      /// </summary>
      public void UpdateColumns(
        string tableName,
        IEnumerable<DataColumn> newColumns,
        Action<string, int> progress = null)
      {
        if (!this.AvailableTables.Contains(tableName))
          return;

        if (progress != null)
          progress.BeginInvoke(Resources.StartingChangeTable, 0, null, null);
        var dataBaseColumns = GetColumnList(tableName).ToList();
        var newColumnList = newColumns.ToList();
        // Except relies on DataColumn equality, so a column whose type changed shows up in both
        // the delete and add lists.
        var deleteColumns = dataBaseColumns.Except(newColumnList).ToList();
        var addColumns= newColumnList.Except(dataBaseColumns).ToList();
        // Beyond set differences, the layout counts as changed when the count differs or any
        // position holds a different column. Example: database [a, b], requested [b, a] gives no
        // deletions but position 0 differs, so the table is rebuilt.
        var changeColumns = dataBaseColumns.Count != newColumnList.Count;
        if (!(changeColumns))
        for (int i = 0; i < dataBaseColumns.Count; i++)
        {
            if (!dataBaseColumns[i].Equals(newColumnList[i]))
            {
                changeColumns = true;
                break;
            }
        }
        // Rebuilding renames the old table, creates the new layout, copies convertible data across
        // and drops the old copy.
        if (  deleteColumns.Any() || changeColumns )
        {
          if (progress != null)
            progress.BeginInvoke(Resources.StartingTransaction, 2, null, null);
          // Fixed temporary name for the old table while data is copied out of it.
          string tableName1 = "inMemoryTable";
          this.RenameTable(tableName, tableName1);
          Queries.CreateTable(this.Connection, tableName, newColumnList);
          List<DataColumn> convColumns = new List<DataColumn>();
          for (int i = 0; i < newColumnList.Count; i++)
          {
              var newCol = newColumnList[i];
              // Columns are matched by name with ordinal, case-sensitive comparison; new columns
              // with no match stay out of the copy.
              var col = dataBaseColumns.FirstOrDefault(c=>c.Name.Equals(newCol.Name));
              if (col!=null)
              {
                  if (GetType(newCol.DataType, col.DataType))
                  {
                      convColumns.Add(newCol);
                  }
              }
          }
          if (progress != null)
            progress.BeginInvoke(Resources.InsertingValues, 5, null, null);
          var propElements =
            Queries.SelectAndConvertData(this, tableName1, convColumns);
          // Inserting is skipped when the old table returned no rows.
          if (propElements.Count > 0)
            Queries.InsertInfo(this.Connection, this, tableName, convColumns,
              propElements, (Action<string, int>) ((m, p) =>
              {
                  if (progress != null)
                      progress.BeginInvoke(m, 5 + (int) (90.0 * (double) p / 100.0), null, null);
              }));
          if (progress != null)
            progress.BeginInvoke(Resources.ClosingTransaction, 95, null, null);
          Queries.DeleteTable(this.Connection, tableName1);
        }
        else
        {
          if (progress != null)
            progress.BeginInvoke(Resources.EditingTable, 10, null, null);
          Queries.AddColumns(this.Connection, tableName, addColumns, progress);
        }
        var tableProxy = this.CurrentTables.FirstOrDefault<ITableProxy>((Func<ITableProxy, bool>) (t => t.Name == tableName));
        // Queries bound to the table's current proxy are detached before that proxy is deleted,
        // then re-added after the resync creates a new proxy for the same name.
        List<Query> list = ((IEnumerable<Query>) this.GetAll<Query>()).Where<Query>((Func<Query, bool>) (q => q.Table == tableProxy)).ToList<Query>();
        foreach (Query component in list)
          this.RemoveChild((IProjectComponent) component);
        this.UpdateTableProxyByTableName(tableName);
        this.UpdateCurrentTables();
        tableProxy = this.CurrentTables.FirstOrDefault<ITableProxy>((Func<ITableProxy, bool>) (t => t.Name == tableName));
        foreach (Query child in list)
          this.AddChild((IProjectComponent) child);
        if (progress == null)
          return;
        progress.BeginInvoke(Resources.CompletedTableUpdate, 100, null, null);
      }

      protected abstract DbConnection CreateConnection();

      /// <summary>
      /// Decides whether data can be copied from an old column type (otherType) into a new one
      /// (type). Identical types always pass; bool, int and double accept each other and string;
      /// string accepts bool, int, double and DateTime; DateTime accepts only string. Example: new
      /// string from old DateTime is true, new DateTime from old int is false. Any other pair of
      /// differing types is logged and refused.
      /// </summary>
      private bool GetType(Type type, Type otherType)
      {
        if (type == otherType)
        {
          return true;
        }
        if (type == typeof(bool))
        {
          if (otherType == typeof(bool))
          {
            return true;
          }
          if (otherType == typeof(int))
          {
            return true;
          }
          if (otherType == typeof(double))
          {
            return true;
          }
          return otherType == typeof(string);
        }
        if (type == typeof(int))
        {
          if (otherType == typeof(int))
          {
            return true;
          }
          if (otherType == typeof(bool))
          {
            return true;
          }
          if (otherType == typeof(double))
          {
            return true;
          }
          return otherType == typeof(string);
        }
        if (type == typeof(double))
        {
          if (otherType == typeof(double))
          {
            return true;
          }
          if (otherType == typeof(int))
          {
            return true;
          }
          if (otherType == typeof(string))
          {
            return true;
          }
          return otherType == typeof(bool);
        }
        if (type == typeof (string))
        {
          if (otherType == typeof(bool))
          {
            return true;
          }
          if (otherType == typeof(int))
          {
            return true;
          }
          if (otherType == typeof(double))
          {
            return true;
          }
          return otherType == typeof(DateTime);
        }
        if (type == typeof(DateTime))
        {
          return otherType == typeof(string);
        }
        logger.Warn("unrecognized type could not be converted" + type.Name);
        return false;
      }
    }
}
