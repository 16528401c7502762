using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using Cognex.Designer.Core;
using System.Data;
using JetBrains.Annotations;
using Cognex.Designer.Core.Internal;
using NLog;

namespace Cognex.Designer.Database.Internal
{
    [TypeName("SqliteDatabase")]
    public class SQLiteDatabase : Database
    {
        private static readonly Logger _logger = SystemLog.GetCurrentClassLogger();

        /// <summary>
        /// Holds the path in the form produced by the setter, which may differ from the value
        /// assigned.
        /// </summary>
        private string m_filename;

        [Saved]
        public string Filename
        {
            set
            {
                // Null or empty is stored unchanged and skips the environment conversion.
                if (string.IsNullOrEmpty(value))
                {
                    m_filename = value;
                    return;
                }

                m_filename = (string)HostEnvironment.ConvertToFilePathWithEnviroment(value);
            }

            get { return m_filename; }
        }
        /// <summary>
        /// Recomputed from Filename on every read, so a changed Filename takes effect at the next
        /// CreateConnection.
        /// </summary>
        public string AbsoluteFilename
        {
            get
            {
                return HostEnvironment.ConvertToAbsoluteFilePath(Filename);
            }
        }

        [Saved]
        public bool UnsafeWrite { get; set; }

        public override DbConnection CreateConnection()
        {
            var sqlB = new SQLiteConnectionStringBuilder
            {
                DataSource = GetSafeDataSource(AbsoluteFilename),
                Version = 3,
                Pooling = true
            };
            sqlB.Add(
                "FIPS",
                10);
            // When set, a missing file is created instead of failing, disk syncing is off and the
            // journal is kept in memory, which trades durability for write speed.
            if (UnsafeWrite)
            {
                sqlB.FailIfMissing = false;
                sqlB.SyncMode = SynchronizationModes.Off;
                sqlB.JournalMode = SQLiteJournalModeEnum.Memory;
            }
            
            // Side effect: every call overwrites the inherited ConnectionString with the freshly
            // built string.
            ConnectionString = sqlB.ConnectionString;

            var conn = new SQLiteConnection
            {
                ConnectionString = ConnectionString
            };


            // The connection is returned unopened, so the caller must open it.
            return conn;

        }

        public override DbParameter CreateParameter()
        {
            return new SQLiteParameter();
        }

        /// <summary>
        /// Build the correct filename so that when passed in we don't have issues
        /// </summary>
        /// <param name="dataSource"></param>
        /// <returns></returns>
        protected static string GetSafeDataSource( [JetBrains.Annotations.CanBeNull] string dataSource )
        {
            //Do nothing with no file
            if(dataSource == null)
            {
                return dataSource;
            }

            //Only change the file name if we have more than 2 characters of it
            if(dataSource.Length <= 2)
            {
                return dataSource;
            }

            // Only a path starting with exactly two backslashes is changed, so
            // "\\server\share\a.db" becomes "\\\\server\share\a.db", while "\\\\server..." and
            // "C:\a.db" are returned as they are.
            if(!dataSource.StartsWith( "\\\\" ) || dataSource[2]=='\\')
            {
                return dataSource;
            }

            return "\\\\" + dataSource;
        }

        /// <summary>
        /// Splits the lowercased path at ';' and returns the rest of the last part that starts with the given key.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private string GetDataSourceUriScheme(string path, string key)
        {
            string result = null;
            String[] parts = path.ToLower().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < parts.Length; ++i)
            {
                String part = parts[i];

                if (part.StartsWith(key))
                {
                    result = part.Substring(key.Length);
                }
            }

            return result;
        }

        protected override void OnRegisterComplete()
        {
            // The database has been built so let's always try to restore it once for SQLite on registry.
            RestoreDataBaseIfNotFound = true;
            base.OnRegisterComplete();
        }

        [NotNull]
        public override string[] GetTableList()
        {
            var cmd = Connection.CreateCommand();
            cmd.CommandText = "SELECT name FROM sqlite_master WHERE type='table'";
            cmd.CommandType = CommandType.Text;
            // The shared Connection is opened here if closed and stays open after the read, so
            // later calls reuse it.
            if (Connection.State == ConnectionState.Closed)
            {
                Connection.Open();
            }

            using (cmd)
            using (var reader = cmd.ExecuteReader())
            {
                var retVal = new List<string>();
                while (reader.Read())
                {
                    // Column 0 of each sqlite_master row is the table name, and a database with no
                    // tables yields an empty array.
                    retVal.Add(reader.GetString(0));
                }

                return retVal.ToArray();
            }
        }

        public override DataColumn[] GetColumnList(string tableName)
        {
            var cmd = Connection.CreateCommand();
            cmd.CommandType = CommandType.Text;
            // Doubling single quotes keeps the name inside the SQL literal, and a null name
            // concatenates as empty, giving table_info('').
            cmd.CommandText = "PRAGMA table_info('" + tableName?.Replace("'", "''") + "')";
            if (Connection.State == ConnectionState.Closed)
            {
                Connection.Open();
            }

            using (cmd)
            using (var reader = cmd.ExecuteReader())
            {
                var data = new List<DataColumn>();
                while (reader.Read())
                {
                    // In table_info rows, column 1 is the column name and column 2 its declared
                    // type, which is mapped to a CLR type.
                    data.Add(new DataColumn(
                    Convert.ToString(reader.GetValue(1)), SqlTypeConversions.GetCLRType(Convert.ToString(reader.GetValue(2))), false));
                }

                return data.ToArray();
            }
        }

        public override bool GetIsTSQL()
        {
            return false;
        }

        public override void Disconnect()
        {
            base.Disconnect();
            // Extra call to garbage collector, to make sure the connection is really closed
            GC.Collect();
            // Blocks until the finalizers queued by this collection have run.
            GC.WaitForPendingFinalizers();
        }

        public override void RenameTable(string currentTableName, string newTableName)
        {
            var cmd = Connection.CreateCommand();
            cmd.CommandType = CommandType.Text;
            // Doubling double quotes keeps each name inside its quoted identifier; unlike the
            // schema queries, this method does not open a closed Connection.
            cmd.CommandText = string.Format("ALTER TABLE \"{0}\" RENAME TO \"{1}\"",
                currentTableName?.Replace("\"", "\"\""), newTableName?.Replace("\"", "\"\""));
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Failures are logged at info level and not rethrown, so the caller cannot tell
                // whether the rename happened.
                _logger.InfoException("Renaming table caused exception: " + currentTableName, e);
            }
            finally
            {
                // The command is disposed whether or not the statement succeeded.
                cmd.Dispose();
            }
        }
    }
}
