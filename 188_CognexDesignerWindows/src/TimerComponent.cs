/*
 * A published high-precision timer component that wraps a runtime timer from the injected factory.
 * On each tick while enabled, it runs the Tick script and then raises Triggered with the Tick
 * event. A stopwatch times both steps, and a tick whose work outlasts Interval increments
 * OverrunCount. Start and Stop act, and notify IsRunning, only when the running state changes, and
 * disabling the component stops it.
 */
using Cognex.Designer.Components;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Scripting;
using Cognex.Designer.Windows.Properties;
using System;
using System.Diagnostics;
using System.Threading;

namespace Cognex.Designer.Windows
{
    [DisplayName(typeof(Resources), "HighPrecisionTimer")]
    [Category(typeof(Resources), "Process")]
    [TypeName("TimerComponent")]
    [Parameter(typeof(Resources), 0, "Interval", "Intervalms", typeof(int), 100)]
    [Description(typeof(Resources), "HighestPrecisionTimerForExecutingCodeAtASpecified")]
    public class TimerComponent : UserComponentBase, IEventSource
    {
        /// <summary>
        /// The single event exposed through Events, and the one carried by every Triggered
        /// notification.
        /// </summary>
        private readonly IEvent _tickEvent;
        private readonly ITimer _timer;
        /// <summary>
        /// Restarted on each tick to measure how long the script and the Triggered handlers took.
        /// </summary>
        private readonly Stopwatch _sw;
        private int _overrunCount;
        /// <summary>
        /// Backing delegate for Triggered, updated without locks by the accessors below.
        /// </summary>
        private EventHandler<TriggeredEventArgs> _triggered;

        public TimerComponent(IRuntimeTimerFactory timerFactory)
        {
            _sw = new Stopwatch();
            _tickEvent = new GeneralEvent("Tick");
            Events = new[] { _tickEvent };

            _timer = timerFactory.Create();
            // Interval and the running state live in the timer itself; this component keeps no
            // copy of them.
            _timer.Tick += Timer_Tick;
        }

        public event EventHandler<TriggeredEventArgs> Triggered
        {
            add
            {
                // Compare-and-swap loop: combine the handler into a snapshot and publish it only
                // if no other thread changed the field meanwhile, otherwise retry with the value
                // that thread wrote.
                var handler = _triggered;
                EventHandler<TriggeredEventArgs> comparedHandler;
                do
                {
                    comparedHandler = handler;
                    EventHandler<TriggeredEventArgs> newHandler =
                        (EventHandler<TriggeredEventArgs>)Delegate.Combine(comparedHandler, value);
                    handler = Interlocked.CompareExchange(ref _triggered, newHandler, comparedHandler);
                } while (handler != comparedHandler);
            }
            remove
            {
                // Same retry loop as in add, but removing the handler.
                var handler = _triggered;
                EventHandler<TriggeredEventArgs> comparedHandler;
                do
                {
                    comparedHandler = handler;
                    EventHandler<TriggeredEventArgs> newHandler =
                        (EventHandler<TriggeredEventArgs>)Delegate.Remove(comparedHandler, value);
                    handler = Interlocked.CompareExchange(ref _triggered, newHandler, comparedHandler);
                } while (handler != comparedHandler);
            }
        }

        public IEvent[] Events { get; }

        [Saved, Published]
        public int Interval
        {
            get => _timer.Interval;
            set => _timer.Interval = value;
        }

        [Published]
        public bool IsRunning => _timer.IsRunning;

        [Published]
        public int OverrunCount
        {
            get => _overrunCount;
            set
            {
                _overrunCount = value;
                OnPropertyChanged(nameof(OverrunCount));
            }
        }

        [Published]
        public void Start()
        {
            if (!_timer.IsRunning)
            {
                _timer.Start();
                OnPropertyChanged(nameof(IsRunning));
            }
        }

        [Published]
        public void Stop()
        {
            if (_timer.IsRunning)
            {
                _timer.Stop();
                OnPropertyChanged(nameof(IsRunning));
            }
        }

        protected override ScriptablePoint[] GetScriptPoints()
        {
            return new[] { new ScriptablePoint("Tick", "Tick", Resources.ScriptCalledWhenTheTimerIntervalIsElapsed, false) };
        }

        protected override void OnEnableChanged()
        {
            if (!Enabled)
            {
                Stop();
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Ticks that arrive while disabled are dropped, so they are neither timed nor counted.
            if (!Enabled)
            {
                return;
            }

            _sw.Restart();
            RunScript("Tick");
            _triggered?.Invoke(this, new TriggeredEventArgs(_tickEvent));

            // Work that takes exactly Interval is not an overrun; with Interval 100, a tick taking
            // 130 ms counts one.
            if (_sw.Elapsed.TotalMilliseconds <= Interval)
            {
                return;
            }

            // The count wraps to zero instead of overflowing: from int.MaxValue - 1, adding one
            // gives int.MaxValue, which fails the test, so the count resets to 0.
            OverrunCount = OverrunCount + 1 < int.MaxValue ? OverrunCount + 1 : 0;
        }
    }
}
