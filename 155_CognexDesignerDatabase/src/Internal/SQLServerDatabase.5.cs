/*
 * Implements the base Database type for SQL Server by handing out SqlClient connections, commands
 * and parameters, reading dbo table and column schema, and opening or closing the shared
 * Connection for the connected-component interface. GetColumnList reads and checks every column of
 * a table and then passes the kept DataColumn list to EnsureColumns, which copies index,
 * primary-key and auto-increment details onto those same objects. The schema methods open
 * Connection themselves when it is Closed and leave it open afterwards. Connect and Disconnect
 * take Lock, and Connect reloads the queries of each current TableProxy once the connection is
 * open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using NLog;

namespace Cognex.Designer.Database.Internal
{
    /// <summary>
    /// Defines a SQLServer database.
    /// </summary>
    [TypeName("SqlServerDatabase")]
    public class SQLServerDatabase : Database, IConnectedComponent
    {
        #region Public Properties
        /// <summary>
        /// Copied onto each command built by CreateCommand; the schema queries below call
        /// Connection.CreateCommand directly and so do not receive it. An unset value is 0, which
        /// SqlCommand reads as no time limit.
        /// </summary>
        public int CommandTimeout
        {
            get;
            set;
        }

        public override bool IsConnected
        {
            // Delegates to CheckConnection, so any state other than Closed, including Connecting
            // or Broken, reports as connected.
            get { return CheckConnection(); }
        }
        
        /// <summary>
        /// Gets or sets the connection context of the database.
        /// </summary>
        [Saved]
        public string SqlConnectionString
        {
            // Exposes the inherited ConnectionString under a [Saved] property so that it is
            // persisted under this name.
            get { return ConnectionString; }
            set { ConnectionString = value; }
        }

        #endregion

        #region Public Methods
        
        /// <summary>
        /// Initializes a new <see cref="DbConnection">SqlConnection</see> instance.
        /// </summary>
        public override DbConnection CreateConnection()
        {
            // Each call builds a new, unopened connection from the current ConnectionString, and
            // the caller owns it.
            var dbConnection = new System.Data.SqlClient.SqlConnection(ConnectionString);
            return dbConnection;
        }

        /// <summary>
        /// Initializes a new <see cref="DbCommand">SqlCommand</see> instance.
        /// </summary>
        public override DbCommand CreateCommand()
        {
            // Casts the shared Connection to SqlConnection, which throws InvalidCastException if
            // it is any other provider's connection.
            var dbCommand = ((System.Data.SqlClient.SqlConnection)Connection).CreateCommand();
            dbCommand.CommandTimeout = CommandTimeout;
            return dbCommand;
        }

        /// <summary>
        /// Initializes a new <see cref="DbParameter">SqlParameter</see> instance.
        /// </summary>
        public override DbParameter CreateParameter()
        {
            var dpDbParameter = new SqlParameter();
            // For SqlParameter, a Size of -1 means the maximum length, such as nvarchar(max), so
            // string and binary values are not cut to an inferred size.
            dpDbParameter.Size = -1;
            return dpDbParameter;
        }

        public override bool GetIsTSQL()
        {
            return true;
        }

        public override DataColumn[] GetColumnList(string tableName)
        {
            DbCommand selectCommand = null;
            List<DataColumn> resultList;
            string sqlErrorMessage = string.Empty;
            selectCommand = Connection.CreateCommand();
            selectCommand.CommandType = CommandType.Text;
            // Only the dbo schema is read, and ordinal_position keeps the columns in their
            // declared table order.
            selectCommand.CommandText = "select column_name, data_type, is_nullable "
                + "from INFORMATION_SCHEMA.COLUMNS "
                + "where table_schema = 'dbo' "
                + "and table_name=@tableName "
                + "order by ordinal_position ";
            var tableNameParameter = selectCommand.CreateParameter();
            tableNameParameter.ParameterName = "@tableName";
            // A null table name is sent as DBNull, and since table_name = NULL matches no row, the
            // result is an empty column list.
            tableNameParameter.Value = (object)tableName ?? DBNull.Value;
            selectCommand.Parameters.Add(tableNameParameter);
            // The connection is opened only when Closed and is not closed again by this method.
            if(Connection.State == ConnectionState.Closed)
                Connection.Open();
            resultList = new List<DataColumn>();
            using (var reader = selectCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    var dbName = reader.GetValue(0);
                    var dbType = reader.GetValue(1);
                    string name = Convert.ToString(dbName);
                    string nameError = string.Empty;
                    // Bad names are gathered into one message and the column is skipped, so that
                    // every problem in the table is reported in a single exception instead of the
                    // first one only.
                    if (!ObjectRegister.IsShortNameValid(name, ref nameError))
                    {
                        sqlErrorMessage += string.Format(
                            Properties.Resources.ColumnNameInvalidFormatter,
                            tableName, dbName, nameError, Environment.NewLine);
                        continue;
                    }
                    // Checked before GetCLRType so that GetCLRType only sees type names with a
                    // known mapping.
                    if (!SqlTypeConversions.HasCLRType(Convert.ToString(dbType)))
                    {
                        sqlErrorMessage += string.Format(
                            Properties.Resources.ColumnTypeInvalidFormatter,
                            tableName, dbName, dbType, Environment.NewLine);
                        continue;
                    }
                    var dbDataType = SqlTypeConversions.GetCLRType(Convert.ToString(dbType));
                    var nullable = reader.GetValue(2);
                    var dataColumn = new DataColumn(name, dbDataType, false);

                    // INFORMATION_SCHEMA gives IS_NULLABLE as the text YES or NO, so the value is
                    // compared as a string without regard to case.
                    dataColumn.IsNullable = Convert.ToString(nullable).Equals("yes", StringComparison.OrdinalIgnoreCase);

                    resultList.Add(dataColumn);
                }
                reader.Close();
            }

            // Index details are added only when every column passed; for example, two bad columns
            // give a NotSupportedException with the database\table header followed by two message
            // lines, and no array is returned.
            if (string.IsNullOrEmpty(sqlErrorMessage))
            {
                EnsureColumns(ref resultList, tableName);
                return resultList.ToArray();
            }
            else
                throw new NotSupportedException(Properties.Resources.ColumnIssues
                    + Environment.NewLine + Connection.Database +"\\"+   
                    tableName + Environment.NewLine + sqlErrorMessage);
        }

        /// <summary>
        /// The query yields one row for each column of each index on the table, ordered by
        /// is_primary_key and then index_id and key_ordinal, and every row updates the Index of the
        /// matching column in resultList in place.
        /// </summary>
        private void EnsureColumns(ref List<DataColumn> resultList,   string tableName)
        {
            DbCommand dbcResultCommand = null;
            StringBuilder queryText = new StringBuilder("SELECT ");
            queryText.AppendLine("IX.Name AS Index_Name");
            queryText.AppendLine(",C.name AS Column_name");
            queryText.AppendLine(",IX.is_unique as IsIndexUnique");
            queryText.AppendLine(",IX.is_unique_constraint as IsUniqueConst");
            queryText.AppendLine(",IX.is_primary_key AS IsPrimaryKey");
            queryText.AppendLine(",IC.key_ordinal AS Ordening");
            queryText.AppendLine(",IC.is_descending_key AS Ordening_Direction");
            queryText.AppendLine(",IX.is_disabled AS Status");


            queryText.AppendLine("FROM sys.tables T");
            queryText.AppendLine("INNER JOIN sys.indexes IX");
            queryText.AppendLine("  ON T.[object_id] = IX.[object_id]");
            queryText.AppendLine("INNER JOIN sys.index_columns IC");
            queryText.AppendLine("  ON IX.[object_id] = IC.[object_id]");
            queryText.AppendLine("    AND IX.[index_id] = IC.[index_id]");
            queryText.AppendLine("INNER JOIN sys.columns C");
            queryText.AppendLine("  ON T.[object_id] = C.[object_id]");
            queryText.AppendLine("    AND C.[column_id] = IC.column_id");

            queryText.AppendLine("where T.name = @tableName");

            queryText.AppendLine("order by");
            queryText.AppendLine("T.[name]");
            queryText.AppendLine(",IX.[is_primary_key]");
            queryText.AppendLine(",IX.[index_id]");
            queryText.AppendLine(",IC.[key_ordinal]");

            DbCommand selectCommand = Connection.CreateCommand();
            selectCommand.CommandType = CommandType.Text;

            // The text of this first query comes from a resource through
            // Database2.GetSQLStatement, and its scalar result is used only to decide
            // auto-increment for primary-key columns below.
            selectCommand.CommandText = Database2.GetSQLStatement(
                nameof(Properties.Resources.GetTableIndices), Connection, tableName);

            if (Connection.State == ConnectionState.Closed)
                Connection.Open();

            var scalar = selectCommand.ExecuteScalar();

            dbcResultCommand = Connection.CreateCommand();
            dbcResultCommand.CommandType = CommandType.Text;
            dbcResultCommand.CommandText = queryText.ToString();
            var tableNameParameter = dbcResultCommand.CreateParameter();
            tableNameParameter.ParameterName = "@tableName";
            tableNameParameter.Value = (object)tableName ?? DBNull.Value;
            dbcResultCommand.Parameters.Add(tableNameParameter);

            
            using (var reader = dbcResultCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    var indexName = Convert.ToString(reader.GetValue(0));
                    var columnName = Convert.ToString(reader.GetValue(1));
                    var IsUnique = Convert.ToBoolean(reader.GetValue(2));
                    var IsUniqueConst = Convert.ToBoolean(reader.GetValue(3));
                    var IsPK = Convert.ToBoolean(reader.GetValue(4));
                    var IsDesc = Convert.ToBoolean(reader.GetValue(6));
                    var IsDisabled = Convert.ToBoolean(reader.GetValue(7));
                    // Columns are matched by name without regard to case; index rows for a column
                    // that is not in the list are ignored.
                    var dcColumn1 = resultList.FirstOrDefault(
                        dc => dc.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase));
                    if (dcColumn1 != null)
                    {
                        // A column in more than one index is overwritten by each row, so the last
                        // row wins. Because rows are sorted by is_primary_key ascending, a column
                        // in both index 2 (non-key) and the primary key ends up with the
                        // primary-key values.
                        dcColumn1.Index.Name = indexName;
                        dcColumn1.Index.IsUnqiue = IsUnique;
                        // The column counts as unique when the index itself is unique or when it
                        // backs a unique constraint.
                        dcColumn1.Index.IsUnqiue = IsUnique || IsUniqueConst;
                        dcColumn1.Index.IsPrimaryKey = IsPK;
                        dcColumn1.Index.IsDescending = IsDesc;
                        dcColumn1.Index.IsEnabled = !IsDisabled;

                        // Only primary-key columns are flagged, and only when the scalar from the
                        // resource query converts to a non-zero number.
                        if (IsPK && Convert.ToInt32(scalar) != 0)
                        {
                            dcColumn1.Index.IsAutoIncrement = true;
                        }

                    }
                }
                reader.Close();
            }
                

        }

        public override string[] GetTableList()
        {
            DbCommand selectCommand;
            selectCommand = Connection.CreateCommand();
            selectCommand.CommandType = CommandType.Text;

            // In LIKE, _ matches any single character, so these patterns drop dbo tables whose
            // names end in any character, then odh, then any character, then hv, and likewise for
            // the watermark suffix.
            selectCommand.CommandText = "select table_name from INFORMATION_SCHEMA.TABLES "
                + "where table_schema = 'dbo' "
                + "and table_name not like '%_odh_hv' "
                + "and table_name not like '%_odh_id_watermark'";

            if (Connection.State == ConnectionState.Closed)
                Connection.Open();
            var tableList = new List<string>();

            using (var reader = selectCommand.ExecuteReader())
            {
                while (reader.Read())
                {

                    // GetString assumes a non-null text value in the single selected column.
                    tableList.Add(reader.GetString(0));

                }

                reader.Close();

                // Returning inside the using block still disposes the reader before the array
                // reaches the caller.
                return tableList.ToArray();
            }
        }

        /// <summary>
        /// This method changes an existing table name to a new one.
        /// </summary>
        public override void RenameTable(string currentTableName, string newTableName)
        {
            var dbcResultCommand = Connection.CreateCommand();
            dbcResultCommand.CommandType = CommandType.Text;
            // Both names are placed into the resource template by String.Format, the current name
            // as {0} and the new name as {1}. Unlike the schema methods, this method does not open
            // the connection, so Connection must already be open.
            dbcResultCommand.CommandText = String.Format(
                Properties.Resources.RenameTableFormatter,
                currentTableName, newTableName);
            try
            {
                dbcResultCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The failure is logged with the current table name, and the bare throw then
                // rethrows it with its original stack trace.
                Logger.InfoException(Properties.Resources.RenameTableError
                    + currentTableName, ex);
                throw;
            }
        }

        public bool CheckConnection()
        {
            return !(Connection.State == ConnectionState.Closed);
        }
        #endregion

        protected override bool GetIsEditable()
        {
            // Always reports this database as not editable.
            return false;
        }

        #region IConnectedComponent Members

        void IConnectedComponent.Connect()
        {
            // Lock makes Connect and Disconnect run one at a time, so the connection cannot be
            // closed while the queries are reloading.
            lock (Lock)
            {
                // SqlConnection.Open throws InvalidOperationException when the connection is
                // already open, so Connect expects a Closed connection.
                Connection.Open();
                // Cast<TableProxy> throws InvalidCastException if any entry in CurrentTables is
                // not a TableProxy.
                foreach (TableProxy tableProxy in CurrentTables.Cast<TableProxy>())
                {
                    // Queries are reloaded only after Open returns, so each proxy can query the
                    // open connection.
                    tableProxy.ReloadQueries();
                }
            }
        }

        void IConnectedComponent.Disconnect()
        {
            lock (Lock)
            {
                Connection.Close();
            }
        }

        #endregion
        /// <summary>
        /// A single static logger serves every instance of the class and is used by RenameTable
        /// when it reports a failure.
        /// </summary>
        private static readonly Logger Logger = SystemLog.GetCurrentClassLogger();
    }
}
