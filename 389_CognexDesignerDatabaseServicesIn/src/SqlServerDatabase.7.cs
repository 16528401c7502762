using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Implementation;
using Cognex.Designer.Database;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using Cognex.Designer.Core.ObjectModel.Internal;
using System.Data.Common;
using System.Data.SqlClient;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Database.Services.Properties;
using System.Text;
using System.Linq;

namespace Cognex.Designer.Database.Services.Internal
{
    /// <summary>
    /// A database object with access to a Microsoft SQL Server database
    /// </summary>
    [Parameter(typeof(Resources), 1f, "SqlConnectionString", "SqlConnectionString", typeof(string), "Server=myServerName\\myInstanceName;Database=myDataBase;User Id=myUsername;Password=myPassword;")]
    [TypeName("SqlServerDatabase")]
    public class SqlServerDatabase : DatabaseBase, IConnectedComponent, IApplicationComponent
    {
        #region Member Variables

        private readonly ILogger m_logger;
        /// <summary>
        /// Copied onto every command that CreateCommand builds, so a change applies only to
        /// commands created after it.
        /// </summary>
        private int m_commandTimeout = 0; // Use Server Defaults.

        /// <summary>
        /// The command timeout key.
        /// </summary>
        public const string CommandTimeoutKey = "CommandTimeout";

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlServerDatabase"/> class.
        /// </summary>
        /// <param name="componentFactory">The component factory.</param>
        /// <param name="register">The register.</param>
        /// <param name="recorderService">The recorder service.</param>
        public SqlServerDatabase(IComponentFactory componentFactory, IRegister register, IDatabaseRecorderService recorderService)
            : base(componentFactory, register, recorderService)
        {
            // The logger is used only to record rename failures, which are not rethrown.
            m_logger = LogManager.GetLogger(typeof(SqlServerDatabase));
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets or sets the command timeout to use for SQL commands.
        /// </summary>
        /// <remarks>If set to 0 then the server defaults are used.</remarks>
        public int CommandTimeout
        {
            get
            {
                return m_commandTimeout;
            }
            set
            {
                m_commandTimeout = value;
            }
        }

        /// <summary>
        /// Gets or sets the SQL connection string.
        /// </summary>
        /// <value>The SQL connection string.</value>
        [Saved]
        public string SqlConnectionString
        {
            get
            {
                return ConnectionString;
            }
            set
            {
                ConnectionString = value;
            }
        }

        /// <summary>
        /// Query if the database can be connected to based on the current connection strings. No testing is done on
        /// the actual tables and schema. Connection state is preserved.
        /// </summary>
        /// <returns>True is there is a valid connection, false otherwise.</returns>
        public bool CheckConnection()
        {
            // With no connection object this reports false and leaves IsConnected as it was.
            if (Connection == null)
            {
                return false;
            }

            // Any state other than Closed counts as connected, including Connecting, Executing,
            // Fetching and Broken.
            bool wasConnected = Connection.State != System.Data.ConnectionState.Closed;
            // IsConnected is assigned only when it differs, so an unchanged state writes nothing.
            if (IsConnected != wasConnected)
            {
                IsConnected = wasConnected;
            }

            return wasConnected;
        }

        /// <summary>
        /// Create a database command object, overload from the DatabaseBase
        /// </summary>
        /// <returns>A SQL command object for the database connection</returns>
        public override DbCommand CreateCommand()
        {
            var dbCommand = ((SqlConnection)Connection).CreateCommand();
            // Commands from this method carry the configured timeout. Commands built straight from
            // Connection.CreateCommand, as in the methods below, keep the provider default
            // instead.
            dbCommand.CommandTimeout = CommandTimeout;
            return dbCommand;
        }

        /// <summary>
        /// Create a database parameter object, overload from the DatabaseBase
        /// </summary>
        /// <returns>A SQL parameter object for the database connection</returns>
        public override DbParameter CreateParameter()
        {
            SqlParameter param = new SqlParameter();
            // A Size of -1 marks the parameter as a max-length value, so long strings and binary
            // data are not cut to a fixed size.
            param.Size = -1;
            return param;
        }

        /// <summary>
        /// Get a list of columns, with datatypes, for a specified database table.
        /// </summary>
        /// <param name="tableName">Name of the table to retrieve</param>
        /// <returns>List of columns with datatypes</returns>
        /// <exception cref="System.NotSupportedException">Thrown when operation is not supported.</exception>
        public override DataColumn[] GetColumnList(string tableName)
        {
            DbCommand dbCommand = Connection.CreateCommand();
            dbCommand.CommandType = System.Data.CommandType.Text;
            // The LEFT JOIN keeps columns that belong to no index, with null index fields. A
            // column in several indexes comes back once per index, so one column name can appear
            // on more than one row. Only the first three fields are read below.
            dbCommand.CommandText = @"SELECT c.name AS 'Column_Name', t.name AS 'TYPE_NAME', c.is_nullable, c.is_computed, c.is_identity, i.is_primary_key, i.is_unique, i.is_disabled, i.name AS 'index_name', i.is_descending_key
FROM sys.columns c
INNER JOIN sys.types t ON c.user_type_id = t.user_type_id
LEFT JOIN sys.index_columns ic
    INNER JOIN sys.indexes i ON i.object_id = ic.object_id
    AND i.index_id = ic.index_id ON ic.object_id = c.object_id
    AND ic.column_id = c.column_id
WHERE c.object_id = OBJECT_ID(@TableName)";
            DbParameter tableNameParameter = dbCommand.CreateParameter();
            tableNameParameter.ParameterName = "@TableName";
            // A null name is sent as an empty string. OBJECT_ID then finds no table, so no rows
            // come back and the result is an empty array.
            tableNameParameter.Value = tableName ?? string.Empty;
            dbCommand.Parameters.Add(tableNameParameter);

            // The connection is opened when closed and is left open afterwards.
            if (Connection.State == System.Data.ConnectionState.Closed)
            {
                Connection.Open();
            }

            List<DataColumn> dataColumns = new List<DataColumn>();
            string error = string.Empty;
            using (DbDataReader reader = dbCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    // A bad name is recorded and the loop carries on, so one exception can list
                    // every rejected column at once.
                    string columnName = Convert.ToString(reader.GetValue(0));
                    if (dataColumns.Any(dc => dc.Name.Equals(columnName, StringComparison.Ordinal)))
                    {
                        continue;
                    }

                    string nameError = string.Empty;
                    if (!ObjectRegister.IsShortNameValid(columnName, ref nameError))
                    {
                        error += $"Column Name: {columnName}. {nameError}{Environment.NewLine}\t";
                        continue;
                    }

                    var type = Convert.ToString(reader.GetValue(1));
                    // A type with no CLR mapping is recorded the same way rather than failing at
                    // once.
                    if (!SqlTypeConversions.HasCLRType(type))
                    {
                        error += $"Column Name: {columnName}... Type is not supported.{Environment.NewLine}\t";
                        continue;
                    }

                    // Columns that passed both checks are kept in the order the rows are read.
                    DataColumn dataColumn = new DataColumn(columnName, SqlTypeConversions.GetCLRType(Convert.ToString(reader.GetValue(1))), false);
                    dataColumn.IsNullable = Convert.ToBoolean(reader.GetValue(2));
                    dataColumns.Add(dataColumn);
                }

                reader.Close();
                if (!string.IsNullOrEmpty(error))
                {
                    // This is thrown only after every row has been read. If any column was
                    // rejected, no columns are returned at all.
                    throw new NotSupportedException($"Unable to parse table/schema {Connection.Database}.{tableName} as it has unsupported datatypes or a duplicate index by the same name.{Environment.NewLine}{error}");
                }
            }

            // Index details are applied only after the column list is complete. Rows for rejected
            // columns find no match and are skipped.
            AddIndexInformation(ref dataColumns, tableName);
            return dataColumns.ToArray();
        }

