/*
 * Provides a SQLite-backed Database that keeps a file path and a write-mode flag, builds SQLite
 * connections from them, and reads schema through SQLite's own catalog. CreateConnection resolves
 * Filename to an absolute path, turns that into a connection string, stores it in ConnectionString
 * and returns a new unopened connection. GetColumnList and GetTableList open the shared Connection
 * if it is closed, but RenameTable does not, so it needs an already open connection. Table names
 * are wrapped in double quotes by QuoteIdentifier before they go into SQL text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

using NLog;

namespace Cognex.Designer.Database.Internal
{
    [TypeName("SqliteDatabase")]
    public class SQLiteDatabase : Database
    {
        private static readonly Logger Log = SystemLog.GetCurrentClassLogger();

        private string _dataSource;

        private bool _unsafeWrite;

        #region Properties

        [Saved]
        public string Filename
        {
            get
            {
                return _dataSource;
            }
            set
            {
                // Only non-empty values go through environment conversion; null or empty are
                // stored unchanged.
                if (!string.IsNullOrEmpty(value))
                {
                    _dataSource = (string)HostEnvironment.ConvertToFilePathWithEnviroment(value);
                    return;
                }
                _dataSource = value;
            }
        }

        public string AbsoluteFilename
        {
            get
            {
                // Resolved again on every read, so it follows later changes to Filename.
                return HostEnvironment.ConvertToAbsoluteFilePath(Filename);
            }
        }

        [Saved]
        public bool UnsafeWrite
        {
            get
            {
                return _unsafeWrite;
            }
            set
            {
                _unsafeWrite = value;
            }
        }

        #endregion

        public override DbConnection CreateConnection()
        {
            // A UNC path like \\server\db.sqlite gets its leading backslashes doubled by
            // GetSafeDataSource before use as DataSource.
            SQLiteConnectionStringBuilder sqLiteConnectionStringBuilder = new SQLiteConnectionStringBuilder
            {
                DataSource = SQLiteDatabase.GetSafeDataSource(this.AbsoluteFilename)
            };
            sqLiteConnectionStringBuilder.Version = 3;
            sqLiteConnectionStringBuilder.Pooling = true;
            sqLiteConnectionStringBuilder.Add("FTS3_TOKENIZER", (object)10);
            // FailIfMissing false lets a missing file be created, and turning sync off with an
            // in-memory journal trades crash durability for write speed.
            if (this.UnsafeWrite)
            {
                sqLiteConnectionStringBuilder.FailIfMissing = false;
                sqLiteConnectionStringBuilder.SyncMode = SynchronizationModes.Off;
                sqLiteConnectionStringBuilder.JournalMode = SQLiteJournalModeEnum.Memory;
            }
            // Overwritten on every call, so ConnectionString always reflects the latest Filename
            // and UnsafeWrite.
            this.ConnectionString = sqLiteConnectionStringBuilder.ConnectionString;
            SQLiteConnection sQLiteConnection = new SQLiteConnection();
            sQLiteConnection.ConnectionString = this.ConnectionString;
            return sQLiteConnection;
        }

        public override DbParameter CreateParameter()
        {
            return new SQLiteParameter();
        }

        public override void Disconnect()
        {
            base.Disconnect();
            // Forcing a collection and waiting for finalizers lets unreferenced SQLite objects
            // finish finalizing before Disconnect returns.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        public override DataColumn[] GetColumnList(string tableName)
        {
            DbCommand dbCommand = (DbCommand)this.Connection.CreateCommand();
            dbCommand.CommandType = CommandType.Text;
            // table_info returns one row per column, with the name at ordinal 1 and the declared
            // type at ordinal 2, which the loop below reads.
            dbCommand.CommandText = string.Concat("PRAGMA table_info(", SQLiteDatabase.QuoteIdentifier(tableName), ")");
            if (this.Connection.State == ConnectionState.Closed)
            {
                this.Connection.Open();
            }
            // The using blocks dispose the command and reader even if reading throws.
            using (dbCommand)
            using (DbDataReader dbDataReader = dbCommand.ExecuteReader())
            {
                List<DataColumn> list = new List<DataColumn>();
                while (dbDataReader.Read())
                {
                    DataColumn item = new DataColumn(System.Convert.ToString(dbDataReader.GetValue(1)), SqlTypeConversions.GetCLRType(System.Convert.ToString(dbDataReader.GetValue(2))), false);
                    list.Add(item);
                }
                return list.ToArray();
            }
        }

        public override bool GetIsTSQL()
        {
            return false;
        }

        public override string[] GetTableList()
        {
            DbCommand dbCommand = (DbCommand)this.Connection.CreateCommand();
            dbCommand.CommandType = CommandType.Text;
            // Views are listed alongside tables, sorted by name.
            dbCommand.CommandText = "SELECT name FROM sqlite_master WHERE type IN ('table','view') ORDER BY name";
            if (this.Connection.State == ConnectionState.Closed)
            {
                this.Connection.Open();
            }
            using (dbCommand)
            using (DbDataReader dbDataReader = dbCommand.ExecuteReader())
            {
                List<string> list = new List<string>();
                while (dbDataReader.Read())
                {
                    list.Add(dbDataReader.GetString(0));
                }
                return list.ToArray();
            }
        }

        public override void RenameTable(string currentTableName, string newTableName)
        {
            DbCommand dbCommand = (DbCommand)this.Connection.CreateCommand();
            dbCommand.CommandType = CommandType.Text;
            dbCommand.CommandText = string.Format("ALTER TABLE {0} RENAME TO {1}", SQLiteDatabase.QuoteIdentifier(currentTableName), SQLiteDatabase.QuoteIdentifier(newTableName));
            // Failures are only logged, so the caller gets no error when the rename does not
            // happen.
            try
            {
                dbCommand.ExecuteNonQuery();
            }
            catch (Exception exception)
            {
                SQLiteDatabase.Log.InfoException("Failed to rename table: " + currentTableName, exception);
            }
            finally
            {
                dbCommand.Dispose();
            }
        }

        protected static string GetSafeDataSource(string dataSource)
        {
            // Paths of two characters or fewer, or null, are returned unchanged.
            if (dataSource != null && dataSource.Length > 2)
            {
                // Example: \\server\db becomes \\\\server\db, while \\\db already has a third
                // backslash and is left as is.
                if (dataSource.StartsWith("\\\\") && dataSource[2] != '\\')
                {
                    return "\\\\" + dataSource;
                }
            }
            return dataSource;
        }

        protected override void OnRegisterComplete()
        {
            // Set before the base call so it is already in place when base registration handling
            // runs.
            this.RestoreDataBaseIfNotFound = true;
            base.OnRegisterComplete();
        }

        private string GetConnectionStringValue(string connectionString, string key)
        {
            // The whole string is lowercased, so key must be lowercase and the value comes back
            // lowercased too.
            string[] array = connectionString.ToLower().Split(new char[]
            {
                ';'
            }, StringSplitOptions.RemoveEmptyEntries);
            string result = null;
            for (int i = 0; i < array.Length; i++)
            {
                string text = array[i];
                // No trimming is done, so a space after a semicolon stops a match. If several
                // pieces match, the last one wins. Example: "Data Source=a.db;Version=3" with key
                // "version=" gives "3". With no match, the result is null.
                if (text.StartsWith(key))
                {
                    result = text.Substring(key.Length);
                }
            }
            return result;
        }

        private static string QuoteIdentifier(string identifier)
        {
            if (identifier == null)
            {
                return identifier;
            }
            // Embedded quotes are doubled, so my"tbl becomes "my""tbl".
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }
    }
}
