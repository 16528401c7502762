/*
 * A published standard timer built on a WPF DispatcherTimer, so its Tick script runs on the
 * dispatcher thread. The timer is created lazily on the first Start, and Interval is stored
 * locally until then. Changing Interval on a running timer stops it and restarts it. Ticks are
 * skipped while the component is disabled or while a previous Tick script is still running.
 */
using Cognex.Designer.Components;
using Cognex.Designer.Core;
using Cognex.Designer.Scripting;
using Cognex.Designer.Windows.Properties;
using System;
using System.Windows;
using System.Windows.Threading;

namespace Cognex.Designer.Windows
{
    using Resources = Cognex.Designer.Windows.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [DisplayName(typeof(Resources), "StandardTimer")]
    [Category(typeof(Resources), "Process")]
    [TypeName("UITimerComponent")]
    [Parameter(typeof(Resources), 0, "Interval", "Intervalms", typeof(int), 250)]
    [Description(typeof(Resources), "TimerSuitableForUserInterfaceUpdatesAnimations")]
    public class UITimerComponent : UserComponentBase
    {
        public const string ComponentType = "DispatcherTimer";

        /// <summary>
        /// Holds the interval until the timer exists; it matches the default given in the Parameter
        /// attribute.
        /// </summary>
        private int _interval = 250;
        /// <summary>
        /// Set for the duration of RunScript, so that a nested tick on the same dispatcher thread
        /// is skipped.
        /// </summary>
        private bool _isInTick;
        private DispatcherTimer _timer;

        [Saved, Published]
        public int Interval
        {
            get => _interval;
            set
            {
                // Stopping and restarting makes a running timer use the new interval, and a
                // stopped timer stays stopped.
                bool wasRunning = IsRunning;
                Stop();
                _interval = value;

                // Before the first Start there is no timer, so EnsureTimer applies the stored
                // interval when it creates one.
                if (_timer != null)
                {
                    _timer.Interval = TimeSpan.FromMilliseconds(value);
                }

                if (wasRunning)
                {
                    Start();
                }
            }
        }

        [Published]
        public bool IsRunning => _timer?.IsEnabled == true;

        [Published]
        public void Start()
        {
            EnsureTimer().Start();
            OnPropertyChanged(nameof(IsRunning));
        }

        [Published]
        public void Stop()
        {
            if (_timer != null)
            {
                _timer.Stop();
            }

            // Notifies even when the timer was already stopped or has never been created.
            OnPropertyChanged(nameof(IsRunning));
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

        private DispatcherTimer EnsureTimer()
        {
            if (_timer != null)
            {
                return _timer;
            }

            var dispatcher = Application.Current?.Dispatcher;
            // A DispatcherTimer ticks on the dispatcher of the thread that creates it, so callers
            // off the UI thread build it through the application dispatcher. Without an
            // Application, it is bound to the calling thread.
            if (dispatcher != null && !dispatcher.CheckAccess())
            {
                _timer = dispatcher.Invoke(() => new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(_interval) });
            }
            else
            {
                _timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(_interval) };
            }

            // Subscribed only here, once per created timer, so repeated calls to Start add no
            // duplicate handlers.
            _timer.Tick += Timer_Tick;
            return _timer;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (_isInTick)
            {
                return;
            }

            if (!Enabled)
            {
                return;
            }

            try
            {
                _isInTick = true;
                RunScript("Tick");
            }
            finally
            {
                _isInTick = false;
            }
        }
    }
}
