using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using System.Data.SQLite;
using System.Linq;
using System.Data.Common;
using Cognex.Designer.Core.ObjectModel.Internal;
using System.Data;
using Cognex.Designer.Core.Project;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core.Internal;



using Cognex.Designer.Database.Internal;
using Cognex.Designer.Database.Services.Properties;

namespace Cognex.Designer.Database.Services.Internal
{
    using Resources = Cognex.Designer.Database.Services.Properties.Resources;
    #region Build Api Documentation

	/// <developer-doc>
	/// Only make this class internal or private when it is not intended for external extension via a WinForms User Control Addon.
	/// All interfaces that have to be implemented or can be optionally implemented via extension should also be declared as final public.
	/// </developer-doc>

	#endregion

	[TypeName("SqliteDatabase")]
	[Parameter(typeof(Resources), 1, "UnsafeWrite", "UnsafeWrite", typeof(bool), false)]
	[Parameter(typeof(Resources), 0, "Filename", "Filename", typeof(string), DefaultFilename, "filepath", "Database files (*.db3)|*.db3|All files (*.*)|*.*")]
	public class SQLiteDatabase : DatabaseBase, IExportable
	{
        private readonly ILogger logger;
	    private readonly IEnvironmentPathConverter _environmentPathConverter;

	    public const string UnsafeMode = "UnsafeMode";
        /// <summary>
        /// Default for the Filename parameter declared on the class; like any Filename, it reaches
        /// the connection only after conversion through AbsoluteFilename.
        /// </summary>
        internal const string DefaultFilename = "%PROJECT_PATH%\\Data\\new_database.db3";
        private string _filename;

	    public SQLiteDatabase(IComponentFactory componentFactory, IRegister register, IEnvironmentPathConverter pathConvertor, IDatabaseRecorderService recorderService = null)
	        : base(componentFactory, register, recorderService)
	    {
	        logger = LogManager.GetLogger(typeof(SQLiteDatabase));
	        _environmentPathConverter = pathConvertor;
	    }

	    private bool _unsafeWrite;

	    #region  Properties

	    /// <summary>
	    /// Recomputed from the stored Filename on every read; CreateConnection uses this value as
	    /// the data source.
	    /// </summary>
	    public string AbsoluteFilename => _environmentPathConverter.ConvertToAbsoluteFilePath(Filename);

	    [Saved]
	    public string Filename
	    {
	        get => _filename;
	        // Non-empty values are stored in the converter's environment-based form, so the getter
	        // returns the converted path rather than the value assigned; null and empty strings
	        // are stored unchanged.
	        set
	        {
	            if (!string.IsNullOrEmpty(value))
	            {
	                _filename = _environmentPathConverter.ConvertToFilePathWithEnviroment(value);
	                return;
	            }

	            _filename = value;
	        }
	    }

        [Saved]
        public bool UnsafeWrite
        {
            get => _unsafeWrite;
            set => _unsafeWrite = value;
        }
        #endregion
        #region Public Members
        #region Overrides

        /// <summary>
        /// The table is matched case-insensitively; an unknown name throws ArgumentException before
        /// anything changes. Existing columns come first, then the new ones, e.g. a table with Id,
        /// Name plus Score passes Id, Name, Score to UpdateColumns. Duplicate names are not
        /// filtered here.
        /// </summary>
        public override void AddColumns(string tableName, IEnumerable<DataColumn> columnsToAdd)
	    {
	        var currentTable = CurrentTables.FirstOrDefault(t =>
	            t.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase));

            if (currentTable == null)
            {
                throw new ArgumentException(Resources.DatabaseTableNotExist, nameof(tableName));
            }
            
            var currentColumns = new DataColumn[currentTable.DataColumns.Count];
	        currentTable.DataColumns.CopyTo(currentColumns, 0);

	        var dataColumns = new List<DataColumn>(currentColumns);
	        dataColumns.AddRange(columnsToAdd);

	        UpdateColumns(tableName, dataColumns, null);
	    }

	    public bool CanExport()
	    {
	        return true;
	    }


		public override DbParameter CreateParameter()
		{
			return new SQLiteParameter();
		}


		/// <summary>
		/// After the base disconnect, a forced collection and the wait for pending finalizers make
		/// sure unreachable connection objects are finalized before this method returns.
		/// </summary>
		public override void Disconnect()
		{
			base.Disconnect();
		    GC.Collect();
		    GC.WaitForPendingFinalizers();
		}

		public ProjectContent Export(ExportContext context)
		{
		    return ProjectContentFactories.ToContent((IProjectComponent)this, null, true);
		}

		public override DataColumn[] GetColumnList(string tableName)
		{
		    using (var command = Connection.CreateCommand())
		    {
		    command.CommandType = CommandType.Text;
		    command.CommandText = "PRAGMA table_info([" + EscapeIdentifier(tableName) + "])";

		    // The connection is opened only if closed, and it is left open afterwards.
		    if (Connection.State == ConnectionState.Closed)
		    {
		        Connection.Open();
		    }

		    using (var dataReader = command.ExecuteReader())
		    {
		    var columns = new List<DataColumn>();

		    string columnType = null;
		    while (dataReader.Read())
		    {
		        columnType = Convert.ToString(dataReader.GetValue(2));
		        // SQLite allows a column with no declared type; such a column is logged with the
		        // file's last path segment and still added, with whatever type GetCLRType gives
		        // for an empty string.
		        if (string.IsNullOrEmpty(columnType))
		        {
		            logger.Warn(string.Format(Resources.ColumnEmptySchemeTypeWarning, Convert.ToString(dataReader.GetValue(0)),
		                tableName, _filename.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault()));
		        }
		        columns.Add(new DataColumn(Convert.ToString(dataReader.GetValue(1)), SqlTypeConversions.GetCLRType(columnType), false));
		    }

		    return columns.ToArray();
		    }
		    }
		}

