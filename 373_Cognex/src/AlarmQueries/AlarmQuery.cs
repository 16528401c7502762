/*
 * Presents a list of alarms as a read-only table and query. LoadAlarms turns each Alarm into a
 * seven-value DataRow, stores the array as the query results, records the update time and raises
 * DataChanged. Every ExecuteQuery overload ignores its parameters and returns that stored array.
 * ParameterValueChanged either calls Run at once or restarts the timer, so that a burst of changes
 * becomes one Run through OnUpdateTimerElapsed. Most table-writing members do nothing or return
 * fixed defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Cognex.Designer.Alarms;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Database;

namespace AlarmQueries
{
    internal class AlarmQuery
        : ApplicationComponent, ITableProxy, IQuery
    {
        private readonly DataColumnCollection dataColumns;
        private readonly string queryName;
        private readonly Timer updateTimer;
        /// <summary>
        /// Replaced as a whole by LoadAlarms. The getter and ExecuteQuery hand out this same array
        /// instance, so callers share it.
        /// </summary>
        private DataRow[] queryResults;
        /// <summary>
        /// Local time from DateTime.Now, and it is assigned only in LoadAlarms.
        /// </summary>
        private DateTime lastUpdateTime;
        private bool isUpdateOnParameterValueChangedEnabled;
        private int parameterValueChangedWaitPeriod;

        public event EventHandler DataChanged;

        public DataColumnCollection DataColumns
        {
            get
            {
                return dataColumns;
            }
        }

        public DateTime LastUpdateTime
        {
            get
            {
                return lastUpdateTime;
            }
        }

        /// <summary>
        /// The setter discards its value, so reading always yields 0 whatever was assigned.
        /// </summary>
        public int NumberRowsToPublish
        {
            get { return 0; }
            set { }
        }

        public string QueryName
        {
            get
            {
                return queryName;
            }
        }

        public QueryParameter[] QueryParameters
        {
            // Builds a new empty array on every read, so there are never parameters to bind.
            get { return new QueryParameter[0]; }
        }

        public DataRow[] QueryResults
        {
            get
            {
                return queryResults;
            }
        }

        public string QueryText
        {
            get { return string.Empty; }
        }

        public bool ReverseIndex
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// The query acts as its own table, so Table.QueryResults and QueryResults return the same
        /// array.
        /// </summary>
        public ITableProxy Table
        {
            get
            {
                return this;
            }
        }


        public TableAccessMode AccessMode
        {
            get
            {
                return default(TableAccessMode);
            }
        }

        public int BufferSize
        {
            get { return 0; }
            set { }
        }


        /// <summary>
        /// Returns null, and Parent does too, so callers must not follow these to a database.
        /// </summary>
        public IDatabase GetDatabase()
        {
            return null;
        }

        public bool IsConnected
        {
            get { return true; }
        }

        public string Name
        {
            get { return QueryName; }
        }

        public bool IsUpdateOnParameterValueChangedEnabled
        {
            get
            {
                return isUpdateOnParameterValueChangedEnabled;
            }
            set
            {
                isUpdateOnParameterValueChangedEnabled = value;
            }
        }

        public int ParameterValueChangedWaitPeriod
        {
            get
            {
                return
                    parameterValueChangedWaitPeriod;
            }
            set
            {
                parameterValueChangedWaitPeriod = value;
            }
        }

        public IDatabase Parent
        {
            get { return null; }
        }

        public bool ExecuteNonQuery(params QueryParameterValue[] parameters)
        {
            return false;
        }

        public bool ExecuteNonQuery(
            params object[] parameters)
        {
            return false;
        }

        /// <summary>
        /// No overload re-reads anything. Each returns the snapshot from the last LoadAlarms call.
        /// </summary>
        public DataRow[] ExecuteQuery()
        {
            return queryResults;
        }

        public DataRow[] ExecuteQuery(
            params QueryParameterValue[] parameters)
        {
            return queryResults;
        }

        public DataRow[] ExecuteQuery(
            params object[] parameters)
        {
            return queryResults;
        }

        public void Run()
        {

        }

        /// <summary>
        /// Debounces parameter changes. With a wait period of 500 and three changes 100 ms apart,
        /// each call restarts the countdown, so the timer elapses once, 500 ms after the last
        /// change. A period of zero or less skips the timer and calls Run directly;
        /// System.Timers.Timer also rejects an Interval that is not positive.
        /// </summary>
        public void ParameterValueChanged()
        {
            if (ParameterValueChangedWaitPeriod <= 0)
            {
                Run();
                return;
            }
            // Stopping before setting Interval makes the countdown start again from this change
            // rather than continue an earlier one.
            updateTimer.Stop();
            updateTimer.Interval = ParameterValueChangedWaitPeriod;
            updateTimer.Start();
        }

        public void Append(params object[] values)
        {

        }

        public void ClearData()
        {

        }

        public DataRow CreateNewRow()
        {
            return null;
        }

        public IQuery CreateQuery(
            string name,
            string queryText,
            bool reverseIndex = false,
            int numberRowsToPublish = 0,
            bool isUpdateOnParameterValueChangedEnabled = false,
            QueryParameter[] parameters = null)
        {
            return null;
        }

        public void Delete()
        {

        }

        public void RecordUpdate()
        {

        }

        public void Refresh()
        {

        }

        public void Update(
            object record,
            params object[] values)
        {

        }

        protected internal void LoadAlarms(
            IEnumerable<Alarm> alarms)
        {
            // Uses the sequence as is when it is already an array; otherwise it is copied once, so
            // Count() and the loop do not each enumerate a lazy source.
            Alarm[] alarms1 =
                alarms as Alarm[] ??
                alarms.ToArray();
            var array = new DataRow
                [alarms1.Count()];
            int index = 0;
            foreach (Alarm alarm in alarms1)
            {
                // Values are positional and must stay in the same order as the columns built by
                // CreateDataColumns: TimeTriggered goes to Added, then Priority, Name,
                // Description, CurrentMessage, State and Group.
                array[index] = new DataRow(
                    this, new object[]
                    {
                        alarm.TimeTriggered,
                        alarm.Priority,
                        alarm.Name,
                        alarm.Description,
                        alarm.CurrentMessage,
                        alarm.State,
                        alarm.Group
                    });
                index++;
            }
            // The field is swapped only after the whole array is filled, so a reader sees either
            // the old rows or the complete new set.
            queryResults = array;
            lastUpdateTime = DateTime.Now;
            // The handler is called on the thread that called LoadAlarms.
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Its signature matches a System.Timers Elapsed handler and simply forwards to Run.
        /// </summary>
        private void OnUpdateTimerElapsed(
            object obj,
            ElapsedEventArgs eventArgs)
        {
            Run();
        }

        /// <summary>
        /// Defines the seven-column layout in order. Any change here must be matched by the value
        /// order in LoadAlarms.
        /// </summary>
        private DataColumnCollection CreateDataColumns()
        {
            var list = new List<DataColumn>();
            list.Add(
                new DataColumn(
                    "Added",
                    typeof(DateTime)));
            list.Add(
                new DataColumn(
                    "Priority",
                    typeof(int)));
            list.Add(
                new DataColumn(
                    "Name",
                    typeof(string)));
            list.Add(
                new DataColumn(
                    "Description",
                    typeof(string)));
            list.Add(
                new DataColumn(
                    "CurrentMessage",
                    typeof(string)));
            list.Add(
                new DataColumn(
                    "State",
                    typeof(string)));
            list.Add(new DataColumn(
                "Group",
                typeof(string)));
            return new DataColumnCollection(
                list.ToArray());
        }
    }
}
