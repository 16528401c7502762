/*
 * Describes SQL Server tables through the system catalog views (table names, column names with CLR
 * types and nullability, index and identity details) and renames tables, all over the single
 * Connection held by the base Database class. The schema-reading methods open that connection if
 * it is closed and leave it open afterwards, while RenameTable expects it to be open already.
 * GetColumnList validates every column first and gathers all problems into one exception; only
 * when none are found does it pass the surviving columns to SetIndexInfo, which fills in their
 * index fields in place. Connect and Disconnect open and close the same connection under a shared
 * lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Database.Internal
{
  [TypeNameAttribute("SqlServerDatabase")]
  public class SQLServerDatabase : Database, IConnectedComponent, IApplicationComponent
  {
    /// <summary>
    /// Reads and writes the base ConnectionString directly, so a new value is the one
    /// CreateConnection passes to each new SqlConnection.
    /// </summary>
    [Saved]
    public string SqlConnectionString
    {
      get
      {
        return base.ConnectionString;
      }
      set
      {
        base.ConnectionString = value;
      }
    }

    /// <summary>
    /// Copied onto every command built by CreateCommand; an unset value is 0, which SqlCommand
    /// treats as no time limit. The schema and rename methods below call Connection.CreateCommand
    /// directly, so their commands keep the provider default instead.
    /// </summary>
    public int CommandTimeout
    {
      get;
      set;
    }

    /// <summary>
    /// True for any state other than Closed, so a Broken or Connecting connection also reports as
    /// connected.
    /// </summary>
    public override bool IsConnected
    {
      get
      {
        return CheckConnection();
      }
    }

    public override System.Data.Common.DbConnection CreateConnection()
    {
      return new SqlConnection(ConnectionString);
    }

    /// <summary>
    /// Casts Connection to SqlConnection, matching what CreateConnection produces; a connection of
    /// another type makes the cast throw.
    /// </summary>
    public override System.Data.Common.DbCommand CreateCommand()
    {
      SqlCommand dbCommand = ((SqlConnection)Connection).CreateCommand();
      dbCommand.CommandTimeout = CommandTimeout;
      return dbCommand;
    }

    /// <summary>
    /// A size of -1 lets SqlClient send variable-length values of any length (the max form) instead
    /// of truncating them to a fixed size.
    /// </summary>
    public override System.Data.Common.DbParameter CreateParameter()
    {
      return new SqlParameter()
      {
        Size = -1
      };
    }

    public override bool GetIsTSQL()
    {
      return true;
    }

    /// <summary>
    /// Reads one row per column of the named table, skips and records any column whose name or SQL
    /// type cannot be used, and throws if anything was recorded. Otherwise the remaining columns
    /// get their index details from SetIndexInfo before the array is returned.
    /// </summary>
    public override DataColumn[] GetColumnList(string tableName)
    {
      string errorMessage = string.Empty;
      System.Data.Common.DbCommand cmd = null;
      List<DataColumn> cols = new List<DataColumn>();

      // Opened on demand and not closed here, so later calls reuse the open connection.
      if (Connection.State == ConnectionState.Closed)
      {
        Connection.Open();
      }

      const string GetColumnInfoSQLQuery = @"
        SELECT col.name, col.type as sqlType, col.isnullable FROM
        sys.all_columns col
        INNER JOIN sys.tables tab
        ON  col.object_id = tab.object_id
        WHERE tab.name = @tableName";

      cmd = Connection.CreateCommand();
      cmd.CommandType = CommandType.Text;
      cmd.CommandText = GetColumnInfoSQLQuery;
      cmd.Parameters.Add(new SqlParameter("@tableName", tableName));

      System.Data.Common.DbDataReader dbReader = null;
      try
      {
        dbReader = cmd.ExecuteReader();

        while (dbReader.Read())
        {
          object key = dbReader.GetValue(0);
          string keyName = Convert.ToString(key);
          string colName = string.Empty;

          // IsShortNameValid sets colName through the ref parameter, and that value goes into the
          // message. The loop continues instead of stopping so that every bad column of the table
          // is reported in one message.
          if (!ObjectRegister.IsShortNameValid(keyName, ref colName))
          {
            errorMessage += string.Format(
                Database.ResourceFetcher.ErrorString("ColumnNameValidationErrorMessage"),
                "SQL Server",
                key,
                colName,
                Environment.NewLine);
            continue;
          }

          // Columns whose SQL type has no CLR mapping are recorded the same way; the message
          // reuses colName from the name check above.
          object sqlType = dbReader.GetValue(1);
          if (!SqlTypeConversions.HasCLRType(Convert.ToString(sqlType)))
          {
            errorMessage += string.Format(
              Database.ResourceFetcher.ErrorString("SQLTypeConverterErrorMessage"),
              "SQL Server",
              key,
              colName,
              Environment.NewLine);
            continue;
          }

          Type clrType = SqlTypeConversions.GetCLRType(Convert.ToString(sqlType));
          // Only the exact text "True" counts as nullable; a boolean true converts to "True",
          // while a value such as 1 converts to "1" and gives false.
          bool isNullable = Convert.ToString(dbReader.GetValue(2)).Equals("True");

          DataColumn dc = new DataColumn(keyName, clrType, false);

          dc.IsNullable = isNullable;

          cols.Add(dc);
        }

        dbReader.Close();
      }
      finally
      {
        if (dbReader != null)
        {
          dbReader.Dispose();
        }
      }

      // For example, two rejected columns give the header line followed by both recorded messages,
      // and SetIndexInfo is never reached.
      if (!string.IsNullOrEmpty(errorMessage))
      {
        throw new NotSupportedException(
          string.Format("Table '{1}' of database '{0}' contains columns that cannot be used:{2}", Connection.Database, tableName, Environment.NewLine)
          + errorMessage);
      }

      // Updates the Index fields of the column objects already in the list; no columns are added
      // or removed.
      SetIndexInfo(ref cols, tableName);

      return cols.ToArray();
    }

    /// <summary>
    /// Walks every index row of the table and copies name, uniqueness, primary-key, sort direction
    /// and enabled state onto the matching column, then marks the identity primary key as
    /// auto-increment.
    /// </summary>
    private void SetIndexInfo(ref List<DataColumn> cols, string tableName)
    {
      System.Data.Common.DbCommand cmd = Connection.CreateCommand();
      cmd.CommandType = System.Data.CommandType.Text;
      StringBuilder indexQuery = new StringBuilder(@"SELECT ind.name, col.name, ind.is_unique, ind.is_unique_constraint, ind.is_primary_key, indCol.key_ordinal, indCol.is_descending_key, ind.is_disabled
        FROM sys.indexes ind
        INNER JOIN sys.index_columns indCol ON ind.object_id = indCol.object_id AND ind.index_id = indCol.index_id
        INNER JOIN sys.columns col ON indCol.object_id = col.object_id AND indCol.column_id = col.column_id
        INNER JOIN sys.tables tab ON ind.object_id = tab.object_id
");
      indexQuery.AppendLine("WHERE tab.name = @tableName");
      indexQuery.AppendLine("ORDER BY ind.is_primary_key, ind.index_id, indCol.key_ordinal");
      cmd.CommandText = indexQuery.ToString();
      cmd.Parameters.Add(new SqlParameter("@tableName", tableName));

      System.Data.Common.DbCommand identityCmd = Connection.CreateCommand();
      identityCmd.CommandType = System.Data.CommandType.Text;
      // ExecuteScalar returns the first identity column name, or null when the table has none, in
      // which case no column is marked auto-increment.
      identityCmd.CommandText = "SELECT name FROM sys.identity_columns WHERE object_id = OBJECT_ID(@tableName)";
      identityCmd.Parameters.Add(new SqlParameter("@tableName", tableName));

      if (Connection.State == ConnectionState.Closed)
      {
        Connection.Open();
      }

      // The identity column is read first, before the index reader is opened, and once per
      // table rather than once per index row.
      object identityColumn = identityCmd.ExecuteScalar();

      System.Data.Common.DbDataReader readerIndex = null;
      try
      {
        readerIndex = cmd.ExecuteReader();

        while (readerIndex.Read())
        {
          string indexName = Convert.ToString(readerIndex.GetValue(0));
          string columnName = Convert.ToString(readerIndex.GetValue(1));
          bool isUniqueIndex = Convert.ToBoolean(readerIndex.GetValue(2));
          bool isUniqueConstraint = Convert.ToBoolean(readerIndex.GetValue(3));
          bool isPrimaryKey = Convert.ToBoolean(readerIndex.GetValue(4));
          bool isDescending = Convert.ToBoolean(readerIndex.GetValue(6));
          bool isDisabled = Convert.ToBoolean(readerIndex.GetValue(7));

          // Columns dropped during validation are not in the list, so index rows for them find no
          // match and are ignored. A column in several indexes keeps the values from the last row
          // read; primary-key rows come last, so the primary key wins.
          var column = cols.FirstOrDefault(dc => dc.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase));

          if (column != null)
          {
            column.Index.Name = indexName;
            column.Index.IsUnqiue = isUniqueIndex;
            column.Index.IsUnqiue = isUniqueIndex || isUniqueConstraint;
            column.Index.IsPrimaryKey = isPrimaryKey;
            column.Index.IsDescending = isDescending;
            column.Index.IsEnabled = !isDisabled;

            // Only the primary-key column that is the table's identity column is marked
            // auto-increment.
            if (isPrimaryKey && string.Equals(Convert.ToString(identityColumn), columnName, StringComparison.OrdinalIgnoreCase))
            {
              column.Index.IsAutoIncrement = true;
            }
          }
        }

        readerIndex.Close();
      }
      finally
      {
        if (readerIndex != null)
        {
          readerIndex.Dispose();
        }
      }
    }

    /// <summary>
    /// Returns the bare names of the user tables in sys.tables, without schema names, so equal
    /// names in different schemas appear as separate entries.
    /// </summary>
    public override string[] GetTableList()
    {
      System.Data.Common.DbCommand cmd = null;
      List<string> list = new List<string>();

      if (Connection.State == ConnectionState.Closed)
      {
        Connection.Open();
      }

      cmd = Connection.CreateCommand();
      cmd.CommandType = System.Data.CommandType.Text;
      cmd.CommandText = @"SELECT t.NAME
                          FROM sys.tables t";

      System.Data.Common.DbDataReader rdr = null;

      try
      {
        rdr = cmd.ExecuteReader();

        while (rdr.Read())
        {
          list.Add(rdr.GetString(0));
        }

        rdr.Close();
      }
      finally
      {
        if (rdr != null)
        {
          rdr.Dispose();
        }
      }

      return list.ToArray();
    }

    /// <summary>
    /// Runs sp_rename on the connection as it is; unlike the schema methods, this one does not open
    /// a closed connection first.
    /// </summary>
    public override void RenameTable(string currentTableName, string newTableName)
    {
      System.Data.Common.DbCommand cmd = null;

      cmd = Connection.CreateCommand();
      cmd.CommandType = System.Data.CommandType.Text;
      // Both names are sent as parameter values rather than being spliced into the SQL text.
      cmd.CommandText = @"EXEC sp_rename @currentTableName, @newTableName";
      cmd.Parameters.Add(new SqlParameter("@currentTableName", currentTableName));
      cmd.Parameters.Add(new SqlParameter("@newTableName", newTableName));

      try
      {
        cmd.ExecuteNonQuery();
      }
      catch (Exception e)
      {
        // Logs the failure, and the bare throw then rethrows the original exception with its stack
        // trace intact.
        NLoggers.Database.InfoException("Rename from UI could not be made to database: " + currentTableName, e);
        throw;
      }
    }

    public bool CheckConnection()
    {
      return (!(Connection.State == ConnectionState.Closed));
    }

    protected override bool GetIsEditable()
    {
      return (false);
    }

    /// <summary>
    /// Uses the same lock as Disconnect, so an open and a close cannot overlap. If Open throws, no
    /// table is reloaded.
    /// </summary>
    void IConnectedComponent.Connect()
    {
      lock (Lock)
      {
        Connection.Open();

        // Cast throws if any current table is not a TableProxy, leaving the tables after that
        // point without reloaded queries.
        foreach (var table in CurrentTables.Cast<TableProxy>())
        {
          table.ReloadQueries();
        }
      }
    }

    /// <summary>
    /// Closing a SqlConnection that is already closed does nothing, so repeated calls are harmless.
    /// </summary>
    void IConnectedComponent.Disconnect()
    {
      lock (Lock)
      {
        Connection.Close();
      }
    }
  }
}
