/*
 * Acts as the SQL Server provider for the database layer. It makes SqlClient connections, commands
 * and parameters, and reads schema metadata into DataColumn descriptions. GetColumnList reads
 * INFORMATION_SCHEMA.COLUMNS and collects an error for each column whose name or type it cannot
 * use. Only when no column failed does it call SqlServerFillIndexes, which adds index, primary-key
 * and identity flags from the system catalog. The schema methods open the shared Connection
 * themselves when it is closed. IsConnected mirrors the connection state through CheckConnection,
 * and the IConnectedComponent entry points hold Lock while connecting.
 */
namespace Cognex.Designer.Database.Services.Internal
{
   using System;
   using System.Collections.Generic;
   using System.Data.Common;
   using System.Data.SqlClient;
   using System.Linq;
   using System.Text;
   using Cognex.Designer.Core;
   using Cognex.Designer.Core.ObjectModel.Internal;
   using Cognex.Designer.Database.Internal;
   using CommandType = System.Data.CommandType;
   using ConnectionState = System.Data.ConnectionState;

   [TypeName("SqlServerDatabase")]
   public class SqlServerDatabase : DatabaseBase, IConnectedComponent, IApplicationComponent
   {
      /// <summary>
      /// Cached connection flag, changed only by CheckConnection so that a change notification goes
      /// with every update.
      /// </summary>
      private bool isConnected;

      /// <summary>
      /// Applied only to commands from CreateCommand; the schema methods call
      /// Connection.CreateCommand directly and keep the provider's default timeout.
      /// </summary>
      public int CommandTimeout { get; set; }

      [Published]
      public override bool IsConnected => this.isConnected;

      [Saved]
      public string SqlConnectionString
      {
         get => this.ConnectionString;
         set => this.ConnectionString = value;
      }

      public bool CheckConnection()
      {
         bool result = false;
         // With no connection object the method returns false and leaves the cached flag and
         // listeners untouched.
         if (this.Connection != null)
         {
            // Any state other than Closed, such as Connecting, counts as connected.
            result =  this.Connection.State != ConnectionState.Closed;
            // Notifies only on an actual change, so repeated checks on a steady connection raise
            // nothing.
            if (this.IsConnected != result)
            {
               this.isConnected = result;
               this.OnPropertyChanged(nameof(this.IsConnected));
            }
         }

         return result;
      }

      public override DbCommand CreateCommand()
      {
         // The cast relies on Connection being the SqlConnection made by CreateConnection.
         var cmd = ((SqlConnection)this.Connection).CreateCommand();
         cmd.CommandTimeout = this.CommandTimeout;
         return cmd;
      }

      public override DbConnection CreateConnection()
      {
         return new SqlConnection(this.ConnectionString);
      }
      
      public override DbParameter CreateParameter()
      {
         // For SqlParameter a Size of -1 means max length, so string and binary values are not
         // truncated to a fixed size.
         return new SqlParameter { Size = -1 };
      }

