/*
 * Exposes a database query's result rows as an OPC UA variable holding a two-dimensional string
 * array. The constructor and Bind both fill the node with converted results. Bind also subscribes
 * to the query's DataChanged event, whose handler refreshes the value and timestamp and notifies
 * subscribers, and Unbind removes that subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caching;
using Cognex.Designer.Database;
using Opc.Ua;
using Opc.Ua.Server;

namespace ComponentNodes
{
    internal class QueryNodeBinding : NodeBinding<IQuery, BaseVariableState>
    {
        private readonly ServerSystemContext m_serverSystemContext;

        public QueryNodeBinding(IQuery query, BaseVariableState node,
            ServerSystemContext serverSystemContext)
            : base(query, node)
        {
            m_serverSystemContext = serverSystemContext;

            // The constructor only sets the initial value; updates start arriving only after Bind
            // subscribes.
            var results = query.QueryResults;
            node.Value = ToArray(results);
        }

        internal override void Unbind()
        {
            Source.DataChanged -= OnDataChanged;
        }

        internal override void Bind()
        {
            var results = Source.QueryResults;
            State.Value = ToArray(results);

            Source.DataChanged += OnDataChanged;
        }

        /// <summary>
        /// Each row's ItemArray becomes one row of the result, and the column count comes from the
        /// first row; for example 3 rows of 2 items give a [3,2] array. Null input, zero rows or
        /// any exception, such as a null item or a row shorter than the first, yield null.
        /// </summary>
        private static String[,] ToArray(IEnumerable<DataRow> results)
        {
            try
            {
                if (results == null)
                {
                    return null;
                }
                var intermediate = results.Select(row => (Object[])row.ItemArray).ToArray();
                // 2D array
                var destFirst = intermediate.Length;
                if (destFirst == 0)
                {
                    return null;
                }
                var destSecond = intermediate[0].Length;
                var ret = new String[destFirst, destSecond];
                for (int ii = 0; ii < destFirst; ++ii)
                {
                    for (int jj = 0; jj < destSecond; ++jj)
                    {
                        ret[ii, jj] = intermediate[ii][jj].ToString();
                    }
                }
                return ret;
            }
            catch
            {
                return null;
            }
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            var results = Source.QueryResults;

            State.Value = ToArray(results);
            State.Timestamp = DateTime.Now;
            // ClearChangeMasks reports the new value to monitored items, so without it clients
            // would not see the update.
            State.ClearChangeMasks(m_serverSystemContext, false);
        }
    }
}
