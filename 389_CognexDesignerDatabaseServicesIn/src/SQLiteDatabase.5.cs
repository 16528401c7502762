using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core;
using ResourceKey = Cognex.Designer.Database.Internal.Resource.ResourceKey;
using System.Runtime.CompilerServices;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Database.Services.Internal
{
    /// <summary>
    /// Represents a SQLite database
    /// </summary>
    [TypeName("SqliteDatabase")]
    public partial class SQLiteDatabase : DatabaseBase, IExportable
    {
        #region IDatabase implementation

        /// <summary>
        /// Adds columns to the specified table
        /// </summary>
        /// <param name="tableName">table name</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddColumns(string tableName, IEnumerable<DataColumn> columnsToAdd)
        {
            //Filter the tables found to get the matching table name
            ITableProxy dbTable = this.CurrentTables.FirstOrDefault(t => t.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase));
            // The table lookup ignores case. An unknown name fails before any schema change is
            // attempted.
            if (dbTable == null)
            {
                throw new ArgumentException("tableName");
            }

            // The existing columns are copied into a separate array first. The new ones are then
            // appended after them, and the whole combined set is passed on. Names in columnsToAdd
            // are not checked against the existing ones here.
            var newColumns = new DataColumn[dbTable.DataColumns.Count];
            dbTable.DataColumns.CopyTo(newColumns, 0);

            var columns = new List<DataColumn>(newColumns);
            columns.AddRange(columnsToAdd);

            this.UpdateColumns(tableName, columns, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanExport()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DbConnection CreateConnection()
        {
            SQLiteConnectionStringBuilder sb = new SQLiteConnectionStringBuilder
            {
                DataSource = GetSafeDataSource(this.AbsoluteFilename),
                Version = 3,
                Pooling = true
            };

            sb.Add("New", 10);

            //if the file is new, the database file will not be created automatically
            //the database will then fail to open. So, if the file is not new, let
            //the connection automatically attempt to create it.
            if (this.UnsafeWrite)
            {
                // Only unsafe write lets the provider create a missing file. Otherwise the default
                // missing-file behaviour of the provider applies.
                sb.FailIfMissing = false;

                //Optimize database access for unsafe write
                sb.SyncMode = SynchronizationModes.Off;
                sb.JournalMode = SQLiteJournalModeEnum.Memory;
            }
            // Building a connection also overwrites the stored connection string, so it always
            // reflects the last settings used.
            this.ConnectionString = sb.ConnectionString;
            return new SQLiteConnection { ConnectionString = this.ConnectionString };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DbParameter CreateParameter()
        {
            return new SQLiteParameter();
        }

        /// <summary>
        /// Disconnect the database.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Disconnect()
        {
            // The base disconnect runs first. The forced collection and finalizer wait then
            // release any connection objects still holding the file open, so the file can be
            // detached or moved afterwards.
            base.Disconnect();

            // Dispose all connections to allow file dettach
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectContent Export(ExportContext context)
        {
            // The database exports itself as project content. Export is always allowed, since
            // CanExport returns true.
            return ProjectContentFactories.ToContent(this, null, true);
        }

        /// <summary>
        /// Returns database column list.
        /// </summary>
        /// <param name="tableName">table name</param>
        /// <returns>the table columns. If there are none, returns an empty list.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DataColumn[] GetColumnList(string tableName)
        {
            List<DataColumn> list = null;
            using (DbCommand columnCommand = this.Connection.CreateCommand())
            {
                columnCommand.CommandType = CommandType.Text;
                //pragma command are unrestricted so no need for param
                columnCommand.CommandText = $"PRAGMA TABLE_INFO(\"{tableName?.Replace("\"", "\"\"")}\")";

                if (this.Connection.State == ConnectionState.Closed)
                {
                    this.Connection.Open();
                }
                using (DbDataReader reader = columnCommand.ExecuteReader())
                {
                    list = new List<DataColumn>();
                    Type dataType;
                    string type;
                    while (reader.Read())
                    {
                        type = Convert.ToString(reader.GetValue(2));
                        // A column declared without a type is only logged. It is still mapped
                        // below, so the returned list keeps one entry per column.
                        if (string.IsNullOrEmpty(type))
                        {
                            Log.Warn(string.Format(Resource.ResourceKey.DatabaseGotXColumnsForY, Convert.ToString(reader.GetValue(0)),
                                tableName, this.filename.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault<string>()));
                        }
                        dataType = SqlTypeConversions.GetCLRType(type);
                        list.Add(new DataColumn(Convert.ToString(reader.GetValue(1)), dataType, false));
                    }
                }
            }

            // Once the reader has run, the list is never null. A missing table gives an empty
            // array.
            return list != null ? list.ToArray() : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool GetIsTsql()
        {
            return false;
        }

        /// <summary>
        /// Returns the table's list
        /// </summary>
        /// <returns>the tables or an empty list</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string[] GetTableList()
        {
            List<string> tablesList = null;
            using (DbCommand cmdtable = this.Connection.CreateCommand())
            {
                cmdtable.CommandType = CommandType.Text;
                //List table names from the master table
                cmdtable.CommandText = "SELECT NAME FROM SQLITE_MASTER WHERE TYPE=\"table\"";
                // The connection is opened lazily, only when it is still closed. An already open
                // connection is reused as is.
                if (this.Connection.State == ConnectionState.Closed)
                {
                    this.Connection.Open();
                }
                using (DbDataReader reader = cmdtable.ExecuteReader())
                {
                    tablesList = new List<string>();
                    while (reader.Read())//Enumerate Master table values.
                    {
                        // Only entries of type table are listed, so views and indexes are left
                        // out.
                        tablesList.Add(reader.GetString(0));
                    }
                }
            }
            return tablesList != null ? tablesList.ToArray() : null;
        }

        /// <summary>
        /// Renames the specified table.
        /// </summary>
        /// <param name="currentTableName">name of the current table</param>
        /// <param name="newTableName">new name of the table</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RenameTable(string currentTableName, string newTableName)
        {
            using (DbCommand command = this.Connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // Both names are formatted straight into the statement text without quoting.
                command.CommandText = string.Format(Resource.ResourceKey.DatabaseUpdateTableName, currentTableName, newTableName);
                if (this.Connection.State == ConnectionState.Closed)
                {
                    this.Connection.Open();
                }
                try
                {
                    // A failed rename is logged and then passed on to the caller, and the
                    // table keeps its old name.
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    //logged but not shown for a connection
                    Log.WarnException(ResourceKey.DatabaseFailedToUpdateTableName + currentTableName, ex);
                    throw;
                }
            }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the absolute filename
        /// </summary>
        public string AbsoluteFilename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A relative stored filename is resolved against the path converter each time the
                // property is read.
                return pathConverter.ConvertToAbsoluteFilePath(Filename);
            }
        }

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        /// <value>The file name.</value>
        [Saved]
        public string Filename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.filename;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                //do not attempt to convert empty values.
                if (string.IsNullOrEmpty(value) == false)
                {
                    this.filename = (string)((IEnvironmentPathConverter)pathConverter).ConvertToFilePathWithEnviroment(value);
                }
                else
                {
                    this.filename = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets if the database should ignore synchronization, durability, and journaling.
        /// Note that turning this setting on may cause data corruption in the case of system crash
        /// or power failure. However, it has much better performance.
        /// </summary>
        [Saved]
        public bool UnsafeWrite
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.unsafeWrite;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.unsafeWrite = value;
            }
        }
        #endregion

        #region Protected methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static string GetSafeDataSource(string dataSource)
        {
            // A UNC path such as \\server\share\a.db gets two more leading backslashes, becoming
            // \\\\server\share\a.db, before it goes to SQLite. Paths already starting with three
            // backslashes, local paths, null and strings of two characters or fewer pass through
            // unchanged.
            if (dataSource != null && dataSource.Length > 2 && dataSource.StartsWith(@"\\") && dataSource[2] != '\\') dataSource = @"\\" + dataSource;

            return dataSource;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnRegisterComplete()
        {
            //restore if not found always true
            RestoreDataBaseIfNotFound = true;
            base.OnRegisterComplete();
        }
        #endregion
    }
}
