/*
 * Schedules callbacks to run once or repeatedly, keeping them in a sorted list keyed by absolute
 * due time. Callers add events through CreateEvent or the OneShot overloads. Each call turns a
 * delay in milliseconds into clock units, ten per millisecond, and inserts the event under a lock
 * on the list. Start must be called to create the polling timer, which the host's runtime events
 * then start and stop. On each timer tick, OnTimerElapsed runs the due events in order,
 * reschedules repeating ones and removes the entries that fired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

using NLog;
using Cognex.Designer.Core.Properties;

namespace Cognex.Designer.Core.Internal.Process
{
    using Resources = Cognex.Designer.Core.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public class SystemTimer
    {
        /// <summary>
        /// Keys are absolute due times and must be unique, so AddEvent shifts clashing times. Every
        /// read or write of the list is done while holding a Monitor lock on it.
        /// </summary>
        private readonly SortedList<long, SystemTimerEvent> _events;
        private HighPrecisionTimer _timer;
        /// <summary>
        /// Set while OnTimerElapsed is running, so a tick that arrives during a pass returns at
        /// once rather than running the same events a second time.
        /// </summary>
        private bool _locked;

        private static readonly Logger _logger;
        #region ..ctor
        [MethodImpl(MethodImplOptions.NoInlining)]
        static SystemTimer()
        {
            _logger = SystemLog.GetCurrentClassLogger();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SystemTimer()
        {
            _events = new SortedList<long, SystemTimerEvent>();
        }
        #endregion

        #region Public Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SystemTimerEvent CreateEvent(Action callback, int interval, bool oneShot)
        {
            // The interval is in milliseconds. For example, 250 ms adds 2500 units to the current
            // ticks.
            var time = SystemClock.GetSystemTicks() + interval * 10L;
            return CreateEventInternal(time, callback, interval, oneShot);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OneShot(Action callback, DateTime startTime)
        {
            var currentTime = SystemClock.Ticks;
            // The delay is measured against wall-clock time and then added to the tick clock. For
            // example, a start time 1.5 s ahead gives 1500 ms, which adds 15000 units.
            var diff = startTime - DateTime.Now;
            //if trigger time is in the past, the action is not scheduled.
            if (diff.TotalMilliseconds <= 0)
                return;

            //time = current time + difference in ticks.
            var time = currentTime + (long)(diff.TotalMilliseconds * 10);
            // An interval of 0 with one-shot set means the event fires once and is then dropped.
            CreateEventInternal(time, callback, 0, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OneShot(Action action, int interval)
        {
            CreateEvent(action, interval, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OneShot(Action action, TimeSpan interval)
        {
            // The cast truncates any fractional milliseconds.
            CreateEvent(action, (int)interval.TotalMilliseconds, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start()
        {
            // Calling this again has no further effect. The timer only begins ticking after the
            // host raises RunTimeStarted.
            if (Timer == null)
            {
                Timer = new HighPrecisionTimer();
                // Period of the polling timer. Due events are only checked on these ticks.
                Timer.Period = 10;
                Host.RunTimeStarted += new EventHandler(UpdateTimer);
                Host.RunTimeStopped += new EventHandler(OnRunTimeStopped);
            }
        }
        #endregion

        #region PrivateProperties
        private HighPrecisionTimer Timer {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _timer;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Moves the Tick subscription from the old timer to the new one, so only the
                // current timer drives OnTimerElapsed.
                if (_timer != value)
                {
                    if (_timer != null)
                         _timer.Tick -= new EventHandler(OnTimerElapsed);
                    _timer = value;
                    if (_timer != null)
                        _timer.Tick += new EventHandler(OnTimerElapsed);
                }
            }
        }
        #endregion

        #region Private Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SystemTimerEvent CreateEventInternal(long time, Action callback, int interval, bool oneShotDelegate)
        {
            var sysEvent = new SystemTimerEvent();
            sysEvent.Callback = callback;
            sysEvent.Interval = interval;
            sysEvent.OneShot = oneShotDelegate;
            sysEvent.IsRunning = true;
            sysEvent.NextExecution = time;
            AddEvent(sysEvent);

            return sysEvent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateTimer(object sender, EventArgs e)
        {
            if (Timer != null)
                Timer.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRunTimeStopped(object sender, EventArgs e)
        {
            if (Timer != null)
                Timer.Stop();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddEvent(SystemTimerEvent systemTimerEvent)
        {
            // Events that are put back after firing are marked running again here.
            systemTimerEvent.IsRunning = true;

            bool lockTaken = false;
            SortedList<long, SystemTimerEvent> syncRoot = null;
            try
            {
                System.Threading.Monitor.Enter(syncRoot = _events, ref lockTaken);
                // SortedList rejects duplicate keys, so a clashing due time is pushed one unit
                // later until it is free. For example, two events due at 5000 are stored at 5000
                // and 5001.
                while (_events.ContainsKey(systemTimerEvent.NextExecution))
                    systemTimerEvent.NextExecution += 1L;
                _events.Add(systemTimerEvent.NextExecution, systemTimerEvent);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(syncRoot);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTimerElapsed(object sender, EventArgs e)
        {
            KeyValuePair<long, SystemTimerEvent>[] eventList;
            long currentTime;
            long key;

            if (_locked)
                return;

            try
            {
                _locked = true;

                // Get copy of current events
                eventList = null;

                bool _lockWasTaken = false;
                SortedList<long, SystemTimerEvent> syncRoot = null;
                try
                {
                    System.Threading.Monitor.Enter(syncRoot = _events, ref _lockWasTaken);
                    // Takes a snapshot so callbacks, which may add events, run without holding the
                    // lock and without changing the collection being iterated.
                    eventList = _events.ToArray();
                }
                finally
                {
                    if (_lockWasTaken)
                        Monitor.Exit(syncRoot);
                }

                foreach (KeyValuePair<long, SystemTimerEvent> eventItem in eventList)
                {
                    if (eventItem.Value.IsRunning)
                    {
                        currentTime = SystemClock.Ticks;
                        // The old key is saved because rescheduling below changes NextExecution
                        // before the old entry is removed.
                        key = eventItem.Value.NextExecution;

                        // Only execute events that are due.
                        if (eventItem.Value.NextExecution < currentTime)
                        {
                            try
                            {
                                eventItem.Value.Callback();

                            }
                            catch (Exception ex)
                            {
                                _logger.WarnException(Resources.ExecutingSystemTimedEventCallback, ex);
                            }
                            if (!eventItem.Value.OneShot)
                            {
                                // Advances by whole intervals until the time is past now, skipping
                                // missed runs. For example, Interval 100 gives steps of 1000
                                // units. Due at 5000 with now at 7500, it moves through 6000 and
                                // 7000 to 8000.
                                while (eventItem.Value.Interval > 0 && eventItem.Value.NextExecution < currentTime)
                                    eventItem.Value.NextExecution += eventItem.Value.Interval * 10L;

                                // With Interval 0 the due time stays the same. AddEvent then finds
                                // the old key still present and stores the event one unit later,
                                // so it fires again on the next tick.
                                AddEvent(eventItem.Value);
                            }

                            // Remove item from running list

                            bool lockTaken1 = false;
                            SortedList<long, SystemTimerEvent> syncRoot1 = null;
                            try
                            {
                                System.Threading.Monitor.Enter(syncRoot1 = _events, ref lockTaken1);
                                // Removes only the entry that fired. A repeating event is already
                                // stored again under its new key.
                                _events.Remove(key);
                            }
                            finally
                            {
                                if (lockTaken1)
                                    Monitor.Exit(syncRoot1);
                            }
                        }
                        else
                        {
                            // The snapshot is in due-time order. The first running event that is
                            // not yet due means no later event is due either.
                            break;
                        }
                    }
                }
            }
            finally
            {
                // Cleared in finally, so an exception in the pass does not stop later ticks from
                // processing events.
                _locked = false;
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds one scheduled callback. Interval is the repeat period in milliseconds. NextExecution
    /// is the absolute due time in clock units and is also the event's key in the list.
    /// </summary>
    public class SystemTimerEvent
    {
        public Action Callback { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public int Interval  { [MethodImpl(MethodImplOptions.NoInlining)] get;  [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public bool IsRunning { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public long NextExecution { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public bool OneShot { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SystemTimerEvent()
        {
        }

    }
    public class TimerStartException : ApplicationException
    {
        public TimerStartException()
        {
        }
    }
}
