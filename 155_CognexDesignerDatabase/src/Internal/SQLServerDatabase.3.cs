namespace Cognex.Designer.Database.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;

    using CommandType = System.Data.CommandType;
    using ConnectionState = System.Data.ConnectionState;

    [TypeName("SqlServerDatabase")]
    public class SQLServerDatabase : Database, IConnectedComponent
    {
        /// <summary>
        /// Logger of this class.
        /// </summary>
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Get or set command timeout.
        /// </summary>
        public int CommandTimeout { get; set; }

        /// <summary>
        /// Gets a value indicating whether connection is open.
        /// </summary>
        public override bool IsConnected => this.CheckConnection();

        /// <summary>
        /// Gets or sets connection string saved for this lookup table.
        /// </summary>
        [Saved]
        public string SqlConnectionString
        {
            // The saved value is stored directly in the base ConnectionString, so it takes effect
            // the next time a connection is created.
            get { return this.ConnectionString; }
            set { this.ConnectionString = value; }
        }

        /// <summary>
        /// Creates an data connection.
        /// </summary>
        /// <returns>Connection that can be opened.</returns>
        public override DbConnection CreateConnection()
        {
            return new SqlConnection(this.ConnectionString);
        }

        /// <summary>
        /// Creates an connection command.
        /// </summary>
        /// <returns>Auto-generated command depending on the connection.</returns>
        public override DbCommand CreateCommand()
        {
            // This cast requires Connection to be the SqlConnection made by CreateConnection. The
            // shared command timeout is applied to every command created here.
            SqlCommand command = ((SqlConnection)this.Connection).CreateCommand();
            command.CommandTimeout = this.CommandTimeout;
            return command;
        }

        /// <summary>
        /// Creates an parameter.
        /// </summary>
        /// <returns>Auto-generated parameter depending on the connection.</returns>
        public override DbParameter CreateParameter()
        {
            SqlParameter parameter = new SqlParameter();
            // A size of -1 lets variable-length values such as nvarchar(max) be sent without being
            // cut to a fixed length.
            parameter.Size = -1;
            return parameter;
        }

        /// <summary>
        /// Return TSQL indication.
        /// </summary>
        /// <returns>True if t-sql dialect is used.</returns>
        public override bool GetIsTSQL()
        {
            return true;
        }

        /// <summary>
        /// Gets an array of the columns in the given table.
        /// </summary>
        /// <param name="tableName">The table to read the columns from.</param>
        /// <returns>All columns names.</returns>
        public override DataColumn[] GetColumnList(string tableName)
        {
            DbCommand command = null;
            List<DataColumn> columns = null;
            string errors = null;

            // The filter uses only TABLE_NAME, so tables with the same name in different schemas
            // all add their columns to the result.
            const string getColDesc =
               "SELECT COLUMN_NAME, DATA_TYPE, IS_NULLABLE " +
               "FROM INFORMATION_SCHEMA.COLUMNS " +
               "WHERE TABLE_NAME = @TableName " +
               "ORDER BY ORDINAL_POSITION";
            const string Indent = "    ";
            const string InvalidNameMsg = "{0}The column name \"{1}\" is not a valid name (suggested name: \"{2}\").{3}";
            const string UnsupportedTypeMsg = "{0}The column \"{1}\" cannot be loaded into a Cognex DataMan Designer table. This type is currently not supported.{3}";
            const string HeaderMsg = "The table \"{1}\" of the database \"{0}\" cannot be loaded into a Cognex DataMan Designer table:{2}";

            // The command is built before the connection is checked, because creating a command
            // does not need an open connection.
            command = this.Connection.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = getColDesc;
            AddParameter(command, "@TableName", tableName);

            // Only a closed connection is opened, so a connection that is already open, or is
            // connecting, is reused as it is.
            if (this.Connection.State == ConnectionState.Closed)
            {
                this.Connection.Open();
            }

            columns = new List<DataColumn>();
            errors = string.Empty;

            DbDataReader reader = null;

            try
            {
                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    object name = reader.GetValue(0);
                    string columnName = Convert.ToString(name);

                    string shortName = string.Empty;
                    // IsShortNameValid fills shortName with a suggested name. The column is not
                    // added, so the table cannot load until it is renamed.
                    if (!ObjectRegister.IsShortNameValid(columnName, ref shortName))
                    {
                        errors = errors + string.Format(InvalidNameMsg, new object[] { Indent, name, shortName, Environment.NewLine });
                        continue;
                    }

                    // lookup the type name for the result
                    object typeValue = reader.GetValue(1);

                    if (SqlTypeConversions.HasCLRType(Convert.ToString(typeValue)))
                    {
                        Type columnType = SqlTypeConversions.GetCLRType(Convert.ToString(typeValue));
                        // INFORMATION_SCHEMA reports nullability as the text "YES" or "NO", and
                        // the comparison is case-sensitive.
                        bool isNullable = Convert.ToString(reader.GetValue(2)).Equals("YES");

                        var column = new DataColumn(columnName, columnType, false);
                        column.IsNullable = isNullable;
                        columns.Add(column);
                    }
                    else
                    {
                        errors += string.Format(UnsupportedTypeMsg, new object[] { Indent, name, shortName, Environment.NewLine });
                    }
                }

                // The reader is closed before the index query runs, because one connection can
                // have only one open reader unless multiple active result sets are enabled.
                reader.Close();
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
            }

            // Any single rejected column fails the whole table. The message lists every rejected
            // column, each indented on its own line, under one header naming the database and
            // table.
            if (!string.IsNullOrEmpty(errors))
            {
                string header = string.Format(HeaderMsg, this.Connection.Database, tableName, Environment.NewLine);
                throw new NotSupportedException(header + errors);
            }

            // Index data is added only after every column has passed the checks, so a rejected
            // table never runs the index queries.
            this.LoadDataColumnIndexes(ref columns, tableName);

            return columns.ToArray();
        }

        /// <summary>
        /// Gets the table list.
        /// </summary>
        /// <returns>Table list.</returns>
        public override string[] GetTableList()
        {
            DbCommand command = null;
            var tableList = new List<string>();

            const string getTableList =
                "SELECT TABLE_NAME " +
                "FROM INFORMATION_SCHEMA.TABLES " +
                "WHERE TABLE_TYPE = 'BASE TABLE'";

            if (this.Connection.State == ConnectionState.Closed)
            {
                this.Connection.Open();
            }

            command = this.Connection.CreateCommand();
            command.CommandType = CommandType.Text;

            command.CommandText = getTableList;

            DbDataReader reader = null;

            try
            {
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    tableList.Add(reader.GetString(0));
                }

                reader.Close();
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
            }

            return tableList.ToArray();
        }

        /// <summary>
        /// Renames a table in the database.
        /// </summary>
        /// <param name="currentTableName">Current table name.</param>
        /// <param name="newTableName">New table name.</param>
        public override void RenameTable(string currentTableName, string newTableName)
        {
            DbCommand rename = this.Connection.CreateCommand();
            rename.CommandType = CommandType.Text;
            // sp_rename takes the current name, which may be qualified with a schema, and the new
            // bare name. The table keeps its schema.
            rename.CommandText = "EXEC sp_rename @CurrentTableName, @NewTableName";
            AddParameter(rename, "@CurrentTableName", currentTableName);
            AddParameter(rename, "@NewTableName", newTableName);

            try
            {
                rename.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // A failed rename is logged and passed on to the caller.
                Logger.InfoException("Failed renameing table: " + currentTableName, ex);
                throw;
            }
        }

        /// <summary>
        /// Checks sql connection.
        /// </summary>
        /// <returns>Returns result of verification.</returns>
        public bool CheckConnection()
        {
            // Any state other than Closed, including Connecting, Executing or Broken, counts as
            // connected.
            return !(this.Connection.State == ConnectionState.Closed);
        }

        /// <summary>
        /// Gets value indicating whether the component is editable.
        /// </summary>
        protected override bool GetIsEditable()
        {
            return false;
        }

        /// <summary>
        /// Connects the table.
        /// </summary>
        void IConnectedComponent.Connect()
        {
            // The lock stops Disconnect from closing the connection while tables are reloading
            // their queries here.
            lock (this.Lock)
            {
                this.Connection.Open();

                // Queries are reloaded after the connection opens, because each table needs the
                // live connection to rebuild them.
                foreach (TableProxy table in this.CurrentTables)
                {
                    table.ReloadQueries();
                }
            }
        }

        /// <summary>
        /// Disconnects the table.
        /// </summary>
        void IConnectedComponent.Disconnect()
        {
            lock (this.Lock)
            {
                this.Connection.Close();
            }
        }

        /// <summary>
        /// Adds a parameter to the command.
        /// </summary>
        /// <param name="command">Command.</param>
        /// <param name="name">Parameter name.</param>
        /// <param name="value">Parameter value.</param>
        private static void AddParameter(DbCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            // A null value becomes DBNull, because ADO.NET rejects a parameter whose Value is
            // null.
            parameter.Value = value ?? (object)DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Loads all the indexes for the table.
        /// </summary>
        /// <param name="columns">Existing column.</param>
        /// <param name="tableName">Table name.</param>
        private void LoadDataColumnIndexes(ref List<DataColumn> columns, string tableName)
        {
            DbCommand command = null;

            command = this.Connection.CreateCommand();
            command.CommandType = CommandType.Text;
            StringBuilder builder = new StringBuilder(
                "SELECT i.name, c.name, i.is_unique, i.is_unique_constraint, i.is_primary_key, ic.key_ordinal, ic.is_descending_key, i.is_disabled " +
                "FROM sys.indexes i " +
                "INNER JOIN sys.index_columns ic ON ic.object_id = i.object_id AND ic.index_id = i.index_id " +
                "INNER JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id ");

            // OBJECT_ID resolves the name against the connection's default schema unless it is
            // qualified. An unknown name returns NULL and yields no rows.
            builder.AppendLine("WHERE i.object_id = OBJECT_ID(@TableName)");
            builder.AppendLine("ORDER BY i.is_primary_key, i.index_id, ic.key_ordinal");

            command.CommandText = builder.ToString();
            AddParameter(command, "@TableName", tableName);

            DbCommand identityCommand = this.Connection.CreateCommand();
            identityCommand.CommandType = CommandType.Text;
            identityCommand.CommandText = "SELECT name FROM sys.identity_columns WHERE object_id = OBJECT_ID(@TableName)";
            AddParameter(identityCommand, "@TableName", tableName);

            if (this.Connection.State == ConnectionState.Closed)
            {
                this.Connection.Open();
            }

            // The name of the table's identity column, or null when it has none or the table is
            // missing, so that no auto-increment flag is set.
            object hasIdentity = identityCommand.ExecuteScalar();

            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    string indexName = Convert.ToString(reader.GetValue(0));
                    string columnName = Convert.ToString(reader.GetValue(1));

                    bool isUnique = Convert.ToBoolean(reader.GetValue(2));
                    bool isUniqueConstraint = Convert.ToBoolean(reader.GetValue(3));
                    bool isPrimary = Convert.ToBoolean(reader.GetValue(4));
                    bool isDescending = Convert.ToBoolean(reader.GetValue(6));
                    bool isDisabled = Convert.ToBoolean(reader.GetValue(7));

                    // The match ignores case because the name from sys.columns may differ in case
                    // from the one in INFORMATION_SCHEMA. Columns that are not in the list, such
                    // as those rejected for a bad name or type, are skipped.
                    var dc = columns.FirstOrDefault(column => column.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase));

                    if (dc == null)
                    {
                        continue;
                    }

                    dc.Index.Name = indexName;
                    dc.Index.IsUnqiue = isUnique;
                    // The last row read for a column wins. Primary-key rows come last, so a column
                    // that appears in several indexes keeps the settings of its primary key.
                    dc.Index.IsUnqiue = isUnique || isUniqueConstraint;
                    dc.Index.IsPrimaryKey = isPrimary;
                    dc.Index.IsDescending = isDescending;
                    dc.Index.IsEnabled = !isDisabled;

                    // A table has at most one identity column; only the primary key column that is
                    // that column is marked auto-increment.
                    if (isPrimary && string.Equals(Convert.ToString(hasIdentity), columnName, StringComparison.OrdinalIgnoreCase))
                    {
                        dc.Index.IsAutoIncrement = true;
                    }
                }

                reader.Close();
            }
        }
    }
}
