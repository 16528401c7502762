/*
 * Adapts the Database base class to SQLite: it stores a database file path, builds a
 * SQLiteConnection from it and answers schema questions about tables and columns. Filename is kept
 * in the form returned by HostEnvironment.ConvertToFilePathWithEnviroment, and CreateConnection
 * resolves it to an absolute path each time it runs. GetColumnList and GetTableList open the
 * shared Connection if it is closed, while RenameTable expects it to be open already. Disconnect
 * runs the base disconnect and then forces a garbage collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using NLog;

namespace Cognex.Designer.Database.Internal
{
    [TypeName("SqliteDatabase")]
    public class SQLiteDatabase : Database
    {
        public const string UnsafeMode = "UnsafeMode";

        private readonly Logger m_Logger = LogManager.GetCurrentClassLogger();
        private string m_fileName;
        private bool m_unsafeWrite;

        [Saved]
        public string Filename
        {
            get 
            {
              return this.m_fileName;
            }
            set
            {
                // Null or empty values are stored as given, without conversion.
                if ( !string.IsNullOrEmpty( value ) )
                    value = HostEnvironment.ConvertToFilePathWithEnviroment( value );

                this.m_fileName = value;
            }
        }

        public string AbsoluteFilename
        {
            get
            {
                // Resolved on every read, so each new connection uses the current resolution of
                // the saved path.
                return HostEnvironment.ConvertToAbsoluteFilePath( this.Filename );
            }
        }

        [Saved]
        public bool UnsafeWrite
        {
            get
            {
                return this.m_unsafeWrite;
            }
            set
            {
                this.m_unsafeWrite = value;
            }
        }

        public override DbConnection CreateConnection()
        {
            var stringBuilder = new SQLiteConnectionStringBuilder();

            // Network paths are adjusted by GetSafeDataSource before they reach SQLite.
            stringBuilder.DataSource = GetSafeDataSource( this.AbsoluteFilename );
            stringBuilder.Version = 3;
            stringBuilder.Pooling = true;
            stringBuilder.Add( "Busy Timeout", 10);

            // Unsafe mode creates a missing file instead of failing, turns off synchronous writes
            // and keeps the journal in memory, which trades crash durability for write speed.
            if ( UnsafeWrite )
            {
                stringBuilder.FailIfMissing = false;
                stringBuilder.SyncMode = SynchronizationModes.Off;
                stringBuilder.JournalMode = SQLiteJournalModeEnum.Memory;
            }

            // Overwrites the inherited ConnectionString on every call, so it reflects the last
            // connection created.
            ConnectionString = stringBuilder.ConnectionString;

            return new SQLiteConnection { ConnectionString = ConnectionString };
        }

        public override DbParameter CreateParameter()
        {
            return new SQLiteParameter();
        }

        public override void Disconnect()
        {
            base.Disconnect();

            // Force a garbage collection on the connection object
            GC.Collect();
            // Waiting for finalizers lets connection objects that are pending finalization release
            // their resources before Disconnect returns.
            GC.WaitForPendingFinalizers();
        }

        public override DataColumn[] GetColumnList( string tableName )
        {
            using ( var command = this.Connection.CreateCommand() )
            {
                command.CommandType = CommandType.Text;
                // Single quotes are doubled so the name stays one literal, e.g. O'Brien becomes
                // 'O''Brien'; a null name is queried as an empty name.
                command.CommandText = "Pragma table_info('" + ( tableName ?? string.Empty ).Replace( "'", "''" ) + "')";
                if ( this.Connection.State == ConnectionState.Closed )
                    this.Connection.Open();
                using ( var reader = (DbDataReader)command.ExecuteReader() )
                {
                    var dataColumns = new List<DataColumn>();
                    while ( reader.Read() )
                    {
                        dataColumns.Add( new DataColumn( Convert.ToString( reader.GetValue( 1 ) ),
                                                         SqlTypeConversions.GetCLRType( Convert.ToString( reader.GetValue( 2 ) ) ), false ) );
                    }
                    return dataColumns.ToArray();
                }
            }
        }

        public override bool GetIsTSQL()
        {
            return false;
        }

        public override string[] GetTableList()
        {
            using ( var dbCommand = (DbCommand)this.Connection.CreateCommand() )
            {
                dbCommand.CommandType = CommandType.Text;
                // Filtering on type='table' leaves out indexes, views and triggers.
                dbCommand.CommandText = "SELECT name FROM sqlite_master WHERE type='table';";
                if ( this.Connection.State == ConnectionState.Closed )
                    this.Connection.Open();
                using ( var dbDataReader = (DbDataReader)dbCommand.ExecuteReader() )
                {
                    var manager = new List<string>();
                    while ( dbDataReader.Read() )
                        manager.Add( (string)dbDataReader.GetString( 0 ) );

                    return manager.ToArray();
                }
            }
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public override void RenameTable( string currentTableName, string newTableName )
        {
            // The command is disposed in the finally block rather than by a using block.
            var dbCommand = this.Connection.CreateCommand();
            dbCommand.CommandType = CommandType.Text;
            dbCommand.CommandText = String.Format( "ALTER TABLE {0} RENAME TO {1}", QuoteIdentifier( currentTableName ), QuoteIdentifier( newTableName ) );
            try
            {
                // Unlike the other queries, this method does not open the connection, so the
                // caller must open it first.
                dbCommand.ExecuteNonQuery();
            }
            catch ( Exception ex )
            {
                // The failure is logged at info level and swallowed, so the caller cannot tell
                // whether the rename happened.
                this.m_Logger.InfoException( "Failed to convert Daq Historian table" + currentTableName, ex );
            }
            finally
            {
                dbCommand.Dispose();
            }
        }       

        protected static string GetSafeDataSource( string dataSource )
        {
            // A UNC path gets two more leading backslashes, e.g. \\server\share\a.db becomes
            // \\\\server\share\a.db; null values, values of two characters or fewer, and values
            // that already start with three backslashes are returned unchanged.
            if ( dataSource != null && dataSource.Length > 2 && ( dataSource.StartsWith( @"\\" ) && dataSource[2] != '\\' ) )
                return @"\\" + dataSource;
            return dataSource;
        }

        protected override void OnRegisterComplete()
        {
            // The flag is set before the base completion runs, so the base sees it.
            this.RestoreDataBaseIfNotFound = true;
            base.OnRegisterComplete();
        }

        private static string QuoteIdentifier( string name )
        {
            // Wraps the name in double quotes and doubles any embedded ones, e.g. my"tbl becomes
            // "my""tbl"; null becomes "".
            return "\"" + ( name ?? string.Empty ).Replace( "\"", "\"\"" ) + "\"";
        }

        private string ExtractConnectionString( string s, string keyName )
        {
            string str = null;
            string[] strArray = s.ToLower().Split( new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries );
            foreach ( string src in strArray )
            {
                if ( src.StartsWith( keyName ) )
                {
                    str = src.Substring( keyName.Length );
                }
            }
            return str;
        }
    }
}
