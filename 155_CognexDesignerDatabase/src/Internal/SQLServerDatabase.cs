#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using NLog;

#endregion

namespace Cognex.Designer.Database.Internal
{
    /// <summary>
    /// Describes Database, which works with Microsoft SQL Server data source
    /// </summary>
    [TypeName("SqlServerDatabase")]
    public class SQLServerDatabase : Database, IConnectedComponent, IApplicationComponent
    {
        private static readonly Logger s_Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Gets or sets the time, in seconds, to execute before terminating
        /// the attempt and generating an error.
        /// </summary>
        public Int32 CommandTimeout { get; set; }

        /// <summary>
        /// Gets a value indicating whether component is connected to the server
        /// </summary>
        public override Boolean IsConnected { get { return CheckConnection(); } }

        /// <summary>
        /// Gets or sets value indicating series of parameters necessary for connection to DB.
        /// </summary>
        [Saved]
        public String SqlConnectionString { get { return ConnectionString; } set { ConnectionString = value; } }

        /// <summary>
        /// Create and then return new instance of DbConnection derived class.
        /// </summary>
        /// <returns>DbConnection derived class.</returns>
        public override DbConnection CreateConnection()
        {
            var result = new SqlConnection(ConnectionString);
            return result;
        }

        /// <summary>
        /// Create and then return new instance of DbCommand derived class.
        /// </summary>
        /// <returns>DbCommand derived class.</returns>
        public override DbCommand CreateCommand()
        {
            // This cast requires Connection to be a SqlConnection. That holds when Connection
            // comes from CreateConnection above.
            var command = (SqlCommand) ((SqlConnection) Connection).CreateCommand();
            // The configured timeout is applied only to commands made here. The commands built
            // inside this class call Connection.CreateCommand directly and keep the provider
            // default.
            command.CommandTimeout = CommandTimeout;
            return command;
        }

        /// <summary>
        /// Create and then return new instance of DbParameter derived class.
        /// </summary>
        /// <returns>DbParameter derived class.</returns>
        public override DbParameter CreateParameter()
        {
            // Size -1 leaves parameter length unbounded, so string values are sent as max-length
            // types rather than being truncated to an inferred size.
            return new SqlParameter { Size = -1 };
        }

        /// <summary>
        /// Return a value indicating whether this database use T-SQL.
        /// </summary>
        public override bool GetIsTSQL()
        {
            return true;
        }

        /// <summary>
        /// Return an array of <see cref="DataColumn"/> objects which is composing of specific table.
        /// </summary>
        /// <param name="tableName">Specific table name</param>
        /// <returns>Array of <see cref="DataColumn"/> objects </returns>
        public override DataColumn[] GetColumnList(String tableName)
        {
            // Identity columns are filtered out here through COLUMNPROPERTY = 0, so they never
            // appear in the result. object_id is given the schema-qualified name, so the table
            // resolves in whichever schema it belongs to.
            const string query =
                      "SELECT COLUMN_NAME, DATA_TYPE, IS_NULLABLE " +
                      "FROM information_schema.columns WHERE TABLE_NAME = @tableName " +
                      "AND COLUMNPROPERTY(object_id(QUOTENAME(TABLE_SCHEMA) + '.' + QUOTENAME(TABLE_NAME)), COLUMN_NAME, 'IsIdentity') = 0";

            var result = new List<DataColumn>();

            // The connection is opened on demand and left open afterwards. Later calls and
            // IsConnected see it as open.
            if (Connection.State == ConnectionState.Closed)
            {
                Connection.Open();
            }

            var command = (DbCommand)Connection.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = query;
            AddParameter(command, "@tableName", tableName);
            var badTypes = String.Empty;
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var columnNameRaw = reader.GetValue(0);
                    var columnName = Convert.ToString(columnNameRaw);
                    var shortName = String.Empty;

                    // Columns are checked one by one, and the bad ones are collected rather than
                    // thrown at once. That way the exception lists every unsupported column of the
                    // table together.
                    if (ObjectRegister.IsShortNameValid(columnName, ref shortName) == false)
                    {
                        badTypes += String.Format(CultureInfo.CurrentCulture,
                                                  "{0} {1}: invalid name{3}",
                                                  "Column", columnNameRaw, shortName, Environment.NewLine);
                        continue;
                    }

                    var sqlTypeRaw = reader.GetValue(1);
                    var sqlType = Convert.ToString(sqlTypeRaw);
                    if (SqlTypeConversions.HasCLRType(sqlType) == false)
                    {
                        badTypes += String.Format(CultureInfo.CurrentCulture,
                                                  "Name: {0} - Type: {1} ({2}){3}",
                                                  columnNameRaw, sqlTypeRaw, "unsupported type", Environment.NewLine);
                        continue;
                    }

                    var columnType = SqlTypeConversions.GetCLRType(sqlType);
                    // information_schema reports IS_NULLABLE as the text "YES" or "NO". The
                    // comparison is ordinal and case-sensitive.
                    var allowNulls = Convert.ToString(reader.GetValue(2)).Equals("YES");
                    var dataColumn = new DataColumn(columnName, columnType, false);
                    dataColumn.IsNullable = allowNulls;

                    result.Add(dataColumn);
                }