      public override DataColumn[] GetColumnList(string tableName)
      {
         var result = new List<DataColumn>();
         string errorMessages = string.Empty;
         DbDataReader reader = null;
         try
         {
            using (var command = this.Connection.CreateCommand())
            {
               command.CommandType = CommandType.Text;
               command.CommandText = "SELECT COLUMN_NAME, DATA_TYPE, CASE IS_NULLABLE WHEN 'YES' THEN 'true' ELSE 'false' END FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @tableName ORDER BY ORDINAL_POSITION";
               command.Parameters.Add(new SqlParameter("@tableName", tableName));
               if (this.Connection.State == ConnectionState.Closed)
               {
                  this.Connection.Open();
               }

               result = new List<DataColumn>();
               errorMessages = string.Empty;
               reader = command.ExecuteReader();
               while (reader.Read())
               {
                  var name = Convert.ToString(reader.GetValue(0));
                  var value = string.Empty;
                  // IsShortNameValid fills value through the ref argument, and the error message
                  // shows it; the column is skipped, but its message later causes the throw.
                  if (ObjectRegister.IsShortNameValid(name, ref value) == false)
                  {
                     errorMessages += $"columns.{Convert.ToString(name)}.shortName = '{value}' is not valid and might not work as expected{System.Environment.NewLine}";
                     continue;
                  }

                  var type = Convert.ToString(reader.GetValue(1));
                  if (!SqlTypeConversions.HasCLRType(type))
                  {
                     errorMessages += $"columns.{Convert.ToString(name)}.type = '{type}' is not supported and might not work as expected{System.Environment.NewLine}";
                     continue;
                  }

                  // The query's third column is the CASE result 'true' or 'false', so bool.Parse
                  // always gets one of these two strings.
                  var isNullable = bool.Parse(Convert.ToString(reader.GetValue(2)));
                  DataColumn dataColumn = new DataColumn(name, SqlTypeConversions.GetCLRType(type), false);
                  dataColumn.IsNullable = isNullable;
                  result.Add(dataColumn);
               }

               reader.Close();
            }
         }
         finally
         {
            // Disposing here releases the reader even when reading or conversion throws part-way.
            if (reader != null)
            {
               reader.Dispose();
            }
         }

         // With two unusable columns, for example, errorMessages holds two lines and the exception
         // lists both after the formatted header; index details are read only when every column
         // was accepted.
         if (string.IsNullOrEmpty(errorMessages))
         {
            this.SqlServerFillIndexes(ref result, tableName);
         }
         else
         {
            throw new NotSupportedException(string.Format(Properties.Resources.DatabaseName_DataColumnsInitializationFailedFormat, this.Connection.Database, tableName, Environment.NewLine) + errorMessages);
         }

         return result.ToArray();
      }
      
      public override bool GetIsTsql() => true;

      public override string[] GetTableList()
      {
         using (var command = this.Connection.CreateCommand())
         {
            command.CommandType = CommandType.Text;
            // sys.tables gives bare names without schema, so the same name in two schemas appears
            // twice.
            command.CommandText = "SELECT name FROM sys.tables;";
            if (this.Connection.State == ConnectionState.Closed)
            {
               this.Connection.Open();
            }

            var l = new List<string>();
            using (var reader = command.ExecuteReader())
            {
               while (reader.Read())
               {
                  l.Add(reader.GetString(0));
               }

               reader.Close();
               return l.ToArray();
            }
         }
      }

      public override void RenameTable(string currentTableName, string newTableName)
      {
         using (var command = this.Connection.CreateCommand())
         {
            command.CommandType = CommandType.Text;
            // Parameter names are placed into the resource's format text, and the actual names are
            // bound as parameter values.
            command.CommandText = string.Format(
               Properties.Resources.SqlServerDatabase_RenameTableCommandText,
               "@currentTableName",
               "@newTableName");
            command.Parameters.Add(new SqlParameter("@currentTableName", currentTableName));
            command.Parameters.Add(new SqlParameter("@newTableName", newTableName));
            try
            {
               command.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
               // Logs a warning with the table name, then rethrows with the original stack trace.
               this.Log.WarnException(Properties.Resources.DataColumnsInitializationFailed + currentTableName, exception);
               throw;
            }
         }
      }
      
      protected override bool GetIsEditable() => false;
    
      /// <summary>
      /// Both hooks re-sync IsConnected with the real connection state after the base class
      /// connects or disconnects.
      /// </summary>
      protected override void OnConnect()
      {
         this.CheckConnection();
      }

      protected override void OnDisconnected()
      {
         this.CheckConnection();
      }

      void IConnectedComponent.Connect()
      {
         lock (this.Lock)
         {
            // The database connects before its tables, inside the same lock, so each table
            // connects against an already connected database.
            this.Connect();
            foreach (ITableEntry currentTable in this.CurrentTables.Cast<ITableEntry>())
            {
               currentTable.Connect();
            }
         }
      }

      void IConnectedComponent.Disconnect()
      {
         lock (this.Lock)
         {
            // Only the database is disconnected here; the tables are not called.
            this.Disconnect();
         }
      }

      private static string QuoteTableName(string tableName)
      {
         using (var builder = new SqlCommandBuilder())
         {
            // QuoteIdentifier wraps the name in brackets and doubles any closing bracket, so
            // OBJECT_ID resolves a name like Order Items as [Order Items].
            return builder.QuoteIdentifier(tableName);
         }
      }

