namespace Cognex.Designer.Database.Internal
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.SQLite;

    [TypeName("SqliteDatabase")]
    public class SQLiteDatabase : Database
    {
        private static readonly Logger Logger = (Logger)SystemLog.GetCurrentClassLogger();

        private string m_Filename;

        [Saved]
        public string Filename
        {
            get
            {
                return this.m_Filename;
            }
            // Null or empty values are stored unchanged; any other path is converted by the host
            // environment before storage.
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.m_Filename = value;
                    return;
                }
                this.m_Filename = HostEnvironment.ConvertToFilePathWithEnviroment(value);
            }
        }

        /// <summary>
        /// Recomputed from Filename on every read, so it reflects the current host environment
        /// conversion.
        /// </summary>
        public string AbsoluteFilename
        {
            get
            {
                return (string)HostEnvironment.ConvertToAbsoluteFilePath(this.Filename);
            }
        }

        /// <summary>
        /// When true, CreateConnection lets a missing file be created, turns synchronous writes off
        /// and keeps the journal in memory; when false, the builder defaults apply.
        /// </summary>
        [Saved]
        public bool UnsafeWrite { get; set; }

        public override DbConnection CreateConnection()
        {
            var builder = new SQLiteConnectionStringBuilder
            {
                DataSource = SQLiteDatabase.GetSafeDataSource(this.AbsoluteFilename),
                Version = 3,
                Pooling = true
            };
            builder.Add("cache_size", 10);
            if (this.UnsafeWrite)
            {
                builder.FailIfMissing = false;
                builder.SyncMode = SynchronizationModes.Off;
                builder.JournalMode = SQLiteJournalModeEnum.Memory;
            }
            this.ConnectionString = builder.ConnectionString;
            var connection = new SQLiteConnection();
            connection.ConnectionString = this.ConnectionString;
            return connection;
        }

        public override DbParameter CreateParameter()
        {
            return new SQLiteParameter();
        }

        public override void Disconnect()
        {
            base.Disconnect();
            // Forces a full collection and then waits for pending finalizers, so objects awaiting
            // finalization are finalized before Disconnect returns.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        public override DataColumn[] GetColumnList(string tableName)
        {
            DbCommand result = this.Connection.CreateCommand();
            result.CommandType = System.Data.CommandType.Text;
            result.CommandText = ("PRAGMA table_info(" + SQLiteDatabase.QuoteIdentifier(tableName) + ");");
            if (this.Connection.State == System.Data.ConnectionState.Closed)
            {
                this.Connection.Open();
            }
            using (result)
            using (DbDataReader dbDataReader = result.ExecuteReader())
            {
                List<DataColumn> columns = new List<DataColumn>();
                while (dbDataReader.Read())
                {
                    columns.Add(new DataColumn(Convert.ToString(dbDataReader.GetValue(1))
                                           ,SqlTypeConversions.GetCLRType(Convert.ToString(dbDataReader.GetValue(2)))
                                           ,false));
                }
                return (DataColumn[])columns.ToArray();
            }
        }

        /// <summary>
        /// SQLite is not a T-SQL dialect, so this is always false.
        /// </summary>
        public override bool GetIsTSQL()
        {
            return false;
        }

        public override string[] GetTableList()
        {
            if (this.Connection.State == System.Data.ConnectionState.Closed)
            {
                this.Connection.Open();
            }
            DbCommand command = this.Connection.CreateCommand();
            // sqlite_master holds indexes, views and triggers as well as tables, so only entries
            // of type 'table' are returned.
            command.CommandText = ("SELECT name FROM  sqlite_master WHERE type='table'");
            command.CommandType = System.Data.CommandType.Text;
            using (command)
            using (DbDataReader reader = command.ExecuteReader())
            {
                List<string> tableNames = new List<string>();
                while (reader.Read())
                {
                    tableNames.Add(reader.GetString(0));
                }
                return (string[])tableNames.ToArray();
            }
        }

        public override void RenameTable(string currentTableName, string newTableName)
        {
            DbCommand command = this.Connection.CreateCommand();
            command.CommandType = System.Data.CommandType.Text;
            command.CommandText = string.Format("ALTER TABLE {0} RENAME TO {1}", SQLiteDatabase.QuoteIdentifier(currentTableName), SQLiteDatabase.QuoteIdentifier(newTableName));
            try
            {
                // Failures are logged at info level and swallowed, so the caller cannot tell
                // whether the rename happened.
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                SQLiteDatabase.Logger.InfoException("Error while renaming Db table : " + currentTableName, ex);
            }
            finally
            {
                command.Dispose();
            }
        }

        protected static string GetSafeDataSource(string dataSource)
        {
            // Only a path that starts with exactly two backslashes gets two more. For example,
            // \\server\share\a.db becomes \\\\server\share\a.db, while a path starting with three
            // backslashes is unchanged. The length check guarantees that index 2 exists.
            if ((dataSource != null) && (dataSource.Length > 2) && dataSource.StartsWith(@"\\") && dataSource[2] != '\\')
            {
                return @"\\" + dataSource;
            }
            else
            {
                return dataSource;
            }
        }

        protected override void OnRegisterComplete()
        {
            // Enables RestoreDataBaseIfNotFound for every SQLite database, assigned before the
            // base completion runs.
            this.RestoreDataBaseIfNotFound = true;
            base.OnRegisterComplete();
        }

        private static string QuoteIdentifier(string name)
        {
            // Null passes through unquoted.
            if (name == null)
            {
                return name;
            }
            // The name is wrapped in double quotes and each embedded quote is doubled. For
            // example, my"tab becomes "my""tab".
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Lowercases the whole string, splits it on semicolons and returns the text after the
        /// prefix from the last entry that starts with parameterName. It returns null if no entry
        /// starts with it. The prefix must be lowercase to match. For example, "Data
        /// Source=a.db;Version=3" with "version=" gives "3".
        /// </summary>
        private string GetParameterValueFromConnectionString(string connection, string parameterName)
        {
            string result = null;
            string[] parameters = connection.ToLower().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parameters.Length; i++)
            {
                if (parameters[i].StartsWith(parameterName))
                {
                    result = parameters[i].Substring(parameterName.Length);
                }
            }
            return result;
        }
    }
}
