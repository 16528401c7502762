/*
 * Extension methods that build SQL text for a DbConnection or DatabaseBase: create a table, add or
 * drop columns, empty a table, insert rows through parameters and read rows back converted to each
 * column's DataType. Table and column names are placed in square brackets, and auto-increment
 * columns get AUTOINCREMENT(0, 1) in definitions and are left out of inserts. CreateTable does not
 * catch failures, SelectAndConvertData logs and rethrows them, and the other methods log command
 * failures without rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

using Cognex.Designer.Core.ProgressReporting;
using Cognex.Designer.Database.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Database.Services.Internal
{
    internal static class Queries
    {
        /// <summary>
        /// One logger for the whole class; most messages are prefixed with the operation and the
        /// table name.
        /// </summary>
        static readonly ILogger _logger = LogManager.GetLogger(typeof(Queries));

        /// <summary>
        /// Adds every given column to the table, one ALTER TABLE statement per column, all sent as one command. An empty list sends
        /// nothing. A failing statement is logged as a warning and not rethrown.
        /// </summary>
        public static void AddColumns(this DbConnection sqlConnection, string tableName, IEnumerable<DataColumn> columnsToRemove, Action<string, int> progress = null)
        {
            var count = 0;
            var builder = new StringBuilder();

            // Example: columns A and B on table T give two lines, ALTER TABLE [T] ADD COLUMN [A]
            // followed by A's type and a semicolon, then the same for B.
            foreach (var col in columnsToRemove)
            {
                builder.Append($"ALTER TABLE [{tableName}] ADD COLUMN [{col.Name}]");
                builder.Append(' ');
                builder.Append(col.DataType.GetSQLDbTypeName());

                if (col.Index.IsAutoIncrement)
                {
                    builder.Append(' ');
                    builder.Append("AUTOINCREMENT(0, 1)");
                }

                builder.AppendLine(";");
                count++;
            }

            if (count == 0)
                return;

            var command = sqlConnection.CreateCommand();
            command.CommandType = CommandType.Text;
            // Each column has its own ALTER TABLE statement, ended by a semicolon.
            var columnDefinition = builder.ToString().Trim();
            command.CommandText = columnDefinition;
            
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                _logger.WarnException("AlterColumn : " + tableName, ex);
            }
        }

        /// <summary>
        /// Builds a single CREATE TABLE statement from the columns in their given order; nothing is
        /// caught, so a failure reaches the caller.
        /// </summary>
        public static void CreateTable(this DbConnection sqlConnection, string tableName, IEnumerable<DataColumn> columns)
        {
            var command = sqlConnection.CreateCommand();
            command.CommandType = CommandType.Text;

            var builder = new StringBuilder();
            
            foreach (var dc in columns)
            {
                builder.Append($"[{dc.Name}]");
                builder.Append(' ');
                builder.Append(dc.DataType.GetSQLDbTypeName());

                if (dc.Index.IsAutoIncrement)
                {
                    builder.Append(' ');
                    builder.Append("AUTOINCREMENT(0, 1)");
                }
                
                builder.Append(",");
            }

            // Each definition ends with a comma and TrimEnd drops the last one: columns A and B
            // give "[A] type,[B] type", and no columns give CREATE TABLE [T] ().
            var columnDefinition = builder.ToString().TrimEnd(',');
            command.CommandText = $"CREATE TABLE [{tableName}] ({columnDefinition})";
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes all rows but keeps the table and its columns; a failure is logged at info level
        /// and not rethrown.
        /// </summary>
        public static void DeleteTable(this DbConnection sqlConnection, string tableName)
        {
            var command = sqlConnection.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = $"DELETE FROM [{tableName}]";
            
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                _logger.InfoException("DeleteRows : " + tableName, ex);
            }
        }

        /// <summary>
        /// Uses one INSERT command whose parameters are reused, writing each row's values into them
        /// and executing once per row. Each row holds one value per column in columns order,
        /// including auto-increment columns, whose values are skipped.
        /// </summary>
        public static void InsertInfo(this DbConnection sqlConnection, IDatabase database, string tableName, List<DataColumn> columns, List<List<object>> data, Action<string, int> progress = null)
        {
            // Auto-increment columns are left out of the column list so the database supplies
            // their values.
            var columnsTemp = columns.ToList().Where(d => !d.Index.IsAutoIncrement).Select(d =>  $"[{d.Name}]").ToList();
            var temp = string.Join(",", columnsTemp);

            // Rows between progress reports, one percent of the row count truncated: 250 rows give
            // 2, so every second row reports; fewer than 100 rows give 0 and nothing is reported.
            var reportTime = (int)(data.Count / 100.0);
            
            var command = sqlConnection.CreateCommand();
            command.CommandType = CommandType.Text;

            var val = "";
            var count = 0;

            foreach (var col in columns)
            {
                if (!col.Index.IsAutoIncrement)
                {
                    var parameter = database.CreateParameter();
                    // Names use the column's position among all columns: with Id (auto-increment),
                    // A and B the parameters are @param_1 and @param_2, matching [A],[B] in the
                    // column list.
                    parameter.ParameterName = $"@param_{count}";
                    parameter.DbType = col.DataType.GetDbType();
                    command.Parameters.Add(parameter);
                    val = val + parameter.ParameterName + ",";
                }
                count++;
            }

            val = val.TrimEnd(',');
            command.CommandText = $"INSERT INTO [{tableName}] ({temp}) VALUES ({val})";

            for (var j = 0; j < data.Count; j++)
            {
                var dataRow = data[j];
                try
                {
                    // count walks the row's values over all columns while autoIncrementIndex walks
                    // only the parameters; for Id (auto-increment), A and B, row values 1 and 2 go
                    // to parameters 0 and 1.
                    count = 0;
                    var autoIncrementIndex = 0;
                    foreach (var col in columns)
                    {
                        if (!col.Index.IsAutoIncrement)
                        {
                            command.Parameters[autoIncrementIndex].Value = dataRow[count];
                            autoIncrementIndex++;
                        }
                        count++;
                    }

                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // A failing row is logged and the loop continues with the next row.
                    _logger.WarnException("InsertData : " + tableName, ex);
                }

                if (reportTime != 0 && j % reportTime == 0 && progress != null)
                {
                    // Percentage done, for example row 50 of 250 gives 20.
                    var pos = (int)(100 * j / (double)data.Count);
                    var message = string.Format(Properties.Resources.Inserted0Of1Rows, j, data.Count);
                    // BeginInvoke runs the callback asynchronously, so the insert loop does not
                    // wait for it.
                    progress.BeginInvoke(message, pos, null, null);
                }
            }
        }

        /// <summary>
        /// Drops every given column, one ALTER TABLE statement per column, all sent as one command.
        /// An empty list sends nothing, and a failure is logged as a warning.
        /// </summary>
        public static void RemoveColumn(this DbConnection sqlConnection, string tableName, IEnumerable<DataColumn> columnsToRemove)
        {
            var count = 0;

            var builder = new StringBuilder();

            foreach (var col in columnsToRemove)
            {
                builder.Append($"ALTER TABLE [{tableName}] DROP COLUMN [{col.Name}]");
                builder.AppendLine(";");
                count++;
            }

            if (count == 0)
                return;

            var command = sqlConnection.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = builder.ToString().Trim();

            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                _logger.WarnException("AlterColumn : " + tableName, ex);
            }
        }

        /// <summary>
        /// Returns the table's rows as lists of values converted to each column's DataType. A reader
        /// failure is logged and passed on to the caller.
        /// </summary>
        public static List<List<object>> SelectAndConvertData(this DatabaseBase database, string tableName, IEnumerable<DataColumn> columns)
        {
            var results = new List<List<object>>();

            // The select list follows the order of columns, so reader field i matches columns
            // element i in the conversion loop below.
            var columnsTemp = columns.ToList().Select( d => $"[{d.Name}]").ToList();
            var temp = string.Join(",", columnsTemp);

            var command = database.Connection.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = $"SELECT {temp} FROM [{tableName}]";

            DbDataReader reader = null;
            try
            {
                reader = command.ExecuteReader();
                // When IsTSql is false, a reader without rows returns the empty list at once;
                // otherwise an empty result simply never enters the while loop.
                if (!database.IsTSql && !reader.HasRows)
                {
                    return results;
                }

                var rowCount = reader.FieldCount;
                while (reader.Read())
                {
                    var singleRow = new List<object>();
                    for (int i = 0; i < rowCount; i++)
                    {
                        // Starts as an empty string, so a column whose DataType is none of the
                        // types tested below keeps string.Empty instead of the read value.
                        object realVal = string.Empty;
                        var col = columns.ElementAtOrDefault(i);
                        var type = col.DataType;

                        try
                        {
                            var temp2 = reader.GetValue(i);

                            // DBNull becomes a plain null; string columns keep the read object as
                            // it is.
                            if (Convert.IsDBNull(temp2))
                                realVal = null;
                            else if (type == typeof(bool))
                                realVal = Convert.ToBoolean(temp2);
                            else if (type == typeof(int))
                                realVal = Convert.ToInt32(temp2);               // Sql Lite uses int 64
                            else if (type == typeof(double))
                                realVal = Convert.ToDouble(temp2);
                            else if (type == typeof(string))
                                realVal = temp2;
                            else if (type == typeof(DateTime))
                                realVal = Convert.ToDateTime(temp2);
                        }
                        catch (InvalidCastException ex)
                        {
                            _logger.TraceException("SelectData : invalid cast", ex);
                            // A value that fails to convert gets the column's fallback instead of
                            // ending the read; invalid casts are traced with their own message.
                            realVal = cantParseData(col);
                        }
                        catch (Exception ex)
                        {
                            _logger.Trace("{0}", ex);
                            realVal = cantParseData(col);
                        }
                        singleRow.Add(realVal);
                    }
                    results.Add(singleRow);
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                _logger.InfoException("SelectData : " + tableName, ex);
                throw;
            }
            finally
            {
                // Disposes the reader on every path, including the early return and the rethrow.
                reader?.Dispose();
            }
            return results;
        }

        /// <summary>
        /// Fallback by column: DBNull.Value when nullable, else the default instance for a value
        /// type (0 for int, false for bool), an empty string for string, and null for any other
        /// type.
        /// </summary>
        private static object cantParseData(DataColumn col)
        {
            if (col.IsNullable)
                return DBNull.Value;

            if (col.DataType.IsValueType)
                return Activator.CreateInstance(col.DataType);

            if (col.DataType == typeof(string))
                return "";

            return null;
        }
    }
}