      /// <summary>
      /// Updates the Index of matching columns in place. It runs one query for the table's identity
      /// column and one for all index rows.
      /// </summary>
      private void SqlServerFillIndexes(ref List<DataColumn> columns, string tableName)
      {
         using (var command = this.Connection.CreateCommand())
         using (var newCommand = this.Connection.CreateCommand())
         {
            command.CommandType = CommandType.Text;
            var statements = new StringBuilder("SELECT ");
            statements.AppendLine("i.[name] AS index_name");
            statements.AppendLine("    , col.[name] AS column_name, i.is_unique, i.is_unique_constraint");
            statements.AppendLine("    , i.is_primary_key, ic.is_included_column, ic.is_descending_key, i.is_disabled");
            statements.AppendLine("FROM sys.indexes AS i");
            statements.AppendLine("    INNER JOIN sys.index_columns AS ic ON i.object_id = ic.object_id AND i.index_id = ic.index_id");
            statements.AppendLine("    INNER JOIN sys.columns AS col ON ic.object_id = col.object_id AND ic.column_id = col.column_id");
            statements.AppendLine("WHERE i.object_id = OBJECT_ID(@tableName)");
            // Primary-key rows sort last. Later rows overwrite earlier ones, so a column that
            // appears in a plain index and in the primary key ends up with the primary key's
            // values.
            statements.AppendLine("ORDER BY i.is_primary_key, i.index_id, ic.key_ordinal");
            command.CommandText = statements.ToString();
            command.Parameters.Add(new SqlParameter("@tableName", QuoteTableName(tableName)));

            newCommand.CommandType = CommandType.Text;
            newCommand.CommandText = "SELECT name FROM sys.identity_columns WHERE object_id = OBJECT_ID(@tableName)";
            newCommand.Parameters.Add(new SqlParameter("@tableName", QuoteTableName(tableName)));
            if (this.Connection.State == ConnectionState.Closed)
            {
               this.Connection.Open();
            }

            // ExecuteScalar yields the first identity column name, or null when there is none;
            // Convert.ToString turns null into an empty string, which matches no column.
            var result = newCommand.ExecuteScalar();
            using (var reader = command.ExecuteReader())
            {
               while (reader.Read())
               {
                  string indexName = Convert.ToString(reader.GetValue(0));
                  var columnName = Convert.ToString(reader.GetValue(1));
                  var isUnique = Convert.ToBoolean(reader.GetValue(2));
                  var isUniqueConstraint = Convert.ToBoolean(reader.GetValue(3));
                  var isPrimaryKey = Convert.ToBoolean(reader.GetValue(4));
                  // The included-column flag at ordinal 5 is selected but not read.
                  var isDescending = Convert.ToBoolean(reader.GetValue(6));
                  var isDisabled = Convert.ToBoolean(reader.GetValue(7));
                  // The match ignores case, and index rows for columns missing from the list are
                  // skipped.
                  var currentColumn = columns.FirstOrDefault(dc => (dc.Name).Equals(columnName, StringComparison.OrdinalIgnoreCase));
                  if (currentColumn == null)
                  {
                     continue;
                  }

                  currentColumn.Index.Name = indexName;
                  currentColumn.Index.IsUnqiue = isUnique;
                  // A unique constraint also counts as unique, so this assignment replaces the one
                  // above it.
                  currentColumn.Index.IsUnqiue = isUnique || isUniqueConstraint;
                  currentColumn.Index.IsPrimaryKey = isPrimaryKey;
                  currentColumn.Index.IsDescending = isDescending;
                  currentColumn.Index.IsEnabled = !isDisabled;
                  // Auto-increment is set only for a column that is both in the primary key and
                  // the table's identity column.
                  if (isPrimaryKey && string.Equals(Convert.ToString(result), columnName, StringComparison.OrdinalIgnoreCase))
                  {
                     currentColumn.Index.IsAutoIncrement = true;
                  }
               }

               reader.Close();
            }
         }
      }
   }
}
