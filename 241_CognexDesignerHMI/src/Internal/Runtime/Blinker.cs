using System;
using System.Windows.Threading;

namespace Cognex.Designer.HMI.Internal.Runtime
{
    /// <summary>Provides shared fast and slow blink events.</summary>
    internal sealed class Blinker
    {
        /// <summary>
        /// False means the next tick raises the slow event. It flips every tick, so slow fires on
        /// ticks 1, 3, 5 and so on, once per second.
        /// </summary>
        private static bool _state = false;

        private static DispatcherTimer _blinkTimer;

        /// <summary>Initializes a new instance of the <see cref="Blinker"/> class.</summary>
        private Blinker()
        {
        }

        /// <summary>Occurs when a fast blinker triggers</summary>
        public static event EventHandler BlinkFast;

        /// <summary>Occurs when a slow blinker triggers.</summary>
        public static event EventHandler BlinkSlow;

        private static DispatcherTimer BlinkTimer
        {
            get { return _blinkTimer; }
            set
            {
                // Moving the Tick handler to the new timer keeps a replaced timer from still
                // raising the events.
                if (_blinkTimer != value)
                {
                    if (_blinkTimer != null)
                        _blinkTimer.Tick -= OnTimerTick;

                    _blinkTimer = value;

                    if (_blinkTimer != null)
                        _blinkTimer.Tick += OnTimerTick;
                }
            }
        }

        /// <summary>
        /// Disables the blinker if it is currently active.
        /// </summary>
        public static void Disable()
        {
            // Initialize must run first, since BlinkTimer is null until then.
            BlinkTimer.Stop();
        }

        /// <summary>
        /// Reenable the blinker if it is currently not active.
        /// </summary>
        public static void Enable()
        {
            BlinkTimer.Start();
        }

        /// <summary>
        /// Static initialization sets up the blinker.
        /// </summary>
        public static void Initialize()
        {
            // Ticks run on the dispatcher of the calling thread, so the fast event fires twice per
            // second.
            BlinkTimer = new DispatcherTimer {Interval = TimeSpan.FromMilliseconds(500)};
        }

        /// <summary>
        /// Event delegate that gets called when the blinker timer
        /// ticks. Raises the fast event on every tick and the slow
        /// event on every other tick.
        /// </summary>
        /// <param name="obj">The timer that ticked.</param>
        /// <param name="e">The event data.</param>
        private static void OnTimerTick(object obj, EventArgs e)
        {
            // The local copy keeps a handler removed after the null check from causing a null
            // call.
            EventHandler blinkFast = BlinkFast;
            if (blinkFast != null)
                blinkFast(BlinkTimer, new EventArgs());

            if (_state)
            {
                _state = false;
            }
            else
            {
                EventHandler blinkSlow = BlinkSlow;
                if (blinkSlow != null)
                    blinkSlow(BlinkTimer, new EventArgs());
                _state = true;
            }
        }
    }
}
