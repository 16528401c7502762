/*
 * Builds and runs text SQL commands on a DbConnection as extension methods: creating and dropping
 * tables, adding and dropping columns, reading a table into lists of converted values, and
 * inserting rows through one reused parameterized command. Table and column names are wrapped in
 * double quotes and passed through EscapeIdentifier, while SQL type names and DbTypes come from
 * SqlTypeConversions. The lists of values read by SelectAndConvertData follow the order of the
 * given columns, and InsertInto expects rows in the same full-column layout. Most failures are
 * logged through the shared class logger and swallowed, but CreateTable lets errors reach the
 * caller and SelectAndConvertData logs and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;

namespace Cognex.Designer.Database.Internal
{
    /// <summary>
    /// This class contains all queries, related with operations with tables: creation, insertion, deletion and others
    /// </summary>
    internal static class Queries
    {
        /// <summary>
        /// Shared by the query methods to record failures at info or trace level.
        /// </summary>
        private static readonly NLog.Logger Logger = SystemLog.GetCurrentClassLogger();

        #region Public methods
        /// <summary>
        /// Creates sql table from table
        /// </summary>
        /// <param name="sqlConnection">Connection</param>
        /// <param name="tableName">Name of the table</param>
        /// <param name="columns">Columns of the table</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateTable(this DbConnection sqlConnection, string tableName, IEnumerable<DataColumn> columns)
        {
            DbCommand query = sqlConnection.CreateCommand();
            query.CommandType = CommandType.Text;

            StringBuilder builder = new StringBuilder();

            // Each column becomes a fragment of the form "Name" <type>, plus the primary key
            // clause for an auto-increment column, followed by a comma; Id (auto-increment) and
            // Name give "Id" <type> NOT NULL PRIMARY KEY AUTOINCREMENT,"Name" <type>, before the
            // trailing comma is trimmed.
            foreach (var column in columns)
            {
                builder.Append(string.Format("\"{0}\"", EscapeIdentifier(column.Name)));
                builder.Append(' ');
                builder.Append(SqlTypeConversions.GetSQLDbTypeName(column.DataType));

                if (column.Index.IsAutoIncrement)
                {
                    builder.Append(' ');
                    builder.Append("NOT NULL PRIMARY KEY AUTOINCREMENT");
                }
                builder.Append(',');
            }

            string inner = builder.ToString().TrimEnd(',');
            query.CommandText = string.Format("CREATE TABLE \"{0}\" ({1});", EscapeIdentifier(tableName), inner);

            // There is no try block here, so a failed CREATE TABLE reaches the caller.
            query.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes table
        /// </summary>
        /// <param name="sqlConnection">Connection</param>
        /// <param name="tableName">Name of the table</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeleteTable(this DbConnection sqlConnection, string tableName)
        {
            DbCommand query = sqlConnection.CreateCommand();
            query.CommandType = CommandType.Text;
            // The table name is escaped and double-quoted in the same way as in CreateTable.
            query.CommandText = "DROP TABLE \"" + EscapeIdentifier(tableName) + "\"";
            // A failed drop is logged at info level and not passed on, so the caller carries on
            // either way.
            try
            {
                query.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Logger.InfoException("Cannot Delete table: " + tableName, ex);
            }
        }
        #endregion

        #region Internal methods

        #region Table(|s) updating
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddColumns(this DbConnection sqlConnection, string tableName, IEnumerable<DataColumn> columnsToRemove, Action<string, int> progress = null)
        {
            DbCommand query = sqlConnection.CreateCommand();
            query.CommandType = CommandType.Text;
            int count = 0;

            StringBuilder builder = new StringBuilder();
            // Each column fragment uses the same name, type and auto-increment form as in
            // CreateTable.
            foreach (var column in columnsToRemove)
            {
                builder.Append(string.Format("ALTER TABLE \"{0}\" ADD COLUMN ", EscapeIdentifier(tableName)));
                builder.Append(string.Format("\"{0}\"", EscapeIdentifier(column.Name)));
                builder.Append(' ');
                builder.Append(SqlTypeConversions.GetSQLDbTypeName(column.DataType));

                if (column.Index.IsAutoIncrement)
                {
                    builder.Append(' ');
                    builder.Append("NOT NULL PRIMARY KEY AUTOINCREMENT");
                }
                // Each column gets its own ALTER TABLE statement, ended by a semicolon and a line
                // break.
                builder.AppendLine(";");

                count++;
            }

            // An empty column sequence sends nothing to the database.
            if (count == 0)
            {
                return;
            }
            // One ADD COLUMN statement is sent per column, and any failure is only logged.
            query.CommandText = builder.ToString();

            try
            {
                query.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Logger.InfoException("Cannot Add columns from table: " + tableName, ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RemoveColumn(this DbConnection sqlConnection, string tableName, IEnumerable<DataColumn> columnsToRemove)
        {
            DbCommand query = sqlConnection.CreateCommand();
            int count = 0;
            query.CommandType = CommandType.Text;

            StringBuilder builder = new StringBuilder();
            // All columns go into one ALTER TABLE statement as comma-separated clauses, for
            // example ALTER TABLE T DROP COLUMN "a",DROP COLUMN "b" once the last comma is
            // trimmed.
            foreach (var column in columnsToRemove)
            {
                builder.Append(string.Format("DROP COLUMN \"{0}\",", EscapeIdentifier(column.Name)));
                count++;
            }

            // With no columns, no statement is sent.
            if (count == 0)
            {
                return;
            }

            string inner = builder.ToString().TrimEnd(',');
            query.CommandText = string.Format("ALTER TABLE {0} {1} {2}", tableName, inner, Environment.NewLine);

            // A failed drop of the columns is logged and not passed on.
            try
            {
                query.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Logger.InfoException("Cannot Remove columns from table: " + tableName, ex);
            }
        }
        #endregion


        #region Selecting and load data
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<List<object>> SelectAndConvertData(this Database database, string tableName, IEnumerable<DataColumn> columns)
        {
            var rows = new List<List<object>>();

            // The SELECT lists the columns in the order given, so reader field idx lines up with
            // position idx in columns.
            List<string> exprs = columns.Select(item => string.Concat("\"", EscapeIdentifier(item.Name), "\"")).ToList();
            var columnNames = string.Join(", ", exprs);

            DbCommand query = database.Connection.CreateCommand();
            query.CommandType = CommandType.Text;
            query.CommandText = "SELECT " + columnNames + " FROM \"" + EscapeIdentifier(tableName) + "\"";

            DbDataReader reader = null;
            try
            {
                reader = query.ExecuteReader();

                // On a connection that is not T-SQL, an empty result returns the empty list at
                // once; on T-SQL the read loop simply finds no rows.
                if (!database.IsTSql && !reader.HasRows)
                {
                    return rows;
                }

                int fieldCount = reader.FieldCount;
                while (reader.Read())
                {
                    var row = new List<object>();
                    for (int idx = 0; idx < fieldCount; ++idx)
                    {
                        // Starts as an empty string, which is what remains when the column type is
                        // not bool, int, double, string or DateTime.
                        object newItem = string.Empty;

                        // Column metadata is looked up by position, which relies on the SELECT
                        // order matching the columns sequence.
                        DataColumn column = columns.ElementAtOrDefault(idx);
                        Type dataType = column.DataType;

                        try
                        {
                            object value = reader.GetValue(idx);

                            // A database NULL becomes a C# null rather than DBNull.Value.
                            if (Convert.IsDBNull(value))
                            {
                                newItem = null;
                            }
                            else if (dataType == typeof(bool))
                            {
                                newItem = Convert.ToBoolean(value);
                            }
                            else if (dataType == typeof(int))
                            {
                                newItem = Convert.ToInt32(value);
                            }
                            else if (dataType == typeof(double))
                            {
                                newItem = Convert.ToDouble(value);
                            }
                            else if (dataType == typeof(string))
                            {
                                // Strings are kept as read, with no conversion.
                                newItem = value;
                            }
                            else if (dataType == typeof(DateTime))
                            {
                                newItem = Convert.ToDateTime(value);
                            }
                        }
                        catch (System.InvalidCastException icEx)
                        {
                            // A value that cannot be converted, such as text in an int column, is
                            // replaced by the column's fallback from GenerateObject, so the rest
                            // of the row is still read.
                            Logger.TraceException("Cannot convert object to target type", icEx);
                            newItem = GenerateObject(column);
                        }
                        catch (Exception ex)
                        {
                            Logger.Trace("Exception while reading data", ex);
                            newItem = GenerateObject(column);
                        }
                        row.Add(newItem);
                    }
                    rows.Add(row);
                }

                reader.Close();
            }
            catch (Exception ex)
            {
                // Any failure while querying or reading is logged and passed on to the caller.
                Logger.InfoException("Cannot Update Select data from: " + tableName, ex);
                throw;
            }
            finally
            {
                // The reader is disposed here whether the read succeeded or threw.
                reader?.Dispose();
            }

            return rows;
        }

        /// <summary>
        /// Gives the fallback for a value that could not be read: DBNull.Value for a nullable
        /// column, a default instance for a value type (0 for int, false for bool,
        /// DateTime.MinValue for DateTime), an empty string for string, and null otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object GenerateObject(DataColumn column)
        {
            if (column.IsNullable)
            {
                return DBNull.Value;
            }

            if (column.DataType.IsValueType)
            {
                return Activator.CreateInstance(column.DataType);
            }

            if (typeof(string) == column.DataType)
            {
                return "";
            }

            return null;
        }
        #endregion

        #region Inserting table

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InsertInto(this DbConnection sqlConnection, IDatabase database, string tableName, List<DataColumn> columns, List<List<object>> data, Action<string, int> progress = null)
        {
            // Auto-increment columns are left out of the column list, so the database assigns
            // their values.
            List<string> exprs = columns.Where(m => !m.Index.IsAutoIncrement).Select(m => string.Concat("\"", EscapeIdentifier(m.Name), "\"")).ToList();
            string columnNames = string.Join(", ", exprs);

            // The progress step is one percent of the row count, truncated: 250 rows give 2, so
            // progress is reported every second row, and fewer than 100 rows give 0, which turns
            // progress reporting off.
            int delta = (int)(data.Count / 100.0);

            DbCommand query = sqlConnection.CreateCommand();
            query.CommandType = CommandType.Text;

            string names = "";
            int i = 0;

            // Adds one parameter per column that is not auto-increment, named after the column's
            // position among all columns; with Id (auto-increment), Name and Value the names are
            // @p1 and @p2.
            foreach (DataColumn column in columns)
            {
                if (!column.Index.IsAutoIncrement)
                {
                    DbParameter parameter = database.CreateParameter();
                    parameter.ParameterName = "@p" + i;
                    parameter.DbType = SqlTypeConversions.GetDbType(column.DataType);

                    query.Parameters.Add(parameter);

                    names = names + parameter.ParameterName + ",";
                }
                i++;
            }

            names = names.TrimEnd(',');

            string escapedTableName = EscapeIdentifier(tableName);
            // The column list and the values list both skip the auto-increment columns. The
            // SELECT MAX result is not read, since the command runs through ExecuteNonQuery.
            query.CommandText = $@"INSERT INTO ""{escapedTableName}"" ({columnNames}) 
                VALUES ({names}); SELECT MAX(""Id"") FROM ""{escapedTableName}""";

            // The same command and parameter objects serve every row; only the parameter values
            // change.
            for (int k = 0; k < data.Count; k++)
            {
                var dataItem = data[k];

                try
                {
                    // i walks every column and indexes the row's full layout, while idx walks only
                    // the parameters, so each row needs a value for every column and the values at
                    // auto-increment positions are ignored.
                    i = 0;
                    int idx = 0;
                    foreach (DataColumn column in columns)
                    {
                        if (!column.Index.IsAutoIncrement)
                        {
                            DbParameter parameter = query.Parameters[idx];
                            parameter.Value = dataItem[i];
                            idx++;
                        }
                        i++;
                    }
                    query.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // A row that fails to insert is logged and skipped, and the loop goes on with
                    // the next row.
                    Logger.InfoException("Cannot Update SqlInsert table: " + tableName, ex);
                };

                if (delta != 0 && k%delta == 0)
                {
                    if (progress != null)
                    {
                        // The percentage counts the rows before row k: with 250 rows, k = 50 gives
                        // 20, and since k stops at data.Count - 1, 100 is never reported.
                        int i100 = (int) ((100 * k)/(double) data.Count);
                        string text = String.Format("Inserting row {0} of {1}", k, data.Count);
                        progress.Invoke(text, i100);
                    }
                }

            }
        }
        #endregion

        #endregion

        private static string EscapeIdentifier(string name)
        {
            // Doubles each double quote so the name can sit inside a double-quoted identifier: a"b
            // becomes a""b, and null stays null.
            return name == null ? null : name.Replace("\"", "\"\"");
        }
    }
}
