namespace Cognex.InSight.Opc.Server
{
	using System;
	using System.Diagnostics;
	using System.Threading;
	using System.Collections;
	using Cognex.InSight;
	using Cognex.Telvaren.Common;
	using System.Globalization;
    using System.ComponentModel;

	/// <summary>
	/// Bounded FIFO log of sensor and server status changes. Entries are stored as text localized
	/// with Language, and listeners are told of each addition and of a clear.
	/// </summary>
	public class OpcEventLog : MarshalByRefObject
	{
		private static readonly TraceSwitch _EventLog = new TraceSwitch("EventLog", "Trace Level");
		
		private int _MaximumLogLength;
		private bool _StopLogWhenFull;
		private bool _Logging;
		
		public const int MinimumLength = 10;
		
		/// <summary>
		/// Oldest entry at the head, so Dequeue drops the oldest. Count never exceeds
		/// MaximumLogLength after an add.
		/// </summary>
		private readonly Queue _Items = new Queue();

		/// <summary>
		/// Explicit accessors keep the handler in a plain Delegate field, so FireEventLogChanged
		/// can pass it by ref to SafeInvoker.
		/// </summary>
		public event OpcEventLogChangedEventHandler EventLogChanged
		{
			add
			{
				_EventLogChanged = Delegate.Combine(_EventLogChanged, value);
			}
			remove
			{
				_EventLogChanged = Delegate.Remove(_EventLogChanged, value);
			}
		}
		
		private const string _TraceCategory = "EventLog";
        private System.Delegate _EventLogChanged;

		/// <summary>
		/// Initializes a new instance of the OpcEventLog class.
		/// </summary>
		public OpcEventLog()
		{
			MaximumLogLength = 1000;
			// Entries take the UI culture of the thread that built the log until Language is set.
			_CultureInfo = Thread.CurrentThread.CurrentUICulture;
		}

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override object InitializeLifetimeService()
        {
            // Null gives an infinite remoting lease, so a remote client's proxy does not expire
            // while the server runs.
            return null;
        }

        #region MarshalByRefObject methods

        /// <summary>
        /// Call to notify listeners when a log property changes.
        /// </summary>
        /// In:
        ///		PropertyChangedAction action: action that caused the change
        ///		OpcEventLogItem item: item being added, null for ClearLog
        /// Returns:
        ///     nothing
        private void FireEventLogChanged
        (
            OpcEventLogChangedAction action,
            OpcEventLogItem item
        )
        {
            if (_EventLogChanged != null)
            {
                SafeInvoker.Invoke(ref _EventLogChanged, new object[] { this, new OpcEventLogChangedEventArgs(action, item) });
            }
        }

		#endregion // MarshalByRefObject methods

		#region Public Methods

		/// <summary>
		/// Removes all items from the log.
		/// </summary>
		public void Clear()
		{
			_Items.Clear();
			FireEventLogChanged(OpcEventLogChangedAction.LogCleared, null);
			// reset maximum log length
			MaximumLogLength = _MaximumLogLength;
		}

		#endregion // Public Methods

		#region Properties

