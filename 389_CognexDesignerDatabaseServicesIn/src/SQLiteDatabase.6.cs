namespace Cognex.Designer.Database.Services.Internal
{
    // Namespaces.
    using Cognex.Diagnostics.Logging;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Linq;
    using global::Cognex.Designer.Core;
    using global::Cognex.Designer.Database.Internal;

    /// <summary>
    /// Defines SQLite database artifact.
    /// </summary>
    [TypeName("SqliteDatabase")]
    public partial class SQLiteDatabase : DatabaseBase
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(SQLiteDatabase));

        /// <summary>
        /// Holds the name in the environment-variable form produced by the setter. AbsoluteFilename
        /// converts it back to a real path.
        /// </summary>
        private string filePath;

        #region Properties and indexers

        /// <summary>
        ///     Gets a unified filename used by the database (if an environment value is used as a #base path, it is first resolved).
        /// </summary>
        public string AbsoluteFilename
        {
            get
            {
                return environmentPathConverter.ConvertToAbsoluteFilePath(Filename);
            }
        }

        /// <summary>
        /// Gets or sets the filename of the database file (the filename may contain environment variables).
        /// </summary>
        [Saved]
        public string Filename
        {
            get
            {
                return filePath;
            }

            set
            {
                // A null or empty value is stored as given, without conversion.
                if (!String.IsNullOrEmpty(value))
                {
                    filePath = environmentPathConverter.ConvertToFilePathWithEnviroment(value);
                }
                else
                {
                    filePath = value;
                }
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether the <see cref="SQLiteDatabase"/> is using unsafe write.
        /// </summary>
        [Saved]
        public bool UnsafeWrite { get; set; }

        #endregion

        #region Public methods
        /// <summary>
        ///     Adds a table column definition.
        /// </summary>
        /// <param name="tableName">Table name.</param>
        /// <param name="columnsToAdd">Collection of columns to be added.</param>
        public override void AddColumns(string tableName, IEnumerable<DataColumn> columnsToAdd)
        {
            // The table match ignores case, so "Parts" finds a table named "parts". An unknown
            // name throws before anything changes.
            var table = CurrentTables.FirstOrDefault(t => t.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase));
            if (table == null)
            {
                throw new ArgumentException("Table not found.", "tableName");
            }

            // Existing columns are copied first and the new ones appended after them. The column
            // order passed to UpdateColumns is therefore old columns, then new ones. A null
            // columnsToAdd makes AddRange throw.
            var cols = new DataColumn[table.DataColumns.Count];
            table.DataColumns.CopyTo(cols, 0);
            var newColList = new List<DataColumn>(cols);
            newColList.AddRange(columnsToAdd);

            UpdateColumns(tableName, newColList, null);
        }

        /// <summary>
        /// Creates the database connection.
        /// </summary>
        /// <returns>Returns a connection instance.</returns>
        public override DbConnection CreateConnection()
        {
            System.Data.SQLite.SQLiteConnectionStringBuilder builder;

            builder = new System.Data.SQLite.SQLiteConnectionStringBuilder();
            // The resolved absolute path is used, not the stored environment form.
            builder.DataSource = GetSafeDataSource(AbsoluteFilename);
            builder.Version = 3;
            builder.Pooling = true;
            builder.Add("Synchronous", 10);

            // Unsafe mode turns off syncing and keeps the journal in memory. Writes are faster,
            // but a crash or power loss during a write can lose or corrupt data. FailIfMissing
            // false also lets the provider create the file when it does not exist.
            if (UnsafeWrite)
            {
                builder.FailIfMissing = false;
                builder.SyncMode = SynchronizationModes.Off;
                builder.JournalMode = SQLiteJournalModeEnum.Memory;
            }

            // Each call also overwrites the shared ConnectionString property.
            ConnectionString = builder.ConnectionString;
            var connection = new System.Data.SQLite.SQLiteConnection();
            connection.ConnectionString = ConnectionString;
            return connection;
        }

        /// <summary>
        /// Create a new command parameter.
        /// </summary>
        /// <returns>Parameter object.</returns>
        public override DbParameter CreateParameter()
        {
            return new SQLiteParameter();
        }

        /// <summary>
        ///     Disconnects from the database and forces a garbage collection to release the database file.
        /// </summary>
        public override void Disconnect()
        {
            // The base disconnect runs first, so the collection below can finalize the objects it
            // released. This frees the file handle for moving or deleting the file.
            base.Disconnect();

            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        ///     Gets a list of columns for the supplied table name.
        /// </summary>
        /// <param name="tableName">Table name.</param>
        /// <returns>Returns the list of columns for the supplied table.</returns>
        public override DataColumn[] GetColumnList(string tableName)
        {
            DbDataReader reader;
            List<DataColumn> columns;
            string type;

            columns = new List<DataColumn>();
            using (var cmd = Connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "PRAGMA table_info([" + EscapeIdentifier(tableName) + "])";

                // A closed connection is opened here and is left open after the read.
                if (Connection.State == ConnectionState.Closed)
                {
                    Connection.Open();
                }

                using (reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        type = Convert.ToString(reader.GetValue(2));

                        if (String.IsNullOrEmpty(type))
                        {
                            // Only the text after the last "=" of the stored file name is logged.
                            Logger.Warn(String.Format("Column {0} of table {1} in {2} has no declared type.", Convert.ToString(reader.GetValue(0)), tableName, filePath.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault()));
                        }

                        columns.Add(new DataColumn(Convert.ToString(reader.GetValue(1)), SqlTypeConversions.GetCLRType(type), false));
                    }
                }
            }
            return columns.ToArray();
        }

        /// <summary>
        /// Determines whether the database based on the Sequal language (TSQL).
        /// </summary>
        /// <returns>True if the is-TSQL, otherwise false.</returns>
        public override bool GetIsTsql()
        {
            return false;
        }

        /// <summary>
        /// Gets a list of tables.
        /// </summary>
        /// <returns>Returns the list of tables.</returns>
        public override string[] GetTableList()
        {
            List<String> list;

            using (var cmd = Connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT tbl_name FROM sqlite_master WHERE type = 'table'";

                // A closed connection is opened here and is left open after the read.
                if (Connection.State == ConnectionState.Closed)
                {
                    Connection.Open();
                }

                using (var rdr = cmd.ExecuteReader())
                {
                    list = new List<String>();
                    while (rdr.Read())
                    {
                        String table = (String)rdr.GetString(0);
                        list.Add(table);
                    }
                }

                return list.ToArray();
            }
        }

        /// <summary>
        ///     Renames the name of the supplied table.
        /// </summary>
        /// <param name="currentTableName">Current table name.</param>
        /// <param name="newTableName">New table name.</param>
        public override void RenameTable(string currentTableName, string newTableName)
        {
            DbCommand cmd;

            cmd = Connection.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = String.Format("ALTER TABLE [{0}] RENAME TO [{1}]", EscapeIdentifier(currentTableName), EscapeIdentifier(newTableName));

            // A failed rename is logged and swallowed, so callers get no exception and must check
            // the table list themselves.
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception err)
            {
                Logger.WarnException("Failed to rename table " + currentTableName, err);
            }
            finally
            {
                cmd.Dispose();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        ///     Prepends the required prefix to a data source that starts with the prefix but is not yet doubled.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <returns>The data source usable by the SQLite provider.</returns>
        protected static string GetSafeDataSource(string dataSource)
        {
            // A null or very short source is returned unchanged. A source without the prefix is
            // also unchanged, as is one whose third character is a backslash. Any other prefixed
            // source gets the prefix added again, so "|{*&x" becomes "|{*&|{*&x".
            if (dataSource == null || dataSource.Length <= 2) return dataSource;
            if (!dataSource.StartsWith(@"|{*&")) return dataSource;
            if (dataSource[2] == '\\') return dataSource;
            return @"|{*&" + dataSource;
        }

        /// <summary>
        ///     Called when registration is complete,
        ///     giving derived classes a chance to respond.
        /// </summary>
        protected override void OnRegisterComplete()
        {
            // The flag is set before the base runs, so base registration logic already sees it.
            RestoreDataBaseIfNotFound = true;
            base.OnRegisterComplete();
        }

        private static string EscapeIdentifier(string name)
        {
            // Doubles "]" so the name stays one identifier inside [ ] quoting. For example, a]b
            // becomes [a]]b].
            return name == null ? null : name.Replace("]", "]]");
        }

        private string GetPropValue(string p, string name)
        {
            string value = null;
            // The whole string is lowercased, so name only matches when it is passed in lower
            // case. When several parts match, the last one wins. The result is null when none
            // match.
            string[] parts = p.ToLower().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            int i = 0;

            while (true)
            {
                if (i >= parts.Length)
                {
                    break;
                }

                string part = parts[i];
                if (part.StartsWith(name))
                {
                    value = part.Substring(name.Length);
                }

                i++;
            }

            return value;
        }
        #endregion
    }
}
