using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using Cognex.Designer.Components;
using Cognex.Designer.Core;
using Cognex.Designer.Scripting;
using Cognex.Diagnostics.Logging;


namespace Cognex.Designer.Windows
{
    using Resources = Cognex.Designer.Windows.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Monitors the last user input and calls the user-defined script when a timeout has elapsed.
    /// </summary>
    [ParameterAttribute(typeof(Resources), 0f, "Timeout", "Timeoutmins",
                        typeof(int), 5)]
    [CategoryAttribute(typeof(Resources), "Utilities")]
    [DisplayNameAttribute(typeof(Resources), "InactivityMonitor")]
    [DescriptionAttribute(typeof(Resources), "MonitorsTheLastUserInputAndCallsTheUserdefined")]
    [TypeName("InactivityMonitorComponent")]
    public class InactivityMonitorComponent : UserComponentBase
    {
        /// <summary>
        /// Shared by all instances, so every inactivity monitor logs under this one type name.
        /// </summary>
        private static readonly ILogger sm_logger = LogManager.GetLogger(typeof(InactivityMonitorComponent));

        /// <summary>
        /// Updated only from the timer tick, so it lags real input by up to one timer interval.
        /// </summary>
        private TimeSpan m_idleTime;
        /// <summary>
        /// Latch that keeps the script to one run per idle period; cleared once input resumes.
        /// </summary>
        private bool m_hasCalledScript;
        private DispatcherTimer _m_timer;
        private int m_timeout;

        /// <summary>
        /// Creates a new instance of the <see cref="InactivityMonitorComponent"/> class.
        /// </summary>
        public InactivityMonitorComponent()
        {
            // Checks every three seconds, so the script fires up to about three seconds after the
            // timeout passes.
            m_timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(3) };
        }

        /// <summary>
        /// The amount of time that has elapsed since the last user input.
        /// </summary>
        [PublishedAttribute]
        public TimeSpan IdleTime
        {
            get => m_idleTime;
            private set
            {
                m_idleTime = value;
                OnPropertyChanged("IdleTime");
            }
        }

        /// <summary>
        /// The length of inactivity in minutes before the script is called. The default value is five.
        /// </summary>
        [SavedAttribute]
        [PublishedAttribute]
        public int Timeout
        {
            get => m_timeout;
            set
            {
                if (m_timeout == value)
                {
                    return;
                }

                m_timeout = value;
            }
        }

        /// <summary>
        /// Every assignment moves the Tick handler from the old timer to the new one, so a replaced
        /// timer never keeps calling Timer_Tick.
        /// </summary>
        private DispatcherTimer m_timer
        {
            get => _m_timer;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_m_timer == value)
                {
                    return;
                }
                if (_m_timer != null)
                {
                    _m_timer.Tick -= Timer_Tick;
                }
                _m_timer = value;
                if (_m_timer != null)
                {
                    _m_timer.Tick += Timer_Tick;
                }
            }
        }

        /// <summary> 
        /// Overrides the default behavior of the method when the Designer.Core.ApplicationComponent.ProcessingComplete event is handled. 
        /// </summary> 
        /// <returns> 
        /// An array that contains the collection of script points that you want to publish to the script environment. 
        /// </returns> 
        protected override ScriptablePoint[] GetScriptPoints()
        {
            return new[]
            {
                new ScriptablePoint
                {
                    Id = "InactivityDetected",
                    DisplayName = "InactivityDetected"
                }
            };
        }

        /// <summary> 
        /// Called when the application component Enabled property has changed. The component stops the inactivity monitoring timer when the application component is disabled and restarts it when the application component is enabled.
        /// </summary> 
        protected override void OnEnableChanged()
        {
            if (Enabled)
            {
                // The timer only runs while the component is enabled; nothing else starts it.
                m_timer.Start();
            }
            else
            {
                m_timer.Stop();
            }
        }

        /// <summary>
        /// Both values come from the same millisecond tick counter, which wraps after about 49.7
        /// days and is read here as a signed int.
        /// </summary>
        private static TimeSpan GetElapsedTimeFromWin32Api(uint InputTime, int UpdateTime)
        {
            long deltaTime;

            // A negative tick count means the signed value has passed int.MaxValue, so it is
            // turned back into its unsigned value before subtracting.
            if (UpdateTime < 0)
            {
                // In the event of window messages wrapping around at a value of -1.
                deltaTime = (UInt32.MaxValue + (long)UpdateTime + 1) - (uint)InputTime;
            }
            else
            {
                // If the counter wraps between the two readings, this result is negative and
                // becomes zero below, so the idle time goes back to zero.
                deltaTime = UpdateTime - InputTime;
            }

            // A negative difference never turns into a negative idle time.
            if (deltaTime >= 0)
            {
                return TimeSpan.FromMilliseconds(deltaTime);
            }
            return TimeSpan.Zero;
        }

        private static TimeSpan GetMilliSecondsSinceLastKeyMouseInput()
        {
            // The cbSize field must hold the struct size before the call, or GetLastInputInfo
            // fails.
            NativeMethods.LASTINPUTINFO lastInputInfo = default;
            lastInputInfo.cbSize = (UInt32)Marshal.SizeOf(lastInputInfo);

            if (NativeMethods.GetLastInputInfo(ref lastInputInfo))
            {
                return GetElapsedTimeFromWin32Api(lastInputInfo.dwTime, Environment.TickCount);
            }
            // If the call fails, the idle time counts as zero, so the script is not run.
            return TimeSpan.Zero;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                IdleTime = GetMilliSecondsSinceLastKeyMouseInput();

                // The comparison is inclusive, so with Timeout = 5 the script runs only once idle
                // time goes past 5 minutes. Any input below the limit re-arms the latch.
                if (m_idleTime <= TimeSpan.FromMinutes(Timeout))
                {
                    m_hasCalledScript = false;
                    return;
                }

                if (m_hasCalledScript)
                {
                    return;
                }

                // The latch is set only after the script returns, so a script that throws is
                // retried on the next tick.
                RunScript("InactivityDetected");
                m_hasCalledScript = true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed so that one failure does not stop the
                // dispatcher timer.
                sm_logger.WarnException("Failed to check inactivity.", ex);
            }
        }
    }
}
