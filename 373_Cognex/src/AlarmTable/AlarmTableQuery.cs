/*
 * Presents a list of alarms as a read-only table query. LoadAlarms turns each alarm into a row,
 * whose values follow the order of the columns built in CreateDataColumns, and swaps in the new
 * row array. It then stamps LastUpdateTime and raises DataChanged. The ExecuteQuery overloads hand
 * back whichever array was stored last. ParameterValueChanged calls Run either at once or after a
 * one-shot timer delay, and most write and editing members do nothing or return fixed defaults.
 */
using Cognex.Designer.Alarms;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Database;
using Cognex.Designer.ProjectLocalization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using System.Timers;

namespace AlarmTable
{
    class AlarmTableQuery : ApplicationComponent, IQuery, ITableProxy
    {
        #region Query

        /// <summary>
        /// AutoReset is false, so each Start yields at most one Elapsed callback. That callback
        /// runs on a thread-pool thread, not on the caller's thread.
        /// </summary>
        private readonly Timer refreshTimer;
        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            Run();
        }
        /// <summary>
        /// The columns are built once here. The timer's Interval is left unset until
        /// ParameterValueChanged assigns the wait period.
        /// </summary>
        public AlarmTableQuery(string name)
        {
            dataColumns = CreateDataColumns();
            queryName = name;
            refreshTimer = new Timer();
            refreshTimer.AutoReset = false;
            refreshTimer.Elapsed += OnTimerElapsed;
        }
        /// <summary>
        /// Subscribing and unsubscribing use a compare-and-swap loop instead of a lock. If another
        /// thread replaces the delegate between the read and the swap, CompareExchange returns the
        /// newer value and the loop retries. This keeps concurrent subscribers from overwriting
        /// each other.
        /// </summary>
        public event EventHandler DataChanged
        {
            add
            {
                EventHandler current, previous;

                current = dataChanged;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref dataChanged, combined, previous);
                } while (current != previous);
            }
            remove
            {
                EventHandler current, previous;

                current = dataChanged;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref dataChanged, combined, previous);
                } while (current != previous);
            }
        }

        /// <summary>
        /// LoadAlarms reads this field once through ?. so a subscriber removed at the same moment
        /// cannot cause a null dereference.
        /// </summary>
        private EventHandler dataChanged;

        public TableAccessMode AccessMode => TableAccessMode.BrowseRead;

        /// <summary>
        /// Reads always return 0, and assigned values are discarded. The same holds for
        /// NumberRowsToPublish and ReverseIndex.
        /// </summary>
        public int BufferSize
        {
            get
            {
                return 0;
            }
            set
            {

            }
        }

        private readonly DataColumnCollection dataColumns;
        public DataColumnCollection DataColumns => dataColumns;

        /// <summary>
        /// Position matters here. Each row's object array in LoadAlarms is filled in this same
        /// order, so the first column holds TimeTriggered (DateTime) and the second holds Priority
        /// (int). Reordering one list without the other misaligns every row.
        /// </summary>
        private DataColumnCollection CreateDataColumns()
        {
            return new DataColumnCollection(new List<DataColumn>
            {
                new DataColumn(qLITNgkVEmrknAO9Vg.kRlCMUaHVqnGPsUADC.xevijI98G8(922),typeof(DateTime)),
                new DataColumn(qLITNgkVEmrknAO9Vg.kRlCMUaHVqnGPsUADC.xevijI98G8(220),typeof(int)),
                new DataColumn(qLITNgkVEmrknAO9Vg.kRlCMUaHVqnGPsUADC.xevijI98G8(130),typeof(string)),
                new DataColumn(qLITNgkVEmrknAO9Vg.kRlCMUaHVqnGPsUADC.xevijI98G8(34),typeof(string)),
                new DataColumn(qLITNgkVEmrknAO9Vg.kRlCMUaHVqnGPsUADC.xevijI98G8(166),typeof(string)),
                new DataColumn(qLITNgkVEmrknAO9Vg.kRlCMUaHVqnGPsUADC.xevijI98G8(362),typeof(string)),
                new DataColumn(qLITNgkVEmrknAO9Vg.kRlCMUaHVqnGPsUADC.xevijI98G8(116),typeof(string))
            }.ToArray());
        }

        public bool IsConnected => true;
        private bool isUpdateOnParameterValueChangedEnabled;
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

        private DateTime lastUpdateTime;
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

        public string Name => QueryName;
        public int NumberRowsToPublish
        {
            get
            {
                return 0;
            }
            set
            {

            }
        }


        private int parameterValueChangedWaitPeriod;
        public int ParameterValueChangedWaitPeriod
        {
            get
            {
                return parameterValueChangedWaitPeriod;
            }
            // Any value is stored as given. ParameterValueChanged treats zero or a negative value
            // as "run immediately".
            set
            {
                var period = value;
                parameterValueChangedWaitPeriod = period;
            }
        }
        /// <summary>
        /// The query reports no owning database.
        /// </summary>
        public IDatabase Parent => null;

        private readonly string queryName;
        public string QueryName
        {
            get
            {
                return queryName;
            }
        }
        public QueryParameter[] QueryParameters => new QueryParameter[0];

        /// <summary>
        /// This stays null until the first LoadAlarms call, so ExecuteQuery returns null before
        /// then.
        /// </summary>
        private DataRow[] queryResults;
        public DataRow[] QueryResults
        {
            get
            {
                return queryResults;
            }
            private set
            {
                queryResults = value;
            }
        }
        public string QueryText => string.Empty;

        public bool ReverseIndex
        {
            get
            {
                return false;
            }
            set
            {

            }
        }

       
        /// <summary>
        /// The query acts as its own table proxy, so callers going through Table reach the same
        /// stored rows.
        /// </summary>
        public ITableProxy Table => this;
        public void Append(params object[] values)
        {
            // no action
        }

        public void ClearData()
        {
            // no action
        }

        public DataRow CreateNewRow()
        {
            return null;
        }

        public IQuery CreateQuery(string nameLike, string sortColumn, bool descending = false, int sortIndex = 0, bool reverseIndex = false, QueryParameter[] queryParameters = null)
        {
            return null;
        }

        public void Delete()
        {
        }

        public bool ExecuteNonQuery(params QueryParameterValue[] parameters)
        {
            return false;
        }

        public bool ExecuteNonQuery(params object[] parameters)
        {
            return false;
        }

        /// <summary>
        /// All three overloads ignore their parameters. Each returns the stored array reference
        /// itself, not a copy.
        /// </summary>
        public DataRow[] ExecuteQuery()
        {
            return QueryResults;
        }

        public DataRow[] ExecuteQuery(params QueryParameterValue[] parameters)
        {
            return QueryResults;
        }

        public DataRow[] ExecuteQuery(params object[] parameters)
        {
            return QueryResults;
        }

        /// <summary>
        /// This debounces bursts of calls, because each call restarts the countdown. With a period
        /// of 500 ms and calls at 0, 200 and 400 ms, Run fires once at about 900 ms.
        /// </summary>
        public void ParameterValueChanged()
        {
            if (ParameterValueChangedWaitPeriod <= 0)
            {
                Run();
                return;
            }

            // The timer is stopped before the new interval is set and it is started again. This
            // resets the countdown rather than letting an earlier one finish.
            refreshTimer.Stop();
            refreshTimer.Interval = ParameterValueChangedWaitPeriod;
            refreshTimer.Start();
        }

        public void QueueAppend(params object[] values)
        {
        }

        public void RecordUpdate()
        {
        }

        public void Refresh()
        {

        }

        public void Run()
        {
        }

        public void Update(object row, params object[] values)
        {
        }

        protected internal void LoadAlarms(IEnumerable<Alarm> alarms)
        {
            // An array argument is used directly, and any other sequence is enumerated exactly
            // once. A null argument makes the LINQ ToArray call throw ArgumentNullException.
            Alarm[] alarmArray = alarms as Alarm[] ?? alarms.ToArray();
            DataRow[] rows = new DataRow[alarmArray.Count()];

            var i = 0;
            foreach (var alarm in alarmArray)
            {
                rows[i] = new DataRow(this, new object[]
                    {
                        alarm.TimeTriggered,
                        alarm.Priority,
                        alarm.Name,
                        alarm.Description,
                        alarm.CurrentMessage,
                        alarm.State,
                        alarm.Group
                    });
                ++i;
            }

            // The whole array is replaced rather than edited in place. A reader still holding the
            // previous array keeps a consistent snapshot.
            QueryResults = rows;
            LastUpdateTime = DateTime.Now;
            // The event is raised on the thread that called LoadAlarms, and it fires even when the
            // alarm list was empty.
            dataChanged?.Invoke(this, new EventArgs());
        }
        #endregion
    }
}