		public override bool GetIsTsql()
		{
			return false;
		}

		public override string[] GetTableListFromDatabase()
		{
		    using (var command = Connection.CreateCommand())
		    {
		    command.CommandType = CommandType.Text;
		    // Filtering on type 'table' leaves out views, indexes and triggers, but internal
		    // tables such as sqlite_sequence are still listed.
		    command.CommandText = "select name from sqlite_master where type = 'table';";

		    if (Connection.State == ConnectionState.Closed)
		    {
		        Connection.Open();
		    }

		    using (var dataReader = command.ExecuteReader())
		    {
		    var tableNames = new List<string>();

		    while (dataReader.Read())
		    {
		        tableNames.Add(dataReader.GetString(0));
		    }

		    return tableNames.ToArray();
		    }
		    }
	    }

		public override void RenameTable(string currentTableName, string newTableName)
		{
			DbCommand dbCommand = Connection.CreateCommand();
			dbCommand.CommandType = CommandType.Text;
			dbCommand.CommandText = string.Format("ALTER TABLE [{0}] RENAME TO [{1}];", EscapeIdentifier(currentTableName), EscapeIdentifier(newTableName));

		    // A failed rename is only logged, so the caller gets no exception and cannot tell
		    // whether the table was renamed.
		    try
		    {
				dbCommand.ExecuteNonQuery();
			}
		    catch (Exception e)
		    {
                // This warning could happen if the table name has changed in code.
                // In this case, reusing the old table name as component name may happen.
                // The consequence: an exception could happen when executing SQL commands.
		        logger.WarnException("An exception happened when renaming SQLite table " + currentTableName, e);
		    }
		    finally
		    {
		        dbCommand.Dispose();
		    }
        }
        #endregion Overrides
        #endregion
        #region Internal and Protected Members
        #region Overrides

        /// <summary>
        /// Pooling is capped at 10 connections. With UnsafeWrite, a missing file does not cause a
        /// failure, syncing is off and the journal is kept in memory, trading durability for write
        /// speed. The built string is also stored in ConnectionString.
        /// </summary>
        protected override DbConnection CreateConnection()
        {
            var sqLiteConnectionStringBuilder = new SQLiteConnectionStringBuilder
            {
                DataSource = GetSafeDataSource(AbsoluteFilename),
                Version = 3,
                Pooling = true
            };
            sqLiteConnectionStringBuilder.Add("Max Pool Size", 10);
            if (UnsafeWrite)
            {
                sqLiteConnectionStringBuilder.FailIfMissing = false;
                sqLiteConnectionStringBuilder.SyncMode = SynchronizationModes.Off;
                sqLiteConnectionStringBuilder.JournalMode = SQLiteJournalModeEnum.Memory;
            }
            ConnectionString = sqLiteConnectionStringBuilder.ConnectionString;
                
            return new SQLiteConnection
            {
                ConnectionString = ConnectionString
            };
        }

        /// <summary>
        /// Only a path that begins with exactly two backslashes gets two more prepended, e.g.
        /// \\server\share\a.db3 becomes \\\\server\share\a.db3. Null, strings of up to two
        /// characters, paths without a leading double backslash and paths already starting with
        /// three backslashes are returned unchanged.
        /// </summary>
        protected static string GetSafeDataSource(string dataSource)
        {
            if (dataSource == null || dataSource.Length <= 2)
            {
                return dataSource;
            }
            if (!dataSource.StartsWith(@"\\"))
            {
                return dataSource;
            }
            if (dataSource[2] == '\\')
            {
                return dataSource;
            }
            return @"\\" + dataSource;
        }

		protected override void OnRegisterComplete()
		{
			// Set before the base call so the base registration logic sees the flag.
			RestoreDataBaseIfNotFound = true;
			base.OnRegisterComplete();
        }
        #endregion Overrides

        /// <summary>
        /// The whole string is lowercased and split on ';', and the text after the last entry that
        /// starts with attribute is returned. For example, "Data Source=A.db;Version=3" with "data
        /// source=" gives "a.db". The attribute must therefore be lowercase to match, and null is
        /// returned if no entry matches.
        /// </summary>
        private string ParseConnectionStringAttribute(string dataSource, string attribute)
        {
            string result = null;
            foreach (string item in dataSource.ToLower().Split(new char[1] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (item.StartsWith(attribute))
                {
                    result = item.Substring(attribute.Length);
                }
            }

            return result;
        }

        /// <summary>
        /// Doubling each closing bracket keeps the name inside its [ ] quoting, e.g. a]b becomes
        /// a]]b; null passes through as null.
        /// </summary>
        private static string EscapeIdentifier(string identifier)
        {
            return identifier?.Replace("]", "]]");
        }
        #endregion

    }
}