		/// <summary>
		/// Gets or sets the maximum number of items that can appear in the log.
		/// New log items will overwrite the oldest entries when the log is full.
		/// Set this property to zero to disable event logging.
		/// </summary>
		public int MaximumLogLength
		{
			get
			{
				return _MaximumLogLength;
			}
			set
			{
				// Trims oldest entries down to the new length. Setting the current length again
				// skips the trim. Values 1 to 9 trim to the value given, even though the stored
				// length is then raised to MinimumLength.
				while(value < _Items.Count && value != _MaximumLogLength)
				{
					_Items.Dequeue();
				}
				// Any nonzero value below 10 becomes 10; zero disables logging. For example, 5 is
				// stored as 10, and 0 as 0.
				if(value < MinimumLength && value != 0)
				{
					_MaximumLogLength = MinimumLength;
				}
				else
				{
					_MaximumLogLength = value;
				}
				
				if(_MaximumLogLength > 0)
				{
					_Logging = true;
				}
				else
				{
					_Logging = false;
				}
			}
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether logging should stop
		/// when the log is full.
		/// </summary>
		public bool StopLogWhenFull
		{
			get
			{
				return _StopLogWhenFull;
			}
			set
			{
				_StopLogWhenFull = value;
			}
		}
		
		private CultureInfo _CultureInfo;

		/// <summary>
		/// Gets or sets the culture info used to store event log items.
		/// </summary>
		public CultureInfo Language
		{
			get
			{
				return _CultureInfo;
			}
			set
			{
				_CultureInfo = value;
			}
		}
		#endregion // Properties
	
		#region Internal Methods

		/// <summary>
		/// Adds an entry to the log detailing a sensor connection
		/// state change.
		/// </summary>
		/// In:
		///		string sensorName: name of sensor
		///		OpcClientState state: new state
		public void AddItem(string sensorName, OpcClientState state)
		{
			if (_EventLog.TraceInfo)
				Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() +
					"] AddItem " + sensorName + " " + state.ToString());

            if (_Logging)
            {
                // Both cultures are swapped so the resource lookup and any date or number
                // formatting use Language, then restored. There is no try/finally, so an exception
                // here leaves the thread in Language's culture.
                CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
                CultureInfo cultureUIInfo = Thread.CurrentThread.CurrentUICulture;

				Thread.CurrentThread.CurrentCulture = _CultureInfo;
				Thread.CurrentThread.CurrentUICulture = _CultureInfo;

                // This call must run between the swap and the restore. Resource text is resolved
                // when the item is built.
                AddItem
                (
				    new OpcEventLogItem
				    (
					    sensorName,
					    DateTime.Now,
					    Cognex.InSight.Opc.Server.Resources.GlobalResources.GetString(state)
				    )
                );
				
                Thread.CurrentThread.CurrentCulture = cultureInfo;
                Thread.CurrentThread.CurrentUICulture = cultureUIInfo;
            }
		}
		
		/// <summary>
		/// Adds an entry to the log detailing a server state change.
		/// </summary>
		/// In:
		///		StatusSource name: name of event source
		///		StatusDetail reason: event
		public void AddItem(StatusSource name, StatusDetail reason)
		{
			if (_EventLog.TraceInfo)
				Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() +
					"] AddItem " + name.ToString() + " " + reason.ToString());

            // _Logging is also false after StopLogWhenFull has filled the log, so nothing is added
            // until Clear or a length change.
            if (_Logging)
            {
                CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
                CultureInfo cultureUIInfo = Thread.CurrentThread.CurrentUICulture;

				Thread.CurrentThread.CurrentCulture = _CultureInfo;
				Thread.CurrentThread.CurrentUICulture = _CultureInfo;
				
                AddItem
                (
				    new OpcEventLogItem
				    (
					    Cognex.InSight.Opc.Server.Resources.GlobalResources.GetString(name),
					    DateTime.Now,
					    Cognex.InSight.Opc.Server.Resources.GlobalResources.GetString(reason)
				    )
                );

                Thread.CurrentThread.CurrentCulture = cultureInfo;
                Thread.CurrentThread.CurrentUICulture = cultureUIInfo;
            }
		}


		/// <summary>
		/// Adds an entry to the log.
		/// </summary>
		/// In:
		///		OpcEventLogItem item: log entry to add
		private void AddItem
		(
			OpcEventLogItem item
		)
		{
			// Guards the private add even when _Logging is true.
			if (MaximumLogLength <= 0)
				return;
                
			if (StopLogWhenFull)
			{
				// When stopping, the last free slot is taken by a "log full" marker, not by the
				// item. For example, with a length of 10, nine real entries are followed by the
				// marker, and logging stops.
				if (_Items.Count >= MaximumLogLength - 1)
				{
					if (_Items.Count >= MaximumLogLength)
						_Items.Dequeue();
					OpcEventLogItem writeItem = new OpcEventLogItem
					(
                        Cognex.InSight.Opc.Server.Resources.OpcServer.OpcEventLog,
						DateTime.Now,
						Cognex.InSight.Opc.Server.Resources.OpcServer.LogFull
					);
					_Items.Enqueue(writeItem);
					FireEventLogChanged(OpcEventLogChangedAction.ItemAdded, writeItem);
					_Logging = false;
					return;
				}
			}
			// add
			if (_Items.Count >= MaximumLogLength)
				_Items.Dequeue();
			_Items.Enqueue(item);

			FireEventLogChanged(OpcEventLogChangedAction.ItemAdded, item);
		}
        /// <summary>
        /// Gets the items in the event log
        /// </summary>
        /// Returns:
        ///     OpcEventLogItem[] of items
        public OpcEventLogItem[] GetItems()
        {
            // Returns a snapshot copy, oldest first. Later log changes do not affect the returned
            // array.
            ArrayList items = new ArrayList(_Items);
            return (OpcEventLogItem[])items.ToArray(typeof(OpcEventLogItem));
        }
		#endregion // Internal Methods
    }
}
