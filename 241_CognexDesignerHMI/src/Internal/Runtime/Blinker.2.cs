/*
 * Drives two static blink events from one shared 500 ms dispatcher timer: BlinkFast is raised on
 * every tick and BlinkSlow on every second tick, with the blink flag alternating between ticks.
 * Initialize must run before Enable or Disable, which use the timer property directly.
 */
using System;
using System.Windows.Threading;

namespace Cognex.Designer.HMI.Internal.Runtime
{
    internal sealed class Blinker
    {
        public static event EventHandler BlinkFast;
        public static event EventHandler BlinkSlow;

        private static DispatcherTimer timer;
        private static bool blink;

        private Blinker() { }

        /// <summary>
        /// Replacing the timer moves the Tick handler from the old instance to the new one, and
        /// assigning the same instance returns early so the handler is never attached twice.
        /// </summary>
        private static DispatcherTimer Timer
        {
            get
            {
                return timer;
            }
            set
            {
                if (timer == value)
                {
                    return;
                }

                if (timer != null)
                {
                    timer.Tick -= TimerElapsed;
                }

                timer = value;

                if (timer != null)
                {
                    timer.Tick += TimerElapsed;
                }
            }
        }

        public static void Disable()
        {
            Timer.Stop();
        }

        public static void Enable()
        {
            Timer.Start();
        }

        public static void Initialize()
        {
            DispatcherTimer newTimer = new DispatcherTimer();
            newTimer.Interval = TimeSpan.FromMilliseconds(500);
            Timer = newTimer;
        }

        private static void TimerElapsed(object sender, EventArgs e)
        {
            // Copying the event to a local first means a handler removed after the null check is
            // not called through a null reference.
            EventHandler fast = BlinkFast;

            if (fast != null)
            {
                fast(Timer, new EventArgs());
            }

            // On the first tick blink is false, so BlinkSlow fires and blink becomes true; the
            // second tick only resets it, giving BlinkSlow a one-second period.
            if (blink)
            {
                blink = false;
            }
            else
            {
                EventHandler slow = BlinkSlow;
                if (slow != null)
                {
                    slow(Timer, new EventArgs());
                }
                blink = true;
            }
        }
    }
}
