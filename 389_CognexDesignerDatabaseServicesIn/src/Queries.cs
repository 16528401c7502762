/*
 * Extension methods build SQL text from DataColumn lists and run it on a DbConnection or
 * DatabaseBase. They create a table, add or drop columns, delete all rows, insert rows one by one
 * through a parameterized INSERT, and read rows back with each value converted to its column's
 * type. Column names are wrapped in square brackets and typed through SqlTypeConversions. Rows
 * passed to InsertInfo and returned by SelectAndConvertData are positional lists whose items
 * follow the given column order. AddColumns, RemoveColumn, DeleteTable and InsertInfo log failures
 * and carry on, CreateTable lets exceptions reach the caller, and SelectAndConvertData logs and
 * rethrows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Cognex.Designer.Database.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Database.Services.Internal
{
    /// <summary>
    /// Helper class to centralize all the SQL Queries, how to get the data from the DB. 
    /// </summary>
    internal static class Queries
    {
        /// <summary>
        /// Shared by every method; the level varies: Warn for ALTER and INSERT failures, Info for
        /// delete and select failures, Trace for single value conversions.
        /// </summary>
        private static readonly ILogger logger = LogManager.GetLogger(typeof(Queries));

        /// <summary>
        /// Appends the columns.
        /// </summary>
        /// <param name="sqlConnection">The SQL connection.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="columnsToRemove">The columns to add.</param>
        /// <param name="progress">The progress.</param>
        public static void AddColumns(this DbConnection sqlConnection, string tableName, IEnumerable<DataColumn> columnsToRemove, Action<string, int> progress = null)
        {
            // Counts the columns so an empty sequence returns before any command is created,
            // sending no statement at all.
            int count = 0;
            var sb = new StringBuilder();
            foreach (var column in columnsToRemove)
            {
                sb.Append(string.Format("[{0}]", column.Name));
                sb.Append(' ');
                sb.Append(SqlTypeConversions.GetSQLDbTypeName(column.DataType));
                // An auto-increment column is declared PRIMARY KEY, giving for example "[Id] <type
                // name> PRIMARY KEY," for one entry.
                if (column.Index.IsAutoIncrement)
                {
                    sb.Append(' ');
                    sb.Append("PRIMARY KEY");
                }
                sb.AppendLine(",");
                count++;
            }

            if (count == 0)
            {
                return;
            }

            var deleteCmd = sqlConnection.CreateCommand();
            deleteCmd.CommandType = CommandType.Text;
            // Trim removes the final newline first so the last comma sits at the end for TrimEnd:
            // "[A] X,\r\n[B] Y,\r\n" becomes "[A] X,\r\n[B] Y".
            var columns = sb.ToString().Trim().TrimEnd(',');
            deleteCmd.CommandText = string.Format(@"ALTER TABLE {0} ADD 
{1}
{2}", tableName, columns, Environment.NewLine);

            // A failed ALTER is logged as a warning and swallowed, so the caller goes on as if the
            // columns were added.
            try
            {
                deleteCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.WarnException("Service Database:" + tableName, e);
            }
        }

        /// <summary>
        /// Creates the table.
        /// </summary>
        /// <param name="sqlConnection">The SQL connection.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="columns">The columns.</param>
        public static void CreateTable(this DbConnection sqlConnection, string tableName, IEnumerable<DataColumn> columns)
        {
            var deleteCmd = sqlConnection.CreateCommand();
            deleteCmd.CommandType = CommandType.Text;

            var sb = new StringBuilder();
            // Builds the same column definitions as AddColumns on one line, but with no empty
            // check: an empty sequence yields an empty parenthesized list.
            foreach (var column in columns)
            {
                sb.Append(string.Format("[{0}]", column.Name));

                sb.Append(' ');
                sb.Append(SqlTypeConversions.GetSQLDbTypeName(column.DataType));
                if (column.Index.IsAutoIncrement)
                {
                    sb.Append(' ');
                    sb.Append("PRIMARY KEY");
                }
                sb.Append(',');
            }

            var strcolumns = sb.ToString().TrimEnd(',');

            deleteCmd.CommandText = string.Format(@"CREATE TABLE 
{0} (
{1} )", tableName, strcolumns);

            // Not wrapped in try/catch, so a failed CREATE TABLE propagates to the caller.
            deleteCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes the table.
        /// </summary>
        /// <param name="sqlConnection">The SQL connection.</param>
        /// <param name="tableName">Name of the table.</param>
        public static void DeleteTable(this DbConnection sqlConnection, string tableName)
        {
            var deleteCmd = sqlConnection.CreateCommand();
            deleteCmd.CommandType = CommandType.Text;
            // Removes every row but keeps the table and its columns; tableName is used as given,
            // without the brackets SelectAndConvertData adds.
            deleteCmd.CommandText = "DELETE FROM " + tableName;
            try
            {
                deleteCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Failures are logged at Info level and swallowed, the message treating them as an
                // empty table.
                logger.InfoException("Service Database - No data to delete:" + tableName, e);
            }
        }

        /// <summary>
        /// Inserts the info.
        /// </summary>
        /// <param name="sqlConnection">The SQL connection.</param>
        /// <param name="database">The database.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="columns">The columns.</param>
        /// <param name="data">The data.</param>
        /// <param name="progress">The progress.</param>
        public static void InsertInfo(this DbConnection sqlConnection, IDatabase database, string tableName, List<DataColumn> columns, List<List<object>> data, Action<string, int> progress = null)
        {
            // Auto-increment columns are left out of the column list, leaving their values to the
            // database.
            var colNames = columns.Where(d => !d.Index.IsAutoIncrement).Select(d => string.Format("[{0}]", d.Name)).ToList();
            var colNamesCommaDelimited = string.Join(",", colNames);

            // Row step between progress reports, about one percent of the rows: 250 rows give 2.
            // Fewer than 100 rows give 0, and the check below then sends no reports.
            var updateProgressCounter = (int)(data.Count / 100.0);

            var insertCmd = sqlConnection.CreateCommand();
            insertCmd.CommandType = CommandType.Text;
            var colParams = "";
            var i = 0;
            // i counts every column, so parameter names skip auto-increment positions: columns [Id
            // auto, Name, Value] give @param1 and @param2.
            foreach (var column in columns)
            {
                if (!column.Index.IsAutoIncrement)
                {
                    var colParam = database.CreateParameter();
                    colParam.ParameterName = "@param" + i;
                    colParam.DbType = SqlTypeConversions.GetDbType(column.DataType);
                    insertCmd.Parameters.Add(colParam);

                    colParams += colParam.ParameterName + ",";
                }
                i++;
            }

            colParams = colParams.TrimEnd(',');
            // The command is built once and reused for every row; only parameter values change.
            insertCmd.CommandText = string.Format(@"INSERT INTO {0}
            ({1}) VALUES ({2})", tableName, colNamesCommaDelimited, colParams);

            for (var rowIndex = 0; rowIndex < data.Count; rowIndex++)
            {
                var dataRow = data[rowIndex];

                try
                {
                    // i indexes the row over all columns while j indexes the parameters, so each
                    // row must hold a value for every column, auto-increment ones included, which
                    // are skipped: row [7, "a", 1.5] with Id auto sends "a" and 1.5.
                    i = 0;
                    var j = 0;
                    foreach (var column in columns)
                    {
                        if (!column.Index.IsAutoIncrement)
                        {
                            insertCmd.Parameters[j].Value = dataRow[i];
                            j++;
                        }
                        i++;
                    }

                    insertCmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    // A failing row is logged and skipped; the remaining rows are still inserted.
                    logger.WarnException("Service Database:" + tableName, e);
                }

                // The percentage comes from rowIndex, so the first report is 0 and the last stays
                // below 100: 250 rows report up to row 248, giving 99.
                if (updateProgressCounter != 0 && rowIndex % updateProgressCounter == 0 && progress != null)
                {
                    var perentage = (int)((100 * rowIndex) / (double)data.Count);
                    var message = string.Format(Properties.Resources.Inserted0Of1Rows, rowIndex, data.Count);
                    // BeginInvoke runs the callback asynchronously, so the insert loop does not
                    // wait for it.
                    progress.BeginInvoke(message, perentage, null, null);
                }
            }
        }

        /// <summary>
        /// Removes the column.
        /// </summary>
        /// <param name="sqlConnection">The SQL connection.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="columnsToRemove">The columns to remove.</param>
        public static void RemoveColumn(this DbConnection sqlConnection, string tableName, IEnumerable<DataColumn> columnsToRemove)
        {
            // Same empty check as AddColumns: no columns means no statement.
            int count = 0;
            var sb = new StringBuilder();
            foreach (var column in columnsToRemove)
            {
                // Only names are listed, all dropped in one clause, as "[A],[B]".
                sb.Append(string.Format("[{0}],", column.Name));
                count++;
            }

            if (count == 0)
            {
                return;
            }

            var deleteCmd = sqlConnection.CreateCommand();
            deleteCmd.CommandType = CommandType.Text;
            var columns = sb.ToString().TrimEnd(',');
            deleteCmd.CommandText = string.Format(@"ALTER TABLE {0} DROP COLUMN 
{1}
{2}", tableName, columns, Environment.NewLine);

            try
            {
                deleteCmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // A failed DROP is logged as a warning and swallowed.
                logger.WarnException("Service Database:" + tableName, e);
            }
        }

        /// <summary>
        /// Selects the and convert data.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="columns">The columns.</param>
        /// <returns>Data table with converted values.</returns>
        public static List<List<object>> SelectAndConvertData(this DatabaseBase database, string tableName, IEnumerable<DataColumn> columns)
        {
            var data = new List<List<object>>();

            // Every given column is selected, auto-increment ones included, so reader positions
            // match the columns sequence.
            var colNames = columns.Select(d => string.Format("[{0}]", d.Name)).ToList();
            var colNamesCommaDelimited = string.Join(",", colNames);

            var selectCmd = database.Connection.CreateCommand();
            selectCmd.CommandType = CommandType.Text;
            selectCmd.CommandText = "SELECT " + colNamesCommaDelimited + " FROM [" + tableName + "]";

            DbDataReader reader = null;
            try
            {
                reader = selectCmd.ExecuteReader();
                // Non-T-SQL databases return early on an empty result; for T-SQL the loop yields
                // the same empty list because Read returns false at once. Either way the finally
                // block disposes the reader.
                if (!database.IsTSql && !reader.HasRows)
                {
                    return data;
                }

                var countCols = reader.FieldCount;

                while (reader.Read())
                {
                    var row = new List<object>();
                    for (var i = 0; i < countCols; i++)
                    {
                        // Starts as an empty string, so a non-null value whose column type is none
                        // of the five handled below stays string.Empty.
                        object item = string.Empty;
                        // Maps the reader position back to its DataColumn to pick the target type.
                        var col = columns.ElementAtOrDefault(i);
                        var type = col.DataType;
                        try
                        {
                            var value = reader.GetValue(i);
                            if (Convert.IsDBNull(value))
                            {
                                // DBNull becomes a plain null here, whereas GetDefaultValue
                                // returns DBNull.Value for nullable columns.
                                item = null;
                            }
                            else if (type == typeof(bool))
                            {
                                item = Convert.ToBoolean(value);
                            }
                            else if (type == typeof(int))
                            {
                                item = Convert.ToInt32(value);
                            }
                            else if (type == typeof(double))
                            {
                                item = Convert.ToDouble(value);
                            }
                            else if (type == typeof(string))
                            {
                                // Strings are kept exactly as the reader returned them.
                                item = value;
                            }
                            else if (type == typeof(DateTime))
                            {
                                item = Convert.ToDateTime(value);
                            }
                        }
                        catch (InvalidCastException cast)
                        {
                            logger.TraceException("Database converting", cast);
                            // A cast failure falls back to the column's default from
                            // GetDefaultValue.
                            item = GetDefaultValue(col);
                        }
                        catch (Exception e)
                        {
                            logger.Trace("Database converting", e);
                            // Other conversion errors also fall back: a non-nullable int column
                            // holding "abc" makes Convert.ToInt32 throw FormatException, and the
                            // value becomes 0.
                            item = GetDefaultValue(col);
                        }

                        row.Add(item);
                    }

                    data.Add(row);
                }

                reader.Close();
            }
            catch (Exception e)
            {
                // Any failure is logged at Info level and passed on to the caller.
                logger.InfoException("Service Database:" + tableName, e);
                throw;
            }
            finally
            {
                // reader is still null when ExecuteReader itself threw.
                if (reader != null)
                {
                    reader.Dispose();
                }
            }

            return data;
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <returns>DBNull.Value in case of nullable values.</returns>
        private static object GetDefaultValue(DataColumn column)
        {
            // Nullability is checked first, so a nullable int column gets DBNull.Value, not 0.
            if (column.IsNullable)
            {
                return DBNull.Value;
            }

            if (column.DataType.IsValueType)
            {
                // Yields the type's default, such as 0, false or DateTime.MinValue.
                return Activator.CreateInstance(column.DataType);
            }
            
            if (column.DataType == typeof(string))
            {
                return string.Empty;
            }

            // Any other reference type defaults to null.
            return null;
        }
    }
}