        /// <summary>
        /// Used to determine if the connection supports T-SQL query text
        /// </summary>
        /// <returns>True if T-SQL, False if TableDirect</returns>
        public override bool GetIsTsql()
        {
            return true;
        }

        /// <summary>
        /// Get the list of available tables from the database. This doesnt return the existing list of known tables, it polls the database.
        /// </summary>
        /// <returns>The list of tables found in the database</returns>
        public override string[] GetTableListFromDatabase()
        {
            // Sorted by name so the caller gets a stable order. sys.tables lists user tables only,
            // not views.
            const string SelectText = "select name from sys.tables order by name";
            DbCommand dbCommand = Connection.CreateCommand();
            dbCommand.CommandType = System.Data.CommandType.Text;
            dbCommand.CommandText = SelectText;

            if (Connection.State == System.Data.ConnectionState.Closed)
            {
                Connection.Open();
            }

            List<string> tableNames = new List<string>();
            using (DbDataReader tableReader = dbCommand.ExecuteReader())
            {
                while (tableReader.Read())
                {
                    tableNames.Add(tableReader.GetString(0));
                }

                tableReader.Close();
            }

            return tableNames.ToArray();
        }

        /// <summary>
        /// Alter the name of a table in the database after its been designated as part of the database definition
        /// </summary>
        /// <param name="currentTableName">Original name of the table</param>
        /// <param name="newTableName">New name for the table</param>
        public override void RenameTable(string currentTableName, string newTableName)
        {
            DbCommand command = Connection.CreateCommand();

            command.CommandType = System.Data.CommandType.Text;
            // Both names are passed as parameters to sp_rename rather than placed in the SQL text.
            command.CommandText = "EXEC sp_rename @CurrentTableName, @NewTableName";
            DbParameter currentNameParameter = command.CreateParameter();
            currentNameParameter.ParameterName = "@CurrentTableName";
            currentNameParameter.Value = currentTableName ?? string.Empty;
            command.Parameters.Add(currentNameParameter);
            DbParameter newNameParameter = command.CreateParameter();
            newNameParameter.ParameterName = "@NewTableName";
            newNameParameter.Value = newTableName ?? string.Empty;
            command.Parameters.Add(newNameParameter);
            try
            {
                // This method does not open the connection; it expects one that is already open.
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // A failed rename is logged as a warning and passed on to the caller.
                m_logger.WarnException("Unable to rename table " + currentTableName, ex);
                throw;
            }
        }
        #endregion

