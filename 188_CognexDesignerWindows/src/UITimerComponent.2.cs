/*
 * Wraps a WPF DispatcherTimer as a user component whose ticks run the OnTimerInterval script on
 * the dispatcher of the thread that created the timer. The constructor sets a 250 ms interval and
 * hooks the tick handler. Start and Stop switch the timer and raise a change notification for
 * IsRunning. Disabling the component stops the timer. A tick is skipped while the component is
 * disabled or while the previous tick's script is still running.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Threading;
using Cognex.Designer.Components;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Scripting;
using Cognex.Designer.Windows.Properties;

namespace Cognex.Designer.Windows
{
    using Resources = Cognex.Designer.Windows.Properties.Resources;
    [DisplayName(typeof(Resources), "StandardTimer")]
    [Category(typeof(Resources), "Process")]
    [Parameter(typeof(Resources), 0f, "Interval", "Intervalms", typeof(int), 250)]
    [TypeName("UITimerComponent")]
    [Description(typeof (Resources), "TimerSuitableForUserInterfaceUpdatesAnimations")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class UITimerComponent : UserComponentBase
    {
        #region Constructors

        public UITimerComponent()
        {
            _timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(250) };
            _timer.Tick += Timer_Tick;
        }

        #endregion

        #region Fields

        public const string ComponentType = "DispatcherTimer";

        private readonly DispatcherTimer _timer;
        private bool _isInTick;

        #endregion

        #region Properties

        #region Published

        [Saved]
        [Published]
        public int Interval
        {
            get
            {
                // The cast truncates fractional milliseconds, so 250.7 ms reads back as 250.
                return (int) _timer.Interval.TotalMilliseconds;
            }
            set
            {
                bool wasRunning = IsRunning;
                // The timer is stopped before the change and restarted only if it was running, so
                // a stopped timer stays stopped. Both calls raise IsRunning notifications even
                // when the state ends unchanged.
                Stop();
                _timer.Interval = TimeSpan.FromMilliseconds(value);
                if (wasRunning)
                {
                    Start();    
                }
            }
        }

        [Published]
        public bool IsRunning
        {
            get
            {
                return _timer.IsEnabled;
            }
        }

        #endregion

        #endregion

        #region Methods

        #region Published methods

        [Published]
        public void Start()
        {
            _timer.Start();
            OnPropertyChanged("IsRunning");
        }

        [Published]
        public void Stop()
        {
            _timer.Stop();
            OnPropertyChanged("IsRunning");
        }

        #endregion

        protected override ScriptablePoint[] GetScriptPoints()
        {
            return new[]
                       {
                           new ScriptablePoint(
                               Constants.OnTimerInterval,
                               Constants.OnTimerIntervalHash,
                               Resources.ScriptCalledWhenTheTimerIntervalIsElapsed,
                               false)
                       };
        }

        protected override void OnEnableChanged()
        {
            // Only disabling is handled here. Re-enabling does not restart the timer, so Start
            // must be called again.
            if (!Enabled)
            {
                Stop();
            }
        }

        #region Event handlers

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Re-entry guard: a tick raised while the script is still running returns at once
            // instead of running the script a second time.
            if (_isInTick)
            {
                return;
            }

            // This is checked on every tick as well, so a tick raised while the component is
            // disabled runs no script.
            if (!Enabled)
            {
                return;
            }
            
            try
            {
                _isInTick = true;
                RunScript(Constants.OnTimerInterval);
            }
            finally
            {
                // This is reset in finally so that an exception from the script does not cause
                // every later tick to be skipped.
                _isInTick = false;
            }
        }

        #endregion

        #endregion
    }
}