                reader.Close();
            }

            // The exception is thrown only after the reader is fully drained and closed. If any
            // column is rejected, no columns are returned and index details are not read.
            if (String.IsNullOrEmpty(badTypes) == false)
            {
                var message = String.Format(CultureInfo.CurrentCulture,
                                            "Database {0}, table {1} contains unsupported columns:{2}",
                                            Connection.Database, tableName, Environment.NewLine);
                throw new NotSupportedException(message + badTypes);
            }
            // Index details are attached only to columns that passed both checks. GetIndices
            // changes the DataColumn objects already in the list.
            GetIndices(ref result, tableName);
            return result.ToArray();
        }
 
        /// <summary>
        /// Return an array of string value indicating the name of table.
        /// </summary>
        /// <returns>Array of table name</returns>
        public override String[] GetTableList()
        {
            var tableStrings = new List<String>();
            DbCommand command;

            command = Connection.CreateCommand();
            command.CommandType = CommandType.Text;
            // Type 'U' restricts the list to user tables. Names come from every schema, without
            // the schema prefix.
            command.CommandText = "SELECT name FROM sys.Tables WHERE type = 'U'";

            if (Connection.State == ConnectionState.Closed)
            {
                Connection.Open();
            }

            using (var reader = (DbDataReader)command.ExecuteReader())
            {
                while (reader.Read())
                {
                    tableStrings.Add(reader.GetString(0));
                }

                reader.Close();
            }

            return tableStrings.ToArray();
        }

        /// <summary>
        /// Rename a table in this database.
        /// </summary>
        /// <param name="currentTableName">Old table name indicating the table which needs to be changed</param>
        /// <param name="newTableName">New table name indicating the new table</param>
        public override void RenameTable(String currentTableName, String newTableName)
        {
            DbCommand command;
            command = Connection.CreateCommand();
            command.CommandType = CommandType.Text;
            // sp_rename takes the names as parameters, so they are not spliced into the SQL text.
            command.CommandText = "EXEC sp_rename @currentTableName, @newTableName";
            AddParameter(command, "@currentTableName", currentTableName);
            AddParameter(command, "@newTableName", newTableName);
            // A failed rename is logged and passed on to the caller.
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                s_Logger.InfoException("Unable to rename table " + currentTableName, ex);
                throw;
            }
        }

        /// <summary>
        /// Check connection is open.
        /// </summary>
        /// <returns>The state of connection</returns>
        public Boolean CheckConnection()
        {
            // Any state other than Closed counts as connected, including Connecting, Executing,
            // Fetching and Broken.
            return (Connection.State != ConnectionState.Closed);
        }

        /// <summary>
        /// Return a value indicating whether this database can be edited.
        /// </summary>
        protected override Boolean GetIsEditable() { return false; }

        /// <summary>
        /// Connect to the database and invoke any additional code specific
        /// to default component. The method is called during application
        /// initialization to hook up individual Tables and Queries and must not be
        /// re-entrant.
        /// </summary>
        void IConnectedComponent.Connect()
        {
            // Taking Lock keeps opening the connection and reloading table queries from
            // interleaving with Disconnect. SqlConnection.Open throws if the connection is already
            // open.
            lock (Lock)
            {
                Connection.Open();

                // Queries are reloaded only after the connection is open, so they run against a
                // live connection.
                foreach (var table in CurrentTables.Cast<TableProxy>())
                {
                    table.ReloadQueries();
                }
            }
        }

        /// <summary>
        /// Disconnect from the database and invoke any additional code specific
        /// to default component. The method is called during application shutdown
        /// to unsubscribe Tables and Queries and must not be re-entrant.
        /// </summary>
        void IConnectedComponent.Disconnect()
        {
            lock (Lock)
            {
                Connection.Close();
            }
        }

        #region Private methods

        private static void AddParameter(DbCommand command, String name, Object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            // A null value is sent as DBNull, because ADO.NET does not accept a null parameter
            // value as SQL NULL.
            parameter.Value = value ?? (Object)DBNull.Value;
            command.Parameters.Add(parameter);
        }

        private void GetIndices(ref List<DataColumn> result, String tableName)
        {
            DbCommand command;
            StringBuilder sb;
            DbCommand commandSecond;

            command = Connection.CreateCommand();
            command.CommandType = CommandType.Text;
            sb = new StringBuilder("SELECT i.name, c.name, i.is_unique_constraint, i.is_unique, i.is_primary_key, " +
                                   "ic.key_ordinal, ic.is_descending_key, i.is_disabled ");
            sb.AppendLine("FROM sys.indexes AS i " +
                          "INNER JOIN sys.index_columns AS ic ON i.object_id = ic.object_id AND i.index_id = ic.index_id " +
                          "INNER JOIN sys.columns AS c ON ic.object_id = c.object_id AND ic.column_id = c.column_id " +
                          "WHERE i.object_id = OBJECT_ID(N'[dbo].' + QUOTENAME(@tableName))");
            // The ordering decides which index a column reports when it appears in more than one,
            // because later rows overwrite earlier ones.
            sb.AppendLine("ORDER BY i.is_primary_key, i.index_id, ic.key_ordinal");
            command.CommandText = sb.ToString();
            AddParameter(command, "@tableName", tableName);

            commandSecond = Connection.CreateCommand();
            commandSecond.CommandType = CommandType.Text;
            commandSecond.CommandText = "SELECT name FROM sys.identity_columns " +
                                        "WHERE object_id = OBJECT_ID(N'[dbo].' + QUOTENAME(@tableName))";
            AddParameter(commandSecond, "@tableName", tableName);

            if (Connection.State == ConnectionState.Closed)
            {
                Connection.Open();
            }

            // The identity column is read before the index reader opens. The two commands share one
            // connection, and only one reader can be open on it at a time unless the connection
            // allows multiple active result sets.
            var identityColumn = commandSecond.ExecuteScalar();

            using (var reader = (DbDataReader)command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var indexName = Convert.ToString(reader.GetValue(0));
                    var columnName = Convert.ToString(reader.GetValue(1));
                    var isUnique = Convert.ToBoolean(reader.GetValue(3));
                    var isPrimary = Convert.ToBoolean(reader.GetValue(4));
                    var isDescending = Convert.ToBoolean(reader.GetValue(6));
                    var isDisabled = Convert.ToBoolean(reader.GetValue(7));

                    // Index rows are matched to columns by name, ignoring case. Rows for columns
                    // that were left out are skipped, such as identity columns (which the column
                    // query excludes).
                    var dc = result.FirstOrDefault(x => x.Name.Equals(columnName,
                                StringComparison.OrdinalIgnoreCase));

                    if (dc == null)
                    {
                        continue;
                    }

                    // A column that belongs to several indexes keeps the values of the last row
                    // read. Rows come ordered with primary-key rows last, then by index_id and
                    // key_ordinal, so the primary key wins over other indexes.
                    dc.Index.Name = indexName;
                    dc.Index.IsUnqiue = isUnique;
                    dc.Index.IsPrimaryKey = isPrimary;
                    dc.Index.IsDescending = isDescending;
                    dc.Index.IsEnabled = !isDisabled;

                    // A table has at most one identity column; only a primary-key column that is
                    // that column is flagged auto-increment.
                    if (isPrimary && string.Equals(Convert.ToString(identityColumn), columnName, StringComparison.OrdinalIgnoreCase))
                    {
                        dc.Index.IsAutoIncrement = true;
                    }
                }

                reader.Close();
            }
        }
        #endregion
    }
}
