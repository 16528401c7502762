/*
 * Connects a host database model to an SQLite file. Saved properties hold the file path and a
 * write mode, and CreateConnection turns them into a connection string, which it also stores on
 * the base class. The schema methods run text queries on the inherited Connection and open it
 * first if it is closed. Table renames swallow their own failures.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
namespace Cognex.Designer.Database.Internal
{
	[TypeName("SqliteDatabase")]
	public class SQLiteDatabase : Database
	{
		private const string ConnectionOptionKey = "<unreadable string 578>";
		private const string ColumnListQueryStart = "<unreadable string 608>";
		private const string ColumnListQueryEnd = "<unreadable string 648>";
		private const string TableListQuery = "<unreadable string 654>";
		private const string RenameTableQueryFormat = "<unreadable string 784>";
		private const string RenameTableFailedMessage = "<unreadable string 846>";
		private const string SafeDataSourcePrefix = "<unreadable string 912>";

		private static readonly NLog.Logger Logger;

		/// <summary>
		/// Holds the path in its host-environment form. Null and empty values are stored without
		/// conversion.
		/// </summary>
		private string _filename;
		private bool _unsafeWrite;

		public SQLiteDatabase()
		{
		}

		[Saved]
		public string Filename
		{
			get
			{
				return _filename;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					_filename = value;
				}
				else
				{
					_filename = HostEnvironment.ConvertToFilePathWithEnviroment(value);
				}
			}
		}

		/// <summary>
		/// Converted on every read, so it follows the current host environment rather than a cached
		/// value.
		/// </summary>
		public string AbsoluteFilename
		{
			get
			{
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

		static SQLiteDatabase()
		{
			Logger = SystemLog.GetCurrentClassLogger();
		}

		protected override void OnRegisterComplete()
		{
			// Set before the base call, so the flag is already in place while base registration
			// completes.
			RestoreDataBaseIfNotFound = true;
			base.OnRegisterComplete();
		}

		public override bool GetIsTSQL()
		{
			return false;
		}

		/// <summary>
		/// Builds an SQLite version 3 connection with pooling. The connection is returned unopened.
		/// </summary>
		public override System.Data.Common.DbConnection CreateConnection()
		{
			System.Data.SQLite.SQLiteConnectionStringBuilder builder = new System.Data.SQLite.SQLiteConnectionStringBuilder();
			builder.DataSource = GetSafeDataSource(AbsoluteFilename);
			builder.Version = 3;
			builder.Pooling = true;
			builder.Add(ConnectionOptionKey, 10);
			// Skips the file-existence check, turns off syncing and keeps the journal in memory.
			// This trades crash durability for write speed.
			if (UnsafeWrite)
			{
				builder.FailIfMissing = false;
				builder.SyncMode = System.Data.SQLite.SynchronizationModes.Off;
				builder.JournalMode = System.Data.SQLite.SQLiteJournalModeEnum.Memory;
			}
			ConnectionString = builder.ConnectionString;
			System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection();
			connection.ConnectionString = ConnectionString;
			return connection;
		}

		public override System.Data.Common.DbParameter CreateParameter()
		{
			return new System.Data.SQLite.SQLiteParameter();
		}

		public override void Disconnect()
		{
			// After the base disconnect, a forced collection and a wait for finalizers let
			// unreferenced SQLite objects be finalized before the method returns.
			base.Disconnect();
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}

		/// <summary>
		/// The table name is pasted between the query parts unescaped. Reader column 1 gives the
		/// column name and column 2 the type text, which is mapped to a CLR type.
		/// </summary>
		public override DataColumn[] GetColumnList(string tableName)
		{
			System.Data.Common.DbCommand command = Connection.CreateCommand();
			command.CommandType = System.Data.CommandType.Text;
			command.CommandText = ColumnListQueryStart + tableName + ColumnListQueryEnd;
			// The connection is opened here only when it is closed, and it is left open
			// afterwards.
			if (Connection.State == System.Data.ConnectionState.Closed)
			{
				Connection.Open();
			}
			using (command)
			using (System.Data.Common.DbDataReader reader = command.ExecuteReader())
			{
				List<DataColumn> columns = new List<DataColumn>();
				while (reader.Read())
				{
					columns.Add(new DataColumn(Convert.ToString(reader.GetValue(1)), SqlTypeConversions.GetCLRType(Convert.ToString(reader.GetValue(2))), false));
				}
				return columns.ToArray();
			}
		}

		public override string[] GetTableList()
		{
			System.Data.Common.DbCommand command = Connection.CreateCommand();
			command.CommandType = System.Data.CommandType.Text;
			command.CommandText = TableListQuery;
			if (Connection.State == System.Data.ConnectionState.Closed)
			{
				Connection.Open();
			}
			using (command)
			using (System.Data.Common.DbDataReader reader = command.ExecuteReader())
			{
				List<string> tables = new List<string>();
				while (reader.Read())
				{
					tables.Add(reader.GetString(0));
				}
				return tables.ToArray();
			}
		}

		/// <summary>
		/// This method does not open the connection itself, so the caller must ensure it is open.
		/// </summary>
		public override void RenameTable(string currentTableName, string newTableName)
		{
			System.Data.Common.DbCommand command = Connection.CreateCommand();
			command.CommandType = System.Data.CommandType.Text;
			command.CommandText = string.Format(RenameTableQueryFormat, currentTableName, newTableName);
			try
			{
				command.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				// Any failure is logged at info level and swallowed, so the caller cannot tell
				// that the rename did not happen.
				Logger.InfoException(RenameTableFailedMessage + currentTableName, ex);
			}
			finally
			{
				command.Dispose();
			}
		}

		/// <summary>
		/// The prefix is added a second time only when the source already starts with it, is longer
		/// than two characters, and its third character is not a backslash. Null and all other
		/// inputs are returned unchanged.
		/// </summary>
		protected static string GetSafeDataSource(string dataSource)
		{
			if (dataSource != null && dataSource.Length > 2 && dataSource.StartsWith(SafeDataSourcePrefix) && dataSource[2] != '\\')
			{
				return SafeDataSourcePrefix + dataSource;
			}
			return dataSource;
		}
	}
}
