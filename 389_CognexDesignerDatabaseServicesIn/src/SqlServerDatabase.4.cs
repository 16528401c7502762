/*
 * Connects a SQL Server database component to its inherited Connection and creates SqlClient
 * commands, connections and parameters for it. It also reads schema metadata from the server.
 * GetColumnList runs sp_columns and maps each column's SQL type to a CLR type, then GetIndexes
 * adds index and identity details to those same DataColumn objects. The schema reads open the
 * connection when it is Closed and leave it open. Connection state reaches IsConnected only
 * through CheckConnection, which the connect and disconnect hooks call, and the explicit
 * IConnectedComponent members run connect and disconnect while holding the shared Lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Core;

namespace Cognex.Designer.Database.Services.Internal
{
    /// <summary>Self-contained component. Represents a Microsoft SQL database</summary>
    [TypeName("SqlServerDatabase")]
    public class SqlServerDatabase : DatabaseBase, IConnectedComponent, IApplicationComponent
    {
        /// <summary>
        /// Cached connection flag that only CheckConnection updates, so IsConnected can lag behind
        /// the real Connection.State until that method runs again.
        /// </summary>
        private bool isConnected;

        /// <summary>Gets or sets command timeout</summary>
        /// <value>The command timeout.</value>
        public int CommandTimeout { get; set; }

        /// <summary>Gets a value indicating whether connection is open</summary>
        /// <value>The connected.</value>
        [Published]
        public override bool IsConnected => this.isConnected;

        /// <summary>Gets or sets SQL connection string</summary>
        /// <value>The SQL connection string.</value>
        [Saved]
        public string SqlConnectionString { get => this.ConnectionString; set => this.ConnectionString = value; }

        /// <summary>Checks connection and returns true if connection is open</summary>
        /// <returns>Boolean</returns>
        public bool CheckConnection()
        {
            // A null connection returns false without touching the cached flag or raising a change
            // notification.
            if (this.Connection == null)
            {
                return false;
            }

            // Every state except Closed counts as connected, including Connecting, Executing,
            // Fetching and Broken.
            var connected = this.Connection.State != ConnectionState.Closed;
            // The change notification is raised only when the cached flag actually flips, so
            // repeated checks in the same state stay silent.
            if (this.isConnected != connected)
            {
                this.isConnected = connected;
                this.OnPropertyChanged(StringTable.ConnectionChangedID);
            }

            return connected;
        }

        /// <summary>Creates DB command</summary>
        /// <returns>The command.</returns>
        public override DbCommand CreateCommand()
        {
            // The cast throws InvalidCastException if Connection is not a SqlConnection. Only
            // commands made here get CommandTimeout; the schema methods below call
            // Connection.CreateCommand directly and keep the provider default.
            var command = ((SqlConnection)this.Connection).CreateCommand();
            command.CommandTimeout = this.CommandTimeout;
            return command;
        }

        /// <summary>Creates DB connection</summary>
        /// <returns>The connection.</returns>
        public override DbConnection CreateConnection() => new SqlConnection(this.ConnectionString);

        /// <summary>Creates a DB parameter without assigning</summary>
        /// <returns><see cref="DbParameter"/>.</returns>
        public override DbParameter CreateParameter()
        {
            var parameter = new SqlParameter();
            // In SqlClient a Size of -1 maps variable-length values to their max form, such as
            // nvarchar(max), so long values are not cut to an inferred length.
            parameter.Size = -1;
            return parameter;
        }

        /// <summary>Gets a list of columns for specified table</summary>
        /// <param name="tableName">Table name.</param>
        /// <returns><see cref="DataColumn"/>.</returns>
        public override DataColumn[] GetColumnList(string tableName)
        {
            // Problems with individual columns are gathered into details instead of failing on the
            // first one, so a single exception can report every unsupported column.
            var columns = new List<DataColumn>();
            var details = string.Empty;
            var command = this.Connection.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = "exec SP_COLUMNS @tableName";
            AddParameter(command, "@tableName", tableName);

            // The connection is opened only from Closed and is not closed again afterwards, so it
            // stays open for GetIndexes and later callers.
            if (this.Connection.State == ConnectionState.Closed)
            {
                this.Connection.Open();
            }

            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // The result columns are read by name: COLUMN_NAME, TYPE_NAME and the
                    // nullability text IS_NULLABLE.
                    var name = Convert.ToString(reader["COLUMN_NAME"]);
                    var typeName = Convert.ToString(reader["TYPE_NAME"]);

                    var shortName = string.Empty;

                    // A column that fails the ObjectRegister short-name check is recorded and
                    // skipped, and no DataColumn is built for it.
                    if (!Cognex.Designer.Core.ObjectModel.Internal.ObjectRegister.IsShortNameValid(name, ref shortName))
                    {
                        // Each entry starts with "\n", and {3} puts Environment.NewLine after
                        // "Error: ". For a column Id the entry reads "\nColumn: Id; ShortName
                        // …;\nError: " followed by a newline.
                        details += string.Format("{0}Column: {1}; ShortName {2};{0}Error: {3}", "\n", name, shortName, Environment.NewLine);
#pragma warning disable S2583 // Conditionally executed code should be reachable
                        continue;
                    }
#pragma warning restore S2583 // Conditionally executed code should be reachable

                    // A SQL type name with no CLR mapping is recorded and skipped; GetCLRType is
                    // only reached for names that HasCLRType accepts.
                    if (!SqlTypeConversions.HasCLRType(typeName))
                    {
                        details += string.Format("{0}Column: {1}; ShortName {2}; unsupported type;{0}Error: {3}", "\n", name, shortName, Environment.NewLine);
                        continue;
                    }

                    Type type = SqlTypeConversions.GetCLRType(typeName);
                    DataColumn dc = new DataColumn(name, type, false);

                    // Only the exact, case-sensitive text "YES" marks a column nullable. Any other
                    // value, including a database NULL read through Convert.ToString, leaves it
                    // non-nullable.
                    var nullable = Convert.ToString(reader["IS_NULLABLE"]).Equals("YES");
                    dc.IsNullable = nullable ? true : false;

                    columns.Add(dc);
                }

                reader.Close();
            }

            // Any recorded problem throws after the reader is done, so no columns are returned and
            // GetIndexes is not run.
            if (!string.IsNullOrEmpty(details))
            {
                throw new System.NotSupportedException($"The database ({this.Connection.Database}) table ({tableName}) is not supported. Not supported details: {Environment.NewLine}{details}");
            }

            // GetIndexes updates the Index objects of these DataColumn instances in place, so the
            // array returned below already carries the index data.
            GetIndexes(ref columns, tableName);

            return columns.ToArray();
        }

        /// <summary>Gets true is database supports TSQL else false</summary>
        /// <returns>True if database supports TSQL.</returns>
        public override bool GetIsTsql() => true;

        /// <summary>Gets a list of table names from database</summary>
        /// <returns><see cref="String"/>.</returns>
        public override string[] GetTableList()
        {
            var command = this.Connection.CreateCommand();
            command.CommandType = CommandType.Text;
            // Only base tables are listed, not views. There is no ORDER BY, and schema names are
            // not returned, so the order is up to the server and equal names in different schemas
            // appear more than once.
            command.CommandText = "SELECT table_name FROM INFORMATION_SCHEMA.TABLES where TABLE_TYPE = 'BASE TABLE'";

            if (this.Connection.State == ConnectionState.Closed)
            {
                this.Connection.Open();
            }

            List<string> result = new List<string>();

            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    result.Add(reader.GetString(0));
                }

                reader.Close();
            }

            return result.ToArray();
        }

        /// <summary>Renames a table</summary>
        /// <param name="currentTableName">Current table name.</param>
        /// <param name="newTableName">New table name,</param>
        public override void RenameTable(string currentTableName, string newTableName)
        {
            // Unlike the schema reads, this method does not open the connection. On a closed
            // connection ExecuteNonQuery throws, and the catch below logs and rethrows that
            // exception.
            DbCommand command;

            command = this.Connection.CreateCommand();
            command.CommandType = CommandType.Text;
            // A procedure call may omit EXEC when it is the first statement in a batch, and the
            // two parameters are passed as its positional arguments.
            command.CommandText = "sp_rename @currentTableName, @newTableName";
            AddParameter(command, "@currentTableName", currentTableName);
            AddParameter(command, "@newTableName", newTableName);

            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // A failed rename is logged and passed on to the caller.
                Log.WarnException($"Failed to rename table {currentTableName}", ex);
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        /// <summary>Gets a value indicating whether the named component data can be edited</summary>
        /// <value>
        ///   <c>true</c> if named component data can be edited; otherwise, <c>false</c>.
        /// </value>
        protected override bool GetIsEditable() => false;

        /// <summary>Connect to the external resource if necessary</summary>
        protected override void OnConnect()
        {
            // Connecting only refreshes the cached flag from the current connection state and
            // raises the change notification if the flag differs.
            this.CheckConnection();
        }

        /// <summary>Disconnect from the external resource if necessary</summary>
        protected override void OnDisconnected()
        {
            // Disconnecting refreshes the flag the same way, so listeners see the connection go
            // false once its state is Closed.
            this.CheckConnection();
        }

        /// <summary>
        /// The lock covers both connecting and testing each current table, so operations that take
        /// the same Lock cannot run between the two steps. Cast throws if CurrentTables holds
        /// anything that is not a DataTable.
        /// </summary>
        void IConnectedComponent.Connect()
        {
            lock (this.Lock)
            {
                this.Connect();

                foreach (var table in this.CurrentTables.Cast<DataTable>())
                {
                    table.TestConnection();
                }
            }
        }

        /// <summary>
        /// Takes the same Lock as Connect, so a disconnect waits for a connect and its table tests
        /// to finish.
        /// </summary>
        void IConnectedComponent.Disconnect()
        {
            lock (this.Lock)
            {
                base.Disconnect();
            }
        }

        private static void AddParameter(DbCommand command, string name, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            // A null value becomes DBNull.Value because SqlClient treats a parameter with a null
            // Value as not supplied and does not send it as SQL NULL.
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Runs two queries on the same connection, one for the identity column and one for the
        /// index rows, and copies index properties onto the matching columns.
        /// </summary>
        private void GetIndexes(ref List<DataColumn> columns, string tableName)
        {
            var indexCommand = this.Connection.CreateCommand();
            indexCommand.CommandType = CommandType.Text;
            var query = new StringBuilder("SELECT i.name, col.name, i.is_unique, i.is_unique_constraint, i.is_primary_key, ic.key_ordinal, ic.is_descending_key, i.is_disabled ");
            query.AppendLine("FROM sys.indexes i INNER JOIN sys.index_columns ic ON i.object_id = ic.object_id and i.index_id = ic.index_id INNER JOIN sys.columns col ON ic.object_id = col.object_id AND ic.column_id = col.column_id");
            // Non-primary-key rows sort first and primary-key rows last, so later rows overwrite
            // earlier ones. For example, if column Id is in unique index IX_A and in PK_T, it ends
            // with Name PK_T and IsPrimaryKey true.
            query.AppendLine("WHERE i.object_id = OBJECT_ID(@tableName) ORDER BY i.is_primary_key, ic.index_id");
            indexCommand.CommandText = query.ToString();
            AddParameter(indexCommand, "@tableName", tableName);

            var identityCommand = this.Connection.CreateCommand();
            identityCommand.CommandType = CommandType.Text;
            identityCommand.CommandText = "SELECT name FROM sys.identity_columns WHERE object_id = OBJECT_ID(@tableName)";
            AddParameter(identityCommand, "@tableName", tableName);

            if (this.Connection.State == ConnectionState.Closed)
            {
                this.Connection.Open();
            }

            // A table has at most one identity column, so its name is read once before the index
            // loop. A table without one gives null.
            var hasIdentity = identityCommand.ExecuteScalar();

            using (var reader = indexCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    var indexName = Convert.ToString(reader.GetValue(0));
                    var columnName = Convert.ToString(reader.GetValue(1));
                    var isUnique = Convert.ToBoolean(reader.GetValue(2));
                    var isUniqueConstraint = Convert.ToBoolean(reader.GetValue(3));
                    var isPrimaryKey = Convert.ToBoolean(reader.GetValue(4));
                    var isDescending = Convert.ToBoolean(reader.GetValue(6));
                    var isDisabled = Convert.ToBoolean(reader.GetValue(7));

                    // The match ignores case, and index rows for a column with no DataColumn are
                    // skipped.
                    var current = columns.FirstOrDefault(dc => dc.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase));
                    if (current == null)
                    {
                        continue;
                    }

                    current.Index.Name = indexName;
                    current.Index.IsUnqiue = isUnique;
                    // A column counts as unique if either its index is unique or the index backs a
                    // unique constraint.
                    current.Index.IsUnqiue = isUnique || isUniqueConstraint;
                    current.Index.IsPrimaryKey = isPrimaryKey;
                    current.Index.IsDescending = isDescending;
                    // The server reports is_disabled, so the value is inverted to give IsEnabled.
                    current.Index.IsEnabled = !isDisabled;

                    // A primary key column is marked auto-increment only when it is itself the
                    // identity column.
                    if (isPrimaryKey && string.Equals(Convert.ToString(hasIdentity), columnName, StringComparison.OrdinalIgnoreCase))
                    {
                        // IsAutoIncrement is only ever set to true here and is never reset to
                        // false by a later row.
                        current.Index.IsAutoIncrement = true;
                    }
                }

                reader.Close();
            }
        }
    }
}
