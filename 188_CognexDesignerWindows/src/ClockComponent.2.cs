/*
 * Publishes the current local time, shifted by a saved whole-hour offset, as one timestamp and as
 * separate date and time parts. A one-second dispatcher timer is hooked up and started when the
 * component is enabled, and unhooked and stopped when it is disabled. Each tick recomputes the
 * time and always raises change notification for Time and Second. It raises notification for Year,
 * Month, Day, Hour and Minute only when that part differs from the stored value.
 */
using System;
using System.Windows.Threading;
using Cognex.Designer.Components;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Scripting;
using Cognex.Designer.Windows.Properties;

namespace Cognex.Designer.Windows
{
    using Resources = Cognex.Designer.Windows.Properties.Resources;
    [DisplayName(typeof(Resources), "Clock")]
    [Category(typeof(Resources), "Process")]
    [Description(typeof(Resources), "GetsTheCurrentTime")]
    [TypeName("ClockComponent")]
    [Parameter(typeof(Resources), 0, "Offset", "Offseth", typeof(int), 0)]
    public class ClockComponent : UserComponentBase
    {
        public const string ComponentType = "Clock";
        private readonly DispatcherTimer _secondTimer;

        public ClockComponent()
        {
            // A DispatcherTimer raises Tick on the dispatcher of the thread that created it, so
            // the property updates run on that thread.
            _secondTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
        }

        [Published]
        public int Day { get; private set; }

        [Published]
        public int Hour { get; private set; }

        [Published]
        public int Minute { get; private set; }

        [Published]
        public int Month { get; private set; }

        [Saved]
        public int Offset { get; set; }

        [Published]
        public int Second { get; private set; }

        [Published]
        public DateTime Time { get; private set; }

        [Published]
        public int Year { get; private set; }

        protected override ScriptablePoint[] GetScriptPoints()
        {
            return new ScriptablePoint[0];
        }

        protected override void OnEnableChanged()
        {
            if (Enabled)
            {
                // The handler is attached on enable and detached on disable, so the subscription
                // stays paired with Start and Stop.
                _secondTimer.Tick += SecondTimer_Tick;
                _secondTimer.Start();
            }
            else
            {
                _secondTimer.Tick -= SecondTimer_Tick;
                _secondTimer.Stop();
            }
        }

        private void SecondTimer_Tick(object sender, EventArgs e)
        {
            // Offset counts in hours and may cross a date boundary. With Offset 2 and a local time
            // of 23:30, the result is 01:30 the next day, so Day, Month or Year may change as
            // well.
            var time = DateTime.Now.AddHours(Offset);
            Time = time;
            OnPropertyChanged("Time");

            // Year, Month and Day start at zero, so the first tick always notifies them. Hour and
            // Minute notify on the first tick only if the value is nonzero.
            if (Year != time.Year)
            {
                Year = time.Year;
                OnPropertyChanged("Year");
            }

            if (Month != time.Month)
            {
                Month = time.Month;
                OnPropertyChanged("Month");
            }

            if (Day != time.Day)
            {
                Day = time.Day;
                OnPropertyChanged("Day");
            }

            if (Hour != time.Hour)
            {
                Hour = time.Hour;
                OnPropertyChanged("Hour");
            }

            if (Minute != time.Minute)
            {
                Minute = time.Minute;
                OnPropertyChanged("Minute");
            }

            // Second is set and notified without a comparison because it changes on almost every
            // one-second tick.
            Second = time.Second;
            OnPropertyChanged("Second");
        }
    }
}
