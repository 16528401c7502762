/*
 * Publishes the current alarms as a read-only, in-memory table that can be queried. Alarms arrive
 * through UpdateFromAlarms, which turns each one into a row, caches the rows, stamps the update
 * time and raises DataChanged. Every ExecuteQuery overload returns that cached array and ignores
 * its parameters. ParameterValueChanged either calls Run at once or delays it through a one-shot
 * timer, so that bursts of changes are merged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Cognex.Designer.Alarms;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Database;

namespace QueryTables
{
    /// <summary>
    /// Read-only query that exposes the current alarms as data rows.
    /// </summary>
    internal class ResultTableQuery : ApplicationComponent, IQuery, ITableProxy
    {
        private DataColumnCollection _dataColumns;
        private readonly string _queryName;
        /// <summary>
        /// One-shot timer that holds back Run until no parameter change has arrived for the wait
        /// period; its Elapsed handler runs on a thread-pool thread.
        /// </summary>
        private readonly Timer _timer;
        private bool _updateOnParameterChanged;
        private DateTime _lastUpdateTime;
        private int _waitingPeriodMsec;
        /// <summary>
        /// Stays null until UpdateFromAlarms first runs, so queries made earlier return null.
        /// </summary>
        private DataRow[] _queryResults;

        public ResultTableQuery(string queryName)
        {
            _queryName = queryName;
            _dataColumns = DataColumnsSchemaBuild();

            // With AutoReset off, each Start yields exactly one Elapsed event.
            _timer = new Timer {AutoReset = false};
            _timer.Elapsed += OnParameterChanged;
        }

        public DataColumnCollection DataColumns => _dataColumns;
        public bool IsConnected => true;

        public bool IsUpdateOnParameterValueChangedEnabled
        {
            get => _updateOnParameterChanged;
            set => _updateOnParameterChanged = value;
        }

        public DateTime LastUpdateTime
        {
            get => _lastUpdateTime;
            private set => _lastUpdateTime = value;
        }

        public string Name => QueryName;

        public int ParameterValueChangedWaitPeriod
        {
            get => _waitingPeriodMsec;
            set => _waitingPeriodMsec = value;
        }

        public string QueryName => _queryName;

        public DataRow[] QueryResults
        {
            get => _queryResults;
            private set => _queryResults = value;
        }

        public string QueryText => string.Empty;

        public TableAccessMode AccessMode => Cognex.Designer.Database.TableAccessMode.Read;
        public int BufferSize { get => 0; set { } }
        public bool ReverseIndex { get => false; set { } }
        public IDatabase Parent => null;
        public QueryParameter[] QueryParameters => new QueryParameter[] { };
        public int NumberRowsToPublish { get => 0; set { } }
        /// <summary>
        /// The query serves as its own table proxy, so table and query share one column schema and
        /// one result set.
        /// </summary>
        public ITableProxy Table => this;

        public event EventHandler DataChanged;

        public void Append(params object[] values)
        {
        }

        public void ClearData()
        {
        }

        public IQuery CreateQuery(string queryName, string text, bool hasOutputTable = false, int bufferSize = 0, bool reverseIndex = false, QueryParameter[] parameters = null)
        {
            return null;
        }

        public DataRow CreateNewRow()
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
        /// Returns the cached rows without running anything.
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

        public void ParameterValueChanged()
        {
            // A wait period of zero or less turns off the delay.
            if (ParameterValueChangedWaitPeriod <= 0)
            {
                Run();
                return;
            }

            // Stopping before restarting resets the countdown: with a wait of 500 ms and three
            // changes 100 ms apart, Run fires once, 500 ms after the last change.
            _timer.Stop();
            _timer.Interval = ParameterValueChangedWaitPeriod;
            _timer.Start();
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

        public void Update(object row0ID_or_UID, params object[] values)
        {
        }

        protected internal void UpdateFromAlarms(IEnumerable<Alarm> result)
        {
            // Reuses the sequence if it is already an array, so it is enumerated only once; a null
            // sequence throws.
            var array = result as Alarm[] ?? result.ToArray();

            var rows = new DataRow[array.Length];

            var counter = 0;

            foreach (var item in array)
            {
                // Values are passed in the same order as the columns built in
                // DataColumnsSchemaBuild, so reordering either one misaligns the table.
                rows[counter] =
                    new DataRow(this, item.TimeTriggered, item.Priority, item.Name, item.Description,
                        item.CurrentMessage, item.State, item.Group);
                counter++;
            }

            // Results and timestamp are set before DataChanged is raised, so handlers read the new
            // data; an empty input still raises the event, with zero rows.
            QueryResults = rows;
            LastUpdateTime = DateTime.Now;
            DataChanged?.Invoke(this, new EventArgs());
        }

        private DataColumnCollection DataColumnsSchemaBuild()
        {
            // Column headers are looked up from the string table by index; their types must match
            // the alarm properties passed in UpdateFromAlarms.
            var dataColumns = new List<DataColumn>
            {
                new DataColumn(StringTable.Strings.Get(968), typeof(DateTime)),
                new DataColumn(StringTable.Strings.Get(220), typeof(int)),
                new DataColumn(StringTable.Strings.Get(130), typeof(string)),
                new DataColumn(StringTable.Strings.Get(34), typeof(string)),
                new DataColumn(StringTable.Strings.Get(166), typeof(string)),
                new DataColumn(StringTable.Strings.Get(362), typeof(string)),
                new DataColumn(StringTable.Strings.Get(116), typeof(string))
            };

            return new DataColumnCollection(dataColumns.ToArray());
        }

        /// <summary>
        /// Timer callback: it calls Run after the wait period has passed with no further parameter
        /// change.
        /// </summary>
        private void OnParameterChanged(object sender, ElapsedEventArgs e)
        {
            Run();
        }
    }
}
