namespace Cognex.Designer.Database.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using DataColumn = Cognex.Designer.Database.DataColumn;

    /// <summary>
    /// Represents a database which will use SQL-Server connection
    /// </summary>
    [TypeName("SqlServerDatabase")]
    public class SQLServerDatabase : Database, IConnectedComponent, IApplicationComponent
    {
        /// <summary>
        /// Name of the key for command timeout option stored in dictionary.
        /// </summary>
        public const string CommandTimeoutKey = "CommandTimeout";

        /// <summary>
        /// Logger object
        /// </summary>
        private readonly NLog.Logger logger = SystemLog.GetCurrentClassLogger();

        /// <summary>
        /// Gets or sets command timeout.
        /// </summary>
        /// <value>Command timeout.</value>
        public int CommandTimeout { get; set; }

        /// <summary>
        /// Gets a value indicating whether connected.
        /// </summary>
        /// <value>TRUE: when database is Connected. FALSE: otherwise.</value>
        public override bool IsConnected
        {
            // This is read from the live connection state on every access, so it can change
            // between two reads.
            get
            {
                return this.CheckConnection();
            }
        }

        /// <summary>
        /// Gets or sets a SQL connection string.
        /// </summary>
        /// <value>Sql Connection String.</value>
        [Saved]
        public string SqlConnectionString
        {
            get
            {
                return this.ConnectionString;
            }

            set
            {
                this.ConnectionString = value;
            }
        }

        /// <summary>
        /// Creates the connection.
        /// </summary>
        /// <returns>Database connection</returns>
        public override DbConnection CreateConnection()
        {
            // Each call returns a new connection that has not been opened.
            var connection = new SqlConnection(this.ConnectionString);
            return connection;
        }

        /// <summary>
        /// Creates a command based on current connection.
        /// </summary>
        /// <returns>Database command.</returns>
        public override DbCommand CreateCommand()
        {
            var c = (SqlCommand)((SqlConnection)this.Connection).CreateCommand();
            // The timeout is copied into the command when it is created. Changing CommandTimeout
            // later only affects commands created after the change.
            c.CommandTimeout = this.CommandTimeout;
            return c;
        }

        /// <summary>
        /// Creates a database parameter.
        /// </summary>
        /// <returns>Database parameter</returns>
        public override DbParameter CreateParameter()
        {
            // Size -1 lets the parameter carry values of any length, which SQL Server reads as a
            // MAX-sized value, so no length has to be known in advance.
            return new SqlParameter { Size = -1 };
        }

        /// <summary>
        /// Gets a value indicating whether database is TSQL syntax
        /// </summary>
        /// <returns>true</returns>
        public override bool GetIsTSQL()
        {
            return true;
        }

        /// <summary>
        /// Gets a list of columns in a table
        /// </summary>
        /// <param name="tableName">Table name to read columns from</param>
        /// <returns>List of columns in a table</returns>
        public override DataColumn[] GetColumnList(string tableName)
        {
            DbCommand command;

            // query to read the columns of the table
            command = (DbCommand)this.Connection.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = "SELECT COLUMN_NAME, DATA_TYPE, IS_NULLABLE FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @tableName ORDER BY ORDINAL_POSITION";
            command.Parameters.Add(new SqlParameter("@tableName", tableName));

            // The reader needs an open connection. A connection that is already open is reused and
            // left open afterwards.
            if (this.Connection.State == ConnectionState.Closed)
            {
                this.Connection.Open();
            }

            List<DataColumn> list = new List<DataColumn>();
            // Problems are collected across all rows rather than stopping at the first one, so a
            // single exception lists every bad column.
            string errors = string.Empty;

            using (DbDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    object name = reader.GetValue(0);
                    string columnName = Convert.ToString(name);
                    string message = string.Empty;

                    // columns with an invalid name are reported
                    if (!ObjectRegister.IsShortNameValid(columnName, ref message))
                    {
                        errors = errors + string.Format("{0} '{1}' has an invalid name: {2}{3}", new object[] { "Column", name, message, Environment.NewLine });
                        // An invalid column gets no type check and is not added to the list. Its
                        // name is already recorded as an error.
                        continue;
                    }

                    object type = reader.GetValue(1);

                    // columns with an unknown type are reported
                    if (!SqlTypeConversions.HasCLRType(Convert.ToString(type)))
                    {
                        errors = errors + string.Format("{0} '{1}' has an unsupported data type.{3}", new object[] { "Column", name, message, Environment.NewLine });
                        continue;
                    }

                    Type columnType = SqlTypeConversions.GetCLRType(Convert.ToString(type));
                    object nullable = reader.GetValue(2);
                    // Only the exact upper-case text YES makes a column nullable. Any other value,
                    // including null, gives false.
                    bool isNullable = Convert.ToString(nullable).Equals("YES");

                    DataColumn dataColumn = new DataColumn(columnName, columnType, false);
                    dataColumn.IsNullable = isNullable;
                    list.Add(dataColumn);
                }

                reader.Close();
            }

            // Index information is only applied when every column passed. Otherwise nothing is
            // returned and the method throws instead.
            if (string.IsNullOrEmpty(errors))
            {
                this.AddDataColumns(ref list, tableName);
                return list.ToArray();
            }

            // The placeholders are deliberately out of order: {0} is the database name and {1} is
            // the table name.
            string header = string.Format("Table '{1}' in database '{0}' cannot be used:{2}", this.Connection.Database, tableName, Environment.NewLine);
            throw new NotSupportedException(header + errors);
        }

        /// <summary>
        /// Gets list of table names in current database
        /// </summary>
        /// <returns>Array of table names in database.</returns>
        public override string[] GetTableList()
        {
            DbCommand command;

            command = (DbCommand)this.Connection.CreateCommand();
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = "SELECT name FROM sys.tables";

            // the connection isn't open
            if (this.Connection.State == ConnectionState.Closed)
            {
                // An already open connection is used as it is and is not closed here.
                this.Connection.Open();
            }

            List<string> list = new List<String>();
            using (DbDataReader reader = (DbDataReader)command.ExecuteReader())
            {
                while (reader.Read())
                {
                    list.Add(reader.GetString(0));
                }

                reader.Close();
            }

            return list.ToArray();
        }

        /// <summary>
        /// Renames a table.
        /// </summary>
        /// <param name="currentTableName">Name of the current table.</param>
        /// <param name="newTableName">New name for the table.</param>
        public override void RenameTable(string currentTableName, string newTableName)
        {
            DbCommand command;
            command = (DbCommand)this.Connection.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = string.Format(@"sp_rename '{0}', '{1}'", EscapeSqlLiteral(currentTableName), EscapeSqlLiteral(newTableName));

            // check for whether the table was renamed
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // A failed rename is logged and passed on to the caller.
                this.logger.InfoException("[SQLSERVER-Database] Error renaming table --> " + currentTableName, e);
                throw;
            }
        }

        /// <summary>
        /// Check if the database is connected.
        /// </summary>
        /// <returns>True: Connected, False: Otherwise</returns>
        public bool CheckConnection()
        {
            // Any state other than Closed counts as connected, including Connecting, Executing and
            // Broken.
            return !(this.Connection.State == ConnectionState.Closed);
        }

        /// <summary>
        /// Whether database supports addition/removal of columns and tables.
        /// </summary>
        /// <returns>Always false for this database</returns>
        protected override bool GetIsEditable()
        {
            // Returning false tells callers that columns and tables cannot be added or removed
            // through this database.
            return false;
        }

        /// <summary>
        /// Connect method
        /// </summary>
        void IConnectedComponent.Connect()
        {
            // The shared lock keeps opening the connection and reloading the table queries from
            // interleaving with Disconnect.
            lock (this.Lock)
            {
                this.Connection.Open();
                // The table queries are reloaded only after the connection is open, because
                // reloading needs a live connection.
                foreach (TableProxy cTable in this.CurrentTables.Cast<TableProxy>())
                {
                    cTable.ReloadQueries();
                }
            }
        }

        /// <summary>
        /// Disconnect method
        /// </summary>
        void IConnectedComponent.Disconnect()
        {
            lock (this.Lock)
            {
                this.Connection.Close();
            }
        }

        /// <summary>
        /// Escapes a value for use inside a quoted SQL literal.
        /// </summary>
        /// <param name="value">Value to escape</param>
        /// <returns>Escaped value</returns>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubling each single quote keeps the value inside its quoted literal. For example,
            // O'Brien becomes O''Brien. A null input stays null, so when it is concatenated into
            // SQL it contributes an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Used to update DataColumn index information.
        /// </summary>
        /// <param name="columns">List of columns to update</param>
        /// <param name="tableName">Table name</param>
        private void AddDataColumns(ref List<DataColumn> columns, string tableName)
        {
            DbCommand c = this.Connection.CreateCommand();
            c.CommandType = System.Data.CommandType.Text;

            // Primary-key rows come last, so a column in several indexes keeps its primary-key
            // settings.
            StringBuilder newSQLQuery = new StringBuilder("SELECT i.name, col.name, i.is_unique, i.is_unique_constraint, i.is_primary_key, col.is_identity, ic.is_descending_key, i.is_disabled ");
            newSQLQuery.AppendLine("FROM sys.indexes i INNER JOIN sys.index_columns ic ON i.object_id = ic.object_id AND i.index_id = ic.index_id");
            newSQLQuery.AppendLine("INNER JOIN sys.columns col ON ic.object_id = col.object_id AND ic.column_id = col.column_id");
            newSQLQuery.AppendLine("INNER JOIN sys.tables t ON t.object_id = i.object_id");
            newSQLQuery.AppendLine("WHERE t.name = @tableName");
            newSQLQuery.AppendLine("ORDER BY i.is_primary_key, i.index_id, ic.key_ordinal");
            c.CommandText = newSQLQuery.ToString();
            c.Parameters.Add(new SqlParameter("@tableName", tableName));

            // The command below runs on this same connection, so it is opened here if needed.
            if (this.Connection.State == ConnectionState.Closed)
            {
                this.Connection.Open();
            }

            using (DbDataReader reader = c.ExecuteReader())
            {
                while (reader.Read())
                {
                    string indexName = Convert.ToString(reader.GetValue(0));
                    string columnName = Convert.ToString(reader.GetValue(1));
                    bool isUnique = Convert.ToBoolean(reader.GetValue(2));
                    bool isUniqueKey = Convert.ToBoolean(reader.GetValue(3));
                    bool isPrimary = Convert.ToBoolean(reader.GetValue(4));
                    bool isDescending = Convert.ToBoolean(reader.GetValue(6));
                    bool isDisabled = Convert.ToBoolean(reader.GetValue(7));

                    // Names are matched ignoring case. Rows with no matching column are skipped
                    // and leave the list unchanged.
                    DataColumn dataColumn = columns.FirstOrDefault(dc => dc.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase));
                    if (dataColumn == null)
                    {
                        continue;
                    }

                    dataColumn.Index.Name = indexName;
                    dataColumn.Index.IsUnqiue = isUnique;
                    // A unique index and a unique key both count as unique.
                    dataColumn.Index.IsUnqiue = isUnique || isUniqueKey;
                    dataColumn.Index.IsPrimaryKey = isPrimary;
                    dataColumn.Index.IsDescending = isDescending;
                    dataColumn.Index.IsEnabled = !isDisabled;

                    // only primary keys can be autoincrement
                    if (!isPrimary)
                    {
                        continue;
                    }

                    // Only an identity column marks the column as auto-increment.
                    if (!Convert.ToBoolean(reader.GetValue(5)))
                    {
                        continue;
                    }

                    dataColumn.Index.IsAutoIncrement = true;
                }

                reader.Close();
            }
        }
    }
}
