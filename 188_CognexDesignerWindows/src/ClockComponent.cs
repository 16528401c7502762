using System;
using System.Windows;
using System.Windows.Threading;
using Cognex.Designer.Components;
using Cognex.Designer.Core;
using Cognex.Designer.Scripting;
using Cognex.Designer.Windows.Properties;

namespace Cognex.Designer.Windows
{
    /// <summary>
    /// Get's the current time in standard format in analysis or logic.
    /// </summary>
    [TypeName("ClockComponent")]
    [Parameter(typeof(Resources), 0.0f, "Offset", "Offseth", typeof(int), 0)]
    [Category(typeof(Resources), "Process")]
    [DisplayName(typeof(Resources), "Clock")]
    [Description(typeof(Resources), "GetsTheCurrentTime")]
    public class ClockComponent : UserComponentBase
    {
        /// <summary>
        /// public string identifier for the component
        /// </summary>
        public const string ComponentType = "Clock";

        /// <summary>
        /// Created on first enable and kept across disable and enable, so Tick always runs on one
        /// dispatcher.
        /// </summary>
        private DispatcherTimer _secondTimer;

        /// <summary>
        /// The Day backing field.
        /// </summary>
        private int _Day;

        /// <summary>
        /// The Hour backing field.
        /// </summary>
        private int _Hour;

        /// <summary>
        /// The Minute backing field.
        /// </summary>
        private int _Minute;

        /// <summary>
        /// The Month backing field.
        /// </summary>
        private int _Month;

        /// <summary>
        /// The Offset backing field.
        /// </summary>
        private int _Offset;

        /// <summary>
        /// The Second backing field.
        /// </summary>
        private int _Second;

        /// <summary>
        /// The Time backing field.
        /// </summary>
        private DateTime _Time;

        /// <summary>
        /// The Year backing field.
        /// </summary>
        private int _Year;

        public ClockComponent()
        {
        }

        /// <summary>
        /// Gets the current day.
        /// </summary>
        /// <value>The day.</value>
        [Published]
        public int Day
        {
            get => _Day;
            private set => _Day = value;
        }

        /// <summary>
        /// Gets the current hour.
        /// </summary>
        /// <value>The hour.</value>
        [Published]
        public int Hour
        {
            get => _Hour;
            private set => _Hour = value;
        }

        /// <summary>
        /// Gets the current minute.
        /// </summary>
        /// <value>The minute.</value>
        [Published]
        public int Minute
        {
            get => _Minute;
            private set => _Minute = value;
        }

        /// <summary>
        /// Gets the current month.
        /// </summary>
        /// <value>The month.</value>
        [Published]
        public int Month
        {
            get => _Month;
            private set => _Month = value;
        }

        /// <summary>
        /// Gets or sets the hour offset.
        /// </summary>
        /// <value>The offset.</value>
        [Saved]
        public int Offset
        {
            get => _Offset;
            set
            {
                // Nothing is recomputed here. A new offset shows up on the next tick, at most a
                // second later.
                _Offset = value;
            }
        }

        /// <summary>
        /// Gets the current second.
        /// </summary>
        /// <value>The second.</value>
        [Published]
        public int Second
        {
            get { return this._Second; }
            private set { this._Second = value; }
        }

        /// <summary>
        /// Gets the time.
        /// </summary>
        /// <value>The time.</value>
        [Published]
        public DateTime Time
        {
            get => _Time;
            private set => _Time = value;
        }

        /// <summary>
        /// Gets the current year.
        /// </summary>
        /// <value>The year.</value>
        [Published]
        public int Year
        {
            get => _Year;
            private set => _Year = value;
        }

        /// <summary>
        /// Gets the script points.
        /// </summary>
        /// <returns>ScriptablePoint[].</returns>
        protected override ScriptablePoint[] GetScriptPoints() => new ScriptablePoint[0];

        /// <summary>
        /// Called when [enable changed].
        /// </summary>
        protected override void OnEnableChanged()
        {
            if (Enabled)
            {
                // A DispatcherTimer runs Tick on the dispatcher it was created on. That is why
                // creation is routed through the application's UI dispatcher.
                var timer = EnsureTimer();
                // The handler is removed on disable, so each enable adds it back once.
                timer.Tick += SecondTimer_Tick;
                timer.Start();
            }
            else if (_secondTimer != null)
            {
                // The timer is stopped, not discarded, so a later enable reuses it.
                _secondTimer.Tick -= SecondTimer_Tick;
                _secondTimer.Stop();
            }
        }

        /// <summary>
        /// Ensures the timer.
        /// </summary>
        private DispatcherTimer EnsureTimer()
        {
            if (_secondTimer == null)
            {
                Application app = Application.Current;
                var dispatcher = app?.Dispatcher;

                // With no WPF application, the timer binds to the current thread. It only ticks if
                // that thread runs a dispatcher loop.
                if ((dispatcher == null) || dispatcher.CheckAccess())
                    _secondTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
                else
                    _secondTimer = dispatcher.Invoke(() => new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) });
            }

            return _secondTimer;
        }

        /// <summary>
        /// Handles the Tick event of the SecondTimer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void SecondTimer_Tick(object sender, EventArgs e)
        {
            // The offset is in whole hours and can cross a date boundary. For example, 23:30 with
            // Offset 2 gives 01:30 the next day, so Day, and possibly Month and Year, change as
            // well.
            DateTime now = DateTime.Now.AddHours(Offset);
            // Time and Second are raised on every tick. The other parts are raised only when their
            // value differs.
            Time = now;
            OnPropertyChanged(nameof(Time));
            // The fields start at 0 and Year is never 0, so the first tick always publishes Year,
            // Month and Day.
            if (Year != now.Year)
            {
                Year = now.Year;
                OnPropertyChanged(nameof(Year));
            }

            if (Month != now.Month)
            {
                Month = now.Month;
                OnPropertyChanged(nameof(Month));
            }

            if (Day != now.Day)
            {
                Day = now.Day;
                OnPropertyChanged(nameof(Day));
            }

            if (Hour != now.Hour)
            {
                Hour = now.Hour;
                OnPropertyChanged(nameof(Hour));
            }

            if (Minute != now.Minute)
            {
                Minute = now.Minute;
                OnPropertyChanged(nameof(Minute));
            }

            Second = now.Second;
            OnPropertyChanged(nameof(Second));
        }
    }
}
