/*
 * Runs the "OnIdleTimeout" script once the last user input, read through GetLastInputInfo, is more
 * than Timeout minutes old. Enabling the component lazily creates a three-second DispatcherTimer.
 * Each tick publishes the measured IdleTime and fires the script at most once per idle stretch,
 * using m_triggered as a latch. Disabling only stops the timer, so re-enabling restarts the same
 * instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;
using Cognex.Designer.Components;
using Cognex.Designer.Core;
using Cognex.Designer.Core.DiagnosticMessages;
using Cognex.Designer.Scripting;
using Cognex.Designer.Windows.Properties;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Windows
{
    [TypeName("InactivityMonitorComponent")]
    [DisplayName(typeof(Resources), "InactivityMonitor")]
    [Description(typeof(Resources), "MonitorsTheLastUserInputAndCallsTheUserdefined")]
    [Category(typeof(Resources), "Utilities")]
    [Parameter(typeof(Resources), 0, "Timeout", "Timeoutmins", typeof(int), 5)]
    public class InactivityMonitorComponent : UserComponentBase
    {
        private static readonly ILogger s_Logger;
        private TimeSpan m_IdleTime;
        /// <summary>
        /// Set once the script has run for the current idle stretch. It is cleared only when a
        /// reading falls back to Timeout or below.
        /// </summary>
        private bool m_triggered;
        private DispatcherTimer m_Timer;

        [Published]
        public TimeSpan IdleTime
        {
            get => this.m_IdleTime;
            private
            set {
                this.m_IdleTime = value;
                this.OnPropertyChanged("IdleTime");
            }
        }

        /// <summary>
        /// Idle limit in minutes, compared on each tick. The Parameter attribute gives 5 as its
        /// default.
        /// </summary>
        [Saved]
        [Published]
        public int Timeout { get; set; }

        private DispatcherTimer Timer
        {
            get => this.m_Timer;
            set
            {
                // Unsubscribes an outgoing timer before storing the new one, so a replaced timer
                // cannot keep calling OnTimeout. The equality check keeps the same timer from
                // being subscribed twice.
                if (this.m_Timer == value)
                {
                    return;
                }
                if (this.m_Timer != null)
                {
                    this.m_Timer.Tick -= new EventHandler(this.OnTimeout);
                }
                this.m_Timer = value;
                if (this.m_Timer == null)
                {
                    return;
                }
                this.m_Timer.Tick += new EventHandler(this.OnTimeout);
            }
        }

        protected override ScriptablePoint[] GetScriptPoints()
        {
            return new ScriptablePoint[1]
            {
                new ScriptablePoint()
                {
                    Id = "OnIdleTimeout",
                    DisplayName = "OnIdleTimeout"
                }
            };
        }

        protected override void OnEnableChanged()
        {
            if (this.Enabled)
            {
                this.GetTimer().Start();
            }
            else
            {
                // Disabling before any enable finds no timer to stop.
                if (this.m_Timer == null)
                {
                    return;
                }
                this.m_Timer.Stop();
            }
        }

        private DispatcherTimer GetTimer()
        {
            if (this.m_Timer == null)
            {
                Application current = Application.Current;
                Dispatcher dispatcher = current == null ? null : current.Dispatcher;
                // A DispatcherTimer ticks on the dispatcher of the thread that creates it. Off the
                // UI thread it is therefore built through Invoke. With no Application it is built
                // on the calling thread.
                if (dispatcher == null || dispatcher.CheckAccess())
                {
                    this.Timer = new DispatcherTimer()
                    {
                        Interval = TimeSpan.FromSeconds(3.0)
                    };
                }
                else
                {
                    this.Timer = dispatcher.Invoke<DispatcherTimer>(() => new DispatcherTimer()
                    {
                        Interval = TimeSpan.FromSeconds(3.0)
                    });
                }
            }
            return this.m_Timer;
        }

        private static TimeSpan GetIdleTime()
        {
            NativeMethods.LASTINPUTINFO plii = new NativeMethods.LASTINPUTINFO();
            plii.cbSize = (uint)Marshal.SizeOf(plii);
            plii.dwTime = 0U;
            if (!NativeMethods.GetLastInputInfo(ref plii))
            {
                // A failed query reports zero idle, which counts as activity and re-arms the
                // trigger.
                return TimeSpan.Zero;
            }
            uint lastInputTick = plii.dwTime;
            int tickCount = Environment.TickCount;
            long num;
            // Environment.TickCount is signed and turns negative after about 24.9 days, while
            // dwTime is unsigned. The int minus uint subtraction is done in long.
            if (tickCount >= 0)
            {
                num = tickCount - lastInputTick;
                if (num < 0L)
                {
                    num = 0L;
                }
            }
            else
            {
                // Shifts a negative count by 2^32 to its unsigned value. For example, -2147483000
                // becomes 2147484296, and with lastInputTick 2147480000 the result is 4296 ms.
                num = tickCount + uint.MaxValue + 1L - lastInputTick;
                if (num < 0L)
                {
                    num = 0L;
                }
            }
            return TimeSpan.FromMilliseconds(num);
        }

        private void OnTimeout(object sender, EventArgs e)
        {
            try
            {
                this.IdleTime = InactivityMonitorComponent.GetIdleTime();
                // With Timeout 5, a reading of 5:01 runs the script and a reading of 5:04 skips
                // it. A later reading of 0:02 clears the latch.
                if (this.IdleTime <= TimeSpan.FromMinutes((Timeout)))
                {
                    this.m_triggered = false;
                }
                else if (!this.m_triggered)
                {
                    this.RunScript("OnIdleTimeout");
                    this.m_triggered = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the timer keeps ticking.
                InactivityMonitorComponent.s_Logger.WarnException("Failed to run inactivity script", ex);
            }
        }

        static InactivityMonitorComponent()
        {
            s_Logger = LogManager.GetLogger(typeof(InactivityMonitorComponent));
        }

    }
}