        #region DatabaseBase construction

        /// <summary>
        /// Create a database connection
        /// </summary>
        /// <returns>A new database connection.</returns>
        protected override DbConnection CreateConnection()
        {
            // The connection string is read when the connection is created, so a later change
            // needs a new connection.
            return new SqlConnection(ConnectionString);
        }

        /// <summary>
        /// Get Editability of the DB
        /// </summary>
        /// <returns>always false</returns>
        protected override bool GetIsEditable()
        {
            return false;
        }

        /// <summary>
        /// Database specific connect handling, overload from DatabaseBase
        /// </summary>
        protected override void OnConnect()
        {
            CheckConnection();
        }

        /// <summary>
        /// Database specific disconnect handling, overload from DatabaseBase
        /// </summary>
        protected override void OnDisconnected()
        {
            CheckConnection();
        }

        #endregion

        #region IDatabase

        /// <summary>When implemented by a class, connect this component to the database.</summary>
        /// <remarks>This should only be called by the project model or because the user has chosen to connect.</remarks>
        void IConnectedComponent.Connect()
        {
            lock (this.Lock)
            {
                Connect();
                // Queries are reloaded under the same lock as the connect, so no other locked
                // caller sees tables whose queries are stale. Cast throws if any current table is
                // not a TableProxy.
                foreach (TableProxy table in CurrentTables.Cast<TableProxy>())
                {
                    table.ReloadQueries();
                }
            }
        }

