using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Database.Internal;

namespace Cognex.Designer.Database.Services.Internal
{
    [TypeName("SqliteDatabase")]
    [Parameter(typeof(Properties.Resources), 0, "Filename", "Filename", typeof(string), @"%PROJECT_PATH%\Data\new_database.db3", "filepath", "Database files (*.db3)|*.db3|All files (*.*)|*.*")]
    [Parameter(typeof(Properties.Resources), 1, "UnsafeWrite", "UnsafeWrite", typeof(bool), false)]
    public class SQLiteDatabase : DatabaseBase, IExportable
    {
        private readonly ILogger _logger;
        private readonly IEnvironmentPathConverter _pathConverter;
        /// <summary>
        /// Held in environment-placeholder form; GetColumnList also uses it to name the file in
        /// warnings.
        /// </summary>
        private string _filename;
        private bool _unsafeWrite;

        public SQLiteDatabase(IComponentFactory componentFactory, IRegister register, IEnvironmentPathConverter pathConvertor, IDatabaseRecorderService recorderService = null) : base(componentFactory, register, recorderService)
        {
            _logger = LogManager.GetLogger(typeof(SQLiteDatabase));
            _pathConverter = pathConvertor;
        }
        
        /// <summary>
        /// Resolved again on every read, so a change to Filename or to the environment shows up in
        /// the next CreateConnection.
        /// </summary>
        public string AbsoluteFilename => _pathConverter.ConvertToAbsoluteFilePath(this.Filename);

        [Saved]
        public string Filename       
        { 
            get 
            {
                return this._filename;
            }
            set
            {
                // Null and empty values skip the converter and are stored unchanged.
                if (!string.IsNullOrEmpty(value))
                {
                    this._filename = _pathConverter.ConvertToFilePathWithEnviroment(value);
                    return;
                }

                this._filename = value;
            }
        }

        [Saved]
        public bool UnsafeWrite
        {
            get
            {
                return this._unsafeWrite;
            }
            set
            {
                _unsafeWrite = value;
            }
        }

        public override void AddColumns(string tableName, IEnumerable<DataColumn> columnsToAdd)
        {
            // Lookup is case-insensitive, so "Orders" finds a proxy named "orders"; an unknown
            // name throws.
            ITableProxy tableProxy = this.CurrentTables.FirstOrDefault(t => t.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase));
            if (tableProxy == null)
            {
                throw new ArgumentException(Properties.Resources.TableToUpdateDoesntExist, "tableName");
            }

            // Existing columns are copied first so the new ones come after them; columns already
            // present are not filtered out of the list.
            var datacolumns = new DataColumn[tableProxy.DataColumns.Count];
            tableProxy.DataColumns.CopyTo(datacolumns, 0);
            var list = new List<DataColumn>(datacolumns);
            list.AddRange(columnsToAdd);
            UpdateColumns(tableName, list, null);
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
            // Waiting for pending finalizers makes unreferenced connection objects finish
            // finalizing before this method returns.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        public ProjectContent Export(ExportContext context)
        {
            return ProjectContentFactories.ToContent((IProjectComponent)this, (ILargeObjectTable)null, true);
        }

