using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Services;
using Cognex.Designer.Database.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Database.Services.Internal
{
    [TypeName("SqliteDatabase")]
    [Parameter(typeof (Properties.Resources), 0f, "Filename", "Filename", typeof (string),
        "%PROJECT_PATH%\\Data\\new_database.db3", "filepath",
        new object[] {"Database files (*.db3)|*.db3|All files (*.*)|*.*"})]
    [Parameter(typeof (Properties.Resources), 1f, "UnsafeWrite", "UnsafeWrite", typeof (bool), false)]
    public class SQLiteDatabase : DatabaseBase, Cognex.Designer.Core.ObjectModel.Internal.IExportable
    {
        private static readonly ILogger log = LogManager.GetLogger(typeof(SQLiteDatabase));

        private readonly IEnvironmentPathConverter environmentConverter;
        private string _filename;
        private bool _unsafeWrite;

        // Prepends two more backslashes only when the path starts with exactly two backslashes.
        // For example, \\server\share\a.db3 becomes \\\\server\share\a.db3. Null, short (length 2
        // or less) or already four-slash paths come back unchanged.
        protected static string GetSafeDataSource(string dataSource)
        {
            if (dataSource != null && dataSource.Length > 2)
            {
                if (dataSource.StartsWith("\\\\"))
                {
                    if (dataSource[2] != '\\')
                    {
                        return @"\\" + dataSource;
                    }
                }
            }

            return dataSource;
        }

        public SQLiteDatabase(IComponentFactory componentFactory, IRegister register,
            IEnvironmentPathConverter pathConvertor, IDatabaseRecorderService recorderService = null)
            : base(componentFactory, register, recorderService)
        {
            environmentConverter = pathConvertor;
        }

        // Resolved on every read from the stored Filename, so CreateConnection always uses the
        // current setting.
        public string AbsoluteFilename => environmentConverter.ConvertToAbsoluteFilePath(Filename);

        [Saved]
        public string Filename
        {
            get { return _filename; }
            set
            {
                // Null or empty values bypass the converter and are stored as they are.
                if (string.IsNullOrEmpty(value))
                {
                    _filename = value;
                    return;
                }

                _filename = environmentConverter.ConvertToFilePathWithEnviroment(value);
            }
        }

        [Saved]
        public bool UnsafeWrite
        {
            get { return _unsafeWrite; }
            set { _unsafeWrite = value; }
        }

        public override void AddColumns(string tableName, IEnumerable<DataColumn> columnsToAdd)
        {
            // The table name is matched case-insensitively against the cached CurrentTables, not
            // against the live database.
            var table =
                 CurrentTables.FirstOrDefault(
                    (t) => t.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase));

            if (table == null)
            {
                throw new ArgumentException("Table not found",  "tableName");
            }

            // Use the current columns as well as the new columns
            var columns = new DataColumn[table.DataColumns.Count];
            // UpdateColumns receives the complete desired column set, so the existing columns are
            // copied in first. For example, a table with 3 columns plus 2 new ones passes 5
            // columns.
            table.DataColumns.CopyTo(columns, 0);

            var allColumns = new List<DataColumn>(columns);
            allColumns.AddRange(columnsToAdd);

            UpdateColumns(tableName, allColumns, null);
        }

        public bool CanExport()
        {
            return true;
        }

        public override DbParameter CreateParameter()
        {
            return new SQLiteParameter();
        }

        public override void Disconnect()
        {
            base.Disconnect();

            // Must Dispose of any Command/DataReader that we created with SQLite so the
            // db3 is unlocked.  GC.Collect() is the only way to do this aside from locating
            // any commands that were created and disposed the objects.  This is a known issue
            // with SQLite
            GC.Collect();
            // Returns only after pending finalizers have run, so the released handles are closed
            // before the caller continues.
            GC.WaitForPendingFinalizers();
        }

        public ProjectContent Export(Cognex.Designer.Core.ObjectModel.Internal.ExportContext context)
        {
            return ProjectContentFactories.ToContent(this, null, true);
        }

        public override DataColumn[] GetColumnList(string tableName)
        {
            using (var cmd = Connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;

                // Each row of table_info describes one column: index 1 holds the column name and
                // index 2 holds the declared type.
                cmd.CommandText = "PRAGMA table_info(" + QuoteIdentifier(tableName) + ");";

                // The connection is opened lazily if needed and is left open afterwards.
                if (Connection.State == ConnectionState.Closed)
                {
                    Connection.Open();
                }

                using (var sqlDataReader = cmd.ExecuteReader())
                {
                    var fields = new List<DataColumn>();

                    while (sqlDataReader.Read())
                    {
                        //Translate sql type to CLR type.

                        string fieldType = Convert.ToString(sqlDataReader.GetValue(2));

                        // Columns with no declared type are skipped with a warning, so the
                        // returned array can be shorter than the table's real column count.
                        if (string.IsNullOrEmpty(fieldType))
                        {
                            // The label logged as the database name is the last dot-separated
                            // segment of Filename. For example, Data\log.db3 yields "db3".
                            log.Warn(string.Format("Invalid table structure for table {0}[{1}] while db name is {2}", Convert.ToString(sqlDataReader.GetValue(0)), tableName, this.Filename.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault()));
                            continue;
                        }

                        var columnName = Convert.ToString(sqlDataReader.GetValue(1));
                        fields.Add(new DataColumn(columnName, SqlTypeConversions.GetCLRType(fieldType), false));
                    }

                    return fields.ToArray();
                }
            }
        }

        public override bool GetIsTsql()
        {
            return false;
        }

        public override string[] GetTableListFromDatabase()
        {
            using (var cmd = Connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table'";

                // As in GetColumnList, the connection is opened on demand.
                if (Connection.State == ConnectionState.Closed)
                {
                    Connection.Open();
                }

                using (var sqlDataReader = cmd.ExecuteReader())
                {
                    var tables = new List<string>();

                    while (sqlDataReader.Read())
                    {
                        tables.Add(sqlDataReader.GetString(0));
                    }

                    return tables.ToArray();
                }
            }
        }

        public override void RenameTable(string currentTableName, string newTableName)
        {
            using (var cmd = Connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = string.Format("ALTER TABLE {0} RENAME TO {1}", QuoteIdentifier(currentTableName), QuoteIdentifier(newTableName));

                // A failed rename is logged and swallowed, so callers get no exception and must
                // re-read the table list to learn the outcome.
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    log.WarnException("Failed to change table name " + currentTableName, e);
                }
            }
        }

        protected override DbConnection CreateConnection()
        {
            var builder = new SQLiteConnectionStringBuilder {DataSource = GetSafeDataSource(AbsoluteFilename)};

            builder.Version = 3;
            builder.Pooling = true;
            // Waits at most 10 milliseconds on a locked database before the operation fails as
            // busy.
            builder.Add("busy_timeout", 10);  // msec

            // Unsafe write allows a missing file to be created, turns off disk synchronization and
            // keeps the rollback journal in memory. This trades durability after a crash for write
            // speed.
            if (UnsafeWrite)
            {
                builder.FailIfMissing = false;
                builder.SyncMode = SynchronizationModes.Off;
                builder.JournalMode = SQLiteJournalModeEnum.Memory;
            }

            // The built string is stored in the base ConnectionString property as well as used for
            // the new connection.
            ConnectionString = builder.ConnectionString;
            return new SQLiteConnection(ConnectionString);
        }

        protected override void OnRegisterComplete()
        {
            // The flag is set before calling the base, so the base registration logic sees it.
            RestoreDataBaseIfNotFound = true;
            base.OnRegisterComplete();
        }

        private string GetValueFromConnectionString(string connectionString, string valueName)
        {
            string retVal = null;
            // The whole string is lowercased before matching, so valueName must be given in
            // lowercase. If several pairs match, the last one wins. For example, "Data
            // Source=a.db;Version=3" with "version=" returns "3".
            string[] keyValuePairs = connectionString.ToLower().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < keyValuePairs.Length; i++)
            {
                if (keyValuePairs[i].StartsWith(valueName))
                {
                    retVal = keyValuePairs[i].Substring(valueName.Length);
                }
            }

            return retVal;
        }

        private static string QuoteIdentifier(string identifier)
        {
            if (identifier == null)
            {
                return null;
            }

            // Embedded double quotes are doubled, so my"tab becomes "my""tab". A null name returns
            // null.
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }
    }
}
