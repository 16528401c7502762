/*
 * Connects the designer's database component to SQL Server and reads table and column schema from
 * the catalog views. Column discovery runs in two passes: GetColumnList builds DataColumn objects
 * from sys.columns, then LoadIndexes adds primary-key and index flags to those same objects.
 * Schema queries open the shared Connection themselves if it is closed and leave it open
 * afterwards. CheckConnection keeps IsConnected in step with the connection state, and the base
 * class calls it from OnConnect and OnDisconnected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Database.Internal;
using System.Data.Common;
using Cognex.Designer.Database.Services.Properties;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Database.Services.Internal
{
[Parameter(typeof(Resources), 1.0f, "SqlConnectionString", "SqlConnectionString", typeof(string), "Server=myServerName\\myInstanceName;Database=myDataBase;User Id=myUsername;Password=myPassword;")]
[TypeName("SqlServerDatabase")]
public class SqlServerDatabase : DatabaseBase, IConnectedComponent, IApplicationComponent
{
	ILogger logger = LogManager.GetLogger(typeof(SqlServerDatabase));

	/// <summary>
	/// Zero unless set, and an ADO.NET command timeout of 0 means wait with no limit, so commands
	/// from CreateCommand never time out until a value is assigned.
	/// </summary>
	int commandTimeout;

	public SqlServerDatabase(IComponentFactory componentFactory, IRegister register, IDatabaseRecorderService recorderService)
	: base(componentFactory, register, recorderService)
	{
	}

	public int CommandTimeout
	{
		get { return commandTimeout; }
		set { commandTimeout = value; }
	}

	[Saved]
	public String SqlConnectionString
	{
		get { return ConnectionString; }
		set { ConnectionString = value; }
	}

	// ***PUBLIC METHODS***

	// Check the connection and set the IsConnected property

	public Boolean CheckConnection()
	{
		// With no connection object, returns false and leaves IsConnected untouched.
		if (Connection == null)
			return false;

		// Any state other than Closed, including Connecting or Broken, counts as connected.
		Boolean connected = (Connection.State != ConnectionState.Closed);

		// IsConnected is assigned only when it differs from the computed value.
		if (IsConnected != connected)
		{
			IsConnected = connected;
		}

		return connected;
	}

	public override DbCommand CreateCommand()
	{
		// Throws InvalidCastException if the base connection is not a SqlConnection. The schema
		// methods below call Connection.CreateCommand directly, so they do not get CommandTimeout.
		DbCommand oResult = ((SqlConnection) Connection).CreateCommand();
		oResult.CommandTimeout = this.CommandTimeout;

		return oResult;
	}

	public override DbParameter CreateParameter()
	{
		// A Size of -1 lets variable-length values bind as the max type, so long strings or byte
		// arrays are not cut to a fixed length.
		return new SqlParameter() { Size = -1 };
	}

	/// <summary>
	/// Errors are collected across all rows and thrown together once the reader is done. Columns
	/// come back ordered by type name and then column name, not by table position.
	/// </summary>
	public override DataColumn[] GetColumnList(string tableName)
	{
		List<DataColumn> lstColumns = new List<DataColumn>();
		String strErrors = String.Empty;

		string SQL = "SELECT SC.NAME AS PARAMETER_NAME, ST.NAME AS DATA_TYPE, SC.IS_NULLABLE FROM SYS.COLUMNS SC INNER JOIN SYS.TYPES ST ON ST.SYSTEM_TYPE_ID = SC.SYSTEM_TYPE_ID WHERE SC.OBJECT_ID = OBJECT_ID(@Table_Name) ORDER BY DATA_TYPE, PARAMETER_NAME";

		DbCommand cmd = Connection.CreateCommand();
		cmd.CommandType = CommandType.Text; 
		cmd.CommandText = SQL;
		// A null table name is sent as DBNull. OBJECT_ID(NULL) yields NULL, so no rows match and
		// an empty array results.
		cmd.Parameters.Add(new SqlParameter("@Table_Name", (object)tableName ?? DBNull.Value));

		if (Connection.State == ConnectionState.Closed)
			Connection.Open();

		DbDataReader reader = null;

		try
		{
			reader = cmd.ExecuteReader();
			while (reader.Read())
			{
				object objColumnName = reader.GetValue(0);
				String strColumnName = Convert.ToString(objColumnName);
				String shortName = String.Empty;

				// On failure, the ref argument holds the existing name that the column clashes
				// with, and that name goes into the error text.
				if (!ObjectRegister.IsShortNameValid(strColumnName, ref shortName))
				{
					strErrors += String.Format("Column '{1}' in table '{0}', duplicates an existing column name '{2}'.{3}", new Object[] { "", objColumnName, shortName, System.Environment.NewLine });

					// Skip any duplicate columns
					continue;
				}

				object objDataType = reader.GetValue(1);

				Type type;

				// A type name with no CLR mapping adds an error and skips the column instead of
				// stopping the read.
				if (SqlTypeConversions.HasCLRType(Convert.ToString(objDataType)))
				   type = SqlTypeConversions.GetCLRType(Convert.ToString(objDataType));
				else
				{
				   strErrors += String.Format("{0}.{1}: has an unsupported data type '{2}'.{3}", new Object[] { "", objColumnName, objDataType, System.Environment.NewLine });
				   continue;
				}

				Boolean blnNullable = Convert.ToString(reader.GetValue(2)).Equals("true");

				DataColumn oColumn = new DataColumn(strColumnName, type, false);
				oColumn.IsNullable = blnNullable;
				lstColumns.Add(oColumn);
			}
		}
		finally
		{
			if (reader != null)
				reader.Close();
		}

		// Indexes are loaded only when every column was accepted. Otherwise one
		// NotSupportedException carries the database, the table and each collected error line.
		if (Convert.ToString(strErrors) == "")
		{
			LoadIndexes(ref lstColumns, tableName);
			return lstColumns.ToArray();
		}
		else
			throw new NotSupportedException(String.Format("Errors in the '{0}' database, in the '{1}' table.{2}", Connection.Database, tableName, System.Environment.NewLine) + strErrors);
	}

	public override bool GetIsTsql()
	{
		return true;
	}

	public override string[] GetTableListFromDatabase()
	{
		DbCommand cmd = this.Connection.CreateCommand();
		cmd.CommandType = CommandType.Text;
		// Only rows with type BASE TABLE are returned, so views are left out.
		cmd.CommandText = "select table_name from information_schema.tables where table_type = 'BASE TABLE'";

		if (Connection.State == ConnectionState.Closed)
		{
			Connection.Open();
		}

		List<string> strLst = new List<string>();

		DbDataReader reader = cmd.ExecuteReader();
		try
		{
			while (reader.Read())
			{
				strLst.Add(reader.GetString(0));
			}
		}
		finally
		{
			reader.Close();
		}

		return strLst.ToArray();
	}

	public override void RenameTable(string currentTableName, string newTableName)
	{
		DbCommand cmd = (DbCommand)Connection.CreateCommand();
		cmd.CommandType = CommandType.Text;

		// The command is plain text with no code to open the connection, so the connection must
		// already be open. Null names are sent as DBNull.
		cmd.CommandText = "sp_rename @CurrentTableName, @NewTableName";
		cmd.Parameters.Add(new SqlParameter("@CurrentTableName", (object)currentTableName ?? DBNull.Value));
		cmd.Parameters.Add(new SqlParameter("@NewTableName", (object)newTableName ?? DBNull.Value));

		try
		{
			cmd.ExecuteNonQuery();
		}
		catch (Exception e)
		{
			logger.WarnException($"Error renaming database table {currentTableName}", e);
			// A bare throw keeps the original stack trace after the warning is logged.
			throw;
		}
	}

	// ***PROTECTED METHODS***

	protected override DbConnection CreateConnection()
	{
		return new SqlConnection(ConnectionString);
	}

	protected override Boolean GetIsEditable()
	{
		return false;
	}

	protected override void OnConnect()
	{
		CheckConnection();
	}

	protected override void OnDisconnected()
	{
		CheckConnection();
	}

	// ***PRIVATE METHODS:IConnectedComponent***

	void IConnectedComponent.Connect()
	{
		// Taking Lock keeps a concurrent Disconnect from running between the connect and the query
		// reloads. Cast throws if any current table is not a TableProxy.
		lock (Lock)
		{
			Connect();

			foreach (TableProxy table in this.CurrentTables.Cast<TableProxy>())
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
	/// Runs after GetColumnList has accepted every column, and changes the Index of those
	/// DataColumn objects in place. Each result row is matched to a column by name, ignoring case.
	/// Rows with no matching column are skipped.
	/// </summary>
	private void LoadIndexes(ref List<DataColumn> columns, string tableName)
	{
		DbCommand indexCommand = Connection.CreateCommand();
		indexCommand.CommandType = CommandType.Text;

		StringBuilder indexQuery = new StringBuilder(@"SELECT LTRIM(C.NAME) NAME, TY.NAME    COLUMN_TYPE


, CAST(CASE WHEN TY.NAME = 'NUMERIC' THEN CAST(C.PRECISION AS VARCHAR(10)) ELSE  (CASE WHEN C.MAX_LENGTH > 0 THEN C.MAX_LENGTH ELSE '-1' END) END AS VARCHAR(20)) COLUMN_LENGTH
, CAST(C.SCALE AS VARCHAR(20)) DECIMAL
, LTRIM(C.IS_NULLABLE) IS_NULLABLE
, CAST(ROW_NUMBER() OVER (ORDER BY C.COLUMN_ID) - 1 as VARCHAR(25)) ORDINAL_POSITION
, '' DESCRIPTION, '' COLUMN_GUID, '' COLUMN_PROPID, '' DEFAULT_GUID, '' COLUMN_HASDEFAULT
, CASE WHEN COLUMNPROPERTY ( C.object_id, C.name,'IsIdentity' ) = 1 THEN 1 ELSE 0 END AUTO_INCREMENT
, CASE 
	WHEN ISNULL(IDX.TYPEDESC,0) = 1 THEN 1 
	ELSE 0 
  END  DESCENDING_ORDERING 
, 0 CASEINSENSITIVE_COMPARE
, 0 TRIM_WHITESPACE
, 0 COLUMN_UNSIGNED
, 0 COLUMN_ENCRYPTED
, 0 COLUMN_REMOVE_UPON_ENTRY
, 0 COLUMN_SUPPRESS_DISPLAY
, CASE 
	WHEN ISNULL(IDX.UNIQUE_INDEX,0) = 1 THEN 1 
	ELSE 0 
  END COLUMN_NONBLANK
, '' COLUMN_MOD_USER, '' COLUMN_MOD_TIME, '' COLUMN_TCONTROLLED, '' COLUMN_CBINARY");
		indexQuery.AppendLine(@"
            FROM SYS.TABLES T
            JOIN SYS.COLUMNS C    ON T.OBJECT_ID = C.OBJECT_ID
            JOIN SYS.TYPES  TY    ON C.SYSTEM_TYPE_ID = TY.SYSTEM_TYPE_ID

            LEFT OUTER JOIN (
            SELECT   I.IS_UNIQUE, C.NAME COLUMN_NAME, I.IS_DISABLED, I.HAS_FILTER, I.IS_PRIMARY_KEY, I.IS_UNIQUE_CONSTRAINT, IC.IS_DESCENDING_KEY TYPEDESC
            FROM     SYS.INDEXES I 
            JOIN     SYS.INDEX_COLUMNS IC ON I.OBJECT_ID = IC.OBJECT_ID AND IC.INDEX_ID = I.INDEX_ID
            JOIN     SYS.COLUMNS C        ON IC.OBJECT_ID = C.OBJECT_ID AND IC.COLUMN_ID = C.COLUMN_ID
            JOIN     SYS.OBJECTS O        ON i.OBJECT_ID = O.OBJECT_ID
            WHERE
                O.OBJECT_ID = OBJECT_ID(@Table_Name)
                AND I.IS_PRIMARY_KEY = 1
            ) IDX    ON IDX.COLUMN_NAME = C.NAME

            WHERE
                T.OBJECT_ID = OBJECT_ID(@Table_Name)
                AND C.IS_COMPUTED = 0");
		indexQuery.AppendLine("");

		indexCommand.CommandText = indexQuery.ToString();
		// The index query uses @Table_Name in two WHERE clauses, but one parameter object fills
		// both.
		indexCommand.Parameters.Add(new SqlParameter("@Table_Name", (object)tableName ?? DBNull.Value));

		DbCommand autoIncrementCommand = Connection.CreateCommand();
		autoIncrementCommand.CommandType = CommandType.Text;
		autoIncrementCommand.CommandText = @"SELECT CAST(IC.DATA_TYPE AS VARCHAR(25)), CAST(IC.NUMERIC_SCALE AS VARCHAR(25))
            FROM INFORMATION_SCHEMA.COLUMNS IC
            JOIN INFORMATION_SCHEMA.TABLES IT ON IC.TABLE_NAME = IT.TABLE_NAME
            " + @"WHERE IT.TABLE_NAME = @Table_Name";
		autoIncrementCommand.Parameters.Add(new SqlParameter("@Table_Name", (object)tableName ?? DBNull.Value));

		if (Connection.State == ConnectionState.Closed)
			Connection.Open();

		// ExecuteScalar returns only the first column of the first row, so a single value stands
		// for the whole table.
		object autoIncrementResult = autoIncrementCommand.ExecuteScalar();
		DbDataReader reader = indexCommand.ExecuteReader();

		try
		{
			while (reader.Read())
			{
				string indexName = Convert.ToString(reader.GetValue(0));
				string columnName = Convert.ToString(reader.GetValue(1));
				bool isUnique = Convert.ToBoolean(reader.GetValue(2));
				bool isUniqueConstraint = Convert.ToBoolean(reader.GetValue(3));
				bool isPrimaryKey = Convert.ToBoolean(reader.GetValue(4));
				bool isDescending = Convert.ToBoolean(reader.GetValue(6));
				bool isDisabled = Convert.ToBoolean(reader.GetValue(7));

				// FirstOrDefault picks the first match. A name that differs from another only by
				// case resolves to the earlier column in the list.
				DataColumn column = columns.FirstOrDefault(dc => dc.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase));

				if (column == null)
					continue;

				column.Index.Name = indexName;
				column.Index.IsUnqiue = isUnique;
				column.Index.IsUnqiue = isUnique || isUniqueConstraint;
				column.Index.IsPrimaryKey = isPrimaryKey;
				column.Index.IsDescending = isDescending;
				column.Index.IsEnabled = !isDisabled;

				// A column is marked auto-increment only when it is a primary key and the scalar
				// result converts to a nonzero integer.
				if (isPrimaryKey && Convert.ToInt32(autoIncrementResult) != 0)
					column.Index.IsAutoIncrement = true;
			}

			reader.Close();
		}
		finally
		{
			// Runs even if reading throws, so the reader is released on every path.
			if (reader != null)
				((IDisposable)reader).Dispose();
		}
	}
}
}
