namespace AlarmQueries
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Timers;
    using Cognex.Designer.Alarms;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Database;

    /// <summary>
    /// Performs the task of getting data for any alarm viewer.
    /// The alarm viewer's database table property looks up this component.
    /// </summary>
    internal class AlarmQuery :
        ApplicationComponent,
        IQuery, ITableProxy
    {
        /// <summary>
        /// When ParameterValueChanged is called, this timer starts.
        /// It prevents ParameterValueChanged from being too sensitive.
        /// </summary>
        private readonly Timer parameterChangedTimer = new Timer();

        /// <summary>
        /// The data in a table organized by columns.
        /// </summary>
        private readonly DataColumnCollection dataColumns;

        /// <summary>
        /// True when updates on parameter value changes are enabled.
        /// </summary>
        private bool isUpdateOnParameterValueChangedEnabled;

        /// <summary>
        /// The date and time that Update was last called.
        /// </summary>
        private DateTime lastUpdateTime;

        /// <summary>
        /// The number of milliseconds to wait after ParameterValueChanged to refresh
        /// the data in the table.
        /// This avoids refreshing the data too often.
        /// </summary>
        private int parameterValueChangedWaitPeriod;

        private readonly string queryName;

        /// <summary>
        /// The collection of rows of data in the table.
        /// Setting the data causes the run-time to call Update later.
        /// </summary>
        private DataRow[] queryResults;


        /// <summary>
        /// Initializes a new instance of the AlarmQuery class.
        /// </summary>
        /// <param name="queryName">The name of the query.</param>
        public AlarmQuery(string queryName)
        {
            // The column set is built once and never replaced. Every row that UpdateFromAlarms
            // builds has to follow the same order and count as these columns.
            this.dataColumns = this.CreateDataColumns();
            // A one-shot timer: each debounced burst fires Elapsed once and then stops until
            // ParameterValueChanged starts it again.
            this.parameterChangedTimer.AutoReset = false;
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so Run called from
            // OnTimerElapsed does not run on the thread that called ParameterValueChanged.
            this.parameterChangedTimer.Elapsed += this.OnTimerElapsed;
            // Name and QueryName both return this value. It is stored as given, with no check for
            // null or empty.
            this.queryName = queryName;
        }

        /// <summary>
        /// Indicates that data from queries have been updated.
        /// A client can subscribe to this event
        /// and get new data when the event happens.
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// Gets the mode that specifies how the dataset is accessed.
        /// This component can be shared by multiple viewers on the same PC.
        /// </summary>
        public TableAccessMode AccessMode
        {
            get
            {
                // The access mode reports Select only, since the members that change data
                // (Append, QueueAppend, Delete, Update, ClearData) do nothing, and CreateNewRow
                // returns null.
                return TableAccessMode.Select;
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of rows in the table.
        /// There is no maximum. 0 means no maximum.
        /// </summary>
        public int BufferSize
        {
            get
            {
                // Zero means no row limit. The setter ignores the value, so the getter always
                // returns 0.
                return 0;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets a data table organized by columns.
        /// </summary>
        public DataColumnCollection DataColumns
        {
            get
            {
                return this.dataColumns;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the table is connected or disconnected to the data source.
        /// This table is always connected.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                // There is no outside connection to lose, so this is always true.
                return true;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the components should call
        /// ParameterValueChanged() when the value of a parameter changes.
        /// </summary>
        public bool IsUpdateOnParameterValueChangedEnabled
        {
            get
            {
                return this.isUpdateOnParameterValueChangedEnabled;
            }

            set
            {
                this.isUpdateOnParameterValueChangedEnabled = value;
            }
        }

        /// <summary>
        /// Gets the date and time that the query last produced data.
        /// This is actually the time the query was last run, not the data that were produced.
        /// </summary>
        public DateTime LastUpdateTime
        {
            get
            {
                return lastUpdateTime;
            }

            private set
            {
                lastUpdateTime = value;
            }
        }

        /// <summary>
        /// Gets the name of this object.
        /// </summary>
        public string Name
        {
            get
            {
                return this.QueryName;
            }
        }

        /// <summary>
        /// Gets or sets the number of rows in the collection to prepare updates SQL.
        /// </summary>
        public int NumberRowsToPublish
        {
            get
            {
                // The setter ignores the value, so the getter always returns 0.
                return 0;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the miliseconds to wait after ParameterValueChanged to start a query.
        /// </summary>
        public int ParameterValueChangedWaitPeriod
        {
            get
            {
                return parameterValueChangedWaitPeriod;
            }

            set
            {
                parameterValueChangedWaitPeriod = value;
            }
        }

        /// <summary>
        /// Gets the database in which this query operates, if any.
        /// </summary>
        public IDatabase Parent
        {
            get
            {
                // not implemented -- return null
                return null;
            }
        }

        /// <summary>
        /// Gets the name of the data query that have been executed.
        /// That must be the same as the class name.
        /// </summary>
        public string QueryName
        {
            get
            {
                return this.queryName;
            }
        }

        /// <summary>
        /// Gets the query parameters to use in a parameterized query.
        /// This table is not a query and does not have parameters,
        /// so we return an empty list of parameters.
        /// </summary>
        public QueryParameter[] QueryParameters
        {
            get
            {
                // A new empty array is returned on every read, and callers get no shared instance.
                return new QueryParameter[] { };
            }
        }

        /// <summary>
        /// Gets the data results.
        /// The query engine executes this query to get its own data.
        /// </summary>
        public DataRow[] QueryResults
        {
            get
            {
                // This is null until UpdateFromAlarms runs for the first time, so ExecuteQuery can
                // return null before any alarms have been supplied.
                return queryResults;
            }

            private set
            {
                queryResults = value;
            }
        }

        /// <summary>
        /// Gets a string that shows how the query was built.
        /// </summary>
        public string QueryText
        {
            get
            {
                // There is no query text. ExecuteQuery treats empty text as a request to return
                // the stored alarm data.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the order of the records requested
        /// from the data source should be opposite that which is in the data source.
        /// This is used to reverse the order of events on an event log.
        /// </summary>
        public bool ReverseIndex
        {
            get
            {
                // The setter ignores the value, so the getter always returns false and rows keep
                // the order of the alarm sequence.
                return false;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets this object recast as a proxy.
        /// </summary>
        public ITableProxy Table
        {
            get
            {
                // The component acts as its own table proxy.
                return this;
            }
        }

        /// <summary>
        /// When the table is not connected for write access,
        /// queue data to be appended to the database when it becomes connected,
        /// </summary>
        /// <param name="values">The values to put into the columns.</param>
        public void Append(params object[] values)
        {
            // not implemented -- do nothing
        }

        /// <summary>
        /// Clears all queued append updates, resets cached results, and refreshes the query.
        /// </summary>
        public void ClearData()
        {
            // not implemented -- do nothing
        }

        /// <summary>
        /// Returns a new data row from the data table.
        /// This can then be added to the table with the Append method.
        /// </summary>
        /// <returns>A new data row or null.</returns>
        public DataRow CreateNewRow()
        {
            // not implemented -- we don't give the running viewer control over the database
            // so we return null
            return null;
        }

        /// <summary>
        /// Creates a new query component. 
        /// </summary>
        /// <param name="queryName">The unique name of the query to run.</param>
        /// <param name="queryText">The query to execute, such as a SQL statement.</param>
        /// <param name="destructive">If true, the query may change the data source.</param>
        /// <param name="numberRowsToPublish">
        /// The maximum number of rows to prepare updates without publishing when the PublishBatchData method is not called.</param>
        /// <param name="reverseIndex">If true, return the records from the data source in the order opposite to that which in the data source.</param>
        /// <param name="queryParameters">A list of query parameter objects.</param>
        /// <returns>A new query component.</returns>
        public IQuery CreateQuery(string queryName, string queryText, bool destructive = false, int numberRowsToPublish = 0, bool reverseIndex = false, QueryParameter[] queryParameters = null)
        {
            // not implemented -- we don't give the running viewer control over the database
            // so we return null
            return null;
        }

        /// <summary>
        /// Deletes all records from the current table.
        /// The Queue table is not a database, so do nothing.
        /// </summary>
        public void Delete()
        {
            // not implemented -- do nothing
        }

        /// <summary>
        /// Executes a query that doesn't return any data.
        /// This component has no query text, so there is nothing to execute.
        /// </summary>
        /// <param name="parameters">Values of query parameters.</param>
        /// <returns>False to indicate failure.</returns>
        public bool ExecuteNonQuery(params QueryParameterValue[] parameters)
        {
            // not implemented -- return false
            return false;
        }

        /// <summary>
        /// Executes a query that doesn't return any data.
        /// This component has no query text, so there is nothing to execute.
        /// </summary>
        /// <param name="parameters">Values of query parameters.</param>
        /// <returns>False to indicate failure.</returns>
        public bool ExecuteNonQuery(params object[] parameters)
        {
            // not implemented -- return false
            return false;
        }

        /// <summary>
        /// Executes the current table's query and returns the query results.
        /// If the query text is empty, use data from the data store.
        /// </summary>
        /// <returns>The results of running the query.</returns>
        public DataRow[] ExecuteQuery()
        {
            // return the results that came from the alarm data store and were saved
            // when DataChanged was called
            return this.QueryResults;
        }

        /// <summary>
        /// Executes the current table's query and returns the query results.
        /// If the query text is empty, use data from the data store.
        /// </summary>
        /// <param name="parameters">Values of query parameters.</param>
        /// <returns>The results of running the query.</returns>
        public DataRow[] ExecuteQuery(params QueryParameterValue[] parameters)
        {
            // return the results that came from the alarm data store and were saved
            // when DataChanged was called
            return this.QueryResults;
        }

        /// <summary>
        /// Executes the current table's query and returns the query results.
        /// If the query text is empty, use data from the data store.
        /// </summary>
        /// <param name="parameters">Values of query parameters.</param>
        /// <returns>The results of running the query.</returns>
        public DataRow[] ExecuteQuery(params object[] parameters)
        {
            // return the results that came from the alarm data store and were saved
            // when DataChanged was called
            return this.QueryResults;
        }

        /// <summary>
        /// Call when a query parameter value changes.
        /// ParameterValueChanged may be called very often, particularly for an
        /// analog trend with many indicators, so we're a little careful here.
        /// </summary>
        public void ParameterValueChanged()
        {
            // Debounce: each call stops the timer and starts it again, so a burst of calls only
            // leads to one Run, ParameterValueChangedWaitPeriod milliseconds after the last call
            // in the burst. For example, with a wait period of 500, calls at 0, 200 and 400 ms
            // give a single Run at about 900 ms. A wait period of zero or less skips the timer and
            // runs at once, on the caller's thread.
            if (ParameterValueChangedWaitPeriod > 0)
            {
                // Stopping first throws away the countdown already in progress, so the delay is
                // always measured from the latest change and not from the first one.
                this.parameterChangedTimer.Stop();
                // Setting the interval here picks up any change to ParameterValueChangedWaitPeriod
                // made since the last burst. System.Timers.Timer rejects an interval of zero or
                // less, and the check above keeps such values away from it.
                this.parameterChangedTimer.Interval = (double)ParameterValueChangedWaitPeriod;
                this.parameterChangedTimer.Start();
            }
            else
            {
                this.Run();
            }
        }

        /// <summary>
        /// Queue appending a row to this table with a single operation in the Queue database that appends many rows efficiently.
        /// </summary>
        /// <param name="values">The values for the new row.</param>
        public void QueueAppend(params object[] values)
        {
            // not implemented -- do nothing
        }

        /// <summary>
        /// Lets clients know that data has changed.
        /// </summary>
        public void RecordUpdate()
        {
            // not implemented -- do nothing
        }

        /// <summary>
        /// Refreshes the table.
        /// Queue doesn't allow that, so do nothing.
        /// </summary>
        public void Refresh()
        {
            // not implemented -- do nothing
        }

        /// <summary>
        /// Executes the query again.
        /// The Queue query does not come from a database, so we don't really execute anything.
        /// </summary>
        public void Run()
        {
            // not implemented -- do nothing
        }

        /// <summary>
        /// Resets data caching and publishes changes to the current table immediately.
        /// This applies only to an append-only table.
        /// </summary>
        /// <param name="args">Accepted for backwards compatibility, not used.</param>
        /// <param name="values">The values of the columns in the changed record.</param>
        public void Update(object args, params object[] values)
        {
            // not implemented -- do nothing
        }

        /// <summary>
        /// Fill the data table based on the data given.
        /// </summary>
        /// <param name="arrayOfAlarms">The specification for alarms that the viewer wants now.</param>
        protected internal void UpdateFromAlarms(IEnumerable<Alarm> arrayOfAlarms)
        {
            // get the specified alarms from the data store
            var alarms = arrayOfAlarms as Alarm[] ?? arrayOfAlarms.ToArray();

            // translate the alarms from the data store to a data table
            var queryResults = new DataRow[alarms.Count()];
            // m is the write index into queryResults and counts from 0 to alarms.Length - 1. The
            // array length and the loop both come from the same materialized array, so m cannot
            // run past the end.
            var m = 0;
            foreach (var alarm in alarms)
            {
                // The values are in the same order as the columns in CreateDataColumns:
                // TimeTriggered, Priority, Name, Description, CurrentMessage, State, Group. If you
                // reorder one, reorder the other, or values will show up under the wrong column
                // headings.
                queryResults[m] = new DataRow(
                    (IQuery)this,
                    new object[]
                    {
                        alarm.TimeTriggered,
                        alarm.Priority,
                        alarm.Name,
                        alarm.Description,
                        alarm.CurrentMessage,
                        alarm.State,
                        alarm.Group
                    });
                m++;
            }

            // update this table with the new data table
            this.QueryResults = queryResults;
            // The new results are stored before the timestamp and the event, so a listener that
            // reacts to DataChanged by calling ExecuteQuery or reading LastUpdateTime already sees
            // the new snapshot. An empty alarm sequence still replaces the results with an empty
            // array and still raises DataChanged.
            this.LastUpdateTime = DateTime.Now;
            // The null-conditional call does nothing when there are no subscribers. The handlers
            // run on whatever thread called UpdateFromAlarms.
            this.DataChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Defines the columns in the alarm table.
        /// </summary>
        /// <returns>A structure representing the columns of this data table.</returns>
        private DataColumnCollection CreateDataColumns()
        {
            // Define columns in the table.
            return new DataColumnCollection(
                new[]
                {
                    new DataColumn("TimeTriggered", typeof(DateTime)),
                    new DataColumn("Priority", typeof(int)),
                    new DataColumn("Name", typeof(string)),
                    new DataColumn("Description", typeof(string)),
                    new DataColumn("CurrentMessage", typeof(string)),
                    new DataColumn("State", typeof(string)),
                    new DataColumn("Group", typeof(string)),
                }.ToArray());
        }

        /// <summary>
        /// Timer elapsed method for ParameterValueChanged().
        /// Calls Run().
        /// </summary>
        /// <param name="a">The timer.</param>
        /// <param name="e">The time that the timer stopped.</param>
        private void OnTimerElapsed(object a, ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread once the debounce delay has passed with no further
            // ParameterValueChanged calls.
            this.Run();
        }
    }
}