        /// <summary>When implemented by a class, disconnect this component from the database.</summary>
        /// <remarks>This should only be called by the project model.</remarks>
        void IConnectedComponent.Disconnect()
        {
            lock (this.Lock)
            {
                // This goes to the base implementation while holding the same lock as Connect.
                base.Disconnect();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reads the index information of a table and applies it to the matching columns.
        /// </summary>
        /// <param name="dataColumns">The columns of the table.</param>
        /// <param name="tableName">Name of the table.</param>
        private void AddIndexInformation(ref List<DataColumn> dataColumns, string tableName)
        {
            DbCommand indexCommand = Connection.CreateCommand();
            indexCommand.CommandType = System.Data.CommandType.Text;
            // Rows are ordered by index name, so for a column in several indexes the last index
            // alphabetically is the one that remains applied.
            StringBuilder indexQuery = new StringBuilder(@"SELECT i.name AS 'index_name', c.name AS 'Column_Name', i.is_unique_constraint, i.is_unique, i.is_primary_key, i.type_desc, ic.is_descending_key, i.is_disabled, c.is_identity
FROM sys.indexes i
INNER JOIN sys.index_columns ic ON i.object_id = ic.object_id AND i.index_id = ic.index_id
INNER JOIN sys.columns c ON ic.object_id = c.object_id AND ic.column_id = c.column_id
");
            indexQuery.AppendLine("WHERE i.object_id = OBJECT_ID(@TableName)");
            indexQuery.AppendLine("ORDER BY i.is_primary_key, i.name");
            indexCommand.CommandText = indexQuery.ToString();
            DbParameter indexTableParameter = indexCommand.CreateParameter();
            indexTableParameter.ParameterName = "@TableName";
            indexTableParameter.Value = tableName ?? string.Empty;
            indexCommand.Parameters.Add(indexTableParameter);

            // This counts identity columns across the whole table, not per column.
            DbCommand identityCommand = Connection.CreateCommand();
            identityCommand.CommandType = System.Data.CommandType.Text;
            identityCommand.CommandText = "SELECT COUNT(*) FROM sys.identity_columns WHERE object_id = OBJECT_ID(@TableName)";
            DbParameter identityTableParameter = identityCommand.CreateParameter();
            identityTableParameter.ParameterName = "@TableName";
            identityTableParameter.Value = tableName ?? string.Empty;
            identityCommand.Parameters.Add(identityTableParameter);

            if (Connection.State == System.Data.ConnectionState.Closed)
            {
                Connection.Open();
            }

            // The scalar runs before the reader opens, because one connection cannot run a second
            // command while a reader is still open on it.
            object identityCount = identityCommand.ExecuteScalar();
            using (DbDataReader reader = indexCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    string indexName = Convert.ToString(reader.GetValue(0));
                    string columnName = Convert.ToString(reader.GetValue(1));
                    bool isUniqueConstraint = Convert.ToBoolean(reader.GetValue(2));
                    bool isUnique = Convert.ToBoolean(reader.GetValue(3));
                    bool isPrimary = Convert.ToBoolean(reader.GetValue(4));
                    bool isDescending = Convert.ToBoolean(reader.GetValue(6));
                    bool isDisabled = Convert.ToBoolean(reader.GetValue(7));

                    // The match ignores case and takes the first hit. Index rows for columns that
                    // are not in the list are ignored.
                    var column = dataColumns.FirstOrDefault(dc => dc.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase));
                    if (column == null)
                    {
                        continue;
                    }

                    // Each index row overwrites all index fields of the column, so only the last
                    // row read for that column remains.
                    column.Index.Name = indexName;
                    column.Index.IsUnqiue = isUniqueConstraint;
                    column.Index.IsUnqiue = isUnique;
                    column.Index.IsPrimaryKey = isPrimary;
                    column.Index.IsDescending = isDescending;
                    column.Index.IsEnabled = !isDisabled;
                    // A primary-key column is marked auto-increment only when it is itself an
                    // identity column.
                    if (isPrimary && Convert.ToBoolean(reader.GetValue(8)))
                    {
                        column.Index.IsAutoIncrement = true;
                    }
                }

                reader.Close();
            }
        }

        #endregion
    }
}
