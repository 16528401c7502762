namespace Cognex.Designer.Database.Services.Internal;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Threading;
using Core;
using Core.Internal;
using Core.ObjectModel.Internal;
using Database.Internal;
using Database.Services.Properties;
using Diagnostics.Logging;

[TypeName("SqlServerDatabase")]
[Parameter(
    typeof(Resources),
    1f,
    nameof(SqlConnectionString),
    nameof(SqlConnectionString),
    typeof(string),
    "Server=myServerName\\myInstanceName;Database=myDataBase;User Id=myUsername;Password=myPassword;")]
public class SqlServerDatabase : DatabaseBase, IConnectedComponent
{
    private static readonly ILogger _logger = LogManager.GetLogger(typeof(SqlServerDatabase));

    /// <summary>
    /// Initializes a new instance of the <see cref="SqlServerDatabase"/> class.
    /// </summary>
    /// <param name="componentFactory">The componentFactory.</param>
    /// <param name="register">The component register.</param>
    /// <param name="recorderService">The db recorder service.</param>
    public SqlServerDatabase(IComponentFactory componentFactory, IRegister register, IDatabaseRecorderService recorderService)
        : base(componentFactory, register, recorderService)
    {
    }

    /// <summary>
    /// Gets or sets the time in seconds to wait while trying to execute a command
    /// before terminating the attempt and generating an error.
    /// </summary>
    /// <value>Time in seconds.</value>
    public int CommandTimeout
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the connection string.
    /// </summary>
    [Saved]
    public string SqlConnectionString
    {
        get { return ConnectionString; }
        set { ConnectionString = value; }
    }

    /// <summary>
    /// Checks whether the connection is available and not closed.
    /// </summary>
    /// <returns>Returns true when the connection is not closed, false otherwise.</returns>
    public bool CheckConnection()
    {
        if (Connection == null)
        {
            return false;
        }

        var value = Connection.State != ConnectionState.Closed;

        if (IsConnected != value)
        {
            IsConnected = value;
        }

        return value;
    }

    /// <summary>
    /// Connects and ensures that all tables and queries are ready for active use.
    /// </summary>
    void IConnectedComponent.Connect()
    {
        lock (this.Lock)
        {
            this.Connect();

            foreach (var table in this.CurrentTables.Cast<TableProxy>())
            {
                table.ReloadQueries();
            }
        }
    }

    /// <summary>
    /// Disconnects and resets all tables and queries setting the proxies to offline mode.
    /// </summary>
    void IConnectedComponent.Disconnect()
    {
        lock (this.Lock)
        {
            base.Disconnect();
        }
    }

    /// <summary>
    /// Creates a command object.
    /// </summary>
    /// <returns>A command.</returns>
    public override DbCommand CreateCommand()
    {
        var command = ((SqlConnection)Connection).CreateCommand();

        command.CommandTimeout = CommandTimeout;

        return command;
    }

    /// <summary>
    /// Creates a parameter object.
    /// </summary>
    /// <returns>A parameter.</returns>
    public override DbParameter CreateParameter()
    {
        return new SqlParameter { Size = -1 };
    }

    /// <summary>
    /// Creates the metadata of the given table.
    /// </summary>
    /// <param name="tableName">Name of the table.</param>
    /// <returns>Metadata of the given table.</returns>
    public override DataColumn[] GetColumnList(string tableName)
    {
        var command = Connection.CreateCommand();
        command.CommandType = CommandType.Text;
        command.CommandText =
            "SELECT column_name, data_type, is_nullable FROM information_schema.columns WHERE table_name = @tableName";
        AddParameter(command, "@tableName", tableName);

        if (Connection.State == ConnectionState.Closed)
        {
            Connection.Open();
        }

        var dcs = new List<DataColumn>();
        var message = string.Empty;
        DbDataReader reader = null;

        try
        {
            reader = command.ExecuteReader();

            while (reader.Read())
            {
                var columnName = Convert.ToString(reader.GetValue(0));
                var shortColumnName = string.Empty;
                if (!ObjectRegister.IsShortNameValid(columnName, ref shortColumnName))
                {
                    message += string.Format(Resources.IDS_DB_COLUMN_ADJUSTED, columnName, shortColumnName, Environment.NewLine);
                    continue;
                }

                var decimalTypeValue = reader.GetValue(1);

                if (!SqlTypeConversions.HasCLRType(Convert.ToString(decimalTypeValue)))
                {
                    message += string.Format(
                        Resources.IDS_DB_NOT_SUPPORTED_TYPE,
                        columnName,
                        decimalTypeValue,
                        shortColumnName,
                        Environment.NewLine);
                    continue;
                }

                var columnType = SqlTypeConversions.GetCLRType(Convert.ToString(decimalTypeValue));
                var isNullable = Convert.ToString(reader.GetValue(2)).Equals(@"YES");
                var dc = new DataColumn(columnName, columnType, false) { IsNullable = isNullable };
                dcs.Add(dc);
            }

        }
        finally
        {
            if (reader != null)
            {
                reader.Close();
                reader.Dispose();
            }
        }

        if (!string.IsNullOrEmpty(message))
        {
            throw new NotSupportedException($@"Table = {Connection.Database} {tableName} {Environment.NewLine}" + message);
        }

        LoadColumnIndexes(ref dcs, tableName);

        return dcs.ToArray();
    }

