using System.Threading;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// Implements a definition of an event that is a source of continuous timings events.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "ContinuousEventGenerator")]
    public class ContinuousEventGenerator : TaskStartGenerator
    {
        private int _millisecondDelay;

        private volatile Thread _eventThread;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContinuousEventGenerator"/> class.
        /// </summary>
        public ContinuousEventGenerator()
        {
            // A default of one millisecond makes the loop pause between triggers.
            MillisecondDelay = 1;
        }

        /// <summary>
        /// Gets or sets mimimum time delay between each event in milliseconds.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 3)]
        public int MillisecondDelay
        {
            get { return _millisecondDelay; }
            set
            {
                _millisecondDelay = value;
            }
        }

        /// <summary>
        /// Provides handling for the <see cref="TaskStartGenerator.EnabledChanged"/> event.
        /// </summary>
        protected override void OnEnabledChanged()
        {
            // Disabling needs no action here: the running thread sees Enabled false at its next
            // check and exits. Each enable starts a new thread.
            if (Enabled)
                StartEventThread();
        }

        /// <summary>
        /// Raising event method that is main method of thread
        /// </summary>
        private void RaisingEvent()
        {
            while (Enabled && Thread.CurrentThread == _eventThread)
            {
                // It doesn't have any parameter
                NotifyTrigger(null);

                // The delay is a minimum gap; time spent inside NotifyTrigger adds to it.
                Thread.Sleep(MillisecondDelay);
            }
        }

        private void StartEventThread()
        {
            var t = new Thread(RaisingEvent);
            t.Priority = ThreadPriority.BelowNormal;
            _eventThread = t;
            t.Start();
        }
    }
}
