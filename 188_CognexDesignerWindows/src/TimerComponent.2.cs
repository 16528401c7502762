using System;
using System.Diagnostics;
using Cognex.Designer.Components;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Scripting;



namespace Cognex.Designer.Windows
{
    using Resources = Cognex.Designer.Windows.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using Stopwatch = System.Diagnostics.Stopwatch;
    /// <summary>
    /// Highest precision timer for executing code at a specified time interval.
    /// </summary>
    [ParameterAttribute(typeof(Resources), 0f, "Interval", "Intervalms", typeof(int), 100)]
    [CategoryAttribute(typeof(Resources), "Process")]
    [DisplayNameAttribute(typeof(Resources), "HighPrecisionTimer")]
    [DescriptionAttribute(typeof(Resources), "HighestPrecisionTimerForExecutingCodeAtASpecified")]
    [TypeName("TimerComponent")]
    public class TimerComponent : UserComponentBase, IEventSource
    {
        private readonly Stopwatch m_sw;
        private readonly IEvent m_tickEvent;
        private readonly ITimer m_timer;
        private int m_overrunCount;

        /// <summary> 
        /// Initializes a new instance of Cognex.Designer.Windows.TimerComponent.
        /// </summary> 
        /// <param name="timerFactory">The timer factory.</param> 
        public TimerComponent(IRuntimeTimerFactory timerFactory)
        {
            m_sw = new Stopwatch();
            m_tickEvent = new GeneralEvent("Tick");

            // This is the only event exposed, and it is raised on every enabled tick through
            // Triggered.
            Events = new IEvent[] {m_tickEvent};

            m_timer = timerFactory.Create();
            // The handler is attached once and never removed, so it lasts as long as the timer
            // does.
            m_timer.Tick += Timer_Tick;
        }

        #region IEventSource Members

        /// <summary>
        ///     Occurs on every timer tick while the component is enabled.
        /// </summary>
        public event EventHandler<TriggeredEventArgs> Triggered;

        #endregion

        #region Properties

        /// <summary>
        /// Returns all the events for component.
        /// </summary>
        public IEvent[] Events { get; }

        /// <summary>
        /// The time in milliseconds between ticks. The default value is 100 ms.
        /// </summary>
        [SavedAttribute]
        [PublishedAttribute]
        public int Interval
        {
            get
            {
                return m_timer.Interval;
            }
            set
            {
                // The value goes straight to the runtime timer. This component does not store it
                // or check its range.
                m_timer.Interval = value;
            }
        }

        /// <summary>
        /// Indicates whether the Timer component is raising events. A value of true indicates that it is raising events; false indicates that it is not.
        /// </summary>
        [PublishedAttribute]
        public bool IsRunning
        {
            get
            {
                return m_timer.IsRunning;
            }
        }

        /// <summary>
        /// Tells how many times the timer overran, i.e. the tick processing took longer than the tick-to-tick time.
        /// </summary>
        [PublishedAttribute]
        public int OverrunCount
        {
            get
            {
                return m_overrunCount;
            }
            set
            {
                m_overrunCount = value;
                OnPropertyChanged("OverrunCount");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Starts the Timer raising events based on its current state.
        /// </summary>
        [PublishedAttribute]
        public void Start()
        {
            if (m_timer.IsRunning)
            {
                return;
            }
            m_timer.Start();
            // Notifies only on a real state change, because the guard returns early when the timer
            // is already running.
            OnPropertyChanged("IsRunning");
        }

        /// <summary>
        ///  Stops the timer from raising events.
        /// </summary>
        [PublishedAttribute]
        public void Stop()
        {
            if (!m_timer.IsRunning)
            {
                return;
            }
            m_timer.Stop();
            OnPropertyChanged("IsRunning");
        }

        /// <summary> 
        /// Overrides the default behavior of the <see
        /// cref="M:Cognex.Designer.Windows.TimerComponent.GetScriptPoints" /> method when the <see
        /// cref="E:Cognex.Designer.Windows.TimerComponent.ProcessingComplete" /> event is handled. 
        /// </summary> 
        /// <returns> 
        /// An array that contains the collection of script points that 
        /// you want to publish to the script environment. 
        /// </returns> 
        protected override ScriptablePoint[] GetScriptPoints()
        {
            // Add each script that you want to be user-selectable, one at a time.
            return new[]
                   {
                       new ScriptablePoint("TimerElapsed", "Elapsed",
                                           Resources.ScriptCalledWhenTheTimerIntervalIsElapsed)
                   };
        }

        /// <summary> 
        /// Called when the <see cref="P:Cognex.Designer.Components.UserComponentBase.Enabled" /> property has
        /// changed. The component stops the timer when the cognex.designer.windows.TimerComponent component is
        /// disabled.
        /// </summary> 
        protected override void OnEnableChanged()
        {
            if (Enabled)
            {
                // Enabling does not start the timer. Start must be called explicitly.
                return;
            }

            Stop();
        }

        #endregion

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Ticks that arrive while disabled are ignored, even if the timer is still running.
            if (!Enabled)
            {
                return;
            }

            // The measurement covers both the script and the Triggered handlers, not just the
            // script.
            m_sw.Restart();
            RunScript("TimerElapsed");

            Triggered?.Invoke(this, new TriggeredEventArgs(m_tickEvent));

            var elapsedt = m_sw.Elapsed;

            // Counts an overrun only when the work took strictly longer than Interval. With
            // Interval = 100, a 100 ms run is not an overrun but 101 ms is.
            if (elapsedt.TotalMilliseconds <= Interval)
            {
                return;
            }

            // The counter resets to zero instead of reaching int.MaxValue, so the count never
            // overflows.
            if (OverrunCount + 1 < int.MaxValue)
            {
                OverrunCount++;
            }
            else
            {
                OverrunCount = 0;
            }
        }
    }
}
