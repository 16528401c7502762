namespace Cognex.Designer.Database.Services.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Linq;
    using System.Text;
    using Cognex.Designer.Core;
    using Cognex.Diagnostics.Logging;
    using SqlTypeConversions = Cognex.Designer.Database.Internal.SqlTypeConversions;

    using SQLiteDatabaseConnection = System.Data.SQLite.SQLiteConnection;

    /// <summary>
    /// Database designed to read from SQLite files.
    /// </summary>
    [TypeName("SqliteDatabase")]
    public class SQLiteDatabase : DatabaseBase
    {
        /// <summary>
        /// Logger for this class.
        /// </summary>
        private static readonly ILogger logger = LogManager.GetLogger(typeof(SQLiteDatabase));

        /// <summary>
        /// Backing field for <see cref="Filename"/>.
        /// </summary>
        private string filename;

        /// <summary>
        /// Gets the full path to the file. This is a textual transformation 
        /// of the value in <see cref="Filename"/>; it does not validate that the file actually exists.
        /// </summary>
        public string AbsoluteFilename
        {
            get
            {
                // Computed on every read, so it follows any later change to Filename.
                return ConvertToAbsoluteFilePath(this.Filename);
            }
        }

        /// <summary>
        /// Gets or sets SQLite Filename.
        /// </summary>
        [Saved]
        public string Filename
        {
            get
            {
                return this.filename;
            }

            set
            {
                // Only non-empty paths go through the environment conversion. Null and empty are
                // stored as given.
                if (!string.IsNullOrEmpty(value))
                {
                    this.filename = ConvertToFilePathWithEnviroment(value);
                }
                else
                {
                    this.filename = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the database is written using an unsafe technique called OFF which may improve performance.
        /// </summary>
        [Saved]
        public bool UnsafeWrite { get; set; }

        /// <summary>
        /// Adds new columns to the table. The column names must be valid and distinct.<para/>
        /// This must be done before the first rows are added to the database. SQLite cannot alter tables that have rows.
        /// </summary>
        /// <param name="tableName">The table to add the columns to. It must already exist, and be empty.</param>
        /// <param name="columnsToAdd">The new columns you want the table to have. Their names must be unique for the table.</param>
        /// <exception cref="ArgumentException"><para>Thrown if a table by this name does not exist.</para></exception>
        /// <exception cref="System.Data.DuplicateNameException">The supplied new column names are not distinct.</exception>
        public override void AddColumns(string tableName, IEnumerable<DataColumn> columnsToAdd)
        {
            // The lookup ignores case, matching how SQLite compares table names.
            var table = this.CurrentTables.FirstOrDefault(t => t.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase));

            if (table == null)
            {
                throw new ArgumentException("Table does not exist in the database.", "tableName");
            }

            // The existing columns come first and the new ones are appended, so the original
            // column order is preserved.
            var originalColumns = new DataColumn[table.DataColumns.Count];
            table.DataColumns.CopyTo(originalColumns, 0);

            var newColumns = new List<DataColumn>(originalColumns);
            newColumns.AddRange(columnsToAdd);

            this.UpdateColumns(tableName, newColumns, null);
        }

        /// <summary>
        /// Provides the Database object, not opened.
        /// </summary>
        /// <returns>Not opened database.</returns>
        public override DbConnection CreateConnection()
        {
            SQLiteConnectionStringBuilder connectionStringBuilder = new SQLiteConnectionStringBuilder();
            // A UNC path such as \\server\share\db.sqlite is passed through GetSafeDataSource so
            // that it reaches the provider as \\\\server\share\db.sqlite.
            connectionStringBuilder.DataSource = GetSafeDataSource(this.AbsoluteFilename);
            connectionStringBuilder.Version = 3;
            connectionStringBuilder.Pooling = true;

            SQLiteConnectionStringBuilder stringBuilder = connectionStringBuilder;

            // With a cap of 10 pages, a write that would grow the file beyond 10 pages fails
            // instead of extending the file.
            stringBuilder.Add("Max Page Count", 10);
            // When UnsafeWrite is set, a missing file is created, the OS sync after writes is
            // skipped and the rollback journal lives in memory. A crash during a write can then
            // leave the file inconsistent.
            if (this.UnsafeWrite)
            {
                stringBuilder.FailIfMissing = false;
                stringBuilder.SyncMode = SynchronizationModes.Off;
                stringBuilder.JournalMode = SQLiteJournalModeEnum.Memory;
            }

            // ConnectionString is overwritten on every call, so it always reflects the current
            // Filename and UnsafeWrite values.
            this.ConnectionString = stringBuilder.ConnectionString;

            return new SQLiteDatabaseConnection() { ConnectionString = this.ConnectionString };
        }

        /// <summary>
        /// Creates a new SQLite parameter.
        /// </summary>
        /// <returns>A new SQLite parameter.</returns>
        public override DbParameter CreateParameter()
        {
            return new System.Data.SQLite.SQLiteParameter();
        }

        /// <summary>
        /// Disconnect file by ending the connection and forcing finalization so the file is released.
        /// </summary>
        public override void Disconnect()
        {
            base.Disconnect();
            // Pooled SQLite connections can keep the file open until they are finalized.
            // Collecting and waiting for finalizers lets the file be moved or deleted right after
            // Disconnect returns.
            System.GC.Collect(); //// force finalization
            System.GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Returns an array of the columns in the table.
        /// </summary>
        /// <param name="tableName">The table whose columns are listed.</param>
        /// <returns>The array of all the columns in the table</returns>
        public override DataColumn[] GetColumnList(string tableName)
        {
            DbDataReader reader;
            List<DataColumn> table;
            string columnType;

            DbCommand command = this.Connection.CreateCommand();
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = "PRAGMA table_info(" + QuoteIdentifier(tableName) + ")";

            if (this.Connection.State == System.Data.ConnectionState.Closed)
            {
                this.Connection.Open();
            }

            using (command)
            using (reader = command.ExecuteReader())
            {
                table = new List<DataColumn>();
                while (reader.Read())
                {
                    columnType = Convert.ToString(reader.GetValue(2));

                    // Columns can be declared without a type. These are still added, with whatever CLR
                    // type GetCLRType returns for an empty type.
                    if (string.IsNullOrEmpty(columnType))
                    {
                        logger.Warn(string.Format(
                            "Column {0} of table {1} in file {2} has no declared type.",
                            Convert.ToString(reader.GetValue(0)),
                            tableName,
                            this.filename.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault()));
                    }

                    table.Add(new DataColumn(
                        Convert.ToString(reader.GetValue(1)),
                        SqlTypeConversions.GetCLRType(columnType),
                        false));
                }

                return table.ToArray();
            }
        }

        /// <summary>
        /// Returns a value indicating whether this database supports Transact SQL.
        /// </summary>
        /// <returns>False; SQLite does not support Transact SQL.</returns>
        public override bool GetIsTsql()
        {
            return false;
        }

        /// <summary>
        /// Returns an array of table names in the connected database.
        /// </summary>
        /// <returns>An array of table names</returns>
        public override string[] GetTableList()
        {
            DbDataReader reader = null;
            List<string> table = null;

            DbCommand command = this.Connection.CreateCommand();
            command.CommandType = System.Data.CommandType.Text;
            // Only real tables are listed: views, indexes and triggers in sqlite_master are
            // excluded. The result is sorted by name.
            command.CommandText = "SELECT name FROM sqlite_master WHERE type='table' ORDER BY Name";

            if (this.Connection.State == System.Data.ConnectionState.Closed)
            {
                this.Connection.Open();
            }

            using (command)
            using (reader = command.ExecuteReader())
            {
                table = new List<string>();
                while (reader.Read())
                {
                    table.Add((string)reader.GetString(0));
                }

                return table.ToArray();
            }
        }

        /// <summary>
        /// Rename a table within the current file.
        /// </summary>
        /// <param name="currentTableName">Current table name that needs to be renamed.</param>
        /// <param name="newTableName">New table name.</param>
        public override void RenameTable(string currentTableName, string newTableName)
        {
            DbCommand command;
            command = this.Connection.CreateCommand();
            command.CommandType = System.Data.CommandType.Text;
            // Both names are quoted, so names containing spaces, keywords or double quotes are
            // passed literally.
            command.CommandText = string.Format("ALTER TABLE {0} RENAME TO {1}", QuoteIdentifier(currentTableName), QuoteIdentifier(newTableName));

            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // A failed rename, for example when the target name already exists, is only
                // logged. Callers get no exception and must not assume the rename happened.
                logger.WarnException("Unable to change the table name in the file " + currentTableName, ex);
            }
            finally
            {
                command.Dispose();
            }
        }

        /// <summary>
        /// Adjusts a UNC data source so that the SQLite provider keeps its leading backslashes.
        /// </summary>
        /// <param name="dataSource">The data source to check</param>
        /// <returns>A safe datasource</returns>
        protected static string GetSafeDataSource(string dataSource)
        {
            // The third character is checked so that an already doubled prefix (\\\\) is not
            // doubled again. Null, short strings and local paths are returned unchanged.
            if (dataSource != null && dataSource.Length > 2 && dataSource.StartsWith(@"\\") && dataSource[2] != '\\')
            {
                // full UNC path:
                return @"\\" + dataSource;
            }
            else
            {
                return dataSource;
            }
        }

        /// <summary>
        /// Finish up new database creation by indicating that a new database needs to be recreated.
        /// </summary>
        protected override void OnRegisterComplete()
        {
            // Set before calling the base class, so the database is recreated when its file is
            // missing once registration has finished.
            this.RestoreDataBaseIfNotFound = true;
            base.OnRegisterComplete();
        }

        /// <summary>
        /// Quotes a table name so it can be used safely as an SQL identifier.
        /// </summary>
        /// <param name="identifier">The name to quote.</param>
        /// <returns>The quoted name.</returns>
        private static string QuoteIdentifier(string identifier)
        {
            // Embedded double quotes are doubled, so a"b becomes "a""b". Null is treated as an
            // empty name and becomes "".
            return "\"" + (identifier ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }
    }
}
