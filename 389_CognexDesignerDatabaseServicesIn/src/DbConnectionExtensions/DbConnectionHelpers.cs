/*
 * Builds SQL text commands from lists of DataColumn and runs them on an open connection, so
 * callers can create, drop, extend, fill and read tables. Each command is assembled with a
 * StringBuilder or string.Format from column names and from the type names that SqlTypeConversions
 * supplies. InsertRows prepares one parameterized command and reuses it for every row. SelectRows
 * turns each field back into its column's DataType. Most failures are logged through the shared
 * Log and swallowed rather than thrown; CreateTableStrict is the one helper that lets a failing
 * command throw to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.Database.Services.Properties;
using Cognex.Diagnostics.Logging;
using System.Runtime.CompilerServices;
using System.Data.Common;
using DataColumn = Cognex.Designer.Database.DataColumn;


namespace DbConnectionExtensions
{
    internal static class DbConnectionHelpers
    {
        /// <summary>
        /// Set once in the static constructor and shared by every helper, it records the failures
        /// that the helpers catch instead of rethrowing.
        /// </summary>
        private static readonly ILogger Log;

        /// <summary>
        /// Builds one definition per column from the column's name, the SQL type name for its
        /// DataType and an extra clause for auto-increment columns. It returns without touching the
        /// database when the sequence is empty. An execution error is only logged as a warning with
        /// the table name, so the caller cannot tell from this call whether the table exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateTable(this DbConnection d, string m, IEnumerable<DataColumn> o, Action<string, int> p = null)
        {
            // Counts the columns, because zero columns would produce a command with an empty
            // definition list.
            int t = 0;
            var @as = new StringBuilder();
            foreach (DataColumn bh in o)
            {
                @as.Append("[" + bh.Name + "$Z 65hr4IyPtoYN7LpV59IG3PiH$Y8SZb0XvqJKF7S1i2yJHennOLRzI4hTIm$FeJT+565");
                @as.Append(' ');
                @as.Append(SqlTypeConversions.GetSQLDbTypeName(bh.DataType));
                if (bh.Index.IsAutoIncrement)
                {
                    @as.Append(" ");
                    @as.Append("8I20IgIzxR752bU55wQJ823gKi$PNNp9gwaE9LpX47bc1Up8C9pu3xFwDI9BcYvE21Yn57KsCp4$OUSk12 ");
                }

                @as.AppendLine(",");
                t++;
            }

            if (t == 0)
            {
                return;
            }

            DbCommand be = d.CreateCommand();
            be.CommandType = CommandType.Text;
            string bf = @as.ToString().Trim().TrimEnd(new char[] { ',' });
            // The table name, the joined definitions and Environment.NewLine are passed as the
            // format arguments.
            be.CommandText = string.Format(
                "81oex4HXCxatwOC0HdG74lgO1hYwR368QoweIuJu3$7K4G3aYxqjGi8joOPIgYnJ5MkFmST8Uav1GF31SceCV0qrttH1$HMYth61F0YpMzShazPRUe5RFN4KCAv45oba2 RzX3ZEYzP7nzFTmvaDtqvsZFNEmzkwQdSYxMoWzBgHMRZ9efUX15NociaFAWn 71Hffiw6dx2dTI7MK9pMUVZk$4RJGrAcM4aMN69N9Ymf3Kec7Ke29oA13HlJeqYjY7tTzLJvirmugXE_f1xabmrs19hEwggRYv7ugHufhtV4MK$R0 {1}71z9n6DFQ6wWcLj45w2985H$1cmRljcFD3DzLyikInT386c0heIO$iwtZI15X4vOShJNMSnIpyGt5Z780dlZmatzrphJn1 ({2}0E7rp4xApzpsfhpXr4FJ1BC18AxDjrw17EhbR1qgQ05Ip45wiKwnHnj35Sfvx"
                , m
                , bf
                , Environment.NewLine);
            try
            {
                be.ExecuteNonQuery();
            }

            catch (Exception bi)
            {
                Log.WarnException("6sV3RXzBbbvSv3qr3Vs6Xs1311qHV2ceg3YBApndOh 0CFXaRqtpcpSCFP&amp;1GfQi0WxSXg5d14PPpNs#Ooxom 3Jx6bgfrYlu4PYh0cDppIKtCr" + m, bi);
            }
        }

        /// <summary>
        /// Builds the same kind of definitions as CreateTable but on a single line, does not check
        /// for an empty column list, and lets any exception from ExecuteNonQuery reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateTableStrict(this DbConnection d, string m, IEnumerable<DataColumn> o)
        {
            DbCommand p = d.CreateCommand();
            p.CommandType = CommandType.Text;
            var t = new StringBuilder();
            foreach (DataColumn bf in o)
            {
                t.Append(string.Format("9 [n3wb CKylyNX6MoO3KoVg0PKK$3280KgzVL87fZf20sEtw2KqKB6BEpvZFzD#y3TWiBVOLLFt8xapONTo$UhtUcBwqc8f19l]", bf.Name));
                t.Append(" ");
                t.Append(SqlTypeConversions.GetSQLDbTypeName(bf.DataType));
                if (bf.Index.IsAutoIncrement)
                {
                    t.Append(" ");
                    t.Append("SRI3Oilt2A8ifsIxz$kC0k1Cg4UfS9C6P7pIt2j9Budaswsxo6TaplrrSrZ6xaolsCtKG7140j0$GhnRZ");
                }

                t.Append(",");
            }

            // With no newlines appended, TrimEnd alone removes the final comma, e.g. "[A] INT,[B]
            // TEXT," becomes "[A] INT,[B] TEXT".
            string @as = t.ToString().TrimEnd(new char[] { ',' });
            p.CommandText = string.Format("KCwoGLLDmIAc6cqUB1Zt167nc7IfX3N8xs1EsnbuZy7aYxtn8CPS4caN8HlUvXLE@0F0hHT@Fp3IzUaTUB15Dxk4KcCjYdx6c01wmBDj p68a6dATJMBwDST74IMses3PriPsWRA4396MKpQGodeRkfCSxqjH 6ZslEHWBMAw54B7ygTWk2s5j791KwjiW85n3MYethJ93S[5enEty$0vbALNUMPDTFf9IUv3 ({1})"
            , m
            , @as);
            p.ExecuteNonQuery();
        }

        /// <summary>
        /// The table name is appended directly to the command text. A failure, such as a missing
        /// table, is logged only at info level and is not reported to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DropTable(this DbConnection d, string m)
        {
            DbCommand o = d.CreateCommand();
            o.CommandType = CommandType.Text;
            o.CommandText = "4JMOnUuEXzmOaLf6MM@cDlysv1CrT$syObtyB01Z13yByEZFGSUInV1fdqita@L6Cn4THuuIMCq1"
             + m;
            try
            {
                o.ExecuteNonQuery();
            }

            catch (Exception p)
            {
                Log.InfoException("X5L2@AezJd7dp68kjszpDCBSOwMQ5FKKtWYtwFv8duIbyIXLi85BcyYpCvw9q9aT4haYRPlWNMnKF4Uq" + m, p);
            }
        }

        /// <summary>
        /// Prepares one command with one parameter per non-auto-increment column, created through m
        /// so the parameter type matches the database. It then reuses that command for every row,
        /// changing only the parameter values. Each row runs on its own: a failing row is logged
        /// and the loop moves on, so some rows may be inserted and others not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InsertRows(this DbConnection d, IDatabase m, string o, List<DataColumn> p, List<List<object>> t, Action<string, int> @as = null)
        {
            var be = p.Select(bk => "[" + bk.Name + "]").ToList();
            string bf = string.Join(",", be);
            // Sets the progress step to one percent of the row count, rounded down, e.g. 250 rows
            // gives 2. With fewer than 100 rows the step is 0, which turns progress reporting off.
            int bg = (int)(t.Count / 100d);
            DbCommand bh = d.CreateCommand();
            bh.CommandType = CommandType.Text;
            string bi = "";
            int bj = 0;
            foreach (DataColumn bl in p)
            {
                if (!bl.Index.IsAutoIncrement)
                {
                    DbParameter bm = m.CreateParameter();
                    // Each parameter name is a fixed prefix plus the column name, and the same
                    // name is added to the value list placed in the command text.
                    bm.ParameterName = "y1SSbnbYfTW3R3PFJzg0R7xgW6SpXKSzPhrAQc7DK8 II9dozbVE1lNQKecakc0BZZq9BKO0PnWx6m5D" + bl.Name;
                    bm.DbType = SqlTypeConversions.GetDbType(bl.DataType);
                    bh.Parameters.Add(bm);
                    bi = bi + bm.ParameterName + ",";
                }

                bj++;
            }

            bi = bi.TrimEnd(new char[] { ',' });
            bh.CommandText = string.Format(
                    "mz93cBkDuj7D4DExSBrxDI$91td0f4D@yL0c5hkSEXFHUGsxf902Lx41lGpcDm9$eH5NbbzaHVET5V7DpA5B9RNTKNv0AZ2NQfK@CxWJNaSafNuk DCbi79 ydbWh6csHr4@q3AHf@eFlKolKqImnS8v3RMRcevc19jYX$WH51m1YNv82RZb8G91MIK08eA WtRNKl2hWmhMMdFFtJJeN537xKG10dLf0u Uss45I03@HyE2tkYcER$K1sDwL7jJb06mx906m519q8v BUxdD3U17HT$sJcw3gv7kAJ8@kOp xz3cxgs4nWPY7sIL"
                    , o
                    , bf
                    , bi);
            for (int bn = 0; bn < t.Count; bn++)
            {
                List<object> bo = t[bn];
                try
                {
                    // bj indexes the row's values by column position and bp indexes the
                    // parameters, so the two drift apart after each auto-increment column. Rows
                    // must therefore hold a slot for every column. For columns Id (auto), Name and
                    // Age, the row [x, "a", 3] sets parameter 0 to "a" and parameter 1 to 3.
                    bj = 0;
                    int bp = 0;
                    foreach (DataColumn bw in p)
                    {
                        if (!bw.Index.IsAutoIncrement)
                        {
                            // A row shorter than the column list throws here, and the catch below
                            // logs it and skips that row.
                            bh.Parameters[bp].Value = bo[bj];
                            bp++;
                        }

                        bj++;
                    }

                    bh.ExecuteNonQuery();
                }

                catch (Exception bq)
                {
                    Log.WarnException("020AmAjrfED8s8neelRknZA7wVTdB2Fkce69sJqL88uX@uNF@z@Me1BI@0G9JoZAmLp07g5DD818Q9IF1l2qZwhL" + o, bq);
                }

                // Reports progress whenever the row index is a multiple of the step. For 250 rows,
                // row 124 reports 100*124/250 = 49 percent. BeginInvoke runs the callback
                // asynchronously without waiting for it, and since the last index is Count-1, 100
                // percent is never reported.
                if (bg != 0 && bn % bg == 0 && @as != null)
                {
                    int br = (int)(100 * bn / (double)t.Count);
                    string bs = string.Format(Resources.Inserted0Of1Rows, bn, t.Count);
                    @as.BeginInvoke(bs, br, null, null);
                }
            }
        }

        /// <summary>
        /// Formats one fragment per column using only the column name, returns without a command
        /// when there are none, and logs execution failures as warnings with the table name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddColumns(this DbConnection d, string m, IEnumerable<DataColumn> o)
        {
            int p = 0;
            var t = new StringBuilder();
            foreach (DataColumn bg in o)
            {
                t.Append(string.Format("b3aes5ba2cb7ff4y3de5un7eyuynM$ y9CIzhVYQd5 ( [+Y1MjRFi7wOGnDhCb8ayhhk0Ye4KUBR7tS5GL3hv7uR8zMuz@KQNDWQsO7#7WxDbkYrB68n]{0}>C32pMgLOUgHUW0t1LtRpJ@Jmjl9g4@1B5 ", bg.Name));
                p++;
            }

            if (p == 0)
            {
                return;
            }

            DbCommand @as = d.CreateCommand();
            @as.CommandType = CommandType.Text;
            string be = t.ToString().TrimEnd(new char[] { ',' });
            // The table name, the joined fragments and Environment.NewLine are passed as the
            // format arguments.
            @as.CommandText = string.Format(
                "b5HV5ebHl3w9zCM630GBeejqgfFQGW7X7Fx4U8vKtciXyu$jLcBD6ncYOT4uROPWKG7F77@qinSeRz5QJctsNsj07b6a3CsZ5SNwXkhE0iuxf5W83NSxfOde z$1Nzu5@2WciRgkt0HZm{2}Ug5uu11@aXF MJ CGz6r5@GUcrAjU8Xs4CKn7JTgV06so6@C17O5tB1N4qtdx96{2} {2})"
                , m
                , be
                , Environment.NewLine);
            try
            {
                @as.ExecuteNonQuery();
            }

            catch (Exception bh)
            {
                Log.WarnException("oh5NK Wx46C4kYPdyKcS3vM6keYcwnKpZPNrj45uvNhOJM4SE040nx0vgFEsJ9LTcg0dmkC1fLEK4I8rq" + m, bh);
            }
        }

        /// <summary>
        /// Queries the given columns of table m over d.Connection and returns one list per row.
        /// Each field is converted to the DataType of the column at the same position in o.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<List<object>> SelectRows(this DatabaseBase d, string m, IEnumerable<DataColumn> o)
        {
            var p = new List<List<object>>();
            List<string> t = o.Select(bk => "[" + bk.Name + "]").ToList();
            string @as = string.Join(",", t);
            DbCommand be = d.Connection.CreateCommand();
            // Joins the fixed text, the bracketed column list, more fixed text, the table name and
            // a closing bracket.
            be.CommandText = string.Concat("BcZoibEedlkQD2$ LIF4x3LuUbegGhY2BnwRcHtfb9ukmchbl SFROM [mW16b3bAR3EV3JOkdlasP0GIU7ZgGskTunAct0CCnR1ipRnJvzEaFiijVggSj3prOiqULscMicjR15QJVu94y5Xmd0QEE5Jpm0Ahe@xOpHy0ftFaPGmW@xUd] "
                , @as
                , "$CCEOaGBK6Ks2kFfN2xobrKLT1PIT0xk$P8evo27v5eFjiJ1FNtdT7Nm03mSlT94gu7LFBCGGEJouc1NH8npMtX5b5VCu@RTzLFeNpugHCRW K6uLMEn1APP4TPYHrZ6n@St7zDv8NR8bze7hl09U 9kvX3OJBXLMpJV53kT@6Dlh8NV7PNq2xr79UftQgHw[l2I6vFTr7vboa4S3yDOJRpZ17WiUf6aILQ8X35YOMCr5niFyFRoG7[prDDvii99h3ilRzCXBKrL1eQW7w91yi9y2WZJRjVND7v0QquktYBgRLLfXkWJQzE9 9BFmfcci66fPJw9l45vZb#jZhox4bcdPTVrob50E40oXAcTDHrmax34mea459wpZXpgGzmNT6Gv $"
                , m
                , "]");
            be.CommandType = CommandType.Text;
            DbDataReader bf = null;
            try
            {
                bf = be.ExecuteReader();
                // On a non-T-SQL database a result with no rows returns the empty list at once,
                // and the finally block still closes the reader. On T-SQL the read loop simply
                // runs zero times.
                if (!d.IsTSql && !bf.HasRows)
                {
                    return p;
                }

                int bg = bf.FieldCount;
                while (bf.Read())
                {
                    var bi = new List<object>();
                    for (int bj = 0; bj < bg; bj++)
                    {
                        object bk = string.Empty;
                        DataColumn bl = o.ElementAtOrDefault(bj);
                        Type bm = bl.DataType;
                        try
                        {
                            object bn = bf.GetValue(bj);
                            // A database null becomes a plain null, whereas a failed conversion on
                            // a nullable column yields DBNull.Value from GetDefaultValue, so
                            // callers may see both.
                            if (Convert.IsDBNull(bn))
                            {
                                bk = null;
                            }

                            else if (bm == typeof(bool))
                            {
                                bk = Convert.ToBoolean(bn);
                            }

                            else if (bm == typeof(int))
                            {
                                bk = Convert.ToInt32(bn);
                            }

                            else if (bm == typeof(double))
                            {
                                bk = Convert.ToDouble(bn);
                            }

                            else if (bm == typeof(string))
                            {
                                bk = bn;
                            }

                            else if (bm == typeof(DateTime))
                            {
                                bk = Convert.ToDateTime(bn);
                            }
                        }

                        catch (InvalidCastException bo)
                        {
                            // When a value cannot be converted, the column's default takes its
                            // place so that the row keeps its full width.
                            Log.TraceException("tQXDLuexY9ltFSRxFUfQ2Q8KDJQiwb3m1W63hB@ni8ituH3LgWv710AF0FYA@R 84mMFLlMAghCD8@UCLpKTu2PilL@N1S5hePVZ2qr1ww4x9JQZNEE7p", bo);
                            bk = GetDefaultValue(bl);
                        }

                        catch (Exception bp)
                        {
                            // Other conversion errors also fall back to the default. For example,
                            // the text "abc" in an int column makes Convert.ToInt32 throw
                            // FormatException, which lands here rather than in the
                            // InvalidCastException handler.
                            Log.Trace("cGSlWBQJNqp5H9uON#NawVUyGwQRRAt3ygFNcc$d@m iC8IdfHVl4lQqTvVNlMyRoKpZqv29VCS", bp);
                            bk = GetDefaultValue(bl);
                        }

                        bi.Add(bk);
                    }

                    p.Add(bi);
                }

                // The reader is closed here on the success path; the finally block below also
                // closes it on early return or error.
                bf.Close();
            }

            catch (Exception bq)
            {
                // Rows read before the failure stay in p and are returned after the finally block
                // closes the reader.
                Log.InfoException("M5m9b6gJsok21RdCycHrgkpZloZo3c$QQx9ghyKjr@9Lrg@Qm" + m, bq);
            }

            finally
            {
                if (bf != null)
                {
                    bf.Close();
                }
            }

            return p;
        }

        /// <summary>
        /// Nullable columns get DBNull.Value. Value types get their default instance, e.g. 0 for
        /// int, false for bool and DateTime.MinValue for DateTime. Strings get an empty string, and
        /// other reference types get null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object GetDefaultValue(DataColumn d)
        {
            if (d.IsNullable)
            {
                return System.DBNull.Value;
            }

            if (d.DataType.IsValueType)
            {
                return Activator.CreateInstance(d.DataType);
            }

            if (d.DataType == typeof(string))
            {
                return "";
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DbConnectionHelpers()
        {
            Log = LogManager.GetLogger(typeof(DbConnectionHelpers));
        }
    }
}