        public override DataColumn[] GetColumnList(string tableName)
        {
            DbCommand command;
            DbDataReader dbDataReader;
            string dataType;

            command = Connection.CreateCommand();
            command.CommandType = CommandType.Text;
            // table_info yields one row per column, with the name at index 1 and the declared type
            // at index 2; quoting the name keeps spaces or quotes in it from breaking the
            // statement.
            command.CommandText = "PRAGMA main.table_info(" +
                                 QuoteIdentifier(tableName) + ")";
            if (Connection.State == ConnectionState.Closed)
                Connection.Open();
            dbDataReader = command.ExecuteReader();
            var list = new List<DataColumn>();

            while (dbDataReader.Read())
            {
                dataType = Convert.ToString(dbDataReader.GetValue(2));
                // The file is named by the last '/'-separated segment of _filename, so a path that
                // uses only backslashes is logged in full.
                if (string.IsNullOrEmpty(dataType))
                {
                    _logger.Warn(string.Format("Result from table_info lacks the datatype of the column {0} in table {1} of {2} - The column will be returned as a string", Convert.ToString(dbDataReader.GetValue(0)), tableName, _filename.Split(new string[1] { ("/") }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault<string>()));
                }
                list.Add(new DataColumn(Convert.ToString(dbDataReader.GetValue(1)), SqlTypeConversions.GetCLRType(dataType), false));
            }
            dbDataReader.Dispose();
            command.Dispose();
            return list.ToArray();
        }

        public override bool GetIsTsql()
        {
            return false;
        }

        public override string[] GetTableListFromDatabase()
        {
            DbCommand command;
            DbDataReader dbDataReader;
            List<string> list;

            command = Connection.CreateCommand();
            command.CommandType = CommandType.Text;
            // sqlite_master lists indexes, triggers and views along with tables, so only entries
            // of type 'table' are returned.
            command.CommandText = $"SELECT name FROM sqlite_master WHERE type='table'";
            if (Connection.State == ConnectionState.Closed)
                Connection.Open();
            dbDataReader = command.ExecuteReader();
            list = new List<string>();

            while (dbDataReader.Read())
            {
                list.Add(dbDataReader.GetString(0));
            }
            dbDataReader.Dispose();
            command.Dispose();
            return list.ToArray();
        }

        public override void RenameTable(string currentTableName, string newTableName)
        {
            DbCommand dbCommand;

            dbCommand = Connection.CreateCommand();
            dbCommand.CommandType = CommandType.Text;
            // Both names are quoted, and a failed rename is only logged as a warning, so the
            // caller is not told of it.
            dbCommand.CommandText = string.Format("ALTER TABLE {0}" + " RENAME TO {1};", QuoteIdentifier(currentTableName), QuoteIdentifier(newTableName));
            try
            {
                dbCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                _logger.WarnException(string.Concat("Unable to rename table '", currentTableName), ex);
            }
            finally
            {
                dbCommand.Dispose();
            }
        }

        protected override DbConnection CreateConnection()
        {
            SQLiteConnectionStringBuilder connectionStringBuilder;

            // Pooling is on with at most 10 pooled connections per connection string.
            connectionStringBuilder = new SQLiteConnectionStringBuilder()
                                      {
                                          DataSource = GetSafeDataSource(this.AbsoluteFilename)
                                      };
            connectionStringBuilder.Version = 3;
            connectionStringBuilder.Pooling = true;
            connectionStringBuilder.Add($"Max Pool Size", 10);
            // With UnsafeWrite a missing file is created rather than rejected, and with sync off
            // and an in-memory journal a crash can lose or corrupt recent writes.
            if (this.UnsafeWrite)
            {
                connectionStringBuilder.FailIfMissing = false;
                connectionStringBuilder.SyncMode = SynchronizationModes.Off;
                connectionStringBuilder.JournalMode = SQLiteJournalModeEnum.Memory;
            }
            // Storing the built string means ConnectionString always reflects the path used by the
            // latest connection.
            this.ConnectionString = connectionStringBuilder.ConnectionString;
            return new SQLiteConnection()
                   {
                       ConnectionString = this.ConnectionString
                   };
        }

        /// <summary>
        /// A path with exactly two leading backslashes gets two more, so @"\\srv\db.db3" becomes
        /// @"\\\\srv\db.db3"; @"\\\x", local paths, null and strings of two characters or fewer
        /// come back unchanged.
        /// </summary>
        protected static string GetSafeDataSource(string dataSource)
        {
            if (dataSource != null && dataSource.Length > 2 && dataSource.StartsWith("\\\\") && dataSource[2] != '\\')
            {
                return "\\\\" + dataSource;
            }
            return dataSource;
        }

        protected override void OnRegisterComplete()
        {
            // The flag is set before calling the base, so it is already in effect when the base
            // completion logic runs.
            this.RestoreDataBaseIfNotFound = true;
            base.OnRegisterComplete();
        }

        /// <summary>
        /// The whole string is lowercased before matching, so the key must be lowercase and should
        /// include the '=', as in "version=" returning "3" from "Data Source=a.db;Version=3"; the
        /// last matching part wins, and null comes back if none matches.
        /// </summary>
        private string GetConnectionStringValue(string connectionString, string key)
        {
            string value = null;
            string[] parts = connectionString.ToLower().Split(new char[1] { (';') }, StringSplitOptions.RemoveEmptyEntries);
            for (int t = 0; t < parts.Length; t++)
            {
                string part = parts[t];
                if (part.StartsWith(key))
                {
                    value = part.Substring(key.Length);
                }
            }

            return value;
        }

        /// <summary>
        /// Embedded double quotes are doubled and the name is wrapped in quotes, so my"t becomes
        /// "my""t" and null becomes an empty quoted identifier.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }
    }
}
