/*
 * Provides a SQL Server database component. It builds a SqlConnection from the saved connection
 * string, creates commands that carry the configured timeout, and reads table and column metadata.
 * GetColumnList reads INFORMATION_SCHEMA.COLUMNS and maps each SQL type to a CLR type. If any
 * column fails, it rejects the whole table; otherwise AssignIndices adds index and identity flags
 * from the sys catalog views. The schema methods open the shared Connection when it is closed and
 * leave it open. The explicit Connect and Disconnect run under the base Lock, and Connect then
 * reloads the queries of every current table.
 */
namespace Cognex.Designer.Database.Services.Internal
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	using System.Data.SqlClient;
	using System.Threading;
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.ObjectModel.Internal;
	using Cognex.Designer.Core.Internal;
	using Cognex.Designer.Database.Services.Properties;
	using System.Linq;
	using Cognex.Designer.Database.Internal;
	using DataColumn = Cognex.Designer.Database.DataColumn;

	[TypeName("SqlServerDatabase")]
	[Parameter(typeof(Resources), 1, "SqlConnectionString", "SqlConnectionString", typeof(string), "Server=myServerName\\myInstanceName;Database=myDataBase;User Id=myUsername;Password=myPassword;")]
	public class SqlServerDatabase : DatabaseBase, IConnectedComponent
	{
		public const string CommandTimeoutKey = "CommandTimeout";
		private readonly Cognex.Diagnostics.Logging.ILogger logger;
		/// <summary>
		/// Timeout in seconds that CreateCommand copies onto each command. It starts at zero, which
		/// SqlCommand treats as no time limit.
		/// </summary>
		private int _commandTimeout;

		public SqlServerDatabase(IComponentFactory componentFactory, IRegister register, IDatabaseRecorderService recorderService)
			: base(componentFactory, register, recorderService)
		{
			logger = Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof(SqlServerDatabase));
		}

		public int CommandTimeout
		{
			get { return _commandTimeout; }
			set { _commandTimeout = value; }
		}

		/// <summary>
		/// Persisted alias for the base ConnectionString, which CreateConnection passes to each new
		/// SqlConnection.
		/// </summary>
		[Saved]
		public string SqlConnectionString
		{
			get { return ConnectionString; }
			set { ConnectionString = value; }
		}

		/// <summary>
		/// Any state other than Closed, Broken included, counts as connected. IsConnected is
		/// written only when it differs from the computed value. With no connection the method
		/// returns false and leaves IsConnected unchanged.
		/// </summary>
		public bool CheckConnection()
		{
			if (Connection == null)
			{
				return false;
			}

			bool isConnected = Connection.State != ConnectionState.Closed ? true : false;

			if (IsConnected != isConnected)
			{
				IsConnected = isConnected;
			}

			return isConnected;
		}

		public override DbCommand CreateCommand()
		{
			// The cast relies on Connection being the SqlConnection that CreateConnection builds.
			SqlCommand command = ((SqlConnection)Connection).CreateCommand();
			command.CommandTimeout = CommandTimeout;
			return command;
		}

		public override DbParameter CreateParameter()
		{
			return new SqlParameter
			{
				Size = -1, //default for Blob with large size
			};
		}

		/// <summary>
		/// All bad columns are collected into one message before anything is thrown, so a single
		/// exception lists every problem and no partial column list is returned.
		/// </summary>
		public override DataColumn[] GetColumnList(string tableName)
		{
			List<DataColumn> result;
			DbCommand command = Connection.CreateCommand();
			command.CommandType = CommandType.Text;
			command.CommandText = "select column_name, data_type, is_nullable from INFORMATION_SCHEMA.COLUMNS where Table_Name = @tableName";
			DbParameter tableNameParameter = command.CreateParameter();
			tableNameParameter.ParameterName = "@tableName";
			// A null table name becomes DBNull, and an equality test against NULL matches no rows,
			// so the call yields an empty array instead of failing.
			tableNameParameter.Value = (object)tableName ?? DBNull.Value;
			command.Parameters.Add(tableNameParameter);

			if (Connection.State == ConnectionState.Closed)
			{
				Connection.Open();
			}
			result = new List<DataColumn>();
			string str = string.Empty;
			using (DbDataReader reader = (DbDataReader)command.ExecuteReader())
			{
				while (reader.Read())
				{
					string name = Convert.ToString(reader.GetValue(0));
					object sqlType = reader.GetValue(1);
					string uniqueParameterName1 = string.Empty;
					// The name is checked before the type, so a column with both problems is
					// reported only for its name.
					if (!ObjectRegister.IsShortNameValid(name, ref uniqueParameterName1))
					{
						str = str + string.Format(Resources.NotConvertibleInvalidNameMessage, name, uniqueParameterName1, Environment.NewLine);
					}
					else
					{
						if (!SqlTypeConversions.HasCLRType(Convert.ToString(sqlType)))
						{
							str = str + string.Format(Resources.NotConvertibleColumnMessage, name, sqlType, Environment.NewLine);
						}
						else
						{
							Type clrType = SqlTypeConversions.GetCLRType(Convert.ToString(sqlType));
							// INFORMATION_SCHEMA reports is_nullable as YES or NO, and the
							// comparison ignores case.
							bool allowDbNull = Convert.ToString(reader.GetValue(2)).Equals("yes", StringComparison.OrdinalIgnoreCase);
							var dataColumn = new DataColumn(name, clrType, false)
							{
								IsNullable = allowDbNull,
							};
							result.Add(dataColumn);
						}
					}
				}
				reader.Close();
			}

			// The check runs after the reader is disposed, so the connection is free again when
			// the exception leaves.
			if (!string.IsNullOrEmpty(str))
			{
				throw new NotSupportedException("Properties from database " + Connection.Database + " table '" + tableName + "' couldn't be loaded because some columns cannot be converted to CLR:" + Environment.NewLine + str);
			}

			// Index data is read only once every column has converted.
			AssignIndices(ref result, tableName);
			return result.ToArray();
		}

		public override bool GetIsTsql()
		{
			return true;
		}

		/// <summary>
		/// INFORMATION_SCHEMA.TABLES also lists views. It is not filtered by schema, so a name used
		/// in two schemas appears twice.
		/// </summary>
		public override string[] GetTableListFromDatabase()
		{
			DbCommand command = Connection.CreateCommand();

			command.CommandType = CommandType.Text;
			command.CommandText = "select table_name from INFORMATION_SCHEMA.TABLES order by table_name ";
			if (Connection.State == ConnectionState.Closed)
			{
				Connection.Open();
			}
			var result = new List<string>();
			using (DbDataReader reader = (DbDataReader)command.ExecuteReader())
			{
				while (reader.Read())
				{
					result.Add(reader.GetString(0));
				}
				reader.Close();
			}
			return result.ToArray();
		}

		public override void RenameTable(string currentTableName, string newTableName)
		{
			DbCommand command = Connection.CreateCommand();
			command.CommandType = CommandType.Text;
			// The names go in as parameter values rather than being spliced into the SQL text.
			command.CommandText = "sp_rename @currentTableName, @newTableName";
			DbParameter currentNameParameter = command.CreateParameter();
			currentNameParameter.ParameterName = "@currentTableName";
			currentNameParameter.Value = (object)currentTableName ?? DBNull.Value;
			command.Parameters.Add(currentNameParameter);
			DbParameter newNameParameter = command.CreateParameter();
			newNameParameter.ParameterName = "@newTableName";
			newNameParameter.Value = (object)newTableName ?? DBNull.Value;
			command.Parameters.Add(newNameParameter);
			// A failed rename is logged as a warning and the exception is passed on to the caller.
			try
			{
				command.ExecuteNonQuery();
			}
			catch (Exception exc)
			{
				logger.WarnException("Could not rename table " + currentTableName, exc);
				throw;
			}
		}

		protected override DbConnection CreateConnection()
		{
			return new SqlConnection(ConnectionString);
		}

		protected override bool GetIsEditable()
		{
			return false;
		}

		/// <summary>
		/// Syncs IsConnected with the connection's real state.
		/// </summary>
		protected override void OnConnect()
		{
			CheckConnection();
		}

		protected override void OnDisconnected()
		{
			CheckConnection();
		}

		void IConnectedComponent.Connect()
		{
			// Holding the lock across Connect and the query reload keeps Disconnect, which takes
			// the same lock, from running in between. Cast throws InvalidCastException if any
			// current table is not a TableProxy.
			lock (Lock)
			{
				Connect();
				foreach (var table in CurrentTables.Cast<TableProxy>())
				{
					table.ReloadQueries();
				}
			}
		}

		void IConnectedComponent.Disconnect()
		{
			lock (Lock)
			{
				base.Disconnect();
			}
		}

		/// <summary>
		/// Changes the Index objects of the DataColumn instances already in the list in place; the
		/// list itself is not replaced.
		/// </summary>
		private void AssignIndices(ref List<DataColumn> columns, string tableName)
		{
			DbCommand command = Connection.CreateCommand();
			command.CommandType = CommandType.Text;
			var indexQuery = new System.Text.StringBuilder(
								"SELECT IX.name,"
									+ "    C.name,"
									+ "    OBJECTPROPERTY(IX.id, N'IsUniqueCnst') as IsUnique,"
									+ "    INDEXPROPERTY(IX.id, IX.name, N'IsClustered') as Sorting,"
									+ "    OBJECTPROPERTY(IX.id, N'IsPrimaryKey') as IsPrimaryKey,"
									+ "    INDEXPROPERTY(IX.id, IX.name, N'IsDescending') as IsDescending,"
									+ "    INDEXPROPERTY(IX.id, IX.name, N'IsDisabled') as IsDisabled "
									+ "FROM  sys.indexes AS IX"
									+ "    INNER JOIN sys.index_columns AS ixc"
									+ "        ON ix.object_id=ixc.object_id and ix.index_id=ixc.index_id"
									+ "    INNER JOIN sys.columns AS c"
									+ "        ON ix.object_id=c.object_id"
									+ "            AND ixc.column_id=c.column_id"
									+ "    INNER JOIN sys.tables"
									+ "        ON ix.object_id=sys.tables.object_id "
									+ "WHERE"
									+ "    ix.object_id = any (SELECT id FROM sysobjects WHERE xtype = 'U' AND name NOT LIKE 'sys%')");
			// Expands to AND sys.tables.[name] = @tableName, so only that table's indexes are
			// returned. The sysobjects filter above keeps user tables whose names do not start
			// with sys.
			indexQuery.AppendLine(string.Format("AND {0}.[name] = @tableName", "sys.tables"));
			indexQuery.Append("ORDER BY ix.is_primary_key, ix.object_id, ix.index_id, ixc.index_column_id");
			command.CommandText = indexQuery.ToString();
			DbParameter indexTableNameParameter = command.CreateParameter();
			indexTableNameParameter.ParameterName = "@tableName";
			indexTableNameParameter.Value = (object)tableName ?? DBNull.Value;
			command.Parameters.Add(indexTableNameParameter);

			DbCommand autoIncCommand = Connection.CreateCommand();
			autoIncCommand.CommandType = CommandType.Text;
			autoIncCommand.CommandText = "SELECT ic.name FROM  sys.identity_columns ic INNER JOIN sys.tables t ON (ic.object_id = t.object_id) WHERE t.name = @tableName";
			DbParameter autoIncTableNameParameter = autoIncCommand.CreateParameter();
			autoIncTableNameParameter.ParameterName = "@tableName";
			autoIncTableNameParameter.Value = (object)tableName ?? DBNull.Value;
			autoIncCommand.Parameters.Add(autoIncTableNameParameter);

			if (Connection.State == ConnectionState.Closed)
			{
				Connection.Open();
			}
			// The identity columns must be read before the reader opens, because a SqlConnection without
			// MARS cannot run another command while a reader is open on it.
			var identityColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			using (DbDataReader autoIncReader = autoIncCommand.ExecuteReader())
			{
				while (autoIncReader.Read())
				{
					identityColumns.Add(Convert.ToString(autoIncReader.GetValue(0)));
				}
			}
			using (DbDataReader reader = command.ExecuteReader())
			{
				// A column in several indexes gets one row per index, and each row overwrites Name
				// and the flags, so the last index in ORDER BY order wins. Primary-key rows come
				// last, so a key column keeps its primary-key values.
				while (reader.Read())
				{
					string indexName = Convert.ToString(reader.GetValue(0));
					string columnName = Convert.ToString(reader.GetValue(1));

					// The match ignores case, and index rows for columns that are not in the list
					// are skipped.
					DataColumn dataColumn = columns.FirstOrDefault(dc => dc.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase));
					if (dataColumn != null)
					{
						dataColumn.Index.Name = indexName;
						dataColumn.Index.IsUnqiue = Convert.ToBoolean(reader.GetValue(2));
						dataColumn.Index.IsPrimaryKey = Convert.ToBoolean(reader.GetValue(4));
						dataColumn.Index.IsDescending = Convert.ToBoolean(reader.GetValue(5));
						// For example, an IsDisabled value of 1 gives IsEnabled false.
						dataColumn.Index.IsEnabled = !Convert.ToBoolean(reader.GetValue(6));
						// Only a primary-key column that is itself an identity column is flagged
						// as auto-increment.
						if (dataColumn.Index.IsPrimaryKey && identityColumns.Contains(columnName))
						{
							// The flag is only ever set here and never cleared, so a column that
							// qualifies once stays auto-increment.
							dataColumn.Index.IsAutoIncrement = true;
						}
					}
				}
				reader.Close();
			}
		}
	}
}
