/*
 * Keeps a bounded, newest-first buffer of DataRows that callers push in through AddRowToBuffer,
 * and returns that buffer as the result of every ExecuteQuery overload, whatever parameters are
 * passed. It exposes no parameters, and both ExecuteNonQuery overloads return false. Each buffer
 * change stamps LastUpdateTime and raises DataChanged. ParameterValueChanged either calls Run at
 * once or delays it through a one-shot System.Timers.Timer, whose Elapsed handler calls Run on a
 * thread-pool thread rather than on the caller's thread.
 */
using System;
using System.Data;
using System.Timers;
using Cognex.Designer.Database.Internal;

namespace Cognex.Designer.Database.Services.Internal
{
    internal class RecentQuery : Core.ObjectModel.ApplicationComponent, IQuery
    {
        public RecentQuery(ITableProxy table)
        {
            bufferedQueryResults = new System.Collections.Generic.List<DataRow>();

            Table = table;
            var timer = new Timer();
            // A one-shot timer fires once per Start, so each debounce window ends in at most one
            // Run call.
            timer.AutoReset = false;
            this.parameterValueChangedTimer = timer;

            parameterValueChangedTimer.Elapsed += OnParameterValueChangedTimerElapsed;
        }

        public event EventHandler DataChanged;

        public int BufferSize
        {
            get { return bufferSize; }
            set { bufferSize = value; }
        }

        public DataColumnCollection DataColumns
        {
            get { return Table.DataColumns; }
        }

        public bool IsUpdateOnParameterValueChangedEnabled
        {
            get { return isUpdateOnParameterValueChangedEnabled; }
            set
            {
                isUpdateOnParameterValueChangedEnabled = value;
            }
        }

        public System.DateTime LastUpdateTime
        {
            get { return lastUpdateTime; }
            private set { lastUpdateTime = value; }
        }

        public int NumberRowsToPublish
        {
            get { return numberRowsToPublish; }
            set
            {
                numberRowsToPublish = value;
            }
        }

        public int ParameterValueChangedWaitPeriod
        {
            get { return parameterValueChangedWaitPeriod; }
            set { parameterValueChangedWaitPeriod = value; }
        }

        public string QueryName
        {
            get { return Properties.Resources.RecentQueryName; }
        }

        public QueryParameter[] QueryParameters
        {
            get { return new QueryParameter[0]; }
        }

        public DataRow[] QueryResults
        {
            // List.ToArray copies the rows, so callers get a snapshot and cannot change the buffer
            // through it.
            get { return this.bufferedQueryResults.ToArray(); }
        }

        public string QueryText
        {
            get { return ""; }
        }

        public bool ReverseIndex
        {
            get { return reverseIndex; }
            set { reverseIndex = value; }
        }

        public ITableProxy Table { get; }

        public void AddRowToBuffer(DataRow dataRow)
        {
            // The newest row goes to index 0, so trimming from the end drops the oldest rows. With
            // BufferSize 3 and [C,B,A], adding D gives [D,C,B,A] and then A is removed. With
            // BufferSize 0 or below, the loop empties the list, yet DataChanged is still raised.
            this.bufferedQueryResults.Insert(0, dataRow);

            while (this.bufferedQueryResults.Count > this.BufferSize)
            {
                this.bufferedQueryResults.RemoveAt(this.bufferedQueryResults.Count - 1);
            }

            OnDataChanged();
        }

        public bool ExecuteNonQuery(params QueryParameterValue[] parameters)
        {
            return false;
        }

        public bool ExecuteNonQuery(params object[] parameters)
        {
            return false;
        }

        public DataRow[] ExecuteQuery()
        {
            return this.QueryResults;
        }

        public DataRow[] ExecuteQuery(params QueryParameterValue[] parameters)
        {
            return this.QueryResults;
        }

        public DataRow[] ExecuteQuery(params object[] parameters)
        {
            return this.QueryResults;
        }

        public void ParameterValueChanged()
        {
            // A wait period of zero or less runs synchronously. This check also keeps a
            // non-positive value out of Timer.Interval, which rejects such values.
            if (ParameterValueChangedWaitPeriod <= 0)
            {
                this.Run();
                return;
            }

            // Stopping before Start restarts the countdown, so a burst of calls collapses into one
            // Run. With a period of 500, calls at 0 ms and 300 ms lead to a single Run near 800
            // ms.
            this.parameterValueChangedTimer.Stop();
            this.parameterValueChangedTimer.Interval = this.ParameterValueChangedWaitPeriod;
            this.parameterValueChangedTimer.Start();
        }

        public void Run()
        {
        }

        protected virtual void OnDataChanged()
        {
            LastUpdateTime = System.DateTime.Now;

            // Copying the delegate to a local keeps a handler that unsubscribes between the null
            // check and the call from causing a null invocation.
            var dataChanged = this.DataChanged;
            if (dataChanged != null)
            {
                dataChanged(this, System.EventArgs.Empty);
            }
        }

        private void OnParameterValueChangedTimerElapsed(object sender, ElapsedEventArgs args)
        {
            this.Run();
        }

        private readonly System.Timers.Timer parameterValueChangedTimer;
        private readonly System.Collections.Generic.List<DataRow> bufferedQueryResults;
        private int bufferSize = 100;
        private bool isUpdateOnParameterValueChangedEnabled;
        private System.DateTime lastUpdateTime;
        private int numberRowsToPublish;
        private int parameterValueChangedWaitPeriod;
        private bool reverseIndex;
    }
}
