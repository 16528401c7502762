/*
 * Connects the designer's database layer to SQL Server: it builds SqlClient connections, commands
 * and parameters, lists tables, renames them and reads a table's columns together with their index
 * metadata. GetColumnList reads and checks the schema, then hands the surviving columns to
 * GetTableIndexes, which adds index, primary-key and identity details to them. Connection state is
 * cached in isConnected and refreshed only by CheckConnection, which runs from the connect and
 * disconnect hooks. The explicit IConnectedComponent members take the shared Lock, so connecting,
 * reloading table columns and disconnecting do not interleave.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Database.Services.Internal
{
    [TypeName("SqlServerDatabase")]
    public class SqlServerDatabase : DatabaseBase, IConnectedComponent, IApplicationComponent
    {
        #region Fields
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(SqlServerDatabase));

        /// <summary>
        /// Cached connection state behind IsConnected; it changes only when CheckConnection runs,
        /// so it can lag the real connection until then.
        /// </summary>
        private bool isConnected;
        #endregion

        #region Properties
        /// <summary>
        /// Copied onto commands made by CreateCommand only; its default of 0 means those
        /// SqlCommands wait with no time limit.
        /// </summary>
        public int CommandTimeout { get; set; }

        [Published]
        public override bool IsConnected
        {
            get { return this.isConnected; }
        }

        [Saved]
        public string SqlConnectionString
        {
            // Saved under this name but stored in the base ConnectionString, which
            // CreateConnection reads.
            get { return base.ConnectionString; }
            set { base.ConnectionString = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Any state other than Closed, such as Connecting or Broken, counts as connected. A null
        /// Connection returns false without touching the cached flag.
        /// </summary>
        public bool CheckConnection()
        {
            if (this.Connection == null)
                return false;
            bool connected = this.Connection.State != System.Data.ConnectionState.Closed;
            // Raises IsConnected only on a real change, so calling this repeatedly sends no
            // duplicate notifications.
            if (this.isConnected != connected)
            {
                this.isConnected = connected;
                OnPropertyChanged("IsConnected");
            }
            return connected;
        }

        public override DbCommand CreateCommand()
        {
            // Throws InvalidCastException if Connection is not a SqlConnection.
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
            // Size -1 lets variable-length values go out as the MAX types instead of being cut to
            // a fixed length.
            var ret = new SqlParameter()
            {
                Size = -1
            };

            return ret;
        }

        /// <summary>
        /// Reads a SQL database table schema from the database and returns its column list. 
        /// </summary>
        /// <param name="tableName">Database table name.</param>
        /// <returns>Array of database table columns.</returns>
        public override DataColumn[] GetColumnList(string tableName)
        {
            // Commands in this method are made on Connection directly, so CommandTimeout is not
            // applied to them.
            var columns = new List<DataColumn>();
            // Problems from every bad column are gathered here, so a single exception can report
            // all of them at once.
            string errMessage = string.Empty;

            var command = Connection.CreateCommand();
            command.CommandType = CommandType.Text;
            // Only the placeholder name goes into the template; the table name itself travels as a
            // parameter value.
            command.CommandText = string.Format(SqlCommands.GetTableSchema, "@tableName");
            DbParameter schemaTableParameter = command.CreateParameter();
            schemaTableParameter.ParameterName = "@tableName";
            // A null table name is sent as an empty string, so the parameter always has a value.
            schemaTableParameter.Value = (object)tableName ?? string.Empty;
            command.Parameters.Add(schemaTableParameter);

            // Opens the connection if needed and leaves it open afterwards.
            if (Connection.State == System.Data.ConnectionState.Closed)
                Connection.Open();

            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var column = reader.GetValue(0);
                    string columnName = Convert.ToString(column);
                    string name = string.Empty;

                    // check the column name
                    if (!ObjectRegister.IsShortNameValid(columnName, ref name))
                    {
                        // An invalid name skips the column, but reading continues so that later
                        // errors are collected as well.
                        errMessage += string.Format(Texts.InvalidColumnNameFormat, Texts.ColumnErrorPrefix, column, name, Environment.NewLine);
                        continue;
                    }

                    // The second field, held in size, is what the type lookup receives.
                    var size = reader.GetValue(1);
                    var nullable = Convert.ToString(reader.GetValue(2))
                        .Equals(SqlCommands.IsNullable);
                    Type columnType;

                    // check the data type
                    if (!SqlTypeConversions.HasCLRType(Convert.ToString(size)))
                    {
                        errMessage += string.Format(Texts.InvalidColumnDataTypeFormat, Texts.ColumnErrorPrefix, column, name, Environment.NewLine);
                        continue;
                    }
                    else columnType = SqlTypeConversions.GetCLRType(Convert.ToString(size));

                    DataColumn newColumn = new DataColumn(columnName, columnType, false);
                    newColumn.IsNullable = nullable;
                    columns.Add(newColumn);
                }
            }

            // If any column failed, the whole call throws and no partial list is returned, so
            // GetTableIndexes only runs on fully valid schemas.
            if (!string.IsNullOrEmpty(errMessage))
                throw new NotSupportedException(string.Format(Texts.InvalidColumnsNamesFormat, this.Connection.Database, tableName, Environment.NewLine)
                    + errMessage);

            this.GetTableIndexes(columns, tableName);

            return columns.ToArray();
        }

        public override bool GetIsTsql()
        {
            return true;
        }

        /// <summary>
        /// Gets array of table names from database.
        /// </summary>
        /// <returns>Table name array.</returns>
        public override string[] GetTableList()
        {
            // Returns the first field of each row of the GetTables query, in the order the server
            // sends them.
            var command = Connection.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = SqlCommands.GetTables;

            if (Connection.State == System.Data.ConnectionState.Closed)
                Connection.Open();

            List<string> tables = new List<string>();
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    tables.Add(reader.GetString(0));
                }
            }
            return tables.ToArray();
        }

        /// <summary>
        /// Renames table in the SQL database.
        /// </summary>
        /// <param name="currentTableName">Table to be renamed.</param>
        /// <param name="newTableName">Table new name.</param>
        public override void RenameTable(string currentTableName, string newTableName)
        {
            // ExecuteNonQuery needs an open connection; unlike the read methods, this one does not
            // open it.
            DbCommand command = this.Connection.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = string.Format(SqlCommands.RenameTable, "@currentTableName", "@newTableName");
            DbParameter currentNameParameter = command.CreateParameter();
            currentNameParameter.ParameterName = "@currentTableName";
            currentNameParameter.Value = currentTableName;
            command.Parameters.Add(currentNameParameter);
            DbParameter newNameParameter = command.CreateParameter();
            newNameParameter.ParameterName = "@newTableName";
            newNameParameter.Value = newTableName;
            command.Parameters.Add(newNameParameter);
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Logs a warning with the table name, then rethrows with the original stack trace,
                // so callers still see the failure.
                Logger.WarnException(Strings.TableNotFound + currentTableName, ex);
                throw;
            }
        }
        #endregion

        #region NonPublic Methods
        protected override bool GetIsEditable()
        {
            return false;
        }

        /// <summary>
        /// Both hooks only refresh the cached IsConnected flag and raise its change event.
        /// </summary>
        protected override void OnConnect()
        {
            CheckConnection();
        }

        protected override void OnDisconnected()
        {
            CheckConnection();
        }

        /// <summary>
        /// Collect all the indexes of a table.
        /// </summary>
        /// <param name="columns">Columns read from the table schema.</param>
        /// <param name="tableName">Database table name.</param>
        private void GetTableIndexes(List<DataColumn> columns, string tableName)
        {
            DbCommand command = this.Connection.CreateCommand();
            command.CommandType = CommandType.Text;

            StringBuilder builder = new StringBuilder("SELECT " +
                                                      "ind.name, " +
                                                      "col.name, " +
                                                      "ind.is_unique, " +
                                                      "ind.is_primary_key, " +
                                                      "ic.key_ordinal, " +
                                                      "ic.is_descending_key, " +
                                                      "ic.is_included_column, " +
                                                      "ind.is_disabled ");
            // Unnamed index rows (heaps) are left out. If OBJECT_ID finds no such table it yields
            // NULL and the query returns no rows.
            builder.AppendLine("FROM sys.indexes ind WITH(NOLOCK) " +
                                                "INNER JOIN sys.index_columns ic WITH(NOLOCK) " +
                                                    "ON ind.object_id = ic.object_id AND ind.index_id = ic.index_id " +
                                                "INNER JOIN sys.columns col WITH(NOLOCK) " +
                                                    "ON ic.object_id = col.object_id AND ic.column_id = col.column_id " +
                                                "WHERE ind.Name IS NOT NULL AND ind.object_id = OBJECT_ID(@tableName)");
            // is_primary_key sorts ascending, so primary-key rows come last. For a column in both
            // IX_A and PK, the PK row is read second and its values overwrite those from IX_A.
            builder.AppendLine("ORDER BY ind.is_primary_key, ind.name, ic.index_column_id, col.name");

            command.CommandText = builder.ToString();

            DbParameter tableParameter = command.CreateParameter();
            tableParameter.ParameterName = "@tableName";
            tableParameter.Value = (object)tableName ?? string.Empty;
            command.Parameters.Add(tableParameter);

            DbCommand identityCmd = this.Connection.CreateCommand();
            identityCmd.CommandType = CommandType.Text;

            identityCmd.CommandText = string.Format(SqlCommands.GetTableIdentityColumn, "@tableName");
            DbParameter identityTableParameter = identityCmd.CreateParameter();
            identityTableParameter.ParameterName = "@tableName";
            identityTableParameter.Value = (object)tableName ?? string.Empty;
            identityCmd.Parameters.Add(identityTableParameter);
            // Opened once here so that both the scalar identity query and the index reader run on
            // an open connection.
            if (Connection.State == System.Data.ConnectionState.Closed)
                this.Connection.Open();
            // Read before the index reader opens, so the two commands never share the connection
            // at the same time.
            var getIdentity = identityCmd.ExecuteScalar();

            using (var reader = command.ExecuteReader())
            {
                string idxName;
                string columnName;
                bool isPrimary, isUnique, isKeyColumn, isIncludedColumn, isDisabled;

                DataColumn column = null;
                while (reader.Read())
                {
                    // retrieve values from table
                    idxName = Convert.ToString(reader.GetValue(0));
                    columnName = Convert.ToString(reader.GetValue(1));
                    isUnique = Convert.ToBoolean(reader.GetValue(2));
                    isPrimary = Convert.ToBoolean(reader.GetValue(3));
                    // key_ordinal is 0 for included columns and positive for key columns, so the
                    // conversion tells them apart.
                    isKeyColumn = Convert.ToBoolean(reader.GetValue(4));
                    isIncludedColumn = Convert.ToBoolean(reader.GetValue(6));
                    isDisabled = Convert.ToBoolean(reader.GetValue(7));

                    // find the column read from the table schema
                    column = columns.FirstOrDefault(dc => dc.Name.Equals(columnName, System.StringComparison.OrdinalIgnoreCase));
                    if (column == null)
                        continue;

                    // set/update index values
                    column.Index.Name = idxName;
                    column.Index.IsUnqiue = isUnique;
                    column.Index.IsPrimaryKey = isPrimary;
                    column.Index.IsDescending = Convert.ToBoolean(reader.GetValue(5));
                    column.Index.IsEnabled = !isDisabled;

                    // Sets auto-increment only to true and never clears it. Any key-column row
                    // counts when the identity query result converts to a non-zero number.
                    if (isKeyColumn && Convert.ToInt32(getIdentity) != 0)
                        column.Index.IsAutoIncrement = true;
                }
            }
        }
        #endregion

        #region IConnectedComponent Members

        /// <summary>
        /// Explicit interface member: takes the shared Lock so a concurrent Disconnect waits. After
        /// base Connect, every table in CurrentTables reloads its columns; Cast throws if an entry
        /// is not a DataTable.
        /// </summary>
        void IConnectedComponent.Connect()
        {
            lock (Lock)
            {
                Connect();

                foreach (var table in this.CurrentTables.Cast<DataTable>())
                    table.LoadDataColumns();
            }
        }

        void IConnectedComponent.Disconnect()
        {
            // Uses the same Lock as Connect, so a disconnect cannot start while columns are being
            // reloaded.
            lock (Lock)
                base.Disconnect();
        }

        #endregion
    }
}