    /// <summary>
    /// Loads the index metadata of the table's columns from the database.
    /// </summary>
    /// <param name="dcs">The dcs.</param>
    /// <param name="tableName">Name of the table.</param>
    private void LoadColumnIndexes(ref List<DataColumn> dcs, string tableName)
    {
        var command = Connection.CreateCommand();
        command.CommandType = CommandType.Text;
        var commandText = new StringBuilder(Resources.DB_SQL_GETMETADATA);
        commandText.AppendLine(string.Format(Resources.DB_SQL_MUDLUELOADED, "@tableName"));
        commandText.AppendLine(Resources.DB_SQL_GETCOLUMS);
        command.CommandText = commandText.ToString();
        AddParameter(command, "@tableName", tableName);
        var checkCommand = Connection.CreateCommand();
        checkCommand.CommandType = CommandType.Text;
        checkCommand.CommandText = "SELECT name FROM sys.identity_columns WHERE object_id = OBJECT_ID(@tableName)";
        AddParameter(checkCommand, "@tableName", tableName);
        if (Connection.State == ConnectionState.Closed)
        {
            Connection.Open();
        }

        object checkResult = checkCommand.ExecuteScalar();
        var reader = command.ExecuteReader();

        try
        {
            while (reader.Read())
            {
                var indexName = Convert.ToString(reader.GetValue(0));
                var columnName = Convert.ToString(reader.GetValue(1));
                var isUnique = Convert.ToBoolean(reader.GetValue(2));
                var isUniqueConstraint = Convert.ToBoolean(reader.GetValue(3));
                var isPrimaryKey = Convert.ToBoolean(reader.GetValue(4));
                var isDescending = Convert.ToBoolean(reader.GetValue(6));
                var isDisabled = Convert.ToBoolean(reader.GetValue(7));

                var dc = dcs.FirstOrDefault(column => column.Name.Equals(columnName, StringComparison.OrdinalIgnoreCase));
                if (dc == null)
                {
                    continue;
                }

                dc.Index.Name = indexName;
                dc.Index.IsUnqiue = isUnique;
                dc.Index.IsUnqiue = isUnique || isUniqueConstraint;
                dc.Index.IsPrimaryKey = isPrimaryKey;
                dc.Index.IsDescending = isDescending;
                dc.Index.IsEnabled = !isDisabled;

                if (isPrimaryKey && checkResult != null && checkResult != DBNull.Value
                    && string.Equals(Convert.ToString(checkResult), columnName, StringComparison.OrdinalIgnoreCase))
                {
                    dc.Index.IsAutoIncrement = true;
                }
            }

            reader.Close();
        }
        finally
        {
            if (reader != null)
            {
                reader.Dispose();
            }
        }
    }

    /// <summary>
    /// Adds a named parameter with the given value to a command.
    /// </summary>
    /// <param name="command">The command.</param>
    /// <param name="name">Name of the parameter.</param>
    /// <param name="value">Value of the parameter.</param>
    private static void AddParameter(DbCommand command, string name, string value)
    {
        var parameter = command.CreateParameter();
        parameter.ParameterName = name;
        parameter.Value = (object)value ?? DBNull.Value;
        command.Parameters.Add(parameter);
    }

    /// <summary>
    /// Gets the T-SQL syntax flag.
    /// </summary>
    /// <returns>Returns always true for this data provider.</returns>
    public override bool GetIsTsql()
    {
        return true;
    }

    /// <summary>
    /// Reads all tables from the database.
    /// </summary>
    /// <returns>Returns an array of table names.</returns>
    public override string[] GetTableListFromDatabase()
    {
        var command = Connection.CreateCommand();
        command.CommandType = CommandType.Text;
        command.CommandText = "SELECT table_name FROM information_schema.tables WHERE table_type='BASE TABLE';";

        if (Connection.State == ConnectionState.Closed)
        {
            Connection.Open();
        }

        var tableNamesList = new List<string>();
        DbDataReader reader = null;

        try
        {
            reader = command.ExecuteReader();

            while (reader.Read())
            {
                tableNamesList.Add(reader.GetString(0));
            }
        }
        finally
        {
            if (reader != null)
            {
                reader.Close();
            }
        }

        return tableNamesList.ToArray();
    }

    /// <summary>
    /// Renames a table.
    /// </summary>
    /// <param name="currentTableName">Current name of the table.</param>
    /// <param name="newTableName">New name of the table.</param>
    public override void RenameTable(string currentTableName, string newTableName)
    {
        var command = Connection.CreateCommand();
        command.CommandType = CommandType.Text;
        command.CommandText = "EXECUTE sp_rename @currentTableName, @newTableName";
        AddParameter(command, "@currentTableName", currentTableName);
        AddParameter(command, "@newTableName", newTableName);

        try
        {
            command.ExecuteNonQuery();
        }
        catch (Exception exception)
        {
            _logger.WarnException("Could not rename the table " + currentTableName, exception);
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

    protected override void OnConnect()
    {
        CheckConnection();
    }

    protected override void OnDisconnected()
    {
        CheckConnection();
    }
}
