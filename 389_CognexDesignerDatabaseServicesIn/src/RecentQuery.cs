using System;
using System.Collections.Generic;
using System.Timers;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Database.Services.Internal
{
    /// <summary>
    /// Recent Query instance.
    /// </summary>
    internal class RecentQuery : ApplicationComponent, IQuery
    {
        /// <summary>
        /// Buffer of recent rows
        /// </summary>
        private readonly List<DataRow> buffer = new List<DataRow>();

        /// <summary>
        /// Tmer instance for the query.
        /// </summary>
        private readonly Timer timer;

        /// <summary>
        /// DataChanged backing fields.
        /// </summary>
        private EventHandler dataChanged;

        /// <summary>
        /// Backing field for the buffer size.
        /// </summary>
        private int bufferSize = 100;

        /// <summary>
        /// Backing field for update on parameter value changed enabled.
        /// </summary>
        private bool isUpdateOnParameterValueChangedEnabled;

        /// <summary>
        /// Backing field for update time.
        /// </summary>
        private System.DateTime lastUpdateTime;

        /// <summary>
        /// Backing field for number of rows to publish.
        /// </summary>
        private int numberRowsToPublish;

        /// <summary>
        /// Backing field for parameter value changed wait period.
        /// </summary>
        private int parameturValueChangedWaitPeriod;

        /// <summary>
        /// Backing field for reverse index.
        /// </summary>
        private bool reverseIndex;

        /// <summary>
        /// Backing field for the database table proxy.
        /// </summary>
        private readonly ITableProxy tableProxy;

        /// <summary>
        /// Initializes a new instance of the <see cref="RecentQuery"/> class.
        /// </summary>
        /// <param name="table">The table.</param>
        public RecentQuery(ITableProxy table)
        {
            tableProxy = table;
            timer = new Timer();
            // One-shot timer: each Start leads to at most one Elapsed and one Run.
            timer.AutoReset = false;
            timer.Elapsed += OnTimerEvent;
        }

        /// <summary>
        /// Occurs when [data changed].
        /// </summary>
        public event EventHandler DataChanged
        {
            // Combine builds a new delegate, and CompareExchange stores it only if no other thread
            // replaced the field in the meantime. Otherwise the loop retries from the current
            // value, so concurrent subscriptions are not lost.
            add
            {
                EventHandler previousHandler;
                var currentHandler = dataChanged;
                do
                {
                    previousHandler = currentHandler;
                    var newHandler = (EventHandler)System.Delegate.Combine(previousHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref dataChanged, newHandler, previousHandler);
                }
                while (currentHandler != previousHandler);
            }
            remove
            {
                EventHandler previousHandler;
                var currentHandler = dataChanged;
                do
                {
                    // Same retry loop as add, so a concurrent add or remove is not overwritten.
                    previousHandler = currentHandler;
                    var newHandler = (EventHandler)System.Delegate.Remove(previousHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref dataChanged, newHandler, previousHandler);
                }
                while (currentHandler != previousHandler);
            }
        }

        /// <summary>
        /// Gets or sets the size of the buffer.
        /// </summary>
        /// <value>
        /// The size of the buffer.
        /// </value>
        public int BufferSize
        {
            get => bufferSize;
            set => bufferSize = value;
        }

        /// <summary>
        /// Gets the data columns.
        /// </summary>
        /// <value>
        /// The data columns.
        /// </value>
        public DataColumnCollection DataColumns => Table.DataColumns;

        /// <summary>
        /// Gets or sets a value indicating whether [update on parameter value changed is enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [update on parameter value changed enabled]; otherwise, <c>false</c>.
        /// </value>
        public bool IsUpdateOnParameterValueChangedEnabled
        {
            get => isUpdateOnParameterValueChangedEnabled;
            set => isUpdateOnParameterValueChangedEnabled = value;
        }

        /// <summary>
        /// Gets the last update time.
        /// </summary>
        /// <value>
        /// The last update time.
        /// </value>
        public System.DateTime LastUpdateTime
        {
            get => lastUpdateTime;
            private set => lastUpdateTime = value;
        }

        /// <summary>
        /// Gets or sets the number rows to publish.
        /// </summary>
        /// <value>
        /// The number rows to publish.
        /// </value>
        public int NumberRowsToPublish
        {
            get => numberRowsToPublish;
            set => numberRowsToPublish = value;
        }

        /// <summary>
        /// Gets or sets the query parameter value changed wait period.
        /// </summary>
        /// <value>
        /// The query attribute value changed wait period.
        /// </value>
        public int ParameterValueChangedWaitPeriod
        {
            get => parameturValueChangedWaitPeriod;
            set => parameturValueChangedWaitPeriod = value;
        }

        /// <summary>
        /// Gets the name of the query.
        /// </summary>
        /// <value>
        /// The name of the query.
        /// </value>
        public string QueryName => "RecentQuery";

        /// <summary>
        /// Gets the query parameters.
        /// </summary>
        /// <value>
        /// The query parameters.
        /// </value>
        public QueryParameter[] QueryParameters => new QueryParameter[] { };

        /// <summary>
        /// Gets the query results.
        /// </summary>
        /// <value>
        /// The query results.
        /// </value>
        public DataRow[] QueryResults => buffer.ToArray();

        /// <summary>
        /// Gets the query text.
        /// </summary>
        /// <value>
        /// The query text.
        /// </value>
        public string QueryText => "";

        /// <summary>
        /// Gets or sets the reverse index.
        /// </summary>
        /// <value>
        /// The reverse index.
        /// </value>
        public bool ReverseIndex
        {
            get => reverseIndex;
            set => reverseIndex = value;
        }

        /// <summary>
        /// Gets the table.
        /// </summary>
        /// <value>
        /// The table.
        /// </value>
        public ITableProxy Table => tableProxy;

        /// <summary>
        /// Adds the row to buffer. 
        /// </summary>
        /// <param name="dataRow">The data row.</param>
        public void AddRowToBuffer(DataRow dataRow)
        {
            // The newest row sits at index 0 and the oldest rows drop off the end. With BufferSize
            // 3, adding d to [c,b,a] gives [d,c,b].
            buffer.Insert(0, dataRow);
            // A BufferSize of zero or less leaves the buffer empty after every add. A smaller
            // BufferSize only trims on the next add.
            while (buffer.Count > BufferSize)
            {
                buffer.RemoveAt(buffer.Count - 1);
            }

            // Raised on every added row, on the thread that called AddRowToBuffer.
            OnDataChanged();
        }

        /// <summary>
        /// Executes the non query.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>False.</returns>
        public bool ExecuteNonQuery(params QueryParameterValue[] parameters)
        {
            return false;
        }

        /// <summary>
        /// Executes the non query.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>False.</returns>
        public bool ExecuteNonQuery(params object[] parameters)
        {
            return false;
        }

        /// <summary>
        /// Executes the query.
        /// </summary>
        /// <returns>Query results.</returns>
        public DataRow[] ExecuteQuery()
        {
            // Returns a copy of the buffer, newest first; later adds do not change an array
            // already returned.
            return QueryResults;
        }

        /// <summary>
        /// Executes the query.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>Query results.</returns>
        public DataRow[] ExecuteQuery(params QueryParameterValue[] parameters)
        {
            // Parameters are ignored; the result is always the current buffer.
            return QueryResults;
        }

        /// <summary>
        /// Executes the query.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>Query results.</returns>
        public DataRow[] ExecuteQuery(params object[] parameters)
        {
            return QueryResults;
        }

        /// <summary>
        /// Parameters the value changed.
        /// </summary>
        public void ParameterValueChanged()
        {
            // Only start the query again if there is some period of time left, otherwise run the
            // query right away.
            if (ParameterValueChangedWaitPeriod > 0)
            {
                // Stopping and restarting pushes Run back on every change. With a 500 ms period
                // and changes at 0 and 300 ms, Run fires once, at 800 ms.
                timer.Stop();
                timer.Interval = ParameterValueChangedWaitPeriod;
                timer.Start();
            }
            else
            {
                // A zero or negative wait period runs the query right away on the caller's thread.
                Run();
            }
        }

        /// <summary>
        /// Runs this instance.
        /// </summary>
        public void Run()
        {
        }

        /// <summary>
        /// Called when [data changed].
        /// </summary>
        protected virtual void OnDataChanged()
        {
            // Set before the handlers run so that they see the new time.
            LastUpdateTime = System.DateTime.Now;
            // The field is read once, so a concurrent remove cannot null it between the check and
            // the call.
            dataChanged?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Called when [timer event].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ElapsedEventArgs"/> instance containing the event data.</param>
        private void OnTimerEvent(object sender, ElapsedEventArgs e)
        {
            // No SynchronizingObject is set, so this runs on a thread-pool thread rather than the
            // caller's.
            Run();
        }
    }
}
