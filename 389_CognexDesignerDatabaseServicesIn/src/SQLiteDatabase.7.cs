using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Database.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Database.Services.Internal
{
    [Parameter(typeof(Properties.Resources), 0f, "Filename", "Filename", typeof(string), DefaultFilename, "filepath", new object[]{"Database files (*.db3)|*.db3|All files (*.*)|*.*"})]
    [TypeName("SqliteDatabase")]
    [Parameter(typeof(Properties.Resources), 1f, nameof(UnsafeWrite), "UnsafeWrite", typeof(bool), false)]
    public class SQLiteDatabase : DatabaseBase, IExportable
    {
        public SQLiteDatabase(IComponentFactory componentFactory, IRegister register, IEnvironmentPathConverter pathConvertor, IDatabaseRecorderService recorderService = null)
            : base(componentFactory, register, recorderService)
        {
            this.logger = LogManager.GetLogger(typeof(SQLiteDatabase));
            fEnvironmentPathConvertor = pathConvertor;
        }

        public string AbsoluteFilename
        {
            get
            {
                return fEnvironmentPathConvertor.ConvertToAbsoluteFilePath(this.Filename);
            }
        }

        [Saved]
        public string Filename
        {
            get { return filename; }
            set
            {
                // Null or empty values are stored as given, without going through the path
                // converter.
                if (string.IsNullOrEmpty(value))
                {
                    filename = value;
                    return;
                }
                filename = fEnvironmentPathConvertor.ConvertToFilePathWithEnviroment(value);
            }
        }

        [Saved]
        public bool UnsafeWrite
        {
            get { return unsafeWrite; }
            set { unsafeWrite = value; }
        }

        public override void AddColumns(string tableName, System.Collections.Generic.IEnumerable<DataColumn> columnsToAdd)
        {
            // The table name is matched case-insensitively against CurrentTables, and an unknown
            // name throws ArgumentException.
            var table = this.CurrentTables.FirstOrDefault(t => t.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase));
            if (table == null)
            {
                throw new ArgumentException(Properties.Resources.SQLiteTableNotFound_2p, nameof(tableName));
            }

            // Existing columns come first and the new ones are appended in their given order.
            // Duplicates are not filtered here, so UpdateColumns receives the complete schema.
            var source = new DataColumn[table.DataColumns.Count];
            table.DataColumns.CopyTo(source, 0);
            var columns = new System.Collections.Generic.List<DataColumn>(source);
            columns.AddRange(columnsToAdd);

            this.UpdateColumns(tableName, columns, null);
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
            // Forcing a collection and waiting for finalizers makes unreachable objects finalize
            // before Disconnect returns.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        public ProjectContent Export(ExportContext context)
        {
            return ProjectContentFactories.ToContent(this, null, true);
        }

        public override DataColumn[] GetColumnList(string tableName)
        {
            using (var cmd = this.Connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = "PRAGMA table_info(" + QuoteIdentifier(tableName) + ")";

                if (this.Connection.State == ConnectionState.Closed)
                {
                    this.Connection.Open();
                }

                using (var reader = cmd.ExecuteReader())
                {
                    var colList = new System.Collections.Generic.List<DataColumn>();
                    while (reader.Read())
                    {
                        var colType = Convert.ToString(reader.GetValue(2));
                        // A column with no declared type is logged, naming only the last
                        // backslash-separated segment of Filename. The column is still added,
                        // using the type that GetCLRType maps an empty string to.
                        if (string.IsNullOrEmpty(colType))
                        {
                            this.logger.Warn(string.Format(Properties.Resources.SQLiteEmptyColumnType_3p, Convert.ToString(reader.GetValue(0)), tableName, this.Filename.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault()));
                        }

                        colList.Add(new DataColumn(Convert.ToString(reader.GetValue(1)), SqlTypeConversions.GetCLRType(colType, false)));
                    }
                    return colList.ToArray();
                }
            }
        }

        public override bool GetIsTsql()
        {
            return false;
        }

        public override string[] GetTableListFromDatabase()
        {
            using (var cmd = this.Connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // Every entry of type 'table' is returned, which in SQLite includes internal
                // tables such as sqlite_sequence.
                cmd.CommandText = "SELECT name FROM sqlite_master WHERE type='table'";

                if (this.Connection.State == ConnectionState.Closed)
                {
                    this.Connection.Open();
                }

                using (var reader = cmd.ExecuteReader())
                {
                    var list = new System.Collections.Generic.List<string>();
                    while (reader.Read())
                    {
                        list.Add(reader.GetString(0));
                    }

                    return list.ToArray();
                }
            }
        }

        public override void RenameTable(string currentTableName, string newTableName)
        {
            var cmd = Connection.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = String.Format("ALTER TABLE {0} RENAME TO {1}", QuoteIdentifier(currentTableName), QuoteIdentifier(newTableName));
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // A failed rename is only logged, so the caller gets no exception and cannot tell
                // it failed.
                logger.WarnException("Failed to rename table: " + currentTableName, e);
            }
            finally
            {
                cmd.Dispose();
            }
        }

        protected override DbConnection CreateConnection()
        {
            var builder = new SQLiteConnectionStringBuilder
            {
                DataSource = GetSafeDataSource(this.AbsoluteFilename),
                Version = 3
            };

            builder.Pooling = true;
            // The pool size is added as a raw connection string key, next to the typed Pooling
            // property.
            builder.Add("Max Pool Size", 10);

            // Unsafe mode creates the file if it is missing, skips fsync and keeps the rollback
            // journal in memory. This makes writes faster but risks losing data on a crash.
            if (this.UnsafeWrite)
            {
                builder.FailIfMissing = false;
                builder.SyncMode = SynchronizationModes.Off;
                builder.JournalMode = SQLiteJournalModeEnum.Memory;
            }

            // The string is stored on the base before the connection is built, so ConnectionString
            // and the new connection always match.
            this.ConnectionString = builder.ConnectionString;

            var connection = new SQLiteConnection();
            connection.ConnectionString = this.ConnectionString;
            return connection;
        }

        protected static string GetSafeDataSource(string dataSource)
        {
            // Only a path that starts with exactly two backslashes is changed. A UNC path like
            // \\server\share\a.db3 becomes one with four leading backslashes. Null values, strings
            // of two characters or fewer, and paths that already have a third leading backslash
            // are returned unchanged.
            if (dataSource == null || dataSource.Length <= 2 || !dataSource.StartsWith(@"\\") || dataSource[2] == '\\')
            {
                return dataSource;
            }

            return @"\\" + dataSource;
        }

        protected override void OnRegisterComplete()
        {
            // The flag is set before the base call, so it is already in place when the base
            // registration-completion logic runs.
            this.RestoreDataBaseIfNotFound = true;
            base.OnRegisterComplete();
        }

        private string ParseValue(string connectionString, string keyname)
        {
            string result = null;
            string[] pairs = connectionString.ToLower().Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string pair in pairs)
            {
                if (pair.StartsWith(keyname))
                {
                    result = pair.Substring(keyname.Length);
                }
            }
            return result;
        }

        private static string QuoteIdentifier(string identifier)
        {
            if (identifier == null)
            {
                return null;
            }

            // Wraps the name in double quotes and doubles any embedded quotes, so my"tbl becomes
            // "my""tbl". A null name yields null, which string concatenation treats as empty.
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }

        public const string UnsafeMode = "UnsafeMode";
        // This is the default Filename value, supplied through the Parameter attribute on the
        // class.
        internal const string DefaultFilename = "%PROJECT_PATH%\\Data\\new_database.db3";

        private readonly ILogger logger;
        private readonly IEnvironmentPathConverter fEnvironmentPathConvertor;

        private string filename;
        private bool unsafeWrite;
    }
}
