/*
 * Holds recent rows in memory, newest first, and presents them as a parameterless query. Rows
 * arrive through AddRowToBuffer, which caps the buffer at BufferSize and raises DataChanged. Every
 * ExecuteQuery overload ignores its arguments and returns a copy of the buffer.
 * ParameterValueChanged debounces calls through a one-shot timer before calling Run.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Cognex.Designer.Core.ObjectModel;

using Timer = System.Timers.Timer;

namespace Cognex.Designer.Database.Internal
{
	internal class RecentQuery
		: ApplicationComponent
		, IQuery
	{
		public event EventHandler DataChanged;

		/// <summary>
		/// With AutoReset off, each Start fires Elapsed once, and Elapsed runs on a thread-pool
		/// thread rather than the caller's.
		/// </summary>
		private readonly Timer parameterValueChangedTimer = new Timer();
		/// <summary>
		/// Index 0 is the newest row.
		/// </summary>
		private readonly List<DataRow> queryResults = new List<DataRow>();
		private readonly ITableProxy proxy;

		private int bufferSize = 100;
		private DateTime lastUpdateTime;
		private int numberRowsToPublish;
		private bool reverseIndex;

		private bool isUpdateOnParameterValueChangedEnabled;
		private int parameterValueChangedWaitPeriod;

		public RecentQuery(ITableProxy table)
		{
			parameterValueChangedTimer.AutoReset = false;
			parameterValueChangedTimer.Elapsed += OnParameterValueChangedTimerElapsed;

			this.proxy = table;
		}

		public int BufferSize
		{
			get { return bufferSize; }
			set { bufferSize = value; }
		}

		public DataColumnCollection DataColumns
		{
			get { return proxy.DataColumns; }
		}

		public DateTime LastUpdateTime
		{
			get { return lastUpdateTime; }
		}

		public int NumberRowsToPublish
		{
			get { return numberRowsToPublish; }
			set { numberRowsToPublish = value; }
		}

		public string QueryName
		{
			get { return "RecentRecord"; }
		}

		public QueryParameter[] QueryParameters
		{
			get { return new QueryParameter[] { }; }
		}

		/// <summary>
		/// ToArray returns a snapshot, so callers cannot change the buffer through the returned
		/// array.
		/// </summary>
		public DataRow[] QueryResults
		{
			get { return queryResults.ToArray(); }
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

		public ITableProxy Table
		{
			get { return proxy; }
		}

		public bool IsUpdateOnParameterValueChangedEnabled
		{
			get { return isUpdateOnParameterValueChangedEnabled; }
			set { isUpdateOnParameterValueChangedEnabled = value; }
		}

		public int ParameterValueChangedWaitPeriod
		{
			get { return parameterValueChangedWaitPeriod; }
			set { parameterValueChangedWaitPeriod = value; }
		}

		/// <summary>
		/// Only one row is dropped per call. With BufferSize 3 holding [C,B,A], adding D gives
		/// [D,C,B,A] and then [D,C,B]. With BufferSize 0, the new row is inserted and immediately
		/// removed.
		/// </summary>
		public void AddRowToBuffer(DataRow dataRow)
		{
			queryResults.Insert(0, dataRow);
			if (queryResults.Count > BufferSize)
			{
				// remove the oldest event to make room for the new one
				queryResults.RemoveAt(queryResults.Count - 1);
			}

			// The event is raised on the thread that called AddRowToBuffer.
			if (DataChanged != null)
			{
				DataChanged.Invoke(this, new EventArgs());
			}
		}

		#region IQuery Members

		/// <summary>
		/// Both ExecuteNonQuery overloads return false without doing anything.
		/// </summary>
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

		public void Run()
		{
		}

		/// <summary>
		/// The wait period is in milliseconds. Restarting the timer pushes Run back on each call:
		/// with a period of 500, calls at 0 and 300 run once at 800. A period of zero or less runs
		/// immediately.
		/// </summary>
		public void ParameterValueChanged()
		{
			if (ParameterValueChangedWaitPeriod > 0)
			{
				parameterValueChangedTimer.Stop();
				parameterValueChangedTimer.Interval = ParameterValueChangedWaitPeriod;
				parameterValueChangedTimer.Start();
			}
			else
			{
				Run();
			}
		}

		private void OnParameterValueChangedTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			Run();
		}

		#endregion
	}
}
