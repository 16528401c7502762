/*
 * Raises a task start on every tick of a runtime timer created through the service locator.
 * Interval is serialized and passed on to the timer, and OnEnabledChanged starts or stops it.
 */
using Cognex.Designer.Core.Internal.Process;
using Cognex.ServiceLocator;
using System;
using System.Composition;
using System.Runtime.Serialization;

namespace Cognex.Designer.Sequences.Internal
{
    [DataContract(Name = "TimerGenerator")]
    public class TimerGenerator : TaskStartGenerator
    {
        public static readonly int DefaultInterval = 500;

        private ITimer _timer; 

        private int _interval;
        
        public TimerGenerator()
        {
            // The timer must exist before Interval is set, because the Interval setter writes to
            // Timer.Interval.
            Timer = Locator.Current.GetInstance<IRuntimeTimerFactory>().Create();

            Interval = DefaultInterval;
        }

        private ITimer Timer
        {
            set
            {
                // Returning on the same instance keeps OnTicked from being attached twice.
                if (_timer == value)
                    return;

                if (_timer != null)
                    _timer.Tick -= OnTicked;

                _timer = value;

                if (_timer != null)
                    _timer.Tick += OnTicked;
            }

            get { return _timer; }
        }

        [DataMember(Order = 2)]
        public int Interval
        {
            get { return _interval; }
            set
            {
                _interval = value;

                Timer.Interval = value;
            }
        }

        protected override void OnEnabledChanged()
        {
            if (Enabled)
                Timer.Start();
            else
                Timer.Stop();
        }

        /// <summary>
        /// DataContract deserialization skips the constructor, so the timer is created here before
        /// the Interval member is restored through its setter.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            if (Timer == null)
                Timer = Locator.Current.GetInstance<IRuntimeTimerFactory>().Create();
        }

        private void OnTicked(object sender, EventArgs e)
        {
            NotifyTrigger();
        }
    }
}
